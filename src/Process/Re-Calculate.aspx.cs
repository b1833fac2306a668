/*
 * Recomputes the reporting-currency amounts of voucher detail lines and writes them back one line
 * at a time. OnInit wires the top bar's Clear button to TopClear_Click, which is the run itself,
 * and Page_Load fills the currency, period and voucher-type lists on the first request only. The
 * run turns the ticked currencies into codes and reads the period, voucher and posting filters. It
 * then loads the matching detail rows, and loads the currency table plus either the period-wise or
 * the date-wise rate table, as the setting in Session["baseRate"] chooses. For each ticked
 * currency with a reporting slot from 1 to 5, it multiplies every loaded row's credit and debit by
 * that slot's rate and sends one Edit per row through a shared record object and envelope. The
 * checkbox and radio handlers only keep the filter controls consistent, and
 * GridPopulationCustomPaging feeds the voucher-type grid one page at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using alroRex.Classes;
using GLDataLayer;
using GLSetup;
using GLSetup.Processes;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using iSherp_Core;

using System.Web.UI.WebControls;



using alroRex.UserControls;

namespace alroRex.Process
{
    public partial class Re_Calculate : System.Web.UI.Page
    {
        #region User Defined Class
        private Boolean StatusCheck = false;
        /// <summary>
        /// Supplies the period list for the range dropdowns and the paged voucher-type data for the
        /// grid.
        /// </summary>
        private IBLVoucher vchr_BL = new Voucher_BL();
        /// <summary>
        /// Gives the chart-of-accounts level widths stored in session on first load.
        /// </summary>
        private IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Gives the currency table, the base-rate setting and the two kinds of rate table. The run
        /// replaces it with a new instance before loading them.
        /// </summary>
        private IDBVoucherEntry VoucherEntry_BL = new VoucherEntry();
        /// <summary>
        /// Maps a currency title to its code. The run needs this because the checkbox list carries
        /// titles, not codes, as its values.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();

        private IBLKNOCKOFF knockoff_BL = new KnockOff_BL();
        /// <summary>
        /// Loads the detail rows to recalculate and performs the per-row Edit, whose int result
        /// decides which closing alert is shown.
        /// </summary>
        private IBLRe_Calculate reCalculate = new Re_calculate_BL();

        /// <summary>
        /// Receives the result of each business-layer call in turn, so it holds only the most
        /// recent one.
        /// </summary>
        private IEnvelope envelope = new Envelope();
        /// <summary>
        /// dsData is filled in Page_Load. The run declares a local of the same name that hides this
        /// field.
        /// </summary>
        private DataSet dsCOA, dsDetail, dsData;
        private List<string> cr_list = new List<string>();

        #endregion

        #region Variables

        /// <summary>
        /// Starts with 31 zero entries. On first load it is replaced by the level widths and stored
        /// in session.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Set by the run for ticked items among the first five list entries. A new page instance
        /// serves each request, so these start false every time.
        /// </summary>
        bool showCRY1 = false;
        bool showCRY2 = false;
        bool showCRY3 = false;
        bool showCRY4 = false;
        bool showCRY5 = false;
        /// <summary>
        /// Hold the texts of the first five currency list items for the current request only.
        /// </summary>
        string CRY1text = "";
        string CRY2text = "";
        string CRY3text = "";
        string CRY4text = "";
        string CRY5text = "";

        /// <summary>
        /// CR_CODE of the single currency dropdown, passed to the detail query separately from the
        /// ticked list.
        /// </summary>
        string selected_currreny = "";
        /// <summary>
        /// "0" for both ends means no period range. Both are converted with Convert.ToInt32, so any
        /// value placed here must be numeric.
        /// </summary>
        string perto = "0";
        string perfrom = "0";
        /// <summary>
        /// Stay empty strings when no voucher range is ticked, and are passed to the detail query
        /// as text.
        /// </summary>
        string vouchernoto = "";
        string voucherfrom = "";
        /// <summary>
        /// Starts as "2", which matches the "both" radio ticked on first load.
        /// </summary>
        public static string _post = "2";

        string costcenterfrom, costcenterto;
        /// <summary>
        /// Carries each row's record and slot number into reCalculate.Edit. It is reused for every
        /// row, so ID and master are both set again before each call.
        /// </summary>
        IEnvelope evn = new Envelope();
        #endregion

        #region Event Handlers
        /// <summary>
        ///All controls events are managed by this method
        /// </summary>
        /// 
        

        private void addEventHandlers()
        {


            // To add buttons all clicked Events
            TopControl.TopClearClicked += TopClear_Click;

        }

        /// <summary>
        /// Runs the recalculation. With no currency ticked, only the warning alert is queued. An
        /// incomplete range returns before any data is read. r keeps only the result of the last
        /// Edit, and stays 0 when no Edit runs.
        /// </summary>
        protected void TopClear_Click(object sender, EventArgs e)
        {
            int r = 0;
            DataTable Dtab = new DataTable();
            DataSet ds_exrate = new DataSet();
            DataSet detailValues = new DataSet();
            // Counts the ticked entries of the checkbox list. A count of zero sends control to the
            // final else.
            if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
            {
                string curr_string = "";
                string curr_id = "";
                string select_string = "";
                DataTable Dt = new DataTable();

                // Walks every item in the list, ticked or not. The first five item texts go to
                // CRY1text to CRY5text. Only ticked items' codes are appended to select_string, so
                // the update loops below cover the ticked currencies only.
                for (int i = 0; i < ddl_Currency1.Items.Count; i++)
                {
                    if (i == 0)
                    { CRY1text = ddl_Currency1.Items[i].Text; }
                    if (i == 1)
                    { CRY2text = ddl_Currency1.Items[i].Text; }
                    if (i == 2)
                    { CRY3text = ddl_Currency1.Items[i].Text; }
                    if (i == 3)
                    { CRY4text = ddl_Currency1.Items[i].Text; }
                    if (i == 4)
                    { CRY5text = ddl_Currency1.Items[i].Text; }


                    // Only the first five positions have flags. A sixth or later ticked item still
                    // adds its code to select_string below.
                    if (ddl_Currency1.Items[i].Selected == true)
                    {
                        if (i == 0)
                        {
                            showCRY1 = true;
                        }
                        if (i == 1)
                        {
                            showCRY2 = true;
                        }
                        if (i == 2)
                        {
                            showCRY3 = true;
                        }
                        if (i == 3)
                        {
                            showCRY4 = true;
                        }
                        if (i == 4)
                        {
                            showCRY5 = true;
                        }
                    }
                    // The item value is the CR_TITLE bound in Page_Load, so it is turned into a
                    // code here. This lookup runs for every item, ticked or not.
                    curr_id = ddl_Currency1.Items[i].Value;
                    curr_string = _blFC.GetTitleWiseCode(curr_id);
                    // Each code is followed by a comma, so ticking A and B gives "A,B,". Its
                    // trailing empty piece is skipped in the loops.
                    if (ddl_Currency1.Items[i].Selected == true)
                    { select_string = select_string + curr_string + ","; }
                }

                // Value of the single-select dropdown, which is bound to CR_CODE.
                selected_currreny = currency_dropdown.SelectedValue;

                // With no range, perfrom and perto keep their "0" defaults. When a range is
                // incomplete, the alert is shown and the run stops.
                if (period_range.Checked == true)
                {
                    // Both ends are the CL_PER values bound in Page_Load, and both must be
                    // non-blank for the range to be used.
                    if (!string.IsNullOrWhiteSpace(ddl_PerFrom.SelectedValue.ToString()) && !string.IsNullOrWhiteSpace(ddl_PerTo.SelectedValue.ToString()))
                    {
                        perfrom = ddl_PerFrom.SelectedValue.ToString();
                        perto = ddl_PerTo.SelectedValue.ToString();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Invalid period range');</script>", false);
                        return;
                    }
                }

                // The voucher range behaves the same way: when incomplete, the alert is shown and
                // the run stops.
                if (range_voucher.Checked == true)
                {
                    // The numeric boxes are read as text and passed through unchanged.
                    if (!string.IsNullOrWhiteSpace(range_from.Text) && !string.IsNullOrWhiteSpace(range_to.Text))
                    {
                        voucherfrom = range_from.Text;
                        vouchernoto = range_to.Text;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Invalid Voucher range');</script>", false);
                        return;
                    }
                }


                // Arguments are passed as period-to before period-from, and voucher-to before
                // voucher-from. Keep this order if the call is changed. The posting filter is "2"
                // for both, "1" for posted and "0" for unposted, read from this request's radios.
                string post_filter = post.Checked ? "1" : (unpost.Checked ? "0" : "2");
                // Dtab holds the rows the loops update. Its columns are read by position: 0
                // company, 1 voucher type, 2 year, 3 period, 4 voucher number, 5 credit, 6 debit,
                // 7 currency and 20 transaction number, matching the fields they fill below. With
                // no period range, both period arguments are 0.
                Dtab = reCalculate.Selectvchr_details(vchrtype.Value, Convert.ToInt32(perto), Convert.ToInt32(perfrom), selected_currreny, vouchernoto, voucherfrom, select_string, post_filter).GetMaster();
                VoucherEntry_BL = new VoucherEntry();

                // Reloads the same currency table Page_Load bound to the lists.
                envelope = VoucherEntry_BL.GetGLConfigureCurrencies();
                DataSet dsData = envelope.GetMaster();
                // Copy is needed because a DataTable can belong to only one DataSet. GL_CURRRATE
                // becomes Tables[0], which the loops search by CR_CODE to find the reporting slot
                // number.
                ds_exrate.Tables.Add(dsData.Tables["GL_CURRRATE"].Copy());
                dsData = null;
                // The stored setting picks the rate source: 1 for period-wise, 2 for date-wise.
                // Any other value runs neither branch, including a missing entry, which
                // Convert.ToInt32 turns into 0. In that case r stays 0 and the success alert
                // follows.
                Session["baseRate"] = VoucherEntry_BL.GetParExchRateBase();

                if (Convert.ToInt32(Session["baseRate"]) == 1)
                {
                    // Rates are taken for the current period and year held by UXUtilities.
                    envelope = VoucherEntry_BL.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                    DataSet dsRate = envelope.GetMaster();

                    // Tables.Add throws on a duplicate table name, so any table already under that
                    // name is removed first. The copy becomes Tables[1], which is searched by
                    // CP_CURR_CODE.
                    if (ds_exrate.Tables.Contains("GL_CURRPERIODWISE"))
                    { ds_exrate.Tables.Remove("GL_CURRPERIODWISE"); }
                    ds_exrate.Tables.Add(dsRate.Tables["GL_CURRPERIODWISE"].Copy());

                    // With no rate rows, nothing is edited. The closing check still runs
                    // afterwards with r at 0.
                    if (ds_exrate.Tables["GL_CURRPERIODWISE"].Rows.Count == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('No Exchange rate found');</script>", false);
                    }
                    else
                    {
                        // Splitting "A,B," gives "A", "B" and "", and the empty piece is skipped.
                        string[] str = select_string.Split(',');

                        // The loaded rows are reached through detailValues.Tables[0] from here on.
                        detailValues.Tables.Add(Dtab);


                        foreach (string obj_cur in str)
                        {
                            if (obj_cur == "") continue;
                            // Filter values are built by joining the code into the string. A
                            // currency missing from either lookup is skipped.
                            DataRow[] curr_no = ds_exrate.Tables[0].Select("CR_CODE ='" + obj_cur.ToString() + "'");
                            DataRow[] curr_rate = ds_exrate.Tables[1].Select("CP_CURR_CODE ='" + obj_cur.ToString() + "'");
                            if (curr_no.Length == 0 || curr_rate.Length == 0) continue;


                            // The reporting number of the currency, compared as text "1" to "5", picks
                            // which reporting slot (REPCURR1 to REPCURR5) this currency fills. Any
                            // other value leaves the rows untouched.
                            var curr_chk = curr_no[0]["CR_REP_CURRNO"].ToString();
                            // Columns 3 to 7 of the currency's first rate row hold the rates for
                            // slots 1 to 5, and only the one matching curr_chk is used. A rate
                            // cell that is null turns into an empty string, which
                            // Convert.ToDecimal cannot convert.
                            var Calc_curr1 = curr_rate[0][3].ToString();
                            var Calc_curr2 = curr_rate[0][4].ToString();
                            var Calc_curr3 = curr_rate[0][5].ToString();
                            var Calc_curr4 = curr_rate[0][6].ToString();
                            var Calc_curr5 = curr_rate[0][7].ToString();

                            // Prepares the shared GL_VCHRDETAIL record once per currency. Each row
                            // then overwrites its key fields and this slot's two amounts before
                            // the Edit call.
                            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                            // Every loaded row gets this currency's rate, whatever its own
                            // currency in column 7 says. With two ticked currencies, each row is
                            // edited twice.
                            for (int i = 0; i < detailValues.Tables[0].Rows.Count; i++)
                            {
                                if (curr_chk == "1")
                                {
                                    // evn.ID carries the slot number to Edit. Both the
                                    // period-wise and date-wise branches set it before Edit.
                                    evn.ID = "1";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    // Example: slot 1 with a rate of 3.5 and a row whose credit is
                                    // 100 and debit 0 gives VD_CR_REPCURR1 = 350 and
                                    // VD_DR_REPCURR1 = 0.
                                    decimal d1 = Convert.ToDecimal(Calc_curr1) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr1) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = d2;

                                    // These seven fields identify the detail line to update. The
                                    // transaction number comes from column 20 and must be numeric.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    // The filled record goes in as the envelope master, and Edit's
                                    // int result replaces r for each row.
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);
                                }
                                else if (curr_chk == "2")
                                {

                                    // Slot 2 follows the slot 1 steps, with the rate from rate
                                    // column 4.
                                    evn.ID = "2";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr2) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr2) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);

                                }

                                else if (curr_chk == "3")
                                {
                                    // Slot 3 uses the rate from rate column 5.
                                    evn.ID = "3";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr3) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr3) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = r = reCalculate.Edit(evn);

                                }
                                else if (curr_chk == "4")
                                {
                                    // Slot 4 uses the rate from rate column 6.
                                    evn.ID = "4";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr4) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr4) * Convert.ToDecimal(dr_r_c);


                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);
                                }
                                else if (curr_chk == "5")
                                {
                                    // Slot 5 uses the rate from rate column 7.
                                    evn.ID = "5";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr5) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr5) * Convert.ToDecimal(dr_r_c);

                                    // Slot 5 also writes the amounts back into the loaded table
                                    // through DefaultView. With no sort or filter set, its order
                                    // matches Rows. AcceptChanges then marks the rows unchanged.
                                    // The Edit still takes its values from the record object.
                                    detailValues.Tables[0].DefaultView[i]["VD_CR_REPCURR5"] = d1;
                                    detailValues.Tables[0].DefaultView[i]["VD_DR_REPCURR5"] = d2;
                                    detailValues.AcceptChanges();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);

                                }
                            }
                        }
                    }
                }
                else if (Convert.ToInt32(Session["baseRate"]) == 2)
                {
                    // Date-wise rates are looked up for the server's current date and the current
                    // year.
                    DateTime d = DateTime.Now;
                    envelope = VoucherEntry_BL.GetExchangeRateDateWise(d, UXUtilities.Curr_Year);
                    DataSet dsRate = envelope.GetMaster();

                    // As in the period-wise branch, the copy becomes Tables[1], here searched by
                    // CP_CURR_CODE in the date-wise table.
                    if (ds_exrate.Tables.Contains("GL_CURRDATEWISE"))
                    { ds_exrate.Tables.Remove("GL_CURRDATEWISE"); }
                    ds_exrate.Tables.Add(dsRate.Tables["GL_CURRDATEWISE"].Copy());

                    // An empty date-wise table also stops the update, with r left at 0.
                    if (ds_exrate.Tables["GL_CURRDATEWISE"].Rows.Count == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('No Exchange rate found');</script>", false);
                    }

                    else
                    {
                        string[] str = select_string.Split(',');

                        detailValues.Tables.Add(Dtab);

                        // Same per-currency loop as the period-wise branch. Only the source of
                        // Tables[1] differs.
                        foreach (string obj_cur in str)
                        {
                            if (obj_cur == "") continue;
                            DataRow[] curr_no = ds_exrate.Tables[0].Select("CR_CODE ='" + obj_cur.ToString() + "'");
                            DataRow[] curr_rate = ds_exrate.Tables[1].Select("CP_CURR_CODE ='" + obj_cur.ToString() + "'");
                            if (curr_no.Length == 0 || curr_rate.Length == 0) continue;


                            // The slot number again decides which pair of reporting amounts each
                            // row receives.
                            var curr_chk = curr_no[0]["CR_REP_CURRNO"].ToString();
                            var Calc_curr1 = curr_rate[0][3].ToString();
                            var Calc_curr2 = curr_rate[0][4].ToString();
                            var Calc_curr3 = curr_rate[0][5].ToString();
                            var Calc_curr4 = curr_rate[0][6].ToString();
                            var Calc_curr5 = curr_rate[0][7].ToString();

                            // The shared record is prepared once per ticked currency and then
                            // overwritten for each row.
                            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                            for (int i = 0; i < detailValues.Tables[0].Rows.Count; i++)
                            {
                                if (curr_chk == "1")
                                {
                                    evn.ID = "1";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr1) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr1) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);
                                }
                                else if (curr_chk == "2")
                                {

                                    evn.ID = "2";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr2) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr2) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);

                                }

                                else if (curr_chk == "3")
                                {
                                    evn.ID = "3";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr3) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr3) * Convert.ToDecimal(dr_r_c);

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);

                                }
                                else if (curr_chk == "4")
                                {
                                    evn.ID = "4";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr4) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr4) * Convert.ToDecimal(dr_r_c);


                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);
                                }
                                else if (curr_chk == "5")
                                {
                                    evn.ID = "5";
                                    var cr_r_c = detailValues.Tables[0].Rows[i][5];
                                    var dr_r_c = detailValues.Tables[0].Rows[i][6];
                                    decimal d1 = Convert.ToDecimal(Calc_curr5) * Convert.ToDecimal(cr_r_c);
                                    decimal d2 = Convert.ToDecimal(Calc_curr5) * Convert.ToDecimal(dr_r_c);

                                    // The slot 5 amounts are also written into the loaded rows and
                                    // accepted, as in the period-wise branch.
                                    detailValues.Tables[0].DefaultView[i]["VD_CR_REPCURR5"] = d1;
                                    detailValues.Tables[0].DefaultView[i]["VD_DR_REPCURR5"] = d2;
                                    detailValues.AcceptChanges();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = d1;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = d2;

                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = detailValues.Tables[0].Rows[i][0].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = detailValues.Tables[0].Rows[i][1].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = detailValues.Tables[0].Rows[i][2].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(detailValues.Tables[0].Rows[i][3].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = detailValues.Tables[0].Rows[i][4].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(detailValues.Tables[0].Rows[i][20].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = detailValues.Tables[0].Rows[i][7].ToString();

                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    r = reCalculate.Edit(evn);

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when no currency is ticked. No data is read and r stays 0.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Select at least one currency ');</script>", false);
            }
            // 1 and 0 both count as success, so a run that edited nothing also reports success.
            // Any other value from the last Edit shows the failure alert.
            if (r == 1 || r == 0)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Process has been completed successfully');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Process has been failed');</script>", false);

            }

        }
        #endregion

        #region Management Functions
        /// <summary>
        /// Wiring the Clear button during Init means the click event raised later in the postback
        /// finds its handler attached.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            //To Set the Required Events Handlers
            addEventHandlers();

        }

        /// <summary>
        /// Sets the toolbar and title on every request. Lists, defaults and session values are
        /// filled only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            //To Display and Hide the Top Controls


            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            // Clear is the one toolbar action left visible, and its click runs the recalculation.
            TopControl.TopClearVisible = true;
            TopControl.TopUndoVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;



            // To make Add New, Save and Undo Invisible
            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;
            TopControl.TopNewVisible = false;
            TopControl.TopDeleteVisible = false;
            TopControl.TopEditVisible = false;
            TopControl.TopSaveVisible = false;
            TopControl.TopDeleteConfirmVisible = false;
            TopControl.TopViewVisible = false;


            // The master page must contain controls with these IDs. A missing one gives null and
            // the next line throws.
            HtmlGenericControl content_title = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            content_title.InnerText = "Re-calculate Reporting Currency";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            // The numbers select menu and group positions in the master page's navigation.
            UXUtilities.ShowMenus(this.Master, 0, 3, 4); //Parameters passed are: Page Master, Top Menu Index, Left Menu Selected Index and Left Sub Menu Selected Index
            UXUtilities.ShowGroups(this.Master, 0); //Parameters are: Page Master and group number

            if (!IsPostBack)
            {

                // Both range filters start unchecked with their inputs disabled. The checkbox
                // handlers enable the inputs when ticked.
                period_range.Checked = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
                range_voucher.Checked = false;
                range_to.Enabled = false;
                range_from.Enabled = false;
                // "Both" is ticked on first load. The run reads the posting filter from these
                // radios.
                both.Checked = true;



                // Level widths are stored under "levelWidthCOA" here and fetched again below under
                // "LevelWidth".
                levelWidth = COA_BL.GetCOALevelsWidth();
                Session["levelWidthCOA"] = levelWidth;
                // This is the same currency table the run reads later. Its CR_TITLE and CR_CODE
                // columns feed both lists.
                envelope = VoucherEntry_BL.GetGLConfigureCurrencies();
                dsData = envelope.GetMaster();
                currency_dropdown.DataSource = dsData;
                currency_dropdown.DataTextField = "CR_TITLE";
                currency_dropdown.DataValueField = "CR_CODE";
                currency_dropdown.DataBind();

                ddl_Currency1.DataSource = dsData;
                // Value and text are both CR_TITLE, which is why the run maps each value through
                // GetTitleWiseCode.
                ddl_Currency1.DataValueField = "CR_TITLE";
                ddl_Currency1.DataTextField = "CR_TITLE";
                ddl_Currency1.SelectedIndex = 0;
                ddl_Currency1.DataBind();



                IBLChartOfAccount COA = new GLSetup.ChartOfAccount();

                levelWidth = COA.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;

                //For populating period range
                DataSet perioddata = vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                // Periods of the current year, with CL_PER as the value the run converts to an
                // int.
                ddl_PerFrom.DataSource = perioddata;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();

                ddl_PerTo.DataSource = perioddata;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();
                // The "to" end defaults to the current period, so ticking the range without
                // changing it ends at today's period.
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();


                Session["Posted"] = 0;
                Session["Verified"] = 0;

                Session["costcenter"] = 0;
                // Keeps the dropdown's first value after binding.
                Session["Currency"] = currency_dropdown.SelectedValue;

                // Sets the grid's data source to the first page of voucher types. The explicit
                // DataBind below then renders it.
                GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, vchr_BL);
                grd_vchrLst.DataBind();
                // With at least one voucher type, the first row is selected. Cells 2 and 3 are
                // copied into the hidden fields, so these positions depend on the grid's column
                // layout.
                if (grd_vchrLst.MasterTableView.Items.Count > 0)
                {
                    grd_vchrLst.MasterTableView.Items[0].Selected = true;
                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                    Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                }

            }

        }
        #endregion

        /// <summary>
        /// Only enables or disables the voucher number boxes. The run itself checks the box state
        /// again.
        /// </summary>
        protected void range_voucher_CheckedChanged(object sender, EventArgs e)
        {
            if (range_voucher.Checked == true)
            {
                range_from.Enabled = true;
                range_to.Enabled = true;

            }
            else
            {
                range_from.Enabled = false;
                range_to.Enabled = false;
            }
        }
        /// <summary>
        /// Only enables or disables the period dropdowns, while the run reads period_range.Checked
        /// itself.
        /// </summary>
        protected void period_range_CheckedChanged(object sender, EventArgs e)
        {
            if (period_range.Checked == true)
            {
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;

            }
            else
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
        }
        /// <summary>
        /// The three posting radios act as one group. Each handler sets _post and clears the other
        /// two. _post is static and shared by every request in the application domain, so the run
        /// reads the radios themselves instead.
        /// </summary>
        protected void both_CheckedChanged(object sender, EventArgs e)
        {
            // Only the radio that became ticked acts. Unticking one does nothing, so the other two
            // handlers follow the same pattern.
            if (both.Checked == true)
            {
                _post = "2";
                post.Checked = false;
                unpost.Checked = false;

            }
        }
        protected void post_CheckedChanged(object sender, EventArgs e)
        {
            if (post.Checked == true)
            {
                _post = "1";
                both.Checked = false;
                unpost.Checked = false;

            }
        }
        protected void unpost_CheckedChanged(object sender, EventArgs e)
        {
            if (unpost.Checked == true)
            {
                _post = "0";
                post.Checked = false;
                both.Checked = false;

            }
        }

        /// <summary>
        /// RadGrid raises this when it needs data, such as on paging or filtering. dsGrdFill holds
        /// all voucher types for the user and company, while the grid is fed by the paged call
        /// below.
        /// </summary>
        protected void grd_vchrLst_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLVoucher vchr = new Voucher_BL();
            DataSet dsGrdFill = vchr.GetAllVoucherType(UXUtilities.User, UXUtilities.CompanyCode).GetMaster();
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, vchr);
        }

        /// <summary>
        /// All GridData Population by custom paging are handled by the method
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
        {
            //Getting the filtered values from user entry
            IEnvelope env = new Envelope();
            RadGrid grd = GridID;
            var code = FilterColumnCode;
            var descri = FilterColumnDescri;
            // The grid must have columns with these unique names. The current filter texts are
            // passed to the paged query as they stand.
            string valueOne = grd.MasterTableView.Columns.FindByUniqueName(code).CurrentFilterValue;
            string valueTwo = grd.MasterTableView.Columns.FindByUniqueName(descri).CurrentFilterValue;
            int pageIndex = grd.CurrentPageIndex;
            int pageSize = grd.PageSize;
            var user = UXUtilities.User_ID;
            var compcode = UXUtilities.CompanyCode;
            // Asks for one page only: the page index and size come from the grid, and the user and
            // company from UXUtilities.
            env = _bls.GridPopulationResult(pageIndex, pageSize, valueOne, valueTwo, user, compcode);
            DataSet ds = env.GetMaster();
            // GetDetail must return a boxed int total, or the cast throws. Example: with 45
            // matching types and a page size of 10, VirtualItemCount is 45, the pager shows 5
            // pages, and ds holds at most the 10 rows of the current page.
            int count = (int)env.GetDetail();
            grd.VirtualItemCount = count;
            grd.AllowPaging = true;
            // With custom paging, the grid shows DataSource as the current page and does not page
            // it itself.
            grd.AllowCustomPaging = true;
            grd.DataSource = ds;


        }
    }
}
