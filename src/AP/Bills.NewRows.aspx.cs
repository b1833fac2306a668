/*
 * Keeps two editable grids on the Bills page backed by DataTables that live in ViewState between
 * postbacks. Bill detail lines are stored under "CurrentTable" and shown in gv_Cheque. Invoice,
 * order and contract references are stored under "ReferenceTable" and shown in gv_Vch.
 * AddNewRowToGrid appends one blank, defaulted row to the chosen table and rebinds its grid, and
 * it calls a builder method instead when that table is not yet in ViewState. Each builder creates
 * an all-string schema, adds row number 1, stores the table, binds the grid and selects its first
 * item; exceptions are logged and shown in lblError, not rethrown.
 */
using System;
using iSherp_Core;
using Telerik.Web.UI;
using System.Transactions;
using System.Data;
using System.Data.SqlClient;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Adds a blank row to one grid chosen by index: 0 selects the bill detail table, 3 the
        /// reference table, and any other value does nothing beyond clearing the message. The
        /// caller gets no return value; the effect is the updated ViewState table and the rebound
        /// grid. A table that exists but has zero rows is left as it is, because neither the append
        /// branch nor the builder runs for it.
        /// </summary>
        private void AddNewRowToGrid(int index)
        {
            try
            {
                // The previous status message and error image are cleared first, so after this
                // call only an error raised in this call, shown by the catch block below, is
                // visible.
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;


                // The two branches are separate if statements rather than else-if, but index holds
                // a single value, so at most one of them runs.
                if (index == 0)
                {
                    // The cast yields null when nothing was stored under this key, for example
                    // before the grid was first set up; that null is what sends control to the
                    // builder below.
                    DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                    DataRow drCurrentRow = null;

                    if (dtCurrentTable != null)
                    {
                        if (dtCurrentTable.Rows.Count > 0)
                        {

                            // The new row number is the current count plus one, so with three rows
                            // present the new row gets 4; it continues the existing numbering only
                            // while those rows run from 1 to n.
                            int rowIndex = dtCurrentTable.Rows.Count;
                            // NewRow gives a row with this table's columns but does not add it.
                            // Every column set below must exist in the schema built by
                            // SetInitalRowToGridBillDetail, otherwise the indexer throws and the
                            // catch block reports the error.
                            drCurrentRow = dtCurrentTable.NewRow();
                            // Every column is typed string, so the number is stored as its text
                            // form.
                            drCurrentRow["lblRowNumber"] = rowIndex+1;
                            drCurrentRow["BD_PRD_CODE"] = string.Empty;
                            drCurrentRow["PROD_DESC"] = string.Empty;
                            drCurrentRow["BD_DEBIT_ACC"] = string.Empty;
                            drCurrentRow["BD_DEBIT_TITLE"] = string.Empty;
                            drCurrentRow["BD_SUPP_INV"] = string.Empty;
                            drCurrentRow["BD_SUPPINV_DT"] = string.Empty;
                            // Quantity, rate and amount columns start as the text "0.00", while
                            // code, title and type columns start empty, so code parsing these
                            // fields as numbers reads zero rather than empty text.
                            drCurrentRow["BD_QTY_ORD"] = "0.00";
                            drCurrentRow["BD_QTY_RECVD"] = "0.00";
                            drCurrentRow["BD_RATE"] = "0.00";
                            drCurrentRow["BD_GROSS_AMT"] = "0.00";
                            drCurrentRow["BD_WHT_TYPE"] = string.Empty;
                            drCurrentRow["BD_WHTRATE"] = "0.00";
                            drCurrentRow["BD_TAXEXMPTREASON"] = string.Empty;
                            drCurrentRow["BD_DISC_TYPE"] = string.Empty;
                            drCurrentRow["BD_DISC_RATE"] = "0.00";
                            drCurrentRow["BD_DISC_AMT"] = "0.00";
                            drCurrentRow["BD_SALESTAX_TYPE"] = string.Empty;
                            // BD_SALESTAX_RATE starts empty here, unlike most other rate columns,
                            // and BD_PRT_STSP_PERC below does the same; the builder uses identical
                            // defaults, so a first row and an appended row look alike.
                            drCurrentRow["BD_SALESTAX_RATE"] = string.Empty;
                            drCurrentRow["BD_SALESTAX_AMT"] = "0.00";
                            drCurrentRow["BD_STSP_TYPE"] = string.Empty;
                            drCurrentRow["BD_STSP_RATE"] = "0.00";
                            drCurrentRow["BD_STSP_AMT"] = "0.00";
                            drCurrentRow["BD_STSP_ACC"] = string.Empty;
                            drCurrentRow["BD_STSP_TITLE"] = string.Empty; ;
                            drCurrentRow["BD_CED_RULE"] = string.Empty;
                            drCurrentRow["BD_CED_UNITRATE"] = "0.00";
                            drCurrentRow["BD_EXCSDUTY_RATE"] = "0.00";
                            drCurrentRow["BD_EXCSDUTY_AMT"] = "0.00";
                            drCurrentRow["BD_CUSTOMDUTY_RATE"] = "0.00";
                            drCurrentRow["BD_PACKCHRG"] = "0.00";
                            drCurrentRow["BD_SRVCCHRG"] = "0.00";
                            drCurrentRow["BD_FRGTCHRG"] = "0.00";
                            drCurrentRow["BD_LOADCHRG"] = "0.00";
                            drCurrentRow["BD_FUR_AC"] = string.Empty;
                            drCurrentRow["BD_FURTAX_RATE"] = "0.00";
                            drCurrentRow["BD_FURTAX_AMT"] = "0.00";
                            drCurrentRow["BD_NET_AMT"] = "0.00";
                            drCurrentRow["BD_TAXABLE_AMT"] = "0.00";
                            drCurrentRow["BD_COSTCNTR_CODE"] = string.Empty;
                            drCurrentRow["BD_COSTCNTR_TITLE"] = string.Empty;
                            drCurrentRow["BD_NARR"] = string.Empty;
                            drCurrentRow["BD_PRODANALYSIS1"] = string.Empty;
                            drCurrentRow["PRODANALYSIS1_DESC"] = string.Empty;
                            drCurrentRow["BD_PARTY_CODE"] = string.Empty;
                            drCurrentRow["BD_PARTY_TITLE"] = string.Empty;
                            drCurrentRow["BD_SALES_TAX_SETOFF"] = "0.00";
                            drCurrentRow["BD_EXCLSIV_TXAMT_PYBL"] = "0.00";
                            drCurrentRow["BD_EXCLSIV_TXAMT_SETOFF"] = "0.00";
                            drCurrentRow["BD_SALES_TAX_PYBLE"] = "0.00";
                            drCurrentRow["REG_CODE"] = string.Empty;
                            drCurrentRow["BD_ADV_RATE"] = "0.00";
                            drCurrentRow["BD_ADV_ACC"] = string.Empty;
                            drCurrentRow["BD_ADV_AMT"] = "0.00";
                            drCurrentRow["BD_PRT_TYPE"] = string.Empty;
                            drCurrentRow["BD_STAXAPPLY"] = string.Empty;
                            drCurrentRow["BD_PRT_STSP_PERC"] = string.Empty;
                            drCurrentRow["BD_PRT_STAX_AMT"] = "0.00";
                            drCurrentRow["BD_PRT_STSP_ACC"] = string.Empty;
                            drCurrentRow["BD_PRT_STSP_TITLE"] = string.Empty;
                            drCurrentRow["BD_CO_CODE"] = string.Empty;
                            drCurrentRow["BD_SITE_CODE"] = string.Empty;
                            drCurrentRow["BD_YEAR"] = string.Empty;
                            drCurrentRow["BD_PERIOD"] = string.Empty;
                            drCurrentRow["BD_NO"] = string.Empty;
                            drCurrentRow["BD_TRANSNO"] = string.Empty;
                            // Every new row in either table gets MODE "0", the same value the
                            // builders give the first row.
                            drCurrentRow["MODE"] = "0";
                            // The row only becomes part of the table, and so of the grid, once
                            // Rows.Add is called.
                            dtCurrentTable.Rows.Add(drCurrentRow);
                            // The table is written back under the same key so the next postback
                            // reads the grid contents including this row.
                            ViewState["CurrentTable"] = dtCurrentTable;
                            // Rebinding right after the change makes the grid show the new row in
                            // this response; without it the grid keeps showing its earlier data.
                            gv_Cheque.DataSource = dtCurrentTable;
                            gv_Cheque.DataBind();

                        }

                    }

                    else
                    {
                        // No table is stored yet, so the builder creates the schema with a single
                        // row numbered 1 instead of appending.
                        SetInitalRowToGridBillDetail();
                    }
                }

                // The branch for index 3 reads the table kept under "ReferenceTable" in page state.
                if (index == 3)
                {
                    // Mirrors the index 0 branch, using the seven-column schema of
                    // SetInitalRowToGridAttachement and binding gv_Vch instead of gv_Cheque.
                    DataTable dtCurrentTableLocal = (DataTable)ViewState["ReferenceTable"];
                    DataRow drCurrentRowLocal = null;

                    if (dtCurrentTableLocal != null)
                    {
                        if (dtCurrentTableLocal.Rows.Count > 0)
                        {

                            int rowIndex = dtCurrentTableLocal.Rows.Count;
                            drCurrentRowLocal = dtCurrentTableLocal.NewRow();
                            // This table names its counter column RowNumber, not lblRowNumber as
                            // the bill detail table does; with two rows present the new one gets
                            // 3.
                            drCurrentRowLocal["RowNumber"] = rowIndex + 1;
                            drCurrentRowLocal["CAD_INVOICE_NO"] = string.Empty;
                            drCurrentRowLocal["CAD_INVOICE_DT"] = string.Empty;
                            drCurrentRowLocal["CAD_POREF"] = string.Empty;
                            drCurrentRowLocal["CAD_GRNREF"] = string.Empty;
                            drCurrentRowLocal["CAD_CONTRACTREF"] = string.Empty;
                            drCurrentRowLocal["MODE"] = "0";
                            dtCurrentTableLocal.Rows.Add(drCurrentRowLocal);
                            // Written back so a later postback with index 3 appends after this row
                            // rather than after the older contents.
                            ViewState["ReferenceTable"] = dtCurrentTableLocal;
                            gv_Vch.DataSource = dtCurrentTableLocal;
                            gv_Vch.DataBind();
                        }

                    }

                    else
                    {
                        // A null table leads to the builder, which creates the reference table
                        // with its first row.
                        SetInitalRowToGridAttachement();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from either branch end here: logged, then shown in red in lblError, and
                // the method returns normally, leaving the table as it stood at the point of
                // failure.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds the bill detail table only when ViewState holds none under "CurrentTable"; if one
        /// exists the call does nothing, so this method never replaces existing lines. After
        /// building, it stores the table, binds gv_Cheque and selects the first grid item.
        /// </summary>
        private void SetInitalRowToGridBillDetail()
        {
            try
            {
                // Only a missing table is built; a table that is present but empty is not refilled
                // here.
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                if (dt == null)
                {
                    DataTable dtCurrentTable = new DataTable();
                    DataRow drCurrentRow = null;

                    // All columns are typed string, including quantities and amounts, so values
                    // are kept and bound as text and any arithmetic must parse them. These are the
                    // names AddNewRowToGrid fills for each appended row, so a column added or
                    // renamed here must also change there.
                    dtCurrentTable.Columns.Add(new DataColumn("lblRowNumber",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRD_CODE",
                         typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("PROD_DESC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_DEBIT_ACC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_DEBIT_TITLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SUPP_INV",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SUPPINV_DT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_QTY_ORD",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_QTY_RECVD",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_RATE",
                       typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_GROSS_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_WHT_TYPE",
                       typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_WHTRATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_TAXEXMPTREASON",
                         typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_DISC_TYPE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_DISC_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_DISC_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_TYPE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_TYPE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_AMT",
                       typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_ACC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_TITLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_CED_RULE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_CED_UNITRATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_EXCSDUTY_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_EXCSDUTY_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_CUSTOMDUTY_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PACKCHRG",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SRVCCHRG",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_FRGTCHRG",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_LOADCHRG",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_FUR_AC",
                       typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_FURTAX_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_FURTAX_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_NET_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_TAXABLE_AMT",
                       typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_COSTCNTR_CODE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_COSTCNTR_TITLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_NARR",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRODANALYSIS1",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("PRODANALYSIS1_DESC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PARTY_CODE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PARTY_TITLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SALES_TAX_SETOFF",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_PYBL",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_SETOFF",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SALES_TAX_PYBLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("REG_CODE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_ADV_RATE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_ADV_ACC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_ADV_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRT_TYPE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_STAXAPPLY",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRT_STSP_PERC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRT_STAX_AMT",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRT_STSP_ACC",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PRT_STSP_TITLE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_CO_CODE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_SITE_CODE",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_YEAR",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_PERIOD",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_NO",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("BD_TRANSNO",
                        typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("MODE",
                        typeof(string)));

                    // The first row uses the same defaults as the rows appended in
                    // AddNewRowToGrid.
                    drCurrentRow = dtCurrentTable.NewRow();
                    // Counting starts at 1, so the next appended row, computed as row count plus
                    // one, gets 2.
                    drCurrentRow["lblRowNumber"] = 1;
                    drCurrentRow["BD_PRD_CODE"] = string.Empty;
                    drCurrentRow["PROD_DESC"] = string.Empty;
                    drCurrentRow["BD_DEBIT_ACC"] = string.Empty;
                    drCurrentRow["BD_DEBIT_TITLE"] = string.Empty;
                    drCurrentRow["BD_SUPP_INV"] = string.Empty;
                    drCurrentRow["BD_SUPPINV_DT"] = string.Empty;
                    drCurrentRow["BD_QTY_ORD"] = "0.00";
                    drCurrentRow["BD_QTY_RECVD"] = "0.00";
                    drCurrentRow["BD_RATE"] = "0.00";
                    drCurrentRow["BD_GROSS_AMT"] = "0.00";
                    drCurrentRow["BD_WHT_TYPE"] = string.Empty;
                    drCurrentRow["BD_WHTRATE"] = "0.00";
                    drCurrentRow["BD_TAXEXMPTREASON"] = string.Empty;
                    drCurrentRow["BD_DISC_TYPE"] = string.Empty;
                    drCurrentRow["BD_DISC_RATE"] = "0.00";
                    drCurrentRow["BD_DISC_AMT"] = "0.00";
                    drCurrentRow["BD_SALESTAX_TYPE"] = string.Empty;
                    drCurrentRow["BD_SALESTAX_RATE"] = string.Empty; ;
                    drCurrentRow["BD_SALESTAX_AMT"] = "0.00";
                    drCurrentRow["BD_STSP_TYPE"] = string.Empty;
                    drCurrentRow["BD_STSP_RATE"] = "0.00";
                    drCurrentRow["BD_STSP_AMT"] = "0.00";
                    drCurrentRow["BD_STSP_ACC"] = string.Empty;
                    drCurrentRow["BD_STSP_TITLE"] = string.Empty;
                    drCurrentRow["BD_CED_RULE"] = string.Empty;
                    drCurrentRow["BD_CED_UNITRATE"] = "0.00";
                    drCurrentRow["BD_EXCSDUTY_RATE"] = "0.00";
                    drCurrentRow["BD_EXCSDUTY_AMT"] = "0.00";
                    drCurrentRow["BD_CUSTOMDUTY_RATE"] = "0.00";
                    drCurrentRow["BD_PACKCHRG"] = "0.00";
                    drCurrentRow["BD_SRVCCHRG"] = "0.00";
                    drCurrentRow["BD_FRGTCHRG"] = "0.00";
                    drCurrentRow["BD_LOADCHRG"] = "0.00";
                    drCurrentRow["BD_FUR_AC"] = string.Empty;
                    drCurrentRow["BD_FURTAX_RATE"] = "0.00";
                    drCurrentRow["BD_FURTAX_AMT"] = "0.00";
                    drCurrentRow["BD_NET_AMT"] = "0.00";
                    drCurrentRow["BD_TAXABLE_AMT"] = "0.00";
                    drCurrentRow["BD_COSTCNTR_CODE"] = string.Empty;
                    drCurrentRow["BD_COSTCNTR_TITLE"] = string.Empty;
                    drCurrentRow["BD_NARR"] = string.Empty;
                    drCurrentRow["BD_PRODANALYSIS1"] = string.Empty;
                    drCurrentRow["PRODANALYSIS1_DESC"] = string.Empty;
                    drCurrentRow["BD_PARTY_CODE"] = string.Empty;
                    drCurrentRow["BD_PARTY_TITLE"] = string.Empty;
                    drCurrentRow["BD_SALES_TAX_SETOFF"] = "0.00";
                    drCurrentRow["BD_EXCLSIV_TXAMT_PYBL"] = "0.00";
                    drCurrentRow["BD_EXCLSIV_TXAMT_SETOFF"] = "0.00";
                    drCurrentRow["BD_SALES_TAX_PYBLE"] = "0.00";
                    drCurrentRow["REG_CODE"] = string.Empty;
                    drCurrentRow["BD_ADV_RATE"] = "0.00";
                    drCurrentRow["BD_ADV_ACC"] = string.Empty;
                    drCurrentRow["BD_ADV_AMT"] = "0.00";
                    drCurrentRow["BD_PRT_TYPE"] = string.Empty;
                    drCurrentRow["BD_STAXAPPLY"] = string.Empty;
                    drCurrentRow["BD_PRT_STSP_PERC"] = string.Empty;
                    drCurrentRow["BD_PRT_STAX_AMT"] = "0.00";
                    drCurrentRow["BD_PRT_STSP_ACC"] = string.Empty;
                    drCurrentRow["BD_PRT_STSP_TITLE"] = string.Empty;
                    drCurrentRow["BD_CO_CODE"] = string.Empty;
                    drCurrentRow["BD_SITE_CODE"] = string.Empty;
                    drCurrentRow["BD_YEAR"] = string.Empty;
                    drCurrentRow["BD_PERIOD"] = string.Empty;
                    drCurrentRow["BD_NO"] = string.Empty;
                    drCurrentRow["BD_TRANSNO"] = string.Empty;
                    drCurrentRow["MODE"] = "0";
                    dtCurrentTable.Rows.Add(drCurrentRow);
                    // Stored before binding so that a later AddNewRowToGrid call with index 0
                    // finds this table and appends to it.
                    ViewState["CurrentTable"] = dtCurrentTable;

                    gv_Cheque.DataSource = dtCurrentTable;
                    gv_Cheque.DataBind();
                    
                    // Grid items exist only after DataBind, so this selection must follow it;
                    // index 0 is present because the table was just given one row.
                    gv_Cheque.MasterTableView.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // If a step after the ViewState assignment fails, such as binding or selecting,
                // the new table is already stored when this handler runs.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Unlike the bill detail builder, this one has no null check. Each call creates a new
        /// reference table, overwrites whatever was stored under "ReferenceTable" and so discards
        /// earlier rows. It then binds gv_Vch and selects the first item.
        /// </summary>
        private void SetInitalRowToGridAttachement()
        {
            try
            {
                DataTable dtCurrentTableLocal = new DataTable();
                DataRow drCurrentRowLocal = null;

                // Seven string columns; AddNewRowToGrid sets each of them by name when it appends,
                // so both places must stay in step.
                dtCurrentTableLocal.Columns.Add(new DataColumn("RowNumber",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("CAD_INVOICE_NO",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("CAD_INVOICE_DT",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("CAD_POREF",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("CAD_GRNREF",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("CAD_CONTRACTREF",
                     typeof(string)));
                dtCurrentTableLocal.Columns.Add(new DataColumn("MODE",
                        typeof(string)));

                drCurrentRowLocal = dtCurrentTableLocal.NewRow();
                // The first reference row is numbered 1; appended rows continue from the row
                // count.
                drCurrentRowLocal["RowNumber"] = 1;
                drCurrentRowLocal["CAD_INVOICE_NO"] = string.Empty;
                drCurrentRowLocal["CAD_INVOICE_DT"] = string.Empty;
                drCurrentRowLocal["CAD_POREF"] = string.Empty;
                drCurrentRowLocal["CAD_GRNREF"] = string.Empty;
                drCurrentRowLocal["CAD_CONTRACTREF"] = string.Empty;
                drCurrentRowLocal["MODE"] = "0";
                dtCurrentTableLocal.Rows.Add(drCurrentRowLocal);
                // Stored so the index 3 branch of AddNewRowToGrid can find this table on a later
                // postback.
                ViewState["ReferenceTable"] = dtCurrentTableLocal;
                gv_Vch.DataSource = dtCurrentTableLocal;
                gv_Vch.DataBind();
                // Selection comes after DataBind, when the grid's master table view holds the
                // single bound item.
                gv_Vch.MasterTableView.Items[0].Selected = true;
               
            }
            catch (Exception ex)
            {
                // Same handling as the other methods: the error is logged, its message is shown in
                // red, and nothing is rethrown; if binding failed, the table may already be in
                // ViewState.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
