/*
 * Code-behind whose Page_Load has no statements, so no server code here fills the labels, tables
 * or hidden fields declared for the page.
 */
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL;
using iSherp_Core.GL.Transactions;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLSetup;
using GLSetup.AP.Reports.Setup_Reports;

namespace alroRex.GL
{
    public partial class Testing : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
