/*
 * Builds and maintains the entry page for supplier debit and credit notes. On the first request
 * Page_Load fills the dropdowns, currency labels, exchange-rate boxes, document settings and
 * listing grid, then gathers the lookup tables and the detail table into _dsData and saves it in
 * ViewState under "datacollection". On each later postback Maintain_amount reads that DataSet
 * back, copies the grid's inputs into AP_DRCRNOTE_DTL by row position, recomputes the two totals
 * and saves the DataSet again. CreateVoucherNumber reads the selected voucher type's numbering
 * mode, fetches the current highest number for that scope and passes it to ValidateVoucher to get
 * the next one.
 */
using iSherp_Core.GL;
using System;

using System.Data;
using iSherp_Core.AP;
using System.Linq;
using iSherp_Core;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Web.UI;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        /// <summary>
        /// Switches back to the front panel and hides the back panel. The shared helper then
        /// disables the toolbar's Save and Undo buttons so nothing is saved from the front view.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            fnt_pnl.Visible = true;
            back_pnl.Visible = false;
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        #region create voucher no
        /// <summary>
        /// Returns the given number plus one, as a string. Any conversion failure is caught and
        /// shown in a browser alert, and the method then returns the initial "0" instead of a
        /// number.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string Vchnum = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    voucherno = "0";
                }
                // An empty input counts as "0", so the first number is "1". Above the ten-digit
                // cap the method returns null, and the caller must handle that.
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    Vchnum = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    // For example, "41" gives "42". A leading zero is lost in the round trip
                    // through Int64, so "0307000011" gives "307000012". Text with a fraction, such
                    // as "5.5", passes the decimal check but throws here, which sends it to the
                    // catch.
                    Vchnum = Convert.ToString(Convert.ToInt64(voucherno) + 1);
                }
            }
            catch (Exception bEx)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + bEx.Message.ToString() + "');</script>", false);
            }

            // Callers get the next number, null when the cap was exceeded, or "0" after an
            // exception.
            return Vchnum;
        }
        /// <summary>
        /// Chooses how the next number is found from the selected voucher type's VT_INIT_AT_PER_END
        /// setting. "1" restarts each period, "0" restarts each year, "3" uses a date and builds a
        /// month-day-prefixed number, and any other value reads one running maximum per voucher
        /// type.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string rtn_val = "";
            string tempvch = "0";

            try
            {
                string DrDocTypeCode = VCHR_DROP.SelectedValue;
                string Count = "1";
                iSherp_Core.GL.IBLChequePaymentOthers lblchp = new GLSetup.ChequePaymentOthers();

                // The voucher type is taken from VCHR_DROP. Its master table must have at least
                // one row; otherwise the row lookup below throws and the catch returns the empty
                // string.
                DataSet dsvch = (DataSet)UXUtilities.GetVoucherTypeByCode(DrDocTypeCode).GetMaster();

                if (Count == "1")
                {
                    string AutoGenvalue = dsvch.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (AutoGenvalue == "1")
                    {
                        // Scope is company, voucher type, current year and current period, so
                        // numbering starts again in every period.
                        tempvch = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, DrDocTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        rtn_val = ValidateVoucher(tempvch);
                    }
                    else if (AutoGenvalue == "0")
                    {
                        // Scope is company, voucher type and current year only, so numbering runs
                        // on across the periods of a year.
                        tempvch = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode,DrDocTypeCode, UXUtilities.Curr_Year);
                        rtn_val = ValidateVoucher(tempvch);
                    }
                    else if ((AutoGenvalue == "3"))
                    {
                        // If nothing is selected in the picker, today's date is used.
                        DateTime? date = rdpAddDate.SelectedDate ?? DateTime.Now;

                        // This is the only branch that uses the ChequePaymentOthers object. The
                        // maximum is looked up for the chosen or current date, within the current
                        // year and period.
                        tempvch = lblchp.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, DrDocTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, date);
                        rtn_val = ValidateVoucher(tempvch);
                        string tir;
                        // Day and month are zero-padded to two digits. For example, day 7 becomes
                        // "07" and month 12 stays "12".
                        if (date.Value.Day > 9) tir = date.Value.Day.ToString();
                        else tir = "0" + date.Value.Day.ToString();

                        string tim;
                        if (date.Value.Month > 9) tim = date.Value.Month.ToString();
                        else tim = "0" + date.Value.Month.ToString();

                        // A nine- or ten-digit result keeps its last six digits after a new MMDD
                        // prefix. For example, on 7 March "307000012" becomes "0307" + "000012" =
                        // "0307000012". The nine-digit case covers numbers whose leading zero was
                        // dropped by ValidateVoucher.
                        if (rtn_val.Length == 10 || rtn_val.Length == 9)
                        {
                            string ss = rtn_val.Substring(rtn_val.Length - 6);
                            rtn_val = tim + tir + ss;
                        }
                        else
                        {
                            // Shorter results are padded with five zeros after the prefix. For
                            // example, "1" on 7 March becomes "0307000001".
                            rtn_val = tim + tir + "00000" + rtn_val;
                        }
                    }
                    else
                    {
                        // This fallback uses neither period nor year, only company and voucher
                        // type.
                        tempvch = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, DrDocTypeCode);
                        rtn_val = ValidateVoucher(tempvch);
                    }
                }
                return rtn_val;
            }
            catch (Exception)
            {
                // Any failure returns whatever rtn_val held at that point, which is "" if no
                // branch had assigned it yet.
                return rtn_val;
            }
        }
        #endregion

        #region "Set Amount Into Grid"
        /// <summary>
        /// Copies the amounts and choices typed into the glVchDetail grid back into AP_DRCRNOTE_DTL
        /// and refreshes the debit and credit totals. Grid row i is written to table row i, so the
        /// two must stay in the same order and have the same length.
        /// </summary>
        void Maintain_amount()
        {
            // This relies on the first page load having stored the DataSet in ViewState. Every
            // change below is made on that object and saved again at the end.
            _dsData =(DataSet) this.ViewState["datacollection"];
            int i = 0;

            decimal gross = 0;
            decimal sale = 0;
            decimal sed = 0;
            decimal net = 0;
            decimal tot = 0;
            decimal debitTot = 0;

            // The counter i follows the grid rows one by one. The amount boxes are found by ID,
            // while the type, rate and description controls are reached by fixed cell index.
            foreach (System.Web.UI.WebControls.GridViewRow row in glVchDetail.Rows)
            {
                RadNumericTextBox txt_Gross = (RadNumericTextBox)row.FindControl("TXT_gross_amt");
                RadNumericTextBox txt_Sale = (RadNumericTextBox)row.FindControl("TXT_sale_tax_amt");
                RadNumericTextBox txt_Sed = (RadNumericTextBox)row.FindControl("TXT_sed_amt");
                RadNumericTextBox txt_Net = (RadNumericTextBox)row.FindControl("TXT_net_amt");

                // An empty box counts as zero, so a half-filled row still converts. Text that is
                // not a number makes Convert.ToDecimal throw, and there is no catch here, so the
                // error goes to Page_Load's handler.
                string gross1 = !string.IsNullOrEmpty(txt_Gross.Text) ? txt_Gross.Text : "0";
                string sale1 = !string.IsNullOrEmpty(txt_Sale.Text) ? txt_Sale.Text : "0";
                string sed1 = !string.IsNullOrEmpty(txt_Sed.Text) ? txt_Sed.Text : "0";
                string net1 = !string.IsNullOrEmpty(txt_Net.Text) ? txt_Net.Text : "0";

                gross = Convert.ToDecimal(gross1);
                sale = Convert.ToDecimal(sale1);
                sed = Convert.ToDecimal(sed1);
                net = Convert.ToDecimal(net1);

                // This count uses the table's DefaultView, so any RowFilter still set from earlier
                // affects it. The filter is cleared only after the loop.
                if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count > 0)
                {
                    // Cells 19, 2, 10, 11, 15 and 16 must match the grid's column layout. Moving a
                    // column in the markup breaks these casts or writes the wrong field.
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_DESC"] = ((Telerik.Web.UI.RadTextBox)(glVchDetail.Rows[i].Cells[19].Controls[1])).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_DRCRNT_TYPE"] = ((System.Web.UI.WebControls.DropDownList)(glVchDetail.Rows[i].Cells[2].Controls[1])).SelectedValue.ToString();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_GROSSAMT"] = !string.IsNullOrWhiteSpace(gross.ToString()) ? gross.ToString() : "0";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_STAX_TYPE"] = ((Telerik.Web.UI.RadComboBox)(glVchDetail.Rows[i].Cells[10].Controls[1])).SelectedValue.ToString();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_STAX_RATE"] = ((Telerik.Web.UI.RadNumericTextBox)(glVchDetail.Rows[i].Cells[11].Controls[1])).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_STAX_AMT"] = !string.IsNullOrWhiteSpace(sale.ToString()) ? sale.ToString() : "0";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_SED_TYPE"] = ((Telerik.Web.UI.RadComboBox)(glVchDetail.Rows[i].Cells[15].Controls[1])).SelectedValue.ToString();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_SED_RATE"] = ((Telerik.Web.UI.RadNumericTextBox)(glVchDetail.Rows[i].Cells[16].Controls[1])).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_SED_AMT"] = !string.IsNullOrWhiteSpace(sed.ToString()) ? sed.ToString() : "0";
                    
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[i]["DND_NET_AMT"] = !string.IsNullOrWhiteSpace(net.ToString()) ? net.ToString() : "0";
                }
                i = i + 1;
            }
            // AcceptChanges marks all rows as unchanged, so row states no longer show which values
            // came from this postback.
            _dsData.Tables["AP_DRCRNOTE_DTL"].AcceptChanges();

            // The filter is cleared so that Compute and later views see every detail row.
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                // Net amounts add up into the credit box and gross amounts into the debit box. For
                // example, gross 100 and 50 with net 117 and 58.5 give txtQtyDr "150" and txtQtyCr
                // "175.5".
                tot = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("SUM(DND_NET_AMT)", string.Empty));
                debitTot = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("SUM(DND_GROSSAMT)", string.Empty));
                txtQtyDr.Text = debitTot.ToString();
                txtQtyCr.Text = tot.ToString();
            }

            // The updated DataSet is saved back so that the next postback starts from these
            // values.
            this.ViewState["datacollection"] = _dsData;
        }
        #endregion


        /// <summary>
        /// On every request the status label and icons are hidden first. A full setup runs only on
        /// the first request; each postback runs Maintain_amount. Any exception is logged and
        /// shown, and Save and Undo are disabled.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                #region "Page Load"
                // Everything in this block builds _dsData step by step, and it is stored in
                // ViewState only at the very end. An exception partway through means
                // "datacollection" is never saved.
                if (!IsPostBack)
                {
                    // The entry date starts at the first day of the active month. The date-wise
                    // exchange-rate lookup below reads this date.
                    rdpAddDate.SelectedDate = UXUtilities.ActiveMonthStartDate.Date;
                    UXUtilities.GLParameters();
                    ((AlroRex)this.Master).populateCOAList = true;
                    ((AlroRex)this.Master).populateCCList = true;
                    ((AlroRex)this.Master).populateSUBList = true;
                    ((AlroRex)this.Master).populateSUPPLIERList = true;
                    ((AlroRex)this.Master).VEPOPANA1 = true;
                    ((AlroRex)this.Master).VEPOPANA2 = true;
                    ((AlroRex)this.Master).VEPOPANA3 = true;
                    ((AlroRex)this.Master).VEPOPANA4 = true;
                    ((AlroRex)this.Master).VEPOPANA5 = true;
                    //Types
                    DataSet dataSetTypes = new DataSet();
                    // The types table is added only if it is missing. The currency and
                    // voucher-type tables further down are added without such a check.
                    dataSetTypes = (DataSet)_voucher.GET_TYPE().GetMaster();
                    if (!_dsData.Tables.Contains("AP_DRCRNOTE_TYPE"))
                    {
                        _dsData.Tables.Add(dataSetTypes.Tables["AP_DRCRNOTE_TYPE"].Copy());
                    }
                        
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    fnt_pnl.Visible = true;
                    back_pnl.Visible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    // Each analysis flag set to "0" hides a pair of grid columns and turns off
                    // that analysis picker on the page and on the master page. Pair 1 is columns
                    // 22–23 and pair 5 is columns 30–31.
                    if (Parameters.PAR_ISANALYSIS1 == "0")
                    {
                        AnayalistCheckList.modalEnabled(false);
                        glVchDetail.Columns[22].Visible = false;
                        glVchDetail.Columns[23].Visible = false;
                        ((AlroRex)this.Master).VEPOPANA1 = false;
                    }

                    if (Parameters.PAR_ISANALYSIS2 == "0")
                    {
                        Anayalist2CheckList.modalEnabled(false);
                        glVchDetail.Columns[24].Visible = false;
                        glVchDetail.Columns[25].Visible = false;
                        ((AlroRex)this.Master).VEPOPANA2 = false;
                    }



                    if (Parameters.PAR_ISANALYSIS3 == "0")
                    {
                        Anayalist3CheckList.modalEnabled(false);
                        glVchDetail.Columns[26].Visible = false;
                        glVchDetail.Columns[27].Visible = false;
                        ((AlroRex)this.Master).VEPOPANA3 = false;
                    }


                    if (Parameters.PAR_ISANALYSIS4 == "0")
                    {
                        Anayalist4CheckList.modalEnabled(false);
                        glVchDetail.Columns[28].Visible = false;
                        glVchDetail.Columns[29].Visible = false;
                        ((AlroRex)this.Master).VEPOPANA4 = false;
                    }




                    if (Parameters.PAR_ISANALYSIS5 == "0")
                    {
                        Anayalist5CheckList.modalEnabled(false);
                        glVchDetail.Columns[30].Visible = false;
                        glVchDetail.Columns[31].Visible = false;
                        ((AlroRex)this.Master).VEPOPANA5 = false;
                    }

                    //Currency
                    evn = _VoucherEntry.GetGLConfigureCurrencies();
                    // The currency list is sorted by CR_REP_CURRNO before binding, so the dropdown
                    // and the five labels follow that order.
                    DataSet dataSetCurrs = (DataSet)evn.GetMaster();
                    dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                    dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";
                    CURR_DROP.DataSource = dataSetCurrs.Tables["GL_CURRRATE"];
                    CURR_DROP.DataTextField = dataSetCurrs.Tables[0].Columns["CR_TITLE"].ToString();
                    CURR_DROP.DataValueField = dataSetCurrs.Tables[0].Columns["CR_CODE"].ToString();
                    CURR_DROP.DataBind();

                    // A copy of the currency table is kept in _dsData. The exchange-rate code
                    // below compares its row count with the rate tables.
                    _dsData.Tables.Add(dataSetCurrs.Tables["GL_CURRRATE"].Copy());

                    //for currency lables
                    if (dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Count >= 5)
                    {
                        // Labels are filled from the first five sorted currencies. When there are
                        // fewer, the unused labels and rate boxes are hidden from the highest
                        // number down. When there are none, no branch runs.
                        lbl_curr1.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[4]["CR_TITLE"].ToString();
                    }
                    else if (dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Count == 4)
                    {
                        lbl_curr1.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Count == 3)
                    {
                        lbl_curr1.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Count == 2)
                    {
                        lbl_curr1.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (dataSetCurrs.Tables["GL_CURRRATE"].DefaultView.Count == 1)
                    {
                        lbl_curr1.InnerText = dataSetCurrs.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.Visible = false;
                        CURR2_TXT.Visible = false;
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                          
                    //voucher drop down
                    DataSet dataSetVouchers = (DataSet)_VoucherEntry.GetVocuherForVerification().GetMaster();
                    // VCHR_DROP is bound only when voucher codes come back. Its selected value
                    // later drives the voucher-type lookup and CreateVoucherNumber.
                    if (dataSetVouchers.Tables[0].Rows.Count > 0)
                    {
                        VCHR_DROP.DataSource = dataSetVouchers;
                        VCHR_DROP.DataTextField = "VTU_CODE";
                        VCHR_DROP.DataValueField = "VTU_CODE";
                        VCHR_DROP.DataBind();
                    }
                    //Exchange Rate
                    this.ViewState["baseRate"] = Parameters.PAR_EXCH_RATE_BASE;
                    // Parameters.PAR_EXCH_RATE_BASE picks the rate source. 1 reads rates by
                    // period, 2 reads them by the entry date, and any other value leaves the rate
                    // boxes unfilled.
                    DataSet dataSetRates = new DataSet();
                    
                    //Period Wise
                    if (Convert.ToInt32(this.ViewState["baseRate"]) == 1)
                    {

                        // Any earlier copy of the period rate table is removed first, so adding it
                        // again does not clash on the table name.
                        evn = _VoucherEntry.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        dataSetRates = (DataSet)evn.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(dataSetRates.Tables["GL_CURRPERIODWISE"].Copy());

                        // When the period has fewer rate rows than there are currencies, blank
                        // rows are added until the counts match. For example, 2 rate rows and 4
                        // currencies adds rows for i = 3 and 4, with codes "0003" and "0004" and
                        // all five rates 0.
                        if (_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            int c1 = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int c2 = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int c3 = c2-c1;
                            c1 = c1 + 1;
                            for (int i = c1; i <=c2; i=i+1)
                            {
                                DataRow dr1 =_dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                dr1[0] = UXUtilities.Curr_Year;
                                dr1[1] = UXUtilities.Curr_Per;
                                dr1[2] = "000"+i;
                                dr1[3] = 0.0;
                                dr1[4] = 0.0;
                                dr1[5] = 0.0;
                                dr1[6] = 0.0;
                                dr1[7] = 0.0;
                                dr1[8] = UXUtilities.CompanyCode;
                                dr1[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(dr1);
                            }
                            // After padding, row j gets 1 in its own column j+1, for up to five
                            // rows. This also overwrites the matching value in fetched rows, and
                            // it runs only when the counts differed.
                            for (int j = 0; j < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; j = j + 1)
                            {
                                if (j == 0) (_dsData.Tables["GL_CURRPERIODWISE"].Rows[j])["CP_EXCH_RATEREP1"] = 1;
                                if (j == 1) (_dsData.Tables["GL_CURRPERIODWISE"].Rows[j])["CP_EXCH_RATEREP2"] = 1;
                                if (j == 2) (_dsData.Tables["GL_CURRPERIODWISE"].Rows[j])["CP_EXCH_RATEREP3"] = 1;
                                if (j == 3) (_dsData.Tables["GL_CURRPERIODWISE"].Rows[j])["CP_EXCH_RATEREP4"] = 1;
                                if (j == 4) (_dsData.Tables["GL_CURRPERIODWISE"].Rows[j])["CP_EXCH_RATEREP5"] = 1;
                            }

                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();
                           }
                        dataSetRates = null;

                        // Only row 0 feeds the five boxes. After padding, CURR1_TXT therefore
                        // shows 1.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP3"].ToString(); ;
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP4"].ToString(); ;
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP5"].ToString(); ;
                    }
                    else if (Convert.ToInt32(this.ViewState["baseRate"]) == 2) 
                    {
                        // This branch mirrors the period-wise one, but the rows are keyed by the
                        // selected entry date instead of the period.
                        evn = _VoucherEntry.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        dataSetRates = (DataSet)evn.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }
                        _dsData.Tables.Add(dataSetRates.Tables["GL_CURRDATEWISE"].Copy());

                        // The same padding and diagonal-of-ones rule as in the period branch
                        // applies here, using the CD_ columns.
                        if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                             int count1 = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                             int count2 = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                             int count = count2-count1;
                             count1 = count1 + 1;
                             for (int i = count1; i <= count2; i = i + 1)
                             {
                                 DataRow dr1 = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                 dr1[0] = UXUtilities.Curr_Year;
                                 dr1[1] = rdpAddDate.SelectedDate.Value; 
                                 dr1[2] ="000" + i;
                                 dr1[3] = 0.0;
                                 dr1[4] = 0.0;
                                 dr1[5] = 0.0;
                                 dr1[6] = 0.0;
                                 dr1[7] = 0.0;
                                 dr1[8] = UXUtilities.CompanyCode;
                                 dr1[9] = UXUtilities.SiteCode;
                                 _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(dr1);
                             }

                             for (int j = 0; j < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; j = j + 1)
                             {
                                 if (j == 0) (_dsData.Tables["GL_CURRDATEWISE"].Rows[j])["CD_EXCH_RATEREP1"] = 1;
                                 if (j == 1) (_dsData.Tables["GL_CURRDATEWISE"].Rows[j])["CD_EXCH_RATEREP2"] = 1;
                                 if (j == 2) (_dsData.Tables["GL_CURRDATEWISE"].Rows[j])["CD_EXCH_RATEREP3"] = 1;
                                 if (j == 3) (_dsData.Tables["GL_CURRDATEWISE"].Rows[j])["CD_EXCH_RATEREP4"] = 1;
                                 if (j == 4) (_dsData.Tables["GL_CURRDATEWISE"].Rows[j])["CD_EXCH_RATEREP5"] = 1;
                             }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                        }

                        // As in the period branch, the five rate boxes are filled from the first
                        // date-wise row only.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP3"].ToString(); ;
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP4"].ToString(); ;
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP5"].ToString(); ;
                    }
                    
                    //Voucher Type
                    DataSet dataSetVoucherType = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
                    // The voucher type for the current VCHR_DROP value is kept in _dsData. A
                    // currency code on that type overrides the currency dropdown's default
                    // selection.
                    _dsData.Tables.Add(dataSetVoucherType.Tables[0].Copy());
                    if (dataSetVoucherType.Tables["GL_VCHRTYPE"].Rows.Count > 0)
                    {
                        if (!String.IsNullOrEmpty(dataSetVoucherType.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                        {
                            CURR_DROP.SelectedValue = dataSetVoucherType.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                        }
                    }

                    
                    //Document setup
                    DataSet dataSetDocSetup = new DataSet();
                    // The document setup table is copied into _dsData before it is filtered. Its
                    // own view is filtered again below by the chosen type code.
                    dataSetDocSetup =(DataSet) _voucher.GET_DOC().GetMaster();
                    _dsData.Tables.Add(dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].Copy());

                    if (dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        // The list is limited to document id 205. Each matching row becomes one
                        // choice in doc_type.
                        dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 205";
                        doc_type.DataSource = dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView;
                        doc_type.DataTextField = "DSD_DOCNAME";
                        doc_type.DataValueField = "DSD_TYPE_CODE";
                        doc_type.DataBind();

                        // The type picker is shown only when more than one document type matches.
                        // With a single type, it stays hidden and that type stays selected.
                        if (dataSetDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 1)
                            doc_type.Visible = true;

                    }
                   
                    DataSet dsRecord = new DataSet();
                    // At this point evn holds the result of the last exchange-rate call, or of the
                    // currency call when the base rate is neither 1 nor 2. The first table
                    // returned becomes the detail structure.
                    dsRecord = (DataSet)_voucher.GetAll(evn).GetMaster();
                    
                    //Details Grid structure
                    if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                    {
                        _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                    }
                    // Any earlier AP_DRCRNOTE_DTL is dropped and replaced, so Maintain_amount
                    // always works against this fresh structure.
                    _dsData.Tables.Add(dsRecord.Tables[0].Copy());

                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        // The filter narrows the setup rows to the selected document type. The
                        // first match supplies the number prefix and the numbering settings.
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 205 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                        {
                            // The number box starts with the prefix and stays as it is unless
                            // DSD_AUTOGEN is "0", in which case the user may type the number.
                            NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                            if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                                NO_TXT.Enabled = true;

                            // These six settings are kept in ViewState so that later postbacks can
                            // read them without loading the setup again.
                            this.ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                            this.ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                            this.ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                            this.ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                            this.ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                            this.ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        }
                    }
                    
                    //Listing
                    DataSet dataSetListing = new DataSet();
                    // The listing grid shows the existing records of the selected document type
                    // from AP_DRCRNOTE_MST.
                    dataSetListing = (DataSet)_voucher.SelectAll_Listing_CR(doc_type.SelectedValue).GetMaster();
                    grd_Vchrs.DataSource = dataSetListing.Tables["AP_DRCRNOTE_MST"];
                    grd_Vchrs.DataBind();

                    // This is the only place the first load saves the working DataSet.
                    // Maintain_amount depends on it on every postback.
                    this.ViewState["datacollection"] = _dsData;
                }
                #endregion

                else
                {
                    // On a postback, the grid values are pushed into the stored DataSet before any
                    // event handler runs.
                    Maintain_amount();
                }
            }
            catch (Exception ex)
            {
                // The error is logged, its message is shown with the error icon, and Save and Undo
                // are disabled so a partly built page cannot be saved.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.NGN);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        protected void lvl_drop_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void btn_voucher_Click(object sender, EventArgs e)
        {
        }

    }
}
