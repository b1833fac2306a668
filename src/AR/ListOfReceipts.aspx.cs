/*
 * Builds and serves the List Of Receipts report. On the first request the currency list is filled
 * from the reporting-currency configuration. The rdoReport choice turns the customer range pickers
 * on or off. Clicking the PDF button runs Validates, then SeaExpStatement, which builds a
 * parameterised where clause and fetches either the customer-wise or the date-wise dataset, chosen
 * by RbSelect. The clause uses the session's company, site, year and user plus the chosen dates,
 * currency and optional customer range. The dataset feeds a Crystal report whose file and session
 * key also follow RbSelect, and a startup script passes that key to the browser.
 */
namespace alroRex.AR
{
    using CrystalDecisions.CrystalReports.Engine;
    using GLSetup.AR.Reports.MainReports;
    using iSherp_Core;
    using iSherp_Core.AR.Reports.MainReports;
    using iSherp_Core.GL;
    using alroRex.UserControls.CheckLists;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    public partial class ListOfReceipts : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used only on the first request, to read the reporting currencies bound
        /// to ddl_Currency.
        /// </summary>
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();

        /// <summary>
        /// These values are read from UXUtilities when the page object is created, so each request
        /// takes the current user, company, site, footer and year; they feed the where clause and
        /// the report parameters.
        /// </summary>
        String Usr = UXUtilities.User_ID;
        string CoCode = UXUtilities.CompanyCode;
        string StCode = UXUtilities.SiteCode;
        String footer = UXUtilities.RptFooter;
        string Year = UXUtilities.Curr_Year;
        #region "OnInit"

        /// <summary>
        /// Event subscriptions are not kept between requests, so the check list handlers are
        /// attached again here on every request, before load and postback events run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        #endregion

        #region "General Procedures"

        /// <summary>
        /// Each supplier check list raises setvalue when a code is picked; the handlers copy its
        /// Coa_title into the text box beside it.
        /// </summary>
        private void addEventHandlers()
        {
            frmSupplierChkList.setvalue += new EventHandler(frmSupplierChkList_TextChanged);
            toSupplierChkList.setvalue += new EventHandler(toSupplierChkList_TextChanged);
        }

        protected void frmSupplierChkList_TextChanged(Object sender, EventArgs e)
        {

            // The sender must be a SupplierCheckList; for any other type the cast gives null and
            // reading Coa_title would throw.
            SupplierCheckList check = sender as SupplierCheckList;
            string title = check.Coa_title;
            frmSupplierTxt.Text = title;
        }

        protected void toSupplierChkList_TextChanged(Object sender, EventArgs e)
        {
            SupplierCheckList check = sender as SupplierCheckList;
            string title = check.Coa_title;
            toSupplierTxt.Text = title;
        }

        #endregion

        #region "Form Events"
        

        /// <summary>
        /// Title, menus and groups are set on every request, but the currency list is fetched and
        /// bound only on the first one.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlGenericControl Ctrl = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            Ctrl.InnerText = "List Of Receipts";

