/*
 * Runs a page for maintaining secondary chart-of-account master records (code, title, report
 * title) through the IBLSecChartOfAccount business layer, plus an Index page that forwards module
 * links. The grid Seccoa_dtl uses custom paging: each fill asks GridPopulationResult for one page
 * and a total row count, then the first row is selected and its values fill the form. The hidden
 * field AccountCode carries the current code between requests; TopNew empties it, so TopSave
 * inserts when it is empty and edits otherwise. TopEdit and TopNew lock the grid and open the
 * scoa_pnl form, and a successful save rebinds, reselects the saved row and locks the form again.
 */
using GLDataLayer;
using GLSetup;

using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;

using System;
using System.Data;

using Telerik.Web.UI;

namespace alroRex
{
    public partial class Secondary_COA : System.Web.UI.Page
    {
        #region ===================================== BL'S ===================================

        /// <summary>
        /// Instance used for the first load and for the grid refreshes after save and delete; some
        /// handlers create their own SecChartOfAccount_BL instead.
        /// </summary>
        IBLSecChartOfAccount SecCOA_BL = new SecChartOfAccount_BL();

        #endregion

        #region ==================================== METHODS ==================================

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached during Init so they exist before TopControl raises its click
            // events on postback, which happens after Page_Load.
            addEventHandlers();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every request starts with a blank info message and both status images hidden;
            // handlers that run after Page_Load turn them back on as needed.
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            // Copied on every request before any event handler runs, so Session["id"] holds the
            // code posted in the hidden field; btn_detail_Click builds its redirect from this
            // value, not from later changes to AccountCode.
            Session["id"] = AccountCode.Value;

