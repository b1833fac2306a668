/*
 * Drives a general-ledger voucher browsing page: a paged grid of voucher types feeds a grid of
 * vouchers filtered by year, period and verification level, and the selected voucher's lines fill
 * a detail grid with debit, credit and difference totals. The type, period, year and
 * verification-level handlers follow one chain: read the selected type's key from grd_vchrLst,
 * rebind grd_Vchrs through BindVoucherGrid, select its first row, fetch the detail DataSet, keep
 * it in ViewState as VoucherDetail, mask its account and cost-center codes, bind, and total. Tab
 * clicks reuse VoucherDetail to show base or reporting-currency columns without another query.
 * Which of two connection strings is configured decides how the period text is converted before
 * each data call, and the current type, title, number, year and period are copied into the
 * embedded report control. The verify and unverify buttons build a table in Session from the
 * cached voucher list and pass it to the voucher-entry layer.
 */
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using Telerik.Web.UI;
using System.Configuration;
using System.Collections.Generic;

namespace alroRex.GL
{
    public partial class VoucherExplorer : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer voucher service used for every period, year, voucher list, detail and
        /// verification-level query on this page; a new page object is created for each request, so
        /// each request gets its own instance.
        /// </summary>
        IBLVoucher vchr_BL = new Voucher_BL();
        /// <summary>
        /// Voucher-entry service used here only for the configured reporting currencies on first
        /// load; the verify and unverify handlers create their own instance.
        /// </summary>
        IDBVoucherEntry _VoucherEntry = new VoucherEntry();
        /// <summary>
        /// Value of VM_PST_TAG that marks a voucher as posted; both verification handlers compare
        /// the selected row's tag with it and stop with an alert on a match.
        /// </summary>
        String gs_POSTED = "1";
        bool _isposted = false;
        /// <summary>
        /// Filled from the selected voucher's data keys at the start of TopVerify_Click and
        /// TopUnVerify_Click; as instance fields they do not carry over to the next request.
        /// </summary>
        string ls_VchrType, ls_VchrNo, ls_Posted, ls_Verified;
        /// <summary>
        /// is_Deleted holds the parsed VM_DELETED key, where 1 stops verification; int.Parse throws
        /// if that key is empty or not a whole number.
        /// </summary>
        int is_Deleted, lastSelectedIndex = 0;

        //************GlobalSql & Oracle Connection String ************//
        string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
        //************GlobalSql & Oracle Connection String ************//

        protected override void OnInit(EventArgs e)
        {
            // Subscribes CloseModelPopup to the report control's closeModalPopup event so that
            // control can close the popup that hosts it; event wiring is not kept between
            // postbacks, so it is attached on each request.
            RptVoucherExplorer.closeModalPopup += new EventHandler(CloseModelPopup);
        }

