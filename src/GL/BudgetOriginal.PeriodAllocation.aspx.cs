/*
 * Turns budget amounts typed into up to twelve amount boxes into one row per period in the working
 * table kept in ViewState, following the allocation mode picked in rdbAllocateSel. The page class
 * also holds the company, year, period and site read from UXUtilities when the page object is
 * built, plus business-layer objects and check-list control fields that this method does not
 * touch. AddPriodWiseAllocateRows uses the first row of the dataset's first table as a template:
 * for each period it edits that row, marks it unchanged and copies it into the working table.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

using GLTableAdapters;
using System.Data;
using GLSetup;
using Telerik.Web.UI;
using alroRex.UserControls;
using iSherp_Core.GL;

namespace alroRex.GL
{
    public partial class BudgetOriginal : System.Web.UI.Page
    {


        int[] levelWidth1 = new int[31];
        int[] levelWidth2 = new int[31];
        /// <summary>
        /// Read once per page object, so each request gets the values UXUtilities returns when the
        /// page is constructed.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
        IBLCalendar cl_bl = new GLSetup.Calendar();
        IBLCostOfCenters CC = new GLSetup.CostCenters();
        IBLBudgetOriginal BO = new GLSetup.BudgetOriginal();
        IBLChartOfAccount CA = new GLSetup.ChartOfAccount();
        IBLCostOfCenters CO = new GLSetup.CostCenters();
        IBLPeriodWise _bpw = new GLSetup.BLForeignCurrRatePeriodWise();
        IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        IBLCostOfCenters _bl2 = new GLSetup.CostCenters();
        IBLAnalysis1 ANA = new GLSetup.Analysis1_BL();
        IBLAnalysis2 ANA2 = new GLSetup.Analysis2_BL();
        IBLAnalysis3 ANA3 = new GLSetup.Analysis3_BL();
        IBLAnalysis4 ANA4 = new GLSetup.Analysis4_BL();
        IBLAnalysis5 ANA5 = new GLSetup.Analysis5_BL();
        /// <summary>
        /// These start as null and nothing here assigns them.
        /// </summary>
        alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc1 = null;
        alroRex.UserControls.CheckLists.CostOfCenterCheckList uc2 = null;
        alroRex.UserControls.CheckLists.AnayalistCheckList uc3 = null;
        alroRex.UserControls.CheckLists.Anayalist2CheckList uc4 = null;
        alroRex.UserControls.CheckLists.Anayalist3CheckList uc5 = null;
        alroRex.UserControls.CheckLists.Anayalist4CheckList uc6 = null;
        alroRex.UserControls.CheckLists.Anayalist5CheckList uc7 = null;

        /// <summary>
        /// Needs ViewState["CurrentTable"] to hold the working table and _dataset.Tables[0] to have
        /// at least one row. New rows go into that same table object, which is not stored back
        /// here. Mode "3" spreads TextBox1 over twelve periods, "0" takes one amount per box, "1"
        /// uses two halves and "2" uses four quarters.
        /// </summary>
        private void AddPriodWiseAllocateRows(DataSet _dataset)
        {


            int Y = 0;
            int X = 0;
            DataRow _DataRow = null;
            // Box order gives the period in mode "0": TextBox1 is period 1 and TextBox12 is period
            // 12. Modes "1" and "2" read only the first two or four boxes.
            alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox[] PriodWiseAmountBoxes={TextBox1,
TextBox2,
TextBox3,
TextBox4,
TextBox5,
TextBox6,
TextBox7,
TextBox8,
TextBox9,
TextBox10,
TextBox11,
TextBox12};

            DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
            decimal dAmt = 0;


            // Even split: 1200 in TextBox1 gives twelve rows of 100. Periods start at the template
            // table's row count, so a one-row template yields periods 1 to 12. TextBox1 must parse
            // as a decimal or this throws.
            if (rdbAllocateSel.SelectedValue == "3")
            {
                dAmt = decimal.Parse(TextBox1.Text) / 12;
                for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 11; X++)
                {
                    // The same template row is overwritten on every pass and ImportRow adds a copy
                    // of it. Because the table grows each time, numbers from Rows.Count + 1 run on
                    // in sequence: 3, 4, 5 and so on when two rows were already there.
                    _DataRow = _dataset.Tables[0].Rows[0];
                    _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                    _DataRow["BGT_ALLOC_AMT"] = dAmt;
                    _DataRow["BGT_PER"] = X;
                    // ImportRow keeps the source row's state, so accepting changes first makes
                    // every imported copy Unchanged rather than Added or Modified.
                    _DataRow.AcceptChanges();
                    dtCurrentTable.ImportRow(_DataRow);
                }

            }
            // This is a separate if, not an else-if, so after mode "3" the remaining checks still
            // run but none of them match.
            if (rdbAllocateSel.SelectedValue == "0")
            {


                decimal Amt = 0;
                // TextBox1 is parsed here even in per-box mode, so it must hold a number.
                Amt = decimal.Parse(TextBox1.Text) / 12;
                // Index of the first row this branch appends. Row FirstNewRow + X - 1 is the copy
                // made for period X.
                int FirstNewRow = dtCurrentTable.Rows.Count;
                for (X = 1; X <= 12; X++)
                {
                    _DataRow = _dataset.Tables[0].Rows[0];

                    _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;

                    dtCurrentTable.ImportRow(_DataRow);
                    if (rdbAllocateSel.SelectedValue == "0")
                        dtCurrentTable.Rows[FirstNewRow + X - 1]["BGT_ALLOC_AMT"] = Convert.ToDecimal(TextBox1.Text);
                    else if (rdbAllocateSel.SelectedValue == "3")
                        dtCurrentTable.Rows[FirstNewRow + X - 1]["BGT_ALLOC_AMT"] = Amt;

                    // The period is written to the template after the import, so each copy carries
                    // the previous pass's period until the loop below rewrites it.
                    _DataRow["BGT_PER"] = X;
                    _DataRow.AcceptChanges();
                }
                // Rewrites the 12 rows just appended with box X-1's amount and period X.
                // Rows that were already in the working table keep what they had.
                for (X = 1; X <= dtCurrentTable.Rows.Count; X++)
                {
                    // The loop runs to the full row count, but this guard limits the rewrite to X
                    // from 1 to 12. Each of the twelve boxes must hold text that Convert.ToDecimal
                    // accepts.
                    if (X <= 12)
                    {
                        if (rdbAllocateSel.SelectedValue == "0")
                            dtCurrentTable.Rows[FirstNewRow + X - 1]["BGT_ALLOC_AMT"] = Convert.ToDecimal(PriodWiseAmountBoxes[X - 1].Text);
                        else if (rdbAllocateSel.SelectedValue == "3")
                            dtCurrentTable.Rows[FirstNewRow + X - 1]["BGT_ALLOC_AMT"] = Amt;
                        dtCurrentTable.Rows[FirstNewRow + X - 1]["BGT_PER"] = X;
                    }
                }

            }
            else if (rdbAllocateSel.SelectedValue == "1")
            {
                decimal dAmt1 = 0; decimal dAmt2 = 0;


                // A half is skipped when its box is empty, zero or negative. For example, 600 in
                // TextBox1 and nothing in TextBox2 gives six rows of 100 for periods 1 to 6 and no
                // rows for 7 to 12.
                if (!string.IsNullOrEmpty(TextBox1.Text) && decimal.Parse((TextBox1.Text)) > decimal.Zero)
                {
                    dAmt1 = decimal.Parse(TextBox1.Text) / 6;
                    // The loop bounds use the template table's count, which importing into
                    // dtCurrentTable leaves unchanged, so each half adds exactly six rows.
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 5; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt1;
                        _DataRow["BGT_PER"] = X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }
                if (!string.IsNullOrEmpty(TextBox2.Text) && decimal.Parse((TextBox2.Text)) > decimal.Zero)
                {
                    dAmt2 = decimal.Parse(TextBox2.Text) / 6;
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 5; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt2;
                        // Adding 6 places this half after the first: with a one-row template X
                        // runs from 1 to 6, giving periods 7 to 12.
                        _DataRow["BGT_PER"] = 6 + X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }


            }
            else if (rdbAllocateSel.SelectedValue == "2")
            {
                // In quarter mode, each of the first four boxes is split three ways over its own
                // three periods, offset by 0, 3, 6 and 9. With a one-row template, 300 in TextBox3
                // gives 100 in each of periods 7, 8 and 9.
                decimal dAmt1 = 0; decimal dAmt2 = 0; decimal dAmt3 = 0; decimal dAmt4 = 0;

                if (!string.IsNullOrEmpty(TextBox1.Text) && decimal.Parse((TextBox1.Text)) > decimal.Zero)
                {
                    // The division is not rounded: 1000 / 3 gives 333.333… to decimal's full
                    // precision, so the three rows sum to just below 1000.
                    dAmt1 = decimal.Parse(TextBox1.Text) / 3;
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 2; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt1;
                        _DataRow["BGT_PER"] = X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }
                if (!string.IsNullOrEmpty(TextBox2.Text) && decimal.Parse((TextBox2.Text)) > decimal.Zero)
                {
                    dAmt2 = decimal.Parse(TextBox2.Text) / 3;
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 2; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt2;
                        _DataRow["BGT_PER"] = 3 + X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }
                if (!string.IsNullOrEmpty(TextBox3.Text) && decimal.Parse((TextBox3.Text)) > decimal.Zero)
                {
                    dAmt3 = decimal.Parse(TextBox3.Text) / 3;
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 2; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt3;
                        _DataRow["BGT_PER"] = 6 + X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }
                if (!string.IsNullOrEmpty(TextBox4.Text) && decimal.Parse((TextBox4.Text)) > decimal.Zero)
                {
                    dAmt4 = decimal.Parse(TextBox4.Text) / 3;
                    for (X = _dataset.Tables[0].Rows.Count; X <= _dataset.Tables[0].Rows.Count + 2; X++)
                    {

                        _DataRow = _dataset.Tables[0].Rows[0];
                        _DataRow["lblRowNumber"] = dtCurrentTable.Rows.Count + 1;
                        _DataRow["BGT_ALLOC_AMT"] = dAmt4;
                        // An offset of 9 puts the last quarter at periods 10 to 12 when the
                        // template table holds one row.
                        _DataRow["BGT_PER"] = 9 + X;
                        _DataRow.AcceptChanges();
                        dtCurrentTable.ImportRow(_DataRow);
                    }
                }


            }

        }


    }

}
