/*
 * Formats and locks the debit and credit inputs of the voucher detail grid, shows voucher totals,
 * wires toolbar events and picks the default entry date on the voucher entry page.
 * ENABLE_DISABLE_CR_DR walks every grid row and applies decimal-place settings from Parameters to
 * the amount, exchange-rate and quantity boxes. It disables one side of a row whose other side
 * already holds a value. When grid_row_count is 1, it then totals the GL_VCHRDETAIL table in
 * _dsData and writes the debit, credit and difference for the active tab into txtQtyDr, txtQtyCr
 * and txtQtyDiff. OnInit connects the TopControl toolbar events to the page's handlers on each
 * request. setdate chooses the date shown in rdpAddDate from today, the active month bounds and
 * the latest voucher detail date.
 */
#region Namespaces

using GLSetup;

using iSherp_Core;
using iSherp_Core.Data;
using iSherp_Core.Exceptions;
using iSherp_Core.GL;

using System;
using System.Data;
using System.Linq;
using System.Web;

using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion 

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// UXUtilities.GLParameters() is called before any Parameters value is read below. The
        /// method depends on three of those values: PAR_NO_OF_DEC for amounts and summary boxes,
        /// PAR_NO_OF_DEC_FC for exchange rates and PAR_NO_OF_DEC_QTY for the row quantity.
        /// </summary>
        private void ENABLE_DISABLE_CR_DR()
        {
            UXUtilities.GLParameters();

            // Each control is looked up by ID inside the current row, so every row's template must
            // contain all these IDs. A missing ID gives null, and the first property access on it
            // later throws NullReferenceException. A control of another type fails the cast with
            // InvalidCastException.
            foreach (GridViewRow row in glVchDetail.Rows)
            {
                RadNumericTextBox txtDrAmt = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT");
                RadNumericTextBox txtCrAmt = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT");
                RadNumericTextBox txtCrAmtCurr1 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT1");
                RadNumericTextBox txtDrAmtCurr1 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT1");
                RadNumericTextBox txtCrAmtCurr2 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT2");
                RadNumericTextBox txtDrAmtCurr2 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT2");

                RadNumericTextBox txtCrAmtCurr3 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT3");
                RadNumericTextBox txtDrAmtCurr3 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT3");
                RadNumericTextBox txtCrAmtCurr4 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT4");
                RadNumericTextBox txtDrAmtCurr4 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT4");
                RadNumericTextBox txtCrAmtCurr5 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT5");
                RadNumericTextBox txtDrAmtCurr5 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT5");

                RadNumericTextBox txtExhRateCurr1 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr1");
                RadNumericTextBox txtExhRateCurr2 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr2");
                RadNumericTextBox txtExhRateCurr3 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr3");
                RadNumericTextBox txtExhRateCurr4 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr4");
                RadNumericTextBox txtExhRateCurr5 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr5");

                RadNumericTextBox RadQuantity = (RadNumericTextBox)row.FindControl("TXT_VD_QUANTITY");

                // The branch tests read cells 11 and 12 by position through Controls[1], not by
                // ID. Reordering the grid's columns, or the child controls inside those template
                // cells, changes which inputs decide whether a side gets disabled.
                RadNumericTextBox TXT_VD_CR_AMT = (RadNumericTextBox)(glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1]);
                GridViewRow currentRow = (GridViewRow)TXT_VD_CR_AMT.NamingContainer;

                // Both positional inputs showing exactly "0" means neither side has a value, so
                // both main amount boxes are enabled. The test is plain string equality: text such
                // as "0.00" or an empty box does not equal "0" and counts as a value. When both
                // cells are non-zero, no branch matches and the row keeps its current formats and
                // enabled state.
                if (((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1])).Text == "0" && ((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1])).Text == "0")
                {
                    // The chained assignment gives the same PAR_NO_OF_DEC digit count to the main
                    // credit box and all five currency credit boxes. The next line does the same
                    // for the debit side.
                    txtCrAmt.NumberFormat.DecimalDigits = txtCrAmtCurr1.NumberFormat.DecimalDigits = txtCrAmtCurr2.NumberFormat.DecimalDigits = txtCrAmtCurr3.NumberFormat.DecimalDigits = txtCrAmtCurr4.NumberFormat.DecimalDigits = txtCrAmtCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmt.NumberFormat.DecimalDigits = txtDrAmtCurr1.NumberFormat.DecimalDigits = txtDrAmtCurr2.NumberFormat.DecimalDigits = txtDrAmtCurr3.NumberFormat.DecimalDigits = txtDrAmtCurr4.NumberFormat.DecimalDigits = txtDrAmtCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    // Exchange-rate boxes take PAR_NO_OF_DEC_FC, a setting separate from the
                    // amount precision.
                    txtExhRateCurr1.NumberFormat.DecimalDigits = txtExhRateCurr2.NumberFormat.DecimalDigits = txtExhRateCurr3.NumberFormat.DecimalDigits = txtExhRateCurr4.NumberFormat.DecimalDigits = txtExhRateCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);

                    // txtQtyCr, txtQtyDr and txtQtyDiff are page-level boxes, not per-row
                    // controls. They are set again for every matching row with the same value, so
                    // the repetition has no cumulative effect.
                    txtQtyCr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDiff.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    // Only the two main amount boxes are re-enabled here. The currency 1 to 5
                    // boxes keep whatever Enabled state they already had, so a row that was locked
                    // earlier stays partly locked on those boxes.
                    txtCrAmt.Enabled = true;
                    txtDrAmt.Enabled = true;
                    RadQuantity.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_QTY);
                }
                else if (((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1])).Text != "0" && ((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1])).Text == "0")
                {
                    // Cell 11 holds something other than "0" and cell 12 shows "0", so the credit
                    // box and its five currency boxes are disabled. The debit side's Enabled state
                    // is left untouched. Formats are set the same way as in the empty-row case.
                    txtCrAmt.Enabled = false;
                    txtCrAmtCurr1.Enabled = false;
                    txtCrAmtCurr2.Enabled = false;
                    txtCrAmtCurr3.Enabled = false;
                    txtCrAmtCurr4.Enabled = false;
                    txtCrAmtCurr5.Enabled = false;

                    txtCrAmt.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtCrAmtCurr1.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtCrAmtCurr2.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtCrAmtCurr3.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtCrAmtCurr4.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtCrAmtCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    txtQtyCr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDiff.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    txtExhRateCurr1.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr2.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr3.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr4.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);

                    RadQuantity.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_QTY);
                }
                else if (((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1])).Text == "0" && ((RadInputControl)(glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1])).Text != "0")
                {
                    // Mirror case: cell 12 holds a value and cell 11 shows "0", so the debit box
                    // and its five currency boxes are disabled and the credit side keeps its
                    // state.
                    txtDrAmt.Enabled = false;
                    txtDrAmtCurr1.Enabled = false;
                    txtDrAmtCurr2.Enabled = false;
                    txtDrAmtCurr3.Enabled = false;
                    txtDrAmtCurr4.Enabled = false;
                    txtDrAmtCurr5.Enabled = false;

                    txtDrAmt.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmtCurr1.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmtCurr2.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmtCurr3.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmtCurr4.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtDrAmtCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    txtQtyCr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDr.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);
                    txtQtyDiff.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC);

                    txtExhRateCurr1.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr2.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr3.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr4.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    txtExhRateCurr5.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_FC);
                    RadQuantity.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_QTY);
                }
            }

            // Totals are written only when grid_row_count equals 1. For any other count the three
            // summary boxes keep their previous text.
            if (grid_row_count == 1)
            {
                // All sums start at zero. If GL_VCHRDETAIL has no rows, every pair stays 0 and the
                // chosen tab shows 0, 0 and a difference of 0.
                decimal dDrCurrency = 0, dCrCurrency = 0, dDrRepCurrency1 = 0, dCrRepCurrency1 = 0, dDrRepCurrency2 = 0, dCrRepCurrency2 = 0, dDrRepCurrency3 = 0, dCrRepCurrency3 = 0,
                    dDrRepCurrency4 = 0, dCrRepCurrency4 = 0, dDrRepCurrency5 = 0, dCrRepCurrency5 = 0;
                string selectedCurrency = "";

                if (this._dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                {
                    // DataTable.Compute sums each column over all rows because the filter is
                    // empty. SUM skips DBNull, but if every value in a column is DBNull the result
                    // is DBNull and Convert.ToDecimal throws InvalidCastException.
                    dDrCurrency = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_AMT)", string.Empty));
                    dCrCurrency = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_AMT)", string.Empty));

                    dDrRepCurrency1 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR1)", string.Empty));
                    dCrRepCurrency1 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR1)", string.Empty));

                    dDrRepCurrency2 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR2)", string.Empty));
                    dCrRepCurrency2 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR2)", string.Empty));

                    dDrRepCurrency3 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR3)", string.Empty));
                    dCrRepCurrency3 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR3)", string.Empty));

                    dDrRepCurrency4 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR4)", string.Empty));
                    dCrRepCurrency4 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR4)", string.Empty));

                    dDrRepCurrency5 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR5)", string.Empty));
                    dCrRepCurrency5 = Convert.ToDecimal(this._dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR5)", string.Empty));

                    // Clearing the RowFilter makes the GL_CURRRATE default view expose all of its
                    // rows again to any later reader of that view.
                    this._dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                }

                // ViewState["clickTab"] must already be set; if it is absent, ToString throws
                // NullReferenceException. The "Items" tab shows the VD_DR_AMT and VD_CR_AMT
                // totals.
                if (ViewState["clickTab"].ToString() == "Items")
                {
                    // The difference is always the larger total minus the smaller, so it is never
                    // negative. With debit 150 and credit 100 this branch gives 150 − 100 = 50.
                    // Debit 80 and credit 100 takes the else branch and gives 100 − 80 = 20, and
                    // equal totals also take the else branch and give 0.
                    if (dDrCurrency > dCrCurrency)
                    {
                        txtQtyDr.Text = dDrCurrency.ToString();
                        txtQtyCr.Text = dCrCurrency.ToString();
                        // The difference is parsed back from the box text instead of using the
                        // decimal variables. It relies on ToString and Convert.ToDecimal using the
                        // same culture on this thread.
                        txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                    }
                    else
                    {
                        txtQtyDr.Text = dDrCurrency.ToString();
                        txtQtyCr.Text = dCrCurrency.ToString();
                        txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                    }
                }
                else if (ViewState["clickTab"].ToString() == strTitle)
                {
                    // On the tab titled strTitle, iCode selects which of the five
                    // reporting-currency total pairs is displayed. An iCode outside 1 to 5 leaves
                    // the three boxes unchanged.
                    if (iCode == 1)
                    {
                        // This applies the same larger-minus-smaller rule as the Items tab to the
                        // VD_DR_REPCURR1 and VD_CR_REPCURR1 sums. Debit 40 with credit 55 takes
                        // the else branch and shows 15.
                        if (dDrRepCurrency1 > dCrRepCurrency1)
                        {
                            txtQtyDr.Text = dDrRepCurrency1.ToString();
                            txtQtyCr.Text = dCrRepCurrency1.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                        }
                        else
                        {
                            txtQtyDr.Text = dDrRepCurrency1.ToString();
                            txtQtyCr.Text = dCrRepCurrency1.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                        }
                    }
                    else if (iCode == 2)
                    {
                        if (dDrRepCurrency2 > dCrRepCurrency2)
                        {
                            txtQtyDr.Text = dDrRepCurrency2.ToString();
                            txtQtyCr.Text = dCrRepCurrency2.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                        }
                        else
                        {
                            txtQtyDr.Text = dDrRepCurrency2.ToString();
                            txtQtyCr.Text = dCrRepCurrency2.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                        }
                    }
                    else if (iCode == 3)
                    {
                        if (dDrRepCurrency3 > dCrRepCurrency3)
                        {
                            txtQtyDr.Text = dDrRepCurrency3.ToString();
                            txtQtyCr.Text = dCrRepCurrency3.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                        }
                        else
                        {
                            txtQtyDr.Text = dDrRepCurrency3.ToString();
                            txtQtyCr.Text = dCrRepCurrency3.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                        }
                    }
                    else if (iCode == 4)
                    {
                        if (dDrRepCurrency4 > dCrRepCurrency4)
                        {
                            txtQtyDr.Text = dDrRepCurrency4.ToString();
                            txtQtyCr.Text = dCrRepCurrency4.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                        }
                        else
                        {
                            txtQtyDr.Text = dDrRepCurrency4.ToString();
                            txtQtyCr.Text = dCrRepCurrency4.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                        }
                    }
                    else if (iCode == 5)
                    {
                        if (dDrRepCurrency5 > dCrRepCurrency5)
                        {
                            txtQtyDr.Text = dDrRepCurrency5.ToString();
                            txtQtyCr.Text = dCrRepCurrency5.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                        }
                        else
                        {
                            txtQtyDr.Text = dDrRepCurrency5.ToString();
                            txtQtyCr.Text = dCrRepCurrency5.ToString();
                            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                        }
                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Subscribes the TopControl toolbar events to the page's click handlers. The refresh event
        /// is routed to saveandNew_Click.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopRefreshClicked += new EventHandler(saveandNew_Click);
        }

        #endregion

        /// <summary>
        /// Event subscriptions are not kept between requests, so they are attached during Init on
        /// every request, before TopControl raises its postback events later in the page life
        /// cycle. base.OnInit runs first so the page's normal Init processing happens before the
        /// handlers are added.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }
        protected void setdate()
        {

            // Either query-string value is null when its key is absent, and both are passed
            // unchecked to GetMaxDate.
            string VchrNo = Request.QueryString["Vchrno"];
            string type = Request.QueryString["VchrType"];

            IDBVoucherEntry obj = new GLSetup.VoucherEntry();
            DateTime NowDateAdd = System.DateTime.Now.Date;

            // Today is used when it falls inside the active month, with both bounds inclusive. For
            // example, if the active month runs from the 1st to the 31st and today is the 15th,
            // today is selected. Otherwise the latest stored voucher detail date is used.
            if (UXUtilities.ActiveMonthStartDate.Date <= NowDateAdd && UXUtilities.ActiveMonthEndDate.Date >= NowDateAdd)
                rdpAddDate.SelectedDate = NowDateAdd;
            else
            {
                // The result of GetMaster() is cast to DataSet. When it is non-null, its first
                // table is read directly, so the set must contain at least one table.
                DataSet ds = (DataSet)obj.GetMaxDate(type, VchrNo).GetMaster();
                // If there is no dataset or the first table has no rows, the date falls back to
                // the start of the active month.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Max compares the raw VD_DT objects with the default comparer. The result
                    // then passes through ToString and Convert.ToDateTime, so the stored value
                    // must be a date or text that parses in the current culture. .Date then drops
                    // the time part.
                    object maximum = ds.Tables[0].AsEnumerable().Max(r => r["VD_DT"]);
                    string Vchrdt = maximum.ToString();
                    rdpAddDate.SelectedDate = Convert.ToDateTime(Vchrdt).Date;
                }
                else
                    rdpAddDate.SelectedDate = UXUtilities.ActiveMonthStartDate.Date;
            }
        }
    }
}
