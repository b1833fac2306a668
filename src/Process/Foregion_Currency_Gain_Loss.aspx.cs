/*
 * Posts foreign-currency gain/loss vouchers for a chosen account range, set of account natures,
 * currency, voucher type and date, and lists and deletes such vouchers. Checkbox, dropdown and
 * chart-of-account events store the user's choices in static string fields, so those events must
 * have fired before TopProcess_Click reads the fields. TopProcess_Click builds a nature row filter
 * and a parameterised account-range query, then loads the exchange rate and the company's
 * gain/loss accounts for the selected currency. It then writes a voucher master and its detail
 * rows through the voucher entry layer, numbering each master with CreateVoucherNumber and
 * ValidateVoucher. The delete section uses TopControl1 and TopControl2 to switch between a
 * delete-button panel and a grid of vouchers to remove.
 */
namespace alroRex.Process
{
    #region NAMESPACES
        using System;
        using System.Collections.Generic;
        using System.Data;
        using System.Globalization;
        using System.Resources;
        using System.Linq; 
        using System.IO;
        

        using System.Web;
        using System.Web.Services;
        using System.Web.UI;
        using System.Web.UI.HtmlControls;
        using System.Web.UI.WebControls;
        using System.Data.SqlClient;
        using Microsoft.Practices.EnterpriseLibrary.Data;

        using iSherp_Core;
        using iSherp_Core.GL;
        using iSherp_Core.GL.Processes;
        using GLSetup;
        using GLSetup.Processes;
//-------------------------------------------Telerik controls
        using Telerik.Web.UI;
        using Telerik.Web.UI.Upload;
        using Telerik.Web.UI.Calendar;
//---------------------------------------------Crystal Report
        using CrystalDecisions.CrystalReports.Engine;
        using CrystalDecisions.Shared;
        using alroRex.UserControls.CheckLists;

    #endregion 

    //--------------------------------------------------------------------
    public class Foregion_Currency_Gain_Loss : System.Web.UI.Page
    {
         #region CLASSES VARIABLES
        //------------------------------------------------------BL Classes
            IBLGain_Loss gainLoss = new Gain_Loss_BL();
            IBLVoucher vchr_BL = new Voucher_BL();
            IDBVoucherEntry _VoucherEntry = new VoucherEntry();
            IBLVoucherType vchrtype = new VoucherType();
            IBLChartOfAccount COA_BL = new ChartOfAccount();
            IBLChangeCompany Company_Change = new ChangeCompany_BL();

            IDBVoucherEntry VoucherEntry_BL = new VoucherEntry();

            IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
            IBLKNOCKOFF knockoff_BL = new KnockOff_BL();

            IBLRe_Calculate reCalculate = new Re_calculate_BL();

            /// <summary>
            /// Shared envelope used by Page_Load, TopProcess_Click and both delete handlers.
            /// Instance fields are rebuilt on every request, and Page_Load only reassigns this on
            /// the first load, so on a postback it starts as this new Envelope.
            /// </summary>
            IEnvelope envelope = new Envelope();

        /// <summary>
        /// dsData holds the gain/loss query result or the delete grid's rows, _dsData holds
        /// exchange rates or voucher types, and _ds holds the company row with the gain/loss
        /// account columns.
        /// </summary>
        DataSet dsData;
        DataSet _dsData;
        DataSet _ds;
   //------------------------------------------------------End
            public static string _assest = "";
            public static string _equity = "";
            public static string _expense = "";
            public static string _income = "";
            public static string _liability = "";
            public static string _selected_Vocuher_Type = "";
            public static string _selected_currency = "";

            public static string _COA_to = "";
            public static string _COA_from = "";
            /// <summary>
            /// Filled in TopProcess_Click from the CI_GAINLOSS_DR/CR columns whose suffix matches
            /// the selected currency.
            /// </summary>
            public static string _DR_COA = "";
            public static string _CR_COA = "";
            

            /// <summary>
            /// Per-row working values for the processing loop. amount keeps the value from the last
            /// row that had an exchange rate, and the empty-result check after the loop reads it.
            /// </summary>
            decimal dr = 0.0m;
            decimal cr = 0.0m;
            decimal AMT_AMOUNT = 0.0m;
            string EXCH_RATE = "";
            string fc_trans_tag = "";
            decimal amount = 0.0m;
            decimal current_rate = 0.0m;
            ChartOfAccountCheckList uc;
        #endregion

