/*
 * Lets a user preview a year-end status report, either with no year filter or limited to a range
 * of years. RBCC picks the mode: value "0" clears and disables the year boxes, and value "1"
 * enables them. Validations checks the range only in mode "1". Preview_Click builds a
 * parameterised YR_YEAR filter, asks the business layer for the data, loads it into a Crystal
 * report and keeps the report in session under a new GUID key for client script to use. Messages
 * go through lblMessage and imgerror, which Page_Load resets on every request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL.ReportBusinessDataLayer;
using iSherp_Core.GL.Processes;

using GLDataLayer;
using GLSetup;
using GLSetup.Processes;
using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.GL
{
    public partial class YearEndStatus : System.Web.UI.Page
    {
        private IBLTemporaryYearEnd YearEnd_BL = new TemporaryYearEnd_BL();
        /// <summary>
        /// Runs on every request, postbacks included, so the master page title, the menus and a
        /// blank, error-free message area are set up again before any click handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contentttileHead = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentttileHead.InnerText = "Year End Status";
            HtmlGenericControl cc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            cc.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 9);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            lblMessage.Text = "";
            imgerror.Visible = false;
        }
        /// <summary>
        /// Returns false and shows an error when range mode "1" has a missing, non-numeric or
        /// reversed year. Any other mode passes unchecked. Example: From 2021 and To 2019 both
        /// parse, but they fail the Fromyear &gt; toyear test.
        /// </summary>
        public bool Validations()
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            bool IsValid = true;
            string year = Fromtb.Text;
            string Toyear = Totextb.Text;

            if (RBCC.SelectedValue == "1")
            {
                if (year == "" || Toyear == "")
                {
                    Utilities.SetMessage(lblMessage, " Please enter Year Range !", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    IsValid = false;
                }
                else if (!((year == "") || (Toyear == "")))
                {
                    // Non-numeric text is reported here, since Validations is called outside
                    // Preview_Click's try block.
                    int Fromyear;
                    int toyear;
                    if (!int.TryParse(year, out Fromyear) || !int.TryParse(Toyear, out toyear))
                    {
                        Utilities.SetMessage(lblMessage, "Invalid Year Range!", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        IsValid = false;
                    }
                    else if (Fromyear > toyear)
                    {
                        Utilities.SetMessage(lblMessage, "Invalid Year Range!", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        IsValid = false;
                    }
                }
            }

            return IsValid;

        }
        protected void Preview_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            bool IsValid = Validations();
            if (IsValid == true)
            {
                try
                {

                    ReportDocument RD = new ReportDocument();
                    DataSet DS = new DataSet();
                    string Filters = string.Empty;
                    // Placeholders are numbered by Count and values are added in the same order,
                    // so @0 pairs with FilterValues[0] and @1 pairs with FilterValues[1].
                    List<object> FilterValues = new List<object>();
                    Int32 Count = 0;
                    string footer = UXUtilities.RptYearEndFooter;
                    string user = UXUtilities.User;

                    // Mode "0" adds nothing, so the business layer receives an empty filter string
                    // and an empty value array.
                    if (RBCC.SelectedValue == "0")
                    {

                    }
                    else if (RBCC.SelectedValue == "1")
                    {                        
                        string FromYear = Fromtb.Text;
                        string ToYear = Totextb.Text;

                        // Filters is still empty at this point, so the else branch runs. The
                        // and-prefixed form applies only when an earlier condition has been
                        // appended. With Count at 0 the result is "  (YR_YEAR  >=@0 and YR_YEAR
                        // <=@1)".
                        if (!string.IsNullOrEmpty(Filters))
                        {
                            Filters += " and (YR_YEAR  >=@" + Count++ + " and YR_YEAR <=@" + Count++ + ")";                            
                            // The years are passed as the raw text from the boxes; Validations has
                            // already checked that both parse as integers.
                            FilterValues.Add(FromYear);
                            FilterValues.Add(ToYear);
                        }
                        else
                        {
                            Filters += "  (YR_YEAR  >=@" + Count++ + " and YR_YEAR <=@" + Count++ + ")";                          
                            FilterValues.Add(FromYear);
                            FilterValues.Add(ToYear);
                        }

                    }
                    DS = (DataSet)YearEnd_BL.GetYearEndStatus(user, footer, Filters, FilterValues.ToArray()).GetMaster();
                    // Tables[0] is read only after the null check. An empty first table is
                    // reported as no record found rather than shown as an empty report.
                    if (DS != null && DS.Tables[0].Rows.Count > 0)
                    {

                        // Crystal matches DataSet tables to report tables by name, so this rename
                        // has to come before SetDataSource.
                        DS.Tables[0].TableName = "YearEndStatus";
                        string RPTFILE = Server.MapPath("~/Reports/MainReports/YearEndStatusRpt.rpt");
                        RD.Load(RPTFILE);
                        RD.SetDataSource(DS);
                        // The loaded report is kept in session under a new GUID, and that key is
                        // passed to the client-side showAlert function. The key is the only link
                        // between this postback and the stored report.
                        var guid = System.Guid.NewGuid().ToString();
                        Session[guid] = RD;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + guid + "');", true);

                    }
                    else
                    {

                        Utilities.SetMessage(lblMessage, "No record found.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while fetching or loading the report is logged, and its message
                    // is shown to the user instead of propagating.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }

        /// <summary>
        /// Mode "0" clears and disables both year boxes so no old range remains. Mode "1" only
        /// re-enables them, so they are empty after switching back.
        /// </summary>
        protected void RBCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCC.SelectedValue == "0")
            {
                Totextb.Text = "";
                Fromtb.Text = "";
                Totextb.Enabled = false;
                Fromtb.Enabled = false;
             

            }
            else if (RBCC.SelectedValue == "1")
            {
                Totextb.Enabled = true;
                Fromtb.Enabled = true;

            }
        }

        
    }
}
