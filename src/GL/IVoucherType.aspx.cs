/*
 * Backs a voucher-type maintenance page. A custom-paged Telerik grid lists voucher types, and
 * BindData fills a large detail form of flags, print captions and approval settings from one
 * voucher type's row. On the first request Page_Load builds the grid through VchrtypGrid, which
 * hands paging and filtering to GridPopulationCustomPaging, and loads the company list into a
 * locked drop-down. TopControl toolbar events are wired in OnInit so they are handled on every
 * postback. Many database flags are "1"/"0" strings mapped onto checkboxes, while a few coded
 * values pick radio buttons, combo items or panel visibility.
 */
using iSherp_Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using alroRex.UserControls;

namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    {
        #region Declarations

        /// <summary>
        /// Holds RadTabStrip1's selected index for the current request only. As a plain page field
        /// it is not kept across postbacks, so Page_Load reassigns it at the end of every request.
        /// </summary>
        private int index;

        protected HiddenField CodeValue;
        protected HiddenField DescriptionValue;
        protected TopControl TopControl;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Label lblError;
        protected UpdatePanel pnlList;
        protected RadGrid RadGrid1;
        protected HtmlGenericControl DetailSection;
        protected Panel pnlDetail;
        protected RadTabStrip RadTabStrip1;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView RadPageView1;
        protected Label lbl_Code;
        protected UpdatePanel UpdtTxtID;
        protected RadTextBox txtID;
        protected Label lblpaysection;
        protected UpdatePanel UpdtCode;
        protected RadTextBox txtCode;
        protected CheckBox chkActive;
        protected Label Label1;
        protected RadTextBox txtDescription;
        protected UpdatePanel SysDrpDwnUpdt;
        protected Label Label2;
        protected RadComboBox ddlSystem;
        protected Label Label3;
        protected RadComboBox ddlPrintSystem;
        protected Label Label13;
        protected RadComboBox ddlCompany;
        protected CheckBox chkDC;
        protected Label lbl7;
        protected CheckBox chkDeleteVoucher;
        protected Label Label4;
        protected RadTextBox txtNarration;
        protected Label Label5;
        protected UpdatePanel UpdatePanel22;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList;
        protected Label Label6;
        protected RadComboBox ddlCurrency;
        protected UpdatePanel UpdatePanel3;
        protected Label lbl9;
        protected CheckBox chkAutoGen;
        protected CheckBox chkDisplayNum;
        protected Label Label7;
        protected RadioButton rdoYearEnd;
        protected RadioButton rdoDailyBasis;
        protected RadioButton rdoPeriodEnd;
        protected RadioButton rdoNever;
        protected UpdatePanel PayRcptFS;
        protected Panel PV_RecptFieldset;
        protected Label Label8;
        protected CheckBox chkAutoGen_PV_Recp;
        protected CheckBox chkDisplayNum_PV_Recp;
        protected CheckBox chkPreiodEnd_PV_Recp;
        protected RadPageView rdpv_ProtecAcc;
        protected UpdatePanel UpdatePanel2;
        protected RadGrid grd_ProtectdAcc;
        protected RadPageView RadPageView3;
        protected UpdatePanel UpdatePanel4;
        protected RadGrid RadGridAuthority;
        protected RadPageView RadPageView5;
        protected CheckBox _ChkCurrDateTime;
        protected CheckBox _Chkcostcenter;
        protected CheckBox _ChkRefChequeno;
        protected CheckBox _ChksubLgr;
        protected CheckBox _ChkcostcntrTitle;
        protected CheckBox _Chklogo;
        protected CheckBox _ChkAnalysis;
        protected CheckBox _ChkQuantity;
        protected CheckBox _ChkAnl3;
        protected CheckBox _ChkAnl4;
        protected CheckBox _ChkAnl2;
        protected CheckBox _ChkCode;
        protected CheckBox _ChkTranNarr;
        protected CheckBox _ChkAnl5;
        protected CheckBox _ChkCodetitle;
        protected CheckBox _ChkAmtinwords;
        protected CheckBox _ChkSortVoucher;
        protected CheckBox _ChkCustSupp;
        protected UpdatePanel UpdatePanel8;
        protected CheckBox _ChkPreparedBy;
        protected RadTextBox TxtPreparedBy;
        protected CheckBox _Chkshownarr;
        protected UpdatePanel UpdatePanel9;
        protected CheckBox _ChkVerifiedBy;
        protected RadTextBox TXTVrf;
        protected UpdatePanel UpdatePanel5;
        protected CheckBox _ChkPepayedby;
        protected UpdatePanel UpdatePanel10;
        protected CheckBox _ChkApprovedBy;
        protected RadTextBox TXTApprov;
        protected UpdatePanel UpdatePanel21;
        protected CheckBox _ChkVerifiedbyUID;
        protected UpdatePanel UpdatePanel11;
        protected CheckBox _ChkReceivedBy;
        protected RadTextBox TXTRec;
        protected UpdatePanel UpdatePanel12;
        protected CheckBox _ChkAcknowledge;
        protected RadTextBox TXTAcknowledge;
        protected UpdatePanel UpdatePanel13;
        protected CheckBox _ChkVerified1By;
        protected RadTextBox TXTVrf1;
        protected UpdatePanel UpdatePanel16;
        protected CheckBox _ChkAuditedBy;
        protected RadTextBox TXTAudited;
        protected UpdatePanel UpdatePanel14;
        protected CheckBox _ChkVerified3By;
        protected RadTextBox TXTVrf3;
        protected UpdatePanel UpdatePanel15;
        protected CheckBox _ChkVerified2;
        protected RadTextBox TXTVrf2;
        protected UpdatePanel UpdatePanel17;
        protected CheckBox _ChkVerified5By;
        protected RadTextBox TXTVrf5;
        protected UpdatePanel UpdatePanel18;
        protected CheckBox _ChkVerified4By;
        protected RadTextBox TXTVrf4;
        protected UpdatePanel UpdatePanel19;
        protected CheckBox _ChkISO;
        protected RadTextBox TXTISO;
        protected UpdatePanel UpdatePanel20;
        protected CheckBox _ChkVerified6By;
        protected RadTextBox TXTVrf6;
        protected CheckBox _ChkPostedstatus;
        protected CheckBox _ChkShowUnApprvTxt;
        protected CheckBox _ChkShowFTLine;
        protected CheckBox _ChkShowlogo;
        protected RadioButtonList SequenceRdBtnLst;
        protected RadPageView RadPageView6;
        protected HtmlTextArea txtMemo;
        protected RadPageView RadPageView7;
        protected Label Label11;
        protected RadComboBox txtLevelRdd;
        protected UpdatePanel UpdatePanel7;
        protected CheckBox ChqNoAsgn;
        protected Label VchrtypLabl;
        protected UpdatePanel UpdatePanel6;
        protected RadComboBox ddlVoucherType;

        /// <summary>
        /// DataSet kept in ViewState so it survives postbacks without being fetched again; the
        /// getter returns null until something has assigned it.
        /// </summary>
        public DataSet AllUserDS
        {
            get
            {
                if (ViewState["AllUserDS"] != null)
                    return (DataSet)ViewState["AllUserDS"];
                else
                    return null;
            }
            set { ViewState["AllUserDS"] = value; }
        }
        #endregion;
        /// <summary>
        /// 1) Method to Add EventHandlers to the TopControl
        /// </summary>
        #region EventHandlers
        private void addEventHandlers()
        {
            // Each toolbar button event of the shared TopControl is routed to this page's handler;
            // a button without a subscription here still posts back but runs none of this page's
            // logic.
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopViewClicked += new EventHandler(TopView_Click);
        }
        #endregion




        #region Page Events

        /// <summary>
        /// Handlers are attached during Init on every request, postbacks included, because control
        /// click events are raised after Load; subscribing only on the first request would leave
        /// later clicks unhandled.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears the status message and hides both status icons at the start of every request,
            // so a result from a previous action does not linger; the catch block in BindData
            // turns them back on when an error occurs.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            UXUtilities.ShowMenus(this.Master, 0, 1, 11);
            UXUtilities.ShowGroups(this.Master, 0);

            #region Page Load
            // Grid, toolbar visibility and company list are set up only on the first request; on
            // postbacks this whole block is skipped, so none of it is rebuilt.
            if (!IsPostBack)
            {
                VchrtypGrid();
                (((AlroRex)this.Master).populateCOAList) = true;
                TopControl.TopClearVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopAddNewVisible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                IEnvelope _Envtn = new Envelope();
                _Envtn = change.GetAllData();
                DataSet ds = (DataSet)_Envtn.GetDetail();
                // The company DataSet is stored in ViewState even when it is null, while the
                // drop-down is bound only when data came back.
                ViewState["CompanyData"] = ds;
                if (ds != null)
                {
                    ddlCompany.DataSource = ds.Tables[0];
                    ddlCompany.DataTextField = ds.Tables[0].Columns["CI_NAME"].ToString();
                    ddlCompany.DataValueField = ds.Tables[0].Columns["CI_CODE"].ToString();
                    ddlCompany.DataBind();
                    // Preselects the company held in UXUtilities.CompanyCode and disables the
                    // combo, so the user cannot pick another company on this page.
                    ddlCompany.SelectedValue = UXUtilities.CompanyCode;
                    ddlCompany.Enabled = false;

                }

            }

            // Read after the first-load block, so it captures the tab selection on every request,
            // including postbacks.
            index = RadTabStrip1.SelectedIndex;
            #endregion
        }

        #endregion

        #region Grid Population
        /// <summary>
        /// 1)  Create an function to the populate the Grid (with search aswell as with out search)
        /// </summary>
        #region Grid Population

        public void VchrtypGrid()
        {
            // The list panel is hidden while the grid is rebuilt and shown again after binding,
            // which leaves the list panel and pnlDetail visible and DetailSection hidden.
            pnlList.Visible = false;
            pnlDetail.Visible = true;
            // Passing the unique names of the code and title columns lets the helper read any
            // filter text typed into them, so a rebuild keeps the current filter and page.
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", RadGrid1, _bls);
            RadGrid1.DataBind();
            DetailSection.Visible = false;
            pnlList.Visible = true;
            // Selects the first row only when the current page returned rows; on an empty page
            // Items[0] would throw, so the check is required.
            if (RadGrid1.MasterTableView.Items.Count > 0)
            {
                RadGrid1.MasterTableView.Items[0].Selected = true;
            }
            // The numbering fieldset starts hidden and is shown again below only for the payable
            // or receipt system types.
            PV_RecptFieldset.Visible = false;
            // Currency is filled only when the combo has no data source. The "Please Select" item
            // with value "0" inserted below is the one BindData selects when a voucher type has no
            // currency. If the currency table is empty, the combo stays unbound and has no "0"
            // item.
            if (ddlCurrency.DataSource == null)
            {
                DataSet dsCurrency = (DataSet)Currencies.GetAllFcRateType().GetMaster();
                {
                    // Tables[0] is read directly, so the master part of the currency envelope must
                    // be a DataSet with at least one table.
                    if (dsCurrency.Tables[0].Rows.Count > 0)
                    {
                        ddlCurrency.DataSource = dsCurrency;
                        ddlCurrency.DataTextField = "CR_TITLE";
                        ddlCurrency.DataValueField = "CR_CODE";
                        ddlCurrency.DataBind();
                        ddlCurrency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                    }
                }
            }
            // Resets the remembered tab to the first one whenever the list is rebuilt.
            Session["tab"] = "0";

            // Runs before the system-type test below, which reads ddlSystem.SelectedItem.Text and
            // would throw if no item were selected.
            VchrScrnDD();

            // Compares against the UXUtilities names for payable and receipt to choose the
            // fieldset caption; any other system type leaves the fieldset hidden from the earlier
            // step.
            if (ddlSystem.SelectedItem.Text == UXUtilities.gn_PAYABLE)
            {
                PV_RecptFieldset.Visible = true;
                PV_RecptFieldset.GroupingText = "Purchase Voucher No.";
            }
            else if (ddlSystem.SelectedItem.Text == UXUtilities.gn_RECEIPT)
            {
                PV_RecptFieldset.Visible = true;
                PV_RecptFieldset.GroupingText = "Receipt No.";
            }
        }

        /// <summary>
        /// Fetches one page of voucher types and attaches it to the grid with custom paging, so
        /// only the rows of the current page are loaded. It sets DataSource but does not bind, so
        /// the caller must call DataBind, as VchrtypGrid does straight after.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            IEnvelope _Envtn = new Envelope();
            RadGrid Grid = GridID;
            string Code = FilterColumnCode;
            string Descr = FilterColumnDescri;
            // Filters are read from each column's current filter value by unique name; an
            // unfiltered column yields its empty filter value, which is passed on unchanged.
            string Val_Code = Grid.MasterTableView.Columns.FindByUniqueName(Code).CurrentFilterValue;
            string Val_Description = Grid.MasterTableView.Columns.FindByUniqueName(Descr).CurrentFilterValue;
            // Under custom paging the grid shows whatever rows come back as the current page. For
            // example, zero-based page index 2 with size 10 calls for rows 21 to 30 of the
            // filtered set.
            int Page = Grid.CurrentPageIndex;
            int size = Grid.PageSize;
            string UserID = UXUtilities.User_ID;

            _Envtn = _bls.GridPopulation(Page, size, Val_Code, Val_Description, UserID);
            DataSet ds = (DataSet)_Envtn.GetMaster();
            // The envelope carries the page of rows as its master and the total matching row count
            // as its detail. The detail is unboxed with a direct int cast, so any other type there
            // throws.
            int totalcount = (int)_Envtn.GetDetail();
            // VirtualItemCount gives the pager the full total rather than the page's own row
            // count; for example, 95 matches with PageSize 10 yields 10 pages even though ds holds
            // only 10 rows.
            Grid.VirtualItemCount = totalcount;
            Grid.AllowPaging = true;
            Grid.AllowCustomPaging = true;
            Grid.DataSource = ds;
        }
        #endregion
        #endregion

        #region BindData
        /// <summary>
        /// 1)  Create an function to the Bind the detail data based on the code passed 
        /// 2) If in case any error occurs call the error logger to log the Errors.
        /// 3) Pass the Error messages to the user.
        /// </summary>
        /// <param name="Currentcode"></param>
        #region BindData
        public void BindData(string Currentcode)
        {
            // Loads one voucher type by code and copies its columns onto the detail form. When no
            // row is found, only the cleared description changes. Any exception is logged and
            // shown in lblMessage, leaving the form partly filled; for example, a stored code with
            // no matching combo item makes FindItemByValue return null and the .Selected access
            // throw.
            try
            {
                // The ID, short code and company are disabled while a record is shown, so they
                // cannot be changed from this form.
                txtID.Enabled = false;
                txtCode.Enabled = false;
                ddlCompany.Enabled = false;
                // Only the description is cleared in advance; other fields keep their earlier
                // values if the lookup returns no row.
                txtDescription.Text = "";
                DataSet ds = (DataSet)_bls.GetAllVoucherTypeById(Currentcode).GetMaster();
                DataTable dt = new DataTable();
                dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    txtID.Text = dt.Rows[0]["VT_CODE"].ToString();
                    txtCode.Text = dt.Rows[0]["VT_SHORT_NAME"].ToString();
                    // Flags are stored as text, and only "1" checks a box. "0", an empty value or
                    // DBNull (which becomes "") all leave it unchecked, and the same rule applies
                    // to every ? : mapping below.
                    if (dt.Rows[0]["VT_ACTIVE"].ToString() == "1")
                    { chkActive.Checked = true; }
                    else { chkActive.Checked = false; }
                    txtDescription.Text = dt.Rows[0]["VT_TITLE"].ToString();
                    // Selecting by value means the stored system-type code must already exist in
                    // ddlSystem; the resulting item text decides the fieldset caption further
                    // down.
                    ddlSystem.FindItemByValue(dt.Rows[0]["VT_SYSTYPE"].ToString()).Selected = true;
                    string systemTitle = string.Empty;
                    systemTitle = ddlSystem.SelectedItem.Text;
                    // A blank print system type falls back to the "0" item, so the combo must
                    // contain an item with value "0". Company and currency use the same fallback.
                    if (!String.IsNullOrWhiteSpace(dt.Rows[0]["VT_SYSTYPE_PRN"].ToString()))
                    {
                        ddlPrintSystem.FindItemByValue(dt.Rows[0]["VT_SYSTYPE_PRN"].ToString()).Selected = true;
                    }
                    else
                    {
                        ddlPrintSystem.FindItemByValue("0").Selected = true;
                    }
                    // Sets the company from the record, replacing the UXUtilities.CompanyCode
                    // preselection made on the first load.
                    if (!String.IsNullOrWhiteSpace(dt.Rows[0]["VT_CO_CODE"].ToString()))
                    {
                        ddlCompany.SelectedValue = dt.Rows[0]["VT_CO_CODE"].ToString();
                    }
                    else
                    {
                        ddlCompany.FindItemByValue("0").Selected = true;
                    }

                    txtNarration.Text = dt.Rows[0]["VT_DFLT_NARRATION"].ToString();
                    // The default account is shown through GenerateMask, which needs the account's
                    // CA_LVL value, fetched by code on the next line; if that lookup returns no
                    // row, Rows[0] throws and the catch reports it.
                    if (!String.IsNullOrWhiteSpace(dt.Rows[0]["VT_DFLT_ACCOUNT"].ToString()))
                    {
                        string defaultAccount = dt.Rows[0]["VT_DFLT_ACCOUNT"].ToString();
                        DataSet ds1 = (DataSet)CA.GetDataByCode(defaultAccount).GetMaster();
                        string level = "";
                        // The level is read according to which connection string is configured.
                        // With ISHERPEntities it goes through Convert.ToInt32, so a numeric 3 of
                        // any numeric type becomes "3"; with iSherpOracleEntities it is taken as
                        // text. If both are configured, the Oracle branch runs last and wins; if
                        // neither is, level stays empty and int.Parse below throws.
                        string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string OracleConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                        if (ConnectionString != null)
                        {
                            level = Convert.ToInt32(ds1.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        }
                        if (OracleConnectionString != null)
                        {
                            level = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }
                        // The account code, its parsed level and the per-level widths from
                        // Session["LevelWidth"] go to GenerateMask, whose result becomes the
                        // checklist text. The as cast yields null instead of throwing when that
                        // session entry is missing or not an int[].
                        string CAId = Utilities.GenerateMask(defaultAccount, (int.Parse(level)), (Session["LevelWidth"] as int[]));
                        ChartOfAccountCheckList.Text = CAId;
                    }
                    // Currency uses the same blank-to-"0" fallback, which depends on the "Please
                    // Select" item inserted by VchrtypGrid.
                    if (!String.IsNullOrWhiteSpace(dt.Rows[0]["VT_CURR_CODE"].ToString()))
                    {
                        ddlCurrency.FindItemByValue(dt.Rows[0]["VT_CURR_CODE"].ToString()).Selected = true;
                    }
                    else
                    {
                        ddlCurrency.FindItemByValue("0").Selected = true;
                    }

                    // Unlike VchrtypGrid, this check has an else branch, so loading a record of
                    // another system type hides the fieldset again.
                    if (ddlSystem.SelectedItem.Text == "Payable")
                    {
                        PV_RecptFieldset.Visible = true;
                        PV_RecptFieldset.GroupingText = "Purchase Voucher No.";
                    }
                    else if (ddlSystem.SelectedItem.Text == "Receipt")
                    {
                        PV_RecptFieldset.Visible = true;
                        PV_RecptFieldset.GroupingText = "Receipt No.";
                    }
                    else
                    {
                        PV_RecptFieldset.Visible = false;
                    }

                    chkAutoGen.Checked = dt.Rows[0]["VT_AUTO_NO"].ToString() == "1" ? true : false;
                    chkDisplayNum.Checked = dt.Rows[0]["VT_SHOW_VCHRNUMBER"].ToString() == "1" ? true : false;
                    chkDC.Checked = dt.Rows[0]["VT_SHOWDRCR_TAG"].ToString() == "1" ? true : false;

                    // These three flags belong to the payable/receipt fieldset and are loaded even
                    // when that fieldset is hidden.
                    chkAutoGen_PV_Recp.Checked = dt.Rows[0]["VT_AUTO_SYSNO"].ToString() == "1" ? true : false;
                    chkDisplayNum_PV_Recp.Checked = dt.Rows[0]["VT_SHOW_SYSVCHRNO"].ToString() == "1" ? true : false;
                    chkPreiodEnd_PV_Recp.Checked = dt.Rows[0]["VT_INIT_AT_PER_SYS"].ToString() == "1" ? true : false;

                    // VT_INIT_AT_PER_END selects one reset option: "0" year end, "1" period end,
                    // "2" never, "3" daily basis. Any other value, including empty, leaves all
                    // four radio buttons unchecked.
                    rdoYearEnd.Checked = dt.Rows[0]["VT_INIT_AT_PER_END"].ToString() == "0" ? true : false;
                    rdoDailyBasis.Checked = dt.Rows[0]["VT_INIT_AT_PER_END"].ToString() == "3" ? true : false;
                    rdoPeriodEnd.Checked = dt.Rows[0]["VT_INIT_AT_PER_END"].ToString() == "1" ? true : false;
                    rdoNever.Checked = dt.Rows[0]["VT_INIT_AT_PER_END"].ToString() == "2" ? true : false;

                    // The print-option checkboxes map one to one to columns, but the names do not
                    // always line up; for example, _ChkPepayedby reads VT_PREPAREDBY_UID and
                    // _ChkShowlogo reads VT_LOGO_VERSION.
                    _ChkCurrDateTime.Checked = dt.Rows[0]["VT_DATETIME_TAG"].ToString() == "1" ? true : false;
                    _Chkcostcenter.Checked = dt.Rows[0]["VT_COSTCNTR_TAG"].ToString() == "1" ? true : false;
                    _ChkRefChequeno.Checked = dt.Rows[0]["VT_REF_TAG"].ToString() == "1" ? true : false;
                    _ChksubLgr.Checked = dt.Rows[0]["VT_PARTY_PRN"].ToString() == "1" ? true : false;
                    _ChkcostcntrTitle.Checked = dt.Rows[0]["VT_CC_TITLE_TAG"].ToString() == "1" ? true : false;
                    _Chklogo.Checked = dt.Rows[0]["VT_LOGO_TAG"].ToString() == "1" ? true : false;
                    _ChkQuantity.Checked = dt.Rows[0]["VT_QTY_TAG"].ToString() == "1" ? true : false;
                    _ChkCode.Checked = dt.Rows[0]["VT_ACC_CODE_TAG"].ToString() == "1" ? true : false;
                    _ChkTranNarr.Checked = dt.Rows[0]["VT_TRANSNARR_TAG"].ToString() == "1" ? true : false;
                    _ChkCodetitle.Checked = dt.Rows[0]["VT_ACCTITLE_TAG"].ToString() == "1" ? true : false;
                    _ChkAmtinwords.Checked = dt.Rows[0]["VT_PRN_AMTWORDS"].ToString() == "1" ? true : false;
                    _ChkSortVoucher.Checked = dt.Rows[0]["VT_SORTVCHR_ACCCODE"].ToString() == "1" ? true : false;
                    _ChkCustSupp.Checked = dt.Rows[0]["VT_CUSTSUPP_TAG"].ToString() == "1" ? true : false;
                    _ChkPreparedBy.Checked = dt.Rows[0]["VT_PREPAREDBY_TAG"].ToString() == "1" ? true : false;
                    _Chkshownarr.Checked = dt.Rows[0]["VT_PAYEE_NARR"].ToString() == "1" ? true : false;
                    _ChkVerifiedBy.Checked = dt.Rows[0]["VT_VERIFIEDBY_TAG"].ToString() == "1" ? true : false;
                    _ChkPepayedby.Checked = dt.Rows[0]["VT_PREPAREDBY_UID"].ToString() == "1" ? true : false;
                    _ChkApprovedBy.Checked = dt.Rows[0]["VT_APPROVEDBY_TAG"].ToString() == "1" ? true : false;
                    _ChkVerifiedbyUID.Checked = dt.Rows[0]["VT_VERIFIEDBY_UID"].ToString() == "1" ? true : false;
                    _ChkReceivedBy.Checked = dt.Rows[0]["VT_RECEIVEDBY_TAG"].ToString() == "1" ? true : false;
                    _ChkAcknowledge.Checked = dt.Rows[0]["VT_ACKNOWLEDGE_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified1By.Checked = dt.Rows[0]["VT_VERIFIED1_TAG"].ToString() == "1" ? true : false;
                    _ChkAuditedBy.Checked = dt.Rows[0]["VT_AUDITEDBY_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified3By.Checked = dt.Rows[0]["VT_VERIFIED3_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified2.Checked = dt.Rows[0]["VT_VERIFIED2_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified5By.Checked = dt.Rows[0]["VT_VERIFIED5_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified4By.Checked = dt.Rows[0]["VT_VERIFIED4_TAG"].ToString() == "1" ? true : false;
                    _ChkISO.Checked = dt.Rows[0]["VT_ISOTEXT_TAG"].ToString() == "1" ? true : false;
                    _ChkVerified6By.Checked = dt.Rows[0]["VT_VERIFIED6_TAG"].ToString() == "1" ? true : false;
                    _ChkPostedstatus.Checked = dt.Rows[0]["VT_POST_STATUS"].ToString() == "1" ? true : false;
                    _ChkShowUnApprvTxt.Checked = dt.Rows[0]["VT_UNAPPROVE_TAG"].ToString() == "1" ? true : false;
                    _ChkShowFTLine.Checked = dt.Rows[0]["VT_FOOTER_LINE"].ToString() == "1" ? true : false;
                    _ChkShowlogo.Checked = dt.Rows[0]["VT_LOGO_VERSION"].ToString() == "1" ? true : false;
                    // ListControl.SelectedValue throws ArgumentOutOfRangeException for a value
                    // that is not in the list, so an unmatched VT_VERSEQ ends the load here
                    // through the catch block.
                    SequenceRdBtnLst.SelectedValue = dt.Rows[0]["VT_VERSEQ"].ToString();

                    // GLParameters runs immediately before Parameters.PAR_ISANALYSIS1 to 5 are
                    // read below.
                    UXUtilities.GLParameters();
                    string VT_ANALYSIS1_TAG = dt.Rows[0]["VT_ANALYSIS1_TAG"].ToString();
                    // An analysis checkbox is checked and enabled only when the global parameter
                    // and the voucher type's own flag are both "1". For example, PAR_ISANALYSIS1
                    // "1" with VT_ANALYSIS1_TAG "0" gives an unchecked, disabled box that cannot
                    // be turned on from this form. The same rule repeats for analysis 2 to 5.
                    if (Parameters.PAR_ISANALYSIS1 == "1" && VT_ANALYSIS1_TAG == "1")
                    {
                        _ChkAnalysis.Checked = true;
                        _ChkAnalysis.Enabled = true;
                    }
                    else
                    {
                        _ChkAnalysis.Checked = false;
                        _ChkAnalysis.Enabled = false;
                    }
                    string VT_ANALYSIS2_TAG = dt.Rows[0]["VT_ANALYSIS2_TAG"].ToString();
                    if (Parameters.PAR_ISANALYSIS2 == "1" && VT_ANALYSIS2_TAG == "1")
                    {
                        _ChkAnl2.Checked = true;
                        _ChkAnl2.Enabled = true;
                    }
                    else
                    {
                        _ChkAnl2.Checked = false;
                        _ChkAnl2.Enabled = false;
                    }
                    string VT_ANALYSIS3_TAG = dt.Rows[0]["VT_ANALYSIS3_TAG"].ToString();
                    if (Parameters.PAR_ISANALYSIS3 == "1" && VT_ANALYSIS3_TAG == "1")
                    {
                        _ChkAnl3.Checked = true;
                        _ChkAnl3.Enabled = true;
                    }
                    else
                    {
                        _ChkAnl3.Checked = false;
                        _ChkAnl3.Enabled = false;
                    }
                    string VT_ANALYSIS4_TAG = dt.Rows[0]["VT_ANALYSIS4_TAG"].ToString();
                    if (Parameters.PAR_ISANALYSIS4 == "1" && VT_ANALYSIS4_TAG == "1")
                    {
                        _ChkAnl4.Checked = true;
                        _ChkAnl4.Enabled = true;
                    }
                    else
                    {
                        _ChkAnl4.Checked = false;
                        _ChkAnl4.Enabled = false;
                    }
                    string VT_ANALYSIS5_TAG = dt.Rows[0]["VT_ANALYSIS5_TAG"].ToString();
                    if (Parameters.PAR_ISANALYSIS5 == "1" && VT_ANALYSIS5_TAG == "1")
                    {
                        _ChkAnl5.Checked = true;
                        _ChkAnl5.Enabled = true;
                    }
                    else
                    {
                        _ChkAnl5.Checked = false;
                        _ChkAnl5.Enabled = false;
                    }

                    // Caption texts are copied as stored; DBNull columns become empty text boxes.
                    TxtPreparedBy.Text = dt.Rows[0]["VT_PREPAREDBY_DESC"].ToString();
                    TXTVrf.Text = dt.Rows[0]["VT_VERIFIEDBY_DESC"].ToString();
                    TXTApprov.Text = dt.Rows[0]["VT_APPROVEDBY_DESC"].ToString();
                    TXTRec.Text = dt.Rows[0]["VT_RECEIVEDBY_DESC"].ToString();
                    TXTAcknowledge.Text = dt.Rows[0]["VT_ACKNOWLEDGE_DESC"].ToString();
                    TXTVrf1.Text = dt.Rows[0]["VT_VERIFIED1"].ToString();
                    TXTAudited.Text = dt.Rows[0]["VT_AUDITEDBY_DESC"].ToString();
                    TXTVrf2.Text = dt.Rows[0]["VT_VERIFIED2"].ToString();
                    TXTVrf3.Text = dt.Rows[0]["VT_VERIFIED3"].ToString();
                    TXTVrf4.Text = dt.Rows[0]["VT_VERIFIED4"].ToString();
                    TXTVrf5.Text = dt.Rows[0]["VT_VERIFIED5"].ToString();
                    TXTISO.Text = dt.Rows[0]["VT_ISOTEXT"].ToString();
                    TXTVrf6.Text = dt.Rows[0]["VT_VERIFIED6"].ToString();
                    txtMemo.InnerText = dt.Rows[0]["VT_MEMO"].ToString();

                    // Only the text before the first '.' is used, so "2.00" selects "2". Split
                    // always returns at least one element, so strArr[0] exists even when there is
                    // no dot or the value is empty.
                    string str = dt.Rows[0]["VT_FINALAPP_LVL"].ToString();
                    string[] strArr = null;
                    strArr = str.Split('.');
                    txtLevelRdd.SelectedValue = strArr[0];

                    // System type "13" hides the cancel-voucher-type combo and blanks its label;
                    // every other type shows it and selects the stored VT_CANCEL_VCHRTYPE.
                    if (dt.Rows[0]["VT_SYSTYPE"].ToString() == "13")
                    {
                        ddlVoucherType.Visible = false;
                        VchrtypLabl.Text = "";

                    }
                    else
                    {
                        ddlVoucherType.Visible = true;
                        ddlVoucherType.SelectedValue = dt.Rows[0]["VT_CANCEL_VCHRTYPE"].ToString();
                        VchrtypLabl.Text = "Cancel Voucher Type";
                    }
                }
            }
            catch (Exception Ex)
            {
                // Logs the error and shows it with the error icon, undoing the reset Page_Load
                // made at the start of the request.
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion
        #endregion
    }
}