        /// <summary>
        /// Reporting-currency configuration kept in ViewState so its source survives postbacks; the
        /// getter returns null until Page_Load assigns it on the first request.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set { ViewState["_dsReportingCurrency"] = value; }
        }

        /// <summary>
        /// Fills YearList from the current calendar's twelfth row (index 11), reading CL_ST_DT and
        /// CL_END_DT. If both dates fall in the same year that single year is listed and selected;
        /// otherwise one item "start-end" is inserted and selected at index 0, and the later lookup
        /// by the start year alone changes the selection only if an item with exactly that text
        /// exists. Fewer than twelve calendar rows make Rows[11] throw, which the catch logs and
        /// shows in red.
        /// </summary>
        private void BindDisplayYear()
        {
            try
            {
                IBLCalendar _calendar = new GLSetup.Calendar();
                DataSet curr = (DataSet)_calendar.GetDataByCode(UXUtilities.Curr_Year).GetMaster();

                DateTime A = Convert.ToDateTime(curr.Tables[0].Rows[11]["CL_ST_DT"].ToString());
                DateTime B = Convert.ToDateTime(curr.Tables[0].Rows[11]["CL_END_DT"].ToString());

                YearList.Items.Clear();

                if (A.Year == B.Year)
                {
                    YearList.Items.Insert(0, A.Year.ToString());
                    int Index = YearList.Items.IndexOf(YearList.Items.FindByText(A.Year.ToString()));
                    if (Index > -1)
                    {
                        YearList.SelectedIndex = Index;
                    }
                }

                else
                {
                    YearList.Items.Insert(0, new ListItem(A.Year.ToString() + "-" + B.Year.ToString()));
                    YearList.SelectedIndex = 0;

                    int Index = YearList.Items.IndexOf(YearList.Items.FindByText(A.Year.ToString()));
                    if (Index > -1)
                    {
                        YearList.SelectedIndex = Index;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.Red;
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs on every request: sets the master page's title and menus, clears the message area,
        /// and on the first request only builds the initial state in a fixed order, since each step
        /// reads what the one before bound: periods and years before the voucher query, the type
        /// grid before its first row's code, the verification levels before BindVoucherGrid reads
        /// VerifyLvlList, and the detail DataSet before the totals.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // If the master page has no control with this ID, FindControl gives null, the cast
                // keeps it null, and the next line throws into the catch below.
                HtmlGenericControl header = (HtmlGenericControl)Master.FindControl("contenttitle");
                header.InnerText = "Voucher Explorer";
                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contenttitle.Visible = true;
                UXUtilities.ShowMenus(this.Master, 0, 4, 4);
                UXUtilities.ShowGroups(Master, 0);
            }

            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            // Runs on every request after the header block, so the message and both status images
            // start blank and hidden; only a catch later in this request shows them again.
            Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.normal);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            if (!IsPostBack)
            {
                // ds1 stays this empty DataSet when neither connection string is set; Masking then
                // fails on Tables[0] and the catch below reports it.
                DataSet ds1 = new DataSet();
                try
                {
                    // Totals start at zero so the boxes show a value even when no voucher gets
                    // loaded below.
                    debit.Text = "0.00";
                    credit.Text = "0.00";
                    difference.Text = "0.00";
                    // All reporting-currency and exchange-rate columns start hidden; the first tab
                    // shows base amounts, and RadTabStrip2_TabClick reveals one currency pair at a
                    // time.
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_EXCH_RATE").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;

                    // Shows the analysis and reference columns enabled in the GL parameters before
                    // the detail grid is first bound.
                    AnalysisParameters();

                    // Periods of the current year bind PeriodComboBox with CL_PER as value and
                    // CL_TITLE as text.
                    DataSet ds = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                    // With the SQL connection, CL_PER is cut at the first '.' so the value is a
                    // whole number: "3.00" becomes "3", and a value without a dot is kept whole.
                    // AcceptChanges on the table commits each change, then SetModified marks that
                    // row modified again.
                    if (SqlConnStr != null)
                    {

                        string[] Splitter = null;
                        foreach (DataRow dRow in ds.Tables[0].Rows)
                        {
                            string val = dRow["CL_PER"].ToString();
                            Splitter = val.Split('.');
                            dRow["CL_PER"] = Splitter[0];
                            ds.Tables[0].AcceptChanges();
                            dRow.SetModified();
                            Splitter = null;
                        }
                    }
                    PeriodComboBox.DataSource = ds;
                    PeriodComboBox.DataValueField = "CL_PER";
                    PeriodComboBox.DataTextField = "CL_TITLE";
                    PeriodComboBox.DataBind();

                    // Pre-selects the current period; the string form of Curr_Per has to equal one
                    // of the CL_PER values as trimmed above.
                    PeriodComboBox.SelectedValue = System.Convert.ToString(UXUtilities.Curr_Per);

                    // Each year row gets a display text of CL_YEAR joined by a dash to the next
                    // year while the value stays CL_YEAR, so a stored year Y shows as "Y-(Y+1)";
                    // Convert.ToInt32 throws if CL_YEAR is not a whole number.
                    DataSet dsYear = (DataSet)vchr_BL.YearBind().GetMaster();

                    dsYear.Tables[0].Columns.Add(new System.Data.DataColumn("DispYear", typeof(string)));
                    foreach (System.Data.DataRow dRow in dsYear.Tables[0].Rows)
                    {
                        string YearFrom = dRow["CL_YEAR"].ToString();
                        int YearTo = System.Convert.ToInt32(YearFrom) + 1;
                        string YearT = System.Convert.ToString(YearTo);
                        dRow["DispYear"] = YearFrom + "-" + YearT;
                        dsYear.AcceptChanges();

                    }
                    // YearList is rebound only when years exist; setting SelectedValue to a
                    // Curr_Year that is not among the CL_YEAR values throws and ends in the catch
                    // below.
                    if (dsYear.Tables[0].Rows.Count > 0)
                    {
                        YearList.DataSource = dsYear;
                        YearList.DataValueField = "CL_YEAR";
                        YearList.DataTextField = "DispYear";
                        YearList.DataBind();
                        YearList.SelectedValue = UXUtilities.Curr_Year;
                    }
                    // Stored in ViewState through _dsReportingCurrency; its GL_CURRRATE table has
                    // to exist or the next line throws.
                    _dsReportingCurrency = (DataSet)_VoucherEntry.GetGLConfigureCurrencies().GetMaster();

                    // With no configured currencies the tab titles and visibility are left
                    // unchanged.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        int tabCount = RadTabStrip2.Tabs.Count;
                        int noRows = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count;
                        // Tab 0 keeps its own text and shows base amounts. Tab i (i >= 1) takes
                        // the CR_TITLE of currency row i-1, and tabs past the number of currency
                        // rows are hidden: with six tabs and two currency rows, tabs 1 and 2 get
                        // the two titles and tabs 3 to 5 disappear. Tab i matches the REPCURRi
                        // columns that RadTabStrip2_TabClick shows.
                        for (int i = 0; i < RadTabStrip2.Tabs.Count; i++)
                        {
                            if (i > 0)
                                if (i > noRows)
                                {
                                    RadTabStrip2.Tabs[i].Visible = false;

                                }
                                else
                                    RadTabStrip2.Tabs[i].Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[i - 1]["CR_TITLE"].ToString();
                        }
                    }
                    // Sets the type grid's data source and custom-paging count; DataBind then
                    // renders the first page, after which its first row can be selected.
                    GridPopulationCustomPaging("VT_CODE", "VT_TITLE", this.grd_vchrLst, vchr_BL);

                    grd_vchrLst.DataBind();
                    PrintButton.Enabled = true;
                    // The rest runs only when the type grid has rows; otherwise the voucher and
                    // detail grids stay unbound on first load.
                    if (grd_vchrLst.MasterTableView.Items.Count > 0)
                    {
                        grd_vchrLst.MasterTableView.Items[0].Selected = true;
                        // Cells[2] and Cells[3] are read by position, so they must stay the code
                        // and title columns in the grid's layout; the code is replaced from
                        // SelectedValues further down.
                        Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                        Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();

                        // Verification levels for the type fill VerifyLvlList, with "---All---"
                        // (-1) appended last. Because it is last, the list starts on the first
                        // real level, so BindVoucherGrid filters by that level; only a type with
                        // no levels leaves -1 selected and no filter.
                        DataSet VerifyLvl = (DataSet)vchr_BL.GetVerifyLvl(Vchr_code.Value).GetMaster();

                        VerifyLvlList.DataSource = VerifyLvl;
                        VerifyLvlList.DataValueField = "VTU_VERLVL";
                        VerifyLvlList.DataTextField = "VTU_VERLVL_DESC";
                        VerifyLvlList.DataBind();
                        VerifyLvlList.Items.Add(new ListItem("---All---", "-1"));

                        // Copies the selected type, title, year and period into the report control
                        // before the voucher grid is bound.
                        GetVoucherType();
                        GetVoucherTitle();

                        Year();
                        Periodvalue();

                        // Binds the voucher grid for this type and the selected year and period,
                        // also caching the list in Session for the verify handlers.
                        BindVoucherGrid(Vchr_code.Value.ToString());
                        // With no vouchers the detail grid is bound to an empty array below and
                        // the totals keep 0.00.
                        if (grd_Vchrs.MasterTableView.Items.Count > 0)
                        {
                            grd_Vchrs.MasterTableView.Items[0].Selected = true;
                            // SelectedValues is read as a Hashtable of the selected row's data
                            // keys, so VM_NO and VT_CODE have to be among each grid's data key
                            // names.
                            Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                            GetVoucherNo();
                            String Period, Year;
                            Period = PeriodComboBox.SelectedValue.ToString();
                            Year = YearList.SelectedValue.ToString();
                            RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;



                            // Both branches pass an int period: with SQL the text goes through
                            // double first, so "3" becomes 3.0 and then 3, and Convert.ToInt32 of
                            // a double rounds to nearest with halves to even; with Oracle the text
                            // has to be a whole number already or it throws.
                            if (SqlConnStr != null)
                            {
                                Double period = Convert.ToDouble(Period);

                                ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();
                            }
                            if (OrclConnStr != null)
                            {
                                int period = 0;
                                period = Convert.ToInt32(Period);

                                ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();
                            }

                            gl_vchrDetail.DataSource = ds1;
                            // Kept in ViewState so tab clicks can rebind and re-total without
                            // another query. Masking receives the object read back from ViewState
                            // and rewrites its code columns in place, so later tab clicks see the
                            // masked codes.
                            VoucherDetail = ds1;
                            if (VoucherDetail != null)
                            {
                                Masking(VoucherDetail);
                                PrintButton.Enabled = true;

                            }

                            // Bound after Masking so the grid shows the formatted account and
                            // cost-center codes.
                            gl_vchrDetail.DataBind();
                            decimal a = 0.00m;
                            decimal b = 0.00m;
                            debit.Text = "";
                            credit.Text = "";
                            // Each amount is added as a decimal, so its fraction is kept. A
                            // DBNull amount throws and the catch shows the message. As a worked
                            // total, debit 500 and credit 450 give a difference of 50, and a
                            // balanced voucher shows 0.
                            foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                            {
                                a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                                b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                            }
                            debit.Text = a.ToString();
                            credit.Text = b.ToString();
                            difference.Text = (a - b).ToString();
                        }
                        else
                        {
                            // An empty array clears the detail grid when the type has no vouchers
                            // in the chosen year and period.
                            gl_vchrDetail.DataSource = new string[] { };
                            gl_vchrDetail.DataBind();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in first-load setup is logged and shown with the error image;
                    // the steps after the failing one are skipped.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }

        /// <summary>
        /// ViewState-backed DataSet under the key "ds"; the getter returns null until something
        /// assigns it.
        /// </summary>
        public DataSet dsParameter
        {
            get
            {
                if (ViewState["ds"] != null)
                    return (DataSet)ViewState["ds"];
                else
                    return null;
            }
            set
            {
                ViewState["ds"] = value;
            }
        }

        /// <summary>
        /// Detail lines of the voucher currently shown, kept in ViewState so RadTabStrip2_TabClick
        /// can rebind and total them without refetching; null until a voucher is loaded.
        /// </summary>
        public DataSet VoucherDetail
        {
            get
            {
                if (ViewState["_dsVoucherDetail"] != null)
                    return (DataSet)ViewState["_dsVoucherDetail"];
                else
                    return null;
            }
            set { ViewState["_dsVoucherDetail"] = value; }
        }

        /// <summary>
        /// Rebinds grd_Vchrs for vchrCode, the selected year and period, and the company and site,
        /// clearing any selected row first so callers can select row 0 afterwards. The result also
        /// goes to Session["VoucherList"], where TopVerify_Click and TopUnVerify_Click look up the
        /// chosen voucher's company, site, year and period. A failure only shows the message and
        /// leaves the grid as it was.
        /// </summary>
        private void BindVoucherGrid(string vchrCode)
        {
            try
            {
                #region BindGrid
                string strPeriod = this.PeriodComboBox.SelectedValue.ToString();
                string LVL = VerifyLvlList.SelectedValue;
                List<object> args = new List<object>();
                int index = 0;
                string cmd = string.Empty;
                // cmd is always empty when this is reached, so only the second branch runs: a
                // level of "2" gives the filter " (VM_VERIFIED <@0)" with args {"2"}, comparing
                // VM_VERIFIED below the chosen level. "---All---" (-1) leaves cmd and args empty.
                // The @ placeholders are numbered in args order.
                if (VerifyLvlList.SelectedValue != "-1")
                {
                    if (!String.IsNullOrEmpty(cmd))
                    {
                        cmd += " and (VM_VERIFIED <@" + index++ + ")";
                        args.Add(LVL);
                    }
                    else
                    {
                        cmd += " (VM_VERIFIED <@" + index++ + ")";
                        args.Add(LVL);
                    }
                }
                // Clearing the selection keeps an old index from pointing into the new data;
                // callers select Items[0] themselves.
                grd_Vchrs.SelectedIndexes.Clear();
                if (SqlConnStr != null)
                {
                    Double Period = Convert.ToDouble(strPeriod);
                    String Year = YearList.SelectedValue.ToString();
                    DataSet ds = (DataSet)vchr_BL.GetVoucherMaster(cmd, args.ToArray(), vchrCode, UXUtilities.CompanyCode, Year, Convert.ToInt32(Period), UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();

                    grd_Vchrs.DataSource = ds;

                    // Session copy read by the verify and unverify handlers to find the selected
                    // voucher's full master row.
                    Session["VoucherList"] = ds;
                    grd_Vchrs.DataBind();
                }
                if (OrclConnStr != null)
                {
                    int Period = 0;
                    Period = Convert.ToInt32(strPeriod);
                    String Year = YearList.SelectedValue.ToString();
                    DataSet ds = (DataSet)vchr_BL.GetVoucherMaster(cmd, args.ToArray(), vchrCode, UXUtilities.CompanyCode, Year, Period, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();

                    grd_Vchrs.DataSource = ds;

                    Session["VoucherList"] = ds;
                    grd_Vchrs.DataBind();
                }

                #endregion
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        //*************************METHOD FOR POPULATION GRIDS USING MASTER DETAILS FORMS****************
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
        {
            try
            {
                // Sets up custom paging for a grid: the current filter text of the code and
                // description columns, the page index and the page size go with the user and
                // company to GridPopulationResult, whose master is one page of rows and whose
                // detail is the total match count. VirtualItemCount tells the pager how many rows
                // exist, so a count of 45 with PageSize 10 gives five pages while only one page is
                // loaded. The caller calls DataBind itself, or the grid binds after
                // NeedDataSource.
                IEnvelope env = new Envelope();
                RadGrid PageGrid = GridID;
                string FilterColumnCode1 = FilterColumnCode;
                string FilterColumnDescri1 = FilterColumnDescri;

                string Filter1, Filter2;
                Filter1 = PageGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode1).CurrentFilterValue;
                Filter2 = PageGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri1).CurrentFilterValue;
                int pageCount = PageGrid.CurrentPageIndex;
                int pageSize = PageGrid.PageSize;
                string User_ID = UXUtilities.User_ID;
                string CompanyCode = UXUtilities.CompanyCode;
                env = _bls.GridPopulationResult(pageCount, pageSize, Filter1, Filter2, User_ID, CompanyCode);
                DataSet ds = (DataSet)env.GetMaster();
                // GetDetail is cast to int, so the layer has to return the total row count boxed
                // as an int; any other type throws InvalidCastException into the catch.
                int count = (int)env.GetDetail();
                PageGrid.VirtualItemCount = count;
                PageGrid.AllowPaging = true;
                PageGrid.AllowCustomPaging = true;
                PageGrid.DataSource = ds;
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        //End of method of population grid on start-up

        //****************VOUCHER TYPE GRID NEEDS DATASOURCE EVENTS********************
        protected void grd_vchrLst_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The grid raises NeedDataSource when it pages, filters or rebinds, so each page is
            // fetched again with the current filter values.
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", this.grd_vchrLst, vchr_BL);

        }
        //**************************END VOUCHER TYPE GRID NEEDS DATASOURCE*****************************

        //*************************VOUCHER NUMBER & ENTRIES GRID NEEDS DATASOURCE EVENTS*************************************
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Gives the voucher grid its data when the grid asks for it, using the same
            // verification filter as BindVoucherGrid; unlike that method it does not clear the
            // selection, call DataBind or refresh Session["VoucherList"].
            try
            {
                #region
                string strPeriod = this.PeriodComboBox.SelectedValue.ToString();
                string LVL = VerifyLvlList.SelectedValue;
                List<object> args = new List<object>();
                int index = 0;
                string cmd = string.Empty;
                if (VerifyLvlList.SelectedValue != "-1")
                {
                    if (!String.IsNullOrEmpty(cmd))
                    {
                        cmd += " and (VM_VERIFIED <@" + index++ + ")";
                        args.Add(LVL);
                    }
                    else
                    {
                        cmd += " (VM_VERIFIED <@" + index++ + ")";
                        args.Add(LVL);
                    }
                }


                #endregion
                // No query runs while no period is selected, and the grid keeps no new source.
                if (!String.IsNullOrEmpty(this.PeriodComboBox.SelectedValue.ToString()))
                {
                    if (SqlConnStr != null)
                    {
                        Double Period = Convert.ToDouble(strPeriod);
                        String Year = YearList.SelectedValue.ToString();
                        // The type code is refreshed from the type grid's selection when that grid
                        // has rows; otherwise the hidden field's last value is used.
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {
                            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                        }
                        DataSet ds = (DataSet)vchr_BL.GetVoucherMaster(cmd, args.ToArray(), Vchr_code.Value, UXUtilities.CompanyCode, Year, Convert.ToInt32(Period), UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();

                        grd_Vchrs.DataSource = ds;
                    }
                    if (OrclConnStr != null)
                    {
                        // The Oracle branch parses the period straight to int, so period text with
                        // a fractional part throws here and the catch shows the message.
                        int Period = 0;
                        Period = Convert.ToInt32(strPeriod);
                        String Year = YearList.SelectedValue.ToString();
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {
                            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                        }
                        DataSet ds = (DataSet)vchr_BL.GetVoucherMaster(cmd, args.ToArray(), Vchr_code.Value, UXUtilities.CompanyCode, Year, Convert.ToInt32(Period), UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();

                        grd_Vchrs.DataSource = ds;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        //*************************END****************************************************************************

        //***********************Populating Grid2 on selection in Grid 1***************

        protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Code and title come from the newly selected type row's data keys;
                // BindVoucherGrid then uses the current year, period and verification level.
                Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                Vchr_title.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_TITLE"].ToString();

                BindVoucherGrid(Vchr_code.Value);

                DataSet VerifyLvl = (DataSet)vchr_BL.GetVerifyLvl(Vchr_code.Value).GetMaster();

                VerifyLvlList.DataSource = VerifyLvl;
                VerifyLvlList.DataValueField = "VTU_VERLVL";
                VerifyLvlList.DataTextField = "VTU_VERLVL_DESC";
                VerifyLvlList.DataBind();
                VerifyLvlList.Items.Add(new ListItem("---All---", "-1"));

                // Print stays disabled unless the new type has at least one voucher to show.
                PrintButton.Enabled = false;
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    grd_Vchrs.MasterTableView.Items[0].Selected = true;
                    DataSet ds1 = new DataSet();
                    Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                    PrintButton.Enabled = true;

                    GetVoucherType();
                    GetVoucherTitle();
                    GetVoucherNo();
                    String Period, Year;
                    Period = PeriodComboBox.SelectedValue.ToString();
                    Year = YearList.SelectedValue.ToString();
                    RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;


                    if (SqlConnStr != null)
                    {
                        Double period = Convert.ToDouble(Period);

                        ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();
                    }
                    if (OrclConnStr != null)
                    {
                        int period = 0;
                        period = Convert.ToInt32(Period);

                        ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();

                    }

                    gl_vchrDetail.DataSource = ds1;
                    VoucherDetail = ds1;
                    if (VoucherDetail != null)
                    {
                        Masking(VoucherDetail);
                        PrintButton.Enabled = true;
                    }

                    gl_vchrDetail.DataBind();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                        b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    // Analysis columns are applied again after the totals; that method only makes
                    // columns visible, so columns shown earlier stay shown.
                    AnalysisParameters();
                }
                else
                {
                    gl_vchrDetail.DataSource = new string[] { };
                    gl_vchrDetail.DataBind();
                }
                // Refreshes vchr_updt and UpdatePanel3 so their contents re-render in this
                // asynchronous postback.
                vchr_updt.Update();
                UpdatePanel3.Update();

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        //*******************TAB STRIP SETTING***********************

        protected void RadTabStrip2_TabClick(object sender, RadTabStripEventArgs e)
        {

            try
            {
                // Switches the detail grid between base amounts (tab 0) and reporting currency k
                // (tab k, 1 to 5) using VoucherDetail from ViewState, with no new detail query.
                // Each branch leaves only its debit and credit pair visible and sums that pair
                // into debit, credit and difference: on tab 2, lines with VD_DR_REPCURR2 of 100
                // and 50 and VD_CR_REPCURR2 of 150 give 150, 150 and 0. Without a loaded voucher
                // VoucherDetail is null and the total loop throws into the catch.
                Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                String Period, Year;
                Period = PeriodComboBox.SelectedValue.ToString();
                int period1 = Convert.ToInt32(Period);
                Year = YearList.SelectedValue.ToString();
                // VoucherDetail holds the masked codes, so rebinding from it keeps the formatted
                // codes on screen.
                gl_vchrDetail.DataSource = VoucherDetail;
                if (e.Tab.Index == 0)
                {
                    // Tab 0 restores VD_DR_AMT and VD_CR_AMT and hides all ten reporting-currency
                    // columns and the exchange rate.
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_EXCH_RATE").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;






                    UpdatePanel3.Update();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                        b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    AnalysisParameters();
                }
                //********Voucher Second Tab************************
                if (e.Tab.Index == 1)
                {
                    // Tabs 1 to 5 differ only in which REPCURR number stays visible; VD_EXCH_RATE
                    // is not set in these branches, so it keeps its current visibility.
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;






                    UpdatePanel3.Update();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        // A DBNull or non-numeric amount makes Convert.ToDecimal throw; debit and
                        // credit were blanked above, so they stay blank while the catch shows the
                        // message.
                        a += Convert.ToDecimal(dRow["VD_DR_REPCURR1"]);
                        b += Convert.ToDecimal(dRow["VD_CR_REPCURR1"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    AnalysisParameters();
                }
                //**********************Voucher Third Tab****************************************

                if (e.Tab.Index == 2)
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;


                    AnalysisParameters();
                    UpdatePanel3.Update();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_REPCURR2"]);
                        b += Convert.ToDecimal(dRow["VD_CR_REPCURR2"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                }
                //******************Voucher Fourth Tab *************************************
                if (e.Tab.Index == 3)
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;



                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_REPCURR3"]);
                        b += Convert.ToDecimal(dRow["VD_CR_REPCURR3"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    AnalysisParameters();
                }
                //****************Voucher Fifth Tab**************
                if (e.Tab.Index == 4)
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = false;








                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_REPCURR4"]);
                        b += Convert.ToDecimal(dRow["VD_CR_REPCURR4"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    AnalysisParameters();
                }
                //*************************Voucher Sixth Tab****************

                if (e.Tab.Index == 5)
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_AMT").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_CR_REPCURR5").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR1").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR2").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR3").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR4").Visible = false;
                    gl_vchrDetail.MasterTableView.GetColumn("VD_DR_REPCURR5").Visible = true;

                    AnalysisParameters();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_REPCURR5"]);
                        b += Convert.ToDecimal(dRow["VD_CR_REPCURR5"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                }
                // One DataBind after the branches applies the new column visibility to the rows.
                gl_vchrDetail.DataBind();
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        // **************Voucher No,Type & Title Grid Select**********//
        protected void grd_Vchrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the clicked voucher's lines and header: the detail DataSet becomes
            // VoucherDetail and is masked, and the four-argument GetVoucherMaster overload returns
            // the header row whose creator, creation date, modifier, verified flag and posted flag
            // fill the text boxes. This handler has no catch, so a failed query, a missing
            // selection or a bad amount propagates out of it.
            DataSet EntryDs = new DataSet();
            DataSet ds = new DataSet();
            Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
            String Period, Year;
            Period = PeriodComboBox.SelectedValue.ToString();
            Year = YearList.SelectedValue.ToString();
            // Selects the Items tab so the tab strip matches the base-amount totals computed
            // below.
            RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;

            if (SqlConnStr != null)
            {
                Double period = Convert.ToDouble(Period);

                EntryDs = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();

                ds = (DataSet)vchr_BL.GetVoucherMaster(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();

            }
            if (OrclConnStr != null)
            {
                int period = 0;
                period = Convert.ToInt32(Period);

                EntryDs = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();
                ds = (DataSet)vchr_BL.GetVoucherMaster(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();

            }

            gl_vchrDetail.DataSource = EntryDs;
            VoucherDetail = EntryDs;
            if (VoucherDetail != null)
            {
                Masking(VoucherDetail);

            }

            // The header boxes are filled only when the header query returns a row; otherwise they
            // keep the previous voucher's values.
            if (ds.Tables[0].Rows.Count > 0)
            {
                CrtdBy.Text = ds.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                string Crtdwhen = ds.Tables[0].Rows[0]["VM_CREATEDWHEN"].ToString() ;
                // The creation timestamp is reparsed and shown as a short date in the server's
                // current culture; an empty VM_CREATEDWHEN makes Convert.ToDateTime throw
                // FormatException.
                Crtdwhen = Convert.ToDateTime(Crtdwhen).ToShortDateString();
                CrtdWhn.Text = Crtdwhen;
                ModBy.Text = ds.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();

                string Verifd = ds.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                // Only the exact text "1" shows Yes; any other VM_VERIFIED value, including other
                // levels used by the verification filter, shows No.
                if(Verifd=="1")
                {
                    VerfBy.Text = "Yes";
                }
                else
                {
                    VerfBy.Text = "No";
                }

                string Postd = ds.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                if (Postd == "1")
                {
                    Pstd.Text = "Yes";
                }
                else
                {
                    Pstd.Text = "No";
                }
            }

            RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;

            gl_vchrDetail.DataBind();
            decimal a = 0.00m;
            decimal b = 0.00m;
            debit.Text = "";
            credit.Text = "";
            foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
            {
                a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
            }
            debit.Text = a.ToString();
            credit.Text = b.ToString();
            difference.Text = (a - b).ToString();
            AnalysisParameters();
            // Runs after the selection is read, so the report control receives this voucher's
            // number.
            GetVoucherNo();
        }
        //***********END VOUCHER NO, TYPE & TITLE GRID SELECT*********************
        //*************PERIOD COMBO BOX SELECT EVENT ***************

        protected void PeriodComboBox_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                // Rebinds the voucher list for the new period, copies the period to the report
                // control, then loads the list's first voucher with the same steps as the type
                // handler. The type grid must have a selected row, or reading its keys throws into
                // the catch.
                String Period, Year;
                Period = PeriodComboBox.SelectedValue;
                Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                Vchr_title.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_TITLE"].ToString();
                BindVoucherGrid(Vchr_code.Value);

                Periodvalue();
                // Print is enabled again only when the period has a voucher to show.
                PrintButton.Enabled = false;
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    grd_Vchrs.MasterTableView.Items[0].Selected = true;
                    DataSet ds1 = new DataSet();
                    Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                    GetVoucherNo();

                    GetVoucherType();
                    GetVoucherTitle();
                    PrintButton.Enabled = true;
                    Period = PeriodComboBox.SelectedValue.ToString();
                    Year = YearList.SelectedValue.ToString();
                    RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;


                    if (SqlConnStr != null)
                    {
                        Double period = Convert.ToDouble(Period);

                        ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();
                    }
                    if (OrclConnStr != null)
                    {
                        int period = 0;
                        period = Convert.ToInt32(Period);

                        ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();
                    }


                    gl_vchrDetail.DataSource = ds1;
                    VoucherDetail = ds1;
                    if (VoucherDetail != null)
                    {
                        Masking(VoucherDetail);

                    }

                    gl_vchrDetail.DataBind();
                    decimal a = 0.00m;
                    decimal b = 0.00m;
                    debit.Text = "";
                    credit.Text = "";
                    foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                    {
                        a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                        b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                    }
                    debit.Text = a.ToString();
                    credit.Text = b.ToString();
                    difference.Text = (a - b).ToString();
                    AnalysisParameters();
                }
                else
                {
                    // With no voucher in the new period the detail grid is emptied; the totals
                    // keep their previous text.
                    gl_vchrDetail.DataSource = new string[] { };
                    gl_vchrDetail.DataBind();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        //***************END PERIOD COMBO BOX SELECT EVENT*****************
        //***************YEAR DROPDOW SELECT EVENT *************************
        protected void YearList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Year changes rebind the voucher list only when the type grid has rows, then copy
                // the new year to the report control through this.Year(); the "this." is needed
                // because the local variable named Year hides the method. When the rebound list is
                // empty, the detail grid is left as it was.
                String Period, Year;
                Year = YearList.SelectedValue;
                if (grd_vchrLst.MasterTableView.Items.Count > 0)
                {
                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                    Vchr_title.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_TITLE"].ToString();
                    BindVoucherGrid(Vchr_code.Value);
                    this.Year();
                    if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        PrintButton.Enabled = true;
                        grd_Vchrs.MasterTableView.Items[0].Selected = true;
                        DataSet ds1 = new DataSet();
                        Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                        Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                        GetVoucherNo();

                        GetVoucherType();
                        GetVoucherTitle();
                        RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;
                        Period = PeriodComboBox.SelectedValue.ToString();


                        if (SqlConnStr != null)
                        {
                            Double period = Convert.ToDouble(Period);

                            ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();
                        }
                        if (OrclConnStr != null)
                        {
                            int period = 0;
                            period = Convert.ToInt32(Period);

                            ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();
                        }
                        gl_vchrDetail.DataSource = ds1;
                        VoucherDetail = ds1;
                        if (VoucherDetail != null)
                        {
                            Masking(VoucherDetail);
                        }

                        gl_vchrDetail.DataBind();
                        decimal a = 0.00m;
                        decimal b = 0.00m;
                        debit.Text = "";
                        credit.Text = "";
                        foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                        {
                            a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                            b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                        }
                        debit.Text = a.ToString();
                        credit.Text = b.ToString();
                        difference.Text = (a - b).ToString();
                        AnalysisParameters();

                    }
                }
                else
                {
                    // Reached only when there are no voucher types; the detail grid is emptied.
                    gl_vchrDetail.DataSource = new string[] { };
                    gl_vchrDetail.DataBind();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        //*************END YEAR SELECT EVENT *****************************
        protected void Pbutton_Click(object sender, EventArgs e)
        {
        }

        //*****************USER ANALYSIS SETTING**********************************************
        public void AnalysisParameters()
        {
            try
            {
                // GLParameters runs before the Parameters fields are read. The analysis chain is
                // else-if, so at most one analysis pair turns on: with PAR_ISANALYSIS2 and
                // PAR_ISANALYSIS4 both "1", only VD_ANALYSIS2 and AN2_DESC appear. Columns are
                // only made visible here, never hidden.
                UXUtilities.GLParameters();
                if (Parameters.PAR_ISANALYSIS1 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_ANALYSIS1").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("AN1_DESC").Visible = true;
                }
                else if (Parameters.PAR_ISANALYSIS2 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_ANALYSIS2").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("AN2_DESC").Visible = true;
                }
                else if (Parameters.PAR_ISANALYSIS3 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_ANALYSIS3").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("AN3_DESC").Visible = true;
                }
                else if (Parameters.PAR_ISANALYSIS4 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_ANALYSIS4").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("AN4_DESC").Visible = true;
                }
                else if (Parameters.PAR_ISANALYSIS5 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_ANALYSIS5").Visible = true;
                    gl_vchrDetail.MasterTableView.GetColumn("AN5_DESC").Visible = true;
                }
                // The reference chain is separate from the analysis chain, so one reference column
                // can appear beside one analysis pair; only the first enabled of the three is
                // shown.
                if (Parameters.PAR_REF1 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_REF1").Visible = true;

                }
                else if (Parameters.PAR_REF2 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_REF2").Visible = true;
                }
                else if (Parameters.PAR_REF3 == "1")
                {
                    gl_vchrDetail.MasterTableView.GetColumn("VD_REF3").Visible = true;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        public String Periodvalue()
        {
            // Copies the selected period value into the report control's periodval and returns
            // what was stored; Year, GetVoucherTitle, GetVoucherNo and GetVoucherType follow the
            // same pattern for the other report inputs.
            String Period = PeriodComboBox.SelectedValue;
            RptVoucherExplorer.periodval = Period.ToString();
            return RptVoucherExplorer.periodval;
        }
        public String Year()
        {
            // SelectedValue is the CL_YEAR value, not the dashed display text bound on first load.
            String Yr = YearList.SelectedValue;
            RptVoucherExplorer.YearValue = Yr.ToString();
            return RptVoucherExplorer.YearValue;
        }
        public void CloseePop()
        {
            // Hides the report popup; CloseModelPopup below does the same when the report control
            // raises its close event.
            ModalPopupExtender.Hide();
        }

        public String GetVoucherTitle()
        {
            // The title comes from the type grid's selected row keys, so VT_TITLE has to be a data
            // key; the hidden field is refreshed on the way.
            Vchr_title.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_TITLE"].ToString();
            RptVoucherExplorer.VoucherTitle = Vchr_title.Value.ToString();
            return RptVoucherExplorer.VoucherTitle;
        }

        public String GetVoucherNo()
        {
            DataSet ds1 = new DataSet();
            // Needs a selected voucher row; each caller runs it only after selecting Items[0] or
            // after a row is clicked.
            Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
            RptVoucherExplorer.VoucherNo = Vchr_No.Value.ToString();
            return RptVoucherExplorer.VoucherNo;
        }

        public String GetVoucherType()
        {
            // Also resets Vchr_code to the type grid's current selection before storing it in the
            // report control.
            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
            RptVoucherExplorer.Vouchertype = Vchr_code.Value.ToString();
            return RptVoucherExplorer.Vouchertype;
        }

        public void Masking(DataSet ds)
        {
            // Rewrites each detail row's VD_ACC_CODE and VD_COSTCNTR_CODE in place into display
            // form. The per-level widths of the chart of accounts and of cost centers are fetched
            // once per call; then, for each row, the account and the cost center are looked up for
            // their level (CA_LVL, CC_LVL), and Utilities.GenerateMask formats the code with that
            // level and the width array. Each row costs two lookups, and a code with no matching
            // record makes Rows[0] throw to the caller.
            iSherp_Core.GL.IBLChartOfAccount _coa = new GLSetup.ChartOfAccount();

            int[] LevelWidth = new int[31];
            string val = "";
            string val1 = "";
            LevelWidth = _coa.GetCOALevelsWidth();
            // The width arrays are put in Session and read back from there for every row in the
            // loop below.
            Session["LevelWidth"] = LevelWidth;

            iSherp_Core.GL.IBLCostOfCenters _coc = new GLSetup.CostCenters();
            int[] LevelWidthCC = new int[31];
            LevelWidthCC = _coc.GetCOCLevelsWidthCC();
            Session["LevelWidthCC"] = LevelWidthCC;

            foreach (System.Data.DataRow dRow in ds.Tables[0].Rows)
            {
                val = dRow["VD_ACC_CODE"].ToString();
                DataSet ds1 = (DataSet)_coa.GetDataByCode(val).GetMaster();
                string A = "";
                string B = "";

                val1 = dRow["VD_COSTCNTR_CODE"].ToString();
                DataSet ds2 = (DataSet)_coc.GetDataByCode(val1).GetMaster();
                // With SQL the level goes through Convert.ToInt32 first, so a numeric value such
                // as 2 becomes "2"; with Oracle its text is used directly. Both end in int.Parse,
                // which accepts only a whole-number string.
                if (SqlConnStr != null)
                {
                    A = Convert.ToInt32(ds1.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    B = Convert.ToInt32(ds2.Tables[0].Rows[0]["CC_LVL"]).ToString();
                }
                if (OrclConnStr != null)
                {
                    A = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();
                    B = ds2.Tables[0].Rows[0]["CC_LVL"].ToString();
                }

                string getmsk = Utilities.GenerateMask(val, int.Parse(A), Session["LevelWidth"] as int[]);
                // After the overwrite the row holds only the masked code, so the grid and every
                // later tab rebind show that form.
                dRow["VD_ACC_CODE"] = getmsk;
                string getmsk1 = Utilities.GenerateMask(val1, int.Parse(B), Session["LevelWidthCC"] as int[]);
                dRow["VD_COSTCNTR_CODE"] = getmsk1;
            }
        }
        private void CloseModelPopup(object sender, EventArgs e)
        {
            // Handler wired in OnInit for the report control's closeModalPopup event.
            ModalPopupExtender.Hide();
        }

        protected void grd_Vchrs_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // For each data row of the voucher grid, the text of the labels lblVerified and
                // lblPosted picks an icon: "1" shows the tick image and anything else the cross,
                // for verification and posting separately. Header, footer and other item types are
                // skipped. Any exception, such as a missing control, is swallowed and the rest of
                // that row's icons are not set.
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string Verified = ((System.Web.UI.WebControls.Label)item.FindControl("lblVerified")).Text;
                    string Posted = ((System.Web.UI.WebControls.Label)item.FindControl("lblPosted")).Text;

                    if (Verified == "1")
                    {
                        System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)item.FindControl("ver_tick");
                        img.Visible = true;
                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)item.FindControl("ver_cross");
                        img.Visible = true;
                    }

                    if (Posted == "1")
                    {
                        System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)item.FindControl("img_tick");
                        img.Visible = true;
                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)item.FindControl("img_cross");
                        img.Visible = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected void VerifyLvlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinds the voucher list with the new verification level as filter and reloads
                // the first voucher, following the same steps and empty-list handling as
                // YearList_SelectedIndexChanged; the year is copied to the report control again
                // although it has not changed.
                String Period, Year;
                Year = YearList.SelectedValue;
                if (grd_vchrLst.MasterTableView.Items.Count > 0)
                {
                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                    Vchr_title.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_TITLE"].ToString();
                    BindVoucherGrid(Vchr_code.Value);
                    this.Year();
                    if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        PrintButton.Enabled = true;
                        grd_Vchrs.MasterTableView.Items[0].Selected = true;
                        DataSet ds1 = new DataSet();
                        Vchr_No.Value = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                        Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                        GetVoucherNo();

                        GetVoucherType();
                        GetVoucherTitle();
                        RadTabStrip2.Tabs.FindTabByText("Items").Selected = true;
                        Period = PeriodComboBox.SelectedValue.ToString();



                        if (SqlConnStr != null)
                        {
                            Double period = Convert.ToDouble(Period);

                            ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, Convert.ToInt32(period)).GetMaster();
                        }
                        if (OrclConnStr != null)
                        {
                            int period = 0;
                            period = Convert.ToInt32(Period);

                            ds1 = (DataSet)vchr_BL.GetVoucherMasterDetail(Vchr_code.Value.ToString(), Vchr_No.Value, Year, period).GetMaster();
                        }
                        gl_vchrDetail.DataSource = ds1;
                        VoucherDetail = ds1;
                        if (VoucherDetail != null)
                        {
                            Masking(VoucherDetail);
                        }

                        gl_vchrDetail.DataBind();
                        decimal a = 0.00m;
                        decimal b = 0.00m;
                        debit.Text = "";
                        credit.Text = "";
                        foreach (System.Data.DataRow dRow in VoucherDetail.Tables[0].Rows)
                        {
                            a += Convert.ToDecimal(dRow["VD_DR_AMT"]);
                            b += Convert.ToDecimal(dRow["VD_CR_AMT"]);
                        }
                        debit.Text = a.ToString();
                        credit.Text = b.ToString();
                        difference.Text = (a - b).ToString();
                        AnalysisParameters();

                    }
                }
                else
                {
                    gl_vchrDetail.DataSource = new string[] { };
                    gl_vchrDetail.DataBind();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void TopVerify_Click(object sender, EventArgs e)
        {
            // Verifies the voucher selected in grd_Vchrs. Posted vouchers (VM_PST_TAG equal to
            // gs_POSTED) and deleted ones (VM_DELETED of 1) get an alert and nothing is sent.
            // Otherwise the voucher's master row is found in Session["VoucherList"] and copied
            // into a GL_VCHRMASTER table kept in Session["Selected"], which goes to Verification
            // in an envelope whose ID is the voucher type. The result message is shown,
            // Session["Selected"] is cleared and the list is rebound so the new state shows at
            // once.
            IDBVoucherEntry _bl = new VoucherEntry();
            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                if (grd_Vchrs.SelectedItems.Count > 0)
                {

                    ls_VchrType = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_VCHR_TYPE"].ToString();
                    ls_VchrNo = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                    ls_Posted = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_PST_TAG"].ToString();
                    ls_Verified = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(((Hashtable)this.grd_Vchrs.SelectedValues)["VM_DELETED"].ToString());

                    // Posting is checked before deletion, so a voucher that is both posted and
                    // deleted gets the posted message.
                    if (ls_Posted == gs_POSTED)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is already posted ');</script>", false);
                        return;
                    }
                    else if (is_Deleted == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is Deleted ');</script>", false);
                        return;
                    }
                    else
                    {

                        DataSet getds = new DataSet();
                        // The loop body runs once per selected row of the type grid, and each pass
                        // uses the same voucher keys; with one type selected it adds one row.
                        foreach (GridDataItem item in this.grd_vchrLst.MasterTableView.GetSelectedItems())
                        {
                            string GL_Facility = ls_VchrNo;
                            string Facility_Code = ls_VchrType;
                            DataSet getdsAcc = new DataSet();
                            getdsAcc = (DataSet)Session["VoucherList"];

                            if (getdsAcc != null)
                            {
                                getdsAcc.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                                // The row filter narrows the cached list to the chosen number and
                                // type; DefaultView[0] below is the first match, and no match
                                // makes it throw, which this handler does not catch.
                                getdsAcc.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + GL_Facility + "' AND VM_VCHR_TYPE = '" + Facility_Code + "' ";
                                if (Session["Selected"] == null)
                                {
                                    // The outgoing table names the type column VM_VCHRTYPE while
                                    // the cached list uses VM_VCHR_TYPE; Verification receives the
                                    // first name, and all six values are copied as strings.
                                    DataTable dt1 = new DataTable("GL_VCHRMASTER");
                                    dt1.Columns.Add("VM_NO");
                                    dt1.Columns.Add("VM_VCHRTYPE");
                                    dt1.Columns.Add("VM_CO_CODE");
                                    dt1.Columns.Add("VM_SITE_CODE");
                                    dt1.Columns.Add("VM_YEAR");
                                    dt1.Columns.Add("VM_PER");

                                    dt1.Rows.Add(new object[] { getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString()
                                    });
                                    getds.Tables.Add(dt1);
                                    Session["Selected"] = getds;
                                }
                                else
                                {

                                    // isefind is true only when the stored table already has rows;
                                    // a stored table with no rows gets nothing added.
                                    Boolean isefind = false;
                                    getds = (DataSet)Session["Selected"];

                                    foreach (System.Data.DataRow dRow in getds.Tables[0].Rows)
                                    {
                                        isefind = true;
                                    }
                                    if (isefind)
                                    {
                                        System.Data.DataRow dRow1 = getds.Tables["GL_VCHRMASTER"].NewRow();

                                        dRow1["VM_NO"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                        dRow1["VM_VCHRTYPE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                        dRow1["VM_CO_CODE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                        dRow1["VM_SITE_CODE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                        dRow1["VM_YEAR"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                        dRow1["VM_PER"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();


                                        getds.Tables["GL_VCHRMASTER"].Rows.Add(dRow1);

                                        Session["Selected"] = getds;
                                    }
                                }

                            }
                        }
                        // The envelope's ID is the voucher type and its master is the whole
                        // Selected DataSet, so every row collected in Session is sent in one call.
                        IEnvelope env = new Envelope();
                        env.ID = ls_VchrType;
                        DataSet SelectDs = new DataSet();

                        SelectDs = (DataSet)Session["Selected"];
                        if (SelectDs == null)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to verify');</script>", false);
                            return;
                        }
                        if (SelectDs.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                        {
                            env.SetMaster(SelectDs);
                            String res = _bl.Verification(env).Message;

                            // Only this exact success text triggers the inner rebind; the rebind
                            // after Session["Selected"] is cleared runs for any message.
                            if (res != "")
                            {

                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);

                                if (res == "voucher has verified successfully.")
                                {
                                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                                    BindVoucherGrid(Vchr_code.Value);

                                }

                            }
                            // Clearing the selection table stops the next click from sending this
                            // voucher again together with a new one.
                            Session["Selected"] = null;
                            Session["Selected"] = null;

                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);

                            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                            BindVoucherGrid(Vchr_code.Value);



                        }

                    }

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select voucher to verify.');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This  type does not contain any voucher');</script>", false);
            }
        }

        protected void TopUnVerify_Click(object sender, EventArgs e)
        {
            // Mirrors TopVerify_Click but calls UnVerification: the same posted and deleted
            // checks, the same Session["Selected"] table built from the cached list, and the same
            // clear and rebind afterwards, plus an explicit UpdatePanel1 refresh.
            IDBVoucherEntry _bl = new VoucherEntry();
            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                if (grd_Vchrs.SelectedItems.Count > 0)
                {

                    ls_VchrType = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_VCHR_TYPE"].ToString();
                    ls_VchrNo = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_NO"].ToString();
                    ls_Posted = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_PST_TAG"].ToString();
                    ls_Verified = ((Hashtable)this.grd_Vchrs.SelectedValues)["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(((Hashtable)this.grd_Vchrs.SelectedValues)["VM_DELETED"].ToString());

                    if (ls_Posted == gs_POSTED)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is already posted ');</script>", false);
                        return;
                    }
                    else if (is_Deleted == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is Deleted ');</script>", false);
                        return;
                    }
                    else
                    {

                        DataSet getds = new DataSet();
                        foreach (GridDataItem item in this.grd_vchrLst.MasterTableView.GetSelectedItems())
                        {
                            string GL_Facility = ls_VchrNo;
                            string Facility_Code = ls_VchrType;
                            DataSet getdsAcc = new DataSet();
                            getdsAcc = (DataSet)Session["VoucherList"];

                            if (getdsAcc != null)
                            {
                                getdsAcc.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                                getdsAcc.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + GL_Facility + "' AND VM_VCHR_TYPE = '" + Facility_Code + "' ";
                                if (Session["Selected"] == null)
                                {
                                    DataTable dt1 = new DataTable("GL_VCHRMASTER");
                                    dt1.Columns.Add("VM_NO");
                                    dt1.Columns.Add("VM_VCHRTYPE");
                                    dt1.Columns.Add("VM_CO_CODE");
                                    dt1.Columns.Add("VM_SITE_CODE");
                                    dt1.Columns.Add("VM_YEAR");
                                    dt1.Columns.Add("VM_PER");

                                    dt1.Rows.Add(new object[] { getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(),
                                        getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString()
                                    });
                                    getds.Tables.Add(dt1);
                                    Session["Selected"] = getds;
                                }
                                else
                                {

                                    Boolean isefind = false;
                                    getds = (DataSet)Session["Selected"];

                                    foreach (System.Data.DataRow dRow in getds.Tables[0].Rows)
                                    {
                                        isefind = true;
                                    }
                                    if (isefind)
                                    {
                                        System.Data.DataRow dRow1 = getds.Tables["GL_VCHRMASTER"].NewRow();

                                        dRow1["VM_NO"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                        dRow1["VM_VCHRTYPE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                        dRow1["VM_CO_CODE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                        dRow1["VM_SITE_CODE"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                        dRow1["VM_YEAR"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                        dRow1["VM_PER"] = getdsAcc.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();


                                        getds.Tables["GL_VCHRMASTER"].Rows.Add(dRow1);

                                        Session["Selected"] = getds;
                                    }
                                }

                            }
                        }
                        IEnvelope env = new Envelope();
                        env.ID = ls_VchrType;
                        DataSet SelectDs = new DataSet();

                        SelectDs = (DataSet)Session["Selected"];
                        if (SelectDs == null)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to unverify');</script>", false);
                            return;
                        }
                        if (SelectDs.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                        {
                            env.SetMaster(SelectDs);
                            String res = _bl.UnVerification(env).Message;

                            if (res != "")
                            {

                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);

                                // Only this exact success text triggers the inner rebind; the
                                // rebind below runs for any message.
                                if (res == "voucher has Unverified successfully.")
                                {
                                    Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                                    BindVoucherGrid(Vchr_code.Value);

                                }

                            }
                            Session["Selected"] = null;

                            // Refreshes UpdatePanel1 so its contents re-render in this
                            // asynchronous postback after the unverification.
                            UpdatePanel1.Update();

                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);

                            Vchr_code.Value = ((Hashtable)this.grd_vchrLst.SelectedValues)["VT_CODE"].ToString();
                            BindVoucherGrid(Vchr_code.Value);

                        }
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select voucher to verify.');</script>", false);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This  type does not contain any voucher');</script>", false);
            }
        }
    }
}
