namespace csUserInfoSnippet
{
	using System;
	using System.Web.UI.WebControls;

	/// <summary>
	/// This example show how to write a sample form that uses cookies to store
	/// address information the user submits.
	/// </summary>
	public class LongCookie : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button butRemoveCookie;
		protected System.Web.UI.WebControls.Button butOK;
		protected System.Web.UI.WebControls.TextBox txtZIP;
		protected System.Web.UI.WebControls.DropDownList drpState;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.TextBox txtStreet;
		protected System.Web.UI.WebControls.TextBox txtLastName;
		protected System.Web.UI.WebControls.TextBox txtFirstName;
		protected System.Web.UI.WebControls.Literal litMessage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postback the cookie is not reloaded, so the button handlers read the user's
			// edits.
			if (IsPostBack)
				return;
			if (Request.Browser.Cookies)
			{
				if (Request.Cookies["UserInfo"]==null)
				{
					litMessage.Text="Please enter your name and address, then click OK.";
				}
				else
				{
					System.Web.HttpCookie cookie=Request.Cookies["UserInfo"];
					txtFirstName.Text=cookie["FirstName"];
					txtLastName.Text=cookie["LastName"];
					txtStreet.Text=cookie["Street"];
					txtCity.Text=cookie["City"];
					drpState.SelectedValue=cookie["State"];
					txtZIP.Text=cookie["ZIP"];
					// The browser sends a cookie without its expiry, so it goes back in the
					// response with a new one-day expiry. Each visit moves its removal one day
					// further out.
					Response.Cookies.Add(cookie);
					Response.Cookies["UserInfo"].Expires=DateTime.Now.AddDays(1);	
					litMessage.Text="To change your address information, enter the new " + 
						"information below and click OK.";
				}
			}
			else
				litMessage.Text= "Your browser does not accept cookies.";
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
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Add the data to the cookie.
			System.Web.HttpCookie cookie=new System.Web.HttpCookie("UserInfo");
			// All fields are subkeys of the single UserInfo cookie.
			cookie["FirstName"]=txtFirstName.Text;
			cookie["LastName"]=txtLastName.Text;
			cookie["Street"]=txtStreet.Text;
			cookie["City"]=txtCity.Text;
			cookie["State"]=drpState.SelectedItem.Value;
			cookie["ZIP"]=txtZIP.Text;
			// Page_Load cuts this to one day on the next visit.
			cookie.Expires=DateTime.Now.AddDays(30);
			Response.Cookies.Add(cookie);
		}

		/// <summary>
		/// Indexing Response.Cookies queues an empty UserInfo cookie when none is pending. The
		/// browser then gets an expiry for it and drops its copy.
		/// </summary>
		private void butRemoveCookie_Click(object sender, System.EventArgs e)
		{
			// Set the cookie to expire now.
			Response.Cookies["UserInfo"].Expires = DateTime.Now;
		}
	}
}
