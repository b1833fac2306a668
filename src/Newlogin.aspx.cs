/*
 * Code-behind for a page whose load handler does nothing; its controls are declared in the
 * matching designer class.
 */
using GLSetup.ChildForms;
using alroRex.UserControls;
using iSherp_Core;
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Net.Mail;

namespace alroRex
{
    public partial class Newlogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
