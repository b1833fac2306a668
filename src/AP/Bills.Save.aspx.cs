/*
 * Builds one bill from the page's controls and grid into a master record and one detail record per
 * row of the DataTable kept in ViewState["CurrentTable"], then hands each record to the data layer
 * through bil. Control runs in a fixed order: the master is written first and its result kept in
 * i, then each detail row is written and the results are folded into j. Only when both end at 1 is
 * the TransactionScope completed and the success messages shown. The method depends on page state
 * set elsewhere: ViewState["isNew"], the fields company, site, year, period and TransNo, the grid
 * footer totals and the date pickers. TransNo is advanced once per detail row and is not reset
 * here.
 */
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region other event
        /// <summary>
        /// Saves the bill on screen. ViewState["isNew"] picks the path. A new bill gets a number
        /// from CreateBillNumber, then its master row and each detail row are inserted. An existing
        /// bill is written under the number in lblGenChequeno: its master row is updated and each
        /// detail row goes through InsertBillDetail. The writes are made in one transaction, kept
        /// only when the master and every detail are written; any exception from either path is
        /// caught at the end and shown in lblError, and the writes made before it are taken back.
        /// </summary>
        public void Save()
        {
        // Declared outside the try so the finally block can reach it. It is set back to null once
        // the scope has been completed and disposed, so finally only disposes a scope that was
        // never completed.
        System.Transactions.TransactionScope scope = null;
        try
        {
            // With the default constructor the scope joins an ambient transaction if one exists,
            // otherwise it starts a new one. Connections the data layer opens inside it can enlist
            // in it.
            scope = new System.Transactions.TransactionScope();
            // This unboxes the flag. If the key is absent the null unbox throws
            // NullReferenceException, which the catch block reports before any record is written.
            bool isNew = (bool)ViewState["isNew"];
            int i = 0,
                j = 0,
                k = 0;
            IEnvelope Env = new Envelope();
            // The same envelope carries the master and then every detail. SetMaster is called
            // again right before each data-layer call, so each call is handed the object just set.
            IEnvelope Env2 = new Envelope();
            iSherpDbContext.GetSchemaObject("AP_BILLMST");
            AP_BILLMST aPBILLMST = new AP_BILLMST();
            iSherpDbContext.GetSchemaObject("AP_BILLDTL");
            // A single detail instance is reused for every row. Every property is reassigned
            // inside the loop, so a row gets no value left over from the row before only while
            // that assignment list stays complete.
            AP_BILLDTL aPBILLDTL = new AP_BILLDTL();
            // The two paths are separate if statements on the same local flag rather than if/else.
            // Because isNew does not change between them, exactly one path runs per call.
            if (isNew)
            {
                // If this is null, the detail region is skipped and j keeps its initial 0. The
                // save then ends in the failure message and the master insert is rolled back with
                // the scope.
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                string sBillNo;
                // The returned string is used as the bill number for the master and every detail
                // row. The only value the code rejects is the literal "Duplicate".
                sBillNo = CreateBillNumber();
                string vchType = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;
                // Any other string is accepted here, including an empty one. The "Duplicate"
                // branch at the end writes nothing and leaves the scope uncompleted.
                if (sBillNo != "Duplicate")
                {

                    #region master
                    // Each supplier analysis code keeps its text exactly as typed, hyphens
                    // included. Only an empty text box is turned into null rather than stored as
                    // an empty string.
                    string sSuppanalysis1;
                    if (ANAS_CODE.Text != "")
                    {
                        sSuppanalysis1 = ANAS_CODE.Text;
                    }
                    else
                    {
                        sSuppanalysis1 = null;
                    }

                    string sSuppanalysis2;
                    if (ANAS2_CODE.Text != "")
                    {
                        sSuppanalysis2 = ANAS2_CODE.Text;
                    }
                    else
                    {
                        sSuppanalysis2 = null;
                    }

                    string sSuppanalysis3;

                    if (ANAS3_CODE.Text != "")
                    {
                        sSuppanalysis3 = ANAS3_CODE.Text;
                    }
                    else
                    {
                        sSuppanalysis3 = null;
                    }

                    string sSuppanalysis4;

                    if (ANAS4_CODE.Text != "")
                    {
                        sSuppanalysis4 = ANAS4_CODE.Text;
                    }
                    else
                    {
                        sSuppanalysis4 = null;
                    }

                    string sSuppanalysis5;

                    if (ANAS5_CODE.Text != "")
                    {
                        sSuppanalysis5 = ANAS5_CODE.Text;
                    }
                    else
                    {
                        sSuppanalysis5 = null;
                    }

                    string sCostcnt;
                    // Every hyphen is removed before the empty test, so "10-200" is stored as
                    // "10200". A box holding only "-" becomes "" and so is stored as null.
                    if (Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty) != "")
                    {
                        sCostcnt = Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty);
                    }
                    else
                    {
                        sCostcnt = null;
                    }
                    string sParty;
                    // Unlike the cost centre, the sub-ledger text is not stripped of hyphens. Only
                    // an empty value becomes null.
                    if (SubLedgerCheckList.Text != "")
                    {
                        sParty = SubLedgerCheckList.Text;
                    }
                    else
                    {
                        sParty = null;
                    }
                    decimal TaxCh;
                    // The check box is stored as a decimal flag: 1 when ticked, 0 otherwise.
                    if (chkTaxCh.Checked == true)
                    {
                        TaxCh = 1;
                    }
                    else
                    {
                        TaxCh = 0;
                    }


                    // Indexing [0] throws if the grid has no footer item. The as cast yields null
                    // for any other item type, and the FindControl calls below would then throw;
                    // either way the catch reports it.
                    GridFooterItem oItem2 = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    // These footer boxes supply the master's tax totals. Their Text is parsed with
                    // Convert.ToDecimal below, so an empty box throws FormatException and the
                    // whole save is abandoned.
                    RadNumericTextBox lbl_Tot_ExclusiveTaxPayable = (RadNumericTextBox)oItem2.FindControl("lbl_Tot_TaxPy");
                    RadNumericTextBox lbl_Tot_ExclusiveTaxSetOff = (RadNumericTextBox)oItem2.FindControl("lbl_Tot_TaxSO");
                    RadNumericTextBox lbl_Tot_SalesTaxPayable = (RadNumericTextBox)oItem2.FindControl("lbl_Tot_STaxPy");
                    RadNumericTextBox lbl_Tot_SalesTaxSetOff = (RadNumericTextBox)oItem2.FindControl("lbl_Tot_StaxSO");

                    // company, site, year and period are page fields that must be set before Save
                    // runs. The detail rows get the same four values, so master and details share
                    // one key prefix.
                    aPBILLMST.BM_CO_CODE = company;
                    aPBILLMST.BM_SITE_CODE = site;
                    aPBILLMST.BM_YEAR = year;
                    aPBILLMST.BM_PERIOD = (decimal)period;
                    aPBILLMST.BM_NO = sBillNo;
                    // SelectedDate.Value throws InvalidOperationException when no date is picked.
                    // The same holds for rdSuppDate and rdSTaxDt further down, so all three
                    // pickers must be filled.
                    aPBILLMST.BM_DT = dtDate.SelectedDate.Value;
                    // Hyphens are removed from the supplier code, but an empty result is stored as
                    // "" here, not turned into null.
                    aPBILLMST.BM_SUPP_CODE = Regex.Replace(SupplierCheckList.Text, "[-]", string.Empty);
                    aPBILLMST.BM_CURR_CODE = this.ddlCurrency.SelectedValue;
                    aPBILLMST.BM_FURTH_DISC = 0;

                    // Convert.ToDecimal on an empty string throws FormatException. The same
                    // applies to every charge, credit-days and exchange-rate box parsed below.
                    aPBILLMST.BM_FRGT_CHRG = Convert.ToDecimal(txtFreightChg.Text);
                    aPBILLMST.BM_NARR = txtVchrNarr.Text;
                    // These tag and type fields are fixed values on both paths and are not read
                    // from the form.
                    aPBILLMST.BM_TYPE = "0";
                    aPBILLMST.BM_PST_TAG = "0";
                    aPBILLMST.BM_VER_TAG = "0";
                    aPBILLMST.BM_TRANS_TAG = "0";
                    aPBILLMST.BM_PACK_SENT = 0;
                    aPBILLMST.BM_PACK_RECVD = 0;
                    // The creation stamp comes from User and the server's local clock at the
                    // moment of saving.
                    aPBILLMST.BM_CREATEDBY = User;
                    aPBILLMST.BM_CREATEDWHEN = DateTime.Now;
                    aPBILLMST.BM_MODIFIEDBY = null;
                    // No modifier is recorded, and the timestamp is parsed from a fixed literal
                    // with the current culture. Day and month are both 01 there, so the day/month
                    // order does not change the result.
                    aPBILLMST.BM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                    aPBILLMST.BM_EXCHRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                    // This stores the item's display text, not its value. A dropdown with no
                    // selected item would throw here.
                    aPBILLMST.BM_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                    aPBILLMST.BM_COSTCNTR_CODE = sCostcnt;
                    aPBILLMST.BM_STORE_CODE = null;
                    aPBILLMST.BM_REVCALCMODE = rdbSorSel.SelectedValue;
                    aPBILLMST.BM_SUPP_TYPE = "2";
                    aPBILLMST.BM_VER_LVL_HIST = null;
                    aPBILLMST.BM_USR_HIST = null;
                    aPBILLMST.BM_SRVCCHRG = Convert.ToDecimal(txtServiceChg.Text);
                    aPBILLMST.BM_LOADCHRG = Convert.ToDecimal(txtLoadingChg.Text);
                    aPBILLMST.BM_PACKCHRG = Convert.ToDecimal(txtPackingChg.Text);
                    aPBILLMST.BM_DOCTYPE = "0";
                    aPBILLMST.BM_DEPT_CODE = null;
                    aPBILLMST.BM_SUPP_INV = txtSuppInv.Text;
                    aPBILLMST.BM_OBSERVATION = null;
                    aPBILLMST.BM_AF_CODE = null;
                    aPBILLMST.BM_SUPPINVC_DT = rdSuppDate.SelectedDate.Value;
                    aPBILLMST.BM_STAX_INVC_NO = txtSTNo.Text;
                    aPBILLMST.BM_STAX_INVC_DT = rdSTaxDt.SelectedDate.Value;
                    aPBILLMST.BM_SUPPANALYSIS1 = sSuppanalysis1;
                    aPBILLMST.BM_SUPPANALYSIS2 = sSuppanalysis2;
                    aPBILLMST.BM_SUPPANALYSIS3 = sSuppanalysis3;
                    aPBILLMST.BM_SUPPANALYSIS4 = sSuppanalysis4;
                    aPBILLMST.BM_SUPPANALYSIS5 = sSuppanalysis5;
                    aPBILLMST.BM_PARTY = sParty;
                    aPBILLMST.BM_CREDIT_DAYS = Convert.ToDecimal(txtCredit_days.Text);
                    aPBILLMST.BM_ASSET_CODE = null;
                    aPBILLMST.BM_ASSET_DESC = null;
                    aPBILLMST.BM_OPNBAL_TAG = 0;
                    // The master's tax totals are taken from the footer boxes, not summed from dt
                    // here. They agree with the detail rows only if the footer was last refreshed
                    // from the same table.
                    aPBILLMST.BM_EXCLSIV_TXAMT_PYBL = Convert.ToDecimal(lbl_Tot_ExclusiveTaxPayable.Text);
                    aPBILLMST.BM_EXCLSIV_TXAMT_SETOFF = Convert.ToDecimal(lbl_Tot_ExclusiveTaxSetOff.Text);
                    aPBILLMST.BM_SALES_TAX_PYBLE = Convert.ToDecimal(lbl_Tot_SalesTaxPayable.Text);
                    aPBILLMST.BM_SALES_TAX_SETOFF = Convert.ToDecimal(lbl_Tot_SalesTaxSetOff.Text);
                    aPBILLMST.BM_VCHR_NO = "0";
                    aPBILLMST.BM_TAX_CHLN_RECVD = TaxCh;
                    // On a new bill the aging date is the bill date itself. The update path reads
                    // txtAging instead.
                    aPBILLMST.BM_AGING_DT = dtDate.SelectedDate.Value;
                    // The same aging selection is copied into every detail row's BD_AGING_TAG
                    // below.
                    aPBILLMST.BM_AGING_TAG = Convert.ToDecimal(ddlAging.SelectedValue);
                    aPBILLMST.BM_EXCHRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                    aPBILLMST.BM_EXCHRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                    aPBILLMST.BM_EXCHRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                    aPBILLMST.BM_EXCHRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                    aPBILLMST.BM_STAX_ADJUSTED = 0;
                    #endregion

                    Env2.SetMaster(aPBILLMST);
                    // The master is written before any detail. Only a return value of exactly 1
                    // counts as success in the final check.
                    i = bil.InsertBillMaster(Env2);

                    #region detail
                    if (dt != null)
                    {
                        // Select() with no filter returns the table's rows, leaving out deleted
                        // ones. For example, two rows give j = 1 and an empty table gives j = 0,
                        // which already fails the final check.
                        j = dt.Select().Length > 0 ? 1 : 0;
                        foreach (DataRow row in dt.Select())
                        {
                            #region FindColumn
                            string costcent;
                            // ToString on DBNull gives "", so a DBNull and an empty cell both end
                            // up as null.
                            if (row["BD_COSTCNTR_CODE"].ToString() != "")
                            {
                                costcent = Regex.Replace(row["BD_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                            }
                            else
                            {
                                costcent = null;
                            }

                            string sProd1;
                            // Only the first product analysis code is read from the row, with
                            // hyphens removed. Codes 2 to 5 are always null on both paths.
                            if (Regex.Replace(row["BD_PRODANALYSIS1"].ToString(), "[-]", string.Empty) != "")
                            {
                                sProd1 = Regex.Replace(row["BD_PRODANALYSIS1"].ToString(), "[-]", string.Empty);
                            }
                            else
                            {
                                sProd1 = null;
                            }
                            string sProd2 = null;
                            string sProd3 = null;
                            string sProd4 = null;
                            string sProd5 = null;


                            string sPARTY_CODE;
                            // The row's party code is kept as is, with no hyphen stripping. Empty
                            // becomes null.
                            if (row["BD_PARTY_CODE"].ToString() != "")
                            {
                                sPARTY_CODE = row["BD_PARTY_CODE"].ToString();
                            }
                            else
                            {
                                sPARTY_CODE = null;
                            }
                            #endregion

                            aPBILLDTL.BD_CO_CODE = company;
                            aPBILLDTL.BD_SITE_CODE = site;
                            aPBILLDTL.BD_YEAR = year;
                            aPBILLDTL.BD_PERIOD = (decimal)period;
                            aPBILLDTL.BD_NO = sBillNo;
                            // TransNo numbers the detail lines of this bill. If it holds 1 on
                            // entry and there are three rows, the rows get 1, 2 and 3, and TransNo
                            // is left at 4.
                            aPBILLDTL.BD_TRANSNO = TransNo;
                            // The new path stores the product code "000001", while the update path
                            // stores "1".
                            aPBILLDTL.BD_PRD_CODE = "000001";

                            // Convert.ToDecimal on a DBNull cell throws InvalidCastException.
                            // Every numeric column read from the row must therefore hold a value,
                            // or the catch block ends the save and the scope rolls back.
                            aPBILLDTL.BD_QTY_ORD = Convert.ToDecimal(row["BD_QTY_ORD"]);
                            aPBILLDTL.BD_QTY_RECVD = Convert.ToDecimal(row["BD_QTY_RECVD"]);
                            aPBILLDTL.BD_RATE = Convert.ToDecimal(row["BD_RATE"]);
                            aPBILLDTL.BD_DISC_TYPE = row["BD_DISC_TYPE"].ToString();
                            aPBILLDTL.BD_DISC_RATE = Convert.ToDecimal(row["BD_DISC_RATE"]);
                            aPBILLDTL.BD_EXCSDUTY_RATE = Convert.ToDecimal(row["BD_EXCSDUTY_RATE"]);
                            aPBILLDTL.BD_EXCSDUTY_AMT = Convert.ToDecimal(row["BD_EXCSDUTY_AMT"]);
                            aPBILLDTL.BD_CUSTOMDUTY_RATE = Convert.ToDecimal(row["BD_CUSTOMDUTY_RATE"]);
                            aPBILLDTL.BD_CUSTOMDUTY_AMT = 0;
                            aPBILLDTL.BD_NARR = row["BD_NARR"].ToString();
                            aPBILLDTL.BD_SETOFF_QTY = 0;
                            aPBILLDTL.BD_SETOFF_TAG = string.Empty;
                            aPBILLDTL.BD_GD_SITE_CODE = string.Empty;
                            aPBILLDTL.BD_GD_YEAR = string.Empty;
                            aPBILLDTL.BD_GD_PERIOD = 0;
                            aPBILLDTL.BD_GD_NO = string.Empty;
                            aPBILLDTL.BD_GD_TRANSNO = 0;
                            // Amounts are copied from the grid row as they are, not recalculated
                            // here.
                            aPBILLDTL.BD_GROSS_AMT = Convert.ToDecimal(row["BD_GROSS_AMT"]);
                            aPBILLDTL.BD_DISC_AMT = Convert.ToDecimal(row["BD_DISC_AMT"]);
                            aPBILLDTL.BD_NET_AMT = Convert.ToDecimal(row["BD_NET_AMT"]);
                            aPBILLDTL.BD_SALESTAX_RATE = Convert.ToDecimal(row["BD_SALESTAX_RATE"]);
                            aPBILLDTL.BD_SALESTAX_AMT = Convert.ToDecimal(row["BD_SALESTAX_AMT"]);
                            aPBILLDTL.BD_COSTCNTR_CODE = costcent;
                            aPBILLDTL.BD_VAL_EXCLUD_STAX = 0;
                            aPBILLDTL.BD_SB_SER_NO = 0;
                            aPBILLDTL.BD_FRGTCHRG = Convert.ToDecimal(row["BD_FRGTCHRG"]);
                            aPBILLDTL.BD_CED_UNITRATE = Convert.ToDecimal(row["BD_CED_UNITRATE"]);
                            aPBILLDTL.BD_CED_RULE = row["BD_CED_RULE"].ToString();
                            aPBILLDTL.BD_TOTAL_COSTING = 0;
                            aPBILLDTL.BD_WHT_TYPE = row["BD_WHT_TYPE"].ToString();
                            aPBILLDTL.BD_TAXABLE_AMT = Convert.ToDecimal(row["BD_TAXABLE_AMT"]);
                            aPBILLDTL.BD_CHQ_SETOFF_AMT = 0;
                            aPBILLDTL.BD_CHQ_SETOFF_TAG = "0";
                            aPBILLDTL.BD_SALESTAX_TYPE = row["BD_SALESTAX_TYPE"].ToString();
                            aPBILLDTL.BD_DOCNAME = string.Empty;
                            aPBILLDTL.BD_FILENAME = string.Empty;
                            aPBILLDTL.BD_SRVCCHRG = Convert.ToDecimal(row["BD_SRVCCHRG"]);
                            aPBILLDTL.BD_LOADCHRG = Convert.ToDecimal(row["BD_LOADCHRG"]);
                            aPBILLDTL.BD_PACKCHRG = Convert.ToDecimal(row["BD_PACKCHRG"]);
                            aPBILLDTL.BD_SPEXCSDUTY_RATE = 0;
                            aPBILLDTL.BD_SPEXCSDUTY_AMT = 0;
                            aPBILLDTL.BD_SED_UNITRATE = 0;
                            aPBILLDTL.BD_SED_RULE = "0";
                            aPBILLDTL.BD_PRODANALYSIS1 = sProd1;
                            aPBILLDTL.BD_PRODANALYSIS2 = sProd2;
                            aPBILLDTL.BD_PRODANALYSIS3 = sProd3;
                            aPBILLDTL.BD_PRODANALYSIS4 = sProd4;
                            aPBILLDTL.BD_PRODANALYSIS5 = sProd5;
                            aPBILLDTL.BD_WHTRATE = Convert.ToDecimal(row["BD_WHTRATE"]);
                            aPBILLDTL.BD_TAXEXMPTREASON = row["BD_TAXEXMPTREASON"].ToString();
                            // Hyphens are stripped from the debit account, but an empty result
                            // stays "" rather than null.
                            aPBILLDTL.BD_DEBIT_ACC = Regex.Replace(row["BD_DEBIT_ACC"].ToString(), "[-]", string.Empty);
                            aPBILLDTL.BD_SUPP_INV = row["BD_SUPP_INV"].ToString();
                            // A DBNull supplier invoice date in any row throws
                            // InvalidCastException.
                            aPBILLDTL.BD_SUPPINV_DT = Convert.ToDateTime(row["BD_SUPPINV_DT"]);
                            aPBILLDTL.BD_PARTY_CODE = sPARTY_CODE;
                            aPBILLDTL.BD_EXCLSIV_TXAMT_PYBL = Convert.ToDecimal(row["BD_EXCLSIV_TXAMT_PYBL"]);
                            aPBILLDTL.BD_EXCLSIV_TXAMT_SETOFF = Convert.ToDecimal(row["BD_EXCLSIV_TXAMT_SETOFF"]);
                            aPBILLDTL.BD_SALES_TAX_PYBLE = Convert.ToDecimal(row["BD_SALES_TAX_PYBLE"]);
                            aPBILLDTL.BD_SALES_TAX_SETOFF = Convert.ToDecimal(row["BD_SALES_TAX_SETOFF"]);
                            aPBILLDTL.BD_PARENTREFYEAR = string.Empty;
                            aPBILLDTL.BD_PARENTREFPER = 0;
                            aPBILLDTL.BD_PARENTREFDOCCODE = null;
                            aPBILLDTL.BD_PARENTREFDOCTYPE = null;
                            aPBILLDTL.BD_PARENTREFDOCNO = null;
                            aPBILLDTL.BD_PARENTREFSEQNO = null;
                            aPBILLDTL.REG_CODE = null;
                            aPBILLDTL.BD_INVOICE_AMOUNT = 0;
                            aPBILLDTL.SCT_CODE = null;
                            aPBILLDTL.TRM_CODE = null;
                            aPBILLDTL.CNT_CODE = null;
                            aPBILLDTL.BD_FUR_AC = row["BD_FUR_AC"].ToString();
                            aPBILLDTL.BD_FURTAX_RATE = Convert.ToDecimal(row["BD_FURTAX_RATE"]);
                            aPBILLDTL.BD_FURTAX_AMT = Convert.ToDecimal(row["BD_FURTAX_AMT"]);
                            aPBILLDTL.BD_STSP_TYPE = row["BD_STSP_TYPE"].ToString();
                            aPBILLDTL.BD_STSP_RATE = Convert.ToDecimal(row["BD_STSP_RATE"]);
                            aPBILLDTL.BD_STSP_AMT = Convert.ToDecimal(row["BD_STSP_AMT"]);
                            aPBILLDTL.BD_STSP_ACC = row["BD_STSP_ACC"].ToString();
                            aPBILLDTL.BD_ADV_RATE = Convert.ToDecimal(row["BD_ADV_RATE"]);
                            aPBILLDTL.BD_ADV_ACC = row["BD_ADV_ACC"].ToString();
                            aPBILLDTL.BD_ADV_AMT = Convert.ToDecimal(row["BD_ADV_AMT"]);
                            // Aging tag and aging date come from the page controls, so every
                            // detail row of the bill gets the same two values.
                            aPBILLDTL.BD_AGING_TAG = Convert.ToDecimal(ddlAging.SelectedValue);
                            aPBILLDTL.BD_AGING_DT = Convert.ToDateTime(dtDate.SelectedDate.Value);
                            // This converts a nullable date through object. If no delivery date is
                            // picked, the boxed null becomes DateTime.MinValue instead of
                            // throwing, unlike the .Value reads used for the other pickers.
                            aPBILLDTL.BD_SUPDELVR_DT = Convert.ToDateTime(rdDeliveryDt.SelectedDate);
                            aPBILLDTL.BD_STAXAPPLY = row["BD_STAXAPPLY"].ToString();
                            aPBILLDTL.BD_PRT_STAX_AMT = Convert.ToDecimal(row["BD_PRT_STAX_AMT"]);
                            aPBILLDTL.BD_PRT_STSP_ACC = row["BD_PRT_STSP_ACC"].ToString();
                            aPBILLDTL.BD_CHQ_SETOFF_AMT = 0;
                            aPBILLDTL.BD_CHQ_SETOFF_TAG = "0";
                            Env2.SetMaster(aPBILLDTL);
                            // j stays 1 only while every detail insert so far has returned 1.
                            j = bil.InsertBillDetail(Env2) == 1 ? j : 0;
                            // TransNo advances even when the insert returned something other than
                            // 1. Later rows are still inserted after a failure, but the scope is
                            // then never completed.
                            TransNo = TransNo + 1;

                        }
                    }
                    #endregion

                    // The success message needs the master call to return 1 and every detail
                    // insert to return 1. With no detail rows, j is 0 and the failure message is
                    // shown.
                    if (i == 1 && j == 1)
                    {
                        // Keeps the writes and ends the transaction before ClearControls reads.
                        scope.Complete();
                        scope.Dispose();
                        // With scope now null, the finally block skips a second Dispose of the
                        // committed transaction.
                        scope = null;
                        lblAlert.Text = "Bill Number " + sBillNo + " Created.";
                        // This queues a call to the client function showAlert to run when the
                        // response loads. The key "showAlert" keeps a second registration under
                        // the same key from adding it twice.
                        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert", "showAlert();", true);
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully ", iSherp_Core.MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // The form is cleared only on success, so after a failure the entered bill
                        // stays on screen for correction.
                        ClearControls();
                    }
                    else
                    {
                        // The scope is left uncompleted here. The finally block disposes it, and
                        // the master and detail writes made so far are rolled back.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Save UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    // Nothing is written on this branch. Only lblError is set, and lblMessage
                    // keeps whatever it showed before.
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "Document no. already exists or invalid. No: " + sBillNo;
                    imgerror.Visible = true;
                }
            }

            // Update path. It fills the same records from the same controls, but keys them by the
            // number shown in lblGenChequeno.
            if (!isNew)
            {
                // As on the new path, a null table leaves j at 0 and the update fails.
                DataTable dt = (DataTable)ViewState["CurrentTable"];

                string vchType = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;

                #region master
                // The supplier analysis codes follow the same rule as for a new bill: the text is
                // kept as typed, and an empty box becomes null.
                string sSuppanalysis1;
                if (ANAS_CODE.Text != "")
                {
                    sSuppanalysis1 = ANAS_CODE.Text;
                }
                else
                {
                    sSuppanalysis1 = null;
                }

                string sSuppanalysis2;
                if (ANAS2_CODE.Text != "")
                {
                    sSuppanalysis2 = ANAS2_CODE.Text;
                }
                else
                {
                    sSuppanalysis2 = null;
                }

                string sSuppanalysis3;

                if (ANAS3_CODE.Text != "")
                {
                    sSuppanalysis3 = ANAS3_CODE.Text;
                }
                else
                {
                    sSuppanalysis3 = null;
                }

                string sSuppanalysis4;

                if (ANAS4_CODE.Text != "")
                {
                    sSuppanalysis4 = ANAS4_CODE.Text;
                }
                else
                {
                    sSuppanalysis4 = null;
                }

                string sSuppanalysis5;

                if (ANAS5_CODE.Text != "")
                {
                    sSuppanalysis5 = ANAS5_CODE.Text;
                }
                else
                {
                    sSuppanalysis5 = null;
                }

                string sCostcnt;
                // Hyphens are stripped before the empty test, as on the new path, so "-" alone
                // becomes null.
                if (Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty) != "")
                {
                    sCostcnt = Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty);
                }
                else
                {
                    sCostcnt = null;
                }
                string sParty;

                if (SubLedgerCheckList.Text != "")
                {
                    sParty = SubLedgerCheckList.Text;
                }
                else
                {
                    sParty = null;
                }
                decimal TaxCh;
                if (chkTaxCh.Checked == true)
                {
                    TaxCh = 1;
                }
                else
                {
                    TaxCh = 0;
                }


                // The footer must exist and hold the four total boxes; any missing piece throws
                // into the catch block.
                GridFooterItem oItem = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                RadNumericTextBox lbl1_Tot_ExclusiveTaxPayable = (RadNumericTextBox)oItem.FindControl("lbl_Tot_TaxPy");
                RadNumericTextBox lbl1_Tot_ExclusiveTaxSetOff = (RadNumericTextBox)oItem.FindControl("lbl_Tot_TaxSO");
                RadNumericTextBox lbl1_Tot_SalesTaxPayable = (RadNumericTextBox)oItem.FindControl("lbl_Tot_STaxPy");
                RadNumericTextBox lbl1_Tot_SalesTaxSetOff = (RadNumericTextBox)oItem.FindControl("lbl_Tot_StaxSO");

                aPBILLMST.BM_CO_CODE = company;
                aPBILLMST.BM_SITE_CODE = site;
                aPBILLMST.BM_YEAR = year;
                aPBILLMST.BM_PERIOD = (decimal)period;
                // The label's text is the only key for the bill being updated. It is not checked
                // for being empty before use.
                aPBILLMST.BM_NO = lblGenChequeno.Text;
                aPBILLMST.BM_DT = dtDate.SelectedDate.Value;
                aPBILLMST.BM_SUPP_CODE = Regex.Replace(SupplierCheckList.Text, "[-]", string.Empty);
                aPBILLMST.BM_CURR_CODE = this.ddlCurrency.SelectedValue;
                aPBILLMST.BM_FURTH_DISC = 0;

                aPBILLMST.BM_FRGT_CHRG = Convert.ToDecimal(txtFreightChg.Text);
                aPBILLMST.BM_NARR = txtVchrNarr.Text;
                aPBILLMST.BM_TYPE = "0";
                aPBILLMST.BM_PST_TAG = "0";
                aPBILLMST.BM_VER_TAG = "0";
                aPBILLMST.BM_TRANS_TAG = "0";
                aPBILLMST.BM_PACK_SENT = 0;
                aPBILLMST.BM_PACK_RECVD = 0;
                // This path also sets the created-by and created-when fields from the current user
                // and clock, and writes the same null modifier and fixed timestamp as a new bill.
                aPBILLMST.BM_CREATEDBY = User;
                aPBILLMST.BM_CREATEDWHEN = DateTime.Now;
                aPBILLMST.BM_MODIFIEDBY = null;
                aPBILLMST.BM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                aPBILLMST.BM_EXCHRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                aPBILLMST.BM_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                aPBILLMST.BM_COSTCNTR_CODE = sCostcnt;
                aPBILLMST.BM_STORE_CODE = null;
                aPBILLMST.BM_REVCALCMODE = rdbSorSel.SelectedValue;
                aPBILLMST.BM_SUPP_TYPE = "2";
                aPBILLMST.BM_VER_LVL_HIST = null;
                aPBILLMST.BM_USR_HIST = null;
                aPBILLMST.BM_SRVCCHRG = Convert.ToDecimal(txtServiceChg.Text);
                aPBILLMST.BM_LOADCHRG = Convert.ToDecimal(txtLoadingChg.Text);
                aPBILLMST.BM_PACKCHRG = Convert.ToDecimal(txtPackingChg.Text);
                aPBILLMST.BM_DOCTYPE = "0";
                aPBILLMST.BM_DEPT_CODE = null;
                aPBILLMST.BM_SUPP_INV = txtSuppInv.Text;
                aPBILLMST.BM_OBSERVATION = null;
                aPBILLMST.BM_AF_CODE = null;
                aPBILLMST.BM_SUPPINVC_DT = rdSuppDate.SelectedDate.Value;
                aPBILLMST.BM_STAX_INVC_NO = txtSTNo.Text;
                aPBILLMST.BM_STAX_INVC_DT = rdSTaxDt.SelectedDate.Value;
                aPBILLMST.BM_SUPPANALYSIS1 = sSuppanalysis1;
                aPBILLMST.BM_SUPPANALYSIS2 = sSuppanalysis2;
                aPBILLMST.BM_SUPPANALYSIS3 = sSuppanalysis3;
                aPBILLMST.BM_SUPPANALYSIS4 = sSuppanalysis4;
                aPBILLMST.BM_SUPPANALYSIS5 = sSuppanalysis5;
                aPBILLMST.BM_PARTY = sParty;
                aPBILLMST.BM_CREDIT_DAYS = Convert.ToDecimal(txtCredit_days.Text);
                aPBILLMST.BM_ASSET_CODE = null;
                aPBILLMST.BM_ASSET_DESC = null;
                aPBILLMST.BM_OPNBAL_TAG = 0;
                aPBILLMST.BM_EXCLSIV_TXAMT_PYBL = Convert.ToDecimal(lbl1_Tot_ExclusiveTaxPayable.Text);
                aPBILLMST.BM_EXCLSIV_TXAMT_SETOFF = Convert.ToDecimal(lbl1_Tot_ExclusiveTaxSetOff.Text);
                aPBILLMST.BM_SALES_TAX_PYBLE = Convert.ToDecimal(lbl1_Tot_SalesTaxPayable.Text);
                aPBILLMST.BM_SALES_TAX_SETOFF = Convert.ToDecimal(lbl1_Tot_SalesTaxSetOff.Text);
                aPBILLMST.BM_VCHR_NO = "0";
                aPBILLMST.BM_TAX_CHLN_RECVD = TaxCh;
                // The aging date is parsed from free text with the current culture. An empty or
                // unparsable entry throws FormatException.
                aPBILLMST.BM_AGING_DT = Convert.ToDateTime(txtAging.Text);
                aPBILLMST.BM_AGING_TAG = Convert.ToDecimal(ddlAging.SelectedValue);
                aPBILLMST.BM_EXCHRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                aPBILLMST.BM_EXCHRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                aPBILLMST.BM_EXCHRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                aPBILLMST.BM_EXCHRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                aPBILLMST.BM_STAX_ADJUSTED = 0;
                #endregion

                Env2.SetMaster(aPBILLMST);
                // The result is held in i. As with the insert on the new path, only 1 counts as
                // success.
                i = bil.UpdateBillMaster(Env2);

                #region detail
                if (dt != null)
                {
                    // A table with rows starts j at 1, an empty table at 0.
                    j = dt.Select().Length > 0 ? 1 : 0;
                    foreach (DataRow row in dt.Select())
                    {
                        #region FindColumn
                        string costcent;
                        if (row["BD_COSTCNTR_CODE"].ToString() != "")
                        {
                            costcent = Regex.Replace(row["BD_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                        }
                        else
                        {
                            costcent = null;
                        }

                        string sProd1;
                        if (Regex.Replace(row["BD_PRODANALYSIS1"].ToString(), "[-]", string.Empty) != "")
                        {
                            sProd1 = Regex.Replace(row["BD_PRODANALYSIS1"].ToString(), "[-]", string.Empty);
                        }
                        else
                        {
                            sProd1 = null;
                        }
                        string sProd2 = null;
                        string sProd3 = null;
                        string sProd4 = null;
                        string sProd5 = null;


                        string sPARTY_CODE;
                        if (row["BD_PARTY_CODE"].ToString() != "")
                        {
                            sPARTY_CODE = row["BD_PARTY_CODE"].ToString();
                        }
                        else
                        {
                            sPARTY_CODE = null;
                        }
                        #endregion

                        aPBILLDTL.BD_CO_CODE = company;
                        aPBILLDTL.BD_SITE_CODE = site;
                        aPBILLDTL.BD_YEAR = year;
                        aPBILLDTL.BD_PERIOD = (decimal)period;
                        // Every detail row is keyed by the same label text as the master.
                        aPBILLDTL.BD_NO = lblGenChequeno.Text;
                        // Line numbering continues from whatever value TransNo holds when Save is
                        // called.
                        aPBILLDTL.BD_TRANSNO = TransNo;
                        // On this path the product code is "1", not the "000001" used for a new
                        // bill.
                        aPBILLDTL.BD_PRD_CODE = "1";

                        aPBILLDTL.BD_QTY_ORD = Convert.ToDecimal(row["BD_QTY_ORD"]);
                        aPBILLDTL.BD_QTY_RECVD = Convert.ToDecimal(row["BD_QTY_RECVD"]);
                        aPBILLDTL.BD_RATE = Convert.ToDecimal(row["BD_RATE"]);
                        aPBILLDTL.BD_DISC_TYPE = row["BD_DISC_TYPE"].ToString();
                        aPBILLDTL.BD_DISC_RATE = Convert.ToDecimal(row["BD_DISC_RATE"]);
                        aPBILLDTL.BD_EXCSDUTY_RATE = Convert.ToDecimal(row["BD_EXCSDUTY_RATE"]);
                        aPBILLDTL.BD_EXCSDUTY_AMT = Convert.ToDecimal(row["BD_EXCSDUTY_AMT"]);
                        aPBILLDTL.BD_CUSTOMDUTY_RATE = Convert.ToDecimal(row["BD_CUSTOMDUTY_RATE"]);
                        aPBILLDTL.BD_CUSTOMDUTY_AMT = 0;
                        aPBILLDTL.BD_NARR = row["BD_NARR"].ToString();
                        aPBILLDTL.BD_SETOFF_QTY = 0;
                        aPBILLDTL.BD_SETOFF_TAG = string.Empty;
                        aPBILLDTL.BD_GD_SITE_CODE = string.Empty;
                        aPBILLDTL.BD_GD_YEAR = string.Empty;
                        aPBILLDTL.BD_GD_PERIOD = 0;
                        aPBILLDTL.BD_GD_NO = string.Empty;
                        aPBILLDTL.BD_GD_TRANSNO = 0;
                        aPBILLDTL.BD_GROSS_AMT = Convert.ToDecimal(row["BD_GROSS_AMT"]);
                        aPBILLDTL.BD_DISC_AMT = Convert.ToDecimal(row["BD_DISC_AMT"]);
                        aPBILLDTL.BD_NET_AMT = Convert.ToDecimal(row["BD_NET_AMT"]);
                        aPBILLDTL.BD_SALESTAX_RATE = Convert.ToDecimal(row["BD_SALESTAX_RATE"]);
                        aPBILLDTL.BD_SALESTAX_AMT = Convert.ToDecimal(row["BD_SALESTAX_AMT"]);
                        aPBILLDTL.BD_COSTCNTR_CODE = costcent;
                        aPBILLDTL.BD_VAL_EXCLUD_STAX = 0;
                        aPBILLDTL.BD_SB_SER_NO = 0;
                        aPBILLDTL.BD_FRGTCHRG = Convert.ToDecimal(row["BD_FRGTCHRG"]);
                        aPBILLDTL.BD_CED_UNITRATE = Convert.ToDecimal(row["BD_CED_UNITRATE"]);
                        aPBILLDTL.BD_CED_RULE = row["BD_CED_RULE"].ToString();
                        aPBILLDTL.BD_TOTAL_COSTING = 0;
                        aPBILLDTL.BD_WHT_TYPE = row["BD_WHT_TYPE"].ToString();
                        aPBILLDTL.BD_TAXABLE_AMT = Convert.ToDecimal(row["BD_TAXABLE_AMT"]);
                        aPBILLDTL.BD_CHQ_SETOFF_AMT = 0;
                        aPBILLDTL.BD_CHQ_SETOFF_TAG = "0";
                        aPBILLDTL.BD_SALESTAX_TYPE = row["BD_SALESTAX_TYPE"].ToString();
                        aPBILLDTL.BD_DOCNAME = string.Empty;
                        aPBILLDTL.BD_FILENAME = string.Empty;
                        aPBILLDTL.BD_SRVCCHRG = Convert.ToDecimal(row["BD_SRVCCHRG"]);
                        aPBILLDTL.BD_LOADCHRG = Convert.ToDecimal(row["BD_LOADCHRG"]);
                        aPBILLDTL.BD_PACKCHRG = Convert.ToDecimal(row["BD_PACKCHRG"]);
                        aPBILLDTL.BD_SPEXCSDUTY_RATE = 0;
                        aPBILLDTL.BD_SPEXCSDUTY_AMT = 0;
                        aPBILLDTL.BD_SED_UNITRATE = 0;
                        aPBILLDTL.BD_SED_RULE = "0";
                        aPBILLDTL.BD_PRODANALYSIS1 = sProd1;
                        aPBILLDTL.BD_PRODANALYSIS2 = sProd2;
                        aPBILLDTL.BD_PRODANALYSIS3 = sProd3;
                        aPBILLDTL.BD_PRODANALYSIS4 = sProd4;
                        aPBILLDTL.BD_PRODANALYSIS5 = sProd5;
                        aPBILLDTL.BD_WHTRATE = Convert.ToDecimal(row["BD_WHTRATE"]);
                        aPBILLDTL.BD_TAXEXMPTREASON = row["BD_TAXEXMPTREASON"].ToString();
                        aPBILLDTL.BD_DEBIT_ACC = Regex.Replace(row["BD_DEBIT_ACC"].ToString(), "[-]", string.Empty);
                        aPBILLDTL.BD_SUPP_INV = row["BD_SUPP_INV"].ToString();
                        aPBILLDTL.BD_SUPPINV_DT = Convert.ToDateTime(row["BD_SUPPINV_DT"]);
                        aPBILLDTL.BD_PARTY_CODE = sPARTY_CODE;
                        aPBILLDTL.BD_EXCLSIV_TXAMT_PYBL = Convert.ToDecimal(row["BD_EXCLSIV_TXAMT_PYBL"]);
                        aPBILLDTL.BD_EXCLSIV_TXAMT_SETOFF = Convert.ToDecimal(row["BD_EXCLSIV_TXAMT_SETOFF"]);
                        aPBILLDTL.BD_SALES_TAX_PYBLE = Convert.ToDecimal(row["BD_SALES_TAX_PYBLE"]);
                        aPBILLDTL.BD_SALES_TAX_SETOFF = Convert.ToDecimal(row["BD_SALES_TAX_SETOFF"]);
                        // This path stores null for the parent reference year, where the new path
                        // stores an empty string.
                        aPBILLDTL.BD_PARENTREFYEAR = null;
                        aPBILLDTL.BD_PARENTREFPER = 0;
                        aPBILLDTL.BD_PARENTREFDOCCODE = null;
                        aPBILLDTL.BD_PARENTREFDOCTYPE = null;
                        aPBILLDTL.BD_PARENTREFDOCNO = null;
                        aPBILLDTL.BD_PARENTREFSEQNO = null;
                        aPBILLDTL.REG_CODE = null;
                        aPBILLDTL.BD_INVOICE_AMOUNT = 0;
                        aPBILLDTL.SCT_CODE = null;
                        aPBILLDTL.TRM_CODE = null;
                        aPBILLDTL.CNT_CODE = null;
                        aPBILLDTL.BD_FUR_AC = row["BD_FUR_AC"].ToString();
                        aPBILLDTL.BD_FURTAX_RATE = Convert.ToDecimal(row["BD_FURTAX_RATE"]);
                        aPBILLDTL.BD_FURTAX_AMT = Convert.ToDecimal(row["BD_FURTAX_AMT"]);
                        aPBILLDTL.BD_STSP_TYPE = row["BD_STSP_TYPE"].ToString();
                        aPBILLDTL.BD_STSP_RATE = Convert.ToDecimal(row["BD_STSP_RATE"]);
                        aPBILLDTL.BD_STSP_AMT = Convert.ToDecimal(row["BD_STSP_AMT"]);
                        aPBILLDTL.BD_STSP_ACC = row["BD_STSP_ACC"].ToString();
                        aPBILLDTL.BD_ADV_RATE = Convert.ToDecimal(row["BD_ADV_RATE"]);
                        aPBILLDTL.BD_ADV_ACC = row["BD_ADV_ACC"].ToString();
                        aPBILLDTL.BD_ADV_AMT = Convert.ToDecimal(row["BD_ADV_AMT"]);
                        aPBILLDTL.BD_AGING_TAG = Convert.ToDecimal(ddlAging.SelectedValue);
                        // The detail aging date is parsed from txtAging, so it throws on the same
                        // input as the master field.
                        aPBILLDTL.BD_AGING_DT = Convert.ToDateTime(txtAging.Text);
                        // With no delivery date picked this becomes DateTime.MinValue, as on the
                        // new path.
                        aPBILLDTL.BD_SUPDELVR_DT = Convert.ToDateTime(rdDeliveryDt.SelectedDate);
                        aPBILLDTL.BD_STAXAPPLY = row["BD_STAXAPPLY"].ToString();
                        aPBILLDTL.BD_PRT_STAX_AMT = Convert.ToDecimal(row["BD_PRT_STAX_AMT"]);
                        aPBILLDTL.BD_PRT_STSP_ACC = row["BD_PRT_STSP_ACC"].ToString();
                        aPBILLDTL.BD_CHQ_SETOFF_AMT = 0;
                        aPBILLDTL.BD_CHQ_SETOFF_TAG = "0";

                        Env2.SetMaster(aPBILLDTL);
                        // This path calls the insert method for each row, the same call used for a
                        // new bill. j drops to 0 for good after the first result other than 1.
                        j = bil.InsertBillDetail(Env2) == 1 ? j : 0;
                        // TransNo keeps advancing across rows whatever each insert returned.
                        TransNo = TransNo + 1;

                    }
                }
                #endregion
                // Same rule as for a new bill: the master update and every detail insert must
                // both return 1.
                if (i == 1 && j == 1)
                {
                    // Keeps the writes and ends the transaction before ClearControls reads.
                    scope.Complete();
                    scope.Dispose();
                    // Clearing the reference stops the finally block from disposing the committed
                    // scope again.
                    scope = null;
                    // The message names the bill by the label text, read before ClearControls
                    // runs.
                    lblAlert.Text = "Bill Number " + lblGenChequeno.Text + " Updated.";
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert", "showAlert();", true);
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Record Updated Successfully ", iSherp_Core.MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    // As on the new path, the form is cleared only after a successful update.
                    ClearControls();
                }
                else
                {
                    // The uncompleted scope is disposed in finally, so the master update and any
                    // detail inserts already made are undone.
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Record Update UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        catch (Exception ex)
        {
            // Every exception ends up here, from the data-layer calls and also from the
            // conversions of text boxes, row cells and date pickers.
            lblError.Visible = true;
            lblError.ForeColor = Color.Red;
            // The message goes two levels deep only when both inner exceptions exist. For a chain
            // of wrapper, inner and innermost exceptions, the innermost one's text is shown; with
            // fewer levels ex.Message is shown.
            if (ex.InnerException != null && ex.InnerException.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.InnerException.ToString()))
            {
                // ToString on an exception includes its type name and stack trace, so that whole
                // text appears in lblError.
                lblError.Text = ex.InnerException.InnerException.ToString();
                // Both branches log the outermost exception, not the one whose text is displayed.
                iSherp_Core.ErrorLogger.AddError(ex);
            }
            else
            {
                lblError.Text = ex.Message;
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }
        finally
        {
            // This runs on every exit. A scope that is not null here was never completed, so
            // disposing it rolls back all writes made during this call.
            if (scope != null) scope.Dispose();
        }
    }
    #endregion

}
}
