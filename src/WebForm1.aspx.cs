namespace csUserInfoSnippet
{
	using System;
	using System.Web.UI.WebControls;

	/// <summary>
	/// This example demonstrates how to create and retrieve a cookie.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button butRemoveCookie;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Browser.Cookies)
			{
				//Create the cookie.
				if (Request.Cookies["LastVisit"]==null)
				{
					// The time is stored as text in the server's current culture format and is
					// shown as is.
					System.Web.HttpCookie myCookie=new System.Web.HttpCookie("LastVisit", 
						DateTime.Now.ToString());
					//Set the cookie to expire in 1 day.
					myCookie.Expires=DateTime.Now.AddDays(1);
					Response.Cookies.Add(myCookie);
					Response.Write("This is your first visit.");
				}
				else
				{
					//Get the cookie.
					System.Web.HttpCookie myCookie=Request.Cookies["LastVisit"];
					// The value comes from the client, so it is encoded before it is written into
					// the page.
					Response.Write("You last visited this page: " + Server.HtmlEncode(myCookie.Value));
					// The stored time becomes this visit's time, and the expiry moves to one day
					// from now. A daily visitor therefore keeps the cookie.
					Response.Cookies["LastVisit"].Value=DateTime.Now.ToString();
					Response.Cookies["LastVisit"].Expires=DateTime.Now.AddDays(1);
				}
			}
			else
				Response.Write("Your browser does not accept cookies.");
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.butRemoveCookie.Click += new System.EventHandler(this.butRemoveCookie_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void butRemoveCookie_Click(object sender, System.EventArgs e)
		{
			// Set the cookie to expire now.
			Response.Cookies["LastVisit"].Expires = DateTime.Now;
		}
	}
}
