/*
 * Maintains withholding-tax records on one web page: a custom-paged grid lists them, a detail
 * panel shows the selected record, and toolbar buttons create, edit, save, undo and delete. The
 * mode is kept in the ViewState-backed Action property, and the hidden field CodeValue holds the
 * code of the record shown. Every grid refresh clears that field, so callers that need a current
 * record set it again afterwards. Toolbar handlers are attached in OnInit. The first Page_Load
 * binds the grid, fills the section dropdown and selects the first row. The page can also export
 * records as tab-separated text, import them from an uploaded file, and build a Crystal report
 * that is kept in Session.
 */
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using GLDataLayer;
using GLSetup;
namespace alroRex.GL
{
    public class IWithHoldingTax : System.Web.UI.Page
    {
        /// <summary>
        /// Mode flag kept in ViewState so it survives postbacks: "N" while a new record is entered
        /// and "E" while one is edited. It reads as "" when unset because of the ?? fallback.
        /// TopSave_Click branches only on "N" and "E"; any other value makes a save do nothing.
        /// </summary>
        string Action
        {
            get { return ViewState["Action"] as string ?? ""; }
            set { ViewState["Action"] = value; }
        }

        DataSet ds = null;
        /// <summary>
        /// Report business object, created once per page instance and used only by btnPdf_Click to
        /// fetch the report rows.
        /// </summary>
        RptIBLWHTax WTHTax_rptBL = new RptWHTax();

        /// <summary>
        /// Holds the code of the record currently shown. Undo, Delete and Edit read it.
        /// GridPopulationCustomPaging clears it, and Page_Load and TopDelete_Click set it again
        /// from the first grid row.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField CodeValue;
        protected System.Web.UI.WebControls.HiddenField DescriptionValue;
        protected alroRex.UserControls.TopControl TopControl;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.ImageButton Export;
        protected System.Web.UI.WebControls.ImageButton Import;
        protected AjaxControlToolkit.ModalPopupExtender importpopup;
        protected System.Web.UI.WebControls.Panel PanelDefVchr;
        protected System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected System.Web.UI.WebControls.Button UploadButton;
        protected System.Web.UI.WebControls.Button cancel;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected Telerik.Web.UI.RadAjaxPanel pnlList;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected System.Web.UI.WebControls.Label lbl_Code;
        protected System.Web.UI.WebControls.Label Label3;
        protected Telerik.Web.UI.RadTextBox txtCode;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtDescription;
        protected System.Web.UI.WebControls.Label Label4;
        protected Telerik.Web.UI.RadNumericTextBox txtRate;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected Telerik.Web.UI.RadNumericTextBox txtLimit;
        protected System.Web.UI.WebControls.Label Label9;
        protected Telerik.Web.UI.RadTextBox txtSection;
        protected System.Web.UI.WebControls.Label lblpaysection;
        protected System.Web.UI.WebControls.DropDownList ddlSecDes;
        protected System.Web.UI.WebControls.Label Label202;
        protected System.Web.UI.WebControls.CheckBox chkActive;
        protected System.Web.UI.WebControls.Label Label203;
        protected System.Web.UI.WebControls.CheckBox chkRent;

        #region Events
        /// <summary>
        /// Subscribes the toolbar's New, Edit, Save, Undo and Delete events. It is called from
        /// OnInit so the handlers exist before the control raises its events later in the postback;
        /// without it the toolbar buttons would do nothing.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);

        }
        #endregion

        #region Enable DisableContorls

        /// <summary>
        /// Puts the form into entry mode. txtCode stays locked because its value comes from
        /// GetNextCode or the stored record. txtSection stays locked because
        /// ddlSecDes_SelectedIndexChanged and BindData fill it. txtDescription is an HTML textarea,
        /// so it is opened by setting Disabled to false instead of Enabled to true.
        /// </summary>
        private void EnableContorls()
        {
            txtCode.Enabled = false;
            txtDescription.Disabled = false;
            txtRate.Enabled = true;
            txtLimit.Enabled = true;
            txtSection.Enabled = false;
            ddlSecDes.Enabled = true;
            chkActive.Enabled = true;
            chkRent.Enabled = true;
           



        }
        /// <summary>
        /// Read-only view mode, applied on first load and after a successful save or an undo, so
        /// the fields only change through BindData.
        /// </summary>
        private void disalbeContorls()
        {
            txtCode.Enabled = false;
            txtDescription.Disabled = true;
            txtRate.Enabled = false;
            txtLimit.Enabled = false;
            txtSection.Enabled = false;
            ddlSecDes.Enabled = false;
            chkActive.Enabled = false;
            chkRent.Enabled = false;

        }
        #endregion

