/*
 * Sets up recurring entries from existing vouchers on a WebForms page. Choosing a voucher type
 * loads that type's vouchers into grd_Vchrs and the stored recurring rows into RecGrid, and keeps
 * the recurring rows as a DataTable in ViewState. Next appends a default row to that table for
 * each voucher selected in grd_Vchrs, and Prev removes rows for vouchers picked in RecGrid that
 * RecDataExist reports no data for; both then rebind RecGrid from the table. The toolbar Save
 * walks RecGrid's items alongside the table, row by row, and passes to ReInsert each row whose
 * value at column index 15 is "0". Save fills that row from the grid's data keys and from the
 * year, period, recurrence and checkbox controls that RecGrid_ItemDataBound filled.
 */
using Datalayer;
using syveVia.DataAccessLayer;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using syveVia.Enums;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
namespace alroRex.Process
{
    public class RecurringEntrySetup : System.Web.UI.Page
    {
        protected alroRex.UserControls.TopControl TopControl;
        protected CustomButton NextBtn;
        protected CustomButton PrevBtn;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected DropDownList ddlVchType;
        protected UpdatePanel vchr_updt;
        protected RadGrid grd_Vchrs;
        protected UpdatePanel UpdatePanel1;
        protected HiddenField Vchr_num;
        /// <summary>
        /// Shows the recurring rows; TopSave_Click pairs its items by position with the rows of the
        /// ViewState table.
        /// </summary>
        protected RadGrid RecGrid;
        protected Label lblstatus;

