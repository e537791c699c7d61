using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;

// Starts the site as the README's start command does; when the tests end, stops both processes and puts src/UserInfo.xml back as it was.
public class Site : IDisposable
{
	public static readonly string Root=Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
	public static readonly string UserInfo=Root + "/src/UserInfo.xml";
	/// <summary>
	/// Field initializers run before the constructor body starts the site, so this holds the file
	/// as it was before any test.
	/// </summary>
	string userInfo=File.ReadAllText(UserInfo);
	Process fastcgi, nginx;

	public Site()
	{
		var start=new ProcessStartInfo("fastcgi-mono-server4", "--socket=tcp:127.0.0.1:9000 --applications=/:" + Root + "/src");
		start.Environment["MONO_IOMAP"]="all";
		fastcgi=Process.Start(start);
		nginx=Process.Start("nginx", "-p " + Root + " -c nginx.conf");
		// Send returns an empty string while nothing listens, so this retries once a second and
		// gives up after 60 waits.
		for (int i=0; !new Browser("curl/8").Get("WebForm1.aspx").Contains("cookies"); i++)
			if (i<60)
				Thread.Sleep(1000);
			else
				throw new Exception("The site does not answer.");
	}

	public void Dispose()
	{
		// The processes are killed before the restore, so the site cannot write the file again
		// afterwards.
		fastcgi.Kill();
		nginx.Kill();
		File.WriteAllText(UserInfo, userInfo);
	}
}

// A visitor: keeps its cookies and posts its last page back.
public class Browser
{
	public CookieContainer Cookies=new CookieContainer();
	public HttpResponseMessage Response;
	public string Page;
	HttpClient client;

	public Browser(string userAgent="Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0")
	{
		client=new HttpClient(new HttpClientHandler { CookieContainer=Cookies });
		client.BaseAddress=new Uri("http://127.0.0.1:8080/");
		client.DefaultRequestHeaders.Add("User-Agent", userAgent);
	}

	public string Get(string path)
	{
		return Send(new HttpRequestMessage(HttpMethod.Get, path));
	}

	public string Post(string path, string button, params string[] fields)
	{
		// The clicked button is sent with an empty value. A hidden field missing from Page is sent
		// as an empty string.
		var form=new Dictionary<string, string> { [button]="" };
		foreach (var name in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
			form[name]=Regex.Match(Page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
		for (int i=0; i<fields.Length; i+=2)
			form[fields[i]]=fields[i + 1];
		return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content=new FormUrlEncodedContent(form) });
	}

	string Send(HttpRequestMessage request)
	{
		try
		{
			Response=client.Send(request);
			return Page=Response.Content.ReadAsStringAsync().Result;
		}
		catch (HttpRequestException)
		{
			// Response and Page keep their earlier values.
			return "";
		}
	}

	public string Cookie(string name)
	{
		return Cookies.GetCookies(client.BaseAddress)[name]?.Value;
	}

	// The expiry that the last response set on a cookie.
	public DateTime Expires(string name)
	{
		var header=Response.Headers.GetValues("Set-Cookie").First(h => h.StartsWith(name + "="));
		// Converted to UTC so it can be compared with DateTime.UtcNow.
		return DateTime.Parse(Regex.Match(header, "expires=([^;]*)").Groups[1].Value).ToUniversalTime();
	}
}