        #region CONTROLS
            protected HiddenField VCHRNO_H;
            protected HiddenField VCHRTYPE_H;
            protected HiddenField SITE_H;
            protected HiddenField DESC_H;
            protected RadAjaxPanel pnlDetail;
            protected RadTabStrip RadTabStrip1;
            protected RadMultiPage RadMultiPage1;
            protected RadPageView RadPageView1;
            protected alroRex.UserControls.TopControl TopControl;
            protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList;
            protected TextBox COA_desc;
            protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList1;
            protected TextBox COA_desc1;
            protected CheckBox asset_id;
            protected CheckBox equity_id;
            protected CheckBox expense_id;
            protected CheckBox income_id;
            protected CheckBox liability_id;
            protected RadDatePicker _SelctedDateTime;
            protected DropDownList currency_dropdown;
            protected DropDownList vouchertype;
            protected TextBox vchrno;
            protected CheckBox zero_checkbox;
            protected RadPageView RadPageView3;
            protected UpdatePanel update_pnl;
            protected Panel deletebtn;
            protected alroRex.UserControls.TopControl TopControl1;
            protected Panel grdpnl;
            protected alroRex.UserControls.TopControl TopControl2;
            protected RadGrid grd_vchrLst;
        #endregion


        /// <summary>
        /// Wires the toolbar and chart-of-account popup events to this page's handlers. These
        /// handlers must be attached during init so they exist before ASP.NET raises postback
        /// events.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopProcessClicked += new EventHandler(TopProcess_Click);
            TopControl1.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl2.TopDeleteClicked += new EventHandler(_TopDelete_Click);
            TopControl2.TopUndoClicked += new EventHandler(TopUndo_Click);

