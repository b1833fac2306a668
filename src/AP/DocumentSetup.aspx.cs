/*
 * Serves an ASP.NET page for maintaining document setup. It has a paged master grid of document
 * numbers, a detail grid and form of document types, a grid of verification levels, a grid of user
 * authorities and three Crystal Reports exports. The first load fills the voucher type and company
 * lists, binds the master grid, selects its first row and cascades into the detail form and the
 * verification grid. Hidden fields such as HF_DocId, HF_DocType, HF_COCode and HF_Action carry the
 * selection and mode between postbacks, so the order in which they are set matters. TopControl
 * buttons switch the page between browsing and editing.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core.AP;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLSetup.AP;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using System.IO;
using GLSetup;
using iSherp_Core.Login;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.AP
{
public partial class DocumentSetup : System.Web.UI.Page
{
    #region Global Variables
    DataTable tblusers = new DataTable();
    /// <summary>
    /// Scratch table that bind and bindAuthorities rebuild whenever they need a placeholder row. It
    /// keeps nothing between requests, because a new page object serves each request.
    /// </summary>
    DataTable dt;
   
    /// <summary>
    /// Shared business object for document setup. The delete, insert, edit, and the verification
    /// and authority create, update and delete calls all go through it, while several lookup
    /// methods create their own DocumentSetup_BL instead.
    /// </summary>
    IBLDocumentSetup Doc_BL = new DocumentSetup_BL();

    /// <summary>
    /// Report data source used only by the three PDF handlers. It is typed as the
    /// RptIDBDocumentSetup interface, with the implementation taken from GLSetup.
    /// </summary>
    RptIDBDocumentSetup rptDoc_BL = new GLSetup.AP.Reports.Setup_Reports.RptDocumentSetup();

    /// <summary>
    /// Company, site, user and report footer text are copied from UXUtilities when the page object
    /// is built, so each request sees the values current at that moment. The detail, verification
    /// and authority queries use CompanyCode, while HF_COCode tracks the company chosen in the
    /// form.
    /// </summary>
    string CompanyCode = UXUtilities.CompanyCode;
    string SiteCode = UXUtilities.SiteCode;
    string appUser = UXUtilities.User_ID;
   string appversion = UXUtilities.RptYearEndFooter;
   
    /// <summary>
    /// Application code from the app query string, set at the top of Page_Load. It filters the
    /// master document list and picks the voucher type list: AP gives payable, anything else gives
    /// receivable.
    /// </summary>
    private String appCode = "";

    #endregion

    #region Properties

    /// <summary>
    /// These three properties wrap plain fields that are not stored in view state, so a value set
    /// in one request is gone by the next postback.
    /// </summary>
    private string _DocIID;
    public string DocIID
    {
        get { return _DocIID; }
        set { _DocIID = value; }
    }
    private int _DocType;

    public int DocType
    {
        get { return _DocType; }
        set { _DocType = value; }
    }
    private string _BtnAction;

    public string BtnAction
    {
        get { return _BtnAction; }
        set { _BtnAction = value; }
    }
    #endregion
    #region Event Handling Methods
    //TopControl
    private void addEventHandlers()
    {
        // Subscribes the toolbar events to this page's handlers. Subscriptions are not kept
        // between requests, so this must run on every request before postback events are raised;
        // OnInit calls it for that reason.
        TopControl.TopEditClicked += TopEdit_Click;
        TopControl.TopDeleteClicked += TopDelete_Click;
        TopControl.TopUndoClicked += TopUndo_Click;
        TopControl.TopNewClicked += TopNew_Click;
        TopControl.TopSaveClicked += TopSave_Click;

    }
    #endregion

    /// <summary>
    /// Runs early in the page lifecycle, before Load and before postback events fire, which is
    /// where the toolbar handlers have to be attached.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        addEventHandlers();
    }

    /// <summary>
    /// Puts the form into editing mode. Most inputs become editable while both grids are disabled,
    /// so the selection cannot change under an unsaved edit. The document title and type code stay
    /// read-only because TopNew_Click and the selection handlers fill them; DisableFields is the
    /// mirror of this method.
    /// </summary>
    private void EnableFields()
    {
        this.DocSetup_Grid.Enabled = false;
        this.txt_Category.Enabled = true;
        this.txt_Document.Enabled = false;
        this.txt_DocumentOtherLang.Enabled = true;
        this.txt_DocumentName.Enabled = true;
        this.txt_EditMask.Enabled = true;
        this.txt_FinalVerification.Enabled = true;
        this.txt_ShortDocumentName.Enabled = true;
        this.txt_Type.Enabled = false;
        this.txt_VerLevelForVoucher.Enabled = true;
        this.chk_AutoGeneration.Enabled = true;
        this.chk_Initialize.Enabled = true;
        this.chk_showNumber.Enabled = true;
        this.chk_UseSameVoucherno.Enabled = true;
        this.txt_Prefix.Enabled = true;
        this.ddl_Comany.Enabled = true;
        this.ddl_DocumentPrintFormat.Enabled = true;
        this.ddl_VoucherType.Enabled = true;
        this.ddl_Comany.Enabled = true;
        this.Grid_MasterDocs.Enabled = false;

    }

    /// <summary>
    /// Returns the first table of the user lookup, whose USR_ID values and USR_NAME texts the grids
    /// bind into user dropdowns. Every call makes a new business object and a new query, and the
    /// row data-bound handlers call it once per row.
    /// </summary>
    private DataTable GetUsers()
    {
        IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();
        return ((DataSet)PermCodes_OB.GetUsers().GetMaster()).Tables[0];

    }

    /// <summary>
    /// Returns the document types for the number in HF_DocType, under the company in HF_COCode and
    /// the session site. HF_DocType must parse as a decimal before any authority row is bound; an
    /// empty value makes decimal.Parse throw.
    /// </summary>
    private DataTable GetDocType()
    {
        IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();
        return ((DataSet)PermCodes_OB.GetDocType(decimal.Parse(HF_DocType.Value.ToString()),HF_COCode.Value.ToString(),this.SiteCode).GetMaster()).Tables[0];

    }

    /// <summary>
    /// Restores the toolbar to its browsing state, with Save and Undo off and New, Edit and Delete
    /// on. The buttons are found by ID inside TopControl's Panel1, so all five IDs must exist there
    /// or setting Enabled fails on a null reference.
    /// </summary>
    private void EnableDisableTopControl()
    {
        Panel pp=(Panel)TopControl.FindControl("Panel1");

        Telerik.Web.UI.RadButton New_btn = (Telerik.Web.UI.RadButton)pp.FindControl("Top_New");
        Telerik.Web.UI.RadButton Delete_btn = (Telerik.Web.UI.RadButton)pp.FindControl("Top_Delete");
        Telerik.Web.UI.RadButton Edit_btn = (Telerik.Web.UI.RadButton)pp.FindControl("Top_Edit");
        Telerik.Web.UI.RadButton Save_btn = (Telerik.Web.UI.RadButton)pp.FindControl("Top_Save");
        Telerik.Web.UI.RadButton Reset_btn = (Telerik.Web.UI.RadButton)pp.FindControl("Top_Undo");

        Save_btn.Enabled = false;
        Reset_btn.Enabled = false;
        New_btn.Enabled = true;
        Edit_btn.Enabled = true;
        Delete_btn.Enabled = true;

    }

    /// <summary>
    /// Returns the form to browsing mode, the inverse of EnableFields: every input is locked and
    /// both grids are enabled so another row can be picked. It is called on first load, after Undo
    /// and after a successful save.
    /// </summary>
    private void DisableFields()
    {
        this.DocSetup_Grid.Enabled = true;
        this.txt_Category.Enabled = false;
        this.txt_Document.Enabled = false;
        this.txt_DocumentOtherLang.Enabled = false;
        this.txt_DocumentName.Enabled = false;
        this.txt_EditMask.Enabled = false;
        this.txt_FinalVerification.Enabled = false;
        this.txt_ShortDocumentName.Enabled = false;
        this.txt_Type.Enabled = false;
        this.txt_VerLevelForVoucher.Enabled = false;
        this.chk_AutoGeneration.Enabled = false;
        this.chk_Initialize.Enabled = false;
        this.chk_showNumber.Enabled = false;
        this.chk_UseSameVoucherno.Enabled = false;
        this.txt_Prefix.Enabled = false;
        this.ddl_Comany.Enabled = false;
        this.ddl_DocumentPrintFormat.Enabled = false;
        this.ddl_VoucherType.Enabled = false;
        this.Grid_MasterDocs.Enabled = true;

       
    }

    /// <summary>
    /// Builds the list of voucher screens available for this installation and stores it in view
    /// state under systemType as a one-table DataSet. A screen row is added only when its module
    /// flags in the first parameter row equal "1", and S_NO numbers the rows from 0 in the order
    /// added. Example: with only the receivable and inventory flags set, the rows are Normal 0,
    /// Receivable 1, Purchases Plus 2, Sales Plus 3, Inventory 4, Temporary 5 and Cancel 6.
    /// </summary>
    public void VchrScrnDD()
    {
        try
        {
            IBLLogin Login_OB = new Login_BL();

            int l_count = 1;
            DataTable l_doc_names = new DataTable();
            DataSet dsScreenDropdown = new DataSet();

            l_doc_names.Columns.Add(new DataColumn("S_NO", typeof(string)));
            l_doc_names.Columns.Add(new DataColumn("Screen_Name", typeof(string)));
            l_doc_names.Columns.Add(new DataColumn("Screen_No", typeof(string)));
            DataRow _row = null;

            // Every flag below is read from row 0 of the first table, so the parameter query must
            // return at least one row. Otherwise the indexer throws and the catch block reports
            // the error on the page.
            DataSet MasterSetupParams = (DataSet)Login_OB.GetParameters().GetMaster();

            string Par_Chq_Sys_Tag = MasterSetupParams.Tables[0].Rows[0]["PAR_CHQ_SYS_TAG"].ToString();
            string Par_ACPInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString();
            string Par_APInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_APINSTALLED"].ToString();

            #region Normal Voucher
            // The normal voucher is always present and takes S_NO 0. Each later block increments
            // l_count before using it, so the numbers stay consecutive whatever subset is added.
            l_count = 0;
            _row = null;
            _row = l_doc_names.NewRow();
            _row["S_NO"] = l_count;
            _row["Screen_No"] = UXUtilities.gi_NORMAL;
            _row["Screen_Name"] = UXUtilities.gn_NORMAL;
            l_doc_names.Rows.Add(_row);
            #endregion

            #region Cheque Payment Voucher
            // Cheque payment is offered when the cheque system is tagged or when either the ACP or
            // the AP flag is "1".
            if ((Par_Chq_Sys_Tag == "1") ||
                (Par_ACPInstalled == "1") ||
                (Par_APInstalled == "1"))
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_CHQPAYMENT;
                _row["Screen_Name"] = UXUtilities.gn_CHQPAYMENT;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Receivable Voucher
            string Par_RecvB_Sys_Tag = MasterSetupParams.Tables[0].Rows[0]["PAR_RECVB_SYS_TAG"].ToString();
            if (Par_RecvB_Sys_Tag == "1")
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_RECEIVABLE;
                _row["Screen_Name"] = UXUtilities.gn_RECEIVABLE;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Payable Voucher
            string Par_Pybl_Sys_Tag = MasterSetupParams.Tables[0].Rows[0]["PAR_PYBL_SYS_TAG"].ToString();
            // Payable appears with its own tag or when ACP is installed. Receipt and Sales Plus
            // below also accept the ACP flag in place of their own.
            if ((Par_Pybl_Sys_Tag == "1") ||
                (Par_ACPInstalled == "1"))
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_PAYABLE;
                _row["Screen_Name"] = UXUtilities.gn_PAYABLE;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Production Voucher
            string Par_PChalan_Sys_Tag = MasterSetupParams.Tables[0].Rows[0]["PAR_PCHALAN_SYS_TAG"].ToString();
            if (Par_PChalan_Sys_Tag == "1")
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_PRODUCTION;
                _row["Screen_Name"] = UXUtilities.gn_PRODUCTION;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Receipt Voucher
            string Par_Rec_Sys_Tag = MasterSetupParams.Tables[0].Rows[0]["PAR_REC_SYS_TAG"].ToString();
            if ((Par_Rec_Sys_Tag == "1") ||
                (Par_ACPInstalled == "1"))
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_RECEIPT;
                _row["Screen_Name"] = UXUtilities.gn_RECEIPT;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Fixed Assets Voucher
            string Par_FinanRpts = MasterSetupParams.Tables[0].Rows[0]["PAR_FINANRPTS"].ToString();

            if (Par_FinanRpts == "1")
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_FIXEDASSETS;
                _row["Screen_Name"] = UXUtilities.gn_FIXEDASSETS;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Purchases Plus
            string Par_GLInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_GLINSTALLED"].ToString();
            string Par_FAInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_FAINSTALLED"].ToString();
            string Par_ROpsInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_ROPSINSTALLED"].ToString();
            string Par_ACRInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_ACRINSTALLED"].ToString();
            // These two flags are read again from the same row, so they hold the same values as at
            // the top of the method.
            Par_ACPInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString();
            string Par_ARInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_ARINSTALLED"].ToString();
            Par_APInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_APINSTALLED"].ToString();
            string Par_INVInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_INVINSTALLED"].ToString();

            // Purchases Plus needs the INV, AP or ROPS flag. Sales Plus below needs the AR, INV,
            // ROPS or ACP flag.
            if ((Par_INVInstalled == "1") ||
                (Par_APInstalled == "1") ||
                (Par_ROpsInstalled == "1"))
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_PURCHASES_PLUS;
                _row["Screen_Name"] = UXUtilities.gn_PURCHASES_PLUS;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Sales Plus
            if ((Par_ARInstalled == "1") ||
                (Par_INVInstalled == "1") ||
                (Par_ROpsInstalled == "1") ||
                (Par_ACPInstalled == "1"))
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_SALES_PLUS;
                _row["Screen_Name"] = UXUtilities.gn_SALES_PLUS;
                l_doc_names.Rows.Add(_row);
            }
            #endregion

            #region Inventory
            if (Par_INVInstalled == "1")
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_INVENTORY;
                _row["Screen_Name"] = UXUtilities.gn_INVENTORY;
                l_doc_names.Rows.Add(_row);
            }
            string Par_PFInstalled = MasterSetupParams.Tables[0].Rows[0]["PAR_PFINSTALLED"].ToString();
            // The provident fund screen sits in the inventory region but depends only on its own
            // PF flag.
            if (Par_PFInstalled == "1")
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_PROVIDENT_FUND;
                _row["Screen_Name"] = UXUtilities.gn_PROVIDENT_FUND;
                l_doc_names.Rows.Add(_row);
            }

            #endregion

            #region Cheque Management
            // At most eleven rows can exist at this point, so the count never equals 49. The
            // temporary and cancel voucher rows are therefore added every time, as the last two
            // entries.
            if (l_doc_names.Rows.Count != 49)
            {
                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_TEMPORARY_VOUCHER;
                _row["Screen_Name"] = UXUtilities.gn_TEMPORARY_VOUCHER;
                l_doc_names.Rows.Add(_row);

                l_count++;
                _row = null;
                _row = l_doc_names.NewRow();
                _row["S_NO"] = l_count;
                _row["Screen_No"] = UXUtilities.gi_CANCEL_VOUCHER;
                _row["Screen_Name"] = UXUtilities.gn_CANCEL_VOUCHER;
                l_doc_names.Rows.Add(_row);
            }
            // A copy of the table goes into the DataSet, which is stored in view state; Page_Load
            // reads the same systemType key on first load.
            dsScreenDropdown.Tables.Add(l_doc_names.Copy());
            dsScreenDropdown.AcceptChanges();
            #endregion
            ViewState["systemType"] = dsScreenDropdown;
        }
        catch (Exception Ex)
        {
            // Failures are logged and shown through the message label and error icon, the pattern
            // most handlers on this page share.
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }
    }
    #region events

    protected void Page_Load(object sender, EventArgs e)
    {
        // The app query string value is required, because ToString on a missing value throws
        // before anything else runs. Its value drives the voucher type list and the master
        // document filter.
        appCode = Request.QueryString["app"].ToString();

        #region Cercular Portion
        // postEventSourceID and postEventArgumentID name the hidden form fields that __doPostBack
        // fills. The confirmation script registered by TopDelete_Click reports back this way,
        // posting MyConfirmationPostBackEventTarget with the confirm result as the argument.
        string eventTarget = Request[postEventSourceID] ?? string.Empty;
        string eventArgument = Request[postEventArgumentID] ?? string.Empty;
       

            switch (eventTarget)
            {
                case "MyConfirmationPostBackEventTarget":
                    // The argument is the JavaScript confirm result, which arrives as the text
                    // "true"; the script posts back only when the user confirmed.
                    if (Convert.ToBoolean(eventArgument))
                    {
                        
                        // Deletes the detail row identified by HF_DocId, HF_DocName, the selected
                        // detail key and HF_VchrType. On a return of 1 it resets the toolbar and
                        // reloads the details for the same document number.
                        int rtn = Doc_BL.DeleteDocument(decimal.Parse(HF_DocId.Value.ToString()), HF_DocName.Value.ToString(),DocSetup_Grid.SelectedValue.ToString(),HF_VchrType.Value.ToString());

                        if (rtn == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Document Deleted Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;

                            EnableDisableTopControl();
                            Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocType.Value.ToString()), HF_DocTitle.Value.ToString());
                        }
                    }
                    break;
            }
        #endregion

        // The master page must contain a server control with ID contenttitle; otherwise the
        // as-cast yields null and the next line fails.
        HtmlGenericControl title = Master.FindControl("contenttitle") as HtmlGenericControl;
        title.InnerText = "Document Setup";

        // The message label and icons are reset at the start of every request, so only a message
        // set later in the same request is shown.
        Utilities.SetMessage(lblMessage, "", MessageType.Info);
        imgsuccess.Visible = false;
        imgerror.Visible = false;
        imgerror.Visible = false;

        if (!IsPostBack)
        {
            string vchrType = "";
             DataSet dsSystemType = new DataSet();
             dsSystemType = (DataSet)ViewState["systemType"];

            // AP selects payable voucher types for the voucher type list; any other app value
            // selects receivable.
            if (appCode == "AP") vchrType = UXUtilities.gi_PAYABLE.ToString();
            else vchrType = UXUtilities.gi_RECEIVABLE.ToString();


            // Hides the toolbar buttons this page does not use, and starts in browsing mode with
            // only New and Edit enabled.
            TopControl.TopRefreshVisible=false; 
            TopControl.TopSaveASVisible=false; 
            TopControl.TopClearVisible=false; 
            TopControl.TopViewVisible=false;
            TopControl.TopAddNewVisible=false; 
            TopControl.TopVerifyVisible=false; 
            TopControl.TopUnverifyVisible=false; 

            TopControl.TopSaveEnabled=false;
            TopControl.TopUndoEnabled=false;
            TopControl.TopNewEnabled=true; 
            TopControl.TopDeleteEnabled=false; 
            TopControl.TopEditEnabled=true; 


            this.txt_Document.Enabled = false;
            this.txt_Type.Enabled = false;
            
            IBLDocumentSetup Doc_setup_BL = new DocumentSetup_BL();

            // The voucher type list binds VT_CODE as both value and text and preselects the first
            // entry. When the query returns no rows the list is left unbound.
            DataSet dsVCHRTYPE = (DataSet)Doc_setup_BL.GetVoucherType(vchrType).GetMaster();
            int rCount=dsVCHRTYPE.Tables[0].Rows.Count;

            if (dsVCHRTYPE.Tables[0].Rows.Count > 0)
            {

                ddl_VoucherType.DataSource = dsVCHRTYPE;
                ddl_VoucherType.DataValueField = "VT_CODE";
                ddl_VoucherType.DataTextField = "VT_CODE";
                ddl_VoucherType.DataBind();
                ddl_VoucherType.SelectedIndex = 0;

            }

            // The dsVCHRTYPE variable is reused for the company list, which binds CI_CODE as value
            // and CI_NAME as text.
            dsVCHRTYPE = (DataSet)Doc_setup_BL.GetCompanyInfo().GetMaster();
            if (dsVCHRTYPE.Tables[0].Rows.Count > 0)
            {

                ddl_Comany.DataSource = dsVCHRTYPE;
                ddl_Comany.DataValueField = "CI_CODE";
                ddl_Comany.DataTextField = "CI_NAME";
                ddl_Comany.DataBind();
                ddl_Comany.SelectedIndex = 0;
            }

            // Order matters here. Load_Grid_Doc_Master sets HF_DocType (and HF_COCode when details
            // exist) from the first master and detail rows, and bind needs HF_DocType to load the
            // verification grid.
            Load_Grid_Doc_Master();

            DisableFields();
            // The footers carry the add-new controls of the verification and authority grids, so
            // they are switched on from the start.
            GridAuthorities.ShowFooter = true;
            Gridview1.ShowFooter = true;

            
            bind();

        } //<-- Post Back -->

    }

    /// <summary>
    /// Loads every master document for the current app code into the master grid, marks the first
    /// item selected and cascades into its details. The first row's DS_DOCNO and DS_DOCNAME go into
    /// HF_DocType and HF_DocTitle before the detail load, which may then overwrite HF_DocType. The
    /// empty catch swallows any exception, so a failed load shows no message.
    /// </summary>
    protected void Load_Grid_Doc_Master()
    {
        try
        {
            IBLDocumentSetup Doc_setup_BL = new DocumentSetup_BL();
            DataSet ds_HRM_EMPLOYEE = (DataSet)Doc_setup_BL.GetallDocuments(appCode).GetMaster();

            int rCount=ds_HRM_EMPLOYEE.Tables[0].Rows.Count;

            // The DataSet is bound directly here, with no paging or filter arguments, so the grid
            // receives every returned row.
            Grid_MasterDocs.DataSource = ds_HRM_EMPLOYEE;
            Grid_MasterDocs.DataBind();

            if (Grid_MasterDocs.MasterTableView.Items.Count > 0)
            {
                Grid_MasterDocs.MasterTableView.Items[0].Selected = true;
                HF_DocType.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DS_DOCNO"].ToString();
                HF_DocTitle.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DS_DOCNAME"].ToString();

                Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocType.Value.ToString()), HF_DocTitle.Value.ToString());
                
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Loads the detail rows for one document number and title, binds them to DocSetup_Grid and
    /// fills the form from the first row, or clears the form when there are none. Doc_Type is the
    /// master document number; in every call shown, CCode is the session company.
    /// </summary>
    protected void Load_Grid_Doc_Detail(string CCode, decimal Doc_Type, string DocTitle)
    {
        IBLDocumentSetup Users_BL = new DocumentSetup_BL();

        DataSet ds_HRM_EMPLOYEE = (DataSet)Users_BL.GetSpecificDocument(CCode, Doc_Type, DocTitle).GetMaster();

        int rCount = ds_HRM_EMPLOYEE.Tables[0].Rows.Count;

        // Flag columns are rewritten in place to "True" when they hold "1" and to "False"
        // otherwise, before binding. The checkboxes below and Grid_Docs_SelectedIndexChanged both
        // compare against "True", so a stored "1" shows checked and "0" or empty shows unchecked.
        foreach (DataRow dr in ds_HRM_EMPLOYEE.Tables[0].Rows)
        {
            string vCF_Printed = dr["DSD_AUTOGEN"].ToString();
            string vCF_FinalVer = dr["DSD_INITLZONPER"].ToString();
            string vCF_ShowDocName = dr["DSD_USESAMEVCHRNO"].ToString();
            string rCF_ManAutho = dr["DSD_SHOWNUMBER"].ToString();

            dr["DSD_AUTOGEN"] = (vCF_Printed == "1") ? "True" : "False";
            dr["DSD_INITLZONPER"] = (vCF_FinalVer == "1") ? "True" : "False";
            dr["DSD_USESAMEVCHRNO"] = (vCF_ShowDocName == "1") ? "True" : "False";
            dr["DSD_SHOWNUMBER"] = (rCF_ManAutho == "1") ? "True" : "False";
        }

        DocSetup_Grid.DataSource = ds_HRM_EMPLOYEE;
        DocSetup_Grid.DataBind();

        if (DocSetup_Grid.MasterTableView.Items.Count > 0)
        {
            DocSetup_Grid.MasterTableView.Items[0].Selected = true;
            txt_Document.Text = DocTitle;

            // HF_DocId and HF_DocType both take DSD_DOCID from the first detail row. The Replace
            // calls strip any literal "&nbsp;" text from each stored value.
            HF_DocId.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_DOCID"].ToString().Replace("&nbsp;", "");
            HF_DocType.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_DOCID"].ToString().Replace("&nbsp;", "");
            txt_DocumentName.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_DOCNAME"].ToString().Replace("&nbsp;", "");
            txt_Type.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_TYPE_CODE"].ToString().Replace("&nbsp;", "");
            txt_Category.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_CATEGORY"].ToString().Replace("&nbsp;", "");
            txt_EditMask.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_MASK"].ToString().Replace("&nbsp;", "");
            txt_Prefix.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_PREFIX"].ToString().Replace("&nbsp;", "");
            txt_DocumentName.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_DOCNAME"].ToString().Replace("&nbsp;", "");
            HF_DocName.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_DOCNAME"].ToString().Replace("&nbsp;", "");
            txt_FinalVerification.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_FINAL_VER"].ToString().Replace("&nbsp;", "");
            chk_AutoGeneration.Checked = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_AUTOGEN"].ToString() == "True" ? true : false;
            chk_Initialize.Checked = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_INITLZONPER"].ToString() == "True" ? true : false;
            chk_showNumber.Checked = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_SHOWNUMBER"].ToString() == "True" ? true : false;
            chk_UseSameVoucherno.Checked = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_USESAMEVCHRNO"].ToString() == "True" ? true : false;
            txt_VerLevelForVoucher.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_VERLVL_VCHR"].ToString().Replace("&nbsp;", "");

            // Setting Text on a DropDownList selects the item whose value matches, so the stored
            // voucher type has to be one of the codes bound in Page_Load.
            ddl_VoucherType.Text = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_VCHRTYPE"].ToString().Replace("&nbsp;", "");
            ddl_Comany.SelectedValue = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_CO_CODE"].ToString().Replace("&nbsp;", "");
            // HF_COCode records the company of the first detail row. GetDocType, the verification
            // and authority saves and the report handlers read it later.
            HF_COCode.Value = ds_HRM_EMPLOYEE.Tables[0].Rows[0]["DSD_CO_CODE"].ToString().Replace("&nbsp;", "");

        }
        else
        {
            // With no detail rows, HF_DocType falls back to the requested document number, so bind
            // and GetDocType still have a value. Every input is cleared and both lists are reset
            // to their first item.
            HF_DocType.Value = Doc_Type.ToString();
            txt_Type.Text = "";
            txt_Category.Text = "";
            txt_EditMask.Text = "";
            txt_Prefix.Text = "";
            txt_DocumentName.Text = "";
            txt_Document.Text = "";
            txt_FinalVerification.Text = "";
            chk_AutoGeneration.Checked = false;
            chk_Initialize.Checked = false;
            chk_showNumber.Checked = false;
            chk_UseSameVoucherno.Checked = false;
            txt_VerLevelForVoucher.Text = "";
            ddl_VoucherType.SelectedIndex = 0;
            ddl_Comany.SelectedIndex = 0;
            
            
        }


    }

    /// <summary>
    /// Builds the authorities report for the company in HF_COCode, the session site and the
    /// document in HF_DocType. The first table is renamed DocSetupAuthorities before the .rpt file
    /// is loaded, so the report finds its data under that table name; then the data and the version
    /// footer are applied.
    /// </summary>
    protected void btnPdf_Authorities_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsRptDocSetup = new DataSet();
            dsRptDocSetup = (DataSet)rptDoc_BL.GetAuthorities(HF_COCode.Value.ToString(),SiteCode, decimal.Parse(HF_DocType.Value.ToString())).GetMaster();
            if (dsRptDocSetup != null && dsRptDocSetup.Tables.Count > 0)
            {
                dsRptDocSetup.Tables[0].TableName = "DocSetupAuthorities";
            }



            string path = Server.MapPath("~/AP_REPORTS/SetUpReports/RptDocSetupAuthorities.rpt");

            CrystalDecisions.CrystalReports.Engine.ReportDocument RptDocument = new ReportDocument();
            RptDocument.Load(path);
            RptDocument.SetDataSource(dsRptDocSetup);
            // The footer joins the footer text, the current date as dd/MM/yyyy, the time in the
            // pattern "HH: mm:ss" (14:05:09 prints as "14: 05:09") and the user ID.
            string appversion1 = appversion + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "            User: " + appUser;
            RptDocument.SetParameterValue("version", appversion1);

            // The loaded report is kept in session under a fresh GUID key, and that key is passed
            // to the client-side showAlert call so the browser can refer to exactly this report.
            // Each click adds a new session entry.
            string Id = System.Guid.NewGuid().ToString();
            Session[Id] = RptDocument;
            Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + Id + "');", true);
        }
        catch (Exception sqlEx)
        {
            // Errors are only logged here; unlike btnPdf_Click, nothing is shown to the user.
            ErrorLogger.AddError(sqlEx);
        }
    }
    /// <summary>
    /// Follows the same flow as the authorities report, but renames the verification data
    /// DocSetupVerification and loads the verifications report file.
    /// </summary>
    protected void btnPdf_Verification_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsRptDocSetup = new DataSet();
            dsRptDocSetup = (DataSet)rptDoc_BL.GetVerifications(HF_COCode.Value.ToString(),SiteCode, decimal.Parse(HF_DocType.Value.ToString())).GetMaster();
            if (dsRptDocSetup != null && dsRptDocSetup.Tables.Count > 0)
            {
                dsRptDocSetup.Tables[0].TableName = "DocSetupVerification";
            }



            string path = Server.MapPath("~/AP_REPORTS/SetUpReports/RptDocSetupVerifications.rpt");

            CrystalDecisions.CrystalReports.Engine.ReportDocument RptDocument = new ReportDocument();
            RptDocument.Load(path);
            RptDocument.SetDataSource(dsRptDocSetup);
            string appversion1 = appversion + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "            User: " + appUser;
            RptDocument.SetParameterValue("version", appversion1);

            string Id = System.Guid.NewGuid().ToString();
            Session[Id] = RptDocument;
            Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + Id + "');", true);
        }
        catch (Exception sqlEx)
        {
            ErrorLogger.AddError(sqlEx);
        }
    }
    /// <summary>
    /// Builds the document setup report for the number in HF_DocType alone, with no company or site
    /// filter. On error it also shows the message on the page.
    /// </summary>
    protected void btnPdf_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsRptDocSetup = new DataSet();
            dsRptDocSetup = (DataSet)rptDoc_BL.GetDocument(decimal.Parse(HF_DocType.Value.ToString())).GetMaster();
            if (dsRptDocSetup != null && dsRptDocSetup.Tables.Count > 0)
            {
                dsRptDocSetup.Tables[0].TableName = "DocumentSetup";
            }



            string path = Server.MapPath("~/AP_REPORTS/SetUpReports/RptDocumentSetup.rpt");

            CrystalDecisions.CrystalReports.Engine.ReportDocument RptDocument = new ReportDocument();
            RptDocument.Load(path);
            RptDocument.SetDataSource(dsRptDocSetup);
            string appversion1 = appversion + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "            User: " + appUser;
            RptDocument.SetParameterValue("version", appversion1);

            string Id = System.Guid.NewGuid().ToString();
            Session[Id] = RptDocument;
            Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + Id + "');", true);
        }
        catch (Exception sqlEx)
        {
            ErrorLogger.AddError(sqlEx);
            Utilities.SetMessage(lblMessage, sqlEx.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }
    }

    /// <summary>
    /// Supplies the master grid through server-side paging over the DS_DOCNO and DS_DOCNAME
    /// columns. Failures are logged and shown on the page.
    /// </summary>
    protected void Grid_MasterDocs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {

        try
        {
            IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();
            GridPopulationCustomPaging("DS_DOCNO", "DS_DOCNAME", Grid_MasterDocs, PermCodes_OB);

        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }
    protected void DocSetup_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {

        try
        {
            IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();

        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }
    /// <summary>
    /// Configures a RadGrid for custom paging: only the current page of rows is fetched, and
    /// VirtualItemCount tells the pager the full count. The filter text of the two named columns is
    /// passed along, so both unique names must exist in the grid. Example: 45 matching records with
    /// PageSize 10 give five pages, and on the third page CurrentPageIndex is 2.
    /// </summary>
    private void GridPopulationCustomPaging(string v1, string v2, Telerik.Web.UI.RadGrid DocSetup_Grid, IBLDocumentSetup _DocSetup)
    {
        // The initial Envelope is replaced by the business call's result. Its master holds the
        // page's DataSet and its detail holds the total record count as an int.
        IEnvelope result = new Envelope();

        // The DocSetup_Grid parameter hides the field of the same name, so this method works on
        // whichever grid is passed in.
        RadGrid grid = DocSetup_Grid;
        string myColumn = v1;
        string myColumn1 = v2;

        string filterColumn = grid.MasterTableView.Columns.FindByUniqueName(v1).CurrentFilterValue;
        string filterColumn1 = grid.MasterTableView.Columns.FindByUniqueName(v2).CurrentFilterValue;

        int currentPageNoIndex = grid.CurrentPageIndex; // Our CurrentPageIndex starts from 0
        int maximumRows = grid.PageSize;

        result = _DocSetup.GridPopulationResult(currentPageNoIndex, maximumRows, filterColumn, filterColumn1);

        DataSet ds = (DataSet)result.GetMaster();

        int TotalNoofRecords = (int)result.GetDetail();

        grid.VirtualItemCount = TotalNoofRecords;
        grid.AllowPaging = true;
        grid.AllowCustomPaging = true;
        grid.DataSource = ds;


    }
    protected void DocSetup_ItemDataBound(object sender, GridItemEventArgs e)
    {

       

    }
    /// <summary>
    /// Enters edit mode for the current detail row. HF_Action becomes Edit, which sends
    /// TopSave_Click down its update branch. The master grid loses client-side selection, the
    /// detail grid keeps it, and the details panel replaces the master panel.
    /// </summary>
    private void TopEdit_Click(object sender, EventArgs e)
    {

        HF_Action.Value = "Edit";
        EnableFields();
        UXUtilities.EnableSave_UndoTopControl(TopControl);
        EnableDisablGridRows(false, Grid_MasterDocs);
        EnableDisablGridRows(true, DocSetup_Grid);
        masterGridPanel.Visible = false;
        detailsGridPanel.Visible = true;

    }
    /// <summary>
    /// Deletes the selected detail row in one of two ways. With no company in HF_COCode it only
    /// registers a confirm dialog and returns; if the user agrees, the dialog posts back and
    /// Page_Load performs the delete. Otherwise, when HF_DocId holds a value, the delete runs at
    /// once without a dialog.
    /// </summary>
    private void TopDelete_Click(object sender, EventArgs e)
    {
        if (HF_COCode.Value.ToString() == "")
        {

            // The script posts MyConfirmationPostBackEventTarget with the confirm result as its
            // argument, and that target name must match the case in Page_Load.
            string _confirmation = "var foo = window.confirm('Do you want to Delete Select Record ?');\n" +
                                "if (foo)\n" +
                                    "__doPostBack('MyConfirmationPostBackEventTarget', foo);\n";

            ClientScript.RegisterStartupScript(this.GetType(), "Confirmation", _confirmation.ToString(), true);

            return;
        }
        else if (!string.IsNullOrEmpty(HF_DocId.Value))
        {
            // This path passes HF_DocTitle as the second argument, where the confirmed path in
            // Page_Load passes HF_DocName. A return other than 1 leaves the page unchanged and
            // shows no message.
            int rtn = Doc_BL.DeleteDocument(decimal.Parse(HF_DocId.Value.ToString()), HF_DocTitle.Value.ToString(),DocSetup_Grid.SelectedValue.ToString(),HF_VchrType.Value.ToString());
           

            if (rtn == 1)
            {
                Utilities.SetMessage(lblMessage, "Document Deleted Successfully ", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;

                EnableDisableTopControl();
                Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocType.Value.ToString()), HF_DocTitle.Value.ToString());
               
                return;
            }
        }
    }
    /// <summary>
    /// Abandons the current edit: fields lock, both grids accept selection again, Save and Undo are
    /// disabled and the master panel returns. The form values are not reloaded, so typed changes
    /// stay visible until the next selection.
    /// </summary>
    private void TopUndo_Click(object sender, EventArgs e)
    {
        try
        {
            DisableFields();
            EnableDisablGridRows(true, Grid_MasterDocs);
            EnableDisablGridRows(true, DocSetup_Grid);
            UXUtilities.DisableSave_UndoTopControl(TopControl);
            masterGridPanel.Visible = true;
            detailsGridPanel.Visible = false;
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }
    }
    /// <summary>
    /// Toggles client-side column resizing, row selection and keyboard navigation on a RadGrid. It
    /// does not touch the grid's server-side Enabled state, which EnableFields and DisableFields
    /// handle.
    /// </summary>
    void EnableDisablGridRows(Boolean value,RadGrid grid)
    {
        grid.ClientSettings.Resizing.AllowColumnResize = value;
        grid.ClientSettings.Selecting.AllowRowSelect = value;
        grid.ClientSettings.AllowKeyboardNavigation = value;
    }
    /// <summary>
    /// Prepares the form for a new detail row under the selected master document. Text fields are
    /// cleared with DBNull.Value.ToString(), which is an empty string, and HF_Action becomes New so
    /// TopSave_Click inserts. HF_DocId must hold a number, set by a master selection or by a detail
    /// load that found rows, or decimal.Parse throws.
    /// </summary>
    private void TopNew_Click(object sender, EventArgs e)
    {

        masterGridPanel.Visible = false;
        detailsGridPanel.Visible = true;

        HF_Action.Value = "New";
        EnableFields();

        txt_Document.Text = HF_DocTitle.Value.ToString();
        txt_DocumentName.Text = DBNull.Value.ToString();
        txt_Category.Text = DBNull.Value.ToString();
        txt_DocumentOtherLang.Text = DBNull.Value.ToString();
        txt_EditMask.Text = DBNull.Value.ToString();
        txt_FinalVerification.Text = DBNull.Value.ToString();
        txt_ShortDocumentName.Text = DBNull.Value.ToString();
        txt_Type.Text = DBNull.Value.ToString(); 
        txt_VerLevelForVoucher.Text = DBNull.Value.ToString();
        chk_AutoGeneration.Checked = false;
        chk_Initialize.Checked = false;
        chk_showNumber.Checked = false;
        chk_UseSameVoucherno.Checked = false;
        ddl_VoucherType.SelectedIndex = 0;
        DataSet Users_BL = new DataSet();
        int max_docType=0;
        int count=0;
        // The proposed type code is the count of existing types for this document, queried with
        // empty company and site. Example: three existing rows give a type code of "3", and none
        // gives "0"; both branches of the if yield that count.
        Users_BL = (DataSet)Doc_BL.GetDocType(decimal.Parse(HF_DocId.Value), "","").GetMaster();
        if (Users_BL.Tables[0].Rows.Count == 0)
            max_docType = 0;
        else
        {
            max_docType = Users_BL.Tables[0].Rows.Count;
        }

        txt_Type.Text = max_docType.ToString();
        txt_Prefix.Text = DBNull.Value.ToString();

        // Neither grid allows client-side selection while a new row is being entered.
        EnableDisablGridRows(false, Grid_MasterDocs);
        EnableDisablGridRows(false, DocSetup_Grid);


        UXUtilities.EnableSave_UndoTopControl(TopControl);


    }
    private void setValues(ref iSherp_Core.Schema_Classes.PKG_DOCSETUP_DTL AP_Doc)
    {

    }

    /// <summary>
    /// Saves the form as a detail record: HF_Action New inserts and any other value updates. Both
    /// branches build the same PKG_DOCSETUP_DTL and store flags as "1" or "0", the inverse of
    /// Load_Grid_Doc_Detail's True/False rewrite. A missing field throws into the catch, which
    /// shows the message and keeps Save and Undo enabled for a retry.
    /// </summary>
    private void TopSave_Click(object sender, EventArgs e)
    {
        IEnvelope Result = new Envelope();

        if (HF_Action.Value.ToString() == "New")
        {
            try
            {
                iSherp_Core.Schema_Classes.PKG_DOCSETUP_DTL AP_Doc = new iSherp_Core.Schema_Classes.PKG_DOCSETUP_DTL();

                // HF_DocId must parse as a decimal; a parse failure lands in the same catch as a
                // validation error.
                AP_Doc.DSD_DOCID = decimal.Parse(HF_DocId.Value.ToString());
                AP_Doc.DSD_TYPE_CODE = txt_Type.Text; 
                AP_Doc.DSD_DOCNAME = txt_DocumentName.Text; 
                AP_Doc.DSD_PREFIX = txt_Prefix.Text;
                AP_Doc.DSD_MASK = txt_EditMask.Text;
                AP_Doc.DSD_AUTOGEN = chk_AutoGeneration.Checked == true ? "1" : "0";
                AP_Doc.DSD_INITLZONPER = chk_Initialize.Checked == true ? "1" : "0";
                AP_Doc.DSD_SHOWNUMBER = chk_showNumber.Checked == true ? "1" : "0";
                AP_Doc.DSD_USESAMEVCHRNO = chk_UseSameVoucherno.Checked == true ? "1" : "0";
                AP_Doc.DSD_VCHRTYPE = ddl_VoucherType.SelectedValue.ToString(); 
                AP_Doc.DSD_CO_CODE = ddl_Comany.SelectedValue.ToString();
                // HF_COCode takes the chosen company before validation runs, so it changes even
                // when the save is rejected. TopDelete_Click, GetDocType and the report handlers
                // read it afterwards.
                HF_COCode.Value = ddl_Comany.SelectedValue.ToString();
                
                AP_Doc.DSD_MODIFIEDWHEN = DateTime.Now;
                AP_Doc.DSD_MODIFIEDBY = appUser;

                AP_Doc.DSD_SHORT_DOCNAME = txt_ShortDocumentName.Text;
                // An empty company choice falls back to the session company, so the company check
                // below fails only when both are empty.
                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_CO_CODE)) AP_Doc.DSD_CO_CODE = CompanyCode;
                AP_Doc.DSD_FINAL_VER = txt_FinalVerification.Text;
                AP_Doc.DSD_CATEGORY = txt_Category.Text;
                AP_Doc.DSD_SITE_CODE = SiteCode;

                // Name, type code, voucher type, company and edit mask are required, checked in
                // that order, and the first one missing decides the message.
                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_DOCNAME))
                    throw new Exception("You have not specified Document Name.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_TYPE_CODE))
                    throw new Exception("You have not specified Document Type.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_VCHRTYPE))
                    throw new Exception("You have not specified Voucher Type.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_CO_CODE))
                    throw new Exception("Company Code can not be null.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_MASK))
                    throw new Exception("Edit Mask can not be null");

                Result.SetMaster(AP_Doc);

                // Only a return of 1 counts as success; any other value leaves the form in edit
                // mode with no message.
                int rtn = Doc_BL.Insert(Result);
                if (rtn == 1)
                {
                    Utilities.SetMessage(lblMessage, "Document Added Successfully ", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    // The details are reloaded for the session company rather than the chosen one,
                    // and the first returned row is selected and shown in the form.
                    Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocId.Value.ToString()), HF_DocTitle.Value.ToString());
                    DisableFields();
                    EnableDisablGridRows(true, Grid_MasterDocs);
                    EnableDisablGridRows(true, DocSetup_Grid);
                    masterGridPanel.Visible = true;
                    detailsGridPanel.Visible = false;

                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            
        }
        else
        {
            try
            {
                iSherp_Core.Schema_Classes.PKG_DOCSETUP_DTL AP_Doc = new iSherp_Core.Schema_Classes.PKG_DOCSETUP_DTL();

                AP_Doc.DSD_DOCID = decimal.Parse(HF_DocId.Value.ToString());
                AP_Doc.DSD_TYPE_CODE = txt_Type.Text; 
                AP_Doc.DSD_DOCNAME = txt_DocumentName.Text;
                AP_Doc.DSD_PREFIX = txt_Prefix.Text;
                AP_Doc.DSD_MASK = txt_EditMask.Text;
                AP_Doc.DSD_AUTOGEN = chk_AutoGeneration.Checked == true ? "1" : "0";
                AP_Doc.DSD_INITLZONPER = chk_Initialize.Checked == true ? "1" : "0";
                AP_Doc.DSD_SHOWNUMBER = chk_showNumber.Checked == true ? "1" : "0";
                AP_Doc.DSD_USESAMEVCHRNO = chk_UseSameVoucherno.Checked == true ? "1" : "0";
                AP_Doc.DSD_VCHRTYPE = ddl_VoucherType.SelectedValue.ToString();
                AP_Doc.DSD_CO_CODE = ddl_Comany.SelectedValue.ToString();
                HF_COCode.Value = ddl_Comany.SelectedValue.ToString();
                AP_Doc.DSD_MODIFIEDWHEN = DateTime.Now;
                AP_Doc.DSD_MODIFIEDBY = appUser;

                AP_Doc.DSD_SHORT_DOCNAME = txt_ShortDocumentName.Text;
                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_CO_CODE)) AP_Doc.DSD_CO_CODE = CompanyCode;
                AP_Doc.DSD_FINAL_VER = txt_FinalVerification.Text;
                AP_Doc.DSD_CATEGORY = txt_Category.Text;
                AP_Doc.DSD_SITE_CODE = SiteCode;

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_DOCNAME))
                    throw new Exception("You have not specified Document Name.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_TYPE_CODE))
                    throw new Exception("You have not specified Document Type.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_VCHRTYPE))
                    throw new Exception("You have not specified Voucher Type.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_CO_CODE))
                    throw new Exception("Company Code can not be null.");

                if (string.IsNullOrWhiteSpace(AP_Doc.DSD_MASK))
                    throw new Exception("Edit Mask can not be null");
                IEnvelope envelope = new Envelope();
                envelope.SetMaster(AP_Doc);
                // The update path sends a fresh envelope through Edit. On success it does what the
                // insert path does and also restores the toolbar buttons through
                // EnableDisableTopControl.
                int rtn = Doc_BL.Edit(envelope);
                if (rtn == 1)
                {
                    Utilities.SetMessage(lblMessage, "Document Updated Successfully", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocId.Value.ToString()), HF_DocTitle.Value.ToString());
                    DisableFields();
                    EnableDisableTopControl();
                    EnableDisablGridRows(true, Grid_MasterDocs);
                    EnableDisablGridRows(true, DocSetup_Grid);
                    masterGridPanel.Visible = true;
                    detailsGridPanel.Visible = false;

                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
                
                   
        }

    }
   

    /// <summary>
    /// Copies the selected detail row's cell texts into the form, and each Replace removes the
    /// "&amp;nbsp;" text an empty cell can carry. Flag cells are compared with "True", the text
    /// that Load_Grid_Doc_Detail writes into those columns before binding.
    /// </summary>
    protected void Grid_Docs_SelectedIndexChanged(object sender, EventArgs e)
    {
        if ((((Telerik.Web.UI.RadGrid)sender).SelectedItems.Count > 0))
        {
            txt_Document.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_DOCNAME"].Text.Replace("&nbsp;", "");
            HF_DocName.Value = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_DOCNAME"].Text.Replace("&nbsp;", "");
            txt_Type.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_TYPE_CODE"].Text.Replace("&nbsp;", "");
            // HF_DocType is copied from HF_DocId rather than from the row, so it keeps the current
            // master document number.
            HF_DocType.Value = HF_DocId.Value;
            txt_Category.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_CATEGORY"].Text.Replace("&nbsp;", "");
            txt_EditMask.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_MASK"].Text.Replace("&nbsp;", "");
            txt_Prefix.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_PREFIX"].Text.Replace("&nbsp;", "");
            txt_DocumentName.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_DOCNAME"].Text.Replace("&nbsp;", "");
            // txt_Document is written twice, and this DSD_Document cell is the value that remains.
            txt_Document.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_Document"].Text.Replace("&nbsp;", "");
            txt_FinalVerification.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_FINAL_VER"].Text.Replace("&nbsp;", "");
            chk_AutoGeneration.Checked = (((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_AUTOGEN"].Text == "True") ? true : false;
            chk_Initialize.Checked = (((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_INITLZONPER"].Text == "True") ? true : false;
            chk_showNumber.Checked = (((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_SHOWNUMBER"].Text == "True") ? true : false;
            chk_UseSameVoucherno.Checked = (((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_USESAMEVCHRNO"].Text == "True") ? true : false;
            txt_VerLevelForVoucher.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_VERLVL_VCHR"].Text.Replace("&nbsp;", "");
            ddl_VoucherType.Text = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_VCHRTYPE"].Text.Replace("&nbsp;", "");

            // HF_VchrType keeps the row's voucher type for the delete calls in Page_Load and
            // TopDelete_Click.
            HF_VchrType.Value = ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_VCHRTYPE"].Text.Replace("&nbsp;", "");
            // An empty company cell falls back to the session company code.
            ddl_Comany.SelectedValue = 
                !string.IsNullOrEmpty(((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_CO_CODE"].Text.Replace("&nbsp;", "")) 
                ? ((GridDataItem)((Telerik.Web.UI.RadGrid)sender).SelectedItems[0])["DSD_CO_CODE"].Text.Replace("&nbsp;", "") : UXUtilities.CompanyCode;

        }
        else
        {
            // With no selection, HF_DocType is emptied, which makes bind and bindAuthorities
            // return without loading, and the form is cleared.
            HF_DocType.Value = "";
            txt_Document.Text = "";
            txt_Type.Text = "";
            txt_Category.Text = "";
            txt_EditMask.Text = "";
            txt_Prefix.Text = "";
            txt_DocumentName.Text = "";
            txt_Document.Text = "";
            txt_FinalVerification.Text = "";
            chk_AutoGeneration.Checked = false;
            chk_Initialize.Checked = false;
            chk_showNumber.Checked = false;
            chk_UseSameVoucherno.Checked = false;
            txt_VerLevelForVoucher.Text = "";
            ddl_VoucherType.SelectedIndex = 0;
           
            ddl_Comany.SelectedIndex = 0;
            
        }

    }

    
    protected void GridDetail_ItemDataBound(object sender, GridItemEventArgs e)
    {
        try
        {
            if ((e.Item is GridDataItem))
            {

            }
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }
    
    /// <summary>
    /// Reacts to a new master document. It reads the DS_DOCNO, DS_DOCNAME and DS_VERSEQ key values
    /// of the selection, loads that document's details, sets the radio choice and rebinds the
    /// verification grid. The grid must declare these three key names, and the casts require
    /// DS_DOCNO to be a decimal and DS_VERSEQ a string.
    /// </summary>
    protected void Grid_MasterDocs_SelectedIndexChanged(object sender, EventArgs e)
    {
        string vreseq="";
        foreach (DictionaryEntry de in Grid_MasterDocs.SelectedValues)
        {
            
            if (de.Key.ToString() == "DS_DOCNO")
            {
                decimal vDocId = (decimal)de.Value;
                HF_DocId.Value = vDocId.ToString();
            }

            if (de.Key.ToString() == "DS_DOCNAME")
            {
                txt_Document.Text =(string)de.Value;
                HF_DocTitle.Value = (string)de.Value;
            }

            if (de.Key.ToString() == "DS_VERSEQ")
                vreseq = (string)de.Value;

           
        }

        // Details load before bind because Load_Grid_Doc_Detail sets HF_DocType, which bind uses
        // to fetch verifications.
        if (((Telerik.Web.UI.RadGrid)sender).SelectedItems.Count > 0)
        {
            Load_Grid_Doc_Detail(CompanyCode, decimal.Parse(HF_DocId.Value.ToString()), HF_DocTitle.Value.ToString());

            // The radio list selects the item whose value equals DS_VERSEQ.
            rdb_RandomSeqencial.SelectedValue =  vreseq ;
            bind();
        }

    }
    #endregion

   
    /// <summary>
    /// Binds the verification grid for the document in HF_DocType under the session company and
    /// site, or returns at once when HF_DocType is empty. When no verifications exist it binds a
    /// single row of empty strings instead, because a GridView with no rows does not render its
    /// footer, and the footer holds the controls for adding the first verification.
    /// </summary>
    public void bind()
    {
        try
        {

            IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();
            if (string.IsNullOrEmpty(HF_DocType.Value.ToString())) return;
            DataSet ds_AP_DOCSETDTL_VERIFICATION = (DataSet)PermCodes_OB.GetVerifications(CompanyCode,SiteCode,decimal.Parse(HF_DocType.Value.ToString())).GetMaster();

            Gridview1.DataSource = null;
            if (ds_AP_DOCSETDTL_VERIFICATION.Tables[0].Rows.Count > 0)
            {

                Gridview1.DataSource = ds_AP_DOCSETDTL_VERIFICATION;
                Gridview1.DataBind();


            }
            else
            {
                // The placeholder table is built fresh in the shared dt field with string columns
                // and one row of empty values.
                dt = new DataTable();

                dt.Columns.Add(new DataColumn("DSV_PRGID", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_USERID", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_VERLVL", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_PRN_FTR", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_FTR_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_BMP_PATH", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_FTR_PRNLOC", typeof(string)));
                dt.Columns.Add(new DataColumn("DUMMY", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("DSV_SITE_CODE", typeof(string)));

                DataRow dr = dt.NewRow();

                dr["DSV_PRGID"] = "";
                dr["DSV_USERID"] = "";
                dr["DSV_VERLVL"] = "";
                dr["DSV_DESC"] = "";
                dr["DSV_PRN_FTR"] = "";
                dr["DSV_FTR_DESC"] = "";
                dr["DSV_BMP_PATH"] = "";
                dr["DSV_FTR_PRNLOC"] = "";
                dr["DUMMY"] = "";
                dr["DSV_CO_CODE"] = "";
                dr["DSV_SITE_CODE"] = "";

                dt.Rows.Add(dr);

                Gridview1.DataSource = dt;
                Gridview1.DataBind();

            }
            Gridview1.ShowFooter = true;
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }

    /// <summary>
    /// Puts the clicked row in edit mode. The rebind is needed so GridView1_RowDataBound sees the
    /// edit state and fills the edit template. The footer is disabled before and after because the
    /// rebind recreates the footer row, and this blocks an add while a row is being edited.
    /// </summary>
    protected void Gridview1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        Gridview1.FooterRow.Enabled = false;
        Gridview1.EditIndex = e.NewEditIndex;
        bind();
        Gridview1.FooterRow.Enabled = false;
    }

    /// <summary>
    /// Saves the edited verification row. The key fields come from HF_DocType, HF_COCode and the
    /// session site, and the image path comes from HF_Path, which the upload commands fill. On
    /// success or any non-1 return the grid leaves edit mode and is rebound; on an exception it
    /// stays in edit mode and shows the message.
    /// </summary>
    protected void Gridview1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            iSherp_Core.Schema_Classes.PKG_DOCSETUP_VER agegroup = new iSherp_Core.Schema_Classes.PKG_DOCSETUP_VER();
            IEnvelope Result = new Envelope();

            agegroup.DSV_PRGID = decimal.Parse(HF_DocType.Value.ToString());

            DropDownList ddlUserid = ((DropDownList)Gridview1.Rows[e.RowIndex].FindControl("ddlUserid_Edit"));
            agegroup.DSV_USERID  = ddlUserid.SelectedValue.ToString();

            TextBox txtLevel = ((TextBox)Gridview1.Rows[e.RowIndex].FindControl("txtLevel_Edit"));
            agegroup.DSV_VERLVL = txtLevel.Text;

            TextBox txtLevelDesc = ((TextBox)Gridview1.Rows[e.RowIndex].FindControl("txtLevelDesc_Edit"));
            agegroup.DSV_DESC = txtLevelDesc.Text;

            CheckBox chkprintfooter = ((CheckBox)Gridview1.Rows[e.RowIndex].FindControl("chkprintfooter_Edit"));
            agegroup.DSV_PRN_FTR  = chkprintfooter.Checked == true ? "1" : "0";

            TextBox txtFooterDesc = ((TextBox)Gridview1.Rows[e.RowIndex].FindControl("txtFooterDesc_Edit"));
            agegroup.DSV_FTR_DESC = txtFooterDesc.Text;

            FileUpload FilUpload = ((FileUpload)Gridview1.Rows[e.RowIndex].FindControl("FilUpload_Edit"));
            agegroup.DSV_BMP_PATH = HF_Path.Value.ToString();

            DropDownList ddlpritnLoc = ((DropDownList)Gridview1.Rows[e.RowIndex].FindControl("ddlpritnLoc_Edit"));
            agegroup.DSV_FTR_PRNLOC = ddlpritnLoc.SelectedValue.ToString();

            agegroup.DSV_CO_CODE = HF_COCode.Value.ToString();

            agegroup.DSV_SITE_CODE   = SiteCode.ToString();

            // "Please Select" is the first item that GridView1_RowDataBound inserts, with the same
            // text and value, so this catches a row saved without choosing a user.
            if (ddlUserid.Text.Equals("Please Select"))
                throw new Exception("Please Select User ID.");

            Result.SetMaster(agegroup);

            int rtn = Doc_BL.UpdateVerifications(Result);

            if (rtn == 1)
            {
                Utilities.SetMessage(lblMessage, "Document Updated Successfully", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;
            }
            Gridview1.EditIndex = -1;
            bind();
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            return;
        }
        
    }

    /// <summary>
    /// Deletes the verification identified by document number, the row's user and level, company
    /// and site, then rebinds. The user and level come from the read-only item template controls of
    /// that row.
    /// </summary>
    protected void Gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        DropDownList ddlUserid = ((DropDownList)Gridview1.Rows[e.RowIndex].FindControl("ddlUserid_Item"));
        TextBox txtLevel = ((TextBox)Gridview1.Rows[e.RowIndex].FindControl("txtLevel_Item"));

        int rtn = Doc_BL.DeleteVerfication(decimal.Parse(HF_DocType.Value.ToString()), ddlUserid.SelectedValue.ToString(), txtLevel.Text, HF_COCode.Value.ToString(), SiteCode.ToString());

     
        bind();
    }

    /// <summary>
    /// Handles the verification grid's custom commands, and every command, the upload ones
    /// included, ends by rebinding the grid.
    /// </summary>
    protected void Gridview1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            iSherp_Core.Schema_Classes.PKG_DOCSETUP_VER agegroup = new iSherp_Core.Schema_Classes.PKG_DOCSETUP_VER();

            if (e.CommandName.Equals("UploadEdit"))
            {
                // FindControl on the button searches its naming container, which is the grid row,
                // so the FileUpload found belongs to the same row.
                Button btn = e.CommandSource as Button;

                Response.Write(btn.Parent.Parent.GetType().ToString());

                FileUpload fileupload = btn.FindControl("FilUpload_Edit") as FileUpload;
                if (fileupload.HasFile)
                {
                    // Only the path string is kept, in HF_Path, for the next update or add, and
                    // this handler does not save the file content. Both upload commands write the
                    // same hidden field, so the last upload wins.
                    FileInfo file = new FileInfo(fileupload.PostedFile.FileName);
                    HF_Path.Value = file.FullName;

                }
                else
                {

                }

            }
            if (e.CommandName.Equals("UploadFooter"))
            {
                Button btn = e.CommandSource as Button;

                Response.Write(btn.Parent.Parent.GetType().ToString());

                FileUpload fileupload = btn.FindControl("FilUpload_Footer") as FileUpload;
                if (fileupload.HasFile)
                {
                    FileInfo file = new FileInfo(fileupload.PostedFile.FileName);
                    HF_Path.Value = file.FullName;
                }
                else
                {

                }

            }
            // Adds a verification from the footer controls, filling the same fields as
            // Gridview1_RowUpdating.
            if (e.CommandName.Equals("AddNew")) //add a new row
            {
                IEnvelope Result = new Envelope();

                agegroup.DSV_PRGID = decimal.Parse(HF_DocType.Value.ToString());
                DropDownList ddlUserid = (DropDownList)Gridview1.FooterRow.FindControl("ddlUserid_Footer");
                agegroup.DSV_USERID = ddlUserid.SelectedValue.ToString();
                TextBox txtLevel = (TextBox)Gridview1.FooterRow.FindControl("txtLevel_Footer");
                agegroup.DSV_VERLVL = txtLevel.Text;
                TextBox txtLevelDesc = (TextBox)Gridview1.FooterRow.FindControl("txtLevelDesc_Footer");
                agegroup.DSV_DESC = txtLevelDesc.Text;
                CheckBox chkprintfooter = ((CheckBox)Gridview1.FooterRow.FindControl("chkprintfooter_Footer"));
                agegroup.DSV_PRN_FTR = chkprintfooter.Checked == true ? "1" : "0";
                TextBox txtFooterDesc = (TextBox)Gridview1.FooterRow.FindControl("txtFooterDesc_Footer");
                agegroup.DSV_FTR_DESC = txtFooterDesc.Text;
                FileUpload FilUpload = ((FileUpload)Gridview1.FooterRow.FindControl("FilUpload_Footer"));
                agegroup.DSV_BMP_PATH = HF_Path.Value.ToString();
                DropDownList ddlpritnLoc = (DropDownList)Gridview1.FooterRow.FindControl("ddlpritnLoc_Footer");
                agegroup.DSV_FTR_PRNLOC = ddlpritnLoc.SelectedValue.ToString();
                agegroup.DSV_CO_CODE = HF_COCode.Value.ToString();
                agegroup.DSV_SITE_CODE = SiteCode.ToString();

                // In GridView1_RowDataBound the footer user list gets no "Please Select" item,
                // unlike the item and edit lists.
                if (ddlUserid.Text.Equals("Please Select"))
                    throw new Exception("Please Select User ID.");

                Result.SetMaster(agegroup);

                int rtn = Doc_BL.CreateVerifications(Result);
                if (rtn == 1)
                {
                    Utilities.SetMessage(lblMessage, "Document Created Successfully", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                }

            } //end of add new row
            if (e.CommandName.Equals("Delete"))
            {

            }

            bind();
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }
    }
    //cancel editing mode
    protected void Gridview1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Leaves edit mode and rebinds, enabling the footer on both sides of the rebind so the
        // recreated footer row accepts input.
        Gridview1.FooterRow.Enabled = true;
        Gridview1.EditIndex = -1;
        bind();
        Gridview1.FooterRow.Enabled = true;
    }

    /// <summary>
    /// Fills the dropdowns and checkboxes of each verification row as it binds. Footer rows get the
    /// user list. Read-only and edit rows get the list plus a "Please Select" first item, then
    /// select the value held in a hidden label of the same row. GetUsers runs a separate query for
    /// every row bound.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
       
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            DropDownList ddlUserid_Footer = ((DropDownList)e.Row.FindControl("ddlUserid_Footer"));
            ddlUserid_Footer.DataSource = GetUsers();
            ddlUserid_Footer.DataValueField = "USR_ID";
            ddlUserid_Footer.DataTextField = "USR_NAME";
            ddlUserid_Footer.DataBind();
        }
        // A data row without the Edit flag is read-only: its inputs are filled from the labels and
        // then disabled, so values change only through the edit template.
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) == 0)//if the row is not in edit mode
        {
           

            TextBox txtLevel = ((TextBox)e.Row.FindControl("txtLevel_Item"));
            TextBox txtLevelDesc = ((TextBox)e.Row.FindControl("txtLevelDesc_Item"));
            TextBox txtFooterDesc = ((TextBox)e.Row.FindControl("txtFooterDesc_Item"));

            DropDownList ddlUserid = ((DropDownList)e.Row.FindControl("ddlUserid_Item"));
            ddlUserid.DataSource = GetUsers();
            ddlUserid.DataValueField = "USR_ID";
            ddlUserid.DataTextField = "USR_NAME";
            ddlUserid.DataBind();

            ddlUserid.Items.Insert(0, "Please Select");
            Label Labelddluserid = ((Label)e.Row.FindControl("lblUserid_Item"));

            ddlUserid.SelectedValue = Labelddluserid.Text;


            DropDownList ddlpritnLoc = ((DropDownList)e.Row.FindControl("ddlpritnLoc_Item"));
            Label Labelddlpritnloc = ((Label)e.Row.FindControl("lblprintLoc_Item"));

            ddlpritnLoc.SelectedValue = Labelddlpritnloc.Text;

            

            CheckBox chkprintfooter = ((CheckBox)e.Row.FindControl("chkprintfooter_Item"));

            Label Labelprintfooter = ((Label)e.Row.FindControl("lblprintfooter_Item"));
            // The print footer flag is stored as "1" or "0", and only "1" checks the box.
            chkprintfooter.Checked = (Labelprintfooter.Text == "1" ? true : false);


            chkprintfooter.Enabled = false;
            
            ddlpritnLoc.Enabled = false;
            txtLevel.Enabled = false;
            txtLevelDesc.Enabled = false;
            txtFooterDesc.Enabled = false;
            ddlUserid.Enabled = false;
        }
        // Edit rows show the FileUpload, hide the stored path label and enable all inputs.
        if ((e.Row.RowState & DataControlRowState.Edit) == DataControlRowState.Edit)//if the row is in edit mode
        {
            DropDownList ddlUserid = (DropDownList)e.Row.FindControl("ddlUserid_Edit");
            ddlUserid.DataSource = GetUsers();
            ddlUserid.DataValueField = "USR_ID";
            ddlUserid.DataTextField = "USR_NAME";
            ddlUserid.DataBind();

            ddlUserid.Items.Insert(0, "Please Select");
            Label Labelddluserid = ((Label)e.Row.FindControl("lblUserid_Edit"));

            ddlUserid.SelectedValue = Labelddluserid.Text;


            DropDownList ddlpritnLoc = ((DropDownList)e.Row.FindControl("ddlpritnLoc_Edit"));
            Label Labelddlpritnloc = ((Label)e.Row.FindControl("lblprintLoc_Edit"));

            ddlpritnLoc.SelectedValue = Labelddlpritnloc.Text;

            CheckBox chkprintfooter = ((CheckBox)e.Row.FindControl("chkprintfooter_Edit"));

            Label Labelprintfooter = ((Label)e.Row.FindControl("lblprintfooter_Edit"));
            chkprintfooter.Checked = (Labelprintfooter.Text == "1" ? true : false);

            FileUpload FilUpload = ((FileUpload)e.Row.FindControl("FilUpload_Edit"));
            FilUpload.Visible = true;

            Label Labellocationpath = ((Label)e.Row.FindControl("lblLocationPath_Edit"));
            Labellocationpath.Visible = false;

            
            TextBox txtLevel = ((TextBox)e.Row.FindControl("txtLevel_Edit"));
            TextBox txtLevelDesc = ((TextBox)e.Row.FindControl("txtLevelDesc_Edit"));
            TextBox txtFooterDesc = ((TextBox)e.Row.FindControl("txtFooterDesc_Edit"));


            chkprintfooter.Enabled = true;
           
            ddlpritnLoc.Enabled = true;
            ddlUserid.Enabled = true;
            txtLevel.Enabled =  true;
            txtLevelDesc.Enabled = true;
            txtFooterDesc.Enabled = true;
            FilUpload.Enabled = true;

        }
    }
    /// <summary>
    /// Changes the page and rebinds so the new page's rows are bound.
    /// </summary>
    protected void Gridview1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        Gridview1.PageIndex = e.NewPageIndex;
        bind();
    }
    protected void rdb_RandomSeqencial_SelectedIndexChanged(object sender, EventArgs e)
    {
    }




    #region Authorities

    /// <summary>
    /// Binds the authorities grid for HF_DocType under the session company and site. It uses the
    /// same placeholder-row approach as bind, so the footer for adding the first authority still
    /// renders when none exist.
    /// </summary>
    public void bindAuthorities()
    {
        try
        {

            IBLDocumentSetup PermCodes_OB = new DocumentSetup_BL();
            if(string.IsNullOrEmpty(HF_DocType.Value.ToString())) return;
            DataSet ds_docAuthorities = (DataSet)PermCodes_OB.GetAuthorities(CompanyCode,SiteCode,decimal.Parse(HF_DocType.Value.ToString())).GetMaster();

            GridAuthorities.DataSource = null;
            if (ds_docAuthorities.Tables[0].Rows.Count > 0)
            {

                GridAuthorities.DataSource = ds_docAuthorities;
                GridAuthorities.DataBind();
            }
            else
            {
                dt = new DataTable();

                dt.Columns.Add(new DataColumn("DSU_DOCID", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_TYPE_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_USERID", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_ACCESS", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_CREATEDBY", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_EDIT_VER", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_CREATEDWHEN", typeof(string)));

                dt.Columns.Add(new DataColumn("DSU_MODIFIEDBY", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_MODIFIEDWHEN", typeof(string)));
                dt.Columns.Add(new DataColumn("DSU_DOC_NAME", typeof(string)));
                dt.Columns.Add(new DataColumn("DUMMY", typeof(string)));


                DataRow dr = dt.NewRow();

                dr["DSU_DOCID"] = "";
                dr["DSU_TYPE_CODE"] = "";
                dr["DSU_USERID"] = "";
                dr["DSU_ACCESS"] = "";
                dr["DSU_CREATEDBY"] = "";
                dr["DSU_EDIT_VER"] = "";
                dr["DSU_CREATEDWHEN"] = "";
                dr["DSU_MODIFIEDBY"] = "";
                dr["DSU_MODIFIEDWHEN"] = "";
                dr["DSU_DOC_NAME"] = "";
                dr["DUMMY"] = "";

                dt.Rows.Add(dr);

                GridAuthorities.DataSource = dt;
                GridAuthorities.DataBind();

            }
            GridAuthorities.ShowFooter = true;
        }
        catch (Exception Ex)
        {
            ErrorLogger.AddError(Ex);
            Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }

    /// <summary>
    /// Sets the edit index and disables the footer; the grid is not rebound here, unlike in
    /// Gridview1_RowEditing.
    /// </summary>
    protected void GridAuthorities_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridAuthorities.FooterRow.Enabled = false;
        GridAuthorities.EditIndex = e.NewEditIndex;
        GridAuthorities.FooterRow.Enabled = false;

    }

    /// <summary>
    /// Saves an edited authority row. The type code and document name come from the type dropdown's
    /// value and text, the user from the user dropdown, and access from the checkbox as "1" or "0".
    /// Created and modified details both take the current user and time, and the edit version is
    /// "0". This handler catches no exceptions.
    /// </summary>
    protected void GridAuthorities_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

        iSherp_Core.Schema_Classes.PKG_DOCSETDTL_USR agegroup = new iSherp_Core.Schema_Classes.PKG_DOCSETDTL_USR();
        IEnvelope Result = new Envelope();

        agegroup.DSU_DOCID = decimal.Parse(HF_DocType.Value.ToString());
        DropDownList ddltypecode = ((DropDownList)GridAuthorities.Rows[e.RowIndex].FindControl("ddlTypeCode_Edit"));
        agegroup.DSU_TYPE_CODE  = ddltypecode.SelectedValue.ToString();
        agegroup.DSU_DOC_NAME = ddltypecode.SelectedItem.Text;
        DropDownList ddluserddu = ((DropDownList)GridAuthorities.Rows[e.RowIndex].FindControl("ddlUserDsu_Edit"));
        agegroup.DSU_USERID = ddluserddu.SelectedValue.ToString();
        CheckBox chkAccess = ((CheckBox)GridAuthorities.Rows[e.RowIndex].FindControl("chkAccess_Edit"));
        agegroup.DSU_ACCESS =chkAccess.Checked == true ? "1" : "0" ;

        agegroup.DSU_EDIT_VER = "0";
        agegroup.DSU_CREATEDBY = appUser;
        agegroup.DSU_CREATEDWHEN = DateTime.Now;
        agegroup.DSU_MODIFIEDBY = appUser;
        agegroup.DSU_MODIFIEDWHEN = DateTime.Now;

                if (ddltypecode.Text.Equals("Please Select"))
                    throw new Exception("Please Select User ID.");
                if (ddluserddu.Text.Equals("Please Select"))
                    throw new Exception("Please Select User ID.");
                Result.SetMaster(agegroup);

                int rtn = Doc_BL.UpdateAuthorities(Result);

                if (rtn == 1)
                {
                    Utilities.SetMessage(lblMessage, "Document Updated Successfully", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                }
                Gridview1.EditIndex = -1;
        
    }

    /// <summary>
    /// Deletes the authority identified by the row's document ID label, type code, user and access
    /// label text. The return value is not checked and the grid is not rebound.
    /// </summary>
    protected void GridAuthorities_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        DropDownList ddluserddu = ((DropDownList)GridAuthorities.Rows[e.RowIndex].FindControl("ddlUserDsu_Item")); 
        DropDownList ddltypecode = ((DropDownList)GridAuthorities.Rows[e.RowIndex].FindControl("ddlTypeCode_Item"));
        Label lblDocId = ((Label)GridAuthorities.Rows[e.RowIndex].FindControl("lblDocID_Item"));
        Label lblAccess = ((Label)GridAuthorities.Rows[e.RowIndex].FindControl("lblAccess_Item"));
        
        
        TextBox txtLevel = ((TextBox)GridAuthorities.Rows[e.RowIndex].FindControl("txtLevel_Item"));


        int rtn = Doc_BL.DeleteAuthorities(decimal.Parse(lblDocId.Text), ddltypecode.SelectedValue.ToString(), ddluserddu.SelectedValue.ToString(), lblAccess.Text);


    }

    /// <summary>
    /// Adds an authority from the footer controls with the same field rules as
    /// GridAuthorities_RowUpdating. Only the AddNew command is handled, and no rebind follows.
    /// </summary>
    protected void GridAuthorities_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        iSherp_Core.Schema_Classes.PKG_DOCSETDTL_USR agegroup = new iSherp_Core.Schema_Classes.PKG_DOCSETDTL_USR();
        
        if (e.CommandName.Equals("AddNew")) //add a new row
        {

            IEnvelope Result = new Envelope();

            agegroup.DSU_DOCID = decimal.Parse(HF_DocType.Value.ToString());
            DropDownList ddltypecode = (DropDownList)GridAuthorities.FooterRow.FindControl("ddlTypeCode_Footer");
            agegroup.DSU_TYPE_CODE = ddltypecode.SelectedValue.ToString();
            agegroup.DSU_DOC_NAME = ddltypecode.SelectedItem.Text;
            DropDownList ddluserddu = (DropDownList)GridAuthorities.FooterRow.FindControl("ddlUserDsu_Footer");
            agegroup.DSU_USERID = ddluserddu.SelectedValue.ToString();
            CheckBox chkAccess = (CheckBox)GridAuthorities.FooterRow.FindControl("chkAccess_Footer");
            agegroup.DSU_ACCESS = chkAccess.Checked == true ? "1" : "0";
            agegroup.DSU_EDIT_VER = "0";
            agegroup.DSU_CREATEDBY = appUser;
            agegroup.DSU_CREATEDWHEN = DateTime.Now;
            agegroup.DSU_MODIFIEDBY = appUser;
            agegroup.DSU_MODIFIEDWHEN = DateTime.Now;

                    if (ddltypecode.Text.Equals("Please Select"))
                        throw new Exception("Please Select User ID.");
                    if (ddluserddu.Text.Equals("Please Select"))
                        throw new Exception("Please Select User ID.");
                    Result.SetMaster(agegroup);

                    int rtn = Doc_BL.CreateAuthorities(Result);
                    if (rtn == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Document Created Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                    }
                } 
    }


    /// <summary>
    /// Leaves edit mode with the footer enabled; no rebind follows.
    /// </summary>
    protected void GridAuthorities_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridAuthorities.FooterRow.Enabled = true;
        GridAuthorities.EditIndex = -1;
        GridAuthorities.FooterRow.Enabled = true;
    }


    /// <summary>
    /// Fills the authority rows as they bind. Footer dropdowns get document types from GetDocType
    /// and users from GetUsers. Read-only rows get both lists with a "Please Select" first item,
    /// select the values from hidden labels and are then disabled. GetDocType needs HF_DocType and
    /// HF_COCode set beforehand.
    /// </summary>
    protected void GridAuthorities_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            DropDownList ddlTypeCode_Footer = ((DropDownList)e.Row.FindControl("ddlTypeCode_Footer"));
            ddlTypeCode_Footer.DataSource = GetDocType();
            ddlTypeCode_Footer.DataValueField = "DSD_TYPE_CODE";
            ddlTypeCode_Footer.DataTextField = "DSD_DOCNAME";
            ddlTypeCode_Footer.DataBind();

            DropDownList ddlUserDsu_Footer = ((DropDownList)e.Row.FindControl("ddlUserDsu_Footer"));
            ddlUserDsu_Footer.DataSource = GetUsers();
            ddlUserDsu_Footer.DataValueField = "USR_ID";
            ddlUserDsu_Footer.DataTextField = "USR_NAME";
            ddlUserDsu_Footer.DataBind();
        }
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState & DataControlRowState.Edit) == 0)//if the row is not in edit mode
        {
            DropDownList ddlUserDsu_Item = ((DropDownList)e.Row.FindControl("ddlUserDsu_Item"));
            ddlUserDsu_Item.DataSource = GetUsers();
            ddlUserDsu_Item.DataValueField = "USR_ID";
            ddlUserDsu_Item.DataTextField = "USR_NAME";
            ddlUserDsu_Item.DataBind();

            ddlUserDsu_Item.Items.Insert(0,"Please Select");
            Label ddluserdsu_item = ((Label)e.Row.FindControl("lblUserDsu_Item"));

            ddlUserDsu_Item.SelectedValue = ddluserdsu_item.Text;

            DropDownList ddlTypeCode_Item = ((DropDownList)e.Row.FindControl("ddlTypeCode_Item"));
            ddlTypeCode_Item.DataSource = GetDocType();
            ddlTypeCode_Item.DataValueField = "DSD_TYPE_CODE";
            ddlTypeCode_Item.DataTextField = "DSD_DOCNAME";
            ddlTypeCode_Item.DataBind();

            ddlTypeCode_Item.Items.Insert(0,"Please Select");
            Label ddlTypecode_item = ((Label)e.Row.FindControl("lblTypeCode_Item"));

            ddlTypeCode_Item.SelectedValue = ddlTypecode_item.Text;

            CheckBox chkAccess_Item = ((CheckBox)e.Row.FindControl("chkAccess_Item"));


            Label LabelAccess = ((Label)e.Row.FindControl("lblAccess_Item"));
            chkAccess_Item.Checked = (LabelAccess.Text == "1" ? true : false);


            chkAccess_Item.Enabled = false;
            ddlTypeCode_Item.Enabled = false;
            ddlUserDsu_Item.Enabled = false;


        }
        if ((e.Row.RowType == DataControlRowType.EmptyDataRow))
        {
            GridAuthorities.FooterRow.Visible = true;
            GridAuthorities.ShowFooter = true;
        }
        // Edit rows select the stored user, type and access values and hide the labels that
        // carried them.
        if ((e.Row.RowState & DataControlRowState.Edit) == DataControlRowState.Edit)//if the row is in edit mode
        {
            DropDownList ddlUserDsu_Edit = (DropDownList)e.Row.FindControl("ddlUserDsu_Edit");
            ddlUserDsu_Edit.DataSource = GetUsers();
            ddlUserDsu_Edit.DataValueField = "USR_ID";
            ddlUserDsu_Edit.DataTextField = "USR_NAME";
            ddlUserDsu_Edit.DataBind();

            ddlUserDsu_Edit.Items.Insert(0, "Please Select");
            Label ddluserdsu_edit = ((Label)e.Row.FindControl("lblUserDsu_Edit"));

            ddlUserDsu_Edit.SelectedValue = ddluserdsu_edit.Text;
            ddluserdsu_edit.Visible = false;
            DropDownList ddlTypeCode_Edit = (DropDownList)e.Row.FindControl("ddlTypeCode_Edit");
            ddlTypeCode_Edit.DataSource = GetDocType();
            ddlTypeCode_Edit.DataValueField = "DSD_TYPE_CODE";
            ddlTypeCode_Edit.DataTextField = "DSD_DOCNAME";
            ddlTypeCode_Edit.DataBind();

             ddlTypeCode_Edit.Items.Insert(0, "Please Select");
            Label ddltypecode_edit = ((Label)e.Row.FindControl("lblTypeCode_Edit"));

            ddlTypeCode_Edit.SelectedValue = ddltypecode_edit.Text;
            ddltypecode_edit .Visible = false;

            CheckBox chkAccess_Edit = ((CheckBox)e.Row.FindControl("chkAccess_Edit"));

            Label LabelAccesss = ((Label)e.Row.FindControl("lblAccess_Edit"));
            chkAccess_Edit.Checked = (LabelAccesss.Text == "1" ? true : false);
            LabelAccesss.Visible = false;

        }
    }
    /// <summary>
    /// Only the page index is set here; no rebind happens in this handler.
    /// </summary>
    protected void GridAuthorities_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridAuthorities.PageIndex = e.NewPageIndex;
    }
    #endregion
   
}
}
