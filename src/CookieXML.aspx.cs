/*
 * Saves a visitor's name and address in a shared UserInfo.xml file and finds the row again through
 * a GUID kept in a UserID cookie. Clicking OK issues or renews the cookie and writes the form into
 * that ID's row, while a first, non-postback load copies the row back into the form. The static
 * lock serializes every file read and each whole save across requests.
 */
namespace csUserInfoSnippet
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;

	///<summary>
	///This example show how to store user information in an XML file, keyed by a cookie.
	///</summary>
	public class CookieXML : System.Web.UI.Page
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
		// Guards UserInfo.xml: one request at a time reads or writes it.
		private static object userFile=new object();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first load, so a postback keeps what the user typed; without the
			// cookie the form stays empty.
			if (!IsPostBack && Request.Cookies["UserID"]!=null)
				GetUserInfo(Request.Cookies["UserID"].Value);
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
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void butOK_Click(object sender, System.EventArgs e)
		{
			System.Web.HttpCookie cookie=Request.Cookies["UserID"];
			if (cookie==null)
				cookie=new System.Web.HttpCookie("UserID",Guid.NewGuid().ToString());
			// An incoming cookie carries no expiry, so it is set on each save, pushing the 30-day
			// lifetime forward.
			cookie.Expires=DateTime.Now.AddDays(30);
			Response.Cookies.Add(cookie);
			SetUserInfo(cookie.Value);
		}

		private DataSet GetUserData()
		{
			lock (userFile)
			{
				string path=Server.MapPath(Request.ApplicationPath);
				DataSet ds=new DataSet();
				// The schema is read first to give the User table the primary key that Rows.Find
				// relies on.
				ds.ReadXmlSchema(path + "\\" + "UserInfo.xsd");
				ds.ReadXml(path + "\\" + "UserInfo.xml");
				return ds;
			}
		}

		private void SetUserInfo(string UserID)
		{
			// Held across both the read and the write so concurrent saves cannot overwrite each
			// other's rows; the lock inside GetUserData is re-entered by the same thread without
			// blocking.
			lock (userFile)
			{
				string path= Server.MapPath(Request.ApplicationPath);
				DataSet ds=GetUserData();
				DataRow dr=ds.Tables["User"].Rows.Find(UserID);
				if (dr==null)
				{
					dr=ds.Tables["User"].NewRow();
					dr["ID"]=UserID;
					ds.Tables["User"].Rows.Add(dr);
				}
				dr["FirstName"]=txtFirstName.Text;
				dr["LastName"]=txtLastName.Text;
				dr["Street"]=txtStreet.Text;
				dr["City"]=txtCity.Text;
				dr["State"]=drpState.SelectedItem.Text;
				dr["ZIP"]=txtZIP.Text;
				dr["ID"]=UserID;
				ds.WriteXml(path + "\\" + "UserInfo.xml");
			}
		}

		private void GetUserInfo(string UserID)
		{
			DataSet ds=GetUserData();
			DataRow dr=ds.Tables["User"].Rows.Find(UserID);
			if (dr==null)
				return;
			txtFirstName.Text=dr["FirstName"].ToString();
			txtLastName.Text=dr["LastName"].ToString();
			txtStreet.Text=dr["Street"].ToString();
			txtCity.Text=dr["City"].ToString();
			drpState.SelectedValue=dr["State"].ToString();
			txtZIP.Text=dr["ZIP"].ToString();
		}
	}
}