        /// <summary>
        /// Serves the data calls in this page: voucher lists, recurring rows, year, period and
        /// period-name lookups, existence checks and ReInsert. BindVoucherLst makes its own
        /// instance instead.
        /// </summary>
        IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        /// <summary>
        /// Read from UXUtilities when the page object is built, which happens on each request, so
        /// they hold that request's values. Several handlers use these fields, while
        /// grd_Vchrs_NeedDataSource and Nextbtn_Click read UXUtilities directly.
        /// </summary>
        int Per = UXUtilities.Curr_Per;
        string Year = UXUtilities.Curr_Year;
        string CompanyCode = UXUtilities.CompanyCode;
        IBLCalendar cl_bl = new GLSetup.Calendar();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request. The voucher type list keeps its bound items across
            // postbacks through its view state, so BindVoucherLst is not called again.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopEditVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopNewVisible = false;
                BindVoucherLst();
            }

        }
        protected override void OnInit(EventArgs e)
        {
            // Event handlers are not kept between requests, so the toolbar save handler is
            // attached on every Init, before postback events are raised.
            addEventHandlers();
        }


        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }


        #region ToolBar
        //Method is used to save the records on Tool bar saveButton Click
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                // i holds ReInsert's result for the current row and j is the row index into the
                // ViewState table. Nothing happens unless RecGrid has items.
                int i = 0;
                string voutype = ddlVchType.SelectedValue;
                IEnvelope res1 = new Envelope();
                IEnvelope mas1 = new Envelope();
                int j = 0;
                DataTable _dt = new DataTable();
                //check the count for the saved entries after the next button click for execution
                if (RecGrid.Items.Count > 0)
                {
                    // The table is the one left in ViewState by ddlVchType_SelectedIndexChanged,
                    // Nextbtn_Click or PrevBtn_Click. Grid item j is read together with table row
                    // j, so the two must be in the same order, as they are when RecGrid was bound
                    // from this table.
                    _dt = (DataTable)ViewState["_dsRecurringData"];
                    // One entity object is reused for every row; the fields assigned below are
                    // overwritten on each row before SetMaster.
                    GL_RECURRINGENT vou_mast_Class = new GL_RECURRINGENT();
                    foreach (GridDataItem item in RecGrid.MasterTableView.Items)
                    {

                        //local datatable for where getvalue to insert
                        object stat = _dt.Rows[j][4].ToString();

                        //getvalue to insert
                        string vouno = ((GridEditableItem)item).GetDataKeyValue("REC_VCHRNO").ToString();
                        // Only rows whose value at column index 15 of the ViewState table is the
                        // string "0" are inserted. Any other value, including an empty one, takes
                        // the already-executed branch.
                        if (_dt.Rows[j][15].ToString() == "0")
                        {
                            //INSERT THE ENTRY INTO RECURRINGENTRY TABLE 
                            vou_mast_Class.REC_CO_CODE = CompanyCode;
                            vou_mast_Class.REC_SITE_CODE = UXUtilities.SiteCode;
                            vou_mast_Class.REC_VCHR_TYPE = ((GridEditableItem)item).GetDataKeyValue("REC_VCHR_TYPE").ToString();

                            vou_mast_Class.REC_YEAR = ((GridEditableItem)item).GetDataKeyValue("REC_YEAR").ToString();
                            vou_mast_Class.REC_PERIOD =Convert.ToDecimal(((GridEditableItem)item).GetDataKeyValue("REC_PERIOD").ToString());
                            vou_mast_Class.REC_VCHRNO = ((GridEditableItem)item).GetDataKeyValue("REC_VCHRNO").ToString();
                            vou_mast_Class.REC_STARTYEAR = ((GridEditableItem)item).GetDataKeyValue("REC_STARTYEAR").ToString(); ;
                            // The start period is saved as the 1-based position of the chosen
                            // ddlDisPeriod entry, not its text: picking the third entry (index 2)
                            // stores 3.
                            vou_mast_Class.REC_STARTPERIOD = ((DropDownList)item.FindControl("ddlDisPeriod")).SelectedIndex + 1;
                            vou_mast_Class.REC_PERIOD_DAY = Convert.ToDecimal(((GridEditableItem)item).GetDataKeyValue("REC_PERIOD_DAY").ToString());

                            // Each checkbox is stored as "1" when checked and "0" otherwise;
                            // RecGrid_ItemDataBound ticks it again when it reads back "1".
                            CheckBox rec_cb = (CheckBox)item.FindControl("CBReverse");
                            if (rec_cb.Checked)
                            {
                                vou_mast_Class.REC_REVERSE = "1";
                            }
                            else
                            {
                                vou_mast_Class.REC_REVERSE = "0";
                            }

                            DropDownList ddl = (DropDownList)item.FindControl("ddlRecurring");
                            // Recurrence is stored as the selected index, as text.
                            // RecGrid_ItemDataBound maps "0" and "1" back to indexes 0 and 1, so
                            // only those two values round-trip.
                            vou_mast_Class.REC_RECURRENCE = ddl.SelectedIndex.ToString();

                            CheckBox proced = (CheckBox)item.FindControl("CBProcessed");

                            if (proced.Checked)
                            {
                                vou_mast_Class.REC_PROCESSED = "1";
                            }
                            else
                            {
                                vou_mast_Class.REC_PROCESSED = "0";
                            }

                            CheckBox activ = (CheckBox)item.FindControl("CBACTIVE");
                            if (activ.Checked)
                            {
                                vou_mast_Class.REC_ACTIVE = "1";
                            }
                            else
                            {
                                vou_mast_Class.REC_ACTIVE = "0";
                            }

                            // The creator saved is the current user, although Nextbtn_Click put
                            // the company name in the table, and modified-by is blanked. Both
                            // timestamps come from the grid's data keys, parsed by
                            // Convert.ToDateTime with the current culture.
                            vou_mast_Class.REC_CREATEDBY = UXUtilities.User;
                            vou_mast_Class.REC_CREATEDWHEN = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("REC_CREATEDWHEN").ToString());
                            vou_mast_Class.REC_MODIFIEDBY = "";
                            vou_mast_Class.REC_MODIFIEDWHEN = Convert.ToDateTime(((GridEditableItem)item).GetDataKeyValue("REC_MODIFIEDWHEN").ToString());

                            mas1.SetMaster(vou_mast_Class);
                            // ReInsert receives the envelope holding the entity. A result of 1
                            // shows the success message; any other result shows nothing for that
                            // row.
                            i = vchr_BL.ReInsert(mas1);

                            if (i == 1)
                            {
                                Utilities.SetMessage(lblMessage, "Process execute successfully ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgerror.Visible = false;
                                imgsuccess.Visible = true;

                            }
                        }
                        else
                        {
                            // Each row overwrites lblMessage, so after the loop only the last
                            // message set is shown. For example, with a row that inserts with
                            // result 1 followed by an already-executed row, the page ends showing
                            // "Already Process executed".
                            Utilities.SetMessage(lblMessage, "Already Process executed", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;

                        }
                        // j advances once per grid item whichever branch ran, keeping grid and
                        // table in step.
                        j = j + 1;

                    }
                }

            }



            catch (Exception ex)
            {
                // An exception on any row ends the loop; rows already passed to ReInsert are not
                // revisited, and the message shown is the exception's own text.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }

        }

        #endregion


        //BindVouchers Afetr page load

        /// <summary>
        /// BIND DROPDOWN VOUCHER LIST
        /// </summary>
        private void BindVoucherLst()
        {
            try
            {
                IBLVoucher objBL = new GLSetup.Voucher_BL();

                string voutypecode = string.Empty;
                string usercode = UXUtilities.User_ID; ;
                string companycode = UXUtilities.CompanyCode;


                // Voucher types are filtered by the current user ID and company. The first table
                // supplies VT_CODE as both text and value.
                DataSet ds = (DataSet)objBL.GetAllVoucherType(usercode, companycode).GetMaster();

                if (ds.Tables[0] != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ddlVchType.DataSource = ds.Tables[0];
                        ddlVchType.DataTextField = ds.Tables[0].Columns["VT_CODE"].ToString(); ;
                        ddlVchType.DataValueField = ds.Tables[0].Columns["VT_CODE"].ToString(); ;
                        ddlVchType.DataBind();
                        // The placeholder with value "0" is inserted after DataBind because
                        // binding by default clears the list. If the query returns no rows, the
                        // list stays unbound with no placeholder.
                        ddlVchType.Items.Insert(0, new ListItem("Select Voucher Type", "0"));
                    }
                }
            }

            catch (Exception ex)

            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        //Bind the vouchers while need data source of voucher grid
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            // Telerik raises this whenever grd_Vchrs needs data again, such as on paging, sorting
            // or Rebind. Setting DataSource without calling DataBind lets the grid bind itself.
            try
            {
                int per = UXUtilities.Curr_Per;
                string year = UXUtilities.Curr_Year;


                // Before a type is chosen, the placeholder value "0" is sent as the voucher type.
                // The site code is passed for both site arguments, as in
                // ddlVchType_SelectedIndexChanged.
                string voutype = ddlVchType.SelectedValue;
                DataSet ds = (DataSet)vchr_BL.GetVouchers(voutype, UXUtilities.CompanyCode, year, per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();
                grd_Vchrs.DataSource = ds;

            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        //BIND VOUCHER GRID ON SELECTION OF VOUCHER TYPE
        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string voutype = ddlVchType.SelectedValue;
                // Changing the type reloads both grids. grd_Vchrs gets that type's vouchers for
                // the current year and period, and RecGrid gets the stored recurring rows for the
                // type and company.
                DataSet ds = (DataSet)vchr_BL.GetVouchers(voutype, UXUtilities.CompanyCode, Year, Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();

                grd_Vchrs.DataSource = ds;
                grd_Vchrs.DataBind();
                DataSet ds1 = (DataSet)vchr_BL.RecurringData(voutype, UXUtilities.CompanyCode).GetMaster();
                DataTable _dt = ds1.Tables[0];
                RecGrid.DataSource = ds1;
                // Replacing the ViewState table here discards any rows added or removed earlier by
                // Next or Prev but not yet saved. Nextbtn_Click, PrevBtn_Click and TopSave_Click
                // work on the _dsRecurringData entry.
                ViewState["_dsRecurringData"] = _dt;
                ViewState["_dsRecurringDataCopy"] = _dt;

                RecGrid.DataBind();
            }


            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Typed wrapper over the _dsRecurringData ViewState entry that returns null when the entry
        /// is absent. The handlers in this class read and write ViewState directly instead.
        /// </summary>
        public DataTable _dsRecurringData
        {

            get
            {
                if (this.ViewState["_dsRecurringData"] != null)
                {
                    return (DataTable)this.ViewState["_dsRecurringData"];
                }
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsRecurringData"] = value;

            }
        }



        protected void grd_Vchrs_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Header, footer and other non-data items are skipped.
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = (GridDataItem)e.Item;

                    string verfi = ((Label)dataItem.FindControl("lblVerified")).Text;
                    string post = ((Label)dataItem.FindControl("lblPosted")).Text;
                    // Only the exact text "1" shows the tick; any other text, empty included,
                    // shows the cross. Posted status works the same way with img_tick and
                    // img_cross, and a missing image raises an error that the catch reports.
                    if (verfi == "1")
                    {
                        System.Web.UI.WebControls.Image img1 = dataItem.FindControl("ver_tick") as System.Web.UI.WebControls.Image;
                        img1.Visible = true;

                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img2 = dataItem.FindControl("ver_cross") as System.Web.UI.WebControls.Image;
                        img2.Visible = true;
                    }

                    if (post == "1")
                    {
                        System.Web.UI.WebControls.Image img1 = dataItem.FindControl("img_tick") as System.Web.UI.WebControls.Image;
                        img1.Visible = true;

                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img2 = dataItem.FindControl("img_cross") as System.Web.UI.WebControls.Image;
                        img2.Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


        }
        #region Need Data Source of Rec Grid

        protected void RecGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            int per = UXUtilities.Curr_Per;
            string year = UXUtilities.Curr_Year;
            string voutype = ddlVchType.SelectedValue;

            // Refetches the recurring rows from RecurringData rather than reading the ViewState
            // table. Whenever Telerik asks RecGrid for data, it therefore shows stored rows only,
            // without rows added by Nextbtn_Click or removed by PrevBtn_Click.
            DataSet ds1 = (DataSet)vchr_BL.RecurringData(voutype, UXUtilities.CompanyCode).GetMaster();
            RecGrid.DataSource = ds1;

        }



        #endregion


        #region Item data bound event Bind the year and period dropdowns of the recurring entries

        protected void RecGrid_ItemDataBound(Object sender, GridItemEventArgs e)
        {
            try
            {
                // Although raised once per item, the handler walks every item currently in
                // MasterTableView.Items. Earlier rows are therefore filled again, with fresh year
                // and period queries, on each later event.
                foreach (GridDataItem item in RecGrid.MasterTableView.Items)
                {
                    DropDownList ddlDisYear = (DropDownList)item.FindControl("ddlDisYear");
                    ddlDisYear.Items.Clear();
                    DataSet ds1 = (DataSet)vchr_BL.YearBind().GetMaster();
                    ddlDisYear.DataSource = ds1;
                    // Year values are CL_YEAR and period values are CL_TITLE. ddlDisPeriod is then
                    // selected here by title, while TopSave_Click reads back its index.
                    ddlDisYear.DataValueField = "CL_YEAR";
                    ddlDisYear.DataBind();

                    DropDownList ddlDisPeriod = (DropDownList)item.FindControl("ddlDisPeriod");
                    ddlDisPeriod.Items.Clear();
                    DataSet ds = (DataSet)vchr_BL.PeriodBind().GetMaster();
                    ddlDisPeriod.DataSource = ds;
                    ddlDisPeriod.DataValueField = "CL_TITLE";
                    ddlDisPeriod.DataBind();

                    DataSet ds1p = new DataSet();
                    DataSet ds12 = new DataSet();
                    string stper = ((GridEditableItem)item).GetDataKeyValue("REC_PERIOD_DAY").ToString();
                    Label lblper = (Label)item.FindControl("lblPerDay");
                    string[] extpday = new string[2];

                    // Only the part before the first '.' is shown, so "15.00" becomes "15"; a
                    // value with no '.' is shown whole.
                    extpday = stper.Split('.');

                    string pday = extpday[0];
                    lblper.Text = pday;

                    string per = ((GridEditableItem)item).GetDataKeyValue("REC_PERIOD").ToString();
                    string staper = ((GridEditableItem)item).GetDataKeyValue("REC_STARTPERIOD").ToString();
                    // The period-name lookups depend on which connection string is configured.
                    // With SYVEVIAEntities, REC_PERIOD and REC_STARTPERIOD are parsed as doubles
                    // and converted to int, so "3.00" gives 3. With syveViaOracleEntities, the
                    // page's current period Per is used for the period label and REC_STARTPERIOD
                    // is parsed straight as an integer. If both are configured, the second
                    // branch's results replace the first's.
                    if (System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString != null)
                    {
                        double db = Convert.ToDouble(per);
                        ds1p = (DataSet)vchr_BL.PeriodName(Convert.ToInt32(db)).GetMaster();
                        double db2 = Convert.ToDouble(staper);
                        ds12 = (DataSet)vchr_BL.PeriodName(Convert.ToInt32(db2)).GetMaster();
                    }
                    if (System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString != null)
                    {
                        ds1p = (DataSet)vchr_BL.PeriodName(Per).GetMaster();
                        int str = Convert.ToInt32(staper);
                        ds12 = (DataSet)vchr_BL.PeriodName(Convert.ToInt32(str)).GetMaster();
                    }
                    // If neither connection string is configured, both datasets stay empty and
                    // Tables[0] throws, which the catch below logs. Otherwise each lookup uses its
                    // first row's CL_TITLE.
                    string perv = ds1p.Tables[0].Rows[0]["CL_TITLE"].ToString();
                    Label lblper1 = (Label)item.FindControl("lblPerName");
                    lblper1.Text = perv.ToString();

                    string staperv = ds12.Tables[0].Rows[0]["CL_TITLE"].ToString();
                    // Setting SelectedValue to a title not in the list throws
                    // ArgumentOutOfRangeException, so the start period's title must be among those
                    // from PeriodBind.
                    ddlDisPeriod.SelectedValue = staperv.ToString();

                    // Checkboxes are only ticked here when the key is "1"; nothing unticks them,
                    // so otherwise they keep their default.
                    if (((GridEditableItem)item).GetDataKeyValue("REC_PROCESSED").ToString() == "1")
                    {
                        CheckBox proced = (CheckBox)item.FindControl("CBProcessed");
                        proced.Checked = true;
                    }
                    if (((GridEditableItem)item).GetDataKeyValue("REC_REVERSE").ToString() == "1")
                    {
                        CheckBox rec_reverse = (CheckBox)item.FindControl("CBReverse");
                        rec_reverse.Checked = true;
                    }
                    if (((GridEditableItem)item).GetDataKeyValue("REC_ACTIVE").ToString() == "1")
                    {
                        CheckBox rec_active = (CheckBox)item.FindControl("CBACTIVE");
                        rec_active.Checked = true;

                    }

                    // REC_RECURRENCE "1" selects index 1 and "0" index 0; any other value leaves
                    // the list's selection unchanged.
                    if (((GridEditableItem)item).GetDataKeyValue("REC_RECURRENCE").ToString() == "1")
                    {
                        DropDownList ddl = (DropDownList)item.FindControl("ddlRecurring");
                        ddl.SelectedIndex = 1;
                    }
                    else
                        if (((GridEditableItem)item).GetDataKeyValue("REC_RECURRENCE").ToString() == "0")
                    {
                        DropDownList ddl = (DropDownList)item.FindControl("ddlRecurring");
                        ddl.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }
        #endregion


        #region Next Button Clicks
        //Method is used to insert the values i the Grid on  Nexbtn Click
        // NextBtn Click Event to execute the process  
        protected void Nextbtn_Click(object sender, EventArgs e)
        {
            try
            {
                //check the grid  count in the selected item for executing the occurance process 
                if (grd_Vchrs.SelectedItems.Count == 0)
                {
                    // This exception is caught below and shown with the database error message
                    // type.
                    throw new Exception("Select Row(s) for execute process");

                }

                //insert the data to recuranttable
                for (int i = 0; i < grd_Vchrs.SelectedItems.Count; i++)
                {
                    // Each selected voucher's number comes from its VM_NO data key.
                    string vouno = ((GridDataItem)grd_Vchrs.SelectedItems[i]).GetDataKeyValue("VM_NO").ToString();

                    // The table is null until a voucher type has been chosen, which makes the row
                    // count and NewRow calls below throw.
                    DataTable _dt = (DataTable)ViewState["_dsRecurringData"];
                    DataRow row = null;
                    DateTime date1 = DateTime.Now;

                    int row_count = _dt.Rows.Count;

                    // New rows get fixed defaults. The current year and period fill both the entry
                    // and its start, and the current period number also fills REC_PERIOD_DAY.
                    // Reverse is "1", recurrence "0", processed "1", active "0" and REC_NVCHRNO
                    // "0", and the company name and current time fill both the creator and
                    // modifier fields.
                    row = _dt.NewRow();
                    row["REC_YEAR"] = UXUtilities.Curr_Year;
                    row["REC_PERIOD"] = UXUtilities.Curr_Per;
                    row["REC_VCHRNO"] = vouno;
                    row["REC_STARTYEAR"] = UXUtilities.Curr_Year;
                    row["REC_STARTPERIOD"] = UXUtilities.Curr_Per;
                    row["REC_PERIOD_DAY"] = UXUtilities.Curr_Per;
                    row["REC_CO_CODE"] = UXUtilities.CompanyCode;
                    row["REC_VCHR_TYPE"] = ddlVchType.SelectedValue;
                    row["REC_REVERSE"] = "1";
                    row["REC_RECURRENCE"] = "0";
                    row["REC_PROCESSED"] = "1";
                    row["REC_ACTIVE"] = "0";
                    row["REC_NVCHRNO"] = "0";
                    row["REC_CREATEDBY"] = UXUtilities.Company_Name;
                    row["REC_CREATEDWHEN"] = date1;
                    row["REC_MODIFIEDBY"] = UXUtilities.Company_Name;
                    row["REC_MODIFIEDWHEN"] = date1;
                    // Adding to the table object held in ViewState changes the stored entry
                    // itself, so no write-back is needed. There is no check for an existing row
                    // with the same voucher number, so selecting a voucher again appends another
                    // row.
                    _dt.Rows.Add(row);
                    // Only RecGrid is rebound after each added row, so grd_Vchrs keeps its
                    // selection for the rest of the loop.
                    RecGrid.DataSource = _dt;
                    RecGrid.DataBind();


                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                    lblMessage.Visible = false;
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }


        }
        #endregion

        #region Peviouse Button Clicks
        //Method is used to delete  the values i the Grid on  Prevbtn Click
        protected void PrevBtn_Click(object sender, EventArgs e)
        {
            try
            {
                //check the no.of row selections
                if (RecGrid.SelectedItems.Count == 0)
                {
                    throw new Exception("Select Row(s) for execute process");

                }
                //delete the rows in the execution process; the picked vouchers are read first, as each rebind below clears the selection
                List<string> picked = RecGrid.SelectedItems.Cast<GridDataItem>().Select(item => item.GetDataKeyValue("REC_VCHRNO").ToString()).ToList();
                for (int i = 0; i < picked.Count; i++)
                {
                    DataTable _dt = (DataTable)ViewState["_dsRecurringData"];

                    string voutype = ddlVchType.SelectedValue;
                    string vouno = picked[i];
                    // Rows are removed only when RecDataExist returns no rows for this type,
                    // company, current year and voucher. Otherwise the voucher is skipped without
                    // a message, and the message controls are still hidden.
                    DataSet ds1 = (DataSet)vchr_BL.RecDataExist(voutype, CompanyCode, Year, vouno).GetMaster();
                    if (ds1.Tables[0].Rows.Count == 0)
                    {
                        // Walks backwards so removing a row does not shift rows not yet visited.
                        // For rows A, B, A and voucher A, indexes 2 and 0 are removed and B stays.
                        for (int j = _dt.Rows.Count - 1; j >= 0; j--)
                        {
                            DataRow row = _dt.Rows[j];

                            if (row["REC_VCHRNO"].ToString() == vouno)
                            {
                                _dt.Rows.Remove(row);
                                RecGrid.DataSource = _dt;
                                // The table is written back to ViewState and RecGrid is rebound
                                // after each removal.
                                ViewState["_dsRecurringData"] = _dt;
                                RecGrid.DataBind();
                            }
                        }
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                    }
                    lblMessage.Visible = false;
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                }

            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage,  ex.Message, MessageType.DBError);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion
    }
}
