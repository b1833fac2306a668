using System;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core;

namespace alroRex
{
    /// <summary>
    /// Shows the report a screen kept in Session under the key the client script showAlert(key)
    /// passes as ?key=.
    /// </summary>
    public partial class ReportViewer : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string key = Request.QueryString["key"];
            ReportDocument report = string.IsNullOrEmpty(key) ? null : Session[key] as ReportDocument;
            if (report == null)
            {
                Utilities.SetMessage(lblMessage, "The report is no longer available. Please print it again.", MessageType.Error);
                return;
            }
            // The report is written into the response as a page, which ends the response.
            report.ExportToHttpResponse(ExportFormatType.HTML40, Response, false, report.Name);
        }
    }
}