            ChartOfAccountCheckList.setvalue += new EventHandler(ChartOfAccountCheckList_Click);
            ChartOfAccountCheckList1.setvalue += new EventHandler(ChartOfAccountCheckList1_Click);
        }
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();

        }
        #region Function

        /// <summary>
        /// Returns the next voucher number for _selected_Vocuher_Type as a string. The numbering
        /// scope comes from the type's VT_INIT_AT_PER_END flag: "1" uses the current period, "0"
        /// the current year, "3" the picked date, and any other value the whole type. Any exception
        /// is swallowed and "" is returned. ValidateVoucher can also return null when the limit is
        /// passed.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string Vouc_No = "";
            string voucherno = "0";
            try
            {
                string vchrType = _selected_Vocuher_Type;

                IBLChequePaymentOthers chequepayment = new ChequePaymentOthers();
                // Only the first row of the voucher type lookup is read, so the type code must
                // exist or indexing Rows[0] throws and the method returns "".
                DataSet vtypes = (DataSet)UXUtilities.GetVoucherTypeByCode(vchrType).GetMaster();

                string initAtperEnd = vtypes.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();

                if (initAtperEnd == "1")
                {
                    voucherno = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, vchrType, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                    Vouc_No = ValidateVoucher(voucherno);
                }
                else if (initAtperEnd == "0")
                {
                    voucherno = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, vchrType, UXUtilities.Curr_Year);
                    Vouc_No = ValidateVoucher(voucherno);
                }
                else if (initAtperEnd == "3")
                {
                    // The picker's nullable date is passed to the date-scoped maximum lookup,
                    // which also takes the current year and period.
                    DateTime? voucherDate = (_SelctedDateTime.SelectedDate.Equals(DBNull.Value)) ? DateTime.Now : _SelctedDateTime.SelectedDate;
                    voucherno = chequepayment.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, vchrType, UXUtilities.Curr_Year, UXUtilities.Curr_Per, voucherDate);
                    Vouc_No = ValidateVoucher(voucherno);
                }
                else
                {
                    voucherno = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, vchrType);
                    Vouc_No = ValidateVoucher(voucherno);

                }
            }
            catch (Exception)
            {
            }
            return Vouc_No;
        }
        /// <summary>
        /// Adds one to the current maximum voucher number. For example, "41" becomes "42", and
        /// "9999999999" is not above the limit, so it becomes "10000000000". A value above
        /// 9999999999 returns null and raises an alert. A null input converts to 0 and returns "1".
        /// An empty or non-numeric string throws, shows the exception message in an alert and
        /// returns "0".
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {

            string newvoucherno = "0";
            try
            {

                if (string.IsNullOrEmpty(voucherno))
                {
                    newvoucherno = "0";
                }

                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    newvoucherno = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    newvoucherno = Convert.ToString(Convert.ToInt64(voucherno) + 1);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }

            return newvoucherno;

        }
        #endregion
        #region Events
        /// <summary>
        /// Creates gain/loss vouchers. It validates the nature checkboxes, voucher type and date,
        /// then queries the account range and filters by nature. For each filtered row with an
        /// exchange rate it creates a voucher master and, if that succeeds, writes one detail line
        /// per row of the query result.
        /// </summary>
        protected void TopProcess_Click(object sender, EventArgs e)
        {
            iSherp_Core.Schema_Classes.GL_VCHRMASTER SchVouchars = new iSherp_Core.Schema_Classes.GL_VCHRMASTER();
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL sch_Voucher_Detail = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            // This local shadows the _VoucherEntry field. The exchange-rate lookup below uses
            // this._VoucherEntry, the field, while Create uses this local.
            iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new VoucherEntry();

            List<object> _pArray = new List<object>();

            int index = 0;
            string _query = string.Empty;
            // The range bounds come from the checklist controls' Text, not from the _COA_from and
            // _COA_to statics that their popup events set.
            string COA_From = ChartOfAccountCheckList.Text;
            string COA_To = ChartOfAccountCheckList1.Text;

            if (asset_id.Checked == false && income_id.Checked == false && expense_id.Checked == false && liability_id.Checked == false && equity_id.Checked == false)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Account nature required ');</script>", false);
            }
            else if (_selected_Vocuher_Type == "")
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher type  required ');</script>", false);
            }
            else { 
            
            {

                string accountNature;
                DateTime to_date = new DateTime();

                // The picked date is turned into a string, stored in ViewState and parsed back.
                // With no date picked the string is empty, and Convert.ToDateTime throws.
                ViewState["date"] = _SelctedDateTime.SelectedDate.ToString();
                to_date = Convert.ToDateTime(ViewState["date"]);
                
                // The year is checked against the active month's start date and the month against
                // its end date. A date fails if either part differs, for example the right month
                // in another year.
                if(UXUtilities.ActiveMonthStartDate.Year !=to_date.Year || UXUtilities.ActiveMonthEndDate.Month != to_date.Month)        
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Date must be in current period ');</script>", false);
                }
                else
                {
                // Builds a DataView row filter from the checked natures, using the codes in the
                // static fields. With asset and income checked and their handlers having set "1"
                // and "3", the filter is "CA_Nature = '1'OR CA_Nature = '3'". A box checked
                // without its handler having run adds CA_Nature = ''.
                accountNature = "";

                if (asset_id.Checked == true)
                {
                    if (accountNature == "")
                    {
                        accountNature = "CA_Nature = '" + _assest + "'";
                    }
                    else
                    {
                        accountNature = accountNature + "OR CA_Nature = '" + _assest + "'";
                    }
                }

                if (equity_id.Checked == true)
                {
                    if (accountNature == "")
                    {
                        accountNature = "CA_Nature = '" + _equity + "'";
                    }
                    else
                    {
                        accountNature = accountNature + "OR CA_Nature = '" + _equity + "'";
                    }

                }
                if (expense_id.Checked == true)
                {
                    if (accountNature == "")
                    {
                        accountNature = "CA_Nature = '" + _expense + "'";
                    }
                    else
                    {
                        accountNature = accountNature + "OR CA_Nature = '" + _expense + "'";
                    }

                }
                if (income_id.Checked == true)
                {
                    if (accountNature == "")
                    {
                        accountNature = "CA_Nature = '" + _income + "'";
                    }
                    else
                    {
                        accountNature = accountNature + "OR CA_Nature = '" + _income + "'";
                    }

                }
                if (liability_id.Checked == true)
                {
                    if (accountNature == "")
                    {
                        accountNature = "CA_Nature = '" + _liability + "'";
                    }
                    else
                    {
                        accountNature = accountNature + "OR CA_Nature = '" + _liability + "'";
                    }

                }

               
                // Each index++ takes the current value and then increments, so the clause becomes
                // "(VD_ACC_CODE >=@0 and VD_ACC_CODE <=@1)". The two parameters must be added in
                // this same order, from first and then to.
                _query = _query + "(VD_ACC_CODE >=@" + index++ + " and VD_ACC_CODE <=@"+index++ +")";

                _pArray.Add(iSherp_Core.Utilities.GetRawCode(COA_From.ToString()));
                _pArray.Add(iSherp_Core.Utilities.GetRawCode(COA_To.ToString()));

                
                // The query window runs from the first day of the current period (Curr_Year,
                // Curr_Per) to the picked date.
                DateTime from_date = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);

                dsData = (DataSet)gainLoss.SelectAll_Selected(_query, _pArray.ToArray(), to_date, from_date, _selected_currency, _selected_Vocuher_Type, 1).GetMaster();

                // The nature filter only narrows DefaultView. Rows and Select() on the table still
                // see every row returned by the query.
                dsData.Tables[0].DefaultView.RowFilter = accountNature;

                // Loads the exchange rates for the picked date. If there are none, an alert is
                // shown and nothing is posted.
                envelope = this._VoucherEntry.GetExchangeRateDateWise(_SelctedDateTime.SelectedDate.Value, UXUtilities.Curr_Year);
                _dsData = (DataSet)envelope.GetMaster();

                if (_dsData.Tables[0].Rows.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Exchange Rate for the Selected date is not found');</script>", false);
                    return;
                }
                else
                {

                    _ds = (DataSet)Company_Change.GetAll(envelope).GetDetail();

                    // Picks the rate column and gain/loss account columns whose suffix matches the
                    // currency code, so "0003" reads CD_EXCH_RATEREP3, CI_GAINLOSS_DR3 and
                    // CI_GAINLOSS_CR3. Any other code leaves current_rate at 0, its value on a new
                    // page instance, and leaves _DR_COA and _CR_COA unchanged.
                    if (_selected_currency == "0002")
                    {
                        current_rate = Convert.ToDecimal(_dsData.Tables[0].Rows[0]["CD_EXCH_RATEREP2"].ToString());
                        _DR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_DR2"].ToString();
                        _CR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_CR2"].ToString();
                    }
                    else if (_selected_currency == "0003")
                    {
                        current_rate = Convert.ToDecimal(_dsData.Tables[0].Rows[0]["CD_EXCH_RATEREP3"].ToString());
                        _DR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_DR3"].ToString();
                        _CR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_CR3"].ToString();
                    }
                    else if (_selected_currency == "0004")
                    {
                        current_rate = Convert.ToDecimal(_dsData.Tables[0].Rows[0]["CD_EXCH_RATEREP4"].ToString());
                        _DR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_DR4"].ToString();
                        _CR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_CR4"].ToString();
                    }
                    else if (_selected_currency == "0005")
                    {
                        current_rate = Convert.ToDecimal(_dsData.Tables[0].Rows[0]["CD_EXCH_RATEREP5"].ToString());
                        _DR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_DR5"].ToString();
                        _CR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_CR5"].ToString();
                    }
                    else if (_selected_currency == "0001")
                    {
                        current_rate = Convert.ToDecimal(_dsData.Tables[0].Rows[0]["CD_EXCH_RATEREP1"].ToString());
                        _DR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_DR1"].ToString();
                        _CR_COA = _ds.Tables[0].Rows[0]["CI_GAINLOSS_CR1"].ToString();
                    }


                    // Iterates only the rows that pass the nature filter. Each one with an
                    // exchange rate produces its own voucher master with a freshly generated
                    // number.
                    if (dsData.Tables[0].DefaultView.Count > 0)
                    {
                        for (int i = 0; i < dsData.Tables[0].DefaultView.Count; i++)
                        {
                           

                            dr = Convert.ToDecimal(dsData.Tables[0].DefaultView[i]["VD_DR_AMT"].ToString());
                            cr = Convert.ToDecimal(dsData.Tables[0].DefaultView[i]["VD_CR_AMT"].ToString());
                            EXCH_RATE = dsData.Tables[0].DefaultView[i]["VD_EXCH_RATE"].ToString();
                            fc_trans_tag = dsData.Tables[0].DefaultView[i]["VD_FCTRANS_TAG"].ToString();
                                // Takes the absolute net of the row. For example, debit 150 and
                                // credit 400 give 250.
                                AMT_AMOUNT = dr - cr;
                                AMT_AMOUNT = Math.Abs(AMT_AMOUNT);

                            // Rows with an empty VD_EXCH_RATE are skipped, create no voucher and
                            // leave amount unchanged.
                            if (!string.IsNullOrEmpty(EXCH_RATE))
                            {
                                // For example, current_rate 3.75, row rate 3.70 and net 250 give
                                // 3.75 - (3.70 × 250) = -921.25.
                                amount = (current_rate - (Convert.ToDecimal(EXCH_RATE) * AMT_AMOUNT));

                                SchVouchars.VM_CO_CODE = Convert.ToString(UXUtilities.CompanyCode);
                                SchVouchars.VM_VCHR_TYPE = _selected_Vocuher_Type;
                                SchVouchars.VM_YEAR = UXUtilities.Curr_Year;
                                SchVouchars.VM_PER = UXUtilities.Curr_Per;
                                // A new number is generated for every qualifying row. If numbering
                                // fails, VM_NO receives "" or null and Create gets that value.
                                SchVouchars.VM_NO = CreateVoucherNumber();
                                SchVouchars.VM_DT_HIJ = "";
                                SchVouchars.VM_DESC = "Gain And Loss";
                                SchVouchars.VM_DESC_ARB = "";
                                SchVouchars.VM_ACCRU_TAG = "0";
                                SchVouchars.VM_PST_TAG = "1";
                                SchVouchars.VM_DELETED = "0";

                                SchVouchars.VM_CREATEDBY = UXUtilities.User;
                                SchVouchars.VM_MODIFIEDBY = UXUtilities.User;
                                SchVouchars.VM_CREATEDWHEN = DateTime.Now;
                                SchVouchars.VM_MODIFIEDWHEN = DateTime.Now;
                                SchVouchars.VM_DT = DateTime.Now;
                                SchVouchars.VM_VERIFIED = "1";
                                SchVouchars.VM_DUALCURR_TAG = "0";
                                SchVouchars.VM_TRANSFERTAG = "0";
                                SchVouchars.VM_SITE_CODE = UXUtilities.SiteCode;
                                SchVouchars.VM_PACKET_RECVD = 0;
                                SchVouchars.VM_PACKET_SENT = 0;
                                SchVouchars.VM_VERLVL_HIST = "";
                                SchVouchars.VM_VERUSR_HIST = "";
                                SchVouchars.VM_CREDIT_PER = 0;
                                SchVouchars.VM_POSTDCHQ = "";
                                SchVouchars.VM_PAYEE = "";
                                SchVouchars.VM_POSTDCHQ_DATE = DateTime.Now;
                                SchVouchars.VM_FIN_EFFECT = "1";
                                SchVouchars.VM_PERMNT_CREATD = "";
                                SchVouchars.VM_POSTEDBY = UXUtilities.User;
                                SchVouchars.VM_POSTEDWHEN = DateTime.Now;


                                // The master schema object is reused for every row and placed on
                                // the shared envelope field before Create.
                                envelope.SetMaster(SchVouchars);

                                int result = _VoucherEntry.Create(envelope);

                                iSherp_Core.GL.IDBVoucherEntry _VoucherEntry2 = new VoucherEntry();
                                IEnvelope env2 = new Envelope();
                                // Detail lines are written only when Create returns 1. A fresh
                                // entry object and envelope carry the detail records for this
                                // master.
                                if (result == 1)
                                {
                                    int sr = 1;

                                    if (dsData.Tables[0].Rows.Count > 0)
                                    {
                                        // Select() with no arguments returns every row of the
                                        // table, ignoring the DefaultView filter. Each master
                                        // therefore gets one detail line per row of the full query
                                        // result, numbered VD_TRANS_NO 1, 2, 3 and so on.
                                        foreach (DataRow row in dsData.Tables[0].Select())
                                        {
                                            // One detail schema object is reused across
                                            // iterations. Each field is reassigned before every
                                            // CreateVoucher call.
                                            sch_Voucher_Detail.VD_CO_CODE = UXUtilities.CompanyCode;
                                            sch_Voucher_Detail.VD_VCHR_TYPE = SchVouchars.VM_VCHR_TYPE;
                                            sch_Voucher_Detail.VD_YEAR = SchVouchars.VM_YEAR;
                                            sch_Voucher_Detail.VD_VCHR_PER = SchVouchars.VM_PER;
                                            sch_Voucher_Detail.VD_VCHR_NO = SchVouchars.VM_NO;
                                            sch_Voucher_Detail.VD_TRANS_NO = Convert.ToDecimal(sr);
                                            sch_Voucher_Detail.VD_ACC_CODE = row["VD_ACC_CODE"].ToString();
                                            sch_Voucher_Detail.VD_DT_HIJ = "";
                                            sch_Voucher_Detail.VD_DESC = "Gain And Loss";
                                            sch_Voucher_Detail.VD_DESC_ARB = "";
                                            // The row's SUM decides the side. A negative SUM
                                            // becomes a debit of its absolute value, so -120 gives
                                            // DR 120 and CR 0. Zero or a positive SUM becomes a
                                            // credit, so 80 gives CR 80 and DR 0.
                                            sch_Voucher_Detail.VD_DR_AMT = Convert.ToDecimal(row["SUM"].ToString());
                                            if (sch_Voucher_Detail.VD_DR_AMT < 0)
                                            {
                                                sch_Voucher_Detail.VD_DR_AMT = Math.Abs(sch_Voucher_Detail.VD_DR_AMT.Value);
                                                sch_Voucher_Detail.VD_CR_AMT = 0;
                                            }
                                            else
                                            {
                                                sch_Voucher_Detail.VD_CR_AMT = Math.Abs(sch_Voucher_Detail.VD_DR_AMT.Value);
                                                sch_Voucher_Detail.VD_DR_AMT = 0;
                                            }
                                            sch_Voucher_Detail.VD_REF = "";
                                            sch_Voucher_Detail.VD_AMT_SETOFF = 0;
                                            sch_Voucher_Detail.VD_RECON_TAG = "0";
                                            sch_Voucher_Detail.VD_RECON_DT_HIJ = "0";
                                            sch_Voucher_Detail.VD_PST_TAG = "1";
                                            sch_Voucher_Detail.VD_BANK_STNO = "";
                                            sch_Voucher_Detail.VD_COSTCNTR_CODE = row["VD_COSTCNTR_CODE"].ToString();
                                            sch_Voucher_Detail.VD_QUANTITY = 0;
                                            sch_Voucher_Detail.VD_PARTY_CODE = null;
                                            sch_Voucher_Detail.VD_CREATEDBY = UXUtilities.User;
                                            sch_Voucher_Detail.VD_MODIFIEDBY = UXUtilities.User;
                                            sch_Voucher_Detail.VD_CREATEDWHEN = DateTime.Now;
                                            sch_Voucher_Detail.VD_MODIFIEDWHEN = DateTime.Now;
                                            sch_Voucher_Detail.VD_DT = DateTime.Now;
                                            sch_Voucher_Detail.VD_RECON_DT = DateTime.Now;
                                            sch_Voucher_Detail.VD_VERIFIED = "1";
                                            sch_Voucher_Detail.VD_CURR_CODE = _selected_currency;
                                            sch_Voucher_Detail.VD_CUSTSUPP_CODE = "";
                                            sch_Voucher_Detail.VD_CUSTSUPP_TYPE = "";
                                            sch_Voucher_Detail.VD_EXCH_RATE = current_rate;
                                            // The reporting-currency values are copied from the
                                            // row's SUM_VD_DR_REPCURR1 to SUM_VD_DR_REPCURR5
                                            // columns.
                                            sch_Voucher_Detail.VD_CR_REPCURR1 = Convert.ToDecimal(row["SUM_VD_DR_REPCURR1"].ToString());
                                            sch_Voucher_Detail.VD_CR_REPCURR2 = Convert.ToDecimal(row["SUM_VD_DR_REPCURR2"].ToString());
                                            sch_Voucher_Detail.VD_CR_REPCURR3 = Convert.ToDecimal(row["SUM_VD_DR_REPCURR3"].ToString());
                                            sch_Voucher_Detail.VD_CR_REPCURR4 = Convert.ToDecimal(row["SUM_VD_DR_REPCURR4"].ToString());
                                            sch_Voucher_Detail.VD_DR_REPCURR5 = Convert.ToDecimal(row["SUM_VD_DR_REPCURR5"].ToString());
                                            sch_Voucher_Detail.VD_REF1 = "";
                                            sch_Voucher_Detail.VD_REF2 = "";
                                            sch_Voucher_Detail.VD_REF3 = "";
                                            sch_Voucher_Detail.VD_SITE_CODE = UXUtilities.SiteCode;
                                            sch_Voucher_Detail.VD_PACKET_RECVD = 0;
                                            sch_Voucher_Detail.VD_PACKET_SENT = 0;
                                            sch_Voucher_Detail.VD_ANALYSIS1 = "";
                                            sch_Voucher_Detail.VD_ANALYSIS2 = "";
                                            sch_Voucher_Detail.VD_ANALYSIS3 = "";
                                            sch_Voucher_Detail.VD_ANALYSIS4 = "";
                                            sch_Voucher_Detail.VD_ANALYSIS5 = "";
                                            sch_Voucher_Detail.VD_CUSTSUPP_CODE = "";
                                            sch_Voucher_Detail.VD_CUSTSUPP_TYPE = null;
                                            sch_Voucher_Detail.VD_REF_11 = "";
                                            sch_Voucher_Detail.VD_REF_12 = "";
                                            sch_Voucher_Detail.VD_REF_13 = "";
                                            sch_Voucher_Detail.VD_REF_14 = 0;
                                            sch_Voucher_Detail.VD_FIN_EFFECT = "1";
                                            sch_Voucher_Detail.VD_ISSUED = "0";
                                            sch_Voucher_Detail.VD_ISSUED_DATE = DateTime.Now;
                                            sch_Voucher_Detail.VD_ISSUED_BY = UXUtilities.User;
                                            sch_Voucher_Detail.VD_ISSUED_WHEN = DateTime.Now;
                                            sch_Voucher_Detail.VD_YEAREND_TAG = "1";
                                            sch_Voucher_Detail.VD_TEMP_SETOFF = 0;
                                            sch_Voucher_Detail.VD_FCTRANS_TAG = "1";

                                            env2.SetMaster(sch_Voucher_Detail);

                                            // result is overwritten by each detail insert and not
                                            // checked afterwards.
                                            result = _VoucherEntry2.CreateVoucher(env2);

                                            sr = sr + 1;
                                        }
                                    }
                                }
                            }
                        }
                        // Checks amount from the last row that had an exchange rate. It is still 0
                        // if no filtered row had a rate, and in that case the "no voucher" alert
                        // is shown.
                        if (amount == 0)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher for Gain/Loss');</script>", false);
                        }
                        else
                        {
                        }
                    }
                    else
                    {

                        // Shown when no row passes the nature filter.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher for Gain/Loss');</script>", false);
                    }
                }

                }


            }

    }

    }

    #endregion
    #region Events

        /// <summary>
        /// Loads the vouchers through gainLoss.GetByID with the envelope field. On a postback that
        /// field is the new Envelope from the initializer. If rows come back, the delete button
        /// panel is hidden and the grid is shown.
        /// </summary>
        protected void TopDelete_Click(object sender, EventArgs e)
        {
            dsData = (DataSet)gainLoss.GetByID(envelope).GetMaster();

            if (dsData.Tables[0].Rows.Count > 0)
            {
                deletebtn.Visible = false;
                grdpnl.Visible = true;
                // Refreshes the update panel so the visibility changes reach the browser on a
                // partial postback.
                update_pnl.Update();
                grd_vchrLst.DataSource = dsData;
                grd_vchrLst.DataBind();
            }

            else
            {

                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('No Record Found');</script>", false);

            }
        
        }


        /// <summary>
        /// Deletes the voucher whose type and number are held in the hidden fields. The type goes
        /// in envelope.ID and the number in envelope.Message. Remove returning non-zero counts as
        /// success, and the grid is then reloaded with the same envelope.
        /// </summary>
        protected void _TopDelete_Click(object sender, EventArgs e)
        {
            dsData = (DataSet)gainLoss.GetByID(envelope).GetMaster();

            if (dsData.Tables[0].Rows.Count > 0)
            {

                // SITE and DESC are read from their hidden fields but not passed to Remove.
                string VCHRTYPE = VCHRTYPE_H.Value;
                string VCHRNO = VCHRNO_H.Value;
                string SITE = SITE_H.Value;
                string DESC = DESC_H.Value;

                envelope.ID = VCHRTYPE;
                envelope.Message = VCHRNO;

                int result = gainLoss.Remove(envelope);
                if (result != 0)
                {

                    dsData = (DataSet)gainLoss.GetByID(envelope).GetMaster();
                    grd_vchrLst.DataSource = dsData;
                    grd_vchrLst.DataBind();
                    update_pnl.Update();
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Selected Vocuher has been Delete.');</script>", false);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Deletion failed');</script>", false);
                }
            }
            else
            {

                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('No Record Found');</script>", false);

            }
        
        }

        /// <summary>
        /// Switches back from the voucher grid to the delete button panel.
        /// </summary>
        protected void TopUndo_Click(object sender, EventArgs e)
        {
            deletebtn.Visible = true;
            grdpnl.Visible = false;
            update_pnl.Update();
        }

        /// <summary>
        /// Runs on every request. It sets the three toolbars so that TopControl shows only Process,
        /// TopControl1 only Delete, and TopControl2 Delete and Undo. It also sets the master page
        /// title and menus. The dropdowns are bound only on the first load, so a postback keeps the
        /// user's selections.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.TopControl.TopRefreshVisible = false;
            this.TopControl.TopSaveASVisible = false;
            this.TopControl.TopClearVisible = false;
            this.TopControl.TopUndoVisible = false;
            this.TopControl.TopAddNewVisible = false;
            this.TopControl.TopVerifyVisible = false;
            this.TopControl.TopUnverifyVisible = false;
            this.TopControl.TopSaveEnabled = false;
            this.TopControl.TopUndoEnabled = false;
            this.TopControl.TopNewVisible = false;
            this.TopControl.TopDeleteVisible = false;
            this.TopControl.TopEditVisible = false;
            this.TopControl.TopSaveVisible = false;
            this.TopControl.TopDeleteConfirmVisible = false;
            this.TopControl.TopViewVisible = false;
            this.TopControl.TopProcessVisible = true;


            this.TopControl1.TopRefreshVisible = false;
            this.TopControl1.TopSaveASVisible = false;
            this.TopControl1.TopClearVisible = false;
            this.TopControl1.TopUndoVisible = false;
            this.TopControl1.TopAddNewVisible = false;
            this.TopControl1.TopVerifyVisible = false;
            this.TopControl1.TopUnverifyVisible = false;
            this.TopControl1.TopSaveEnabled = false;
            this.TopControl1.TopUndoEnabled = false;
            this.TopControl1.TopNewVisible = false;
            this.TopControl1.TopDeleteVisible = true;
            this.TopControl1.TopEditVisible = false;
            this.TopControl1.TopSaveVisible = false;
            this.TopControl1.TopDeleteConfirmVisible = false;
            this.TopControl1.TopViewVisible = false;
            this.TopControl1.TopProcessVisible = false;

            this.TopControl2.TopRefreshVisible = false;
            this.TopControl2.TopSaveASVisible = false;
            this.TopControl2.TopClearVisible = false;
            this.TopControl2.TopUndoVisible = true;
            this.TopControl2.TopAddNewVisible = false;
            this.TopControl2.TopVerifyVisible = false;
            this.TopControl2.TopUnverifyVisible = false;
            this.TopControl2.TopSaveEnabled = false;
            this.TopControl2.TopUndoEnabled = true;
            this.TopControl2.TopNewVisible = false;
            this.TopControl2.TopDeleteVisible = true;
            this.TopControl2.TopEditVisible = false;
            this.TopControl2.TopSaveVisible = false;
            this.TopControl2.TopDeleteConfirmVisible = false;
            this.TopControl2.TopViewVisible = false;
            this.TopControl2.TopProcessVisible = false;

            // The casts assume the master page contains elements with these ids. If FindControl
            // returns null, the next line throws.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Foregion Currency Gain and Loss";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // for menu
            UXUtilities.ShowMenus(Master, 0, 3, 4);//master,group_no,currentpage no

            UXUtilities.ShowGroups(Master, 0);

            if (!Page.IsPostBack)
            {
                UXUtilities.GLParameters();
                string FC_Parentment=iSherp_Core.Parameters.PAR_CCW_FC;
                short payment_Type=   Convert.ToInt16(_VoucherEntry.GetLastVchrConfigure("0000001700","RPRT"));
                if (FC_Parentment =="1")
            {
                    if (payment_Type == 1)
                    {
                    }
                    else
                    {
                    }
                }
                else
                {
                    if (payment_Type == 1)
                    {
                    }
                    else
                    {
                    }
                }

                // Currency text is CR_TITLE and the value is CR_CODE.
                // currency_dropdown_SelectedIndexChanged copies the value into _selected_currency,
                // which TopProcess_Click compares with "0001" to "0005".
                envelope = VoucherEntry_BL.GetGLConfigureCurrencies();

                 dsData = ((DataSet)envelope.GetMaster());
                currency_dropdown.DataSource = dsData;
                currency_dropdown.DataTextField = "CR_TITLE";
                currency_dropdown.DataValueField = "CR_CODE";
                currency_dropdown.DataBind();
               
              // Voucher types are bound with VT_CODE as both text and value.
              // vouchertype_SelectedIndexChanged stores the selected value for CreateVoucherNumber
              // and the gain/loss query.
              envelope = vchrtype.GetAllVoucherType();

              _dsData = ((DataSet)envelope.GetMaster());
              vouchertype.DataSource = _dsData;
              vouchertype.DataTextField = "VT_CODE";
              vouchertype.DataValueField = "VT_CODE";
              vouchertype.DataBind();
            }
            
        }

        /// <summary>
        /// Copies the title and code chosen in the popup from the UXUtilities popup fields into the
        /// from-account description box and _COA_from.
        /// </summary>
        protected void ChartOfAccountCheckList_Click(object sender, EventArgs e)
        {
            COA_desc.Text = UXUtilities.popup_COA_Title;
            _COA_from = UXUtilities.popup_COA_CODE; ;
            
            
        }
        /// <summary>
        /// Same as the from-account handler, but fills the to-account description box and _COA_to.
        /// </summary>
        protected void ChartOfAccountCheckList1_Click(object sender, EventArgs e)
        {
            COA_desc1.Text = UXUtilities.popup_COA_Title;
            _COA_to = UXUtilities.popup_COA_CODE; 
            
        }
        protected void ChartOfAccountCheckList2_Click(object sender, EventArgs e)
        {
            
        }

        protected void ChartOfAccountCheckList3_Click(object sender, EventArgs e)
        {
           
        }

        protected void _vouchertype_OnSelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sets _assest to "1" while the asset box is checked and clears it when unchecked.
        /// TopProcess_Click uses the value in its nature filter.
        /// </summary>
        protected void asset_OnCheckedChanged(object sender, EventArgs e)
        {
            if (asset_id.Checked == true)
            {
                _assest = "1";
            }
            else
            {
                _assest = "";
            }
            
        }
        /// <summary>
        /// Sets _equity to "5" while checked and clears it when unchecked.
        /// </summary>
        protected void equity_OnCheckedChanged(object sender, EventArgs e)
        {
             if (equity_id.Checked == true)
             {
              _equity = "5";
             }
             else
             {
                 _equity = "";
             }
           
           
        }
        /// <summary>
        /// Checking sets _expense to "4".
        /// </summary>
        protected void expense_OnCheckedChanged(object sender, EventArgs e)
        {
            if (expense_id.Checked == true)
            {
                _expense = "4";
            }
            
            
        }
        /// <summary>
        /// Sets _income to "3" while checked and clears it when unchecked.
        /// </summary>
        protected void income_OnCheckedChanged(object sender, EventArgs e)
        {
            if (income_id.Checked == true)
            {
                _income = "3";
            }
            else
            {
                _income = "";
            }
            
           
        }
        /// <summary>
        /// Sets _liability to "2" while checked and clears it when unchecked.
        /// </summary>
        protected void liability_OnCheckedChanged(object sender, EventArgs e)
        {
             if (liability_id.Checked == true)
             {
                 _liability = "2";

             }
             else
             {
                 _liability = "";
             }
        }
        protected void CheckBox1_OnCheckedChanged(object sender, EventArgs e)
        {
          
            
        }
        protected void CheckBox2_OnCheckedChanged(object sender, EventArgs e)
        {
            
          
        }
        protected void CheckBox3_OnCheckedChanged(object sender, EventArgs e)
        {
            
          

        }
        protected void CheckBox5_OnCheckedChanged(object sender, EventArgs e)
        {
            
          
        }

        protected void CheckBox4_OnCheckedChanged(object sender, EventArgs e)
        {
            
           
        }

        protected void rdpAddDate_OnSelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
           
        }
        protected void _currency_dropdown_OnSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Until this fires, _selected_currency keeps its previous static value. The first item
        /// shown by the dropdown is not stored unless the selection changes.
        /// </summary>
        protected void currency_dropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selected_currency = currency_dropdown.SelectedValue;
        
        }
        /// <summary>
        /// The voucher type required by TopProcess_Click is set only here. Until the selection
        /// changes, the static keeps its previous value, and TopProcess_Click rejects an empty one.
        /// </summary>
        protected void vouchertype_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selected_Vocuher_Type = vouchertype.SelectedValue;

        }
        

         
 	#endregion
}
}
