/*
 * Builds the period-end status Crystal report for a fiscal year and hands it to the browser
 * through session state. Page_Load sets the master page title and menus and clears the message on
 * every request. RBCC picks where the year comes from: value "0" uses the current year from
 * UXUtilities and disables YearTb, and value "1" takes the year typed in YearTb, which Validations
 * requires to be non-empty. Previewbtn_Click fetches the data set, loads the report file, sets its
 * year parameter and stores the report in Session under a new GUID. That key is then passed to a
 * client script.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using CrystalDecisions.CrystalReports.Engine;
using GLSetup.Reports.Main_Reports;
using iSherp_Core.GL.Reports.Main_Reports;

namespace alroRex.GL
{
    public partial class PeriodEndStatus : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle;
            contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Period End Status";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 10);
            UXUtilities.ShowGroups(Master, 0);

            // This runs on postbacks too, so any message from an earlier request is cleared before
            // the button handler runs.
            Utilities.SetMessage(this.lblMessage, "", MessageType.Info);
            this.lblMessage.Text = "";
            this.imgerror.Visible = false;
        }
        public Boolean Validations()
        {
            this.lblMessage.Text = "";
            this.imgerror.Visible = false;
            Boolean ret = true;
            String Year = this.YearTb.Text;
            // An empty YearTb is the only case rejected here. A non-numeric year passes and later
            // fails at Convert.ToInt32, which lands in the click handler's catch.
            if (RBCC.SelectedValue == "1")
            {
                if (Year == "")
                {
                    Utilities.SetMessage(this.lblMessage, "Enter Year!", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    ret = false;

                }
            }
            return ret;
        }
        protected void Previewbtn_Click(object sender, EventArgs e)
        {
            this.lblMessage.Text = "";
            this.imgerror.Visible = false;
            bool flag = Validations();
            if (flag)
            {

                this.lblMessage.Text = "";
                this.imgerror.Visible = false;

                try
                {
                    ReportDocument rd = new ReportDocument();
                    DataSet ds = new DataSet();
                    string Footer = UXUtilities.RptYearEndFooter;
                    string User = UXUtilities.User;
                    String FYear = "";
                    // If RBCC has neither value selected, FYear stays empty and the conversion
                    // below throws into the catch.
                    if (RBCC.SelectedValue == "0")
                    {
                        FYear = UXUtilities.Curr_Year;
                    }
                    else if (RBCC.SelectedValue == "1")
                    {
                        FYear = YearTb.Text;
                    }
                    IBLPeriodEnd PEnd = new GLSetup.Reports.Main_Reports.PeriodEnd();
                    ds = (DataSet)PEnd.RptPeriodEnd(User, Footer, FYear).GetMaster();

                    // This builds the label for the report's Yearr parameter. For FYear "2023", j
                    // is 2024 and k is "2023-2024". k1 takes the last two characters, "24", so l1
                    // becomes "2023-24".
                    int i = Convert.ToInt32(FYear);
                    int j = i + 1;
                    String j1 = Convert.ToString(j);
                    String k = (FYear + "-" + j1);
                    String k1 = k.Substring(Math.Max(0, k.Length - 2));
                    String l1 = (FYear + "-" + k1);

                    // The first table is renamed so the report can bind it by the name
                    // PeriodStatus.
                    if (ds != null && ds.Tables.Count > 0)
                        ds.Tables[0].TableName = "PeriodStatus";
                    string path = Server.MapPath("~/Reports/MainReports/PeriodEndRpt.rpt");
                    rd.Load(path);
                    rd.SetDataSource(ds);

                    rd.SetParameterValue("Yearr", l1);

                    // A fresh GUID for each click keeps reports from several previews apart in the
                    // same session.
                    string str_reportkey = Guid.NewGuid().ToString();
                    Session[str_reportkey] = rd;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + str_reportkey + "');", true);
                }
                catch (Exception ex)
                {
                    Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                }
            }

        }

        protected void RBCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the box on "0" means a later switch to "1" starts empty, so Validations
            // will ask for a year.
            if (RBCC.SelectedValue == "0")
            {
                YearTb.Text = "";
                YearTb.Enabled = false;
            }
            else if (RBCC.SelectedValue == "1")
            {
                YearTb.Enabled = true;
            }
        }
    }
}
