/*
 * Runs a customer debit/credit note voucher screen on a DataSet that lives in ViewState under
 * "datacollection". On first load, Page_Load fills that DataSet with lookup and working tables:
 * note types, currencies, exchange rates, voucher type, document setup and the detail lines. It
 * also binds the dropdowns and grids. On every postback Maintain_amount reads the grid back into
 * the AR_DRCRNOTE_DTL rows and recomputes the two totals. CreateVoucherNumber and ValidateVoucher
 * derive the next voucher number, and TopUndo_Click goes back to the front panel. Both
 * Maintain_amount and TopUndo_Click cast the ViewState entry, so they rely on the first-load
 * branch having stored it.
 */
using iSherp_Core;
using Telerik.Web.UI;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;


namespace alroRex.AR
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// Undo returns to the front panel and drops the master and voucher-track tables from the
        /// stored DataSet when an opened note put them there.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            fnt_pnl.Visible = true;
            back_pnl.Visible = false;
            // _dsData and the ViewState entry refer to the same DataSet object, so the table
            // removals below change what is saved with the page without writing ViewState again.
            _dsData = (DataSet)ViewState["datacollection"];

            // Each table is checked before removal because DataTableCollection.Remove throws when
            // the named table is absent, for example when Undo is pressed before any note was
            // opened.
            if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                _dsData.Tables.Remove("AR_DRCRNOTE_MST");
            if (_dsData.Tables.Contains("GL_VCHRTRACK"))
                _dsData.Tables.Remove("GL_VCHRTRACK");
        }

        /// <summary>
        /// Returns the stored maximum plus one as a string, for example "41" gives "42". Above
        /// 9999999999 it returns null and registers a browser alert. A null input converts to 0 and
        /// gives "1". An empty or non-numeric input fails conversion, alerts the exception message
        /// and returns "0".
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            String onum = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    onum = "0";
                }

                // The limit compares the incoming maximum, not the incremented value, so
                // 9999999999 itself still passes and yields the 11-digit "10000000000".
                if (Convert.ToDecimal(voucherno) > Convert.ToDecimal(9999999999))
                {
                    onum = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    onum = Convert.ToString(Convert.ToInt64(voucherno) + 1);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }
            return onum;
        }
        /// <summary>
        /// Chooses how the next number is counted from VT_INIT_AT_PER_END of the voucher type
        /// selected in VCHR_DROP, then increments the maximum through ValidateVoucher. Any
        /// exception is swallowed, and whatever autonum holds at that moment is returned: "" if the
        /// failure came before numbering.
        /// </summary>
        private string CreateVoucherNumber()
        {
            String autonum = "";
            String voucherno = "0";
            try
            {
                String vouchercode = VCHR_DROP.SelectedValue;
                String data_initial = "1";

                iSherp_Core.GL.IBLChequePaymentOthers ib = new GLSetup.ChequePaymentOthers();
                // Rows[0] is read below without a row-count check, so a voucher code with no type
                // row throws here and the method returns "".
                DataSet dsa = (DataSet)UXUtilities.GetVoucherTypeByCode(vouchercode).GetMaster();

                if (data_initial == "1")
                {
                    // "1" numbers within the current year and period, "0" within the current year,
                    // and "3" by date with a month-day prefix. Any other value, including an empty
                    // one, counts across all vouchers of the code for the company.
                    String maxlvl = dsa.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();

                    if (maxlvl == "1")
                    {
                        // Display Voucher by Control Index SEQ  Per & YEAR
                        voucherno = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        // Validate Max Length
                        autonum = ValidateVoucher(voucherno);
                    }
                    else if (maxlvl == "0")
                    {
                        voucherno = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year);
                        autonum = ValidateVoucher(voucherno);
                    }
                    else if (maxlvl == "3")
                    {
                        // The date used for numbering comes from rdpAddDate; it falls back to the
                        // current time when the picker has no date selected.
                        DateTime? syst_date = rdpAddDate.SelectedDate.HasValue ? rdpAddDate.SelectedDate : DateTime.Now;
                        // Only this branch uses the ib service, and it passes the period, year and
                        // the chosen date together.
                        voucherno = ib.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, syst_date);
                        autonum = ValidateVoucher(voucherno);
                        // dat and mon are always two characters: single-digit days and months get
                        // a leading zero, so 5 March gives dat "05" and mon "03".
                        string dat;
                        string mon;
                        if (syst_date.Value.Day > 9)
                        {
                            dat = syst_date.Value.Day.ToString();
                        }
                        else
                        {
                            dat = "0" + syst_date.Value.Day.ToString();
                        }
                        if (syst_date.Value.Month > 9)
                        {
                            mon = syst_date.Value.Month.ToString();
                        }
                        else
                        {
                            mon = "0" + syst_date.Value.Month.ToString();
                        }

                        // ValidateVoucher returns an Int64 string without leading zeros. A 9- or
                        // 10-digit number keeps only its last six digits behind the date, for
                        // example 315000042 on 5 March becomes "03" + "05" + "000042" =
                        // "0305000042". If autonum is null because the limit was hit, reading
                        // Length throws and the catch returns null.
                        if (autonum.Length == 10 || (autonum.Length == 9))
                        {
                            string last6;
                            last6 = autonum.Substring(autonum.Length - 6);
                            // Control Index Year is not in Seq
                            autonum = mon + dat + last6;
                        }
                        else
                        {
                            // Shorter numbers keep all their digits behind five zeros, so "7" on 5
                            // March gives "03050000007", which is eleven characters rather than
                            // ten.
                            autonum = mon + dat + "00000" + autonum;
                        }
                    }
                    else
                    {
                        voucherno = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, vouchercode);
                        autonum = ValidateVoucher(voucherno);
                    }
                }
            }
            catch (Exception)
            {
            }
            return autonum;
        }

        /// <summary>
        /// Copies what the user typed in glVchDetail into AR_DRCRNOTE_DTL, matching grid row i to
        /// table row i, then sums the table into the two total boxes. The pairing relies on the
        /// grid rows being in the same order and number as the table rows.
        /// </summary>
        private void Maintain_amount()
        {
            _dsData = (DataSet)ViewState["datacollection"];
            int i = 0;
            decimal l_gross;
            l_gross = 0;
            decimal l_tax;
            l_tax = 0;
            decimal l_sed;
            l_sed = 0;
            decimal l_net;
            l_net = 0;
            decimal l_dramt;
            l_dramt = 0;
            decimal l_cramt;
            l_cramt = 0;
            // With no detail rows nothing is copied, and the total boxes and the ViewState copy
            // are left as they were.
            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                foreach (GridViewRow gr in glVchDetail.Rows)
                {
                    RadNumericTextBox gross = (RadNumericTextBox)gr.FindControl("TXT_gross_amt");
                    RadNumericTextBox tax = (RadNumericTextBox)gr.FindControl("TXT_sale_tax_amt");
                    RadNumericTextBox sed = (RadNumericTextBox)gr.FindControl("TXT_sed_amt");
                    RadNumericTextBox net = (RadNumericTextBox)gr.FindControl("TXT_net_amt");
                    // Blank amount boxes count as 0 so that Convert.ToDecimal does not throw; text
                    // that is present but not numeric still throws out of this method.
                    string txt_gross = !string.IsNullOrEmpty(gross.Text) ? gross.Text : "0";
                    string txt_tax = !string.IsNullOrEmpty(tax.Text) ? tax.Text : "0";
                    string txt_sed = !string.IsNullOrEmpty(sed.Text) ? sed.Text : "0";
                    string txt_net = !string.IsNullOrEmpty(net.Text) ? net.Text : "0";
                    l_gross = Convert.ToDecimal(txt_gross);
                    l_tax = Convert.ToDecimal(txt_tax);
                    l_sed = Convert.ToDecimal(txt_sed);
                    l_net = Convert.ToDecimal(txt_net);


                     // The count is read through the DefaultView, so whatever RowFilter is still
                     // set from an earlier request applies here; the filter is cleared only after
                     // the loop.
                     if (_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count > 0)
                    {
                        // The cell indexes (19, 2, 10, 11, 15, 16) and Controls[1] are fixed
                        // positions in the grid markup. Moving a column or adding a control before
                        // the input makes these casts fail or read the wrong field.
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_DESC"] = ((RadTextBox)glVchDetail.Rows[i].Cells[19].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_DRCRNT_TYPE"] = ((DropDownList)glVchDetail.Rows[i].Cells[2].Controls[1]).SelectedValue.ToString();
                        // A decimal's ToString is never blank, so the "0" fallbacks in these
                        // amount lines do not change the stored value.
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_GROSSAMT"] = !string.IsNullOrWhiteSpace(l_gross.ToString()) ? l_gross.ToString() : "0";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_TYPE"] = ((RadComboBox)glVchDetail.Rows[i].Cells[10].Controls[1]).SelectedValue.ToString();
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_RATE"] = ((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_AMT"] = !string.IsNullOrWhiteSpace(l_tax.ToString()) ? l_tax.ToString() : "0";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_TYPE"] = ((RadComboBox)glVchDetail.Rows[i].Cells[15].Controls[1]).SelectedValue.ToString();
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_RATE"] = ((RadNumericTextBox)glVchDetail.Rows[i].Cells[16].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_AMT"] = !string.IsNullOrWhiteSpace(l_sed.ToString()) ? l_sed.ToString() : "0";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_NET_AMT"] = !string.IsNullOrWhiteSpace(l_net.ToString()) ? l_net.ToString() : "0";
                    }
                    i++;
                }
                // AcceptChanges marks the edited rows as unchanged, so later code sees them as the
                // current baseline rather than as pending edits.
                _dsData.Tables["AR_DRCRNOTE_DTL"].AcceptChanges();
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                // The debit box gets the sum of gross amounts and the credit box the sum of net
                // amounts. For example, rows with gross 100 and 50 and net 117 and 58.5 give Dr
                // 150 and Cr 175.5.
                l_cramt = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("SUM(DND_NET_AMT)", string.Empty));
                l_dramt = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("SUM(DND_GROSSAMT)", string.Empty));
                txtQtyDr.Text = l_dramt.ToString();
                txtQtyCr.Text = l_cramt.ToString();
                // Stored back so the next postback starts from the rows just copied out of the
                // grid.
                ViewState["datacollection"] = _dsData;
               
            }

        }


        //   Protected  Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            
            try
            {
                // The message area and both status images are reset on every request, so a message
                // shows only for the request that raised it.
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // Only the first request builds the DataSet and binds the lists. Postbacks just
                // run Maintain_amount, which needs the ViewState entry saved at the end of this
                // branch.
                if (!IsPostBack)
                {
                    // The start of the active month is set before anything else because the
                    // date-wise exchange-rate branch below reads rdpAddDate.SelectedDate.Value.
                    rdpAddDate.SelectedDate =UXUtilities.ActiveMonthStartDate.Date;
                    UXUtilities.GLParameters();
                    ((AlroRex)Master).populateCOAList = true;
                    ((AlroRex)Master).populateCCList = true;
                    ((AlroRex)Master).populateSUBList = true;
                    ((AlroRex)Master).populateSUPPLIERList = true;
                    ((AlroRex)Master).populateMasterPageIsCustomer = true;
                    ((AlroRex)Master).VEPOPANA1 = true;
                    ((AlroRex)Master).VEPOPANA2 = true;
                    ((AlroRex)Master).VEPOPANA3 = true;
                    ((AlroRex)Master).VEPOPANA4 = true;
                    ((AlroRex)Master).VEPOPANA5 = true;

                    DataSet dst = new DataSet();
                    dst = (DataSet)_voucher.GET_TYPE().GetMaster();
                    // The note-type table is copied in only if the DataSet does not already hold
                    // it, since adding a second table with the same name throws.
                    if (!_dsData.Tables.Contains("AP_DRCRNOTE_TYPE"))
                    {
                        _dsData.Tables.Add(dst.Tables["AP_DRCRNOTE_TYPE"].Copy());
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

                    // For each analysis parameter set to "0", the matching checklist modal is
                    // disabled, its pair of grid columns (22–23 for the first, up to 30–31 for the
                    // fifth) is hidden, and the master page flag is cleared.
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS1 == "0")
                    {
                        AnayalistCheckList.modalEnabled(false);
                        glVchDetail.Columns[22].Visible = false; glVchDetail.Columns[23].Visible = false;
                        ((AlroRex)Master).VEPOPANA1 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS2 == "0")
                    {
                        Anayalist2CheckList.modalEnabled(false);
                        glVchDetail.Columns[24].Visible = false; glVchDetail.Columns[25].Visible = false;
                        ((AlroRex)Master).VEPOPANA2 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS3 == "0")
                    {
                        Anayalist3CheckList.modalEnabled(false);
                        glVchDetail.Columns[26].Visible = false; glVchDetail.Columns[27].Visible = false;
                        ((AlroRex)Master).VEPOPANA3 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS4 == "0")
                    {
                        Anayalist4CheckList.modalEnabled(false);
                        glVchDetail.Columns[28].Visible = false; glVchDetail.Columns[29].Visible = false;
                        ((AlroRex)Master).VEPOPANA4 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS5 == "0")
                    {
                        Anayalist5CheckList.modalEnabled(false);
                        glVchDetail.Columns[30].Visible = false; glVchDetail.Columns[31].Visible = false;
                        ((AlroRex)Master).VEPOPANA5 = false;
                    }

                     // evn is reused for later service calls as well, and its last value is what
                     // GetAll receives further down.
                     evn = _VoucherEntry.GetGLConfigureCurrencies();
                    DataSet ds_invu = (DataSet)evn.GetMaster();

                    ds_invu.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                    // Sorting by CR_REP_CURRNO fixes which currency lands in which of the five
                    // label slots below.
                    ds_invu.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";

                    CURR_DROP.DataSource = ds_invu.Tables["GL_CURRRATE"];
                    // DataColumn.ToString returns the column name, so these lines bind to the
                    // CR_TITLE and CR_CODE column names taken from the first table of the result.
                    CURR_DROP.DataTextField = ds_invu.Tables[0].Columns["CR_TITLE"].ToString();
                    CURR_DROP.DataValueField = ds_invu.Tables[0].Columns["CR_CODE"].ToString();
                    CURR_DROP.DataBind();

                    // This copy of GL_CURRRATE is the row count the exchange-rate tables are
                    // padded to further down.
                    _dsData.Tables.Add(ds_invu.Tables["GL_CURRRATE"].Copy());

                    // Up to five currencies get a label; for fewer, the unused label and rate box
                    // pairs are hidden. For example, three rows hide lbl_curr4, CURR4_TXT,
                    // lbl_curr5 and CURR5_TXT. With zero rows no branch runs and all five stay
                    // visible with their markup text.
                    if (ds_invu.Tables["GL_CURRRATE"].DefaultView.Count >= 5)
                    {
                        lbl_curr1.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[4]["CR_TITLE"].ToString();
                    }
                    else if (ds_invu.Tables["GL_CURRRATE"].DefaultView.Count == 4)
                    {
                        lbl_curr1.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (ds_invu.Tables["GL_CURRRATE"].DefaultView.Count == 3)
                    {
                        lbl_curr1.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (ds_invu.Tables["GL_CURRRATE"].DefaultView.Count == 2)
                    {
                        lbl_curr1.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }
                    else if (ds_invu.Tables["GL_CURRRATE"].DefaultView.Count == 1)
                    {
                        lbl_curr1.InnerText = ds_invu.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.Visible = false;
                        CURR2_TXT.Visible = false;
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }


                    // Display  Both  trans and Voucher Dropdown
                    DataSet dsv = (DataSet)_voucher.GetVocuherForVerification().GetMaster();
                    // VCHR_DROP is bound only when rows exist, and its SelectedValue drives the
                    // voucher-type lookup below and CreateVoucherNumber.
                    if (dsv.Tables[0].Rows.Count > 0)
                    {
                        VCHR_DROP.DataSource = dsv;
                        VCHR_DROP.DataTextField = "VTU_CODE";
                        VCHR_DROP.DataValueField = "VTU_CODE";
                        VCHR_DROP.DataBind();
                    }

                    ViewState["baseRate"] = Parameters.PAR_EXCH_RATE_BASE;
                    DataSet dsExchrateGL = new DataSet();
                    // A base of 1 loads rates for the current period and year, and 2 loads rates
                    // for the chosen date. Any other value loads no rate table and leaves the five
                    // rate boxes as they are.
                    if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                    {
                        evn = _VoucherEntry.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        dsExchrateGL = (DataSet)evn.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(dsExchrateGL.Tables["GL_CURRPERIODWISE"].Copy());
                        // When the rate table has fewer rows than there are currencies, rows are
                        // appended up to the currency count. Each new row gets the current year,
                        // period, company and site, a code "000" + i and zero rates.
                        if (_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            int Currency_rows = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int Exch_rows = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diff_var = Exch_rows - Currency_rows;
                            Currency_rows = Currency_rows + 1;
                            DataRow workRow;
                            // Example: 5 currencies and 2 stored rate rows make Currency_rows 3,
                            // so i runs 3, 4 and 5, adding codes "0003", "0004" and "0005".
                            for (int i = Currency_rows; i <= Exch_rows; i++)
                            {
                                workRow = _dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                workRow[0] = UXUtilities.Curr_Year;
                                workRow[1] = UXUtilities.Curr_Per;
                                workRow[2] = "000" + i;
                                workRow[3] = 0d;
                                workRow[4] = 0d;
                                workRow[5] = 0d;
                                workRow[6] = 0d;
                                workRow[7] = 0d;
                                workRow[8] = UXUtilities.CompanyCode;
                                workRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(workRow);
                            }
                            // Every row, existing ones included, then gets 1 in the rate column
                            // matching its position: row 0 in REP1, row 1 in REP2 and so on, up to
                            // row 4.
                            for (int i = 0; i < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; i++)
                            {
                                if (i == 0)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP1"] = 1;
                                if (i == 1)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP2"] = 1;
                                if (i == 2)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP3"] = 1;
                                if (i == 3)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP4"] = 1;
                                if (i == 4)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP5"] = 1;
                            }
                            // Accepting the changes makes the padded rows look unchanged, so they
                            // do not appear as additions to later change tracking.
                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();

                        }
                        dsExchrateGL = null;

                        // All five rate boxes are filled from the first row only, reading a
                        // different REP column of that row for each currency.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP5"].ToString();

                    }
                    else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                    {
                        // SelectedDate.Value is safe to read here only because rdpAddDate was
                        // given the month start at the top of this branch.
                        evn = _VoucherEntry.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        dsExchrateGL = (DataSet)evn.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }
                        _dsData.Tables.Add(dsExchrateGL.Tables["GL_CURRDATEWISE"].Copy());
                        // The padding below matches the period-wise branch, except that the date
                        // column gets the selected date instead of the period.
                        if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            int Currency_rows = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                            int Exch_rows = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diff_var = Exch_rows - Currency_rows;
                            Currency_rows = Currency_rows + 1;
                            DataRow workRow;
                            for (int i = Currency_rows; i <= Exch_rows; i++)
                            {
                                workRow = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                workRow[0] = UXUtilities.Curr_Year;
                                workRow[1] = rdpAddDate.SelectedDate.Value;
                                workRow[2] = "000" + i;
                                workRow[3] = 0d;
                                workRow[4] = 0d;
                                workRow[5] = 0d;
                                workRow[6] = 0d;
                                workRow[7] = 0d;
                                workRow[8] = UXUtilities.CompanyCode;
                                workRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(workRow);
                            }
                            for (int i = 0; i < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; i++)
                            {
                                if (i == 0)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP1"] = 1;
                                if (i == 1)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP2"] = 1;
                                if (i == 2)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP3"] = 1;
                                if (i == 3)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP4"] = 1;
                                if (i == 4)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP5"] = 1;
                            }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                        }
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP5"].ToString();
                    }

                    // The voucher type of the first bound voucher code is loaded, and its
                    // VT_CURR_CODE, when not blank, becomes the default currency.
                    DataSet ds1 = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
                    _dsData.Tables.Add(ds1.Tables[0].Copy());
                    if (ds1.Tables["GL_VCHRTYPE"].Rows.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(ds1.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                        {
                            CURR_DROP.SelectedValue = ds1.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                        }
                    }

                    DataSet ds = new DataSet();
                    ds = (DataSet)_voucher.GET_DOC().GetMaster();
                    // This copy is taken before any filter is set, so _dsData keeps every document
                    // setup row; the filtering below works on separate views.
                    _dsData.Tables.Add(ds.Tables["PKG_DOCSETUP_DTL"].Copy());
                   
                    if (ds.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {

                        ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        // Only document 202 setups are offered, and the type dropdown is shown
                        // only when there is more than one to choose from.
                        ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 202";
                        doc_type.DataSource = ds.Tables["PKG_DOCSETUP_DTL"].DefaultView;
                        doc_type.DataTextField = "DSD_DOCNAME";
                        doc_type.DataValueField = "DSD_TYPE_CODE";
                        doc_type.DataBind();

                        if (ds.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 1)
                        {
                            doc_type.Visible = true;
                            doc_type_lbl.Visible = true;
                        }
                    }

                    DataSet dsdrcr = new DataSet();
                    // The first table of the result replaces any earlier AR_DRCRNOTE_DTL, the name
                    // Maintain_amount later reads.
                    dsdrcr = (DataSet)_voucher.GetAll(evn).GetMaster();
                    if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                    {
                        _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                    }

                    _dsData.Tables.Add(dsdrcr.Tables[0].Copy());

                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        // The filter narrows to the document type chosen in doc_type, and only the
                        // first matching row's settings are used.
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 202 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                        {
                            NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                            // When DSD_AUTOGEN is "0", the number box is enabled for manual entry,
                            // with the prefix already filled in.
                            if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                                NO_TXT.Enabled = true;
                            // These setup values are kept in ViewState so later postbacks can read
                            // them without reloading the setup table.
                            ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                            ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                            ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                            ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                            ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                            ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        }
                    }

                    DataSet ds_s = new DataSet();
                    // The voucher listing is loaded for the selected document type, with "1"
                    // passed as the second argument.
                    ds_s = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "1").GetMaster();
                    grd_Vchrs.DataSource = ds_s.Tables[0];
                    grd_Vchrs.DataBind();
                    // This must stay after every table is added above, because postbacks rebuild
                    // state only from this entry.
                    ViewState["datacollection"] = _dsData;
                }
                else
                {
                    Maintain_amount();
                }
            }
            catch (Exception ex)
            {
                // Any exception in loading or recomputing is logged and shown in the message area
                // with the error image, and the top control's Save and Undo buttons are reset.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Fail);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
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
