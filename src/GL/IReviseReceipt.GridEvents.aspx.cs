/*
 * Handles server events on the revise-receipt page for three Telerik grids. In the knock-off grid,
 * checkbox and amount events keep the chosen rows in _dsSelecteddbt, copied from the ViewState
 * table "KnockDbtTable", and after each change re-sum KNOCK_OFF into DebitAmt and txtcdtAmt. In
 * the cheque grid, debit and credit edits write into the ViewState table "CurrentTable", switch
 * which of the two boxes is editable, refresh a footer total and txtNetAmt, then rebind the grid
 * from that table. BindGridList picks a site range and a preference value and calls
 * GridPopulationCustomPaging, which fetches one page of receipts using the list grid's column
 * filters and sets the virtual count for custom paging. Errors are caught per handler and logged
 * through ErrorLogger, and every handler except select_CheckedChanged also shows the message in
 * lblError.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;
using System.Drawing;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        /// <summary>
        /// Adds or removes the grid row behind the toggled checkbox in _dsSelecteddbt, keyed by the
        /// text of its SNO label, then recomputes the KNOCK_OFF total. Values are read from
        /// KnockDbtTable's DefaultView at the grid item's DataSetIndex, so the view's row order
        /// must match the grid's. All 16 columns are created without a type, so they hold strings
        /// and every amount is parsed again when summed.
        /// </summary>
        protected void select_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox check = (CheckBox)sender;
                DataSet ds = new DataSet();
                decimal TextTotal = 0.00M;

                // Only whether each connection string is present is used; the unchecked branch
                // uses it to choose how KNOCK_OFF is parsed.
                string _oDBEngine_sql = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]
                    ?.ConnectionString;

                string _oDBEngine_sql_lct = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]
                    ?.ConnectionString;

                if (check.Checked)
                {

                    // DataSetIndex serves both as the index into gv_Knockdbt.Items and as the
                    // position in the stored table's view.
                    int rownum = ((GridItem)check.BindingContainer).DataSetIndex;
                    DataSet ds2 = new DataSet(); DataTable dt = new DataTable();
                    dt = (DataTable)ViewState["KnockDbtTable"];
                    ds2.Tables.Add(dt);

                    Label lblDate = (Label)gv_Knockdbt.Items[rownum].FindControl("SNO");
                    string cnt = lblDate.Text;
                    // A null or empty selection set is replaced by a new one-row table. The first
                    // row checked, or the first checked after all were unchecked, therefore
                    // rebuilds the schema.
                    if (_dsSelecteddbt == null || _dsSelecteddbt.Tables[0].Rows.Count == 0)
                    {
                        DataTable dtable = new DataTable();
                        dtable.Columns.Add("SNO");
                        dtable.Columns.Add("VD_VCHR_TYPE");
                        dtable.Columns.Add("VD_VCHR_NO");
                        dtable.Columns.Add("VD_REF");
                        dtable.Columns.Add("VD_DATE");
                        dtable.Columns.Add("VD_BALANCE");
                        dtable.Columns.Add("KNOCK_OFF");
                        dtable.Columns.Add("VD_NARR");
                        dtable.Columns.Add("VD_ACC_CODE");
                        dtable.Columns.Add("VD_CO_CODE");
                        dtable.Columns.Add("VD_ST_CODEFR");
                        dtable.Columns.Add("VD_DR_CODE");
                        dtable.Columns.Add("VD_AMT_SETOFF");
                        dtable.Columns.Add("VD_TRANS_NO");
                        dtable.Columns.Add("VD_YEAR");
                        dtable.Columns.Add("VD_VCHR_PER");
                        // Rows.Add assigns these values by position, so they must stay in the same
                        // order as the columns above. A new column needs a matching value here and
                        // in the NewRow branch.
                        dtable.Rows.Add(cnt, ds2.Tables[0].DefaultView[rownum]["VD_VCHR_TYPE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_VCHR_NO"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_REF"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_DATE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_BALANCE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["KNOCK_OFF"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_NARR"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_ACC_CODE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_CO_CODE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_ST_CODEFR"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_DR_CODE"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_AMT_SETOFF"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_TRANS_NO"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_YEAR"].ToString(),
                            ds2.Tables[0].DefaultView[rownum]["VD_VCHR_PER"].ToString());
                        ds.Tables.Add(dtable);
                        _dsSelecteddbt = ds;
                    }
                    else
                    {
                        bool b = true;
                        ds = _dsSelecteddbt;
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A matching SNO stops the scan and clears b, so b stays true only
                            // when no selected row has this SNO.
                            if (dr["SNO"].ToString() == cnt)
                            {
                                b = false;
                                break;
                            }
                        }
                        // Duplicate guard: the row is added only if b is still set, so
                        // re-checking an already selected entry leaves the table unchanged.
                        if (b)
                        {
                            DataRow dr = ds.Tables[0].NewRow();
                            dr["SNO"] = cnt;
                            dr["VD_VCHR_TYPE"] = ds2.Tables[0].DefaultView[rownum]["VD_VCHR_TYPE"].ToString();
                            dr["VD_VCHR_NO"] = ds2.Tables[0].DefaultView[rownum]["VD_VCHR_NO"].ToString();
                            dr["VD_REF"] = ds2.Tables[0].DefaultView[rownum]["VD_REF"].ToString();
                            dr["VD_DATE"] = ds2.Tables[0].DefaultView[rownum]["VD_DATE"].ToString();
                            dr["VD_BALANCE"] = ds2.Tables[0].DefaultView[rownum]["VD_BALANCE"].ToString();
                            dr["KNOCK_OFF"] = ds2.Tables[0].DefaultView[rownum]["KNOCK_OFF"].ToString();
                            dr["VD_NARR"] = ds2.Tables[0].DefaultView[rownum]["VD_NARR"].ToString();
                            dr["VD_ACC_CODE"] = ds2.Tables[0].DefaultView[rownum]["VD_ACC_CODE"].ToString();
                            dr["VD_CO_CODE"] = ds2.Tables[0].DefaultView[rownum]["VD_CO_CODE"].ToString();
                            dr["VD_ST_CODEFR"] = ds2.Tables[0].DefaultView[rownum]["VD_ST_CODEFR"].ToString();
                            dr["VD_DR_CODE"] = ds2.Tables[0].DefaultView[rownum]["VD_DR_CODE"].ToString();
                            dr["VD_AMT_SETOFF"] = ds2.Tables[0].DefaultView[rownum]["VD_AMT_SETOFF"].ToString();
                            dr["VD_TRANS_NO"] = ds2.Tables[0].DefaultView[rownum]["VD_TRANS_NO"].ToString();
                            dr["VD_YEAR"] = ds2.Tables[0].DefaultView[rownum]["VD_YEAR"].ToString();
                            dr["VD_VCHR_PER"] = ds2.Tables[0].DefaultView[rownum]["VD_VCHR_PER"].ToString();
                            ds.Tables[0].Rows.Add(dr);
                            _dsSelecteddbt = ds;
                        }
                    }
                    DebitAmt.Text = "";
                    // The total is recomputed from all selected rows. For example, KNOCK_OFF
                    // values 100 and 250.50 give DebitAmt "350.50". DebitAmt is cleared first, so
                    // if a value does not parse, it stays empty and TextBox2 and txtcdtAmt are not
                    // updated.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        TextTotal = TextTotal + Convert.ToDecimal(dr["KNOCK_OFF"]);
                    }
                    DebitAmt.Text = TextTotal.ToString();
                }
                else
                {
                    // Unchecking needs _dsSelecteddbt to exist and to contain this SNO. Otherwise
                    // the lookup throws and the catch only logs the error.
                    ds = _dsSelecteddbt;
                    int rownum = ((GridItem)check.BindingContainer).DataSetIndex;
                    Label lblDate = (Label)gv_Knockdbt.Items[rownum].FindControl("SNO");
                    string cnt = lblDate.Text;
                    ds.Tables[0].DefaultView.RowFilter = "";
                    // The SNO is quoted because the column holds strings. DefaultView[0] is then
                    // the single row the filter leaves.
                    ds.Tables[0].DefaultView.RowFilter = "SNO = '" + cnt + "'";
                    // The view holds only the row with this SNO; it is removed outright, so a
                    // row whose amount was edited (and so accepted) is not kept as deleted.
                    ds.Tables[0].Rows.Remove(ds.Tables[0].DefaultView[0].Row);
                    _dsSelecteddbt = ds;
                    DebitAmt.Text = "";

                    // When the last selected row is removed, or neither connection string is set,
                    // the total stays zero and DebitAmt shows "0.00".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each KNOCK_OFF is counted once: as decimal with the SQL connection
                            // string set, else as Int32 with the Oracle one.
                            if (_oDBEngine_sql != null)
                            {
                                TextTotal = TextTotal + Convert.ToDecimal(dr["KNOCK_OFF"]);
                            }
                            else if (_oDBEngine_sql_lct != null)
                            {
                                TextTotal = TextTotal + Convert.ToInt32(dr["KNOCK_OFF"]);
                            }
                        }
                    }
                    else
                        TextTotal = TextTotal + Convert.ToDecimal(.00);
                    DebitAmt.Text = TextTotal.ToString();
                }
                // Both paths copy the total into TextBox2 and txtcdtAmt and lock txtcdtAmt against
                // direct input.
                TextBox2.Text = DebitAmt.Text;
                txtcdtAmt.Text = DebitAmt.Text;
                txtcdtAmt.Enabled = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        protected void selectcdt_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes an edited knock-off amount into the matching selected row and re-sums KNOCK_OFF,
        /// but only while that row's checkbox is checked. An amount typed into an unchecked row is
        /// not stored.
        /// </summary>
        protected void txtDebitAmtKO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = _dsSelecteddbt;
                int rownum = ((GridItem)((Control)sender).BindingContainer).DataSetIndex;
                int tot = 0;
                // The row is found by grid position plus one rather than by the SNO label that
                // select_CheckedChanged uses. It matches only when SNO equals the 1-based
                // position; for example, grid item 2 updates SNO 3.
                tot = rownum + 1;
                decimal count = 0.00M;
                alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtDebitAmtKO = (alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)gv_Knockdbt.Items[rownum].FindControl("txtDebitAmtKO");
                CheckBox selectedCheck = (CheckBox)gv_Knockdbt.Items[rownum].FindControl("select");
               
                if (selectedCheck.Checked)
                {
                    foreach (DataRow r in ds.Tables[0].Select("SNO=" + tot))
                    {
                        r["KNOCK_OFF"] = txtDebitAmtKO.Text;
                        // AcceptChanges commits every pending change in the set; SetModified then
                        // marks just this row as modified again.
                        ds.AcceptChanges();
                        r.SetModified();
                        _dsSelecteddbt = ds;
                    }

                    // Unlike select_CheckedChanged, the new total goes to DebitAmt and txtcdtAmt
                    // but not to TextBox2. A blank amount makes the sum throw, and the catch shows
                    // the message.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        count = count + Convert.ToDecimal(dr["KNOCK_OFF"]);
                    }
                    DebitAmt.Text = count.ToString();
                    txtcdtAmt.Text = DebitAmt.Text;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Whenever the grid asks for data it gets an empty array. The edit handlers below bind
        /// CurrentTable directly instead.
        /// </summary>
        protected void gv_Cheque_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Cheque.DataSource = new string[] { };
        }

        /// <summary>
        /// Sets which of a row's debit and credit boxes can be edited, based on the values just
        /// bound.
        /// </summary>
        protected void gv_Cheque_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = e.Item as GridDataItem;

                    RadNumericTextBox txtDebitAmt = dataItem.FindControl("txtDebitAmt") as RadNumericTextBox;
                    RadNumericTextBox txtCreditAmt = dataItem.FindControl("txtCreditAmt") as RadNumericTextBox;
                    // Only the text "0" counts as zero, so an empty box is treated as non-zero.
                    // For example, debit "" with credit "0" takes the second branch and disables
                    // credit. When both are non-zero no branch matches, and both keep their
                    // current state.
                    if (txtDebitAmt.Text == "0" && txtCreditAmt.Text == "0")
                    {
                        txtDebitAmt.Enabled = true;
                        txtCreditAmt.Enabled = true;
                    }
                    else if (txtCreditAmt.Text == "0" && txtDebitAmt.Text != "0")
                    {
                        txtDebitAmt.Enabled = true;
                        txtCreditAmt.Enabled = false;
                    }
                    else if (txtCreditAmt.Text != "0" && txtDebitAmt.Text == "0")
                    {
                        txtDebitAmt.Enabled = false;
                        txtCreditAmt.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Hooks the setvalue events of the four lookup controls in each data row. ItemCreated also
        /// runs when items are rebuilt on postback without a data bind, so the handlers stay
        /// attached across requests.
        /// </summary>
        protected void gv_Cheque_ItemCreated(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    ChartOfAccountCheckList txtAct = e.Item.FindControl("txtAccountCode") as ChartOfAccountCheckList;
                    txtAct.setvalue += new EventHandler(txtAccountCode_TextChanged);
                    SubLedgerCheckList txtSub = e.Item.FindControl("txtSLedger") as SubLedgerCheckList;
                    txtSub.setvalue += new EventHandler(txtSubLedger_TextChanged);
                    CostOfCenterCheckList txtCostc = e.Item.FindControl("txtCostCentre") as CostOfCenterCheckList;
                    txtCostc.setvalue += new EventHandler(txtCostCentre_TextChanged);
                    AnayalistCheckList txtAna = e.Item.FindControl("txtAnalysis") as AnayalistCheckList;
                    txtAna.setvalue += new EventHandler(txtAnalysis_TextChanged);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Stores the edited debit in CurrentTable, recomputes the debit footer total and
        /// txtNetAmt, and rebinds the grid from the table.
        /// </summary>
        protected void txtDebitAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                decimal TextTotal;
                TextTotal = 0.00M;
                int rowIndex = ((GridEditableItem)((RadNumericTextBox)sender).NamingContainer).ItemIndex;
                RadNumericTextBox txtDebitAmt = (RadNumericTextBox)gv_Cheque.Items[rowIndex].FindControl("txtDebitAmt");
                RadNumericTextBox txtCreditAmt = (RadNumericTextBox)gv_Cheque.Items[rowIndex].FindControl("txtCreditAmt");

                // The check reads only the edited row's boxes, so the result does not depend on
                // how many items the grid has. A non-zero debit locks credit; otherwise both boxes
                // are re-enabled and reset to "0".
                foreach (GridDataItem item in gv_Cheque.MasterTableView.Items)
                {
                    if (!string.IsNullOrEmpty(txtDebitAmt.Text) && txtDebitAmt.Text != "0")
                    {
                        txtCreditAmt.Enabled = false;
                    }
                    else
                    {
                        txtCreditAmt.Enabled = true;
                        txtDebitAmt.Enabled = true;
                        txtDebitAmt.Text = "0";
                        txtCreditAmt.Text = "0";
                    }
                }

                // Both branches give ItemIndex + 1, the 1-based value matched against
                // lblRowNumber. For example, item 4 updates the row whose lblRowNumber is 5.
                if (rowIndex == 0)
                {
                    rowIndex = 1;
                }
                else
                {
                    rowIndex = rowIndex + 1;
                }

                foreach (DataRow r in dt.Select("lblRowNumber=" + rowIndex))
                {

                    r["DEBIT"] = txtDebitAmt.Text;
                    dt.AcceptChanges();
                    r.SetModified();
                    ViewState["CurrentTable"] = dt;
                }

                // The debit column is summed only when chkIswHT is checked. Otherwise the footer
                // and txtNetAmt both show "0.00".
                if (chkIswHT.Checked)
                {
                    foreach (DataRow dr in dt.Select())
                    {
                        TextTotal = TextTotal + Convert.ToDecimal(dr["DEBIT"]);
                    }
                }

                GridFooterItem footer = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblDebitAmountFooter = (Label)footer.FindControl("lblDebit_tot");
                lblDebitAmountFooter.Text = Convert.ToString(TextTotal);

                // txtNetAmt holds only the debit total, formatted to two decimals; for example,
                // 1500 becomes "1500.00".
                decimal tot = Convert.ToDecimal(lblDebitAmountFooter.Text.Equals(DBNull.Value) ? 0 : Convert.ToDecimal(lblDebitAmountFooter.Text));
                txtNetAmt.Text = string.Format("{0:0.00}", tot);

                // Rebinding recreates the items, and ItemDataBound then decides each row's
                // editable boxes again from the bound values.
                gv_Cheque.DataSource = dt;
                gv_Cheque.DataBind();
            }

            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Works like txtDebitAmt_TextChanged but for the CREDIT column, with two differences: the
        /// credit total is always summed, and txtNetAmt adds it to txtcdtAmt instead of showing the
        /// column total alone.
        /// </summary>
        protected void txtCreditAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                decimal TextTotal;
                TextTotal = 0.00M;
                int rowIndex = ((GridEditableItem)((RadNumericTextBox)sender).NamingContainer).ItemIndex;
                RadNumericTextBox txtDebitAmt = (RadNumericTextBox)gv_Cheque.Items[rowIndex].FindControl("txtDebitAmt");
                RadNumericTextBox txtCreditAmt = (RadNumericTextBox)gv_Cheque.Items[rowIndex].FindControl("txtCreditAmt");

                foreach (GridDataItem item in gv_Cheque.MasterTableView.Items)
                {
                    if (!string.IsNullOrEmpty(txtCreditAmt.Text) && txtCreditAmt.Text != "0")
                    {
                        txtDebitAmt.Enabled = false;
                    }
                    else
                    {
                        txtCreditAmt.Enabled = true;
                        txtDebitAmt.Enabled = true;
                        txtDebitAmt.Text = "0";
                        txtCreditAmt.Text = "0";
                    }
                }

                // As in the debit handler, the row number matched is ItemIndex + 1.
                if (rowIndex == 0)
                {
                    rowIndex = 1;
                }
                else
                {
                    rowIndex = rowIndex + 1;
                }

                foreach (DataRow r in dt.Select("lblRowNumber=" + rowIndex))
                {

                    r["CREDIT"] = txtCreditAmt.Text;
                    dt.AcceptChanges();
                    r.SetModified();
                    ViewState["CurrentTable"] = dt;
                }

                // A blank or non-numeric CREDIT in any row makes the sum throw. The catch then
                // shows the message, and the grid is not rebound.
                foreach (DataRow dr in dt.Select())
                {
                    TextTotal = TextTotal + Convert.ToDecimal(dr["CREDIT"]);
                }

                GridFooterItem footer = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblDebitAmountFooter = (Label)footer.FindControl("lblCredit_tot");
                lblDebitAmountFooter.Text = Convert.ToString(TextTotal);
                // An empty txtcdtAmt counts as 0. For example, txtcdtAmt "200" with credits 50 and
                // 25 gives txtNetAmt "275.00".
                if (string.IsNullOrEmpty(txtcdtAmt.Text)) txtcdtAmt.Text = "0";

                decimal tot = Convert.ToDecimal(txtcdtAmt.Text.Equals(DBNull.Value) ? 0 : Convert.ToDecimal(txtcdtAmt.Text)) + Convert.ToDecimal(lblDebitAmountFooter.Text);
                txtNetAmt.Text = string.Format("{0:0.00}", tot);

                gv_Cheque.DataSource = dt;
                gv_Cheque.DataBind();
            }

            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Works out the preference value and the site range, loads the current page of receipts,
        /// and binds it or reports that nothing was found.
        /// </summary>
        private void BindGridList()
        {
            try
            {
                string shpf_bb;
                // Takes the user value of the preference with this property code as shpf_bb; when
                // no such row exists, shpf_bb is "0".
                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002000'");
                if (dr.Count() > 0)
                {
                    shpf_bb = dr[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    shpf_bb = "0";
                }

                string sitefrom; string siteto;
                decimal? ret = chq.GetIsMultiSite(User);

                // When ret equals 0, the search covers only the current site. Any other value,
                // null included, spans GetMinSite to GetMaxSite.
                if (ret == 0)
                {
                    sitefrom = site;
                    siteto = site;
                }
                else
                {
                    sitefrom = chq.GetMinSite();
                    siteto = chq.GetMaxSite();
                }
                GridPopulationCustomPaging("RE_GL_DEBIT_TITLE", "RE_RECEIPT_NO", "RE_DT", "RE_RECEIVED_FROM",
                    "RE_AMOUNT", "RE_VCHR_TYPE", "RE_VCHR_PER", "RE_VCHR_NO", "RE_SITECODE", "RE_STATUS", "RE_WHT_TYPE", gv_lstReceipt,
                    vchr, sitefrom, siteto, shpf_bb);
                // With no rows, the list grid gets an empty data source and "No Record Found" is
                // shown.
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    FillGridList(_dsGetRecords);
                }
                else
                {
                    gv_lstReceipt.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "No Record Found";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Each column-name argument is overwritten with that column's current filter value. The
        /// filters are then passed to GetReviseDetails together with company, year, period, user,
        /// site range and shpf_bb. The gv_lstReceipt parameter hides the page field of the same
        /// name inside this method.
        /// </summary>
        private void GridPopulationCustomPaging(string DebTitle, string RecNum, string RecDate, string RevFrom, string RecAmt,
                                            string RecVchrTyp, string REcVchrPer, string VchrNum, string siteCode, string recStatus, string WhtType,
                                            RadGrid gv_lstReceipt, IBLReviseReceipt vchr, string sitefrom, string siteto,string shpf_bb)
        {
            try
            {
                IEnvelope _oEnvelope = new Envelope();
                RadGrid gvDeb = gv_lstReceipt;

                DebTitle = gvDeb.MasterTableView.Columns.FindByUniqueName(DebTitle).CurrentFilterValue;
                RecNum = gvDeb.MasterTableView.Columns.FindByUniqueName(RecNum).CurrentFilterValue;
                RecDate = gvDeb.MasterTableView.Columns.FindByUniqueName(RecDate).CurrentFilterValue;
                RevFrom = gvDeb.MasterTableView.Columns.FindByUniqueName(RevFrom).CurrentFilterValue;
                RecAmt = gvDeb.MasterTableView.Columns.FindByUniqueName(RecAmt).CurrentFilterValue;
                RecVchrTyp = gvDeb.MasterTableView.Columns.FindByUniqueName(RecVchrTyp).CurrentFilterValue;
                REcVchrPer = gvDeb.MasterTableView.Columns.FindByUniqueName(REcVchrPer).CurrentFilterValue;
                VchrNum = gvDeb.MasterTableView.Columns.FindByUniqueName(VchrNum).CurrentFilterValue;
                siteCode = gvDeb.MasterTableView.Columns.FindByUniqueName(siteCode).CurrentFilterValue;
                recStatus = gvDeb.MasterTableView.Columns.FindByUniqueName(recStatus).CurrentFilterValue;
                WhtType = gvDeb.MasterTableView.Columns.FindByUniqueName(WhtType).CurrentFilterValue;

                int first = gvDeb.CurrentPageIndex;
                int last = gvDeb.PageSize;

                // The rows and the total come from two GetReviseDetails calls with the same
                // arguments. GetMaster gives the DataSet of rows, and GetDetail is cast to int as
                // the full match count.
                _dsGetRecords =
                    (DataSet)vchr.GetReviseDetails(DebTitle, RecNum, RecDate, RevFrom, RecAmt,
                        RecVchrTyp, REcVchrPer, VchrNum, siteCode, recStatus, WhtType, company, year, period, User, sitefrom, siteto,shpf_bb).GetMaster();

                _oEnvelope = vchr.GetReviseDetails(DebTitle, RecNum, RecDate, RevFrom, RecAmt,
                        RecVchrTyp, REcVchrPer, VchrNum, siteCode, recStatus, WhtType, company, year, period, User, sitefrom, siteto,shpf_bb);

                int count = (int)_oEnvelope.GetDetail();

                // Setting VirtualItemCount with custom paging lets the grid show pages for the
                // whole count while only the fetched rows are bound.
                gvDeb.VirtualItemCount = count;
                gvDeb.AllowPaging = true;
                gvDeb.AllowCustomPaging = true;

                // Stored in ViewState so the fetched rows are still available on later postbacks.
                ViewState["_dsGetRecords"] = _dsGetRecords;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
