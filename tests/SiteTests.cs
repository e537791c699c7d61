using Xunit;

public class SiteTests : IClassFixture<Site>
{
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
}
