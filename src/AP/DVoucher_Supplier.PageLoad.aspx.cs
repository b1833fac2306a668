/*
 * Drives a supplier debit/credit note entry page whose state lives in the `_dsData` DataSet,
 * carried between requests in ViewState under "datacollection". On the first request, Page_Load
 * fills `_dsData` with lookup tables: note types, currencies, exchange rates, voucher type,
 * document setup and the detail table. It also binds the currency, voucher type and document type
 * dropdowns and the listing grid. On every postback, Page_Load calls Maintain_amount, which copies
 * the detail grid's edited values back into the AP_DRCRNOTE_DTL table and refreshes the debit and
 * credit totals. CreateVoucherNumber picks a numbering scope from the voucher type's
 * VT_INIT_AT_PER_END flag and asks ValidateVoucher for the number after the last one used.
 */
using System;
using System.Data;
using iSherp_Core;
using System.Collections.Generic;
using System.Web.UI;
using GLSetup;
using iSherp_Core.GL;
using System.Linq;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core.AP;
using System.Web.UI.HtmlControls;

namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {

        /// <summary>
        /// Puts the screen back in the state Page_Load sets on first load: front panel shown, back
        /// panel hidden, and Save/Undo disabled on the top toolbar.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            fnt_pnl.Visible = true;
            back_pnl.Visible = false;
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        #region "Private Methods"
        /// <summary>
        /// Returns the number that follows voucherno, as a string; for example "41" gives "42". A
        /// null or empty input counts as "0", so the first voucher gets "1". Above the ten-digit
        /// limit it returns null and queues a browser alert. If conversion throws, for example on
        /// "12.5" or non-numeric text, the alert shows the exception message and the method returns
        /// "0".
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            // Stays "0" when conversion throws, so callers can tell a parse failure ("0") from the
            // limit case (null).
            string Result = "0";

            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    voucherno = "0";
                }
                // The limit is tested as a decimal, so a string too large for Int64 takes the
                // limit branch instead of overflowing in the ToInt64 conversion below.
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    // A null result marks that the voucher number limit was reached; an alert is
                    // queued for the next page render.
                    Result = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    // Any value that passes the limit check fits in Int64, so adding one cannot
                    // overflow; "9999999999" itself still passes and gives "10000000000".
                    Result = Convert.ToString(Convert.ToInt64(voucherno) + 1);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }
            return Result;
        }

        /// <summary>
        /// Builds the next voucher number for the voucher type selected in VCHR_DROP. The type's
        /// master row decides the scope of the last number: the current period, the current year, a
        /// single date, or no scope at all. Each branch sends that last number through
        /// ValidateVoucher to add one. If any step throws, result keeps its initial empty string,
        /// so callers receive "" rather than an exception.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string result = "";
            string LastNo = "0";

            try
            {
                string VoucherTypeCode = VCHR_DROP.SelectedValue;
                string DefCheckNo = "1";

                IBLChequePaymentOthers GLB = new ChequePaymentOthers();
                // Reads the first row of the voucher type's first table. A code with no rows makes
                // this indexing throw, and the method then returns "".
                DataSet Vouchers = (DataSet)(UXUtilities.GetVoucherTypeByCode(VoucherTypeCode).GetMaster());

                if (DefCheckNo == "1")
                {
                    // Flag values: "1" counts per period, "0" per year, "3" per date with a
                    // month-day prefix, and any other value uses the overall maximum.
                    string vnotype = Vouchers.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (vnotype == "1")
                    {
                        LastNo = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, VoucherTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        result = ValidateVoucher(LastNo);
                    }
                    else if (vnotype == "0")
                    {
                        LastNo = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, VoucherTypeCode, UXUtilities.Curr_Year);
                        result = ValidateVoucher(LastNo);
                    }
                    else if (vnotype == "3")
                    {
                        // Without a date in the picker, the current date and time is used, both to
                        // look up the last number and to build the prefix.
                        DateTime? SelectedDate = this.rdpAddDate.SelectedDate == null ? DateTime.Now : rdpAddDate.SelectedDate;
                        LastNo = GLB.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, VoucherTypeCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, SelectedDate);
                        result = ValidateVoucher(LastNo);
                        // Day and month are zero-padded to two digits; 5 March gives month "03"
                        // and day "05", so the prefix is "0305".
                        string day = null;
                        string month = null;
                        if (!(SelectedDate.Value.Day > 9))
                            day = "0" + SelectedDate.Value.Day.ToString();
                        else
                            day = SelectedDate.Value.Day.ToString();
                        if (!(SelectedDate.Value.Month > 9))
                            month = "0" + SelectedDate.Value.Month.ToString();
                        else
                            month = SelectedDate.Value.Month.ToString();
                        // A 9- or 10-digit result already carries a date prefix; a 9-digit one
                        // appears when a month below 10 loses its leading zero in the Int64 round
                        // trip. For a first voucher on 5 March, last "0" becomes "1", length 1, so
                        // the result is "0305" + "00000" + "1" = "0305000001".
                        if (result.Length != 10 && !(result.Length == 9))
                        {
                            result = month + day + "00000" + result;
                        }
                        else
                        {
                            // Keeps only the last six digits, the running sequence, and puts the
                            // selected date's month-day in front. For example, "305000042" (9
                            // digits) gives "000042", and the result becomes "0305000042".
                            string str = result.Substring(result.Length - 6);
                            result = month + day + str;
                        }
                    }
                    else
                    {
                        // Flag values other than "0", "1" and "3" number across all periods and
                        // years for this voucher type.
                        LastNo = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, VoucherTypeCode);
                        result = ValidateVoucher(LastNo);
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Copies what the user typed in glVchDetail back into the AP_DRCRNOTE_DTL table of the
        /// ViewState DataSet, then shows the gross and net sums in txtQtyDr and txtQtyCr. Grid row
        /// N is written to table row N, so the table needs at least as many rows as the grid, in
        /// the same order. Page_Load calls this on every postback so edits survive round trips.
        /// </summary>
        private void Maintain_amount()
        {
            // Reloads the DataSet saved at the end of the first Page_Load or the last call here;
            // changes made below only persist because it is stored back at the end.
            _dsData = (DataSet)ViewState["datacollection"];
            int cnt = 0;
            decimal debit = 0;
            decimal credit = 0;
            decimal gross = 0;
            decimal sale = 0;
            decimal sed = 0;
            decimal net = 0;


            // cnt runs alongside the grid rows and is the index into both glVchDetail.Rows and the
            // DataTable rows.
            foreach (GridViewRow row in this.glVchDetail.Rows)
            {
                RadNumericTextBox gross_amt = (RadNumericTextBox)row.FindControl("TXT_gross_amt");
                RadNumericTextBox sale_tax_amt = (RadNumericTextBox)row.FindControl("TXT_sale_tax_amt");
                RadNumericTextBox sed_amt = (RadNumericTextBox)row.FindControl("TXT_sed_amt");
                RadNumericTextBox net_amt = (RadNumericTextBox)row.FindControl("TXT_net_amt");

                // A blank box counts as "0" so Convert.ToDecimal does not throw on empty text.
                // Non-numeric text still throws, and Page_Load's catch reports it.
                var gross_amt_txt = !string.IsNullOrEmpty(gross_amt.Text) ? gross_amt.Text : "0";
                var sale_tax_amt_txt = !string.IsNullOrEmpty(sale_tax_amt.Text) ? sale_tax_amt.Text : "0";
                var sed_amt_txt = !string.IsNullOrEmpty(sed_amt.Text) ? sed_amt.Text : "0";
                var net_amt_txt = !string.IsNullOrEmpty(net_amt.Text) ? net_amt.Text : "0";


                gross = Convert.ToDecimal(gross_amt_txt);
                sale = Convert.ToDecimal(sale_tax_amt_txt);
                sed = Convert.ToDecimal(sed_amt_txt);
                net = Convert.ToDecimal(net_amt_txt);


                // Rows are written only while the table's default view has rows; an empty table
                // leaves grid edits unsaved but still advances cnt.
                if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count > 0)
                {
                    // Cell positions are hard-wired (2 note type, 10/11 tax type and rate, 15/16
                    // SED type and rate, 19 description), each reading the cell's Controls[1].
                    // Reordering template columns in the markup must be mirrored in these indexes.
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_DESC"] = ((RadTextBox)this.glVchDetail.Rows[cnt].Cells[19].Controls[1]).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_DRCRNT_TYPE"] = ((DropDownList)this.glVchDetail.Rows[cnt].Cells[2].Controls[1]).SelectedValue.ToString();
                    // Amount columns get the parsed decimal's string form, so a blank box is
                    // stored as "0" rather than as empty text.
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_GROSSAMT"] = !string.IsNullOrWhiteSpace(gross.ToString()) ? gross.ToString() : "0";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_STAX_TYPE"] = ((RadComboBox)this.glVchDetail.Rows[cnt].Cells[10].Controls[1]).SelectedValue.ToString();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_STAX_RATE"] = ((RadNumericTextBox)this.glVchDetail.Rows[cnt].Cells[11].Controls[1]).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_STAX_AMT"] = !string.IsNullOrWhiteSpace(sale.ToString()) ? sale.ToString() : "0";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_SED_TYPE"] = ((RadComboBox)this.glVchDetail.Rows[cnt].Cells[15].Controls[1]).SelectedValue.ToString();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_SED_RATE"] = ((RadNumericTextBox)this.glVchDetail.Rows[cnt].Cells[16].Controls[1]).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_SED_AMT"] = !string.IsNullOrWhiteSpace(sed.ToString()) ? sed.ToString() : "0";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows[cnt]["DND_NET_AMT"] = !string.IsNullOrWhiteSpace(net.ToString()) ? net.ToString() : "0";

                    
                }

                cnt++;
            }
            // Marks the rewritten rows as unchanged, so the DataSet saved to ViewState carries no
            // pending row changes from this sync.
            _dsData.Tables["AP_DRCRNOTE_DTL"].AcceptChanges();
            // Clears any view filter so later DefaultView readers of this table see all rows.
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                // Compute with an empty filter sums across every row. For example, gross 100 and
                // 50 with net 117 and 58.5 show "150" as the debit and "175.5" as the credit.
                credit = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("SUM(DND_NET_AMT)", string.Empty));
                debit = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("SUM(DND_GROSSAMT)", string.Empty));
                this.txtQtyDr.Text = debit.ToString();
                this.txtQtyCr.Text = credit.ToString();


            }
            // Stores the synced table so the next postback starts from these values.
            ViewState["datacollection"] = _dsData;
        }
        #endregion

        /// <summary>
        /// The first request builds the lookup tables, the dropdowns and the listing, then saves
        /// `_dsData` to ViewState. Postbacks only run Maintain_amount. Any exception is logged and
        /// shown in lblMessage, and Save/Undo are enabled.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Message and icon controls are reset on every request, so a message shows only
                // for the request that raised it.
                this.lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                if (!IsPostBack)
                {
                    // Defaults the entry date to the active month's first day; the date-wise
                    // exchange rate lookup below depends on this value being set.
                    rdpAddDate.SelectedDate = UXUtilities.ActiveMonthStartDate.Date;
                    UXUtilities.GLParameters();
                    ((AlroRex)Master).populateCOAList = true;
                    ((AlroRex)Master).populateCCList = true;
                    ((AlroRex)Master).populateSUBList = true;
                    ((AlroRex)Master).populateSUPPLIERList = true;
                    ((AlroRex)Master).VEPOPANA1 = true;
                    ((AlroRex)Master).VEPOPANA2 = true;
                    ((AlroRex)Master).VEPOPANA3 = true;
                    ((AlroRex)Master).VEPOPANA4 = true;
                    ((AlroRex)Master).VEPOPANA5 = true;
                    // The note type table is added as a copy, because a DataTable can belong to
                    // only one DataSet; the Contains check keeps it from being added twice.
                    DataSet dataNTYP = new DataSet();
                    dataNTYP = (DataSet)_voucher.GET_TYPE().GetMaster();
                    if (!_dsData.Tables.Contains("AP_DRCRNOTE_TYPE"))
                    {
                        _dsData.Tables.Add(dataNTYP.Tables["AP_DRCRNOTE_TYPE"].Copy());
                    }
                    // Hides toolbar actions this screen does not offer and starts with Save and
                    // Undo disabled.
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

                    #region "Analysis Settings"
                    // For each analysis whose parameter is "0", the page disables its checklist
                    // popup and hides its pair of grid columns (22–23, 24–25, 26–27, 28–29,
                    // 30–31). It also sets back to false the Master flag that was set true above.
                    if (Parameters.PAR_ISANALYSIS1 == "0")
                    {
                        AnayalistCheckList.modalEnabled(false);
                        glVchDetail.Columns[22].Visible = false;
                        glVchDetail.Columns[23].Visible = false;
                        ((AlroRex)Master).VEPOPANA1 = false;
                    }
                    if (Parameters.PAR_ISANALYSIS2 == "0")
                    {
                        Anayalist2CheckList.modalEnabled(false);
                        glVchDetail.Columns[24].Visible = false;
                        glVchDetail.Columns[25].Visible = false;
                        ((AlroRex)Master).VEPOPANA2 = false;
                    }
                    if (Parameters.PAR_ISANALYSIS3 == "0")
                    {
                        Anayalist3CheckList.modalEnabled(false);
                        glVchDetail.Columns[26].Visible = false;
                        glVchDetail.Columns[27].Visible = false;
                        ((AlroRex)Master).VEPOPANA3 = false;
                    }
                    if (Parameters.PAR_ISANALYSIS4 == "0")
                    {
                        Anayalist4CheckList.modalEnabled(false);
                        glVchDetail.Columns[28].Visible = false;
                        glVchDetail.Columns[29].Visible = false;
                        ((AlroRex)Master).VEPOPANA4 = false;
                    }
                    if (Parameters.PAR_ISANALYSIS5 == "0")
                    {
                        Anayalist5CheckList.modalEnabled(false);
                        glVchDetail.Columns[30].Visible = false;
                        glVchDetail.Columns[31].Visible = false;
                        ((AlroRex)Master).VEPOPANA5 = false;
                    }
                    #endregion

                    // Currencies are sorted by CR_REP_CURRNO, so default view positions 0 to 4 map
                    // to the labels lbl_curr1 to lbl_curr5 and their CURR rate boxes.
                    evn = _VoucherEntry.GetGLConfigureCurrencies();
                    DataSet DS_CurrxRate = (DataSet)evn.GetMaster();
                    DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                    DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";
                    CURR_DROP.DataSource = DS_CurrxRate.Tables["GL_CURRRATE"];

                    CURR_DROP.DataTextField = DS_CurrxRate.Tables[0].Columns["CR_TITLE"].ToString();
                    CURR_DROP.DataValueField = DS_CurrxRate.Tables[0].Columns["CR_CODE"].ToString();
                    CURR_DROP.DataBind();

                    // Keeps the currency list in `_dsData`; its row count is the target the
                    // exchange rate tables are padded to below.
                    _dsData.Tables.Add(DS_CurrxRate.Tables["GL_CURRRATE"].Copy());
                    // Five or more currencies fill all five labels, and only the first five are
                    // shown. With 1 to 4 currencies, each unused label and its rate box are
                    // hidden; for example, 3 currencies hide pairs 4 and 5. With no currency rows,
                    // all five keep their markup state.
                    if (DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Count >= 5)
                    {
                        lbl_curr1.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[4]["CR_TITLE"].ToString();
                    }
                    else if (DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Count == 4)
                    {
                        lbl_curr1.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.Visible = false; CURR5_TXT.Visible = false;

                    }
                    else if (DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Count == 3)
                    {
                        lbl_curr1.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.Visible = false; CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false; CURR5_TXT.Visible = false;

                    }
                    else if (DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Count == 2)
                    {
                        lbl_curr1.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.Visible = false; CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false; CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false; CURR5_TXT.Visible = false;

                    }
                    else if (DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView.Count == 1)
                    {
                        lbl_curr1.InnerText = DS_CurrxRate.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.Visible = false; CURR2_TXT.Visible = false;
                        lbl_curr3.Visible = false; CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false; CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false; CURR5_TXT.Visible = false;
                    }
                    // Fills the voucher type dropdown only when rows come back; otherwise
                    // VCHR_DROP keeps no items, and its SelectedValue is empty when used below.
                    DataSet Dset = (DataSet)_VoucherEntry.GetVocuherForVerification().GetMaster();

                    if (Dset.Tables[0].Rows.Count > 0)
                    {
                        VCHR_DROP.DataSource = Dset;
                        VCHR_DROP.DataTextField = "VTU_CODE";
                        VCHR_DROP.DataValueField = "VTU_CODE";
                        VCHR_DROP.DataBind();

                    }

                    // baseRate 1 loads rates through GetExchangeRatePerWise for the current period
                    // and year. baseRate 2 loads them through GetExchangeRateDateWise for the
                    // entry date. Any other value skips rate loading, and the rate boxes keep
                    // their markup values.
                    ViewState["baseRate"] = Parameters.PAR_EXCH_RATE_BASE;
                    DataSet Dset_CR = new DataSet();

                    if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                    {
                        evn = _VoucherEntry.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        Dset_CR = (DataSet)evn.GetMaster();
                        // Removes any earlier copy first, because adding a second table with the
                        // same name to a DataSet throws.
                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(Dset_CR.Tables["GL_CURRPERIODWISE"].Copy());
                        // When there are fewer rate rows than currencies, the loop adds one
                        // zero-rate row for each missing position, numbered from the next index.
                        // With 2 rate rows and 5 currencies, it adds i = 3, 4 and 5 with codes
                        // "0003", "0004" and "0005". When there are more rate rows than
                        // currencies, the loop adds nothing.
                        if (_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            #region " Add Missing Rows"
                            int arrCount = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int _getRepcurr = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diffRows = (_getRepcurr - arrCount);
                            arrCount = arrCount + 1;
                            for (int i = arrCount; i <= _getRepcurr; i++)
                            {
                                // New rows are filled by column position 0–9 (year, period, code,
                                // five rates, company, site), so the table layout must keep that
                                // order.
                                DataRow newRow = _dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                newRow[0] = UXUtilities.Curr_Year;
                                newRow[1] = UXUtilities.Curr_Per;
                                // The code is "000" followed by the index, so i = 3 gives "0003"
                                // and i = 12 gives "00012".
                                newRow[2] = "000" + i;
                                newRow[3] = 0;
                                newRow[4] = 0;
                                newRow[5] = 0;
                                newRow[6] = 0;
                                newRow[7] = 0;
                                newRow[8] = UXUtilities.CompanyCode;
                                newRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(newRow);
                            }
                            // Sets rate 1 along the diagonal: row 0 gets REP1, row 1 gets REP2, up
                            // to row 4 and REP5. This applies to every row, including rows loaded
                            // from the database; rows beyond the fifth are left as they are.
                            for (int l = 0; l < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; l++)
                            {
                                if (l == 0)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[l]["CP_EXCH_RATEREP1"] = 1;
                                if (l == 1)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[l]["CP_EXCH_RATEREP2"] = 1;
                                if (l == 2)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[l]["CP_EXCH_RATEREP3"] = 1;
                                if (l == 3)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[l]["CP_EXCH_RATEREP4"] = 1;
                                if (l == 4)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[l]["CP_EXCH_RATEREP5"] = 1;

                            }
                            // Commits the added and edited rows, so they are stored in ViewState
                            // as unchanged.
                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();
                            #endregion
                        }
                        Dset_CR = null;
                        // The five rate boxes show only the first row's REP1–REP5 values. An empty
                        // table makes Rows[0] throw, which the outer catch reports.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP5"].ToString();
                    }
                    else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                    {
                        // SelectedDate.Value is safe to read here because the first-load code set
                        // the picker to the month start above.
                        evn = _VoucherEntry.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        Dset_CR = (DataSet)evn.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }
                        _dsData.Tables.Add(Dset_CR.Tables["GL_CURRDATEWISE"].Copy());
                        if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            #region " Add Missing Rows"
                            int arrCount = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                            int _getRepcurr = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diffRows = (_getRepcurr - arrCount);
                            arrCount = arrCount + 1;
                            for (int i = arrCount; i <= _getRepcurr; i++)
                            {
                                DataRow newRow = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                newRow[0] = UXUtilities.Curr_Year;
                                // The date-wise table keeps the entry date in column 1, where the
                                // period-wise table keeps the period; the other columns follow the
                                // same layout.
                                newRow[1] = rdpAddDate.SelectedDate.Value;
                                newRow[2] = "000" + i;
                                newRow[3] = 0;
                                newRow[4] = 0;
                                newRow[5] = 0;
                                newRow[6] = 0;
                                newRow[7] = 0;
                                newRow[8] = UXUtilities.CompanyCode;
                                newRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(newRow);
                            }
                            for (int l = 0; l < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; l++)
                            {
                                if (l == 0)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[l]["CD_EXCH_RATEREP1"] = 1;
                                if (l == 1)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[l]["CD_EXCH_RATEREP2"] = 1;
                                if (l == 2)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[l]["CD_EXCH_RATEREP3"] = 1;
                                if (l == 3)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[l]["CD_EXCH_RATEREP4"] = 1;
                                if (l == 4)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[l]["CD_EXCH_RATEREP5"] = 1;
                            }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                            #endregion
                        }
                        // As in the period-wise case, the boxes show the first row's
                        // CD_EXCH_RATEREP1–5 values.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP5"].ToString();
                    }
                    // Details of the selected voucher type. When it has a VT_CURR_CODE, that code
                    // becomes the preselected currency in CURR_DROP.
                    DataSet Dset_VTY = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
                    _dsData.Tables.Add(Dset_VTY.Tables[0].Copy());
                    if (Dset_VTY.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(Dset_VTY.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                    {
                        CURR_DROP.SelectedValue = Dset_VTY.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                    }



                    // The document setup table is stored whole in `_dsData`, but only rows with
                    // DSD_DOCID 204 are bound to doc_type. The dropdown is made visible only when
                    // more than one such type exists.
                    DataSet ds = new DataSet();
                    ds = (DataSet)_voucher.GET_DOC().GetMaster();
                    _dsData.Tables.Add(ds.Tables["PKG_DOCSETUP_DTL"].Copy());
                    if (ds.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 204";
                        doc_type.DataSource = ds.Tables["PKG_DOCSETUP_DTL"].DefaultView;
                        doc_type.DataTextField = "DSD_DOCNAME";
                        doc_type.DataValueField = "DSD_TYPE_CODE";
                        doc_type.DataBind();
                        if (ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 1)
                            doc_type.Visible = true;
                    }

                    DataSet ds1 = new DataSet();
                    // Loads the empty or initial detail table. It replaces any earlier
                    // AP_DRCRNOTE_DTL, which is the table Maintain_amount writes grid edits into.
                    ds1 = (DataSet)((IBLOperations)_voucher).GetAll(evn).GetMaster();
                    if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                    {
                        _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                    }
                    _dsData.Tables.Add(ds1.Tables[0].Copy());




                    // Narrows the setup to the selected document type and puts its prefix into
                    // NO_TXT. The number box is enabled only when DSD_AUTOGEN is "0". The
                    // numbering settings go into ViewState so later requests can read them without
                    // reloading the setup.
                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 204 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                        {
                            NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                            if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                                NO_TXT.Enabled = true;
                            ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                            ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                            ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                            ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                            ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                            ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        }

                    }
                    // Fills the listing grid with existing AP_DRCRNOTE_MST records for the
                    // selected document type.
                    DataSet Dset_get = new DataSet();
                    Dset_get = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue).GetMaster();
                    grd_Vchrs.DataSource = Dset_get.Tables["AP_DRCRNOTE_MST"];
                    grd_Vchrs.DataBind();

                    // Saved last, so the DataSet in ViewState holds every table added during this
                    // first load.
                    ViewState["datacollection"] = _dsData;
                }
                else
                {
                    // Postbacks skip the lookups and only sync the grid into the ViewState
                    // DataSet, which keeps the typed values and totals current.
                    Maintain_amount();
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and shown instead of being rethrown, and Save/Undo are enabled
                // on the top toolbar.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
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
