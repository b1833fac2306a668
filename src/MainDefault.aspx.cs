/*
 * On first load, unless the query string has a non-empty page value, points the master page's
 * ifModules frame at Home.aspx. NewItem is a page method that returns empty text when text or url
 * is empty and otherwise returns "10".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace alroRex
{
public partial class MainDefault : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack) return;

        if (Request.QueryString.Count > 0)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["page"]))
            {
                return;
            }
        }

        HtmlControl iframe = Master.Page.FindControl("ifModules") as HtmlControl;
        if (iframe != null)
            iframe.Attributes["src"] = this.Page.ResolveUrl("Home.aspx");

    }

    [System.Web.Services.WebMethod]
    public static string NewItem(string text, string url, string main, int listIndex, int menuIndex)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(url)) return string.Empty;
        // A url with no '=' makes strArray[1] throw IndexOutOfRangeException.
        string[] strArray = url.Split(new char[] { '=' });
        string action = strArray[1];
        return "10";
    }
}
}
