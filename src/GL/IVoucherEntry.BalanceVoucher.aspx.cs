/*
 * Balances a general-ledger voucher kept in the page's view state. The button handler reloads the
 * voucher-detail DataSet and recomputes reporting-currency amounts from each row's five exchange
 * rates. It totals debits and credits for the voucher amount and for the five reporting
 * currencies, and writes each difference onto the last row of the detail view, on the side
 * opposite the excess. It then derives exchange rates back from the amount pairs, stores the
 * DataSet in view state again and rebinds the glVchDetail grid. The boxes txtQtyDr, txtQtyCr and
 * txtQtyDiff show the totals for the tab named in view state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using GLSetup;
using gloDataAccessObj;
using alroRex.GuiConfig;
using GLDataLayer;
using alroRex.CrystalDesigner;
namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {

        /// <summary>
        /// Runs on each postback from the balance button. It needs these view state entries:
        /// CurrentFormDataStore (a DataSet with a GL_VCHRDETAIL table), clickTab (a string), count
        /// (a boxed int) and baseRate. Apart from the three text boxes, all its output goes into
        /// that table and back into view state. The steps must stay in order: totals first, then
        /// the balancing writes to the last row, then the rate back-calculation, which reads the
        /// amounts just written, and only then the save and rebind.
        /// </summary>
        protected void btnBV_Click(object sender, EventArgs e)
        {

        // The DataSet is carried between postbacks in view state, so every edit below works on the
        // copy read here. The grid only sees those edits once the table is bound again at the end
        // of the handler.
        _dsData = (DataSet)ViewState["CurrentFormDataStore"];

        // strTitle is read from the same clickTab entry that the later branches compare it with.
        // So every `== strTitle` test holds whenever clickTab is set, and the reporting currency
        // shown in the boxes is chosen by iCode alone.
        strTitle = (string)ViewState["clickTab"];
        // The cast unboxes directly, so the count entry must hold an int; a missing entry throws
        // here before any row is changed. Values 1 to 5 pick the reporting currency whose totals
        // the boxes show when the tab is not Items. Any other value leaves the boxes as the
        // earlier steps set them.
        iCode = (int)ViewState["count"];
        _dsData = (DataSet)ViewState["CurrentFormDataStore"];

        // sumDR and sumCR total the voucher amounts. Each item_sum pair totals the debit and
        // credit reporting amounts of one of the five reporting currencies, numbered like the
        // exchrate_curr and REPCURR columns. All start at zero, so if no row is counted every
        // strict comparison below is false and only the equality check can run.
        decimal sumDR = 0; decimal sumCR = 0;
        decimal item_sum_CR1 = 0; decimal item_sum_DR1 = 0;
        decimal item_sum_CR2 = 0; decimal item_sum_DR2 = 0;
        decimal item_sum_CR3 = 0; decimal item_sum_DR3 = 0;
        decimal item_sum_CR4 = 0; decimal item_sum_DR4 = 0;
        decimal item_sum_CR5 = 0; decimal item_sum_DR5 = 0;


        string gridRow = index;

        // The loop stops one short of the grid's row count, so the last grid row is left out of
        // every total. That is the row the balancing steps overwrite, so its old amounts do not
        // feed the difference. With zero or one grid row the body never runs. The bound comes from
        // the grid, not the table, so the table must have at least as many rows as the grid shows.
        for (int i = 0; i < glVchDetail.Rows.Count - 1; i++)
        {

            // Totals read the table through Rows[i], while the rate steps go through
            // DefaultView[i]. Once the view's filter is empty, the two name the same row as long
            // as the view keeps table order. A null amount cell makes Convert.ToDecimal throw, so
            // every counted row needs both amount columns filled.
            sumDR = sumDR + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_AMT"]);
            sumCR = sumCR + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_AMT"]);

            // With rows present, the credit recompute below runs for view row i before that row's
            // reporting amounts are added to the currency totals further down.
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                // baseRate is read again on each pass. Convert.ToInt32 turns a missing entry into
                // 0, and then neither branch runs and the stored reporting amounts are used
                // unchanged. The branches for 1 and 2 run the same statements.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // A rate of zero or less leaves the stored reporting amount alone. Example:
                    // VD_CR_AMT 60 with exchrate_curr1 3.75 writes 225 into VD_CR_REPCURR1, and
                    // the currency 1 credit total then picks up that 225.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"]);
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"]);
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"]);
                }
            }
            // The filter is emptied on every pass, so from here on view indexes run over every row
            // the view shows. On the first pass, the credit step above has already indexed the
            // view under whatever filter it carried in.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // The debit reporting amounts are recomputed for view row 0 on every pass, not for row
            // i. The debit reporting amounts of later rows enter the totals as they are stored.
            // Example: row 0 with VD_DR_AMT 100 and exchrate_curr1 3.75 gets VD_DR_REPCURR1 375.
            if (Convert.ToInt32(ViewState["baseRate"]) == 1)
            {
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);
            }
            else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
            {
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);
            }

            // Each row's reporting amounts are added here, after the code above recomputes that
            // row's reporting amounts. The sums therefore use the values stored on the row.
            item_sum_DR1 = item_sum_DR1 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_REPCURR1"]);
            item_sum_CR1 = item_sum_CR1 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_REPCURR1"]);

            item_sum_DR2 = item_sum_DR2 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_REPCURR2"]);
            item_sum_CR2 = item_sum_CR2 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_REPCURR2"]);

            item_sum_DR3 = item_sum_DR3 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_REPCURR3"]);
            item_sum_CR3 = item_sum_CR3 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_REPCURR3"]);

            item_sum_DR4 = item_sum_DR4 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_REPCURR4"]);
            item_sum_CR4 = item_sum_CR4 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_REPCURR4"]);

            item_sum_DR5 = item_sum_DR5 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_DR_REPCURR5"]);
            item_sum_CR5 = item_sum_CR5 + Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_CR_REPCURR5"]);
        }

        // This case covers a voucher where the voucher amount and all five reporting currencies
        // are debit-heavy. The checks after it are separate if statements, not else branches, so
        // the single-column checks below also run and write the same values again. Its own effect
        // is setting all twelve amount columns of the last row in one place. Any currency whose
        // totals are equal or credit-heavy makes the whole condition false.
        if (sumDR > sumCR && item_sum_DR1 > item_sum_CR1 && item_sum_DR2 > item_sum_CR2 && item_sum_DR3 > item_sum_CR3 && item_sum_DR4 > item_sum_CR4 && item_sum_DR5 > item_sum_CR5)//ALL
        {
            // ISGREATERDR is set to true only in the debit-heavy branches; nothing in this handler
            // sets it back to false.
            ISGREATERDR = true;
            decimal possible_diff = 0; decimal possible_diff1 = 0; decimal possible_diff2 = 0; decimal possible_diff3 = 0; decimal possible_diff4 = 0; decimal possible_diff5 = 0;
            // Each difference is positive because every comparison in the condition is strict.
            // Example: sumDR 100 and sumCR 60 give 40; item_sum_DR1 375 and item_sum_CR1 225 give
            // 150.
            possible_diff = sumDR - sumCR;
            possible_diff1 = item_sum_DR1 - item_sum_CR1;
            possible_diff2 = item_sum_DR2 - item_sum_CR2;
            possible_diff3 = item_sum_DR3 - item_sum_CR3;
            possible_diff4 = item_sum_DR4 - item_sum_CR4;
            possible_diff5 = item_sum_DR5 - item_sum_CR5;
            // With the filter empty, Count - 1 is the last row the view shows, which is the row
            // the totals loop left out. An empty view would make that index -1 and the write would
            // throw.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            // The last row takes the difference on the credit side and zero on the debit side.
            // With the example totals it holds credit 40 and VD_CR_REPCURR1 150, bringing the
            // voucher to 100 against 100 and currency 1 to 375 against 375.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_AMT"] = possible_diff;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_AMT"] = 0;

            // Each reporting currency gets its own credit and debit pair. After this block every
            // currency balances on its own, whatever exchange rates the last row carried before;
            // the rate loop at the end then recomputes those rates from these amounts.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR1"] = possible_diff1;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR1"] = 0;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR2"] = possible_diff2;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR2"] = 0;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR3"] = possible_diff3;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR3"] = 0;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR4"] = possible_diff4;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR4"] = 0;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR5"] = possible_diff5;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR5"] = 0;

            // The debit and difference boxes are set to 0.00 first. They are refilled only if the
            // tab matches one of the cases below; a tab other than Items with count outside 1 to 5
            // leaves that text in place.
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            // On the Items tab the boxes show the voucher-amount totals; on any other tab they
            // show the totals of the reporting currency numbered by count. Totals are written with
            // the default decimal ToString and parsed back from the boxes before subtracting. The
            // difference is debit minus credit, so it is positive in this block.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                txtQtyDiff.Text = String.Format("{0:N2}", txtQtyDiff.Text);
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                // With the example totals, count 1 shows 375 as debit, 225 as credit and 150 as
                // the difference.
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                txtQtyDiff.Text = String.Format("{0:N2}", txtQtyDiff.Text);
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                txtQtyDiff.Text = String.Format("{0:N2}", txtQtyDiff.Text);
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // This check looks at the voucher amount on its own, so it also runs when only some
        // currencies are debit-heavy. It writes only VD_CR_AMT and VD_DR_AMT of the last row; the
        // reporting columns are left to the per-currency checks that follow.
        if (sumDR > sumCR)
        {
            ISGREATERDR = true;

            decimal possible_diff = 0;
            possible_diff = sumDR - sumCR;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            // The debit excess goes to the last row's credit amount and its debit amount becomes
            // zero. A last row that was a debit line before becomes a credit line.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_AMT"] = possible_diff;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_AMT"] = 0;

            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            // The display follows the same tab rule as above. Several of these checks can run in
            // one click, so the text boxes end up with what the last running check writes.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                txtQtyDiff.Text = String.Format("{0:N2}", txtQtyDiff.Text);
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // Currency 1 is balanced apart from the voucher amount and the other currencies. The last
        // row can end up as a credit in one currency and a debit in another when the totals lean
        // different ways. Example: item_sum_DR1 375 and item_sum_CR1 225 write 150 to
        // VD_CR_REPCURR1 and 0 to VD_DR_REPCURR1.
        if (item_sum_DR1 > item_sum_CR1)
        {
            ISGREATERDR = true;

            decimal possible_diff = 0;
            possible_diff = item_sum_DR1 - item_sum_CR1;
            // The filter is emptied again so that Count - 1 reaches the last row even if this is
            // the first write to the view in this part of the handler.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR1"] = possible_diff;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR1"] = 0;

            // Unlike the voucher-amount blocks, this block does not first reset the boxes to 0.00.
            // When no tab case matches, they keep the text from an earlier check in this click or
            // from the previous postback.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // This is the currency 2 version of the block above. It writes VD_CR_REPCURR2 and
        // VD_DR_REPCURR2 from the currency 2 totals and leaves every other column of the last row
        // as it is.
        if (item_sum_DR2 > item_sum_CR2)
        {
            ISGREATERDR = true;

            decimal possible_diff2 = 0;
            possible_diff2 = item_sum_DR2 - item_sum_CR2;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR2"] = possible_diff2;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR2"] = 0;

            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // This is the currency 3 version: VD_CR_REPCURR3 takes the debit excess and VD_DR_REPCURR3
        // becomes zero.
        if (item_sum_DR3 > item_sum_CR3)
        {
            ISGREATERDR = true;

            decimal possible_diff3 = 0;
            possible_diff3 = item_sum_DR3 - item_sum_CR3;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR3"] = possible_diff3;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR3"] = 0;

            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // This is the currency 4 version: VD_CR_REPCURR4 takes the debit excess and VD_DR_REPCURR4
        // becomes zero.
        if (item_sum_DR4 > item_sum_CR4)
        {
            ISGREATERDR = true;

            decimal possible_diff4 = 0;
            possible_diff4 = item_sum_DR4 - item_sum_CR4;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR4"] = possible_diff4;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR4"] = 0;

            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }
        // This is the currency 5 version: VD_CR_REPCURR5 takes the debit excess and VD_DR_REPCURR5
        // becomes zero. It is the last debit-heavy check, so on a debit-heavy voucher the boxes
        // show what it writes.
        if (item_sum_DR5 > item_sum_CR5)
        {
            ISGREATERDR = true;

            decimal possible_diff5 = 0;
            possible_diff5 = item_sum_DR5 - item_sum_CR5;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR5"] = possible_diff5;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR5"] = 0;

            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            }
        }

        // This mirrors the debit-heavy case for a voucher where the voucher amount and all five
        // currencies lean to credit. The last row takes each difference on the debit side. The
        // filter is not emptied here; any non-zero credit total means the first loop ran and
        // already emptied it. This block does not touch ISGREATERDR.
        if (sumDR < sumCR && item_sum_DR1 < item_sum_CR1 && item_sum_DR2 < item_sum_CR2 && item_sum_DR3 < item_sum_CR3 && item_sum_DR4 < item_sum_CR4 && item_sum_DR5 < item_sum_CR5)//ALL
        {
            decimal possible_diff = 0; decimal possible_diff1 = 0; decimal possible_diff2 = 0; decimal possible_diff3 = 0; decimal possible_diff4 = 0; decimal possible_diff5 = 0;
            // The differences are credit minus debit here, so they are positive. Example: sumCR 80
            // and sumDR 50 give 30, written to the last row's debit amount, with its credit amount
            // set to zero.
            possible_diff = sumCR - sumDR;
            possible_diff1 = item_sum_CR1 - item_sum_DR1;
            possible_diff2 = item_sum_CR2 - item_sum_DR2;
            possible_diff3 = item_sum_CR3 - item_sum_DR3;
            possible_diff4 = item_sum_CR4 - item_sum_DR4;
            possible_diff5 = item_sum_CR5 - item_sum_DR5;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_AMT"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_AMT"] = possible_diff;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR1"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR1"] = possible_diff1;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR2"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR2"] = possible_diff2;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR3"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR3"] = possible_diff3;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR4"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR4"] = possible_diff4;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR5"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR5"] = possible_diff5;

            // This block only resets the debit and difference boxes; it fills in no totals. The
            // single-column checks below set the boxes afterwards.
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
        }

        // This case covers a voucher amount that is credit-heavy on its own. The five currency
        // differences are computed, but only the voucher-amount columns of the last row are
        // written; each currency is handled by its own check below.
        if (sumCR > sumDR)
        {
            decimal possible_diff = 0; decimal possible_diff1 = 0; decimal possible_diff2 = 0; decimal possible_diff3 = 0; decimal possible_diff4 = 0; decimal possible_diff5 = 0;
            possible_diff = sumCR - sumDR;
            possible_diff1 = item_sum_CR1 - item_sum_DR1;
            possible_diff2 = item_sum_CR2 - item_sum_DR2;
            possible_diff3 = item_sum_CR3 - item_sum_DR3;
            possible_diff4 = item_sum_CR4 - item_sum_DR4;
            possible_diff5 = item_sum_CR5 - item_sum_DR5;
            // The debit side takes the difference and the credit side becomes zero, which turns
            // the last row into a debit line.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_AMT"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_AMT"] = possible_diff;

            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            // On the Items tab the totals go through N2 formatting, so the boxes show two
            // decimals. Example: sumCR 80.5 and sumDR 50 show as 80.50 and 50.00. The difference,
            // parsed back from the boxes as credit minus debit, shows as 30.50.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                decimal cComp = Convert.ToDecimal(sumCR.ToString());
                decimal cDeb = Convert.ToDecimal(sumDR.ToString());

                txtQtyDr.Text = String.Format("{0:N2}", cDeb);
                txtQtyCr.Text = String.Format("{0:N2}", cComp);
                string a = String.Format("{0:N2}", cDeb);
                decimal diff = Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text);
                txtQtyDiff.Text = String.Format("{0:N2}", diff);
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                // On the other tabs the difference is credit minus debit. The credit-heavy checks
                // therefore show a positive difference, just as the debit-minus-credit order does
                // in the debit-heavy checks.
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }
        // This is the credit-heavy mirror of the currency 1 check: the last row's VD_DR_REPCURR1
        // takes the excess and VD_CR_REPCURR1 becomes zero. Both comparisons are strict, so equal
        // currency totals leave the last row's currency 1 columns as they were.
        if (item_sum_CR1 > item_sum_DR1)
        {
            decimal possible_diff1 = 0;
            possible_diff1 = item_sum_CR1 - item_sum_DR1;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR1"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR1"] = possible_diff1;
            // These boxes are reset before the tab cases, so a non-matching tab shows 0.00 in them
            // rather than text from an earlier check.
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }
        // This is the currency 2 credit-heavy check: VD_DR_REPCURR2 takes the excess and
        // VD_CR_REPCURR2 becomes zero.
        if (item_sum_CR2 > item_sum_DR2)
        {
            decimal possible_diff2 = 0;
            possible_diff2 = item_sum_CR2 - item_sum_DR2;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR2"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR2"] = possible_diff2;
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }
        // This is the currency 3 credit-heavy check: VD_DR_REPCURR3 takes the excess and
        // VD_CR_REPCURR3 becomes zero.
        if (item_sum_CR3 > item_sum_DR3)
        {
            decimal possible_diff3 = 0;
            possible_diff3 = item_sum_CR3 - item_sum_DR3;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR3"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR3"] = possible_diff3;
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }
        // This is the currency 4 credit-heavy check: VD_DR_REPCURR4 takes the excess and
        // VD_CR_REPCURR4 becomes zero.
        if (item_sum_CR4 > item_sum_DR4)
        {
            decimal possible_diff4 = 0;
            possible_diff4 = item_sum_CR4 - item_sum_DR4;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR4"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR4"] = possible_diff4;
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }
        // This is the currency 5 credit-heavy check and the last check that can write the boxes,
        // so its text is what stays on screen whenever it runs.
        if (item_sum_CR5 > item_sum_DR5)
        {
            decimal possible_diff5 = 0;
            possible_diff5 = item_sum_CR5 - item_sum_DR5;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_REPCURR5"] = 0;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_REPCURR5"] = possible_diff5;
            txtQtyDr.Text = "0.00";
            txtQtyDr.Text = "0.00";
            txtQtyDiff.Text = "0.00";
            if (ViewState["clickTab"].ToString() == "Items")
            {
                txtQtyDr.Text = sumDR.ToString();
                txtQtyCr.Text = sumCR.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                txtQtyDr.Text = item_sum_DR1.ToString();
                txtQtyCr.Text = item_sum_CR1.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                txtQtyDr.Text = item_sum_DR2.ToString();
                txtQtyCr.Text = item_sum_CR2.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                txtQtyDr.Text = item_sum_DR3.ToString();
                txtQtyCr.Text = item_sum_CR3.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                txtQtyDr.Text = item_sum_DR4.ToString();
                txtQtyCr.Text = item_sum_CR4.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                txtQtyDr.Text = item_sum_DR5.ToString();
                txtQtyCr.Text = item_sum_CR5.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
            }
        }

        // This check runs on the totals taken before any balancing write, and those totals leave
        // out the last row. Equal totals mean the counted rows already balance, so no step above
        // has written the last row's voucher amounts. If that row still carries an amount, the
        // user is told to add another row.
        if (sumDR == sumCR)
        {
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                // The amounts are compared as text against "0". Any value whose text form differs,
                // including a zero that prints with decimal places, counts as an amount on the
                // last row.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_CR_AMT"].ToString() != "0" || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count - 1]["VD_DR_AMT"].ToString() != "0")
                {
                    // The alert is registered as a startup script and appears when the page
                    // renders. The handler does not stop here; it still recomputes rates, saves
                    // and rebinds.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Balance this voucher add other row !');</script>", false);
                }
            }
        }


        // The rates of view row 0 act as switches for the back-calculation below. A currency whose
        // first-row rate is empty or not above zero keeps its stored rates on every row. An empty
        // view gives zero for all five, and Count is tested first so row 0 is not read then.
        decimal cr_baserate_curr1 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"].ToString() == "" ? 0.0000M : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
        decimal cr_baserate_curr2 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString() == "" ? 0.0000M : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
        decimal cr_baserate_curr3 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString() == "" ? 0.0000M : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
        decimal cr_baserate_curr4 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString() == "" ? 0.0000M : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
        decimal cr_baserate_curr5 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"].ToString() == "" ? 0.0000M : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);


        // This loop includes the last grid row, so the balancing row gets its rates here. It must
        // run after the balancing steps because it reads the amounts they wrote.
        for (int i = 0; i < glVchDetail.Rows.Count; i++)
        {
            int b = i;
            // The branches for 1 and 2 run the same statements; any other baseRate value leaves
            // every rate as stored.
            if (Convert.ToInt32(ViewState["baseRate"]) == 1)
            {
                // The rate is derived as reporting amount divided by voucher amount, and the > 0
                // test on the amount keeps the divisor non-zero. Example: a balancing row with
                // VD_CR_AMT 40 and VD_CR_REPCURR1 150 gets exchrate_curr1 3.75.
                if (cr_baserate_curr1 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);

                }
                // When a row has both a credit and a debit amount above zero, this debit-side rate
                // is written second and is the one kept. A row with neither side above zero keeps
                // its stored rate.
                if (cr_baserate_curr1 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                }
                // Currencies 2 to 5 follow the same credit-then-debit pattern, each switched on by
                // its own first-row rate.
                if (cr_baserate_curr2 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr2 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr3 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr3 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr4 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr4 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr5 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr5 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
            }
            else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
            {
                // This is the same back-calculation as in the baseRate 1 branch: reporting amount
                // over voucher amount, credit side first and debit side last.
                if (cr_baserate_curr1 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                }
                if (cr_baserate_curr1 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                }
                if (cr_baserate_curr2 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr2 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr3 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr3 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr4 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr4 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                if (cr_baserate_curr5 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                if (cr_baserate_curr5 > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);

            }


        }

        // AcceptChanges marks every row as unchanged. Code that later inspects this DataSet for
        // added or modified rows will not see the edits made here as pending changes.
        _dsData.AcceptChanges();
        // The balanced DataSet goes back under the key it was read from, so the next postback
        // starts from these rows.
        ViewState["CurrentFormDataStore"] = _dsData;
        // The filter is emptied again so that the bind lists every row of the view, including the
        // balancing row.
        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
        // The grid gets the table itself; on bind it lists the table's default view, so that
        // view's filter and sort decide what appears.
        glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
        // grid_row_count is set to zero just before DataBind; this handler does not read it
        // anywhere else.
        grid_row_count = 0;
        glVchDetail.DataBind();

}
    }
}
