/*
 * Builds a knock-off amount tracking report in Crystal Reports from a voucher type, a period range
 * and an account code range chosen on the page. On first load, Page_Load fills the voucher type
 * grid through GridPopulationCustomPaging, which puts a "****" all-types row on top, and binds
 * both period combos to the current year's periods. btnPdf_Click calls GetSetvalue, which turns
 * the selections into a positional-parameter where clause, gets two tables from the knock-off
 * business layer, joins them row by row through MergeTables and adds a masked account code to each
 * row. The loaded report goes into session under a new GUID key, and a startup script hands that
 * key to the browser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using System.Data.SqlClient;
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.PO;
using GLDataLayer;
using iSherp_Core.Helpers;
using System.Transactions;
using System.Data.Common;
using System.Data.SqlTypes;

namespace alroRex.GL
{
    #region ' Class Name : KnockOffAmountTracking '
    /// <summary>
    /// Code-behind for the report page. ASP.NET creates a new instance for each request, so the
    /// fields below are rebuilt every time, and only view state and session carry data across
    /// postbacks.
    /// </summary>
    public class KnockOffAmountTracking : Page
    {
        #region ' Controls '
        protected Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected Telerik.Web.UI.RadAjaxPanel pnlList;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.HiddenField AccountCode;
        protected System.Web.UI.WebControls.HiddenField HiddenField2;
        protected System.Web.UI.WebControls.HiddenField HiddenField3;
        protected System.Web.UI.WebControls.HiddenField SecCOA;
        protected Telerik.Web.UI.RadGrid VchrTypeGrid;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.CheckBox chk_References;
        protected System.Web.UI.WebControls.Label Label1;
        protected Telerik.Web.UI.RadComboBox ddl_PerFrom;
        protected System.Web.UI.WebControls.Label Label2;
        protected Telerik.Web.UI.RadComboBox ddl_PerTo;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected System.Web.UI.WebControls.Panel AccCode;
        protected System.Web.UI.WebControls.Label lblFrom;
        protected ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected Telerik.Web.UI.RadTextBox txtFrom_title;
        protected System.Web.UI.WebControls.Label lblTo;
        protected ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected Telerik.Web.UI.RadTextBox txtTo_title;
        #endregion

        #region ' Declaration '
        string currencycode;
        /// <summary>
        /// Business layer object that is the only source of the report rows in GetSetvalue.
        /// </summary>
        iSherp_Core.GL.IBLKNOCKOFF PS_rptCA = new GLSetup.KnockOff_BL();
        string currentyear = UXUtilities.Curr_Year;
        /// <summary>
        /// Report document that btnPdf_Click loads, fills and then stores in session for the
        /// browser to fetch.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        int[] levelWidth = new int[31];
        string siteCode = UXUtilities.SiteCode;
        string User = UXUtilities.User;

        /// <summary>
        /// Leading text of the report footer built in btnPdf_Click.
        /// </summary>
        string version = UXUtilities.RptYearEndFooter;
        /// <summary>
        /// value and getCode are set only inside btnPdf_Click, and each request starts them again
        /// as empty strings.
        /// </summary>
        string value = "";
        string getCode = "";
        int[] levelWidth_CC = new int[20];
        int[] levelWidth_SCOA = new int[31];
        string SecAccCode = string.Empty;
        iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        iSherp_Core.GL.IBLBankReconciliation BnkRecon_BL = new GLSetup.BankReconciliation_BL();
        iSherp_Core.GL.IBLSecChartOfAccount Sec_BL = new GLSetup.SecChartOfAccount_BL();
        iSherp_Core.GL.IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        iSherp_Core.GL.IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        iSherp_Core.GL.RptIBLCostOfCenters filter = new GLSetup.RptCostCenters();
        iSherp_Core.GL.RptIBLChartOfAccount filterCOA = new GLSetup.RptChartOfAccount();


        #endregion

        #region ' Propertes '
        /// <summary>
        /// The DataSet is kept in ViewState so that it survives postbacks, and the getter returns
        /// null until the first load has set it.
        /// </summary>
        public DataSet _dsReportingCurrency { get { if (this.ViewState["_dsReportingCurrency"] != null)return (DataSet)this.ViewState["_dsReportingCurrency"]; else return null; } set { this.ViewState["_dsReportingCurrency"] = value; } }
        iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
        #endregion
        #region ' Page events'
        /// <summary>
        /// Handlers are attached in OnInit, before postback events are raised, so the account
        /// pickers' setvalue events reach this page. The subscriptions must be made again on every
        /// request because they are not kept between requests.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// The master page must contain elements with the IDs contenttitle and contentcolumn,
        /// because FindControl returns null for a missing ID and the next line would then throw.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)   // Main Function
        {
            HtmlGenericControl ahead = (HtmlGenericControl)Master.FindControl("contenttitle");
            ahead.InnerText = "Knock off tracking Amount";

            HtmlGenericControl cont = (HtmlGenericControl)Master.FindControl("contentcolumn");
            cont.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 29);
            UXUtilities.ShowGroups(Master, 0);

            iSherp_Core.GL.IBLVoucher vchrType_BL = new GLSetup.Voucher_BL();
            // These steps run only on the first request. On postbacks the grid gets its rows
            // through VouchrType_Discrete_NeedDataSource, and the combos keep their items through
            // view state.
            if (!IsPostBack)
            {
                GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchrType_BL);
                VchrTypeGrid.DataBind();
                // Index 0 is the "****" row that GridPopulationCustomPaging inserts at the top, so
                // "All Voucher Type" starts out selected.
                VchrTypeGrid.MasterTableView.Items[0].Selected = true;

                // The foreign currency rate types are stored once in view state through the
                // _dsReportingCurrency property.
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                DataSet ds_period = (DataSet)vchrType_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                // Both combos bind to the same period DataSet, with CL_PER as the value and
                // CL_TITLE as the shown text.
                ddl_PerFrom.DataSource = ds_period;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();
                ddl_PerTo.DataSource = ds_period;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();
                // Only the To combo moves to the current period, and the From combo stays on its
                // first item.
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

            }
        }
        /// <summary>
        /// RadGrid raises this event whenever it needs data again, for example on paging or
        /// filtering. The handler rebuilds the current page through the class-level vchr_BL.
        /// </summary>
        protected void VouchrType_Discrete_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchr_BL);
        }
        #endregion
        #region ' Grid paging And Population '
        /// <summary>
        /// Fetches one page of voucher types for the grid's current page index, page size and
        /// column filters, then adds a "****" row meaning all types. The returned envelope carries
        /// a DataSet with a GL_VCHRTYPE table as master and the total record count as detail.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLVoucher _bls)
        {
            iSherp_Core.IEnvelope output = new iSherp_Core.Envelope();
            RadGrid grid = GridID;

            string FilterColumncode = FilterColumnCode;
            string FilterColumndescri = FilterColumnDescri;
            // The grid must have columns whose unique names match both filter names, because
            // FindByUniqueName returns null otherwise and reading CurrentFilterValue would throw.
            string Columncode = grid.MasterTableView.Columns.FindByUniqueName(FilterColumncode).CurrentFilterValue;
            string Columndescri = grid.MasterTableView.Columns.FindByUniqueName(FilterColumndescri).CurrentFilterValue;
            int currentRecordIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;
            string username = UXUtilities.User_ID;
            string companycode = UXUtilities.CompanyCode;
            output = _bls.GridPopulationResult(currentRecordIndex, pageSize,
                                                   Columncode, Columndescri, username,
                                                          companycode);

            DataSet dataSource = (DataSet)output.GetMaster();
            // The detail must be a boxed int, or the cast throws InvalidCastException.
            int totalRecords = (int)output.GetDetail();

            DataTable dtble = dataSource.Tables["GL_VCHRTYPE"];
            DataRow myNewRow;
            // Each column named below must exist in GL_VCHRTYPE, because the DataRow indexer
            // throws ArgumentException for an unknown column name.
            myNewRow = dtble.NewRow();
            myNewRow["VT_CODE"] = "****";
            myNewRow["VT_TITLE"] = "All Voucher Type";
            myNewRow["VT_AUTO_NO"] = string.Empty;
            myNewRow["VT_INIT_AT_PER_END"] = string.Empty;
            myNewRow["VT_DFLT_NARRATION"] = string.Empty;
            myNewRow["VT_SHOW_VCHRNUMBER"] = string.Empty;
            myNewRow["VT_DFLT_ACCOUNT"] = string.Empty;
            myNewRow["VT_F2_DESC"] = string.Empty;
            myNewRow["VT_F3_DESC"] = string.Empty;
            myNewRow["VT_F4_DESC"] = string.Empty;
            myNewRow["VT_F5_DESC"] = string.Empty;
            myNewRow["VT_F6_DESC"] = string.Empty;
            myNewRow["VT_F7_DESC"] = string.Empty;
            myNewRow["VT_F8_DESC"] = string.Empty;
            myNewRow["VT_F9_DESC"] = string.Empty;
            myNewRow["VT_F10_DESC"] = string.Empty;
            myNewRow["VT_F11_DESC"] = string.Empty;
            myNewRow["VT_F12_DESC"] = string.Empty;
            myNewRow["VT_F2_DESC_ARB"] = string.Empty;
            myNewRow["VT_F3_DESC_ARB"] = string.Empty;
            myNewRow["VT_F4_DESC_ARB"] = string.Empty;
            myNewRow["VT_F5_DESC_ARB"] = string.Empty;
            myNewRow["VT_F6_DESC_ARB"] = string.Empty;
            myNewRow["VT_F7_DESC_ARB"] = string.Empty;
            myNewRow["VT_F8_DESC_ARB"] = string.Empty;
            myNewRow["VT_F9_DESC_ARB"] = string.Empty;
            myNewRow["VT_F10_DESC_ARB"] = string.Empty;
            myNewRow["VT_F11_DESC_ARB"] = string.Empty;
            myNewRow["VT_F12_DESC_ARB"] = string.Empty;
            myNewRow["VT_SHORT_NAME"] = string.Empty;
            myNewRow["VTU_VERLVL"] = string.Empty;
            myNewRow["VTU_USRID"] = string.Empty;
            myNewRow["VT_ACTIVE"] = string.Empty;
            myNewRow["VT_LINKSITE"] = string.Empty;
            myNewRow["VT_SYSTYPE"] = string.Empty;
            // InsertAt(…, 0) puts the all-types row above the fetched rows on every page that is
            // returned.
            dtble.Rows.InsertAt(myNewRow, 0);

            // VirtualItemCount comes from the server total, so the pager counts only real records.
            // For example, 25 records with a page size of 10 give 3 pages.
            grid.VirtualItemCount = totalRecords;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = dtble;
        }
        #endregion
        /// <summary>
        /// Reads both combos' CL_PER values as integers and rejects a From period later than the To
        /// period, for example From 5 and To 3. Equal periods pass. Errors are logged and shown in
        /// lblMessage.
        /// </summary>
        public bool Validates()   ///********************************** Validation *******************************************/////
        {
            bool res = true;
            try
            {
                int Frompper = Convert.ToInt32(ddl_PerFrom.SelectedValue.ToString());
                int Topper = Convert.ToInt32(ddl_PerTo.SelectedValue.ToString());

                if (Frompper > Topper)
                {
                    Utilities.SetMessage(lblMessage, " Invalid range of periods", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    res = false;
                    
                }
               
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return res;
        }

        #region ' Page Util Events '

        /// <summary>
        /// Clears any earlier message, gets the report rows, and if there are any, loads and fills
        /// the report, stores it in session and asks the browser to show it.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                dt = GetSetvalue();

                // An empty result, whether from no matching data or from an error caught inside
                // GetSetvalue, leads to the "No record found" message.
                if (dt.Rows.Count > 0)
                {
                    // The report file path is resolved from the application root.
                    string Appsource_url5 = Server.MapPath("~/Reports/MainReports/KnockOffAmountTracking.rpt");
                    rd.Load(Appsource_url5);
                    rd.SetDataSource(dt);
                    // The loop keeps the key of the last selected item. With no selection, getCode
                    // stays empty and the header shows a blank voucher type.
                    foreach (GridDataItem itm in VchrTypeGrid.SelectedItems)
                    {
                        getCode = ((GridEditableItem)itm).GetDataKeyValue("VT_CODE").ToString();
                    }

                    if (getCode == "****")
                    {
                        value = "All";
                    }
                    else
                    {
                        value = getCode;
                    }

                    // The header uses the combos' shown titles, not their period values, and adds
                    // the current year after each one. For example, "****" becomes "Voucher Type :
                    // All".
                    string Header1 = "( Voucher Type : " + value + " From " + ddl_PerFrom.Text + " " + UXUtilities.Curr_Year.ToString() + " To " + ddl_PerTo.Text + " " + UXUtilities.Curr_Year.ToString() + ")";
                    string txtFrom = ChartOfAccountCheckListFrom.Text;
                    string txtTo = ChartOfAccountCheckListTo.Text;
                    string Header2 = "( From A/c Code : " + txtFrom + " To "+ txtTo+")";
                    // The time format string contains a space after "HH:", and that space is
                    // printed as written between the hour and the minutes.
                    string Foot = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + User;

                    rd.SetParameterValue("SubHeader1", Header1);
                    rd.SetParameterValue("SiteCode", siteCode);
                    rd.SetParameterValue("SubHeader2", Header2);
                    rd.SetParameterValue("Footer", Foot);
                    // The Ref report parameter receives the checkbox state as a boolean.
                    rd.SetParameterValue("Ref", chk_References.Checked);

                    // A new GUID key gives each generated report its own session slot. The
                    // client-side showAlert function receives this key and has to be defined by
                    // the page's script.
                    string _tempRptName200 = Guid.NewGuid().ToString();
                    Session[_tempRptName200] = rd;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + _tempRptName200 + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record found on selected criteria.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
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
        /// Builds the where clause and its parameter list, runs the knock-off query, joins the two
        /// returned tables and adds a masked account code to each row. Any exception is logged and
        /// shown, and the method returns whatever myDt holds at that point, which is an empty table
        /// if the query failed.
        /// </summary>
        public DataTable GetSetvalue()
        {
            DataSet myDs = new DataSet();
            DataTable myDt = new DataTable();
            try
            {
                string vchrType = "";
                string Seccoa = "";
                string costCenter = "";
                string rptno = "";
                string whereClause = string.Empty;
                List<object> parms = new List<object>();
                string frmAcc = ChartOfAccountCheckListFrom.Text;
                string ToAcc = ChartOfAccountCheckListTo.Text;

                // The period numbers are the selected items' one-based positions in the combos,
                // not their CL_PER values. For example, the third item gives 3.
                decimal Frompper = Convert.ToInt32(ddl_PerFrom.SelectedIndex.ToString()) + 1;
                decimal Topper = Convert.ToInt32(ddl_PerTo.SelectedIndex.ToString()) + 1;

                // Placeholder @n refers to parms[n], so the list order must match the numbering in
                // the clause.
                parms.Add(Convert.ToDecimal(Frompper));
                parms.Add(Convert.ToDecimal(Topper));
                whereClause += " (TK_PERIOD_SRC >= @0  and TK_PERIOD_SRC <= @1 )";

                foreach (GridDataItem itm in VchrTypeGrid.SelectedItems)
                {
                    // The last selected grid item decides the voucher type. With no selection,
                    // vchrType stays empty and the type filter is still added, with an empty
                    // value.
                    vchrType = ((GridEditableItem)itm).GetDataKeyValue("VT_CODE").ToString();
                }

                // The "****" row means all voucher types, so no voucher type filter is added.
                if (vchrType != "****")
                {
                    // The index @2 is written directly here because exactly two period parameters
                    // come before it.
                    whereClause += " and (TK_VCHRTYPE_SRC =@2)";
                    parms.Add(vchrType);
                }
                // The account placeholders take their numbers from parms.Count. They become @2 and
                // @3 when all types are chosen, and @3 and @4 when one type is filtered.
                whereClause += " and (TK_ACC_CODE >= @" + parms.Count + " and TK_ACC_CODE <= @" + (parms.Count + 1) + " )";
                // Dashes are removed so the comparison works on bare codes, for example "01-002"
                // becomes "01002". The range compares the codes as strings.
                parms.Add(frmAcc.Replace("-", string.Empty));
                parms.Add(ToAcc.Replace("-", string.Empty));
                // The envelope's detail has to be a DataSet with at least two tables, because both
                // Tables[0] and Tables[1] are read next.
                myDs = (DataSet)PS_rptCA.KnockOffAmountTracking(whereClause, parms.ToArray()).GetDetail();

                // The two tables are joined by row position, not by key, so row i of the first
                // table goes with row i of the second table.
                myDt = MergeTables(myDs.Tables[0], myDs.Tables[1]);

                myDt.Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));

                foreach (DataRow myRow in myDt.Rows)
                {
                    string Acc_Code = myRow["TK_ACC_CODE"].ToString();
                    // Each row needs its own account lookup to get CA_LVL. An account code with no
                    // match leaves Rows empty, so Rows[0] throws and the outer catch ends the
                    // loop.
                    DataSet DsLvl = (DataSet)_bl.GetDataByCode(Acc_Code).GetMaster();
                    string lvl = DsLvl.Tables[0].Rows[0]["CA_LVL"].ToString();
                    // The masking uses the level widths stored in Session["LevelWidth"]. The as
                    // cast gives null when that entry is missing or is not an int[].
                    string MasCode = iSherp_Core.Utilities.GenerateMask(Acc_Code, int.Parse(lvl), Session["LevelWidth"] as int[]);
                    myRow["MAS_ACC_CODE"] = MasCode;
                    myDt.AcceptChanges();
                    myRow.SetModified();

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return myDt;
        }
        protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }

        protected void ToggleRowSelection(object sender, EventArgs e)
        {
          
        }
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
          
        }
        protected void grid_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }
        /// <summary>
        /// For data rows, bolds the title and the masked code when CA_TYPE is "1", then replaces
        /// the masked cell with a mask built from CA_ACC_CODE, CA_LVL and Session["LevelWidth"]. A
        /// failure is only logged, so that row keeps its earlier masked text.
        /// </summary>
        protected void GCOA_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // These are the rendered cell texts. An empty cell can come through as
                    // "&nbsp;", which makes int.Parse throw.
                    string indent = ((GridEditableItem)item)["CA_LVL"].Text;
                    string acc_code_mask = ((GridEditableItem)item)["CA_ACC_CODE"].Text;
                    string acc_type = ((GridEditableItem)item)["CA_TYPE"].Text;
                    if (acc_type == "1")
                    {
                        TableCell lDesc = ((GridEditableItem)item)["CA_TITLE"];
                        lDesc.Font.Bold = true;
                        TableCell lcode = ((GridEditableItem)item)["CA_ACC_CODE_MASKED"];
                        lcode.Font.Bold = true;
                       
                    }


                    string mask = Utilities.GenerateMask(acc_code_mask, int.Parse(indent), Session["LevelWidth"] as int[]);

                    ((GridEditableItem)e.Item)["CA_ACC_CODE_MASKED"].Text = mask;
                }



            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Does the same paging as GridPopulationCustomPaging but for an IBLVoucherType source. It
        /// passes no user or company, adds no all-types row and binds the whole DataSet instead of
        /// one table.
        /// </summary>
        public void GVchrTypeGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            iSherp_Core.IEnvelope output = new iSherp_Core.Envelope();
            RadGrid grid = GridID;

            string FilterColumncode = FilterColumnCode;
            string FilterColumndescri = FilterColumnDescri;
            string Columncode = grid.MasterTableView.Columns.FindByUniqueName(FilterColumncode).CurrentFilterValue;
            string Columndescri = grid.MasterTableView.Columns.FindByUniqueName(FilterColumndescri).CurrentFilterValue;
            int currentRecordIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;

            output = _bls.GridPopulationResult(currentRecordIndex, pageSize,
                                                   Columncode, Columndescri);

            DataSet dataSource = (DataSet)output.GetMaster();
            int totalRecords = (int)output.GetDetail();

            grid.VirtualItemCount = totalRecords;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = dataSource;
        }
        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }

        /// <summary>
        /// Fetches one page of cost centers for the grid, using the same filter, page index and
        /// page size as the other paging methods. It binds the whole DataSet with the server total
        /// as VirtualItemCount.
        /// </summary>
        public void DscrtCstCntrGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLCostOfCenters _blcc)
        {
            iSherp_Core.IEnvelope output = new iSherp_Core.Envelope();
            RadGrid grid = GridID;

            string FilterColumncode = FilterColumnCode;
            string FilterColumndescri = FilterColumnDescri;
            string Columncode = grid.MasterTableView.Columns.FindByUniqueName(FilterColumncode).CurrentFilterValue;
            string Columndescri = grid.MasterTableView.Columns.FindByUniqueName(FilterColumndescri).CurrentFilterValue;
            int currentRecordIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;

            output = _blcc.GridPopulationResult(currentRecordIndex, pageSize,
                                                   Columncode, Columndescri);

            DataSet dataSource = (DataSet)output.GetMaster();
            int totalRecords = (int)output.GetDetail();

            grid.VirtualItemCount = totalRecords;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = dataSource;
        }
        /// <summary>
        /// Cost center rows are masked with Session["LevelWidth_CC"]. The code cell is both read as
        /// the source and overwritten with the mask, and it is bolded first when CC_TYPE is "1".
        /// </summary>
        protected void DscrtCstCntr_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string indent = ((GridEditableItem)item)["CC_LVL"].Text;
                    string acc_type = ((GridEditableItem)item)["CC_TYPE"].Text;
                    string acc_code_mask = ((GridEditableItem)item)["CC_COSTCNTR_CODE"].Text;
                    if (acc_type == "1")
                    {
                        TableCell lDesc = ((GridEditableItem)item)["CC_DESC"];
                        lDesc.Font.Bold = true;
                        TableCell lcode = ((GridEditableItem)item)["CC_COSTCNTR_CODE"];
                        lcode.Font.Bold = true;
                    }

                    string mask = Utilities.GenerateMask(acc_code_mask, int.Parse(indent), Session["LevelWidth_CC"] as int[]);

                    ((GridEditableItem)e.Item)["CC_COSTCNTR_CODE"].Text = mask;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Secondary account rows are masked with Session["LevelWidth_SCOA"] from SD_SECACC_CODE
        /// and SD_LVL, and the result is written into SD_SECACC_CODE_Masked.
        /// </summary>
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string indent = ((GridEditableItem)item)["SD_LVL"].Text;
                    string secacccode_mask = ((GridEditableItem)item)["SD_SECACC_CODE"].Text;
                    string acc_type = ((GridEditableItem)item)["SD_TYPE"].Text;
                    if (acc_type == "1")
                    {
                        TableCell lDesc = ((GridEditableItem)item)["SD_TITLE"];
                        lDesc.Font.Bold = true;
                        TableCell lcode = ((GridEditableItem)item)["SD_SECACC_CODE_Masked"];
                        lcode.Font.Bold = true;
                    }

                    string mask = Utilities.GenerateMask(secacccode_mask, int.Parse(indent), Session["LevelWidth_SCOA"] as int[]);

                    ((GridEditableItem)e.Item)["SD_SECACC_CODE_Masked"].Text = mask;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Copies the chosen account's title into txtFrom_title. The sender must be a
        /// ChartOfAccountCheckList, because the as cast would otherwise give null and the next line
        /// would throw.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, System.EventArgs e)
        {
            ChartOfAccountCheckList src = sender as ChartOfAccountCheckList;
            txtFrom_title.Text = src.Coa_title;
            RadTextBox VD_title = (RadTextBox)this.FindControl("txtFrom_title");

        }
        /// <summary>
        /// Does the same for the To picker, copying its account title into txtTo_title.
        /// </summary>
        protected void VD_CODE_TextChangedTo(object sender, System.EventArgs e)
        {
            ChartOfAccountCheckList src = sender as ChartOfAccountCheckList;
            txtTo_title.Text = src.Coa_title;
            RadTextBox VD_title = (RadTextBox)this.FindControl("txtTo_title");

        }
        #endregion
        #region ' Addition Events '
        /// <summary>
        /// Called from OnInit on every request, so both pickers' setvalue events are attached
        /// before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
             
            this.ChartOfAccountCheckListFrom.setvalue += new System.EventHandler(this.VD_CODE_TextChangedFrom);
            this.ChartOfAccountCheckListTo.setvalue += new System.EventHandler(this.VD_CODE_TextChangedTo);
          
        }
        ArrayList myList = new System.Collections.ArrayList();
        #endregion
        #region ' * Merge DataTable * '

        /// <summary>
        /// Applies AddTable to each extra table from left to right. With no extra tables it returns
        /// baseTable itself, and for example a base table of 3 columns plus extras of 2 and 1
        /// columns gives 6 columns.
        /// </summary>
        public static DataTable MergeTables(DataTable baseTable, params DataTable[] additionalTables)
        {
            DataTable table = baseTable;
            foreach (DataTable additionalTable in additionalTables)
            {

                table = AddTable(table, additionalTable);

            }
            return table;
        }

        /// <summary>
        /// Clone copies only the base table's schema. The extra table's columns are then appended,
        /// and the rows are paired by position with Zip, which stops at the shorter table, so 5
        /// base rows and 3 extra rows give 3 rows. A column name that already exists in the base
        /// table makes Columns.Add throw DuplicateNameException.
        /// </summary>
        public static DataTable AddTable(DataTable baseTable, DataTable additionalTable)
        {
            DataTable tblCloned = baseTable.Clone();

            foreach (DataColumn myCol in additionalTable.Columns)
            {
                string colName = myCol.ColumnName;
                tblCloned.Columns.Add(colName, myCol.DataType);

            }
            var r1 = baseTable.AsEnumerable();
            var r2 = additionalTable.AsEnumerable();
            // Concatenating the two ItemArray values keeps the new column order: the base table's
            // columns first, then the extra table's columns.
            var resultRows = r1
                .Zip(r2, (row1, row2) =>
                          row1.ItemArray.Concat(row2.ItemArray).ToArray());
            foreach (var item in resultRows)
            {
                tblCloned.Rows.Add(item);
            }

            return tblCloned;
        }
        #endregion
        DataSet _dsSelectedRow1 = new DataSet();
        DataTable dt = new DataTable("Values");  
    }
    #endregion
}
