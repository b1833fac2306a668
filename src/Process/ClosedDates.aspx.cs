/*
 * Keeps a list of closed dates in a Telerik grid, backed by a working DataTable stored in
 * ViewState under "_dsClosed". BindGrid loads the dates through _CD and tags each row with a
 * 1-based RowIndex and the RowStatus "DatabaseRow". Toolbar Add and the range Insert button append
 * rows marked "InsertRow", and the per-row date, remark and lock handlers write edits into the
 * matching row, changing "DatabaseRow" to "EditRow". Save checks the dates, sends InsertRow rows
 * to _CD.Insert and EditRow rows to _CD.Update, then reloads, while Delete removes the selected
 * date and reloads. The change handlers find a row by RowIndex = grid ItemIndex + 1, so any code
 * that adds or removes rows must keep that numbering contiguous from 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using GLSetup;
using GLSetup.Processes;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using iSherp_Core.Properties;
using iSherp_Core.Schema_Classes;
using Telerik.Web.UI;
using Utilities = iSherp_Core.Utilities;

namespace alroRex.Process
{
    public partial class ClosedDates : Page
    {
        /// <summary>
        /// Business-layer object behind every read and write on this page: loading the list,
        /// insert, update, delete and the report query all go through it.
        /// </summary>
        private IBLClosedDates _CD = new ClosedDates_BL();
   

        /// <summary>
        /// Runs on every request: it sets the master page title, shows the content column and picks
        /// the menu and group, then sets up the toolbar and grid on the first load only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            var contenttitle =
                (HtmlGenericControl) Master.FindControl("contenttitle");
            contenttitle.InnerText = "Closed Dates";
            var contentcolumn =
                (HtmlGenericControl) Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
                       // The numeric arguments are passed through to UXUtilities unchanged and
                       // select which menus and groups the master page shows.
                       UXUtilities.ShowMenus(Master, 0, 3, 6);
            UXUtilities.ShowGroups(Master, 0);
            // Toolbar and grid setup happens only on the first GET; on postbacks the grid is
            // rebuilt from the ViewState table in CloseDateGrid_NeedDataSource instead.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopEditVisible = true;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopEditEnabled = true;
                TopControl.TopDeleteEnabled = true;
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // BindGrid enables the editors of unlocked rows, so the loop below disables every
                // row afterwards and the page opens read-only until Edit is clicked.
                BindGrid();

                // Each grid row holds a date picker, a remarks box and a lock checkbox; all three
                // are looked up by ID in every loop of this kind.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {
                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                    var CBLock = item.FindControl("CBLock") as CheckBox;
                    Datepicker.Enabled = false;
                    TBRemarks.Enabled = false;
                    CBLock.Enabled = false;
                }
               
            }
            
        }

        /// <summary>
        /// Typed wrapper over ViewState["_dsClosed"]. The handlers below read and write the same
        /// key directly, so both paths see the same table.
        /// </summary>
        public DataTable _dsClosed
        {
            set { ViewState["_dsClosed"] = value; }
            get
            {
                // Returns null until BindGrid or DeleteBindGrid has stored a table.
                if (ViewState["_dsClosed"] != null)
                {
                    return (DataTable) ViewState["_dsClosed"];
                }
                return null;
            }
        }
        /// <summary>
        /// Event subscriptions are not kept between requests, so the toolbar handlers are attached
        /// again on every request, during init and before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Connects the shared TopControl toolbar's Save, Add New, Delete and Edit events to this
        /// page's handlers.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += TopSave_Click;
            TopControl.TopAddNewClicked += TopAddNew_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopEditClicked += TopEdit_Click;
        }
        /// <summary>
        /// Switches the grid to edit mode: editors are enabled only on rows whose lock box is
        /// unchecked, so locked dates stay read-only. It then enables Save and disables Add New.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            int GridCount = Convert.ToInt32(CloseDateGrid.MasterTableView.Items.Count.ToString());
            // Only unlocked rows are touched; rows with the lock box checked keep their disabled
            // editors.
            foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
            {            
                var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                var CBLock = item.FindControl("CBLock") as CheckBox;
                if (CBLock.Checked == false)
                {
                    Datepicker.Enabled = true;
                    TBRemarks.Enabled = true;
                    CBLock.Enabled = true;
                }
               
            }
            // Add New stays off while editing, so a new row can only be added outside this mode.
            TopControl.TopSaveEnabled = true;    
            TopControl.TopAddNewEnabled = false;
            TopControl.TopDeleteEnabled = true;
           
        }
        /// <summary>
        /// Appends one empty row to the ViewState table, rebinds the grid and shows a success
        /// message. Its date is filled in later through Datepicker_SelectedDateChanged.
        /// </summary>
        private void TopAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // If nothing has been stored yet this is null and the NewRow call below throws,
                // which the catch reports on the label.
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                DataRow dr = null;
                var Dates = DateTime.Now;
                // Both branches give the same number: RowIndex is the current count plus one. For
                // example, with 3 rows the new row gets 4, and with an empty table it gets 1.
                if (_dsClosed.Rows.Count > 0)
                {
                    var cdCount = _dsClosed.Rows.Count;
                    dr = _dsClosed.NewRow();
                    // The new RowIndex must equal the row's grid ItemIndex + 1, because the change
                    // handlers find rows with Select("RowIndex=" + index).
                    dr["RowIndex"] = cdCount + 1;
                    // "InsertRow" is the status that TopSave_Click passes to _CD.Insert.
                    dr["RowStatus"] = "InsertRow";
                }
                else
                {
                    dr = _dsClosed.NewRow();
                    dr["RowIndex"] = 1;
                    dr["RowStatus"] = "InsertRow";
                }

                TopControl.TopSaveEnabled = true;
                TopControl.TopDeleteEnabled = true;
                UXUtilities.Enable_SaveTopControl(TopControl);
                var a = 0;
                // The table is written back to ViewState after the row is added, so later
                // postbacks rebuild the grid with the new row included.
                _dsClosed.Rows.Add(dr);
                ViewState["_dsClosed"] = _dsClosed;
                CloseDateGrid.DataSource = _dsClosed;
                CloseDateGrid.DataBind();
                iSherp_Core.Utilities.SetMessage(lblMessage, "New Row has been added in Grid", MessageType.Success);
                lblMessage.Visible = true;
                imgerror.Visible = false;
                imgsuccess.Visible = true;

                var GridCount = Convert.ToInt32(CloseDateGrid.MasterTableView.Items.Count.ToString());
                // After the rebind, unlocked rows are editable and locked rows are disabled. The
                // new row has no lock value yet, so it comes out editable.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {

                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                    var CBLock = item.FindControl("CBLock") as CheckBox;
                    if (CBLock.Checked == false)
                    {
                        Datepicker.Enabled = true;
                        TBRemarks.Enabled = true;
                        CBLock.Enabled = true;
                    }
                    else
                    {
                        Datepicker.Enabled = false;
                        TBRemarks.Enabled = false;
                        CBLock.Enabled = false;
                    }
                }

            }

            catch (Exception ex)
            {
                // Any failure, such as a missing table, is shown as an error message instead of
                // being thrown.
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        /// <summary>
        /// Clears the message area and hands off to DeleteBindGrid, which removes the selected
        /// row's date and reloads.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            DeleteBindGrid();
        }
        /// <summary>
        /// Saves the grid in three steps: every row must have a date, no date may appear twice in
        /// the ViewState table, then InsertRow rows go to _CD.Insert and EditRow rows to
        /// _CD.Update. On success the grid is reloaded read-only.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            
            // Holds the result of the most recent Insert or Update call. Only its last value
            // decides which message branch runs below.
            var upCount = 0;
            // Set to false by either validation step; when false, nothing is written.
            var Chcek = true;
            try
            {
                
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // Checks the live picker controls rather than the table. The loop stops at the
                // first row without a date, so one message is shown.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {
                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                    var CBLock = item.FindControl("CBLock") as CheckBox;

                    // SelectedDate is a nullable DateTime, and ToString on an empty nullable
                    // returns "", so an empty string here means no date was picked.
                    string potype = Datepicker.SelectedDate.ToString();
                    if (potype == "" || potype == null)
                    {
                        Chcek = false;
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Select Date in date column. ",
                            MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        TopControl.TopSaveEnabled = true;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        break;
                    }

                }

                // The duplicate check reads the ViewState table, which holds picker values only
                // after Datepicker_SelectedDateChanged has written them.
                var datarows = (DataTable)ViewState["_dsClosed"];
                var hashtable = new Hashtable();
                var duplicateList = new ArrayList();

                // The first row with a given CD_DATE goes into the hashtable; each later row with
                // an equal date is collected as a duplicate. For example, dates 1, 2, 2 give one
                // duplicate.
                foreach (DataRow drow in datarows.Rows)
                {
                    if (hashtable.Contains(drow["CD_DATE"])) duplicateList.Add(drow);
                    else hashtable.Add(drow["CD_DATE"], string.Empty);
                }
                // Duplicates only block the save and show a message; unlike Insert_Click, nothing
                // is removed from the table here.
                if (duplicateList.Count > 0)
                {
                    Chcek = false;
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Do not select same date. ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    TopControl.TopSaveEnabled = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                }

                // Runs only if both validation steps passed and the grid has at least one row.
                if (Chcek)
                {
                    if (CloseDateGrid.Items.Count > 0)
                    {
                        // One entity and one envelope are used for every row: each pass overwrites
                        // the fields and calls SetMaster again before the call.
                        var _closeDate = new GL_CLOSEDDT();
                        IEnvelope objHeader = new Envelope();
                        IEnvelope objEntityDT = new Envelope();
                        var GridCount = Convert.ToInt32(CloseDateGrid.MasterTableView.Items.Count.ToString());
                        // DataTable.Select filters on the RowStatus column, so rows marked
                        // DatabaseRow are never sent to either call.
                        foreach (var dr in datarows.Select("RowStatus = 'InsertRow'"))
                        {
                            var date = Convert.ToDateTime(dr["CD_DATE"]);
                            _closeDate.CD_DATE = date;
                            _closeDate.CD_REMARKS = dr["CD_REMARKS"].ToString();
                            // Any lock value other than "1", including an empty cell, is stored as
                            // "0".
                            _closeDate.CD_LOCK = dr["CD_LOCK"].ToString() == "1" ? "1" : "0";
                            _closeDate.CD_APPCODE = "00";
                            _closeDate.CD_CREATEDBY = UXUtilities.User_ID;
                            _closeDate.CD_CREATEDWHEN = DateTime.Now;
                            _closeDate.CD_MODIFIEDBY = UXUtilities.User;
                            _closeDate.CD_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                     
                            // Each InsertRow row leads to a separate _CD.Insert call, and upCount
                            // keeps only the return value of the last one.
                            objEntityDT.SetMaster(_closeDate);
                            upCount = _CD.Insert(objEntityDT);
                        }

                        // Edited rows keep their stored creator and creation time from the table
                        // and only refresh the modifier fields.
                        foreach (var dr in datarows.Select("RowStatus = 'EditRow'"))
                        {
                            var date = Convert.ToDateTime(dr["CD_DATE"]);
                            _closeDate.CD_DATE = date;
                            _closeDate.CD_REMARKS = dr["CD_REMARKS"].ToString();
                            _closeDate.CD_LOCK = dr["CD_LOCK"].ToString();
                            _closeDate.CD_APPCODE = "00";
                            // CD_CREATEDBY and CD_CREATEDWHEN come from the row as loaded by
                            // BindGrid; Convert.ToDateTime throws on a value it cannot parse, and
                            // the catch reports that.
                            _closeDate.CD_CREATEDBY = dr["CD_CREATEDBY"].ToString();
                            _closeDate.CD_CREATEDWHEN = Convert.ToDateTime(dr["CD_CREATEDWHEN"]);
                            _closeDate.CD_MODIFIEDBY = UXUtilities.User;
                            _closeDate.CD_MODIFIEDWHEN = DateTime.Now;
                            objEntityDT.SetMaster(_closeDate);
                            upCount = _CD.Update(objEntityDT);
                        }

                    }
                }
              
                // A count of 1 from the last call counts as success. Any other value, including 0
                // when validation failed or nothing was sent, leaves the grid editable and Save
                // enabled.
                if (upCount == 1)
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Saved", MessageType.Success);
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    // Reloading from the data layer resets every RowStatus to DatabaseRow, so the
                    // same rows are not sent again on the next save.
                    BindGrid();
                    foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                    {
                        var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                        var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                        var CBLock = item.FindControl("CBLock") as CheckBox;
                        Datepicker.Enabled = false;
                        TBRemarks.Enabled = false;
                        CBLock.Enabled = false;

                    }
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopAddNewEnabled = true;
                    TopControl.TopDeleteEnabled = true;
                    TopControl.TopEditEnabled = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);

                }
                else
                {
                    // When the save did not report success, all toolbar actions stay available so
                    // the user can correct the rows and save again.
                    TopControl.TopSaveEnabled = true;
                    TopControl.TopEditEnabled = true;
                    TopControl.TopAddNewEnabled = true;
                    TopControl.TopDeleteEnabled = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        /// <summary>
        /// Checks the FromDate and ToDate pickers used by Insert_Click. It returns false and shows
        /// a message when either is empty or From is later than To; an exception also sets the
        /// message but leaves the result true.
        /// </summary>
        public bool Validations()
        {  
            bool check = true;

            try
            {
                // An empty nullable SelectedDate gives "", which is how an unpicked date is
                // detected.
                if (FromDate.SelectedDate.ToString() == "" || ToDate.SelectedDate.ToString() == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Please select Date!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    check = false;
                }
                else if (FromDate.SelectedDate.ToString() != "" && ToDate.SelectedDate.ToString() != "")
                {
                    // The dates are parsed back from their string form under the current culture
                    // before they are compared.
                    DateTime dtFrom = DateTime.Parse(FromDate.SelectedDate.ToString());
                    DateTime dtTo = Convert.ToDateTime(ToDate.SelectedDate.ToString());

                    // Equal dates pass, so a range of a single day is allowed.
                    if (dtFrom > dtTo)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " Please select valid Dates!", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        check = false;
                    }
                }
            }
             catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        
            return check;
            

        }
        /// <summary>
        /// Deletes the date of the selected grid row through _CD, then rebuilds the table and grid
        /// the same way as BindGrid, but leaves every row's editors disabled.
        /// </summary>
        public void DeleteBindGrid()
        {
            // This needs a selected grid row. With none selected, an error message is shown and
            // nothing is deleted.
            var selectedValues = (Hashtable)CloseDateGrid.SelectedValues;
            // SelectedValues holds the data key values of the selected row, so CD_DATE must be one
            // of the grid's data key names.
            if (selectedValues == null || selectedValues["CD_DATE"] == null)
            {
                Utilities.SetMessage(lblMessage, "Select a row to delete.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                return;
            }
            // The key value goes through its string form and back to a DateTime before it is
            // passed to DeleteLockDaterecord.
            var date = Convert.ToDateTime(selectedValues["CD_DATE"].ToString());
            var a = _CD.DeleteLockDaterecord(date);

            // Reloads the full list after the delete, so the grid shows what the data layer now
            // holds.
            var _grditems = _CD.LockedDates().GetMaster();
            var ds = (DataSet) _grditems;

            var index = 1;
            // RowIndex and RowStatus are not part of the loaded data; they are added here as
            // working columns for the page.
            ds.Tables[0].Columns.Add(new DataColumn("RowIndex", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("RowStatus", typeof(string)));
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                var srno = row["RowIndex"].ToString();
                row["RowIndex"] = index;
                row["RowStatus"] = "DatabaseRow";
                // SetModified only works on a row in the Unchanged state, so the table is
                // committed first; setting RowIndex and RowStatus would otherwise leave the row
                // Modified and SetModified would throw.
                ds.Tables[0].AcceptChanges();
                    row.SetModified();
                index++;
            }
            // The grid binds to the loaded DataSet, while ViewState gets a separate copy of its
            // first table; later edits go to that copy.
            CloseDateGrid.DataSource = _grditems;
            if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "_ds";
            // Copy duplicates the schema and rows, so the table kept in ViewState is independent
            // of the bound DataSet.
            var _Data = new DataTable();
            _Data = ds.Tables[0].Copy();
            _Data.TableName = "_Data";
            ViewState["_dsClosed"] = _Data;
            CloseDateGrid.DataBind();
            PopDateTo.Enabled = false;
            PopDateFrom.Enabled = false;
            var GridCount = 0;
            // After a delete, unlocked rows are disabled too, returning the grid to read-only.
            // Locked rows are not touched.
            foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
            {
                var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                var CBLock = item.FindControl("CBLock") as CheckBox;
                if (CBLock.Checked == false)
                {
                    Datepicker.Enabled = false;
                    TBRemarks.Enabled = false;
                    CBLock.Enabled = false;
                }
            }
        }


        /// <summary>
        /// Loads the closed dates through _CD, numbers the rows 1..n in RowIndex, marks them
        /// DatabaseRow, stores a copy in ViewState and binds the grid. Afterwards the editors of
        /// unlocked rows are enabled.
        /// </summary>
        public void BindGrid()
        {
            // GetMaster's result is cast to DataSet, so the data layer must return a DataSet with
            // the dates in its first table.
            var _grditems = _CD.LockedDates().GetMaster();
            var ds = (DataSet) _grditems;

            var index = 1;
            // Adding the columns fails if the loaded table already has them, so each call needs a
            // freshly loaded DataSet.
            ds.Tables[0].Columns.Add(new DataColumn("RowIndex", typeof(int)));
            ds.Tables[0].Columns.Add(new DataColumn("RowStatus", typeof(string)));
            // Numbering follows the order the data layer returns. For example, three loaded dates
            // get RowIndex 1, 2 and 3, matching grid ItemIndex 0, 1 and 2.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var srno = row["RowIndex"].ToString();
                row["RowIndex"] = index;
                row["RowStatus"] = "DatabaseRow";
                // The table is committed before SetModified because SetModified requires an
                // Unchanged row.
                ds.Tables[0].AcceptChanges();
                row.SetModified();
                index++;
            }
            // The grid is bound to the loaded DataSet; ViewState keeps a copy of its first table
            // for later postbacks.
            CloseDateGrid.DataSource = _grditems;
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = "_ds";
            // The copy is renamed "_Data" so that it differs from the DataSet table, which is
            // renamed "_ds".
            var _Data = new DataTable();
            _Data = ds.Tables[0].Copy();
            _Data.TableName = "_Data";
            ViewState["_dsClosed"] = _Data;
            CloseDateGrid.DataBind();
            PopDateTo.Enabled = false;
            PopDateFrom.Enabled = false;
            var GridCount = 0;
            // Rows whose lock box is unchecked get enabled editors; locked rows keep their
            // rendered state. Page_Load disables them again on the first load.
            foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
            {
                var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                var CBLock = item.FindControl("CBLock") as CheckBox;
                if (CBLock.Checked == false)
                {
                    Datepicker.Enabled = true;
                    TBRemarks.Enabled = true;
                    CBLock.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Ticks the "CheckBox1" control in every grid row. Only the checkboxes change; the
        /// ViewState table and the data layer are left as they are.
        /// </summary>
        protected void LockButton_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
            {
                CheckBox CheckBox1 = item.FindControl("CheckBox1") as CheckBox;
                CheckBox1.Checked = true;
            }
        }
        /// <summary>
        /// When the box is ticked, the report date range is turned off and Print_Click skips the
        /// date filter; unticking turns the two range boxes back on.
        /// </summary>
        protected void PopDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (PopDateCheckBox.Checked)
            {
                PopDateTo.Enabled = false;
                PopDateFrom.Enabled = false;
            }
            else
            {
                PopDateTo.Enabled = true;
                PopDateFrom.Enabled = true;
            }
        }
        /// <summary>
        /// Builds a parameterized filter from the optional date range and lock choice, loads the
        /// rows through _CD.RptLockedDates, fills the Crystal report, stores it in Session and asks
        /// the browser to show it.
        /// </summary>
        protected void Print_Click(object sender, EventArgs e)
        {
            // The radio list value "0" or "1" filters on lock state; any other value adds no lock
            // condition.
            var RbSelected = RBLock.SelectedValue.ToString();
            var wStr = "";
            List<object> wObj = new List<object>();
            var index = 0;
            // The date range is used only while the "all dates" box is unticked.
            if (PopDateCheckBox.Checked == false)
            {

                if (PopDateFrom.Text != null && PopDateTo.Text != null)
                {
                    if (!string.IsNullOrEmpty(wStr))
                    {
                        wStr += " and (CD_DATE >=@" + index++ + " and CD_DATE <=@" + index++ + ")";
                        wObj.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", PopDateFrom.Text.ToString())));
                        wObj.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", PopDateTo.Text.ToString())));
                    }
                    else
                    {
                        // Placeholders are numbered with index++ in the same order the values are
                        // added to wObj, so @0 is the From date and @1 the To date.
                        wStr += " (CD_DATE >=@" + index++ + " and CD_DATE <=@" + index++ + ")";
                        wObj.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", PopDateFrom.Text.ToString())));
                        wObj.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", PopDateTo.Text.ToString())));
                    }
                }
            }

           
            // Example with a date range and value "1": wStr becomes " (CD_DATE >=@0 and CD_DATE
            // <=@1) and (CD_LOCK =@2)" and wObj holds From, To and "1".
            if (RbSelected.Equals("0") || RbSelected.Equals("1"))
            {
                if (!string.IsNullOrEmpty(wStr))
                {
                    // When there is no date filter this becomes the only condition, " (CD_LOCK
                    // =@0)", with a single value.
                    wStr += " and (CD_LOCK =@" + index++ + ")";
                    wObj.Add(RbSelected.ToString());
                }
                else
                {
                    wStr += " (CD_LOCK =@" + index++ + ")";
                    wObj.Add(RbSelected.ToString());
                }

            }

            try
            {
                // The filter text and its values are passed separately, and their order must match
                // the @ numbers built above.
                var _grditems = _CD.RptLockedDates(wStr, wObj.ToArray()).GetMaster();
                var ds = (DataSet) _grditems;
                var rpt = new ReportDocument();
                var RbVal = RBLock.SelectedItem.Text;
                
               // The table is named "LockData" before it is handed to the report as its data
               // source.
               if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = "LockData";
                // The report file is found under the site's Reports folder through Server.MapPath.
                var RptPath = Server.MapPath("~/Reports/MainReports/ClosedDates.rpt");

                rpt.Load(RptPath);
                rpt.SetDataSource(ds);
                var footer = UXUtilities.RptYearEndFooter;
                footer += " Rel Build 0";
                // RptFooter and RbVal are parameters defined in the report; SetParameterValue
                // throws if a name does not exist there.
                rpt.SetParameterValue("RptFooter", footer);
                rpt.SetParameterValue("RbVal", RbVal);

            // Each print gets a new GUID as its Session key, so several open reports do not
            // overwrite each other.
            var reportid = Guid.NewGuid().ToString();
                Session[reportid] = rpt;
            // The key is passed to the client-side showAlert function, which runs when the page
            // loads.
            ScriptManager.RegisterStartupScript(this, GetType(), "showAlert", "showAlert('" + reportid + "');", true);
        }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The grid calls this whenever it needs data. The first load queries the data layer, and
        /// postbacks reuse the ViewState table so that unsaved edits are kept.
        /// </summary>
        protected void CloseDateGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (!IsPostBack)
            {
                BindGrid();
            }
            else
            {
                // On a postback this is the working table, including rows that are added or
                // changed but not yet saved.
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                CloseDateGrid.DataSource = _dsClosed;

            }
        }

        /// <summary>
        /// Copies each row's date, remarks and lock key values into its editor controls. The grid's
        /// data key names must include CD_DATE, CD_REMARKS and CD_LOCK.
        /// </summary>
        protected void CloseDateGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {          
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                // This handler runs once per bound item but loops over all items created so far,
                // so earlier rows are filled again each time.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {

                    // A row whose CD_DATE key cannot be read as a date throws here, and the catch
                    // shows that message on the label.
                    var value1 = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("CD_DATE").ToString());
                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    Datepicker.SelectedDate = value1;
                    var value2 = ((GridEditableItem)item).GetDataKeyValue("CD_REMARKS").ToString();
                    var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                    TBRemarks.Text = value2;
                    // Only "1" ticks the lock box; any other value leaves it as rendered.
                    if (((GridEditableItem)item).GetDataKeyValue("CD_LOCK").ToString() == "1")
                    {
                        var CBLock = item.FindControl("CBLock") as CheckBox;
                        CBLock.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Handles the grid's built-in commands. Only "Update" does work: it copies a row's editor
        /// values into the ViewState table, and only for rows whose stored CD_LOCK is "0".
        /// </summary>
        protected void CloseDateGrid_ItemCommand(object sender, GridCommandEventArgs e)
        {

            var _dsClosed = (DataTable)ViewState["_dsClosed"];

            if (e.CommandName.Equals("Edit"))
            {
            }
            // ItemIndex is used both as the grid row number and as the position in the table, so
            // the two must stay in the same order.
            if (e.CommandName.Equals("Update"))
            {
                var item = e.Item as GridEditableItem;
                var rowid = item.ItemIndex;
                var index = rowid + 1;
                string id;
                // Unlike the other handlers, this one reads controls with the IDs "remarktxt" and
                // "CheckBox1".
                var Datepicker = CloseDateGrid.Items[rowid].FindControl("Datepicker") as RadDatePicker;
                var TBRemarks = CloseDateGrid.Items[rowid].FindControl("remarktxt") as TextBox;
                var CBLock = CloseDateGrid.Items[rowid].FindControl("CheckBox1") as CheckBox;
                var LockVal = CBLock.Checked;

                id = _dsClosed.Rows[rowid]["RowIndex"].ToString();
                var GetValue = _dsClosed.Rows[rowid]["CD_LOCK"].ToString();
                    // Only rows stored as unlocked ("0") can be changed here; any other value gets
                    // the "Locked Dates" error.
                    if (GetValue == "0")
                    {
                        if (Datepicker.SelectedDate.ToString() != "")
                        {
                            if (Datepicker.SelectedDate.ToString() != null && Datepicker.SelectedDate.ToString() != "")
                                _dsClosed.Rows[rowid]["CD_DATE"] =
                                    Convert.ToDateTime(Datepicker.SelectedDate.ToString());
                            if (TBRemarks.Text != null || TBRemarks.Text != "")
                                _dsClosed.Rows[rowid]["CD_REMARKS"] = TBRemarks.Text;
                            if (LockVal == true)
                            {
                                _dsClosed.Rows[rowid]["CD_LOCK"] = "1";
                            }
                            else
                            {
                                _dsClosed.Rows[rowid]["CD_LOCK"] = "0";
                            }

                            // Rows that came from the database become EditRow so that
                            // TopSave_Click sends them to _CD.Update; InsertRow rows keep their
                            // status.
                            if (_dsClosed.Rows[rowid]["RowStatus"].ToString() == "DatabaseRow")
                                _dsClosed.Rows[rowid]["RowStatus"] = "EditRow";
                        }
                        // If the edited row is now locked, the "CheckBox1" box is ticked on every
                        // grid item.
                        foreach (GridDataItem item1 in CloseDateGrid.MasterTableView.Items)
                        {


                            if (_dsClosed.Rows[rowid]["CD_LOCK"].ToString() == "1")
                            {
                                CheckBox CheckBox1 = item1.FindControl("CheckBox1") as CheckBox;
                                CheckBox1.Checked = true;

                            }
                        }
                    }
                    else
                    { 
                        // Shown when the row's stored lock value is not "0"; the table row is left
                        // unchanged.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Locked Dates cannt be edited", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        }
            }
        }

        /// <summary>
        /// Sends the stored closed dates as a downloadable text file named ClosedDates.txt,
        /// formatted by UXUtilities.Export.
        /// </summary>
        protected void Export_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            // The export reads straight from the data layer, so unsaved grid edits are not
            // included.
            var _data = _CD.LockedDates().GetMaster();
            var ds = (DataSet) _data;
            var txt = UXUtilities.Export(ds);
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition", "attachment;filename=ClosedDates.txt");
            Response.Charset = "";
            Response.ContentType = "application/text";
            Response.Output.Write(txt);
            Response.Flush();
            // Response.End stops the request after the flush, so the file is the whole response
            // and none of the page markup is rendered.
            Response.End();

        }
        /// <summary>
        /// Reads an uploaded file into the grid's working table and rebinds the grid. If no file
        /// was posted, the handler only clears the message area.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            if (FileUploadControl.HasFile)
            {
                // The upload is saved under a new GUID name in the temp folder, keeping only the
                // original extension, so the client's file name is never used as a path.
                var RLgsavepath = Path.Combine(Path.GetTempPath(),
                    Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUploadControl.FileName)));
                FileUploadControl.PostedFile.SaveAs(RLgsavepath);
                var pathToCSV = RLgsavepath;
                var rptpath = RLgsavepath;
                // The temp file is read by UXUtilities.Import and deleted right after, so it does
                // not remain on the server.
                var data = UXUtilities.Import(8, "CLOSEDDATES", rptpath);
                File.Delete(RLgsavepath);
                data.Tables[0].Columns.Add(new DataColumn("RowIndex", typeof(int)));
                var row = 0;
                var _closeDate = new GL_CLOSEDDT();
                IBLCities _city = new Cities();
                IEnvelope objEntityDT = new Envelope();
                var recCount = 0;
                // Rows are appended to the ViewState table, which must already have been set by
                // BindGrid or DeleteBindGrid.
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                DataRow dr = null;
                try
                {
                    if (data.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow in data.Tables[0].Rows)
                        {
                            // Only the six CD_ columns are copied. RowIndex and RowStatus are left
                            // unset, so these rows are not picked up by the InsertRow and EditRow
                            // selections in TopSave_Click.
                            dr = _dsClosed.NewRow();
                            dr["CD_DATE"] = drow["CD_DATE"];
                            dr["CD_REMARKS"] = drow["CD_REMARKS"];
                            dr["CD_LOCK"] = drow["CD_LOCK"];
                            dr["CD_APPCODE"] = drow["CD_APPCODE"];
                            dr["CD_CREATEDBY"] = drow["CD_CREATEDBY"];
                            dr["CD_CREATEDWHEN"] = drow["CD_CREATEDWHEN"];           
                            _dsClosed.Rows.Add(dr);
                            // recCount is set to 1 for every imported row, so the success message
                            // is what each pass writes.
                            recCount = 1;
                            if (recCount == 1)
                            {
                                iSherp_Core.Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                            }
                            else
                            {
                                iSherp_Core.Utilities.SetMessage(lblMessage, "Import Fail", MessageType.Error);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = false;
                                imgerror.Visible = true;
                            }
                        }
                        // The grid is rebound from the updated table only when the import returned
                        // at least one row.
                        CloseDateGrid.DataSource = _dsClosed;
                        CloseDateGrid.DataBind();
                    }
                }
                catch (Exception ex)
                {
                    // This exact exception text is mapped to a "records already exist" message;
                    // every other exception shows its own message.
                    if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        var mssg = "Some of them records has already exist";
                        iSherp_Core.Utilities.SetMessage(lblMessage, mssg, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
            }

        }
        /// <summary>
        /// Adds one InsertRow row for each day from FromDate to ToDate, inclusive, drops any date
        /// already in the table, renumbers RowIndex and rebinds the grid.
        /// </summary>
        protected void Insert_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // Validations shows its own message on failure, so nothing else is done when it
                // returns false.
                var valid = Validations();
                if (valid)
                {
                    var from =
                        Convert.ToDateTime(FromDate.SelectedDate
                            .ToString());
                    var toDate = Convert.ToDateTime(ToDate.SelectedDate.ToString());
                    var _newDataTable = (DataTable)ViewState["_dsClosed"];
                    DataRow dr = null;
                    // New rows are numbered on from the existing count; this numbering is
                    // temporary because all rows are renumbered after duplicates are removed.
                    var ClosedDateCount = _newDataTable.Rows.Count + 1;

                    // Both ends are compared by .Date, so the times are ignored. For example, the
                    // 1st to the 3rd adds three rows: the 1st, 2nd and 3rd.
                    for (var Date = @from.Date; Date.Date <= toDate.Date; Date = Date.AddDays(1))
                    {
                        dr = _newDataTable.NewRow();
                        dr["CD_DATE"] = Date.Date;
                        dr["RowIndex"] = ClosedDateCount;
                        dr["RowStatus"] = "InsertRow";
                        _newDataTable.Rows.Add(dr);
                        ClosedDateCount++;
                    }
                    // Existing rows come before the appended ones, so where a new day matches a
                    // stored date it is the new row that is found as a duplicate and removed.
                    var datarows = _newDataTable;
                    var hashtable = new Hashtable();
                    var duplicateList = new ArrayList();

                    //iterate through the rows of the source table and collect duplicate dates
                    foreach (DataRow drow in datarows.Rows)
                    {
                        if (hashtable.Contains(drow["CD_DATE"])) duplicateList.Add(drow);
                        else hashtable.Add(drow["CD_DATE"], string.Empty);
                    }
                    //iterate through each duplicate entry
                    foreach (DataRow dr1 in duplicateList)
                        //and remove it from the data table
                        _newDataTable.Rows.Remove(dr1);
                    // Renumbering from 1 keeps RowIndex equal to grid ItemIndex + 1. For example,
                    // rows 1..5 with row 4 removed become 1..4.
                    var newRowIndex = 1;
                    foreach (DataRow renumberRow in _newDataTable.Rows)
                        renumberRow["RowIndex"] = newRowIndex++;
                    // The table is the same object held in ViewState, so the rebound grid and
                    // later postbacks see the added rows.
                    CloseDateGrid.DataSource = _newDataTable;
                    CloseDateGrid.DataBind();
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    TopControl.TopDeleteEnabled = true;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }

        /// <summary>
        /// Writes a row's newly picked date into the ViewState table row with the same RowIndex,
        /// marks a database row as EditRow and rebinds. Then it sets which row editors are enabled.
        /// </summary>
        protected void Datepicker_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
                // The sender is the picker that changed; its NamingContainer is the grid row it
                // belongs to.
                var date = (RadDatePicker)sender;
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                var date1 = date.SelectedDate.ToString();
                var value = Convert.ToDateTime(date1);
                // The grid is disabled during the update and enabled again once the rebind is
                // done.
                CloseDateGrid.Enabled = false;
                if (_dsClosed != null)
                {
                    // ItemIndex is 0-based and RowIndex starts at 1, so grid row 2 matches
                    // RowIndex 3.
                    var item = (GridDataItem)date.NamingContainer;
                    var rowid = item.ItemIndex;
                    var index = rowid + 1;
                    // Select normally returns one row, since RowIndex values are kept unique and
                    // contiguous.
                    foreach (var dr in _dsClosed.Select("RowIndex=" + index))
                    {

                        dr["CD_DATE"] = value;
                        // Only DatabaseRow is changed: InsertRow rows stay inserts and EditRow
                        // rows stay edits.
                        if (dr["RowStatus"].ToString() == "DatabaseRow")
                        {
                            dr["RowStatus"] = "EditRow";
                            
                        }
                        // The table is committed first because SetModified only works on a row in
                        // the Unchanged state.
                        _dsClosed.AcceptChanges();
                        dr.SetModified();
                        ViewState["_dsClosed"] = _dsClosed;

                        CloseDateGrid.DataSource = _dsClosed;
                        CloseDateGrid.DataBind();
                    }

                }
                CloseDateGrid.Enabled = true;

                // Unlocked rows get enabled editors. Locked rows are disabled only while still
                // DatabaseRow; locked rows added or edited in this session keep their rendered
                // state.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {
                    var Datepicker1 = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks = item.FindControl("TBRemarks") as TextBox;
                    var CBLock = item.FindControl("CBLock") as CheckBox;
                    var st = ((GridEditableItem)item).GetDataKeyValue("RowStatus").ToString();
                    if (CBLock.Checked == false)
                    {
                        Datepicker1.Enabled = true;
                        TBRemarks.Enabled = true;
                        CBLock.Enabled = true;
                    }
                    else if (CBLock.Checked == true && st == "DatabaseRow")
                    {
                        Datepicker1.Enabled = false;
                        TBRemarks.Enabled = false;

                        CBLock.Enabled = false;
                    }


                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Copies a row's edited remarks into the matching ViewState table row, marks a database
        /// row as EditRow and rebinds, using the same steps as Datepicker_SelectedDateChanged.
        /// </summary>
        protected void TBRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid stays disabled during the update and is turned back on after the
                // rebind.
                CloseDateGrid.Enabled = false;
                var TBRemarks = (TextBox)sender;
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                if (_dsClosed != null)
                {
                    // The row is found as RowIndex = ItemIndex + 1, the same rule the date and
                    // lock handlers use.
                    var item = (GridDataItem)TBRemarks.NamingContainer;
                    var rowid = item.ItemIndex;
                    var index = rowid + 1;
                    foreach (var dr in _dsClosed.Select("RowIndex=" + index))
                    {

                        // The remarks box text is stored as it is, and an empty box writes an
                        // empty string.
                        dr["CD_REMARKS"] = TBRemarks.Text;
                        if (dr["RowStatus"].ToString() == "DatabaseRow")
                            dr["RowStatus"] = "EditRow";
                        _dsClosed.AcceptChanges();
                        dr.SetModified();
                        ViewState["_dsClosed"] = _dsClosed;
                        
                        CloseDateGrid.DataSource = _dsClosed;
                        CloseDateGrid.DataBind();
                    }

                }
                CloseDateGrid.Enabled = true;
                // Applies the same enable rule as the date handler: unlocked rows are editable,
                // and locked DatabaseRow rows are disabled.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {
                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks1 = item.FindControl("TBRemarks") as TextBox;
                    var CBLock = item.FindControl("CBLock") as CheckBox;
                    var st = ((GridEditableItem)item).GetDataKeyValue("RowStatus").ToString();
                    if (CBLock.Checked == false)
                    {
                        Datepicker.Enabled = true;
                        TBRemarks1.Enabled = true;
                        CBLock.Enabled = true;
                    }
                    else if (CBLock.Checked == true && st == "DatabaseRow")
                    {
                        Datepicker.Enabled = false;
                        TBRemarks1.Enabled = false;
                        CBLock.Enabled = false;
                    }

                    
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Writes a row's lock checkbox into CD_LOCK as "1" or "0", marks a database row as EditRow
        /// and rebinds. It then applies the same editor enable rule as the other row handlers.
        /// </summary>
        protected void CBLock_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid stays disabled while the table row is updated and is enabled again
                // after the rebind.
                CloseDateGrid.Enabled = false;
                var CBLock = (CheckBox)sender;
                var _dsClosed = (DataTable)ViewState["_dsClosed"];
                if (_dsClosed != null)
                {
                    var item = (GridDataItem)CBLock.NamingContainer;
                    var rowid = item.ItemIndex;
                    var index = rowid + 1;
                    // The checkbox's grid row gives the RowIndex to update: ItemIndex + 1.
                    foreach (var dr in _dsClosed.Select("RowIndex=" + index))
                    {

                        // The lock state is stored as the string "1" or "0", the values that
                        // TopSave_Click, ItemDataBound and CloseDateGrid_ItemCommand compare
                        // against.
                        if (CBLock.Checked)
                        {
                            dr["CD_LOCK"] = "1";
                        }
                        else
                        {
                            dr["CD_LOCK"] = "0";
                        }
                        if (dr["RowStatus"].ToString() == "DatabaseRow")
                        {
                            dr["RowStatus"] = "EditRow";
                           
                        }
                            
                        // The table is committed first because SetModified only works on a row in
                        // the Unchanged state.
                        _dsClosed.AcceptChanges();
                        dr.SetModified();
                        ViewState["_dsClosed"] = _dsClosed;
                       
                        CloseDateGrid.DataSource = _dsClosed;
                        CloseDateGrid.DataBind();
                    }

                }
                CloseDateGrid.Enabled = true;
                // A box locked in this session leaves the row EditRow, so its editors stay enabled
                // until the save reloads it as DatabaseRow.
                foreach (GridDataItem item in CloseDateGrid.MasterTableView.Items)
                {
                    var Datepicker = item.FindControl("Datepicker") as RadDatePicker;
                    var TBRemarks1 = item.FindControl("TBRemarks") as TextBox;
                    var CBLock1 = item.FindControl("CBLock") as CheckBox;
                    var st = ((GridEditableItem)item).GetDataKeyValue("RowStatus").ToString();
                    if (CBLock1.Checked == false)
                    {
                        Datepicker.Enabled = true;
                        TBRemarks1.Enabled = true;
                        CBLock1.Enabled = true;
                    }
                    else if (CBLock1.Checked == true && st == "DatabaseRow")
                    {
                        Datepicker.Enabled = false;
                        TBRemarks1.Enabled = false;
                        CBLock1.Enabled = false;
                    }


                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
           

        }
    }
}