            System.Web.UI.HtmlControls.HtmlGenericControl createDiv = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            createDiv.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 25);
            UXUtilities.ShowGroups(Master, 0);
            if (!IsPostBack)
            {
                // The GetMaster result is stored through the ViewState-backed property and read
                // back at once for the row check.
                this._dsReportingCurrency = _blFC.GetGLRptConfigureCurrencies().GetMaster();
                if (this._dsReportingCurrency.Tables[0] != null && this._dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }

            }

            // Reapplies the locked state for the first choice on each request, so the customer
            // range stays off after postbacks that do not change rdoReport.
            if (rdoReport.SelectedIndex == 0)
            {
              frmSupplierTxt.Enabled = false;
              toSupplierTxt.Enabled = false; frmSupplierChkList.modalEnabled(false);
              toSupplierChkList.modalEnabled(false);
            
            }
        }
        #endregion

        #region "Other Events"
        /// <summary>
        /// Keeps the currency DataSet in ViewState so it travels with the page between requests;
        /// the getter returns null when nothing has been stored.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            set { ViewState["_dsReportingCurrency"] = value; }
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                return null;
            }
        }
       
        /// <summary>
        /// In both choices the text boxes stay disabled because they only show titles picked
        /// through the check lists. Only the second choice enables the modal pickers, and only that
        /// choice makes Validates and SeaExpStatement use the customer range.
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


        /// <summary>
        /// Clears the previous message, validates, then fetches the data. When rows exist it
        /// prepares the report and registers showAlert with a session key the browser can use to
        /// reach it.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        { 
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;

                // Validates writes its own message, so when it returns false nothing else runs
                // here and that message stays shown.
                Boolean isValid = Validates();
                String FilePath = "";
                if (isValid)
                {
                    DataSet dsRpt = SeaExpStatement();
                    ReportDocument pRpt = new ReportDocument();
                    if (dsRpt.Tables[0].Rows.Count > 0)
                    {
                        string HeadingTitle;
                        HeadingTitle = "";
                        // RbSelect value 0 picks the customer-wise title, report file and query;
                        // any other value picks the date-wise ones.
                        if (RbSelect.SelectedValue == "0")
                        {
                            HeadingTitle = "List Of Receipts(Customer-wise)";

                        }
                        else
                        {
                            HeadingTitle= "List Of Receipts(Date-wise)";
                        }

                        // The dates are printed with the default DateTime text of the current
                        // culture, followed by the currency as displayed in ddl_Currency; the line
                        // goes to the report's head1 parameter.
                        string FilterString = "From Date: " + fromDate.SelectedDate + " " + "To: " + toDate.SelectedDate + ", "  + ddl_Currency.Text;


                        if (RbSelect.SelectedValue == "0")
                        {
                            FilePath = Server.MapPath("~/AR_REPORTS/MainReports/ListOfReceipts.rpt");
                            // A fresh GUID prefix gives each generated report its own session key,
                            // so repeated clicks do not replace one another's report. The object
                            // is stored before Load and SetDataSource fill it below.
                            string key = Guid.NewGuid().ToString() + "-ListOfReceipts(CustomerWise)";
                            Session[key] = pRpt;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + key + "');", true);
                        }
                        else
                        {
                            FilePath = Server.MapPath("~/AR_REPORTS/MainReports/ListOfReceipts(DateWise).rpt");
                            string key = Guid.NewGuid().ToString() + "-ListOfReceipts(DateWise)";
                            Session[key] = pRpt;
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + key + "');", true);

                        }

                        // Load must come before SetDataSource and the parameter calls, which act
                        // on the loaded report. The names head, head1, Usr and rptfooter are set
                        // on whichever of the two report files was loaded.
                        pRpt.Load(FilePath);
                        pRpt.SetDataSource(dsRpt);
                        pRpt.SetParameterValue("head", HeadingTitle);
                                             pRpt.SetParameterValue("head1", FilterString);
                        pRpt.SetParameterValue("Usr", Usr);
                        pRpt.SetParameterValue("rptfooter", footer);
                    }
                    else
                    {
                        // An empty result is shown as an information message with the success
                        // image rather than as an error.
                        Utilities.SetMessage(lblMessage, "No Record found", MessageType.Info);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the query, report loading or parameter setting ends here, and
                // its message is shown as an error.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion

        #region "Methods & Functions"
        public DataSet SeaExpStatement()
        {

            DataSet dsRpt = new DataSet();
            IBLListOfReceipts _blPrd = new ListOfReceiptsBL();
            String whereClause = String.Empty;
            List<Object> lstobjectParameters = new List<Object>();
            Int32 counter = 0;
            try
            {
                // Dashes are removed from the check list codes before they are compared with
                // RM_CUST_CODE, so 12-345 is sent as 12345.
                string SuppCodFrm = this.frmSupplierChkList.Text;
                string SuppCodTo =this.toSupplierChkList.Text;

                string SupFrCodeNew = SuppCodFrm.Replace("-", string.Empty);
                string SupToCodeNew = SuppCodTo.Replace("-", string.Empty);



                // whereClause starts empty, so this first condition always takes the else branch
                // and has no leading and.
                if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (RM_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(CoCode); }
                else { whereClause += " (RM_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(CoCode); }

                // Both bounds are the same session site code, so the range matches that one site.
                if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (RM_SITE_CODE >=@" + counter++ + " and RM_SITE_CODE <=@" + counter++ + ")"; lstobjectParameters.Add(StCode); lstobjectParameters.Add(StCode); }
                else { whereClause += " (RM_SITE_CODE >=@" + counter++ + " and RM_SITE_CODE <=@" + counter++ + ")"; lstobjectParameters.Add(StCode); lstobjectParameters.Add(StCode); }
              
                if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (RM_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(Year); }
                else { whereClause += " (RM_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(Year); }


                // Each date is turned to text and parsed back with Convert.ToDateTime. If either
                // date is unset the condition is left out and every later placeholder number moves
                // down by two.
                if ((fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue) && (fromDate.SelectedDate.ToString() != "") && (toDate.SelectedDate.ToString() != ""))
                {
                    if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (RM_DT >=@" + counter++ + " and RM_DT <=@" + counter++ + ")"; lstobjectParameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString()))); lstobjectParameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString()))); }
                    else { whereClause += "  (RM_DT >=@" + counter++ + " and RM_DT <=@" + counter++ + ")"; lstobjectParameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString()))); lstobjectParameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString()))); }
                 
                }

                // SelectedValue is the CR_CODE bound in Page_Load.
                if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (RM_CURR_CODE =@" + counter++ + ")"; lstobjectParameters.Add(ddl_Currency.SelectedValue); }
                else { whereClause += " (RM_CURR_CODE =@" + counter++ + ")"; lstobjectParameters.Add(ddl_Currency.SelectedValue); }


                // Only the second rdoReport choice adds the customer range, and both of its bounds
                // are inclusive.
                if (rdoReport.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(whereClause)) { whereClause +=
                    " and (RM_CUST_CODE >=@" + counter++ + " and RM_CUST_CODE <=@" + counter++ + ")"; lstobjectParameters.Add(SupFrCodeNew); lstobjectParameters.Add(SupToCodeNew); }
                    else { whereClause +=
                        " (RM_CUST_CODE >=@" + counter++ + " and RM_CUST_CODE <=@" + counter++ + ")"; lstobjectParameters.Add(SupFrCodeNew); lstobjectParameters.Add(SupToCodeNew); }
                }
                
                // Limits the rows to those recorded under the current user ID.
                if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (USR_ID =@" + counter++ + ")"; lstobjectParameters.Add(Usr); }
                else { whereClause += " and (USR_ID =@" + counter++ + ")"; lstobjectParameters.Add(Usr); }
              
                // Both query methods take the same clause and parameter array; RbSelect decides
                // which one runs.
                if(RbSelect.SelectedValue == "0")
                {
                    dsRpt = ((DataSet)_blPrd.ListOfReceiptsCustWise(whereClause, lstobjectParameters.ToArray()).GetMaster());
                }
                else
                {
                    dsRpt = ((DataSet)_blPrd.ListOfReceiptsDateWise(whereClause, lstobjectParameters.ToArray()).GetMaster());
                
                }
                               
                // Naming the first table AR_RECEIPTS gives it the same name whichever query ran.
                if (dsRpt != null && dsRpt.Tables.Count > 0) dsRpt.Tables[0].TableName = "AR_RECEIPTS";
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the empty DataSet created at the top is
                // returned.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return dsRpt;
        }
        #endregion
        #region "User Methods"
        /// <summary>
        /// Both checks run, and each one sets isValid to false. When both fail, the second message
        /// replaces the first in lblMessage. The customer check fails only when both codes are
        /// empty, so filling one bound is enough to pass.
        /// </summary>
        private Boolean Validates()
        {
            Boolean isValid = true;
            try
            {
                // Any one of the four conditions is enough, so the message appears when either
                // date has no value.
                if (!fromDate.SelectedDate.HasValue || fromDate.SelectedDate.ToString() == "" || !toDate.SelectedDate.HasValue || toDate.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    isValid = false;
                }

                if ((rdoReport.SelectedIndex == 1) && (frmSupplierChkList.Text == "") && (toSupplierChkList.Text == ""))
                {
                    Utilities.SetMessage(lblMessage, " You have selected an invalid Customer code", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    isValid = false;
                }

            }
            catch (Exception)
            {
            }
            return isValid;
        }
        #endregion
    }
}
