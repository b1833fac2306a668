/*
 * Lists customer type records in a Telerik grid with server-side paging, and lets the user add,
 * edit, delete, print, export and import them through the business object held in SuppTyp. The
 * TopControl user control raises New, Edit, Delete, Save and Undo events, which are wired up in
 * OnInit. New and Edit store a mode in view state, unlock the input fields and lock the grid. Save
 * reads that mode to choose between Insert and Edit, then rebinds the grid. Each backend call
 * returns an envelope whose master holds a DataSet or record and whose detail holds an integer
 * count or status. Outcomes appear in lblMessage beside the success or error image.
 */
#region Using...

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.AR;
using System.IO;
using UXUtilities = alroRex.UXUtilities;
using GLSetup.AR;
using System.Web.UI.HtmlControls;
using iSherp_Core.Custom_Classes.GL;
using GLDataLayer.AP.RPT;
using GLSetup.AP;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using Telerik.Web.UI;
using GLSetup;
using alroRex.Classes;
using iSherp_Core.Custom_Classes;
using GLSetup.GL;

#endregion

namespace alroRex.AR
{
    #region Classes...

    /// <summary>
    /// Code-behind for the customer type page. ASP.NET links the protected control fields below to
    /// the markup controls with the same IDs.
    /// </summary>
    public class CustomerTypeAR : System.Web.UI.Page
    {
        #region Controls...

        protected System.Web.UI.WebControls.HiddenField typeCode;
        protected alroRex.UserControls.TopControl TopControl;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.ImageButton Export;
        protected System.Web.UI.WebControls.ImageButton Import;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label Message;
        protected AjaxControlToolkit.ModalPopupExtender importpopup;
        protected System.Web.UI.WebControls.Panel PanelDefVchr;
        protected System.Web.UI.WebControls.Label asv;
        protected System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected System.Web.UI.WebControls.Button UploadButton;
        protected System.Web.UI.WebControls.Button cancelBtn;
        protected System.Web.UI.WebControls.Panel pnlGrid;
        /// <summary>
        /// The grid's data keys must include CP_TYPE_CODE, CP_TYPEDESC and CP_ACTIVE, because
        /// SelectedValues, GetDataKeyValue and FindItemByKeyValue read them by those names.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.WebControls.HiddenField AccCode;
        protected System.Web.UI.WebControls.Label LblCode;
        protected System.Web.UI.WebControls.Label Label2;
        protected alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_Code;
        protected System.Web.UI.WebControls.Label LblDescription;
        protected System.Web.UI.WebControls.Label Label1;
        protected alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_description;
        protected System.Web.UI.WebControls.Label Label4;
        /// <summary>
        /// Maps to CP_ACTIVE, which is stored as the string "1" when checked and "0" when
        /// unchecked.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Act_tag;

        #endregion

        #region Global ...

        /// <summary>
        /// The one business object behind every read and write on this page. A new one is created
        /// with each page instance, so it is created again on every request.
        /// </summary>
        private iSherp_Core.AR.IBLsupplierAR SuppTyp = new GLSetup.AR.CustomerBL();

        /// <summary>
        /// Per-request scratch values. IsNotPostBack, DelValidation, TopDelete_Click and
        /// Validations all overwrite code, so it only holds a value within one handler's run.
        /// </summary>
        private string code = "";
        private string title = "";
        private string Active_Tag = "";
        private string des = "";
        private string Description = "";
        private string Screen_Type = "";

        #endregion

        #region Private Methods...

        /// <summary>
        /// Kept in the page's view state, so each user's page keeps its own mode between New or
        /// Edit and Save. 'N' means the next save inserts and 'E' (the default) means it edits.
        /// </summary>
        private char InsertOrUpdate
        {
            // ViewState stores the char boxed, and this cast unboxes it. Nothing is stored on the
            // first load, so the mode falls back to 'E' until New is clicked.
            get { return (char)(ViewState["InsertOrUpdate"] ?? 'E'); }
            set { ViewState["InsertOrUpdate"] = value; }
        }

