/*
 * Runs the department setup page: a paged, filterable grid of departments beside a detail form for
 * one department, driven by the buttons of the shared top toolbar. The first request binds the
 * first grid page and loads its first row into the form. After that, the hidden field dept_code
 * carries the selected department code between postbacks. Save inserts when dept_code is empty and
 * updates otherwise. Every handler that changes data rebuilds the grid through
 * GridPopulationCustomPaging and selects the affected row again. Export, import and print move
 * department data to and from a text file or a report, and print first replaces account and
 * cost-center codes with their masked forms.
 */
using iSherp_Core;
using Telerik.Web.UI;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core.Schema_Classes;
using iSherp_Core.GL;
using GLSetup;
using System.Web.UI.WebControls;


namespace alroRex.GL
{
    public partial class IDepartment : System.Web.UI.Page
    {
        /// <summary>
        /// Company and site codes are read once, when the page object is built for a request. Every
        /// insert, delete and lookup on this page is scoped by them.
        /// </summary>
        private string cocode = UXUtilities.CompanyCode;
        private string sitecode = UXUtilities.SiteCode;
        IBLDepartment dept_BL = new Department_BL();
        /// <summary>
        /// The null-conditional access leaves this null when the named connection string is absent.
        /// Masking uses null or non-null here to choose how it reads level values.
        /// </summary>
        private string SqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
        private string OrclConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
        /// <summary>
        /// Hooks the toolbar's button events to this page's handlers. The toolbar raises them
        /// during postback event handling, so they must be attached on every request before that
        /// stage, not only on the first load.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// These header, menu and message resets run on every request. Later handlers can then set
        /// a success or error message without clearing an old one.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl lblformheading = (HtmlGenericControl)Master.FindControl("contenttitle");
                lblformheading.InnerText = "Department";
                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                UXUtilities.ShowMenus(Master, (int)Menu.Info, (int)SubMenus.Setup, (int)Setups.Department);
                UXUtilities.ShowGroups(Master, (int)Group.ISherpSetup);
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;
                // The toolbar layout, read-only form and first grid page are set up only on the
                // first request. Later requests rely on view state and on NeedDataSource to
                // rebind.
                if (!IsPostBack)
                {
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    DisableControl();
                    // The grid's current filter values and page position are passed to the data
                    // layer, so only the rows for the current page come back, already filtered.
                    string DeptFilterCode = grd_dept.MasterTableView.Columns.FindByUniqueName("DEP_CODE").CurrentFilterValue;
                    string DeptFilterDescri = grd_dept.MasterTableView.Columns.FindByUniqueName("DEP_DESC").CurrentFilterValue;
                    int currentPageIndex = grd_dept.CurrentPageIndex;
                    int pageSize = grd_dept.PageSize;
                    IEnvelope _envelope = new Envelope();
                    _envelope = dept_BL.GridPopulationResult(currentPageIndex, pageSize, DeptFilterCode, DeptFilterDescri);
                    var ds = (DataSet)_envelope.GetMaster();
                    // The envelope's detail holds the total number of matching rows. As
                    // VirtualItemCount with custom paging, it lets the pager show every page even
                    // though only one page of rows is bound.
                    var RecordsCount = (int)_envelope.GetDetail();
                    grd_dept.DataSource = ds;
                    grd_dept.VirtualItemCount = RecordsCount;
                    grd_dept.AllowCustomPaging = true;
                    grd_dept.DataBind();
                    // When at least one row exists, the first row is selected and its code is read
                    // from the third cell. That code becomes dept_code, so the toolbar actions
                    // have a current record from the start.
                    if (grd_dept.Items.Count > 0)
                    {
                        grd_dept.MasterTableView.Items[0].Selected = true;
                        dept_code.Value = grd_dept.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(dept_code.Value.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Puts the form back into view mode. Only the description, active flag and the two lookup
        /// pickers are locked; txtCode is not touched here.
        /// </summary>
        private void DisableControl()
        {
            txtDescription.ReadOnly = true;
            chkActive.Enabled = false;
            ddlAccountCode.modalEnabled(false);
            ddlCostCenter.modalEnabled(false);
        }
        
        /// <summary>
        /// The fields are built from the form before the branch because insert and update share
        /// them. An empty dept_code means the form came from TopNew_Click, which clears it.
        /// </summary>
        private void TopSave_Click(Object sender, EventArgs e)
        {
            PKG_DEPARTMENT DeptMasterObj = new PKG_DEPARTMENT();
            DeptMasterObj.DEP_CO_CODE = cocode;
            DeptMasterObj.DEP_SITE_CODE = sitecode;
            DeptMasterObj.DEP_DESC = txtDescription.Text;
            // GetRawCode turns the picker's displayed text into the stored code. The raw text is
            // checked for emptiness separately below, in both branches.
            DeptMasterObj.DEP_ACC_CODE = Utilities.GetRawCode(ddlAccountCode.Text);
            DeptMasterObj.DEP_COSTCNTR_CODE = Utilities.GetRawCode(ddlCostCenter.Text);
            DeptMasterObj.DEP_ACTIVE = chkActive.Checked == true ? "1" : "0";
            IEnvelope _envelope = new Envelope();
            if (string.IsNullOrEmpty(dept_code.Value.ToString()))
            {
                try
                {
                    // The checks run in order: description, account, then cost center. The first
                    // failure throws into the catch below, which shows its message and leaves Save
                    // and Undo enabled so the user can correct it and retry.
                    if (string.IsNullOrWhiteSpace(DeptMasterObj.DEP_DESC))
                        throw new Exception("Department Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(DeptMasterObj.DEP_ACC_CODE))
                        throw new Exception("A/C Code  Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(DeptMasterObj.DEP_COSTCNTR_CODE))
                        throw new Exception("Cost Center Cannot Be Empty");
                    if (string.IsNullOrEmpty(ddlAccountCode.Text))
                        throw new Exception("A/C Code  Cannot Be Empty");
                    if (string.IsNullOrEmpty(ddlCostCenter.Text))
                        throw new Exception("Cost Center Cannot Be Empty");
                    string companyCode = UXUtilities.CompanyCode;
                    string sitecode = UXUtilities.SiteCode;
                    // The new code comes from GetMaxCode just before the insert and is written
                    // back to txtCode, so the form shows the code that was stored.
                    DeptMasterObj.DEP_CODE = dept_BL.GetMaxCode();
                    txtCode.Text = DeptMasterObj.DEP_CODE;
                    _envelope.SetMaster(DeptMasterObj);
                    int i = dept_BL.Insert(_envelope);
                    // Only a return of 1 counts as success. Any other count leaves the form
                    // editable, with no message.
                    if (i == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Department Added Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // The grid is rebuilt with its current filters and page, then searched for
                        // the new key. If the new row is not on the current page, no row is
                        // selected and dept_code keeps its empty value.
                        GridPopulationCustomPaging("DEP_CODE", "DEP_DESC", grd_dept, dept_BL);
                        grd_dept.DataBind();
                        GridDataItem GridItems = grd_dept.MasterTableView.FindItemByKeyValue("DEP_CODE", DeptMasterObj.DEP_CODE);
                        if (GridItems != null)
                        {
                            GridItems.Selected = true;
                            dept_code.Value = DeptMasterObj.DEP_CODE;
                        }
                        DisableControl();
                        // Row selection and the client RowClick handler are turned back on here,
                        // because TopNew_Click switched them off while a new record was being
                        // entered.
                        grd_dept.ClientSettings.Selecting.AllowRowSelect = true;
                        grd_dept.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        grd_dept.ClientSettings.AllowKeyboardNavigation = false;
                        grd_dept.Enabled = true;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }

                }

                catch (System.Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
            else //Updation
            {
                try
                {
                    // On update the key comes from txtCode, which BindData filled when the record
                    // was loaded, not from the hidden field.
                    DeptMasterObj.DEP_CODE = txtCode.Text;

                    if (string.IsNullOrWhiteSpace(DeptMasterObj.DEP_CODE))
                        throw new Exception("Department-Code Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(DeptMasterObj.DEP_DESC))
                        throw new Exception("Department Cannot Be Empty");
                    if (string.IsNullOrEmpty(ddlAccountCode.Text))
                        throw new Exception("A/C Code  Cannot Be Empty");
                    if (string.IsNullOrEmpty(ddlCostCenter.Text))
                        throw new Exception("Cost Center Cannot Be Empty");
                    IEnvelope _envelope1 = new Envelope();
                    _envelope1.SetMaster(DeptMasterObj);
                    int i = dept_BL.Edit(_envelope1);
                    if (i == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Department Updated Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // As in the insert path, the updated row is found again by key so the
                        // selection survives the rebind. If it is not on the current page, the
                        // selection is dropped and dept_code keeps its previous value.
                        GridPopulationCustomPaging("DEP_CODE", "DEP_DESC", grd_dept, dept_BL);
                        grd_dept.DataBind();
                        GridDataItem GridItems = grd_dept.MasterTableView.FindItemByKeyValue("DEP_CODE", DeptMasterObj.DEP_CODE);
                        if (GridItems != null)
                        {
                            GridItems.Selected = true;
                            dept_code.Value = DeptMasterObj.DEP_CODE;
                        }
                        DisableControl();
                        grd_dept.ClientSettings.Selecting.AllowRowSelect = true;
                        grd_dept.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        grd_dept.ClientSettings.AllowKeyboardNavigation = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        }

        /// <summary>
        /// Switches the form into entry mode. It clears dept_code so the next save takes the insert
        /// path, and it disables the grid and row clicks so the selection cannot change mid-entry.
        /// </summary>
        private void TopNew_Click(Object sender, EventArgs e)
        {
            try
            {
                PKG_DEPARTMENT DeptMasterObj = new PKG_DEPARTMENT();
                // GetMaxCode is called and its result written to txtCode, but txtCode is blanked a
                // few lines later. The code finally used is fetched again in TopSave_Click.
                DeptMasterObj.DEP_CODE = dept_BL.GetMaxCode();
                txtCode.Text = DeptMasterObj.DEP_CODE;
                dept_code.Value = "";
                co_code.Value = "";
                txtCode.Text = "";
                txtDescription.ReadOnly = false;
                txtDescription.Text = "";
                ddlAccountCode.modalEnabled(true);
                ddlCostCenter.modalEnabled(true);
                chkActive.Enabled = true;
                grd_dept.Enabled = false;
                ddlAccountCode.Text = "";
                ddlCostCenter.Text = "";
                grd_dept.ClientSettings.ClientEvents.OnRowClick = "";
                grd_dept.SelectedItemStyle.CssClass = "";
                grd_dept.ClientSettings.Selecting.AllowRowSelect = false;
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Cancels editing by reloading the record from the data layer instead of keeping the typed
        /// values. The code is taken from the grid's selected items; with several selected, the
        /// last one wins. With none selected, dept_code keeps its current value.
        /// </summary>
        private void TopUndo_Click(Object sender, EventArgs e)
        {
            try
            {
                foreach (GridDataItem item in grd_dept.SelectedItems)
                {
                    dept_code.Value = item["DEP_CODE"].Text;
                    grd_dept.ClientSettings.Resizing.AllowColumnResize = true;
                    grd_dept.ClientSettings.Selecting.AllowRowSelect = true;
                    grd_dept.ClientSettings.AllowKeyboardNavigation = true;
                }
                DisableControl();
                grd_dept.Enabled = true;
                BindData(dept_code.Value);
                // After undo, New and Delete are left disabled, along with Save and Undo through
                // DisableSave_UndoTopControl.
                TopControl.TopNewEnabled = false;
                TopControl.TopDeleteEnabled = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);

            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Deletes the department named in dept_code for the current company. When that field is
        /// empty, an error message is shown and nothing is removed.
        /// </summary>
        private void TopDelete_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dept_code.Value.ToString()))
                {
                    DisableControl();
                    String Code = dept_code.Value.ToString();
                    int _count = dept_BL.DeleteDepartment(cocode, Code);
                    // A count of 1 is treated as the only success. Any other count leaves the grid
                    // and form as they were, with no message.
                    if (_count == 1)
                    {
                        // The grid is rebuilt with the current filters before they are cleared, so
                        // clearing them only affects later rebinds. The first remaining row is
                        // then selected and loaded, the same way the first load does it.
                        GridPopulationCustomPaging("DEP_CODE", "DEP_DESC", grd_dept, dept_BL);
                        grd_dept.DataBind();
                        grd_dept.MasterTableView.Columns.FindByUniqueName("DEP_CODE").CurrentFilterValue = "";
                        grd_dept.MasterTableView.Columns.FindByUniqueName("DEP_DESC").CurrentFilterValue = "";
                        if (grd_dept.MasterTableView.Items.Count > 0)
                        {
                            grd_dept.MasterTableView.Items[0].Selected = true;
                            dept_code.Value = grd_dept.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(dept_code.Value.ToString());
                        }
                        Utilities.SetMessage(lblMessage, "Department Deleted Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select a record to delete", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }

        /// <summary>
        /// Unlocks the form for the record in dept_code. Row selection, resizing and keyboard
        /// navigation are turned off so another record cannot be picked while editing. The record
        /// is reloaded first, so the edit starts from stored values.
        /// </summary>
        private void TopEdit_Click(Object sender, EventArgs e)
        {
            try
            {


                txtDescription.ReadOnly = false;
                chkActive.Enabled = true;
                grd_dept.Enabled = true;
                ddlAccountCode.modalEnabled(true);
                ddlCostCenter.modalEnabled(true);
                grd_dept.ClientSettings.Resizing.AllowColumnResize = false;
                grd_dept.ClientSettings.Selecting.AllowRowSelect = false;
                grd_dept.ClientSettings.AllowKeyboardNavigation = false;
                BindData(dept_code.Value.ToString());
                GridDataItem GridItems = grd_dept.MasterTableView.FindItemByKeyValue("DEP_CODE", dept_code.Value.ToString());
                if (GridItems != null)
                {
                    GridItems.Selected = true;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Fills the form from the first row that GetDeptByCode returns for the current company and
        /// the given code. A blank code, a null DataSet or an empty first table leaves the form
        /// unchanged.
        /// </summary>
        private void BindData(string DepartmentCode)
        {
            if (!string.IsNullOrWhiteSpace(DepartmentCode))
            {
                IEnvelope _Env = new Envelope();
                _Env = dept_BL.GetDeptByCode(cocode, DepartmentCode);
                var ds = (DataSet)_Env.GetMaster();
                if (ds != null)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        txtCode.Text = ds.Tables[0].Rows[0]["DEP_CODE"].ToString();
                        txtDescription.Text = ds.Tables[0].Rows[0]["DEP_DESC"].ToString();
                        // The pickers receive the masked code columns, not the raw codes.
                        // TopSave_Click later turns them back into raw codes with GetRawCode.
                        ddlAccountCode.Text = ds.Tables[0].Rows[0]["CA_ACC_CODE_MASK"].ToString();
                        ddlCostCenter.Text = ds.Tables[0].Rows[0]["CC_COSTCNTR_CODE_MASK"].ToString();

                        // Only the text "1" checks the box. Any other value, including a database
                        // null (which becomes an empty string), leaves it unchecked.
                        if (ds.Tables[0].Rows[0]["DEP_ACTIVE"].ToString() == "1")
                            chkActive.Checked = true;
                        else
                            chkActive.Checked = false;

                       
                    }
            }
        }
        /// <summary>
        /// The grid raises this whenever it needs data, for example on paging, filtering or a
        /// rebind. The grid's own state is passed so the same page and filters are fetched again.
        /// </summary>
        protected void grd_dept_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("DEP_CODE", "DEP_DESC", grd_dept, dept_BL);
        }

        /// <summary>
        /// Fetches one page of rows using the filter values of the two named columns and the grid's
        /// current page index and size. It sets the data source and the total count but does not
        /// bind, so callers outside NeedDataSource must call DataBind themselves.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLDepartment _bls)
        {
            IEnvelope _envelope = new Envelope();
            RadGrid _gv = GridID;
            string COAFilterCode = FilterColumnCode;
            string COAFilterDescri = FilterColumnDescri;
            string DeptFilterCode = _gv.MasterTableView.Columns.FindByUniqueName(COAFilterCode).CurrentFilterValue;
            string DeptFilterDescri = _gv.MasterTableView.Columns.FindByUniqueName(COAFilterDescri).CurrentFilterValue;
            int currentPageIndex = _gv.CurrentPageIndex;
            int pageSize = _gv.PageSize;
            _envelope = _bls.GridPopulationResult(currentPageIndex, pageSize, DeptFilterCode, DeptFilterDescri);
            var ds = (DataSet)_envelope.GetMaster();
            var TotalCount = (int)_envelope.GetDetail();
            _gv.VirtualItemCount = TotalCount;
            _gv.AllowPaging = true;
            _gv.AllowCustomPaging = true;
            _gv.DataSource = ds;
        }
        /// <summary>
        /// Writes every department, formatted by UXUtilities.Export, as a downloadable text
        /// attachment in place of the page response.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                IBLDepartment department = new Department_BL();
                IEnvelope _Env = new Envelope();
                _Env = department.GetAll(_Env);
                DataSet ds = (DataSet)_Env.GetMaster();
                string exportValue = UXUtilities.Export(ds);
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment;filename=Deparment.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(exportValue);
                Response.Flush();
                // Response.End stops the request by raising ThreadAbortException. The catch below
                // rethrows it so the logging catch does not record it as an error.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }


        /// <summary>
        /// Imports departments from an uploaded file. The file is saved under a random temp name
        /// that keeps only the original extension and is deleted in the finally block even if
        /// parsing throws. A failed delete is ignored.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            if (FileUploadControl.HasFile)
            {
                var tempFileLocation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUploadControl.FileName)));
                FileUploadControl.PostedFile.SaveAs(tempFileLocation);
                var fileLocation = tempFileLocation;


                var Server_Path = tempFileLocation;
                DataSet ds;
                try
                {
                    // If Import throws, the exception leaves this handler after the temp file is
                    // removed, because this try has no catch.
                    ds = UXUtilities.Import(7, "Deparment", Server_Path);
                }
                finally
                {
                    try
                    {
                        File.Delete(tempFileLocation);
                    }
                    catch (Exception)
                    {
                    }
                }
                // One department object is reused for every row, and each row overwrites all of
                // its fields before the insert.
                PKG_DEPARTMENT Dep_Master = new PKG_DEPARTMENT();
                IBLCities _blCity = new Cities();
                IEnvelope _Env = new Envelope();
                int results = 0;
                bool importFailed = false;
                try
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Company and site codes are checked first. The row number in the
                            // error message is the zero-based index i, so the first data row is
                            // reported as 0.
                            if (!String.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["DEP_CO_CODE"].ToString()))
                                Dep_Master.DEP_CO_CODE = ds.Tables[0].Rows[i]["DEP_CO_CODE"].ToString();
                            else
                                throw new Exception(" Company Code cannot be empty '" + i + "'");
                            if (!String.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["DEP_SITE_CODE"].ToString()))
                                Dep_Master.DEP_SITE_CODE = ds.Tables[0].Rows[i]["DEP_SITE_CODE"].ToString();
                            else
                                throw new Exception("SiteCode cannot be empty '" + i + "'");

                            Dep_Master.DEP_CODE = ds.Tables[0].Rows[i]["DEP_CODE"].ToString();
                            Dep_Master.DEP_CO_CODE = ds.Tables[0].Rows[i]["DEP_CO_CODE"].ToString();
                            Dep_Master.DEP_DESC = ds.Tables[0].Rows[i]["DEP_DESC"].ToString();
                            Dep_Master.DEP_ACC_CODE = ds.Tables[0].Rows[i]["DEP_ACC_CODE"].ToString();
                            Dep_Master.DEP_COSTCNTR_CODE = ds.Tables[0].Rows[i]["DEP_COSTCNTR_CODE"].ToString();
                            Dep_Master.DEP_ACTIVE = ds.Tables[0].Rows[i]["DEP_ACTIVE"].ToString();

                            IEnvelope _envelope_Dept = new Envelope();
                            if (string.IsNullOrWhiteSpace(Dep_Master.DEP_DESC))
                                throw new Exception("Department Cannot Be Empty");
                            if (string.IsNullOrWhiteSpace(Dep_Master.DEP_ACC_CODE))
                                throw new Exception("A/C Code  Cannot Be Empty");
                            if (string.IsNullOrWhiteSpace(Dep_Master.DEP_COSTCNTR_CODE))
                                throw new Exception("Cost Center Cannot Be Empty");

                            // Every field is required. The first invalid row throws and ends the
                            // loop, and rows inserted before it stay in the database.
                            if (string.IsNullOrWhiteSpace(Dep_Master.DEP_CODE))
                                throw new Exception("Department Code  Cannot Be Empty");

                            _envelope_Dept.SetMaster(Dep_Master);
                            results = dept_BL.Insert(_envelope_Dept);
                            // importFailed stays true once any insert returns something other than
                            // 1. A later successful row then cannot replace the failure message
                            // with a success message.
                            if (results == 1 && !importFailed)
                            {
                                Utilities.SetMessage(lblMessage, "Record Import Successfully", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                            }

                            else
                            {
                                importFailed = true;
                                Utilities.SetMessage(lblMessage, "Import Fail", MessageType.Error);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // One exact exception message text is mapped to a generic message about
                    // records that already exist. Any other exception shows its own message. Both
                    // cases are logged.
                    if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        ErrorLogger.AddError(ex);
                        string CustomerrorMsg = "Some of them records has already exist";
                        Utilities.SetMessage(lblMessage, CustomerrorMsg, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        ErrorLogger.AddError(ex);
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the department report for the current company, with account and cost-center codes
        /// masked. The report document is stored in session under a new GUID, and the client
        /// function showAlert receives that key to open it.
        /// </summary>
        protected void PrintButton_Click(Object sender, EventArgs e)
        {
            try
            {
                IBLDepartment dep = new Department_BL();
                string cocode = UXUtilities.CompanyCode;
                string company_name = UXUtilities.Company_Name;
                DataSet deptrptdata = (DataSet)dep.GetDeptRptData(cocode).GetMaster();
                Masking(deptrptdata);

                CrystalDecisions.CrystalReports.Engine.ReportDocument reportdocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                // The report is loaded and the script registered only when data exists. With no
                // rows, only an error message is shown.
                if (deptrptdata.Tables[0].Rows.Count > 0)
                {
                    // The table is renamed to DeptData before SetDataSource, presumably the table
                    // name the report file uses.
                    deptrptdata.Tables[0].TableName = "DeptData";
                    string Report_Path = Server.MapPath("~/Reports/SetupReports/IDepartmentRpt.rpt");
                    reportdocument.Load(Report_Path);
                    reportdocument.SetDataSource(deptrptdata);
                    string footer = UXUtilities.RptYearEndFooter;
                    footer += "Rel Build 0";
                    reportdocument.SetParameterValue("RptFooter", footer);
                    String UIDGUID = Guid.NewGuid().ToString();
                    Session[UIDGUID] = reportdocument;
                    ScriptManager.RegisterStartupScript(this, GetType(), "showAlert", "showAlert('" + UIDGUID + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Replaces the raw account and cost-center codes in each row of the first table with
        /// masked display forms. For each code it looks up the record to get its level, then calls
        /// GenerateMask with that level and the per-level widths.
        /// </summary>
        public void Masking(DataSet ds)
        {
            IBLChartOfAccount coa_blmtd = new GLSetup.ChartOfAccount();
            int[] _calvlwid = new int[31];
            string _Acc = "";
            string _Cc = "";
            _calvlwid = coa_blmtd.GetCOALevelsWidth();
            // The level-width arrays are fetched once per call and stored in session. GenerateMask
            // reads them back from there for every row.
            Session["LevelWidth"] = _calvlwid;

            IBLCostOfCenters _coc_blmtd = new GLSetup.CostCenters();
            int[] _coclvlwid = new int[31];
            _coclvlwid = _coc_blmtd.GetCOCLevelsWidthCC();
            Session["LevelWidthCC"] = _coclvlwid;

            string _LVL = "";
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                _Acc = row["DEP_ACC_CODE"].ToString();
                // The lookup must return at least one row for every code; otherwise reading
                // Rows[0] throws, and PrintButton_Click catches and logs it.
                DataSet _ds = (DataSet)coa_blmtd.GetDataByCode(_Acc).GetMaster();
                //if database level is SQL
                if (SqlConnStr != null)
                {
                    // The level is read one way when the SQL connection string exists and another
                    // way when the Oracle string exists. If both exist, the Oracle branch runs
                    // second and its value wins. If neither exists, _LVL keeps the previous row's
                    // value, or stays empty on the first row, which int.Parse rejects.
                    _LVL = Convert.ToInt32(_ds.Tables[0].Rows[0]["CA_LVL"]).ToString();
                }
                //if database level is oracle
                if (OrclConnStr != null)
                {
                    _LVL = _ds.Tables[0].Rows[0]["CA_LVL"].ToString();
                }

                string _result = Utilities.GenerateMask(_Acc, int.Parse(_LVL), (Session["LevelWidth"] as int[]));
                row["DEP_ACC_CODE"] = _result;

                _Cc = row["DEP_COSTCNTR_CODE"].ToString();
                DataSet _dsc = (DataSet)_coc_blmtd.GetDataByCode(_Cc).GetMaster();
                string _LVLC = "";
                //if database level is SQL
                if (SqlConnStr != null)
                {
                    // The cost-center level is resolved with the same connection-string rule as
                    // the account level above.
                    _LVLC = Convert.ToInt32(_dsc.Tables[0].Rows[0]["CC_LVL"]).ToString();
                }
                //if database level is oracle
                if (OrclConnStr != null)
                {
                    _LVLC = _dsc.Tables[0].Rows[0]["CC_LVL"].ToString();
                }

                string _resultc = Utilities.GenerateMask(_Cc, int.Parse(_LVLC), (Session["LevelWidthCC"] as int[]));
                row["DEP_COSTCNTR_CODE"] = _resultc;
            }
        }
    }
}
