/*
 * Maintains the customer details of the accounts listed in a custom-paged Telerik grid.
 * GridPopulationCustomPaging fetches one page of rows through the customer business object and
 * caches that DataSet in ViewState["COA"]. BindData copies the chosen row from that cache into the
 * detail form, and TopSave_Click reads the same cache to decide which dates to stamp before it
 * sends a GL_SUPPLIER through customer.Edit. The toolbar drives the form's two states: Edit
 * unlocks the detail panel and freezes grid selection, while a successful Save or an Undo reloads
 * the form and locks it again. The account pickers reject inactive and group accounts when one is
 * picked, and the PDF button builds a Crystal Reports customer list and hands it to the browser
 * through a Session key.
 */
namespace alroRex.GL
{
    #region USING DIRECTIVES

    using iSherp_Core;
    using iSherp_Core.AR;
    using iSherp_Core.GL;
    using iSherp_Core.Schema_Classes;
    using alroRex.UserControls.CheckLists;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.Web.UI.HtmlControls;

    #endregion (USING DIRECTIVES)

    public partial class Customer : System.Web.UI.Page
    {
        #region (FIELDS)

        #region (OBJECTS)
        /// <summary>
        /// Business object behind the grid paging, the save, the reference-label lookups and the
        /// report data. Every call in this page that reads or writes customer rows goes through it.
        /// </summary>
        private IBLCustomer customer = new GLSetup.Customer_BL();
        /// <summary>
        /// Supplies the customer-type list, of which Page_Load binds only the active rows.
        /// </summary>
        private IBLsupplierAR SuppTyp = new GLSetup.AR.CustomerBL();
        /// <summary>
        /// Source for the city drop-down, read only on the first request.
        /// </summary>
        private IBLCities cities = new GLSetup.Cities();
        /// <summary>
        /// Envelope passed to the GetAll lookups in Page_Load. TopSave_Click builds its own local
        /// envelope instead of using this one.
        /// </summary>
        private IEnvelope evn = new Envelope();
        private int[] levelWidth = new int[31];
        private IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Source of the withholding-tax list. It is bound to SUP_WHTTYPE and also kept in
        /// Session["WHT"].
        /// </summary>
        private IBLWithHoldingTax WHT = new GLSetup.WithHoldingTax();  
        private IDBVoucherEntry voucher_entry = new GLSetup.VoucherEntry();
        #endregion (OBJECTS)

        #region (STRINGS & CHARACTERS)

        /// <summary>
        /// _ref1 to _ref5 hold the label captions read by GetLastVchrConfigure on the first
        /// request. As page fields they live only for that request; what persists is the text
        /// copied into the ref1 to ref5 labels.
        /// </summary>
        private string _ref1;

        private string _ref2;

        private string _ref3;

        private string _ref4;

        private string _ref5 = "";
        #endregion (STRINGS & CHARACTERS)

        #region (IBL CHART OF ACCOUNT)

        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

        #endregion (IBL CHART OF ACCOUNT)

        #region OTHER FIELDS

        private DataSet _dsData;

        private DataSet _dsDetail;

        #endregion (OTHER FIELDS)

        #endregion (FIELDS)

        #region (METHOD: FUNCTIONS)

        #region  AddEventHandler 

        /// <summary>
        /// Wires the toolbar buttons and the setvalue events of the four account pickers. Handlers
        /// attached in code are not kept between requests, so this has to run on every request,
        /// before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += TopEdit_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            TopControl.TopSaveClicked += TopSave_Click;

            // setvalue is raised by each ChartOfAccountCheckList when an account is picked, and
            // the handlers below check the pick.
            this.SUP_TAX_CR_ACC.setvalue += new System.EventHandler(this.SUP_TAX_CR_ACC_TextChanged);
            this.SUP_ST_GLCODE.setvalue += new System.EventHandler(this.SUP_ST_GLCODE_TextChanged);
            this.SUP_CED_GLCODE.setvalue += new System.EventHandler(this.SUP_CED_GLCODE_TextChanged);
            this.SUP_STSP_ACCCODE.setvalue += new System.EventHandler(this.SUP_STSP_ACCCODE_TextChanged);
        }

        #endregion (AddEventHandler)

        #region (DLL FUNCTIONS)

        /// <summary>
        /// Attaches the handlers early in the page life cycle, before view state is loaded and
        /// postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }


        #endregion (DLL FUNCTIONS)

        #region (PAGE EVENTS)

        #region (1) PAGE_LOAD

        /// <summary>
        /// Runs on every request. It sets the master page title and menus, resets the four
        /// drop-down ViewState keys and hides or disables toolbar buttons. On the first request
        /// only, it also fills the lookup lists and the grid and shows the first row. Any exception
        /// is logged and its message shown in lblMessage.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
               
                // The master page must contain controls named contenttitle and contentcolumn. If
                // either is missing, FindControl returns null and the next line throws into the
                // catch block.
                HtmlGenericControl containertitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                containertitle.InnerText = "Customer";