        #endregion
        #region Protected Methods...


        #region Page Form Events...

        /// <summary>
        /// Clears the status label and images on every request so an earlier postback's result does
        /// not linger. Control event handlers run after Page_Load and set them again when needed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            // The grid is loaded explicitly only on the first request. On postbacks it rebuilds
            // from view state or through NeedDataSource.
            if (!IsPostBack)
            {
                this.pnlGrid.Enabled = true;
                this.lblMessage.Text = "";
                this.imgerror.Visible = false;
                this.imgsuccess.Visible = false;
                

                IsNotPostBack();
            }
        }

        /// <summary>
        /// Resets the page to browse mode. It hides the top buttons this page does not use, binds
        /// the first grid page and shows the first row read-only. TopDelete_Click also calls it
        /// after a successful delete.
        /// </summary>
        public void IsNotPostBack()
        {
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopClearVisible = false; TopControl.TopAddNewVisible = false;
            TopControl.TopViewVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;
            // This call only assigns DataSource. The DataBind on the next line actually creates
            // the rows, so Items can be read after it.
            GridPopulationCustomPaging("CP_TYPE_CODE", this.RadGrid1, SuppTyp);
            RadGrid1.DataBind();

            //if grid has data then it will set the first row from grid as default
            if (RadGrid1.MasterTableView.Items.Count > 0)
            {
                // Selecting row 0 makes SelectedValues return that row's data key values, which
                // the next three reads rely on.
                RadGrid1.MasterTableView.Items[0].Selected = true;
                code = this.RadGrid1.SelectedValues["CP_TYPE_CODE"].ToString();
                title = this.RadGrid1.SelectedValues["CP_TYPEDESC"].ToString();
                Active_Tag = this.RadGrid1.SelectedValues["CP_ACTIVE"].ToString();
                Txt_Code.Text = code;
                Txt_description.Text = title;
               
                // Only the exact string "1" counts as active. Any other value, such as "0" or an
                // empty string, leaves the box unchecked.
                if (Active_Tag == "1")
                {
                    this.Act_tag.Checked = true;
                }
                else
                {
                    this.Act_tag.Checked = false;
                }
           
                // The fields stay read-only until New or Edit unlocks them.
                Txt_Code.Enabled = false;
                Txt_description.Enabled = false;
                Act_tag.Enabled = false;


              
            }
        }
        #endregion

        #region IBLSupplierType Generic Functions...

        #region Grid...

