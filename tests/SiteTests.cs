/*
 * Checks three pages of the running site through Browser. Every test shares one Site, which starts
 * before the first test and is disposed after the last. Address lists form fields as name/value
 * pairs with the state list last, which AssertShows relies on. Users reads the rows that posts to
 * CookieXML.aspx write to src/UserInfo.xml.
 */
using System.Net;
using System.Xml.Linq;
using Xunit;

public class SiteTests : IClassFixture<Site>
{
	static readonly string[] Address={ "txtFirstName", "Ann", "txtLastName", "Lee", "txtStreet", "12 Oak St", "txtCity", "Salem", "txtZIP", "97301", "drpState", "OR" };

	// The page shows the address in its boxes, with its state selected.
	static void AssertShows(string page, string[] address)
	{
		// Stops before the last pair, the state list, which renders as a selected option rather
		// than a text box.
		for (int i=0; i<address.Length - 2; i+=2)
			Assert.Contains("value=\"" + address[i + 1] + "\" name=\"" + address[i] + "\"", page);
		Assert.Contains("<option selected=\"selected\" value=\"" + address[^1] + "\">" + address[^1] + "</option>", page);
	}

	[Fact]
	public void WebForm1TellsTheLastVisit()
	{
		var browser=new Browser();
		Assert.StartsWith("This is your first visit.", browser.Get("WebForm1.aspx"));
		var lastVisit=browser.Cookie("LastVisit");
		Assert.NotNull(lastVisit);
		Assert.StartsWith("You last visited this page: " + lastVisit + "<", browser.Get("WebForm1.aspx"));
	}

	[Fact]
	public void WebForm1RemovesTheCookie()
	{
		var browser=new Browser();
		browser.Get("WebForm1.aspx");
		browser.Post("WebForm1.aspx", "butRemoveCookie");
		Assert.True(browser.Expires("LastVisit")<=DateTime.UtcNow);
		Assert.StartsWith("This is your first visit.", browser.Get("WebForm1.aspx"));
	}

	[Fact]
	public void WebForm1NeedsABrowserThatTakesCookies()
	{
		var browser=new Browser("curl/8");
		Assert.StartsWith("Your browser does not accept cookies.", browser.Get("WebForm1.aspx"));
		Assert.Null(browser.Cookie("LastVisit"));
	}

	[Fact]
	public void LongCookieKeepsTheAddress()
	{
		var browser=new Browser();
		Assert.Contains("Please enter your name and address, then click OK.", browser.Get("LongCookie.aspx"));
		browser.Post("LongCookie.aspx", "butOK", Address);
		// The cookie lists the fields in its own order, with ZIP last, not in the form's order.
		Assert.Equal("FirstName=Ann&LastName=Lee&Street=12 Oak St&City=Salem&State=OR&ZIP=97301", browser.Cookie("UserInfo"));
		for (int visit=0; visit<2; visit++)
		{
			var page=browser.Get("LongCookie.aspx");
			Assert.Contains("To change your address information, enter the new information below and click OK.", page);
			AssertShows(page, Address);
		}
	}

	[Fact]
	public void LongCookieRemovesTheCookie()
	{
		var browser=new Browser();
		browser.Get("LongCookie.aspx");
		browser.Post("LongCookie.aspx", "butOK", Address);
		browser.Post("LongCookie.aspx", "butRemoveCookie");
		Assert.True(browser.Expires("UserInfo")<=DateTime.UtcNow);
		Assert.Contains("Please enter your name and address, then click OK.", browser.Get("LongCookie.aspx"));
	}

	// The User rows of src/UserInfo.xml, each as its values in a line.
	static string[] Users()
	{
		// Each row's child values in document order, for example the id followed by Ann Lee 12 Oak
		// St Salem OR 97301.
		return XDocument.Load(Site.UserInfo).Root.Elements("User").Select(user => string.Join(" ", user.Elements().Select(value => value.Value))).ToArray();
	}

	[Fact]
	public void CookieXMLKeepsTheAddressInTheFile()
	{
		var browser=new Browser();
		browser.Get("CookieXML.aspx");
		browser.Post("CookieXML.aspx", "butOK", Address);
		var id=browser.Cookie("UserID");
		Assert.True(Guid.TryParse(id, out _));
		// The site set the expiry 30 days after the post, which was shortly before now. So the
		// expiry lies within the minute before now plus 30 days.
		Assert.InRange(browser.Expires("UserID"), DateTime.UtcNow.AddDays(30).AddMinutes(-1), DateTime.UtcNow.AddDays(30));
		// This needs the row to be the file's only User row, so the other tests here must not add
		// any.
		Assert.Equal(new[] { id + " Ann Lee 12 Oak St Salem OR 97301" }, Users());
		AssertShows(browser.Get("CookieXML.aspx"), Address);
		var moved=(string[])Address.Clone();
		// Index 7 is the city value. Posting again with the same UserID cookie must update the
		// row, not add a second one.
		moved[7]="Eugene";
		browser.Post("CookieXML.aspx", "butOK", moved);
		Assert.Equal(new[] { id + " Ann Lee 12 Oak St Eugene OR 97301" }, Users());
	}

	[Fact]
	public void CookieXMLShowsAnEmptyFormToAnUnknownUser()
	{
		var browser=new Browser();
		// A new GUID that no row holds. Its domain matches BaseAddress, so the cookie is sent.
		browser.Cookies.Add(new Cookie("UserID", Guid.NewGuid().ToString(), "/", "127.0.0.1"));
		var page=browser.Get("CookieXML.aspx");
		Assert.True(browser.Response.IsSuccessStatusCode);
		// No text box carries a value before its name.
		Assert.DoesNotMatch("value=\"[^\"]*\" name=\"txt", page);
	}
}