                HtmlGenericControl containercoloum = (HtmlGenericControl)Master.FindControl("contentcolumn");
                containercoloum.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 1, 21);
                UXUtilities.ShowGroups(Master, 0);

                // These keys are reset on every request, postbacks included. The
                // SelectedIndexChanged handlers and BindData run after Page_Load, and they write
                // the keys again when a selection changes or a record is loaded.
                this.ViewState["SUP_CTY_CNT_CODE"] = "";
                this.ViewState["SUP_WHTTYPE"] = "";
                this.ViewState["SUP_CUST_TYPE"] = "";
                this.ViewState["SUP_CO_STATUS"] = "";

                // Hides the toolbar buttons this page doesn't offer, Delete among them, and starts
                // Save and Undo disabled on every request.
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

                // The lookup lists and the grid are filled only on the first request; on postbacks
                // they come back from view state.
                if (!IsPostBack)
                {

                    lblMessage.Visible = false;
                    // The detail fields start out in this fixed pattern. TopEdit_Click later
                    // enables the business-nature, bank description, credit-limit, reference and
                    // CDC fields, and the sales-tax checkbox governs the registration number and
                    // the SUP_ST_GLCODE picker.
                    this.SUP_STSP_ACCCODE.modalEnabled(true);
                    this.SUP_SALESTAXREGNO.Enabled = false;
                    this.SUP_BANKACCDESC.Enabled = false;

                    this.SUP_SALTAX_RATE.Enabled = true;
                    this.SUP_STAX_STSP.Enabled = true;
                    this.SUP_STSP_RATE.Enabled = true;

                    SUP_ST_GLCODE.modalEnabled(false);

                    this.SUP_BUSINESSNAT.Enabled = false;
                    this.SUP_CREDITLIMIT.Enabled = false;
                    this.SUP_REF_NO.Enabled = false;
                    this.SUP_CDC_NO.Enabled = false;

                    // Each list gets a "Please Select" item inserted at index 0 after binding.
                    // TopSave_Click treats index 0 as no choice and leaves that field unset.
                    this.SUP_CTY_CNT_CODE.DataSource = cities.GetAll(evn).GetMaster();
                    this.SUP_CTY_CNT_CODE.DataTextField = "CC_CITY";
                    this.SUP_CTY_CNT_CODE.DataValueField = "CC_CODE";
                    this.SUP_CTY_CNT_CODE.DataBind();
                    this.SUP_CTY_CNT_CODE.Items.Insert(0, "Please Select");

                    DataSet output = (DataSet)SuppTyp.RptSupplierType().GetMaster();
                    // Only active customer types are offered. A customer whose stored type is
                    // inactive has no matching item, so BindData adds that value to the list
                    // before selecting it.
                    output.Tables[0].DefaultView.RowFilter = "SP_ACTIVE = 1";

                    this.SUP_CUST_TYPE.DataSource = output.Tables[0].DefaultView;
                    this.SUP_CUST_TYPE.DataTextField = "SP_TYPEDESC";
                    this.SUP_CUST_TYPE.DataValueField = "SP_TYPE_CODE";
                    this.SUP_CUST_TYPE.DataBind();
                    this.SUP_CUST_TYPE.Items.Insert(0, "Please Select");

                    this.SUP_WHTTYPE.DataSource = WHT.GetAll(evn).GetMaster();                    
                    // Kept in session state, so this copy outlives the request and is shared by
                    // every page of the same session.
                    Session["WHT"] = WHT.GetAll(evn).GetMaster();

                    this.SUP_WHTTYPE.DataTextField = "ST_DESC";
                    this.SUP_WHTTYPE.DataValueField = "ST_CODE";
                    this.SUP_WHTTYPE.DataBind();
                    this.SUP_WHTTYPE.Items.Insert(0, "Please Select");

                    // Custom paging fills the grid and also caches the page's rows in
                    // ViewState["COA"]. BindData reads that cache, so BindData must run after this
                    // call.
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", grd, customer);
                    grd.DataBind();

                    // When the first page has rows, the first one is selected and its masked code
                    // is loaded into the form. An empty grid leaves the form blank.
                    if (grd.MasterTableView.Items.Count > 0)
                    {
                        GridItem firstItem = grd.MasterTableView.Items[0];
                        firstItem.Selected = true;

                        // SelectedValues is keyed by the grid's data key names, so
                        // CA_ACC_CODE_MASK must be one of them for this lookup and for
                        // FindItemByKeyValue elsewhere.
                        String code = grd.SelectedValues["CA_ACC_CODE_MASK"].ToString();
                        BindData(code);
                    }
                    // The form opens read-only with the grid active; TopEdit_Click reverses this.
                    pnlDetail.Enabled = false;
                    gridpnl.Enabled = true;
                    // Each result's string becomes the caption of one reference label. An empty
                    // result keeps the label text set in the markup.
                    _ref1 = customer.GetLastVchrConfigure("0000000100", "CSTS").ToString();
                    _ref2 = customer.GetLastVchrConfigure("0000000200", "CSTS").ToString();
                    _ref3 = customer.GetLastVchrConfigure("0000000300", "CSTS").ToString();
                    _ref4 = customer.GetLastVchrConfigure("0000000400", "CSTS").ToString();
                    _ref5 = customer.GetLastVchrConfigure("0000000500", "CSTS").ToString();
                    if (!string.IsNullOrEmpty(_ref1))
                    {
                        this.ref1.Text = _ref1;
                    }
                    if (!string.IsNullOrEmpty(_ref2))
                    {
                        this.ref2.Text = _ref2;
                    }
                    if (!string.IsNullOrEmpty(_ref3))
                    {
                        this.ref3.Text = _ref3;
                    }
                    if (!string.IsNullOrEmpty(_ref4))
                    {
                        this.ref4.Text = _ref4;
                    }
                    if (!string.IsNullOrEmpty(_ref5))
                    {
                        this.ref5.Text = _ref5;
                    }

                    IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

                }

                // Set on every request that gets through the try block without an exception. If an
                // earlier step throws, this line is skipped.
                UXUtilities.COA_Screen_Status = true;
            }

            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Checks an account picked in SUP_STSP_ACCCODE. Its title is shown first. An inactive
        /// account (Coa_actv "0") or a group account (Coa_type "1") then triggers a browser alert,
        /// and both code and title are cleared, so only active detail accounts remain in the field.
        /// </summary>
        private void SUP_STSP_ACCCODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not a ChartOfAccountCheckList, the as-cast yields null and
                // reading Coa_title throws, which the catch block reports. The same holds for the
                // three handlers below.
                ChartOfAccountCheckList textbox = sender as ChartOfAccountCheckList;
                this.gl_supplier_sup_stsp_acccode_t.Text = textbox.Coa_title;
                if (textbox.Coa_actv == "0")
                {
                    // The two checks are independent and register under the same type and the key
                    // "Alert". The page keeps only one startup script per type and key pair, so an
                    // account that is both inactive and a group account shows only the inactive
                    // message.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    this.SUP_STSP_ACCCODE.Text = "";
                    this.gl_supplier_sup_stsp_acccode_t.Text = "";

                }
                if (textbox.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    this.SUP_STSP_ACCCODE.Text = "";
                    this.gl_supplier_sup_stsp_acccode_t.Text = "";
                }
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Applies the same check to the tax credit account picker, with tax_cr_desc as its title
        /// label.
        /// </summary>
        private void SUP_TAX_CR_ACC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ChartOfAccountCheckList textbox = sender as ChartOfAccountCheckList;
                this.tax_cr_desc.Text = textbox.Coa_title;
                string status = textbox.Coa_actv;
                if (textbox.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    this.SUP_TAX_CR_ACC.Text = "";
                    this.tax_cr_desc.Text = "";

                }
                if (textbox.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    this.SUP_TAX_CR_ACC.Text = "";
                    this.tax_cr_desc.Text = "";
                }

            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Applies the same check to SUP_ST_GLCODE. This picker has no title label here, so a
        /// rejected pick only clears the code.
        /// </summary>
        private void SUP_ST_GLCODE_TextChanged(object sender, EventArgs e)
        {


            try
            {
                ChartOfAccountCheckList textbox = sender as ChartOfAccountCheckList;
                if (textbox.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    this.SUP_ST_GLCODE.Text = "";
                }
                if (textbox.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    this.SUP_ST_GLCODE.Text = "";
                }

            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Applies the same check to SUP_CED_GLCODE; a rejected pick clears only the code field.
        /// </summary>
        private void SUP_CED_GLCODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ChartOfAccountCheckList textbox = sender as ChartOfAccountCheckList;
                this.gl_supplier_sup_stsp_acccode_t.Text = textbox.Coa_title;
                if (textbox.Coa_actv == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Inactive account code is specified  Please specify valid account code ');</script>", false);
                    this.SUP_CED_GLCODE.Text = "";
                }
                if (textbox.Coa_type == "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error! Group account code is specified  Please specify Detail account code ');</script>", false);
                    this.SUP_CED_GLCODE.Text = "";
                }

            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        #region  BUTTONS
        private void TopDelete_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Discards unsaved edits by reloading the form from the cached page rows for the code in
        /// SUP_GL_CODE_HIDDEN. It then locks the form and gives row selection, column resizing,
        /// keyboard navigation and the client RowClick handler back to the grid. Nothing is fetched
        /// from the server, so the values shown are those of the last grid population.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            BindData(this.SUP_GL_CODE_HIDDEN.Value.Trim());

            pnlDetail.Enabled = false;
            gridpnl.Enabled = true;
            grd.ClientSettings.Selecting.AllowRowSelect = true;
            grd.ClientSettings.Resizing.AllowColumnResize = true;
            grd.ClientSettings.Selecting.AllowRowSelect = true;
            grd.ClientSettings.AllowKeyboardNavigation = true;
            grd.ClientSettings.ClientEvents.OnRowClick = "RowClick";
        }



        /// <summary>
        /// Builds a GL_SUPPLIER from the form and sends it through customer.Edit. On a result of 1
        /// it shows a success message, locks the form, refreshes the grid page and selects the
        /// edited row again. Any exception, including a failed number conversion, is logged and
        /// shown instead.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {


                // A fresh envelope is used for each save, separate from the evn field used for the
                // lookups.
                IEnvelope evn = new Envelope();
                GL_SUPPLIER supp = new GL_SUPPLIER();

                // The form shows the masked account code. GetRawCode converts it back to the raw
                // code saved with the record, and the same raw code is used below to find the row
                // in the cached grid data.
                supp.SUP_GL_CODE = Utilities.GetRawCode(this.SUP_GL_CODE.Text);
                supp.SUP_ZIP = this.SUP_ZIP.Text;
                supp.SUP_PHONE = this.SUP_PHONE.Text;
                supp.SUP_FAX = this.SUP_FAX.Text;
                supp.SUP_ADD = this.SUP_ADD.Text;
                supp.SUP_E_MAIL = this.SUP_E_MAIL.Text;
                supp.SUP_NATIONALITY = this.SUP_NATIONALITY.Text;
                supp.SUP_CIRCLE = this.SUP_CIRCLE.Text;
                supp.SUP_CONT_PERSON = this.SUP_CONT_PERSON.Text;
                supp.SUP_ZONE = this.SUP_ZONE.Text;
                supp.SUP_NTN = this.SUP_NTN.Text;
                supp.SUP_TAXEXMPTREASON = this.SUP_TAXEXMPTREASON.Text;
                supp.SUP_CNIC = this.SUP_CNIC.Text;
                supp.SUP_CONSM_REGNO = this.SUP_CONSM_REGNO.Text;
                supp.SUP_SALESTAXREGNO = this.SUP_SALESTAXREGNO.Text;
                // Blank numeric fields are sent as zero: an empty or whitespace SUP_SALTAX_RATE
                // becomes "0" and then 0m, while "17.5" becomes 17.5m, parsed with the current
                // culture. Text that is not a number makes Convert.ToDecimal throw, and the save
                // stops in the catch block.
                supp.SUP_SALTAX_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_SALTAX_RATE.Text) ? this.SUP_SALTAX_RATE.Text : "0");
                supp.SUP_BUSINESSNAT = this.SUP_BUSINESSNAT.Text;
                supp.SUP_CREDITLIMIT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_CREDITLIMIT.Text.ToString()) ? this.SUP_CREDITLIMIT.Text : "0");
                supp.SUP_REF1 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_REF1.Text) ? this.SUP_REF1.Text : "0");
                supp.SUP_REF2 = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_REF2.Text) ? this.SUP_REF2.Text : "0");
                supp.SUP_REF3 = this.SUP_REF3.Text;
                supp.SUP_REF4 = this.SUP_REF4.Text;
                supp.SUP_REF5 = this.SUP_REF5.Text;
                supp.SUP_STSP_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_STSP_RATE.Text) ? this.SUP_STSP_RATE.Text : "0");                
                supp.SUP_BANKACCCODE = this.SUP_BANKACCCODE.Text;
                supp.SUP_BANKACCDESC = this.SUP_BANKACCDESC.Text;
                supp.SUP_REF_NO = this.SUP_REF_NO.Text;
                supp.SUP_CDC_NO = this.SUP_CDC_NO.Text;
                supp.SUP_STAX_STSP = Convert.ToDecimal(!string.IsNullOrWhiteSpace(this.SUP_STAX_STSP.Text) ? this.SUP_STAX_STSP.Text : "0");
                // Checkboxes map to the strings "1" and "0", the same values BindData tests when
                // it loads a record.
                supp.SUP_RESIDENT = SUP_RESIDENT.Checked == true ? "1" : "0";
                supp.SUP_SAL_TAXABLE = SUP_SAL_TAXABLE.Checked == true ? "1" : "0";
                supp.SUP_CO_CODE = UXUtilities.CompanyCode;
                supp.SUP_SITE_CODE = UXUtilities.SiteCode;
                supp.SUP_SAL_TAXABLE = SUP_SAL_TAXABLE.Checked == true ? "1" : "0";
                
                // reg and unreg are kept exclusive by their CheckedChanged handlers, but both can
                // be unchecked. In that case SUP_REGTYPE is not assigned and keeps the value
                // GL_SUPPLIER starts with.
                if (reg.Checked)
                    supp.SUP_REGTYPE = 1;
                else if (unreg.Checked)
                    supp.SUP_REGTYPE = 0;

                // Each account picker sends its raw code, or null when the raw code is blank, so
                // an empty picker is saved as no account rather than as an empty string.
                supp.SUP_TAX_CR_ACC = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_TAX_CR_ACC.Text).ToString()) ? Utilities.GetRawCode(SUP_TAX_CR_ACC.Text).ToString() : null;
                supp.SUP_ST_GLCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_ST_GLCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_ST_GLCODE.Text).ToString() : null;
                supp.SUP_CED_GLCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_CED_GLCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_CED_GLCODE.Text).ToString() : null;
                supp.SUP_STSP_ACCCODE = !string.IsNullOrWhiteSpace(Utilities.GetRawCode(SUP_STSP_ACCCODE.Text).ToString()) ? Utilities.GetRawCode(SUP_STSP_ACCCODE.Text).ToString() : null;
                
                // Index 0 is treated as no choice, which leaves the matching property unassigned.
                if (SUP_CTY_CNT_CODE.SelectedIndex !=0)
                    supp.SUP_CTY_CNT_CODE = SUP_CTY_CNT_CODE.SelectedValue.ToString();
                if (SUP_WHTTYPE.SelectedIndex != 0)
                    supp.SUP_WHTTYPE = SUP_WHTTYPE.SelectedValue.ToString();
                if (SUP_CUST_TYPE.SelectedIndex != 0)
                    supp.SUP_CUST_TYPE = SUP_CUST_TYPE.SelectedValue.ToString();
                if (SUP_CO_STATUS.SelectedIndex != 0)
                    supp.SUP_CO_STATUS = SUP_CO_STATUS.SelectedValue.ToString();
                // The modified date is today's. The creation, reference and CNIC dates are today's
                // only when the account's details are saved for the first time: for details the
                // grid loaded as stored, they are left unset, and the update keeps the stored
                // ones (the creation date is kept by the business layer).
                DataRow[] loaded = ((DataSet)this.ViewState["COA"]).Tables[0].Select("CA_ACC_CODE = '" + supp.SUP_GL_CODE.Replace("'", "''") + "'");
                if (loaded.Length == 0 || loaded[0]["SUP_CODE"] == DBNull.Value)
                {
                    supp.SUP_REF_DATE = DateTime.Now.Date;
                    supp.SUP_CNIC_DATE = DateTime.Now.Date;
                }
                supp.SUP_MODIFIEDWHEN = DateTime.Now.Date;
                supp.SUP_CREATEDWHEN = DateTime.Now.Date;

                evn.SetMaster(supp);

                // Only a return of 1 counts as success. For any other value the page stays in edit
                // mode and no message is shown.
                int output = customer.Edit(evn);

                if (output == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Update Successfully", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    pnlDetail.Enabled = false;
                    gridpnl.Enabled = true;
                    grd.ClientSettings.Selecting.AllowRowSelect = true;
                    grd.ClientSettings.Resizing.AllowColumnResize = true;
                    grd.ClientSettings.Selecting.AllowRowSelect = true;
                    grd.ClientSettings.AllowKeyboardNavigation = true;
                    grd.ClientSettings.ClientEvents.OnRowClick = "RowClick";

                    // The grid is rebuilt from the server so that it shows the saved values, and
                    // the cache in ViewState["COA"] is replaced with them.
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", grd, customer);
                    grd.DataBind();
                    if (grd.MasterTableView.Items.Count > 0)
                    {

                        // After DataBind the items exist, so the edited row can be found by the
                        // masked code in SUP_GL_CODE_HIDDEN and selected again. If that row is not
                        // on the current page, nothing is selected.
                        GridDataItem item = grd.MasterTableView.FindItemByKeyValue("CA_ACC_CODE_MASK", this.SUP_GL_CODE_HIDDEN.Value.Trim());
                        if (item != null)
                        {
                            item.Selected = true;
                        }

                        // Save and Undo are disabled here only when the refreshed page has rows.
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }

                }
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Switches the page into edit mode. It refuses when the grid's current page has no items
        /// or no selected item; in that case it clears the client-side form and disables the
        /// toolbar's general functions and Save and Undo. Otherwise it unlocks the detail panel,
        /// enables the fields that stay read-only outside edit mode, freezes grid selection and
        /// reloads the form for SUP_GL_CODE_HIDDEN.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {

            try
            {
                // grd.Items holds only the rows of the current grid page, so this branch covers an
                // empty list or a filter that matched nothing.
                if (grd.Items.Count == 0)
                {
                    // ClearValues is a client-side script function that runs once the page has
                    // loaded in the browser.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);

                    Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);

                    return;
                }

                Utilities.SetMessage(lblMessage, "", MessageType.Error);
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                if (grd.SelectedItems.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);

                    Utilities.SetMessage(lblMessage, "No Record Selected", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);

                    return;
                }


                Utilities.SetMessage(lblMessage, "", MessageType.Error);
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                pnlDetail.Enabled = true;
                gridpnl.Enabled = false;


                lblMessage.Visible = false;
                imgerror.Visible = false;
                this.SUP_BUSINESSNAT.Enabled = true;
                this.SUP_BANKACCDESC.Enabled = true;
                this.SUP_CREDITLIMIT.Enabled = true;
                this.SUP_REF_NO.Enabled = true;
                this.SUP_CDC_NO.Enabled = true;


                imgsuccess.Visible = false;

                // Removing the RowClick handler and turning off selection, resizing and keyboard
                // navigation keeps the user from switching rows while edits are pending.
                // TopUndo_Click and a successful save turn these back on.
                grd.ClientSettings.ClientEvents.OnRowClick = "";
                grd.SelectedItemStyle.CssClass = "";


                grd.ClientSettings.Resizing.AllowColumnResize = false;
                grd.ClientSettings.Selecting.AllowRowSelect = false;
                grd.ClientSettings.AllowKeyboardNavigation = false;

                // The form is reloaded from the cache, so editing starts from the stored values
                // rather than from whatever the fields held.
                BindData(this.SUP_GL_CODE_HIDDEN.Value.ToString());
            }

            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion (BUTTONS)
        #region  CONTROLS
        /// <summary>
        /// Each of these four handlers records the newly selected value under its list's own
        /// ViewState key. They run after Page_Load has reset the keys, so the value written here is
        /// the one saved with the page.
        /// </summary>
        protected void SUP_CTY_CNT_CODE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ViewState["SUP_CTY_CNT_CODE"] = SUP_CTY_CNT_CODE.SelectedValue.ToString();
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void SUP_WHTTYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ViewState["SUP_WHTTYPE"] = SUP_WHTTYPE.SelectedValue.ToString();
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void SUP_CUST_TYPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ViewState["SUP_CUST_TYPE"] = SUP_CUST_TYPE.SelectedValue.ToString();
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void SUP_CO_STATUS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ViewState["SUP_CO_STATUS"] = SUP_CO_STATUS.SelectedValue.ToString();
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion (CONTROLS)
        #endregion (1) PAGE_LOAD
        #region (3) GRIDS
        #region (3.1) GRIDEVENTS
        protected void grd_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }
        #endregion (3.1) GRIDEVENTS
        #endregion (3) GRIDS

        #region (SALES TAX CHECKBOX)

        /// <summary>
        /// Checking the box enables the sales-tax registration number, the rate and STSP fields and
        /// the SUP_ST_GLCODE picker. Unchecking it disables only the registration number and the
        /// picker and clears their text, leaving the rate fields enabled with their values.
        /// </summary>
        protected void SUP_SAL_TAXABLE_CheckedChanged(object sender, EventArgs e)
        {
            if (SUP_SAL_TAXABLE.Checked)
            {
                this.SUP_SALESTAXREGNO.Enabled = true;
                this.SUP_SALTAX_RATE.Enabled = true;
                this.SUP_STAX_STSP.Enabled = true;
                SUP_ST_GLCODE.modalEnabled(true);
            }
            else
            {
                this.SUP_SALESTAXREGNO.Enabled = false;
                SUP_ST_GLCODE.modalEnabled(false);
                this.SUP_SALESTAXREGNO.Text = "";
                SUP_ST_GLCODE.Text = "";
            }
        }

        #endregion (SALES TAX CHECKBOX)

        #region (GRID POPULATION)

        #region GridPopulationCustomPaging

        /// <summary>
        /// Fetches one page of grid rows from the business layer and makes it the grid's data
        /// source. It uses the grid's current page index and size and the filters typed in the code
        /// and description columns. The same DataSet is cached in ViewState["COA"], which BindData
        /// and TopSave_Click read; only the current page is cached, so those methods see no rows
        /// from other pages. The caller binds the grid afterwards, either with DataBind or through
        /// the NeedDataSource cycle.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCustomer _bls)
        {
            try
            {
                IEnvelope UserEnvelope = new Envelope();


                RadGrid grid = GridID;
                string ColumCode = FilterColumnCode;
                string ColumDesc = FilterColumnDescri;
                string FilterParameter = grid.MasterTableView.Columns.FindByUniqueName(ColumCode).CurrentFilterValue;
                string FilterParameter2 = grid.MasterTableView.Columns.FindByUniqueName(ColumDesc).CurrentFilterValue;
                int pageNumber = grid.CurrentPageIndex;
                int pageSize = grid.PageSize;

                // The code filter is typed in masked form and converted with GetRawCode before the
                // query. The description filter is passed as typed.
                UserEnvelope = _bls.GetGridPopulationResult(pageNumber, pageSize, Utilities.GetRawCode(FilterParameter), FilterParameter2, "1");

                DataSet Dset = (DataSet)UserEnvelope.GetMaster();

                // GetDetail carries the total number of matching rows, not just the rows on this
                // page. It must be a boxed int, or the cast throws.
                int RecordCount = (int)UserEnvelope.GetDetail();


                // With custom paging the grid builds its pager from VirtualItemCount rather than
                // from the rows it holds. For example, 45 matching rows with a PageSize of 10 give
                // 5 pages, while only the current page's rows are loaded.
                grid.VirtualItemCount = RecordCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;

                //Set Master Data
                grid.DataSource = Dset;
                // ViewState keeps the DataSet across postbacks, so the form can be refilled
                // without another query. It also adds the page's rows to the view state sent to
                // the browser.
                ViewState["COA"] = Dset;

                // If the grid already holds an item keyed by the code in SUP_GL_CODE_HIDDEN, that
                // item is selected and the form is reloaded from the new data.
                GridDataItem item = grid.MasterTableView.FindItemByKeyValue("CA_ACC_CODE_MASK", this.SUP_GL_CODE_HIDDEN.Value.Trim());
                if (item != null)
                {
                    item.Selected = true;
                    BindData(this.SUP_GL_CODE_HIDDEN.Value.Trim());

                }
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion GridPopulationCustomPaging
        #endregion (GRID POPULATION)

        #region (CHECK BOX EVENTS)
        #region (RECEIPT ENTRY CHECKBOXES)

        /// <summary>
        /// reg and unreg behave as a pair: checking one unchecks the other. Unchecking one leaves
        /// the other as it is, so both can end up unchecked.
        /// </summary>
        protected void unreg_CheckedChanged(object sender, EventArgs e)
        {
            if (unreg.Checked)
                reg.Checked = false;
        }

        protected void reg_CheckedChanged(object sender, EventArgs e)
        {
            if (reg.Checked)
                unreg.Checked = false;
        }



        #endregion (RECEIPT ENTRY CHECKBOXES)

        #endregion (CHECK BOX EVENTS)

        #region (NeedDataSource)

        /// <summary>
        /// Telerik raises this whenever the grid needs its data again, for example on paging or
        /// filtering. The client form is cleared through ClearValues, and the current page is
        /// fetched with the grid's new page index and filters. The grid binds itself after this
        /// event, so DataBind is not called here.
        /// </summary>
        protected void grd_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", grd, customer);
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        #endregion (NeedDataSource)
        #region  Filler

        /// <summary>
        /// Fills the detail form from the cached grid page. It filters ViewState["COA"] to rows
        /// whose masked code starts with Code and copies the first match's columns into the fields,
        /// checkboxes and drop-downs. A blank code, or a missing or empty cache, leaves the form as
        /// it is. A code with no matching row makes DefaultView[0] throw, and the catch block shows
        /// that as an error.
        /// </summary>
        private void BindData(string Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    DataSet Dset = (DataSet)this.ViewState["COA"];
                    if (Dset != null)
                        if (Dset.Tables[0].Rows.Count > 0)
                        {

                            // LIKE 'code*' is a prefix match in DataView filter syntax. Code
                            // "1-01" matches both "1-01" and "1-010", and the first one in view
                            // order wins. The filter stays on the table's DefaultView after this
                            // method returns.
                            Dset.Tables[0].DefaultView.RowFilter = string.Format("CA_ACC_CODE_MASK LIKE '{0}*'", Code);

                            this.SUP_GL_CODE.Text = Dset.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            this.CA_TITLE_ARB.Text = Dset.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                            this.SUP_ZIP.Text = Dset.Tables[0].DefaultView[0]["SUP_ZIP"].ToString();
                            this.SUP_PHONE.Text = Dset.Tables[0].DefaultView[0]["SUP_PHONE"].ToString();
                            this.SUP_FAX.Text = Dset.Tables[0].DefaultView[0]["SUP_FAX"].ToString();
                            this.SUP_ADD.Text = Dset.Tables[0].DefaultView[0]["SUP_ADD"].ToString();
                            this.SUP_E_MAIL.Text = Dset.Tables[0].DefaultView[0]["SUP_E_MAIL"].ToString();
                            this.SUP_NATIONALITY.Text = Dset.Tables[0].DefaultView[0]["SUP_NATIONALITY"].ToString();
                            this.SUP_CIRCLE.Text = Dset.Tables[0].DefaultView[0]["SUP_CIRCLE"].ToString();
                            this.SUP_CONT_PERSON.Text = Dset.Tables[0].DefaultView[0]["SUP_CONT_PERSON"].ToString();
                            this.SUP_ZONE.Text = Dset.Tables[0].DefaultView[0]["SUP_ZONE"].ToString();
                            this.SUP_NTN.Text = Dset.Tables[0].DefaultView[0]["SUP_NTN"].ToString();
                            this.SUP_TAXEXMPTREASON.Text = Dset.Tables[0].DefaultView[0]["SUP_TAXEXMPTREASON"].ToString();
                            this.SUP_CNIC.Text = Dset.Tables[0].DefaultView[0]["SUP_CNIC"].ToString();
                            this.SUP_CONSM_REGNO.Text = Dset.Tables[0].DefaultView[0]["SUP_CONSM_REGNO"].ToString();
                            this.SUP_SALESTAXREGNO.Text = Dset.Tables[0].DefaultView[0]["SUP_SALESTAXREGNO"].ToString();
                            this.SUP_SALTAX_RATE.Text = Dset.Tables[0].DefaultView[0]["SUP_SALTAX_RATE"].ToString();
                            this.SUP_BUSINESSNAT.Text = Dset.Tables[0].DefaultView[0]["SUP_BUSINESSNAT"].ToString();
                            this.SUP_CREDITLIMIT.Text = Dset.Tables[0].DefaultView[0]["SUP_CREDITLIMIT"].ToString();
                            this.SUP_REF1.Text = Dset.Tables[0].DefaultView[0]["SUP_REF1"].ToString();
                            this.SUP_REF2.Text = Dset.Tables[0].DefaultView[0]["SUP_REF2"].ToString();
                            this.SUP_REF3.Text = Dset.Tables[0].DefaultView[0]["SUP_REF3"].ToString();
                            this.SUP_REF4.Text = Dset.Tables[0].DefaultView[0]["SUP_REF4"].ToString();
                            this.SUP_REF5.Text = Dset.Tables[0].DefaultView[0]["SUP_REF5"].ToString();
                            this.SUP_STSP_RATE.Text = Dset.Tables[0].DefaultView[0]["SUP_STSP_RATE"].ToString();                          
                            this.SUP_BANKACCCODE.Text = Dset.Tables[0].DefaultView[0]["SUP_BANKACCCODE"].ToString();
                            this.SUP_BANKACCDESC.Text = Dset.Tables[0].DefaultView[0]["SUP_BANKACCDESC"].ToString();
                            this.SUP_REF_NO.Text = Dset.Tables[0].DefaultView[0]["SUP_REF_NO"].ToString();
                            this.SUP_CDC_NO.Text = Dset.Tables[0].DefaultView[0]["SUP_CDC_NO"].ToString();
                            this.SUP_STAX_STSP.Text = Dset.Tables[0].DefaultView[0]["SUP_STAX_STSP"].ToString();
                            // The title labels and the four account pickers read joined columns
                            // such as TAXCR_TITLE, STSP_TITLE, TAXCREDITACCOUNT and SALETAXCODE,
                            // not the SUP_ columns that TopSave_Click fills.
                            this.tax_cr_desc.Text = Dset.Tables[0].DefaultView[0]["TAXCR_TITLE"].ToString();
                            this.gl_supplier_sup_stsp_acccode_t.Text = Dset.Tables[0].DefaultView[0]["STSP_TITLE"].ToString();
                            string SUP_REGTYPE = Dset.Tables[0].DefaultView[0]["SUP_REGTYPE"].ToString();
                            // SUP_REGTYPE "1" checks reg. Every other value checks unreg,
                            // including DBNull, which ToString turns into an empty string.
                            if (SUP_REGTYPE == "1")
                            {
                                unreg.Checked = false;
                                reg.Checked = true;

                            }
                            else
                            {
                                reg.Checked = false;
                                unreg.Checked = true;
                            }

                            string resident = Dset.Tables[0].DefaultView[0]["SUP_RESIDENT"].ToString();
                            if (resident == "1")
                            {
                                SUP_RESIDENT.Checked = true;

                            }
                            else
                            {
                                SUP_RESIDENT.Checked = false;
                            }

                            // The sales-tax flag also sets whether the registration number and the
                            // SUP_ST_GLCODE picker are enabled, as SUP_SAL_TAXABLE_CheckedChanged
                            // does. Setting Checked in code does not raise that handler, so the
                            // same logic is repeated here.
                            string salTaxable = Dset.Tables[0].DefaultView[0]["SUP_SAL_TAXABLE"].ToString();
                            if (salTaxable == "1")
                            {
                                SUP_SAL_TAXABLE.Checked = true;
                                this.SUP_SALESTAXREGNO.Enabled = true;
                                SUP_ST_GLCODE.modalEnabled(true);
                            }
                            else
                            {
                                SUP_SAL_TAXABLE.Checked = false;
                                this.SUP_SALESTAXREGNO.Enabled = false;
                                SUP_ST_GLCODE.modalEnabled(false);
                                this.SUP_SALESTAXREGNO.Text = "";
                                SUP_ST_GLCODE.Text = "";
                            }
                            
                            this.SUP_TAX_CR_ACC.Text = Dset.Tables[0].DefaultView[0]["TAXCREDITACCOUNT"].ToString();
                            this.SUP_ST_GLCODE.Text = Dset.Tables[0].DefaultView[0]["SALETAXCODE"].ToString();
                            this.SUP_CED_GLCODE.Text = Dset.Tables[0].DefaultView[0]["CED_GLCODE"].ToString();
                            this.SUP_STSP_ACCCODE.Text = Dset.Tables[0].DefaultView[0]["STSP_ACCCODE"].ToString();

                            string SUP_CTY_CNT_CODE = Dset.Tables[0].DefaultView[0]["SUP_CTY_CNT_CODE"].ToString();
                            string SUP_WHTTYPE = Dset.Tables[0].DefaultView[0]["SUP_WHTTYPE"].ToString();
                            string SUP_CUST_TYPE = Dset.Tables[0].DefaultView[0]["SUP_CUST_TYPE"].ToString();
                            string SUP_CO_STATUS = Dset.Tables[0].DefaultView[0]["SUP_CO_STATUS"].ToString();

                            // A stored code is selected by value. An empty one falls back to index
                            // 0, the "Please Select" item. The value is also kept in ViewState, as
                            // the change handler would keep it.
                            if (!string.IsNullOrEmpty(SUP_CTY_CNT_CODE))
                            {
                                this.SUP_CTY_CNT_CODE.SelectedValue = Dset.Tables[0].DefaultView[0]["SUP_CTY_CNT_CODE"].ToString();
                                this.ViewState["SUP_CTY_CNT_CODE"] = Dset.Tables[0].DefaultView[0]["SUP_CTY_CNT_CODE"].ToString();

                            }
                            else
                            {
                                this.SUP_CTY_CNT_CODE.SelectedIndex = 0;
                            }

                            if (!string.IsNullOrEmpty(SUP_WHTTYPE))
                            {
                                this.SUP_WHTTYPE.SelectedValue = Dset.Tables[0].DefaultView[0]["SUP_WHTTYPE"].ToString();
                                this.ViewState["SUP_WHTTYPE"] = Dset.Tables[0].DefaultView[0]["SUP_WHTTYPE"].ToString();
                            }
                            else
                            {
                                this.SUP_WHTTYPE.SelectedIndex = 0;
                            }

                            if (!string.IsNullOrEmpty(SUP_CUST_TYPE))
                            {
                                if (this.SUP_CUST_TYPE.Items.FindByValue(SUP_CUST_TYPE) == null)
                                    this.SUP_CUST_TYPE.Items.Add(new ListItem(SUP_CUST_TYPE, SUP_CUST_TYPE));
                                this.SUP_CUST_TYPE.SelectedValue = Dset.Tables[0].DefaultView[0]["SUP_CUST_TYPE"].ToString();
                                this.ViewState["SUP_CUST_TYPE"] = Dset.Tables[0].DefaultView[0]["SUP_CUST_TYPE"].ToString();
                            }
                            else { }

                            // A stored status is selected by value; an empty one selects the first
                            // item.
                            if (!string.IsNullOrEmpty(SUP_CO_STATUS))
                            {
                                this.SUP_CO_STATUS.SelectedValue = Dset.Tables[0].DefaultView[0]["SUP_CO_STATUS"].ToString();
                            }
                            else
                            {
                                this.SUP_CO_STATUS.SelectedIndex = 0;
                            }
                        }
                    // Focus goes to SUP_ZIP whenever Code is not blank, even when the cache was
                    // missing.
                    this.SUP_ZIP.Focus();
                }
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Clears the TextBox, RadTextBox and RadNumericTextBox controls that are direct children
        /// of c. It does not descend into nested containers, so controls inside panels are left
        /// untouched.
        /// </summary>
        protected void ClearTextBoxes(System.Web.UI.Control c)
        {
            foreach (Control myControl in c.Controls)
            {
                if (myControl is TextBox)
                    ((TextBox)myControl).Text = "";
                else if (myControl is RadTextBox)
                    (myControl as RadTextBox).Text = "";

                else if (myControl is RadNumericTextBox)
                    ((RadNumericTextBox)myControl).Value = null;
            }
        }

        /// <summary>
        /// Fills the form from the first row of an already filtered view, using the same checkbox
        /// and drop-down rules as the string overload, and when sales-taxable it also enables the
        /// rate and STSP fields. It reads the SUP_ account columns instead of the joined ones, does
        /// not fill the title labels and writes no ViewState keys. An empty view leaves the form
        /// unchanged.
        /// </summary>
        private void BindData(DataView Code)
        {
            try
            {
                if (Code.Count > 0)
                {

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

                    string SUP_REGTYPE = Code[0]["SUP_REGTYPE"].ToString();
                    if (SUP_REGTYPE == "1")
                    {
                        unreg.Checked = false;
                        reg.Checked = true;
                    }
                    else
                    {
                        reg.Checked = false;
                        unreg.Checked = true;
                    }

                    string resident = Code[0]["SUP_RESIDENT"].ToString();
                    if (resident == "1")
                    {
                        SUP_RESIDENT.Checked = true;

                    }
                    else
                    {
                        SUP_RESIDENT.Checked = false;
                    }

                    string salTaxable = Code[0]["SUP_SAL_TAXABLE"].ToString();
                    if (salTaxable == "1")
                    {
                        SUP_SAL_TAXABLE.Checked = true;
                        this.SUP_SALESTAXREGNO.Enabled = true;
                        this.SUP_SALTAX_RATE.Enabled = true;
                        this.SUP_STAX_STSP.Enabled = true;
                        SUP_ST_GLCODE.modalEnabled(true);
                    }
                    else
                    {
                        SUP_SAL_TAXABLE.Checked = false;
                        this.SUP_SALESTAXREGNO.Enabled = false;
                        SUP_ST_GLCODE.modalEnabled(false);
                        this.SUP_SALESTAXREGNO.Text = "";
                        SUP_ST_GLCODE.Text = "";
                    }
                    this.SUP_TAX_CR_ACC.Text = Code[0]["SUP_TAX_CR_ACC"].ToString();
                    this.SUP_ST_GLCODE.Text = Code[0]["SUP_ST_GLCODE"].ToString();
                    this.SUP_CED_GLCODE.Text = Code[0]["SUP_CED_GLCODE"].ToString();
                    this.SUP_STSP_ACCCODE.Text = Code[0]["SUP_STSP_ACCCODE"].ToString();

                    string SUP_CTY_CNT_CODE = Code[0]["SUP_CTY_CNT_CODE"].ToString();
                    string SUP_WHTTYPE = Code[0]["SUP_WHTTYPE"].ToString();
                    string SUP_CUST_TYPE = Code[0]["SUP_CUST_TYPE"].ToString();
                    string SUP_CO_STATUS = Code[0]["SUP_CO_STATUS"].ToString();

                    if (!string.IsNullOrEmpty(SUP_CTY_CNT_CODE))
                    {
                        this.SUP_CTY_CNT_CODE.SelectedValue = Code[0]["SUP_CTY_CNT_CODE"].ToString();
                    }
                    else
                    {
                        this.SUP_CTY_CNT_CODE.SelectedIndex = 0;
                    }

                    if (!string.IsNullOrEmpty(SUP_WHTTYPE))
                    {
                        this.SUP_WHTTYPE.SelectedValue = Code[0]["SUP_WHTTYPE"].ToString();
                    }
                    else
                    {
                        this.SUP_WHTTYPE.SelectedIndex = 0;
                    }

                    if (!string.IsNullOrEmpty(SUP_CUST_TYPE))
                    {
                        this.SUP_CUST_TYPE.SelectedValue = Code[0]["SUP_CUST_TYPE"].ToString();
                    }
                    else { }

                    if (!string.IsNullOrEmpty(SUP_CO_STATUS))
                    {
                        this.SUP_CO_STATUS.SelectedValue = Code[0]["SUP_CO_STATUS"].ToString();
                    }
                    else
                    {
                        this.SUP_CO_STATUS.SelectedIndex = 0;
                    }
                }

            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Button_Events
        /// <summary>
        /// Builds the customer list report. It fetches all rows from rptCustomer and formats the
        /// NTN and CNIC columns in place. It then loads the Crystal Reports file, sets the title,
        /// footer, company and type parameters, and stores the ReportDocument in Session under a
        /// new GUID that a client script receives. An empty result shows "No Record Found" instead.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument _doc = new ReportDocument();
                DataSet Dset = new DataSet();
                string reportname = "";
                Dset = (DataSet)customer.rptCustomer().GetMaster();
                if (Dset != null && Dset.Tables.Count > 0)
                    Dset.Tables[0].TableName = "Supplier";
                // When the first table has no rows, no report is built and the message branch
                // runs.
                if (Dset.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow dr in Dset.Tables[0].Rows)
                    {
                        string NTNone = "";
                        string NTN = "";
                        string NTNEND = "";
                        string CNIC = "";
                        string CNICfirst = "";
                        string CNIClast = "";
                        string CNICmid = "";
                        string ntn = (dr["SUP_NTN"]).ToString();

                        // NTN gets a hyphen before its last character: "1234567" becomes
                        // "123456-7", and a one-character value such as "7" becomes "-7".
                        if (ntn != "" && ntn != null)
                        {

                            NTNone = ntn.Substring(Math.Max(0, ntn.Length - 1));
                            string ntnEND = ntn.Remove(ntn.Length - 1, 1);
                            NTN = ntnEND + "-" + NTNone;
                            // The formatted values overwrite only the fetched rows, before the
                            // data is handed to the report.
                            dr["SUP_NTN"] = NTN;
                        }
                        string cnic = (dr["SUP_CNIC"]).ToString();
                        // CNIC is split into three parts: the first length-minus-8 characters,
                        // then length-minus-6 characters starting at index 5, then the last
                        // character. For the 13-character value "1234567890123" that gives
                        // "12345-6789012-3". A value shorter than 8 characters makes Remove throw,
                        // and the report is not produced.
                        if (cnic != "" && cnic != null)
                        {
                            CNICfirst = cnic.Remove(cnic.Length - 8);
                            CNICmid = cnic.Substring(5, cnic.Length - 6);
                            string CNIClastt = (cnic.Substring(Math.Max(0, cnic.Length - 1)));
                            CNIC = CNICfirst + "-" + CNICmid + "-" + CNIClastt;
                            dr["SUP_CNIC"] = CNIC;
                        }

                    }
                    // MapPath resolves the path against the application root, so the .rpt file
                    // must be deployed at this relative location.
                    reportname = Server.MapPath("~/Reports/SetupReports/RptSupplier.rpt");
                    _doc.Load(reportname);
                    _doc.SetDataSource(Dset);

                    string footer = UXUtilities.RptYearEndFooter;
                    // The footer is the year-end footer text followed by "Rel Build 0".
                    string Footer = footer + "Rel Build " + 0;

                    string comapnyName = UXUtilities.Company_Name;
                    _doc.SetParameterValue("ReportTitle", "List of Customers");
                    _doc.SetParameterValue("Footer", Footer);
                    _doc.SetParameterValue("comapnyName", comapnyName);
                    _doc.SetParameterValue("RptType", 0);

                    // The GUID key is the only link between the stored document and the browser,
                    // and showAlert receives it as its argument. The document stays in session
                    // state until the session ends or some other code removes it.
                    string id = Guid.NewGuid().ToString();
                    Session[id] = _doc;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + id + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception x)
            {
                ErrorLogger.AddError(x);
                Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion

        #endregion (PAGE EVENTS)

        #endregion (METHOD: FUNCTIONS)
    }
}
