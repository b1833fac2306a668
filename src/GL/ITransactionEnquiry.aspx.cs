/*
 * Runs a voucher-detail enquiry page that fills a paged grid with voucher lines and exports them.
 * Rows are filtered by a date range, by posted and verified flags, and by the grid's account code
 * and title column filters. Page_Load sets the page title and menus and, on first load, fills the
 * date pickers from the current calendar period. The grid's NeedDataSource event and the Refresh
 * button both call GetSetvalue. GetSetvalue builds a numbered-parameter where clause, fetches one
 * page of rows, masks the account and cost centre codes, and sets the grid's source and virtual
 * item count. Export goes through a modal popup whose OK button picks Excel, PDF or CSV.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using Telerik.Web.UI.HtmlChart;
using Telerik.Charting.Styles;
using Telerik.Charting;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using iSherp_Core.GL;
using iSherp_Core;
using GLSetup;
using iSherp_Core.CR;

using CrystalDecisions.CrystalReports.Engine;
using AjaxControlToolkit;
using System.Transactions;
using Telerik.Web.UI.Upload;
using iSherp_Core.CA;
using alroRex.DALogics;
using alroRex.GL;

namespace alroRex.GL
{
    public partial class ITransactionEnquiry : System.Web.UI.Page
    {
        #region Variable
            IBLVoucher _vdetail = new Voucher_BL();
            /// <summary>
            /// Calendar business object used only in Page_Load, to look up the start and end dates
            /// of the current period.
            /// </summary>
            IBLCalendar _calendar = new GLSetup.Calendar();
        #endregion
     
        
      
        #region Event Handler
        
        /// <summary>
        /// Runs on every request. The master page title, header and menus are set each time, but
        /// the default dates are applied only on the first load, so a postback keeps the dates the
        /// user chose.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl title = (HtmlGenericControl)(Master.FindControl("contenttitle"));
                title.InnerText = "Transaction Enquiry";
                HtmlGenericControl header = (HtmlGenericControl)(Master.FindControl("contentcolumn"));
                header.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 4, 1);

                UXUtilities.ShowGroups(Master, 0);

                // Sets an empty success message at the start of each request; handlers that run
                // later replace it when they have something to report.
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            // Status images start each request hidden; button handlers run after Page_Load and
            // turn imgerror back on when they report an error.
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            if (!IsPostBack)
            {

                try
                {

                    
                    string yr = string.Empty;
                    string Year = UXUtilities.Curr_Year;
                    int period = UXUtilities.Curr_Per;
                    // Looks up the calendar row for the current year and period. When one is
                    // found, its Cl_ST_DT and Cl_END_DT columns become the default From and To
                    // dates; otherwise the pickers stay empty, and Refresh asks for a date.
                    DataSet ds = _calendar.GetCalenderInfoYearAndPerWise(Year, period).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string CLSTDT = ds.Tables[0].Rows[0]["Cl_ST_DT"].ToString();
                        string CLENDDT = ds.Tables[0].Rows[0]["Cl_END_DT"].ToString();
                        // Convert.ToDateTime parses the stored text with the current thread
                        // culture, so the stored date text must be readable in the server's
                        // culture.
                        FromDate.SelectedDate = Convert.ToDateTime(CLSTDT);
                        ToDate.SelectedDate = Convert.ToDateTime(CLENDDT);
                    }



                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }

        }

       


        /// <summary>
        /// RadGrid raises this whenever it needs rows, for example on paging or filtering. The
        /// grid's own page and filter changes therefore rerun the same query as Refresh, without an
        /// explicit DataBind.
        /// </summary>
        protected void VoucherGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                IEnvelope envelope = new Envelope();
               // VD_ACC_CODE and CA_TITLE are the unique names of the grid columns whose filter
               // text becomes Contains conditions in the query.
               DataSet ds=  GetSetvalue("VD_ACC_CODE", "CA_TITLE");

                // DataSource is assigned here only when rows come back, but GetSetvalue has
                // already set DataSource, VirtualItemCount and paging itself, so an empty result
                // still leaves the grid with an empty source.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        VoucherGrid.DataSource = ds;
                        VoucherGrid.AllowPaging = true;
                        VoucherGrid.AllowCustomPaging = true;
                       

                    }
                }               
            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Checks the dates before querying: a missing date, or a From date later than the To date,
        /// shows an error and leaves the grid as it was.
        /// </summary>
        protected void RefreshButton_Click(object sender, EventArgs e)
        {

            try
            {
                if (FromDate.SelectedDate == null || ToDate.SelectedDate == null)
                {
                    Utilities.SetMessage(lblMessage, "Select Date First ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (FromDate.SelectedDate > ToDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, "Invalid Date Selection ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {



                    // Unlike NeedDataSource, this path calls DataBind explicitly, so the grid
                    // redraws with the new filters in the same postback.
                    DataSet dset = GetSetvalue("VD_ACC_CODE", "CA_TITLE");
                    VoucherGrid.DataSource = dset;
                    // An empty DataSet still binds and clears the grid; only a null result skips
                    // the bind.
                    if (dset != null)
                    {
                        VoucherGrid.DataBind();
                        VoucherGrid.AllowPaging = true;
                        VoucherGrid.AllowCustomPaging = true;

                    }

                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Builds and runs the filtered, paged voucher-detail query and returns its rows with
        /// masked codes. As a side effect it sets the grid's DataSource, VirtualItemCount and
        /// paging flags. The two arguments are grid column unique names whose current filter text
        /// becomes Contains conditions. Exceptions are logged and shown in lblMessage, and whatever
        /// DataSet was built so far is returned, starting from a new empty one.
        /// </summary>
        public DataSet GetSetvalue(string FilterColumnCode, string FilterColumnDescri)
        {

            DataSet vdset = new DataSet();
            try
            {
                IBLVoucher iblvouch = new Voucher_BL();
                string Column1 = FilterColumnCode;
                string Column2 = FilterColumnDescri;
                // Both column names must exist in the grid. The filter text read here is compared
                // with an empty string further down to decide whether a condition is added.
                string param0 = this.VoucherGrid.MasterTableView.Columns.FindByUniqueName(Column1).CurrentFilterValue;
                string param1 = this.VoucherGrid.MasterTableView.Columns.FindByUniqueName(Column2).CurrentFilterValue;

                // The nullable dates are turned into text here and parsed back with
                // Convert.ToDateTime below. A missing date gives an empty string, but the date
                // condition is added only when both dates are set.
                string FD = this.FromDate.SelectedDate.ToString();
                string TD = this.ToDate.SelectedDate.ToString();

                // Post and Verify add a condition only when their value is "0" or "1"; any other
                // value leaves that flag unfiltered.
                string post = this.Post.SelectedValue.ToString();
                string verify = this.Verify.SelectedValue.ToString();

                string CompanyCode = UXUtilities.CompanyCode;
                string SiteCode = UXUtilities.SiteCode;

                // The clause uses numbered placeholders @0, @1 and so on, matched by position to
                // the parameters list. The post-increment of parameterCounter and the order of the
                // parameters.Add calls must stay in step.
                string WhereClause = string.Empty;
                List<object> parameters = new List<object>();
                int parameterCounter = 0;

                IEnvelope envelope = new Envelope();

                // The date block is the first to add to the clause, so when both dates are chosen
                // the range always takes @0 and @1.
                if (FromDate.SelectedDate != null && ToDate.SelectedDate != null)
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {

                        WhereClause += " and (VD_DT >=@" + (parameterCounter++) + " and VD_DT <=@" + (parameterCounter++) + ")";

                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FD.ToString())));

                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", TD.ToString())));
                    }
                    else
                    {
                        WhereClause += " (VD_DT >=@" + (parameterCounter++) + " and VD_DT <=@" + (parameterCounter++) + ")";
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FD.ToString())));
                        parameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", TD.ToString())));
                    }


                }

                // Each block puts " and" in front of its condition only when the clause already
                // has text. Example: both dates set, Post "1", Verify "0" and no column filters
                // give " (VD_DT >=@0 and VD_DT <=@1) and (VD_PST_TAG =@2) and (VD_VERIFIED =@3)"
                // with parameters [from, to, "1", "0"].
                if (post.Equals("0") || post.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause += " and (VD_PST_TAG =@" + (parameterCounter++) + ")";

                        parameters.Add(post.ToString());
                    }
                    else
                    {
                        WhereClause += " (VD_PST_TAG =@" + (parameterCounter++) + ")";
                        parameters.Add(post.ToString());
                    }


                }
                if (verify.Equals("0") || verify.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause += " and (VD_VERIFIED =@" + (parameterCounter++) + ")";
                        parameters.Add(verify.ToString());
                    }
                    else
                    {
                        WhereClause += " (VD_VERIFIED =@" + (parameterCounter++) + ")";
                        parameters.Add(verify.ToString());
                    }

                }

                // The account code and title filters appear in the clause as Contains calls on the
                // column, parameterised like the other conditions instead of being pasted into the
                // string.
                if (param0 != "")
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause += " and (VD_ACC_CODE.Contains(@" + (parameterCounter++) + "))";
                        parameters.Add(param0);
                    }
                    else
                    {
                        WhereClause += " (VD_ACC_CODE.Contains(@" + (parameterCounter++) + "))";
                        parameters.Add(param0);
                    }

                }
                if (param1 != "")
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause += " and (CA_TITLE.Contains(@" + (parameterCounter++) + "))";
                        parameters.Add(param1);
                    }
                    else
                    {
                        WhereClause += " (CA_TITLE.Contains(@" + (parameterCounter++) + "))";
                        parameters.Add(param1);
                    }

                }

                envelope = new Envelope();
                // Paging happens in the query: the grid's current page index and a page size fixed
                // at 10 here, whatever the grid's own PageSize is, ask the business layer for one
                // page of rows.
                int pageIndex = VoucherGrid.CurrentPageIndex;
                int pageSize = 10;
                envelope = iblvouch.GetVoucherDetail(WhereClause, parameters.ToArray(), CompanyCode, SiteCode, pageSize, pageIndex);
                vdset = (DataSet)envelope.GetMaster();


                string AccCode = "";
                string AccCode1 = "";
                iSherp_Core.GL.IBLChartOfAccount ibcoa = new GLSetup.ChartOfAccount();
                int[] LevelWidth = new int[31];

                LevelWidth = ibcoa.GetCOALevelsWidth();
                // The level width arrays are stored in Session on every call and read back from
                // there below to mask each row.
                Session["LevelWidth"] = LevelWidth;

                iSherp_Core.GL.IBLCostOfCenters iblcoc = new GLSetup.CostCenters();

                int[] LevelWidthCC = new int[31];

                LevelWidthCC = iblcoc.GetCOCLevelsWidthCC();
                Session["LevelWidthCC"] = LevelWidthCC;
                string Level = string.Empty;
                string LevelCC = string.Empty;
                // Which block below sets Level and LevelCC depends on which connection strings are
                // configured. When both are present, the second block runs last and its values
                // win; when neither is, each row keeps the previous row's values.
                string connectString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string connectoracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                // Each returned row costs two lookups: its account code in the chart of accounts
                // and its cost centre code in the cost centres, to find the level used for
                // masking.
                foreach (DataRow row in vdset.Tables[0].Rows)
                {

                    AccCode = row["VD_ACC_CODE"].ToString();
                    DataSet dscoa = (DataSet)ibcoa.GetDataByCode(AccCode).GetMaster();

                    AccCode1 = row["VD_COSTCNTR_CODE"].ToString();
                    DataSet dscoc = (DataSet)iblcoc.GetDataByCode(AccCode1).GetMaster();
                    if (connectString != null)
                    {
                        if (dscoa.Tables[0].Rows.Count > 0)
                        {
                            int lvl = Convert.ToInt32(dscoa.Tables[0].Rows[0]["CA_LVL"]);
                            Level = lvl.ToString();
                        }
                        else
                        {
                            // A code with no chart-of-accounts row gets level 0; the cost centre
                            // lookup below does the same.
                            Level = "0";
                        }
                        if (dscoc.Tables[0].Rows.Count > 0)
                        {
                            int lvlc = Convert.ToInt32(dscoc.Tables[0].Rows[0]["CC_LVL"]);
                            LevelCC = lvlc.ToString();
                        }
                        else
                        {
                            LevelCC = "0";
                        }
                    }
                    if (connectoracle != null)
                    {
                        Level = dscoa.Tables[0].Rows.Count > 0 ? dscoa.Tables[0].Rows[0]["CA_LVL"].ToString() : "0";
                        LevelCC = dscoc.Tables[0].Rows.Count > 0 ? dscoc.Tables[0].Rows[0]["CC_LVL"].ToString() : "0";
                    }
                    // GenerateMask gets the raw code, its level and the level width array. The
                    // result overwrites the column in the DataSet, so the grid and any export show
                    // the masked code, not the stored one.
                    string snw = iSherp_Core.Utilities.GenerateMask(AccCode, int.Parse(Level), Session["LevelWidth"] as int[]);
                    row["VD_ACC_CODE"] = snw;

                    string snwCC = iSherp_Core.Utilities.GenerateMask(AccCode1, int.Parse(LevelCC), Session["LevelWidthCC"] as int[]);
                    row["VD_COSTCNTR_CODE"] = snwCC;
                }







                // The envelope's detail is cast to int and used as the total row count for custom
                // paging, which lets the pager show every page even though only one page was
                // fetched.
                int lt = (int)envelope.GetDetail();
                // Names the result table GL_VCHRDETAIL before it is handed to the grid.
                if (vdset != null && vdset.Tables.Count > 0) vdset.Tables[0].TableName = "GL_VCHRDETAIL";
                VoucherGrid.VirtualItemCount = lt;
                VoucherGrid.AllowPaging = true;
                VoucherGrid.AllowCustomPaging = true;
                VoucherGrid.DataSource = vdset;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return vdset;
        }
        /// <summary>
        /// Only opens the popup; the format is chosen in RBView and the export itself happens in
        /// Okbtn_Click.
        /// </summary>
        protected void ExportButton_Click(object sender, EventArgs e)
        {
            if (VoucherGrid == null)
            {
                Utilities.SetMessage(lblMessage, "Grid is empty! ", MessageType.Error); lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
            {
                ModalPopupExtender.Show();
            }
        }
        /// <summary>
        /// Exports only when the grid has items in this request. RBView "0" gives Excel, "1" a 2000
        /// by 1500 PDF page, and "2" CSV; any other value does nothing.
        /// </summary>
        protected void Okbtn_Click(object sender, EventArgs e)
        {
            if (!(VoucherGrid.Items.Count > 0))
            {
                Utilities.SetMessage(lblMessage, "Grid is empty! ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
                if (VoucherGrid.Items.Count > 0)
            {
                if (RBView.SelectedValue == "0")
                {
                    // The Excel branch does not set IgnorePaging, so it uses whatever the grid is
                    // already set to.
                    VoucherGrid.ExportSettings.FileName = "Excel_File";
                    VoucherGrid.ExportSettings.ExportOnlyData = true;
                    VoucherGrid.ExportSettings.OpenInNewWindow = true;
                    VoucherGrid.MasterTableView.ExportToExcel();
                }
                else if (RBView.SelectedValue == "1")
                {

                    VoucherGrid.ExportSettings.FileName = "PDF_File";                   
                    VoucherGrid.ExportSettings.ExportOnlyData = true;
                    // IgnorePaging is false, so the export covers the grid's current page, which
                    // with custom paging holds at most 10 rows.
                    VoucherGrid.ExportSettings.IgnorePaging = false;

                    VoucherGrid.ExportSettings.Pdf.PageWidth = new Unit(2000);
                    VoucherGrid.ExportSettings.Pdf.PageHeight = new Unit(1500);
                    VoucherGrid.ClientSettings.Scrolling.AllowScroll = true;
                    VoucherGrid.ExportSettings.OpenInNewWindow = true;

                    VoucherGrid.MasterTableView.ExportToPdf();

                }
                else if (RBView.SelectedValue == "2")
                {
                    VoucherGrid.ExportSettings.FileName = "Text_File";
                    VoucherGrid.ExportSettings.ExportOnlyData = true;
                    VoucherGrid.ExportSettings.IgnorePaging = false;
                    VoucherGrid.ExportSettings.OpenInNewWindow = true;

                    VoucherGrid.MasterTableView.ExportToCSV();
                }
            }

        }
        protected void cancelbtn_Click(object sender, EventArgs e)
        {
            // Closes the popup without exporting.
            ModalPopupExtender.Hide();
        }

        /// <summary>
        /// Sets a 2020 by 1500 PDF page with a 15 mm left margin and no right margin. It allows
        /// adding, modifying and printing in the exported file and turns on scrolling with
        /// non-static headers.
        /// </summary>
        private void SetPdfExportSettings()
        {
            VoucherGrid.ClientSettings.Scrolling.AllowScroll = true;
            VoucherGrid.ClientSettings.Scrolling.UseStaticHeaders = false;
            VoucherGrid.ExportSettings.Pdf.PageWidth = new Unit(2020);
            VoucherGrid.ExportSettings.Pdf.PageHeight = new Unit(1500);
            VoucherGrid.ExportSettings.Pdf.AllowAdd = true;
            VoucherGrid.ExportSettings.Pdf.AllowModify = true;
            VoucherGrid.ExportSettings.Pdf.AllowPrinting = true;
            VoucherGrid.ExportSettings.Pdf.PageLeftMargin = new Unit(15, UnitType.Mm);
            VoucherGrid.ExportSettings.Pdf.PageRightMargin = new Unit(0);

           
        }


        #endregion
    }
}
