/*
 * Maintains debit/credit note voucher types. A custom-paged grid lists the codes, and a form holds
 * the code, description, GL account and account title for the selected one. The InsertOrUpdate
 * text box carries the mode ("NEW" or "EDIT") across postbacks: the New and Edit toolbar buttons
 * set it, Save and Validates read it, and Save and Undo clear it. After a delete or save,
 * GetBindGrid reloads the grid and reselects its first row. The PDF button builds a Crystal
 * report, keeps it in session under a unique key and hands that key to client script.
 */
using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System.Web;
using Telerik.Web.UI;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.AP
{
    public partial class DebitCredit_VoucherType : System.Web.UI.Page
    {
        /// <summary>
        /// Every read and write on this page goes through this service. DRCRNote is filled by
        /// TopSave_Click and passed as the master of an envelope.
        /// </summary>
        IBLVoucherType _bls = new GLSetup.VoucherType();
        AP_DRCRNOTE_TYPE DRCRNote = new AP_DRCRNOTE_TYPE();
        protected void Page_Load(object sender, EventArgs e)
        {
            // On first load only New, Edit and Delete are usable. Save and Undo stay disabled
            // until a mode is chosen.
            if (!IsPostBack)
            {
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
                TopControl.TopDeleteEnabled = true;
                TopControl.TopEditEnabled = true;

                // GetBindGrid selects the first row, so it must run before SelectedValues is read
                // below. The form then shows that record locked.
                GetBindGrid();
                DisableControl();

                if (VouchrType_Discrete.Items.Count != 0 || VouchrType_Discrete.Items.Count > 0)
                {
                    string ICODE_CODE = VouchrType_Discrete.SelectedValues["DCN_CODE"].ToString();
                    // Only the first row of the first table is used. The GL box is filled from
                    // CA_ACC_CODE_MASK, the masked form of the account code.
                    DataSet ds = (DataSet)_bls.VTSelectAll(ICODE_CODE).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        txtCode.Text = ds.Tables[0].Rows[0]["DCN_CODE"].ToString();
                        txtDescrip.Text = ds.Tables[0].Rows[0]["DCN_DESC"].ToString();
                        txtGL.Text = ds.Tables[0].Rows[0]["CA_ACC_CODE_MASK"].ToString();
                        txtGLTitle.Text = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();

                    }
                }
            }
        }

        /// <summary>
        /// Handlers are attached during init so toolbar and picker events raised later in the
        /// postback find them. Exceptions here are swallowed so the page still loads.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            try
            {
                this.addEventHandlers();
                this.addEventHandler();
            }
            catch (Exception ex)
            {}

        }
        /// <summary>
        /// Paging is done on the server. The current filter text of the two named columns, the page
        /// index and the page size go to the service, which returns one page of rows as the master
        /// and the total row count as the detail. VirtualItemCount lets the pager show every page
        /// even though DataSource holds only one: a PageSize of 10 and a total of 95 gives 10
        /// pages. No binding happens here.
        /// </summary>
        public void GVchrTypeGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucherType _bls)
        {
            IEnvelope en = new Envelope();
            RadGrid gridname = GridID;
            string FilterCode = FilterColumnCode;
            string FilterDesc = FilterColumnDescri;

            string FilterTextCode = gridname.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

            string FilterTextDesc = gridname.MasterTableView.Columns.FindByUniqueName(FilterDesc).CurrentFilterValue;

            int PageIndex = gridname.CurrentPageIndex;
            int pagesize = gridname.PageSize;
            string UserName = UXUtilities.User_ID;
            en = _bls.GridPopulationResultVoucherType(PageIndex, pagesize, FilterTextCode, FilterTextDesc);
            DataSet ds2 = (DataSet)en.GetMaster();
            int totalrow = (int)en.GetDetail();
            gridname.VirtualItemCount = totalrow;
            gridname.AllowPaging = true;
            gridname.AllowCustomPaging = true;
            gridname.DataSource = ds2;
        }

        /// <summary>
        /// Binds explicitly, then selects the first row so Page_Load and TopEdit_Click have a
        /// SelectedValues entry. On an empty grid nothing is selected.
        /// </summary>
        private void GetBindGrid()
        {

            GVchrTypeGridPopulationCustomPaging("DCN_CODE", "DCN_DESC", VouchrType_Discrete, _bls);
            VouchrType_Discrete.DataBind();
            if (VouchrType_Discrete.Items.Count != 0 || VouchrType_Discrete.Items.Count > 0)
            {
                VouchrType_Discrete.MasterTableView.Items[0].Selected = true; //To Select row in grid at page load
            }
        }
        /// <summary>
        /// RadGrid raises this when paging, filtering or rebinding and binds by itself afterwards,
        /// so no DataBind call follows.
        /// </summary>
        protected void VouchrType_Discrete_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLVoucherType _bls = new GLSetup.VoucherType();
       
            GVchrTypeGridPopulationCustomPaging("DCN_CODE", "DCN_DESC", VouchrType_Discrete, _bls);
           

        }

        #region Event Handling
        private void addEventHandlers()
        {
            try
            {
                this.TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
                this.TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
                this.TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
                this.TopControl.TopNewClicked += new EventHandler(this.TopNew_Click);
                this.TopControl.TopDeleteClicked += new EventHandler(this.TopDelete_Click);


            }
            catch (Exception ex)
            { }
        }


        private void addEventHandler()
        {
            // The chart-of-account picker raises setvalue when an account is chosen.
            this.txtGL.setvalue += new System.EventHandler(this.VD_CODE_TextChangedFrom);
        }
        #endregion
        /// <summary>
        /// The sender is taken to be the picker, and its Coa_title fills the read-only title box.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, System.EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList ctlname = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            txtGLTitle.Text = ctlname.Coa_title;
            RadTextBox accTitle = (RadTextBox)this.FindControl("txtGLTitle");

        }

        /// <summary>
        /// The GL picker is toggled through modalEnabled rather than Enabled. DisableControl below
        /// reverses all four fields.
        /// </summary>
        private void EnableControl()
        {
            txtCode.Enabled = true;
            txtDescrip.Enabled = true;
            txtGL.modalEnabled(true);
            txtGLTitle.Enabled = true;
        }
        private void DisableControl()
        {
            txtCode.Enabled = false;
            txtDescrip.Enabled = false;
            txtGL.modalEnabled(false);
            txtGLTitle.Enabled = false;
        }

        /// <summary>
        /// Deletes the grid's selected code. Only a return of 1 counts as success, and it rebinds
        /// the grid, which reselects the first row. Any other return shows no message. An exception
        /// is logged and an error is shown.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string ICODE_CODE = VouchrType_Discrete.SelectedValues["DCN_CODE"].ToString();
                int del = _bls.Deleterecord(ICODE_CODE);

                if (del == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);

                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    GetBindGrid();
                    DisableControl();
                }
            }


            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record could not be deleted", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }



        /// <summary>
        /// Validates runs first. The mode in InsertOrUpdate then picks CreateDRCR or SaveDRCR, and
        /// both branches fill the same entity fields.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {

            try
            {
                int ret = 0;


                string usr = UXUtilities.User_ID;
                IEnvelope en = new Envelope();
                bool isvalidate = Validates();
                if (isvalidate)
                {
                    if (InsertOrUpdate.Text == "NEW")
                    {
                        DRCRNote.DCN_CODE = txtCode.Text;
                        DRCRNote.DCN_DESC = txtDescrip.Text;

                        // The GL code is stored without its dashes, so "1-02-003" becomes
                        // "102003".
                        DRCRNote.DCN_GL_AC =txtGL.Text.Replace("-","");
                        DRCRNote.DCN_CREATEDBY = usr;
                        DRCRNote.DCN_CREATEDWHEN = DateTime.Now;
                        DRCRNote.DCN_SITE_CODE = UXUtilities.SiteCode;
                        DRCRNote.DCN_CO_CODE = UXUtilities.CompanyCode;
                        // The modified stamp is set from a fixed date string, not from the current
                        // time.
                        DRCRNote.DCN_MODIFIEDWHEN = Convert.ToDateTime(string.Format("02-Sep-0001"));

                        en.SetMaster(DRCRNote);

                        // Only a return of 1 refreshes the page. The mode below is cleared either
                        // way.
                        ret = _bls.CreateDRCR(en);

                        if (ret == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Inserted Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            DisableControl();
                            GetBindGrid();
                            UXUtilities.DisableSave_UndoTopControl(this.TopControl);


                        }
                        // With the mode blank, a second Save matches neither branch until New or
                        // Edit is clicked again.
                        InsertOrUpdate.Text = "";


                    }

                    else if (InsertOrUpdate.Text == "EDIT")
                    {

                        DRCRNote.DCN_CODE = txtCode.Text;
                        DRCRNote.DCN_DESC = txtDescrip.Text;

                        DRCRNote.DCN_GL_AC = txtGL.Text.Replace("-", "");
                        DRCRNote.DCN_CREATEDBY = usr;
                        DRCRNote.DCN_CREATEDWHEN = DateTime.Now;
                        DRCRNote.DCN_CO_CODE = UXUtilities.CompanyCode;
                        DRCRNote.DCN_SITE_CODE = UXUtilities.SiteCode;
                        DRCRNote.DCN_MODIFIEDWHEN = Convert.ToDateTime(string.Format("02-Sep-0001"));

                        en.SetMaster(DRCRNote);


                        ret = _bls.SaveDRCR(en);

                        if (ret == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            DisableControl();
                            GetBindGrid();
                            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
                        }
                        InsertOrUpdate.Text = "";
                    }
                    // Turns row selection back on after TopEdit_Click turned it off.
                    VouchrType_Discrete.ClientSettings.Selecting.AllowRowSelect = true;
                    VouchrType_Discrete.ClientSettings.Selecting.AllowRowSelect = true;
                    VouchrType_Discrete.ClientSettings.AllowKeyboardNavigation = true;

                }
                // This runs only after a valid save; when a check fails, Validates re-enables Save
                // through Enable_SaveTopControl and the entered values stay in place.
                if (isvalidate)
                {
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    txtGLTitle.Text = "";
                }
            }
            catch (Exception ex)
            {
                // The entered values remain, and Save and Undo are re-enabled so the user can
                // retry.
                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);
            }

        }


        /// <summary>
        /// SearchbyCode runs outside the try, so a failure there reaches the catch in
        /// TopSave_Click. The duplicate check applies only in NEW mode, while the empty code and
        /// empty description checks apply in both modes. Each failing check overwrites the message,
        /// so when both fields are blank the description message is the one shown.
        /// </summary>
        public bool Validates()
        {
            bool Isvalid = true;

            IEnvelope en = new Envelope();
            // The detail of the envelope is the count of rows with this code. In NEW mode any
            // count above zero rejects the code, for example 1 for a code that already exists.
            en = _bls.SearchbyCode(txtCode.Text);
            DataSet ds = (DataSet)en.GetMaster();
            int totalrow = (int)en.GetDetail();

            try
            {

                if (InsertOrUpdate.Text == "NEW")
                {
                    if (totalrow > 0)
                    {
                        Utilities.SetMessage(lblMessage, "Please Select different code.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                        this.TopControl.TopSaveEnabled = true;
                        Isvalid = false;
                    }
                }

                if (string.IsNullOrWhiteSpace(txtCode.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified DR/Cr note code", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;


                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                    Isvalid = false;
                }


                if (string.IsNullOrWhiteSpace(txtDescrip.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified Description", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;


                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                    Isvalid = false;
                }




            }



            catch (Exception ex)
            { }

            return (Isvalid);
        }




        /// <summary>
        /// Clears the message and all four fields and unlocks them for a new record. Save then
        /// takes the CreateDRCR path.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            InsertOrUpdate.Text = "NEW";
            EnableControl();
            txtCode.Text = "";
            txtDescrip.Text = "";
            txtGL.Text = "";
            txtGLTitle.Text = "";
        }

        /// <summary>
        /// Clears the mode and locks the form, but the field text is left as it was. The selected
        /// row's code is copied into the DCN_CODE1 hidden field, and grid row selection is restored
        /// only when a row is selected.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            InsertOrUpdate.Text = "";
            DisableControl();
            UXUtilities.DisableSave_UndoTopControl(this.TopControl);
            foreach (GridDataItem item in VouchrType_Discrete.SelectedItems)
            {
              
                DCN_CODE1.Value = item["DCN_CODE"].Text;
                VouchrType_Discrete.ClientSettings.Resizing.AllowColumnResize = true;
                VouchrType_Discrete.ClientSettings.Selecting.AllowRowSelect = true;
                VouchrType_Discrete.ClientSettings.AllowKeyboardNavigation = true;
            }
        }
        /// <summary>
        /// Loads the selected record and locks the code box, because SaveDRCR identifies the record
        /// through the DCN_CODE it sends. Row selection is disabled so the selection stays on the
        /// record being edited until Save turns it back on.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            if (VouchrType_Discrete.Items.Count != 0 || VouchrType_Discrete.Items.Count > 0)
            {
                string ICODE_CODE = VouchrType_Discrete.SelectedValues["DCN_CODE"].ToString();
                // Rows[0] is read without a row count check, and exceptions are not caught in this
                // handler.
                DataSet ds = (DataSet)_bls.VTSelectAll(ICODE_CODE).GetMaster();

                txtCode.Text = ds.Tables[0].Rows[0]["DCN_CODE"].ToString();
                txtDescrip.Text = ds.Tables[0].Rows[0]["DCN_DESC"].ToString();
                txtGL.Text = ds.Tables[0].Rows[0]["CA_ACC_CODE_MASK"].ToString();
                txtGLTitle.Text = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();

            }
            txtDescrip.Enabled = true;
            txtGL.modalEnabled(true);
            txtGLTitle.Enabled = true;
            txtCode.Enabled = false;

            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            InsertOrUpdate.Text = "EDIT";
            VouchrType_Discrete.ClientSettings.Resizing.AllowColumnResize = true;
            VouchrType_Discrete.ClientSettings.Selecting.AllowRowSelect = false;
            VouchrType_Discrete.ClientSettings.AllowKeyboardNavigation = true;
        }

        /// <summary>
        /// Fetches all voucher types. If there are any, they are loaded into the report with the
        /// current user and the currency footer as parameters. If there are none, a message is
        /// shown instead.
        /// </summary>
        protected void btnPdf_Click(Object sender, EventArgs e)
        {
            try
            {
                ReportDocument cryRpt = new ReportDocument();
                DataSet ds = new DataSet();
                RptIBLCities _blsCities = new GLSetup.RptCities();
                IEnvelope en = new Envelope();

                ds = (DataSet)_bls.rptGet().GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The table is renamed before SetDataSource so the report receives it under
                    // this name.
                    ds.Tables[0].TableName = "DRCRDataTable";

                    string reportPath = Server.MapPath("~/AP_REPORTS/SetUpReports/DRCRVchrType.rpt");

                    cryRpt.Load(reportPath);
                    cryRpt.SetDataSource(ds);

                    cryRpt.SetParameterValue("USER", UXUtilities.User_ID);
                    cryRpt.SetParameterValue("Footer", UXUtilities.RptCurrencyFooter);

                    // A new GUID in the key keeps several reports in one session apart. The report
                    // object stays in session for the client-side showAlert call to use through
                    // this key.
                    string strRptSessionName = Guid.NewGuid().ToString() + "-Debit_Credit_VoucherType_Report";
                    Session[strRptSessionName] = cryRpt;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + strRptSessionName + "');", true);

                }
                else
                {
                    // An empty result is reported with the success style, not as an error.
                    Utilities.SetMessage(lblMessage, "No Record found", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

    }
}
