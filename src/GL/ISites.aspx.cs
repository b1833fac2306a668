/*
 * Runs the Sites maintenance page: a paged, filterable grid of sites beside a detail form that is
 * loaded from the selected row and stays read-only until the toolbar's New or Edit unlocks it.
 * Page_Load binds the first page and shows its first row. Later paging and filtering come back
 * through grd_sites_NeedDataSource and GridPopulationCustomPaging. The hidden field site_code
 * carries the current site between requests: New clears it, and Save inserts when it is empty and
 * updates otherwise. Export, the two import handlers and the PDF button work on all sites at once,
 * and the handlers report through lblMessage and the success or error image.
 */
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using GLSetup;
using System.Configuration;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace alroRex.GL
{
    public partial class ISites : System.Web.UI.Page
    {
        /// <summary>
        /// Read once for each page instance, as the request builds the page; TopSave_Click stores
        /// it as SI_CO_CODE of each site it saves.
        /// </summary>
        string cocode = UXUtilities.SiteCode;
        /// <summary>
        /// Business layer used for grid paging, lookups, insert, edit and delete; the separate
        /// instance in site is used only for the site-count limit check in TopSave_Click.
        /// </summary>
        IBLSites sites_BL = new Sites_BL();

        /// <summary>
        /// Report data source read by btnPdf_Click.
        /// </summary>
        RptIBLSites sites_rptBL = new RptSites();

      
      
        IBLSites site = new Sites_BL();
        /// <summary>
        /// A new ReportDocument comes with each page instance, so each PDF click stores its own
        /// document in Session.
        /// </summary>
        ReportDocument rd = new ReportDocument();



        /// <summary>
        /// Toolbar handlers are wired here, before postback events are raised, so a TopControl
        /// click reaches its handler on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }


        /// <summary>
        /// Null when the ISHERPEntities entry is missing from configuration; BindData rounds the
        /// packet counters only when it is not null.
        /// </summary>
        string SqlConnStr = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;


        #region Events
        /// <summary>
        /// Runs on every request: it resets the title, menus and message so a message lasts for one
        /// response only. On the first request it also binds page one of the grid and loads its
        /// first row into the form. Any exception is shown in lblMessage.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {


            try
            {

                HtmlGenericControl htmlTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                htmlTitle.InnerText = "Sites";
                // The master page's content column is made visible on each request.
                HtmlGenericControl htmlbody = (HtmlGenericControl)Master.FindControl("contentcolumn");
                htmlbody.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 1, 8);
                UXUtilities.ShowGroups(Master, 0);
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;

                if (!IsPostBack)
                {
                    // The form starts read-only; New or Edit unlock it.
                    DisableFields();

                    // Toolbar buttons this page does not handle are hidden, and Save and Undo
                    // start disabled until a form is opened for change.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;


                    // On the first request the filters are normally empty, so the business layer
                    // returns the first page of all sites.
                    string SiteCode = grd_sites.MasterTableView.Columns.FindByUniqueName("SI_CODE").CurrentFilterValue;
                    string CompCoDescri = grd_sites.MasterTableView.Columns.FindByUniqueName("SI_DESC").CurrentFilterValue;
                    int CurrentPageIndex = grd_sites.CurrentPageIndex;
                    int CurrentPageSize = grd_sites.PageSize;

                    IEnvelope ietyp = new Envelope();
                    // GetMaster holds only the rows of the requested page and GetDetail the total
                    // row count. With custom paging that count becomes VirtualItemCount, so the
                    // pager shows every page while one page is bound: 45 sites with page size 10
                    // give 5 pages and 10 bound rows.
                    ietyp = sites_BL.GridPopulationResult(CurrentPageIndex, CurrentPageSize, SiteCode, CompCoDescri);
                    DataSet dstyp = (DataSet)ietyp.GetMaster();
                    int typallittemcount = (int)ietyp.GetDetail();
                    grd_sites.DataSource = dstyp;
                    grd_sites.VirtualItemCount = typallittemcount;
                    grd_sites.AllowCustomPaging = true;
                    grd_sites.DataBind();

                    // Cell index 2 of the first row is read as its site code and kept in
                    // site_code, so later Save, Edit, Undo and Delete act on that site.
                    if (grd_sites.MasterTableView.Items.Count > 0)
                    {
                        grd_sites.MasterTableView.Items[0].Selected = true;
                        site_code.Value = grd_sites.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(site_code.Value.ToString());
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
        /// Fills the form from the stored site with the given code; a blank code, a null DataSet or
        /// an empty table leaves the fields as they are. An SI_ACTIVE of "1" checks the box and any
        /// other value clears it, matching the "1"/"0" written by TopSave_Click.
        /// </summary>
        private void BindData(string SiteCode)
        {
            if (!string.IsNullOrWhiteSpace(SiteCode))
            {
                DataSet ds = (DataSet)sites_BL.GetSiteByCode(SiteCode).GetMaster();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        st_code.Text = ds.Tables[0].Rows[0]["SI_CODE"].ToString();
                        if (ds.Tables[0].Rows[0]["SI_ACTIVE"].ToString() == "1")
                            st_actv.Checked = true;
                        else
                            st_actv.Checked = false;
                        st_desc.Text = ds.Tables[0].Rows[0]["SI_DESC"].ToString();
                        st_lvl.SelectedValue = ds.Tables[0].Rows[0]["SI_LEVEL"].ToString();
                        st_lst_pkt_recvd.Text = ds.Tables[0].Rows[0]["SI_PACKETRECVD"].ToString();
                        st_lst_pkt_sent.Text = ds.Tables[0].Rows[0]["SI_PACKETSENT"].ToString();

                        // The counters are rounded to whole numbers with Math.Round's default
                        // banker's rounding, so 2.5 shows as 2 and 3.5 as 4; text that is not a
                        // number makes Convert.ToDecimal throw.
                        if (SqlConnStr != null)
                        {
                            decimal Recvalue = (Convert.ToDecimal(st_lst_pkt_recvd.Text));
                            decimal roundRecvalue = Math.Round(Recvalue);
                            st_lst_pkt_recvd.Text = roundRecvalue.ToString();

                            decimal Sentvalue = (Convert.ToDecimal(st_lst_pkt_sent.Text));
                            decimal roundSentvalue = Math.Round(Sentvalue);
                            st_lst_pkt_sent.Text = roundSentvalue.ToString();

                        }
                        st_email.Text = ds.Tables[0].Rows[0]["SI_EMAIL"].ToString();
                        st_address.Text = ds.Tables[0].Rows[0]["SI_ADDRESS"].ToString();
                        st_phn.Text = ds.Tables[0].Rows[0]["SI_PHONE"].ToString();
                        st_fax.Text = ds.Tables[0].Rows[0]["SI_FAX"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the form and the grid for New and Edit; DisableFields covers the same eleven
        /// controls, so the grid is toggled together with the inputs.
        /// </summary>
        private void EnableFields()
        {
            grd_sites.Enabled = true;
            st_actv.Enabled = true;
            st_desc.Enabled = true;
            st_address.Enabled = true;
            st_email.Enabled = true;
            st_phn.Enabled = true;
            st_fax.Enabled = true;
            st_lvl.Enabled = true;
            st_lst_pkt_recvd.Enabled = true;
            st_lst_pkt_sent.Enabled = true;
            st_code.Enabled = true;

        }
        private void DisableFields()
        {
            grd_sites.Enabled = false;
            st_lst_pkt_recvd.Enabled = false;
            st_lst_pkt_sent.Enabled = false;
            st_actv.Enabled = false;
            st_desc.Enabled = false;
            st_address.Enabled = false;
            st_email.Enabled = false;
            st_phn.Enabled = false;
            st_fax.Enabled = false;
            st_lvl.Enabled = false;
            st_code.Enabled = false;
        }
        #endregion
        #region TopControl Events

        /// <summary>
        /// Subscribes the five toolbar events this page handles; it runs from OnInit on every
        /// request because a new page instance is built for each request.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new System.EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new System.EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new System.EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new System.EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new System.EventHandler(TopSave_Click);
        }

        /// <summary>
        /// Builds a GL_SITES entity from the form, then picks insert or update by the hidden
        /// site_code: empty after New means insert, otherwise it updates the code shown in st_code.
        /// On success the grid is rebound, the saved row reselected, the form locked and Save/Undo
        /// disabled. On failure the error is logged and shown, and Save/Undo are enabled again so
        /// the user can correct the form and retry.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            iSherp_Core.Schema_Classes.GL_SITES _GL_SITES = new iSherp_Core.Schema_Classes.GL_SITES();
            _GL_SITES.SI_DESC = st_desc.Text;
            _GL_SITES.SI_LEVEL = st_lvl.SelectedValue;
            _GL_SITES.SI_PACKETRECVD = Convert.ToDecimal(st_lst_pkt_recvd.Text);
            _GL_SITES.SI_PACKETSENT = Convert.ToDecimal(st_lst_pkt_sent.Text);
            _GL_SITES.SI_EMAIL = st_email.Text;
            _GL_SITES.SI_ADDRESS = st_address.Text;
            _GL_SITES.SI_PHONE = st_phn.Text;
            _GL_SITES.SI_FAX = st_fax.Text;
            _GL_SITES.SI_CO_CODE = cocode;
            _GL_SITES.SI_ACTIVE = st_actv.Checked ? "1" : "0";

            IEnvelope siteEnv = new Envelope();
            if (string.IsNullOrEmpty(site_code.Value.ToString())) // saving a new one
            {
                try
                {
                    // Insert is allowed only while the limit in the first cell of the GL parameter
                    // table exceeds the current site count: with a limit of 3, two existing sites
                    // allow a third, and three raise the error below.
                    int UsedSites = site.rptGetAllCount();
                    DataSet ds = (DataSet)site.GlParameter().GetMaster();
                    // Convert.ToInt32 reads the first column of the first row; an empty parameter
                    // table throws, and the catch below shows that error.
                    var NoOfSite = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                    if (NoOfSite > UsedSites)
                    {
                        if (string.IsNullOrWhiteSpace(_GL_SITES.SI_DESC))
                            throw new Exception("SITE-Description Cannot Be Empty");
                        // The code comes from the business layer, not from the form, and is
                        // written to st_code so the user sees it.
                        _GL_SITES.SI_CODE = sites_BL.GetMaxCode();
                        st_code.Text = _GL_SITES.SI_CODE;
                        siteEnv.SetMaster(_GL_SITES);
                        int raweffect = sites_BL.Insert(siteEnv);
                        // Only an affected-row count of exactly 1 counts as success; any other
                        // count leaves the form open with no message.
                        if (raweffect == 1)
                        {
                            Utilities.SetMessage(lblMessage, "SITE Added Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            // Rebinding through the paging helper keeps the current filters and
                            // page, so the new row is found and selected only if it lies on that
                            // page.
                            GridPopulationCustomPaging("SI_CODE", "SI_DESC", grd_sites, sites_BL);
                            grd_sites.DataBind();
                            var item = grd_sites.MasterTableView.FindItemByKeyValue("SI_CODE", _GL_SITES.SI_CODE);
                            if (item != null)
                            {
                                item.Selected = true;
                                site_code.Value = _GL_SITES.SI_CODE;
                            }
                            DisableFields();
                            // Client row clicks are restored here because TopNew_Click switched
                            // them off.
                            this.grd_sites.ClientSettings.Selecting.AllowRowSelect = true;
                            this.grd_sites.ClientSettings.AllowKeyboardNavigation = false;
                            this.grd_sites.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                            UXUtilities.DisableSave_UndoTopControl(TopControl);

                        }
                    }
                    else
                    {
                        throw new Exception("You can not define more than 1 sites");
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
            else // editing an existing site
            {
                try
                {
                    // In edit mode the key comes from st_code, which TopEdit_Click made read-only.
                    _GL_SITES.SI_CODE = st_code.Text;
                    if (string.IsNullOrWhiteSpace(_GL_SITES.SI_CODE))
                        throw new Exception("SITE-Code Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(_GL_SITES.SI_DESC))
                        throw new Exception("SITE-Description Cannot Be Empty");
                    IEnvelope ieComp = new Envelope();
                    ieComp.SetMaster(_GL_SITES);
                    // Edit returns the affected-row count; as with insert, only 1 counts as
                    // success.
                    int raweffect = sites_BL.Edit(ieComp);
                    if (raweffect == 1)
                    {
                        Utilities.SetMessage(lblMessage, "SITE Updated Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // This branch rebinds the grid from GetallSites rather than through the
                        // paging helper.
                        DataSet compSites = (DataSet)sites_BL.GetallSites().GetMaster();
                        grd_sites.DataSource = compSites;
                        grd_sites.DataBind();
                        var item = grd_sites.MasterTableView.FindItemByKeyValue("SI_CODE", _GL_SITES.SI_CODE);
                        if (item != null)
                        {
                            item.Selected = true;
                            site_code.Value = _GL_SITES.SI_CODE;
                        }
                        DisableFields();
                        this.grd_sites.ClientSettings.Selecting.AllowRowSelect = true;
                        this.grd_sites.ClientSettings.Resizing.AllowColumnResize = true;
                        this.grd_sites.ClientSettings.Selecting.AllowRowSelect = true;
                        this.grd_sites.ClientSettings.AllowKeyboardNavigation = true;
                        this.grd_sites.ClientSettings.ClientEvents.OnRowClick = "RowClick";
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

        /// <summary>
        /// Prepares the form for a new site: it checks the site counts kept by UXUtilities, then
        /// unlocks and clears the fields and turns off row selection in the grid. Clearing
        /// site_code is what sends the next Save into the insert branch.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Both settings are held as text and compared with "0"; the error raised here is
                // logged and shown in lblMessage.
                if (UXUtilities.NoOfSites != "0")
                {
                    if (UXUtilities.NoOfSitesAllow == "0")
                    {
                        throw new Exception("You Can Not Define More Than One Site");

                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
               
            }
            EnableFields();
            UXUtilities.ClearFields(null, new RadTextBox[] { st_code, st_desc, st_address, st_email, st_fax },
                                            null,
                                            new RadComboBox[] { st_lvl },
                                            null, null,
                                            new CheckBox[] { st_actv });
            site_code.Value = "";
            co_code.Value = "";
            // The counters start at "0" so that TopSave_Click can convert them to decimal.
            st_lst_pkt_recvd.Text = "0";
            st_lst_pkt_sent.Text = "0";
            st_phn.Text = "";
            st_code.Focus();
            // The client row-click handler, the selection style and row selection are switched off
            // while a new site is entered; TopSave_Click sets OnRowClick back to "RowClick" after
            // an insert.
            grd_sites.ClientSettings.ClientEvents.OnRowClick = "";
            grd_sites.SelectedItemStyle.CssClass = "";
            grd_sites.ClientSettings.Selecting.AllowRowSelect = false;
        }


        /// <summary>
        /// Drops unsaved changes by reloading the selected site from storage and locking the form.
        /// With several rows selected, the last one's code wins; with none, the current site_code
        /// is reloaded.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (GridDataItem item in grd_sites.SelectedItems)
                 {
                    site_code.Value = item["SI_CODE"].Text;
                    this.grd_sites.ClientSettings.Resizing.AllowColumnResize = true;
                    this.grd_sites.ClientSettings.Selecting.AllowRowSelect = true;
                    this.grd_sites.ClientSettings.AllowKeyboardNavigation = true;
                }
                DisableFields();
                BindData(site_code.Value);
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown.
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes the site held in site_code. In both handled outcomes the filters are cleared,
        /// the grid is rebound at its current page index, and the first row is loaded into the
        /// form.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                var code = site_code.Value.ToString();
                if (!string.IsNullOrEmpty(code))
                {  
                    string fdf = site_code.Value.ToString();
                    // The result is a status, not only a row count: the branches below treat 1 as
                    // deleted and 3 as still in use, and any other value changes nothing on
                    // screen.
                    var raweffect = sites_BL.DeleteSite(site_code.Value.ToString());
                    if (raweffect == 1)
                    {
                        Utilities.SetMessage(lblMessage, "SITE Deleted Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // Clearing the filters makes the rebound grid list all sites rather than
                        // the filtered subset.
                        grd_sites.MasterTableView.Columns.FindByUniqueName("SI_CODE").CurrentFilterValue = "";
                        grd_sites.MasterTableView.Columns.FindByUniqueName("SI_DESC").CurrentFilterValue = "";
                        GridPopulationCustomPaging("SI_CODE", "SI_DESC", grd_sites, sites_BL);
                        grd_sites.DataBind();
                        DisableFields();
                        if (grd_sites.MasterTableView.Items.Count > 0)
                        {
                            grd_sites.MasterTableView.Items[0].Selected = true;
                            site_code.Value = grd_sites.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(site_code.Value.ToString());
                        }


                    }
                    else if (raweffect == 3)
                    {
                        Utilities.SetMessage(lblMessage, "This Site Code Is Already In Use", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        grd_sites.MasterTableView.Columns.FindByUniqueName("SI_CODE").CurrentFilterValue = "";
                        grd_sites.MasterTableView.Columns.FindByUniqueName("SI_DESC").CurrentFilterValue = "";
                        GridPopulationCustomPaging("SI_CODE", "SI_DESC", grd_sites, sites_BL);
                        grd_sites.DataBind();
                        DisableFields();
                        grd_sites.MasterTableView.Items[0].Selected = true;
                        site_code.Value = grd_sites.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(site_code.Value.ToString());
                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Opens the current site for editing. It unlocks the fields but keeps st_code read-only,
        /// so the key used by the update cannot change. It also freezes grid selection and reloads
        /// the stored values, dropping any leftover edits.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            EnableFields();
            st_code.ReadOnly = true;
            this.grd_sites.ClientSettings.Resizing.AllowColumnResize = false;
            this.grd_sites.ClientSettings.Selecting.AllowRowSelect = false;
            this.grd_sites.ClientSettings.AllowKeyboardNavigation = false;
            BindData(site_code.Value.ToString());

            // Reselects the row in the grid, when it is on the bound page, so the highlight
            // matches the form being edited.
            var item = grd_sites.MasterTableView.FindItemByKeyValue("SI_CODE", site_code.Value.ToString());
            if (item != null)
            {
                item.Selected = true;
            }
        }
        #endregion
        #region Grid Events

        /// <summary>
        /// Telerik raises this when the grid needs data for paging, filtering or rebinding; the
        /// helper only assigns DataSource because the grid binds itself after this event.
        /// </summary>
        protected void grd_sites_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("SI_CODE", "SI_DESC", grd_sites, sites_BL);
        }
        /// <summary>
        /// Loads one page of sites into the given grid, using the filter values on the two named
        /// columns and the grid's page index and size. It sets DataSource and the virtual row count
        /// but does not bind; callers outside NeedDataSource call DataBind themselves.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLSites _bls)
        {
            IEnvelope ietyp = new Envelope();
            RadGrid _grid = GridID;
            string _fltrcolcode = FilterColumnCode;
            string _fltrcoldescri = FilterColumnDescri;
            string SiteCode = _grid.MasterTableView.Columns.FindByUniqueName(_fltrcolcode).CurrentFilterValue;
            string CompCoDescri = _grid.MasterTableView.Columns.FindByUniqueName(_fltrcoldescri).CurrentFilterValue;
            int CurrentPageIndex = _grid.CurrentPageIndex;
            int CurrentPageSize = _grid.PageSize;

            // The business call returns the page rows as master and the total count as detail, as
            // in Page_Load.
            ietyp = _bls.GridPopulationResult(CurrentPageIndex, CurrentPageSize, SiteCode, CompCoDescri);
            DataSet dstyp = (DataSet)ietyp.GetMaster();
            int typallittemcount = (int)ietyp.GetDetail();
            _grid.VirtualItemCount = typallittemcount;
            _grid.AllowPaging = true;
            _grid.AllowCustomPaging = true;

            _grid.DataSource = dstyp;
        }
        #endregion
        /// <summary>
        /// Sends every site, as formatted by UXUtilities.Export, to the browser as a download named
        /// Sites.txt.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                IBLSites sitesBl = new Sites_BL();
                IEnvelope item = new Envelope();
                // GetAll is given an empty envelope and returns one whose master is a DataSet of
                // all sites.
                item = sitesBl.GetAll(item);
                DataSet ds = (DataSet)item.GetMaster();
                var data = "";
                data = UXUtilities.Export(ds);
                // Response.End stops the request with a ThreadAbortException, which the catch
                // below passes on after the file has been sent.
                Response.Clear();
                Response.Buffer = true;
                // The attachment disposition makes the browser save the text as a file instead of
                // showing it.
                Response.AddHeader("content-disposition",
                "attachment;filename=Sites.txt");


                // An empty Charset leaves the charset parameter off the Content-Type header.
                Response.Charset = "";
                Response.ContentType = "application/text";

                Response.Output.Write(data);
                Response.Flush();
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                // Other failures are only logged, and the page then renders normally.
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Saves the upload, reads rows through UXUtilities.Import and inserts each row as a site
        /// under UXUtilities.CompanyCode. A single GL_SITES object and envelope are reused, with
        /// every field overwritten for each row. Each row is a separate Insert call, so rows before
        /// a failing row stay stored.
        /// </summary>
        protected void Import_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                if (FileUploadControl.HasFile)
                {
                    var strFileName = SaveUploadedFile();
                    var filename = strFileName;

                    var path = strFileName;
                    DataSet dt = UXUtilities.Import(10, "Sites", "");
                    iSherp_Core.Schema_Classes.GL_SITES gl_sites = new iSherp_Core.Schema_Classes.GL_SITES();
                    IEnvelope siteEnv = new Envelope();
                    try
                    {
                        if (dt.Tables[0].Rows.Count > 0)
                        {

                            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                            {
                                gl_sites.SI_DESC = dt.Tables[0].Rows[i]["SI_DESC"].ToString();
                                gl_sites.SI_LEVEL = dt.Tables[0].Rows[i]["SI_LEVEL"].ToString();
                                // int.Parse throws on empty or decimal text such as "" or "3.5";
                                // that ends the loop, and the catch below reports it.
                                gl_sites.SI_PACKETRECVD = int.Parse(dt.Tables[0].Rows[i]["SI_PACKETRECVD"].ToString());
                                gl_sites.SI_PACKETSENT = int.Parse(dt.Tables[0].Rows[i]["SI_PACKETSENT"].ToString());
                                gl_sites.SI_EMAIL = dt.Tables[0].Rows[i]["SI_EMAIL"].ToString();
                                gl_sites.SI_ADDRESS = dt.Tables[0].Rows[i]["SI_ADDRESS"].ToString();
                                gl_sites.SI_PHONE = dt.Tables[0].Rows[i]["SI_PHONE"].ToString();
                                gl_sites.SI_FAX = dt.Tables[0].Rows[i]["SI_FAX"].ToString();
                                gl_sites.SI_CO_CODE = UXUtilities.CompanyCode;
                                gl_sites.SI_ACTIVE = dt.Tables[0].Rows[i]["SI_ACTIVE"].ToString();
                                if (string.IsNullOrWhiteSpace(gl_sites.SI_DESC))
                                    throw new Exception("SITE-Description Cannot Be Empty");
                                gl_sites.SI_CODE = dt.Tables[0].Rows[i]["SI_CODE"].ToString();
                                siteEnv.SetMaster(gl_sites);
                                int raweffect = sites_BL.Insert(siteEnv);
                                // The success message is set again after each inserted row; an
                                // error in a later row replaces it.
                                if (raweffect == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "SITE Import Successfully ", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception text is matched exactly. This update-failure message is
                        // shown to the user as already-existing records, and any other message is
                        // shown as it is.
                        if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                        {
                            string msgg = "Some of them records has already exist";
                            Utilities.SetMessage(lblMessage, msgg, MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                    }

                }
            }
            catch (Exception ex )
            {
                // Failures outside the per-row handling, such as saving the upload, are only
                // logged.
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Inserts rows the same way as Import_Click, but passes the saved file path to
        /// UXUtilities.Import and also requires SI_CO_CODE and SI_SITE_CODE in each row.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            if (FileUploadControl.HasFile)
            {
                var strFileName = SaveUploadedFile();
                var filename = strFileName;

                var path = strFileName;
                DataSet dt = UXUtilities.Import(12, "Sites", path);
                iSherp_Core.Schema_Classes.GL_SITES gl_sites = new iSherp_Core.Schema_Classes.GL_SITES();
                IEnvelope siteEnv = new Envelope();
                try



                {
                    if (dt.Tables[0].Rows.Count > 0)
                    {

                        for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                        {

                            gl_sites.SI_DESC = dt.Tables[0].Rows[i]["SI_DESC"].ToString();
                            gl_sites.SI_LEVEL = dt.Tables[0].Rows[i]["SI_LEVEL"].ToString();
                            gl_sites.SI_PACKETRECVD = int.Parse(dt.Tables[0].Rows[i]["SI_PACKETRECVD"].ToString());
                            gl_sites.SI_PACKETSENT = int.Parse(dt.Tables[0].Rows[i]["SI_PACKETSENT"].ToString());
                            gl_sites.SI_EMAIL = dt.Tables[0].Rows[i]["SI_EMAIL"].ToString();
                            gl_sites.SI_ADDRESS = dt.Tables[0].Rows[i]["SI_ADDRESS"].ToString();
                            gl_sites.SI_PHONE = dt.Tables[0].Rows[i]["SI_PHONE"].ToString();
                            gl_sites.SI_FAX = dt.Tables[0].Rows[i]["SI_FAX"].ToString();
                            gl_sites.SI_CO_CODE = UXUtilities.CompanyCode;
                            gl_sites.SI_ACTIVE = dt.Tables[0].Rows[i]["SI_ACTIVE"].ToString();
                            if (string.IsNullOrWhiteSpace(gl_sites.SI_DESC))
                                throw new Exception("SITE-Description Cannot Be Empty");
                            // A non-empty SI_CO_CODE in the row replaces the
                            // UXUtilities.CompanyCode assigned above. The error texts carry the
                            // zero-based row index, so the third row reports '2'.
                            if (!string.IsNullOrWhiteSpace(dt.Tables[0].Rows[i]["SI_CO_CODE"].ToString()))
                                gl_sites.SI_CO_CODE = dt.Tables[0].Rows[i]["SI_CO_CODE"].ToString();
                            else { throw new Exception(" Company Code cannot be empty '" + i + "'"); }
                            if (!string.IsNullOrWhiteSpace(dt.Tables[0].Rows[i]["SI_SITE_CODE"].ToString()))
                                gl_sites.SI_SITE_CODE = dt.Tables[0].Rows[i]["SI_SITE_CODE"].ToString();
                            else { throw new Exception("SiteCode cannot be empty '" + i + "'"); }
                            gl_sites.SI_CODE = dt.Tables[0].Rows[i]["SI_CODE"].ToString();
                            siteEnv.SetMaster(gl_sites);
                            int raweffect = sites_BL.Insert(siteEnv);
                            if (raweffect == 1)
                            {
                                Utilities.SetMessage(lblMessage, "SITE Import Successfully ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in Import_Click, the exact update-failure text is reported as
                    // already-existing records; this branch also logs the exception.
                    if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        ErrorLogger.AddError(ex);
                        string msgg = "Some of them records has already exist";
                        Utilities.SetMessage(lblMessage, msgg, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
            }
        }
        /// <summary>
        /// Saves the posted file into a new folder under the system temp path, named by a GUID in
        /// "N" format (32 hex digits, no hyphens), so uploads with the same name do not collide.
        /// Path.GetFileName keeps only the file-name part of the client-supplied name and drops any
        /// directory in it. Returns the full path of the saved copy.
        /// </summary>
        private string SaveUploadedFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var fullPath = Path.Combine(dir, Path.GetFileName(FileUploadControl.FileName));
            FileUploadControl.PostedFile.SaveAs(fullPath);
            return fullPath;
        }

        /// <summary>
        /// Fills the RptSites Crystal report with all sites and the company name and stores the
        /// loaded ReportDocument in Session under a new GUID key. It then registers a startup
        /// script that calls the client function showAlert with that key.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = (DataSet)sites_rptBL.rptGetAll().GetMaster();
                // The first table is renamed GL_SITES so SetDataSource can match it to the
                // report's table of that name.
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "GL_SITES";

                var path = Server.MapPath("~/Reports/SetupReports/RptSites.rpt");
                string comp_Name = UXUtilities.Company_Name;
                rd.Load(path);
                rd.SetDataSource(ds);
                rd.SetParameterValue("comapnyName", comp_Name);
                var reportId = Guid.NewGuid().ToString();
                // Session keeps the document past this request, so a later request carrying the
                // GUID key can find it.
                Session[reportId] = rd;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + reportId + "');", true);
            }
            catch (Exception ex)
            {
                // Errors are only logged; no script is registered, so nothing opens on the client.
                ErrorLogger.AddError(ex);
            }
        }


    }





}
