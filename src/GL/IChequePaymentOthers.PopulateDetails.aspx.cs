/*
 * Loads a saved cheque payment from a DataSet of named tables back into the page's controls. The
 * cheque header row fills the bank, payee, amount, date, currency and reporting-currency boxes.
 * The WHT, luxury tax and advice detail tables are reshaped into string-column grid tables, kept
 * in ViewState and bound to their RadGrids, with footer totals where the grid has them. The
 * supplier, bank, WHT and luxury tax account tables then fill their entry panels from row 0 only.
 * Later sections overwrite some boxes that earlier ones set, so the order of the sections matters.
 * Any exception stops loading at that point, and the error is logged and shown in lblMessage.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using iSHERP_SETUP;
using iSHERP_FIN;
using iSherp_Core;
using Utility;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Function

        /// <summary>
        /// Expects the tables GL_CHEQUES, GL_CHQWHTDETAIL, GL_CHQSTSP, GL_CHQADVICE, GL_CCSUP,
        /// GL_CCSUB, GL_CCWHT and GL_CCSTSP, and also reads the _dsPreference field. A missing
        /// table makes the indexer return null, so the first access throws and control jumps to the
        /// catch block.
        /// </summary>
        private void PopulateDetails(DataSet _dsPopulateFields)
        {
            // A single try covers every section. A failure partway through leaves the controls
            // filled so far unchanged and skips all later sections. Nothing is rolled back.
            try
            {
                #region Cheques
                if (_dsPopulateFields.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    // Stores a detached copy of the header table under PopCheque, so the ViewState
                    // entry does not depend on the incoming DataSet.
                    ViewState["PopCheque"] = _dsPopulateFields.Tables["GL_CHEQUES"].Copy();

                    // Only row 0 of the header is used. A DBNull column becomes an empty string
                    // through ToString.
                    COAB_CODE.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                    COAP_CODE.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_PAID_TO"].ToString();
                    ddlVchType.SelectedValue = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                    txtDbtAmt.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_TOTAL_COST"].ToString();
                    // The net amount starts as the same text as the debit amount. Nothing here
                    // subtracts WHT from it.
                    txtNetAmt.Text = txtDbtAmt.Text;
                    // Convert.ToDateTime throws InvalidCastException on DBNull. A header with no
                    // date therefore ends loading here, before the currency, balance and grid
                    // sections run.
                    dtDate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                    txtDebDesc.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_PAYEE"].ToString();
                    _txt_Cheque.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_BANKCHQUENO"].ToString();
                    ddlCurrency.SelectedValue = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_CURR_CODE"].ToString();
                    COACR_CODE.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_WHT_ACC_CODE"].ToString();
                    // The flag is compared as text. Only exactly "1" checks the box, and "0",
                    // empty or any other value unchecks it.
                    if (_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_ROUNDWHT"].ToString() == "1")
                    { chkRoundWht.Checked = true; }
                    else{ chkRoundWht.Checked = false; }
                    #region Currency Conversion setting
                    // Parses the debit amount text set just above, using the current culture.
                    // Empty text, for example from a DBNull CHQ_TOTAL_COST, throws
                    // FormatException.
                    decimal _decAmt = Convert.ToDecimal(this.txtDbtAmt.Text);
                    txtCurrency1.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR1"].ToString();
                    decimal _decCurr1Val = Convert.ToDecimal(txtCurrency1.Text);
                    // Each converted amount is the rate times the debit amount, shown with
                    // decimal's own scale. For example, an amount of 1000.00 at a rate of 0.25
                    // gives 250.0000, because the scales of the two operands add up.
                    this.txtCurrencyAmt1.Text = Convert.ToString(_decCurr1Val * _decAmt);
                    // The same pattern repeats for reporting currencies 2 to 5. Each rate text is
                    // shown as stored, and its amount is recalculated from it rather than read
                    // from the table.
                    txtCurrency2.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR2"].ToString();
                    decimal _decCurr2Val = Convert.ToDecimal(txtCurrency2.Text);
                    this.txtCurrencyAmt2.Text = Convert.ToString(_decCurr2Val * _decAmt);
                    txtCurrency3.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR3"].ToString();
                    decimal _decCurr3Val = Convert.ToDecimal(txtCurrency3.Text);
                    this.txtCurrencyAmt3.Text = Convert.ToString(_decCurr3Val * _decAmt);
                    txtCurrency4.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR4"].ToString();
                    decimal _decCurr4Val = Convert.ToDecimal(txtCurrency4.Text);
                    this.txtCurrencyAmt4.Text = Convert.ToString(_decCurr4Val * _decAmt);
                    txtCurrency5.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR5"].ToString();
                    decimal _decCurr5Val = Convert.ToDecimal(txtCurrency5.Text);
                    this.txtCurrencyAmt5.Text = Convert.ToString(_decCurr5Val * _decAmt);
                    #endregion
                    // This text flag decides, in the supplier section below, whether gv_Cheque is
                    // built. It is set only when the header has a row; otherwise the checkbox
                    // keeps its earlier state.
                    if (_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_INCLTRANS_DRAMT"].ToString() == "1")
                    { chkIswHT.Checked = true; }
                    else{chkIswHT.Checked = false; }

                    // These three calls run after COAB_CODE and COAP_CODE are filled, so they
                    // receive the loaded codes. ValidateFillSupplierWise receives the control
                    // itself, not its text.
                    GetBankBalance(COAB_CODE.Text);
                    GetPayeeBalance(COAP_CODE.Text);
                    ValidateFillSupplierWise(COAP_CODE);

                    // Locks the voucher number, voucher type and debit amount of the loaded cheque
                    // against editing on the page.
                    txtVchrno.Enabled = false;
                    ddlVchType.Enabled = false;
                    txtDbtAmt.Enabled = false;
                    // Shows the stored cheque and voucher numbers as labels rather than in
                    // editable boxes.
                    lblGenChequeno.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"].ToString();
                    lblGenVouchno.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                }
                #endregion

                #region WHT Detail Gride

                // The copy is saved as PopulatedWHTTable even when it has no rows. By contrast,
                // WHTTable is set only when rows exist.
                DataTable dtWhtInfo = _dsPopulateFields.Tables["GL_CHQWHTDETAIL"].Copy();
                ViewState["PopulatedWHTTable"] = dtWhtInfo;
                DataRow dr_wht = null;
                // The totals start at zero. When there are no WHT rows, they stay zero and the
                // footer is not touched.
                decimal _decGridWhtAmount = 0;
                decimal _decGridTrxAmount = 0;
                if (dtWhtInfo.Rows.Count > 0)
                {
                    // Every grid column is a string. Values are copied as text, and the footer
                    // loop parses them back to decimals.
                    DataTable dt_Wht = new DataTable();
                    dt_Wht.Columns.Add(new DataColumn("RowNum", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("ST_DESC", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("ST_WHT_RATE", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("ST_CODE", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("WHT_AMT", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("DISP_WHTAMT", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("WHT_TAXAMT", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("WHT_TAXTRAMT", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("CNTR_NO", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("TXT_EXRE", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("TXT_EXNUM", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("EXE_DATE", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("ExE_AUTH", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("CWD_WHT_CODE", typeof(string)));
                    dt_Wht.Columns.Add(new DataColumn("MODE", typeof(string)));
                    string _strWHTTypeDesc = string.Empty;
                    // The supplier's WHT description is taken from the first row of the first
                    // table that GetWhtRateAndType returns. An empty payee code skips the lookup
                    // and leaves the description empty.
                    if (!string.IsNullOrEmpty(COAP_CODE.Text))
                    {
                        DataSet _dsSuplier = GetWhtRateAndType(COAP_CODE.Text);
                        if (_dsSuplier.Tables[0].Rows.Count > 0)
                        {
                            _strWHTTypeDesc = _dsSuplier.Tables[0].Rows[0]["ST_DESC"].ToString();
                        }
                    }
                    else
                    { _strWHTTypeDesc = string.Empty; }

                    // RowNum is the 1-based position in the copied table. For example, three
                    // detail rows get the numbers 1, 2 and 3.
                    foreach (DataRow dr in dtWhtInfo.Select())
                    {
                        dr_wht = dt_Wht.NewRow();
                        dr_wht["RowNum"] = (dtWhtInfo.Rows.IndexOf(dr) + 1);
                        // Every row receives the same supplier-level description, whatever its own
                        // CWD_WHT_TYPE is.
                        dr_wht["ST_DESC"] = _strWHTTypeDesc;
                        dr_wht["ST_WHT_RATE"] = dr["CWD_WHT_RATE"].ToString();
                        dr_wht["ST_CODE"] = dr["CWD_WHT_TYPE"].ToString();
                        // WHT_AMT and DISP_WHTAMT both hold the stored WHT amount.
                        dr_wht["WHT_AMT"] = dr["CWD_WHT_AMT"].ToString();
                        dr_wht["DISP_WHTAMT"] = dr["CWD_WHT_AMT"].ToString();
                        dr_wht["WHT_TAXAMT"] = dr["CWD_TAXABLE_AMT"].ToString();
                        dr_wht["WHT_TAXTRAMT"] = dr["CWD_TRANS_AMT"].ToString();
                        dr_wht["CNTR_NO"] = dr["CWD_CONTRACT_NO"].ToString();
                        // The exemption reason and date are left blank, while the certificate
                        // number and authority come from the row. Every row gets MODE "1".
                        dr_wht["TXT_EXRE"] = string.Empty;
                        dr_wht["TXT_EXNUM"] = dr["CWD_EXMPCERTNO"].ToString();
                        dr_wht["EXE_DATE"] = "";
                        dr_wht["ExE_AUTH"] = dr["CWD_EXMPAUTH"].ToString();
                        dr_wht["CWD_WHT_CODE"] = dr["CWD_WHT_ACC"].ToString();
                        dr_wht["MODE"] = "1";
                        dt_Wht.Rows.Add(dr_wht);
                    }

                    // The reshaped table is stored before binding, so later postbacks can rebuild
                    // the grid from WHTTable.
                    ViewState["WHTTable"] = dt_Wht;
                    gv_WHT.DataSource = dt_Wht;
                    gv_WHT.DataBind();

                    // The footer sums the taxable amounts (WHT_TAXAMT) and the transaction amounts
                    // (WHT_TAXTRAMT). For example, taxable values of 100 and 50.5 give a footer of
                    // 150.5. A source DBNull became "" above, which makes this parse throw
                    // FormatException.
                    foreach (DataRow grdWhtRow in dt_Wht.Select())
                    {
                        _decGridWhtAmount += Convert.ToDecimal(grdWhtRow["WHT_TAXAMT"]);
                        _decGridTrxAmount += Convert.ToDecimal(grdWhtRow["WHT_TAXTRAMT"]);
                    }

                    // Reads the first footer item after DataBind and finds its labels by ID. An
                    // absent label gives null, and setting its Text throws.
                    GridFooterItem _ghWhtItem = gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    System.Web.UI.WebControls.Label _lblWhtAmt = (Label)_ghWhtItem.FindControl("lblTaxAmt_tot");
                    System.Web.UI.WebControls.Label _lblTrxAmt = (Label)_ghWhtItem.FindControl("lblTrxAmt_tot");
                    _lblWhtAmt.Text = Convert.ToString(_decGridWhtAmount);
                    _lblTrxAmt.Text = Convert.ToString(_decGridTrxAmount);

                }
                #endregion

                #region Luxury Tax GRIDE

                // Unlike the WHT table, the raw luxury tax rows are not put in ViewState. Only the
                // reshaped table is stored.
                DataTable dtStspInfo = _dsPopulateFields.Tables["GL_CHQSTSP"].Copy();
                DataRow dr_Stsp = null;
                if (dtStspInfo.Rows.Count > 0)
                {
                    DataTable dt_Stsp = new DataTable();
                    dt_Stsp.Columns.Add(new DataColumn("RowN", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CST_STSP_TYPE", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CST_STSP_RATE", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CST_STSP_AMT", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CST_SALESTAX_AMT", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CST_DESC", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("STSP_SALESTAXAMT", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("CWD_WHT_CODE", typeof(string)));
                    dt_Stsp.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // The amount total is filled after binding. The rate is one supplier-level
                    // value that every row shares.
                    decimal _decGridstspAmount;
                    _decGridstspAmount = 0;
                    decimal _decGridstspRate;
                    _decGridstspRate = 0;
                    string _strstspTypeDesc = string.Empty;
                    string _strstspType = string.Empty;
                    // The rate comes from SUP_STSP_RATE in the first supplier row.
                    // Convert.ToDecimal throws on DBNull, and with no payee code the rate stays 0.
                    // The type and description are set to empty on every path.
                    if (!string.IsNullOrEmpty(COAP_CODE.Text))
                    {
                        DataSet _dsSuplier = GetWhtRateAndType(COAP_CODE.Text);
                        if (_dsSuplier.Tables[0].Rows.Count > 0)
                        {
                            _decGridstspRate = Convert.ToDecimal(_dsSuplier.Tables[0].Rows[0]["SUP_STSP_RATE"]);
                            _strstspTypeDesc = string.Empty;
                            _strstspType = string.Empty;
                        }
                    }
                    else
                    {
                        _decGridstspRate = 0;
                        _strstspTypeDesc = string.Empty;
                        _strstspType = string.Empty;
                    }

                    foreach (DataRow dr in dtStspInfo.Select())
                    {
                        dr_Stsp = dt_Stsp.NewRow();
                        // RowN is the 1-based position of the row in the copied table, as in the
                        // WHT grid.
                        dr_Stsp["RowN"] = (dtStspInfo.Rows.IndexOf(dr) + 1);
                        dr_Stsp["CST_STSP_TYPE"] = _strstspType;
                        // Each row shows the supplier's current rate, not a rate stored with the
                        // cheque line.
                        dr_Stsp["CST_STSP_RATE"] = _decGridstspRate.ToString();
                        dr_Stsp["CST_STSP_AMT"] = dr["CST_STSP_AMT"].ToString();
                        dr_Stsp["CST_SALESTAX_AMT"] = dr["CST_SALESTAX_AMT"].ToString();
                        dr_Stsp["CST_DESC"] = string.Empty;
                        // This holds the debit amount text loaded from the header above. If the
                        // header had no rows, it holds whatever the box already contained.
                        dr_Stsp["STSP_SALESTAXAMT"] = txtDbtAmt.Text;
                        // The luxury tax account code goes into a column named CWD_WHT_CODE, the
                        // same column name used in the WHT grid table.
                        dr_Stsp["CWD_WHT_CODE"] = dr["CHQ_STSP_ACCCODE"].ToString();
                        dr_Stsp["MODE"] = "1";
                        dt_Stsp.Rows.Add(dr_Stsp);
                    }

                    ViewState["STSPTable"] = dt_Stsp;
                    gv_STSP.DataSource = dt_Stsp;
                    gv_STSP.DataBind();

                    // Only CST_STSP_AMT is totalled into the footer. The sales tax amounts are not
                    // summed.
                    foreach (DataRow grdStspRow in dt_Stsp.Select())
                    {
                        _decGridstspAmount += Convert.ToDecimal(grdStspRow["CST_STSP_AMT"]);
                    }

                    GridFooterItem _ghStspItem = gv_STSP.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    System.Web.UI.WebControls.Label _lbStspAmt = (Label)_ghStspItem.FindControl("lblAmt_tot");
                    _lbStspAmt.Text = Convert.ToString(_decGridstspAmount);
                }
                #endregion

                #region Advice GRIDE
                // The advice grid has no footer totals. Its reshaped table is kept under
                // ReferenceTable only when rows exist.
                DataTable dtAdviceInfo = _dsPopulateFields.Tables["GL_CHQADVICE"].Copy();
                DataRow dr_Advice = null;
                if (dtAdviceInfo.Rows.Count > 0)
                {
                    DataTable dt_Advice = new DataTable();
                    dt_Advice.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                    dt_Advice.Columns.Add(new DataColumn("MODE", typeof(string)));

                    foreach (DataRow dr in dtAdviceInfo.Select())
                    {
                        dr_Advice = dt_Advice.NewRow();
                        dr_Advice["RowNumber"] = (dtAdviceInfo.Rows.IndexOf(dr) + 1);
                        dr_Advice["CAD_INVOICE_NO"] = dr["CAD_INVOICE_NO"].ToString();
                        // The invoice date is copied through ToString, so its text format depends
                        // on the column's type and the current culture.
                        dr_Advice["CAD_INVOICE_DT"] = dr["CAD_INVOICE_DT"].ToString();
                        dr_Advice["CAD_POREF"] = dr["CAD_POREF"].ToString();
                        dr_Advice["CAD_GRNREF"] = dr["CAD_GRNREF"].ToString();
                        dr_Advice["CAD_CONTRACTREF"] = dr["CAD_CONTRACTREF"].ToString();
                        dr_Advice["MODE"] = "1";
                        dt_Advice.Rows.Add(dr_Advice);
                    }

                    ViewState["ReferenceTable"] = dt_Advice;
                    gv_Ref.DataSource = dt_Advice;
                    gv_Ref.DataBind();
                }
                #endregion

                #region Supplier A/C Entries

                // Fills the payee-side entry panel from row 0 of GL_CCSUP. Every step in this
                // block is skipped when that table is empty.
                if (_dsPopulateFields.Tables["GL_CCSUP"].Rows.Count > 0)
                {
                    // Replaces the CHQ_PAYEE text that the header section put in txtDebDesc with
                    // the account title.
                    txtDebDesc.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CA_TITLE"].ToString();
                    // Three preference lookups run in turn on the first table of _dsPreference,
                    // each using its first matching row, and all of them write txtPayee. The last
                    // one that applies decides the result. For example, with 4500 = "1", 1000
                    // missing and 1100 = "1", the payee becomes the title, then empty, then
                    // PS_PARTY_DESC. A value other than "0" or "1" leaves the previous text in
                    // place.
                    DataRow[] arrayPref = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004500'");
                    if (arrayPref.Count() > 0)
                    {
                        string _strPref = arrayPref[0]["PD_USERVALUE"].ToString();
                        if (_strPref == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        if (_strPref == "1")
                        {
                            txtPayee.Text = txtDebDesc.Text;
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    // A missing 0000001000 preference clears any payee text set by the 0000004500
                    // check above.
                    DataRow[] arrayPref1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001000'");
                    if (arrayPref1.Count() > 0)
                    {
                        string _strPref1 = arrayPref1[0]["PD_USERVALUE"].ToString();
                        if (_strPref1 == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        if (_strPref1 == "1")
                        {
                            // This runs before txtDesCCPayee is filled further down, so it reads
                            // the cost-centre text of this cheque from the table.
                            txtPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CC_DESC"].ToString();
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    // This is the last of the three checks. When present with "0" or "1", it
                    // always overrides the two before it, and when missing it clears the payee.
                    DataRow[] arrayPref2 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001100'");
                    if (arrayPref2.Count() > 0)
                    {
                        string _strPref2 = arrayPref2[0]["PD_USERVALUE"].ToString();
                        if (_strPref2 == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        if (_strPref2 == "1")
                        {
                            // Like the one above, this reads the sub-ledger description from the
                            // table, as txtSubPDesc is loaded a few lines below.
                            txtPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["PS_PARTY_DESC"].ToString();
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    // Fills the sub-ledger, the cost centre and five analysis codes, each with its
                    // description, from row 0.
                    SLP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtSubPDesc.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCCPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CC_DESC"].ToString();
                    ANAP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN1_DESC"].ToString();
                    ANAP2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN2_DESC"].ToString();
                    ANAP3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN3_DESC"].ToString();
                    ANAP4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN4_DESC"].ToString();
                    ANAP5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN5_DESC"].ToString();
                    
                    // The payee narration is taken from the line's VD_DESC, while the grid below
                    // uses the voucher-level VM_DESC.
                    txtPayeeNarr.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_DESC"].ToString();
                    // The payee lines grid is built only when chkIswHT was checked from
                    // CHQ_INCLTRANS_DRAMT in the header section.
                    if (chkIswHT.Checked)
                    {
                        // This is a copy of the same GL_CCSUP table. The outer check already
                        // guarantees at least one row, so the Count test here always passes.
                        DataTable dtExChequesInfo = _dsPopulateFields.Tables["GL_CCSUP"].Copy();
                        if (dtExChequesInfo.Rows.Count > 0)
                        {
                            DataTable dt_Exchq = new DataTable();
                            DataRow dr_Exchq = null;
                            dt_Exchq.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("DESC", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                            dt_Exchq.Columns.Add(new DataColumn("MODE", typeof(string)));
                            foreach (DataRow dr in dtExChequesInfo.Select())
                            {
                                dr_Exchq = dt_Exchq.NewRow();
                                // Numbers the grid rows from 1 by their position in the copy. For
                                // example, two payee lines get 1 and 2.
                                dr_Exchq["lblRowNumber"] = (dtExChequesInfo.Rows.IndexOf(dr) + 1);
                                // The account code is the line's own account, which the payee
                                // lines share with the cheque's CHQ_PAID_TO.
                                dr_Exchq["CA_ACC_CODE"] = dr["VD_ACC_CODE"].ToString();
                                dr_Exchq["CA_TITLE"] = dr["CA_TITLE"].ToString();
                                dr_Exchq["NARRATION"] = dr["VM_DESC"].ToString();
                                dr_Exchq["DEBIT"] = dr["VD_DR_AMT"].ToString();
                                dr_Exchq["CREDIT"] = dr["VD_CR_AMT"].ToString();
                                dr_Exchq["SUB_LEDGER"] = dr["VD_PARTY_CODE"].ToString();
                                dr_Exchq["DESC"] = dr["PS_PARTY_DESC"].ToString();
                                dr_Exchq["CC_COSTCNTR_CODE"] = dr["VD_COSTCNTR_CODE"].ToString();
                                dr_Exchq["CC_DESC"] = dr["CC_DESC"].ToString();
                                // Only analysis 1 and its description go into the grid. Analysis 2
                                // to 5 appear only in the row 0 text boxes above.
                                dr_Exchq["BGT_ANALYSIS"] = dr["VD_ANALYSIS1"].ToString();
                                dr_Exchq["BGT_DESC"] = dr["AN1_DESC"].ToString();
                                dr_Exchq["MODE"] = "1";
                                dt_Exchq.Rows.Add(dr_Exchq);
                            }

                            // The table is stored under CurrentTable before binding, so later
                            // postbacks can read the lines.
                            ViewState["CurrentTable"] = dt_Exchq;
                            gv_Cheque.DataSource = dt_Exchq;
                            gv_Cheque.DataBind();

                            // Setting Grid Footer
                            decimal _decGridCreditTotal = 0;
                            decimal _decGridDebitTotal = 0;
                            // Sums the debit and credit columns for the footer. For example, lines
                            // of 500/0 and 0/500 show 500 in both totals. An empty amount throws
                            // FormatException.
                            foreach (DataRow grdExchqRow in dt_Exchq.Select())
                            {
                                _decGridCreditTotal += Convert.ToDecimal(grdExchqRow["CREDIT"]);
                                _decGridDebitTotal += Convert.ToDecimal(grdExchqRow["DEBIT"]);
                            }
                            GridFooterItem _ghItem = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                            System.Web.UI.WebControls.Label _lblCredit = (Label)_ghItem.FindControl("lblCredit_tot");
                            System.Web.UI.WebControls.Label _lblDebit = (Label)_ghItem.FindControl("lblDebit_tot");
                           
                            _lblCredit.Text = Convert.ToString(_decGridCreditTotal);
                            _lblDebit.Text = Convert.ToString(_decGridDebitTotal);


                        }
                    }
                }
                #endregion

                #region Bank A/C Entries

                // Fills the bank-side entry panel from row 0 of GL_CCSUB. The panel is left
                // untouched when that table is empty.
                if (_dsPopulateFields.Tables["GL_CCSUB"].Rows.Count > 0)
                {
                    _txtBnk_title.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CA_TITLE"].ToString();
                    SLB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtSubDesc.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCB_Code.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCC.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CC_DESC"].ToString();
                    ANAB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN1_DESC"].ToString();
                    ANAB2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN2_DESC"].ToString();
                    ANAB3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN3_DESC"].ToString();
                    ANAB4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN4_DESC"].ToString();
                    ANAB5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN5_DESC"].ToString();

                    // The bank line narration comes from VD_DESC, and the voucher narration on the
                    // next line comes from VM_DESC in the same row.
                    txtBnkNarr.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_DESC"].ToString();

                    txtVchrNarr.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VM_DESC"].ToString();
                    // The voucher number comes from the supplier table, not the bank table. It
                    // is set only when GL_CCSUP has rows.
                    if (_dsPopulateFields.Tables["GL_CCSUP"].Rows.Count > 0)
                    {
                        txtVchrno.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VM_NO"].ToString();
                    }
                }
                #endregion

                #region WHT A/C Entries

                // When GL_CCWHT has rows, its account code replaces the CHQ_WHT_ACC_CODE value the
                // header section put in COACR_CODE.
                if (_dsPopulateFields.Tables["GL_CCWHT"].Rows.Count > 0)
                {
                    COACR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ACC_CODE"].ToString();
                    txtcrDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["CA_TITLE"].ToString();
                    txtcrNarr.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_DESC"].ToString();
                    SLCR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtcrSubDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCCR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtcrCCDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["CC_DESC"].ToString();
                    ANACR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txtcrAnaDesc1.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN1_DESC"].ToString();
                    ANACR2_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txtcrAnaDesc2.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN2_DESC"].ToString();
                    ANACR3_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txtcrAnaDesc3.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN3_DESC"].ToString();
                    ANACR4_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txtcrAnaDesc4.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN4_DESC"].ToString();
                    ANACR5_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txtcrAnaDesc5.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN5_DESC"].ToString();
                }
                #endregion

                #region Luxury Tax A/C Entries

                // Fills the luxury tax entry panel from row 0 of GL_CCSTSP, in the same field
                // order as the other account panels.
                if (_dsPopulateFields.Tables["GL_CCSTSP"].Rows.Count > 0)
                {
                    COAST_CODE.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ACC_CODE"].ToString();
                    txt_acctitlest.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["CA_TITLE"].ToString();
                    txtNarrst.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_DESC"].ToString();
                    SLst_CODE.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txt_SLtitlest.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCst_CODE.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txt_cctitlest.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["CC_DESC"].ToString();
                    ANAst_CODE.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt_Anatitlest.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["AN1_DESC"].ToString();
                    ANAst_CODE2.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt_Anatitlest2.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["AN2_DESC"].ToString();
                    ANAst_CODE3.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt_Anatitlest3.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["AN3_DESC"].ToString();
                    ANAst_CODE4.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt_Anatitlest4.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["AN4_DESC"].ToString();
                    ANAst_CODE5.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt_Anatitlest5.Text = _dsPopulateFields.Tables["GL_CCSTSP"].Rows[0]["AN5_DESC"].ToString();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the exception, shows its message as an error, and switches the page from
                // the success image to the error image. The exception is not rethrown, so the
                // caller continues normally.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #endregion
    }

}
