/*
 * Maintains supplier details for chart-of-accounts entries through a paged grid and a detail
 * panel. On first load the page fills the city, customer-type and withholding-tax dropdowns, pages
 * the account list in through GridPopulationCustomPaging, and shows the first row through
 * BindData. The fetched page is kept in ViewState["COA"], which both BindData and TopSave_Click
 * read. The toolbar drives a browse/edit cycle: Edit unlocks the panel and locks the grid, Save
 * builds a GL_SUPPLIER from the controls, sends it to customer.Edit and repages the grid, and Undo
 * reloads the kept values and locks the panel again. The four account pickers reject inactive and
 * group accounts as they are set, and the PDF button formats NTN and CNIC values before handing
 * the supplier list to a Crystal report kept in Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using iSherp_Core;
using alroRex.UserControls;
using alroRex.UserControls.CheckLists;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GLSetup;
using CrystalDecisions.CrystalReports.Engine;
using System.Text.RegularExpressions;

namespace alroRex.GL
{
    public partial class Supplier : System.Web.UI.Page
    {
        /// <summary>
        /// Business layer for suppliers: it supplies the customer-type list, the paged grid data,
        /// the save call and the report data used throughout this page.
        /// </summary>
        IBLCustomer customer = new Customer_BL();
        IBLCities cities = new GLSetup.Cities();
        /// <summary>
        /// Shared envelope passed to the city and withholding-tax lookups on first load;
        /// TopSave_Click sets its ID to "2" after a successful save. GridPopulationCustomPaging
        /// declares a local envelope of the same name, so it never uses this one.
        /// </summary>
        IEnvelope evn = new Envelope();
        int[] levelWidth = new int[31];
        IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        IBLWithHoldingTax WHT = new WithHoldingTax();
        IDBVoucherEntry voucher_entry = new VoucherEntry();
        private string _ref5 = string.Empty;
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        private string _ref1;
        private string _ref2;
        private string _ref3;
        private string _ref4;
        /// <summary>
        /// Report document filled by btnPdf_Click and then stored in Session; it is created with
        /// each page instance, so every request starts with a fresh one.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        
        DataSet _dsData;
        DataSet _dsDetail;


        #region "---------Events Handlers----------"
       
        /// <summary>
        /// Attaches the toolbar button events and the setvalue events of the four account pickers.
        /// A picker raises setvalue when an account is chosen, and each handler then checks that
        /// account's active flag and type.
        /// </summary>
        void addEventHandlers()
        {
            this.TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            this.TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            this.TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            this.SUP_TAX_CR_ACC.setvalue += new EventHandler(SUP_TAX_CR_ACC_TextChanged);
            this.SUP_ST_GLCODE.setvalue += new EventHandler(SUP_ST_GLCODE_TextChanged);
            this.SUP_CED_GLCODE.setvalue += new EventHandler(SUP_CED_GLCODE_TextChanged);
            this.SUP_STSP_ACCCODE.setvalue += new EventHandler(SUP_STSP_ACCCODE_TextChanged);
        }

        protected override void OnInit(EventArgs e)
        {
            // Runs on every request, not only the first, because event subscriptions are not kept
            // between requests; without it a postback from the toolbar or a picker would reach no
            // handler.
            addEventHandlers();
        }  

        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // These keys are reset on every request, postbacks included. Page_Load runs before
                // the dropdowns' change events, so a value stored by those handlers lasts only for
                // the rest of the same request.
                this.ViewState["SUP_CTY_CNT_CODE"] = "";
                this.ViewState["SUP_WHTTYPE"] = "";
                this.ViewState["SUP_CUST_TYPE"] = "";
                this.ViewState["SUP_CO_STATUS"] = "";

                // Toolbar buttons this page does not use are hidden on every request, and Save and
                // Undo start disabled each time the page loads.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;

                if (!IsPostBack)
                {
                    // Initial lock state for browse mode: the sales-tax GL picker and registration
                    // number stay locked until BindData or the taxable checkbox unlocks them, and
                    // the bank description, reference and CDC fields wait for Edit.
                    SUP_STSP_ACCCODE.modalEnabled(true);
                    SUP_SALESTAXREGNO.Enabled = false;
                    SUP_ST_GLCODE.modalEnabled(false);
                    SUP_BANKACCDESC.Enabled = false;
                    SUP_REF_NO.Enabled = false;
                    SUP_CDC_NO.Enabled = false;
               
                    //Set DataSource
                    this.SUP_CTY_CNT_CODE.DataSource = cities.GetAll(evn).GetMaster();
                    // CC_CITY is what the user sees; CC_CODE is the value TopSave_Click saves as
                    // SUP_CTY_CNT_CODE.
                    this.SUP_CTY_CNT_CODE.DataTextField = "CC_CITY";
                    this.SUP_CTY_CNT_CODE.DataValueField = "CC_CODE";
                    this.SUP_CTY_CNT_CODE.DataBind();
                    // The placeholder is inserted after DataBind so it sits at index 0;
                    // TopSave_Click treats index 0 as nothing chosen and leaves the field unset in
                    // that case. The other two dropdowns below get the same placeholder.
                    this.SUP_CTY_CNT_CODE.Items.Insert(0, "Please Select");

                  
                    this.SUP_CUST_TYPE.DataSource = this.customer.GetType().GetMaster();
                    this.SUP_CUST_TYPE.DataTextField = "CT_DESC";
                    this.SUP_CUST_TYPE.DataValueField = "CT_CODE";
                    this.SUP_CUST_TYPE.DataBind();
                    this.SUP_CUST_TYPE.Items.Insert(0, "Please Select");

                    // The withholding-tax master is kept in Session under "WHT" as well as bound
                    // to the dropdown; the lookup is run once for each of the two uses.
                    Session["WHT"] = this.WHT.GetAll(evn).GetMaster();
                    this.SUP_WHTTYPE.DataSource = WHT.GetAll(evn).GetMaster();
                    // ST_CODE is the value TopSave_Click saves as SUP_WHTTYPE; ST_DESC is only
                    // displayed.
                    this.SUP_WHTTYPE.DataTextField = "ST_DESC";
                    this.SUP_WHTTYPE.DataValueField = "ST_CODE";
                    this.SUP_WHTTYPE.DataBind();
                    this.SUP_WHTTYPE.Items.Insert(0, "Please Select");
                    
                    // Fetches the first page into the grid's DataSource and ViewState["COA"]; the
                    // explicit DataBind is needed because this call does not come from
                    // NeedDataSource.
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", this.grd, this.customer);
                    this.grd.DataBind();
                    // When the first page has rows, its first row is selected and shown, so the
                    // panel is filled on arrival; with no rows the panel keeps its blank controls.
                    if (this.grd.MasterTableView.Items.Count > 0)
                    {
                        ////This is needed to select already selected string when page loads
                        Telerik.Web.UI.GridItem item = grd.MasterTableView.Items[0];
                        item.Selected = true;
                        // SelectedValues is keyed by CA_ACC_CODE_MASK, the same masked code
                        // BindData filters on, so the value can be passed straight through.
                        string Code = grd.SelectedValues["CA_ACC_CODE_MASK"].ToString();
                        BindData(Code);
                      
                    }
                    // Browse mode: the detail panel is read-only and the grid accepts row clicks
                    // until Edit swaps the two.
                    pnlDetail.Enabled = false;
                    this.gridpnl.Enabled = true;
                }
                UXUtilities.COA_Screen_Status = true;
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and its message shown in the page's error
                // label instead of surfacing as an error page; the same pattern ends the other
                // handlers below.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        private void EnableControl()
        {


        }

        private void DisableControl()
        {
        }
        #endregion

        #region "------ Top Controls ------"
        private void SUP_STSP_ACCCODE_TextChanged(object sender, EventArgs e)
        {
            //CheckList
            try
            {
                // The sender is the picker itself; after the user picks an account it carries that
                // account's title, active flag and type.
                ChartOfAccountCheckList acc = (sender) as ChartOfAccountCheckList;
                // The title is shown before validation and is emptied again if the account is
                // rejected below.
                gl_supplier_sup_stsp_acccode_t.Text = acc.Coa_title;
                

                // Coa_actv "0" marks an inactive account: the user gets a browser alert and both
                // the code and its title are emptied, so TopSave_Click later stores null for this
                // account.
                if (acc.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    SUP_STSP_ACCCODE.Text = "";
                    gl_supplier_sup_stsp_acccode_t.Text = "";
                }
                // Coa_type "1" marks a group account, and the alert asks for a detail account
                // instead. This test is independent of the one above, so an account that is both
                // inactive and a group account passes through both branches.
                if (acc.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    SUP_STSP_ACCCODE.Text = "";
                    gl_supplier_sup_stsp_acccode_t.Text = "";
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        private void SUP_TAX_CR_ACC_TextChanged(object sender, EventArgs e)
        {
            //CheckList
            try
            {
                // Same rules as the special-procedure picker: show the title, then empty code and
                // title for an inactive (Coa_actv "0") or group (Coa_type "1") account.
                ChartOfAccountCheckList acc = (sender) as ChartOfAccountCheckList;
                tax_cr_desc.Text = acc.Coa_title;
                string actv = acc.Coa_actv;

                if (acc.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    SUP_TAX_CR_ACC.Text = "";
                    tax_cr_desc.Text = "";
                }
                if (acc.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    SUP_TAX_CR_ACC.Text = "";
                    tax_cr_desc.Text = "";
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        private void SUP_ST_GLCODE_TextChanged(object sender, EventArgs e)
        {
            //CheckList
            try
            {
                // This picker has no title label, so only its code is emptied when the account is
                // inactive or a group account.
                ChartOfAccountCheckList acc = (sender) as ChartOfAccountCheckList;

                if (acc.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    SUP_ST_GLCODE.Text = "";
                }
                if (acc.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    SUP_ST_GLCODE.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        private void SUP_CED_GLCODE_TextChanged(object sender, EventArgs e)
        {
            //CheckList
            try
            {
                // Same checks as the sales-tax GL picker; a rejected account leaves the code
                // empty, which TopSave_Click saves as null.
                ChartOfAccountCheckList acc = (sender) as ChartOfAccountCheckList;
          
                if (acc.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    SUP_CED_GLCODE.Text = "";
                }
                if (acc.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    SUP_CED_GLCODE.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        private void TopDelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Discards unsaved edits by re-reading the row for the code in SUP_GL_CODE_HIDDEN from
        /// ViewState["COA"], then returns to browse mode. Nothing is written, and the values come
        /// from the page fetched last, not from a fresh query.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            // Binding Record
            BindData(SUP_GL_CODE_HIDDEN.Value.Trim());
            // Making Grid Enabled/Controls Disabled
            pnlDetail.Enabled = false;
            gridpnl.Enabled = true;
            // Enabling Grid Click
            this.grd.ClientSettings.Selecting.AllowRowSelect = true;
            // Row selection, resizing, keyboard navigation and the RowClick client handler are
            // restored because TopEdit_Click turned them off; without them the grid could not be
            // used to pick another supplier.
            this.grd.ClientSettings.Resizing.AllowColumnResize = true;
            this.grd.ClientSettings.Selecting.AllowRowSelect = true;
            this.grd.ClientSettings.AllowKeyboardNavigation = true;
            this.grd.ClientSettings.ClientEvents.OnRowClick = "RowClick";
        }

      
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
              
                // A new envelope carries the supplier to customer.Edit, so the shared field
                // envelope is left alone during the save.
                IEnvelope MEnvelope = new Envelope();
                GL_SUPPLIER master = new GL_SUPPLIER();

                // The textbox holds the CA_ACC_CODE_MASK value put there by BindData; the
                // GetRawCode result is what the ViewState lookup further down matches against
                // CA_ACC_CODE. The four picker codes below go through the same call.
                master.SUP_GL_CODE = Utilities.GetRawCode(SUP_GL_CODE.Text);
                master.SUP_ZIP = SUP_ZIP.Text;
                master.SUP_PHONE = SUP_PHONE.Text;
                master.SUP_FAX = SUP_FAX.Text;
                master.SUP_ADD = SUP_ADD.Text;
                master.SUP_E_MAIL = SUP_E_MAIL.Text;
                master.SUP_NATIONALITY = SUP_NATIONALITY.Text;
                master.SUP_CIRCLE = SUP_CIRCLE.Text;
                master.SUP_CONT_PERSON = SUP_CONT_PERSON.Text;
                master.SUP_ZONE = SUP_ZONE.Text;
                master.SUP_NTN =SUP_NTN.Text;
                master.SUP_TAXEXMPTREASON = SUP_TAXEXMPTREASON.Text;
                master.SUP_CNIC = SUP_CNIC.Text;
                master.SUP_CONSM_REGNO = SUP_CONSM_REGNO.Text;
                master.SUP_SALESTAXREGNO = SUP_SALESTAXREGNO.Text;
                 // Blank numeric boxes are saved as 0. Convert.ToDecimal parses with the server's
                 // current culture, and non-numeric text throws a FormatException, which the catch
                 // turns into an error message with nothing saved. The same rule covers the credit
                 // limit, both numeric reference fields, the special-procedure rate and
                 // SUP_STAX_STSP.
                 master.SUP_SALTAX_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_SALTAX_RATE.Text) ? SUP_SALTAX_RATE.Text : "0");
                master.SUP_BUSINESSNAT = SUP_BUSINESSNAT.Text;
                master.SUP_CREDITLIMIT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_CREDITLIMIT.Text.ToString()) ? SUP_CREDITLIMIT.Text : "0");
                master.SUP_REF1 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_REF1.Text) ? SUP_REF1.Text : "0");
                master.SUP_REF2 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_REF2.Text) ? SUP_REF2.Text : "0");
                master.SUP_REF3 = SUP_REF3.Text;
                master.SUP_REF4 = SUP_REF4.Text;
                master.SUP_REF5 = SUP_REF5.Text;
                master.SUP_STSP_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_STSP_RATE.Text) ? SUP_STSP_RATE.Text : "0");
                master.SUP_BANKACCCODE =SUP_BANKACCCODE.Text;
                master.SUP_BANKACCDESC = SUP_BANKACCDESC.Text;
                master.SUP_REF_NO = SUP_REF_NO.Text;
                master.SUP_CDC_NO= SUP_CDC_NO.Text;
                master.SUP_STAX_STSP =Convert.ToDecimal(!string.IsNullOrWhiteSpace(SUP_STAX_STSP.Text) ? SUP_STAX_STSP.Text : "0");

                // Checkbox flags are stored as the strings "1" and "0", matching the "1" test
                // BindData applies when reading them back.
                master.SUP_RESIDENT = this.SUP_RESIDENT.Checked ? "1" : "0";

                master.SUP_SAL_TAXABLE = this.SUP_SAL_TAXABLE.Checked ? "1" : "0";

                // Company and site come from UXUtilities, not from the form, so the user cannot
                // change them here.
                master.SUP_CO_CODE = UXUtilities.CompanyCode;
                master.SUP_SITE_CODE = UXUtilities.SiteCode;

                master.SUP_SAL_TAXABLE = this.SUP_SAL_TAXABLE.Checked ? "1" : "0";

                // reg and unreg are kept mutually exclusive by their CheckedChanged handlers, and
                // BindData always checks one of them; if neither is checked, SUP_REGTYPE is not
                // assigned here.
                if (reg.Checked == true)
                {
                    master.SUP_REGTYPE = 1;
                }
                else if (unreg.Checked == true)
                {
                    master.SUP_REGTYPE = 0;
                }

                // An empty picker is saved as null rather than an empty string. GetRawCode is
                // called twice per field, once for the test and once for the value.
                master.SUP_TAX_CR_ACC = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_TAX_CR_ACC.Text).ToString()) ? Utilities.GetRawCode(SUP_TAX_CR_ACC.Text).ToString() : null;
                master.SUP_ST_GLCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_ST_GLCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_ST_GLCODE.Text).ToString() : null;
                master.SUP_CED_GLCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_CED_GLCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_CED_GLCODE.Text).ToString() : null;
                master.SUP_STSP_ACCCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_STSP_ACCCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_STSP_ACCCODE.Text).ToString() : null;
                // Index 0 is the "Please Select" placeholder, so with no city chosen
                // SUP_CTY_CNT_CODE stays unset instead of taking the placeholder text.
                if (SUP_CTY_CNT_CODE.SelectedIndex != 0)
                    master.SUP_CTY_CNT_CODE = SUP_CTY_CNT_CODE.SelectedValue.ToString();
                if (SUP_WHTTYPE.SelectedIndex != 0)
                    master.SUP_WHTTYPE = SUP_WHTTYPE.SelectedValue.ToString();

                // SUP_CO_STATUS follows the same rule: index 0 leaves the property unset.
                if (SUP_CO_STATUS.SelectedIndex != 0)
                    master.SUP_CO_STATUS = SUP_CO_STATUS.SelectedValue.ToString();

            

                // The modified date is today's. The creation, reference and CNIC dates are today's
                // only when the account's details are saved for the first time: for details the
                // grid loaded as stored, they are left unset, and the update keeps the stored
                // ones (the creation date is kept by the business layer).
                DataRow[] loaded = ((DataSet)this.ViewState["COA"]).Tables[0].Select("CA_ACC_CODE = '" + master.SUP_GL_CODE.Replace("'", "''") + "'");
                // The Select runs only over the grid page last stored in ViewState["COA"], with
                // single quotes doubled so a quote in the code stays inside the filter literal. No
                // matching row, or a row whose SUP_CODE is DBNull, counts as a first save.
                if (loaded.Length == 0 || loaded[0]["SUP_CODE"] == DBNull.Value)
                {
                    master.SUP_REF_DATE = DateTime.Now.Date;
                    master.SUP_CNIC_DATE = DateTime.Now.Date;
                }
                master.SUP_MODIFIEDWHEN = DateTime.Now.Date;
                master.SUP_CREATEDWHEN = DateTime.Now.Date;
                MEnvelope.SetMaster(master);

                // customer.Edit reports success as 1; any other result leaves the panel as it is,
                // shows no message and does not refresh the grid.
                int rslt = customer.Edit(MEnvelope);
                if (rslt == 1)
                {
                    Utilities.SetMessage(this.lblMessage, "Record Update Successfully", MessageType.Success);
                    this.lblMessage.Visible = true;
                    this.imgsuccess.Visible = true;
                    this.imgerror.Visible = false;
                    pnlDetail.Enabled = false;
                    gridpnl.Enabled = true;

                    //Need to Enable RowClick
                    this.grd.ClientSettings.Selecting.AllowRowSelect = true;
                    this.grd.ClientSettings.Resizing.AllowColumnResize = true;
                    this.grd.ClientSettings.Selecting.AllowRowSelect = true;
                    this.grd.ClientSettings.AllowKeyboardNavigation = true;
                    this.grd.ClientSettings.ClientEvents.OnRowClick = "RowClick";

                    // Sets the ID of the shared field envelope, not of the local MEnvelope used
                    // for the save.
                    evn.ID = "2";

                    // The grid is repaged so ViewState["COA"] and the rows reflect the saved
                    // values; the row matching SUP_GL_CODE_HIDDEN is then reselected so the saved
                    // supplier stays highlighted.
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", this.grd, this.customer);
                    this.grd.DataBind();

                    if (this.grd.MasterTableView.Items.Count > 0)
                    {
                        Telerik.Web.UI.GridDataItem userRow = this.grd.MasterTableView.FindItemByKeyValue("CA_ACC_CODE_MASK", SUP_GL_CODE_HIDDEN.Value.Trim());
                        if (userRow != null)
                        {
                            userRow.Selected = true;
                        }
                        // Save and Undo are disabled again only when the refreshed page has rows.
                        UXUtilities.DisableSave_UndoTopControl(this.TopControl);
                    }
                }
              
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        #endregion

        #region "----------- Edit ---------"
        /// <summary>
        /// Moves the page from browse to edit mode. Both guards return before anything is unlocked,
        /// so Save and Undo stay disabled when the grid is empty or no row is selected.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        { 
            try
            {
                //Check If Grid is empty then Undo DropDown and Save Button and Show Message
                if (this.grd.Items.Count == 0)
                {
                    // The ClearValues client script is queued to run when the response loads,
                    // together with the message shown in the label.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                    Utilities.SetMessage(this.lblMessage, "No Record Found", MessageType.Failure);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(this.TopControl);
                    return;
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "", MessageType.Failure);
                    this.lblMessage.Visible = false;
                    this.imgerror.Visible = false;
                    this.imgsuccess.Visible = false;
                }

                //Check If Grid is When Nothing is selected then Undo DropDown and Save Button and Show Message
                if (this.grd.SelectedItems.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                    Utilities.SetMessage(this.lblMessage, "No Record Selected", MessageType.Failure);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    this.imgsuccess.Visible = false;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(this.TopControl);
                    return;
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "", MessageType.Failure);
                    this.lblMessage.Visible = false;
                    this.imgerror.Visible = false;
                    this.imgsuccess.Visible = false;
                }
              
                //Hide Messages and Show Panels
                this.lblMessage.Visible = false;
                this.imgerror.Visible = false;
                this.imgsuccess.Visible = false;              

                //Panel Enabling
                this.pnlDetail.Enabled = true;
                this.SUP_GL_CODE.Enabled = true;
                this.CA_TITLE_ARB.Enabled = true;


                this.SUP_ZIP.Enabled = true;
                this.SUP_PHONE.Enabled = true;
                this.SUP_FAX.Enabled = true;
                this.SUP_ADD.Enabled = true;
                this.SUP_E_MAIL.Enabled = true;
                this.SUP_NATIONALITY.Enabled = true;
                this.SUP_CIRCLE.Enabled = true;
                this.SUP_CONT_PERSON.Enabled = true;
                this.SUP_ZONE.Enabled = true;
                this.SUP_CTY_CNT_CODE.Enabled = true;
                this.SUP_NTN.Enabled = true;
                this.SUP_TAXEXMPTREASON.Enabled = true;
                this.SUP_CNIC.Enabled = true;
                this.SUP_CONSM_REGNO.Enabled = true;

                this.SUP_TAX_CR_ACC.modalEnabled(true);
                this.tax_cr_desc.Enabled = true;
                this.SUP_SALESTAXREGNO.Enabled = true;
                this.SUP_SALTAX_RATE.Enabled = true;
                this.SUP_WHTTYPE.Enabled = true;
                SUP_ST_GLCODE.modalEnabled(true);
                SUP_CED_GLCODE.modalEnabled(true);
                this.SUP_BUSINESSNAT.Enabled = true;
                this.SUP_CO_STATUS.Enabled = true;
                this.SUP_CREDITLIMIT.Enabled = true;
                this.SUP_REF1.Enabled = true;
                this.SUP_REF2.Enabled = true;
                this.SUP_REF3.Enabled = true;
                this.SUP_REF4.Enabled = true;
                this.SUP_REF5.Enabled = true;
                this.SUP_STSP_RATE.Enabled = true;
                SUP_STSP_ACCCODE.modalEnabled(true);
                this.gl_supplier_sup_stsp_acccode_t.Enabled = true;

                this.SUP_BANKACCCODE.Enabled = true;
                this.SUP_BANKACCDESC.Enabled = true;
                this.SUP_REF_NO.Enabled = true;
                this.SUP_CDC_NO.Enabled = true;
                this.SUP_STAX_STSP.Enabled = true;
                this.unreg.Enabled = true;
                this.reg.Enabled = true;
                this.SUP_RESIDENT.Enabled = true;

                this.SUP_SAL_TAXABLE.Enabled = true;
                // The grid is locked while editing so a row click cannot load another supplier
                // over unsaved changes.
                gridpnl.Enabled = false;

                //Disabling RowClick
                this.grd.ClientSettings.ClientEvents.OnRowClick = "";
                this.grd.SelectedItemStyle.CssClass = "";
                this.grd.ClientSettings.Resizing.AllowColumnResize = false;
                this.grd.ClientSettings.Selecting.AllowRowSelect = false;
                this.grd.ClientSettings.AllowKeyboardNavigation = false;

                // BindData runs after the blanket unlocking so its sales-tax branch can lock
                // SUP_SALESTAXREGNO and the sales-tax GL picker again for a non-taxable supplier;
                // it also refreshes every field from ViewState["COA"], replacing values left from
                // an earlier postback.
                BindData(SUP_GL_CODE_HIDDEN.Value.ToString());



            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        #endregion

        #region ------ Other Events ------

        /// <summary>
        /// Records the chosen city code in ViewState for use later in the same request; Page_Load
        /// clears the key on the next one. The other three dropdown handlers below follow the same
        /// pattern.
        /// </summary>
        protected void SUP_CTY_CNT_CODE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ViewState["SUP_CTY_CNT_CODE"] = SUP_CTY_CNT_CODE.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        protected void SUP_WHTTYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ViewState["SUP_WHTTYPE"] = SUP_WHTTYPE.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        protected void SUP_CUST_TYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ViewState["SUP_CUST_TYPE"] = SUP_CUST_TYPE.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
       
        protected void SUP_CO_STATUS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ViewState["SUP_CO_STATUS"] = SUP_CO_STATUS.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        protected void grd_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            
        }

        /// <summary>
        /// Sales-tax fields follow the checkbox: checking unlocks the registration number, rate,
        /// SUP_STAX_STSP and the sales-tax GL picker. Unchecking locks and empties the registration
        /// number and GL code but leaves the rate and SUP_STAX_STSP as they were, so TopSave_Click
        /// still saves their values.
        /// </summary>
        protected void SUP_SAL_TAXABLE_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (SUP_SAL_TAXABLE.Checked == true)
                {
                    SUP_SALESTAXREGNO.Enabled = true;
                    SUP_SALTAX_RATE.Enabled = true;
                    SUP_STAX_STSP.Enabled = true;
                    SUP_ST_GLCODE.modalEnabled(true);

                }
                else
                {
                    SUP_SALESTAXREGNO.Enabled = false;
                    
                    SUP_ST_GLCODE.modalEnabled(false);
                    SUP_SALESTAXREGNO.Text = "";
                    
                    SUP_ST_GLCODE.Text = "";
                 

                }
              
            }
            catch (Exception ex)
            {
                // Failures here are only logged; no message is shown to the user.
                ErrorLogger.AddError(ex);
            }
        }

        #endregion

        #region "Grid"
        /// <summary>
        /// Loads one page of accounts for custom paging. The current filter text of the code and
        /// title columns, the page index and the page size go to GetGridPopulationResult, whose
        /// envelope holds the page as a DataSet in its master and the total row count in its
        /// detail. The DataSource is set but not bound; callers outside NeedDataSource call
        /// DataBind themselves.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, IBLCustomer _bls)
        {
            try
            {
                IEnvelope evn = new Envelope();
                Telerik.Web.UI.RadGrid MGridID = GridID;
                String MFilterColumnCode = FilterColumnCode;
                String MFilterColumnDescri = FilterColumnDescri;
                // The code filter passes through GetRawCode before the query, while the title
                // filter is sent exactly as typed.
                String desp = MGridID.MasterTableView.Columns.FindByUniqueName(MFilterColumnCode).CurrentFilterValue;
                String desp1 = MGridID.MasterTableView.Columns.FindByUniqueName(MFilterColumnDescri).CurrentFilterValue;
                Int32 page = MGridID.CurrentPageIndex;
                Int32 pagesize = MGridID.PageSize;


                evn = _bls.GetGridPopulationResult(page, pagesize, Utilities.GetRawCode(desp), desp1,"2");
                DataSet Ds = (DataSet)evn.GetMaster();
                // The detail must be a boxed Int32. VirtualItemCount makes the pager count pages
                // from it: 45 matching accounts with a page size of 10 give 5 pages, though only
                // 10 rows are loaded.
                Int32 listcount = (Int32)evn.GetDetail();
                MGridID.VirtualItemCount = listcount;
                MGridID.AllowPaging = true;
                MGridID.AllowCustomPaging = true;
                MGridID.DataSource = Ds;
                // This page of rows is the only supplier data the form reads: BindData and
                // TopSave_Click search it, so they see only accounts on the page fetched last.
                this.ViewState["COA"] = Ds;

                // If the supplier held in SUP_GL_CODE_HIDDEN is among the grid's current items, it
                // is reselected and shown again so the current record is kept across a refetch.
                Telerik.Web.UI.GridDataItem userRow = MGridID.MasterTableView.FindItemByKeyValue("CA_ACC_CODE_MASK", SUP_GL_CODE_HIDDEN.Value.Trim());
                if (userRow != null)
                {
                    userRow.Selected = true;
                   
                    BindData(SUP_GL_CODE_HIDDEN.Value.Trim());
                }


            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

      

        protected void unreg_CheckedChanged(object sender, EventArgs e)
        {
            // The two checkboxes act as a radio pair: checking one unchecks the other, while
            // unchecking one leaves both clear.
            if(unreg.Checked)
                reg.Checked = false;
        }

        protected void reg_CheckedChanged(object sender, EventArgs e)
        {
            if (reg.Checked)
                unreg.Checked = false;
        }
        #endregion
        /// <summary>
        /// The grid raises this whenever it needs data, such as on paging, filtering or a rebind;
        /// the client fields are cleared and the page is refetched, so ViewState["COA"] follows
        /// what the grid shows.
        /// </summary>
        protected void grd_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                 ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", this.grd, this.customer);

                // Any message from an earlier action is hidden once the grid has reloaded.
                Utilities.SetMessage(this.lblMessage, "", MessageType.Failure);
                this.lblMessage.Visible = false;
                this.imgerror.Visible = false;
                this.imgsuccess.Visible = false;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Fills the detail panel from the ViewState["COA"] page for a given masked code. A blank
        /// code, a missing DataSet or an empty first table leaves the controls untouched.
        /// </summary>
        private void BindData(string Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    //Pull the master data in a dataset
                    DataSet dataSet = (DataSet)this.ViewState["COA"];
                    // Next comes a prefix filter on CA_ACC_CODE_MASK, and the first row of the
                    // filtered view is used: a code of 02-001 keeps rows whose mask starts with
                    // 02-001. Single quotes are doubled to stay inside the literal, and if no row
                    // matches, DefaultView[0] throws and the catch shows the message.
                    if (dataSet != null)
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            //Apply filter on the account code
                            dataSet.Tables[0].DefaultView.RowFilter = String.Format("CA_ACC_CODE_MASK LIKE '{0}*'", Code.Replace("'", "''"));
                            //bind into the textboxes
                            this.SUP_GL_CODE.Text = dataSet.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            // Each column is read through ToString, so a DBNull value shows as an
                            // empty box rather than failing.
                            this.CA_TITLE_ARB.Text = dataSet.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                            this.SUP_ZIP.Text = dataSet.Tables[0].DefaultView[0]["SUP_ZIP"].ToString();
                            this.SUP_PHONE.Text = dataSet.Tables[0].DefaultView[0]["SUP_PHONE"].ToString();
                            this.SUP_FAX.Text = dataSet.Tables[0].DefaultView[0]["SUP_FAX"].ToString();
                            this.SUP_ADD.Text = dataSet.Tables[0].DefaultView[0]["SUP_ADD"].ToString();
                            this.SUP_E_MAIL.Text = dataSet.Tables[0].DefaultView[0]["SUP_E_MAIL"].ToString();
                            this.SUP_NATIONALITY.Text = dataSet.Tables[0].DefaultView[0]["SUP_NATIONALITY"].ToString();
                            this.SUP_CIRCLE.Text = dataSet.Tables[0].DefaultView[0]["SUP_CIRCLE"].ToString();
                            this.SUP_CONT_PERSON.Text = dataSet.Tables[0].DefaultView[0]["SUP_CONT_PERSON"].ToString();
                            this.SUP_ZONE.Text = dataSet.Tables[0].DefaultView[0]["SUP_ZONE"].ToString();
                            this.SUP_NTN.Text = dataSet.Tables[0].DefaultView[0]["SUP_NTN"].ToString();
                            this.SUP_TAXEXMPTREASON.Text = dataSet.Tables[0].DefaultView[0]["SUP_TAXEXMPTREASON"].ToString();
                            this.SUP_CNIC.Text = dataSet.Tables[0].DefaultView[0]["SUP_CNIC"].ToString();
                            this.SUP_CONSM_REGNO.Text = dataSet.Tables[0].DefaultView[0]["SUP_CONSM_REGNO"].ToString();
                            this.SUP_SALESTAXREGNO.Text = dataSet.Tables[0].DefaultView[0]["SUP_SALESTAXREGNO"].ToString();
                            this.SUP_SALTAX_RATE.Text = dataSet.Tables[0].DefaultView[0]["SUP_SALTAX_RATE"].ToString();
                            this.SUP_BUSINESSNAT.Text = dataSet.Tables[0].DefaultView[0]["SUP_BUSINESSNAT"].ToString();
                            this.SUP_CREDITLIMIT.Text = dataSet.Tables[0].DefaultView[0]["SUP_CREDITLIMIT"].ToString();
                            this.SUP_REF1.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF1"].ToString();
                            this.SUP_REF2.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF2"].ToString();
                            this.SUP_REF3.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF3"].ToString();
                            this.SUP_REF4.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF4"].ToString();
                            this.SUP_REF5.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF5"].ToString();
                            this.SUP_STSP_RATE.Text = dataSet.Tables[0].DefaultView[0]["SUP_STSP_RATE"].ToString();
                            this.SUP_BANKACCCODE.Text = dataSet.Tables[0].DefaultView[0]["SUP_BANKACCCODE"].ToString();
                            this.SUP_BANKACCDESC.Text = dataSet.Tables[0].DefaultView[0]["SUP_BANKACCDESC"].ToString();
                            this.SUP_REF_NO.Text = dataSet.Tables[0].DefaultView[0]["SUP_REF_NO"].ToString();
                            this.SUP_CDC_NO.Text = dataSet.Tables[0].DefaultView[0]["SUP_CDC_NO"].ToString();
                            this.SUP_STAX_STSP.Text = dataSet.Tables[0].DefaultView[0]["SUP_STAX_STSP"].ToString();

                            // TAXCR_TITLE and STSP_TITLE feed the description labels of the two
                            // pickers that have one; the other two pickers show only their codes.
                            this.tax_cr_desc.Text = dataSet.Tables[0].DefaultView[0]["TAXCR_TITLE"].ToString();
                            gl_supplier_sup_stsp_acccode_t.Text = dataSet.Tables[0].DefaultView[0]["STSP_TITLE"].ToString();


                            //supplier regular                               
                            string reg = dataSet.Tables[0].DefaultView[0]["SUP_REGTYPE"].ToString();
                            // DBNull and any value other than "1" fall to the unregistered branch,
                            // so exactly one of the pair is checked after a bind.
                            if (reg == "1")
                            {
                                unreg.Checked = false;
                                this.reg.Checked = true;
                            }

                            else
                            {
                                this.reg.Checked = false;
                                unreg.Checked = true;
                            }
                            //Supplier resident
                            string res = dataSet.Tables[0].DefaultView[0]["SUP_RESIDENT"].ToString();
                            // Only the string "1" counts as resident; an empty or null value reads
                            // as not resident.
                            if (res == "1")
                            {
                                SUP_RESIDENT.Checked = true;
                            }

                            else
                            {
                                SUP_RESIDENT.Checked = false;
                            }

                            //sup_sal_taxable
                            string SAL = dataSet.Tables[0].DefaultView[0]["SUP_SAL_TAXABLE"].ToString();

                            // Taxable suppliers get the registration number, rate, SUP_STAX_STSP
                            // and sales-tax GL picker unlocked. For others only the registration
                            // number and GL picker are locked, as in
                            // SUP_SAL_TAXABLE_CheckedChanged but without emptying the loaded
                            // values.
                            if (SAL == "1")
                            {
                                SUP_SAL_TAXABLE.Checked = true;
                                SUP_SALESTAXREGNO.Enabled = true;
                                SUP_SALTAX_RATE.Enabled = true;
                                SUP_STAX_STSP.Enabled = true;
                                SUP_ST_GLCODE.modalEnabled(true);
                                

                            }
                            else
                            {
                                SUP_SAL_TAXABLE.Checked = false;
                                SUP_SALESTAXREGNO.Enabled = false;
                                SUP_ST_GLCODE.modalEnabled(false);
                                
                            }


                            //CheckList
                            this.SUP_TAX_CR_ACC.Text = dataSet.Tables[0].DefaultView[0]["TAXCREDITACCOUNT"].ToString();
                            // Like the tax-credit picker just above, the pickers take their codes
                            // from the TAXCREDITACCOUNT, SALETAXCODE, CED_GLCODE and STSP_ACCCODE
                            // columns, not from the SUP_ account columns that TopSave_Click
                            // writes.
                            this.SUP_ST_GLCODE.Text = dataSet.Tables[0].DefaultView[0]["SALETAXCODE"].ToString();
                            this.SUP_CED_GLCODE.Text = dataSet.Tables[0].DefaultView[0]["CED_GLCODE"].ToString();
                            this.SUP_STSP_ACCCODE.Text = dataSet.Tables[0].DefaultView[0]["STSP_ACCCODE"].ToString();


                            //DropDown
                            string cnt_code = dataSet.Tables[0].DefaultView[0]["SUP_CTY_CNT_CODE"].ToString();
                            string whttype = dataSet.Tables[0].DefaultView[0]["SUP_WHTTYPE"].ToString();
                            string sup_status = dataSet.Tables[0].DefaultView[0]["SUP_CO_STATUS"].ToString();
                            // An empty stored code resets the dropdown to the placeholder at index
                            // 0. A stored value absent from the list makes the SelectedValue
                            // assignment throw an ArgumentOutOfRangeException, which the catch
                            // reports; the withholding-tax and status dropdowns below follow the
                            // same rule.
                            if (!String.IsNullOrEmpty(cnt_code))
                            {
                                SUP_CTY_CNT_CODE.SelectedValue = dataSet.Tables[0].DefaultView[0]["SUP_CTY_CNT_CODE"].ToString();
                            }
                            else
                            {
                                SUP_CTY_CNT_CODE.SelectedIndex = 0;
                            }

                            if (!String.IsNullOrEmpty(whttype))
                            {
                                SUP_WHTTYPE.SelectedValue = dataSet.Tables[0].DefaultView[0]["SUP_WHTTYPE"].ToString();
                            }
                            else
                            {
                                SUP_WHTTYPE.SelectedIndex = 0;
                            }


                            if (!String.IsNullOrEmpty(sup_status))
                            {
                                SUP_CO_STATUS.SelectedValue = dataSet.Tables[0].DefaultView[0]["SUP_CO_STATUS"].ToString();
                            }
                            else
                            {
                                SUP_CO_STATUS.SelectedIndex = 0;
                            }
                        }

                    this.SUP_ZIP.Focus(); //For Scrolling to Textbox after Bind
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Fills the panel from the first row of a supplied view; an empty view leaves every
        /// control unchanged. It reads the SUP_ account columns for the pickers and sets ReadOnly
        /// on the registration number instead of Enabled.
        /// </summary>
        private void _BindData(DataView Code)//this is on changed
        {
            try
            {
                if (Code.Count > 0)
                {
                    //Populate the data on textboxes.
                    this.SUP_GL_CODE.Text = Code[0]["SUP_GL_CODE"].ToString();
                    this.SUP_GL_CODE.Text = Code[0]["CA_ACC_CODE_MASK"].ToString();
                    this.CA_TITLE_ARB.Text = Code[0]["CA_TITLE"].ToString();
                    this.SUP_ZIP.Text = Code[0]["SUP_ZIP"].ToString();
                    this.SUP_PHONE.Text = Code[0]["SUP_PHONE"].ToString();
                    this.SUP_FAX.Text = Code[0]["SUP_FAX"].ToString();
                    this.SUP_ADD.Text = Code[0]["SUP_ADD"].ToString();
                    this.SUP_E_MAIL.Text = Code[0]["SUP_E_MAIL"].ToString();
                    this.SUP_NATIONALITY.Text = Code[0]["SUP_NATIONALITY"].ToString();
                    this.SUP_CIRCLE.Text = Code[0]["SUP_CIRCLE"].ToString();
                    this.SUP_CONT_PERSON.Text = Code[0]["SUP_CONT_PERSON"].ToString();
                    this.SUP_ZONE.Text = Code[0]["SUP_ZONE"].ToString();
                    this.SUP_NTN.Text = Code[0]["SUP_NTN"].ToString();
                    this.SUP_TAXEXMPTREASON.Text = Code[0]["SUP_TAXEXMPTREASON"].ToString();
                    this.SUP_CNIC.Text = Code[0]["SUP_CNIC"].ToString();
                    this.SUP_CONSM_REGNO.Text = Code[0]["SUP_CONSM_REGNO"].ToString();
                    this.SUP_SALESTAXREGNO.Text = Code[0]["SUP_SALESTAXREGNO"].ToString();
                    this.SUP_SALTAX_RATE.Text = Code[0]["SUP_SALTAX_RATE"].ToString();
                    this.SUP_BUSINESSNAT.Text = Code[0]["SUP_BUSINESSNAT"].ToString();
                    this.SUP_CREDITLIMIT.Text = Code[0]["SUP_CREDITLIMIT"].ToString();
                    this.SUP_REF1.Text = Code[0]["SUP_REF1"].ToString();
                    this.SUP_REF2.Text = Code[0]["SUP_REF2"].ToString();
                    this.SUP_REF3.Text = Code[0]["SUP_REF3"].ToString();
                    this.SUP_REF4.Text = Code[0]["SUP_REF4"].ToString();
                    this.SUP_REF5.Text = Code[0]["SUP_REF5"].ToString();
                    this.SUP_STSP_RATE.Text = Code[0]["SUP_STSP_RATE"].ToString();
                    this.SUP_BANKACCCODE.Text = Code[0]["SUP_BANKACCCODE"].ToString();
                    this.SUP_BANKACCDESC.Text = Code[0]["SUP_BANKACCDESC"].ToString();
                    this.SUP_REF_NO.Text = Code[0]["SUP_REF_NO"].ToString();
                    this.SUP_CDC_NO.Text = Code[0]["SUP_CDC_NO"].ToString();
                    this.SUP_STAX_STSP.Text = Code[0]["SUP_STAX_STSP"].ToString();
                    //supplier regular                               
                    string regula = Code[0]["SUP_REGTYPE"].ToString();
                    if (regula == "1")
                    {
                        unreg.Checked = false;
                        this.reg.Checked = true;
                    }

                    else
                    {
                        reg.Checked = false;
                        unreg.Checked = true;
                    }
                    //Supplier resident
                    string res = Code[0]["SUP_RESIDENT"].ToString();
                    if (res == "1")
                    {
                        SUP_RESIDENT.Checked = true;
                    }

                    else
                    {
                        SUP_RESIDENT.Checked = false;
                    }

                    //sup_sal_taxable
                    string SAL = Code[0]["SUP_SAL_TAXABLE"].ToString();

                    if (SAL == "1")
                    {
                        SUP_SAL_TAXABLE.Checked = true;
                        this.SUP_SALESTAXREGNO.ReadOnly = true;
                        SUP_ST_GLCODE.modalEnabled(true);
                    }
                    else
                    {
                        SUP_SAL_TAXABLE.Checked = false;
                        this.SUP_SALESTAXREGNO.ReadOnly = false;
                        SUP_ST_GLCODE.modalEnabled(false);
                    }


                    //CheckList
                    this.SUP_TAX_CR_ACC.Text = Code[0]["SUP_TAX_CR_ACC"].ToString();
                    this.SUP_ST_GLCODE.Text = Code[0]["SUP_ST_GLCODE"].ToString();
                    this.SUP_CED_GLCODE.Text = Code[0]["SUP_CED_GLCODE"].ToString();
                    this.SUP_STSP_ACCCODE.Text = Code[0]["SUP_STSP_ACCCODE"].ToString();
                  

                    //DropDown
                    string cnt_code = Code[0]["SUP_CTY_CNT_CODE"].ToString();
                    string whttype = Code[0]["SUP_WHTTYPE"].ToString();
                    string sup_status = Code[0]["SUP_CO_STATUS"].ToString();
                    if (!String.IsNullOrEmpty(cnt_code))
                    {
                        SUP_CTY_CNT_CODE.SelectedValue = Code[0]["SUP_CTY_CNT_CODE"].ToString();
                    }
                    else
                    {
                        SUP_CTY_CNT_CODE.SelectedIndex = 0;
                    }

                    if (!String.IsNullOrEmpty(whttype))
                    {
                        SUP_WHTTYPE.SelectedValue = Code[0]["SUP_WHTTYPE"].ToString();
                    }
                    else
                    {
                        SUP_WHTTYPE.SelectedIndex = 0;
                    }
                    if (!String.IsNullOrEmpty(sup_status))
                    {
                        SUP_CO_STATUS.SelectedValue = Code[0]["SUP_CO_STATUS"].ToString();
                    }
                    else
                    {
                        SUP_CO_STATUS.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        #region "Print"

        /// <summary>
        /// Builds the supplier list report: fetches the supplier rows, reformats NTN and CNIC in
        /// them, loads the report file, sets its parameters and parks the document in Session for
        /// the browser to open.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {



                DataSet dataSet = new DataSet();
                string crystPath = "";
              
                // The master of rptSupplier's envelope is the report's DataSet; its first table is
                // renamed to Supplier before the report receives the data.
                dataSet = (DataSet)this.customer.rptSupplier().GetMaster();

                if (dataSet != null && dataSet.Tables.Count > 0)
                    dataSet.Tables[0].TableName = "Supplier";

                // Each row is rewritten in place, so the report shows the formatted values rather
                // than the ones returned by rptSupplier.
                foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                {
                  
                    string suffix = "";
                    string NTNNO="";
                    string cnic = "";
                    string cnic_part1 = "";
                    string cnic_part2 = "";
                    string cnic_part3 = "";
                    string cnicformat = "";
               
                    // A non-empty NTN gets a dash before its last character: 12345678 becomes
                    // 1234567-8, and a one-character NTN 7 becomes -7.
                    string NTN = dataRow["SUP_NTN"].ToString();
                    
                    if (NTN != "" && NTN != null)
                    {
                        suffix = NTN.Substring(Math.Max(0, NTN.Length - 1));
                        string str = NTN.Remove(NTN.Length - 1, 1);
                        NTNNO = str + "-" + suffix;

                        dataRow["SUP_NTN"] = NTNNO;
                    }

                    string CNICS = dataRow["SUP_CNIC"].ToString();

                    if (CNICS != "" && CNICS != null)
                    {
                        // CNIC is rebuilt as three dash-separated parts: everything except the
                        // last 8 characters, then the 7 characters from index 5, then the last
                        // character. For a 13-digit value 1234567890123 this gives 12345-6789012-3.
                        // The code assumes at least 12 characters; a shorter value throws here,
                        // and the catch below aborts the whole report.
                        cnic_part1 = CNICS.Remove(CNICS.Length - 8);
                        cnic_part2 = CNICS.Substring(5, 7);
                        string cnic_part3x = CNICS.Substring(Math.Max(0, CNICS.Length - 1));
                        cnicformat = cnic_part1 + "-" + cnic_part2 + "-" + cnic_part3x;
                        dataRow["SUP_CNIC"] = cnicformat;
                    }

                }

                // Server.MapPath resolves the report file relative to the site root before Load
                // opens it.
                crystPath = Server.MapPath("~/Reports/SetupReports/RptSupplier.rpt");
               
                //Load and Set Data and Parameter.
                rd.Load(crystPath);
                rd.SetDataSource(dataSet);

                // The footer is the year-end footer text followed by "Rel Build 0".
                string footer = UXUtilities.RptYearEndFooter;
                string Footer = footer + "Rel Build " + 0;
                string company = UXUtilities.Company_Name;
               
                // Parameter names must match those defined in the report file exactly as written
                // here, comapnyName included; RptType is passed as 1.
                rd.SetParameterValue("ReportTitle", "List of Suppliers");

                rd.SetParameterValue("Footer", Footer);
                rd.SetParameterValue("comapnyName", company);
                rd.SetParameterValue("RptType", 1);

                //Caching and Opening Report in New Tab
                string ReportGenerationKey = System.Guid.NewGuid().ToString();
                // A new GUID per click keys the report in Session, so reports from different
                // clicks or tabs do not overwrite one another; showAlert receives only that key.
                Session[ReportGenerationKey] = rd;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + ReportGenerationKey + "');", true);

            

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Failure);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }


        #endregion END OF PRINT

  
    }
}
