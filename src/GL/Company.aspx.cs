/*
 * Runs the company setup page: a grid of companies, and a tabbed form for adding or editing one
 * company's details, its gain/loss accounts per currency and its profit/loss account. On the first
 * load it fills the grid, the company-name list and the currency panels. New and Edit switch from
 * the grid panel to the form panel and record the mode in NEW_EDITE. Save checks each account
 * code, then inserts or edits the record; a new company also gets a default site and preferences.
 * The selected company code lives in view state, and the working DataSet and chart level widths
 * live in session between postbacks.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class Company : System.Web.UI.Page
    {
        /// <summary>
        /// Scratch DataSet that is reassigned by many handlers, so its contents only hold until the
        /// next business call in the same request.
        /// </summary>
        private DataSet ds;
        private DataSet _ds;
        /// <summary>
        /// Working DataSet that is carried between postbacks through Session["Dataset"]; TopEdit
        /// fills it with the chart of accounts that ShowAccount searches.
        /// </summary>
        private DataSet _dsData;
        private DataSet _dsGetAllcoa;
        /// <summary>
        /// CI_CODE and NEW_EDITE are kept in the page's view state, so each page keeps its own
        /// values across postbacks. CI_CODE holds the company code
        /// that Edit and Delete act on.
        /// </summary>
        public string CI_CODE { get { return ViewState["CI_CODE"] as string; } set { ViewState["CI_CODE"] = value; } }
        /// <summary>
        /// Mode flag read by TopSave: "N" is set by TopNew for an insert, "E" is set by TopEdit for
        /// an update, and any other value saves nothing.
        /// </summary>
        public string NEW_EDITE { get { return ViewState["NEW_EDITE"] as string; } set { ViewState["NEW_EDITE"] = value; } }
        /// <summary>
        /// Static fields, so a single value is shared by every request in the application rather
        /// than kept per page; LoadMasksAndLists overwrites both before applying them as input
        /// masks.
        /// </summary>
        public static string MASKING_PRE;
        public static string MASKING_NIC;
        private DataRow[] lvls;
        private string lvl;

        /// <summary>
        /// Shared envelope that is reused for GetAll, GetByID, Remove and the site insert; its ID
        /// is set just before each by-ID call. Page_Load replaces it with the currency result.
        /// </summary>
        private IEnvelope _evn = new Envelope();
        private iSherp_Core.GL.IBLCompany _bl = new GLSetup.Company_BL();
        private iSherp_Core.GL.IBLSites bl_site = new GLSetup.Sites_BL();
        private iSherp_Core.GL.IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        private IEnvelope _Envelope = new Envelope();
        /// <summary>
        /// Holds the chart-of-account level widths; TopEdit replaces it with the array from
        /// GetCOALevelsWidth and stores that array in Session for ShowAccount.
        /// </summary>
        private int[] levelWidth = new int[31];
        private int[] levelWidthcc = new int[31];

        /// <summary>
        /// Static, so the flag is shared across all requests. TopSave resets it to true first, and
        /// CheckAccount or the required-field test sets it to false before throwing.
        /// </summary>
        public static bool ISTRUE = true;

        public Company()
        {
        }

        /// <summary>
        /// Wires the top toolbar buttons and the account pickers' setvalue events. The number in
        /// each handler's name does not match its control: the handler for ChartOfAccountCheckList2
        /// fills the DR2 description, which is the same pairing that ShowAccount and TopSave use.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            _ChartOfAccountCheckList.setvalue += new EventHandler(ChartOfAccountCheckList1_DR);
            ChartOfAccountCheckList1.setvalue += new EventHandler(ChartOfAccountCheckList_CR);
            ChartOfAccountCheckList2.setvalue += new EventHandler(ChartOfAccountCheckList3_DR);
            ChartOfAccountCheckList3.setvalue += new EventHandler(ChartOfAccountCheckList2_CR);
            ChartOfAccountCheckList4.setvalue += new EventHandler(ChartOfAccountCheckList5_DR);
            ChartOfAccountCheckList5.setvalue += new EventHandler(ChartOfAccountCheckList4_CR);
            ChartOfAccountCheckList6.setvalue += new EventHandler(ChartOfAccountCheckList7_DR);
            ChartOfAccountCheckList7.setvalue += new EventHandler(ChartOfAccountCheckList6_CR);
            ChartOfAccountCheckList8.setvalue += new EventHandler(ChartOfAccountCheckList9_DR);
            ChartOfAccountCheckList9.setvalue += new EventHandler(ChartOfAccountCheckList8_CR);
            ChartOfAccountCheckList10.setvalue += new EventHandler(ChartOfAccountCheckList10_DR);
        }

        /// <summary>
        /// The handlers are attached in OnInit so that they exist before postback events are raised
        /// later in the page lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Sets the enabled state passed in on the account pickers' grids, listed by name below.
        /// </summary>
        private void InitAccountLists(bool enabled)
        {
            _ChartOfAccountCheckList.gridinit(enabled);
            ChartOfAccountCheckList1.gridinit(enabled);
            ChartOfAccountCheckList2.gridinit(enabled);
            ChartOfAccountCheckList3.gridinit(enabled);
            ChartOfAccountCheckList4.gridinit(enabled);
            ChartOfAccountCheckList5.gridinit(enabled);
            ChartOfAccountCheckList6.gridinit(enabled);
            ChartOfAccountCheckList7.gridinit(enabled);
            ChartOfAccountCheckList9.gridinit(enabled);
            ChartOfAccountCheckList10.gridinit(enabled);
        }

        /// <summary>
        /// A first load builds the grid, the name list and the currency panels. A postback only
        /// hides the last message and pushes the stored company and site codes into every account
        /// picker.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitAccountLists(false);
                TopControl.Enable_Genral_Funcation = false;

                // Each panel holds one currency's gain/loss pair. All of them start hidden and are
                // shown below only for currencies that have a rate row.
                Panel[] currencyPanels = { curr1, Panel1, Panel2, Panel3, Panel4 };
                foreach (Panel panel in currencyPanels)
                {
                    panel.Visible = false;
                }
                ajaxpnl.Visible = false;
                gridpnl.Visible = true;

                // The first table's row at index 1 carries, in NKEY, a semicolon-separated list of
                // the company names that the CI_NAME drop-down offers; for example "A;B" gives the
                // two items A and B.
                ds = (DataSet)_bl.Lic().GetMaster();
                CI_PROFITLOSS_ACCOUNT_desc.Enabled = false;
                string[] names = ds.Tables[0].Rows[1]["NKEY"].ToString().Split(';');
                CI_NAME.DataSource = names;
                CI_NAME.DataBind();
                // On first load the DataSet is rebuilt from the license table; it is replaced
                // again below if any company exists.
                _dsData = new DataSet();
                _dsData.Tables.Add(ds.Tables[0].Copy());

                // With at least one company, the grid is bound, its first row is selected, and
                // that row's codes become CI_CODE and the hidden fields. These values are what
                // Edit, Delete and the account pickers later use.
                ds = (DataSet)((IBLOperations)_bl).GetAll(_evn).GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadGrid1.DataSource = ds;
                    RadGrid1.DataBind();
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    _dsData = new DataSet();
                    _dsData.Tables.Add(ds.Tables[0].Copy());
                    // The stored DataSet is taken up by TopNew and TopEdit in later postbacks.
                    Session["Dataset"] = _dsData;
                    DataRow first = ds.Tables[0].Rows[0];
                    CI_CODE = first["CI_CODE"].ToString();
                    hdnSiteCode.Value = first["SI_CODE"].ToString();
                    hdnCoCode.Value = first["CI_CODE"].ToString();
                }

                // Currency rates are fetched with fixed company and site codes rather than the
                // hidden-field values.
                _evn = _bl.GetGLConfigureCurrencies("0001", "0001");
                ds = (DataSet)_evn.GetMaster();
                // Clear drops every table, not only GL_CURRRATE, so the Add below cannot meet a
                // table of the same name.
                if (_dsData.Tables.Contains("GL_CURRRATE"))
                {
                    _dsData.Tables.Clear();
                }
                _dsData.Tables.Add(ds.Tables["GL_CURRRATE"].Copy());

                // Sorting by CR_REP_CURRNO fixes which currency lands in which panel.
                DataView rates = _dsData.Tables["GL_CURRRATE"].DefaultView;
                rates.Sort = "CR_REP_CURRNO ASC ";
                if (rates.Count > 0)
                {
                    // Only as many panels as exist are used. With 3 rates, curr1, Panel1 and
                    // Panel2 get titles and Panel3 and Panel4 stay hidden; with 7 rates only the
                    // first five sorted rates are shown.
                    int shown = Math.Min(rates.Count, currencyPanels.Length);
                    for (int i = 0; i < shown; i++)
                    {
                        currencyPanels[i].GroupingText = rates[i]["CR_TITLE"].ToString();
                        currencyPanels[i].Visible = true;
                    }
                }

                // The toolbar starts in grid mode with New, Edit, Save and Undo visible and Delete
                // hidden and disabled.
                TopControl.TopNewVisible = true;
                TopControl.TopEditVisible = true;
                TopControl.TopDeleteVisible = false;
                TopControl.TopSaveVisible = true;
                TopControl.TopUndoVisible = true;
                TopControl.TopAddNewVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopPostVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopsavenewVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopDeleteEnabled = false;
            }
            else
            {
                // Messages from an earlier postback are hidden, so a handler that runs later has
                // to make its own message visible again.
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                TopControl.TopDeleteEnabled = false;

                // The hidden fields carry the company and site codes on to the eleven account
                // pickers, and Page_Load runs before their own postback events.
                string companyCode = hdnCoCode.Value.ToString();
                string siteCode = hdnSiteCode.Value.ToString();
                ChartOfAccountCheckList[] lists =
                {
                    ChartOfAccountCheckList1, ChartOfAccountCheckList2, ChartOfAccountCheckList3,
                    ChartOfAccountCheckList4, ChartOfAccountCheckList5, ChartOfAccountCheckList6,
                    ChartOfAccountCheckList7, ChartOfAccountCheckList8, ChartOfAccountCheckList9,
                    ChartOfAccountCheckList10, _ChartOfAccountCheckList
                };
                foreach (ChartOfAccountCheckList list in lists)
                {
                    list.SetCompanyCode = companyCode;
                    list.SetSiteCode = siteCode;
                }
            }
        }

        /// <summary>
        /// Blanks every form field and account picker together with its description box; called by
        /// New, and by Edit before it refills the fields.
        /// </summary>
        private void ClearFields()
        {
            _CI_CODE.Text = "";
            CI_INACTIVE.Checked = false;
            CI_ADD.Text = "";
            CI_ZIP.Text = "";
            CI_PHONE.Text = "";
            CI_FAX.Text = "";
            CI_EMAIL.Text = "";
            CI_FORM_OF_BUSI.Text = "";
            CI_NTN.Text = "";
            CI_PROFITLOSS_ACCOUNT_desc.Text = "";
            ChartOfAccountCheckList10.Text = "";
            CI_ZONE.Text = "";
            CI_CIRCLR.Text = "";
            CI_GAINLOSS_DR1_DESC.Text = "";
            _ChartOfAccountCheckList.Text = "";
            CI_GAINLOSS_CR1_DESC.Text = "";
            ChartOfAccountCheckList1.Text = "";
            CI_GAINLOSS_DR2_DESC.Text = "";
            ChartOfAccountCheckList2.Text = "";
            CI_GAINLOSS_CR2_DESC.Text = "";
            ChartOfAccountCheckList3.Text = "";
            CI_GAINLOSS_DR3_DESC.Text = "";
            ChartOfAccountCheckList4.Text = "";
            CI_GAINLOSS_CR3_DESC.Text = "";
            ChartOfAccountCheckList5.Text = "";
            CI_GAINLOSS_DR4_DESC.Text = "";
            ChartOfAccountCheckList6.Text = "";
            CI_GAINLOSS_CR4_DESC.Text = "";
            ChartOfAccountCheckList7.Text = "";
            CI_GAINLOSS_DR5_DESC.Text = "";
            ChartOfAccountCheckList8.Text = "";
            CI_GAINLOSS_CR5_DESC.Text = "";
            ChartOfAccountCheckList9.Text = "";
            CI_SALESTAXREGNO.Text = "";
            CI_CONT_PERSON.Text = "";
            CI_ISO.Text = "";
            CI_WEBSITE.Text = "";
            CI_ADDRESS_OTHER.Text = "";
            CI_PHONE_OTHER.Text = "";
            CI_EMAIL_OTHER.Text = "";
            CI_FAX_OTHER.Text = "";
            CI_SHORTNAME.Text = "";
            CI_CONT_CNIC.Text = "";
            CI_CONT_DESIG.Text = "";
            CI_LMTOCODE.Text = "";
            CI_LMTONAME.Text = "";
            CI_CO_REG.Text = "";
        }

        /// <summary>
        /// Loads the company's NTN and registration masks and the city and voucher-type lists, all
        /// looked up by the hidden company and site codes.
        /// </summary>
        private void LoadMasksAndLists()
        {
            string companyCode = hdnCoCode.Value.ToString();
            string siteCode = hdnSiteCode.Value.ToString();

            // Both masks are saved in the static fields and then applied to the masked text boxes.
            MASKING_PRE = _bl.GetPref("0000000100", "NTNF", companyCode, siteCode);
            CI_NTN.Mask = MASKING_PRE;
            MASKING_NIC = _bl.GetPref("0000000100", "COST", companyCode, siteCode);
            CI_CO_REG.Mask = MASKING_NIC;

            CI_CITY_CNT_CODE.DataSource = (DataSet)_bl.Cities(companyCode, siteCode).GetMaster();
            CI_CITY_CNT_CODE.DataTextField = "CC_CITY";
            CI_CITY_CNT_CODE.DataValueField = "CC_CODE";
            CI_CITY_CNT_CODE.DataBind();

            CI_VT_CODE.DataSource = (DataSet)_bl.VoucherType(companyCode, siteCode).GetMaster();
            CI_VT_CODE.DataTextField = "VT_TITLE";
            CI_VT_CODE.DataValueField = "VT_CODE";
            CI_VT_CODE.DataBind();
        }

        /// <summary>
        /// Finds the stored account code in the GL_CHARTOFACC table of _dsData, puts its
        /// description into the description box, and shows the code formatted by level in the
        /// picker. The session level widths must already be set.
        /// </summary>
        private void ShowAccount(DataRowView info, string column, ChartOfAccountCheckList list, TextBox desc)
        {
            string code = info[column].ToString();
            // Single quotes are doubled so that a code containing a quote stays one literal in the
            // DataTable filter expression.
            lvls = _dsData.Tables["GL_CHARTOFACC"].Select("CA_ACC_CODE ='" + code.Replace("'", "''") + "'");
            // An empty code or a code with no match leaves the picker and description untouched,
            // so they keep whatever ClearFields set.
            if (lvls.Length != 0 && code != "")
            {
                // The columns are read by position: index 4 is taken as the level and index 2 as
                // the description, so this depends on the column order of the chart table.
                lvl = lvls[0][4].ToString();
                desc.Text = lvls[0][2].ToString();
                // The level text is converted by UXUtilities and parsed as an int, then passed
                // with the session width array to GenerateMask.
                list.Text = iSherp_Core.Utilities.GenerateMask(code, int.Parse(UXUtilities.Conversion_DecimaltoString(lvl)), Session["levelWidthCOA"] as int[]);
            }
        }

        /// <summary>
        /// Switches to the form for the company in CI_CODE and loads its record. It also loads the
        /// chart of accounts into _dsData so the stored account codes can be shown with their
        /// descriptions and levels.
        /// </summary>
        protected void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the profit/loss picker has its codes blanked here; Page_Load sets them
                // again on the next postback.
                ChartOfAccountCheckList10.SetSiteCode = "";
                ChartOfAccountCheckList10.SetCompanyCode = "";
                _dsData = (DataSet)Session["Dataset"];
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                // This writes the text of the currently selected list item rather than changing
                // the selection; the stored name is written into the same item further down.
                CI_NAME.SelectedItem.Text = "";
                gridpnl.Visible = false;
                ajaxpnl.Visible = true;
                _CI_CODE.Enabled = false;
                CI_NAME.Enabled = false;
                // GetByID uses the envelope's ID, so CI_CODE has to be set (by the grid selection
                // or Page_Load) before Edit.
                _evn.ID = CI_CODE;
                ds = (DataSet)((IBLOperations)_bl).GetByID(_evn).GetMaster();
                NEW_EDITE = "E";

                // No row means no company is selected or found; the throw sends control to the
                // catch, which returns the page to the grid.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ClearFields();
                    // ClearFields runs before the masks and lists are loaded and before any stored
                    // value is written, so no values from an earlier record remain.
                    LoadMasksAndLists();

                    // The chart of accounts for the hidden company and site codes is fetched
                    // together with its level widths.
                    _Envelope = COA_BL.GetAll(hdnCoCode.Value.ToString(), hdnSiteCode.Value.ToString());
                    levelWidth = COA_BL.GetCOALevelsWidth();
                    _dsGetAllcoa = (DataSet)_Envelope.GetMaster();
                    // The widths go into Session before any ShowAccount call, because ShowAccount
                    // reads them from there.
                    Session["levelWidthCOA"] = levelWidth;
                    // If a chart table is already present, every table is cleared. ShowAccount and
                    // the row count below look up Tables[0] by the name GL_CHARTOFACC, so the
                    // first table returned must carry that name.
                    if (_dsData.Tables.Contains("GL_CHARTOFACC"))
                    {
                        _dsData.Tables.Clear();
                    }
                    _dsData.Tables.Add(_dsGetAllcoa.Tables[0].Copy());

                    // Every field is read from the first row of the GL_COINFO default view.
                    DataRowView info = ds.Tables["GL_COINFO"].DefaultView[0];
                    _CI_CODE.Text = info["CI_CODE"].ToString();
                    // Inactive is stored as "1" or "0", and only "1" ticks the box.
                    CI_INACTIVE.Checked = info["CI_INACTIVE"].ToString() == "1";
                    CI_NAME.SelectedItem.Text = info["CI_NAME"].ToString();
                    CI_ADD.Text = info["CI_ADD"].ToString();
                    string cityCode = info["CI_CTY_CNT_CODE"].ToString();
                    // The city is selected only when a code is stored, so a blank code keeps the
                    // list's default item.
                    if (!string.IsNullOrWhiteSpace(cityCode))
                    {
                        CI_CITY_CNT_CODE.SelectedValue = cityCode;
                    }
                    CI_ZIP.Text = info["CI_ZIP"].ToString();
                    CI_PHONE.Text = info["CI_PHONE"].ToString();
                    CI_FAX.Text = info["CI_FAX"].ToString();
                    CI_EMAIL.Text = info["CI_EMAIL"].ToString();
                    CI_FORM_OF_BUSI.Text = info["CI_FORM_OF_BUSI"].ToString();
                    CI_NTN.Text = info["CI_NTN"].ToString();
                    CI_ZONE.Text = info["CI_ZONE"].ToString();
                    CI_CIRCLR.Text = info["CI_CIRCLE"].ToString();

                    // Each stored gain/loss code is paired with its picker and description box.
                    // The pairing of DR/CR 1 to 5 and profit/loss has to match the CheckAccount
                    // and assignment order in TopSave.
                    ShowAccount(info, "CI_GAINLOSS_DR1", _ChartOfAccountCheckList, CI_GAINLOSS_DR1_DESC);
                    ShowAccount(info, "CI_GAINLOSS_CR1", ChartOfAccountCheckList1, CI_GAINLOSS_CR1_DESC);
                    ShowAccount(info, "CI_GAINLOSS_DR2", ChartOfAccountCheckList2, CI_GAINLOSS_DR2_DESC);
                    ShowAccount(info, "CI_GAINLOSS_CR2", ChartOfAccountCheckList3, CI_GAINLOSS_CR2_DESC);
                    ShowAccount(info, "CI_GAINLOSS_DR3", ChartOfAccountCheckList4, CI_GAINLOSS_DR3_DESC);
                    ShowAccount(info, "CI_GAINLOSS_CR3", ChartOfAccountCheckList5, CI_GAINLOSS_CR3_DESC);
                    ShowAccount(info, "CI_GAINLOSS_DR4", ChartOfAccountCheckList6, CI_GAINLOSS_DR4_DESC);
                    ShowAccount(info, "CI_GAINLOSS_CR4", ChartOfAccountCheckList7, CI_GAINLOSS_CR4_DESC);
                    ShowAccount(info, "CI_GAINLOSS_DR5", ChartOfAccountCheckList8, CI_GAINLOSS_DR5_DESC);
                    ShowAccount(info, "CI_GAINLOSS_CR5", ChartOfAccountCheckList9, CI_GAINLOSS_CR5_DESC);
                    ShowAccount(info, "CI_PROFITLOSS_ACCOUNT", ChartOfAccountCheckList10, CI_PROFITLOSS_ACCOUNT_desc);

                    CI_SALESTAXREGNO.Text = info["CI_SALESTAXREGNO"].ToString();
                    CI_CONT_PERSON.Text = info["CI_CONT_PERSON"].ToString();
                    CI_ISO.Text = info["CI_ISO"].ToString();
                    CI_WEBSITE.Text = info["CI_WEBSITE"].ToString();
                    CI_ADDRESS_OTHER.Text = info["CI_ADDRESS_OTHER"].ToString();
                    CI_PHONE_OTHER.Text = info["CI_PHONE_OTHER"].ToString();
                    CI_EMAIL_OTHER.Text = info["CI_EMAIL_OTHER"].ToString();
                    CI_FAX_OTHER.Text = info["CI_FAX_OTHER"].ToString();
                    CI_SHORTNAME.Text = info["CI_SHORTNAME"].ToString();
                    CI_CONT_CNIC.Text = info["CI_CONT_CNIC"].ToString();
                    CI_CONT_DESIG.Text = info["CI_CONT_DESIG"].ToString();
                    CI_LMTOCODE.Text = info["CI_LMTOCODE"].ToString();
                    CI_LMTONAME.Text = info["CI_LMTONAME"].ToString();
                    CI_CO_REG.Text = info["CI_CO_REG"].ToString();
                    string voucherType = info["CI_VT_CODE"].ToString();
                    // A blank voucher type falls back to the list value "1".
                    CI_VT_CODE.SelectedValue = voucherType != "" ? voucherType : "1";

                    // The pickers are enabled only when the chart table has rows; otherwise they
                    // keep the disabled state from the first load.
                    if (_dsData.Tables["GL_CHARTOFACC"].Rows.Count > 0)
                    {
                        InitAccountLists(true);
                    }
                    TopPnl.Update();
                }
                else
                {
                    throw new Exception("Select any company to edit");
                }
                // The DataSet now holding the chart is saved back to Session; a failed edit skips
                // this and leaves the earlier session copy in place.
                Session["Dataset"] = _dsData;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and shown, the grid comes back, and Save/Undo
                // are disabled.
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                gridpnl.Visible = true;
                ajaxpnl.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                TopPnl.Update();
            }
        }

        /// <summary>
        /// Rebinds the grid from GetAll and selects the first row; when there are no companies the
        /// grid is left as it is.
        /// </summary>
        private void BindGrid()
        {
            ds = (DataSet)((IBLOperations)_bl).GetAll(_evn).GetMaster();
            if (ds.Tables[0].Rows.Count > 0)
            {
                RadGrid1.DataSource = ds;
                RadGrid1.DataBind();
                RadGrid1.MasterTableView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Deletes the company in CI_CODE and then rebinds the grid. Nothing happens when no code
        /// is held.
        /// </summary>
        protected void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(CI_CODE))
                {
                    // With one or no rows listed in the grid, the delete is refused, so the last
                    // listed company is never removed here.
                    if (RadGrid1.MasterTableView.Items.Count <= 1)
                    {
                        throw new Exception("Selected company can not delete");
                    }

                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    _evn.ID = CI_CODE;
                    // Only a result of exactly one removed row counts as success; any other count
                    // shows the same error message.
                    int removed = ((IBLOperations)_bl).Remove(_evn);
                    if (removed != 1)
                    {
                        throw new Exception("Selected company can not delete");
                    }

                    iSherp_Core.Utilities.SetMessage(lblMessage, "Selected company has been deleted", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    BindGrid();
                    TopPnl.Update();
                }
                TopPnl.Update();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                TopPnl.Update();
            }
        }

        /// <summary>
        /// Returns to the grid without saving or reloading anything, and reselects the row whose
        /// code is in the form.
        /// </summary>
        protected void TopUndo_Click(object sender, EventArgs e)
        {
            gridpnl.Visible = true;
            ajaxpnl.Visible = false;
            iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            // The row is looked up by the code in the form's text box, so a new company that was
            // never saved finds no row and nothing is selected.
            GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CI_CODE", _CI_CODE.Text);
            if (item != null)
            {
                item.Selected = true;
            }
            UXUtilities.DisableSave_UndoTopControl(TopControl);
            TopPnl.Update();
        }

        /// <summary>
        /// Opens an empty form for a new company unless the license count has been reached.
        /// </summary>
        protected void TopNew_Click(object sender, EventArgs e)
        {
            _dsData = (DataSet)Session["Dataset"];
            // Save/Undo are enabled before the license check; the blocked branch disables them
            // again.
            UXUtilities.EnableSave_UndoTopControl(TopControl);
            InitAccountLists(false);
            ds = (DataSet)_bl.Lic().GetMaster();
            _ds = (DataSet)((IBLOperations)_bl).GetAll(_evn).GetMaster();

            // When either the license table or the company table is empty, neither branch runs and
            // the panels are not switched.
            if (ds.Tables["ENT_LIC"].Rows.Count > 0 && _ds.Tables["GL_COINFO"].Rows.Count > 0)
            {
                int companyCount = _ds.Tables["GL_COINFO"].Rows.Count;
                // The licensed company count is read from the NKEY column of the license table's
                // row at index 12, converted through UXUtilities.
                int licensed = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(ds.Tables["ENT_LIC"].Rows[12]["NKEY"].ToString()));
                // Only exact equality blocks. With 3 licensed and 3 defined, an alert is shown and
                // the grid stays; with 2 defined the form opens.
                if (licensed == companyCount)
                {
                    gridpnl.Visible = true;
                    ajaxpnl.Visible = false;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not define more than " + companyCount + " companies ');</script>", false);
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    TopPnl.Update();
                }
                else
                {
                    // Code and name are editable only for a new record; TopEdit locks both.
                    _CI_CODE.Enabled = true;
                    CI_NAME.Enabled = true;
                    gridpnl.Visible = false;
                    ajaxpnl.Visible = true;
                    NEW_EDITE = "N";
                    // The masks and lists load before ClearFields, so the cleared text is applied
                    // to boxes that already have their masks.
                    LoadMasksAndLists();
                    ClearFields();
                    Session["Dataset"] = _dsData;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                    TopPnl.Update();
                }
            }
        }

        /// <summary>
        /// Checks one picker's account code for the company typed in the form. An empty picker is
        /// skipped, and an invalid code clears the picker and its description and then throws.
        /// </summary>
        private void CheckAccount(ChartOfAccountCheckList list, TextBox desc)
        {
            if (string.IsNullOrEmpty(list.Text))
            {
                return;
            }
            // Dashes from the masked display are removed before the check, so a shown code like
            // "01-002" is sent as "01002".
            if (_bl.CHECK_CHART_ACCOUNT(list.Text.Replace("-", string.Empty), _CI_CODE.Text))
            {
                ISTRUE = true;
            }
            else
            {
                // Clearing both boxes before the throw means the user sees the rejected code
                // removed when the error message appears.
                list.Text = "";
                desc.Text = "";
                ISTRUE = false;
                throw new Exception("You have specified an  Invalid gain /loss debit/loss code");
            }
        }

        /// <summary>
        /// Builds a GL_COINFO from the form, checks every account, and then inserts or edits
        /// depending on NEW_EDITE. On success it returns to the grid and reselects the saved
        /// company.
        /// </summary>
        protected void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared flag is reset so that a false value left by an earlier save does not
                // block this one.
                ISTRUE = true;
                GL_COINFO info = new GL_COINFO();
                IEnvelope envelope = new Envelope();
                info.CI_CODE = _CI_CODE.Text;
                info.CI_INACTIVE = CI_INACTIVE.Checked ? "1" : "0";
                // The name comes from the drop-down's selected item, that is, one of the names
                // loaded on first load.
                info.CI_NAME = CI_NAME.SelectedItem.ToString();
                info.CI_ADD = CI_ADD.Text;
                // Empty selections are stored as null rather than as empty strings.
                info.CI_CTY_CNT_CODE = string.IsNullOrEmpty(CI_CITY_CNT_CODE.SelectedValue) ? null : CI_CITY_CNT_CODE.SelectedValue;
                info.CI_ZIP = CI_ZIP.Text;
                info.CI_PHONE = CI_PHONE.Text;
                info.CI_FAX = CI_FAX.Text;
                info.CI_EMAIL = CI_EMAIL.Text;
                info.CI_FORM_OF_BUSI = CI_FORM_OF_BUSI.Text;
                info.CI_NTN = CI_NTN.Text;
                // Stored codes carry no dashes; the profit/loss code is read here before it is
                // checked, but a failed check throws before anything is saved.
                info.CI_PROFITLOSS_ACCOUNT = ChartOfAccountCheckList10.Text.Replace("-", string.Empty);
                info.CI_ZONE = CI_ZONE.Text;
                info.CI_CIRCLE = CI_CIRCLR.Text;

                // The checks run in order, and the first invalid code throws, so the pickers after
                // it are not checked and nothing is written.
                CheckAccount(_ChartOfAccountCheckList, CI_GAINLOSS_DR1_DESC);
                CheckAccount(ChartOfAccountCheckList1, CI_GAINLOSS_CR1_DESC);
                CheckAccount(ChartOfAccountCheckList2, CI_GAINLOSS_DR2_DESC);
                CheckAccount(ChartOfAccountCheckList3, CI_GAINLOSS_CR2_DESC);
                CheckAccount(ChartOfAccountCheckList4, CI_GAINLOSS_DR3_DESC);
                CheckAccount(ChartOfAccountCheckList5, CI_GAINLOSS_CR3_DESC);
                CheckAccount(ChartOfAccountCheckList6, CI_GAINLOSS_DR4_DESC);
                CheckAccount(ChartOfAccountCheckList7, CI_GAINLOSS_CR4_DESC);
                CheckAccount(ChartOfAccountCheckList8, CI_GAINLOSS_DR5_DESC);
                CheckAccount(ChartOfAccountCheckList9, CI_GAINLOSS_CR5_DESC);
                CheckAccount(ChartOfAccountCheckList10, CI_PROFITLOSS_ACCOUNT_desc);

                // These are read after the checks, so they hold only codes that passed or were
                // empty.
                info.CI_GAINLOSS_DR1 = _ChartOfAccountCheckList.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_CR1 = ChartOfAccountCheckList1.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_DR2 = ChartOfAccountCheckList2.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_CR2 = ChartOfAccountCheckList3.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_DR3 = ChartOfAccountCheckList4.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_CR3 = ChartOfAccountCheckList5.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_DR4 = ChartOfAccountCheckList6.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_CR4 = ChartOfAccountCheckList7.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_DR5 = ChartOfAccountCheckList8.Text.Replace("-", string.Empty);
                info.CI_GAINLOSS_CR5 = ChartOfAccountCheckList9.Text.Replace("-", string.Empty);
                info.CI_SALESTAXREGNO = CI_SALESTAXREGNO.Text;
                info.CI_CONT_PERSON = CI_CONT_PERSON.Text;
                info.CI_ISO = CI_ISO.Text;
                info.CI_WEBSITE = CI_WEBSITE.Text;
                info.CI_ADDRESS_OTHER = CI_ADDRESS_OTHER.Text;
                info.CI_PHONE_OTHER = CI_PHONE_OTHER.Text;
                info.CI_EMAIL_OTHER = CI_EMAIL_OTHER.Text;
                info.CI_FAX_OTHER = CI_FAX_OTHER.Text;
                info.CI_SHORTNAME = CI_SHORTNAME.Text;
                info.CI_CONT_CNIC = CI_CONT_CNIC.Text;
                info.CI_CONT_DESIG = CI_CONT_DESIG.Text;
                info.CI_LMTOCODE = CI_LMTOCODE.Text;
                info.CI_LMTONAME = CI_LMTONAME.Text;
                info.CI_CO_REG = CI_CO_REG.Text;
                info.CI_VT_CODE = string.IsNullOrEmpty(CI_VT_CODE.SelectedValue) ? null : CI_VT_CODE.SelectedValue;

                if (NEW_EDITE == "N")
                {
                    info.CI_CREATEDBY = UXUtilities.User_ID;
                    info.CI_MODIFIEDWHEN = DateTime.Now.Date;
                    info.CI_CREATEDWHEN = DateTime.Now.Date;
                    // For a DropDownList, Text returns the selected value, which for these string
                    // items equals the name itself.
                    if (string.IsNullOrWhiteSpace(_CI_CODE.Text) || string.IsNullOrWhiteSpace(CI_NAME.Text))
                    {
                        ISTRUE = false;
                        throw new Exception("Missing required field Company Code/Name");
                    }

                    // The code and name counts must both be zero to insert. When both are taken,
                    // the name error is raised first; for example, a taken code with a free name
                    // gives the code message.
                    decimal codeCount = _bl.Co_Code(_CI_CODE.Text);
                    decimal nameCount = _bl.Co_Name(CI_NAME.Text);
                    if (codeCount == decimal.Zero && nameCount == decimal.Zero && ISTRUE)
                    {
                        ds = (DataSet)_bl.Lic().GetMaster();
                        envelope.SetMaster(info);
                        int inserted = ((IBLOperations)_bl).Insert(envelope);
                        if (inserted > 0)
                        {
                            // After the company row is inserted, site "0001" is created for it in
                            // active state, and preferences are then created for the same company
                            // and site code.
                            GL_SITES site = new GL_SITES();
                            site.SI_CODE = "0001";
                            site.SI_DESC = "Auto Genrated Site for New Company ";
                            site.SI_LEVEL = "0";
                            site.SI_PACKETRECVD = decimal.Zero;
                            site.SI_PACKETSENT = decimal.Zero;
                            site.SI_EMAIL = "";
                            site.SI_ADDRESS = "";
                            site.SI_PHONE = "";
                            site.SI_FAX = "";
                            site.SI_CO_CODE = _CI_CODE.Text;
                            site.SI_ACTIVE = "1";
                            // The shared envelope is reused to carry the site to the site business
                            // object.
                            _evn.SetMaster(site);
                            ((IBLOperations)bl_site).Insert(_evn);
                            _bl.CreatePrefrences(_CI_CODE.Text, "0001");

                            iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            gridpnl.Visible = true;
                            ajaxpnl.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            BindGrid();
                        }
                        else
                        {
                            throw new Exception("Unable to save current record");
                        }
                    }
                    else
                    {
                        if (nameCount > decimal.Zero)
                        {
                            throw new Exception("you can not define  same Company name");
                        }
                        if (codeCount > decimal.Zero)
                        {
                            throw new Exception("you can not define  same Company Code");
                        }
                    }
                }
                else if (NEW_EDITE == "E" && ISTRUE)
                {
                    // Edit runs only while the shared flag is still true. A result of zero edited
                    // rows shows no message and leaves the form open.
                    info.CI_MODIFIEDBY = UXUtilities.User_ID;
                    info.CI_MODIFIEDWHEN = DateTime.Now.Date;
                    info.CI_CREATEDWHEN = DateTime.Now.Date;
                    envelope.SetMaster(info);
                    int edited = ((IBLOperations)_bl).Edit(envelope);
                    if (edited > 0)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        gridpnl.Visible = true;
                        ajaxpnl.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        BindGrid();
                    }
                }

                // Runs after either branch so the grid row of the saved code is selected once the
                // grid is rebound.
                GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CI_CODE", _CI_CODE.Text);
                if (item != null)
                {
                    item.Selected = true;
                }
            }
            catch (Exception ex)
            {
                // The catch leaves the form open and enables Save/Undo again so the user can
                // correct the input and retry.
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            // The panel refresh is outside the try, so it runs after both success and failure.
            TopPnl.Update();
        }

        /// <summary>
        /// Keeps CI_CODE in step with the grid selection, which Edit and Delete then
        /// use.
        /// </summary>
        protected void RadGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard avoids reading SelectedValues from an empty grid.
            if (RadGrid1.MasterTableView.Items.Count > 0)
            {
                CI_CODE = RadGrid1.SelectedValues["CI_CODE"].ToString();
            }
        }

        /// <summary>
        /// Each setvalue handler copies the title of the picked account into the description box
        /// paired with that picker.
        /// </summary>
        protected void ChartOfAccountCheckList_CR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_CR1_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList1_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_DR1_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList2_CR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_CR2_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList3_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_DR2_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList4_CR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_CR3_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList5_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_DR3_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList6_CR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_CR4_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList7_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_DR4_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList8_CR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_CR5_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList9_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_GAINLOSS_DR5_DESC.Text = list.Coa_title;
        }

        protected void ChartOfAccountCheckList10_DR(object sender, EventArgs e)
        {
            ChartOfAccountCheckList list = sender as ChartOfAccountCheckList;
            CI_PROFITLOSS_ACCOUNT_desc.Text = list.Coa_title;
        }

        /// <summary>
        /// Updates CI_CODE from the selected row on every grid command, without checking whether
        /// any row is selected.
        /// </summary>
        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            CI_CODE = RadGrid1.SelectedValues["CI_CODE"].ToString();
        }

        /// <summary>
        /// Builds the company report from the record in CI_CODE and leaves it in Session under a
        /// new GUID key. Only that key is sent to the browser script.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                _evn.ID = CI_CODE;
                DataSet data = (DataSet)((IBLOperations)_bl).GetByID(_evn).GetMaster();
                if (data != null && data.Tables.Count > 0)
                {
                    // The first table is renamed to DataTable1 before it is handed to the report
                    // as its data source.
                    data.Tables[0].TableName = "DataTable1";
                }

                string reportPath = Server.MapPath("~/Reports/SetupReports/RptCompany.rpt");
                ReportDocument report = new ReportDocument();
                report.Load(reportPath);
                report.SetDataSource(data);
                report.SetParameterValue("RptFooter", UXUtilities.RptFooter);
                report.SetParameterValue("CompanyName", UXUtilities.Company_Name);

                // A new key is made on each click, so every export adds one more report object to
                // the session.
                string key = Guid.NewGuid().ToString();
                Session[key] = report;
                Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + key + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
