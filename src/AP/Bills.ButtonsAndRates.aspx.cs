/*
 * Part of the Bills page, this code collects the selected bills from gv_lstBills into a DataSet of
 * text columns, handles the add, delete and copy buttons for the cheque grid, and handles edits to
 * the rate and type controls inside detail grid rows. Each edit handler finds the grid row that
 * raised the event, writes the new value into the matching row of the table held in
 * ViewState["CurrentTable"], and stores the table back. It then calls wf_Calculateamt with the
 * changed column's name. The page member index is shared: the edit handlers set it to the edited
 * row's item index, and the button handlers pass whatever value it then holds. Every handler
 * catches its own exceptions, logs them through ErrorLogger and shows the message in red in
 * lblError.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ZALVEZA.DataLayer;
using ZALVEZA.Processor;
using Telerik.Web.UI;
using iSherp_Core;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region GetDataSetFromGrid

        /// <summary>
        /// Builds one table with a fixed set of string columns and adds one row per selected item
        /// of gv_lstBills, reading every value from that item's data keys. The table is added to
        /// the returned set only when the first row is added. With nothing selected, the DataSet
        /// comes back with no tables at all, so a caller must check Tables.Count before reading
        /// Tables[0]. On an exception, the set is returned holding only the rows added before the
        /// failure, and the error is already shown in lblError.
        /// </summary>
        public DataSet GetListSelectedRow()
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            DataRow dr = null;
            try
            {
                // Every column, including dates, amounts and RowNumber, is typed string, so values
                // keep the text form produced by ToString and callers must parse them themselves.
                dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));

                dt.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_PST_TAG", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_VER_TAG", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_CURR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_VCHR_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_SUPP_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_DOCTYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_VER_LVL_HIST", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_USR_HIST", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_CREDIT_DAYS", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_PARTY", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_DEPT_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_STAX_INVC_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_STAX_INVC_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_OPNBAL_TAG", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_SALES_TAX_PYBLE", typeof(string)));
                dt.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_PYBL", typeof(string)));
                dt.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));

                // Rows are added in the order SelectedItems yields them, so a selected item's
                // position in the result does not have to match its position in the grid.
                foreach (GridDataItem item in gv_lstBills.SelectedItems)
                {
                    // Each value is read through GetDataKeyValue, so every name used here must be
                    // one of the grid's data key names. ToString is called straight on the result,
                    // so a null value throws, and the loop stops in the catch below.
                    string RowNumber = ((GridEditableItem)(item)).GetDataKeyValue("RowNumber").ToString();
                    string CO_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_CO_CODE").ToString();
                    string SITE_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_SITE_CODE").ToString();
                    string YEAR = ((GridEditableItem)(item)).GetDataKeyValue("BM_YEAR").ToString();
                    string PERIOD = ((GridEditableItem)(item)).GetDataKeyValue("BM_PERIOD").ToString();
                    string PST_TAG = ((GridEditableItem)(item)).GetDataKeyValue("BM_PST_TAG").ToString();
                    string VER_TAG = ((GridEditableItem)(item)).GetDataKeyValue("BM_VER_TAG").ToString();
                    string NO = ((GridEditableItem)(item)).GetDataKeyValue("BM_NO").ToString();
                    string DT = ((GridEditableItem)(item)).GetDataKeyValue("BM_DT").ToString();
                    string COSTCNTR_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_COSTCNTR_CODE").ToString();
                    string BM_SUPP_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_SUPP_CODE").ToString();
                    string CST_TITLE = ((GridEditableItem)(item)).GetDataKeyValue("CST_TITLE").ToString();
                    string NARR = ((GridEditableItem)(item)).GetDataKeyValue("BM_NARR").ToString();
                    string CURR_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_CURR_CODE").ToString();
                    string BM_TYPE = ((GridEditableItem)(item)).GetDataKeyValue("BM_TYPE").ToString();
                    string VCHR_TYPE = ((GridEditableItem)(item)).GetDataKeyValue("BM_VCHR_TYPE").ToString();
                    string SUPP_TYPE = ((GridEditableItem)(item)).GetDataKeyValue("BM_SUPP_TYPE").ToString();
                    string BM_DOCTYPE = ((GridEditableItem)(item)).GetDataKeyValue("BM_DOCTYPE").ToString();
                    string VCHR_NO = ((GridEditableItem)(item)).GetDataKeyValue("BM_VCHR_NO").ToString();
                    string VER_LVL_HIST = ((GridEditableItem)(item)).GetDataKeyValue("BM_VER_LVL_HIST").ToString();
                    string USR_HIST = ((GridEditableItem)(item)).GetDataKeyValue("BM_USR_HIST").ToString();
                    string CREDIT_DAYS = ((GridEditableItem)(item)).GetDataKeyValue("BM_CREDIT_DAYS").ToString();
                    string BM_PARTY = ((GridEditableItem)(item)).GetDataKeyValue("BM_PARTY").ToString();
                    string BM_DEPT_CODE = ((GridEditableItem)(item)).GetDataKeyValue("BM_DEPT_CODE").ToString();
                    string BM_STAX_INVC_NO = ((GridEditableItem)(item)).GetDataKeyValue("BM_STAX_INVC_NO").ToString();
                    string BM_STAX_INVC_DT = ((GridEditableItem)(item)).GetDataKeyValue("BM_STAX_INVC_DT").ToString();
                    string BM_OPNBAL_TAG = ((GridEditableItem)(item)).GetDataKeyValue("BM_OPNBAL_TAG").ToString();
                    string BM_SALES_TAX_PYBLE = ((GridEditableItem)(item)).GetDataKeyValue("BM_SALES_TAX_PYBLE").ToString();
                    string BM_EXCLSIV_TXAMT_PYBL = ((GridEditableItem)(item)).GetDataKeyValue("BM_EXCLSIV_TXAMT_PYBL").ToString();
                    string BD_SALESTAX_AMT = ((GridEditableItem)(item)).GetDataKeyValue("BD_SALESTAX_AMT").ToString();
                    string BD_GROSS_AMT = ((GridEditableItem)(item)).GetDataKeyValue("BD_GROSS_AMT").ToString();

                    // Only the columns assigned below are filled. Any column left unassigned
                    // stays DBNull in the row.
                    dr = dt.NewRow();
                    dr["RowNumber"] = RowNumber;
                    dr["BM_CO_CODE"] = CO_CODE;
                    dr["BM_SITE_CODE"] = SITE_CODE;
                    dr["BM_YEAR"] = YEAR;
                    dr["BM_PERIOD"] = PERIOD;
                    dr["BM_PST_TAG"] = PST_TAG;
                    dr["BM_VER_TAG"] = VER_TAG;
                    dr["BM_NO"] = NO;
                    dr["BM_DT"] = DT;
                    dr["BM_COSTCNTR_CODE"] = COSTCNTR_CODE;
                    dr["BM_SUPP_CODE"] = BM_SUPP_CODE;
                    dr["CST_TITLE"] = CST_TITLE;
                    dr["BM_NARR"] = NARR;
                    dr["BM_CURR_CODE"] = CURR_CODE;
                    dr["BM_TYPE"] = BM_TYPE;
                    dr["BM_VCHR_TYPE"] = VCHR_TYPE;
                    dr["BM_SUPP_TYPE"] = SUPP_TYPE;
                    dr["BM_DOCTYPE"] = BM_DOCTYPE;
                    dr["BM_VCHR_NO"] = VCHR_NO;
                    dr["BM_VER_LVL_HIST"] = VER_LVL_HIST;
                    dr["BM_USR_HIST"] = USR_HIST;
                    dr["BM_CREDIT_DAYS"] = CREDIT_DAYS;
                    dr["BM_PARTY"] = BM_PARTY;
                    dr["BM_DEPT_CODE"] = BM_DEPT_CODE;
                    dr["BM_STAX_INVC_NO"] = BM_STAX_INVC_NO;
                    dr["BM_STAX_INVC_DT"] = BM_STAX_INVC_DT;
                    dr["BM_OPNBAL_TAG"] = BM_OPNBAL_TAG;
                    dr["BM_SALES_TAX_PYBLE"] = BM_SALES_TAX_PYBLE;
                    dr["BM_EXCLSIV_TXAMT_PYBL"] = BM_EXCLSIV_TXAMT_PYBL;
                    dr["BD_SALESTAX_AMT"] = BD_SALESTAX_AMT;
                    dr["BD_GROSS_AMT"] = BD_GROSS_AMT;
                    dt.Rows.Add(dr);
                    // A DataTable can belong to only one DataSet, so adding it again would throw.
                    // After the first add, dt.DataSet is ds and this branch is skipped for every
                    // later row.
                    if (dt.DataSet == null)
                    {
                        ds.Tables.Add(dt);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message shown in red. Execution then falls
                // through to return the partly filled set.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return ds;
        }


        #endregion

        #region ButtonEvents


        /// <summary>
        /// Clears the page messages and appends a row to the cheque grid through AddNewRowToGrid.
        /// </summary>
        protected void TopAddNewCheque_Click(object sender, EventArgs e)
        {
            lblMessage.Text = string.Empty;
            lblError.Text = string.Empty;
            imgerror.Visible = false;

            // index is not read from the sender. It holds whatever value the page member has now,
            // which the edit handlers below set to the item index of the last row they changed.
            AddNewRowToGrid(index);
        }

        /// <summary>
        /// Deletes the row GetSelectedRow returns for the current index. There are three outcomes:
        /// a null set shows "Record Deleted Unsuccessful", an empty first table shows "No Row
        /// Selected", and otherwise DeleteRow gets both the set and the index.
        /// </summary>
        protected void TopDeleteCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;

                // The same shared index used by the add button picks the row here, so this acts on
                // the row most recently edited rather than on one chosen by this click.
                DataSet _dsSelectedRow = GetSelectedRow(index);
                if (_dsSelectedRow != null)
                {
                    if (_dsSelectedRow.Tables[0].Rows.Count > 0)
                    {
                        DeleteRow(_dsSelectedRow, index);
                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "No Row Selected";
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "Record Deleted Unsuccessful";
                }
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
        /// Appends a copy of the row GetSelectedRow returns for the current index to the cheque
        /// grid. Unlike the delete handler, it reads Tables[0] without a null check, so a null
        /// result surfaces as an exception that the catch below reports.
        /// </summary>
        protected void TopCopyCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;

                DataSet _dsSelectedRow = GetSelectedRow(index);

                // An empty first table means nothing to copy, and the user sees "No Row Selected"
                // instead.
                if (_dsSelectedRow.Tables[0].Rows.Count > 0)
                {
                    CopyNewRowToGridCheque(_dsSelectedRow);
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Row Selected";
                }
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
        /// Appends to the ViewState table one new row built from the first row of the given set. It
        /// then saves the table back and rebinds gv_Cheque so the copy shows at once. Only Rows[0]
        /// is used, even when the set holds several rows.
        /// </summary>
        private void CopyNewRowToGridCheque(DataSet _dsSelectedRow)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;

                // The table is cast straight from ViewState. Any change to it is lost on the next
                // postback unless it is stored back, as happens below.
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                DataRow drCurrentRow = null;

                // When the current table has no rows, drCurrentRow stays null, and Rows.Add below
                // throws ArgumentNullException. The catch then shows that message and nothing is
                // added.
                if (dtCurrentTable.Rows.Count > 0)
                {
                    int rowcnt = dtCurrentTable.Rows.Count;

                    drCurrentRow = dtCurrentTable.NewRow();
                    // The new row is numbered one past the current row count; for example, with 3
                    // rows it gets lblRowNumber 4. This keeps numbers unique only while existing
                    // rows are numbered 1 to n with no gaps, which the edit handlers depend on
                    // when they look rows up by item index + 1.
                    drCurrentRow["lblRowNumber"] = (rowcnt + 1);
                    // Each listed column must exist in both the source table and the current
                    // table, or the indexer throws ArgumentException. Values are copied as text
                    // through ToString.
                    drCurrentRow["CA_ACC_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                    drCurrentRow["CA_TITLE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_TITLE"].ToString();
                    drCurrentRow["NARRATION"] = _dsSelectedRow.Tables[0].Rows[0]["NARRATION"].ToString();
                    drCurrentRow["DEBIT"] = _dsSelectedRow.Tables[0].Rows[0]["DEBIT"].ToString();
                    drCurrentRow["CREDIT"] = _dsSelectedRow.Tables[0].Rows[0]["CREDIT"].ToString();
                    drCurrentRow["SUB_LEDGER"] = _dsSelectedRow.Tables[0].Rows[0]["SUB_LEDGER"].ToString();
                    drCurrentRow["DESC"] = _dsSelectedRow.Tables[0].Rows[0]["DESC"].ToString();
                    drCurrentRow["CC_COSTCNTR_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString();
                    drCurrentRow["CC_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["CC_DESC"].ToString();
                    drCurrentRow["BGT_ANALYSIS"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_ANALYSIS"].ToString();
                    drCurrentRow["BGT_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_DESC"].ToString();

                    // MODE is not taken from the source row. The copy always gets "0".
                    drCurrentRow["MODE"] = "0";
                }
                dtCurrentTable.Rows.Add(drCurrentRow);
                // Storing the table back in ViewState makes the added row part of the state that
                // later postbacks and edit handlers read.
                ViewState["CurrentTable"] = dtCurrentTable;
                this.gv_Cheque.DataSource = dtCurrentTable;
                this.gv_Cheque.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion

        #region DropDownEvents

        /// <summary>
        /// Runs when the WHT type list changes in a detail row. It stores the selected value in
        /// BD_WHT_TYPE for the matching table row and then calls wf_Calculateamt for that column.
        /// The other edit handlers below follow the same steps with a different control and column.
        /// </summary>
        protected void ddl_WHTType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddl = (DropDownList)sender;
            // The table is read before the try, and only a null table is handled: the handler then
            // does nothing and shows no message.
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // An empty selected text means neither the table nor the calculation is
                    // touched.
                    if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                    {
                        // The control's naming container is the grid item it sits in. Its
                        // ItemIndex is zero-based, while lblRowNumber starts at 1. For example,
                        // the third row has ItemIndex 2 and is matched by the filter
                        // "lblRowNumber=3".
                        GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                        // Assigning the page member here is what later gives the add, delete and
                        // copy buttons their row.
                        index = item.ItemIndex;
                        int rowno = (index + 1);
                        // Select returns every row that matches the filter. No match means no
                        // value is written, but wf_Calculateamt below still runs. Duplicate
                        // numbers mean every matching row is written.
                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_WHT_TYPE"] = ddl.SelectedValue;
                            // AcceptChanges commits every pending change in the whole table. Every
                            // row becomes Unchanged, and rows marked deleted are removed.
                            // SetModified then marks only this row as Modified. The order matters,
                            // because SetModified throws InvalidOperationException on a row that
                            // is not Unchanged.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            // The same table instance is stored back on each pass, so ViewState
                            // ends with the edited values.
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }


                        // Passes the changed column's name, the zero-based index and the updated
                        // table. The calculation runs after the write, so it sees the new value.
                        wf_Calculateamt("BD_WHT_TYPE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the WHT type handler, for the SED list. The value goes to BD_SED_RULE, and
        /// that name is passed to wf_Calculateamt.
        /// </summary>
        protected void ddl_SEDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddl = (DropDownList)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                    {
                        GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        // Rows are matched by lblRowNumber equal to the item index plus one, as in
                        // the other edit handlers.
                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_SED_RULE"] = ddl.SelectedValue;
                            // AcceptChanges must come before SetModified, for the same reason as
                            // in the WHT type handler.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        wf_Calculateamt("BD_SED_RULE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps, but the sender is a RadComboBox, not a DropDownList. The selected value goes
        /// to BD_SALESTAX_TYPE.
        /// </summary>
        protected void ddl_STaxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadComboBox ddl = (RadComboBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // An empty selected item text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                    {
                        GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        // Each matching row gets the combo's SelectedValue, not its display text.
                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_SALESTAX_TYPE"] = ddl.SelectedValue;
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_SALESTAX_TYPE" as the changed column.
                        wf_Calculateamt("BD_SALESTAX_TYPE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the sales tax type handler, also with a RadComboBox, writing the discount
        /// type to BD_DISC_TYPE.
        /// </summary>
        protected void ddl_DiscType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadComboBox ddl = (RadComboBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // An empty selected item text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                    {
                        GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_DISC_TYPE"] = ddl.SelectedValue;
                            // AcceptChanges must come before SetModified, as explained in the WHT
                            // type handler.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // The calculation is called even when no table row matched the filter.
                        wf_Calculateamt("BD_DISC_TYPE", index, dtCurrentTable);
                    }
                }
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
        /// Handles a rate typed into a CustomNumericRateTxtBox in a detail row. The raw text goes
        /// to BD_SED_UNITRATE and is passed on to the calculation. The value is stored as entered,
        /// so any parsing happens later.
        /// </summary>
        protected void txtSEDURate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Clearing the box leaves the stored rate and the totals unchanged, because
                    // empty text skips everything below.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        // The item index plus one selects the table row; for example, the first
                        // grid row (index 0) matches lblRowNumber 1.
                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_SED_UNITRATE"] = txt.Text;
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives the column name "BD_SED_UNITRATE".
                        wf_Calculateamt("BD_SED_UNITRATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed discount rate into BD_DISC_RATE.
        /// </summary>
        protected void txtDiscRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_DISC_RATE"] = txt.Text;
                            // AcceptChanges then SetModified leaves this row as the only Modified
                            // row in the table.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // The calculation runs with "BD_DISC_RATE" after the table has been stored
                        // back in ViewState.
                        wf_Calculateamt("BD_DISC_RATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed custom duty rate into
        /// BD_CUSTOMDUTY_RATE.
        /// </summary>
        protected void txtCustDtyRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        // Every row whose lblRowNumber equals the item index plus one gets the
                        // text.
                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_CUSTOMDUTY_RATE"] = txt.Text;
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_CUSTOMDUTY_RATE".
                        wf_Calculateamt("BD_CUSTOMDUTY_RATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed sales tax rate into
        /// BD_SALESTAX_RATE.
        /// </summary>
        protected void txtSTaxRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_SALESTAX_RATE"] = txt.Text;
                            // AcceptChanges must come before SetModified, as explained in the WHT
                            // type handler.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_SALESTAX_RATE".
                        wf_Calculateamt("BD_SALESTAX_RATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler. This box's text is written to BD_CED_UNITRATE, and
        /// that name is passed to wf_Calculateamt.
        /// </summary>
        protected void txtComRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            // The raw text is stored, so the column keeps whatever the box held.
                            dr["BD_CED_UNITRATE"] = txt.Text;
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_CED_UNITRATE".
                        wf_Calculateamt("BD_CED_UNITRATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed WHT rate into BD_WHTRATE.
        /// </summary>
        protected void txtWhtRate_TextChanged(object sender, EventArgs e)
        {

            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        // Sets the shared index that the add, delete and copy buttons use next.
                        index = item.ItemIndex;

                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_WHTRATE"] = txt.Text;
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_WHTRATE".
                        wf_Calculateamt("BD_WHTRATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed further tax rate into
        /// BD_FURTAX_RATE.
        /// </summary>
        protected void txtFrthrTaxRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_FURTAX_RATE"] = txt.Text;
                            // AcceptChanges must come before SetModified, as explained in the WHT
                            // type handler.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_FURTAX_RATE".
                        wf_Calculateamt("BD_FURTAX_RATE", index, dtCurrentTable);
                    }
                }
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
        /// Same steps as the SED rate handler, writing the typed advance rate into BD_ADV_RATE.
        /// </summary>
        protected void txtAdvRate_TextChanged(object sender, EventArgs e)
        {
            UserControls.CustomDrivedControls.CustomNumericRateTxtBox txt = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)sender;
            DataTable dtCurrentTable = (DataTable)this.ViewState["CurrentTable"];
            try
            {
                if (dtCurrentTable != null)
                {
                    // Empty text skips both the write and the calculation.
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                        index = item.ItemIndex;
                        int rowno = (index + 1);

                        foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowno))
                        {
                            dr["BD_ADV_RATE"] = txt.Text;
                            // AcceptChanges must come before SetModified, as explained in the WHT
                            // type handler.
                            dtCurrentTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtCurrentTable;
                        }

                        // wf_Calculateamt receives "BD_ADV_RATE". Errors from it are caught and
                        // shown in lblError like any other error in this handler.
                        wf_Calculateamt("BD_ADV_RATE", index, dtCurrentTable);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }


        #endregion
    }
}
