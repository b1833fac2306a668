/*
 * Produces a sales tax withholding report for a payment date range and either all suppliers or a
 * chosen supplier code range. The supplier check lists raise setvalue events, wired in OnInit, and
 * the handlers store the code and show the title. btnPdf_Click checks the date order, then
 * SeaExpStatement builds a condition with numbered placeholders and a matching argument list for
 * SalesTaxWHT. The loaded Crystal report is stored in Session under a new GUID key, and that key
 * is passed to the browser script. Errors in either method show the "No record found" message.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLSetup.AP.Reports.MainReports;
using GLSetup.Master_Pages;
using GLSetup.Reports.Main_Reports;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL.Reports.Main_Reports;
using alroRex.UserControls.CheckLists;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.AP
{
    public partial class SalesTaxWithHolding : System.Web.UI.Page
    {

        /// <summary>
        /// The handlers set these only in a request where a check list raises setvalue, because a
        /// new page object serves each request; SeaExpStatement reads the check lists' Text
        /// instead.
        /// </summary>
        private string acc_code = "";
        private string acc_code1 = "";

        private void addEventHandlers()
        {
            SupplierCheckListFrom.setvalue += new EventHandler(SupCheckListFrom);
            SupplierCheckListTo.setvalue += new EventHandler(SupCheckListTo);

        }

        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        protected void SupCheckListFrom(object sender, EventArgs e)
        {
            SupplierCheckList tsm = sender as SupplierCheckList;
            acc_code = tsm.Cstsup_code;
            RadTxtBtn_Ttl.Text = tsm.Coa_title;

        }

        protected void SupCheckListTo(object sender, EventArgs e)
        {
            SupplierCheckList tsm = sender as SupplierCheckList;
            acc_code1 = tsm.Cstsup_code;
            RadTxt__To.Text = tsm.Coa_title;

        }

        /// <summary>
        /// The title, content area and message are reset on every request; the date defaults and
        /// disabled pickers apply only to the first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Supplier Ledger";
            HtmlGenericControl tableContent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            tableContent.Visible = true;

            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            
            if (!IsPostBack)
            {
                // Both pickers default to the active month on first load, and later changes are
                // kept by the pickers across postbacks.
                fromDate.SelectedDate = UXUtilities.ActiveMonthStartDate;
                toDate.SelectedDate = UXUtilities.ActiveMonthEndDate;

                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);

            }
            
            


        }

        /// <summary>
        /// "0" means all suppliers: both pickers are disabled, and their codes and titles are
        /// cleared so no old range stays on screen; "1" re-enables them and keeps the current text.
        /// </summary>
        protected void Sup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SupRadioButtonList.SelectedValue == "0")
            {

                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);
                SupplierCheckListFrom.Text = "";
                SupplierCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";


            }
            else if (SupRadioButtonList.SelectedValue == "1")
            {
                SupplierCheckListFrom.modalEnabled(true);
                SupplierCheckListTo.modalEnabled(true);
                
            }
        }


        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                string Year = UXUtilities.Curr_Year;
                string fromDates = fromDate.SelectedDate.ToString();
                string ToDates = toDate.SelectedDate.ToString();
               
              


                // Comparing nullable dates gives false when either one is missing, so the report
                // is still built, and SeaExpStatement then leaves out the date filter.
                if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid range of dates", MessageType.Info);

                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    DataSet ds = SeaExpStatement();
                    ReportDocument oRpt = new ReportDocument();
                    // If SeaExpStatement caught an error, ds has no tables, Tables[0] throws here,
                    // and the catch below shows the no-record message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // The first table is named SalesTaxWHT before the report is bound to it.
                        if (null != ds && ds.Tables.Count > 0)
                            ds.Tables[0].TableName = "SalesTaxWHT";

                     string str = Server.MapPath("~/AP_REPORTS/MainReports/RptSalesTaxWithHolding.rpt");

                        oRpt.Load(str);
                        oRpt.SetDataSource(ds);

                        string Usr = UXUtilities.User_ID;
                        string URVersion = UXUtilities.version;
                        // The footer adds the current server date and time in the pattern
                        // "dd/MM/yyyy, HH: mm:ss" after the configured footer text.
                        string footer = UXUtilities.RptFooter + " -  " + System.DateTime.Now.ToString("dd/MM/yyyy") + ", " + System.DateTime.Now.ToString("HH: mm:ss");
                        oRpt.SetParameterValue("Footer", footer);


                        imgsuccess.Visible = false;
                        lblMessage.Visible = false;
                        imgerror.Visible = false;
                        // A new GUID per click keeps each stored report under its own Session key.
                        string rptFileName = Guid.NewGuid().ToString();
                        Session[rptFileName] = oRpt;
                        // This script registration goes through Page.ClientScript, so showAlert
                        // receives the key when the page reloads in the browser.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + rptFileName + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch
            {
                // Any exception while building or loading the report ends in the same no-record
                // message as an empty result.
                Utilities.SetMessage(lblMessage, "No record found for the given criteria ", MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
   

       

        public DataSet SeaExpStatement()
        {

            DataSet dsComStatement = new DataSet();
            IBLSalesTaxWithHolding rptsalesTaxWithhold = new SalesTaxWithHolding_BL();
          

            try
            {
              
                // The radio index as a string picks the supplier clause: "0" is all suppliers and
                // "1" is the entered range.
                string SupType = SupRadioButtonList.SelectedIndex.ToString();
                string SupFrom = SupplierCheckListFrom.Text;
                // Dashes are stripped from the codes, so "01-002" becomes "01002".
                string uniqFrom = SupFrom.Replace("-", string.Empty);
                string SupTo = SupplierCheckListTo.Text;
                string uniqTo = SupTo.Replace("-", string.Empty);
                string SupRecord;
                // SupRecord is "1" when RcrdSalesTax is checked and "0" otherwise.
                SupRecord = RcrdSalesTax.Checked == true ? "1" : "0";
                int i = 0;
                String str = string.Empty;
                List<object> arrCond = new List<object>();
                

                string Year = UXUtilities.Curr_Year;

                // For all suppliers the range is bounded by fixed strings running from all zeros
                // to all z's instead of entered codes.
                if (SupType=="0")
                {
                    if (!string.IsNullOrEmpty(str))
                    {

                        str = str + " and (PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                        arrCond.Add("0000000000");
                        arrCond.Add("zzzzzzzzzz");
                    }
                    else
                    {
                        str = str + "(PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                        arrCond.Add("0000000000");
                        arrCond.Add("zzzzzzzzzz");
                    }
                }
            // str is still empty whenever only one of these blocks runs, so its else branch adds
            // the clause without a leading " and ".
            if (SupType == "1")
            {
                if (!string.IsNullOrEmpty(str))
                {

                    str = str + " and (PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                    arrCond.Add(uniqFrom.ToString());
                    arrCond.Add(uniqTo.ToString());
                }
                else
                {
                    str = str + " (PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                    arrCond.Add(uniqFrom.ToString());
                    arrCond.Add(uniqTo.ToString());

                }
            }

                // The date clause is added only when both pickers hold a value; otherwise no date
                // filter is applied.
                if (fromDate.SelectedDate.HasValue)
                {

                    if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                    {

                        if (!string.IsNullOrEmpty(str))
                        {

                            str = str + " and (PAY_DT >=@" + i++ + " and PAY_DT <=@" + i++ + ")";
                            // The argument is already a string, so the format pattern has no
                            // effect and Convert.ToDateTime parses the picker's own ToString text.
                            arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", fromDate.SelectedDate.ToString())));
                            arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", toDate.SelectedDate.ToString())));
                        }
                        else
                        {
                            str = str + " (PAY_DT >=@" + i++ + " and PAY_DT <=@" + i++ + ")";
                            arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", fromDate.SelectedDate.ToString())));
                            arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MM/yyyy}", toDate.SelectedDate.ToString())));
                        }
                        
                 }

                }

                // The condition and its arguments go to SalesTaxWHT together, and GetMaster's
                // result is cast to a DataSet.
                dsComStatement = (DataSet)rptsalesTaxWithhold.SalesTaxWHT(str, arrCond.ToArray()).GetMaster();
            }

            catch
            {
                // The message is set here and the empty DataSet is returned, which btnPdf_Click
                // then treats as an error.
                Utilities.SetMessage(lblMessage, "No record found for the given criteria ", MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return dsComStatement;
        }
    }

        }