        #region ClearContord

        /// <summary>
        /// Resets the form for a new record. Rate and limit default to "1", and "0" selects the
        /// "Please Select" placeholder that Page_Load inserts at the top of ddlSecDes.
        /// </summary>
        private void clearContorls()
        {

            txtCode.Text = "";
            txtDescription.InnerText = "";
            txtRate.Text = "1";
            txtLimit.Text = "1";
            txtSection.Text = "";
            ddlSecDes.SelectedValue = "0";
            chkActive.Checked = false;
            chkRent.Checked = false ;




        }
        #endregion

        #region TopControl
        /// <summary>
        /// Starts a new record: sets Action to "N", opens and clears the fields, then fills txtCode
        /// with the next code. Any exception is only logged, so the user sees no message.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                Action = "N";

                IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();
                EnableContorls();
                clearContorls();

                // Locks the grid on the client (no resizing, row selection, keyboard navigation or
                // RowClick handler) so another record cannot be picked while one is being entered.
                // The save and undo paths restore these settings.
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";


                // This code is only a preview; TopSave_Click asks GetNextCode again at save time
                // and writes that result back into txtCode.
                txtCode.Text = _blVrcHtype.GetNextCode();
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
            }

        }


        /// <summary>
        /// Saves according to Action. Both branches first reject descriptions over 40 characters
        /// with an inline message and re-enable Save. Each missing required value throws an
        /// Exception whose message the outer catch shows, so the throws act as the user-facing
        /// validation. Only a result of 1 refreshes the grid, locks the form and reloads the
        /// record. Any other result leaves the form open with no message.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {

            try
            {

                GL_SUPPTYPE VrchtypeSchemaObj = new GL_SUPPTYPE();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_SUPPTYPE");
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_PAYSECTION");
                IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();
                IEnvelope oCollection = new Envelope();
                int Result = 0;



                if (Action == "N")
                {
                    // Measures the untrimmed text, so 39 characters plus two trailing spaces (41)
                    // are rejected although the trimmed value stored below would be 39.
                    int txt_desc_len = txtDescription.InnerText.Length;
                    if (txt_desc_len > 40)
                    {
                        Utilities.SetMessage(lblMessage, "Description can not be longer than 40 characters. ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                    }
                    else
                    {

                        // A fresh code is taken at save time instead of the previewed txtCode
                        // value; an empty result aborts the save through the outer catch.
                        string AutoCode = _blVrcHtype.GetNextCode();


                        if (!string.IsNullOrWhiteSpace(AutoCode)) VrchtypeSchemaObj.ST_CODE = AutoCode; else throw new Exception("Cannot Generate Next Code");
                        if (!string.IsNullOrWhiteSpace(txtDescription.InnerText.Trim())) VrchtypeSchemaObj.ST_DESC = txtDescription.InnerText.Trim(); else throw new Exception("Description cannot be empty");
                        // decimal.Parse uses the current culture; text that is not a number throws
                        // FormatException, which the outer catch shows to the user.
                        if (!string.IsNullOrWhiteSpace(txtRate.Text.Trim())) VrchtypeSchemaObj.ST_WHT_RATE = decimal.Parse(txtRate.Text.Trim()); else throw new Exception("Withholding tax rate cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtLimit.Text.Trim())) VrchtypeSchemaObj.ST_WHT_LIMIT = decimal.Parse(txtLimit.Text.Trim()); else throw new Exception("Withholding Limit  cannot be empty");
                        VrchtypeSchemaObj.ST_DESC_ARB = null;

                        txtCode.Text = AutoCode.Trim();
                        VrchtypeSchemaObj.ST_CREATEDBY = UXUtilities.User_ID;
                        VrchtypeSchemaObj.ST_CREATEDWHEN = DateTime.Now;
                        VrchtypeSchemaObj.ST_MODIFIEDBY = null;
                        VrchtypeSchemaObj.ST_MODIFIEDWHEN = DateTime.Now;
                        // Flags are stored as the strings "1" and "0", the same encoding BindData
                        // and GridPopulationCustomPaging read back.
                        VrchtypeSchemaObj.ST_ACTIVE = chkActive.Checked == true ? "1" : "0";
                        VrchtypeSchemaObj.ST_RENT = chkRent.Checked == true ? "1" : "0";
                        VrchtypeSchemaObj.ST_ADDITIONAL = "0";
                        VrchtypeSchemaObj.ST_CO_CODE = UXUtilities.CompanyCode;
                        VrchtypeSchemaObj.ST_SITE_CODE = UXUtilities.SiteCode;
                        // If the placeholder is still selected, the value stored is "0".
                        VrchtypeSchemaObj.ST_SECTION = ddlSecDes.SelectedValue;





                        oCollection.SetMaster(VrchtypeSchemaObj);
                        // Only a return of 1 is treated as success below.
                        Result = _blVrcHtype.Insert(oCollection);

                        if (Result == 1)
                        {



                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            IBLPaymentSection _bls = new PaymentSection();
                            // This refresh clears CodeValue, so the saved record is then reloaded
                            // by the code in txtCode rather than by the hidden field.
                            GridPopulationCustomPaging("ST_CODE", "ST_DESC", RadGrid1, _blVrcHtype);
                            RadGrid1.DataBind();



                            disalbeContorls();
                            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                            RadGrid1.SelectedItemStyle.CssClass = "rgSelectedRow";

                            // Re-reads the stored row, so the form shows the persisted values,
                            // including the section name from the PSC_NAME column.
                            BindDataAftersave(txtCode.Text.Trim());





                        }


                    }
                }
                else if (Action == "E")
                {




                    int txt_desc_len = txtDescription.InnerText.Length;
                    if (txt_desc_len > 40)
                    {
                        Utilities.SetMessage(lblMessage, "Description can not be longer than 40 characters. ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                    }
                    else
                    {
                        // In edit mode the key comes from the locked code box instead of a new
                        // code.
                        if (!string.IsNullOrWhiteSpace(txtCode.Text.Trim())) VrchtypeSchemaObj.ST_CODE = txtCode.Text.Trim(); else throw new Exception("Code cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtDescription.InnerText.Trim())) VrchtypeSchemaObj.ST_DESC = txtDescription.InnerText.Trim(); else throw new Exception("Description cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtRate.Text.Trim())) VrchtypeSchemaObj.ST_WHT_RATE = decimal.Parse(txtRate.Text.Trim()); else throw new Exception("Withholding tax rate cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtLimit.Text.Trim())) VrchtypeSchemaObj.ST_WHT_LIMIT = decimal.Parse(txtLimit.Text.Trim()); else throw new Exception("Withholding Limit  cannot be empty");
                        VrchtypeSchemaObj.ST_DESC_ARB = null;


                        // On edit, the current user is recorded as modifier, and both timestamps
                        // receive DateTime.Now.
                        VrchtypeSchemaObj.ST_CREATEDWHEN = DateTime.Now;
                        VrchtypeSchemaObj.ST_MODIFIEDBY = UXUtilities.User_ID;
                        VrchtypeSchemaObj.ST_MODIFIEDWHEN = DateTime.Now;

                        VrchtypeSchemaObj.ST_ACTIVE = chkActive.Checked == true ? "1" : "0";
                        VrchtypeSchemaObj.ST_RENT = chkRent.Checked == true ? "1" : "0";
                        VrchtypeSchemaObj.ST_ADDITIONAL = "0";
                        VrchtypeSchemaObj.ST_CO_CODE = UXUtilities.CompanyCode;
                        VrchtypeSchemaObj.ST_SITE_CODE = UXUtilities.SiteCode;
                        VrchtypeSchemaObj.ST_SECTION = ddlSecDes.SelectedValue;


                        oCollection.SetMaster(VrchtypeSchemaObj);
                        // As with Insert, only a return of 1 counts as success.
                        Result = _blVrcHtype.Edit(oCollection);
                        if (Result == 1)
                        {


                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;



                            GridPopulationCustomPaging("ST_CODE", "ST_DESC", RadGrid1, _blVrcHtype);
                            RadGrid1.DataBind();


                            disalbeContorls();
                            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                            RadGrid1.SelectedItemStyle.CssClass = "rgSelectedRow";

                            BindDataAftersave(txtCode.Text.Trim());



                            UXUtilities.DisableSave_UndoTopControl(TopControl);








                        }

                    }


                }

            }

            catch (Exception Ex)
            {
                // Validation throws end here: the message is shown as is and Save and Undo are
                // re-enabled. Action is untouched, so the next save retries the same branch.
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);





            }

        }

        /// <summary>
        /// Leaves entry mode when either the code box or CodeValue holds a value. It locks the
        /// form, restores grid selection and reloads the record from CodeValue. If CodeValue is
        /// empty, BindData skips the reload, so the fields keep their contents but become
        /// read-only.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {


            try
            {
                if (!string.IsNullOrWhiteSpace(txtCode.Text) || !string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                {
                    disalbeContorls();
                    RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                    RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                    RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                    RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    RadGrid1.SelectedItemStyle.CssClass = "rgSelectedRow";


                    IEnvelope oCollection = new Envelope();

                    string Code = CodeValue.Value.ToString();

                    BindData(Code);
                    Utilities.SetMessage(lblMessage, "", MessageType.Error);
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;

                    UXUtilities.DisableSave_UndoTopControl(TopControl);




                }


            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
            }

        }

        /// <summary>
        /// Deletes the record named by CodeValue. Remove's result is read as follows: 1 means
        /// deleted, 3 means child references block deletion, 4 means no record was selected. Any
        /// other value shows nothing.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {

            try
            {

                if (!string.IsNullOrWhiteSpace(CodeValue.Value))
                {
                    IEnvelope oCollection = new Envelope();


                    IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();


                    string Code = CodeValue.Value.ToString();

                    oCollection.SetDetail(Code);



                    int Result = _blVrcHtype.Remove(oCollection);



                    if (Result == 1)
                    {
                        // The refresh clears CodeValue, so the first remaining row is selected and
                        // its code taken from the cell at index 2 to give Edit and Delete a target
                        // again.
                        GridPopulationCustomPaging("ST_CODE", "ST_DESC", RadGrid1, _blVrcHtype);

                        RadGrid1.DataBind();

                        if (RadGrid1.MasterTableView.Items.Count > 0)
                        {
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                            CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(CodeValue.Value.ToString());
                        }
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        imgerror.Visible = false;
                        imgsuccess.Visible = true;





                    }
                    if (Result == 3)
                    {

                        Utilities.SetMessage(lblMessage, "This withholding tax can not be deleted because child reference exist", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;

                    }
                    if (Result == 4)
                    {
                        Utilities.SetMessage(lblMessage, "Please select record to delete", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;

                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select a record to delete", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        /// <summary>
        /// Enters edit mode with Action "E", opens the fields and locks the grid. It reloads the
        /// record from CodeValue so any leftover unsaved values are replaced by the stored ones.
        /// With an empty CodeValue the fields open with their current contents, and the save then
        /// uses txtCode.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {

            try
            {
                Action = "E";
                EnableContorls();
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";
                BindData(CodeValue.Value);
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;




            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
            }

        }
        #endregion

        #region Page_Load

        /// <summary>
        /// Handlers are wired during Init so they are attached before control events are raised
        /// later in the page lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {


            addEventHandlers();

        }

        /// <summary>
        /// Runs its setup only on the first request; postbacks rely on ViewState and the grid's
        /// NeedDataSource.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();
                GridPopulationCustomPaging("ST_CODE", "ST_DESC", RadGrid1, _blVrcHtype);
                RadGrid1.DataBind();


                #region SuppMethod
                IBLPaymentSection _bls = new PaymentSection();

                // Payment sections fill the dropdown; PSC_CODE serves as both display text and
                // value, and the name is shown separately in txtSection.
                DataSet ds = (DataSet)_bls.GetAll(null).GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    this.ddlSecDes.DataSource = ds;
                    this.ddlSecDes.DataTextField = "PSC_CODE";
                    this.ddlSecDes.DataValueField = "PSC_CODE";

                    ddlSecDes.DataBind();
                    // Inserted after DataBind because binding replaces the item list. Its value
                    // "0" is what clearContorls and BindData use for "no section". When there are
                    // no sections, neither the list nor the placeholder is created.
                    ddlSecDes.Items.Insert(0, new ListItem("Please Select", "0"));
                }

                #endregion


                #region TopControl

                // Hides toolbar buttons this page does not handle.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;

                // Save and Undo start disabled; the UXUtilities helpers toggle them as the user
                // enters or leaves edit mode.
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;

                #endregion



                disalbeContorls();



                // Selects and loads the first row so Edit and Delete have a record straight away;
                // with an empty grid CodeValue stays empty.
                if (RadGrid1.MasterTableView.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                    BindData(CodeValue.Value.ToString());
                }


            }


        }
        #endregion

        #region Grid Events

        /// <summary>
        /// Telerik raises this when the grid needs data, for example on paging or filtering. Only
        /// DataSource is set here because the grid binds itself afterwards. It also clears
        /// CodeValue as a side effect of the shared method.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", RadGrid1, _blVrcHtype);
        }

        /// <summary>
        /// Fills the form from the first row GetByID returns for the code. An empty code, a null
        /// DataSet or no rows leave the form as it was, and exceptions are only logged. Its body is
        /// the same as BindData's; it is called after a save with the code from txtCode.
        /// </summary>
        private void BindDataAftersave(string Code)
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                try
                {

                    IEnvelope oCollection = new Envelope();


                    oCollection.SetDetail(Code);

                    IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();


                    DataSet dsCountry = (DataSet)_blVrcHtype.GetByID(oCollection).GetMaster();
                    if (dsCountry != null)
                    {
                        if (dsCountry.Tables[0].Rows.Count > 0)

                        {


                            txtCode.Text = dsCountry.Tables[0].Rows[0]["ST_CODE"].ToString();
                            txtDescription.InnerText = dsCountry.Tables[0].Rows[0]["ST_DESC"].ToString();
                            txtRate.Text = dsCountry.Tables[0].Rows[0]["ST_WHT_RATE"].ToString();
                            txtLimit.Text = dsCountry.Tables[0].Rows[0]["ST_WHT_LIMIT"].ToString();
                            txtSection.Text = dsCountry.Tables[0].Rows[0]["PSC_NAME"].ToString();

                            // "1" checks the box; anything else, including "0" or DBNull (whose
                            // ToString is ""), unchecks it.
                            if (dsCountry.Tables[0].Rows[0]["ST_ACTIVE"].ToString() == "1") chkActive.Checked = true; else chkActive.Checked = false;
                            if (dsCountry.Tables[0].Rows[0]["ST_RENT"].ToString() == "1") chkRent.Checked = true; else chkRent.Checked = false;


                            // A blank section selects the "0" placeholder. A stored code missing
                            // from the dropdown makes the SelectedValue setter throw
                            // ArgumentOutOfRangeException, which is logged; because this is the
                            // last assignment, the other fields are already filled.
                            if (!string.IsNullOrWhiteSpace(dsCountry.Tables[0].Rows[0]["ST_SECTION"].ToString()))
                            {
                                ddlSecDes.SelectedValue = dsCountry.Tables[0].Rows[0]["ST_SECTION"].ToString();
                            }
                            else ddlSecDes.SelectedValue = "0";


                        }

                    }
                }
                catch (Exception exp)
                {
                    ErrorLogger.AddError(exp);
                }








            }
        }



        /// <summary>
        /// Fills the form for the given code from GetByID's first row. It is used with CodeValue by
        /// Page_Load, Edit, Undo and Delete. An empty code or no matching row leaves the fields
        /// unchanged.
        /// </summary>
        private void BindData(string Code)
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                try
                {

                    IEnvelope oCollection = new Envelope();


                    oCollection.SetDetail(Code);

                    IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();


                    DataSet dsCountry = (DataSet)_blVrcHtype.GetByID(oCollection).GetMaster();
                    if (dsCountry != null)
                    {
                        if (dsCountry.Tables[0].Rows.Count > 0)

                        {


                            txtCode.Text = dsCountry.Tables[0].Rows[0]["ST_CODE"].ToString();
                            txtDescription.InnerText = dsCountry.Tables[0].Rows[0]["ST_DESC"].ToString();
                            txtRate.Text = dsCountry.Tables[0].Rows[0]["ST_WHT_RATE"].ToString();
                            txtLimit.Text = dsCountry.Tables[0].Rows[0]["ST_WHT_LIMIT"].ToString();
                            txtSection.Text = dsCountry.Tables[0].Rows[0]["PSC_NAME"].ToString();

                            if (dsCountry.Tables[0].Rows[0]["ST_ACTIVE"].ToString() == "1") chkActive.Checked = true; else chkActive.Checked = false;
                            if (dsCountry.Tables[0].Rows[0]["ST_RENT"].ToString() == "1") chkRent.Checked = true; else chkRent.Checked = false;


                            if (!string.IsNullOrWhiteSpace(dsCountry.Tables[0].Rows[0]["ST_SECTION"].ToString()))
                            {
                                ddlSecDes.SelectedValue = dsCountry.Tables[0].Rows[0]["ST_SECTION"].ToString();
                            }
                            else ddlSecDes.SelectedValue = "0";


                        }

                    }
                }
                catch (Exception exp)
                {
                    ErrorLogger.AddError(exp);
                }








            }
        }





        /// <summary>
        /// Loads one page of records for the grid, filtered by the current filter text of the code
        /// and description columns. The business call returns the page's DataSet as master and the
        /// total row count as detail. The count drives virtual paging, so only one page is fetched
        /// per request. Only DataSource is set, so callers outside NeedDataSource must call
        /// DataBind. CodeValue is cleared at the end.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            #region Declarations

            IEnvelope col = new Envelope();
            RadGrid _gridView = GridID;
            string _filterColumnCode = FilterColumnCode;
            string _filterColumnDescri = FilterColumnDescri;
            #endregion

            #region Details
            // FindByUniqueName returns null when no column has that unique name, which would fail
            // here, so the grid must define columns named by the two arguments.
            string _filtertextColumnCode = _gridView.MasterTableView.Columns.FindByUniqueName(_filterColumnCode).CurrentFilterValue;
            string _filtertextColumnnDescri = _gridView.MasterTableView.Columns.FindByUniqueName(_filterColumnDescri).CurrentFilterValue;
            // CurrentPageIndex is zero-based, so the third page is passed as 2 along with the page
            // size.
            int _pageIndex = _gridView.CurrentPageIndex;
            int _pageSize = _gridView.PageSize;

            col = _bls.GridPopulationResult(_pageIndex, _pageSize, _filtertextColumnCode, _filtertextColumnnDescri);

            DataSet ds = (DataSet)col.GetMaster();
            // Display columns for the Yes/No text; a flag other than "1" or "0" leaves the cell
            // DBNull and shown blank.
            ds.Tables[0].Columns.Add("ST_ACTIVE_BOOL");
            ds.Tables[0].Columns.Add("ST_RENT_BOOL");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["ST_ACTIVE"].ToString() == "1") dr["ST_ACTIVE_BOOL"] = "Yes"; else if (dr["ST_ACTIVE"].ToString() == "0") dr["ST_ACTIVE_BOOL"] = "No";
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["ST_RENT"].ToString() == "1") dr["ST_RENT_BOOL"] = "Yes"; else if (dr["ST_RENT"].ToString() == "0") dr["ST_RENT_BOOL"] = "No";
            }
            // The detail must be a boxed int, otherwise this cast throws InvalidCastException.
            int TotalSize = (int)col.GetDetail();

            // With custom paging the grid does not slice the data itself: a total of 95 with a
            // page size of 10 shows 10 pages in the pager while ds holds at most 10 rows.
            _gridView.VirtualItemCount = TotalSize;
            _gridView.AllowPaging = true;
            _gridView.AllowCustomPaging = true;
            _gridView.DataSource = ds;
            #endregion


            // Every grid refresh drops the current selection; callers that need one set CodeValue
            // again after this call.
            CodeValue.Value = "";



        }
        #endregion
        #region Report
        protected void BtnRptGenerate_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Downloads all records as tab-separated text: a header line of column names, then one
        /// line per row. Every value is followed by a tab and every line ends with CRLF, so columns
        /// A,B and a row 1,2 become "A\tB\t\r\n1\t2\t\r\n".
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try

            {

                DataSet ds = new DataSet();




                IEnvelope oCollection = new Envelope();

                IBLWithHoldingTax _blVrcHtype = new WithHoldingTax();

                // GetAll is given an empty envelope, so no filter values are passed.
                ds = (DataSet)_blVrcHtype.GetAll(oCollection).GetMaster();

                string str = string.Empty;

                DataTable dt = ds.Tables[0];
                foreach (DataColumn dtcol in dt.Columns)
                {
                    str += dtcol.ColumnName + "\t";
                }
                str += "\r\n";


                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)

                    {
                        str += dr[dc.ColumnName].ToString() + "\t";
                    }
                    str += "\r\n";
                }

                // Clearing the response removes the page markup so the attachment holds only the
                // text built above.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment;filename=-with holding tax types.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(str);
                Response.Flush();
                // Response.End stops the request by throwing ThreadAbortException, which the first
                // catch rethrows so it is not logged as an error.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
            }
        }



        protected void Import_Click(object sender, ImageClickEventArgs e)
        {

        }

        /// <summary>
        /// Imports records from an uploaded file, one Insert per row. The file is saved under the
        /// temp folder with a random name that keeps its original extension. The first row with a
        /// missing required value throws and ends the loop; rows inserted before it stay stored.
        /// Audit fields and flags come from the file, not from the current session.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            if (FileUploadControl.HasFile)
            {

                // GetFileName drops any client-side folder part before the extension is taken.
                string uploadExtension = System.IO.Path.GetExtension(System.IO.Path.GetFileName(FileUploadControl.FileName));
                // The "N" format gives 32 hex digits without hyphens.
                string Currentpath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + uploadExtension);
                FileUploadControl.PostedFile.SaveAs(Currentpath);
                string CurrentFilepath = Currentpath;
                // This runs before the try block, so an exception while reading the file is not
                // handled by this method.
                DataSet ds = alroRex.UXUtilities.Import(15, "WithHoldingetax", Currentpath);

                GL_CITYCOUNTRY CITYCOUNTRYSchemaObj = new GL_CITYCOUNTRY();

                IEnvelope oCollection = new Envelope();
                int Result = 0;
                bool importFailed = false;

                try
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        for (int iRow = 0; iRow < ds.Tables[0].Rows.Count; iRow++)

                        {
                            IBLWithHoldingTax VrchtypeBusObj = new WithHoldingTax();

                            GL_SUPPTYPE WaterTypeSchemaObj = new GL_SUPPTYPE();


                            // Row numbers in these messages are zero-based, so the first data row
                            // is reported as '0'.
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_CO_CODE"].ToString())) WaterTypeSchemaObj.ST_CO_CODE = ds.Tables[0].Rows[iRow]["ST_CO_CODE"].ToString(); else throw new Exception(" Company Code cannot be empty '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_SITE_CODE"].ToString())) WaterTypeSchemaObj.ST_SITE_CODE = ds.Tables[0].Rows[iRow]["ST_SITE_CODE"].ToString(); else throw new Exception("SiteCode cannot be empty '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_CODE"].ToString())) WaterTypeSchemaObj.ST_CODE = ds.Tables[0].Rows[iRow]["ST_CODE"].ToString(); else throw new Exception("ST_CODE Missing in row  '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_DESC"].ToString())) WaterTypeSchemaObj.ST_DESC = ds.Tables[0].Rows[iRow]["ST_DESC"].ToString(); else throw new Exception("Description  empty in row  '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_SECTION"].ToString())) WaterTypeSchemaObj.ST_SECTION = ds.Tables[0].Rows[iRow]["ST_SECTION"].ToString(); else throw new Exception("Section  empty  in row  '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_WHT_RATE"].ToString())) WaterTypeSchemaObj.ST_WHT_RATE = decimal.Parse(ds.Tables[0].Rows[iRow]["ST_WHT_RATE"].ToString()); else throw new Exception("Withholding tax rate  empty in row  '" + iRow + "'");
                            if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[iRow]["ST_WHT_LIMIT"].ToString())) WaterTypeSchemaObj.ST_WHT_LIMIT = decimal.Parse(ds.Tables[0].Rows[iRow]["ST_WHT_LIMIT"].ToString()); else throw new Exception("Withholding Limit empty in row  '" + iRow + "'");
                            WaterTypeSchemaObj.ST_DESC_ARB = null;

                            WaterTypeSchemaObj.ST_CREATEDBY = ds.Tables[0].Rows[iRow]["ST_CREATEDBY"].ToString();
                            // Convert.ToDateTime throws FormatException on an empty cell, which
                            // ends the import through the catch below.
                            WaterTypeSchemaObj.ST_CREATEDWHEN = Convert.ToDateTime(ds.Tables[0].Rows[iRow]["ST_CREATEDWHEN"].ToString());
                            WaterTypeSchemaObj.ST_MODIFIEDBY = ds.Tables[0].Rows[iRow]["ST_MODIFIEDBY"].ToString();
                            WaterTypeSchemaObj.ST_MODIFIEDWHEN = Convert.ToDateTime(ds.Tables[0].Rows[iRow]["ST_MODIFIEDWHEN"].ToString());
                            WaterTypeSchemaObj.ST_ACTIVE = ds.Tables[0].Rows[iRow]["ST_ACTIVE"].ToString();
                            WaterTypeSchemaObj.ST_RENT = ds.Tables[0].Rows[iRow]["ST_RENT"].ToString();
                            WaterTypeSchemaObj.ST_ADDITIONAL = ds.Tables[0].Rows[iRow]["ST_ADDITIONAL"].ToString();




                            oCollection.SetMaster(WaterTypeSchemaObj);
                            Result = VrchtypeBusObj.Insert(oCollection);

                            // importFailed stays set once any insert fails: rows that succeed,
                            // fail, then succeed still end with "Import Fail".
                            if (Result == 1 && !importFailed)
                            {

                                Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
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
                catch (Exception exp)
                {
                    ErrorLogger.AddError(exp);
                    // Matches one exact exception text to show a friendlier duplicate-record
                    // message; any other wording shows the raw message.
                    if (exp.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        string Message = "Some of them records has already exist";
                        Utilities.SetMessage(lblMessage, Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }



                }




            }
        }



        /// <summary>
        /// Builds the withholding-tax Crystal report. The first table is renamed "GL_SUPPTYPE"
        /// before SetDataSource so its name matches the table the report expects. The loaded
        /// ReportDocument is stored in Session under a new GUID key. A startup script then calls
        /// the client function showAlert with only that key, so the report object itself stays on
        /// the server. Exceptions are only logged.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {
                ReportDocument crystalReport = new ReportDocument();



                DataSet ds = new DataSet();


                ds = (DataSet)WTHTax_rptBL.rptGetAll().GetMaster();

                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "GL_SUPPTYPE";



                string reportPath = Server.MapPath("~/Reports/SetupReports/RptWHTax.rpt");
                crystalReport.Load(reportPath);


                crystalReport.SetDataSource(ds);


                string key = Guid.NewGuid().ToString();
                Session[key] = crystalReport;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);


            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);

            }

        }
        /// <summary>
        /// Shows the name of the chosen payment section in txtSection. A code with no match, such
        /// as the "0" placeholder, clears the box.
        /// </summary>
        protected void ddlSecDes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string id = ddlSecDes.SelectedValue;
            iSherp_Core.GL.IBLPaymentSection _bls = new GLSetup.PaymentSection();
            DataSet ds = (DataSet)_bls.SearchbyCode(id).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtSection.Text = ds.Tables[0].Rows[0]["PSC_NAME"].ToString();
            }
            else
            {
                txtSection.Text = string.Empty;
            }

        }
    }
}
