/*
 * Builds a receipt summary report from date, currency and optional customer-range filters chosen
 * on the page. Page_Load fills the currency list once per session of the page and sets up the
 * customer pickers, whose selection events copy each chosen account title into the matching text
 * box. The PDF button first runs Validates, then SeaExpStatement builds a parameterised WHERE
 * clause from the filters plus the user's company, site, year and ID and fetches the rows. If any
 * rows come back, a Crystal report is loaded with them and stored in Session under a fresh key
 * that a startup script hands to the browser.
 */
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using iSherp_Core.AR.Reports.MainReports;
using iSherp_Core.GL;
using alroRex.UserControls.CustomDrivedControls;
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AR
{
    public partial class ReceiptsSummary : System.Web.UI.Page
    {
        /// <summary>
        /// Each of these is read from UXUtilities when the page object is created, so every request
        /// sees the values current at that time.
        /// </summary>
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        String Usr = UXUtilities.User_ID;
        String CoCode = UXUtilities.CompanyCode;
        String StCode = UXUtilities.SiteCode;
        String footer = UXUtilities.RptFooter;
        String Year = UXUtilities.Curr_Year;//dOC Date year

        #region Events Handling

        /// <summary>
        /// Wires the custom setvalue events of both customer pickers; it runs from OnInit so the
        /// handlers are attached on every request, postbacks included.
        /// </summary>
        private void addEventHandlers()
        {
            this.frmSupplierChkList.setvalue += new EventHandler(frmSupplierChkList_TextChanged);
            this.toSupplierChkList.setvalue += new EventHandler(toSupplierChkList_TextChanged);

        }
        protected void frmSupplierChkList_TextChanged(Object sender, EventArgs e)
        {
            // The sender is expected to be a SupplierCheckList; any other sender makes li null and
            // the next line throws.
            alroRex.UserControls.CheckLists.SupplierCheckList li = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            string title = li.Coa_title;
            frmSupplierTxt.Text = title;

        }
        protected void toSupplierChkList_TextChanged(Object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SupplierCheckList li = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            string title = li.Coa_title;
            toSupplierTxt.Text = title;

        }
        /// <summary>
        /// Called on every request, before the postback events that rely on these handlers fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #endregion;
        /// <summary>
        /// Kept in ViewState so the currency DataSet fetched on first load survives postbacks
        /// without another query; returns null until it has been set.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else return null;
            }
            set { ViewState["_dsReportingCurrency"] = value; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both lookups assume the master page has these elements; a missing one leaves a null
            // and the next line throws.
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contenttitle");
            div.InnerText = "Receipt Summary";
            HtmlGenericControl div1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            div1.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 25);
            /*Top menu Checked*/
            UXUtilities.ShowGroups(Master, 0);
            /*Left Check list Group*/
            if (!Page.IsPostBack)
            {
                // Fetched and bound only on the first request; on postbacks the combo keeps its
                // items and the selected currency through its own state.
                _dsReportingCurrency = _blFC.GetGLRptConfigureCurrencies().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {

                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();

                }
                // Customer-range inputs start locked when the first report option is selected.
                if (rdoReport.SelectedIndex == 0)
                {
                    frmSupplierTxt.Enabled = false;
                    toSupplierTxt.Enabled = false;
                    frmSupplierChkList.modalEnabled(false);
                    toSupplierChkList.modalEnabled(false);
                }


            }
        }
        /// <summary>
        /// Index 0 locks both customer pickers; any other option unlocks only the pickers, while
        /// the text boxes stay disabled because they are filled by the picker events.
        /// </summary>
        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdoReport.SelectedIndex == 0)
            {
                frmSupplierTxt.Enabled = false;
                toSupplierTxt.Enabled = false;
                frmSupplierChkList.modalEnabled(false);
                toSupplierChkList.modalEnabled(false);
            }
            else
            {
                frmSupplierTxt.Enabled = false;
                toSupplierTxt.Enabled = false;
                frmSupplierChkList.modalEnabled(true);
                toSupplierChkList.modalEnabled(true);

            }
        }
        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            IBLReceiptSummary bl = new GLSetup.AR.Reports.MainReports.ReceiptSummary_BL();
            string where = string.Empty;
            List<object> objPrams = new List<object>();

            int index = 0; ;
            try
            {
                string fsupptxt = frmSupplierChkList.Text;
                string tsupptxt = toSupplierChkList.Text;


                // Dashes are stripped from the picker text before it is used as a customer-code
                // bound.
                string FSCode = fsupptxt.Replace("-", string.Empty);
                string TSCode = tsupptxt.Replace("-", string.Empty);




                // where is still empty here, so the else branch is the one taken; from here on,
                // the non-empty branches are taken.
                if (!String.IsNullOrEmpty(where))
                {
                    where += " and (RM_CO_CODE =@" + index++ + ")";
                    objPrams.Add(CoCode);
                }

                else
                {
                    where += " (RM_CO_CODE =@" + index++ + ")";
                    objPrams.Add(CoCode);
                }




                // Both bounds are the current site code, so this range matches that single site.
                if (!String.IsNullOrEmpty(where))
                {
                    where += " and (RM_SITE_CODE >=@" + index++ + " and RM_SITE_CODE <=@" + index++ + ")";
                    objPrams.Add(StCode);
                    objPrams.Add(StCode);
                }

                else
                {
                    where += " (RM_SITE_CODE >=@" + index++ + " and RM_SITE_CODE <=@" + index++ + ")";
                    objPrams.Add(StCode);
                    objPrams.Add(StCode);
                }




                if (!String.IsNullOrEmpty(where))
                {
                    where += " and (RM_YEAR =@" + index++ + ")";
                    objPrams.Add(Year);
                }
                else
                {
                    where += " (RM_YEAR =@" + index++ + ")";
                    objPrams.Add(Year);
                }
                // The date clause is added only when both pickers hold a value; otherwise no date
                // limit is applied.
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue && fromDate.SelectedDate.ToString() != "" && toDate.SelectedDate.ToString() != "")
                {
                    if (!String.IsNullOrEmpty(where))
                    {
                        where += " and (RM_DT >=@" + index++ + " and RM_DT <=@" + index++ + ")";
                        // The selected date goes through its string form and back through
                        // Convert.ToDateTime, which parses using the current culture.
                        objPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        objPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }

                    else
                    {
                        where += "  (RM_DT >=@" + index++ + " and RM_DT <=@" + index++ + ")";
                        objPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        objPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }


                if (!String.IsNullOrEmpty(where))
                {
                    where += " and (RM_CURR_CODE =@" + index++ + ")";
                    objPrams.Add(ddl_Currency.SelectedValue);
                }
                else
                {
                    where += " (RM_CURR_CODE =@" + index++ + ")";
                    objPrams.Add(ddl_Currency.SelectedValue);
                }


                // The customer range is applied only when the selected option's value is "1".
                if (rdoReport.SelectedValue == "1")
                {
                    if (!String.IsNullOrEmpty(where))
                    {
                        where += " and (RM_CUST_CODE >=@" + index++ + " and RM_CUST_CODE <=@" + index++ + ")";
                        objPrams.Add(FSCode);
                        objPrams.Add(TSCode);
                    }

                    else
                    {
                        where += " (RM_CUST_CODE >=@" + index++ + " and RM_CUST_CODE <=@" + index++ + ")";
                        objPrams.Add(FSCode);
                        objPrams.Add(TSCode);
                    }
                }

                if (!String.IsNullOrEmpty(where))
                {
                    where += " and (USR_ID =@" + index++ + ")";
                    objPrams.Add(Usr);
                }
                else
                {
                    where += " and (USR_ID =@" + index++ + ")";
                    objPrams.Add(Usr);
                }

                // The BL receives the clause and the values as separate arguments, so user-entered
                // values are passed as parameters rather than joined into the SQL text.
                ds = bl.ReceiptSummary(where, objPrams.ToArray()).GetMaster();
                // Renamed so the DataSet passed to SetDataSource carries the AR_RECEIPTS_SUM table
                // name.
                if (ds != null && ds.Tables.Count > 0) { ds.Tables[0].TableName = "AR_RECEIPTS_SUM"; }
                
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the returned DataSet has no tables.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;
        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any previous message before this attempt.
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                bool Validate = Validates();
                String RPTName = "";
                if (Validate == true)
                {
                    DataSet gvds = SeaExpStatement();
                    //Report

                    ReportDocument rd = new ReportDocument();
                    // When SeaExpStatement failed, the DataSet has no tables, so this indexing
                    // throws and the outer catch replaces the earlier message with that error.
                    if (gvds.Tables[0].Rows.Count > 0)
                    {
                        string head1 = "From Date: " + fromDate.SelectedDate + " To: " + toDate.SelectedDate + ", " + ddl_Currency.Text;
                     
                        RPTName = Server.MapPath("~/AR_REPORTS/MainReports/ReceiptSummary.rpt");
                        // A new GUID per click gives each generated report its own Session key.
                        string sid = Guid.NewGuid().ToString() + "-Receipt Summary";
                        // The same ReportDocument object is stored before it is loaded, so the
                        // loading and parameters set below apply to the instance the script's key
                        // points to.
                        Session[sid] = rd;
                        // The script only runs in the browser after the response, by which point
                        // the report below has been loaded and filled.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + sid + "');", true);
                        rd.Load(RPTName);
                        rd.SetDataSource(gvds);
                        rd.SetParameterValue("head1", head1);
                        rd.SetParameterValue("Usr", Usr);
                        rd.SetParameterValue("rptfooter", footer);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No Record found", MessageType.Info);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Each check sets its own message, so when both fail the customer message is the one left
        /// showing; an exception shows its text but still returns true.
        /// </summary>
        bool Validates()
        {
            bool valid = true;
            try
            {

                if (!fromDate.SelectedDate.HasValue && fromDate.SelectedDate.ToString() == "" && !toDate.SelectedDate.HasValue && toDate.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    valid = false;
                }
                // With the customer option on, this check fails only when both picker texts are
                // empty.
                if (rdoReport.SelectedIndex == 1 && frmSupplierChkList.Text == "" && toSupplierChkList.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " You have selected an invalid Customer code", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    valid = false;

                }

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            return valid;
        }
    }
}
