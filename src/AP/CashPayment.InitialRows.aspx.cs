/*
 * Seeds the cash payment page's four editable grids with one blank starting row each. Every method
 * builds a DataTable whose columns are all strings and fills a single row with empty text or
 * "0.00" amounts. It then saves the table in ViewState under its own key, binds it to a Telerik
 * grid and selects that grid's first item, so the table is kept across postbacks. The cash grid
 * alone depends on other page state: it is skipped when "CurrentTable" is already present, and it
 * takes its default rate from the supplier table in "_dsSupplier". Any failure is logged and shown
 * in lblError rather than thrown.
 */
using iSherp_Core;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Creates the cash detail table only when page state has no "CurrentTable" entry. When
        /// that entry exists the method does nothing, so an existing grid and its data are left as
        /// they are. It needs "_dsSupplier" to be loaded into page state before it is called.
        /// </summary>
        private void SetInitalRowToGridCash()
        {
            try
            {
                // Only tested for null; the table's contents are never read here.
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                // Read before the null check so the supplier row is at hand when the default rate
                // is filled in. A missing entry yields null here without throwing; the failure
                // comes later, at the rate line.
                DataTable dtVCHHDR_TUR_CODE = (DataTable)ViewState["_dsSupplier"];
                if (dtCurrentTable == null)
                {
                    // Every column is typed string, so amounts and rates are kept as text such as
                    // "0.00", and anything that adds them up has to parse them first.
                    DataTable dt = new DataTable();
                    DataRow dr = null;
                    // The assignments below address cells by these exact names. Assigning to a
                    // name not added here throws ArgumentException, which lands in the catch.
                    dt.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHQAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_TXABLEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTRATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPREASON", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPDATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPISSUEAUTH", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_RATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STAX_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_ACC", typeof(string)));
                    dt.Columns.Add(new DataColumn("STSP_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CONTNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTACC", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTCSTCNTR", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_CCDESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS1", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC1", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS2", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC2", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS3", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC3", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS4", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC4", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS5", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC5", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_NARRATION", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_PARTY_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PARTY_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("REG_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("REG_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("CNT_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHEQUEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHALANNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_GAINLOSS", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_PD_STSP_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CO_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_SITE_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CD_PERIOD", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHQTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_TRANNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // NewRow gives a row shaped by the columns above but not yet part of the
                    // table; it joins the table only at Rows.Add.
                    dr = dt.NewRow();
                    // The int 1 is stored as the text "1" because the column is a string column.
                    dr["lblRowNumber"] = 1;
                    // Amounts default to "0.00" and codes and descriptions to empty strings rather
                    // than DBNull, so the grid shows blank cells and ToString on them returns "".
                    dr["PAYDTL_CHQAMT"] = "0.00";
                    dr["PAYDTL_TXABLEAMT"] = "0.00";
                    dr["PAYDTL_WHTTYPE"] = string.Empty;
                    dr["PAYDTL_WHTRATE"] = "0.00";
                    dr["PAYDTL_WHTAMT"] = "0.00";
                    dr["PAYDTL_EXEMPREASON"] = string.Empty;
                    dr["PAYDTL_EXEMPNO"] = string.Empty;
                    dr["PAYDTL_EXEMPDATE"] = string.Empty;
                    dr["PAYDTL_EXEMPISSUEAUTH"] = string.Empty;
                    dr["PAYDTL_STSP_TYPE"] = string.Empty;
                    // The first supplier row in page state supplies the default rate; a value of
                    // "&nbsp;" (an empty grid cell's HTML text) becomes "0.00". If "_dsSupplier"
                    // is missing from page state or its view has no rows, this line throws and the
                    // catch below reports it, leaving the grid unbound.
                    dr["PAYDTL_STSP_RATE"] = dtVCHHDR_TUR_CODE.DefaultView[0]["Stsp"].ToString() == "&nbsp;" ? "0.00" : dtVCHHDR_TUR_CODE.DefaultView[0]["Stsp"].ToString();
                    dr["PAYDTL_STSP_AMT"] = "0.00";
                    dr["PAYDTL_STAX_AMT"] = "0.00";
                    dr["PAYDTL_STSP_ACC"] = string.Empty;
                    dr["STSP_DESC"] = string.Empty;
                    dr["PAYDTL_CONTNO"] = string.Empty;
                    dr["PAYDTL_WHTACC"] = string.Empty;
                    dr["WHT_DESC"] = string.Empty;
                    dr["PAYDTL_WHTCSTCNTR"] = string.Empty;
                    dr["WHT_CCDESC"] = string.Empty;
                    dr["PAYDTL_WHTANLYS1"] = string.Empty;
                    dr["WHT_ADESC1"] = string.Empty;
                    dr["PAYDTL_WHTANLYS2"] = string.Empty;
                    dr["WHT_ADESC2"] = string.Empty;
                    dr["PAYDTL_WHTANLYS3"] = string.Empty;
                    dr["WHT_ADESC3"] = string.Empty;
                    dr["PAYDTL_WHTANLYS4"] = string.Empty;
                    dr["WHT_ADESC4"] = string.Empty;
                    dr["PAYDTL_WHTANLYS5"] = string.Empty;
                    dr["WHT_ADESC5"] = string.Empty;
                    dr["PAYDTL_NARRATION"] = string.Empty;
                    dr["PAYDTL_PARTY_CODE"] = string.Empty;
                    dr["PARTY_DESC"] = string.Empty;
                    dr["REG_CODE"] = string.Empty;
                    dr["REG_DESC"] = string.Empty;
                    dr["CNT_CODE"] = string.Empty;
                    // PAYDTL_CHEQUEAMT is a separate column from PAYDTL_CHQAMT; each starts at
                    // "0.00".
                    dr["PAYDTL_CHEQUEAMT"] = "0.00";
                    dr["PAYDTL_CHALANNO"] = string.Empty;
                    // Unlike the other amount columns, PAYDTL_GAINLOSS starts empty, not "0.00".
                    dr["PAYDTL_GAINLOSS"] = string.Empty;
                    dr["PAYDTL_PD_STSP_AMT"] = "0.00";
                    dr["PAYDTL_CO_CODE"] = string.Empty;
                    dr["PAYDTL_SITE_CODE"] = string.Empty;
                    dr["PAYDTL_YEAR"] = string.Empty;
                    dr["PAYDTL_CD_PERIOD"] = string.Empty;
                    dr["PAYDTL_NO"] = string.Empty;
                    dr["PAYDTL_CHQTYPE"] = string.Empty;
                    dr["PAYDTL_TRANNO"] = string.Empty;
                    // MODE starts as "0"; the voucher and reference tables start their MODE column
                    // with the same value.
                    dr["MODE"] = "0";
                    dt.Rows.Add(dr);
                    // Stored before binding, so page state already holds the table even if binding
                    // or the selection below throws.
                    ViewState["Cash"] = dt;
                    // Binding a table with exactly one row produces exactly one grid item.
                    gv_Cash.DataSource = dt;
                    gv_Cash.DataBind();
                    // Index 0 exists only because one row was bound. Selecting it highlights the
                    // new blank row in the grid.
                    gv_Cash.MasterTableView.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // All four methods share this handling: the exception goes to ErrorLogger.AddError
                // and its message is shown in red in lblError. The method then returns normally,
                // so the caller cannot tell that the grid was not set up.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Unlike the cash grid, this runs without any guard, so each call replaces "VoucherDetail"
        /// with a fresh one-row table and drops whatever rows were held there before.
        /// </summary>
        private void SetInitalRowToGridVoucherDetail()
        {
            try
            {
                DataTable dt = new DataTable();
                DataRow dr = null;
                // The row number column here is "RowNumber", not "lblRowNumber". This table has
                // one analysis/description pair plus currency, reference and quantity columns, and
                // no MODE column.
                dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_ACC_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DR_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_CR_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_COSTCNTR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_COSTCNTR_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_PARTY_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_PARTY_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DESC", typeof(string)));
                // VD_CURR_CODE comes before the analysis columns in column order although it is
                // filled last below; cells are set by name, so the order of assignment does not
                // matter.
                dt.Columns.Add(new DataColumn("VD_CURR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_ANALYSIS1", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DESC1", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_REF", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_QUANTITY", typeof(string)));
                dr = dt.NewRow();
                dr["RowNumber"] = 1;
                dr["VD_CO_CODE"] = string.Empty;
                dr["VD_VCHR_TYPE"] = string.Empty;
                dr["VD_YEAR"] = string.Empty;
                // VD_VCHR_PER starts as "0" while the other code fields start empty.
                dr["VD_VCHR_PER"] = "0";
                dr["VD_VCHR_NO"] = string.Empty;
                dr["VD_DT"] = string.Empty;
                dr["VD_ACC_CODE"] = string.Empty;
                dr["VD_ACC_TITLE"] = string.Empty;
                // Debit and credit both start at "0.00", so the blank line adds nothing to either
                // side.
                dr["VD_DR_AMT"] = "0.00";
                dr["VD_CR_AMT"] = "0.00";
                dr["VD_COSTCNTR_CODE"] = string.Empty;
                dr["VD_COSTCNTR_TITLE"] = string.Empty;
                dr["VD_PARTY_CODE"] = string.Empty;
                dr["VD_PARTY_DESC"] = string.Empty;
                dr["VD_DESC"] = string.Empty;
                dr["VD_ANALYSIS1"] = string.Empty;
                dr["VD_DESC1"] = string.Empty;
                dr["VD_REF"] = string.Empty;
                dr["VD_QUANTITY"] = string.Empty;
                dr["VD_CURR_CODE"] = string.Empty;
                dt.Rows.Add(dr);
                // Overwrites any earlier table under this key.
                ViewState["VoucherDetail"] = dt;
                GrdVchrDtl.DataSource = dt;
                GrdVchrDtl.DataBind();
                // Same first-item selection as the cash grid; it relies on the single row added
                // above.
                GrdVchrDtl.MasterTableView.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Resets the "Voucher" grid in the same unguarded way. Its table shares RowNumber through
        /// VD_DESC and the first analysis pair with the detail table. It adds four more
        /// analysis/description pairs and a MODE column, and has no currency, reference or quantity
        /// column.
        /// </summary>
        private void SetInitalRowToGridVoucher()
        {
            try
            {
                DataTable dt = new DataTable();
                DataRow dr = null;
                dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_ACC_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DR_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_CR_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_COSTCNTR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_COSTCNTR_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_PARTY_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_PARTY_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("VD_DESC", typeof(string)));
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
                // MODE appears here but not in the voucher detail table, so code that reads MODE
                // works only on this table and the cash and reference ones.
                dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                dr = dt.NewRow();
                dr["RowNumber"] = 1;
                dr["VD_CO_CODE"] = string.Empty;
                dr["VD_VCHR_TYPE"] = string.Empty;
                dr["VD_YEAR"] = string.Empty;
                dr["VD_VCHR_PER"] = "0";
                dr["VD_VCHR_NO"] = string.Empty;
                dr["VD_DT"] = string.Empty;
                dr["VD_ACC_CODE"] = string.Empty;
                dr["VD_ACC_TITLE"] = string.Empty;
                dr["VD_DR_AMT"] = "0.00";
                dr["VD_CR_AMT"] = "0.00";
                dr["VD_COSTCNTR_CODE"] = string.Empty;
                dr["VD_COSTCNTR_TITLE"] = string.Empty;
                dr["VD_PARTY_CODE"] = string.Empty;
                dr["VD_PARTY_DESC"] = string.Empty;
                dr["VD_DESC"] = string.Empty;
                dr["VD_ANALYSIS1"] = string.Empty;
                dr["VD_DESC1"] = string.Empty;
                dr["VD_ANALYSIS2"] = string.Empty;
                dr["VD_DESC2"] = string.Empty;
                dr["VD_ANALYSIS3"] = string.Empty;
                dr["VD_DESC3"] = string.Empty;
                dr["VD_ANALYSIS4"] = string.Empty;
                dr["VD_DESC4"] = string.Empty;
                dr["VD_ANALYSIS5"] = string.Empty;
                dr["VD_DESC5"] = string.Empty;
                dr["MODE"] = "0";
                dt.Rows.Add(dr);
                // Kept under "Voucher", a different key from "VoucherDetail", so the two grids
                // hold separate tables that never share rows.
                ViewState["Voucher"] = dt;
                gv_Vch.DataSource = dt;
                gv_Vch.DataBind();
                // Selecting item 0 again depends on exactly one row having been bound just above.
                gv_Vch.MasterTableView.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Seeds the reference grid with a single blank row of the CAD_ columns, replacing whatever
        /// "Reference" held.
        /// </summary>
        private void SetInitalRowToGridReference()
        {
            try
            {
                DataTable dt = new DataTable();
                DataRow dr = null;
                // Its row number column is "RowNum", a third spelling beside "lblRowNumber" and
                // "RowNumber", so code that reads row numbers has to use the name belonging to the
                // grid it works on.
                dt.Columns.Add(new DataColumn("RowNum", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                dt.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                DataTable REFINVDT = new DataTable();
                dr = dt.NewRow();
                // As in the other tables, the int is stored as the text "1".
                dr["RowNum"] = 1;
                dr["CAD_INVOICE_NO"] = string.Empty;
                dr["CAD_INVOICE_DT"] = string.Empty;
                dr["CAD_POREF"] = string.Empty;
                dr["CAD_GRNREF"] = string.Empty;
                dr["CAD_CONTRACTREF"] = string.Empty;
                dr["MODE"] = "0";
                dt.Rows.Add(dr);

                // Saved before binding, so ViewState["Reference"] is already replaced even if the
                // bind or selection then fails.
                ViewState["Reference"] = dt;
                gv_Ref.DataSource = dt;
                gv_Ref.DataBind();
                gv_Ref.MasterTableView.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                // Same handling as the other three methods; an error here leaves gv_Ref unbound or
                // without a selected item but does not stop the page.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
