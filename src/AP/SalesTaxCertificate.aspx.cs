/*
 * Builds a sales tax withholding certificate for one accounting period as a Crystal report. On
 * first load Page_Load fills the period and year combos. The supplier check lists raise setvalue
 * events, wired in OnInit, and their handlers copy the chosen title into read-only boxes.
 * btnPdf_Click runs Validates, then SeaExpStatement turns the options into a condition string with
 * numbered placeholders plus a matching argument list and fetches the rows. The loaded report gets
 * that data and its heading and footer texts. The finished ReportDocument is kept in Session under
 * a new GUID key, and that key is handed to the browser script.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLSetup;
using GLSetup.AP.Reports.MainReports;
using GLSetup.Master_Pages;
using GLSetup.Reports.Main_Reports;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using alroRex.UserControls.CheckLists;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.AP
{
    public partial class SalesTaxCertificate : System.Web.UI.Page
    {

      
        /// <summary>
        /// vchr_BL only supplies the period list, while rptSalesTaxCertificate fetches the
        /// certificate rows in SeaExpStatement.
        /// </summary>
        IBLVoucher vchr_BL = new Voucher_BL();
        IBLSalesTaxCertificate rptSalesTaxCertificate = new SalesTaxCertificate_BL();

       
        /// <summary>
        /// These values are read from UXUtilities when the page object is built, so once per
        /// request; Usr and footer are passed to the report as parameters in btnPdf_Click.
        /// </summary>
        string Usr = UXUtilities.User_ID;
        string CoCode = UXUtilities.CompanyCode;
        string Year = UXUtilities.Curr_Year;
        string StCode = UXUtilities.SiteCode;
        string footer = UXUtilities.RptYearEndFooter;


        protected void Page_Load(object sender, EventArgs e)
        {

            
            // The combos are filled only on first load; on a postback they keep their items and
            // selection through view state, and rebinding here would reset the user's choice.
            if (!this.Page.IsPostBack)
            {
                // Index 0 means no supplier range, and these are the same enable rules
                // rdoReport_OnSelectedIndexChanged applies, so the first render matches a later
                // switch back.
                if (rdoReport.SelectedIndex == 0)
                {
                    frmSupplierTxt.Enabled = false;
                    toSupplierTxt.Enabled = false;
                    frmSupplierChkList.modalEnabled(false);
                    toSupplierChkList.modalEnabled(false);
                }
                // These are the periods of the current year: CL_PER is the value that
                // SeaExpStatement converts to an int for the calendar lookup, and CL_TITLE is the
                // text reused in the report heading.
                DataSet ds1 = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year).GetMaster();

                ddl_period.DataSource = ds1;
                ddl_period.DataValueField = "CL_PER";
                ddl_period.DataTextField = "CL_TITLE";
                ddl_period.DataBind();
                // The placeholder at index 0 is the text Validates rejects as no selection.
                ddl_period.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("-Please Select-"));

                IBLCostCentreWise RptCostCentreWise_BL = new RptCostCentreWise_BL();
                // The year list binds text only, and SeaExpStatement and the headings read
                // ddl_Year.Text.
                DataSet ds = (DataSet)RptCostCentreWise_BL.GetYear(UXUtilities.Curr_Year).GetMaster();
                ddl_Year.DataSource = ds;
                ddl_Year.DataTextField = "CL_YEAR";
                ddl_Year.DataBind();
                ddl_Year.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("-Please Select-"));



            }

           
            
            // The master page title, content area and menus are set on every request, postbacks
            // included.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Sales Tax Certificate";
            HtmlGenericControl tableContent = (HtmlGenericControl)Master.FindControl("contentcolumn");
            tableContent.Visible = true;
            UXUtilities.ShowMenus(this.Master, 0, 5, 3); UXUtilities.ShowGroups(Master, 0);

            // The message and icons are reset on each request; a handler later in the same request
            // sets them again when it has something to show.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;


        }

        /// <summary>
        /// This copies the chosen supplier's title into the display box; the code filter in
        /// SeaExpStatement reads the check list's own Text instead.
        /// </summary>
        protected void frmSupplierChkList_TextChanged(object sender, EventArgs e)
        {
            SupplierCheckList abc = sender as SupplierCheckList;
            string fromvalue = abc.Coa_title;
            frmSupplierTxt.Text = fromvalue;


        }
        protected void toSupplierChkList_TextChanged(object sender, EventArgs e)
        {
            SupplierCheckList abc = sender as SupplierCheckList;
            string tovalue = abc.Coa_title;
            toSupplierTxt.Text = tovalue;


        }

        /// <summary>
        /// Event delegates are not kept between requests, so they are attached again in OnInit each
        /// time, before the control events raised after Load need them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            frmSupplierChkList.setvalue += new EventHandler(frmSupplierChkList_TextChanged);
            toSupplierChkList.setvalue += new EventHandler(toSupplierChkList_TextChanged);

        }

        /// <summary>
        /// Each failing check overwrites lblMessage, so with several failures only the last one
        /// shows (the period message if all three fail), while flag stays false once any check
        /// fails.
        /// </summary>
        private bool Validates()
        {
            bool flag = true;
            try
            {

                // For a nullable date with no value, ToString returns an empty string, so this is
                // true exactly when no date is picked.
                if (!Date.SelectedDate.HasValue && Date.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;

                }

                // If SelectedItem is null the left side is already true, and the || stops before
                // ToString is called on the null item.
                if (!(null != ddl_Year.SelectedItem && !string.IsNullOrEmpty(ddl_Year.SelectedItem.ToString())) || ddl_Year.SelectedItem.ToString() == "-Please Select-")
                {
                    Utilities.SetMessage(lblMessage, " Please Select Year ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;

                }

                if (!(null != ddl_period.SelectedValue && !string.IsNullOrEmpty(ddl_period.SelectedValue.ToString())) || ddl_period.SelectedValue.ToString() == "-Please Select-")
                {
                    Utilities.SetMessage(lblMessage, " Please Select Period ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    flag = false;
                }



            }

            catch (Exception)
            {

            }
            return flag;
        }

        /// <summary>
        /// Index 0 turns off the supplier pickers and any other index turns them on; the two text
        /// boxes stay disabled in both cases because only the handlers fill them.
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


        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag;
                // Nothing is built unless every Validates check passes; otherwise its messages
                // stay visible.
                flag = Validates();

                if (flag == true)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    DataSet ds = SeaExpStatement();
                    ReportDocument oRpt = new ReportDocument();
                    string str = Server.MapPath("~/AP_REPORTS/MainReports/rptSalesTaxCertificate.rpt");

                    // The report file is resolved from the application root and must be loaded
                    // before SetDataSource and the parameters are applied.
                    oRpt.Load(str);
                    oRpt.SetDataSource(ds);
                    // The month title comes from the period and year combo text, the same period
                    // whose dates SeaExpStatement takes for the data range.
                    string head0 = "SALES TAX WITHHOLDING CERTIFICATE FOR THE MONTH OF " + ddl_period.Text + "-" + ddl_Year.Text;
                    string head1 = "UNDER SALES TAX SPECIAL PROCEDURE (WITHHOLDING) RULES, 2007";
                    string down2 = "have withheld sales tax during the month of " + ddl_period.Text + "-" + ddl_Year.Text + " in pursuance's";
                    string down12 = "It is further certified that the above mentioned sales tax withheld amount has been deposited in the";

                    // The certificate date is written with the default ToString of the nullable
                    // DateTime, so its text follows the server culture.
                    string down3 = " government treasury vide CPR# " + CPRtxt.Text + " Dated: " + Date.SelectedDate + "";

                    // Each name must match a parameter defined in the report file; "str" carries
                    // the withholding sentence built in down2.
                    oRpt.SetParameterValue("head", head0);
                    oRpt.SetParameterValue("head1", head1);
                    oRpt.SetParameterValue("down", down12);
                    oRpt.SetParameterValue("down1", down3);
                    oRpt.SetParameterValue("Usr", Usr);
                    oRpt.SetParameterValue("str", down2);
                    oRpt.SetParameterValue("rptfooter", footer);


                    // If SeaExpStatement hit an error it returns a DataSet with no tables, so
                    // Tables[0] throws here and the catch below ends the click with the message
                    // already cleared.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A new GUID per click gives each report its own Session key, so two
                        // certificates built in one session do not overwrite each other.
                        string rptFileName = Guid.NewGuid().ToString() + "-SalesTaxCertificate";
                        Session[rptFileName] = oRpt;
                        // Registering through ScriptManager makes showAlert run with the key once
                        // the response reaches the browser.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + rptFileName + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria.", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;

                    }

                }


            }
            catch (Exception)
            {

            }
        }

        public DataSet SeaExpStatement()
        {

            DataSet dsComStatement = new DataSet();

            string SupCond = string.Empty;

            List<object> arrCond = new List<object>();
            int i = 0;
            try
            {

                string supp_Form = frmSupplierChkList.Text;
                string supp_To = toSupplierChkList.Text;
                // Dashes are stripped from the codes, so "01-002" is compared as "01002".
                string supp_frm1 = supp_Form.Replace("-", string.Empty);
                string supp_To2 = supp_To.Replace("-", string.Empty);

               // SupCond is still empty at this point; in this block and the later ones the
               // branches differ only in whether " and " is put before the new clause.
               if (rdoReport.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(SupCond))
                    {

                        SupCond = SupCond + " and (PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                        arrCond.Add(supp_frm1);
                        arrCond.Add(supp_To2);
                    }
                    else
                    {
                        SupCond = SupCond + " (PAY_SUPPCODE >=@" + i++ + " and PAY_SUPPCODE <=@" + i++ + ")";
                        arrCond.Add(supp_frm1);
                        arrCond.Add(supp_To2);

                    }
                }

                //------Only Non Zero Record SaleTax
                if (!chkSTSP.Checked)
                {
                    if (!string.IsNullOrEmpty(SupCond))
                    {
                        SupCond += " and (BD_STSP_AMT >@" + i++ + ")";
                        arrCond.Add(0);
                    }
                    else
                    {
                        SupCond += " (BD_STSP_AMT >@" + i++ + ")";
                        arrCond.Add(0);
                    }
                }
                //--------From TO Date---------
                // The range is the selected period's, from the calendar of the selected year.
                DataRow period = ((DataSet)new GLSetup.Calendar().GetCalenderInfoYearAndPerWise(ddl_Year.Text, Convert.ToInt32(ddl_period.SelectedValue)).GetMaster()).Tables[0].Rows[0];

                if (!string.IsNullOrEmpty(SupCond))
                {

                    SupCond = SupCond + " and (BM_DT >=@" + i++ + " and BM_DT <=@" + i++ + ")";
                    // Formatting the value as day-month-year text and parsing it back keeps only
                    // the date part, so both bounds are at midnight.
                    arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", period["CL_ST_DT"])));
                    arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", period["CL_END_DT"])));

                }
                else
                {

                    SupCond = SupCond + "  (BM_DT >=@" + i++ + " and BM_DT <=@" + i++ + ")";
                    arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", period["CL_ST_DT"])));
                    arrCond.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", period["CL_END_DT"])));

                }

                
                // The condition and arguments go to the business layer together, and GetMaster's
                // result is cast to a DataSet.
                dsComStatement = (DataSet)rptSalesTaxCertificate.SalesTaxCertificate(SupCond, arrCond.ToArray()).GetMaster();

                // The first table is renamed DataTable1 before btnPdf_Click binds the report to
                // it.
                if (null != dsComStatement && dsComStatement.Tables.Count > 0)
                    dsComStatement.Tables[0].TableName = "DataTable1";
            }

            catch (Exception Ex)
            {
                // Errors are logged and the method returns the empty DataSet it started with.
                ErrorLogger.AddError(Ex);
            }
            return dsComStatement;
        }

    }
}
