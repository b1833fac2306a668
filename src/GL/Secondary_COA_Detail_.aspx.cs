/*
 * Shows and edits the detail accounts of one secondary chart of accounts, which the "Code" query
 * string picks. On first load it reads the chart header and its detail rows, binds them to the
 * grid, selects the first row and copies that row's values into the detail fields and hidden
 * fields. Toolbar handlers attached in OnInit run New, Edit, Save, Undo and Delete, and they
 * switch the detail panel and the grid between an editing state and a browsing state. Hidden
 * fields carry state between postbacks: dtl_Acc_code decides whether Save inserts or updates,
 * dtl_lvl holds the level, and AccountCode holds the code to reselect. Session["LevelWidth"] keeps
 * the width of each level, which is used to mask codes in the grid and to cut the parent prefix
 * for auto-generation.
 */
using GLDataLayer;
using GLSetup;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public class Secondary_COA_Detail : System.Web.UI.Page
    {
        /// <summary>
        /// Code of the account currently selected in the grid. Undo reads it, and after a save or
        /// update it is set to the raw code of that record.
        /// </summary>
        protected HiddenField AccountCode;
        protected HiddenField SecTitle;
        /// <summary>
        /// Set after each first-row selection (on load, after a delete and during grid population)
        /// to the text of that grid item's third cell.
        /// </summary>
        protected HiddenField AccCode;
        protected alroRex.UserControls.TopControl TopControl;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected RadAjaxPanel pnlList;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid Seccoa_dtl;
        protected RadButton btn_gen_next;
        protected RadAjaxPanel pnlDetail;
        protected Panel detailpnl;
        protected Label lbl_Code;
        protected RadTextBox seccoa_code;
        protected Label Label2;
        protected RadTextBox seccoa_title;
        protected Label lbl_costcntr;
        protected RadTextBox rpt_title;
        protected Label Label6;
        protected Label Label7;
        protected RadMaskedTextBox txtAccCode;
        protected Label Segment;
        protected Label Label1;
        protected RadTextBox acc_title;
        protected Label Label8;
        protected RadioButton rdoGroup;
        protected RadioButton rdoDetail;
        protected HiddenField HiddenField1;
        protected HiddenField HiddenField2;
        protected HiddenField rdoitem;
        /// <summary>
        /// Empty means the next Save inserts a new record; non-empty means Save updates, and Edit
        /// and Delete may proceed. New and auto-generate clear it; load, delete and grid population
        /// set it to the account code of the first detail row.
        /// </summary>
        protected HiddenField dtl_Acc_code;
        /// <summary>
        /// Level of the account in the detail fields, kept as text across postbacks. The update
        /// path of Save and auto-generate both parse it; auto-generate treats an empty value as
        /// level 0.
        /// </summary>
        protected HiddenField dtl_lvl;

        /// <summary>
        /// Width of each code level, in 31 slots. A page object lives for one request only, so
        /// Page_Load also copies the widths into Session["LevelWidth"], which later postbacks read
        /// instead of this field.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Business-logic object for the grid and detail queries. TopSave_Click, btn_gen_next_Click
        /// and btnPdf_Click declare locals of the same name that hide it inside those methods, and
        /// the paging helper takes it as a parameter.
        /// </summary>
        IBLSecChartOfAccount _bl = new SecChartOfAccount_BL();
        /// <summary>
        /// Second instance of the same business-logic type; here it is used only for the
        /// parent-account check when inserting.
        /// </summary>
        IBLSecChartOfAccount SCOA_BL = new SecChartOfAccount_BL();

        protected void Page_Load(object sender, EventArgs e)
        {



            // Everything below runs only on the first GET. On postbacks the controls keep their
            // values through view state and the grid refills through Seccoa_dtl_NeedDataSource.
            if (!IsPostBack)
            {
                // The detail panel stays disabled until New, Edit or auto-generate enables it.
                detailpnl.Enabled = false;
                iSherp_Core.IEnvelope envelope = new iSherp_Core.Envelope();
                // The toolbar starts in browse mode: buttons this page does not handle are hidden,
                // Save and Undo are disabled, and New, Edit and Delete are available.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewEnabled = true;
                TopControl.TopEditEnabled = true;
                TopControl.TopDeleteEnabled = true;


                iSherp_Core.GL.IBLChartOfAccount _businessLogic = new GLSetup.ChartOfAccount();

                // GetCOALevelsWidth supplies the width of each code level. The same widths build
                // the input mask for txtAccCode, so typed codes follow the level layout.
                levelWidth = _businessLogic.GetCOALevelsWidth();
                // Stored in session because Seccoa_dtl_ItemDataBound and btn_gen_next_Click need
                // the widths on later postbacks, when the field has been reset to an empty array.
                Session["LevelWidth"] = levelWidth;
                txtAccCode.Mask = _businessLogic.GetMaskedString(levelWidth);

                #region Data Bindings
                // Detail rows and the chart header are read separately, both keyed by the Code
                // query string. The page needs that parameter, because calling ToString on a
                // missing value throws.
                DataSet ds = _bl.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                DataSet dsM = _bl.GetByCode(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                // The grid is bound only when the header row exists. With no header row the grid
                // stays empty and the selection block below is skipped.
                if (dsM.Tables[0].Rows.Count > 0)
                {
                    seccoa_code.Text = Request.QueryString["Code"].ToString();
                    seccoa_title.Text = dsM.Tables[0].Rows[0]["SM_TITLE"].ToString();
                    rpt_title.Text = dsM.Tables[0].Rows[0]["SM_RPTTITLE"].ToString();
                    Seccoa_dtl.DataSource = ds;
                    Seccoa_dtl.DataBind();
                }
                // Selects the first grid item, then fills the detail fields from row 0 of a fresh
                // GetSecDtl result rather than from the grid item itself.
                if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                {
                    //Bin Controls
                    Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    AccCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();

                    btn_gen_next.Enabled = true;
                    DataSet ds1 = _bl.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                    DataTable dt1 = new DataTable();
                    dt1 = ds1.Tables[0];
                    txtAccCode.Text = dt1.Rows[0]["SD_SECACC_CODE"].ToString();
                    acc_title.Text = dt1.Rows[0]["SD_TITLE"].ToString();
                    String t = dt1.Rows[0]["SD_TYPE"].ToString();
                    dtl_lvl.Value = dt1.Rows[0]["SD_LVL"].ToString();
                    // dtl_Acc_code is now non-empty, so Edit and Delete act on this row and Save
                    // would update it.
                    dtl_Acc_code.Value = dt1.Rows[0]["SD_SECACC_CODE"].ToString();

                    // SD_TYPE "1" checks Group and "2" checks Detail; any other value leaves both
                    // radio buttons unchanged.
                    if (t == "1")
                    {
                        rdoGroup.Checked = true;
                    }
                    else if (t == "2")
                    {
                        rdoDetail.Checked = true;
                    }
                }
                #endregion
            }
                
        }

        /// <summary>
        /// Handlers are attached on every request, before postback events are raised, so the click
        /// events of TopControl reach this page's methods.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #region Methods
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += TopUndo_Click;
            TopControl.TopNewClicked += TopNew_Click;
            TopControl.TopSaveClicked += TopSave_Click;
            TopControl.TopDeleteValidateClicked += new EventHandler(TopControl_TopDeleteValidateClicked);

        }
        # region TopControl Button Clicks
        /// <summary>
        /// Reports its check through TopControl._isEventSucceed: false, with an error message, when
        /// no grid row is selected, and true otherwise. It does not look at dtl_Acc_code.
        /// </summary>
        void TopControl_TopDeleteValidateClicked(object sender, EventArgs e)
        {

            if (Seccoa_dtl.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                iSherp_Core.Utilities.SetMessage(lblMessage, "Please select a row first", iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                TopControl._isEventSucceed = false;
            }
            else
            {
                TopControl._isEventSucceed = true;
            }

        }
        /// <summary>
        /// Refills the detail fields for the account held in dtl_Acc_code within the chart given by
        /// the "Code" query string. It does nothing when that chart code is empty.
        /// </summary>
        private void bindControls()
        {
            try
            {
                String cccode = Request.QueryString["Code"].ToString();
                string acccode = dtl_Acc_code.Value.ToString();
                if (!string.IsNullOrEmpty(cccode))
                {
                    // Reads one detail row keyed by chart code and account code; the chart code
                    // shown in seccoa_code is refreshed from that row.
                    DataSet dBonus = (DataSet)_bl.GetDtlByCode(cccode, acccode).GetMaster();
                    seccoa_code.Text = dBonus.Tables[0].Rows[0]["SD_SECCOA_CODE"].ToString();

                    if (dBonus.Tables[0].Rows.Count > 0)
                    {
                        txtAccCode.Text = dBonus.Tables[0].Rows[0]["SD_SECACC_CODE"].ToString();
                        acc_title.Text = dBonus.Tables[0].Rows[0]["SD_TITLE"].ToString();

                        // Unlike Page_Load, any type other than "1" checks Detail here.
                        if (dBonus.Tables[0].Rows[0]["SD_TYPE"].ToString() == "1")
                        {
                            rdoGroup.Checked = true;

                        }
                        else
                        {
                            rdoDetail.Checked = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        /// <summary>
        /// Saves the detail fields. An empty dtl_Acc_code inserts a new record, otherwise the
        /// record is updated; both paths validate first and, on success, rebind the grid and return
        /// to browse mode.
        /// </summary>
        void TopSave_Click(object sender, EventArgs e)
        {
            string connectionstring = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
            GL_SECDETAIL _entity = new GL_SECDETAIL();
            IDBSecChartOfAccount _dl = new SecChartOfAccount_DL();
            // arrSplitGroupPart[i] holds the width of level i as the data layer reports it, for i
            // from 1 to maxLevelWidth. Index 0 stays 0, and the 31 slots allow at most 30 levels.
            int maxLevelWidth = _dl.GetMaxLevelWidth();
            int[] arrSplitGroupPart = new int[31];
            int AccLen = iSherp_Core.Utilities.GetRawCode(txtAccCode.Text).Length;
            int level = 0;
            int total = 0;

            for (int i = 1; i <= maxLevelWidth; i++)
            {
                arrSplitGroupPart[i] = _dl.GetCurrentLevelWidthGroup(i);
            }

            // The level is the one whose running total of widths equals the raw code length. With
            // widths 2, 2, 3 the totals are 2, 4, 7: a 4-character code gets level 2, while a
            // 5-character code matches nothing and keeps level 0.
            for (int i = 1; i <= maxLevelWidth; i++)
            {
                total = total + arrSplitGroupPart[i];
                if (AccLen == total)
                {
                    level = i;
                }
            }

            IBLSecChartOfAccount _bl = new SecChartOfAccount_BL();


            // New and auto-generate clear dtl_Acc_code, so an empty value here means the fields
            // describe a record that does not exist yet.
            if (string.IsNullOrEmpty(dtl_Acc_code.Value.ToString()))
            {
                try
                {


                    _entity.SD_SECCOA_CODE = seccoa_code.Text;
                    _entity.SD_SECACC_CODE = iSherp_Core.Utilities.GetRawCode(txtAccCode.Text);
                    _entity.SD_TITLE = acc_title.Text;
                    // Group is stored as "1" and Detail as "2", the same values the bind code
                    // reads back.
                    _entity.SD_TYPE = (rdoGroup.Checked ? "1" : "2");
                    _entity.SD_LVL = level;
                    _entity.SD_CREATEDBY = UXUtilities.User_ID;
                    _entity.SD_MODIFIEDBY = UXUtilities.User_ID;
                    _entity.SD_CREATEDWHEN = DateTime.Now;
                    _entity.SD_MODIFIEDWHEN = DateTime.Now;
                    _entity.SD_SITE_CODE = UXUtilities.SiteCode;
                    _entity.SD_CO_CODE = UXUtilities.CompanyCode;

                    // Validation failures are thrown so that the catch below shows the message and
                    // keeps Save and Undo enabled for another try.
                    if (string.IsNullOrWhiteSpace(_entity.SD_SECACC_CODE))
                        throw new Exception("Account Code Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(_entity.SD_TITLE))
                        throw new Exception("Title Cannot Be Empty");
                    if (_entity.SD_TYPE == null)
                        throw new Exception("Type not defined");




                    // The parent code is cut from the text as entered in txtAccCode, not from the
                    // raw code.
                    string staccCode = txtAccCode.Text;

                    // A raw code whose numeric value is 1 skips the parent check. A raw code that
                    // does not parse as a 64-bit number throws, and the catch shows that message.
                    if (Convert.ToInt64(_entity.SD_SECACC_CODE) != 1)
                    {
                        // A width of 0 means the level found above matched nothing (level 0) or
                        // has no width, so the save stops with an error and the form stays in edit
                        // mode.
                        if (arrSplitGroupPart[Convert.ToInt32(_entity.SD_LVL)] == 0)
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Higher level account code does not exist. Please define higher account code first", iSherp_Core.MessageType.Failure);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            return;
                        }
                        else
                        {
                            // Dropping as many trailing characters as this level is wide leaves
                            // the parent code: text 010203 at level 3 with width 2 gives 0102,
                            // which CheckParentExist must then find.
                            staccCode = staccCode.Remove(staccCode.Length - arrSplitGroupPart[Convert.ToInt32(_entity.SD_LVL)]);
                            bool ishigherexist = SCOA_BL.CheckParentExist(staccCode);
                            if (!ishigherexist)
                            {
                                iSherp_Core.Utilities.SetMessage(lblMessage, "Higher level account code does not exist. Please define higher account code " + staccCode + " first", iSherp_Core.MessageType.Failure);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                return;
                            }
                        }
                    }
                    iSherp_Core.IEnvelope envelope = new iSherp_Core.Envelope();
                    envelope.SetMaster(_entity);
                    // A return value of 1 from CreateSecCOA_dtl counts as success; any other value
                    // shows no message and leaves the form as it is.
                    int i = _bl.CreateSecCOA_dtl(envelope);
                    if (i == 1)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully ", iSherp_Core.MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        detailpnl.Enabled = false;

                        IBLSecChartOfAccount _bl1 = new SecChartOfAccount_BL();
                        // This call sets VirtualItemCount and turns on custom paging. The
                        // DataSource it assigns is replaced by the full detail set below before
                        // DataBind runs.
                        GLPeriodGridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _bl1);
                        
                        DataSet ds = _bl1.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;


                        DataSet dsM = _bl1.GetByCode(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                        if (dsM.Tables[0].Rows.Count > 0)
                        {
                            seccoa_code.Text = Request.QueryString["Code"].ToString();
                            seccoa_title.Text = dsM.Tables[0].Rows[0]["SM_TITLE"].ToString();
                            rpt_title.Text = dsM.Tables[0].Rows[0]["SM_RPTTITLE"].ToString();
                            Seccoa_dtl.DataSource = ds;
                            Seccoa_dtl.DataBind();
                        }
                        // Afterwards the detail fields show row 0 of the detail data, not the
                        // record just saved.
                        if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                        {
                            DataSet dsleft = _bl1.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                            DataTable dtleft = new DataTable();
                            dtleft = dsleft.Tables[0];
                            txtAccCode.Text = dtleft.Rows[0]["SD_SECACC_CODE"].ToString();
                            acc_title.Text = dtleft.Rows[0]["SD_TITLE"].ToString();
                            String tnew = dtleft.Rows[0]["SD_TYPE"].ToString();
                            if (tnew == "1")
                            {
                                rdoGroup.Checked = true;
                            }
                            else if (tnew == "2")
                            {
                                rdoDetail.Checked = true;
                            }
                        }



                        //--Show Selected items
                        Telerik.Web.UI.GridDataItem itemnew;
                        // Selects the saved record by its raw code and remembers it in AccountCode
                        // so Undo can reselect it. When the record is not among the bound items,
                        // nothing is selected or stored.
                        itemnew = Seccoa_dtl.MasterTableView.FindItemByKeyValue("SD_SECACC_CODE", _entity.SD_SECACC_CODE);
                        if (itemnew != null)
                        {
                            itemnew.Selected = true;
                            AccountCode.Value = _entity.SD_SECACC_CODE;
                            dtl_lvl.Value = _entity.SD_LVL.ToString();
                        }
                        btn_gen_next.Enabled = true;
                        // Back to browse mode: fields are read-only, the grid is clickable again
                        // with the client RowClick handler, and Save and Undo are disabled.
                        rdoDetail.Enabled = false;
                        rdoGroup.Enabled = false;
                        seccoa_code.ReadOnly = true;
                        seccoa_title.ReadOnly = true;
                        rpt_title.ReadOnly = true;
                        txtAccCode.ReadOnly = true;
                        acc_title.ReadOnly = true;
                        Seccoa_dtl.Enabled = true;
                        pnlList.Enabled = true;


                        Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = true;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = true;
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = true;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                catch (Exception exp)
                {
                    // Any failure, including validation, is logged and shown in lblMessage, and
                    // Save and Undo stay enabled.
                    iSherp_Core.ErrorLogger.AddError(exp);
                    iSherp_Core.Utilities.SetMessage(lblMessage, exp.Message, iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
            }
            else
            {

                _entity.SD_SECCOA_CODE = seccoa_code.Text;
                _entity.SD_SECACC_CODE = iSherp_Core.Utilities.GetRawCode(txtAccCode.Text);
                _entity.SD_TITLE = acc_title.Text;                
                _entity.SD_TYPE = (rdoGroup.Checked ? "1" : "2");
                // The update keeps the level held in dtl_lvl instead of recomputing it from the
                // code length as the insert does.
                string decimalval = UXUtilities.Conversion_DecimaltoString(dtl_lvl.Value.ToString());
                _entity.SD_LVL = int.Parse(decimalval);
                _entity.SD_CREATEDBY = UXUtilities.User_ID;
                _entity.SD_MODIFIEDBY = UXUtilities.User_ID;
                _entity.SD_CREATEDWHEN = DateTime.Now;
                _entity.SD_MODIFIEDWHEN = DateTime.Now;

                try
                {
                    if (string.IsNullOrWhiteSpace(_entity.SD_SECACC_CODE))
                        throw new Exception("Account Code Cannot Be Empty");
                    if (string.IsNullOrWhiteSpace(_entity.SD_TITLE))
                        throw new Exception("Title Cannot Be Empty");
                    if (_entity.SD_TYPE == null)
                        throw new Exception("Type not defined");


                    iSherp_Core.IEnvelope envelope = new iSherp_Core.Envelope();
                    envelope.SetMaster(_entity);
                    // A return value of 1 from EditDtl counts as success; other values leave the
                    // form in edit mode without a message.
                    int i = _bl.EditDtl(envelope);
                    if (i == 1)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Updated Successfully ", iSherp_Core.MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        //Rebinding The RadGrid
                        IBLSecChartOfAccount _bl1 = new SecChartOfAccount_BL();
                        DataSet ds = _bl1.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                        DataSet dsM = _bl1.GetByCode(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                        if (dsM.Tables[0].Rows.Count > 0)
                        {
                            seccoa_code.Text = Request.QueryString["Code"].ToString();
                            seccoa_title.Text = dsM.Tables[0].Rows[0]["SM_TITLE"].ToString();
                            rpt_title.Text = dsM.Tables[0].Rows[0]["SM_RPTTITLE"].ToString();
                            Seccoa_dtl.DataSource = ds;
                            Seccoa_dtl.DataBind();
                        }
                        if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                        {
                            DataSet dsleft = _bl1.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                            DataTable dtleft = new DataTable();
                            dtleft = dsleft.Tables[0];
                            txtAccCode.Text = dtleft.Rows[0]["SD_SECACC_CODE"].ToString();
                            acc_title.Text = dtleft.Rows[0]["SD_TITLE"].ToString();
                            String tnew = dtleft.Rows[0]["SD_TYPE"].ToString();
                            if (tnew == "1")
                            {
                                rdoGroup.Checked = true;
                            }
                            else if (tnew == "2")
                            {
                                rdoDetail.Checked = true;
                            }
                        }



                        //--Show Selected items
                        Telerik.Web.UI.GridDataItem itemnew;
                        // Reselects the updated record and keeps its code in AccountCode for Undo.
                        itemnew = Seccoa_dtl.MasterTableView.FindItemByKeyValue("SD_SECACC_CODE", _entity.SD_SECACC_CODE);
                        if (itemnew != null)
                        {
                            itemnew.Selected = true;
                            AccountCode.Value = _entity.SD_SECACC_CODE;
                            dtl_lvl.Value = _entity.SD_LVL.ToString();
                        }
                        btn_gen_next.Enabled = true;
                        rdoDetail.Enabled = false;
                        rdoGroup.Enabled = false;
                        seccoa_code.ReadOnly = true;
                        seccoa_title.ReadOnly = true;
                        rpt_title.ReadOnly = true;
                        txtAccCode.ReadOnly = true;
                        acc_title.ReadOnly = true;
                        Seccoa_dtl.Enabled = true;
                        pnlList.Enabled = true;


                        Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = true;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = true;
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = true;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "RowClick";

                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }

                }
                catch (Exception exp)
                {
                    // Errors keep the form in edit mode, with Save and Undo enabled.
                    iSherp_Core.ErrorLogger.AddError(exp);
                    iSherp_Core.Utilities.SetMessage(lblMessage, exp.Message, iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        }
        void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens an empty detail form for a new account and locks the grid so the selection
                // cannot change while the user types.
                detailpnl.Enabled = true;
                pnlList.Enabled = false;


                // Clearing this field is what makes the next Save insert rather than update.
                dtl_Acc_code.Value = "";

                txtAccCode.ReadOnly = false;
                txtAccCode.Text = "";
                txtAccCode.Enabled = true;
                acc_title.ReadOnly = false;
                acc_title.Text = "";
                rdoGroup.Enabled = true;
                rdoDetail.Enabled = true;
                btn_gen_next.Enabled = false;

                Seccoa_dtl.Enabled = false;
                Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = false;
                Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = false;
                Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = false;
                // An empty OnRowClick stops the client RowClick function from running on row
                // clicks while the form is open.
                Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "";
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancels editing: reselects the row whose code AccountCode holds and returns the
                // grid and toolbar to browse mode. Only states and selection change; no data is
                // reread into the fields.
                Telerik.Web.UI.GridDataItem itemnew;
                itemnew = Seccoa_dtl.MasterTableView.FindItemByKeyValue("SD_SECACC_CODE", AccountCode.Value.ToString());
                if (itemnew != null)
                {
                    itemnew.Selected = true;
                }
                Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = true;
                Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = true;
                Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = true;
                Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                btn_gen_next.Enabled = true;
                Seccoa_dtl.Enabled = true;
                pnlList.Enabled = true;
                acc_title.ReadOnly = true;
                rdoDetail.Enabled = false;
                rdoGroup.Enabled = false;

                detailpnl.Enabled = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                // Clears the status message and hides both icons.
                iSherp_Core.Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Information);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        /// <summary>
        /// Looks up one detail row of the current chart by the given account code and copies its
        /// level into dtl_lvl. The radio buttons here follow SD_LVL, not SD_TYPE: level "1" checks
        /// Group and any other level checks Detail.
        /// </summary>
        private void bindControls(string AccCodeForBindPreviousData)
        {
            try
            {
                String cccode = AccCodeForBindPreviousData;
                if (!string.IsNullOrEmpty(cccode))
                {
                    IBLSecChartOfAccount _bl1 = new SecChartOfAccount_BL();
                    DataSet dBonus = (DataSet)_bl1.GetDtlByCode(Request.QueryString["Code"].ToString(), cccode).GetMaster();

                    // An empty level leaves dtl_lvl unchanged.
                    if (!string.IsNullOrEmpty(dBonus.Tables[0].Rows[0]["SD_LVL"].ToString()))
                    {
                        dtl_lvl.Value = dBonus.Tables[0].Rows[0]["SD_LVL"].ToString();
                    }
                    if (dBonus.Tables[0].Rows.Count > 0)
                    {
                        if (dBonus.Tables[0].Rows[0]["SD_LVL"].ToString() == "1")
                        {
                            rdoGroup.Checked = true;
                            rdoDetail.Checked = false;
                        }
                        else
                        {
                            rdoGroup.Checked = false;
                            rdoDetail.Checked = true;
                        }

                    }
                }


            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        #endregion
        void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a current account code the click does nothing and shows no message.
                if (!string.IsNullOrEmpty(dtl_Acc_code.Value.ToString()))
                {

                    IBLSecChartOfAccount _bl1 = new SecChartOfAccount_BL();
                    string cccode = AccountCode.Value.ToString();
                    string acccode = dtl_Acc_code.Value.ToString();

                    // The first argument is AccountCode and the second is dtl_Acc_code. A result
                    // of 0 means the delete was refused and shows the child-account message; any
                    // other value counts as deleted.
                    int result = _bl1.DeleteDtlSecCOA(cccode, acccode);
                    if (result != 0)
                    {
                        //--Rebinding Grid
                        DataSet ds = _bl.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                        // After a delete the grid is rebound and, when rows remain, the first row
                        // becomes current as on first load, so dtl_Acc_code points at a listed
                        // row.
                        DataSet dsM = _bl.GetByCode(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                        if (dsM.Tables[0].Rows.Count > 0)
                        {
                            seccoa_code.Text = Request.QueryString["Code"].ToString();
                            seccoa_title.Text = dsM.Tables[0].Rows[0]["SM_TITLE"].ToString();
                            rpt_title.Text = dsM.Tables[0].Rows[0]["SM_RPTTITLE"].ToString();
                            Seccoa_dtl.DataSource = ds;
                            Seccoa_dtl.DataBind();
                        }
                        if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                        {
                            //Bin Controls
                            Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                            AccCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();
                            btn_gen_next.Enabled = true;
                            DataSet ds1 = _bl.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                            DataTable dt1 = new DataTable();
                            dt1 = ds1.Tables[0];
                            txtAccCode.Text = dt1.Rows[0]["SD_SECACC_CODE"].ToString();
                            acc_title.Text = dt1.Rows[0]["SD_TITLE"].ToString();
                            String t = dt1.Rows[0]["SD_TYPE"].ToString();
                            dtl_lvl.Value = dt1.Rows[0]["SD_LVL"].ToString();
                            dtl_Acc_code.Value = dt1.Rows[0]["SD_SECACC_CODE"].ToString();

                            if (t == "1")
                            {
                                rdoGroup.Checked = true;
                            }
                            else if (t == "2")
                            {
                                rdoDetail.Checked = true;
                            }


                        }
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        lblMessage.Visible = true;
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Record Deleted Successfully", iSherp_Core.MessageType.Success);
                    }
                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        lblMessage.Visible = true;
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Child is Created against this record 'OR' Child used in transection, Can not Delete the Account Code.", iSherp_Core.MessageType.Failure);
                    }
                }
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }


        void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit needs both a selected grid item and a current account code in dtl_Acc_code.
                if (Seccoa_dtl.SelectedItems.Count != 0)
                {
                    if (!string.IsNullOrEmpty(dtl_Acc_code.Value.ToString()))
                    {
                        detailpnl.Enabled = true;
                        btn_gen_next.Enabled = false;
                        Seccoa_dtl.Enabled = false;
                        // The account code identifies the record, so it stays disabled and only
                        // the title and type can change.
                        txtAccCode.Enabled = false;
                        acc_title.ReadOnly = false;
                        rdoDetail.Enabled = true;
                        rdoGroup.Enabled = true;
                        // Refreshes the fields from the stored record before editing starts.
                        bindControls();
                        Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = false;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = false;
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = false;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "";
                    }
                    else
                    {
                        // With a selection but no account code, the page reloads from scratch.
                        // Redirect ends the request by throwing ThreadAbortException, which the
                        // first catch rethrows so it is not logged as an error.
                        Response.Redirect(Request.RawUrl);
                    }
                }
                else
                {
                    lblMessage.Text = "Select record to edit";
                    iSherp_Core.Utilities.SetMessage(lblMessage, lblMessage.Text, iSherp_Core.MessageType.Failure);
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    // Save and Undo stay disabled because no edit began.
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }

            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        #endregion
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {

            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }


        /// <summary>
        /// Fills a grid using the current filter values of the columns named by v1 and v2 and the
        /// chart code from the query string. GridPopulationResultSCOA returns the rows as its
        /// master and the total count as its detail.
        /// </summary>
        private void GLPeriodGridPopulationCustomPaging(string v1, string v2, RadGrid seccoa_dtl, IBLSecChartOfAccount _bl)
        {
            try
            {

                iSherp_Core.IEnvelope result = new iSherp_Core.Envelope();
                RadGrid grid = seccoa_dtl;
                string code = v1;
                string title = v2;

                // FindByUniqueName returns null for an unknown column name; the exception that
                // follows is logged by the catch.
                string codefilter = grid.MasterTableView.Columns.FindByUniqueName(code).CurrentFilterValue;
                string titlefilter = grid.MasterTableView.Columns.FindByUniqueName(title).CurrentFilterValue;

                int CurrentPageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;
                result = _bl.GridPopulationResultSCOA(Request.QueryString["Code"].ToString(),codefilter,titlefilter);
                DataSet ds = (DataSet)result.GetMaster();
                int total = (int)result.GetDetail();



                // VirtualItemCount together with custom paging makes the pager work from the
                // reported total rather than from the row count of the data set.
                grid.VirtualItemCount = total;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                // No DataBind here: when called from NeedDataSource, the grid binds itself after
                // the event returns.
                grid.DataSource = ds;

                // Same first-row selection as Page_Load, using the items Seccoa_dtl holds at this
                // point.
                if (Seccoa_dtl.MasterTableView.Items.Count > 0)
                {

                    //Bin Controls
                    Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    AccCode.Value = Seccoa_dtl.MasterTableView.Items[0].Cells[2].Text.ToString();
                    DataSet ds1 = _bl.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                    DataTable dt1 = new DataTable();
                    dt1 = ds1.Tables[0];
                    txtAccCode.Text = dt1.Rows[0]["SD_SECACC_CODE"].ToString();
                    acc_title.Text = dt1.Rows[0]["SD_TITLE"].ToString();
                    String t = dt1.Rows[0]["SD_TYPE"].ToString();
                    dtl_lvl.Value = dt1.Rows[0]["SD_LVL"].ToString();
                    dtl_Acc_code.Value = dt1.Rows[0]["SD_SECACC_CODE"].ToString();

                    if (t == "1")
                    {
                        rdoGroup.Checked = true;
                    }
                    else if (t == "2")
                    {
                        rdoDetail.Checked = true;
                    }
                }
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }

        }

        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Values are read by position from the bound DataRowView: index 3 is used as the
                // level, 1 as the code and 4 as the type, so the column order of the data set
                // matters.
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = e.Item as GridDataItem;
                    String level = ((System.Data.DataRowView)item.DataItem).Row.ItemArray[3].ToString();
                    String code = ((System.Data.DataRowView)item.DataItem).Row.ItemArray[1].ToString();
                    String type = ((System.Data.DataRowView)item.DataItem).Row.ItemArray[4].ToString();

                    // Group accounts (type "1") get a heavier font on the title and code cells.
                    if (type == "1") {
                        TableCell cell1 = (TableCell)item["SD_TITLE"];
                        cell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                        TableCell cell = (TableCell)item["SD_SECACC_CODE_Masked"];
                        cell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }

                    // The masked-code cell shows GenerateMask's result for the raw code, its level
                    // and the session widths. The level text goes through
                    // Conversion_DecimaltoString before int.Parse; a failure is logged and the
                    // cell keeps its bound text.
                    string mask = iSherp_Core.Utilities.GenerateMask(code, int.Parse(UXUtilities.Conversion_DecimaltoString(level)), Session["LevelWidth"] as int[]);
                    item["SD_SECACC_CODE_Masked"].Text = mask;                    
                }
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        protected void btn_gen_next_Click(object sender, EventArgs e)
        {
            try
            {
                // Prepares an insert whose code comes from GetNewCode at the selected account's
                // level. It needs a selected grid item, otherwise it only shows an error.
                if (Seccoa_dtl.SelectedItems.Count != 0)
                {
                    int level = 0;
                    if (!string.IsNullOrEmpty(dtl_lvl.Value.ToString()))
                    {
                        // decimal.ToInt32 truncates, so text such as "2.00" gives level 2; an
                        // empty dtl_lvl leaves the level at 0.
                        level = decimal.ToInt32(Convert.ToDecimal(dtl_lvl.Value.ToString()));
                    }
                    string acccode = iSherp_Core.Utilities.GetRawCode(dtl_Acc_code.Value.ToString());

                    // AccountCode briefly holds the code as shown in txtAccCode so it can be
                    // passed to GetNewCode; it is cleared again below.
                    AccountCode.Value = txtAccCode.Text;
                    string cccode = seccoa_code.Text;
                    if (!string.IsNullOrEmpty(level.ToString()) && !string.IsNullOrEmpty(acccode))
                    {
                        pnlList.Enabled = false;
                        txtAccCode.Enabled = true;
                        int[] levelWidth = (int[])Session["LevelWidth"];
                        IBLSecChartOfAccount _bl = new SecChartOfAccount_BL();
                        // Above level 1, the last levelWidth[level] characters are cut from the
                        // raw code: with levelWidth[2] equal to 2, raw code 0102 at level 2
                        // becomes 01. Level 1 passes the whole code.
                        if (level != 1)
                        {
                            acccode = acccode.Remove(acccode.Length - levelWidth[level]);
                        }
                        string newCode = _bl.GetNewCode(level, acccode, AccountCode.Value.ToString(), cccode);
                        txtAccCode.ReadOnly = false;
                        txtAccCode.Text = newCode;
                        acc_title.Text = "";
                        acc_title.Text = string.Empty;
                        // Clearing dtl_Acc_code and dtl_lvl makes the next Save take the insert
                        // path and compute the level from the code length.
                        dtl_Acc_code.Value = "";
                        AccountCode.Value = "";
                        dtl_lvl.Value = "";
                        rdoDetail.Enabled = true;
                        rdoGroup.Enabled = true;
                        acc_title.ReadOnly = false;
                        dtl_Acc_code.Value = "";
                        Seccoa_dtl.ClientSettings.Resizing.AllowColumnResize = false;
                        Seccoa_dtl.ClientSettings.Selecting.AllowRowSelect = false;
                        Seccoa_dtl.ClientSettings.AllowKeyboardNavigation = false;
                        Seccoa_dtl.ClientSettings.ClientEvents.OnRowClick = "";
                        detailpnl.Enabled = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        // Group is the default type for the new account.
                        rdoGroup.Checked = true;
                        rdoDetail.Checked = false;
                    }
                    else
                    {
                        // Reached when the raw code of dtl_Acc_code is empty.
                        lblMessage.Text = "";
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Please select a row to auto genrate", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                    }
                }
                else
                {
                    lblMessage.Text = "";
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Please select a row to auto genrate", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }

            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }
        /// <summary>
        /// Telerik raises this whenever the grid needs data, such as for paging, filtering or a
        /// Rebind; the work goes to the paging helper.
        /// </summary>
        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GLPeriodGridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _bl);
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {            
            // The report is created outside the try and not disposed here, because it is kept in
            // session for the viewer.
            ReportDocument report = new ReportDocument();            

            try
            {
                DataSet dsrptCOA = new DataSet();
                iSherp_Core.GL.RptIBLSecChartOfAccount _rptbl = new RptSecChartOfAccount_BL();
                iSherp_Core.GL.IBLSecChartOfAccount _bl = new SecChartOfAccount_BL();

                dsrptCOA = (DataSet)_rptbl.rptGetDetail(seccoa_code.Text).GetMaster();
                // The first table is renamed so the report loaded below can find its data by that
                // name.
                if (dsrptCOA != null && dsrptCOA.Tables.Count > 0) dsrptCOA.Tables[0].TableName = "SecChartsOfAccount";

                // The title parameter comes from row 0 of the chart header; a missing header row
                // throws, and the catch logs it.
                DataSet ds = _bl.GetByCode(Request.QueryString["Code"].ToString()).GetMaster() as DataSet;
                DataTable dtheaders = new DataTable();
                dtheaders = ds.Tables[0];
                string cpmName = UXUtilities.Company_Name;
                string title = dtheaders.Rows[0]["SM_TITLE"].ToString();

                string path = Server.MapPath("~/Reports/SetupReports/RptSecChartsOfAccount.rpt");

                report.Load(path);
                report.SetDataSource(dsrptCOA);

                report.SetParameterValue("Parameter1", cpmName);
                report.SetParameterValue("Parameter2", title);

                // A new GUID keys the report in session, so each click gets its own entry. The key
                // is passed to the client-side showAlert function, which is registered to run when
                // the page returns.
                string ForSessionReport = Guid.NewGuid().ToString();
                Session[ForSessionReport] = report;                
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + ForSessionReport + "');", true);
            }
            catch (Exception exp)
            {
                iSherp_Core.ErrorLogger.AddError(exp);
            }
        }

    }
}
