/*
 * Runs a web page for maintaining designation records, each with a code, a description and an
 * active flag, shown as a paged grid beside a detail panel. The hidden field desg_code carries the
 * selected record's code between requests, and it drives every action. An empty value makes Save
 * insert a record under the code from GetMaxCode. A non-empty value makes Save update that record
 * and makes Delete remove it. After each change the grid is queried again for one page through
 * GridPopulationCustomPaging, and the page also exports to a text file, imports from an uploaded
 * file and builds a Crystal Reports PDF.
 */
using System;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System.Data;
using System.Linq;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GLSetup;
using System.Globalization;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;


//Desc: Populate grid and get record by id

namespace alroRex.GL
{
    /// <summary>
    /// Code-behind page whose top-bar handlers (New, Edit, Save, Undo, Delete) switch the detail
    /// panel between view mode and edit mode, keeping the grid and the desg_code hidden field in
    /// step.
    /// </summary>
    public class IDesignation : System.Web.UI.Page
    {
        /// <summary>
        /// Code of the selected designation. An empty value marks the form as holding a new,
        /// unsaved record, and TopSave_Click and TopDelete_Click branch on that.
        /// </summary>
        protected HiddenField desg_code;
        protected HiddenField co_code;
        protected alroRex.UserControls.TopControl TopControl;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected ImageButton Export;
        protected ImageButton Import;
        protected AjaxControlToolkit.ModalPopupExtender importpopup;
        protected Panel PanelDefVchr;
        protected FileUpload FileUploadControl;
        protected Button UploadButton;
        protected Button cancel;
        protected RadAjaxPanel pnlList;
        protected RadGrid grd_desg;
        protected RadAjaxPanel pnlDetail;
        protected Label lbl_Code;
        protected Label Label3;
        protected RadTextBox dsg_code;
        protected Label Label1;
        protected Label Label2;
        protected RadTextBox dsg_desc;
        protected Label Label4;
        protected System.Web.UI.WebControls.CheckBox dsg_actv;

        #region Page events


        /// <summary>
        /// Company and site codes are read when the page object is created, which happens on every
        /// request, and they are stamped on records saved from the form.
        /// </summary>
        private string cocode = UXUtilities.CompanyCode;
        private string sitecode = UXUtilities.SiteCode;

        /// <summary>
        /// Business layer used for grid paging, single-record lookup, insert, edit, delete and
        /// import. Export_Click creates its own instance instead.
        /// </summary>
        IBLDesignation desg_BL = new Designation_BL();

        /// <summary>
        /// Report layer whose rptGetAll result feeds the Crystal report in btnPdf_Click.
        /// </summary>
        RptIBLDesignations designations_rptBL = new RptDesignations();




        /// <summary>
        /// Add event handlers
        /// </summary>
        void addEventHandlers()
        {
            // Top-bar clicks reach this page only through these subscriptions, and they must be
            // made on every request because each postback builds a new page object before raising
            // the events.
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }

        /// <summary>
        /// On Init
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {

            // Subscribing in OnInit puts the handlers in place before postback events are raised,
            // which happens after Page_Load.
            addEventHandlers();
        }



        /// <summary>
        /// Methods to Enable Fields
        /// </summary>
        private void EnableFields()
        {


            // The grid is disabled while editing so the selected row, and with it desg_code,
            // cannot change under the open form. The code box is not unlocked here: a new code
            // comes from GetMaxCode, and TopEdit_Click keeps it read-only.
            grd_desg.Enabled = false;
            dsg_actv.Enabled = true;
            dsg_desc.ReadOnly = false;


        }

        /// <summary>
        /// Methods to Disable Fields
        /// </summary>
        private void DisableFields()
        {


            // View mode, the reverse of EnableFields. It also re-locks the code box.
            grd_desg.Enabled = true;
            dsg_code.ReadOnly = true;
            dsg_actv.Enabled = false;
            dsg_desc.ReadOnly = true;

        }

