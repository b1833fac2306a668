/*
 * Code-behind for a web page that lists measurement units (a code and a description) in a RadGrid
 * and lets the user add, edit, delete and export them. Every data call goes through the business
 * object `mu`. The toolbar handlers attached in OnInit record the current mode ("NEW", "EDIT" or
 * empty) in the InsertOrUpdate text box. TopSave_Click reads that mode, runs Validates, and then
 * calls either Creat or Save. The grid is filled on first load by GetBindGrid, which also caches
 * the table in ViewState under "_dsUnit", and later through NeedDataSource with custom paging.
 */
using CrystalDecisions.CrystalReports.Engine;
using alroRex.Misc;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using iSherp_Core.Sys;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class MeasurmentUnits : System.Web.UI.Page
    {

        /// <summary>
        /// Business-layer object behind every lookup, insert, update, delete, report query and
        /// paged grid query on this page.
        /// </summary>
        private IBLMeasurmentUnits mu = new GLSetup.AP.Reports.Setup_Reports.MeasurmentUnits();
        /// <summary>
        /// Page-level DataSet filled only by btnPdf_Click; the other methods declare their own
        /// local ds, which hides this field.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Typed access to the table that GetBindGrid stores under the same ViewState key
        /// "_dsUnit", so it survives postbacks; it returns null until a table has been stored.
        /// </summary>
        public DataTable _dsClosed
        {
            get { if (ViewState["_dsUnit"] != null) { return (DataTable)ViewState["_dsUnit"]; } else { return null; } }
            set { ViewState["_dsUnit"] = value; }
        }
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads data and selects the first row only on the first request; later postbacks rely
            // on ViewState and on NeedDataSource.
            if (!IsPostBack)
            {
                GetBindGrid();
                // The text boxes stay read-only until New or Edit enables them.
                DisableControl();

                if (MeasurmentUnit.Items.Count != 0 || MeasurmentUnit.Items.Count > 0)
                {
                    // Reads the key of the row that GetBindGrid just selected. Rows[0] assumes
                    // SearchbyCode returns at least one row for that code.
                    string id = MeasurmentUnit.SelectedValues["MU_CODE"].ToString();

                    var ds = (DataSet)mu.SearchbyCode(id).GetMaster();

                    txtCode.Text = ds.Tables[0].Rows[0]["MU_CODE"].ToString();
                    txtDescrip.Text = ds.Tables[0].Rows[0]["MU_DESC"].ToString();

                }

                // Hides the toolbar buttons this page does not use. Of those left, Save and Undo
                // start disabled while New, Delete and Edit start enabled.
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




            }
        }
        #endregion Page_Load

        #region btnPdf_Click
        /// <summary>
        /// Builds the measurement unit report in Crystal Reports from the same rptGet data the grid
        /// shows, and hands it to client script instead of streaming it in this response.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {
                ReportDocument oRpt = new ReportDocument();
                RptIBLCities oRpt1 = new GLSetup.RptCities();
                IEnvelope Envelope = new Envelope();


                ds = (DataSet)mu.rptGet().GetMaster();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Renames the table so that the DataSet table name lines up with the table the
                    // report is bound to.
                    ds.Tables[0].TableName = "MeasurmentUnits";
                    string reportPath = Server.MapPath("~/AP_REPORTS/SetUpReports/MeasurmentUnits.rpt");
                    oRpt.Load(reportPath);
                    oRpt.SetDataSource(ds);

                    oRpt.SetParameterValue("USER", UXUtilities.User_ID);
                    oRpt.SetParameterValue("Footer", UXUtilities.RptCurrencyFooter);
                    // A GUID prefix gives each export its own Session key, so two exports in the
                    // same session do not overwrite each other.
                    var printId = Guid.NewGuid().ToString() + "-" + "Measurment_Unit_Report";

                    Session[printId] = oRpt;
                    // Passes the Session key to the client function showAlert so the client can
                    // refer to the stored report.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + printId + "');", true);
                }
                else
                {
                    // An empty result is reported with the Success message type and the success
                    // image.
                    Utilities.SetMessage(lblMessage, "No Record found", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown to the user.
                ErrorLogger.AddError(ex);
            }

        }
        #endregion btnPdf_Click

        #region AddEventHandler
        /// <summary>
        /// Attaches the toolbar handlers on every request, including postbacks, so they are in
        /// place before the control raises its click events. Any exception is swallowed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            try
            {
                addEventHandlers();
            }
            catch (Exception)
            {
            }


        }
        #endregion AddEventHandler

        #region AddEhandlers
        private void addEventHandlers()
        {
            try
            {
                TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
                TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
                TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
                TopControl.TopNewClicked += new EventHandler(TopNew_Click);
                TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            }
            catch (Exception)
            {
            }
        }
        #endregion AddEhandlers

        #region TopNew_Click
        /// <summary>
        /// Starts an insert: it clears the fields and sets the mode to "NEW", which Validates and
        /// TopSave_Click both read.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            EnableControl();

            txtCode.Text = "";
            txtDescrip.Text = "";
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            InsertOrUpdate.Text = "NEW";
        }
        #endregion TopNew_Click

        #region TopUndo_Click
        /// <summary>
        /// Cancels New or Edit by clearing the mode and making the fields read-only again. It also
        /// turns row selection back on, which TopEdit_Click switched off.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            InsertOrUpdate.Text = "";
            DisableControl();


            foreach (GridDataItem item in MeasurmentUnit.SelectedItems)
            {
                // Copies the code of each selected row into the MU_CODE hidden field; if several
                // rows are selected, the last one wins.
                MU_CODE.Value = item["MU_CODE"].Text;
                MeasurmentUnit.ClientSettings.Resizing.AllowColumnResize = true;
                MeasurmentUnit.ClientSettings.Selecting.AllowRowSelect = true;
                MeasurmentUnit.ClientSettings.AllowKeyboardNavigation = true;
            }
        }
        #endregion TopUndo_Click

        #region TopEdit_Click
        /// <summary>
        /// The code stays disabled because it identifies the record that Save updates; only the
        /// description can be edited.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            txtDescrip.Enabled = true;
            txtCode.Enabled = false;

            if (MeasurmentUnit.SelectedItems.Count > 0)
            {
                string id = MeasurmentUnit.SelectedValues["MU_CODE"].ToString();

                var ds = (DataSet)mu.SearchbyCode(id).GetMaster();

                txtCode.Text = ds.Tables[0].Rows[0]["MU_CODE"].ToString();
                txtDescrip.Text = ds.Tables[0].Rows[0]["MU_DESC"].ToString();

            }
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            InsertOrUpdate.Text = "EDIT";
            MeasurmentUnit.ClientSettings.Resizing.AllowColumnResize = true;
            // Row selection is switched off so the selected record cannot change while it is being
            // edited.
            MeasurmentUnit.ClientSettings.Selecting.AllowRowSelect = false;
            MeasurmentUnit.ClientSettings.AllowKeyboardNavigation = true;

        }
        #endregion TopEdit_Click

        #region TopDelete_Click
        /// <summary>
        /// Deletes the record for the selected row's code. The grid is rebound only when
        /// Deleterecord returns 1. Any other value, or an exception, leaves the page as it is with
        /// no message.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {

                string id = MeasurmentUnit.SelectedValues["MU_CODE"].ToString();

                int Deleted = mu.Deleterecord(id);
                if (Deleted == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    GetBindGrid();

                }
            }
            catch (Exception)
            { }
        }
        #endregion TopDelete_Click

        #region TopSave_Click
        /// <summary>
        /// Saves the form. If validation passes, the mode chooses between an insert through Creat
        /// and an update through Save. Either path finishes with the mode cleared.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {

            PKG_MEASUNIT Massurment = new PKG_MEASUNIT();

            try
            {
                // A return value of 1 counts as success. Any other value shows no message and
                // leaves the fields enabled, but the mode is still cleared afterwards.
                int retval = 0;
                string strUserName = UXUtilities.User_ID;
                IEnvelope Envelope = new Envelope();

                bool validate = Validates();
                if (validate)
                {
                    #region Insert
                    if (InsertOrUpdate.Text == "NEW")
                    {

                        Massurment.MU_CODE = txtCode.Text;
                        Massurment.MU_DESC = txtDescrip.Text;
                        Massurment.MU_CREATEDBY = strUserName;
                        // The update branch below also fills the created-by and created-when
                        // fields with the current user and time.
                        Massurment.MU_CREATEDWHEN = DateTime.Now;


                        // Site and company codes come from UXUtilities rather than from the form.
                        Massurment.MU_SITE_CODE = UXUtilities.SiteCode;
                        Massurment.MU_CO_CODE = UXUtilities.CompanyCode;
                        Massurment.MU_MODIFIEDWHEN = Convert.ToDateTime(string.Format("02-Sep-0001"));

                        Envelope.SetMaster(Massurment);

                        retval = mu.Creat(Envelope);

                        if (retval == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Inserted Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            DisableControl();
                            GetBindGrid();


                        }
                        // The mode is cleared whether or not the insert succeeded, so a second
                        // Save without choosing New again matches neither branch.
                        InsertOrUpdate.Text = "";
                    }
                    #endregion Insert
                    #region Update
                    else if (InsertOrUpdate.Text == "EDIT")
                    {

                        Massurment.MU_CODE = txtCode.Text;
                        Massurment.MU_DESC = txtDescrip.Text;
                        Massurment.MU_CREATEDBY = strUserName;
                        Massurment.MU_CREATEDWHEN = DateTime.Now;

                        Massurment.MU_SITE_CODE = UXUtilities.SiteCode;
                        Massurment.MU_CO_CODE = UXUtilities.CompanyCode;
                        Massurment.MU_MODIFIEDWHEN = Convert.ToDateTime(string.Format("02-Sep-0001"));

                        Envelope.SetMaster(Massurment);

                        retval = mu.Save(Envelope);
                        if (retval == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            DisableControl();
                            GetBindGrid();
                        }
                        InsertOrUpdate.Text = "";
                    }
                    MeasurmentUnit.ClientSettings.Selecting.AllowRowSelect = true;
                    MeasurmentUnit.ClientSettings.Selecting.AllowRowSelect = true;
                    MeasurmentUnit.ClientSettings.AllowKeyboardNavigation = true;
                    #endregion Update

                }

                // Save and Undo are disabled only after validation passed. On failure, Validates
                // has already called Enable_SaveTopControl so the user can correct the form and
                // retry.
                if (validate)
                {
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        #endregion TopSave_Click

        #region Validate
        /// <summary>
        /// Returns false if any check fails. All checks run, and each failing one calls SetMessage
        /// on the same label. For example, with a duplicate code and an empty description, the
        /// description warning is the one set last.
        /// </summary>
        private bool Validates()
        {
            bool validate = true;

            IEnvelope Envelope = new Envelope();

            // The lookup runs outside the try below, so an exception here reaches TopSave_Click's
            // catch and is logged there.
            Envelope = mu.SearchbyCode(txtCode.Text);

            var ds = (DataSet)Envelope.GetMaster();
            // The envelope's detail is cast to an int and used as the number of records that match
            // the code.
            int Chk_records = (int)Envelope.GetDetail();
            try
            {
                if (InsertOrUpdate.Text == "NEW")
                {
                    // A count above zero means the code already exists. This check applies only to
                    // inserts, because an edit matches its own record.
                    if (Chk_records > 0)
                    {
                        Utilities.SetMessage(lblMessage, "Please Select different code.", MessageType.Warning);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        TopControl.TopSaveEnabled = true;
                        validate = false;
                    }

                }


                if (string.IsNullOrWhiteSpace(txtCode.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified DR/Cr note code", MessageType.Warning);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    validate = false;
                }
                if (string.IsNullOrWhiteSpace(txtDescrip.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified Description", MessageType.Warning);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    validate = false;
                }




            }
            catch (Exception)
            {
            }
            return validate;
        }
        #endregion Validate

        #region Enable_Controls
        private void EnableControl()
        {
            txtCode.Enabled = true;
            txtDescrip.Enabled = true;
        }
        #endregion Enable_Controls

        #region Desable_Controls
        private void DisableControl()
        {

            txtCode.Enabled = false;
            txtDescrip.Enabled = false;
        }
        #endregion Desable_Controls

        #region GetBindGrid
        /// <summary>
        /// Loads every unit, caches the table in ViewState for _dsClosed and AddNewRowToGrid, binds
        /// the grid, and selects the first row. Page_Load and TopEdit_Click read SelectedValues
        /// from that selection. With no rows, nothing is selected.
        /// </summary>
        private void GetBindGrid()
        {

            var ds = (DataSet)mu.rptGet().GetMaster();
            DataTable dt = ds.Tables[0];

            MeasurmentUnit.DataSource = dt;
            ViewState["_dsUnit"] = dt;
            MeasurmentUnit.DataBind();

            if (MeasurmentUnit.Items.Count != 0 || MeasurmentUnit.Items.Count > 0)
            {
                MeasurmentUnit.MasterTableView.Items[0].Selected = true;
            }
        }
        #endregion GetBindGrid

        /// <summary>
        /// Implements custom paging. It reads the current filter text of the two named columns and
        /// asks the business layer for only the current page. For example, with CurrentPageIndex 2
        /// and PageSize 10 it requests the third page of ten rows, because the index is zero-based.
        /// </summary>
        private void GVchrTypeGridPopulationCustomPaging(string v1, string v2, RadGrid ctx, IBLMeasurmentUnits cty)
        {
            IEnvelope Envelope = new Envelope();

            RadGrid grdTerms = ctx;

            string sCFilterV1 = v1;
            string sCFilterV2 = v2;

            string sV1 = grdTerms.MasterTableView.Columns.FindByUniqueName(sCFilterV1).CurrentFilterValue;
            string sV2 = grdTerms.MasterTableView.Columns.FindByUniqueName(sCFilterV2).CurrentFilterValue;



            int iIndex = grdTerms.CurrentPageIndex;
            int iPageSize = grdTerms.PageSize;


            Envelope = cty.GetGridPopulationResult(iIndex, iPageSize, sV1, sV2);

            var ds = (DataSet)Envelope.GetMaster();
            int ChkRecods = (int)Envelope.GetDetail();
            // The envelope's detail is used as the total row count, so the pager can show every
            // page even though only one page of rows is loaded.
            grdTerms.VirtualItemCount = ChkRecods;
            grdTerms.AllowPaging = true;
            grdTerms.AllowCustomPaging = true;


            // Only the DataSource is set here; the grid binds it itself after NeedDataSource
            // returns.
            grdTerms.DataSource = ds;
        }

        #region MeasurmentUnit_NeedDataSource
        /// <summary>
        /// The RadGrid raises this whenever it needs data, for example on paging, filtering or a
        /// rebind, and each time it requests only the current page.
        /// </summary>
        protected void MeasurmentUnit_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            GVchrTypeGridPopulationCustomPaging("MU_CODE", "MU_DESC", MeasurmentUnit, mu);

        }
        #endregion MeasurmentUnit_NeedDataSource

        #region AddNewRow
        /// <summary>
        /// Appends a row to the table cached in ViewState, rebinds the grid, and then puts every
        /// row into its template edit state. Any exception is swallowed.
        /// </summary>
        private void AddNewRowToGrid()
        {
            try
            {


                var ds = (DataSet)mu.rptGet().GetMaster();
                DataTable dt = ds.Tables[0];


                int RowIndex = 0;
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;


                // Works on the cached table rather than on the fresh rptGet result loaded just
                // above, so rows already added survive across calls.
                DataTable dtCurrentTable = (DataTable)ViewState["_dsUnit"];
                DataRow drCurrentRow = null;
                if (dtCurrentTable.Rows.Count > 0)
                {
                    int oldrowcount = dtCurrentTable.Rows.Count;
                    drCurrentRow = dtCurrentTable.NewRow();
                }

                // drCurrentRow stays null when the cached table has no rows.
                dtCurrentTable.Rows.Add(drCurrentRow);

                ViewState["_dsUnit"] = dtCurrentTable;
                MeasurmentUnit.DataSource = dtCurrentTable;
                MeasurmentUnit.DataBind();


                foreach (GridDataItem item in MeasurmentUnit.MasterTableView.Items)
                {


                    // The control named TextBox1 receives the code and TextBox2 receives the
                    // description, both taken from the row's data keys.
                    TextBox tb2 = (TextBox)item.FindControl("TextBox1") as TextBox;
                    TextBox tb1 = (TextBox)item.FindControl("TextBox2") as TextBox;

                    tb2.Enabled = true;
                    tb1.Enabled = true;
                    tb2.Text = item.GetDataKeyValue("MU_CODE").ToString();
                    tb1.Text = item.GetDataKeyValue("MU_DESC").ToString();


                    // Shows the update and cancel image buttons on every row, not only on the new
                    // one.
                    ImageButton lnkupdate = (ImageButton)item.FindControl("ImageButtonUpdate") as ImageButton;
                    ImageButton lnkcancel = (ImageButton)item.FindControl("ImageButtonCancel") as ImageButton;
                    lnkupdate.Visible = true;
                    lnkcancel.Visible = true;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion AddNewRow

    }
}
