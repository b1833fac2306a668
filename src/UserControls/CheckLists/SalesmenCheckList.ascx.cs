/*
 * Declares a user control whose page load handler does nothing, so its code-behind adds no
 * behaviour.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core.Sales;
using GLSetup;

namespace alroRex.UserControls.CheckLists
{
    public partial class SalesmenCheckList : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