        /// <summary>
        /// BindData
        /// </summary>
        /// <param name="DesgCode"></param>
        private void BindData(String DesgCode)
        {
            // Fills the detail panel from the first row that GetDesgByCode returns. A null, empty
            // or whitespace code does nothing, and so does an empty result, so the controls keep
            // whatever they held before.
            DataSet DT_TAXRATEPOST;

            if (!string.IsNullOrWhiteSpace(DesgCode))
            {
                DT_TAXRATEPOST = desg_BL.GetDesgByCode(DesgCode).GetMaster() as DataSet;

                if (DT_TAXRATEPOST != null)
                    if (DT_TAXRATEPOST.Tables[0].Rows.Count > 0)
                    {

                        dsg_code.Text = DT_TAXRATEPOST.Tables[0].Rows[0]["DG_CODE"].ToString();
                        dsg_desc.Text = DT_TAXRATEPOST.Tables[0].Rows[0]["DG_DESC"].ToString();

                        // Only the stored text "1" ticks the box. "0", an empty value or any other
                        // text leaves it unticked.
                        if (DT_TAXRATEPOST.Tables[0].Rows[0]["DG_ACTIVE"].ToString() == "1")
                            dsg_actv.Checked = true;
                        else
                            dsg_actv.Checked = false;


                    }

            }
        }

        /// <summary>
        /// Fetches one page of rows into the grid's DataSource without binding. The caller must
        /// call DataBind, or rely on the grid binding itself when this runs from NeedDataSource.
        /// The two column names identify which grid columns supply the code and description filter
        /// values sent to GridPopulationResult.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLDesignation _bls)
        {
            IEnvelope DT_GET_CUSTOM_RESULT = new Envelope();
            string apbasiccode = "";
            string basicdesc = "";
            int pageIndex = 0, pagesize = 0;

            RadGrid DG_GRID = GridID;
            string colcode = FilterColumnCode;
            string coldesc = FilterColumnDescri;


            //Filter
            apbasiccode = DG_GRID.MasterTableView.Columns.FindByUniqueName(colcode).CurrentFilterValue;
            // FindByUniqueName returns null for an unknown column name, so a column renamed in the
            // markup fails here with a NullReferenceException.
            basicdesc = DG_GRID.MasterTableView.Columns.FindByUniqueName(coldesc).CurrentFilterValue;
            //end


            //To tell which page
            pageIndex = DG_GRID.CurrentPageIndex;
            //To tell how many records to be pulled
            pagesize = DG_GRID.PageSize;

            // Only the current page index and page size are sent, so only one page of rows comes
            // back, while GetDetail carries the total row count.
            DT_GET_CUSTOM_RESULT = _bls.GridPopulationResult(pageIndex, pagesize, apbasiccode, basicdesc);

            DataSet DT_MASTER = DT_GET_CUSTOM_RESULT.GetMaster() as DataSet;
            // Get the total count which is returned from the method.
            int totalcount = (int)DT_GET_CUSTOM_RESULT.GetDetail();
            // assign 'VirtualItemCount' value to recordCount.
            DG_GRID.VirtualItemCount = totalcount;
            // set 'AllowCustomPaging' property to true as we provide custom paging.
            DG_GRID.AllowPaging = true;
            // With custom paging the pager is sized from VirtualItemCount rather than from the
            // rows supplied. For example, a total of 53 with a page size of 10 gives 6 pages, even
            // though at most 10 rows are bound.
            DG_GRID.AllowCustomPaging = true;
            DG_GRID.DataSource = DT_MASTER;


        }



        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any failure while setting up the page is shown in lblMessage instead of breaking the
            // page.
            try
            {
                // The title and column containers belong to the master page, so they are located
                // by ID. A missing ID gives null and ends in the catch block.
                HtmlGenericControl DIV_TITLE = (HtmlGenericControl)Master.FindControl("contenttitle");
                DIV_TITLE.InnerText = "Designation";
                HtmlGenericControl DIV_COLUMN = (HtmlGenericControl)Master.FindControl("contentcolumn");
                DIV_COLUMN.Visible = true;

                UXUtilities.ShowMenus(Master, 0, 1, 9);
                UXUtilities.ShowGroups(Master, 0);

                // The message area is reset on every request before the event handlers run, which
                // happens after Load. A success or error shown by a handler therefore lasts only
                // for the response it was produced in.
                Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Warning);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;