            if (!IsPostBack)
            {
                // Top Control
                TopControl.TopRefreshVisible = false;
                // On first load the toolbar shows only the buttons this page handles, Save and
                // Undo start disabled, and the entry panel stays locked until New or Edit opens
                // it.
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;

                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                scoa_pnl.Enabled = false;

                IEnvelope Secchart_Env = new Envelope();
                // The current column filter values are passed to the business layer so the first
                // page is fetched with any active filter applied.
                string FilterColumnCode = Seccoa_dtl.MasterTableView.Columns.FindByUniqueName("SM_SECCOA_CODE").CurrentFilterValue;
                string FilterColumnDescri = Seccoa_dtl.MasterTableView.Columns.FindByUniqueName("SM_TITLE").CurrentFilterValue;
                int page = Seccoa_dtl.CurrentPageIndex;
                int pagesize = Seccoa_dtl.PageSize;


                // Custom paging: the envelope's master is a DataSet holding only the requested
                // page, and its detail is the total row count across all pages as an int.
                Secchart_Env = SecCOA_BL.GridPopulationResult(page, pagesize, FilterColumnCode, FilterColumnDescri);
                DataSet Sec_Chart_Ds = (DataSet)Secchart_Env.GetMaster();
                int totalrows = (int)Secchart_Env.GetDetail();
                Seccoa_dtl.DataSource = Sec_Chart_Ds;
                // VirtualItemCount lets the pager show every page while only one page is loaded;
                // for example, 45 total rows with PageSize 10 gives 5 pages.
                Seccoa_dtl.VirtualItemCount = totalrows;
                Seccoa_dtl.AllowPaging = true;
                Seccoa_dtl.AllowCustomPaging = true;
                Seccoa_dtl.DataBind();

                // With no rows the form stays empty and AccountCode keeps whatever it already
                // held.
                if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                {
                    Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    // The code is read from the third cell (index 2) of the first bound row and
                    // becomes the current record for Edit, Delete and Detail.
                    AccountCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();
                    // Fetches the full record for that code so the form also gets the report
                    // title; this relies on GetByCode returning at least one row for a code shown
                    // in the grid.
                    DataSet ds = (DataSet)SecCOA_BL.GetByCode(AccountCode.Value).GetMaster();
                    DataTable dt = new DataTable();
                    dt = ds.Tables[0];

                    seccoa_code.Text = dt.Rows[0]["SM_SECCOA_CODE"].ToString();
                    seccoa_title.Text = dt.Rows[0]["SM_TITLE"].ToString();
                    rpt_title.Text = dt.Rows[0]["SM_RPTTITLE"].ToString();
                }
             }
        }

        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopDeleteValidateClicked += new EventHandler(TopControl_TopDeleteValidateClicked);
        }
        /// <summary>
        /// Runs before a delete and reports the outcome through TopControl._isEventSucceed: false,
        /// with an error message and Save/Undo disabled, when no grid row is selected, and true
        /// otherwise.
        /// </summary>
        private void TopControl_TopDeleteValidateClicked(object sender, EventArgs e)
        {

            if (Seccoa_dtl.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);

                Utilities.SetMessage(lblMessage, "Please select a row first", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                TopControl._isEventSucceed = false;
            }
            else
                TopControl._isEventSucceed = true;
        }
        /// <summary>
        /// Reloads the form fields from the record whose code is in AccountCode; an empty code
        /// leaves the form untouched, and any failure is logged rather than shown to the user.
        /// </summary>
        private void bindControls()
        {
            try
            {
                string id = AccountCode.Value.ToString();
                if (!String.IsNullOrEmpty(id))
                {
                    IBLSecChartOfAccount businessLayer = new SecChartOfAccount_BL();
                    DataSet ds = (DataSet)businessLayer.GetByCode(id).GetMaster();
                    seccoa_code.Text = ds.Tables[0].Rows[0]["SM_SECCOA_CODE"].ToString();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        seccoa_title.Text = ds.Tables[0].Rows[0]["SM_TITLE"].ToString();
                        rpt_title.Text = ds.Tables[0].Rows[0]["SM_RPTTITLE"].ToString();
                     }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Fills the given grid's DataSource with one page, taking page index, page size and filter
        /// values from the grid itself; FilterColumnCode and FilterColumnDescri are column unique
        /// names, not filter values. It sets DataSource but does not bind: inside NeedDataSource
        /// the grid binds itself, and other callers call DataBind afterwards.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLSecChartOfAccount _bls)
        {
            try
            {
                IEnvelope settingEnv = new Envelope();
                RadGrid WSCLGrid = GridID;
                String FColumnCode = FilterColumnCode;
                String FColumnDescri = FilterColumnDescri;

                string FilterValueCode = WSCLGrid.MasterTableView.Columns.FindByUniqueName(FColumnCode).CurrentFilterValue;
                string FilterValueDescri = WSCLGrid.MasterTableView.Columns.FindByUniqueName(FColumnDescri).CurrentFilterValue;

                int page = WSCLGrid.CurrentPageIndex;
                int pagesize = WSCLGrid.PageSize;
                // Same envelope contract as in Page_Load: master is the page DataSet, detail is
                // the total row count.
                settingEnv = _bls.GridPopulationResult(page, pagesize, FilterValueCode, FilterValueDescri);
                DataSet settingDS = (DataSet)settingEnv.GetMaster();
                int totalrows = (int)settingEnv.GetDetail();
                WSCLGrid.VirtualItemCount = totalrows;
                WSCLGrid.AllowPaging = true;
                WSCLGrid.AllowCustomPaging = true;
                WSCLGrid.DataSource = settingDS;
                // This looks at Seccoa_dtl's items as currently bound, not at the DataSet just
                // fetched, and fills the form from the first row of GetAll's result; with no items
                // the form is cleared.
                if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                {
                    Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    AccountCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();
                    DataSet ds = (DataSet)SecCOA_BL.GetAll().GetMaster();
                    DataTable dt = new DataTable();
                    dt = ds.Tables[0];

                    seccoa_code.Text = dt.Rows[0]["SM_SECCOA_CODE"].ToString();
                    seccoa_title.Text = dt.Rows[0]["SM_TITLE"].ToString();
                    rpt_title.Text = dt.Rows[0]["SM_RPTTITLE"].ToString();
                }
                else
                {
                    ClearControls();
                }
             }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }

        private void TopUndo_Click(object sender, EventArgs e)
        {
            
            // Reloading the same URL discards all unsaved form input and returns the page to its
            // first-load state.
            Response.Redirect(Request.RawUrl);
            scoa_pnl.Enabled = false;
        }

        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit needs both a selected grid row and a non-empty AccountCode; either one
                // missing gives the same error and disables Save/Undo.
                if (Seccoa_dtl.SelectedItems.Count != 0)
                {
                    if (!String.IsNullOrEmpty(AccountCode.Value.ToString()))
                    {
                        // While editing, the grid and Detail button are disabled and client row
                        // clicks removed so the selection cannot change under the open form; only
                        // the two titles are unlocked, while the code box's read-only state is
                        // left as it was.
                        btn_detail.Enabled = false;
                        Seccoa_dtl.Enabled = false;
                        seccoa_title.ReadOnly = false;
                        rpt_title.ReadOnly = false;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "";
                        Seccoa_dtl.SelectedItemStyle.CssClass = "";
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = false;

                        // Reloads from the database so the form shows stored values rather than
                        // any earlier unsaved input.
                        bindControls();
                        scoa_pnl.Enabled = true;
                    }
                    else
                    {
                        lblMessage.Text = "Select record to edit";
                        Utilities.SetMessage(lblMessage, lblMessage.Text, MessageType.Error);
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                else
                {
                    lblMessage.Text = "Select record to edit";
                    Utilities.SetMessage(lblMessage, lblMessage.Text, MessageType.Error);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }

        }

        private void TopDelete_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            try
            {
                 // Delete acts on the code held in AccountCode, not on the grid selection
                 // directly.
                 if (!String.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                     IBLSecChartOfAccount businessLayer = new SecChartOfAccount_BL();
                     string id = AccountCode.Value.ToString();
                     // Detail rows are removed before the master; only the master delete's return
                     // value decides the outcome shown.
                     int detailSuccess = businessLayer.DeleteDtlByCode(id);

                     int Success = businessLayer.DeleteByCode(id);

                     // A result of exactly 1 counts as success; any other value is reported as the
                     // record being mapped and not deletable.
                     if (Success == 1)
                     {
                        ClearControls();
                        // Filters are cleared so the refreshed grid shows the first page of all
                        // records rather than an emptied filtered view.
                        Seccoa_dtl.MasterTableView.Columns.FindByUniqueName("SM_SECCOA_CODE").CurrentFilterValue = "";
                        Seccoa_dtl.MasterTableView.Columns.FindByUniqueName("SM_TITLE").CurrentFilterValue = "";


                        // Refill, then bind explicitly, since GridPopulationCustomPaging only sets
                        // DataSource.
                        GridPopulationCustomPaging("SM_SECCOA_CODE","SM_TITLE", Seccoa_dtl, SecCOA_BL);
                        Seccoa_dtl.DataBind();

                        // After rebinding, the first row is selected and its code stored so the
                        // page again has a current record; the form fields come from the first row
                        // of GetAll.
                        if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                        {
                            Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                            AccountCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();
                            DataSet ds = (DataSet)businessLayer.GetAll().GetMaster();
                            DataTable dt = new DataTable();
                            dt = ds.Tables[0];

                            seccoa_code.Text = dt.Rows[0]["SM_SECCOA_CODE"].ToString();
                            seccoa_title.Text = dt.Rows[0]["SM_TITLE"].ToString();
                            rpt_title.Text = dt.Rows[0]["SM_RPTTITLE"].ToString();
                        }

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Success);
                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;

                    }
                    else
                     {
                    Utilities.SetMessage(lblMessage, "it is mapped sec chart of account, record can not delete ", MessageType.Error);
                    imgsuccess.Visible = false;
                      lblMessage.Visible = true;
                      imgerror.Visible = true;

                 }

                 }
                 else
                 {
                     lblMessage.Text = "Select record to delete";
                     Utilities.SetMessage(lblMessage, lblMessage.Text, MessageType.Error);
                     imgerror.Visible = true;
                     imgsuccess.Visible = false;
                     lblMessage.Visible = true;
                     // Redirect reloads the page and ends this request by throwing
                     // ThreadAbortException, which the next catch rethrows instead of logging it
                     // as an error.
                     Response.Redirect(Request.RawUrl);
                 }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }

        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty AccountCode is what makes TopSave insert instead of edit; SecTitle is
                // cleared alongside it.
                AccountCode.Value = "";
                SecTitle.Value = "";
                // All three fields, including the code, are unlocked and blanked, and the grid is
                // disabled with row clicks removed until a save succeeds.
                seccoa_code.ReadOnly = false;
                seccoa_code.Text = "";
                seccoa_title.ReadOnly = false;
                seccoa_title.Text = "";
                rpt_title.ReadOnly = false;
                rpt_title.Text = "";
                btn_detail.Enabled = false;
                Seccoa_dtl.Enabled = false;
                Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "";
                Seccoa_dtl.SelectedItemStyle.CssClass = "";
                Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = false;

                scoa_pnl.Enabled = true;

                imgsuccess.Visible = false;
                lblMessage.Visible = false;
                imgerror.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the record from the form, then inserts when AccountCode is empty (after New) or
        /// edits when it holds a code (after Edit or a grid selection). Both paths validate by
        /// throwing, so their catch shows the message and re-enables Save/Undo for a retry.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            IBLSecChartOfAccount businessLayer = new SecChartOfAccount_BL();
            GL_SECMASTER secCOA = new GL_SECMASTER();

            secCOA.SM_SECCOA_CODE = seccoa_code.Text;
            secCOA.SM_TITLE = seccoa_title.Text;
            secCOA.SM_RPTTITLE = rpt_title.Text;
            // Created and modified stamps are filled on both paths with the same user and
            // DateTime.Now.
            secCOA.SM_CREATEDBY = UXUtilities.User_ID;
            secCOA.SM_MODIFIEDWHEN = DateTime.Now;
            secCOA.SM_MODIFIEDBY = UXUtilities.User_ID;
            secCOA.SM_CREATEDWHEN = DateTime.Now;
            // Site and company codes come from UXUtilities, not from the form.
            secCOA.SM_SITE_CODE = UXUtilities.SiteCode;
            secCOA.SM_CO_CODE = UXUtilities.CompanyCode;

            IEnvelope SecCoaEnv = new Envelope();

            if (String.IsNullOrEmpty(AccountCode.Value.ToString()))
            {
                try
                {
                    // A code or title that is empty or whitespace only is rejected; the thrown
                    // message is what the catch shows to the user.
                    if (string.IsNullOrWhiteSpace(secCOA.SM_SECCOA_CODE))
                    {
                        throw new Exception("Account Code Cannot Be Empty");

                    }

                    if (string.IsNullOrWhiteSpace(secCOA.SM_TITLE))
                    {
                        throw new Exception("Title Cannot Be Empty");
                    }


                  SecCoaEnv.SetMaster(secCOA);
                 // Only a return of 1 is treated as success; any other value leaves the form open
                 // with no message.
                 int success = businessLayer.Insert(SecCoaEnv);

                    if (success == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Account Added Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;

                        // After insert the grid is refilled and bound, then the new row is looked
                        // up by key among the current page's items; when it is not found, the
                        // selection and AccountCode are left unchanged.
                        GridPopulationCustomPaging("SM_SECCOA_CODE", "SM_TITLE", Seccoa_dtl, SecCOA_BL);
                        Seccoa_dtl.DataBind();
                        GridDataItem item = Seccoa_dtl.MasterTableView.FindItemByKeyValue("SM_SECCOA_CODE", secCOA.SM_SECCOA_CODE);
                        if (item != null)
                        {
                            item.Selected = true;
                            AccountCode.Value = secCOA.SM_SECCOA_CODE;
                        }

                        // The form is locked and the grid reopened with client RowClick selection,
                        // returning the page to browse mode; Save/Undo stay disabled until the
                        // next New or Edit.
                        btn_detail.Enabled = true;
                        seccoa_code.ReadOnly = true;

                        seccoa_title.ReadOnly = true;
                        rpt_title.ReadOnly = true;
                        Seccoa_dtl.Enabled = true;
                        pnlList.Enabled = true;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = true;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = false;
                        scoa_pnl.Enabled = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }

                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);

                    // A failure with this exact message text is reported as an already-existing
                    // code; every other message, including the two validation ones, is shown as
                    // thrown.
                    if (ex.Message.ToString() == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        lblMessage.Text = "This A/c Code  is already created";
                        Utilities.SetMessage(lblMessage, lblMessage.Text, MessageType.Error);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    }
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    // Save/Undo stay enabled so the user can correct the fields and save again.
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }


            else
            {

                try
                {

                    if (string.IsNullOrWhiteSpace(secCOA.SM_SECCOA_CODE))
                    {
                        throw new Exception("Account Code Cannot Be Empty");

                    }

                    if (string.IsNullOrWhiteSpace(secCOA.SM_TITLE))
                    {
                        throw new Exception("Title Cannot Be Empty");
                    }
                    // The record sent to Edit takes its code from seccoa_code.Text, not from
                    // AccountCode.
                    IEnvelope SecCoaEnv1 = new Envelope();
                    SecCoaEnv1.SetMaster(secCOA);

                    int success = businessLayer.Edit(SecCoaEnv1);

                    if (success == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Account Updated Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // Same refresh and reselect as after insert, returning the page to browse
                        // mode.
                        GridPopulationCustomPaging("SM_SECCOA_CODE", "SM_TITLE", Seccoa_dtl, SecCOA_BL);
                        Seccoa_dtl.DataBind();
                        GridDataItem item1 = Seccoa_dtl.MasterTableView.FindItemByKeyValue("SM_SECCOA_CODE", secCOA.SM_SECCOA_CODE);
                        if (item1 != null)
                        {
                            item1.Selected = true;
                            AccountCode.Value = secCOA.SM_SECCOA_CODE;
                        }
                        btn_detail.Enabled = true;
                        seccoa_code.ReadOnly = true;

                        seccoa_title.ReadOnly = true;
                        rpt_title.ReadOnly = true;
                        Seccoa_dtl.Enabled = true;
                        pnlList.Enabled = true;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = true;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = false;

                        scoa_pnl.Enabled = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        }

        #region ============ EVENTS ============


        /// <summary>
        /// Telerik raises this when the grid needs data, such as on paging or filtering; the grid
        /// binds itself afterwards, so only DataSource is set here.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLSecChartOfAccount businessLayer = new SecChartOfAccount_BL();

            GridPopulationCustomPaging("SM_SECCOA_CODE", "SM_TITLE", Seccoa_dtl, businessLayer);
        }

        protected void btn_detail_Click(object sender, EventArgs e)
        {
            if (Seccoa_dtl.SelectedItems.Count != 0)
            {
                // The detail page is opened for the code captured in Session["id"] at Page_Load;
                // an empty value shows an error instead.
                if (!String.IsNullOrEmpty(Session["id"].ToString()))
                    Response.Redirect("Secondary_COA_Detail.aspx?Code=" + Session["id"].ToString());
                else
                {
                    Utilities.SetMessage(lblMessage, "there is no master entry for detail(s)", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
            else
            {
                Utilities.SetMessage(lblMessage, "Select record for create its detail(s)", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        #endregion

        #region =========== CLEAR FIELDS ============

        /// <summary>
        /// Blanks only the three text boxes; AccountCode and the read-only states are left
        /// unchanged.
        /// </summary>
        private void ClearControls()
        {
            seccoa_code.Text = "";
            seccoa_title.Text = "";
            rpt_title.Text = "";


        }

        #endregion

        #region ========================================= REPORT =======================================

        /// <summary>
        /// Builds the report over every record from rptGetAll and hands it to the browser by key:
        /// the loaded ReportDocument is kept in Session under a new GUID, and that key is passed to
        /// the client script showAlert.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument rpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            try
            {
                DataSet dsSuppInfo = new DataSet();
                RptIBLSecChartOfAccount rptBLSecChartOfCols = new RptSecChartOfAccount_BL();

                dsSuppInfo = (DataSet)rptBLSecChartOfCols.rptGetAll().GetMaster();
                 
                // Crystal Reports matches data to the report by table name, so the first table is
                // renamed to the name the report uses.
                if (dsSuppInfo != null && dsSuppInfo.Tables.Count > 0)
                    dsSuppInfo.Tables[0].TableName = "SecChartsOfAccount";

                string strReportPath1 = Server.MapPath("~/Reports/SetupReports/RptSecChartsOfAccount.rpt");

                rpt.Load(strReportPath1);
                rpt.SetDataSource(dsSuppInfo);

                String sKey = Guid.NewGuid().ToString();

                // A fresh GUID per request keeps separate report requests in one session from
                // overwriting each other.
                Session[sKey] = rpt;

                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + sKey + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
         
        #endregion



        #endregion


    }

    [Serializable]
    public partial class Index : System.Web.UI.Page
    {

        /// <summary>
        /// Forwards to a screen chosen by the ModuleName query value, using Server.Transfer so the
        /// browser URL does not change; a request with no referrer goes to Main.aspx instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.UrlReferrer != null)
            {
                String str = Request.UrlReferrer.ToString();
                // Marks in session that the index page was passed through before any forwarding
                // happens.
                Session.Add("IndexPage", "IndexPage");
                if (Request.QueryString.Count > 0)
                {
                    string MID = Request.QueryString["ModuleName"];
                    string RecentID = Request.QueryString["RecentID"];

                    // ModuleName must be an integer string, since int.Parse throws otherwise, and
                    // codes outside the listed cases transfer nowhere. With a RecentID most cases
                    // go to a different page than without, adding fixed ProductType and IsPension
                    // values.
                    switch (int.Parse(MID))
                    {
                        case 1:     // Main GL
                            if (String.IsNullOrEmpty(RecentID))
                                Server.Transfer("MainGL.aspx?ScreenCode=" + MID);
                            else
                                Server.Transfer("MainGL.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;
                        case 101:   // Cost Center
                            if (String.IsNullOrEmpty(RecentID))
                                Server.Transfer("GL/CostCenters.aspx?ScreenCode=" + MID);
                            else
                                Server.Transfer("GL/GLBook.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;
                        case 102:   // chart of account
                            if (String.IsNullOrEmpty(RecentID))  
                            Server.Transfer("GL/ChartOfAccount.aspx?ScreenCode=" + MID);
                            else
                                Server.Transfer("GL/Gl_BookEntryTemplate.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;
                        case 103:   // bank account
                            if (String.IsNullOrEmpty(RecentID))
                                Server.Transfer("GL/IBankAccounts.aspx?ScreenCode=" + MID);
                            else
                                Server.Transfer("GL/GLTemplate.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;
                        case 201:             // Calendar
                            if (String.IsNullOrEmpty(RecentID))
                                Server.Transfer("GL/Calendar.aspx?ScreenCode=" + MID);
                            else
                                Server.Transfer("GL/Calendar.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;

                        case 202:      // Change Year
                            // Without a RecentID this case writes a script that sets the parent
                            // frame's location to the change-year page, instead of transferring on
                            // the server.
                            if (String.IsNullOrEmpty(RecentID))
                                Response.Write("<script language='javascript'>self.parent.location='GL/ChangeYear.aspx';</script>");
                            else
                                Server.Transfer("GL/GLTemplate.aspx?ScreenCode=" + MID + "&ProductType=Fund&IsPension=false&RecentID=" + RecentID);
                            break;
                    }
                }
            }
            else
            {
                Page.Server.Transfer("Main.aspx");
            }
        }
    }
}
