/*
 * Sets the welcome label from the app query value: exactly "AP" shows the payable greeting, and
 * any other value, such as "AR" or "ap", shows the receivable one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.GL
{
    public partial class IBlankPage_Payable : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            string app = Request.QueryString["app"].ToString();
            if (app == "AP")
            {
                welcomenote.Text = "WELCOME TO A/C PAYABLE";
            }
            else
            {
                welcomenote.Text = "WELCOME TO A/C RECEIVABLE";
            }
        }
    }
}