                // The first load binds the grid by hand. On postbacks the grid asks for data again
                // through grd_desg_NeedDataSource.
                if (!IsPostBack)
                {
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;

                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;

                    // Save and Undo stay disabled until New or Edit puts the form into edit mode.
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;




                    #region Populate Record on PageLoad

                    string apbasiccode = "";
                    string basicdesc = "";
                    int pageIndex = 0, pagesize = 0;



                    //Filter
                    apbasiccode = grd_desg.MasterTableView.Columns.FindByUniqueName("DG_CODE").CurrentFilterValue;
                    basicdesc = grd_desg.MasterTableView.Columns.FindByUniqueName("DG_DESC").CurrentFilterValue;



                    //To tell which page
                    pageIndex = grd_desg.CurrentPageIndex;

                    //To tell how many records to be pulled
                    pagesize = grd_desg.PageSize;

                    IEnvelope DT_GET_CUSTOM_RESULT = new Envelope();

                    // Repeats GridPopulationCustomPaging inline for the first page with the grid's
                    // default filters, followed by an explicit DataBind.
                    DT_GET_CUSTOM_RESULT = desg_BL.GridPopulationResult(pageIndex, pagesize, apbasiccode, basicdesc);

                    DataSet DT_MASTER = DT_GET_CUSTOM_RESULT.GetMaster() as DataSet;
                    // Get the total count which is returned from the method.
                    int totalcount = (int)DT_GET_CUSTOM_RESULT.GetDetail();
                    // assign 'VirtualItemCount' value to recordCount.
                    grd_desg.DataSource = DT_MASTER;
                    grd_desg.VirtualItemCount = totalcount;
                    // set 'AllowCustomPaging' property to true as we provide custom paging.
                    grd_desg.AllowCustomPaging = true;
                    grd_desg.DataBind();

                    // A result with no rows leaves the form empty and desg_code blank, so a Save
                    // with no New before it still takes the insert path.
                    if (DT_MASTER.Tables[0].Rows.Count > 0)
                    {

                        grd_desg.MasterTableView.Items[0].Selected = true;
                        // Cells[2] is tied to the grid's column layout. Reordering the grid's
                        // columns changes which value lands in desg_code.
                        desg_code.Value = grd_desg.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(desg_code.Value.ToString());
                    }

                    #endregion
                }

            }
            catch (Exception Ex)
            {
                Utilities.SetMessage(lblMessage, Ex.Message, iSherp_Core.MessageType.Details);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        #endregion

        #region TOP CONTROL BUTTON EVENTS



        /// <summary>
        /// Top Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void TopSave_Click(object sender, EventArgs e)
        {
            // Builds the record from the form. Both the created and modified stamps receive the
            // current time and the fixed text "User", whichever branch runs.
            PR_DESIGNATION DT_DESIG = new PR_DESIGNATION();
            IEnvelope _Env = new Envelope();

            DT_DESIG.DG_DESC = dsg_desc.Text;
            DT_DESIG.DG_ACTIVE = dsg_actv.Checked ? "1" : "0";
            DT_DESIG.DG_CREATEDBY = "User";
            DT_DESIG.DG_CREATEDWHEN = System.DateTime.Now;
            DT_DESIG.DG_MODIFIEDBY = "User";
            DT_DESIG.DG_MODIFIEDWHEN = System.DateTime.Now;
            DT_DESIG.DG_CO_CODE = cocode;
            DT_DESIG.DG_SITE_CODE = sitecode;

            // An empty hidden code means the form came from New, so the record is inserted.
            // Otherwise the existing record is updated.
            if (string.IsNullOrEmpty(desg_code.Value.ToString()))
            {

                try
                {

                    // The description is checked before GetMaxCode is called, so a blank
                    // description ends in the catch block without requesting a code.
                    if (string.IsNullOrWhiteSpace(DT_DESIG.DG_DESC))
                        throw new Exception("Designation-Description Cannot Be Empty");

                    DT_DESIG.DG_CODE = desg_BL.GetMaxCode();
                    dsg_code.Text = DT_DESIG.DG_CODE;

                    _Env.SetMaster(DT_DESIG);

                    // Only a return of exactly 1 counts as success. Any other value falls through,
                    // showing no message and leaving the top-bar buttons as they were.
                    int X = desg_BL.Insert(_Env);

                    if (X == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Designation Added Successfully ", iSherp_Core.MessageType.Success);

                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;

                        // The grid is queried again with its current filters and page, then the
                        // new code is searched for among the bound rows. If the filter or page
                        // excludes the new row, nothing is selected and desg_code is not updated
                        // here.
                        GridPopulationCustomPaging("DG_CODE", "DG_DESC", grd_desg, desg_BL);

                        grd_desg.DataBind();

                        GridDataItem ot_found = (GridDataItem)grd_desg.MasterTableView.FindItemByKeyValue("DG_CODE", DT_DESIG.DG_CODE);

                        if (ot_found != null)
                        {
                            ot_found.Selected = true;
                            desg_code.Value = DT_DESIG.DG_CODE;
                            dsg_code.Text = desg_code.Value.ToString();
                        }

                        // Returns to view mode and turns client row selection back on, which
                        // TopNew_Click had switched off, so row clicks call the RowClick script
                        // again.
                        DisableFields();
                        grd_desg.ClientSettings.Selecting.AllowRowSelect = true;
                        grd_desg.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        grd_desg.ClientSettings.AllowKeyboardNavigation = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);


                    }






                }
                catch (Exception Ex)
                {
                    // On failure Save and Undo are re-enabled and the form stays in edit mode, so
                    // the user can correct the input and save again.
                    Utilities.SetMessage(lblMessage, Ex.Message, iSherp_Core.MessageType.Details);

                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }


            }
            else
            {

                try
                {
                    // The key comes from the read-only code box, which BindData filled from the
                    // selected record.
                    DT_DESIG.DG_CODE = dsg_code.Text;

                    if (string.IsNullOrWhiteSpace(DT_DESIG.DG_DESC))
                        throw new Exception("Designation-Description Cannot Be Empty");

                    IEnvelope _Env_Ed = new Envelope();
                    _Env_Ed.SetMaster(DT_DESIG);

                    // Same rule as Insert: only a return value of 1 refreshes the grid and leaves
                    // edit mode.
                    int X = desg_BL.Edit(_Env_Ed);

                    if (X == 1)
                    {

                        Utilities.SetMessage(lblMessage, "Designation Updated Successfully", iSherp_Core.MessageType.Success);

                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;


                        GridPopulationCustomPaging("DG_CODE", "DG_DESC", grd_desg, desg_BL);

                        grd_desg.DataBind();

                        GridDataItem ot_found = (GridDataItem)grd_desg.MasterTableView.FindItemByKeyValue("DG_CODE", DT_DESIG.DG_CODE);

                        if (ot_found != null)
                        {
                            ot_found.Selected = true;
                            desg_code.Value = DT_DESIG.DG_CODE;
                        }




                        DisableFields();

                        grd_desg.ClientSettings.Selecting.AllowRowSelect = true;
                        grd_desg.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        grd_desg.ClientSettings.AllowKeyboardNavigation = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);


                    }






                }
                catch (Exception Ex)
                {
                    Utilities.SetMessage(lblMessage, Ex.Message, iSherp_Core.MessageType.Details);

                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }


        }

