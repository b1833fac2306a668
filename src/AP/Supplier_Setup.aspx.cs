/*
 * Serves one page that lists, views, adds, edits and deletes customer or supplier master records,
 * with the "app" query string choosing which type on first load. A paged, filterable RadGrid is
 * filled through GridPopulationCustomPaging, which asks the supplier business layer for one page
 * of rows and keeps that page in ViewState. Selecting a row copies the matching row from that
 * saved page into the form through BindData. New, Edit and the generate-next-code button each
 * store a one-letter action ("N", "E", "G") in ViewState and unlock the form, and Save reads that
 * letter to choose between insert and edit. Code-level widths come from the chart-of-accounts
 * layer once and live in Session, where Save and code generation read them back.
 */
using System;
using System.Data;
using System.Web.UI;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using System.Web.Services;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using System.Web.UI.WebControls;

using alroRex;
using alroRex.UserControls;





using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Xml.Xsl;


using iSherp_Core.Schema_Classes;

using GLDataLayer;
using System.Security;
using System.Security.Cryptography;
using RLD = iSherp_Core.RLD.CashReceipt;
using RLD_2 = iSherp_Core.RLD.CashReceiptQuery;

namespace alroRex.AP
{
    public partial class Supplier_Setup : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object behind every supplier call on this page: lookup lists, grid pages,
        /// the duplicate check, next-code generation, insert, edit and delete.
        /// </summary>
        iSherp_Core.AP.IBLSupplier_Setup supplier_BL = new GLSetup.AP.SupplierSetup_BL();
        /// <summary>
        /// Used only on first load, to read the per-level code widths that Session["levelWidth"]
        /// then carries to later postbacks.
        /// </summary>
        iSherp_Core.GL.IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Shared scratch DataSet. First load reuses it for each lookup list, then
        /// GridPopulationCustomPaging overwrites it with the current grid page, and TopSave checks
        /// that page after a successful save. It is rebuilt on every request, so BindData reads the
        /// saved page from ViewState["ds"] instead.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Receives the grid-page result in GridPopulationCustomPaging. Its detail holds the total
        /// record count and its master holds the page rows.
        /// </summary>
        iSherp_Core.IEnvelope _envelop = new iSherp_Core.Envelope();
        /// <summary>
        /// Kept in ViewState, so each open screen keeps its own value across its postbacks. It is
        /// set from the "app" query string on first load only; "2" marks suppliers (AP) and "1"
        /// marks customers (AR).
        /// </summary>
        string cst_type { get { return (string)ViewState["cst_type"] ?? ""; } set { ViewState["cst_type"] = value; } }
       
        /// <summary>
        /// Replaced on first load by the widths from GetSUPLevelsWidth. On later postbacks it
        /// starts again as this empty array, so TopSave and btn_gennext_Click read the array back
        /// from Session before use. btn_gennext_Click indexes it by level number.
        /// </summary>
        int[] levelWidth = new int[31];
      /// <summary>
      /// Set on first load from the "app" query string. As a plain field it is not carried across
      /// postbacks, where it starts again as false.
      /// </summary>
      private  bool AP_SCREEN = false;

