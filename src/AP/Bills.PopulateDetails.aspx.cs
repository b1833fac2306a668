/*
 * Copies a saved bill, held in a DataSet with tables named GL_VOUCHERMASTER and GL_VOUCHER, into
 * the Bills page's controls and two grids. GL_VOUCHERMASTER holds one row per bill line: header
 * fields come from its first row, and every row becomes a line of gv_Cheque, whose table is also
 * kept in view state under CurrentTable. GL_VOUCHER rows become the rows of gv_Vch and fill the
 * voucher number, type, narration and date boxes. Supplier, cost centre and sub-ledger codes are
 * turned into titles through separate lookups. Any exception ends the fill where it occurs and is
 * logged and shown in lblError, and SelectItem picks list entries without clashing with an
 * existing selection.
 */
using Telerik.Web.UI;

using System;
using System.Web.UI.WebControls;
using System.Data;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {    
        /// <summary>
        /// Fills the page in a fixed order: header controls from the first GL_VOUCHERMASTER row,
        /// then the line grid from every master row, then the voucher grid and its header boxes
        /// from GL_VOUCHER, then exchange rates and analysis codes. All steps share one try block,
        /// so the first exception ends the fill. Controls set before that point keep their new
        /// values, and the rest keep whatever they showed before. Both tables are read by name, so
        /// the DataSet must hold tables with exactly these names.
        /// </summary>
        private void PopulateDetails(DataSet _dsPopulateFields)
        {
            try
            {
                // Header fields are read only when at least one master row exists. Each header
                // value comes from row 0, even though the same table also feeds one grid line per
                // row further down.
                if (_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows.Count > 0)
                {
                    // A separate copy of the master table is stored in view state under PopCheque.
                    // It survives postbacks, and later changes to the DataSet passed in do not
                    // alter it.
                    ViewState["PopCheque"] = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Copy();

                    // The bill number goes into txtbm_no here, and the same BM_NO value is shown
                    // again in lblGenChequeno near the end.
                    txtbm_no.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_NO"].ToString();

                    // This selects the list item whose value matches the stored voucher type. If
                    // no item matches, the current selection stays.
                    SelectItem(ddlVchType, ddlVchType.Items.FindByValue(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_TYPE"].ToString()));

                    // A database null prints as an empty string, so the first test skips nulls
                    // before Convert.ToDateTime could fail on them. The second test skips a value
                    // whose text equals the sentinel date. Because it compares text, it matches
                    // only when the current culture prints that date in exactly this form. When
                    // either test skips, the picker keeps its earlier date.
                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_DT"].ToString()) && _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_DT"].ToString() != "1/1/1753 12:00:00 AM")
                    {
                        dtDate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_DT"]);
                    }

                    // An empty currency code leaves the list's current selection as it is, instead
                    // of assigning an empty value.
                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_CURR_CODE"].ToString()))
                    {
                        ddlCurrency.SelectedValue = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_CURR_CODE"].ToString();
                    }

                    // The supplier code is shown first and then turned into a title, but only for
                    // a real code. An empty code or "*" leaves txtSupp_Title as it was.
                    SupplierCheckList.Text =_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPP_CODE"].ToString();

                    if (!string.IsNullOrEmpty(SupplierCheckList.Text)&& SupplierCheckList.Text !="*")
                    {
                        // The lookup result is read at row 0 without a count check. A code with no
                        // match therefore throws, the catch below reports it, and every later
                        // control stays unfilled.
                        DataSet dsSupp = (DataSet)bil.GetDataBySupplier(SupplierCheckList.Text).GetMaster();
                        txtSupp_Title.Text = dsSupp.Tables[0].Rows[0]["CST_TITLE"].ToString();
                    }

                    // Follows the supplier pattern: the code is shown, then CC_DESC is fetched
                    // through _cst_cntr_bl unless the code is empty or "*".
                    CostOfCenterCheckList.Text= _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_COSTCNTR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(CostOfCenterCheckList.Text) && CostOfCenterCheckList.Text !="*")
                    {
                        DataSet dsCostOfCenter = (DataSet)_cst_cntr_bl.GetDataByCode(CostOfCenterCheckList.Text).GetMaster();
                        txtCC1.Text = dsCostOfCenter.Tables[0].Rows[0]["CC_DESC"].ToString();
                    }

                    // The sub-ledger code comes from BM_PARTY, and its title comes from
                    // PS_PARTY_DESC returned by bil.GetDataByCodeSL. Empty and "*" codes are
                    // skipped in the same way.
                    SubLedgerCheckList.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_PARTY"].ToString();

                    if (!string.IsNullOrEmpty(SubLedgerCheckList.Text) && SubLedgerCheckList.Text !="*")
                    {
                        DataSet ds_SubLedger = (DataSet)bil.GetDataByCodeSL(SubLedgerCheckList.Text).GetMaster();
                        txtSub_Title.Text = ds_SubLedger.Tables[0].Rows[0]["PS_PARTY_DESC"].ToString();
                    }

                    txtSuppInv.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPP_INV"].ToString();

                    // The supplier invoice date, sales tax invoice date and delivery date each get
                    // the same null and sentinel checks as the bill date. Each picker stays
                    // unchanged when its date is skipped.
                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPINVC_DT"].ToString()) && _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPINVC_DT"].ToString() != "1/1/1753 12:00:00 AM")
                    {
                        rdSuppDate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPINVC_DT"]);
                    }
  
                    // Numeric header values such as credit days are shown in their default text
                    // form, with no rounding or formatting applied.
                    txtCredit_days.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_CREDIT_DAYS"].ToString();

                    txtSTNo.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_STAX_INVC_NO"].ToString();

                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_STAX_INVC_DT"].ToString()) && _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_STAX_INVC_DT"].ToString() != "1/1/1753 12:00:00 AM")
                    {
                        rdSTaxDt.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_STAX_INVC_DT"]);
                    }

                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPDELVR_DT"].ToString()) && _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPDELVR_DT"].ToString() != "1/1/1753 12:00:00 AM")
                    {
                        rdDeliveryDt.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPDELVR_DT"]);
                    }
                    // The four tax amounts are copied as text, and nothing here recalculates them
                    // from the lines.
                    txtExclST.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCLSIV_TXAMT_PYBL"].ToString();
                    txtKnOffAmt.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCLSIV_TXAMT_SETOFF"].ToString();
                    txtSTAmt.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SALES_TAX_PYBLE"].ToString();
                    txtKnockOffAmt.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SALES_TAX_SETOFF"].ToString();

                    // The aging tag picks the ddlAging entry by its display text. For example, "0"
                    // selects Document Date, "1" selects Invoice Date, and any other non-empty
                    // value such as "2" selects Delivery Date. An empty tag leaves the list alone.
                    // An entry text missing from the list also leaves it alone, because SelectItem
                    // ignores a null item.
                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_AGING_TAG"].ToString()))
                    {
                        if(_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_AGING_TAG"].ToString()=="0")
                        {
                            SelectItem(ddlAging, ddlAging.Items.FindByText("Document Date"));
                        }
                        else if (_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_AGING_TAG"].ToString()=="1")
                        {
                            SelectItem(ddlAging, ddlAging.Items.FindByText("Invoice Date"));
                        }
                        else
                        {
                            SelectItem(ddlAging, ddlAging.Items.FindByText("Delivery Date"));
                        }
                    }

                    // The aging date goes into a text box as raw text, not into a date picker, so
                    // it gets no null or sentinel check.
                    txtAging.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_AGING_DT"].ToString();

                    txtVchrNarr.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_NARR"].ToString();
                    // The calculation mode is assigned straight to SelectedValue, without the
                    // empty check used for the currency.
                    rdbSorSel.SelectedValue = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_REVCALCMODE"].ToString();
                    txtFreightChg.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_FRGT_CHRG"].ToString();
                    txtServiceChg.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SRVCCHRG"].ToString();
                    txtLoadingChg.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_LOADCHRG"].ToString();
                    txtPackingChg.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_PACKCHRG"].ToString();
                    // txtNetTot shows the first row's BD_NET_AMT as stored. No total across the
                    // lines is calculated here.
                    txtNetTot.Text= _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_NET_AMT"].ToString();

                }

                // chkautorev is checked on every call, whether or not any master row was found.
                chkautorev.Checked= true;

                DataTable dtMILVchDetails = null;
                DataRow gvMILRow = null;

                // The line grid is also built from the master table, since each GL_VOUCHERMASTER
                // row carries the BD_ line columns and one master row equals one bill line.
                // Working on a copy leaves the DataSet's own table unchanged.
                dtMILVchDetails = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Copy();

                if (dtMILVchDetails != null)
                {
                    if (dtMILVchDetails.Rows.Count > 0)
                    {
                        // Every column is typed as string, so amounts, rates and dates in the line
                        // table are held as text and must be parsed by whatever reads them back.
                        // The column names must match the names the loop below fills, or the
                        // assignment throws.
                        DataTable dtMIL = new DataTable();
                        dtMIL.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRD_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("PROD_DESC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_DEBIT_ACC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_DEBIT_TITLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SUPP_INV", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SUPPINV_DT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_QTY_ORD", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_QTY_RECVD", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_WHT_TYPE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_WHTRATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_TAXEXMPTREASON", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_DISC_TYPE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_DISC_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_DISC_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SALESTAX_TYPE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SALESTAX_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STSP_TYPE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STSP_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STSP_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STSP_ACC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STSP_TITLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_CED_RULE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_CED_UNITRATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_EXCSDUTY_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_EXCSDUTY_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_CUSTOMDUTY_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PACKCHRG", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SRVCCHRG", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_FRGTCHRG", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_LOADCHRG", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_FUR_AC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_FURTAX_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_FURTAX_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_NET_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_TAXABLE_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_COSTCNTR_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_COSTCNTR_TITLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRODANALYSIS1", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("PRODANALYSIS1_DESC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PARTY_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PARTY_TITLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SALES_TAX_SETOFF", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_PYBL", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_SETOFF", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SALES_TAX_PYBLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("REG_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_ADV_RATE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_ADV_ACC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_ADV_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_NARR", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRT_TYPE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_STAXAPPLY", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRT_STSP_PERC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRT_STAX_AMT", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRT_STSP_ACC", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PRT_STSP_TITLE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_CO_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_SITE_CODE", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_YEAR", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_PERIOD", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_NO", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("BD_TRANSNO", typeof(string)));
                        dtMIL.Columns.Add(new DataColumn("MODE", typeof(string)));

                        // Select() with no filter returns the table's current rows, and each is
                        // copied field by field into a new line row.
                        foreach (DataRow dr in dtMILVchDetails.Select())
                        {
                            gvMILRow = dtMIL.NewRow();
                            // The row number is the row's 1-based position in the copied table.
                            // With three master rows, the lines are numbered 1, 2 and 3.
                            gvMILRow["lblRowNumber"] = dtMILVchDetails.Rows.IndexOf(dr) + 1;
                            gvMILRow["BD_PRD_CODE"] = dr["BD_PRD_CODE"].ToString();
                            gvMILRow["PROD_DESC"] = dr["PROD_DESC"].ToString();
                            gvMILRow["BD_DEBIT_ACC"] = dr["BD_DEBIT_ACC"].ToString();
                            gvMILRow["BD_DEBIT_TITLE"] = dr["BD_DEBIT_TITLE"].ToString();
                            gvMILRow["BD_SUPP_INV"] = dr["BD_SUPP_INV"].ToString();
                            gvMILRow["BD_SUPPINV_DT"] = dr["BD_SUPPINV_DT"].ToString();
                            gvMILRow["BD_QTY_ORD"] = dr["BD_QTY_ORD"].ToString();
                            gvMILRow["BD_QTY_RECVD"] = dr["BD_QTY_RECVD"].ToString();
                            gvMILRow["BD_RATE"] = dr["BD_RATE"].ToString();
                            gvMILRow["BD_GROSS_AMT"] = dr["BD_GROSS_AMT"].ToString();
                            gvMILRow["BD_WHT_TYPE"] = dr["BD_WHT_TYPE"].ToString();
                            gvMILRow["BD_WHTRATE"] = dr["BD_WHTRATE"].ToString();
                            gvMILRow["BD_TAXEXMPTREASON"] = dr["BD_TAXEXMPTREASON"].ToString();
                            gvMILRow["BD_DISC_TYPE"] = dr["BD_DISC_TYPE"].ToString();
                            gvMILRow["BD_DISC_RATE"] = dr["BD_DISC_RATE"].ToString();
                            gvMILRow["BD_DISC_AMT"] = dr["BD_DISC_AMT"].ToString();
                            gvMILRow["BD_SALESTAX_TYPE"] = dr["BD_SALESTAX_TYPE"].ToString();
                            gvMILRow["BD_SALESTAX_RATE"] = dr["BD_SALESTAX_RATE"].ToString();
                            gvMILRow["BD_SALESTAX_AMT"] = dr["BD_SALESTAX_AMT"].ToString();
                            gvMILRow["BD_STSP_TYPE"] = dr["BD_STSP_TYPE"].ToString();
                            gvMILRow["BD_STSP_RATE"] = dr["BD_STSP_RATE"].ToString();
                            gvMILRow["BD_STSP_AMT"] = dr["BD_STSP_AMT"].ToString();
                            gvMILRow["BD_STSP_ACC"] = dr["BD_STSP_ACC"].ToString();
                            gvMILRow["BD_STSP_TITLE"] = dr["BD_STSP_TITLE"].ToString();
                            gvMILRow["BD_CED_RULE"] = dr["BD_CED_RULE"].ToString();
                            gvMILRow["BD_CED_UNITRATE"] = dr["BD_CED_UNITRATE"].ToString();
                            gvMILRow["BD_EXCSDUTY_RATE"] = dr["BD_EXCSDUTY_RATE"].ToString();
                            gvMILRow["BD_EXCSDUTY_AMT"] = dr["BD_EXCSDUTY_AMT"].ToString();
                            gvMILRow["BD_CUSTOMDUTY_RATE"] = dr["BD_CUSTOMDUTY_RATE"].ToString();
                            gvMILRow["BD_PACKCHRG"] = dr["BD_PACKCHRG"].ToString();
                            gvMILRow["BD_SRVCCHRG"] = dr["BD_SRVCCHRG"].ToString();
                            gvMILRow["BD_FRGTCHRG"] = dr["BD_FRGTCHRG"].ToString();
                            gvMILRow["BD_LOADCHRG"] = dr["BD_LOADCHRG"].ToString();
                            gvMILRow["BD_FUR_AC"] = dr["BD_FUR_AC"].ToString();
                            gvMILRow["BD_FURTAX_RATE"] = dr["BD_FURTAX_RATE"].ToString();
                            gvMILRow["BD_FURTAX_AMT"] = dr["BD_FURTAX_AMT"].ToString();
                            gvMILRow["BD_NET_AMT"] = dr["BD_NET_AMT"].ToString();
                            gvMILRow["BD_TAXABLE_AMT"] = dr["BD_TAXABLE_AMT"].ToString();
                            gvMILRow["BD_COSTCNTR_CODE"] = dr["BD_COSTCNTR_CODE"].ToString();
                            gvMILRow["BD_COSTCNTR_TITLE"] = dr["BD_COSTCNTR_TITLE"].ToString();
                            // The line's analysis code and description come from the bill-level
                            // columns BM_SUPPANALYSIS1 and AN1_DESC, not from a BD_ column.
                            gvMILRow["BD_PRODANALYSIS1"] = dr["BM_SUPPANALYSIS1"].ToString();
                            gvMILRow["PRODANALYSIS1_DESC"] = dr["AN1_DESC"].ToString();
                            gvMILRow["BD_PARTY_CODE"] = dr["BD_PARTY_CODE"].ToString();
                            gvMILRow["BD_PARTY_TITLE"] = dr["BD_PARTY_TITLE"].ToString();
                            gvMILRow["BD_SALES_TAX_SETOFF"] = dr["BD_SALES_TAX_SETOFF"].ToString();
                            gvMILRow["BD_EXCLSIV_TXAMT_PYBL"] = dr["BD_EXCLSIV_TXAMT_PYBL"].ToString();
                            gvMILRow["BD_EXCLSIV_TXAMT_SETOFF"] = dr["BD_EXCLSIV_TXAMT_SETOFF"].ToString();
                            gvMILRow["BD_SALES_TAX_PYBLE"] = dr["BD_SALES_TAX_PYBLE"].ToString();
                            gvMILRow["REG_CODE"] = dr["REG_CODE"].ToString();
                            gvMILRow["BD_ADV_RATE"] = dr["BD_ADV_RATE"].ToString();
                            gvMILRow["BD_ADV_ACC"] = dr["BD_ADV_ACC"].ToString();
                            gvMILRow["BD_ADV_AMT"] = dr["BD_ADV_AMT"].ToString();
                            gvMILRow["BD_NARR"] = dr["BD_NARR"].ToString();
                            gvMILRow["BD_PRT_TYPE"] = dr["BD_PRT_TYPE"].ToString();
                            gvMILRow["BD_STAXAPPLY"] = dr["BD_STAXAPPLY"].ToString();
                            gvMILRow["BD_PRT_STSP_PERC"] = dr["BD_PRT_STSP_PERC"].ToString();
                            gvMILRow["BD_PRT_STAX_AMT"] = dr["BD_PRT_STAX_AMT"].ToString();
                            gvMILRow["BD_PRT_STSP_ACC"] = dr["BD_PRT_STSP_ACC"].ToString();
                            gvMILRow["BD_PRT_STSP_TITLE"] = dr["BD_PRT_STSP_TITLE"].ToString();
                            gvMILRow["BD_CO_CODE"] = dr["BD_CO_CODE"].ToString();
                            gvMILRow["BD_SITE_CODE"] = dr["BD_SITE_CODE"].ToString();
                            gvMILRow["BD_YEAR"] = dr["BD_YEAR"].ToString();
                            gvMILRow["BD_PERIOD"] = dr["BD_PERIOD"].ToString();
                            gvMILRow["BD_NO"] = dr["BD_NO"].ToString();
                            gvMILRow["BD_TRANSNO"] = dr["BD_TRANSNO"].ToString();
                            // Every line loaded here is marked with MODE "1".
                            gvMILRow["MODE"] = "1";

                            dtMIL.Rows.Add(gvMILRow);
                        }

                        // The grid is bound only when there is at least one line. Otherwise it
                        // keeps its previous data source. The lines become the page's line table
                        // first, which the grid's rows are read against by position.
                        ViewState["CurrentTable"] = dtMIL;
                        gv_Cheque.DataSource = dtMIL;
                        gv_Cheque.DataBind();
                    }
                }


                DataTable dtVchDetails = null;
                DataRow gvVchRow = null;
                // Posted voucher lines are read from a copy of GL_VOUCHER, so the DataSet's table
                // is not touched.
                dtVchDetails = _dsPopulateFields.Tables["GL_VOUCHER"].Copy();

                if (dtVchDetails != null)
                {
                    // The voucher grid's table is built fresh on each call with string columns
                    // only, starting with RowNumber.
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CO_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CURR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CURR_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS1", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC1", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS2", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC2", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS3", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC3", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS4", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC4", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS5", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC5", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_REF", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_QUANTITY", typeof(string)));

                    // The voucher header boxes are filled from the first voucher row only when one
                    // exists. With no rows, they keep their previous text.
                    if (_dsPopulateFields.Tables["GL_VOUCHER"].Rows.Count > 0)
                    {
                        txtVchrType.Text = _dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_VCHR_TYPE"].ToString();
                        txtVchrno.Text = _dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_VCHR_NO"].ToString();
                        txtVchNarr.Text= _dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_DESC"].ToString();

                        // The voucher date gets the same null and sentinel checks as the bill
                        // dates.
                        if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_DT"].ToString()) && _dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_DT"].ToString() != "1/1/1753 12:00:00 AM")
                        {
                            rdvchrdt.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_VOUCHER"].Rows[0]["VD_DT"]);
                        }
                    }

                    // Each voucher row becomes one grid row. Several grid columns are filled from
                    // differently named source columns: type and number from BM_VCHR_TYPE and
                    // BM_VCHR_NO, and titles from CA_TITLE, CC_DESC, AN1_DESC to AN5_DESC and
                    // PS_PARTY_DESC.
                    foreach (DataRow dr in dtVchDetails.Select())
                    {
                        gvVchRow = dt.NewRow();
                        // This uses the same 1-based position numbering as the line grid, so two
                        // voucher rows get 1 and 2.
                        gvVchRow["RowNumber"] = dtVchDetails.Rows.IndexOf(dr) + 1;
                        gvVchRow["VD_CO_CODE"] = dr["VD_CO_CODE"].ToString();
                        gvVchRow["VD_VCHR_TYPE"] = dr["BM_VCHR_TYPE"].ToString();
                        gvVchRow["VD_YEAR"] = dr["VD_YEAR"].ToString();
                        gvVchRow["VD_VCHR_PER"] = dr["VD_VCHR_PER"].ToString();
                        gvVchRow["VD_VCHR_NO"] = dr["BM_VCHR_NO"].ToString();
                        gvVchRow["VD_DT"] = dr["VD_DT"].ToString();
                        gvVchRow["VD_ACC_CODE"] = dr["VD_ACC_CODE"].ToString();
                        gvVchRow["VD_ACC_TITLE"] = dr["CA_TITLE"].ToString();
                        gvVchRow["VD_COSTCNTR_CODE"] = dr["VD_COSTCNTR_CODE"].ToString();
                        gvVchRow["VD_COSTCNTR_TITLE"] = dr["CC_DESC"].ToString();
                        gvVchRow["VD_ANALYSIS1"] = dr["VD_ANALYSIS1"].ToString();
                        gvVchRow["VD_DESC1"] = dr["AN1_DESC"].ToString();
                        gvVchRow["VD_ANALYSIS2"] = dr["VD_ANALYSIS2"].ToString();
                        gvVchRow["VD_DESC2"] = dr["AN2_DESC"].ToString();
                        gvVchRow["VD_ANALYSIS3"] = dr["VD_ANALYSIS3"].ToString();
                        gvVchRow["VD_DESC3"] = dr["AN3_DESC"].ToString();
                        gvVchRow["VD_ANALYSIS4"] = dr["VD_ANALYSIS4"].ToString();
                        gvVchRow["VD_DESC4"] = dr["AN4_DESC"].ToString();
                        gvVchRow["VD_ANALYSIS5"] = dr["VD_ANALYSIS5"].ToString();
                        gvVchRow["VD_DESC5"] = dr["AN5_DESC"].ToString();
                        gvVchRow["VD_DR_AMT"] = dr["VD_DR_AMT"].ToString();
                        gvVchRow["VD_CR_AMT"] = dr["VD_CR_AMT"].ToString();
                        gvVchRow["VD_REF"] = dr["VD_REF"].ToString();
                        gvVchRow["VD_PARTY_CODE"] = dr["VD_PARTY_CODE"].ToString();
                        gvVchRow["VD_PARTY_DESC"] = dr["PS_PARTY_DESC"].ToString();
                        gvVchRow["VD_QUANTITY"] = dr["VD_QUANTITY"].ToString();

                        dt.Rows.Add(gvVchRow);
                    }

                    // Unlike the line grid, gv_Vch is bound even when GL_VOUCHER has no rows, so
                    // in that case it shows an empty table. Its table is not kept in view state.
                    gv_Vch.DataSource = dt;
                    gv_Vch.DataBind();

                }

                // The five BM_EXCHRT_REPCURR values and the generated number labels are filled
                // only when a master row exists. lblGenVouchno shows BM_VCHR_NO.
                if (_dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows.Count > 0)
                {
                    txtCurrency1.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCHRT_REPCURR1"].ToString();
                    txtCurrency2.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCHRT_REPCURR2"].ToString();
                    txtCurrency3.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCHRT_REPCURR3"].ToString();
                    txtCurrency4.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCHRT_REPCURR4"].ToString();
                    txtCurrency5.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_EXCHRT_REPCURR5"].ToString();
                    lblGenChequeno.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_NO"].ToString();
                    lblGenVouchno.Text= _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_NO"].ToString();
                }
                // Analysis codes and their descriptions come from the first master row. With no
                // master row, reading row 0 throws, and the catch below reports it.
                ANAS_CODE.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPANALYSIS1"].ToString();
                txt1AD.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["AN1_DESC"].ToString();

                ANAS2_CODE.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPANALYSIS2"].ToString();
                txt2AD.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["AN2_DESC"].ToString();

                ANAS3_CODE.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPANALYSIS3"].ToString();
                txt3AD.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["AN3_DESC"].ToString();

                ANAS3_CODE.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPANALYSIS4"].ToString();
                txt4AD.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["AN4_DESC"].ToString();

                ANAS5_CODE.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_SUPPANALYSIS5"].ToString();
                txt5AD.Text = _dsPopulateFields.Tables["GL_VOUCHERMASTER"].Rows[0]["AN5_DESC"].ToString();
               
            }
            catch (Exception ex)
            {
                // The exception is logged through iSherp_Core.ErrorLogger, and its message is
                // shown in lblError in red. The method then returns normally, so the caller learns
                // of the failure only through that label.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Selects the given item only when it was found. ClearSelection runs first to remove any
        /// earlier selection, because without it a single-selection list such as a DropDownList
        /// could have two selected items, which ASP.NET rejects when rendering. A null item, which
        /// FindByValue and FindByText return on no match, leaves the list unchanged.
        /// </summary>
        private static void SelectItem(ListControl list, ListItem item)
        {
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }
    }

}
