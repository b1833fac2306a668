/*
 * Sets up the single-row starting tables behind four Telerik grids on a cheque payment page:
 * cheque lines, references, withholding and STSP. It also copies a grid's selected rows back into
 * a DataSet. Each Set method defines string columns and adds one row numbered 1 with MODE "0". It
 * then saves the table under its own ViewState key, binds the grid and selects that first item.
 * The withholding and STSP setups read _dsPreference, COAP_CODE, COACR_CODE and txtDbtAmt, so
 * those must be filled before either is called, and both overwrite the shared _dtPaidTo field.
 * Errors are logged and shown in lblMessage with the error image instead of being rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Initial Grid Report
        /// <summary>
        /// Seeds the cheque-line grid only when ViewState holds no "CurrentTable". On later
        /// postbacks the stored table is kept and the grid is neither rebuilt nor rebound here.
        /// </summary>
        private void SetInitalRowToGridCheque()
        {
            try
            {
                // A null result means the table has never been stored for this page's ViewState.
                // That usually happens on the first load, or after something removed the key.
                DataTable dtReport = (DataTable)ViewState["CurrentTable"];
                if (dtReport == null)
                {
                    DataTable dt = new DataTable();
                    DataRow dr = null;
                    // Every column, amounts included, is typed as string, so debit and credit
                    // start as the text "0.00" and any arithmetic on them must parse the text
                    // first.
                    dt.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                    dt.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                    dt.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                    dt.Columns.Add(new DataColumn("DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                    dt.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    DataTable dt1 = new DataTable();
                    dr = dt.NewRow();
                    // The integer 1 is stored as "1" because the column is string-typed. MODE "0"
                    // marks the row the same way as in the other three seed methods.
                    dr["lblRowNumber"] = 1;
                    dr["CA_ACC_CODE"] = string.Empty;
                    dr["CA_TITLE"] = string.Empty;
                    dr["NARRATION"] = "";
                    dr["DEBIT"] = "0.00";
                    dr["CREDIT"] = "0.00";
                    dr["SUB_LEDGER"] = "";
                    dr["DESC"] = string.Empty;
                    dr["CC_COSTCNTR_CODE"] = string.Empty;
                    dr["CC_DESC"] = string.Empty;
                    dr["BGT_ANALYSIS"] = string.Empty;
                    dr["BGT_DESC"] = string.Empty;
                    dr["MODE"] = "0";
                    dt.Rows.Add(dr);
                    // The table goes into ViewState before binding so later postbacks work from
                    // the same rows the grid shows. Selecting Items[0] depends on the bind having
                    // produced exactly the one row added above.
                    ViewState["CurrentTable"] = dt;
                    gv_Cheque.DataSource = dt;
                    gv_Cheque.DataBind();
                    (gv_Cheque.MasterTableView.Items[0]).Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a ViewState entry that is not a DataTable, is logged and
                // shown as an error message rather than thrown. The grid then keeps whatever state
                // it had.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Seeds the reference grid with one empty invoice, date and PO/GRN/contract reference row.
        /// Unlike the cheque setup, it rebuilds every time it is called.
        /// </summary>
        private void SetInitalRowToGridReference()
        {
            try
            {
                DataTable dt = new DataTable();
                DataRow dr = null;
                dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                DataTable dt1 = new DataTable();
                dr = dt.NewRow();
                dr["RowNumber"] = 1;
                dr["CAD_INVOICE_NO"] = string.Empty;
                dr["CAD_INVOICE_DT"] = string.Empty;
                dr["CAD_POREF"] = string.Empty;
                dr["CAD_GRNREF"] = string.Empty;
                dr["CAD_CONTRACTREF"] = string.Empty;
                dr["MODE"] = "0";
                dt.Rows.Add(dr);
                // This assignment replaces any existing "ReferenceTable", so calling this method
                // after rows were entered discards them.
                ViewState["ReferenceTable"] = dt;
                gv_Ref.DataSource = dt;
                gv_Ref.DataBind();
                (gv_Ref.MasterTableView.Items[0]).Selected = true;
            }
            catch (System.Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Seeds the withholding grid with one row. The account code comes from a stored
        /// preference, and the rate, description and type come from the party in COAP_CODE.
        /// </summary>
        private void SetInitalRowToGridWHT()
        {
            try
            {
                string whtacccode = string.Empty;
                string whtaccounttype = string.Empty;
                // Looks up one preference row by its property code in the first table of
                // _dsPreference. That dataset must already be loaded, or the Tables[0] access
                // throws into the catch.
                DataRow[] dr1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002800'");
                // A user value of "1" takes the account from COACR_CODE.Text. A value of "0", any
                // other value, or no matching preference row leaves the account code empty.
                if (dr1.Count() > 0)
                {
                    whtaccounttype = dr1[0]["PD_USERVALUE"].ToString();
                    if (whtaccounttype == "0")
                    {
                        whtacccode = string.Empty;
                    }
                    if (whtaccounttype == "1")
                    {
                        whtacccode = COACR_CODE.Text;
                    }
                }
                else
                {
                    whtacccode = string.Empty;
                }
                DataTable dt = new DataTable();
                DataRow dr = null;
                dt.Columns.Add(new DataColumn("RowNum", typeof(string)));
                dt.Columns.Add(new DataColumn("ST_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("ST_WHT_RATE", typeof(string)));
                dt.Columns.Add(new DataColumn("ST_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("WHT_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("DISP_WHTAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("WHT_TAXAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("WHT_TAXTRAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("CNTR_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("TXT_EXRE", typeof(string)));
                dt.Columns.Add(new DataColumn("TXT_EXNUM", typeof(string)));
                dt.Columns.Add(new DataColumn("EXE_DATE", typeof(string)));
                dt.Columns.Add(new DataColumn("ExE_AUTH", typeof(string)));
                dt.Columns.Add(new DataColumn("CWD_WHT_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                DataTable dt1 = new DataTable();
                decimal whtrateamt = 0;
                string withholdingdes = string.Empty;
                string withholdingtypecode = string.Empty;
                dr = dt.NewRow();
                // With no party code the rate stays 0 and the description and type stay empty, so
                // the row starts with a zero rate.
                if (!string.IsNullOrEmpty(COAP_CODE.Text))
                {
                    // The party lookup is passed COAP_CODE.Text as typed, hyphens included, while
                    // the STSP setup strips hyphens first. Its result replaces the shared
                    // _dtPaidTo field.
                    _dtPaidTo = GetWhtRateAndType(COAP_CODE.Text);
                    if (_dtPaidTo.Tables[0].Rows.Count > 0)
                    {
                        // Only the first returned row is used. A DBNull rate makes
                        // Convert.ToDecimal throw an InvalidCastException, which ends in the catch
                        // without binding the grid.
                        whtrateamt = Convert.ToDecimal(_dtPaidTo.Tables[0].Rows[0]["ST_WHT_RATE"]);
                        withholdingdes = _dtPaidTo.Tables[0].Rows[0]["ST_DESC"].ToString();
                        withholdingtypecode = _dtPaidTo.Tables[0].Rows[0]["ST_CODE"].ToString();
                    }
                }
                else
                {
                    whtrateamt = 0;
                    withholdingdes = string.Empty;
                    withholdingtypecode = string.Empty;
                }
                dr["RowNum"] = 1;
                dr["ST_DESC"] = withholdingdes;
                dr["ST_WHT_RATE"] = whtrateamt.ToString();
                dr["ST_CODE"] = withholdingtypecode;
                // This is the only amount set from a number instead of a quoted string. The string
                // column converts it on assignment.
                dr["WHT_AMT"] = 0.00;
                dr["DISP_WHTAMT"] = "0.00";
                dr["WHT_TAXAMT"] = "0.00";
                dr["WHT_TAXTRAMT"] = "0.00";
                dr["CNTR_NO"] = string.Empty;
                dr["TXT_EXRE"] = string.Empty;
                dr["TXT_EXNUM"] = string.Empty;
                dr["EXE_DATE"] = "";
                dr["ExE_AUTH"] = string.Empty;
                // Carries the preference-selected account code, so with preference "1" and
                // COACR_CODE "A-100" the row holds "A-100".
                dr["CWD_WHT_CODE"] = whtacccode;
                dr["MODE"] = "0";
                dt.Rows.Add(dr);
                // Any existing "WHTTable" is replaced, as with the reference grid.
                ViewState["WHTTable"] = dt;
                gv_WHT.DataSource = dt;
                gv_WHT.DataBind();
                (gv_WHT.MasterTableView.Items[0]).Selected = true;
            }
            catch (System.Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Seeds the STSP grid with one row. The row's sales tax amount is derived from the amount
        /// in txtDbtAmt and the supplier's sales-tax setting, and txtStspAmt is reset to "0".
        /// </summary>
        private void SetInitalRowToGridSTSP()
        {
            try
            {
                DataTable dt = new DataTable();
                DataRow dr = null;
                dt.Columns.Add(new DataColumn("RowN", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_STSP_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_STSP_RATE", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_STSP_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_SALESTAX_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("STSP_SALESTAXAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("CWD_WHT_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                DataTable dt1 = new DataTable();
                decimal stsprate = 0;
                string stsptypecode = string.Empty;
                string stspdes = string.Empty;
                string stspaccode = string.Empty;
                string whtaccounttype = string.Empty;
                // This uses the same preference rule as the withholding setup, with a different
                // property code. "1" takes COACR_CODE.Text, and anything else or no match gives an
                // empty account code.
                DataRow[] dr1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001702'");
                if (dr1.Count() > 0)
                {
                    whtaccounttype = dr1[0]["PD_USERVALUE"].ToString();
                    if (whtaccounttype == "0")
                    {
                        stspaccode = string.Empty;
                    }
                    if (whtaccounttype == "1")
                    {
                        stspaccode = COACR_CODE.Text;
                    }
                }
                else
                {
                    stspaccode = string.Empty;
                }
                dr = dt.NewRow();
                if (!string.IsNullOrEmpty(COAP_CODE.Text))
                {
                    // Hyphens are removed before the lookup, so a code typed as "12-345" is looked
                    // up as "12345".
                    _dtPaidTo = GetWhtRateAndType(Regex.Replace(COAP_CODE.Text, "[-]", string.Empty));
                    if (_dtPaidTo.Tables[0].Rows.Count > 0)
                    {
                        // Only the STSP rate is read from the party row here. A DBNull value
                        // throws into the catch.
                        stsprate = Convert.ToDecimal(_dtPaidTo.Tables[0].Rows[0]["SUP_STSP_RATE"]);
                        // The type code and description end up empty on both branches, so they
                        // never come from the lookup.
                        stsptypecode = string.Empty;
                        stspdes = string.Empty;
                    }
                }
                else
                {
                    stsprate = 0;
                    stsptypecode = string.Empty;
                    stspdes = string.Empty;
                }
                // This supplier check runs even when COAP_CODE is empty, in which case it is
                // passed an empty string. Its result is cast straight to DataSet.
                DataSet ds1 = (DataSet)vchr.IsSTSP(company, Regex.Replace(COAP_CODE.Text, "[-]", string.Empty)).GetMaster();
                // When no supplier row comes back, stsp_saltaxrate is not touched and keeps
                // whatever value the field held from an earlier call.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    string isStax = ds1.Tables[0].Rows[0]["SUP_SAL_TAXABLE"].ToString();
                    if (isStax == "1")
                    {
                        // SUP_SAL_TAXABLE must be exactly the string "1". Any other value, such as
                        // "Y" or "true", sets the rate to 0.
                        stsp_saltaxrate = Convert.ToDecimal(ds1.Tables[0].Rows[0]["SUP_STAX_STSP"]);
                    }
                    else
                    {
                        stsp_saltaxrate = 0;
                    }
                }
                // The raw debit text is kept unparsed and stored as-is in STSP_SALESTAXAMT below,
                // even when it is empty.
                string stspsaltaxamt = Convert.ToString(txtDbtAmt.Text);
                // This extracts the tax already contained in a tax-inclusive amount. For example,
                // 1180 at a rate of 18 gives 1180 × 18 / 118 = 180. An empty txtDbtAmt counts as
                // 0; non-numeric text throws a FormatException here, which goes to the catch. A
                // rate of 0 gives 0.
                decimal saltax_rate = ((string.IsNullOrEmpty(txtDbtAmt.Text) ? 0 : Convert.ToDecimal(txtDbtAmt.Text)) * stsp_saltaxrate) / (stsp_saltaxrate + 100);
                // The STSP amount box starts at "0" whenever the grid is re-seeded, matching the
                // "0.00" STSP amount in the new row.
                txtStspAmt.Text = "0";
                // decimal.Round with no mode rounds half to even. So 180.5 becomes 180 and 181.5
                // becomes 182, and values that are not exact halves go to the nearest whole
                // number.
                if (chk_roundst.Checked)
                {
                    saltax_rate = decimal.Round(saltax_rate);
                }
                // Without rounding, the full decimal precision is kept. For example, 1000 at a
                // rate of 18 gives 152.5423728813… with many decimal places stored as text.
                string saltxamt = saltax_rate.ToString();
                dr["RowN"] = 1;
                dr["CST_STSP_TYPE"] = stsptypecode;
                dr["CST_STSP_RATE"] = stsprate.ToString();
                dr["CST_STSP_AMT"] = "0.00";
                dr["CST_SALESTAX_AMT"] = saltxamt;
                dr["CST_DESC"] = string.Empty;
                // This is the debit box text, not the computed tax. The computed tax goes into
                // CST_SALESTAX_AMT.
                dr["STSP_SALESTAXAMT"] = stspsaltaxamt;
                dr["CWD_WHT_CODE"] = stspaccode;
                dr["MODE"] = "0";
                dt.Rows.Add(dr);
                // Any existing "STSPTable" is replaced by this one-row table.
                ViewState["STSPTable"] = dt;
                gv_STSP.DataSource = dt;
                gv_STSP.DataBind();

                (gv_STSP.MasterTableView.Items[0]).Selected = true;
            }
            catch (System.Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }
        #endregion Initial Grid Report

        #region Grid Access Level
        /// <summary>
        /// Copies the selected rows of one grid into a new table inside the returned DataSet. The
        /// index chooses the grid: 0 for cheque lines, 2 for withholding, 3 for references and 6
        /// for STSP. Any other index returns an empty DataSet with no tables.
        /// </summary>
        public DataSet GetSelectedRow(int index)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataRow dr = null;
            try
            {
                #region A Level
                // The blocks are separate if statements over one shared table. Only the block
                // matching index adds columns, so the table never mixes two column sets.
                if (index == 0)
                {
                    dt.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                    dt.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                    dt.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                    dt.Columns.Add(new DataColumn("DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                    dt.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // Only selected items are copied, in the order SelectedItems yields them. With
                    // nothing selected the loop body never runs.
                    foreach (Telerik.Web.UI.GridDataItem grdRow in gv_Cheque.SelectedItems)
                    {
                        // Each value is read from the grid item's data keys, so every named field
                        // must be among the grid's data keys. A null value makes ToString throw,
                        // and the method jumps to the catch.
                        string Row = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("lblRowNumber").ToString();
                        string acccode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CA_ACC_CODE").ToString();
                        string acctitle = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CA_TITLE").ToString();
                        string narra = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("NARRATION").ToString();
                        string dbt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("DEBIT").ToString();
                        string credit = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CREDIT").ToString();
                        string ledcode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("SUB_LEDGER").ToString();
                        string detdesc = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("DESC").ToString();
                        string retcost = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CC_COSTCNTR_CODE").ToString();
                        string retdesc = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CC_DESC").ToString();
                        string bgtanalcode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("BGT_ANALYSIS").ToString();
                        string bgtdesc = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("BGT_DESC").ToString();
                        string mode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("MODE").ToString();
                        dr = dt.NewRow();
                        // Values are copied as the strings read from the keys, so amounts and row
                        // numbers keep the formatting they had in the grid.
                        dr["lblRowNumber"] = Row;
                        dr["CA_ACC_CODE"] = acccode;
                        dr["CA_TITLE"] = acctitle;
                        dr["NARRATION"] = narra;
                        dr["DEBIT"] = dbt;
                        dr["CREDIT"] = credit;
                        dr["SUB_LEDGER"] = ledcode;
                        dr["DESC"] = detdesc;
                        dr["CC_COSTCNTR_CODE"] = retcost;
                        dr["CC_DESC"] = retdesc;
                        dr["BGT_ANALYSIS"] = bgtanalcode;
                        dr["BGT_DESC"] = bgtdesc;
                        dr["MODE"] = mode;
                        dt.Rows.Add(dr);
                        // The table is attached to the DataSet on the first copied row only. With
                        // no selection the DataSet has no tables, so callers must check
                        // Tables.Count before using Tables[0].
                        if (dt.DataSet == null) ds.Tables.Add(dt);
                    }
                }
                #endregion

                #region C Level
                // These withholding columns match the seed table's columns except CWD_WHT_CODE,
                // which is not copied back.
                if (index == 2)
                {
                    dt.Columns.Add(new DataColumn("RowNum", typeof(string)));
                    dt.Columns.Add(new DataColumn("ST_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("ST_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("ST_WHT_RATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("DISP_WHTAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_TAXAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_TAXTRAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CNTR_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("TXT_EXRE", typeof(string)));
                    dt.Columns.Add(new DataColumn("TXT_EXNUM", typeof(string)));
                    dt.Columns.Add(new DataColumn("EXE_DATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("ExE_AUTH", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // This loop reads gv_WHT's selection, independent of which grid the user last
                    // touched.
                    foreach (Telerik.Web.UI.GridDataItem grdRow in gv_WHT.SelectedItems)
                    {
                        string Row = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("RowNum").ToString();
                        string wt_text = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("ST_DESC").ToString();
                        string wt_code = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("ST_CODE").ToString();
                        string wt_rate = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("ST_WHT_RATE").ToString();
                        string wt_amt_tran = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("WHT_AMT").ToString();
                        string wt_amt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("DISP_WHTAMT").ToString();
                        string wt_taxamt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("WHT_TAXAMT").ToString();
                        string wt_taxtramt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("WHT_TAXTRAMT").ToString();
                        string wt_special = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CNTR_NO").ToString();
                        string wt_exempted = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("TXT_EXRE").ToString();
                        string wt_exenumber = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("TXT_EXNUM").ToString();
                        string wt_exedate = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("EXE_DATE").ToString();
                        string wt_exeauthority = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("ExE_AUTH").ToString();
                        string mode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("MODE").ToString();
                        dr = dt.NewRow();
                        dr["RowNum"] = Row;
                        dr["ST_DESC"] = wt_text;
                        dr["ST_CODE"] = wt_code;
                        dr["ST_WHT_RATE"] = wt_rate;
                        dr["WHT_AMT"] = wt_amt_tran;
                        dr["DISP_WHTAMT"] = wt_amt;
                        dr["WHT_TAXAMT"] = wt_taxamt;
                        dr["WHT_TAXTRAMT"] = wt_taxtramt;
                        dr["CNTR_NO"] = wt_special;
                        dr["TXT_EXRE"] = wt_exempted;
                        dr["TXT_EXNUM"] = wt_exenumber;
                        dr["EXE_DATE"] = wt_exedate;
                        dr["ExE_AUTH"] = wt_exeauthority;
                        dr["MODE"] = mode;
                        dt.Rows.Add(dr);
                        // This uses the same first-row attach rule as the cheque branch, so an
                        // empty withholding selection also yields a DataSet with no tables.
                        if (dt.DataSet == null) ds.Tables.Add(dt);
                    }
                }
                #endregion

                #region D Level
                // The reference columns are the same seven as in the reference seed table, so the
                // copy holds the full row.
                if (index == 3)
                {
                    dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // Invoice date and the reference fields come back as the grid stored them,
                    // with no date parsing.
                    foreach (Telerik.Web.UI.GridDataItem grdRow in gv_Ref.SelectedItems)
                    {
                        string Row = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("RowNumber").ToString();
                        string invoiceno = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CAD_INVOICE_NO").ToString();
                        string invoicedate = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CAD_INVOICE_DT").ToString();
                        string poreference = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CAD_POREF").ToString();
                        string grnreference = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CAD_GRNREF").ToString();
                        string contractreference = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CAD_CONTRACTREF").ToString();
                        string mode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("MODE").ToString();
                        dr = dt.NewRow();
                        dr["RowNumber"] = Row;
                        dr["CAD_INVOICE_NO"] = invoiceno;
                        dr["CAD_INVOICE_DT"] = invoicedate;
                        dr["CAD_POREF"] = poreference;
                        dr["CAD_GRNREF"] = grnreference;
                        dr["CAD_CONTRACTREF"] = contractreference;
                        dr["MODE"] = mode;
                        dt.Rows.Add(dr);
                        if (dt.DataSet == null) ds.Tables.Add(dt);
                    }
                }
                #endregion
                #region Stsp Level
                // The STSP copy leaves out CST_DESC and CWD_WHT_CODE from the seed table's
                // columns, so those two values are not returned.
                if (index == 6)
                {
                    dt.Columns.Add(new DataColumn("RowN", typeof(string)));
                    dt.Columns.Add(new DataColumn("CST_STSP_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CST_STSP_RATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("CST_STSP_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CST_SALESTAX_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("STSP_SALESTAXAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // The rate and amount values stay strings here, so any calculation on them
                    // needs parsing by the caller.
                    foreach (Telerik.Web.UI.GridDataItem grdRow in gv_STSP.SelectedItems)
                    {
                        string Row = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("RowN").ToString();
                        string stsptypecode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CST_STSP_TYPE").ToString();
                        string stsprate = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CST_STSP_RATE").ToString();
                        string stspamt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CST_STSP_AMT").ToString();
                        string stspsaltaxamt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("CST_SALESTAX_AMT").ToString();
                        string stspaddsaltaxamt = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("STSP_SALESTAXAMT").ToString();
                        string mode = ((Telerik.Web.UI.GridEditableItem)grdRow).GetDataKeyValue("MODE").ToString();
                        dr = dt.NewRow();
                        dr["RowN"] = Row;
                        dr["CST_STSP_TYPE"] = stsptypecode;
                        dr["CST_STSP_RATE"] = stsprate;
                        dr["CST_STSP_AMT"] = stspamt;
                        dr["CST_SALESTAX_AMT"] = stspsaltaxamt;
                        dr["STSP_SALESTAXAMT"] = stspaddsaltaxamt;
                        dr["MODE"] = mode;
                        dt.Rows.Add(dr);
                        // This uses the same first-row attach rule, so an empty STSP selection
                        // gives a DataSet with no tables.
                        if (dt.DataSet == null) ds.Tables.Add(dt);
                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {

                // A failure partway through a loop still returns the DataSet below. That DataSet
                // may hold some rows, or no table if the first row failed.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
            // The DataSet is returned in every case, never null. Callers can always inspect
            // Tables.Count.
            return ds;
        }
        #endregion Grid Access Level
    }
}
