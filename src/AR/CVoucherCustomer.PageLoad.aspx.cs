/*
 * Drives a web page for entering debit and credit note vouchers, and keeps a working DataSet in
 * ViewState under "datacollection" as the state its handlers share. On the first request Page_Load
 * fills that DataSet with note types, currencies, exchange rates, voucher type details, document
 * setup and a detail table. It then binds the dropdowns and the listing grid and stores the
 * DataSet. On each postback it instead calls Maintain_amount, which copies the edited grid rows
 * back into the detail table and refreshes the gross and net totals. CreateVoucherNumber picks the
 * next voucher number by the selected voucher type's numbering rule, using ValidateVoucher to add
 * one and enforce the upper limit, while TopUndo_Click returns the page to its front panel and
 * drops two tables from the stored DataSet.
 */
using System;
using System.Data;
using EL = iSherp_Core.ErrorLogger;
using iSherp_Core.GL;
using iSherp_Core.HRMS;
using iSherp_Core.PKG;
using GL = GLSetup;
using NET = System.Net;
using System.Linq;
using System.Net.Sockets;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Data.SqlClient;
using iSherp_Core.Common;
using GD = GLDataLayer;
using iSherp_Core.OPERA.ARLeasing.Contracts;
using Telerik.Web.UI;
using System.Collections.Generic;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {

        /// <summary>
        /// Leaves the editing state: the front panel comes back, the back panel hides, and the
        /// AR_DRCRNOTE_MST and GL_VCHRTRACK tables are removed from the DataSet read from
        /// ViewState. Each removal is guarded by Contains because removing a table name that is not
        /// in the collection throws. Save and Undo are then disabled.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            fnt_pnl.Visible = true;
            back_pnl.Visible = false;
            _dsData = (DataSet)ViewState["datacollection"];

            if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                _dsData.Tables.Remove("AR_DRCRNOTE_MST");

            if (_dsData.Tables.Contains("GL_VCHRTRACK"))
                _dsData.Tables.Remove("GL_VCHRTRACK");

            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
        }

        /// <summary>
        /// Returns the number after the given voucher number as a string, or null when the number
        /// exceeds 9999999999, in which case a browser alert reports the limit. The increment goes
        /// through Int64, so leading zeros are lost: "000123" gives "124", and 9999999999 itself
        /// still passes and gives "10000000000". A null input converts to zero and yields "1".
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string v = "0";      
            try
            {
                // An empty string sets "0" here but still reaches Convert.ToDecimal, which throws.
                // The catch then shows the exception message in an alert and the method returns
                // "0". A fraction such as "12.5" passes the limit check but fails in
                // Convert.ToInt64 the same way.
                if (string.IsNullOrEmpty(voucherno))
                {
                    v = "0";
                }
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    v = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false); //max limit
                }
                else
                {
                    v = Convert.ToString(Convert.ToInt64(voucherno) + 1);// Increasing Voucher Number by 1.
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }
            return v;
        }

        /// <summary>
        /// Builds the next voucher number for the voucher type selected in VCHR_DROP. It reads that
        /// type's VT_INIT_AT_PER_END setting and asks for the current maximum within the matching
        /// scope: "1" per current period, "0" per current year, "3" per date, and anything else
        /// across all vouchers of the type. Each maximum passes through ValidateVoucher to add one.
        /// Any exception is swallowed, and the method returns whatever voucherno held at that
        /// point, an empty string if nothing was assigned yet.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string voucherno = "";
            string vchrno = "0";       
            try
            {
                string typeddl = VCHR_DROP.SelectedValue;
                // cheql is fixed at "1", so the branch below always runs.
                string cheql = "1";
                IBLChequePaymentOthers _bl = new GLSetup.ChequePaymentOthers();
                DataSet _dsVoucherType = (DataSet)UXUtilities.GetVoucherTypeByCode(typeddl).GetMaster();
                if (cheql == "1")
                {
                    // Only the first row of the type's master table is read; an empty table throws
                    // here and ends in the silent catch with an empty result.
                    string Vouchertype = _dsVoucherType.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (Vouchertype == "1") // Period
                    {
                        vchrno = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, typeddl, UXUtilities.Curr_Year, UXUtilities.Curr_Per);//Getting the max. number of voucher month wise
                        voucherno = ValidateVoucher(vchrno);
                    }
                    else if (Vouchertype == "0")//Increment by year
                    {
                        vchrno = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, typeddl, UXUtilities.Curr_Year);// Getting the maximum number of voucher yar wise
                        voucherno = ValidateVoucher(vchrno);
                    }
                    else if (Vouchertype == "3")//Increment by date
                    {
                        // The current time is used when the picker has no date; otherwise the
                        // picker's own value is used.
                        DateTime? myDate = !rdpAddDate.SelectedDate.HasValue ? DateTime.Now : rdpAddDate.SelectedDate;
                        // The date branch asks the business-layer object instead of UXUtilities,
                        // passing the current year and period together with the chosen date.
                        vchrno = _bl.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, typeddl, UXUtilities.Curr_Year, UXUtilities.Curr_Per, myDate);
                        voucherno = ValidateVoucher(vchrno);
                        // Day and month are zero-padded to two digits, so 7 March gives day "07"
                        // and month "03".
                        string day;
                        if (myDate.Value.Day > 9) day = myDate.Value.Day.ToString();
                        else day = "0" + myDate.Value.Day.ToString();
                        string month;
                        if (myDate.Value.Month > 9) month = myDate.Value.Month.ToString();
                        else month = "0" + myDate.Value.Month.ToString();
                        // The incremented number is reshaped into month, day, then a serial. A 9-
                        // or 10-digit result is treated as a dated number and keeps its last six
                        // digits. For example, a maximum of "0306000123" becomes 306000124 after
                        // ValidateVoucher drops the leading zero, a length of 9, so on 7 March the
                        // result is "0307" + "000124" = "0307000124". Any other length is prefixed
                        // with month, day and five zeros, so "42" becomes "0307" + "00000" + "42".
                        if (voucherno.Length != 10 && voucherno.Length != 9)
                        {
                            voucherno = month + day + "00000" + voucherno;
                        }
                        else
                        {
                            string vchrNmberTemp = voucherno.Substring(voucherno.Length - 6);
                            voucherno = month + day + vchrNmberTemp;
                        }
                    }
                    else
                    {
                        // Any other setting value takes the maximum for the company and type with
                        // no period, year or date scope.
                        vchrno = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, typeddl);
                        voucherno = ValidateVoucher(vchrno);
                    }
                }
            }

            catch (Exception ex)
            {

            }
            return voucherno;
        }

        /// <summary>
        /// Copies what the user typed in glVchDetail back into the AR_DRCRNOTE_DTL table of the
        /// ViewState DataSet. Page_Load calls it on every postback, before the control event
        /// handlers run. Grid row i is written to table row i, so grid rows and table rows must
        /// stay in the same order. After the copy, the table's net and gross sums go into txtQtyCr
        /// and txtQtyDr and the DataSet is stored back in ViewState. Nothing happens when the
        /// detail table has no rows.
        /// </summary>
        private void Maintain_amount()
        {
            _dsData = (DataSet)ViewState["datacollection"];
            int i = 0;
            decimal grossAmount;
            grossAmount = new decimal();
            decimal STAmount;
            STAmount = new decimal();
            decimal SedAmount;
            SedAmount = new decimal();
            decimal NetAmount;
            NetAmount = new decimal();

            decimal QTY_CR;
            QTY_CR = new decimal();

            decimal QTY_DR;
            QTY_DR = new decimal();
            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                foreach (GridViewRow gvr in glVchDetail.Rows)
                {
                    var txtGrossAmount = (RadNumericTextBox)gvr.FindControl("TXT_gross_amt");
                    var txtSaleTax = (RadNumericTextBox)gvr.FindControl("TXT_sale_tax_amt");
                    var txtSED = (RadNumericTextBox)gvr.FindControl("TXT_sed_amt");
                    var txtNet = (RadNumericTextBox)gvr.FindControl("TXT_net_amt");

                    // A blank amount box counts as zero, so Convert.ToDecimal below does not throw
                    // on empty text; non-numeric text still throws and ends in Page_Load's catch.
                    string tGA = (!string.IsNullOrEmpty(txtGrossAmount.Text)) ? txtGrossAmount.Text : "0";
                    string tST = (!string.IsNullOrEmpty(txtSaleTax.Text)) ? txtSaleTax.Text : "0";
                    string tSED = (!string.IsNullOrEmpty(txtSED.Text)) ? txtSED.Text : "0";
                    string tNET = (!string.IsNullOrEmpty(txtNet.Text)) ? txtNet.Text : "0";

                    grossAmount = Convert.ToDecimal(tGA);
                    STAmount = Convert.ToDecimal(tST);
                    SedAmount = Convert.ToDecimal(tSED);
                    NetAmount = Convert.ToDecimal(tNET);

                    // Cell positions are fixed: 19 holds the description, 2 the note type, 10 and
                    // 11 the sales tax type and rate, and 15 and 16 the SED type and rate. Moving
                    // a grid column therefore means changing these indexes. Rates are copied as
                    // raw text, while the four amounts go through the decimals parsed above.
                    if (_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count > 0)
                    {
                        //*** Details
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_DESC"] = ((RadTextBox)glVchDetail.Rows[i].Cells[19].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_DRCRNT_TYPE"] = ((DropDownList)glVchDetail.Rows[i].Cells[2].Controls[1]).SelectedValue.ToString();
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_GROSSAMT"] = !String.IsNullOrWhiteSpace(grossAmount.ToString()) ? grossAmount.ToString() : "0";

                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_TYPE"] = ((RadComboBox)glVchDetail.Rows[i].Cells[10].Controls[1]).SelectedValue.ToString();
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_RATE"] = ((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_STAX_AMT"] = !String.IsNullOrWhiteSpace(STAmount.ToString()) ? STAmount.ToString() : "0";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_TYPE"] = ((RadComboBox)glVchDetail.Rows[i].Cells[15].Controls[1]).SelectedValue.ToString();
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_RATE"] = ((RadNumericTextBox)glVchDetail.Rows[i].Cells[16].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_SED_AMT"] = !String.IsNullOrWhiteSpace(SedAmount.ToString()) ? SedAmount.ToString() : "0";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].Rows[i]["DND_NET_AMT"] = !String.IsNullOrWhiteSpace(NetAmount.ToString()) ? NetAmount.ToString() : "0";
                    }
                    i = i + 1;
                }
                // AcceptChanges commits the edits as the table's current values. The view filter
                // is reset for later readers of DefaultView; Compute with an empty filter already
                // sums every row whatever the view shows.
                _dsData.Tables["AR_DRCRNOTE_DTL"].AcceptChanges();
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                // Net amounts total into the credit box and gross amounts into the debit box. Rows
                // with gross 100 and 250 and net 115 and 287.5 show 350 in txtQtyDr and 402.5 in
                // txtQtyCr.
                QTY_CR = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("SUM(DND_NET_AMT)", string.Empty));
                QTY_DR = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("SUM(DND_GROSSAMT)", string.Empty));
                txtQtyDr.Text = QTY_DR.ToString();
                txtQtyCr.Text = QTY_CR.ToString();
                // Storing the DataSet back keeps the synced rows for handlers such as
                // TopUndo_Click that read it from ViewState.
                ViewState["datacollection"] = _dsData;
            }

        }

        #region Page_Load
        /// <summary>
        /// Clears the message area on every request. It builds the page's setup data only on the
        /// first request and syncs grid edits on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                if (!IsPostBack)
                {
                    // The add date starts at the active month's first day; the date-wise exchange
                    // rate lookup and its padded rows below read this value.
                    rdpAddDate.SelectedDate = UXUtilities.ActiveMonthStartDate.Date;

                    // The master page flags below switch on its COA, CC, SUB and SUPPLIER lists,
                    // customer mode and all five analysis pop-ups; the analysis checks further
                    // down switch off the ones not in use.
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

                    DataSet _dsCreditorDebitorNote = new DataSet();
                    // Note types are copied into the shared DataSet once; the Contains check
                    // avoids adding the same table name twice, which would throw.
                    _dsCreditorDebitorNote = (DataSet)_voucher.GET_TYPE().GetMaster();
                    if (!_dsData.Tables.Contains("AP_DRCRNOTE_TYPE"))
                    {
                        _dsData.Tables.Add(_dsCreditorDebitorNote.Tables["AP_DRCRNOTE_TYPE"].Copy());
                    }

                    //Disable Buttons.
                    TopControl.TopRefreshVisible = false;
                    // Of the toolbar buttons only Save and Undo remain, and both start disabled.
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

                    // Each analysis parameter set to "0" hides a pair of grid columns (22–23 for
                    // the first, up to 30–31 for the fifth). It also disables that analysis
                    // checklist pop-up and clears the matching master page flag set above. Any
                    // other value leaves them shown.
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS1 == "0")
                    {
                        AnayalistCheckList.modalEnabled(false);
                        glVchDetail.Columns[22].Visible = false;
                        glVchDetail.Columns[23].Visible = false;

                        ((AlroRex)Master).VEPOPANA1 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS2 == "0")
                    {
                        Anayalist2CheckList.modalEnabled(false);
                        glVchDetail.Columns[24].Visible = false;
                        glVchDetail.Columns[25].Visible = false;

                        ((AlroRex)Master).VEPOPANA2 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS3 == "0")
                    {
                        Anayalist3CheckList.modalEnabled(false);
                        glVchDetail.Columns[26].Visible = false;
                        glVchDetail.Columns[27].Visible = false;

                        ((AlroRex)Master).VEPOPANA3 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS4 == "0")
                    {
                        Anayalist4CheckList.modalEnabled(false);
                        glVchDetail.Columns[28].Visible = false;
                        glVchDetail.Columns[29].Visible = false;

                        ((AlroRex)Master).VEPOPANA4 = false;
                    }
                    if (iSherp_Core.Parameters.PAR_ISANALYSIS5 == "0")
                    {

                        Anayalist5CheckList.modalEnabled(false);
                        glVchDetail.Columns[30].Visible = false;
                        glVchDetail.Columns[31].Visible = false;

                        ((AlroRex)Master).VEPOPANA5 = false;
                    }

                    //Populate Currrencies
                    evn = _VoucherEntry.GetGLConfigureCurrencies();
                    // Currencies are bound in CR_REP_CURRNO order and copied into the shared
                    // DataSet as GL_CURRRATE, whose row count the rate padding below compares
                    // against.
                    DataSet dsCurr = (DataSet)evn.GetMaster();
                    if (dsCurr.Tables[0].Rows.Count > 0)
                    {
                        dsCurr.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                        dsCurr.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";
                        CURR_DROP.DataSource = dsCurr.Tables["GL_CURRRATE"];
                        CURR_DROP.DataTextField = dsCurr.Tables[0].Columns["CR_TITLE"].ToString();
                        CURR_DROP.DataValueField = dsCurr.Tables[0].Columns["CR_CODE"].ToString();
                        CURR_DROP.DataBind();
                        _dsData.Tables.Add(dsCurr.Tables["GL_CURRRATE"].Copy());
                    }

                    // Up to five currency labels are filled from the sorted view in order. With
                    // fewer than five, the labels and rate boxes past the last currency are
                    // hidden; with none, no branch runs and all five stay as declared.
                    if (!(dsCurr.Tables["GL_CURRRATE"].DefaultView.Count < 5))
                    {
                        lbl_curr1.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[4]["CR_TITLE"].ToString();
                    }
                    else if (dsCurr.Tables["GL_CURRRATE"].DefaultView.Count == 4)
                    {
                        lbl_curr1.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[3]["CR_TITLE"].ToString();
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }

                    else if (dsCurr.Tables["GL_CURRRATE"].DefaultView.Count == 3)
                    {
                        lbl_curr1.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[2]["CR_TITLE"].ToString();
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }

                    else if (dsCurr.Tables["GL_CURRRATE"].DefaultView.Count == 2)
                    {
                        lbl_curr1.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[1]["CR_TITLE"].ToString();
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }

                    else if (dsCurr.Tables["GL_CURRRATE"].DefaultView.Count == 1)
                    {
                        lbl_curr1.InnerText = dsCurr.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                        lbl_curr2.Visible = false;
                        CURR2_TXT.Visible = false;
                        lbl_curr3.Visible = false;
                        CURR3_TXT.Visible = false;
                        lbl_curr4.Visible = false;
                        CURR4_TXT.Visible = false;
                        lbl_curr5.Visible = false;
                        CURR5_TXT.Visible = false;
                    }


                    // POPULATING VOUCHER TYPES
                    DataSet dsVoucherTypes = (DataSet)_voucher.GetVocuherForVerification().GetMaster();
                    // Only voucher types whose VT_SYSTYPE is 1 or 2 are offered, with VTU_CODE as
                    // both text and value. After binding, the first of them is the selected value,
                    // which the voucher type lookup further down uses.
                    if (dsVoucherTypes.Tables[0].Rows.Count > 0)
                    {
                        dsVoucherTypes.Tables[0].DefaultView.RowFilter = "VT_SYSTYPE = 1 OR VT_SYSTYPE = 2";
                        VCHR_DROP.DataSource = dsVoucherTypes.Tables[0].DefaultView;
                        VCHR_DROP.DataTextField = "VTU_CODE";
                        VCHR_DROP.DataValueField = "VTU_CODE";
                        VCHR_DROP.DataBind();
                    }

                    //POPULATE EXCHANGE RATES

                    ViewState["baseRate"] = iSherp_Core.Parameters.PAR_EXCH_RATE_BASE;

                    // PAR_EXCH_RATE_BASE is kept in ViewState. A value of 1 loads period-wise
                    // rates for the current year and period, and 2 loads date-wise rates for the
                    // add date. Any other value loads neither and leaves the rate boxes untouched.
                    DataSet ds = new DataSet();
                    if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                    {
                        evn = _VoucherEntry.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        ds = (DataSet)evn.GetMaster();

                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(ds.Tables["GL_CURRPERIODWISE"].Copy());

                        // When the rate rows and the currencies differ in number, the shortfall is
                        // filled with zero-rate rows. Columns are set by position: year, period, a
                        // code built as "000" plus the running number, five zero rates, company
                        // and site. With 2 rate rows and 4 currencies, rows coded "0003" and
                        // "0004" are added.
                        if (!(_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count == _dsData.Tables["GL_CURRRATE"].Rows.Count))
                        {
                            int start = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int end = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diff = end - start;
                            start = start + 1;

                            for (int l = start; l <= end; l++)
                            {
                                DataRow _dr = _dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                _dr[0] = UXUtilities.Curr_Year;
                                _dr[1] = UXUtilities.Curr_Per;
                                _dr[2] = "000" + l;
                                _dr[3] = (double)0;
                                _dr[4] = (double)0;
                                _dr[5] = (double)0;
                                _dr[6] = (double)0;
                                _dr[7] = (double)0;
                                _dr[8] = UXUtilities.CompanyCode;
                                _dr[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(_dr);
                            }

                            // Each of the first five rows then gets 1 in its own reporting rate
                            // column (row 0 in rate 1, row 1 in rate 2, and so on), replacing any
                            // fetched value there. This runs whenever the counts differ, including
                            // when there are more rate rows than currencies and nothing was added.
                            for (int i = 0; i < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; i++)
                            {
                                if (i == 0) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP1"] = 1;
                                if (i == 1) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP2"] = 1;
                                if (i == 2) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP3"] = 1;
                                if (i == 3) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP4"] = 1;
                                if (i == 4) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP5"] = 1;
                            }
                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();
                        }
                        ds = null;
                        // The five rate boxes show the reporting rates of row 0 only.
                        CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].Rows[0]["CP_EXCH_RATEREP5"].ToString();
                    }
                    else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                    {
                        // The date-wise branch repeats the period-wise steps, with the add date in
                        // place of the period and CD_ columns in place of CP_ ones.
                        evn = _VoucherEntry.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        ds = (DataSet)evn.GetMaster();

                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }

                        _dsData.Tables.Add(ds.Tables["GL_CURRDATEWISE"].Copy());

                        if (!(_dsData.Tables["GL_CURRDATEWISE"].Rows.Count == _dsData.Tables["GL_CURRRATE"].Rows.Count))
                        {
                            int startIndx = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                            int endIndx = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diff = endIndx - startIndx;
                            startIndx = startIndx + 1;

                            // Padded rows carry the add date in their second column where the
                            // period-wise rows carry the period.
                            for (int l = startIndx; l <= endIndx; l++)
                            {
                                DataRow _dr = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                _dr[0] = UXUtilities.Curr_Year;
                                _dr[1] = rdpAddDate.SelectedDate.Value;
                                _dr[2] = "000" + l;
                                _dr[3] = (double)0;
                                _dr[4] = (double)0;
                                _dr[5] = (double)0;
                                _dr[6] = (double)0;
                                _dr[7] = (double)0;
                                _dr[8] = UXUtilities.CompanyCode;
                                _dr[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(_dr);
                            }
                            for (int i = 0; i < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; i++)
                            {
                                if (i == 0) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP1"] = 1;
                                if (i == 1) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP2"] = 1;
                                if (i == 2) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP3"] = 1;
                                if (i == 3) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP4"] = 1;
                                if (i == 4) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP5"] = 1;
                            }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                        }

                        CURR1_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP1"].ToString();
                        CURR2_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                        CURR3_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP3"].ToString();
                        CURR4_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP4"].ToString();
                        CURR5_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].Rows[0]["CD_EXCH_RATEREP5"].ToString();
                    }

                    //Populate Voucher Dependent Controls
                    DataSet dsVchrType = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();//Binding Voucher Type details

                    // The details of the first bound voucher type are copied into the shared
                    // DataSet; if they name a currency, that currency becomes the default in
                    // CURR_DROP.
                    _dsData.Tables.Add(dsVchrType.Tables[0].Copy());
                    if (dsVchrType.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(dsVchrType.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                    {
                        CURR_DROP.SelectedValue = dsVchrType.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                    }
                    DataSet dsDocSetup = new DataSet();
                    dsDocSetup = (DataSet)_voucher.GET_DOC().GetMaster();
                    _dsData.Tables.Add(dsDocSetup.Tables["PKG_DOCSETUP_DTL"].Copy());
                    if (dsDocSetup.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        for (int l = 0; l < dsDocSetup.Tables["PKG_DOCSETUP_DTL"].Rows.Count; l++)
                        {
                            string test = dsDocSetup.Tables["PKG_DOCSETUP_DTL"].Rows[l]["DSD_DOCID"].ToString();

                            dsDocSetup.Tables["PKG_DOCSETUP_DTL"].Rows[l]["DSD_DOCID"] = UXUtilities.Conversion_DecimaltoString(test);
                            dsDocSetup.Tables["PKG_DOCSETUP_DTL"].AcceptChanges();
                        }
                        // doc_type lists the setup entries with document ID 203, showing
                        // DSD_DOCNAME and returning DSD_TYPE_CODE. The dropdown and its label are
                        // made visible when more than one entry matches; otherwise the single
                        // entry is simply the selection.
                        dsDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        dsDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 203";
                        doc_type.DataSource = dsDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView;
                        doc_type.DataTextField = "DSD_DOCNAME";
                        doc_type.DataValueField = "DSD_TYPE_CODE";
                        doc_type.DataBind();
                        if (dsDocSetup.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 1)
                        {
                            doc_type.Visible = true;
                            doc_type_lbl.Visible = true;
                        }
                    }
                    DataSet dsVchrDetail = new DataSet();
                    // The detail table is replaced with a copy of the first table GetAll returns,
                    // so no earlier rows stay behind. Maintain_amount later writes into this table
                    // by row index.
                    dsVchrDetail = (DataSet)((iSherp_Core.IBLOperations)_voucher).GetAll(evn).GetMaster();
                    if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                    {
                        _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                    }
                    _dsData.Tables.Add(dsVchrDetail.Tables[0].Copy());
                    //checking voucher auto generated or not


                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                    {
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                        // This reads the copy in _dsData, whose IDs were not converted the way
                        // dsDocSetup's were, and is narrowed to the selected document type.
                        _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 203 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";


                        // When a setup row matches, its prefix is put in NO_TXT, and NO_TXT is
                        // enabled for typing when DSD_AUTOGEN is "0". Six setup values are kept in
                        // ViewState so later postbacks can read them without reloading the setup.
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

                    DataSet _dsVouchers = new DataSet();
                    // The listing grid shows existing vouchers for the selected document type;
                    // with no rows it is not bound at all.
                    _dsVouchers = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "2").GetMaster();

                    if (_dsVouchers.Tables[0].Rows.Count > 0)
                    {
                        grd_Vchrs.DataSource = _dsVouchers.Tables[0];
                        grd_Vchrs.DataBind();
                    }

                    // The shared DataSet is stored once all first-load tables are in it;
                    // Maintain_amount and TopUndo_Click start from this copy.
                    ViewState["datacollection"] = _dsData;//for initializing the viewstate
                }
                else
                {
                    // Grid edits are synced here because Page_Load runs before the button and
                    // control event handlers of the same postback.
                    Maintain_amount();
                }
            }
            #region Exception
            catch (Exception ex)
            {
                // Errors from either path end here: the exception is logged and its message shown
                // with the error image, and Save and Undo are enabled on the toolbar.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);//TOP CONTROL
            }
            #endregion
        }

        #endregion

        protected void lvl_drop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btn_voucher_Click(object sender, EventArgs e)
        {

        }
    }
}