        /// <summary>
        /// Handlers are attached during Init so they exist before ASP.NET raises the postback
        /// events for the toolbar and the lookup controls later in the page lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();

        }
        /// <summary>
        /// Connects the TopControl toolbar buttons to the five Top*_Click handlers. It also
        /// connects the setvalue events of the five lookup controls to their TextChanged handlers,
        /// whose bodies are empty.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
          
            CST_LNKCODE.setvalue += new System.EventHandler(CST_LNKCODE_TextChanged);
            CST_TXCREDITAC.setvalue += new System.EventHandler(CST_TXCREDITAC_TextChanged);
            CST_COSTCNTR_CODE.setvalue += new System.EventHandler(CST_COSTCNTR_CODE_TextChanged);
            CST_STSP_ACCCODE.setvalue += new System.EventHandler(CST_STSP_ACCCODE_TextChanged);
            CST_ADVANCE_AC.setvalue += new System.EventHandler(CST_ADVANCE_AC_TextChanged);
        }
       
        #region Methods

        /// <summary>
        /// Blanks text boxes only. CST_CITYCODE, CST_NATURE, CS_CSTTYPE_CODE, CST_WHTTYPE,
        /// DVN_CODE, CST_CO_STATUS, CST_STSP_TYPE, CST_ACTIVE, the group/detail radios and the five
        /// lookup controls keep what they showed. CST_CODE is blanked too, so a caller that needs a
        /// code must set it afterwards, as btn_gennext_Click does.
        /// </summary>
        private void ClearFields()
        {
            CST_CODE.Text = "";
            CST_SEGCODE.Text = "";
            CST_TITLE.Text = "";
            CST_ADDRESS.Text = "";
            CST_ZPCODE.Text = "";
            CST_PHONE.Text = "";
            CST_FAX.Text = "";
            CST_NATIONALITY.Text = "";
            CST_EMAIL.Text = "";
            CST_CONTPERSON.Text = "";
            CST_NTN.Text = "";
            CST_CNIC.Text = "";
            CST_ZONE.Text = "";
            CST_CIRCLE.Text = "";
           CST_CONREG.Text = "";
            CST_TAXREGISTRATION.Text = "";
            CST_TAXEXPTREASON.Text = "";
            CST_BUSNATURE.Text = "";
            CST_CRLIMIT.Text = "";
            CST_REF.Text = "";
            CST_STSP_RATE.Text = "";
            CST_BANKACCCODE.Text = "";
            CST_BANKACCDESC.Text = "";
            CST_LNKSCM.Text = "";
            CST_CLDAYS.Text = "";
            CST_BRNCH_CODE.Text = "";
            CST_BRNCH_NAME.Text = "";
            CST_STAX_STSP.Text = "";
            CST_FURTHERTAX_RATE.Text = "";
            CST_FURTAX_ACC.Text = "";
            CST_ADV_RATE.Text = "";
        }
      
        /// <summary>
        /// The default of false locks the grid against resizing, row selection and keyboard moves
        /// while a record is being entered. Both true and false clear the grid's selected indexes.
        /// After Undo, and after a successful save (which selects the first row before calling
        /// this), no row stays selected.
        /// </summary>
        private void EnableGrid(bool value = false)
        {
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = value;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = value;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = value;

            RadGrid1.SelectedIndexes.Clear();
        }

        #endregion
       
        /// <summary>
        /// Marks action "N" for TopSave and opens both input panels. It locks the list, grid and
        /// generate-next button, makes code and title editable, then blanks the text fields. group
        /// is checked, so a new record defaults to a group record unless details is picked.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                ViewState["Action"] = "N";
                btn_gennext.Enabled = false;
                EnableGrid(false);
                RadAjaxPanel1.Enabled = true;
                RadAjaxPanel2.Enabled = true;
                pnlList.Enabled = false;
                group.Checked = true;
                CST_CODE.ReadOnly = false;
                CST_TITLE.ReadOnly = false;
                ClearFields();
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
            catch (Exception)
            {
                // On any failure the toolbar and grid go back to browse state, so Save is not left
                // enabled on a half-prepared form.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                EnableGrid(true);
            }
        }


        #region Page Events

        /// <summary>
        /// Everything here runs only on the first request. Postbacks rely on ViewState, Session and
        /// NeedDataSource to refill the grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both input panels start disabled, so the form stays read-only until New, Edit or
                // the generate-next-code button opens it.
                RadAjaxPanel1.Enabled = false;
                RadAjaxPanel2.Enabled = false;
                // GLParameters runs before CST_CODE.Mask is taken from
                // iSherp_Core.Parameters.PAR_CUSTSUP_MSK_ACP.
                UXUtilities.GLParameters();
                // Level widths are fetched once and kept in Session, so TopSave and
                // btn_gennext_Click can derive levels on later postbacks without calling COA_BL
                // again.
                levelWidth = COA_BL.GetSUPLevelsWidth();
                Session["levelWidth"] = levelWidth;
                CST_CODE.Mask = iSherp_Core.Parameters.PAR_CUSTSUP_MSK_ACP.ToString();
                // Hides toolbar buttons this page does not handle, and disables Save and Undo
                // until an action opens the form.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                // Each lookup dropdown is bound only when its first table has rows. With an empty
                // table the dropdown is left unbound.
                ds = supplier_BL.Fetch_City().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    CST_CITYCODE.DataSource = ds.Tables[0];
                    CST_CITYCODE.DataTextField = "CC_CITY";
                    CST_CITYCODE.DataValueField = "CC_CODE";
                    CST_CITYCODE.DataBind();

                }
                ds = supplier_BL.Fetch_Supplier_Nature().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    CST_NATURE.DataSource = ds.Tables[0];
                    CST_NATURE.DataTextField = "CSN_DESC";
                    CST_NATURE.DataValueField = "CSN_CODE";
                    CST_NATURE.DataBind();

                }
                ds = supplier_BL.Fetch_Supplier_Type().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    CS_CSTTYPE_CODE.DataSource = ds.Tables[0];
                    CS_CSTTYPE_CODE.DataValueField = "SP_TYPE_CODE";
                    CS_CSTTYPE_CODE.DataTextField = "SP_TYPEDESC";
                    CS_CSTTYPE_CODE.DataBind();
                }
                ds = supplier_BL.Fetch_With_Holding_tax().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    CST_WHTTYPE.DataSource = ds.Tables[0];
                    CST_WHTTYPE.DataValueField = "ST_CODE";
                    CST_WHTTYPE.DataTextField = "ST_DESC";
                    CST_WHTTYPE.DataBind();
                }
                // When the "app" parameter is absent, Request.QueryString["app"] is null and
                // ToString() throws during first load. Any value other than "AP" or "AR" leaves
                // cst_type empty, and the grid is then queried with an empty type.
                string screen_type = Request.QueryString["app"].ToString();
                if(screen_type== "AP")
                {
                    cst_type = "2";
                    AP_SCREEN = true;

                }
                else if( screen_type == "AR")
                {
                    cst_type = "1";
                    AP_SCREEN = false;

                }
                // Binds the first page, selects its first row and reads that row's third cell
                // (Cells[2]) as the code whose details fill the form.
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, supplier_BL);
                RadGrid1.DataBind();

                if (RadGrid1.MasterTableView.Items.Count > 0)
                {

                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    var item = RadGrid1.MasterTableView.Items[0];
                    var code = item.Cells[2].Text.ToString();

                    BindData(code.ToString());
                }
            }
        }
      
        /// <summary>
        /// Fetches one page of records that match the grid's current filters and page, and sets the
        /// grid up for custom paging. It only sets DataSource. Binding happens in the caller's
        /// DataBind or, inside NeedDataSource, in the grid itself. Failures are logged and shown in
        /// lblMessage with the error image.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.AP.IBLSupplier_Setup _bls)
        {
            try
            {
                RadGrid RadGrid1 = GridID;
                string localFilterColumnCode = FilterColumnCode;
                string localFilterColumnDescri = FilterColumnDescri;

                // Both filter columns are found by unique name, so renaming CST_CODE or CST_TITLE
                // in the grid makes FindByUniqueName return null and this line throw. The code
                // filter passes through GetRawCode here and again in the call below; the title
                // filter is sent as typed.
                string filtercodevalue = RadGrid1.MasterTableView.Columns.FindByUniqueName(localFilterColumnCode).CurrentFilterValue;
                filtercodevalue = iSherp_Core.Utilities.GetRawCode(filtercodevalue);
                string filterdescriptionvalue = RadGrid1.MasterTableView.Columns.FindByUniqueName(localFilterColumnDescri).CurrentFilterValue;
                int currenpage = RadGrid1.CurrentPageIndex;
                int pagesize = RadGrid1.PageSize;
                // cst_type goes with every page request, so a screen only lists the record type
                // chosen on its first load.
                _envelop = _bls.GetGridPopulationResult(currenpage, pagesize, iSherp_Core.Utilities.GetRawCode(filtercodevalue), filterdescriptionvalue, cst_type);

                // The envelope's detail carries the total number of matching records, and its
                // master carries the current page's rows. The cast expects the detail to be an
                // int.
                int totalrecords = (int)_envelop.GetDetail();
                ds = _envelop.GetMaster();

                // With custom paging, VirtualItemCount lets the pager show every page while
                // DataSource holds only the current page. For example, 95 records at page size 10
                // give 10 pages.
                RadGrid1.VirtualItemCount = totalrecords;
                RadGrid1.AllowPaging = true;
                RadGrid1.AllowCustomPaging = true; //sets AllowCustomPaging="True" dynamically
               
                RadGrid1.DataSource = ds;
                // Saved so BindData can find a selected row on later postbacks. It holds only the
                // rows of the current page.
                ViewState["ds"] = ds;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #region Grid Events

        #region NeedDataSource Event

      
        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs its data again, for example on
        /// paging, filtering or Rebind, and binds itself afterwards. So this handler only has to
        /// set the source.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, supplier_BL);

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        
        #endregion

        #region Functions
        /// <summary>
        /// Fills the form from the ViewState copy of the current grid page. An empty or whitespace
        /// code, or a missing or empty saved page, leaves the form untouched. Failures are logged
        /// and shown in lblMessage, including the case where no row matches.
        /// </summary>
        private void BindData(string Code)
        {

            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    // ViewState holds the page from the last GridPopulationCustomPaging call, so a
                    // code outside that page is not found.
                    ds = (DataSet)ViewState["ds"];
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            // LIKE with a trailing * is a prefix match. Code "01" matches "01",
                            // "0101" and "01002", and DefaultView[0] takes the first match in the
                            // view's order. When nothing matches, DefaultView[0] throws and the
                            // catch below reports it.
                            ds.Tables[0].DefaultView.RowFilter = string.Format("CST_CODE LIKE '{0}*'", Code);

                            // CST_ACTIVE is ticked only for "1". Any other value, including empty,
                            // clears it.
                            if (ds.Tables[0].DefaultView[0]["CST_ACTIVE"].ToString() == "1")
                                CST_ACTIVE.Checked = true; else CST_ACTIVE.Checked = false;
                            CST_CODE.Text = ds.Tables[0].DefaultView[0]["CST_CODE"].ToString();
                          
                            CST_SEGCODE.Text = ds.Tables[0].DefaultView[0]["CST_SEGCODE"].ToString();
                            CST_TITLE.Text = ds.Tables[0].DefaultView[0]["CST_TITLE"].ToString();
                            CST_ADDRESS.Text = ds.Tables[0].DefaultView[0]["CST_ADDRESS"].ToString();
                            CST_CITYCODE.Text = ds.Tables[0].DefaultView[0]["CST_CITYCODE"].ToString();
                            CST_ZPCODE.Text = ds.Tables[0].DefaultView[0]["CST_ZPCODE"].ToString();
                            CST_PHONE.Text = ds.Tables[0].DefaultView[0]["CST_PHONE"].ToString();
                            CST_FAX.Text = ds.Tables[0].DefaultView[0]["CST_FAX"].ToString();
                            CST_NATIONALITY.Text = ds.Tables[0].DefaultView[0]["CST_NATIONALITY"].ToString();
                            CST_EMAIL.Text = ds.Tables[0].DefaultView[0]["CST_EMAIL"].ToString();
                            CST_CONTPERSON.Text = ds.Tables[0].DefaultView[0]["CST_CONTPERSON"].ToString();
                            CST_NTN.Text = ds.Tables[0].DefaultView[0]["CST_NTN"].ToString();
                            CST_CNIC.Text = ds.Tables[0].DefaultView[0]["CST_CNIC"].ToString();
                            CST_ZONE.Text = ds.Tables[0].DefaultView[0]["CST_ZONE"].ToString();
                            CST_CIRCLE.Text = ds.Tables[0].DefaultView[0]["CST_CIRCLE"].ToString();
                            CST_CONREG.Text = ds.Tables[0].DefaultView[0]["CST_CONREG"].ToString();
                            CST_TAXREGISTRATION.Text = ds.Tables[0].DefaultView[0]["CST_TAXREGISTRATION"].ToString();
                            CST_TAXEXPTREASON.Text = ds.Tables[0].DefaultView[0]["CST_TAXEXPTREASON"].ToString();
                            CST_BUSNATURE.Text = ds.Tables[0].DefaultView[0]["CST_BUSNATURE"].ToString();
                            CST_CRLIMIT.Text = ds.Tables[0].DefaultView[0]["CST_CRLIMIT"].ToString();
                            CST_REF.Text = ds.Tables[0].DefaultView[0]["CST_REF"].ToString();
                            CST_STSP_RATE.Text = ds.Tables[0].DefaultView[0]["CST_STSP_RATE"].ToString();
                            CST_CO_STATUS.Text = ds.Tables[0].DefaultView[0]["CST_CO_STATUS"].ToString();
                            CST_BANKACCCODE.Text = ds.Tables[0].DefaultView[0]["CST_BANKACCCODE"].ToString();
                            CST_BANKACCDESC.Text = ds.Tables[0].DefaultView[0]["CST_BANKACCDESC"].ToString();
                            CST_LNKSCM.Text = ds.Tables[0].DefaultView[0]["CST_LNKSCM"].ToString();
                            CST_CLDAYS.Text = ds.Tables[0].DefaultView[0]["CST_CLDAYS"].ToString();
                            CST_BRNCH_CODE.Text = ds.Tables[0].DefaultView[0]["CST_BRNCH_CODE"].ToString();
                            CST_BRNCH_NAME.Text = ds.Tables[0].DefaultView[0]["CST_BRNCH_NAME"].ToString();
                            CST_STAX_STSP.Text = ds.Tables[0].DefaultView[0]["CST_STAX_STSP"].ToString();
                            CST_FURTHERTAX_RATE.Text = ds.Tables[0].DefaultView[0]["CST_FURTHERTAX_RATE"].ToString();
                            CST_FURTAX_ACC.Text = ds.Tables[0].DefaultView[0]["CST_FURTAX_ACC"].ToString();
                            CST_ADV_RATE.Text = ds.Tables[0].DefaultView[0]["CST_ADV_RATE"].ToString();
                            string state = ds.Tables[0].DefaultView[0]["CST_GRPDTL"].ToString();
                            CST_NATURE.SelectedValue = ds.Tables[0].DefaultView[0]["CST_NATURE"].ToString();

                            // CST_GRPDTL "1" maps to a group record. Any other value, empty
                            // included, is shown as a detail record.
                            if (state == "1")
                            {
                                group.Checked = true;
                                details.Checked = false;
                            }
                            else
                            {
                                details.Checked = true;
                                group.Checked = false;
                            }
                            CST_LNKCODE.Text = ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
                            CST_TXCREDITAC.Text = ds.Tables[0].DefaultView[0]["CST_TXCREDITAC"].ToString();
                            CST_COSTCNTR_CODE.Text = ds.Tables[0].DefaultView[0]["CST_COSTCNTR_CODE"].ToString();
                            CST_STSP_ACCCODE.Text = ds.Tables[0].DefaultView[0]["CST_STSP_ACCCODE"].ToString();
                            CST_ADVANCE_AC.Text = ds.Tables[0].DefaultView[0]["CST_ADVANCE_AC"].ToString();
                            // For each dropdown, a non-empty column value becomes SelectedValue.
                            // An empty value leaves the dropdown on whatever it showed before. The
                            // DataView overload differs: it resets four of these dropdowns to
                            // their first item.
                            var CS_CSTTYPE_CODE_rad = ds.Tables[0].DefaultView[0]["CS_CSTTYPE_CODE"].ToString();
                            var CST_CITYCODE_rad = ds.Tables[0].DefaultView[0]["CST_CITYCODE"].ToString();
                            var CST_CO_STATUS_rad = ds.Tables[0].DefaultView[0]["CST_CO_STATUS"].ToString();
                            var DVN_CODE_rad = ds.Tables[0].DefaultView[0]["DVN_CODE"].ToString();
                            var CST_WHTTYPE_rad = ds.Tables[0].DefaultView[0]["CST_WHTTYPE"].ToString();
                            var CST_STSP_TYPE_rad = ds.Tables[0].DefaultView[0]["CST_STSP_TYPE"].ToString();
                            if (!string.IsNullOrEmpty(CS_CSTTYPE_CODE_rad))
                            {
                                CS_CSTTYPE_CODE.SelectedValue = ds.Tables[0].DefaultView[0]["CS_CSTTYPE_CODE"].ToString();
                            }

                            if (!string.IsNullOrEmpty(CST_CITYCODE_rad))
                            {
                                CST_CITYCODE.SelectedValue = ds.Tables[0].DefaultView[0]["CST_CITYCODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(CST_CO_STATUS_rad))
                            {
                                CST_CO_STATUS.SelectedValue = ds.Tables[0].DefaultView[0]["CST_CO_STATUS"].ToString();
                            }
                            if (!string.IsNullOrEmpty(DVN_CODE_rad))
                            {
                                DVN_CODE.SelectedValue = ds.Tables[0].DefaultView[0]["DVN_CODE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(CST_WHTTYPE_rad))
                            {
                                CST_WHTTYPE.SelectedValue = ds.Tables[0].DefaultView[0]["CST_WHTTYPE"].ToString();
                            }
                            if (!string.IsNullOrEmpty(CST_STSP_TYPE_rad))
                            {
                                CST_STSP_TYPE.SelectedValue = ds.Tables[0].DefaultView[0]["CST_STSP_TYPE"].ToString();
                            }

                            if (!string.IsNullOrEmpty(ds.Tables[0].DefaultView[0]["CS_CSTTYPE_CODE"].ToString()))
                            {

                                CS_CSTTYPE_CODE.SelectedValue = ds.Tables[0].DefaultView[0]["CS_CSTTYPE_CODE"].ToString();
                            }

                      

                            if (!string.IsNullOrEmpty(ds.Tables[0].DefaultView[0]["CST_STSP_TYPE"].ToString()))
                            {
                                CST_STSP_TYPE.SelectedValue = ds.Tables[0].DefaultView[0]["CST_STSP_TYPE"].ToString();
                            }


                        }
                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Fills the form from the first row of the given view; an empty view leaves the form
        /// untouched. Unlike the string overload, it also sets Text on CS_CSTTYPE_CODE, CST_WHTTYPE
        /// and CST_STSP_TYPE. It does not touch CST_ACTIVE or the selection of CST_NATURE. Errors
        /// are logged and shown in lblMessage.
        /// </summary>
        private void BindData(DataView Code)
        {
            try
            {

                if (Code.Count > 0)
                {
                    CST_CODE.Text = Code[0]["CST_CODE"].ToString();
                    CS_CSTTYPE_CODE.Text = Code[0]["CS_CSTTYPE_CODE"].ToString();
                    CST_SEGCODE.Text = Code[0]["CST_SEGCODE"].ToString();
                    CST_TITLE.Text = Code[0]["CST_TITLE"].ToString();
                    CST_ADDRESS.Text = Code[0]["CST_ADDRESS"].ToString();
                    CST_CITYCODE.Text = Code[0]["CST_CITYCODE"].ToString();
                    CST_ZPCODE.Text = Code[0]["CST_ZPCODE"].ToString();
                    CST_PHONE.Text = Code[0]["CST_PHONE"].ToString();
                    CST_FAX.Text = Code[0]["CST_FAX"].ToString();
                    CST_NATIONALITY.Text = Code[0]["CST_NATIONALITY"].ToString();
                    CST_EMAIL.Text = Code[0]["CST_EMAIL"].ToString();
                    CST_CONTPERSON.Text = Code[0]["CST_CONTPERSON"].ToString();
                    CST_NTN.Text = Code[0]["CST_NTN"].ToString();
                    CST_CNIC.Text = Code[0]["CST_CNIC"].ToString();
                    CST_ZONE.Text = Code[0]["CST_ZONE"].ToString();
                    CST_CIRCLE.Text = Code[0]["CST_CIRCLE"].ToString();
                    CST_CONREG.Text = Code[0]["CST_CONREG"].ToString();
                    CST_TAXREGISTRATION.Text = Code[0]["CST_TAXREGISTRATION"].ToString();
                    CST_WHTTYPE.Text = Code[0]["CST_WHTTYPE"].ToString();
                    CST_TAXEXPTREASON.Text = Code[0]["CST_TAXEXPTREASON"].ToString();
                    CST_BUSNATURE.Text = Code[0]["CST_BUSNATURE"].ToString();
                    CST_CRLIMIT.Text = Code[0]["CST_CRLIMIT"].ToString();
                    CST_REF.Text = Code[0]["CST_REF"].ToString();
                    CST_STSP_RATE.Text = Code[0]["CST_STSP_RATE"].ToString();
                    CST_CO_STATUS.Text = Code[0]["CST_CO_STATUS"].ToString();
                    CST_BANKACCCODE.Text = Code[0]["CST_BANKACCCODE"].ToString();
                    CST_BANKACCDESC.Text = Code[0]["CST_BANKACCDESC"].ToString();
                    CST_LNKSCM.Text = Code[0]["CST_LNKSCM"].ToString();
                    CST_CLDAYS.Text = Code[0]["CST_CLDAYS"].ToString();
                    CST_BRNCH_CODE.Text = Code[0]["CST_BRNCH_CODE"].ToString();
                    CST_BRNCH_NAME.Text = Code[0]["CST_BRNCH_NAME"].ToString();
                    CST_STAX_STSP.Text = Code[0]["CST_STAX_STSP"].ToString();
                    CST_FURTHERTAX_RATE.Text = Code[0]["CST_FURTHERTAX_RATE"].ToString();
                    CST_FURTAX_ACC.Text = Code[0]["CST_FURTAX_ACC"].ToString();
                    CST_ADV_RATE.Text = Code[0]["CST_ADV_RATE"].ToString();
                    CST_STSP_TYPE.Text = Code[0]["CST_STSP_TYPE"].ToString();
                    // In this overload the group/detail radios follow the CST_NATURE column: "1"
                    // checks group, and anything else, including empty, checks details.
                    string state = Code[0]["CST_NATURE"].ToString();

                    if (state == "1")
                    {
                        group.Checked = true;
                        details.Checked = false;
                    }
                    else
                    {
                        details.Checked = true;
                        group.Checked = false;
                    }
                    CST_LNKCODE.Text = Code[0]["CST_LNKCODE"].ToString();
                    CST_TXCREDITAC.Text = Code[0]["CST_TXCREDITAC"].ToString();
                    CST_COSTCNTR_CODE.Text = Code[0]["CST_COSTCNTR_CODE"].ToString();
                    CST_STSP_ACCCODE.Text = Code[0]["CST_STSP_ACCCODE"].ToString();
                    CST_ADVANCE_AC.Text = Code[0]["CST_ADVANCE_AC"].ToString();
                    var CS_CSTTYPE_CODE_rad = Code[0]["CS_CSTTYPE_CODE"].ToString();
                    var CST_CITYCODE_rad = Code[0]["CST_CITYCODE"].ToString();
                    var CST_CO_STATUS_rad = Code[0]["CST_CO_STATUS"].ToString();
                    var DVN_CODE_rad = Code[0]["DVN_CODE"].ToString();
                    var CST_WHTTYPE_rad = Code[0]["CST_WHTTYPE"].ToString();
                    var CST_STSP_TYPE_rad = Code[0]["CST_STSP_TYPE"].ToString();
                    // Empty values reset CS_CSTTYPE_CODE, CST_CITYCODE, DVN_CODE and CST_STSP_TYPE
                    // to their first item. An empty CST_CO_STATUS keeps its previous selection,
                    // and CST_WHTTYPE gets only the Text set above.
                    if (!string.IsNullOrEmpty(CS_CSTTYPE_CODE_rad))
                    {
                        CS_CSTTYPE_CODE.SelectedValue = Code[0]["CS_CSTTYPE_CODE"].ToString();
                    }
                    else
                    {
                        CS_CSTTYPE_CODE.SelectedIndex = 0;
                    }

                    if (!string.IsNullOrEmpty(CST_CITYCODE_rad))
                    {
                        CST_CITYCODE.SelectedValue = Code[0]["CST_CITYCODE"].ToString();
                    }
                    else
                    {
                        CST_CITYCODE.SelectedIndex = 0;
                    }
                    if (!string.IsNullOrEmpty(CST_CO_STATUS_rad))
                    {
                        CST_CO_STATUS.SelectedValue = Code[0]["CST_CO_STATUS"].ToString();
                    }
                    if (!string.IsNullOrEmpty(DVN_CODE_rad))
                    {
                        DVN_CODE.SelectedValue = Code[0]["DVN_CODE"].ToString();
                    }
                    else
                    {
                        DVN_CODE.SelectedIndex = 0;
                    }
                    if (!string.IsNullOrEmpty(CST_STSP_TYPE_rad))
                    {
                        CST_STSP_TYPE.SelectedValue = Code[0]["CST_STSP_TYPE"].ToString();
                    }
                    else
                    {
                        CST_STSP_TYPE.SelectedIndex = 0;
                    }


                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        #endregion
        #region TopControl Events
      
        /// <summary>
        /// Edit needs a loaded record, meaning a non-empty CST_CODE. It marks action "E" for
        /// TopSave, opens both panels and locks the list, grid and generate-next button.
        /// CST_CODE.ReadOnly is not changed here, so it stays as the last New or generate step left
        /// it. With no record loaded, the thrown message is shown and Save and Undo are disabled.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(CST_CODE.Text))
                {
                    ViewState["Action"] = "E";

                    RadAjaxPanel1.Enabled = true;
                    RadAjaxPanel2.Enabled = true;
                    btn_gennext.Enabled = false;
                    pnlList.Enabled = false;
                    EnableGrid(false);
                    UXUtilities.EnableSave_Undo(TopControl);
                }
                else
                {
                    throw new Exception("Select record to edit");
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
          
        }

        /// <summary>
        /// Delete takes its inputs from AccountCodeValue, level and typeValue rather than from the
        /// form fields, and does nothing when AccountCodeValue is empty. Nothing here catches
        /// exceptions, so int.Parse failing on the level, or an error from DeleteByCode, does not
        /// reach lblMessage.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            
            if (!string.IsNullOrEmpty(AccountCodeValue.Value))
            {
                string code = AccountCodeValue.Value;
                string Level = level.Value;
                string Code = AccountCodeValue.Value;
                string prnt = typeValue.Value;
                prnt = UXUtilities.Conversion_DecimaltoString(prnt);
                Level = UXUtilities.Conversion_DecimaltoString(Level);
                // Only a return value of 1 counts as success. Any other value shows the message
                // that transactions exist for the account. After success, the grid source and its
                // ViewState copy are reloaded.
                int result = supplier_BL.DeleteByCode(Code, prnt, int.Parse(Level));
                if (result == 1)
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Activity has been performed Successfully", iSherp_Core.MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, supplier_BL);
                }
                else
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "This Supplier Account can not be deleted, transection exist  ", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }

            }
            
        }

        /// <summary>
        /// Locks the form and reopens the list, grid and generate-next button. It does not reload
        /// the record, so edited values stay on screen until a row is selected again.
        /// ViewState["Action"] keeps its last letter.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            
            RadAjaxPanel1.Enabled = false;
            RadAjaxPanel2.Enabled = false;
            pnlList.Enabled = true;
            btn_gennext.Enabled = true;
            EnableGrid(true);

            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        /// <summary>
        /// Builds an AP_CUSTSUPPLIER from the form, then inserts or edits it according to
        /// ViewState["Action"]: "N" and "G" insert after a duplicate check, and "E" edits. Any
        /// exception, including the validation messages thrown below, is shown in lblMessage and
        /// leaves Save and Undo enabled for a retry. If no action was set by New, Edit or generate,
        /// ViewState["Action"] is null and ToString throws into that same catch.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
            UXUtilities.GLParameters();
            string masking = iSherp_Core.Parameters.PAR_CUSTSUP_MSK_ACP;
            int result = 0;
            string commandername = ViewState["Action"].ToString();
            iSherp_Core.IEnvelope _envolop = new iSherp_Core.Envelope();


            // The raw code drives the duplicate filter and the level calculation. The record
            // itself ends up with CST_CODE.Text, because CST_CODE is assigned again near the end.
            string code = iSherp_Core.Utilities.GetRawCode(CST_CODE.Text);
            // GetByID is called with a fresh, empty envelope, and its first table is filtered
            // below for the duplicate check.
            DataSet ds_check = supplier_BL.GetByID(_envolop).GetMaster();
            // An empty title stops the save before the record is built.
            if (string.IsNullOrEmpty(CST_TITLE.Text))
            {
                throw new Exception("Tittle Missing");
            }
            AP_CUSTSUPPLIER cuSUPP = new AP_CUSTSUPPLIER();
            cuSUPP.CST_CO_CODE = UXUtilities.CompanyCode;
            cuSUPP.CST_CODE = code;
            cuSUPP.CS_CSTTYPE_CODE = CS_CSTTYPE_CODE.SelectedValue;
            cuSUPP.CST_SITE_CODE = UXUtilities.SiteCode;
            cuSUPP.CST_SEGCODE = (CST_SEGCODE.Text);
            cuSUPP.CST_LNKCODE = iSherp_Core.Utilities.GetRawCode(CST_LNKCODE.Text);
            cuSUPP.CST_TITLE = (CST_TITLE.Text);
            cuSUPP.CST_ADDRESS = (CST_ADDRESS.Text);
            cuSUPP.CST_CITYCODE = CST_CITYCODE.SelectedValue;
            cuSUPP.CST_ZPCODE = (CST_ZPCODE.Text);
            cuSUPP.CST_PHONE = (CST_PHONE.Text);
            cuSUPP.CST_FAX = (CST_FAX.Text);
            cuSUPP.CST_NATIONALITY = (CST_NATIONALITY.Text);
            cuSUPP.CST_EMAIL = (CST_EMAIL.Text);
            cuSUPP.CST_CONTPERSON = (CST_CONTPERSON.Text);
            cuSUPP.CST_NTN = (CST_NTN.Text);
            cuSUPP.CST_CNIC = CST_CNIC.Text;
            cuSUPP.CST_ZONE = CST_ZONE.Text ;
            cuSUPP.CST_CIRCLE = CST_CIRCLE.Text ;
            cuSUPP.CST_TXCREDITAC = (CST_TXCREDITAC.Text);
            cuSUPP.CST_CONREG = CST_CONREG.Text ;
            cuSUPP.CST_TAXREGISTRATION = CST_TAXREGISTRATION.Text ;
            cuSUPP.CST_WHTTYPE =  CST_WHTTYPE.SelectedValue;
            cuSUPP.CST_TAXEXPTREASON = (CST_TAXEXPTREASON.Text);
            cuSUPP.CST_BUSNATURE = (CST_BUSNATURE.Text);
            // Numeric boxes treat empty as 0. Text that is not a number makes Convert throw a
            // FormatException, which the catch reports. CST_CRLIMIT is parsed as an int, so
            // "1500.5" fails there, while the rate, days and tax fields accept decimals.
            cuSUPP.CST_CRLIMIT = (CST_CRLIMIT.Text != "" ? Convert.ToInt32(CST_CRLIMIT.Text) : 0);
            cuSUPP.CST_REF = (CST_REF.Text);
            cuSUPP.CST_CREATEDBY = UXUtilities.User_ID;
            // Both the created and modified dates get today's date without the time, on inserts
            // and edits alike.
            cuSUPP.CST_CREATEDWHEN = DateTime.Now.Date;
            cuSUPP.CST_MODIFIEDBY = UXUtilities.User_ID;
            cuSUPP.CST_MODIFIEDWHEN = DateTime.Now.Date;
            cuSUPP.CST_CO_STATUS = CST_CO_STATUS.SelectedValue;
            cuSUPP.CST_STSP_RATE = CST_STSP_RATE.Text != "" ? Convert.ToDecimal(CST_STSP_RATE.Text) : 0;
            cuSUPP.CST_STSP_ACCCODE = (CST_STSP_ACCCODE.Text);
            cuSUPP.CST_BANKACCCODE = (CST_BANKACCCODE.Text); ;
            cuSUPP.CST_BANKACCDESC = (CST_BANKACCDESC.Text);
            cuSUPP.CST_LNKSCM = (CST_LNKSCM.Text);
            cuSUPP.CST_CLDAYS = CST_CLDAYS.Text != "" ? Convert.ToDecimal(CST_CLDAYS.Text) : 0;
            cuSUPP.CST_COSTCNTR_CODE = CST_COSTCNTR_CODE.Text;
            cuSUPP.CST_ADVANCE_AC = (CST_ADVANCE_AC.Text); ;
            cuSUPP.CST_NATURE = CST_NATURE.SelectedValue;
            cuSUPP.CST_BRNCH_CODE = (CST_BRNCH_CODE.Text); ;
            cuSUPP.CST_BRNCH_NAME = (CST_BRNCH_NAME.Text); ;
            cuSUPP.CST_STAX_STSP = CST_STAX_STSP.Text != "" ? Convert.ToDecimal(CST_STAX_STSP.Text) : 0;
            cuSUPP.CST_FURTHERTAX_RATE = CST_FURTHERTAX_RATE.Text != "" ? Convert.ToDecimal(CST_FURTHERTAX_RATE.Text) : 0;
            cuSUPP.CST_FURTAX_ACC= (CST_FURTAX_ACC.Text) ;
            cuSUPP.CST_ADV_RATE = CST_ADV_RATE.Text != "" ? Convert.ToDecimal(CST_ADV_RATE.Text) : 0;
            cuSUPP.CST_STSP_TYPE =  CST_STSP_TYPE.SelectedValue;
            // An empty division selection is stored as null rather than as "".
            cuSUPP.DVN_CODE = DVN_CODE.SelectedValue != "" ? DVN_CODE.SelectedValue : null;
            // This second assignment replaces the GetRawCode result set above with the box's Text.
            cuSUPP.CST_CODE = (CST_CODE.Text);
            cuSUPP.CST_CO_CODE = UXUtilities.CompanyCode;
            cuSUPP.CST_ACTIVE = CST_ACTIVE.Checked ? "1" : "0";
            // TextWithLiterals includes the mask's separators, and trailing '-' characters are
            // trimmed. For example, "01-002-" becomes "01-002".
            cuSUPP.CST_CODE_MASK = CST_CODE.TextWithLiterals.TrimEnd('-');
            cuSUPP.CST_BOTH = "0";
            cuSUPP.CST_TYPE = cst_type;
            // Group stores "1" and details stores "2". When neither radio is checked, CST_GRPDTL
            // is left unset.
            if (group.Checked || details.Checked)
                cuSUPP.CST_GRPDTL = group.Checked ? "1" : "2";
            if (commandername == "N")
            {
               
                // The duplicate check matches both the raw code and this screen's cst_type, so the
                // same code may exist under the other record type. An empty cst_type leaves
                // "CST_TYPE = " with no value, which RowFilter rejects by throwing.
                ds_check.Tables[0].DefaultView.RowFilter = "CST_CODE = '" +  code + "' AND CST_TYPE = " + cst_type + "" ?? "";
                if (ds_check.Tables[0].DefaultView.Count > 0)
                {
                    throw new Exception("Code already exist");
                }

                // The widths are reread from Session, because the field is empty again on
                // postbacks. GetlevelAccordingtoWidth then derives the level from the raw code,
                // and a result of 0 stops the insert with an error.
                levelWidth = (int[])Session["levelWidth"];

                cuSUPP.CST_LEVEL = UXUtilities.GetlevelAccordingtoWidth(code, levelWidth);
                if (cuSUPP.CST_LEVEL == 0)
                {
                    throw new Exception("maximum width of this level has already been generated");
                }

                _envolop.SetMaster(cuSUPP);
                 result = supplier_BL.Insert(_envolop);


            }
            // This is a separate if rather than else if, so it is also tested after an "N" insert.
            // "N" matches neither branch, and the insert's result is kept.
            if (commandername == "G")
            {

                ds_check.Tables[0].DefaultView.RowFilter = "CST_CODE = '" + code + "' AND CST_TYPE = " + cst_type + "" ?? "";
                if (ds_check.Tables[0].DefaultView.Count > 0)
                {
                    throw new Exception("Code already exist");
                }
                // LVL was stored by btn_gennext_Click only when AccountCodeValue was non-empty at
                // that time. When it is absent, ToString throws into the catch below.
                string lvl = ViewState["LVL"].ToString();

                cuSUPP.CST_LEVEL = Convert.ToInt32(lvl);

                _envolop.SetMaster(cuSUPP);
                result = supplier_BL.Insert(_envolop);
            }
            else if (commandername == "E")
            {

                levelWidth = (int[])this.Session["levelWidth"];
                int[] Width = (int[])Session["levelWidth"];
                cuSUPP.CST_LEVEL = UXUtilities.GetlevelAccordingtoWidth(code, Width);
                _envolop.SetMaster(cuSUPP);
                result = supplier_BL.Edit(_envolop);


            }
            // Only 1 counts as success. For any other result, including an unrecognised action
            // letter (which leaves result at 0), nothing on the form changes and no message is
            // set.
            if (result == 1)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "Activity has been performed Successfully", iSherp_Core.MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;
                imgerror.Visible = false;
                // The grid is reloaded and bound, and the first row of the new page fills the
                // form. The row check below uses the ds field, which this call has just set to the
                // new page.
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, supplier_BL);
                RadGrid1.DataBind();
                if (ds.Tables[0].Rows.Count > 0)
                {

                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    var item = RadGrid1.MasterTableView.Items[0];
                    var code_sel = item.Cells[2].Text.ToString();

                    BindData(code_sel.ToString());
                }
                EnableGrid(true);
                RadAjaxPanel1.Enabled = false;
                RadAjaxPanel2.Enabled = false;
                pnlList.Enabled = true;
                btn_gennext.Enabled = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

       
        /// <summary>
        /// The five lookup setvalue handlers wired in addEventHandlers, and the
        /// SelectedIndexChanged and ItemDataBound handlers below, have empty bodies, so those
        /// events change nothing on the server beyond the postback itself.
        /// </summary>
        private void CST_ADVANCE_AC_TextChanged(object sender, EventArgs e)
        {
        }

        private void CST_STSP_ACCCODE_TextChanged(object sender, EventArgs e)
        {
        }

        private void CST_COSTCNTR_CODE_TextChanged(object sender, EventArgs e)
        {
        }

        private void CST_TXCREDITAC_TextChanged(object sender, EventArgs e)
        {
        }

        private void CST_LNKCODE_TextChanged(object sender, EventArgs e)
        {
        }

        protected void CS_CSTTYPE_CODE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void CST_NATURE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void CST_CITYCODE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void CST_CO_STATUS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void DVN_CODE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void CST_WHTTYPE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void CST_STSP_TYPE_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

     

        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
          
        }

        #endregion
        #endregion
        /// <summary>
        /// Keeps the two radios exclusive when one becomes checked. Unchecking one does not check
        /// the other, so both can end up clear, and TopSave then leaves CST_GRPDTL unset.
        /// </summary>
        protected void group_CheckedChanged(object sender, EventArgs e)
        {
            if (group.Checked)
            {
                details.Checked = false;
            }
        }

        protected void details_CheckedChanged(object sender, EventArgs e)
        {
            if (details.Checked)
            {
                group.Checked = false;
            }
        }

        /// <summary>
        /// Prepares a new group record with action "G" under the record chosen in the list, and
        /// shows the next code from GetNextCode in a disabled CST_CODE box. It needs a loaded
        /// CST_CODE, clears the text fields and opens only RadAjaxPanel1, unlike New and Edit,
        /// which open both panels. Failures show as an info message and return the grid to browse
        /// state.
        /// </summary>
        protected void btn_gennext_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(CST_CODE.Text))
                {
                    ViewState["Action"] = "G";
                    RadAjaxPanel1.Enabled = true;
                    RadAjaxPanel2.Enabled = false;
                    pnlList.Enabled = false;
                    group.Checked = true;
                    details.Checked = false;
                    CST_CODE.ReadOnly = true;
                    CST_TITLE.ReadOnly = false;
                    EnableGrid(false);
                    ClearFields();

                    // With an empty AccountCodeValue, no code is generated and no level is stored,
                    // yet Save and Undo are still enabled below.
                    if (!string.IsNullOrEmpty(AccountCodeValue.Value))
                    {
                        levelWidth = (int[])this.Session["levelWidth"];
                        string Levl = level.Value;
                        string prnt = typeValue.Value;
                        prnt = UXUtilities.Conversion_DecimaltoString(prnt);
                        Levl = UXUtilities.Conversion_DecimaltoString(Levl);

                        string GenNextCode = AccountCodeValue.Value;
                        string tblCode = iSherp_Core.Utilities.GetRawCode(GenNextCode);
                        string rowCode = iSherp_Core.Utilities.GetRawCode(GenNextCode);
                        // ASP.NET session keys are case-insensitive, so "LevelWidth" reads the
                        // array stored under "levelWidth" on first load.
                        int[] Width = (int[])Session["LevelWidth"];
                        // TopSave's "G" branch uses this stored value as the new record's level.
                        ViewState["LVL"] = Levl;
                        // For any level other than 1, the last Width[level] characters are cut
                        // from the raw code to give the table code. For example, raw "0102005" at
                        // level 3 with Width[3] = 3 gives tblCode "0102", while rowCode keeps
                        // "0102005". At level 1 both stay the whole raw code.
                        if (Convert.ToInt32(Levl) != 1)
                        {
                            tblCode = tblCode.Remove((tblCode.Length - Width[Convert.ToInt32(Levl)]));
                        }

                        // GetNextCode receives the level, the trimmed code, the full raw code and
                        // the converted typeValue.
                        string code = supplier_BL.GetNextCode(Convert.ToInt32(Levl), tblCode, rowCode, prnt);
                        CST_CODE.Text = code;
                        CST_CODE.Enabled = false;
                        pnlList.Enabled = false;


                    }
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
                else
                {
                    throw new Exception("Select Record First to genrate next code");
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                EnableGrid(true);
            }
        }

        /// <summary>
        /// Reads the code from the CST_CODE column cell by unique name, unlike the first-load and
        /// post-save paths, which read Cells[2]. The row is then looked up in the saved page in
        /// ViewState.
        /// </summary>
        protected void RadGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridDataItem selectedItem = RadGrid1.SelectedItems[0] as GridDataItem;

            if (selectedItem != null)
            {
                var TITLE = selectedItem["CST_CODE"].Text;
                BindData(TITLE.ToString());

            }
        }
    }
}
