/*
 * Builds the rptListOfCancelledCheques Crystal report from payment rows filtered by a bank account
 * range, a date range and, optionally, a supplier range, then hands the report to the browser
 * through session state. Four check-list controls supply the bank and supplier codes, and the
 * supplier ones also copy their chosen title into text boxes through handlers wired in OnInit. On
 * the button click, btnPdf_Click validates the inputs in a fixed order and calls SeaExpStatement
 * to turn them into a parameterised filter and fetch the rows. It then loads the report file, sets
 * its parameters and stores the report in Session under a fresh key, which a startup script passes
 * to showAlert. rdoReport switches the supplier text boxes on or off.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using GLSetup.AP.Reports.MainReports;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.DataLayer;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using alroRex.UserControls.CheckLists;

namespace alroRex.AP
{
    public partial class ListOfCancelledCheques : System.Web.UI.Page
    {
        /// <summary>
        /// These are read from UXUtilities when the page object is created, which happens anew on
        /// each request. SeaExpStatement uses the three codes as filter values, and btnPdf_Click
        /// passes Usr and the footer to the report.
        /// </summary>
        string Usr = UXUtilities.User_ID; string CoCode = UXUtilities.CompanyCode; string StCode = UXUtilities.SiteCode;
        string footer = UXUtilities.RptFooter;

        /// <summary>
        /// Subscribes to the setvalue event of each of the four check lists. It runs from OnInit so
        /// the handlers exist before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            frmSupplierChkList.setvalue += new EventHandler(frmSupplierChkList_TextChanged);
            toSupplierChkList.setvalue += new EventHandler(toSupplierChkList_TextChanged);
            frmBankChekList.setvalue += new EventHandler(frmBankChekList_TextChanged);
            toBankChekList.setvalue += new EventHandler(toBankChekList_TextChanged);
        }
        protected void frmBankChekList_TextChanged(object sender, EventArgs e)
        {
            COA_BankCheckList txt = sender as COA_BankCheckList;
            string strtext = txt.Coa_title;
        }
        protected void toBankChekList_TextChanged(object sender, EventArgs e)
        {
            COA_BankCheckList txt = sender as COA_BankCheckList;
            string strtext = txt.Coa_title;
        }
        /// <summary>
        /// Copies the chosen supplier's Coa_title into frmSupplierTxt;
        /// toSupplierChkList_TextChanged does the same for toSupplierTxt.
        /// </summary>
        protected void frmSupplierChkList_TextChanged(object sender, EventArgs e)
        {
            SupplierCheckList txt = sender as SupplierCheckList;
            string strtext = txt.Coa_title;
            frmSupplierTxt.Text = strtext;
        }
        protected void toSupplierChkList_TextChanged(object sender, EventArgs e)
        {
            SupplierCheckList txt = sender as SupplierCheckList;
            string strtext = txt.Coa_title;
            toSupplierTxt.Text = strtext;
        }
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, not on postbacks such as the report button.
            if (this.Page.IsPostBack == true) return;
            HtmlGenericControl Mytitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            Mytitle.InnerText = "List Of Cancelled Cheques";
            HtmlGenericControl cc = (HtmlGenericControl)Master.FindControl("contentcolumn");
            cc.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 14);
            UXUtilities.ShowGroups(Master, 0);
            iSherp_Core.Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.INFO);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
        }
        
            
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                // Convert.ToString turns an unset (null) SelectedDate into an empty string, which
                // the empty-date checks below rely on.
                string fromDate = Convert.ToString(this.fromDate.SelectedDate);
                string toDate = Convert.ToString(this.toDate.SelectedDate);
                bool ALLOK = true;

                // The checks run in order, and only the first failing one sets its message. The
                // report is built only when all of them pass.
                if (frmBankChekList.Text == "")
                {
                   iSherp_Core.Utilities.SetMessage(lblMessage, " You have selected an invalid Bank code", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else if (toBankChekList.Text == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " You have selected an invalid Bank code", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else if (fromDate == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else if (toDate == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else if (this.fromDate.SelectedDate > this.toDate.SelectedDate)
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else if (rdoReport.SelectedIndex==1 && (frmSupplierChkList.Text == "") && (toSupplierChkList.Text == ""))
                {
                   iSherp_Core.Utilities.SetMessage(lblMessage, " You have selected an invalid Supplier code", MessageType.ERR);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ALLOK = false;
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                              DataSet ds = SeaExpStatement();
                                ReportDocument rptPrt = new ReportDocument();
                                string fileLoc = Server.MapPath(@"~/AP_REPORTS/MainReports/rptListOfCancelledCheques.rpt");
                                rptPrt.Load(fileLoc);
                                rptPrt.SetDataSource(ds);
                                string head = string.Empty;
                                // The heading text repeats the chosen criteria. Supplier bounds
                                // appear only when the option value is "1", which matches the
                                // supplier filter in SeaExpStatement.
                                if (rdoReport.SelectedValue== "1")
                                    head = "(From Bank: " + frmBankChekList.Text + " To: " + toBankChekList.Text + " From Date: " + fromDate + " To: " + toDate + " From Supplier: " + frmSupplierChkList.Text + " To: " + toSupplierChkList.Text + " .)";
                                else
                                    head = "(From Bank: " + frmBankChekList.Text + " To: " + toBankChekList.Text + " From Date: " + fromDate + " To: " + toDate + " All Suppliers.)";
                                rptPrt.SetParameterValue("head", head);
                                rptPrt.SetParameterValue("Usr", Usr);
                                rptPrt.SetParameterValue("rptfooter", footer);
                               
                                   // Only a non-empty result is shown. The loaded report is kept
                                   // in Session under a new GUID-based key, and the startup script
                                   // hands that key to showAlert.
                                   if( ds.Tables[0].Rows.Count > 0)
                                {
                                     string reportId = Guid.NewGuid().ToString() + "-" + "List Of Cancelled Cheques";
                                     Session[reportId] = rptPrt;
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + reportId + "');", true);
                                  }
                                  else
                                 {
                                     iSherp_Core.Utilities.SetMessage(lblMessage, "No record found for the given criteria.", MessageType.ERR);
                                         lblMessage.Visible = true;
                                         imgerror.Visible = true;
                                  }
       
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from loading the report file, is logged and its
                // message is shown in the same label used for validation errors.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.ERR);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Returns the filtered rows as a DataSet. If building the filter or the query throws, it
        /// logs the error and returns an empty DataSet.
        /// </summary>
        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            IblListOfCancelledCheques oClass = new ListOfCancelledCheques_Bl();
            string strCondition = string.Empty;

            List<object> vValues = new List<object>();
            int idx = 0;
            try
            {
                string strSearch = this.frmBankChekList.Text;
                string toBankChekList = this.toBankChekList.Text;
                // Hyphens are stripped from codes before comparison, so a picked code of 1-01-001
                // filters as 101001.
                string ssrFrom = strSearch.Replace("-", string.Empty);
                string ssrTo = toBankChekList.Replace("-", string.Empty);
                string fromDate = Convert.ToString(this.fromDate.SelectedDate);
                string toDate = Convert.ToString(this.toDate.SelectedDate);
                string frmSuppChkLst = frmSupplierChkList.Text; string toSuppChkLst = toSupplierChkList.Text;
                string ssrFrmSupp = frmSuppChkLst.Replace("-", string.Empty);
                string ssrToSupp = toSuppChkLst.Replace("-", string.Empty);

                // Each placeholder takes the next idx through the postfix increment, so
                // placeholder numbers match the order of vValues: bank range @0 and @1, company
                // @2, site @3, user @4, dates @5 and @6, status @7, and supplier range @8 and @9
                // when included.
                strCondition = strCondition + " (PAY_BNKACC >=@" + idx++ + " and PAY_BNKACC <=@" + idx++ + ")";
                vValues.Add(ssrFrom);
                vValues.Add(ssrTo);
                strCondition = strCondition + " and (PAY_COCODE =@" + idx++ + ")";
                vValues.Add(CoCode);
                strCondition = strCondition + " and (PAY_SITECODE =@" + idx++ + ")";
                vValues.Add(StCode);
                strCondition = strCondition + " and (USR_ID =@" + idx++ + ")";
                vValues.Add(Usr);

                strCondition = strCondition + " and (PAY_DT >=@" + idx++ + " and PAY_DT <=@" + idx++ + ")";
                // The date text from Convert.ToString is parsed back by Convert.ToDateTime under
                // the current culture. A format item with a pattern leaves a string argument
                // unchanged.
                vValues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.ToString())));
                vValues.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.ToString())));

                strCondition = strCondition + " and (PAY_STATUS !=@" + idx++ + ")";
                vValues.Add("1");
                // The supplier range is added only for option value "1". Otherwise every supplier
                // that meets the other conditions is included, and rows with PAY_STATUS equal to
                // "1" are excluded either way.
                if (rdoReport.SelectedValue == "1")
                {
                    strCondition = strCondition + " and (PAY_SUPPCODE >=@" + idx++ + " and PAY_SUPPCODE <=@" + idx++ + ")";
                    vValues.Add(ssrFrmSupp);
                    vValues.Add(ssrToSupp);
                }

                ds = (DataSet)oClass.ListOfCancelledCheques(strCondition, vValues.ToArray()).GetMaster();

                // The first table is renamed AP_PAYMENTMST before btnPdf_Click passes the set to
                // SetDataSource.
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "AP_PAYMENTMST";
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
            }

            return ds;
        }

        /// <summary>
        /// Value "0" disables both supplier text boxes and any other value enables them. This does
        /// not change which filter SeaExpStatement builds, because that method reads rdoReport
        /// directly.
        /// </summary>
        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdoReport.SelectedValue == "0")
            {
                frmSupplierTxt.Enabled = false;
                toSupplierTxt.Enabled = false;
            }
            else
            {
                frmSupplierTxt.Enabled = true;
                toSupplierTxt.Enabled = true;
            }
        }
    }
}