        /// <summary>
        /// Top New
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopNew_Click(object sender, EventArgs e)
        {
            // Clears the form and empties desg_code, which makes the next Save insert. The
            // RowClick script and row selection are removed so clicking the grid cannot load
            // another record over the new one.
            EnableFields();
            UXUtilities.ClearFields(null, new RadTextBox[] { dsg_code, dsg_desc }, null, null, null, null, new System.Web.UI.WebControls.CheckBox[] { dsg_actv });
            desg_code.Value = "";
            grd_desg.ClientSettings.ClientEvents.OnRowClick = "";
            grd_desg.SelectedItemStyle.CssClass = "";
            grd_desg.ClientSettings.Selecting.AllowRowSelect = false;
             
        }

        /// <summary>
        /// Top Undo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            // Takes the code from the grid's selected rows, with the last one winning if several
            // are selected. With none selected desg_code keeps its value: after New that value is
            // empty, so BindData does nothing and the cleared form stays.
            foreach (GridDataItem grd_rec in grd_desg.SelectedItems)
            {
                desg_code.Value = grd_rec["DG_CODE"].Text;
                grd_desg.ClientSettings.Resizing.AllowColumnResize = true;
                grd_desg.ClientSettings.Selecting.AllowRowSelect = true;
                grd_desg.ClientSettings.AllowKeyboardNavigation = true;



            }

