/*
 * Lists vouchers, shows the details of one, and sends ticked vouchers for verification or
 * unverification. GridPopulationCustomPaging fetches one page of vouchers for the chosen type (the
 * vchrtype list) and state filter ("2", "1" or "0" from the three radio buttons). It stores that
 * page in Session["VoucherList"], which every selection handler reads to build a batch DataSet in
 * Session["Selected"]. TopVerify_Click and TopUnverify_Click send that batch through an IEnvelope,
 * clear it, and rebind the list. After most list rebinds the first item is selected and its
 * details are loaded into grd_Vchrs. On first load, Page_Load also keeps ChartOfAccount and
 * CostCenters tables and level widths in session so that grd_vchrLst_SelectedIndexChanged can mask
 * the detail codes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.AP;
using GLSetup;





namespace alroRex.Process
{
    public partial class Voucher_Verification : Page
    {
        /// <summary>
        /// Business object behind the event handlers: verification, unverification and detail reads
        /// all go through this one instance.
        /// </summary>
        IDBVoucherEntry _VoucherEntry = new VoucherEntry();
        /// <summary>
        /// Used in Page_Load only, to fetch the GL_COSTCNTR table once on first load.
        /// </summary>
        IBLCostOfCenters _bl = new CostCenters();
        IEnvelope _env = new iSherp_Core.Envelope();
        /// <summary>
        /// Last page fetched by GridPopulationCustomPaging; the same DataSet is put in
        /// Session["VoucherList"].
        /// </summary>
        DataSet _dsw;
        /// <summary>
        /// Working reference to Session["CurrentFormDataStore1"] while detail codes are masked.
        /// </summary>
        DataSet _dsDetail = new DataSet();
        /// <summary>
        /// Filled on first load only; a new page instance is built for each request, so these two
        /// are null on postbacks, and their tables survive only as copies in
        /// Session["CurrentFormDataStore1"].
        /// </summary>
        private DataSet _dsGetAllcoa;
        private DataSet _dsGetAllcc;
        /// <summary>
        /// Detail set whose account and cost-centre codes are masked in place and then bound to
        /// grd_Vchrs.
        /// </summary>
        private DataSet _dsData;
        #region Protected Override Methods
        /// <summary>
        /// Method to do all the Initialisation events
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Toolbar handlers are not kept across requests, so they must be attached on every
            // request, before the base init runs, for postback clicks on the toolbar to reach this
            // page.
            addEventHandlers();
            base.OnInit(e);
        }
        #endregion

        #region Pivate Methods
        /// <summary>
        /// Private method to set all the event handlers here
        /// </summary>
        private void addEventHandlers()
        {

            // The user control raises these events; each one is routed to the matching batch
            // handler below.
            this.TopControl.TopVerifyClicked += new EventHandler(TopVerify_Click);
            this.TopControl.TopUnVerifyClicked += new EventHandler(TopUnverify_Click);
        }
        #endregion
        #region Page Initializiation


        /// <summary>
        /// Verification filter passed to GridPopulationResultMaster: "2" for the all radio, "1" for
        /// verifiy, "0" for unverify. The field starts as "" on every request and is set in
        /// Page_Load, so handlers that run after Page_Load see the current radio state.
        /// </summary>
        string filter = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must contain controls with these IDs; FindControl returns null
            // otherwise and the next line throws.
            HtmlGenericControl titlectrl = (HtmlGenericControl)Master.FindControl("contenttitle");
            titlectrl.InnerText = "Voucher Verification";
            HtmlGenericControl contentcol = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcol.Visible = true;
            UXUtilities.ShowMenus(Master, MenuTags.PROCESS, 3, 0);
            UXUtilities.ShowGroups(Master, Menugroup.PROCESS);
            if (!IsPostBack)
            {
                // First visit clears any batch left in session, so an earlier page visit's ticks
                // are not sent.
                Session["Selected"] = null;
                all.Checked = true;
                IDBVoucherEntry _IDBVoucherEntry = new VoucherEntry();
                // Voucher types for the dropdown, taken from the VTU_CODE column of the returned
                // master set.
                DataSet dsAccountCodes = (DataSet)_IDBVoucherEntry.GetVocuherForVerification().GetMaster();
                vchrtype.Items.Insert(0, new ListItem("All Vocuher"));
                vchrtype.DataSource = dsAccountCodes;
                vchrtype.DataTextField = "VTU_CODE";
                vchrtype.DataValueField = "VTU_CODE";
                vchrtype.DataBind();
                // "All Vocuher" sits at index 0 and is selected by default. Other handlers compare
                // SelectedValue with this exact text, and on a match they take the voucher type
                // from the grid row's VM_VCHR_TYPE key.
                vchrtype.Items.Insert(0, new ListItem("All Vocuher"));
               
                // "2" is passed literally because the filter field is only set further down in
                // Page_Load; it matches the all radio checked just above.
                GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _IDBVoucherEntry, vchrtype.SelectedValue, "2");
              
                grd_vchrLst.DataBind();
                if (grd_vchrLst.Items.Count > 0)
                {
                    grd_vchrLst.Items[0].Selected = true;
                    
                    // Cells are read by position, so these values depend on the column order in
                    // the grid markup; moving a column changes what lands in the hidden fields.
                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                    Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                    DataSet dsvchrdetials = new DataSet();
                    
                    // When the dropdown shows "All Vocuher" it has no concrete type, so the first
                    // row's VM_VCHR_TYPE data key is used; otherwise the dropdown value is used.
                    // Year and period come from UXUtilities.
                    dsvchrdetials = (DataSet)_IDBVoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                    grd_Vchrs.DataSource = dsvchrdetials;
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                }
                else
                {
                    // Binding an empty array clears the detail grid when the list has no vouchers.
                    grd_Vchrs.DataSource = new string[0];
                    grd_Vchrs.DataBind();
                }
                //Combine Both Data sets
                IBLChartOfAccount _blChartOfAccount = new GLSetup.ChartOfAccount();
                IEnvelope _env = new iSherp_Core.Envelope();
                // Empty arguments ask for all accounts; the first table of the result is kept
                // below.
                _env = _blChartOfAccount.GetAll("", "");
                // Level widths are copied into session, because the levelWidth fields are rebuilt
                // with each request.
                this.levelWidth = _blChartOfAccount.GetCOALevelsWidth();
                _dsGetAllcoa = (DataSet)_env.GetMaster();
                Session["levelWidthCOA"] = this.levelWidth;

                IBLCostOfCenters _blCostOfCenters = new CostCenters();
                IEnvelope _envelope = new iSherp_Core.Envelope();
                // Cost centres come from the _bl field, while their level widths come from the new
                // _blCostOfCenters instance.
                _dsGetAllcc = (DataSet)_bl.GetAll().GetMaster();
                this.levelWidthcc = _blCostOfCenters.GetCOCLevelsWidthCC();
                Session["levelWidthCC"] = this.levelWidthcc;


                /// Create a new DataSet
                DataSet newDataSet = new DataSet();
                // A DataTable can belong to only one DataSet, so copies are added; adding the
                // original tables would throw. The copies keep their source table names.
                newDataSet.Tables.Add(_dsGetAllcc.Tables[0].Copy());
                newDataSet.Tables.Add(_dsGetAllcoa.Tables[0].Copy());

                // grd_vchrLst_SelectedIndexChanged reads this set by table name (GL_CHARTOFACC,
                // GL_COSTCNTR), so the order of the two tables does not matter.
                Session["CurrentFormDataStore1"] = newDataSet;
            }

            // This runs on every request, before postback event handlers, so handlers calling
            // GridPopulationCustomPaging get the radio state. If no radio is checked, filter stays
            // "".
            if (all.Checked)
                filter = "2";
            else if (verifiy.Checked)
                filter = "1";
            else if (unverify.Checked)
                filter = "0";
            // Only Verify and Unverify stay visible on the shared toolbar; every other button is
            // hidden or disabled.
            this.TopControl.TopRefreshVisible = false;
            this.TopControl.TopSaveASVisible = false;
            this.TopControl.TopClearVisible = false;
            this.TopControl.TopUndoVisible = false;
            this.TopControl.TopAddNewVisible = false;
            this.TopControl.TopSaveEnabled = false;
            this.TopControl.TopUndoEnabled = false;
            this.TopControl.TopNewEnabled = false;
            this.TopControl.TopDeleteEnabled = false;
            this.TopControl.TopEditEnabled = false;

            this.TopControl.TopSaveVisible = false;
            this.TopControl.TopNewVisible = false;
            this.TopControl.TopEditVisible = false;
            this.TopControl.TopDeleteVisible = false;
            this.TopControl.TopViewVisible = false;
            this.TopControl.TopVerifyVisible = true;
            this.TopControl.TopUnverifyVisible = true;
        }
        #endregion
        #region Event Methods
        /// <summary>
        /// Method to verify the selected vouchers
        /// </summary>
        protected void TopVerify_Click(object sender, EventArgs e)
        {
            // Starts empty and becomes the session batch when the first ticked voucher is added.
            DataSet dsGetDs = new DataSet();
            IEnvelope enveloper = new iSherp_Core.Envelope();
            // Walks only the items of the current grid page and picks those whose "select"
            // checkbox is ticked.
            foreach (GridDataItem itm in grd_vchrLst.MasterTableView.Items)
            {
                CheckBox ck = itm.FindControl("select") as CheckBox;
                if (ck.Checked)
                {
                    string VcrNo = itm.GetDataKeyValue("VM_NO").ToString();
                    string VTYPE = itm.GetDataKeyValue("VM_VCHR_TYPE").ToString();
                    DataSet DsVcrNos3 = new DataSet();
                    // The page most recently fetched by GridPopulationCustomPaging; if no page has
                    // been fetched, ticked items are skipped.
                    DsVcrNos3 = (DataSet)Session["VoucherList"];
              
                    if(DsVcrNos3!=null)
                    {
                        // The filter is cleared first, then narrowed to the one voucher. Example:
                        // VM_NO "15" and type "JV" give "VM_NO = '15' AND VM_VCHR_TYPE = 'JV' ",
                        // and DefaultView[0] is that row.
                        DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                        DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + VcrNo + "' AND VM_VCHR_TYPE = '" + VTYPE + "' ";
                     

                        // First addition builds the batch table. The type column is named
                        // VM_VCHRTYPE, not VM_VCHR_TYPE as in the source, and this is the shape
                        // passed on to Verification.
                        if (Session["Selected"] == null)
                        {
                            DataTable dt1 = new DataTable("GL_VCHRMASTER");
                            dt1.Columns.Add("VM_NO");
                            dt1.Columns.Add("VM_VCHRTYPE");
                            dt1.Columns.Add("VM_CO_CODE");
                            dt1.Columns.Add("VM_SITE_CODE");
                            dt1.Columns.Add("VM_YEAR");
                            dt1.Columns.Add("VM_PER");
                            // Values follow the column order declared above. DefaultView[0]
                            // assumes the ticked voucher is present in the stored page.
                            dt1.Rows.Add(new object[] { DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(),DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(),DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString() });
                            dsGetDs.Tables.Add(dt1);
                            Session["Selected"] = dsGetDs;
                        }
                        else
                        {
                            // vv stays true unless the voucher is already in the batch, so a
                            // voucher ticked earlier is not added again.
                            Boolean vv = true;
                            // The batch may already hold vouchers ticked through
                            // select_CheckedChanged or CheckBox1_CheckedChanged; the scan below
                            // compares number and type only.
                            dsGetDs = (DataSet)Session["Selected"];
                            foreach (DataRow dr in dsGetDs.Tables[0].Rows)
                            {
                                if (dr["VM_NO"].ToString() == VcrNo && dr["VM_VCHRTYPE"].ToString() == VTYPE)
                                {
                                    vv = false;
                                }
                            }
                            if (vv)
                            {
                                DataRow dr1;
                                dr1 = dsGetDs.Tables["GL_VCHRMASTER"].NewRow();
                                dr1["VM_NO"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                dr1["VM_VCHRTYPE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                dr1["VM_CO_CODE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                dr1["VM_SITE_CODE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                dr1["VM_YEAR"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                dr1["VM_PER"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                                dsGetDs.Tables["GL_VCHRMASTER"].Rows.Add(dr1);
                                Session["Selected"] = dsGetDs;
                            }
                        }
                    }
                }
            }
            // Unlike TopUnverify_Click, the envelope ID is set even when "All Vocuher" is
            // selected.
            enveloper.ID = vchrtype.SelectedValue;
            DataSet dsget = new DataSet();
            dsget = (DataSet)Session["Selected"];
            // No batch at all means nothing was ticked, so only an alert is shown and no call is
            // made.
            if (dsget == null)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to verify');</script>", false);
            }

            else
            {
                // A batch can exist but be empty after every row has been unticked; that case
                // skips the call and just reloads the dropdown and list.
                if (dsget.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                {
                    enveloper.SetMaster(dsget);
                     // The returned Message is shown below only when it is not empty and the
                     // refreshed list still has items.
                     string sucess = this._VoucherEntry.Verification(enveloper).Message;
                   
                     // Clearing the batch before rebinding keeps the next action from resending
                     // these vouchers.
                     Session["Selected"] = null;
                     // Rebinding with the current filter can drop the verified vouchers from view,
                     // for example when the filter is "0".
                     GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);
                     grd_vchrLst.DataBind();
                     if (grd_vchrLst.Items.Count > 0)
                     {
                         grd_vchrLst.Items[0].Selected = true;

                         Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                         Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                         DataSet dsvchrdetials = new DataSet();

                         dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                         grd_Vchrs.DataSource = dsvchrdetials;
                         grd_Vchrs.DataBind();
                         UpdatePanel1.Update();
                         if (sucess != "")
                         {
                             // The message text is placed inside the script literal as it is.
                             ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + sucess + "');</script>", false);
                         }
                     }
                     else
                     {
                         grd_Vchrs.DataSource = new string[0];
                         grd_Vchrs.DataBind();
                     }
                }
                else
                {
                    Session["Selected"] = null;
                    // Voucher types are reloaded before the list is rebound.
                    DataSet dsAccountCodes = (DataSet)_VoucherEntry.GetVocuherForVerification().GetMaster();
                    vchrtype.DataSource = dsAccountCodes;
                    vchrtype.DataTextField = "VTU_CODE";
                    vchrtype.DataValueField = "VTU_CODE";
                    vchrtype.DataBind();

                    GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);

                    grd_vchrLst.DataBind();
                    if (grd_vchrLst.Items.Count > 0)
                    {
                        grd_vchrLst.Items[0].Selected = true;

                        Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                        Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                        DataSet dsvchrdetials = new DataSet();

                        // Here the dropdown value is passed directly, without the "All Vocuher"
                        // row-key substitution used elsewhere.
                        dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                        grd_Vchrs.DataSource = dsvchrdetials;
                        grd_Vchrs.DataBind();
                        UpdatePanel1.Update();
                    }
                    else
                    {
                        grd_Vchrs.DataSource = new string[0];
                        grd_Vchrs.DataBind();
                    }
                    UpdatePanel1.Update();
                }
            }
        }
        /// <summary>
        /// Builds the batch from ticked items in the same way as TopVerify_Click, then sends it to
        /// UnVerification and refreshes the list and details.
        /// </summary>
        protected void TopUnverify_Click(object sender, EventArgs e)
        {
            DataSet dsGetDs = new DataSet();
            IEnvelope enveloper = new iSherp_Core.Envelope();
            DataSet ds = new DataSet();

            foreach (GridDataItem itm in grd_vchrLst.MasterTableView.Items)
            {
                CheckBox ck = itm.FindControl("select") as CheckBox;
                if (ck.Checked)
                {
                    string VcrNo = itm.GetDataKeyValue("VM_NO").ToString();
                    string VTYPE = itm.GetDataKeyValue("VM_VCHR_TYPE").ToString();
                    DataSet DsVcrNos3 = new DataSet();
                    DsVcrNos3 = (DataSet)Session["VoucherList"];

                    if (DsVcrNos3 != null)
                    {
                        DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                        DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + VcrNo + "' AND VM_VCHR_TYPE = '" + VTYPE + "' ";


                        if (Session["Selected"] == null)
                        {
                            DataTable dt1 = new DataTable("GL_VCHRMASTER");
                            dt1.Columns.Add("VM_NO");
                            dt1.Columns.Add("VM_VCHRTYPE");
                            dt1.Columns.Add("VM_CO_CODE");
                            dt1.Columns.Add("VM_SITE_CODE");
                            dt1.Columns.Add("VM_YEAR");
                            dt1.Columns.Add("VM_PER");
                            dt1.Rows.Add(new object[] { DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(), DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString() });
                            dsGetDs.Tables.Add(dt1);
                            Session["Selected"] = dsGetDs;
                        }
                        else
                        {
                            Boolean vv = true;
                            dsGetDs = (DataSet)Session["Selected"];
                            foreach (DataRow dr in dsGetDs.Tables[0].Rows)
                            {
                                if (dr["VM_NO"].ToString() == VcrNo && dr["VM_VCHRTYPE"].ToString() == VTYPE)
                                {
                                    vv = false;
                                }
                            }
                            if (vv)
                            {
                                DataRow dr1;
                                dr1 = dsGetDs.Tables["GL_VCHRMASTER"].NewRow();
                                dr1["VM_NO"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                dr1["VM_VCHRTYPE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                dr1["VM_CO_CODE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                dr1["VM_SITE_CODE"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                dr1["VM_YEAR"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                dr1["VM_PER"] = DsVcrNos3.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                                dsGetDs.Tables["GL_VCHRMASTER"].Rows.Add(dr1);
                                Session["Selected"] = dsGetDs;
                            }
                        }
                    }
                }
            }
           
            dsGetDs = (DataSet)Session["Selected"];
            // The envelope ID is set only for a concrete type; under "All Vocuher" it keeps
            // whatever a new Envelope holds.
            if (vchrtype.SelectedValue != "All Vocuher")
            {
                   enveloper.ID = vchrtype.SelectedValue;
            }
            // No batch means nothing was ticked, so only an alert is shown.
            if (dsGetDs == null)
            {

                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to unverify');</script>", false);
            }

            else
            {
                if (dsGetDs.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                {
                    enveloper.SetMaster(dsGetDs);
                    
                    // The returned Message decides below whether an alert is shown and whether the
                    // list is rebound a second time.
                    string sucess = this._VoucherEntry.UnVerification(enveloper).Message;

                    Session["Selected"] = null;
                    GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);

                    grd_vchrLst.DataBind();
                    if (grd_vchrLst.Items.Count > 0)
                    {
                        grd_vchrLst.Items[0].Selected = true;

                        Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                        Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                        DataSet dsvchrdetials = new DataSet();

                        dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                        grd_Vchrs.DataSource = dsvchrdetials;
                        grd_Vchrs.DataBind();
                        UpdatePanel1.Update();
                    }
                    else
                    {
                        grd_Vchrs.DataSource = new string[0];
                        grd_Vchrs.DataBind();
                    }
                    // Unlike TopVerify_Click, the message is shown whether or not the refreshed
                    // list has items.
                    if (sucess != "")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + sucess + "');</script>", false);
                        // This exact, case-sensitive match triggers a second rebind; any other
                        // wording of the success message skips it.
                        if (sucess == "Voucher has Unverified successfully.")
                        {
                            GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);


                            grd_vchrLst.DataBind();
                            if (grd_vchrLst.Items.Count > 0)
                            {
                                grd_vchrLst.Items[0].Selected = true;

                                Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                                Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                                DataSet dsvchrdetials = new DataSet();

                                // The second reload passes the dropdown value directly, even when
                                // it is "All Vocuher".
                                dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                                grd_Vchrs.DataSource = dsvchrdetials;
                                grd_Vchrs.DataBind();
                            }
                        }
                    }
                    // The batch is cleared again after the message handling.
                    Session["Selected"] = null;
                    UpdatePanel1.Update();
                }
            }
            
        }
        #endregion
        #region RadGrid Events

        /// <summary>
        /// Reads the grid's current filter text from the column whose unique name is
        /// FilterColumnDescri, plus its page index and page size. It asks a new VoucherEntry for
        /// that page of vouchers of type vchtype and state verifyTag, then sets the result as the
        /// grid's DataSource. Callers outside NeedDataSource must call DataBind themselves.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IDBVoucherEntry _bls, string vchtype, string verifyTag)
        {
            IDBVoucherEntry __bl = new VoucherEntry();

            string Gvchtype = vchtype;

            IEnvelope __env = new iSherp_Core.Envelope();
            RadGrid comGridID = GridID;
            string comGrid_FltrColmCode = FilterColumnCode;
            string comGrid_FltrColmDescri = FilterColumnDescri;

            // The grid must have a column with this unique name (VM_DESC in every call);
            // FindByUniqueName returns null otherwise and this line throws.
            string comGrid_comFltrCod = comGridID.MasterTableView.Columns.FindByUniqueName(comGrid_FltrColmDescri).CurrentFilterValue;
            // Only the current page is requested, so the result holds at most PageSize vouchers.
            int ddl_currentPgeIndex = comGridID.CurrentPageIndex;
            int ddl_PageSize = comGridID.PageSize;

            // Call to the BL.GetALL[Paginated Version]
            __env = __bl.GridPopulationResultMaster(ddl_currentPgeIndex, ddl_PageSize, Gvchtype, comGrid_comFltrCod, verifyTag);
            _dsw = (DataSet)__env.GetMaster();

            // Every selection handler reads this page from session to copy voucher fields into the
            // batch; it is replaced on every call.
            Session["VoucherList"] = _dsw;

            // Populate the grid
            GridID.DataSource = _dsw;
        }
        /// <summary>
        /// Renumbers the "serial" column of the stored page 1, 2, 3 and so on in row order, each
        /// time an item is bound. CheckBox1_CheckedChanged later matches each row's lblSno text
        /// against this column. The fetched GL_VCHRMASTER table must already contain a "serial"
        /// column.
        /// </summary>
        protected void grd_vchrLst_ItemDataBound(object sender, GridItemEventArgs e)
        {
            int i = 0;
            DataSet dg = new DataSet();
            dg = (DataSet)Session["VoucherList"];
            foreach (DataRow dr in dg.Tables["GL_VCHRMASTER"].Rows)
            {
                i = i + 1;
                dr["serial"] = i;
                // Commits the new serial values so they do not show up as pending changes in the
                // session copy.
                dg.AcceptChanges();
            }
        }
        /// <summary>
        /// The grid raises this when it needs data, for example on paging or filtering; it then
        /// binds by itself, so no DataBind call is made here.
        /// </summary>
        protected void grd_vchrLst_NeedDataSource1(object sender, GridNeedDataSourceEventArgs e)
        {
            IDBVoucherEntry _IDBVoucherEntry = new VoucherEntry();
            GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _IDBVoucherEntry, vchrtype.SelectedValue, filter);
            // Selects the first item so that a row is highlighted after the grid reloads its data.
            if (grd_vchrLst.MasterTableView.Items.Count > 0 && grd_vchrLst.MasterTableView.Items[0] != null)
            {
                grd_vchrLst.MasterTableView.Items[0].Selected = true;
            }
        }
        #endregion

       


        /// <summary>
        /// The sender must be a CheckBox inside a grid row; the cast below throws for any other
        /// sender. Loads details for the selected voucher and flips that row's "select" checkbox.
        /// </summary>
        protected void grd_vchrLst_SelectedIndexChanged1(object sender, EventArgs e)
        {
            if (grd_vchrLst.SelectedValue != null)
            {
                // The grid's DataKeyNames must include VM_NO for this key to exist.
                Vchr_code.Value = grd_vchrLst.SelectedValues["VM_NO"].ToString();
                DataSet dsvchrdetials = new DataSet();

                dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                grd_Vchrs.DataSource = dsvchrdetials;
                grd_Vchrs.DataBind();
                CheckBox select = (CheckBox)sender;
                GridDataItem item = (GridDataItem)select.NamingContainer;
                CheckBox mycheckbox = (CheckBox)item.FindControl("select");
                // Flips the checkbox state: ticked becomes unticked and unticked becomes ticked.
                if (mycheckbox.Checked == false)
                {
                    mycheckbox.Checked = true;
                }
                else if (mycheckbox.Checked == true)
                {
                    mycheckbox.Checked = false;
                }
                UpdatePanel1.Update();
            }
        }



      

        protected void grd_vchrLst_ItemCommand(object sender, GridCommandEventArgs e)
        {
        }

        /// <summary>
        /// Loads the selected voucher's details, then masks account and cost-centre codes using the
        /// lookup tables and level widths saved in session on first load, and binds the result to
        /// grd_Vchrs. select_CheckedChanged also calls this method.
        /// </summary>
        protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            string voucher = "";
            if (grd_vchrLst.SelectedValue != null)
            {
                Vchr_code.Value = grd_vchrLst.SelectedValues["VM_NO"].ToString();
                if (vchrtype.SelectedValue == "All Vocuher")
                {
                    // "All Vocuher" has no concrete type, so the selected row's own VM_VCHR_TYPE
                    // key is used.
                    voucher = grd_vchrLst.SelectedValues["VM_VCHR_TYPE"].ToString();
                }
                else
                {
                    voucher = vchrtype.SelectedValue;
                }
                DataSet dsvchrdetials = new DataSet();
                dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(voucher, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                // The details go through session so that the masking loop below reads them from
                // there.
                Session["CurrentFormDataStore"] = dsvchrdetials;
                // The value is null when no connection string of this name is configured. A
                // non-null value switches the length parsing below to rounding through a decimal.
                string M_ConStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                {
                    if (Session["CurrentFormDataStore"] != null)
                    {
                        _dsData = (DataSet)Session["CurrentFormDataStore"];
                        foreach (DataRow dr in _dsData.Tables["GL_VCHRDETAIL"].Rows)
                        {
                            string COAAccount = dr["VD_ACC_CODE"].ToString();
                            string CCAccount = dr["VD_COSTCNTR_CODE"].ToString();
                            // Dashes are removed before the lookup; for example, "1-01-001"
                            // becomes "101001", and this form is compared with CA_ACC_CODE and
                            // CC_COSTCNTR_CODE.
                            string CoaAccCode = COAAccount.Replace("-", string.Empty);
                            string CCAccCode = CCAccount.Replace("-", string.Empty);
                            // Masking runs only when a row has both an account code and a
                            // cost-centre code; otherwise both stay as loaded.
                            if (CoaAccCode != "" && CCAccCode!="")
                            {
                                _dsDetail = (DataSet)Session["CurrentFormDataStore1"];
                                DataRow[] rowArra = _dsDetail.Tables["GL_CHARTOFACC"].Select("CA_ACC_CODE ='" + CoaAccCode + "'");
                                string length = "";
                                if (rowArra.Length != 0)
                                {
                                    // Column 4 of the GL_CHARTOFACC row is read by position, so it
                                    // depends on the column order returned by GetAll. Int32.Parse
                                    // below needs a whole-number text.
                                    length = rowArra[0][4].ToString();
                                    if (M_ConStr != null)
                            	    {
                                        length = rowArra[0][4].ToString();
                                        // Example: "6.00" goes to decimal 6 and then to "6", which
                                        // Int32.Parse accepts; "6.00" itself would make
                                        // Int32.Parse throw.
                                        length = Math.Round(Convert.ToDecimal(length)).ToString();
                            	    }
                                    // The masked form from Utilities.GenerateMask replaces the raw
                                    // account code in the detail row.
                                    string maskString = Utilities.GenerateMask(CoaAccCode, Int32.Parse(length), Session["levelWidthCOA"] as int[]);
                                    dr["VD_ACC_CODE"] = maskString;
                                }
                                _dsDetail = (DataSet)Session["CurrentFormDataStore1"];
                                DataRow[] rowA = _dsDetail.Tables["GL_COSTCNTR"].Select("CC_COSTCNTR_CODE ='" + CCAccCode + "'");
                                if (rowA.Length != 0)
                                {
                                    // Column 7 of the GL_COSTCNTR row is read by position, in the
                                    // same way as the account length above.
                                    length = rowA[0][7].ToString();
                                    if (M_ConStr != null)
                                    {
                                        length = Math.Round(Convert.ToDecimal(length)).ToString();
                                    }
                                    // The masked cost-centre code replaces VD_COSTCNTR_CODE in the
                                    // same detail row.
                                    string maskStringPrvsn = Utilities.GenerateMask(CCAccCode, Int32.Parse(length), Session["LevelWidthCC"] as int[]);
                                    dr["VD_COSTCNTR_CODE"] = maskStringPrvsn;
                                }


                                // After a masked row, this session entry holds the lookup set from
                                // CurrentFormDataStore1 instead of the voucher details.
                                Session["CurrentFormDataStore"] = _dsDetail;
                            }
                        }


                    }
                }
                dsvchrdetials = (DataSet)Session["CurrentFormDataStore"];
                // The grid gets _dsData, the detail set masked in place above.
                grd_Vchrs.DataSource = _dsData;
                grd_Vchrs.DataBind();
                // Both update panels are refreshed so that the list and the detail area redraw
                // after the partial postback.
                vchr_updt.Update();
                UpdatePanel1.Update();
            }
        }
        /// <summary>
        /// Start as 31 zeros; Page_Load replaces them on first load only, and session keeps the
        /// real values for later requests.
        /// </summary>
        private int[] levelWidth = new int[31];
        private int[] levelWidthcc = new int[31];
        /// <summary>
        /// Clears the other two radios itself, sets the filter to "2", rebinds the list, and loads
        /// details for its first item.
        /// </summary>
        protected void all_CheckedChanged(object sender, EventArgs e)
        {
            if (all.Checked)
            {
                verifiy.Checked = false;
                unverify.Checked = false;
                filter = "2";
                GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);


                grd_vchrLst.DataBind();
                UpdatePanel1.Update();
                vchr_updt.Update();
                if (grd_vchrLst.Items.Count > 0)
                {
                    grd_vchrLst.Items[0].Selected = true;

                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                    Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                    DataSet dsvchrdetials = new DataSet();

                    dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                    grd_Vchrs.DataSource = dsvchrdetials;
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
                else
                {
                    grd_Vchrs.DataSource = new string[0];
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
            }
        }
        /// <summary>
        /// The list is rebound for the new type with the filter that Page_Load derived from the
        /// radios.
        /// </summary>
        protected void vchrtype_SelectedIndexChanged(object sender, EventArgs e)
        {

            GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);


            grd_vchrLst.DataBind();
            UpdatePanel1.Update();
            vchr_updt.Update();
           
            if (grd_vchrLst.Items.Count > 0)
            {
                grd_vchrLst.Items[0].Selected = true;
                Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                DataSet dsvchrdetials = new DataSet();

                // Uses the first row's VM_VCHR_TYPE key when the new selection is "All Vocuher".
                dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                grd_Vchrs.DataSource = dsvchrdetials;
                grd_Vchrs.DataBind();
                UpdatePanel1.Update();
                vchr_updt.Update();
            }
            else
            {
                grd_Vchrs.DataSource = new string[0];
                grd_Vchrs.DataBind();
                UpdatePanel1.Update();
                vchr_updt.Update();
            }
        }
        /// <summary>
        /// Clears the other two radios, sets the filter to "0", and reloads the list and first-item
        /// details the same way the all handler does.
        /// </summary>
        protected void unverify_CheckedChanged(object sender, EventArgs e)
        {
            if (unverify.Checked)
            {
                verifiy.Checked = false;
                all.Checked = false;
                filter = "0";

                GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);

                grd_vchrLst.DataBind();
                UpdatePanel1.Update();
                vchr_updt.Update();
                if (grd_vchrLst.Items.Count > 0)
                {
                    grd_vchrLst.Items[0].Selected = true;

                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                    Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                    DataSet dsvchrdetials = new DataSet();

                    dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                    grd_Vchrs.DataSource = dsvchrdetials;
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
                else
                {
                    grd_Vchrs.DataSource = new string[0];
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
            }
        }
        /// <summary>
        /// Clears the other two radios, sets the filter to "1", and reloads the list and first-item
        /// details.
        /// </summary>
        protected void verifiy_CheckedChanged(object sender, EventArgs e)
        {
            if (verifiy.Checked)
            {
                all.Checked = false;
                unverify.Checked = false;
                filter = "1";
                GridPopulationCustomPaging("VM_NO", "VM_DESC", grd_vchrLst, _VoucherEntry, vchrtype.SelectedValue, filter);


                grd_vchrLst.DataBind();
                UpdatePanel1.Update();
                vchr_updt.Update();
                if (grd_vchrLst.Items.Count > 0)
                {
                    grd_vchrLst.Items[0].Selected = true;

                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                    Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[4].Text.ToString();
                    DataSet dsvchrdetials = new DataSet();

                    dsvchrdetials = (DataSet)_VoucherEntry.GetVoucherMasterDetail(vchrtype.SelectedValue == "All Vocuher" ? grd_vchrLst.MasterTableView.Items[0].GetDataKeyValue("VM_VCHR_TYPE").ToString() : vchrtype.SelectedValue, Vchr_code.Value, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                    grd_Vchrs.DataSource = dsvchrdetials;
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
                else
                {
                    grd_Vchrs.DataSource = new string[0];
                    grd_Vchrs.DataBind();
                    UpdatePanel1.Update();
                    vchr_updt.Update();
                }
            }
        }
        /// <summary>
        /// Adds the ticked row to the batch in Session["Selected"], keyed by the serial label
        /// "lblSno". It also refreshes the detail grid for the selected item.
        /// </summary>
        protected void select_CheckedChanged(object sender, EventArgs e)
        {
            DataSet dscheck = new DataSet();
            CheckBox ck = (CheckBox)sender;
            // A one-item array is looped over so that continue can end the work for an unticked
            // box.
            foreach (GridDataItem itm in new GridDataItem[] { (GridDataItem)ck.NamingContainer })
            {
                 // This runs before the batch changes, whether the box was ticked or unticked.
                 grd_vchrLst_SelectedIndexChanged(sender, e);//To retreive the voucher details information
                 #region NEW
                 string VcrNo = itm.GetDataKeyValue("VM_NO").ToString();
                 string VTYPE = itm.GetDataKeyValue("VM_VCHR_TYPE").ToString();
                 GridDataItem item = (GridDataItem)ck.NamingContainer;
                 DataSet dsSelect = new DataSet();
                 dsSelect = (DataSet)Session["VoucherList"];
                 Label lblCheck = (Label)item.FindControl("lblSno");
                 // The serial text shown in the row is the batch key for this handler and for the
                 // header checkbox.
                 String check = lblCheck.Text;
                 if (!ck.Checked)
                 {
                     // Unticking deletes every batch row with this SR_NO; AcceptChanges then
                     // removes them for good.
                     dscheck = (DataSet)Session["Selected"];
                     if (dscheck != null)
                     {
                         foreach (DataRow dr in dscheck.Tables["GL_VCHRMASTER"].Select("SR_NO = '" + check + "'"))
                         {
                             dr.Delete();
                         }
                         dscheck.AcceptChanges();
                         Session["Selected"] = dscheck;
                     }
                     continue;
                 }



                 // Narrows the stored page to this voucher's number and type, so DefaultView[0]
                 // below is its row.
                 dsSelect.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                 dsSelect.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + VcrNo + "' AND VM_VCHR_TYPE = '" + VTYPE + "' ";


                 if (Session["Selected"] == null)
                 {
                     // The batch created here starts with an SR_NO column, unlike the one the
                     // toolbar handlers create.
                     DataTable dt1 = new DataTable("GL_VCHRMASTER");
                     dt1.Columns.Add("SR_NO");
                     dt1.Columns.Add("VM_NO");
                     dt1.Columns.Add("VM_VCHRTYPE");
                     dt1.Columns.Add("VM_CO_CODE");
                     dt1.Columns.Add("VM_SITE_CODE");
                     dt1.Columns.Add("VM_YEAR");
                     dt1.Columns.Add("VM_PER");
                     dt1.Rows.Add(new object[] { check, dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString() });
                     // dscheck is still the empty DataSet made at the top, so it becomes the new
                     // batch.
                     dscheck.Tables.Add(dt1);
                     Session["Selected"] = dscheck;
                 }
                 else
                 {
                     Boolean vv = true;
                     dscheck = (DataSet)Session["Selected"];
                     // vv stays true unless a row with the same serial is already in the batch.
                     foreach (DataRow dr in dscheck.Tables[0].Rows)
                     {

                         if (dr["SR_NO"].ToString() == check)
                         {
                             vv = false;
                             break;
                         }
                     }
                     
                     // Adds a row only when no row with the same serial exists, so ticking the
                     // same row twice leaves one entry.
                     if (vv)
                     {
                         DataRow dr1;
                         dr1 = dscheck.Tables["GL_VCHRMASTER"].NewRow();
                         dr1["SR_NO"] = check;
                         dr1["VM_NO"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                         dr1["VM_VCHRTYPE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                         dr1["VM_CO_CODE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                         dr1["VM_SITE_CODE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                         dr1["VM_YEAR"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                         dr1["VM_PER"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                         dscheck.Tables["GL_VCHRMASTER"].Rows.Add(dr1);
                         Session["Selected"] = dscheck;

                     }
                 }

                 #endregion

            }
        }
        protected void grd_Vchrs_DataBound(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Header checkbox. When checked it adds the voucher of each grid item, by the item's
        /// lblSno serial; when cleared it deletes each item's serial row from the batch.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

            // Walks every item on the current grid page and reads the header box's state on each
            // pass: ticked adds items, cleared removes them.
            for (int i = 0; i < grd_vchrLst.Items.Count; i++)
            {
                DataSet dscheck = new DataSet();


                CheckBox chkPassport = (CheckBox)sender;
                Boolean chkStatus = chkPassport.Checked;
                if (chkStatus == true)
                {
                    GridDataItem item = grd_vchrLst.Items[i];
                    #region NEW
                    DataSet dsSelect = new DataSet();
                    dsSelect = (DataSet)Session["VoucherList"];
                    Label lblCheck = (Label)item.FindControl("lblSno");
                    String check = lblCheck.Text;
                  

                    dsSelect.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                    // Finds the page row by the serial from grd_vchrLst_ItemDataBound. Example: an
                    // item labelled "3" matches the third row of the stored page, so labels and
                    // stored rows must be in the same order.
                    dsSelect.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "serial = '" + check + "'";
                    

                    // Same batch shape as in select_CheckedChanged, keyed by SR_NO.
                    if (Session["Selected"] == null)
                    {
                        DataTable dt1 = new DataTable("GL_VCHRMASTER");
                        dt1.Columns.Add("SR_NO");
                        dt1.Columns.Add("VM_NO");
                        dt1.Columns.Add("VM_VCHRTYPE");
                        dt1.Columns.Add("VM_CO_CODE");
                        dt1.Columns.Add("VM_SITE_CODE");
                        dt1.Columns.Add("VM_YEAR");
                        dt1.Columns.Add("VM_PER");
                        dt1.Rows.Add(new object[] { check, dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(), dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString() });
                        dscheck.Tables.Add(dt1);
                        Session["Selected"] = dscheck;
                    }
                    else
                    {
                        Boolean vv = true;
                        dscheck = (DataSet)Session["Selected"];
                        foreach (DataRow dr in dscheck.Tables[0].Rows)
                        {

                            // A serial already in the batch is skipped, so checking the header
                            // twice adds nothing new.
                            if (dr["SR_NO"].ToString() == check)
                            {
                                vv = false;
                                break;
                            }
                        }
                        
                        if (vv)
                        {
                            DataRow dr1;
                            dr1 = dscheck.Tables["GL_VCHRMASTER"].NewRow();
                            dr1["SR_NO"] = check;
                            dr1["VM_NO"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                            dr1["VM_VCHRTYPE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                            dr1["VM_CO_CODE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                            dr1["VM_SITE_CODE"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                            dr1["VM_YEAR"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                            dr1["VM_PER"] = dsSelect.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                            dscheck.Tables["GL_VCHRMASTER"].Rows.Add(dr1);
                            Session["Selected"] = dscheck;

                        }
                    }

                    #endregion
                }
                else
                {
                    // DefaultView[0], when present, is the row that gets removed.
                    dscheck = (DataSet)Session["Selected"];
                    // With no batch there is nothing to remove, so the whole loop stops.
                    if (dscheck == null)
                        break;
                    GridDataItem item = grd_vchrLst.Items[i];
                    Label lblCheck = (Label)item.FindControl("lblSno");
                    String check = lblCheck.Text;
                    dscheck.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                    // Narrows the batch to this item's serial before the delete below.
                    dscheck.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "SR_NO = '" + check + "'";
                    if (dscheck.Tables["GL_VCHRMASTER"].DefaultView.Count > 0)
                        dscheck.Tables["GL_VCHRMASTER"].DefaultView[0].Delete();
                    // Commits the deletion so that the removed row no longer stays in the table as
                    // deleted.
                    dscheck.AcceptChanges();
                    Session["Selected"] = dscheck;
                }
            }
        }
    }
}
