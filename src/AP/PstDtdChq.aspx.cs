/*
 * Maintains post dated cheque records. A Telerik grid lists the records with server-side paging
 * and two column filters, and a detail panel shows one record's bank, cheque number, date,
 * supplier code and amount. Toolbar events from TopControl drive the edit cycle: New or Edit
 * unlock the detail inputs and lock the grid, Save inserts or edits through the business layer and
 * relocks, Undo relocks without saving, and Delete removes a record. The hidden field
 * PstDtdChq_code is the state shared across requests: Delete and Edit act on the code it holds,
 * and Save inserts when it is empty and edits when it is not. The PDF button loads a Crystal
 * report, keeps it in Session under a new GUID and calls a client script with that key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.GL;
using iSherp_Core.AP.Reports.Setup_Reports;

using GLSetup;
using GLSetup.AP;
using GLSetup.AP.Reports.Setup_Reports;
using System.Data;
using alroRex.UserControls.CheckLists;
using iSherp_Core.Schema_Classes;

namespace alroRex.AP
{
    public partial class PstDtdChq : System.Web.UI.Page
    {
        int[] levelWidth = new int[31];
        /// <summary>
        /// Holds the PDC_DATE of the last loaded row; as a page field it starts again at its
        /// default on each request, because every request builds a new page instance.
        /// </summary>
        DateTime datetime = new DateTime();
        IBLCashBank CshBnk_BL = new CashBank_BL();
        /// <summary>
        /// PstDtdChqBL serves only the PDF report, while PstDtdChq_BL serves the list,
        /// single-record fetch, insert, edit and delete.
        /// </summary>
        RptIBLPstDtdChq PstDtdChqBL = new RptPstDtdChq();
        IBLPstDtdChq PstDtdChq_BL = new PstDtdChq_BL();
        IBLChartOfAccount _bl = new ChartOfAccount();
        /// <summary>
        /// Set by the check-list handlers; as a plain field it does not survive past the request in
        /// which it was set.
        /// </summary>
        string acc_code = "";
        #region Event Handlers
        /// <summary>
        /// Subscribes to the toolbar and check-list events. It runs from OnInit so that the
        /// handlers are attached before ASP.NET raises the postback events later in the page cycle.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            SupplierCheckList.setvalue += new EventHandler(SupplierCheckListControl);
            BankCheckList.setvalue += new EventHandler(BankCheckListControl);
        }
        #endregion
        #region overriden events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }
        #endregion
       

        /// <summary>
        /// Raised when a supplier is picked. The sender must be a SupplierCheckList; otherwise the
        /// as cast gives null and reading Cstsup_code throws.
        /// </summary>
        protected void SupplierCheckListControl(object sender, EventArgs e)
        {
            SupplierCheckList s2 = sender as SupplierCheckList;

            acc_code = s2.Cstsup_code;

        }
        /// <summary>
        /// Raised when a bank is picked; besides keeping the code, it shows the bank's title next
        /// to the picker.
        /// </summary>
        protected void BankCheckListControl(object sender, EventArgs e)
        {
            BankCheckList s1 = sender as BankCheckList;
            
            acc_code = s1.CshBnk_code;
            BnkTitle.Text = s1.CshBnk_title;
           
        }
        #region Helper Functions
        /// <summary>
        /// Puts the page into entry mode: the detail inputs and both pickers open, and the grid is
        /// disabled so the selected record cannot change mid-edit. DisableFields is the exact
        /// reverse, so the two must be changed together.
        /// </summary>
        void EnableFields()
        {
           
            PstDtdChq_Grid.Enabled = false;
           
           
            txt_Code.ReadOnly = false;
            BankCheckList.modalEnabled(true);
            
            bnk_chqno.ReadOnly = false;
            Date.Enabled = true;
            SupplierCheckList.modalEnabled(true);
            
            Amnt.ReadOnly = false;
        }
        /// <summary>
        /// Restores the browse-state toolbar: Save and Undo off, New, Edit and Delete on. The
        /// buttons are found by id inside TopControl's Panel1; if an id is missing, FindControl
        /// returns null and setting Enabled throws.
        /// </summary>
        private void EnableDisableTopControl()
        {
            Panel pnl = (Panel)TopControl.FindControl("Panel1");

            RadButton TopNew = (RadButton)pnl.FindControl("Top_New");
            RadButton TopDelete = (RadButton)pnl.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)pnl.FindControl("Top_Edit");
            RadButton TopSave = (RadButton)pnl.FindControl("Top_Save");
            RadButton TopUndo = (RadButton)pnl.FindControl("Top_Undo");
            TopSave.Enabled = false;
            TopUndo.Enabled = false;
            TopNew.Enabled = true;
            TopEdit.Enabled = true;
            TopDelete.Enabled = true;
        }

        /// <summary>
        /// Returns to browse mode: the grid is usable again and all detail inputs and pickers are
        /// locked.
        /// </summary>
        void DisableFields()
        {
            
            
            PstDtdChq_Grid.Enabled = true;
        
            txt_Code.ReadOnly = true;
            BankCheckList.modalEnabled(false);
           
            bnk_chqno.ReadOnly = true;
            Date.Enabled = false;
            SupplierCheckList.modalEnabled(false);
           
            Amnt.ReadOnly = true;
       }
        #endregion

     
        /// <summary>
        /// On every request it sets the master page title, shows the content column, blanks the
        /// message and hides both status images, so a message from an earlier action never carries
        /// over. Only the first request sets toolbar visibility, binds the grid and fills the
        /// detail panel.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl test = (HtmlGenericControl)Master.FindControl("contenttitle");

            test.InnerText = "Post Dated Cheques";
            HtmlGenericControl contentbox = (HtmlGenericControl)Master.FindControl("contentcolumn");

            contentbox.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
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
               SupplierCheckList.modalEnabled(false);
               BankCheckList.modalEnabled(false);

               // On this first request the grid is bound directly to the full result set; later
               // requests fill it through NeedDataSource with paging.
               DataSet ds_BankTitle = PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
               int count = ds_BankTitle.Tables[0].Rows.Count;
               PstDtdChq_Grid.DataSource = ds_BankTitle;
               PstDtdChq_Grid.DataBind();

              //to set the first item in the grid

            if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
            {
                // The first grid item is selected, and its third cell (index 2) is copied into
                // Bank_code.
                PstDtdChq_Grid.MasterTableView.Items[0].Selected = true;

                Bank_code.Value = PstDtdChq_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();

                // The detail fields come from row 0 of this second fetch, not from the selected
                // grid item. The item-count check above is what keeps dt.Rows[0] from being read
                // on an empty result.
                DataSet ds = PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                DataTable dt = new DataTable();
              
            
                        dt = ds.Tables[0];


                txt_Code.Text = dt.Rows[0]["PDC_CHQ_CODE"].ToString();
                BankCheckList.Text = dt.Rows[0]["PDC_BANK"].ToString();
                BnkTitle.Text = dt.Rows[0]["BNK_NAME"].ToString();

                bnk_chqno.Text = dt.Rows[0]["PDC_CHQ_NO"].ToString();
                // The date goes from string to DateTime, then to a short date string and back
                // through DateTime.Parse, so any time part is dropped and the picker gets midnight
                // of that day; both conversions use the current culture.
                datetime = Convert.ToDateTime(dt.Rows[0]["PDC_DATE"].ToString());

                string dt1 = datetime.Date.ToShortDateString();
                Date.SelectedDate = DateTime.Parse(dt1);
                SupplierCheckList.Text = dt.Rows[0]["PDC_CST_CODE"].ToString();


                Amnt.Text = dt.Rows[0]["PDC_AMT"].ToString();
              


            }
               
               
               
            }
        }

       /// <summary>
       /// Builds the PDF report from every record returned by rptGetAll. Any exception is only
       /// logged, so the user sees no report and no message.
       /// </summary>
       protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument objRptDoc = new ReportDocument();

                DataSet ds = new DataSet();
                ds = PstDtdChqBL.rptGetAll().GetMaster();
                if (ds != null)
                {
                    // The first table is renamed PstDtdChq before it is handed to the report.
                    if (ds.Tables.Count > 0)
                        ds.Tables[0].TableName = "PstDtdChq";
                }

                string reportPath = Server.MapPath(@"~/AP_REPORTS/SetUpReports/RptPstDtdChq.rpt");

                objRptDoc.Load(reportPath);

                objRptDoc.SetDataSource(ds);

                // A fresh GUID keys the report in Session, so reports opened one after another do
                // not overwrite each other.
                string guid = Guid.NewGuid().ToString();

                //Randomize guid to identify document
                Session[guid] = objRptDoc;

                // The client function showAlert receives the GUID, which it needs to fetch the
                // stored report from Session.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
            }catch(Exception ex)
            {
                ErrorLogger.AddError(ex);
            }


        }
        #region Grid Events
        /// <summary>
        /// Telerik raises this whenever the grid needs data, such as on paging, filtering or a
        /// rebind. A failure is logged and leaves the grid without a data source.
        /// </summary>
        protected void PstDtdChq_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("PDC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, PstDtdChq_BL);
                 
               
            }
            catch(Exception ex)
            { ErrorLogger.AddError(ex); }
        }
        #endregion
        #region GridPopulation
        /// <summary>
        /// Fetches one page of records. It reads the current filter text of the two named columns
        /// and the grid's page index and size, then asks the business layer for that page. The
        /// envelope returns the page's DataSet as master and the total matching count as detail. It
        /// only sets DataSource; callers outside NeedDataSource must call DataBind themselves. The
        /// parameters shadow the page fields of the same names.
        /// </summary>
        void GridPopulationCustomPaging(string v1, string v2,  RadGrid PstDtdChq_Grid, IBLPstDtdChq PstDtdChq_BL)
        {

            IEnvelope objEnvelope = new Envelope();

            RadGrid grdView = PstDtdChq_Grid;

            string strColumn_1 = v1;
            string strColumn_2 = v2;

            // Get the Column/Filter Values
            string strFilter_1 = grdView.MasterTableView.Columns.FindByUniqueName(strColumn_1).CurrentFilterValue;
            string strFilter_2 = grdView.MasterTableView.Columns.FindByUniqueName(strColumn_2).CurrentFilterValue;
            int currentPageIndex = grdView.CurrentPageIndex;
            int pageSize = grdView.PageSize;

            // The page index is zero based. For example, page size 10 and index 2 request the
            // third block of ten matching rows.
            objEnvelope = PstDtdChq_BL.GridPopulationResult(currentPageIndex, pageSize, strFilter_1, strFilter_2);

            DataSet ds1 = (DataSet)objEnvelope.GetMaster();

            // The detail must be a boxed int, or the cast throws. With VirtualItemCount set and
            // custom paging on, the grid builds its pager from this total while showing only the
            // rows it was given. For example, 45 records at size 10 give 5 pages.
            int intTotalRecords = (int)objEnvelope.GetDetail();
            grdView.VirtualItemCount = intTotalRecords;
            grdView.AllowPaging = true;
            grdView.AllowCustomPaging = true;

            grdView.DataSource = ds1;
           

        }
        #endregion
        #region Top Control Events to Insert, Edit and Delete
        /// <summary>
        /// Enters edit mode for the record whose code is in PstDtdChq_code. Client-side row clicks
        /// and selection are switched off so the user cannot move to another row. The record is
        /// reloaded through GetSpecificBank, and because the hidden code stays set, the next Save
        /// takes the edit path.
        /// </summary>
        void TopEdit_Click(object sender, EventArgs e)
        {
            PstDtdChq_Grid.Enabled = false;


            PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "";
            PstDtdChq_Grid.SelectedItemStyle.CssClass = "";
            PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = false;

          
            EnableFields();
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;
            // dt.Rows[0] assumes that GetSpecificBank returned at least one row for the code.
            if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
            {
                string PstDtdChq_Code1 = PstDtdChq_code.Value.ToString();
                DataSet ds = PstDtdChq_BL.GetSpecificBank(UXUtilities.CompanyCode, PstDtdChq_Code1).GetMaster();
                
                DataTable dt = new DataTable();
                dt = ds.Tables[0];


                txt_Code.Text = dt.Rows[0]["PDC_CHQ_CODE"].ToString();
                BankCheckList.Text = dt.Rows[0]["PDC_BANK"].ToString();
                bnk_chqno.Text = dt.Rows[0]["PDC_CHQ_NO"].ToString();
                // The date read here is stored in the datetime field and put into the Date
                // picker, so the picker shows the selected cheque's date.
                datetime = Convert.ToDateTime(dt.Rows[0]["PDC_DATE"].ToString());
                Date.SelectedDate = datetime.Date;
                SupplierCheckList.Text = dt.Rows[0]["PDC_CST_CODE"].ToString();
                Amnt.Text = dt.Rows[0]["PDC_AMT"].ToString();
              
            }
        }
        /// <summary>
        /// Deletes the record whose code is in PstDtdChq_code and does nothing if that code is
        /// empty. A result of 1 means deleted and 3 means refused; any other value shows no message
        /// but still resets the toolbar.
        /// </summary>
        void TopDelete_Click(object sender, EventArgs e)
        {

            if (!String.IsNullOrEmpty(PstDtdChq_code.Value.ToString()))
            {
                string deletCode = PstDtdChq_code.Value.ToString();
                int delete = PstDtdChq_BL.DeletePstDtdChq(PstDtdChq_code.Value.ToString());
                if (delete == 1)
                {
                    Utilities.SetMessage(lblMessage, "Posted Dated Cheque Deleted Successfully ", MessageType.Success);
                    PstDtdChq_code.Value = "";
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    TopControl.TopEditEnabled = true;
                    TopControl.TopNewEnabled = true;



                    // Both column filters are cleared before repopulating, so after a delete the
                    // grid shows all records.
                    PstDtdChq_Grid.MasterTableView.Columns.FindByUniqueName("PDC_CHQ_CODE").CurrentFilterValue = "";
                    PstDtdChq_Grid.MasterTableView.Columns.FindByUniqueName("BNK_NAME").CurrentFilterValue = "";
                    GridPopulationCustomPaging("PDC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, PstDtdChq_BL);
                    PstDtdChq_Grid.DataBind();

                    DisableFields();

                    if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
                    {
                        PstDtdChq_Grid.MasterTableView.Items[0].Selected = true;

                        Bank_code.Value = PstDtdChq_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();

                        // The next record shown comes from row 0 of GetallBanks. Its code is
                        // written back to the hidden field so that a following Edit or Delete
                        // targets it.
                        DataSet ds = PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                        DataTable dt = new DataTable();


                        dt = ds.Tables[0];



                        txt_Code.Text = dt.Rows[0]["PDC_CHQ_CODE"].ToString();
                        PstDtdChq_code.Value = txt_Code.Text;
                        BankCheckList.Text = dt.Rows[0]["PDC_BANK"].ToString();
                        bnk_chqno.Text = dt.Rows[0]["PDC_CHQ_NO"].ToString();
                        datetime = Convert.ToDateTime(dt.Rows[0]["PDC_DATE"].ToString());
                        Date.SelectedDate = datetime.Date;
                        SupplierCheckList.Text = dt.Rows[0]["PDC_CST_CODE"].ToString();

                        Amnt.Text = dt.Rows[0]["PDC_AMT"].ToString();
                       
                        


                    }
                }
                if (delete == 3)
                {
                    Utilities.SetMessage(lblMessage, "This code can not be deleted", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                // This runs for every delete outcome, so the toolbar always returns to the browse
                // state.
                EnableDisableTopControl();
            }
        }
        /// <summary>
        /// Leaves entry mode without saving. The selected grid item's PDC_CHQ_CODE goes into
        /// Bank_code, client row clicks are restored, and the inputs are locked again; values typed
        /// into them remain, and only their read-only state changes.
        /// </summary>
        void TopUndo_Click(object sender, EventArgs e)//UNDO BUTTON
        {
            try
            {
                foreach (GridDataItem gr in PstDtdChq_Grid.SelectedItems)
                {
                    Bank_code.Value = gr["PDC_CHQ_CODE"].Text;
                    PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                    PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
                }

                DataSet ds = PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                DataTable dt = new DataTable();


                dt = ds.Tables[0];



                DisableFields();
                EnableDisableTopControl();

                PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }
        /// <summary>
        /// Starts a new record: the inputs are cleared, the date defaults to today and
        /// PstDtdChq_code is emptied, which makes the next Save insert rather than edit.
        /// </summary>
        void TopNew_Click(object sender, EventArgs e)
        {
            EnableFields();
            UXUtilities.ClearFields(null, new RadTextBox[] { txt_Code, BnkTitle, bnk_chqno}, null, null, null, null, null);
           

            Amnt.Text = "";

            BankCheckList.Text = "";
            SupplierCheckList.Text = "";
            Date.SelectedDate = DateTime.Now.Date;
            PstDtdChq_code.Value = "";

            PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "";
            PstDtdChq_Grid.SelectedItemStyle.CssClass = "";
            PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = false;


        }

        /// <summary>
        /// Saves the detail panel. It builds an AP_POSTDTCHQ from the inputs, stamps today's date
        /// without a time part and the current user as both creator and modifier, and takes the
        /// company and site from UXUtilities. It then inserts or edits depending on PstDtdChq_code.
        /// </summary>
        void TopSave_Click(object sender, EventArgs e)
        {
            AP_BANK Bank_Table = new AP_BANK();
            AP_POSTDTCHQ PstDtdChq_Table=new AP_POSTDTCHQ();
            // An empty date or an amount that is not a number stops the save with a message.
            decimal amount;
            if (!Date.SelectedDate.HasValue || !decimal.TryParse(Amnt.Text, out amount))
            {
                Utilities.SetMessage(lblMessage, "Please enter a valid date and amount", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                return;
            }
            string BnkTitle = Date.SelectedDate.Value.ToShortDateString();

            IEnvelope objEnv = new Envelope();
            PstDtdChq_Table.PDC_CHQ_CODE = txt_Code.Text;
            PstDtdChq_Table.PDC_BANK = BankCheckList.Text;
            PstDtdChq_Table.PDC_CHQ_NO = bnk_chqno.Text;
            PstDtdChq_Table.PDC_DATE = Date.SelectedDate.Value;
            PstDtdChq_Table.PDC_CST_CODE = SupplierCheckList.Text;
            // TryParse above already accepted this text with the same current culture, so this
            // conversion yields the same amount.
            PstDtdChq_Table.PDC_AMT =Convert.ToDecimal(Amnt.Text);
            PstDtdChq_Table.PDC_CREATEDWHEN = System.DateTime.Now.Date;
            PstDtdChq_Table.PDC_CREATEDBY = UXUtilities.User_ID;
            PstDtdChq_Table.PDC_MODIFIEDWHEN = System.DateTime.Now.Date;
            PstDtdChq_Table.PDC_MODIFIEDBY = UXUtilities.User_ID;
            PstDtdChq_Table.PDC_COCODE = UXUtilities.CompanyCode;
            PstDtdChq_Table.PDC_SITE_CODE = UXUtilities.SiteCode;
            PstDtdChq_Table.PDC_CST_TYPE = "2";
           
        

            // With an empty hidden code the typed code is inserted. Otherwise the hidden code
            // replaces the typed one, so editing the code box cannot change which record is
            // updated.
            if (String.IsNullOrEmpty(PstDtdChq_code.Value.ToString()))
            {
                try
                {
                    // A blank code throws into the catch below, which logs it and re-enables Save
                    // and Undo so the user can correct the input; no message text is shown.
                    if (string.IsNullOrWhiteSpace(PstDtdChq_Table.PDC_CHQ_CODE))
                        throw new Exception("You have not specified code ");

                    objEnv.SetMaster(PstDtdChq_Table);
                    // Any result other than 1 leaves the page in entry mode with no message.
                    int result = PstDtdChq_BL.Insert(objEnv);
                    if (result == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Post Dated Cheque Added Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        GridPopulationCustomPaging("PDC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, PstDtdChq_BL);
                        PstDtdChq_Grid.DataBind();
                        // The new row is found only if it falls on the grid's current page. If it
                        // does not, nothing is selected and PstDtdChq_code stays empty.
                        GridDataItem SelectedRow = PstDtdChq_Grid.MasterTableView.FindItemByKeyValue("PDC_CHQ_CODE", PstDtdChq_Table.PDC_CHQ_CODE);
                        if (SelectedRow != null)
                        {
                            SelectedRow.Selected = true;
                            PstDtdChq_code.Value = PstDtdChq_Table.PDC_CHQ_CODE;
                            txt_Code.Text = PstDtdChq_code.Value.ToString();

                        }
                        DisableFields();

                        // These reverse the client-side lock set by New or Edit, so rows can be
                        // clicked again.
                        PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;


                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
            else
            {



                try
                {
                
                    PstDtdChq_Table.PDC_CHQ_CODE = PstDtdChq_code.Value.ToString();

                    if (String.IsNullOrWhiteSpace(PstDtdChq_Table.PDC_CHQ_CODE))
                        throw new Exception("You have not specified code ");

                    IEnvelope objEnv1 = new Envelope();
                    objEnv1.SetMaster(PstDtdChq_Table);
                

                    

                    // Edit receives the full record, including freshly stamped creator fields.
                    int result = PstDtdChq_BL.Edit(objEnv1);
                    if (result == 1)
                    {
                        
                        Utilities.SetMessage(lblMessage, "Post Dated Cheque Updated Successfully", MessageType.Success);

                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        GridPopulationCustomPaging("PDC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, PstDtdChq_BL);
                        PstDtdChq_Grid.DataBind();
                        // As after an insert, the row is reselected only when it is on the current
                        // page, but the hidden code is already set from the edit.
                        GridDataItem SelectedRow = PstDtdChq_Grid.MasterTableView.FindItemByKeyValue("PDC_CHQ_CODE", PstDtdChq_Table.PDC_CHQ_CODE);
                        if (SelectedRow != null)
                        {
                            SelectedRow.Selected = true;
                            PstDtdChq_code.Value = PstDtdChq_Table.PDC_CHQ_CODE;
                        }
                        DisableFields();
                        EnableDisableTopControl();
                        PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
                    }


                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }

            }

        }
        #endregion
    }
}