            // Reloads the stored values over any unsaved edits, then leaves edit mode.
            DisableFields();
            BindData(desg_code.Value);
            TopControl.TopNewEnabled = false;
            TopControl.TopDeleteEnabled = false;
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        /// <summary>
        /// Top Delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            // Runs only when a record is held. A delete that does not return exactly 1 shows no
            // message and changes nothing on screen.
            if (!string.IsNullOrEmpty(desg_code.Value.ToString()))
            {
                string _code = desg_code.Value.ToString();
                int count = desg_BL.DeleteDesgination(desg_code.Value.ToString());
                if (count == 1)
                {
                    Utilities.SetMessage(lblMessage, "Designation Deleted Successfully ", iSherp_Core.MessageType.Success);

                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;

                    // Both column filters are cleared before the grid is queried again, so the
                    // remaining rows are not hidden by a filter typed earlier.
                    grd_desg.MasterTableView.Columns.FindByUniqueName("DG_CODE").CurrentFilterValue = "";
                    grd_desg.MasterTableView.Columns.FindByUniqueName("DG_DESC").CurrentFilterValue = "";





                    GridPopulationCustomPaging("DG_CODE", "DG_DESC", grd_desg, desg_BL);
                    grd_desg.DataBind();
                    DisableFields();

                    // Selects the first remaining row and loads it, the same way the first page
                    // load does, including the Cells[2] dependency.
                    if (grd_desg.MasterTableView.Items.Count > 0)
                    {
                        grd_desg.MasterTableView.Items[0].Selected = true;
                        desg_code.Value = grd_desg.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(desg_code.Value.ToString());
                    }
                }

            }
        }


        /// <summary>
        /// 
        ///  on Top Control Edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            // Keeps the code read-only, because it is the key passed to Edit, and blocks grid
            // selection so the record being edited cannot change.
            EnableFields();
            dsg_code.ReadOnly = true;

            grd_desg.ClientSettings.Resizing.AllowColumnResize = false;
            grd_desg.ClientSettings.Selecting.AllowRowSelect = false;
            grd_desg.ClientSettings.AllowKeyboardNavigation = false;

            // Reloads the record from storage, so editing starts from the saved values rather than
            // anything left in the controls.
            BindData(desg_code.Value.ToString());

            GridDataItem ot_found = (GridDataItem)grd_desg.MasterTableView.FindItemByKeyValue("DG_CODE", desg_code.Value.ToString());

            if (ot_found != null)
            {
                ot_found.Selected = true;
            }


        }




        #endregion



        #region Setup Grid events


        /// <summary>
        /// Setup Grid Need Datasource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grd_desg_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises this whenever the grid needs data, for example on paging or
            // filtering. Only DataSource is set here, and the grid binds itself afterwards.
            GridPopulationCustomPaging("DG_CODE", "DG_DESC", grd_desg, desg_BL);
        }

        /// <summary>
        /// Export
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try
            {

                // This local instance hides the page's desg_code business layer field within this
                // method.
                IBLDesignation desg_BL = new Designation_BL();
                IEnvelope envEnv = new Envelope();
                envEnv = desg_BL.GetAll(envEnv);
                DataSet DT_Master = (DataSet)envEnv.GetMaster();

                // UXUtilities.Export turns the DataSet returned by GetAll into text, which is sent
                // as the download Designation.txt.
                string Data = UXUtilities.Export(DT_Master);

                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment;filename=Designation.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";

                Response.Output.Write(Data);


                Response.Flush();
                // Response.End stops the page by throwing ThreadAbortException. The first catch
                // rethrows it so that a normal download is not logged as an error.
                Response.End();

            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }



        /// <summary>
        /// Upload Button Click
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when no file was posted.
            if (FileUploadControl.HasFile)
            {
                string extension = Path.GetExtension(Path.GetFileName(FileUploadControl.FileName));
                // Only the extension of the client's file name is kept. The file is saved under a
                // random name in the temp folder, so the posted name never forms the path.
                string FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
                FileUploadControl.PostedFile.SaveAs(FileName);

                String filepath = FileName;

                string filePath = FileName;

                // Hands the saved file to UXUtilities.Import and works on the first table of the
                // DataSet it returns.
                DataSet ds = UXUtilities.Import(9, "DESIGNATION", filePath);


                // One record object and one envelope are reused for every row. Each field is
                // overwritten before the row's insert.
                PR_DESIGNATION DT_DESIG = new PR_DESIGNATION();
                IBLCities city = new Cities();
                IEnvelope envEnv = new Envelope();


                int int_rows_inserted = 0;
                // Once any insert returns something other than 1, this flag keeps later successes
                // from replacing the failure message. For example, rows 0 and 2 succeed and row 1
                // returns 0: the final message is "Import Fail".
                bool importFailed = false;
      

                try
                {
                    // Rows are processed in order, and any exception stops the loop. Inserts
                    // already made for earlier rows are not undone in this method.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            // Company and site codes come from the file, not from the session. The
                            // row number in the message is the zero-based loop index.
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["DG_CO_CODE"].ToString()))
                                DT_DESIG.DG_CO_CODE = ds.Tables[0].Rows[i]["DG_CO_CODE"].ToString();
                            else
                                throw new Exception(" Company Code cannot be empty '" + i + "'");

                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["DG_SITE_CODE"].ToString()))
                                DT_DESIG.DG_SITE_CODE = ds.Tables[0].Rows[i]["DG_SITE_CODE"].ToString();
                            else
                                throw new Exception("SiteCode cannot be empty '" + i + "'");

                            DT_DESIG.DG_CODE = ds.Tables[0].Rows[i]["DG_CODE"].ToString();
                            DT_DESIG.DG_DESC = ds.Tables[0].Rows[i]["DG_DESC"].ToString();
                            DT_DESIG.DG_ACTIVE = ds.Tables[0].Rows[i]["DG_ACTIVE"].ToString();
                            DT_DESIG.DG_CREATEDBY = ds.Tables[0].Rows[i]["DG_CREATEDBY"].ToString();
                            string whencreated = ds.Tables[0].Rows[i]["DG_CREATEDWHEN"].ToString();
                            DateTime strDateCreat;
                            // The date is parsed with the invariant culture first, then with the
                            // current culture. A value neither can read, such as an empty cell,
                            // becomes the current date, and the time of day is then dropped.
                            if (!DateTime.TryParse(whencreated, CultureInfo.InvariantCulture, DateTimeStyles.None, out strDateCreat) && !DateTime.TryParse(whencreated, out strDateCreat))
                                strDateCreat = System.DateTime.Now;
                            DT_DESIG.DG_CREATEDWHEN = strDateCreat.Date;
                            DT_DESIG.DG_MODIFIEDBY = ds.Tables[0].Rows[i]["DG_MODIFIEDBY"].ToString();
                            string whenmodified = ds.Tables[0].Rows[i]["DG_MODIFIEDWHEN"].ToString();

                            // A blank description stops the import at this row, after the rows
                            // before it have been inserted.
                            if (string.IsNullOrWhiteSpace(DT_DESIG.DG_DESC))
                                throw new Exception("Designation-Description Cannot Be Empty");

                            envEnv.SetMaster(DT_DESIG);
                            int_rows_inserted = desg_BL.Insert(envEnv);

                            if (int_rows_inserted == 1 && !importFailed)
                            {
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", iSherp_Core.MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                            }
                            else
                            {
                                importFailed = true;
                                Utilities.SetMessage(lblMessage, "Import Fail", iSherp_Core.MessageType.Details);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;
                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    // Matches this exact exception text to report existing records. Any other
                    // failure shows its own message.
                    if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        string message = "Some of them records has already exist";
                        Utilities.SetMessage(lblMessage, message, iSherp_Core.MessageType.Details);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Details);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Method PDF Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument doc = new ReportDocument();
                DataSet DS = new DataSet();

                // An empty report DataSet leads to the "No record found!" message, not a report.
                DS =  designations_rptBL.rptGetAll().GetMaster() as DataSet;

                if (DS.Tables[0].Rows.Count > 0)
                {
                    // The table is renamed because Crystal Reports matches a DataSet's tables to
                    // the report's tables by name.
                    DS.Tables[0].TableName = "PR_DESIGNATION";

                    string filePath = Server.MapPath("~/Reports/SetupReports/RptDesignations.rpt");

                    doc.Load(filePath);
                    doc.SetDataSource(DS);
                    string reportName = System.Guid.NewGuid().ToString();
                    // The loaded report is stored in Session under a new GUID, and only that key
                    // is passed to the client-side showAlert function.
                    Session[reportName] = doc;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + reportName + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record found! ", iSherp_Core.MessageType.Details);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception Ex)
            {
                // Errors here are only logged. The user gets no message, because lblMessage was
                // reset during Page_Load.
                ErrorLogger.AddError(Ex);
            }
        }




    }
}
