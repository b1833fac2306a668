/*
 * Keeps three editable grids (cash, voucher and reference) in step with DataTables held in
 * ViewState, and validates and computes withholding tax for a payment row. DeleteRow removes a row
 * from the table chosen by its index argument, renumbers the rest and rebinds the grid. The
 * UpdateGridCash methods each write one code and title pair into a gv_Cash row, keyed by its
 * 1-based lblRowNumber. CalculateWhtAmount runs wf_validatWHTAcc against the cash or bank account,
 * which reads the WHTTable ViewState entry and a supplier lookup. Parent_CalculateWhtAmt uses
 * GetWhtLimitYear and the configured number of decimals to pick a rate-based or lump-sum
 * calculation. Every method catches its own exceptions, logs them and shows the message in
 * lblError.
 */
using GLDataLayer.BL;
using iSherp_Core;
using alroRex.UserControls.CheckLists;
using iSherp_Core.GL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Removes the row described by the first row of dsSelectedRow from one ViewState table:
        /// index 0 selects "Cash", 2 selects "Voucher" and 4 selects "Reference". The three checks
        /// are separate ifs, so any other index does nothing. After a removal the remaining rows
        /// are renumbered from 1 and the matching grid is rebound, so each stored row number keeps
        /// matching the row's position.
        /// </summary>
        public void DeleteRow(DataSet dsSelectedRow, int index)
        {
            try
            {
                // Cash rows carry their 1-based position in the lblRowNumber column, and this
                // branch does not look at MODE.
                if (index == 0)
                {
                    if (ViewState["Cash"] != null)
                    {
                        DataTable dt = (DataTable)ViewState["Cash"];
                        DataRow drCurrentRow = null;
                        // The row number is 1-based and is used as a position, so rindex - 1 is
                        // only the right row while numbering has no gaps. The renumbering loop
                        // below keeps it that way.
                        int rindex = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["lblRowNumber"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        // With more than one row the selected row is removed. When it is the only
                        // row, the table itself is dropped instead of being left empty.
                        if (dt.Rows.Count > 1)
                        {
                            // Example: rows numbered 1, 2, 3 with rindex 2 remove position 1,
                            // which leaves rows that still carry 1 and 3 until the loop below
                            // runs.
                            dt.Rows.Remove(dt.Rows[rindex - 1]);
                            drCurrentRow = dt.NewRow();
                            ViewState["Cash"] = dt;
                            this.gv_Cash.DataSource = dt;
                            this.gv_Cash.DataBind();
                            // The first grid item's label only holds text while the loop runs. A
                            // first item exists here because at least one row remains after the
                            // removal.
                            Label lblrownum = (Label)this.gv_Cash.Items[0].FindControl("lblRowNumber");
                            // Writes j + 1 into each row, so the rows numbered 1 and 3 from the
                            // example become 1 and 2. The label ends up showing the row count.
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                lblrownum.Text = Convert.ToString(j + 1);
                                dt.Rows[j]["lblRowNumber"] = lblrownum.Text;
                            }


                            // The grid was bound before the renumbering, so it has to be bound
                            // again to show the new numbers.
                            ViewState["Cash"] = dt;
                            gv_Cash.DataSource = dt;
                            gv_Cash.DataBind();
                        }
                        else
                        {
                            // Clearing the ViewState entry and binding an empty string empties
                            // gv_Cash. Later code finds a null table rather than a table with no
                            // rows.
                            ViewState["Cash"] = null;
                            this.gv_Cash.DataSource = string.Empty;
                            this.gv_Cash.DataBind();

                        }

                    }

                }
                if (index == 2)
                {
                    if (ViewState["Voucher"] != null)
                    {
                        DataTable dt = (DataTable)ViewState["Voucher"];
                        DataRow drCurrentRow = null;
                        // Voucher rows are numbered in the RowNumber column. The values are read
                        // before any change is made.
                        int rindex = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowNumber"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        string wht_code = dsSelectedRow.Tables[0].Rows[0]["ST_CODE"].ToString();
                        // WHT_AMT must convert to a decimal. A DBNull value makes
                        // Convert.ToDecimal throw, which goes to the catch block before any row is
                        // removed.
                        decimal wht_amt = Convert.ToDecimal(dsSelectedRow.Tables[0].Rows[0]["WHT_AMT"]);
                        // MODE "0" removes rows, renumbers them and can clear the grid. MODE "1"
                        // only removes a row while more than one is left.
                        if (mode == "0")
                        {
                            if (dt.Rows.Count > 1)
                            {
                                dt.Rows.Remove(dt.Rows[rindex - 1]);
                                drCurrentRow = dt.NewRow();
                                ViewState["Voucher"] = dt;
                                gv_Vch.DataSource = dt;
                                gv_Vch.DataBind();
                                Label lblrownumber = (Label)gv_Vch.Items[0].FindControl("RowNumber");

                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    lblrownumber.Text = Convert.ToString(i + 1);
                                    dt.Rows[i]["RowNumber"] = lblrownumber.Text;
                                }

                                ViewState["Voucher"] = dt;
                                gv_Vch.DataSource = dt;
                                gv_Vch.DataBind();
                            }
                            else
                            {
                                ViewState["Voucher"] = null;
                                this.gv_Vch.DataSource = string.Empty;
                                this.gv_Vch.DataBind();

                            }
                        }
                        else if (mode == "1")
                        {
                            // There is no else here, so in mode "1" a single remaining voucher row
                            // stays in the table and in the grid.
                            if (dt.Rows.Count > 1)
                            {
                                dt.Rows.Remove(dt.Rows[rindex - 1]);
                                drCurrentRow = dt.NewRow();
                                ViewState["Voucher"] = dt;
                                gv_Vch.DataSource = dt;
                                gv_Vch.DataBind();
                                // As in mode "0", the loop writes the RowNumber column; the label
                                // only holds text while the loop runs.
                                Label lblrownum = (Label)gv_Vch.Items[0].FindControl("RowNum");
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    lblrownum.Text = Convert.ToString(i + 1);
                                    dt.Rows[i]["RowNumber"] = lblrownum.Text;
                                }
                                ViewState["Voucher"] = dt;
                                gv_Vch.DataSource = dt;
                                gv_Vch.DataBind();
                            }
                        }

                    }
                }

                if (index == 4)
                {
                    if (ViewState["Reference"] != null)
                    {
                        DataTable dt = (DataTable)ViewState["Reference"];
                        DataRow drCurrentRow = null;
                        // Reference rows are numbered in the RowNum column.
                        int rindex = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowNum"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        // MODE "0" works like the cash case. MODE "1" also cancels the stored
                        // cheque reference before it edits the grid.
                        if (mode == "0")
                        {
                            if (dt.Rows.Count > 1)
                            {
                                dt.Rows.Remove(dt.Rows[rindex - 1]);
                                drCurrentRow = dt.NewRow();
                                ViewState["Reference"] = dt;
                                this.gv_Ref.DataSource = dt;
                                this.gv_Ref.DataBind();
                                Label lbl = (Label)this.gv_Ref.Items[0].FindControl("RowNum");
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    lbl.Text = Convert.ToString(j + 1);
                                    dt.Rows[j]["RowNum"] = lbl.Text;

                                }
                                ViewState["Reference"] = dt;
                                this.gv_Ref.DataSource = dt;
                                this.gv_Ref.DataBind();
                            }
                            else
                            {
                                ViewState["Reference"] = null;
                                this.gv_Ref.DataSource = string.Empty;
                                this.gv_Ref.DataBind();
                            }
                        }
                        else if (mode == "1")
                        {

                            // The PopCheque ViewState table has to be set before this branch runs.
                            // If it is null, reading Rows throws, the catch block handles it and
                            // no row is removed.
                            DataTable dtreference = (DataTable)ViewState["PopCheque"];
                            if (dtreference.Rows.Count > 0)
                            {

                                // Only the first PopCheque row supplies the values for
                                // DeleteReferenceForCancel. The call runs before the grid check
                                // below, so it happens even when the single remaining row is then
                                // kept.
                                string rights = dtreference.Rows[0]["CMP_RIGHTS"].ToString();
                                string verified = dtreference.Rows[0]["VM_VERIFIED"].ToString();
                                string vchrcode = dtreference.Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                                string vchrno;
                                decimal vchrNO;
                                vchrNO = Convert.ToDecimal(dtreference.Rows[0]["CHQ_NO"]);
                                vchrno = dtreference.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                decimal prenum = Convert.ToDecimal(dtreference.Rows[0]["CHQ_VHCR_PER"]);
                                int count = vchr.DeleteReferenceForCancel(rights, verified, vchrcode, vchrno, vchrNO);
                            }
                            // As in the voucher mode "1" branch, a lone reference row is not
                            // removed.
                            if (dt.Rows.Count > 1)
                            {
                                dt.Rows.Remove(dt.Rows[rindex - 1]);
                                drCurrentRow = dt.NewRow();
                                ViewState["Reference"] = dt;
                                this.gv_Ref.DataSource = dt;
                                this.gv_Ref.DataBind();
                                Label lbl = (Label)this.gv_Ref.Items[0].FindControl("RowNum");
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    lbl.Text = Convert.ToString(j + 1);
                                    dt.Rows[j]["RowNum"] = lbl.Text;

                                }
                                ViewState["Reference"] = dt;
                                this.gv_Ref.DataSource = dt;
                                this.gv_Ref.DataBind();

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any branch are logged and shown in red in lblError; the ViewState
                // tables keep whatever state they had reached.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        // for gv_Cash
        private void SetCOAWHT(string code)
        {
            // Writes code into the account-code control of gv_Cash's first item and an empty
            // string into its title box, then copies both into the CurrentTable row numbered 1. It
            // works on the CurrentTable ViewState entry, not on "Cash".
            string SetAccCode = code;
            string SetAccTitle = string.Empty;

            try
            {
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                if (dtCurrentTable != null)
                {
                    // rowNumber is always 1, so the filter is "lblRowNumber=1". If no row matches,
                    // or CurrentTable is null, nothing is changed.
                    int rowNumber = 1;
                    foreach (DataRow row in dtCurrentTable.Select("lblRowNumber=" + rowNumber))
                    {
                        // The controls always come from item 0 of gv_Cash, whatever row the filter
                        // matched.
                        ChartOfAccountCheckList acc_code = (ChartOfAccountCheckList)gv_Cash.Items[0].FindControl("txtAccountCode");
                        acc_code.Text = SetAccCode;

                        TextBox acc_title = (TextBox)gv_Cash.Items[0].FindControl("txtAccountTitle");
                        // SetAccTitle never changes from string.Empty, so CA_TITLE is always
                        // cleared.
                        acc_title.Text = SetAccTitle;

                        row["CA_ACC_CODE"] = acc_code.Text;
                        row["CA_TITLE"] = acc_title.Text;

                        // AcceptChanges sets every row back to Unchanged, and SetModified then
                        // flags only this row. SetModified only works on an Unchanged row, so the
                        // order of these two calls matters.
                        dtCurrentTable.AcceptChanges();
                        row.SetModified();
                        ViewState["CurrentTable"] = dtCurrentTable;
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
        /// Writes a code and title into the PAYDTL_STSP_ACC and STSP_DESC columns of the "Cash" row
        /// for grid item rowindex. It then saves the table, rebinds gv_Cash and selects that item
        /// again. The other UpdateGridCash methods follow the same steps with different columns.
        /// </summary>
        private void UpdateGridCashstsp(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                // Grid items are 0-based and lblRowNumber is 1-based. Example: rowindex 2 gives
                // the filter "lblRowNumber=3".
                int j = rowindex + 1;
                if (dt != null)
                {
                    // If no row matches, nothing is written and the grid is not rebound. If
                    // several rows share the number, each one is updated and the grid is rebound
                    // each time.
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_STSP_ACC"] = code;
                        dr["STSP_DESC"] = title;

                        // Committing first and then calling SetModified leaves only the edited row
                        // marked Modified. SetModified would throw if the row were still Added or
                        // Modified.
                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        // rowindex has to be a valid item index after the rebind, or the indexer
                        // throws and the catch block reports it.
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing the cost centre pair PAYDTL_WHTCSTCNTR and
        /// WHT_CCDESC.
        /// </summary>
        private void UpdateGridCashCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTCSTCNTR"] = code;
                        dr["WHT_CCDESC"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing the party pair PAYDTL_PARTY_CODE and
        /// PARTY_DESC.
        /// </summary>
        private void UpdateGridCashSL(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_PARTY_CODE"] = code;
                        dr["PARTY_DESC"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing analysis slot 1: PAYDTL_WHTANLYS1 and
        /// WHT_ADESC1.
        /// </summary>
        private void UpdateGridCashAN1(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTANLYS1"] = code;
                        dr["WHT_ADESC1"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing analysis slot 2: PAYDTL_WHTANLYS2 and
        /// WHT_ADESC2.
        /// </summary>
        private void UpdateGridCashAN2(string code, string title, int rowindex)
        {

            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTANLYS2"] = code;
                        dr["WHT_ADESC2"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing analysis slot 3: PAYDTL_WHTANLYS3 and
        /// WHT_ADESC3.
        /// </summary>
        private void UpdateGridCashAN3(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTANLYS3"] = code;
                        dr["WHT_ADESC3"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing analysis slot 4: PAYDTL_WHTANLYS4 and
        /// WHT_ADESC4.
        /// </summary>
        private void UpdateGridCashAN4(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTANLYS4"] = code;
                        dr["WHT_ADESC4"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing analysis slot 5: PAYDTL_WHTANLYS5 and
        /// WHT_ADESC5.
        /// </summary>
        private void UpdateGridCashAN5(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTANLYS5"] = code;
                        dr["WHT_ADESC5"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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
        /// Same steps as UpdateGridCashstsp, writing the withholding account pair PAYDTL_WHTACC and
        /// WHT_DESC.
        /// </summary>
        private void UpdateGridCashwht(string acc_code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["Cash"];
                int j = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + j))
                    {
                        dr["PAYDTL_WHTACC"] = acc_code;
                        dr["WHT_DESC"] = title;

                        dt.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["Cash"] = dt;
                        gv_Cash.DataSource = dt;
                        gv_Cash.DataBind();
                        gv_Cash.MasterTableView.Items[rowindex].Selected = true;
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

        public void CheckDebitLimit()
        { }

        /// <summary>
        /// Validates a WHT row against the cash account when screenparameter is "1" and against the
        /// bank account when Bank is "0". Both checks run if both conditions hold. totalAmtWht
        /// starts at zero and no statement here assigns it, so the method returns zero. What it
        /// leaves behind is the text in lblError.
        /// </summary>
        public decimal CalculateWhtAmount(DataRow row)
        {
            bool blnProceed;
            bool blnAccount, blnValid;
            decimal totalAmtWht = 0;
            decimal newValue = 0;
            try
            {
                blnValid = true;
                if (screenparameter == "1")
                {
                    // The amount is 0 and the credit account is empty, so the amount-gated checks
                    // in wf_validatWHTAcc are skipped. That call then returns true unless it
                    // throws after one of its checks has failed.
                    blnAccount = wf_validatWHTAcc(row, 0, "", COAB_CODECASH.Text,dtDate.SelectedDate);
                    if (!blnAccount) { lblError.Text = ""; blnProceed = false; totalAmtWht.Equals(null); }
                    else { blnProceed = true; }
                    if (blnProceed) { }

                    if (blnValid)
                    {
                        // With totalAmtWht at 0, newValue is 0, which meets newValue <= 0. So the
                        // message below is set whenever this branch runs.
                        newValue = 0 - totalAmtWht;
                        if (newValue <= 0)
                        {
                            lblError.Text = "Tax amount must be less than debit amount.";
                            totalAmtWht.Equals(null);
                        }
                    }
                }
                // Same steps as the cash branch, with the bank account code in place of the cash
                // one. Its message overwrites any text the cash branch left.
                if (Bank == "0")
                {
                    blnAccount = wf_validatWHTAcc(row, 0, "", COAB_CODEBANK.Text, dtDate.SelectedDate);
                    if (!blnAccount) { lblError.Text = ""; blnProceed = false; totalAmtWht.Equals(null); }
                    else { blnProceed = true; }
                    if (blnProceed) { }

                    if (blnValid)
                    {
                        newValue = 0 - totalAmtWht;
                        if (newValue <= 0)
                        {
                            lblError.Text = "Tax amount must be less than debit amount.";
                            totalAmtWht.Equals(null);
                        }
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
            return totalAmtWht;
        }
        /// <summary>
        /// Checks a WHT row and the WHTTable ViewState entry in a fixed order, and only when the
        /// "Withholding Tax" tab is enabled and ld_AmountPaid is positive. Each failure puts a
        /// message in lblError and returns false at once, except the taxable-amount check, which
        /// carries on to later checks.
        /// </summary>
        private bool wf_validatWHTAcc(DataRow row, decimal ld_AmountPaid, string creditAcc, string bankAcc, DateTime? selectedDate)
        {
            bool ReturnValue = true;

            string WHT_Type;
            string TxtNature;
            decimal WHT_Rate;
            decimal txtTaxableAmt;
            decimal txtTransAmt;
            decimal txtWHTLumpsumAmt;
            decimal whtamt = 0;
            try
            {
                // The row fields and the supplier lookup are read before the tab check. A missing
                // column, an empty supplier result or a null WHTTable therefore throws into the
                // catch block even when no check would apply.
                DataTable dtwht = (DataTable)ViewState["WHTTable"];
                    WHT_Type = row["ST_CODE"].ToString();
                    string wht_desc = row["ST_DESC"].ToString();
                    WHT_Rate = Convert.ToDecimal(row["ST_WHT_RATE"]);//assign rate
                    txtTaxableAmt = 0;
                    txtTransAmt = 0;
                    txtWHTLumpsumAmt = 0;
                    TxtNature = row["TXT_EXRE"].ToString();

                    // Only the first supplier row is used; its ST_RENT value decides below whether
                    // a WHT rate is required.
                    DataSet ds2 = (DataSet)vchr.GetSupplierWhtRateLimit(wht_desc).GetMaster();
                    string SupplierStatus = ds2.Tables[0].Rows[0]["ST_RENT"].ToString();

                    //Get number of tax codes
                    int iCnt = dtwht.Rows.Count;
                    // rdStrip must contain a tab whose text is exactly "Withholding Tax",
                    // otherwise the Enabled check throws.
                    Telerik.Web.UI.RadTab rdTabWithholding = rdStrip.FindTabByText("Withholding Tax");
                    if (rdTabWithholding.Enabled && ld_AmountPaid > 0)
                    {
                        if (string.IsNullOrEmpty(creditAcc))
                        {
                            lblError.Text = "You have not specified Tax credit A/c.";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        // A WHTTable with no rows fails here, before the row's own WHT type is
                        // checked.
                        if (iCnt == 0)
                        {
                            lblError.Text = "You have not specified WHT type.";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        if (string.IsNullOrEmpty(WHT_Type))
                        {
                            lblError.Text = "You have not specified WHT type";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        // This check sets ReturnValue to false but does not return, so a later
                        // failing check can still replace the message.
                        if (txtTaxableAmt < 0)
                        {
                            lblError.Text = "Taxable amount must be greater than zero";
                            ReturnValue = false;
                        }
                        if (txtTransAmt < 0)
                        {
                            lblError.Text = "Transaction amount must be greater than zero";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        if (txtWHTLumpsumAmt < 0)
                        {
                            lblError.Text = "WHT Lumpsum amount cannot be less than zero";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        if (txtTaxableAmt > 0 && txtTransAmt == 0)
                        {
                            lblError.Text = "You have not specified transaction amount";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        // A rate is only required when TXT_EXRE is empty and ST_RENT is "0". The
                        // local amounts are zero here, so this rejects a WHT_Rate of zero or less.
                        // In any other case the rate is set to 0.
                        if (string.IsNullOrEmpty(TxtNature) && SupplierStatus == "0")
                        {
                            if (WHT_Rate <= 0 && txtWHTLumpsumAmt <= 0)
                            {
                                lblError.Text = "You have specified an invalid WHT rate";
                                ReturnValue = false;
                                return ReturnValue;
                            }
                        }
                        else
                            WHT_Rate = 0;
                        // The taxable-versus-transaction comparison is only enforced when
                        // vchr.pf_GetAllowTrans returns false.
                        bool allowTransMoreThanDebit = vchr.pf_GetAllowTrans();
                        if (allowTransMoreThanDebit == false)
                        {
                            if (txtTaxableAmt > txtTransAmt)
                            {
                                lblError.Text = "Taxable amount cannot be greater then transaction amount";
                                ReturnValue = false;
                                return ReturnValue;
                            }
                        }
                        // Adds WHT_TAXTRAMT across every WHTTable row. Example: 600 and 400 give
                        // 1000, which passes only when ld_AmountPaid is exactly 1000.
                        if (dtwht.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtwht.Rows)
                            {
                                whtamt = whtamt + Convert.ToDecimal(dr["WHT_TAXTRAMT"]);
                            }

                        }
                        else
                            whtamt = 0;
                        if (whtamt != ld_AmountPaid)
                        {
                            lblError.Text = "Total Transaction amount must be equal to debit amount.";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        // The same account code used as both bank and tax credit account is
                        // rejected.
                        if (bankAcc == creditAcc)
                        {
                            lblError.Text = "Bank and tax credit A/c code cannot be same.";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                        if (string.IsNullOrEmpty(creditAcc))
                        {
                            lblError.Text = "You have specified an invalid A/c code, Please enter valid active account code";
                            ReturnValue = false;
                            return ReturnValue;
                        }
                    }
            }
            catch (Exception ex)
            {
                // The catch block does not change ReturnValue, so the method returns whatever the
                // checks had set before the exception, which is true unless the taxable-amount
                // check had already set it to false.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return ReturnValue;
        }
        /// <summary>
        /// Works out the WHT amount for a row. It rounds to the configured decimals, uses the limit
        /// year derived from dtDate, and uses the supplier's limit and ST_RENT status to choose
        /// f_CalculateWHT or f_CalcLumpsumWHT. The dtDate parameter hides the page's date control
        /// of the same name inside this method. On an exception the result stays 0.
        /// </summary>
        private decimal Parent_CalculateWhtAmt(DataRow row, DateTime? dtDate, CheckBox chkRoundWht)
        {
            decimal ReturnWhtAmt = 0;
            string SupplierStatus;
            string whtLimitYear;
            string wht_Code;
            string wht_desc;
            string txtNature;
            decimal wht_TaxableAmt;
            decimal WHTRate;
            decimal ldec_WHTLimit;
            decimal WHTAmt;
            decimal LumpsumAmt;
            try
            {
                // PAR_NO_OF_DEC from the first row is passed to both calculation paths as the
                // rounding precision.
                DataSet WoNoOfDecimal = (DataSet)vchr.GetNoOfDecimals().GetMaster();
                int WhtDecRound = Convert.ToInt32(WoNoOfDecimal.Tables[0].Rows[0]["PAR_NO_OF_DEC"]);
                bool allowTransMoreThanDebit = false;
                bool Normal = true;
                // The limit year follows the July-to-June split in GetWhtLimitYear.
                whtLimitYear = GetWhtLimitYear(dtDate);

                wht_Code = row["ST_CODE"].ToString();
                wht_desc = row["ST_DESC"].ToString();
                WHTRate = Convert.ToDecimal(row["ST_WHT_RATE"]);//assign rate
                wht_TaxableAmt = 0;
                WHTAmt = 0;
                LumpsumAmt = 0;
                txtNature = row["TXT_EXRE"].ToString();
                DataSet ds2 = (DataSet)vchr.GetSupplierWhtRateLimit(wht_desc).GetMaster();
                SupplierStatus = ds2.Tables[0].Rows[0]["ST_RENT"].ToString();
                // A DBNull ST_WHT_LIMIT becomes a limit of 0.
                if (ds2.Tables[0].Rows[0]["ST_WHT_LIMIT"] == System.DBNull.Value)
                { ldec_WHTLimit = 0; }
                else
                    ldec_WHTLimit = Convert.ToDecimal(ds2.Tables[0].Rows[0]["ST_WHT_LIMIT"]);

                // A positive rate or ST_RENT "1" selects the rate-based path, and anything else
                // selects the lump-sum path. In both calls a decimal never equals DBNull.Value, so
                // the conditional always passes ldec_WHTLimit. The taxable, WHT and lump-sum
                // amounts are passed as 0.
                if (WHTRate > 0 || SupplierStatus == "1")
                    ReturnWhtAmt = f_CalculateWHT(string.Empty, company, wht_Code, (ldec_WHTLimit.Equals(System.DBNull.Value) ? 0 : ldec_WHTLimit), WHTRate, wht_TaxableAmt, WHTAmt, whtLimitYear, Normal, SupplierStatus, WhtDecRound);
                else
                    ReturnWhtAmt = f_CalcLumpsumWHT(string.Empty, company, wht_Code, LumpsumAmt, (ldec_WHTLimit.Equals(System.DBNull.Value) ? 0 : ldec_WHTLimit), wht_TaxableAmt, whtLimitYear, Normal, SupplierStatus, WhtDecRound);
                // When the checkbox is ticked the result is rounded to a whole number with
                // Math.Round's default to-even rule. For example, 12.5 gives 12 and 13.5 gives 14.
                if (chkRoundWht.Checked)
                {
                    ReturnWhtAmt = Math.Round(ReturnWhtAmt, 0);
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return ReturnWhtAmt;
        }
        /// <summary>
        /// Returns, as a string, the starting year of the July-to-June period that contains dtDate.
        /// Example: a date in March of year Y gives Y - 1, and a date in September of year Y gives
        /// Y. The current year is only kept if the conversion throws.
        /// </summary>
        public string GetWhtLimitYear(DateTime? dtDate)
        {
            int month;
            int year = DateTime.Now.Year;

            try
            {
                // A null date goes through Convert.ToDateTime(object) and becomes
                // DateTime.MinValue. Its month 1 takes the else branch, so the result is "0".
                month = Convert.ToDateTime(dtDate).Month;
                // Months 7 to 12 belong to the period that starts in the same calendar year, and
                // months 1 to 6 to the period that started the year before.
                if (month > 6)
                {
                    year = Convert.ToDateTime(dtDate).Year;
                }
                else
                {
                    year = Convert.ToDateTime(dtDate).Year - 1;

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return year.ToString();
        }
    }
}
