using System;
using System.Web;
using System.Web.UI;

namespace Base
{
    /// <summary>
    /// The base of the application's pages: a request without a login session goes to the login page.
    /// </summary>
    public class BasePage : Page
    {
        protected virtual void Page_Load(object sender, EventArgs e)
        {
            if (Session["EmployeeId"] == null)
            {
                Response.Redirect("~/Index.aspx");
            }
        }

        /// <summary>Shows the text as a browser alert.</summary>
        protected void Message(string text)
        {
            ClientScript.RegisterStartupScript(GetType(), "Message", "alert('" + HttpUtility.JavaScriptStringEncode(text) + "');", true);
        }
    }
}