        /// <summary>
        /// Telerik raises this whenever the grid needs data, for example on paging or filtering.
        /// The handler only supplies DataSource, and the grid binds itself afterwards.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CP_TYPE_CODE", this.RadGrid1, SuppTyp);
        }

        /// <summary>
        /// Fetches one page of records, filtered by the current filter text of the named column.
        /// start is the zero-based page index, not a row offset: on the third page with PageSize
        /// 10, the backend receives start 2 and length 10 and must work out the row offset itself.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, RadGrid GridID, iSherp_Core.AR.IBLsupplierAR SuppTyp)
        {
            IEnvelope retEnv = new Envelope();

            RadGrid GridWebControl = GridID;
            string FilterColumnName = FilterColumnCode;

            // Get Filter Name 
            string FilterValue = GridWebControl.MasterTableView.Columns.FindByUniqueName(FilterColumnName).CurrentFilterValue;
            int start = GridWebControl.CurrentPageIndex;
            int length = GridWebControl.PageSize;
            string User_ID = UXUtilities.User_ID;
            retEnv = SuppTyp.SelectSupplierType( FilterValue, start, length);
            DataSet my_dataset = (DataSet)retEnv.GetMaster();
            // total counts of records based on search
            int returnstatus = (int)retEnv.GetDetail();
            // With custom paging, VirtualItemCount gives the pager the total number of matching
            // records. For example, a count of 45 with PageSize 10 shows 5 pages even though only
            // 10 rows are bound.
            GridWebControl.VirtualItemCount = returnstatus;
            GridWebControl.AllowPaging = true;
            GridWebControl.AllowCustomPaging = true;

            // Only assigns the data source. The caller or the grid's own binding does the actual
            // bind.
            GridWebControl.DataSource = my_dataset;
        }

        /// <summary>
        /// Although this is raised for each item, it walks the whole MasterTableView.Items
        /// collection rather than e.Item. For every row it sets the CP_ACTIVE_TAG checkbox from
        /// that row's CP_ACTIVE key: "1" checks it and anything else clears it.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
          try
            {
                // Changed The logic of Generation of Grid Row by adding Active CheckBox

                foreach (GridDataItem dataItem in this.RadGrid1.MasterTableView.Items)
                {
                    if (dataItem.GetDataKeyValue("CP_ACTIVE").ToString() == "1")
                    {

                        // The as-cast yields null when no CheckBox with that ID exists. Setting
                        // Checked then throws NullReferenceException, which the catch below shows
                        // in the label.
                        var active = dataItem.FindControl("CP_ACTIVE_TAG") as CheckBox;
                        active.Checked = true;
                    }
                    else
                    {

                        var active = dataItem.FindControl("CP_ACTIVE_TAG") as CheckBox;
                        active.Checked = false;
                    }
                }
            }
            

            catch (Exception ex)
            {
               // Unlike the other handlers, this one shows the error but does not log it.
               iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
               lblMessage.Visible = true;
               imgerror.Visible = true;
            }
           
        }
        #endregion
        #endregion

        #region Top Control Generic Functions...

        /// <summary>
        /// Handlers are attached during Init, on every request, because delegates are not kept
        /// across postbacks. They must be in place before TopControl raises its events during
        /// postback event handling.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            this.TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            this.TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            this.TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            this.TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            this.TopControl.TopDeleteValidateClicked += new EventHandler(TopControl_TopDeleteValidateClicked);
        }

        /// <summary>
        /// Reports back to TopControl, through _isEventSucceed, whether a row is selected. When
        /// none is, it also blanks the fields and shows an error.
        /// </summary>
        private void TopControl_TopDeleteValidateClicked(object sender, EventArgs e)
        {
            //if no row is selected then give error message.
            if (RadGrid1.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                this.pnlGrid.Enabled = true;
                iSherp_Core.Utilities.SetMessage(lblMessage, "Please select a row first", iSherp_Core.MessageType.Failed);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                this.Txt_Code.Text = "";
                this.Txt_description.Text ="";
                this.Act_tag.Checked=false;
                TopControl._isEventSucceed = false;
            }
            else
                TopControl._isEventSucceed = true;
        }
        
        /// <summary>
        /// TopNew_Click: This function prepares the form for entering a new customer type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
              

                // The next save will insert. Because the mode lives in view state, it survives the
                // postback that Save makes.
                InsertOrUpdate = 'N';

                // Only the two text boxes are passed; the other arguments are null.
                UXUtilities.ClearFields(null,
                                        new Telerik.Web.UI.RadTextBox[] { Txt_Code, Txt_description },
                                        null, null, null, null, null);
               
                // New records default to active.
                this.Act_tag.Checked = true;
             
                
                this.Txt_Code.Enabled = true;
                this.Txt_description.Enabled = true;
                this.Act_tag.Enabled = true;
                
              
                // The grid is locked while a record is entered so the selection cannot change. The
                // row click handler and selected style are removed here. The success path of Save
                // turns row selection and the row click handler back on, and Undo re-enables the
                // grid and row selection.
                RadGrid1.Enabled = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                //Remove css on client click to row because no event 
                RadGrid1.SelectedItemStyle.CssClass = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;

            }
            catch (Exception ex)
            {
                
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Blanks the inputs and leaves active unchecked, whereas New leaves it checked.
        /// </summary>
        private void clearAllFields()
        {
            UXUtilities.ClearFields(null, new Telerik.Web.UI.RadTextBox[] { Txt_Code, Txt_description }, null, null, null, null, null);
          
            this.Act_tag.Checked = false;
        }
        /// <summary>
        /// Copies the selected row into the input fields and switches to edit mode. The code field
        /// stays locked because it identifies the record that Edit updates.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            if (RadGrid1.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                this.pnlGrid.Enabled = true;
                iSherp_Core.Utilities.SetMessage(lblMessage, "Please select a row first", iSherp_Core.MessageType.Failed);
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                this.Txt_Code.Text = "";
                this.Txt_description.Text = "";
                this.Act_tag.Checked = false;
               
            }
            else if (RadGrid1.SelectedItems.Count == 1)
            {
                // from grid into Feild
                this.Txt_Code.Text = ((Telerik.Web.UI.GridEditableItem)RadGrid1.MasterTableView.GetSelectedItems()[0])["CP_TYPE_CODE"].Text;
                this.Txt_description.Text = ((Telerik.Web.UI.GridEditableItem)RadGrid1.MasterTableView.GetSelectedItems()[0])["CP_TYPEDESC"].Text;
               
                // The cast relies on the control at index 1 of the CP_ACTIVE cell being the
                // checkbox. Any other cell layout throws, and this method has no catch.
                bool act2 = ((System.Web.UI.WebControls.CheckBox)(((Telerik.Web.UI.GridEditableItem)RadGrid1.MasterTableView.GetSelectedItems()[0])["CP_ACTIVE"].Controls[1])).Checked;
                          
                        Act_tag.Checked = act2;
                
                pnlGrid.Enabled = false;
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                InsertOrUpdate = 'E';
                this.Act_tag.Enabled = true;
              

                this.Txt_Code.Enabled = false;
                this.Txt_description.Enabled = true;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                this.RadGrid1.Enabled = false;
                RadGrid1.AllowMultiRowSelection = false;
                this.TopControl.TopSaveEnabled = true;
                TopControl.TopDeleteEnabled = true;
               
            }
        }
        #region SuppTypDeleteValidation...

        /// <summary>
        /// DelValidation: The function is used to opt supstyp record is available in other child table or not.
        /// </summary>
        /// <returns></returns>
        public bool DelValidation()
        {
            // Asks the backend whether the selected code is referenced elsewhere, using the
            // envelope's integer detail as the count. For example, a detail of 2 shows the
            // "refrenced" message and returns false. A count of 0 allows the delete.
            bool flag = true;
          

            code = this.RadGrid1.SelectedValues["CP_TYPE_CODE"].ToString();
             IEnvelope einquiry = new Envelope();

            einquiry = SuppTyp.CustSuppCheck(code);
            DataSet dsRecords = (DataSet)einquiry.GetMaster();
            int ReturnStatus = (int)einquiry.GetDetail();
            if (ReturnStatus > 0)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "This record is refrenced by another table. It can not be deleted.", iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                flag = false;
            }

            return flag;

        } 
        #endregion 
        
        #region TopDel_Click...

        private void TopDelete_Click(object sender, EventArgs e)
        {
            

            try
            {
                
                //check whether any row is seledcted or not for deletion 
                if (RadGrid1.SelectedItems.Count == 0)
                {
                    lblMessage.Text = "";
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    this.pnlGrid.Enabled = true;
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Please selecct a row.", iSherp_Core.MessageType.Failed);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    this.Txt_Code.Text = "";
                    this.Txt_description.Text = "";
                    this.Act_tag.Checked = false;
                    
                }               
                else
                {
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    //if only one record is seledcted then 
                    if (RadGrid1.SelectedItems.Count == 1)
                    {
                        //get whether some validation exist or not 
                        if (DelValidation() == true)
                        {
                            // The code is read again, this time from the selected row's cell text
                            // rather than the data key that DelValidation used.
                            code = ((Telerik.Web.UI.GridEditableItem)RadGrid1.MasterTableView.GetSelectedItems()[0])["CP_TYPE_CODE"].Text;

                           
                            // An empty code cell skips the delete without any message.
                            if (!string.IsNullOrEmpty(code))
                            {
                                // A status of 1 means the row was deleted; any other value shows
                                // the failure message.
                                int returnstatus = SuppTyp.DeleteByCode(code);
                                if (returnstatus == 1)
                                {
                                    // IsNotPostBack rebinds the grid, selects the first remaining
                                    // row and fills the fields from it. The lines after it then
                                    // blank the two text boxes.
                                    IsNotPostBack();
                                    iSherp_Core.Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", iSherp_Core.MessageType.Success);
                                    imgsuccess.Visible = true;
                                    lblMessage.Visible = true;
                                    this.Txt_Code.Text = "";
                                    this.Txt_description.Text = "";
                                 
                                    imgerror.Visible = false;
                                }
                                else
                                {
                                    iSherp_Core.Utilities.SetMessage(lblMessage, "Record can not be deleted ", iSherp_Core.MessageType.Failed);
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                    lblMessage.Visible = true;

                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Matches the exact message text that Entity Framework uses when saving changes
                // fails, such as a delete blocked by a referencing row. A different or localized
                // wording falls through to the general branch, which logs the error.
                if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "This record is refrenced by another table. It can not be deleted.", iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    ErrorLogger.AddError(ex);
                    iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                }
            }
        } 
        #endregion

        #region TopSav_Click...

        private void TopSave_Click(object sender, EventArgs e)
        {
            // The grid is re-enabled before validation, so it is usable again even when the save
            // is rejected.
            this.pnlGrid.Enabled = true;
            this.RadGrid1.Enabled = true;
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
         

            // Builds the record from the form. The created and modified times are both set here,
            // and each branch below refreshes its own stamp and user.
            AP_CUSTOMER_TYPE CP_Values = new AP_CUSTOMER_TYPE();
            int returnstatus = 0;
            IEnvelope CBConfig = new Envelope();


            CP_Values.CP_ACTIVE = Act_tag.Checked ? "1" : "0";
            CP_Values.CP_TYPEDESC = Txt_description.Text;
            CP_Values.CP_TYPE_CODE = Txt_Code.Text;
            // Site and company come from UXUtilities, not from the form.
            CP_Values.CP_SITE_CODE = UXUtilities.SiteCode;
            CP_Values.CP_CO_CODE = UXUtilities.CompanyCode;
            CP_Values.CP_CREATEDWHEN = System.DateTime.Now;
            CP_Values.CP_MODIFIEDWHEN = System.DateTime.Now;

            DataSet dSet = (DataSet)SuppTyp.RptSupplierType().GetMaster();
        
            //execute validations and save them
            if (Validations())
            {
                // 'N' comes from New; 'E' comes from Edit or the view state default.
                if (InsertOrUpdate == 'N')
                {
                  
                    CP_Values.CP_CREATEDWHEN = System.DateTime.Now;
                    CP_Values.CP_CREATEDBY = UXUtilities.User_ID;
                    CBConfig.SetMaster(CP_Values);
                    returnstatus = SuppTyp.Insert(CBConfig);
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Customer Type Added Successfully ", iSherp_Core.MessageType.Success);
                    this.Txt_Code.Text = "";
                    this.Txt_description.Text = "";
                   
                    this.Act_tag.Enabled = false;
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    Txt_Code.Enabled = false;
                    Txt_description.Enabled = false;
                }
                else if (InsertOrUpdate == 'E')
                {
                     
                    CP_Values.CP_MODIFIEDWHEN = System.DateTime.Now;
                    CP_Values.CP_MODIFIEDBY = UXUtilities.User_ID;
                    CP_Values.CP_CO_CODE = UXUtilities.CompanyCode;
                    CBConfig.SetMaster(CP_Values);
                    returnstatus = SuppTyp.Edit(CBConfig);
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Customer Type Updated Successfully ", iSherp_Core.MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    Txt_description.Enabled = false;
                    Act_tag.Enabled = false;
                    

                }
               
                // Status 1 is success for both insert and edit. The grid is then rebound and row
                // clicks are re-enabled. Any other status except 3 replaces the message already set
                // with one saying that the record was not saved.
                if (returnstatus == 1)
                {
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                   
                    RadGrid1.ClientSettings.Selecting.AllowRowSelect= true;
                    RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                    this.pnlGrid.Enabled = true;
                    GridPopulationCustomPaging("CP_TYPE_CODE", this.RadGrid1, SuppTyp);

                    RadGrid1.DataBind();
                  

                    // Looks for the saved row on the grid page just bound. It is null when the row
                    // falls on another page or is filtered out. After an insert the row is left
                    // unselected; after an edit it is selected again.
                    Telerik.Web.UI.GridDataItem item = this.RadGrid1.MasterTableView.FindItemByKeyValue("CP_TYPE_CODE", CP_Values.CP_TYPE_CODE);
                    if (item != null && InsertOrUpdate == 'N')
                        item.Selected = false;
                    if (item != null && InsertOrUpdate == 'E')
                        item.Selected = true;


                }
                else if (returnstatus == 3)
                {
                    
                    iSherp_Core.Utilities.SetMessage(lblMessage, "This analysis code can not be deleted", iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Record can not be saved ", iSherp_Core.MessageType.Failed);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
                


            }

        }

        #endregion

        #region CRYSTAL REPORT SUPPLIER TYPE...

        /// <summary>
        /// Builds the Crystal report from all records and keeps it in session under a new GUID. A
        /// startup script then hands that GUID to the client-side showAlert function.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
              
                CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                
                DataSet dSet = (DataSet)SuppTyp.RptSupplierType().GetMaster();
                // A null DataSet or an empty first table shows "No record found." A DataSet with
                // no tables throws on Tables[0] and ends up in the catch.
                if (dSet != null && dSet.Tables[0].Rows.Count > 0)

                {
                    // The table is renamed before SetDataSource, which matches DataSet tables to
                    // the report's tables by name.
                    dSet.Tables[0].TableName = "SupplierType";
                    string s = Server.MapPath("~/AP_REPORTS/SetUpReports/RPTSupplierType.rpt");
                    cryRpt.Load(s);
                    cryRpt.SetDataSource(dSet);
                    String CompanyHeader;
                    String Version;

                    String User;

                    CompanyHeader = UXUtilities.Company_Name;
                    Version = UXUtilities.RptYearEndFooter;

                    string Customer = "1";

                    User = UXUtilities.User_ID;

                    cryRpt.SetParameterValue("CompanyHeader", CompanyHeader);
                    cryRpt.SetParameterValue("Version", Version);
                    cryRpt.SetParameterValue("Customer", Customer);

                    cryRpt.SetParameterValue("User", User);
                    // A fresh GUID for each click keeps reports opened one after another from
                    // overwriting each other in the session.
                    string guid = Guid.NewGuid().ToString();
                    Session[guid] = cryRpt;
                    // The GUID string contains only hex digits and hyphens, so it fits inside the
                    // quoted script argument unchanged.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + guid + "');", true);

                }
                else
                {

                    iSherp_Core.Utilities.SetMessage(lblMessage, "No record found.", iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            
        }

        #endregion 
        #region Validation...
        /// <summary>
        /// Validations: This function is used to validate the Entered data.
        /// </summary>
        /// <returns>Boolean Flag</returns>
        public bool Validations()
        {
            // Reads the form values and runs SearchbyCode before any check, so the backend is
            // queried even when the code is empty. Checks run in order (code, then description,
            // then uniqueness), the first failure wins, and only its message is shown.
            Description = Txt_description.Text;
            code = this.Txt_Code.Text;
           
            des = Txt_description.Text;
            // check whether entered code exits or not 
            IEnvelope einquiry = new Envelope();

            einquiry = SuppTyp.SearchbyCode(code);
           
            DataSet dsRecords = (DataSet)einquiry.GetMaster();
            int ReturnStatus = (int)einquiry.GetDetail();

            if (code == null || code == "")
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "Please enter the Code.", iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Save stays enabled after a failed check so the user can correct the input and
                // try again.
                UXUtilities.Enable_SaveTopControl(TopControl);
                TopControl.TopSaveEnabled = true;
                return false;
            }
            if (Description == null || Description == "")
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "Please enter the Description", iSherp_Core.MessageType.Failed);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.Enable_SaveTopControl(TopControl);
                TopControl.TopSaveEnabled = true;
                return false;
            }
          
            
                // Uniqueness is checked only for inserts; on edit the code is locked. For example,
                // when New is used with a code that already exists, the detail is 1 and "PLease
                // enter uniqe code." is returned as a failure.
                if (InsertOrUpdate == 'N')
                {
                    if (ReturnStatus > 0)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "PLease enter uniqe code.", iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        TopControl.TopSaveEnabled = true;

                        return false;
                    }
                }


           
            return true;
        }

        #endregion

        #region TopUnd_Click...

        /// <summary>
        /// Returns the form to browse mode. The field text is left as it is; only enabled states
        /// and grid settings change, and the Save and Undo buttons are reset.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            this.pnlGrid.Enabled = true;
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

           
            Txt_Code.Enabled = false;
            Txt_description.Enabled = false;
            Act_tag.Enabled = false;
            
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            // The second label, Message, is cleared here as well.
            Message.Text = "";
            this.RadGrid1.Enabled = true;
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        } 
        #endregion

        #endregion
        #region Export and Import...


        /// <summary>
        /// Fetches every record, turns the DataSet into text with UXUtilities.Export and sends it
        /// as a download named Customer_Type.txt.
        /// </summary>
        protected void Export_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            try
            {

                IEnvelope response = new Envelope();
                response = SuppTyp.GetAll(response);

                DataSet UOMs = (DataSet)response.GetMaster();

                string rtrnString = UXUtilities.Export(UOMs);
                // The response is cleared first so that none of the page's own output ends up in
                // the downloaded file.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition"
                 , "attachment;filename=Customer_Type.txt");

                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(rtrnString);
                Response.Flush();
                // Response.End stops the page by throwing ThreadAbortException. The catch below
                // passes it on.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                // Other failures are only logged; no message is shown, since the response may
                // already be partly written.
                ErrorLogger.AddError(ex);
            }

        }

        #endregion

        protected void Import_Click(object sender, ImageClickEventArgs e)
        {

        }

        /// <summary>
        /// Accepts a .txt upload and saves it to a temporary file. It parses the file with
        /// UXUtilities.Import, deletes the temporary file and then inserts each row as an active
        /// customer type.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (FileUploadControl.HasFile)
                {
                    // The extension is lowercased, so ".TXT" is accepted as well.
                    var fileExtension = Path.GetExtension(FileUploadControl.FileName).ToLower();


                    var allowedExtensions = new[] { ".txt" };
                    if (fileExtension == allowedExtensions[0])
                    {
                        if (FileUploadControl.FileName != null)
                        {
                            // A random name in the system temp folder keeps concurrent uploads
                            // apart and avoids using the client's file name as a path.
                            string serverFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + fileExtension);
                            FileUploadControl.PostedFile.SaveAs(serverFolder);
                            string filePath = serverFolder;
                            string path = serverFolder;
                            DataSet OTypeObj;
                            try
                            {
                                OTypeObj = UXUtilities.Import(5, "Customer_Type", path);
                            }
                            finally
                            {
                                // The temporary file is deleted even when parsing throws. An
                                // IOException from the delete is ignored so it cannot hide the
                                // import result.
                                try
                                {
                                    File.Delete(path);
                                }
                                catch (IOException)
                                {
                                }
                            }
                            // One record object and one envelope are reused for every row, and
                            // each iteration overwrites the fields it sets before SetMaster.
                            AP_CUSTOMER_TYPE CusTypeObj = new AP_CUSTOMER_TYPE();
                            IEnvelope env = new Envelope();
                            int returnstatus = 0;
                            try
                            {
                                // A file with no data rows inserts nothing and shows no message.
                                if(OTypeObj.Tables[0].Rows.Count > 0)
                                {
                                    for(int i =0; i < OTypeObj.Tables[0].Rows.Count; i++)
                                    {
                                        CusTypeObj.CP_CO_CODE = UXUtilities.CompanyCode;
                                        CusTypeObj.CP_TYPE_CODE="2";
                                        CusTypeObj.CP_SITE_CODE = UXUtilities.SiteCode;
                                        // A blank code or description throws with the zero-based
                                        // row index, and the catch below shows it. Rows already
                                        // inserted stay, since nothing here undoes them. For
                                        // example, when the third row lacks a description, rows 0
                                        // and 1 are saved and "Description missing at row '2'" is
                                        // shown.
                                        if (!string.IsNullOrWhiteSpace(OTypeObj.Tables[0].Rows[i]["CP_TYPE_CODE"].ToString()))
                                        CusTypeObj.CP_TYPE_CODE = OTypeObj.Tables[0].Rows[i]["CP_TYPE_CODE"].ToString();
                                        else
                                        {
                                            throw new Exception("Code missing at row '" + i + "' ");
                                        }

             if (!string.IsNullOrWhiteSpace(OTypeObj.Tables[0].Rows[i]["CP_TYPEDESC"].ToString()))
                                            CusTypeObj.CP_TYPEDESC = OTypeObj.Tables[0].Rows[i]["CP_TYPEDESC"].ToString();
                                        else
                                           throw new Exception("Description missing at row '" + i + "' ");

                                            CusTypeObj.CP_CREATEDBY = UXUtilities.User_ID;
                                            CusTypeObj.CP_CREATEDWHEN = System.DateTime.Now.Date;
                                        CusTypeObj.CP_MODIFIEDBY = UXUtilities.User_ID;
                                        
                                            CusTypeObj.CP_ACTIVE = "1";
                                            CusTypeObj.CP_CREATEDWHEN = System.DateTime.Now;
                                            CusTypeObj.CP_MODIFIEDWHEN = System.DateTime.Now;
                                            env.SetMaster(CusTypeObj);
                                            returnstatus = SuppTyp.Insert(env);
                                        // The message is overwritten on every row, so the label
                                        // reflects only the last row's status. For example, with
                                        // three rows where only the second fails, the success
                                        // message is shown.
                                        if (returnstatus == 1)
                                        {
                                            iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully", iSherp_Core.MessageType.Success);
                                            GridPopulationCustomPaging("CP_TYPE_CODE", this.RadGrid1, SuppTyp);
                                            lblMessage.Visible = true;
                                            imgsuccess.Visible = true;
                                            imgerror.Visible = false;
                                           
                                        }
                                        else
                                        {
                                            iSherp_Core.Utilities.SetMessage(lblMessage, "Some of them records has already exist", iSherp_Core.MessageType.Failed);
                                            lblMessage.Visible = true;
                                            imgsuccess.Visible = false;
                                            imgerror.Visible = true;
                                        }
             
                                    }
                                }                                                                                        
                            }
                            catch (Exception ex)
                            {
                                // The same Entity Framework message text is treated here as a
                                // duplicate record.
                                if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                                {
                                    var msgg = "Some of them records has already exist";
                                    iSherp_Core.Utilities.SetMessage(lblMessage, msgg, iSherp_Core.MessageType.Failed);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                }
                                else
                                {
                                    iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                }

                            }
                        }
                    }


                    else
                    {

                        var msg = "Please select a valid txt file";
                        iSherp_Core.Utilities.SetMessage(lblMessage, msg, iSherp_Core.MessageType.Failed);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
                else if (!FileUploadControl.HasFile)
                {
                    var msg = "File Required";
                    iSherp_Core.Utilities.SetMessage(lblMessage, msg, iSherp_Core.MessageType.Failed);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                }
            }
            catch (Exception ex)
            {
                // Failures outside the row loop, such as saving the uploaded file, are only
                // logged, and the user gets no message.
                ErrorLogger.AddError(ex);
            }
        }
        
        #endregion
    }

    #endregion
}
