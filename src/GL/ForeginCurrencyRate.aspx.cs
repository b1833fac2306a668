/*
 * Maintains the foreign currency master records of one company and their exchange rates, in an
 * ASP.NET Web Forms page built on Telerik grids. RadGrid1 lists currencies through custom paging.
 * Picking a currency fills the detail boxes, the twelve-row period-wise grid RadGridCtype and the
 * date-wise grid RadGridDateWise. The toolbar handlers switch between view, NEW and EDIT modes,
 * and the mode is held as text in the InsertOrUpdate box. Date-wise edits, adds and spreadsheet
 * uploads all work on a DataTable kept in Session["CurrentData"], which is reset to null whenever
 * a fresh record starts. TopSave_Click validates the form, then writes the master row, the period
 * rows and the date-wise rows in that order. Rate columns 1 to 5 belong to the first five listed
 * currencies, whose codes sit in Hcurr1 to Hcurr5, and Crystal reports for three listings are
 * built from a parameterized filter.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using AceOleDb;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Inventory;
using iSherp_Core.Sys;
using GLSetup;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using Schema_Classes =iSherp_Core.Schema_Classes;

namespace alroRex.GL
{
    public partial class IForeginCurrencyRate :Page
    {
        #region Initializations
        /// <summary>
        /// Business-layer objects for period-wise rates, date-wise rates and the currency master. A
        /// page instance is created for each request, so these are new on every postback. Several
        /// methods declare locals with the same names, and those locals shadow these fields inside
        /// their bodies.
        /// </summary>
        IBLPeriodWise _bpw = (new BLForeignCurrRatePeriodWise());
        IBLDateWise _bl1 = (new BLForeignCurrRateDateWise());
        IBLForeignCurrencyType _bls = (new ForeginCurrencyType());

        /// <summary>
        /// The null-conditional read yields null when the named entry is missing from configuration
        /// instead of throwing. These two page-level strings are not read by the shown methods;
        /// TopSave_Click reads the same entries again into locals.
        /// </summary>
        string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
        
        /// <summary>
        /// A second currency-master object. TopEdit_Click and the end of TopSave_Click reload the
        /// currency list through it. _dsGetAll1 receives the full list that TopSave_Click reloads
        /// after a successful NEW insert.
        /// </summary>
        IBLForeignCurrencyType IFCT = new ForeginCurrencyType();
        DataSet _dsGetAll1 = new DataSet();

        /// <summary>
        /// Rep currency number parsed from Num_REP_CURRNO inside Validation just before each
        /// duplicate check. It starts at zero on every request.
        /// </summary>
        private decimal repcur = 0;
        #endregion

        /// <summary>
        /// Wires the toolbar events during Init, so the handlers are attached before ASP.NET raises
        /// postback events, which it does after Load. Without this call every toolbar button would
        /// post back and do nothing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        #region Page Events
        /// <summary>
        /// On first load only, the code fills the currency list, selects its first row and shows
        /// that currency's period and date-wise rates, the rate-type dropdown and the rate basis
        /// radios. The block after the IsPostBack test runs on every request. It hides toolbar
        /// buttons this page never offers and turns Save and Undo off. Load runs before postback
        /// event handlers, so a handler that runs afterwards can still turn Save and Undo back on
        /// for that response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!(IsPostBack))
                {

                    // Multipart encoding lets FileUpload1 post the spreadsheet read by
                    // btnUpload_Click.
                    Form.Enctype = "multipart/form-data";

                    // Clears any message text left in view state and hides both status icons for
                    // the first render.
                    Utilities.SetMessage(lblMessage, "", MessageType.Warning);
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    imgerror.Visible = false;

                    // With no working table in Session, the date-wise row commands reload the
                    // stored rows from the database the first time they run.
                    Session["CurrentData"] = null;

                    IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                    DataSet _dsGetAll = (_bls.GetAllFcRateType().GetMaster());
                    // The rate grids have exactly five currency columns, so New is disabled once
                    // the master list holds five or more rows. TopSave_Click, TopDelete_Click,
                    // TopEdit_Click and ViewBtn_Click repeat this check after they change or
                    // reload the list.
                    if (_dsGetAll.Tables[0].Rows.Count >= 5)
                    {
                        TopControl.TopNewEnabled = false;
                    }
                    // The page opens in view mode. The detail boxes, both rate-basis radios and
                    // the date-wise tab stay read-only until New or Edit is clicked.
                    Txt_Code.Enabled = false;
                    Txt_description.Enabled = false;
                    Txt_CR_SYMBOL.Enabled = false;
                    Num_REP_CURRNO.Enabled = false;
                    Txt_FRAC_NAME.Enabled = false;
                    rdo_period.Enabled = false;
                    rdo_date.Enabled = false;
                    RadPageView3.Enabled = false;
                    // Loads the first page of currencies into the grid's DataSource. The DataBind
                    // on the next line is needed because GridPopulationCustomPaging only assigns
                    // the source.
                    GridPopulationCustomPaging("CR_CODE", "CR_TITLE", RadGrid1, _bls);
                    RadGrid1.DataBind();
                    if (RadGrid1.MasterTableView.Items.Count > 0)
                    {
                        // Selecting row 0 gives later requests a current currency. Its code goes
                        // into AccCode here, while AccountCode is left for the selection and edit
                        // handlers to set.
                        RadGrid1.MasterTableView.Items[0].Selected = true;
                        // Cells are read by position: 2 = code, 3 = title, 4 = hundredth-part
                        // name, 5 = rep currency no., 6 = symbol. Reordering the grid columns
                        // breaks this. Empty cells render as "&nbsp;", which is stripped here.
                        AccCode.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        string title = RadGrid1.MasterTableView.Items[0].Cells[3].Text.ToString();
                        string frac_Name = RadGrid1.MasterTableView.Items[0].Cells[4].Text.ToString();
                        string rep_No = RadGrid1.MasterTableView.Items[0].Cells[5].Text.ToString().Replace("&nbsp;", "");
                        string symbol = RadGrid1.MasterTableView.Items[0].Cells[6].Text.ToString().Replace("&nbsp;", "");
                        Txt_Code.Text = (AccCode.Value);
                        Txt_description.Text = (title);
                        Txt_FRAC_NAME.Text = (frac_Name);
                        Num_REP_CURRNO.Text = (rep_No);
                        Txt_CR_SYMBOL.Text = (symbol);
                        // Stored period-wise rows for the first currency. When none are stored,
                        // SetInitialRow supplies twelve zero-rate periods as the source instead.
                        DataSet dataSet = (_bpw.GetFcRatePeriodWiseById(Txt_Code.Text).GetMaster());
                        if (dataSet.Tables[0].Rows.Count != 0)
                        {
                            RadGridCtype.DataSource = dataSet;
                        }
                        else
                        {
                            SetInitialRow();
                        }
                        // Headers are set before binding, so columns past the number of currencies
                        // carry the "*Not Allowed*" marker, which PeriodwiseHeaderText then hides.
                        PeriodwiseHeaderText();
                        RadGridCtype.DataBind();
                    }

                    // Rate types feed ddlForeignCurr. Its value field is FCT_CODE, which
                    // TopSave_Click stores in CD_FC_RATE_TYPE and
                    // ddlForeignCurr_SelectedIndexChanged1 filters by. When no rate types exist
                    // the dropdown stays empty.
                    IBLFCRateType _blRateType = new FCRateType();
                    DataSet _dsGetAll1 = (_blRateType.GetAllFcRateType().GetMaster());
                    if (_dsGetAll1.Tables[0].Rows.Count > 0)
                    {

                        ddlForeignCurr.DataSource = _dsGetAll1;
                        ddlForeignCurr.DataValueField = "FCT_CODE";
                        ddlForeignCurr.DataTextField = "FCT_DESC";
                        ddlForeignCurr.DataBind();
                    }

                    DataSet _ds = new DataSet();
                    _ds = (_bl1.GetAllFcRateDateWiseById(Txt_Code.Text).GetMaster());

                    // Whether or not date-wise rows exist, the date-wise grid is shown disabled in
                    // view mode.
                    if (_ds.Tables[0].Rows.Count != 0)
                    {
                        RadGridDateWise.DataSource = _ds;
                        RadGridDateWise.Enabled = false;
                    }
                    else
                    {
                        SetInitialRow();
                        RadGridDateWise.Enabled = false;
                    }
                    DatewiseHeaderText();
                    RadGridDateWise.DataBind();
                    // After binding, the rate column of the currency being shown is forced to 1
                    // and locked, and the footer's add controls are hidden.
                    DisableDatewiseCurrTitleItems();
                    DisableDatewiseCurrTitleFooter();

                    //Specify rate format
                    UXUtilities.GLParameters();
                    // GLParameters fills Parameters.PAR_EXCH_RATE_BASE. "1" starts with the
                    // date-wise radio checked and "2" with the period radio; any other value
                    // leaves both radios unchecked.
                    if (Parameters.PAR_EXCH_RATE_BASE == "1")
                        rdo_date.Checked = true;
                    else if (Parameters.PAR_EXCH_RATE_BASE == "2")
                        rdo_period.Checked = true;


                }

                // These toolbar buttons are hidden on every request, postbacks included, so no
                // handler on this page can show them again for a response.
                TopControl.TopClearVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopDeleteVisible = false;

                imgsuccess.Visible = false;
                imgerror.Visible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;

            }
            catch (Exception ex)
            {
                // Errors are logged, and the exception text appears in lblMessage together with
                // the error icon.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            
        }
        #endregion
        #region Grid Events
        /// <summary>
        /// Telerik raises this event whenever the grid needs rows, such as on paging, sorting,
        /// filtering or Rebind. The helper supplies only the requested page plus the total count
        /// the pager needs.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("CR_CODE", "CR_TITLE", RadGrid1, _bls);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }

        }
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e) {}
        /// <summary>
        /// Both rate grids always receive an explicit DataSource before DataBind, so this handler
        /// supplies nothing.
        /// </summary>
        protected void RadGridCtype_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {}
        /// <summary>
        /// Runs once for every bound row of the period grid and reads the currency master list from
        /// the database on each call. It records the codes of the first five currencies in Hcurr1
        /// to Hcurr5, which the lock-to-1 code elsewhere compares with AccountCode. It then
        /// re-applies the period headers and column visibility.
        /// </summary>
        protected void RadGridCtype_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                string temp = "";

                IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                DataSet _dsGetAll3 = (_bls.GetAllFcRateType().GetMaster());
                DataTable dt = _dsGetAll3.Tables[0];

                // Totalcurr counts down the currencies still to map, so a row index is read only
                // while a currency remains. Example with three currencies: at 3 Hcurr1 is set, at
                // 2 Hcurr2, at 1 Hcurr3, and at 0 the checks stop before Rows[3] is read. Hcurr4
                // and Hcurr5 keep whatever value they already held, and a sixth currency never
                // gets a field.
                int Totalcurr = dt.Rows.Count;
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = e.Item as GridDataItem;
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    string textE = Currency1.Text;
                    string hiddenValue = Currency1.Text; ;
                    if (dt != null)
                    {
                        if (Totalcurr != 0 && dt.Rows[0]["CR_CODE"].ToString() != null)
                        {
                            Hcurr1.Value = dt.Rows[0]["CR_CODE"].ToString();
                            Totalcurr -= 1;
                        }
                        if (Totalcurr != 0 && dt.Rows[1]["CR_CODE"].ToString() != null && Totalcurr != 0)
                        {
                            Hcurr2.Value = dt.Rows[1]["CR_CODE"].ToString();
                            Totalcurr -= 1;
                        }
                        if (Totalcurr != 0 && dt.Rows[2]["CR_CODE"].ToString() != null && Totalcurr != 0)
                        {
                            Hcurr3.Value = dt.Rows[2]["CR_CODE"].ToString();
                            Totalcurr -= 1;
                        }
                        if (Totalcurr != 0 && dt.Rows[3]["CR_CODE"].ToString() != null && Totalcurr != 0)
                        {
                            Hcurr4.Value = dt.Rows[3]["CR_CODE"].ToString();
                            Totalcurr -= 1;
                        }
                        if (Totalcurr != 0 && dt.Rows[4]["CR_CODE"].ToString() != null && Totalcurr != 0)
                        {
                            Hcurr5.Value = dt.Rows[4]["CR_CODE"].ToString();
                            Totalcurr -= 1;
                        }
                    }
                    // PeriodwiseHeaderText hides every marker column. The loop below then shows
                    // again every column whose header is a real title.
                    PeriodwiseHeaderText();

                    // The foreach casts each column to GridTemplateColumn, so every column of this
                    // grid is expected to be a template column.
                    foreach (GridTemplateColumn dcol in RadGridCtype.MasterTableView.Columns)
                    {
                        if (dcol != null)
                        {
                            string col = dcol.HeaderText.ToString();
                            // Marker columns only get Display turned off here. Display hides a
                            // column in the browser, while Visible controls whether it is rendered
                            // at all.
                            if (col == "*Not Allowed*")
                            {
                                dcol.Display = false;
                            }
                            else
                            {
                                dcol.Visible = true;
                                dcol.Display = true;
                            }
                        }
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
            
        }
        /// <summary>
        /// Like the period grid, the date-wise grid is always given a DataSource explicitly before
        /// it is bound.
        /// </summary>
        protected void RadGridDateWise_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }
        /// <summary>
        /// Re-applies the currency titles as date-wise headers each time an item is bound.
        /// </summary>
        protected void RadGridDateWise_ItemDataBound(object sender, GridItemEventArgs e)
        {
            DatewiseHeaderText();
            
        }
        /// <summary>
        /// Handles the date-wise grid's row commands (Edit, Cancel, Update, Delete) and its footer
        /// commands (AddNew, UpdateRow). Commands that change data work on the DataTable in
        /// Session["CurrentData"], or load it from the database when none exists yet. They then
        /// rebind the grid from it and store it back, so changes pile up across postbacks and reach
        /// the database only when Save runs. Row commands address rows by ItemIndex, which has to
        /// match the row's position in that table.
        /// </summary>
        protected void RadGridDateWise_ItemCommand(object source, GridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName.Equals("EditDateWise"))
                {
                    // EditDateWise swaps Edit and Delete for Update and Cancel and turns the row's
                    // labels into editable text boxes. No data is read or written at this step.
                    GridDataItem item = (GridDataItem)e.Item;
                    ImageButton lnkUpdate =(ImageButton)item["Action"].FindControl("lnkUpdateDateWise");
                    ImageButton lnkCancel =(ImageButton)item["Action"].FindControl("lnkCancelDateWise");
                    ImageButton lnkEdit =(ImageButton)item["Action"].FindControl("lnkEditDateWise");
                    ImageButton lnkDelete = (ImageButton)item["Action"].FindControl("lnkDeleteDateWise");
                   

                    RadDatePicker RDP1 = (RadDatePicker)item["CD_DATE"].FindControl("rdpAddDate");
                    RadDatePicker RDP2 = item["CD_DATE"].FindControl("rdpAddDate") as RadDatePicker;
                    Label date = (Label)item["CD_DATE"].FindControl("lblDate");
                    RadTextBox TXT_date = (RadTextBox)item["CD_DATE"].FindControl("TXT_date");
                    Label Lcurr1 = (Label)item["Currency1"].FindControl("lblCURR1");
                    TextBox txtcurr1 = (TextBox)item["Currency1"].FindControl("TXT_CURR1");
                    Label Lcurr2 = (Label)item["Currency2"].FindControl("lblCURR2");
                    TextBox txtcurr2 = (TextBox)item["Currency2"].FindControl("TXT_CURR2");
                    Label Lcurr3 = (Label)item["Currency3"].FindControl("lblCURR3");
                    TextBox txtcurr3 = (TextBox)item["Currency3"].FindControl("TXT_CURR3");
                    Label Lcurr4 = (Label)item["Currency4"].FindControl("lblCURR4");
                    TextBox txtcurr4 = (TextBox)item["Currency4"].FindControl("TXT_CURR4");
                    Label Lcurr5 = (Label)item["Currency5"].FindControl("lblCURR5");
                    TextBox txtcurr5 = (TextBox)item["Currency5"].FindControl("TXT_CURR5");

                    // Button state is kept on the server controls, so the swap lasts across
                    // postbacks until Update or Cancel changes it back.
                    lnkEdit.Visible = false;
                    lnkDelete.Visible = false;
                    lnkCancel.Visible = true;
                    lnkUpdate.Visible = true;

                    date.Visible = false;
                    Lcurr1.Visible = false;
                    Lcurr2.Visible = false;
                    Lcurr3.Visible = false;
                    Lcurr4.Visible = false;
                    Lcurr5.Visible = false;
                    TXT_date.Visible = true;
                    txtcurr1.Visible = true;
                    txtcurr2.Visible = true;
                    txtcurr3.Visible = true;
                    txtcurr4.Visible = true;
                    txtcurr5.Visible = true;
                    TXT_date.Enabled = true;
                    txtcurr1.Enabled = true;
                    txtcurr2.Enabled = true;
                    txtcurr3.Enabled = true;
                    txtcurr4.Enabled = true;
                    txtcurr5.Enabled = true;

                    // The base-currency lock runs after the boxes are enabled, so the box for the
                    // currency itself ends up disabled at 1.
                    DisableDatewiseCurrTitleItems();
                    DisableDatewiseCurrTitleFooter();

                    RadGridDateWise.Enabled = true;
                }
                else if (e.CommandName.Equals("CancelDateWise"))
                {

                    // CancelDateWise restores Edit and Delete and leaves the row's text boxes
                    // visible but disabled. The grid is not rebound here, so text typed during the
                    // edit stays in the boxes.
                    GridDataItem item1 = (GridDataItem)e.Item;

                    ImageButton lnkUpdate =(ImageButton)item1["Action"].FindControl("lnkUpdateDateWise");
                    ImageButton lnkCancel = (ImageButton)item1["Action"].FindControl("lnkCancelDateWise");
                    ImageButton lnkEdit = (ImageButton)item1["Action"].FindControl("lnkEditDateWise");
                    ImageButton lnkDelete = (ImageButton)item1["Action"].FindControl("lnkDeleteDateWise");
                    
                    Label date = (Label)item1["CD_DATE"].FindControl("lblDate");
                    RadTextBox TXT_date = (RadTextBox)item1["CD_DATE"].FindControl("TXT_date");
                    Label Lcurr1 = (Label)item1["Currency1"].FindControl("lblCURR1");
                    TextBox txtcurr1 = (TextBox)item1["Currency1"].FindControl("TXT_CURR1");
                    Label Lcurr2 = (Label)item1["Currency2"].FindControl("lblCURR2");
                    TextBox txtcurr2 = (TextBox)item1["Currency2"].FindControl("TXT_CURR2");
                    Label Lcurr3 = (Label)item1["Currency3"].FindControl("lblCURR3");
                    TextBox txtcurr3 = (TextBox)item1["Currency3"].FindControl("TXT_CURR3");
                    Label Lcurr4 = (Label)item1["Currency4"].FindControl("lblCURR4");
                    TextBox txtcurr4 = (TextBox)item1["Currency4"].FindControl("TXT_CURR4");
                    Label Lcurr5 = (Label)item1["Currency5"].FindControl("lblCURR5");
                    TextBox txtcurr5 = (TextBox)item1["Currency5"].FindControl("TXT_CURR5");

                    lnkUpdate.Visible = false;
                    lnkDelete.Visible = true;
                    lnkCancel.Visible = false;
                    lnkEdit.Visible = true;

                    Lcurr1.Visible = false;
                    Lcurr2.Visible = false;
                    Lcurr3.Visible = false;
                    Lcurr4.Visible = false;
                    Lcurr5.Visible = false;


                    txtcurr1.Visible = true;
                    txtcurr2.Visible = true;
                    txtcurr3.Visible = true;
                    txtcurr4.Visible = true;
                    txtcurr5.Visible = true;
                    txtcurr1.Enabled = false;
                    txtcurr2.Enabled = false;
                    txtcurr3.Enabled = false;
                    txtcurr4.Enabled = false;
                    txtcurr5.Enabled = false;


                } 
                else if (e.CommandName.Equals("UpdateDateWise"))
                {
                    // UpdateDateWise copies the rates typed in this row into the working table at
                    // the same position, then shows the row read-only again.
                    IEnvelope _Envlop = new Envelope();
                    IBLDateWise _blAllocate = (new BLForeignCurrRateDateWise());
                    int count = 0;

                    GridDataItem item1 = (GridDataItem)e.Item;
                    // The row's date comes from the grid's data keys, not from the date box. An
                    // update therefore keeps the date that the row was bound with.
                    string date1 = item1.OwnerTableView.DataKeyValues[item1.ItemIndex]["CD_DATE"].ToString();
                    ImageButton lnkUpdate =(ImageButton)item1["Action"].FindControl("lnkUpdateDateWise");
                    ImageButton lnkCancel =(ImageButton)item1["Action"].FindControl("lnkCancelDateWise");
                    ImageButton lnkEdit = (ImageButton)item1["Action"].FindControl("lnkEditDateWise");
                    ImageButton lnkDelete = (ImageButton)item1["Action"].FindControl("lnkDeleteDateWise");
                    Label date = (Label)item1["CD_DATE"].FindControl("lblDate");
                    RadTextBox TXT_date = (RadTextBox)item1["CD_DATE"].FindControl("TXT_date");
                    Label Lcurr1 = (Label)item1["Currency1"].FindControl("lblCURR1");
                    TextBox txtcurr1 = (TextBox)item1["Currency1"].FindControl("TXT_CURR1");
                    Label Lcurr2 = (Label)item1["Currency2"].FindControl("lblCURR2");
                    TextBox txtcurr2 = (TextBox)item1["Currency2"].FindControl("TXT_CURR2");
                    Label Lcurr3 = (Label)item1["Currency3"].FindControl("lblCURR3");
                    TextBox txtcurr3 = (TextBox)item1["Currency3"].FindControl("TXT_CURR3");
                    Label Lcurr4 = (Label)item1["Currency4"].FindControl("lblCURR4");
                    TextBox txtcurr4 = (TextBox)item1["Currency4"].FindControl("TXT_CURR4");
                    Label Lcurr5 = (Label)item1["Currency5"].FindControl("lblCURR5");
                    TextBox txtcurr5 = (TextBox)item1["Currency5"].FindControl("TXT_CURR5");

                    
                    try
                    {
                        DataTable dt = new DataTable();
                        // With no working table yet, the stored rows are loaded. When one exists,
                        // unsaved changes from earlier commands are kept and extended.
                        if (Session["CurrentData"] == null)
                        {

                            IBLDateWise _blAllocate1 = (new BLForeignCurrRateDateWise());

                            DataSet _ds = (_blAllocate.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                            if (_ds.Tables[0].Rows.Count > 0)
                            {
                                dt = _ds.Tables[0];
                                // The edit grid lists only the current year's rows when any exist,
                                // so the table is narrowed the same way to keep ItemIndex aligned.
                                string start1 = UXUtilities.Curr_Year + "-01-01 12:00:00 AM";
                                string End1 = UXUtilities.Curr_Year + "-12-31 12:00:00 AM";
                                if (dt.Select("CD_DATE >'" + start1 + "' AND CD_DATE <'" + End1 + "'").Any())
                                {
                                    dt = dt.Select("CD_DATE >='" + start1 + "' AND CD_DATE <='" + End1 + "'").CopyToDataTable();
                                }
                            }
                            else
                            {
                                // When the database returns no rows dt becomes null. The row
                                // update below then throws, and the catch reports the error.
                                dt = null;
                            }
                        }
                        else
                        {
                            dt = (DataTable)Session["CurrentData"];
                        }

                        // Values are written by position: item1.ItemIndex has to point to the same
                        // row in dt as in the grid, which holds when dt is the table the grid was
                        // last bound from.
                        dt.Rows[item1.ItemIndex]["CD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        dt.Rows[item1.ItemIndex]["CD_CURR_CODE"] = AccountCode.Value.ToString();
                        dt.Rows[item1.ItemIndex]["CD_DATE"] = Convert.ToDateTime(date1.ToString()).Date;
                        // A blank rate box is stored as 0. Non-numeric text makes
                        // Convert.ToDecimal throw, and the catch reports the error.
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP1"] = !string.IsNullOrWhiteSpace(txtcurr1.Text) ? Convert.ToDecimal(txtcurr1.Text) : decimal.Zero;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP2"] = !string.IsNullOrWhiteSpace(txtcurr2.Text) ? Convert.ToDecimal(txtcurr2.Text) : decimal.Zero;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP3"] = !string.IsNullOrWhiteSpace(txtcurr3.Text) ? Convert.ToDecimal(txtcurr3.Text) : decimal.Zero;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP4"] = !string.IsNullOrWhiteSpace(txtcurr4.Text) ? Convert.ToDecimal(txtcurr4.Text) : decimal.Zero;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP5"] = !string.IsNullOrWhiteSpace(txtcurr5.Text) ? Convert.ToDecimal(txtcurr5.Text) : decimal.Zero;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP1AV"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP1LI"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP2AV"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP2LI"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP3AV"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP3LI"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP4AV"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP4LI"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP5AV"] = 0;
                        dt.Rows[item1.ItemIndex]["CD_EXCH_RATEREP5LI"] = 1;

                  
                        count = 1;
                        if (count == 1)
                        {

                            // Rebinding from dt shows the new values. Storing dt in Session then
                            // lets the next command and TopSave_Click see them.
                            RadGridDateWise.DataSource = dt;
                            DatewiseHeaderText();
                            RadGridDateWise.DataBind();
                            DisableDatewiseCurrTitleItems();
                            DisableDatewiseCurrTitleFooter();
                            Session["CurrentData"] = dt;
                             Utilities.SetMessage(lblMessage, "Record Updated Successfully ", MessageType.Error);

                            // After the update the row is back in read-only display, with its rate
                            // boxes visible but disabled.
                            lnkEdit.Visible = true;
                            lnkDelete.Visible = true;
                            lnkUpdate.Visible = false;
                            lnkCancel.Visible = false; 

                            date.Visible = false;
                            Lcurr1.Visible = false;
                            Lcurr2.Visible = false;
                            Lcurr3.Visible = false;
                            Lcurr4.Visible = false;
                            Lcurr5.Visible = false;
                            TXT_date.Visible = true;
                            txtcurr1.Visible = true;
                            txtcurr2.Visible = true;
                            txtcurr3.Visible = true;
                            txtcurr4.Visible = true;
                            txtcurr5.Visible = true;
                            txtcurr1.Enabled = false;
                            txtcurr2.Enabled = false;
                            txtcurr3.Enabled = false;
                            txtcurr4.Enabled = false;
                            txtcurr5.Enabled = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.AddError(ex);
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                } 
                else if (e.CommandName.Equals("DeleteDateWise"))
                {
                    // DeleteDateWise removes the clicked row from the working table only. The
                    // removal reaches the database when TopSave_Click rewrites the date-wise rows
                    // from the grid.
                    IBLDateWise _blAllocate = (new BLForeignCurrRateDateWise());

                    GridDataItem item1 = (GridDataItem)e.Item;
                    // The key date is read before any rebinding, while ItemIndex still refers to
                    // the clicked row.
                    string date2 = item1.OwnerTableView.DataKeyValues[item1.ItemIndex]["CD_DATE"].ToString();
                    int count = 0;
                    try
                    {
                        DataTable dt = new DataTable();

                        if (Session["CurrentData"] == null)
                        {
                            // Unlike UpdateDateWise, this path does not narrow the loaded rows to
                            // the current year.
                            DataSet _ds = (_blAllocate.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                            if (_ds.Tables[0].Rows.Count > 0)
                            {
                                dt = _ds.Tables[0];
                            }
                            else
                            {
                                dt = null;
                            }
                        }
                        else
                        {
                            dt = (DataTable)Session["CurrentData"];
                        }


                        RadGridDateWise.DataSource = dt;
                        DatewiseHeaderText();
                        RadGridDateWise.DataBind();

                        DisableDatewiseCurrTitleItems();
                        DisableDatewiseCurrTitleFooter();
                        // The row is removed only when its stored date text contains the clicked
                        // item's key date text. When nothing matches, count stays 0, and the table
                        // is neither rebound a second time nor stored.
                        if (dt.Rows[item1.ItemIndex]["CD_DATE"].ToString().Contains(date2))
                        {
                            dt.Rows.RemoveAt(item1.ItemIndex);
                            count = 1;
                        }
                        if (count == 1)
                        {
                            RadGridDateWise.DataSource = dt;
                            DatewiseHeaderText();
                            RadGridDateWise.DataBind();

                            DisableDatewiseCurrTitleItems();
                            DisableDatewiseCurrTitleFooter();
                            // Storing the shortened table in Session keeps the removal on the next
                            // postback and at Save.
                            Session["CurrentData"] = dt;
                           Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                            imgsuccess.Visible=true;
                            lblMessage.Visible = true;
                            imgerror.Visible = false;

                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.CommandName.Equals("AddNewDateWise"))
                {
                    // AddNewDateWise builds a new row from the footer's date picker and its five
                    // rate boxes, and appends it to the working table.
                    try
                    {

                        int count = 0;
                        IBLDateWise _blAllocate = (new BLForeignCurrRateDateWise());
                        IEnvelope _Envlop = new Envelope();
                        GridFooterItem item = (GridFooterItem)e.Item;

                        RadDatePicker RDP1 = (RadDatePicker)item["CD_DATE"].FindControl("rdpAddDate");
                        TextBox TXTADDCURR1 = (TextBox)item["Currency1"].FindControl("TXT_ADDCURR1");
                        TextBox TXTADDCURR2 = (TextBox)item["Currency2"].FindControl("TXT_ADDCURR2");
                        TextBox TXTADDCURR3 = (TextBox)item["Currency3"].FindControl("TXT_ADDCURR3");
                        TextBox TXTADDCURR4 = (TextBox)item["Currency4"].FindControl("TXT_ADDCURR4");
                        TextBox TXTADDCURR5 = (TextBox)item["Currency5"].FindControl("TXT_ADDCURR5");
                        RDP1.Enabled = true;
                        RDP1.Visible = true;

                        DataTable dt = new DataTable();
                        if (Session["CurrentData"] == null)
                        {
                            // With no working table the stored rows are loaded in full. This path
                            // does not narrow them to the current year as UpdateDateWise does.
                            DataSet _ds = (_blAllocate.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                            dt = _ds.Tables[0];
                        }
                        else
                        {
                            dt = (DataTable)Session["CurrentData"];
                        }

                        DataRow dr = null;
                        // NewRow takes the columns of dt, so the new row matches either the
                        // database shape or the shape btnUpload_Click created.
                        dr = dt.NewRow();
                        if (dt.Columns.Contains("CD_CO_CODE")) dr["CD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        if (dt.Columns.Contains("CD_CURR_CODE")) dr["CD_CURR_CODE"] = AccountCode.Value.ToString();
                        // A picked date is stored as its date part only. With no date picked, the
                        // row gets the current date and time.
                        if (RDP1.SelectedDate.HasValue)
                        {
                            if (dt.Columns.Contains("CD_DATE")) dr["CD_DATE"] = Convert.ToDateTime(RDP1.SelectedDate.ToString()).Date;
                        }
                        else
                        {
                            if (dt.Columns.Contains("CD_DATE")) dr["CD_DATE"] = DateTime.Now;
                        }
                        if (TXTADDCURR1.Text != null)
                        {
                            // Each value is written only when the column exists in dt. A blank box
                            // becomes 0, and text that is not a number makes Convert.ToDecimal
                            // throw, which ends the add before dt.Rows.Add.
                            if (dt.Columns.Contains("CD_EXCH_RATEREP1")) dr["CD_EXCH_RATEREP1"] = !string.IsNullOrWhiteSpace(TXTADDCURR1.Text) ? Convert.ToDecimal(TXTADDCURR1.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 1", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR2.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP2")) dr["CD_EXCH_RATEREP2"] = !string.IsNullOrWhiteSpace(TXTADDCURR2.Text) ? Convert.ToDecimal(TXTADDCURR2.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 2", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR3.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP3")) dr["CD_EXCH_RATEREP3"] = !string.IsNullOrWhiteSpace(TXTADDCURR3.Text) ? Convert.ToDecimal(TXTADDCURR3.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 3", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR4.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP4")) dr["CD_EXCH_RATEREP4"] = !string.IsNullOrWhiteSpace(TXTADDCURR4.Text) ? Convert.ToDecimal(TXTADDCURR4.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 4", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR5.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP5")) dr["CD_EXCH_RATEREP5"] = !string.IsNullOrWhiteSpace(TXTADDCURR5.Text) ? Convert.ToDecimal(TXTADDCURR5.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 5", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (dt.Columns.Contains("CD_EXCH_RATEREP1AV")) dr["CD_EXCH_RATEREP1AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP1LI")) dr["CD_EXCH_RATEREP1LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP2AV")) dr["CD_EXCH_RATEREP2AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP2LI")) dr["CD_EXCH_RATEREP2LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP3AV")) dr["CD_EXCH_RATEREP3AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP3LI")) dr["CD_EXCH_RATEREP3LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP4AV")) dr["CD_EXCH_RATEREP4AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP4LI")) dr["CD_EXCH_RATEREP4LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP5AV")) dr["CD_EXCH_RATEREP5AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP5LI")) dr["CD_EXCH_RATEREP5LI"] = 0;
                        
                       
                        // Adding to the shared table and storing it in Session keeps the new row
                        // for later commands. At Save, TopSave_Click reads the rows back from the
                        // bound grid.
                        dt.Rows.Add(dr);


                        RadGridDateWise.DataSource = dt;
                        DatewiseHeaderText();
                        RadGridDateWise.DataBind();
                        RadGridDateWise.Enabled = true;
                        DisableDatewiseCurrTitleItems();
                        DisableDatewiseCurrTitleFooter();
                        Session["CurrentData"] = dt;
                        // Turning Save on lets TopSave_Click write the new row.
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        UXUtilities.Enable_SaveTopControl(TopControl);

                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.CommandName.Equals("UpdateRow"))
                {
                    // UpdateRow also appends a new row built from the footer controls. When no
                    // date is picked it sets a message rather than using the current time.
                    try
                    {
                        int count = 0;
                        IBLDateWise _blAllocate = (new BLForeignCurrRateDateWise());
                        IEnvelope _Envlop = new Envelope();
                        GridFooterItem item = (GridFooterItem)e.Item;
                        RadDatePicker RDP1 = (RadDatePicker)item["CD_DATE"].FindControl("rdpAddDate");
                        TextBox TXTADDCURR1 = (TextBox)item["Currency1"].FindControl("TXT_ADDCURR1");
                        TextBox TXTADDCURR2 = (TextBox)item["Currency2"].FindControl("TXT_ADDCURR2");
                        TextBox TXTADDCURR3 = (TextBox)item["Currency3"].FindControl("TXT_ADDCURR3");
                        TextBox TXTADDCURR4 = (TextBox)item["Currency4"].FindControl("TXT_ADDCURR4");
                        TextBox TXTADDCURR5 = (TextBox)item["Currency5"].FindControl("TXT_ADDCURR5");

                         DataTable dt = new DataTable();
                        if (Session["CurrentData"] == null)
                        {
                           DataSet _ds = (_blAllocate.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                            dt = _ds.Tables[0];
                        }
                        else
                        {
                            dt = (DataTable)Session["CurrentData"];
                        }

                        DataRow dr = null;
                        dr = dt.NewRow();
                        if (dt.Columns.Contains("CD_CO_CODE")) dr["CD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        if (dt.Columns.Contains("CD_CURR_CODE")) dr["CD_CURR_CODE"] = AccountCode.Value.ToString();
                        if (RDP1.SelectedDate.HasValue)
                        {
                            // As in AddNewDateWise, only the date part of the picked date is kept.
                            if (dt.Columns.Contains("CD_DATE")) dr["CD_DATE"] =Convert.ToDateTime(RDP1.SelectedDate.ToString()).Date;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select Date", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        
                        if (TXTADDCURR1.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP1")) dr["CD_EXCH_RATEREP1"] = !string.IsNullOrWhiteSpace(TXTADDCURR1.Text) ? Convert.ToDecimal(TXTADDCURR1.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 1", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR2.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP2")) dr["CD_EXCH_RATEREP2"] = !string.IsNullOrWhiteSpace(TXTADDCURR2.Text) ? Convert.ToDecimal(TXTADDCURR2.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 2", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR3.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP3")) dr["CD_EXCH_RATEREP3"] = !string.IsNullOrWhiteSpace(TXTADDCURR3.Text) ? Convert.ToDecimal(TXTADDCURR3.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 3", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR4.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP4")) dr["CD_EXCH_RATEREP4"] = !string.IsNullOrWhiteSpace(TXTADDCURR4.Text) ? Convert.ToDecimal(TXTADDCURR4.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 4", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (TXTADDCURR5.Text != null)
                        {
                            if (dt.Columns.Contains("CD_EXCH_RATEREP5")) dr["CD_EXCH_RATEREP5"] = !string.IsNullOrWhiteSpace(TXTADDCURR5.Text) ? Convert.ToDecimal(TXTADDCURR5.Text) : decimal.Zero;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Please select exchange rate 5", MessageType.Error);
                            lblMessage.Visible = true; imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                        }
                        if (dt.Columns.Contains("CD_EXCH_RATEREP1AV")) dr["CD_EXCH_RATEREP1AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP1LI")) dr["CD_EXCH_RATEREP1LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP2AV")) dr["CD_EXCH_RATEREP2AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP2LI")) dr["CD_EXCH_RATEREP2LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP3AV")) dr["CD_EXCH_RATEREP3AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP3LI")) dr["CD_EXCH_RATEREP3LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP4AV")) dr["CD_EXCH_RATEREP4AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP4LI")) dr["CD_EXCH_RATEREP4LI"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP5AV")) dr["CD_EXCH_RATEREP5AV"] = 0;
                        if (dt.Columns.Contains("CD_EXCH_RATEREP5LI")) dr["CD_EXCH_RATEREP5LI"] = 0;


                        dt.Rows.Add(dr);


                        RadGridDateWise.DataSource = dt;
                        DatewiseHeaderText();
                        RadGridDateWise.DataBind();
                        Session["CurrentData"] = dt;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        UXUtilities.Enable_SaveTopControl(TopControl);

                    }
                    catch (Exception)
                    {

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
            
        }
        #endregion
        #region Top Control Events
        /// <summary>
        /// Checks the form before saving. Each failed check both sets lblMessage and throws, and
        /// TopSave_Click's catch stops the save, so the method returns true whenever it returns at
        /// all. The checks run in this order: duplicate date-wise dates, rep currency present, rep
        /// currency unique for the mode, then code, description, hundredth-part name, rep number
        /// and symbol.
        /// </summary>
        public bool Validation()
        {
            bool result = true;

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("CD_DATE", typeof(string));
            // Collects the key date of each date-wise row as text. Two rows count as duplicates
            // only when their key text is identical.
            foreach (GridDataItem item in RadGridDateWise.MasterTableView.Items)
            {
                string date1 = item.OwnerTableView.DataKeyValues[item.ItemIndex]["CD_DATE"].ToString();
                DataRow dr2 = dt1.NewRow();
                dr2["CD_DATE"] = date1;
                dt1.Rows.Add(dr2);

            }
            if (dt1 != null)
            {
                // Groups the rows by date text and keeps only groups with more than one row.
                // Example: keys A, B, A give one group of two, so count2 becomes 1 and the save is
                // refused.
                var grouped = from r in dt1.AsEnumerable()
                              group r by r["CD_DATE"] into gr
                              where gr.Count() > 1
                              select gr;

                int count2 = 0;

                if (grouped.Any())
                {
                    count2 = grouped.Count();
                }
                if (count2 > 0)
                {
                    Utilities.SetMessage(lblMessage, "Can not save duplicate records on tab 3. Please try again.", MessageType.Error);
                    throw new Exception("Can not save duplicate records on tab 3. Please try again.");
                }
            }

            // An empty rep number is caught here, before the NEW and EDIT checks try to parse it.
            if (Num_REP_CURRNO.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter Rep Currency.", MessageType.Warning);
                throw new Exception("Please enter Rep Currency.");
            }
            // In NEW mode any existing currency with the same rep number counts as a duplicate,
            // because the new code is not stored yet.
            if (InsertOrUpdate.Text == "NEW")
            {
                // repcur is read from the box in each mode, because page fields are not kept
                // across postbacks.
                repcur = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Num_REP_CURRNO.Text) ? Num_REP_CURRNO.Text : null);
                int CurrNo1 = _bls.checkRepCurr(repcur);
                if (CurrNo1 > 0)
                {
                    Utilities.SetMessage(lblMessage, "You have specified duplicate Rep Currency number", MessageType.Warning);
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    throw new Exception("You have specified duplicate Rep Currency number");

                }
            }
            if (InsertOrUpdate.Text == "EDIT")
            {
                // In EDIT mode the selected currency's code is passed along, and only a result
                // above 1 is refused. RadGrid1 needs a selected row, or the SelectedValues lookup
                // throws.
                repcur = Convert.ToDecimal(Num_REP_CURRNO.Text);
                int CurrNo1 = _bls.checkRepCurrEditMode(repcur, RadGrid1.SelectedValues["CR_CODE"].ToString());
                if (CurrNo1 > 1)
                {
                    Utilities.SetMessage(lblMessage, "You have specified duplicate Rep Currency number", MessageType.Warning);
                    throw new Exception("You have specified duplicate Rep Currency number");
                }
            }
            // These required-field checks use exact empty-string tests, so a box that holds only
            // spaces passes.
            if (Txt_Code.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter Code.", MessageType.Warning);
                throw new Exception("Please enter Code.");

            }
            if (Txt_description.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter description.", MessageType.Warning);
                throw new Exception("Please enter description.");
            }
            if (Txt_FRAC_NAME.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter hundreth part.", MessageType.Warning);
                throw new Exception("Please enter hundreth part.");

            }
            if (Num_REP_CURRNO.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter Rep. currency number.", MessageType.Warning);
                throw new Exception("Please enter Rep. currency number.");

            }
            if (Txt_CR_SYMBOL.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter Symbol.", MessageType.Warning);
                throw new Exception("Please enter symbol");

            }
            return result;

        }
        /// <summary>
        /// Saves in three stages: the master row (Edit or Insert, by mode), the period-wise rates,
        /// then the date-wise rates. Each stage uses its own business-layer calls, and no
        /// transaction spans them in this method, so a failure in a later stage leaves the earlier
        /// stages written. Any exception lands in the outer catch, which shows its text and turns
        /// Save and Undo back on so the user can try again.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool valid = Validation();
                int count = 0;
                if (valid)
                {
                    string erFilter = RadGrid1.MasterTableView.Columns.FindByUniqueName("CR_CODE").CurrentFilterFunction.ToString();
                    string erFilter1 = RadGrid1.MasterTableView.Columns.FindByUniqueName("CR_TITLE").CurrentFilterValue;
                    Panel pnlDetail = (Panel)this.FindControl("pnlDetail");

                    if (InsertOrUpdate.Text == "EDIT")
                    {
                        Schema_Classes.GL_CURRRATE _Schema = new Schema_Classes.GL_CURRRATE();
                        IEnvelope _Envlop = new Envelope();
                        // The master row is rebuilt from the detail boxes, plus the site and
                        // company codes from UXUtilities.
                        _Schema.CR_CODE = Txt_Code.Text;
                        _Schema.CR_TITLE = Txt_description.Text;
                        _Schema.CR_SYMBOL = Txt_CR_SYMBOL.Text;
                        _Schema.CR_FRAC_NAME = Txt_FRAC_NAME.Text;
                        // Convert.ToDecimal parses the rep number again. Validation has already
                        // refused an empty box.
                        _Schema.CR_REP_CURRNO = Convert.ToDecimal(Num_REP_CURRNO.Text);
                        _Schema.CR_SITE_CODE = UXUtilities.SiteCode.ToString();
                        _Schema.CR_CO_CODE = UXUtilities.CompanyCode.ToString();
                        _Schema.CR_MODIFIEDWHEN = DateTime.Now;
                        _Envlop.SetMaster(_Schema);
                        // Edit returning 1 reselects the row and rebinds the list. Any other count
                        // leaves the message and toolbar as they are, and the rate stages still
                        // run.
                        count = _bls.Edit(_Envlop);
                        if (count == 1)
                        {
                            GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CR_CODE", _Schema.CR_CODE);
                            if (item != null)
                            {
                                item.Selected = true;
                                AccCode.Value = _Schema.CR_CODE;
                            }
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;


                          
                            // Rebind raises NeedDataSource, which reloads the current page through
                            // custom paging.
                            RadGrid1.Enabled = true;
                            RadGrid1.Rebind();
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                        else
                        {

                        }

                    }
                    else if (InsertOrUpdate.Text == "NEW")
                    {
                        Schema_Classes.GL_CURRRATE _Schema = new Schema_Classes.GL_CURRRATE();
                        IEnvelope _Envlop = new Envelope();
                        _Schema.CR_CODE = Txt_Code.Text;
                        _Schema.CR_TITLE = Txt_description.Text;
                        _Schema.CR_SYMBOL = Txt_CR_SYMBOL.Text;
                        _Schema.CR_FRAC_NAME = Txt_FRAC_NAME.Text;
                        _Schema.CR_REP_CURRNO = Convert.ToDecimal(Num_REP_CURRNO.Text);
                        _Schema.CR_SITE_CODE = UXUtilities.SiteCode.ToString();
                        _Schema.CR_CO_CODE = UXUtilities.CompanyCode.ToString();
                        _Schema.CR_CREATEDWHEN = DateTime.Now;
                        _Envlop.SetMaster(_Schema);
                        // Insert returning 1 clears the mode box, so the rest of this request sees
                        // neither NEW nor EDIT.
                        int insertResult = _bls.Insert(_Envlop);

                        if (insertResult == 1)
                        {
                            InsertOrUpdate.Text = "";
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            // The whole list becomes the grid's source for this response, so
                            // FindItemByKeyValue can find the new code.
                            _dsGetAll1 = (_bls.GetAllFcRateType().GetMaster());
                            RadGrid1.DataSource = _dsGetAll1;
                            RadGrid1.DataBind();

                            GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CR_CODE", _Schema.CR_CODE);
                            if (item != null)
                            {
                                item.Selected = true;
                                AccCode.Value = _Schema.CR_CODE;
                            }
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;


                            IBLForeignCurrencyType _blCurrency = new ForeginCurrencyType();
                            DataSet _dsCurrencies = (_blCurrency.GetAllFcRateType().GetMaster());

                            // Re-applies the five-currency limit, since the list now has one more
                            // row.
                            if (_dsCurrencies.Tables[0].Rows.Count >= 5)
                            {
                                TopControl.TopNewEnabled = false;
                            }
                            else
                            {
                                TopControl.TopNewEnabled = true;
                            }
                        }


                    }
                    // Local business objects for the two rate stages. The local _bpw shadows the
                    // field with the same name.
                    IBLPeriodWise _bpw = new BLForeignCurrRatePeriodWise();
                    IBLDateWise _bdw = new BLForeignCurrRateDateWise();
                    //////////////////Save grids///////////////////////////////////
                    DataSet dataSet3 = (_bpw.GetFcRatePeriodWiseById(AccountCode.Value).GetMaster());

                    // A single schema object and envelope are reused for every period row. They
                    // are refilled and set as the master again before each Insert or Edit.
                    Schema_Classes.GL_CURRPERIODWISE _schema1 = new Schema_Classes.GL_CURRPERIODWISE();
                    IEnvelope _Envlop1 = new Envelope();
                    string curr_code = Txt_Code.Text;
                    DataTable dt3 = new DataTable();
                   


                    // Stored period rows decide the action for the whole grid: when dataSet3 is
                    // empty each row is inserted, otherwise each row is edited.
                    foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                    {

                        // Controls are looked up by id on each row, and a missing control makes
                        // the Text access throw.
                        string Period = (item.FindControl("CP_PER") as TextBox).Text;
                        string TXT_CURR1 = (item.FindControl("TXT_CURR1") as TextBox).Text;
                        string TXT_CURR2 = (item.FindControl("TXT_CURR2") as TextBox).Text;
                        string TXT_CURR3 = (item.FindControl("TXT_CURR3") as TextBox).Text;
                        string TXT_CURR4 = (item.FindControl("TXT_CURR4") as TextBox).Text;
                        string TXT_CURR5 = (item.FindControl("TXT_CURR5") as TextBox).Text;

                        _schema1.CP_CURR_CODE = Txt_Code.Text;
                        // Period and rates are parsed as decimals. An empty or non-numeric box
                        // throws, which stops the save at this row and leaves the earlier rows
                        // written.
                        _schema1.CP_PER = Convert.ToDecimal(Period.ToString());
                        _schema1.CP_EXCH_RATEREP1 = Convert.ToDecimal(TXT_CURR1.ToString());
                        _schema1.CP_EXCH_RATEREP2 = Convert.ToDecimal(TXT_CURR2.ToString());
                        _schema1.CP_EXCH_RATEREP3 = Convert.ToDecimal(TXT_CURR3.ToString());
                        _schema1.CP_EXCH_RATEREP4 = Convert.ToDecimal(TXT_CURR4.ToString());
                        _schema1.CP_EXCH_RATEREP5 = Convert.ToDecimal(TXT_CURR5.ToString());
                        _schema1.CP_SITE_CODE = UXUtilities.SiteCode.ToString();
                        _schema1.CP_CO_CODE = UXUtilities.CompanyCode.ToString();
                        // Every period row is stamped with UXUtilities.Curr_Year, so the grid
                        // always saves the current year.
                        _schema1.CP_YEAR = UXUtilities.Curr_Year;

                        _Envlop1.SetMaster(_schema1);
                        if (!string.IsNullOrWhiteSpace(Txt_Code.Text))
                        {
                            if (dataSet3.Tables[0].Rows.Count == 0)
                            {
                                // On insert, a row is skipped only when all five boxes read
                                // exactly "0.000000", the text SetInitialRow puts in them. A box
                                // showing "0" or "0.00" is inserted. The edit branch writes every
                                // row, zero rows included.
                                if (TXT_CURR1.ToString() == "0.000000" && TXT_CURR2.ToString() == "0.000000" && TXT_CURR3.ToString() == "0.000000" && TXT_CURR4.ToString() == "0.000000" && TXT_CURR5.ToString() == "0.000000")
                                {
                                }
                                else
                                {

                                    count = _bpw.Insert(_Envlop1);

                                }
                            }
                            else
                            {
                                count = _bpw.Edit(_Envlop1);
                            }
                        }

                    }
                    // Reloads the period rows, this time by the code in Txt_Code, to find the
                    // periods still missing.
                    dataSet3 = (_bpw.GetFcRatePeriodWiseById(Txt_Code.Text).GetMaster());




                    // Local copies of the connection strings. Only the SQL entry is read below,
                    // and whether it is present decides the CP_PER clean-up.
                    string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                    string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

                    //To remove (Double) Row!
                    if (SqlConnStr != null)
                    {
                        // Each CP_PER value is cut at its first dot, so "3.00" becomes "3" and
                        // Convert.ToInt32 below can parse it.
                        string[] YearParts = null;
                        foreach (DataRow r in dataSet3.Tables[0].Rows)
                        {
                            string value = r["CP_PER"].ToString();
                            YearParts = value.Split('.');
                            r["CP_PER"] = YearParts[0];
                            // AcceptChanges has to come before SetModified, because SetModified
                            // throws on a row that is not in the Unchanged state.
                            dataSet3.Tables[0].AcceptChanges();
                            r.SetModified();
                            YearParts = null;

                        }
                    }



                    DataTable dtAllPeriods = dataSet3.Tables[0];
                    DataTable dt = new DataTable();
                    DataRow dr1 = null;

                    // The gap fill expects the rows sorted by period, ascending. j points to the
                    // next stored period, and i walks from 1 to 12, inserting a zero-rate row for
                    // each period that is not stored. Example with stored periods 1, 2, 5: periods
                    // 1 and 2 match and j advances; 3 and 4 are inserted; 5 matches, and j,
                    // already the last index, stays; 6 to 12 do not match 5 and are inserted. With
                    // all twelve stored the loop breaks after its first pass.
                    int TotalPeriod = dtAllPeriods.Rows.Count;
                    int j = 0, k = 12 - TotalPeriod;

                    // When no period row is stored, nothing is filled and the period grid is not
                    // rebound here.
                    if (dtAllPeriods.Rows.Count != 0)
                    {
                        for (int i = 1; i <= 12; i++)
                        {

                            if (Convert.ToInt32(dtAllPeriods.Rows[j]["CP_PER"].ToString()) == i)
                            {
                                // j stops at the last stored row, so the comparison never reads
                                // past the table.
                                if (j != TotalPeriod - 1)
                                {
                                    j = j + 1;
                                }
                            }
                            else
                            {
                                _schema1.CP_CURR_CODE = Txt_Code.Text;
                                _schema1.CP_PER = i;
                                _schema1.CP_EXCH_RATEREP1 = Convert.ToDecimal("0.000000");
                                _schema1.CP_EXCH_RATEREP2 = Convert.ToDecimal("0.000000");
                                _schema1.CP_EXCH_RATEREP3 = Convert.ToDecimal("0.000000");
                                _schema1.CP_EXCH_RATEREP4 = Convert.ToDecimal("0.000000");
                                _schema1.CP_EXCH_RATEREP5 = Convert.ToDecimal("0.000000");
                                _schema1.CP_SITE_CODE = UXUtilities.SiteCode.ToString();
                                _schema1.CP_CO_CODE = UXUtilities.CompanyCode.ToString();
                                _schema1.CP_YEAR = UXUtilities.Curr_Year;
                                _Envlop1.SetMaster(_schema1);
                                // The gap rows reuse _schema1 and _Envlop1 from the row loop
                                // above, with every field set again before each insert.
                                var result6 = _bpw.Insert(_Envlop1);
                            }
                            if (dtAllPeriods.Rows.Count == 12)
                            {
                                break;
                            }


                        }
                        // The grid is bound to the table read before the gap rows were inserted.
                        // Its rate boxes are then disabled, so the saved rates show read-only.
                        RadGridCtype.DataSource = dtAllPeriods;

                        RadGridCtype.DataBind();


                        foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                        {
                            TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                            TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                            TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;
                            TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                            TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                            Currency1.Enabled = false;
                            Currency2.Enabled = false;
                            Currency3.Enabled = false;
                            Currency4.Enabled = false;
                            Currency5.Enabled = false;

                        }
                        RadGridCtype.Enabled = false;

                    }

                    // _schema2 and _Envlop2 are reused for every date-wise row, in the same way as
                    // the period objects above.
                    Schema_Classes.GL_CURRDATEWISE _schema2 = new Schema_Classes.GL_CURRDATEWISE();
                DataTable dt4 = new DataTable();
                    IEnvelope _Envlop2 = new Envelope();
                    string curr_code1 = Txt_Code.Text;
                    int count2 = 0;
                    bool duplicateDate = false;
                    String getYear = UXUtilities.Curr_Year;
                    // The BL call removes and rewrites the date-wise rows for this currency,
                    // company, rate type and current year. The loop below then inserts each grid
                    // row again, so the grid becomes the full stored set for that key.
                    // Every row's date and rates are parsed first, so a bad row stops the save
                    // before the stored rows are removed.
                    foreach (GridDataItem itemC in RadGridDateWise.MasterTableView.Items)
                    {
                        Convert.ToDateTime(itemC.OwnerTableView.DataKeyValues[itemC.ItemIndex]["CD_DATE"].ToString());
                        Convert.ToDecimal((itemC.FindControl("TXT_CURR1") as TextBox).Text);
                        Convert.ToDecimal((itemC.FindControl("TXT_CURR2") as TextBox).Text);
                        Convert.ToDecimal((itemC.FindControl("TXT_CURR3") as TextBox).Text);
                        Convert.ToDecimal((itemC.FindControl("TXT_CURR4") as TextBox).Text);
                        Convert.ToDecimal((itemC.FindControl("TXT_CURR5") as TextBox).Text);
                    }
                    count2 = _bls.DeleteThenInsert(AccountCode.Value.ToString(), UXUtilities.CompanyCode.ToString(), ddlForeignCurr.SelectedValue, getYear);

                 
                    // Each date-wise grid row is written again under the code in Txt_Code and the
                    // selected rate type, with its date cut to the date part.
                    foreach (GridDataItem itemC in RadGridDateWise.MasterTableView.Items)
                    {
                   
                        string date = itemC.OwnerTableView.DataKeyValues[itemC.ItemIndex]["CD_DATE"].ToString();                        
                        string TXT_CURR1 = (itemC.FindControl("TXT_CURR1") as TextBox).Text;
                        string TXT_CURR2 = (itemC.FindControl("TXT_CURR2") as TextBox).Text;
                        string TXT_CURR3 = (itemC.FindControl("TXT_CURR3") as TextBox).Text;
                        string TXT_CURR4 = (itemC.FindControl("TXT_CURR4") as TextBox).Text;
                        string TXT_CURR5 = (itemC.FindControl("TXT_CURR5") as TextBox).Text;
                        
                        _schema2.CD_CURR_CODE = Txt_Code.Text;
                        _schema2.CD_DATE = Convert.ToDateTime(date).Date;
                        _schema2.CD_EXCH_RATEREP1 = Convert.ToDecimal(TXT_CURR1.ToString());
                        _schema2.CD_EXCH_RATEREP2 = Convert.ToDecimal(TXT_CURR2.ToString());
                        _schema2.CD_EXCH_RATEREP3 = Convert.ToDecimal(TXT_CURR3.ToString());
                        _schema2.CD_EXCH_RATEREP4 = Convert.ToDecimal(TXT_CURR4.ToString());
                        _schema2.CD_EXCH_RATEREP5 = Convert.ToDecimal(TXT_CURR5.ToString());
                        _schema2.CD_SITE_CODE = UXUtilities.SiteCode.ToString();
                        _schema2.CD_CO_CODE = UXUtilities.CompanyCode.ToString();
                        _schema2.CD_FC_RATE_TYPE = ddlForeignCurr.SelectedValue;
                        _schema2.CD_YEAR = UXUtilities.Curr_Year;
                       
                        _schema2.CD_FC_RATE_TYPE = ddlForeignCurr.SelectedValue;

                        _Envlop2.SetMaster(_schema2);
                        if (!string.IsNullOrWhiteSpace(Txt_Code.Text))
                        {
                            // As with periods, a row whose five boxes all read exactly "0.000000"
                            // is not inserted. Since the delete above removed the stored rows,
                            // such a row is no longer stored at all.
                            if (TXT_CURR1.ToString() == "0.000000" && TXT_CURR2.ToString() == "0.000000" && TXT_CURR3.ToString() == "0.000000" && TXT_CURR4.ToString() == "0.000000" && TXT_CURR5.ToString() == "0.000000")
                            {
                            }
                            else
                            {
                                count = _bdw.Insert(_Envlop2);

                                // A result of 3 marks a duplicate date. The loop still goes on
                                // with the remaining rows, and the flag holds back the success
                                // message at the end.
                                if (count == 3)
                                {
                                    duplicateDate = true;
                                    Utilities.SetMessage(lblMessage, "Date cannot be duplicated", MessageType.Error);
                                    lblMessage.Visible = true; imgerror.Visible = true;

                                }
                            }
                            
                        }
                       
                    }




                    // Reloads the full currency list and reselects the saved code. The code is
                    // also put in AccountCode for the following requests.
                    DataSet _dsGetAll = (IFCT.GetAllFcRateType().GetMaster());
                    RadGrid1.DataSource = _dsGetAll;
                    RadGrid1.DataBind();

                    GridDataItem item1 = RadGrid1.MasterTableView.FindItemByKeyValue("CR_CODE", _schema2.CD_CURR_CODE);
                    if (item1 != null)
                    {
                        item1.Selected = true;
                        AccountCode.Value = _schema2.CD_CURR_CODE;
                    }

                    // Success is shown, and the list made selectable again, only when no date-wise
                    // insert reported a duplicate.
                    if (count != 3 && !duplicateDate)
                    {
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        RadGrid1.Enabled = true;
                        RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                        RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                        RadGrid1.ClientSettings.EnablePostBackOnRowClick = true;

                    }

                }
                else
                {
                    GetNewControl();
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
        /// <summary>
        /// Switches to NEW mode. It clears the code and the working table, empties and enables the
        /// detail boxes, offers twelve zero-rate periods, and enables the date-wise tab. The
        /// currency list is locked so the selection cannot change while a record is being created.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                InsertOrUpdate.Text = "NEW";
                AccountCode.Value = "";
                Session["CurrentData"] = null;
                // Num_REP_CURRNO is cleared on the next line because it is a RadNumericTextBox and
                // is not one of the boxes in this array.
                UXUtilities.ClearFields(null, new RadTextBox[] { Txt_Code, Txt_description, Txt_CR_SYMBOL, Txt_FRAC_NAME, Txt_REP_CURRNO }, null, null, null, null, null);
                Num_REP_CURRNO.Text = null;
                // Disabling pnlList blocks the list panel until Save or Undo enables it again.
                pnlList.Enabled = false;
                Txt_Code.Enabled = true;
                Txt_description.Enabled = true;
                Txt_CR_SYMBOL.Enabled = true;
                Txt_FRAC_NAME.Enabled = true;
                Num_REP_CURRNO.Enabled = true;
                rdo_period.Enabled = true;
                rdo_date.Enabled = true;
                RadPageView3.Enabled = true;

                IBLPeriodWise _bpw = new BLForeignCurrRatePeriodWise();

                // SetInitialRow sets the headers and the source. The DataBind after it creates the
                // twelve rows whose boxes are then enabled.
                SetInitialRow();
                RadGridCtype.DataBind();
                RadGridCtype.Enabled = true;
                foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                {
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;

                    Currency1.Enabled = true;
                    Currency2.Enabled = true;
                    Currency3.Enabled = true;
                    Currency4.Enabled = true;
                    Currency5.Enabled = true;
                }
                IBLDateWise _bl2 = new BLForeignCurrRateDateWise();
                DataSet _ds2 = new DataSet();
                _ds2 = (_bl2.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());

                // The date-wise grid is rebound, enabled, and given the base-currency lock and
                // hidden footer like the other load paths.
                RadGridDateWise.DataSource = _ds2;
                DatewiseHeaderText();
                RadGridDateWise.DataBind();
                RadGridDateWise.Enabled = true;
                DisableDatewiseCurrTitleItems();
                DisableDatewiseCurrTitleFooter();

                // Disabling the list and removing its client row-click handler keeps the selection
                // fixed while the new record is entered.
                RadGrid1.Enabled = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            
        }
        /// <summary>
        /// Sets NEW mode and enables the entry controls as TopNew_Click does, but clears no boxes
        /// and rebinds no grid, so values already typed stay in place.
        /// </summary>
        private void GetNewControl()
        {
            InsertOrUpdate.Text = "NEW";
            AccountCode.Value = "";
            Session["CurrentData"] = null;

            pnlList.Enabled = false;
            Txt_Code.Enabled = true;
            Txt_description.Enabled = true;
            Txt_CR_SYMBOL.Enabled = true;
            Txt_FRAC_NAME.Enabled = true;
            Num_REP_CURRNO.Enabled = true;
            rdo_period.Enabled = true;
            rdo_date.Enabled = true;
            RadPageView3.Enabled = true;

            IBLPeriodWise _bpw = new BLForeignCurrRatePeriodWise();

          
            RadGridCtype.Enabled = true;


            IBLDateWise _bl2 = new BLForeignCurrRateDateWise();
           

            RadGridDateWise.Enabled = true;
            DisableDatewiseCurrTitleItems();
            DisableDatewiseCurrTitleFooter();

            RadGrid1.Enabled = false;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
            RadGrid1.SelectedItemStyle.CssClass = "";
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
        }
        private void TopDeleteConfirmation_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns to view mode. It selects the first tab, makes the detail and period rate boxes
        /// read-only, enables the currency list again, and clears both the mode box and the working
        /// table. No grid is rebound, so unsaved values stay on screen until another currency is
        /// loaded.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {


                // FindTabByText returns null when no tab carries that text, and setting Selected
                // on null throws into the catch.
                RadTab tab1 = this.RadTabStrip1.Tabs.FindTabByText("Currencies");
                tab1.Selected = true;
                RadTabStrip1.SelectedIndex = 0;
                RadMultiPage1.SelectedIndex = 0;
                Txt_Code.Enabled = false;
                Txt_description.Enabled = false;
                Txt_FRAC_NAME.Enabled = false;
                Num_REP_CURRNO.Enabled = false;
                Txt_CR_SYMBOL.Enabled = false;
                rdo_period.Enabled = false;
                rdo_date.Enabled = false;
                RadPageView3.Enabled = false;
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                RadGrid1.Enabled = true;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                // Dropping the working table means the next date-wise command reloads the stored
                // rows.
                Session["CurrentData"] = null;
                foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                {
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;

                    Currency1.Enabled = false;
                    Currency2.Enabled = false;
                    Currency3.Enabled = false;
                    Currency4.Enabled = false;
                    Currency5.Enabled = false;
                }
                InsertOrUpdate.Text = "";

                UXUtilities.DisableSave_UndoTopControl(TopControl);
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
        /// <summary>
        /// Deletes the currency whose code is in AccountCode through DeleteByCode. When nothing is
        /// stored in AccountCode, nothing happens. A count of 1 reloads the list, clears the mode,
        /// the code and description boxes, and resets the period grid. Any exception is reported as
        /// a reference conflict, not with its own text.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            
            try
            {
                IBLForeignCurrencyType IFCT = new ForeginCurrencyType();
                
                DataSet _dsGetAll = (IFCT.GetAllFcRateType().GetMaster());
                // The five-currency limit is checked before the delete, and checked again
                // afterwards so New can be turned back on.
                if (_dsGetAll.Tables[0].Rows.Count >= 5)
                {
                    TopControl.TopNewEnabled = false;
                }

                lblMessage.Text = "";

                if (!string.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                    string accountCode = AccountCode.Value.ToString();
                    int count = IFCT.DeleteByCode(accountCode);
                    if (count == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                        DataSet _ds = (IFCT.GetAllFcRateType().GetMaster());
                        RadGrid1.DataSource = _ds;
                        RadGrid1.DataBind();
                        InsertOrUpdate.Text = "";
                        // Binding to null empties the period grid. SetInitialRow then assigns
                        // twelve zero-rate rows as its source but does not bind them.
                        RadGridCtype.DataSource = null;
                        RadGridCtype.DataBind();
                        SetInitialRow();

                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;
                        Txt_Code.Text = "";
                        Txt_description.Text = "";
                        imgerror.Visible = false;

                        IBLForeignCurrencyType IFCT1 = new ForeginCurrencyType();
                        DataSet _dsGetAll1 = (IFCT1.GetAllFcRateType().GetMaster());
                        if (_dsGetAll1.Tables[0].Rows.Count >= 5)
                        {
                            TopControl.TopNewEnabled = false;
                        }
                        else
                        {
                            TopControl.TopNewEnabled = true;
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            

        }
        /// <summary>
        /// Switches to EDIT mode for the code in AccountCode, or for the first listed currency when
        /// none is stored. It loads the period rates, or twelve zero rows, and the date-wise rates,
        /// narrowed to the current year when any fall inside it. All rate boxes are enabled except
        /// the column of the currency itself. The currency list is frozen with the row reselected,
        /// and the code box stays disabled.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                InsertOrUpdate.Text = "EDIT";


                RadGrid1.Enabled = false;
                RadGridCtype.Enabled = true;
                RadGridDateWise.Enabled = true;
                rdo_period.Enabled = true;
                rdo_date.Enabled = true;
                RadPageView3.Enabled = true;

                IBLForeignCurrencyType _bls = new ForeginCurrencyType();

                DataSet _dsGetAll = (IFCT.GetAllFcRateType().GetMaster());
                if (_dsGetAll.Tables[0].Rows.Count >= 5)
                {
                    TopControl.TopNewEnabled = false;
                }

                // Tabs 1 and 2 are found by position, so they depend on the tab order in the
                // markup.
                this.RadTabStrip1.Tabs[1].Enabled = true;
                this.RadTabStrip1.Tabs[2].Enabled = true;
                IBLPeriodWise _bpw = (new BLForeignCurrRatePeriodWise());
                if ((AccountCode.Value == null) || (AccountCode.Value == ""))
                {
                    // With no stored code, the first row is selected and its code taken. An empty
                    // list makes Items[0] throw into the catch.
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    AccountCode.Value = RadGrid1.SelectedValues["CR_CODE"].ToString();
                }
                DataSet _dsGetAll3 = (_bpw.GetFcRatePeriodWiseById(AccountCode.Value).GetMaster());
                if (_dsGetAll3.Tables[0].Rows.Count != 0)
                {
                    RadGridCtype.DataSource = _dsGetAll3;
                    RadGridCtype.DataBind();
                }
                else
                {
                    SetInitialRow();
                }

                foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                {
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;

                    Currency1.Enabled = true;
                    Currency2.Enabled = true;
                    Currency3.Enabled = true;
                    Currency4.Enabled = true;
                    Currency5.Enabled = true;
                }

                IBLDateWise _bl1 = new BLForeignCurrRateDateWise();
                DataSet dataSet1 = new DataSet();
                DataSet dataSet2 = new DataSet();
                if (!string.IsNullOrWhiteSpace(AccountCode.Value.ToString()))
                {
                    dataSet1 = (_bl1.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                    // The current-year bounds are written as text for DataTable.Select. The test
                    // for rows inside the year uses strict bounds, while the copy uses inclusive
                    // ones. When no row is strictly inside the year, the whole unfiltered set is
                    // shown.
                    string start1 = UXUtilities.Curr_Year + "-01-01 12:00:00 AM";
                    string End1 = UXUtilities.Curr_Year + "-12-31 12:00:00 AM";
                    DataTable dtSorted = new DataTable();
                    if (dataSet1.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] row1 = dataSet1.Tables[0].Select("CD_DATE >'" + start1 + "' AND CD_DATE <'" + End1 + "'");

                        if (row1.Any())
                        {
                            DataTable dataTable2 = dataSet1.Tables[0].Select("CD_DATE >='" + start1 + "' AND CD_DATE <='" + End1 + "'").CopyToDataTable();
                            dataSet2.Tables.Add(dataTable2);
                        }
                    }
                }
                else
                {
                    // Without a code, every date-wise row is loaded.
                    dataSet1 = (_bl1.GetAllFcRateDateWise().GetMaster());
                }
                if (dataSet2.Tables.Count > 0)
                {
                    RadGridDateWise.DataSource = dataSet2;
                    DatewiseHeaderText();
                }
                else
                {
                    RadGridDateWise.DataSource = dataSet1;

                }
                RadGridDateWise.DataBind();
                RadGridDateWise.Enabled = true;
                DisableDatewiseCurrTitleItems();
                DisableDatewiseCurrTitleFooter();
                if (AccountCode == null)
                {
                    RadGridCtype.DataSource = null;
                    RadGridCtype.DataBind();
                }

                ////To disallow currency related to accountcode(code >1) from booking rate.....3 grids

                foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                {
                    // Hcurr1 to Hcurr5 hold the first five currency codes in list order. When the
                    // edited currency is currency n, its own column n is set to 1 and disabled in
                    // every period row.
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    if (AccountCode.Value == Hcurr1.Value)
                    {

                        Currency1.Text = "1";
                        Currency1.Enabled = false;
                    }
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    if (AccountCode.Value == Hcurr2.Value)
                    {
                        Currency2.Text = "1";
                        Currency2.Enabled = false;
                    }
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;

                    if (AccountCode.Value == Hcurr3.Value)
                    {
                        Currency3.Text = "1";
                        Currency3.Enabled = false;
                    }
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    if (AccountCode.Value == Hcurr4.Value)
                    {
                        Currency4.Text = "1";
                        Currency4.Enabled = false;
                    }
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                    if (AccountCode.Value == Hcurr5.Value)
                    {
                        Currency5.Text = "1";
                        Currency5.Enabled = false;
                    }

                }

                Txt_Code.Enabled = true;
                Txt_CR_SYMBOL.Enabled = true;
                Txt_description.Enabled = true;
                Txt_FRAC_NAME.Enabled = true;
                Num_REP_CURRNO.Enabled = true;
                lblMessage.Text = "";

                // The code is the key used by Edit, so it ends up read-only in EDIT mode even
                // though it was enabled a few lines above.
                Txt_Code.Enabled = false;

                Txt_description.Enabled = true;
                // Row selection and row-click postbacks are turned off, so a click in the list
                // cannot load another currency during the edit.
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                RadGrid1.ClientSettings.EnablePostBackOnRowClick = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedIndexes.Clear();

                // After the selection indexes are cleared, the edited row is selected again so it
                // stays highlighted.
                GridDataItem item1 = RadGrid1.MasterTableView.FindItemByKeyValue("CR_CODE", AccountCode.Value);

                if (item1 != null)
                {
                    item1.Selected = true;
                }








            }
            catch (Exception ex)
            {
                // This catch shows the same fixed message as the delete handler. The real
                // exception goes only to the error log.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            

        }
        private void TopView_Click(object sender, EventArgs e)
        {
        }
        private void UnVerify_Click(object sender, EventArgs e)
        {
        }
        private void Verify_Click(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Loads date-wise rates from the first sheet of an uploaded workbook into the grid and the
        /// working table without writing to the database; Save stores them. Columns are read by
        /// position: the date first, then rates one to five. Save and Undo are turned on at the
        /// start, even when no file was posted.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                if (FileUpload1.HasFile)
                {
                    string extension = Path.GetExtension(FileUpload1.FileName);
                    // Only the extension is checked. A wrong one stops with a message before
                    // anything is written to disk.
                    if (!IsSpreadsheetExtension(extension))
                    {
                        Utilities.SetMessage(lblMessage, "Please select an Excel file.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return;
                    }
                    // The stored name is a new GUID plus the lower-cased extension. The posted
                    // file name never becomes part of the path, and two uploads never share a
                    // name.
                    string fileloc = Server.MapPath("~/Uploads/" + Guid.NewGuid().ToString("N") + extension.ToLowerInvariant());
                    FileUpload1.PostedFile.SaveAs(fileloc);

                    OleDbConnectionStringBuilder connectionBuilder = new OleDbConnectionStringBuilder();
                    // The ACE OLE DB provider, with Excel 12.0 extended properties, reads the
                    // workbook, so that provider has to be installed on the server.
                    connectionBuilder.Provider = "Microsoft.Ace.OLEDB.12.0";
                    connectionBuilder.DataSource = fileloc;
                    connectionBuilder["Extended Properties"] = "Excel 12.0";
                    string connection12 = connectionBuilder.ConnectionString;
                    OleDbConnection connect = new OleDbConnection(connection12);

                    // Only a sheet named Sheet1 is read. A workbook without it makes the query
                    // throw into the catch.
                    string sqlquery = "SELECT * FROM [Sheet1$]";
                    OleDbCommand comand = new OleDbCommand(sqlquery, connect);
                    DataSet ds = new DataSet();

                    OleDbDataAdapter adap = new OleDbDataAdapter(comand);
                    // The adapter opens and closes the connection itself during Fill, so no
                    // explicit Open is needed.
                    adap.Fill(ds);

                    DataTable dt3 = new DataTable();
                    DataRow dr = null;
                    // An empty sheet leaves both the grid and the working table unchanged.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Every column is text, so the sheet values are parsed only when
                        // TopSave_Click converts them.
                        dt3.Columns.Add("CD_DATE", typeof(string));
                        dt3.Columns.Add("CD_EXCH_RATEREP1", typeof(string));
                        dt3.Columns.Add("CD_EXCH_RATEREP2", typeof(string));
                        dt3.Columns.Add("CD_EXCH_RATEREP3", typeof(string));
                        dt3.Columns.Add("CD_EXCH_RATEREP4", typeof(string));
                        dt3.Columns.Add("CD_EXCH_RATEREP5", typeof(string));

                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            dr = dt3.NewRow();

                            // Dates are rewritten as day, abbreviated month and year text. A blank
                            // date cell gets fixed placeholder text, and text that is not a date
                            // throws and stops the whole upload.
                            if (dt3.Columns.Contains("CD_DATE")) dr["CD_DATE"] =(!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][0].ToString()) ?Convert.ToDateTime(ds.Tables[0].Rows[i][0].ToString()).ToString("dd/MMM/yyyy"): "00/000/0000");
                            // The column of the currency itself is set to 1 whatever the sheet
                            // holds. Blank rate cells become "0".
                            if (AccountCode.Value == Hcurr1.Value)
                            {
                                dr["CD_EXCH_RATEREP1"] = "1";
                            }
                            else
                            {
                                if (dt3.Columns.Contains("CD_EXCH_RATEREP1")) dr["CD_EXCH_RATEREP1"] = (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][1].ToString()) ? ds.Tables[0].Rows[i][1].ToString() : "0");
                            }
                            if (AccountCode.Value == Hcurr2.Value)
                            {
                                dr["CD_EXCH_RATEREP2"] = "1";
                            }
                            else
                            {
                                if (dt3.Columns.Contains("CD_EXCH_RATEREP2")) dr["CD_EXCH_RATEREP2"] = (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][2].ToString()) ? ds.Tables[0].Rows[i][2].ToString() : "0");
                            }

                            if (AccountCode.Value == Hcurr3.Value)
                            {
                                dr["CD_EXCH_RATEREP3"] = "1";
                            }
                            else
                            {
                                if (dt3.Columns.Contains("CD_EXCH_RATEREP3")) dr["CD_EXCH_RATEREP3"] = (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][3].ToString()) ? ds.Tables[0].Rows[i][3].ToString() : "0");
                            }

                            if (AccountCode.Value == Hcurr4.Value)
                            {
                                dr["CD_EXCH_RATEREP4"] = "1";
                            }
                            else
                            {
                                if (dt3.Columns.Contains("CD_EXCH_RATEREP4")) dr["CD_EXCH_RATEREP4"] = (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][4].ToString()) ? ds.Tables[0].Rows[i][4].ToString() : "0");
                            }

                            if (AccountCode.Value == Hcurr5.Value)
                            {
                                dr["CD_EXCH_RATEREP5"] = "1";
                            }
                            else
                            {
                                if (dt3.Columns.Contains("CD_EXCH_RATEREP5")) dr["CD_EXCH_RATEREP5"] = (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][5].ToString()) ? ds.Tables[0].Rows[i][5].ToString() : "0");
                            }
                            dt3.Rows.Add(dr);
                        }

                        // The uploaded rows replace the working table, so unsaved edits made
                        // before the upload are dropped.
                        RadGridDateWise.DataSource = dt3;
                        RadGridDateWise.DataBind();
                        Session["CurrentData"] = dt3;

                        DisableDatewiseCurrTitleItems();
                        DisableDatewiseCurrTitleFooter();
                    }
                }


            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            
        }

        /// <summary>
        /// Compares the extension, dot included, with four spreadsheet extensions, ignoring case. A
        /// name without an extension matches none of them.
        /// </summary>
        private static bool IsSpreadsheetExtension(string extension)
        {
            return string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase)
                || string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase)
                || string.Equals(extension, ".xlsm", StringComparison.OrdinalIgnoreCase)
                || string.Equals(extension, ".xlsb", StringComparison.OrdinalIgnoreCase);
        }

        #region Common Functions
        /// <summary>
        /// Fetches one page of currencies for custom paging. The filter values typed in the code
        /// and title columns go to GridPopulationResult, together with the page index and the page
        /// size. The envelope's master holds that page's rows and its detail holds the total row
        /// count, which becomes VirtualItemCount, so the pager shows every page while only one is
        /// loaded. The method only assigns DataSource and leaves binding to the caller or to
        /// Telerik's data cycle.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLForeignCurrencyType _bls)
        { try
            {
            IEnvelope _Envlop = new Envelope();
            RadGrid _grid = GridID;

            string _FilterCode = FilterColumnCode;
            string _FilterDescp = FilterColumnDescri;
            string _erFilterCode = _grid.MasterTableView.Columns.FindByUniqueName(_FilterCode).CurrentFilterValue;
            string _erFilterDesc = _grid.MasterTableView.Columns.FindByUniqueName(_FilterDescp).CurrentFilterValue;

            // The first argument is CurrentPageIndex and the second is PageSize. Example: on the
            // third page with a page size of 10, the call receives 2 and 10, because the index
            // starts at zero.
            int _pagesize = _grid.CurrentPageIndex;
            int _currPage;
            if (_grid.PageSize.ToString() == null)
            {
                _currPage = 0;
            }
            else
            {
                _currPage = _grid.PageSize;
            }

            _Envlop = _bls.GridPopulationResult(_pagesize, _currPage, _erFilterCode, _erFilterDesc);
            DataSet _ds = (_Envlop.GetMaster());
            // The detail has to be a boxed int, or the cast throws into the catch.
            int _VirtualCount = (int)(_Envlop.GetDetail());
            _grid.VirtualItemCount = _VirtualCount;
            _grid.AllowPaging = true;
            _grid.AllowCustomPaging = true;
            _grid.DataSource = _ds;
            }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;

        }
    }
        /// <summary>
        /// Empties both hidden codes, the message, and the code and description boxes. The other
        /// detail boxes keep their values.
        /// </summary>
        public void ClearFields()
        {
            AccountCode.Value = string.Empty;
            AccCode.Value = string.Empty;
            lblMessage.Text = string.Empty; ;
            Txt_Code.Text = String.Empty;
            Txt_description.Text = String.Empty;

        }
        /// <summary>
        /// For each date-wise row it enables the date box, and for the column that belongs to the
        /// currency in AccountCode it sets the rate box to 1 and disables it. Other columns are not
        /// enabled here, so each row keeps the state its caller gave it.
        /// </summary>
        private void DisableDatewiseCurrTitleItems()
        {
            try
            {
                foreach (GridDataItem item in RadGridDateWise.MasterTableView.Items)
                {
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    if (AccountCode.Value == Hcurr1.Value)
                    {
                        Currency1.Text = "1";
                        Currency1.Enabled = false;
                    }
                    RadTextBox TXT_date = item.FindControl("TXT_date") as RadTextBox;
                    TXT_date.Enabled = true;
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    if (AccountCode.Value == Hcurr2.Value)
                    {
                        Currency2.Text = "1";
                        Currency2.Enabled = false;
                    }
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;

                    if (AccountCode.Value == Hcurr3.Value)
                    {
                        Currency3.Text = "1";
                        Currency3.Enabled = false;
                    }
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    if (AccountCode.Value == Hcurr4.Value)
                    {
                        Currency4.Text = "1";
                        Currency4.Enabled = false;
                    }
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                    if (AccountCode.Value == Hcurr5.Value)
                    {
                        // Whether or not column 5 carries the marker header, its box ends up
                        // disabled and set to 1.
                        string col = RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText.ToString();
                        if (col == "*Not Allowed*")
                        {
                            Currency5.Enabled = false;

                        }
                        Currency5.Text = "1";
                        Currency5.Enabled = false;


                    }
                }
            }
            catch (Exception ReferenceTableException)
            {
                ErrorLogger.AddError(ReferenceTableException);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;


            }
        }
        /// <summary>
        /// Hides the footer's date picker, update button and five add boxes, so after any call rows
        /// cannot be added from the footer. If one of those controls is missing, the null reference
        /// is logged by the catch.
        /// </summary>
        private void DisableDatewiseCurrTitleFooter()
        {
            try
            {
                foreach (GridItem item in RadGridDateWise.MasterTableView.GetItems(GridItemType.Footer))
                {
                    GridFooterItem ItemE = (GridFooterItem)item;
                    RadTextBox Date = (RadTextBox)ItemE["CD_DATE"].FindControl("TXT_date");
                    ImageButton img1 = item.FindControl("lnkUpdate") as ImageButton;
                    RadDatePicker RDP2 = item.FindControl("rdpAddDate") as RadDatePicker;
                    TextBox Currency1 = ItemE["Currency1"].FindControl("TXT_ADDCURR1") as TextBox;
                    TextBox Currency2 = ItemE["Currency2"].FindControl("TXT_ADDCURR2") as TextBox;
                    TextBox Currency3 = ItemE["Currency3"].FindControl("TXT_ADDCURR3") as TextBox;
                    TextBox Currency4 = ItemE["Currency4"].FindControl("TXT_ADDCURR4") as TextBox;
                    TextBox Currency5 = ItemE["Currency5"].FindControl("TXT_ADDCURR5") as TextBox;


                    RDP2.Visible = false;
                    img1.Visible = false;
                    Currency1.Visible = false;
                    Currency2.Visible = false;
                    Currency3.Visible = false;
                    Currency4.Visible = false;
                    Currency5.Visible = false;

                }
            }
            catch (Exception ReferenceTableException)
            {
                ErrorLogger.AddError(ReferenceTableException);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;


            }
        }
        public void DisableFields(bool var)
        {


        }
        #endregion


        #region others
        /// <summary>
        /// Each toolbar event of TopControl is tied to one handler here. A toolbar event not listed
        /// has no effect on this page.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopVerifyClicked += new EventHandler(this.Verify_Click);
            this.TopControl.TopUnVerifyClicked += new EventHandler(this.UnVerify_Click);
            this.TopControl.TopViewClicked += new EventHandler(this.TopView_Click);
            this.TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            this.TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
            this.TopControl.TopNewClicked += new EventHandler(this.TopNew_Click);
            this.TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
            this.TopControl.TopDeleteConfirmClicked += new EventHandler(this.TopDeleteConfirmation_Click);
        }
        #endregion


        /// <summary>
        /// Titles the five date-wise rate columns from the currency master list. Totalcurr starts
        /// at 2 and drops by one for each row, so only the first pass marks every other column
        /// "*Not Allowed*", and later passes just title their own column. Example with three
        /// currencies: pass 0 titles column 1 and marks 2 to 5, passes 1 and 2 title columns 2 and
        /// 3, and 4 and 5 stay marked. With no currencies the headers are left unchanged, and rows
        /// past the fifth title nothing.
        /// </summary>
        private void DatewiseHeaderText()
        {
            try
            {
                IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                DataSet _dsGetAll3 = (_bls.GetAllFcRateType().GetMaster());
                DataTable dt = _dsGetAll3.Tables[0];

                int Totalcurr = 2;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = "*Not Allowed*";
                    }

                    //Currency 2
                    if (i == 1)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = "*Not Allowed*";
                    }

                    //Currency 3
                    if (i == 2)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = "*Not Allowed*";
                    }

                    //Currency 4
                    if (i == 3)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = "*Not Allowed*";
                    }

                    //Currency 5
                    if (i == 4)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridDateWise.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = "*Not Allowed*";
                    }

                    Totalcurr = Totalcurr - 1;

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Titles the period grid's columns in the same way as DatewiseHeaderText, then hides each
        /// column whose header still carries the marker, turning off both Display and Visible.
        /// Hidden columns are not shown again here. RadGridCtype_ItemDataBound and SetInitialRow
        /// turn titled columns back on.
        /// </summary>
        private void PeriodwiseHeaderText()
        {
            try
            {
                IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                DataSet _dsGetAll3 = (_bls.GetAllFcRateType().GetMaster());
                DataTable dt = _dsGetAll3.Tables[0];

                int Totalcurr = 2;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = "*Not Allowed*";
                    }

                    //Currency 2
                    if (i == 1)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = "*Not Allowed*";
                    }

                    //Currency 3
                    if (i == 2)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = "*Not Allowed*";
                    }

                    //Currency 4
                    if (i == 3)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = "*Not Allowed*";
                    }

                    //Currency 5
                    if (i == 4)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = s1;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = "*Not Allowed*";
                    }

                    Totalcurr = Totalcurr - 1;

                }

                foreach (GridTemplateColumn dcol in RadGridCtype.MasterTableView.Columns)
                {
                    if (dcol != null)
                    {

                        string col = dcol.HeaderText.ToString();
                        if (col == "*Not Allowed*")
                        {
                          
                            dcol.Display = false;
                            dcol.Visible=false;
                        }
                       

                    }
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Sets the period grid's headers as PeriodwiseHeaderText does and makes titled columns
        /// visible again. It then gives the grid a source of twelve rows, periods 1 to 12, with
        /// every rate as the text "0.000000". That is the exact text the save code compares to skip
        /// all-zero rows. It does not bind; callers call DataBind when the rows need to be shown.
        /// </summary>
        private void SetInitialRow()
        {
            try
            {
                IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                DataSet _dsGetAll3 = (_bls.GetAllFcRateType().GetMaster());
                DataTable dt = _dsGetAll3.Tables[0];

                int Totalcurr = 2;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        string s1 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = s1;
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency1").Visible = true;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency1").HeaderText = "*Not Allowed*";
                    }

                    //Currency 2
                    if (i == 1)
                    {
                        string s2 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = s2;
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency2").Visible = true;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency2").HeaderText = "*Not Allowed*";
                    }

                    //Currency 3
                    if (i == 2)
                    {
                        string s3 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = s3;
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency3").Visible = true;

                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency3").HeaderText = "*Not Allowed*";
                    }

                    //Currency 4
                    if (i == 3)
                    {
                        string s4 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = s4;
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency4").Visible = true;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency4").HeaderText = "*Not Allowed*";
                    }

                    //Currency 5
                    if (i == 4)
                    {
                        string s5 = dt.Rows[i]["CR_TITLE"].ToString();
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = s5;
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").Visible = true;
                    }
                    else if (Totalcurr == 2)
                    {
                        RadGridCtype.MasterTableView.Columns.FindByUniqueName("Currency5").HeaderText = "*Not Allowed*";

                    }

                    Totalcurr = Totalcurr - 1;

                }
                DataTable dt1 = new DataTable();
                DataRow dr1 = null;


                // Every column is text, matching the boxes' Text values and the string comparison
                // in TopSave_Click.
                dt1.Columns.Add(new DataColumn("CP_PER", typeof(string)));
                dt1.Columns.Add(new DataColumn("CP_EXCH_RATEREP1", typeof(string)));
                dt1.Columns.Add(new DataColumn("CP_EXCH_RATEREP2", typeof(string)));
                dt1.Columns.Add(new DataColumn("CP_EXCH_RATEREP3", typeof(string)));
                dt1.Columns.Add(new DataColumn("CP_EXCH_RATEREP4", typeof(string)));
                dt1.Columns.Add(new DataColumn("CP_EXCH_RATEREP5", typeof(string)));

                for (int i = 1; i <= 12; i++)
                {
                    dr1 = dt1.NewRow();
                    dr1["CP_PER"] = i;
                    dr1["CP_EXCH_RATEREP1"] = "0.000000";
                    dr1["CP_EXCH_RATEREP2"] = "0.000000";
                    dr1["CP_EXCH_RATEREP3"] = "0.000000";
                    dr1["CP_EXCH_RATEREP4"] = "0.000000";
                    dr1["CP_EXCH_RATEREP5"] = "0.000000";

                    dt1.Rows.Add(dr1);
                }
                RadGridCtype.DataSource = dt1;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Loads the selected currency for read-only viewing. It shows the period rates, or twelve
        /// zero rows, and every date-wise rate for the code without narrowing to the current year.
        /// The currency's own column is locked to 1, and the detail boxes and both rate grids are
        /// disabled. The list stays selectable, so another currency can be picked.
        /// </summary>
        protected void ViewBtn_Click(object sender, EventArgs e)
        {
            try
            {
                IBLForeignCurrencyType _bls = new ForeginCurrencyType();
                DataSet _dsGetAll = (_bls.GetAllFcRateType().GetMaster());
                if (_dsGetAll.Tables[0].Rows.Count >= 5)
                {
                    TopControl.TopNewEnabled = false;
                }

                this.RadTabStrip1.Tabs[1].Enabled = true;
                this.RadTabStrip1.Tabs[2].Enabled = true;
                IBLPeriodWise _bpw = (new BLForeignCurrRatePeriodWise());

                DataSet _dsGetAll3 = (_bpw.GetFcRatePeriodWiseById(AccountCode.Value).GetMaster());
                if (_dsGetAll3.Tables[0].Rows.Count != 0)
                {
                    RadGridCtype.DataSource = _dsGetAll3;
                    RadGridCtype.DataBind();
                }
                else
                {
                    SetInitialRow();
                    RadGridCtype.DataBind();
                }

                IBLDateWise _bl3 = new BLForeignCurrRateDateWise();
                DataSet _ds = new DataSet();

                // Without a code, every date-wise row is loaded.
                if (!string.IsNullOrWhiteSpace(AccountCode.Value.ToString()))
                {
                    _ds = (_bl3.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                }
                else
                {
                    _ds = (_bl3.GetAllFcRateDateWise().GetMaster());
                }
                if (_ds.Tables[0].Rows.Count != 0)
                {
                    RadGridDateWise.DataSource = _ds;

                }
                else
                {
                    RadGridDateWise.DataSource = _ds;
                }
                DatewiseHeaderText();
                RadGridDateWise.DataBind();


                if (AccountCode == null)
                {
                    RadGridCtype.DataSource = null;
                    RadGridCtype.DataBind();
                }

                ////To disallow currency related to accountcode(code >1) from booking rate.....3 grids

                foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
                {
                    TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                    if (AccountCode.Value == Hcurr1.Value)
                    {
                        Currency1.Text = "1";
                        Currency1.Enabled = false;
                    }
                    TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                    if (AccountCode.Value == Hcurr2.Value)
                    {
                        Currency2.Text = "1";
                        Currency2.Enabled = false;
                    }
                    TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;

                    if (AccountCode.Value == Hcurr3.Value)
                    {
                        Currency3.Text = "1";
                        Currency3.Enabled = false;
                    }
                    TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                    if (AccountCode.Value == Hcurr4.Value)
                    {
                        Currency4.Text = "1";
                        Currency4.Enabled = false;
                    }
                    TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                    if (AccountCode.Value == Hcurr5.Value)
                    {
                        Currency5.Text = "1";
                        Currency5.Enabled = false;
                    }
                    // PeriodwiseHeaderText runs once for each period row here, hiding the marker
                    // columns again each time.
                    PeriodwiseHeaderText();
                }

                Txt_Code.Enabled = false;
                Txt_CR_SYMBOL.Enabled = false;
                Txt_description.Enabled = false;
                Txt_FRAC_NAME.Enabled = false;
                Num_REP_CURRNO.Enabled = false;
                lblMessage.Text = "";

                Txt_Code.Enabled = false;

                Txt_description.Enabled = false;
                RadGridCtype.Enabled = false;
                RadGridDateWise.Enabled = false;
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                // Row selection stays on in view mode, unlike the edit path, so the user can move
                // to another currency.
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                RadGrid1.SelectedIndexes.Clear();

                GridDataItem item1 = RadGrid1.MasterTableView.FindItemByKeyValue("CR_CODE", AccountCode.Value);

                if (item1 != null)
                {
                    item1.Selected = true;
                }




            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            
        }
        /// <summary>
        /// Builds the chosen report from GetSetvalue and passes it to the browser through Session.
        /// The ReportDocument is stored under a new GUID key, and a startup script calls showAlert
        /// with that key. reportType "0" lists currencies, "1" lists period-wise rates and "2"
        /// date-wise rates. Any other value loads no file, so SetParameterValue then throws into
        /// the catch.
        /// </summary>
        protected void btnokPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // The report options come from the ForeignCurrencyRate user control inside
                // PanelAllocate1. The radio list and year dropdowns are found by control id, and
                // the currency range is read from the control's FromCurr and ToCurr.
                UserControl ucontrol = (UserControl)PanelAllocate1.FindControl("ForeignCurrencyRate");

                string reportType = ((RadioButtonList)ucontrol.FindControl("rdbPrint")).Text;
                string fromCurr = ForeignCurrencyRate.FromCurr;
                string toCurr = ForeignCurrencyRate.ToCurr;
                string ddlYerarFrm = ((DropDownList)ucontrol.FindControl("ddlFrYr")).Text;
                string ddlYerarTo = ((DropDownList)ucontrol.FindControl("ddlToYr")).Text;

                ReportDocument _rptDoc = new ReportDocument();

                DataSet dt = GetSetvalue();

                // An empty result shows a message instead of a report. A result with no tables
                // makes Tables[0] throw into the catch.
                if (dt.Tables[0].Rows.Count > 0)
                {
                    if (reportType == "0")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptListOfCurrency.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);
                    }

                    if (reportType == "1")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptPeriodWiseCurrency.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);

                    }

                    if (reportType == "2")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptDateWiseExchangeRate.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);
                    }

                    // All three report files need the CompanyName and RptFooter parameters. The
                    // footer is the configured footer text followed by the user id.
                    _rptDoc.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                    string footer = UXUtilities.RptFooter + UXUtilities.User_ID;
                    _rptDoc.SetParameterValue("RptFooter", footer);
                   
                    string key = Guid.NewGuid().ToString();
                    Session[key] = _rptDoc;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + key + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Uses the same data and report choice as btnokPdf_Click, but streams the report straight
        /// into the response as an Excel attachment named ForeignCurrencyReport.
        /// </summary>
        protected void ButtonokExcel_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument _rptDoc = new ReportDocument();

                UserControl ucontrol = (UserControl)PanelAllocate1.FindControl("ForeignCurrencyRate");

                string reportType = ((RadioButtonList)ucontrol.FindControl("rdbPrint")).Text;
                string fromCurr = ForeignCurrencyRate.FromCurr;
                string toCurr = ForeignCurrencyRate.ToCurr;
                string ddlYerarFrm = ((DropDownList)ucontrol.FindControl("ddlFrYr")).Text;
                string ddlYerarTo = ((DropDownList)ucontrol.FindControl("ddlToYr")).Text;

                DataSet dt = GetSetvalue();

                if (dt.Tables[0].Rows.Count > 0)
                {
                    if (reportType == "0")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptListOfCurrency.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);
                    }

                    if (reportType == "1")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptPeriodWiseCurrency.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);

                    }

                    if (reportType == "2")
                    {
                        string _rptDocFile = Server.MapPath("~/Reports/SetupReports/RptDateWiseExchangeRate.rpt");
                        _rptDoc.Load(_rptDocFile);
                        _rptDoc.SetDataSource(dt);
                    }

                    CrystalDecisions.Shared.ExportOptions CrExportOptions;


                    CrExportOptions = new CrystalDecisions.Shared.ExportOptions();

                    CrystalDecisions.Shared.ExcelFormatOptions crFormatTypeOptions = CrystalDecisions.Shared.ExportOptions.CreateExcelFormatOptions();
                    // A page range from 1 to Int32.MaxValue exports every page of the report.
                    crFormatTypeOptions.UsePageRange = true;
                    crFormatTypeOptions.FirstPageNumber = 1;
                    crFormatTypeOptions.LastPageNumber = Int32.MaxValue;
                    CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.Excel;
                    CrExportOptions.ExportFormatOptions = crFormatTypeOptions;
                    // The true argument sends the export as an attachment rather than showing it
                    // inline.
                    _rptDoc.ExportToHttpResponse(CrExportOptions, Response, true, "ForeignCurrencyReport");
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        public DataSet GetSetvalue()
        {
            DataSet dsAll = new DataSet();
            RptIBLFCRate _bls = new RptFCRate();
            String sWhereNew = String.Empty;

            List<object> sqlPara = new List<object>();

            int values = 0;
            UserControl ucontrol = (UserControl)PanelAllocate1.FindControl("ForeignCurrencyRate");

            string reportType = ((RadioButtonList)ucontrol.FindControl("rdbPrint")).Text;
            string fromCurr = ForeignCurrencyRate.FromCurr;
            string toCurr = ForeignCurrencyRate.ToCurr;
            string ddlYerarFrm = ((DropDownList)ucontrol.FindControl("ddlFrYr")).Text;
            string ddlYerarTo = ((DropDownList)ucontrol.FindControl("ddlToYr")).Text;

            try
            {
                if (reportType == "0")
                {
                    if (!String.IsNullOrEmpty(sWhereNew))
                    {
                        sWhereNew = sWhereNew + " and (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }
                    else
                    {
                        sWhereNew = sWhereNew + "  (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }

                    //To get Currency List
                    dsAll = (DataSet)_bls.rptGetForeignCurrencyList(sWhereNew, sqlPara.ToArray()).GetMaster();
                    // Each report type renames the first table (dtListCurrency,
                    // dt_PeriodWiseCurrency or dtDateWise) before the DataSet reaches the report.
                    if (dsAll != null && dsAll.Tables.Count > 0)
                        dsAll.Tables[0].TableName = "dtListCurrency";
                }

                if (reportType == "1")
                {
                    if (!String.IsNullOrEmpty(sWhereNew))
                    {
                        sWhereNew = sWhereNew + " and (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }
                    else
                    {
                        sWhereNew = sWhereNew + "  (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }
                    // The year filter and the period-wise fetch run only when both dropdown texts
                    // are non-null. Otherwise dsAll stays an empty DataSet with no tables.
                    if (ddlYerarFrm != null && ddlYerarTo != null)
                    {
                        if (!String.IsNullOrEmpty(sWhereNew))
                        {
                            sWhereNew = sWhereNew + " and (CP_YEAR >=@" + values++ + " and CP_YEAR <=@" + values++ + ")";
                            sqlPara.Add(ddlYerarFrm);
                            sqlPara.Add(ddlYerarTo);
                        }
                        else
                        {
                            sWhereNew = sWhereNew + "  (CP_YEAR >=@" + values++ + " and CP_YEAR <=@" + values++ + ")";
                            sqlPara.Add(ddlYerarFrm);
                            sqlPara.Add(ddlYerarTo);
                        }
                        dsAll = (DataSet)_bls.rptGetPeriodWiseCurrency(sWhereNew, sqlPara.ToArray()).GetMaster();
                        if (dsAll != null && dsAll.Tables.Count > 0)
                            dsAll.Tables[0].TableName = "dt_PeriodWiseCurrency";
                    }
                }

                if (reportType == "2")
                {
                    if (!String.IsNullOrEmpty(sWhereNew))
                    {
                        sWhereNew = sWhereNew + " and (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }
                    else
                    {
                        sWhereNew = sWhereNew + "  (CR_CODE >=@" + values++ + " and CR_CODE <=@" + values++ + ")";
                        sqlPara.Add(fromCurr);
                        sqlPara.Add(toCurr);
                    }
                    dsAll = (DataSet)_bls.rptGetDateWiseCurrency(sWhereNew, sqlPara.ToArray()).GetMaster();
                    if (dsAll != null && dsAll.Tables.Count > 0)
                        dsAll.Tables[0].TableName = "dtDateWise";
                }


            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, "Record Can Not Be Deleted Due To Reference On Other Table ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }

            return dsAll;
        }
        /// <summary>
        /// Both cancel buttons close the report options popup.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }
        protected void Buttoncancel_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }

        protected void rdo_date_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void rdo_period_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the clicked currency. The detail boxes are filled from the grid's data key values,
        /// which must include all five master fields. The code goes into AccountCode, then the
        /// period rates (or twelve zero rows) and the current-year date-wise rates are loaded.
        /// Finally the currency's own rate column is locked to 1 in both grids, and the date-wise
        /// grid stays disabled, as in view mode.
        /// </summary>
        protected void RadGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Txt_description.Text = RadGrid1.SelectedValues["CR_TITLE"].ToString();
            Txt_Code.Text = RadGrid1.SelectedValues["CR_CODE"].ToString();
            Txt_FRAC_NAME.Text = RadGrid1.SelectedValues["CR_FRAC_NAME"].ToString();
            Num_REP_CURRNO.Text = RadGrid1.SelectedValues["CR_REP_CURRNO"].ToString();
            Txt_CR_SYMBOL.Text = RadGrid1.SelectedValues["CR_SYMBOL"].ToString();

            if ((Txt_Code.Text != null || Txt_Code.Text != ""))
            {
                AccountCode.Value = Txt_Code.Text;
                DataSet _dsGetAll3 = (_bpw.GetFcRatePeriodWiseById(Txt_Code.Text).GetMaster());
                if (_dsGetAll3.Tables[0].Rows.Count != 0)
                {
                    RadGridCtype.DataSource = _dsGetAll3;
                    RadGridCtype.DataBind();
                }
                else
                {
                    // SetInitialRow only assigns the source; this branch does not bind the period
                    // grid.
                    SetInitialRow();
                }

                IBLDateWise _bl1 = new BLForeignCurrRateDateWise();
                DataSet dataSet1 = new DataSet();
                DataSet dataSet2 = new DataSet();
                if (!string.IsNullOrWhiteSpace(AccountCode.Value.ToString()))
                {

                    dataSet1 = (_bl1.GetAllFcRateDateWiseById(AccountCode.Value.ToString()).GetMaster());
                    // The year narrowing works as in TopEdit_Click. It applies only when some row
                    // falls strictly inside the current year; otherwise all of the currency's rows
                    // are shown.
                    string start1 = UXUtilities.Curr_Year + "-01-01 12:00:00 AM";
                    string End1 = UXUtilities.Curr_Year + "-12-31 12:00:00 AM";
                    DataTable dtSorted = new DataTable();
                    if (dataSet1.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] row1 = dataSet1.Tables[0].Select("CD_DATE >'" + start1 + "' AND CD_DATE <'" + End1 + "'");

                        if (row1.Any())
                        {
                            DataTable dataTable2 = dataSet1.Tables[0].Select("CD_DATE >='" + start1 + "' AND CD_DATE <='" + End1 + "'").CopyToDataTable();
                            dataSet2.Tables.Add(dataTable2);
                        }
                    }
                }
                else
                {
                    dataSet1 = (_bl1.GetAllFcRateDateWise().GetMaster());
                }
                if (dataSet2.Tables.Count > 0)
                {
                    RadGridDateWise.DataSource = dataSet2;
                    DatewiseHeaderText();
                    RadGridDateWise.Enabled = false;
                }
                else
                {
                    RadGridDateWise.DataSource = dataSet1;
                    RadGridDateWise.Enabled = false;
                }
                RadGridDateWise.DataBind();
                DisableDatewiseCurrTitleItems();
                DisableDatewiseCurrTitleFooter();
            }
            // Locks the currency's own column to 1 in the period grid, which
            // DisableDatewiseCurrTitleItems does not touch. The second loop does the same for the
            // date-wise rows.
            foreach (GridDataItem item in RadGridCtype.MasterTableView.Items)
            {
                TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                if (AccountCode.Value == Hcurr1.Value)
                {
                    Currency1.Text = "1";
                    Currency1.Enabled = false;
                }
                TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                if (AccountCode.Value == Hcurr2.Value)
                {
                    Currency2.Text = "1";
                    Currency2.Enabled = false;
                }
                TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;

                if (AccountCode.Value == Hcurr3.Value)
                {
                    Currency3.Text = "1";
                    Currency3.Enabled = false;
                }
                TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                if (AccountCode.Value == Hcurr4.Value)
                {
                    Currency4.Text = "1";
                    Currency4.Enabled = false;
                }
                TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                if (AccountCode.Value == Hcurr5.Value)
                {
                    Currency5.Text = "1";
                    Currency5.Enabled = false;
                }

            }
            foreach (GridDataItem item in RadGridDateWise.MasterTableView.Items)
            {
                TextBox Currency1 = item.FindControl("TXT_CURR1") as TextBox;
                if (AccountCode.Value == Hcurr1.Value)
                {
                    Currency1.Text = "1";
                    Currency1.Enabled = false;
                }
                TextBox Currency2 = item.FindControl("TXT_CURR2") as TextBox;
                if (AccountCode.Value == Hcurr2.Value)
                {
                    Currency2.Text = "1";
                    Currency2.Enabled = false;
                }
                TextBox Currency3 = item.FindControl("TXT_CURR3") as TextBox;

                if (AccountCode.Value == Hcurr3.Value)
                {
                    Currency3.Text = "1";
                    Currency3.Enabled = false;
                }
                TextBox Currency4 = item.FindControl("TXT_CURR4") as TextBox;
                if (AccountCode.Value == Hcurr4.Value)
                {
                    Currency4.Text = "1";
                    Currency4.Enabled = false;
                }
                TextBox Currency5 = item.FindControl("TXT_CURR5") as TextBox;
                if (AccountCode.Value == Hcurr5.Value)
                {
                    Currency5.Text = "1";
                    Currency5.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Reloads the date-wise grid for the chosen rate type. The selected currency, company,
        /// site and current year are used as filters. The grid can be edited only in NEW or EDIT
        /// mode.
        /// </summary>
        protected void ddlForeignCurr_SelectedIndexChanged1(object sender, EventArgs e)
        {
            string _FCurrencyType = ddlForeignCurr.SelectedValue.ToString();
            // RadGrid1 needs a selected row; otherwise this lookup throws, and no handler here
            // catches it.
            string _Ccode = RadGrid1.SelectedValues["CR_CODE"].ToString();
            DataSet dt2 = (DataSet)(_bls.GetGridCURRDATEWISE(_FCurrencyType, _Ccode, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year).GetMaster());
            RadGridDateWise.DataSource = dt2;

            RadGridDateWise.DataBind();
            DisableDatewiseCurrTitleFooter();
            if (InsertOrUpdate.Text == "NEW")
            {
                RadGridDateWise.Enabled = true;
            }
            else if (InsertOrUpdate.Text == "EDIT")
            {
                RadGridDateWise.Enabled = true;
            }
            else
            {
                RadGridDateWise.Enabled = false;
            }
        }


    }
}
