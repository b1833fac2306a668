/*
 * Edits the privilege ranges a user group holds across several code tables: main codes, secondary
 * codes, cost centres and up to five analysis sets. A paged grid lists the groups. The edit
 * command loads every privilege table for the group in hdn_code into one DataSet kept in
 * Session["CurrentFormDataStore"]. Page fields start fresh on each request, so every later
 * postback handler reads, changes and re-stores that DataSet. Grid rows map to table rows by
 * index, and check-list events write picked codes back into those rows. Save copies checkbox ticks
 * into the rows, tests each from/to range and sends each row to the business layer's create calls.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.GL;
using System.Data;
using GLSetup;

namespace alroRex
{
    public partial class User_Group : System.Web.UI.Page
    {
        /// <summary>
        /// Per-level widths of the chart-of-accounts code. Page_Load replaces the 31-slot array
        /// with GetCOALevelsWidth and stores the result in Session["LevelWidth"], which the account
        /// grid reads when it masks codes. On a postback this field is a fresh 31-slot array, so
        /// code reads the session copy instead.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Per-level widths for cost-centre codes, filled in Page_Load from GetCOCLevelsWidthCC and
        /// kept in Session["levelWidthCC"] across requests.
        /// </summary>
        int[] levelWidthcc = new int[31];
        /// <summary>
        /// Business-layer object that every group read, privilege read, paging call and create call
        /// in this page goes through.
        /// </summary>
        IBLUserSetup us = new UserSetup();
        IDBVoucherEntry _VoucherEntry = new VoucherEntry();
        /// <summary>
        /// Scratch holder: each Record_Get* result passes through here before its first table is
        /// copied into record_ds, and the paging helper also parks its page here.
        /// </summary>
        DataSet ds = new DataSet();
        DataSet empty_ds = new DataSet();
        /// <summary>
        /// Working set of privilege tables for the group being edited. The page builds a new, empty
        /// one on every request, so each handler reloads it from Session["CurrentFormDataStore"]
        /// before reading or writing rows.
        /// </summary>
        DataSet record_ds = new DataSet();
        /// <summary>
        /// Holds the last envelope returned by the paging call: GetDetail gives the total row count
        /// and GetMaster the page of rows.
        /// </summary>
        IEnvelope _envelop = new Envelope();

        /// <summary>
        /// code takes the first group row's first cell text in Page_Load when the group list is not
        /// empty.
        /// </summary>
        String lvl = ""; String code = "";
        /// <summary>
        /// Row cursors for the RowDataBound handlers when TopEdit_Click calls them directly. Each
        /// handler fills the grid row at its counter and then advances the counter, so the caller
        /// resets it to 0 and loops until it reaches the grid's row count.
        /// </summary>
        int row_count = 0; int sec_row_count = 0; int cc_row_count = 0;
        /// <summary>
        /// One cursor for each of the five analysis grids, used the same way as the counters above.
        /// </summary>
        int ana1_row_count = 0; int ana2_row_count = 0; int ana3_row_count = 0; int ana4_row_count = 0; int ana5_row_count = 0;
        string SqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;

        /// <summary>
        /// Wires the toolbar's edit, undo and save events to this page. Event subscriptions are not
        /// carried between requests, so this has to run on every request, postbacks included.
        /// </summary>
        void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(Topsave_Click);
        }

        /// <summary>
        /// Init runs before Load and before postback events are raised, so the toolbar handlers are
        /// in place when a click on a toolbar button is processed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // First request only; later postbacks keep the grid and toolbar settings made here,
            // and the level widths live on in Session.
            if (!IsPostBack)
            {
                // Most toolbar commands are hidden, leaving edit, undo and save. Save and undo
                // start disabled; TopEdit_Click calls UXUtilities.EnableSave_Undo on the toolbar
                // once the edit panel opens.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                // Full group list for the first render; after that RadGrid1_NeedDataSource
                // supplies the rows for paging and filtering.
                DataSet PECC_ds = us.GetUserGroup().GetMaster() as DataSet;
                #region "GRID ---------------------------------------"
                RadGrid1.DataSource = PECC_ds;
                RadGrid1.DataBind();
                // With at least one group, the first row is selected and its first cell text goes
                // to the code field; an empty list leaves both as they are.
                if (PECC_ds.Tables[0].Rows.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    code = RadGrid1.MasterTableView.Items[0].Cells[0].Text;
                }
                #endregion

                // Each analysis tab is shown only when its parameter is above 0. Convert.ToInt32
                // turns null into 0, so an unset parameter keeps the tab hidden, while a
                // non-numeric value throws FormatException. Topsave_Click tests the same five
                // parameters before saving each analysis table.
                if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS1) > 0)
                {
                    RadPageView4.Visible = true;
                }
                // Second analysis set, same rule as the first.
                if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS2) > 0)
                {
                    RadPageView5.Visible = true;
                }
                // Third analysis set, same rule.
                if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS3) > 0)
                {
                    RadPageView6.Visible = true;
                }
                // Fourth analysis set, same rule.
                if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS4) > 0)
                {
                    RadPageView7.Visible = true;
                }
                // Fifth analysis set, same rule.
                if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS5) > 0)
                {
                    RadPageView8.Visible = true;
                }

                // Level widths are computed once on the first request and stored in Session.
                // Later, acc_code_grid_RowDataBound passes Session["LevelWidth"] to GenerateMask
                // together with a row's level to format its from and to codes.
                iSherp_Core.GL.IBLChartOfAccount _coa = new GLSetup.ChartOfAccount();
                levelWidth = _coa.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                string mask = _coa.GetMaskedString(levelWidth);
                iSherp_Core.GL.IBLCostOfCenters _oCC=new GLSetup.CostCenters();
                iSherp_Core.IEnvelope _envelopcc = new Envelope();
                DataSet COC_DS = _coa.GetAll("", "").GetMaster() as DataSet;
                // ASP.NET session keys are compared without regard to case, so a later read of
                // "LevelWidthcc" finds the array stored under "levelWidthCC" here.
                levelWidthcc = _oCC.GetCOCLevelsWidthCC();
                Session["levelWidthCC"] = levelWidthcc;
            }
        }

        /// <summary>
        /// Opens the edit panel for the group whose code is in hdn_code. It loads nine tables into
        /// record_ds in a fixed order, stores the set in Session and fills each privilege grid. A
        /// table with no rows gets one blank row through addEmptyRow, so every grid has at least
        /// one row the user can edit.
        /// </summary>
        void TopEdit_Click(object sender, EventArgs e)
        {
            // The group list hides and the privilege tabs show; MainPnl.Update sends the swap in
            // the partial-page response.
            frontpnl.Visible = false;
            backpnl.Visible = true;
            MainPnl.Update();
            UXUtilities.EnableSave_Undo(TopControl);

            // hdn_code is the key for every read below, and Topsave_Click later uses the same
            // value as the group code of each saved row.
            string id = hdn_code.Value;
            // Only the first table of each result is used. Copy detaches it, because a DataTable
            // can belong to only one DataSet. The copy keeps its TableName, and every later lookup
            // uses those names (GL_SECCOAPRIVILEGE, GL_COAPRIVILEGE, GL_CCPRIVILEGE,
            // GL_ANA1PRIVILEGE to GL_ANA5PRIVILEGE, GL_SECMASTER). Two results whose tables share
            // a name would make Tables.Add throw DuplicateNameException.
            ds = us.Record_GetSECCOA_Code(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            // Main-code privileges for the group; this table feeds acc_code_grid.
            ds = us.Record_GetCOA_Code(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            // Cost-centre privileges; this table feeds cc_code_grid.
            ds = us.Record_GetCC_Code(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            // The five analysis privilege tables are loaded whether or not their tabs are visible,
            // so the grid code below can always find them by name.
            ds = us.Record_GetANA1_CODE(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            ds = us.Record_GetANA2_CODE(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            ds = us.Record_GetANA3_CODE(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            ds = us.Record_GetANA4_CODE(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            ds = us.Record_GetANA5_CODE(id).GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            // GL_SECMASTER, the ninth table, is not a privilege table. It is the list that
            // sec_code_grid_RowDataBound binds to each secondary row's master-code dropdown.
            ds = us.GET_SEC_MASTER().GetMaster() as DataSet;
            record_ds.Tables.Add(ds.Tables[0].Copy());

            // Stored before the grids are filled, because addEmptyRow reloads the set from this
            // key before it adds a row.
            Session["CurrentFormDataStore"] = record_ds;

            // An empty table gets a blank row instead of an empty bind, so the grid still renders
            // a row to edit.
            if (record_ds.Tables["GL_SECCOAPRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_SECCOAPRIVILEGE", sec_code_grid);
            }
            else
            {
                sec_code_grid.DataSource = record_ds.Tables["GL_SECCOAPRIVILEGE"];
                sec_code_grid.DataBind();
                // The loop has no increment on purpose. sec_code_grid_RowDataBound fills the row
                // at sec_row_count and advances it, which ends the loop once every grid row is
                // filled; with 3 rows the handler runs three times and the counter goes 0, 1, 2,
                // 3. The handler is called with a null event argument, so it must not read e.
                for (sec_row_count = 0; sec_row_count < sec_code_grid.Rows.Count; ) sec_code_grid_RowDataBound(sec_code_grid, null);
            }
            if (record_ds.Tables["GL_COAPRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_COAPRIVILEGE", acc_code_grid);
            }
            else
            {
                acc_code_grid.DataSource = record_ds.Tables["GL_COAPRIVILEGE"];
                acc_code_grid.DataBind();
                // Same loop for the main codes; acc_code_grid_RowDataBound also masks each from/to
                // code using the row's CA_LVL data key.
                for (row_count = 0; row_count < acc_code_grid.Rows.Count; ) acc_code_grid_RowDataBound(acc_code_grid, null);
            }
            if (record_ds.Tables["GL_CCPRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_CCPRIVILEGE", cc_code_grid);
            }
            else
            {
                cc_code_grid.DataSource = record_ds.Tables["GL_CCPRIVILEGE"];
                cc_code_grid.DataBind();
                // Same loop for cost centres, driven by cc_row_count.
                for (cc_row_count = 0; cc_row_count < cc_code_grid.Rows.Count; ) cc_code_grid_RowDataBound(cc_code_grid, null);
            }
            if (record_ds.Tables["GL_ANA1PRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_ANA1PRIVILEGE", ana1_code_grid);
            }
            else
            {
                ana1_code_grid.DataSource = record_ds.Tables["GL_ANA1PRIVILEGE"];
                ana1_code_grid.DataBind();
                // Same loop for the first analysis set; these handlers show codes as stored,
                // without a mask.
                for (ana1_row_count = 0; ana1_row_count < ana1_code_grid.Rows.Count; ) ana1_code_grid_RowDataBound(ana1_code_grid, null);
            }
            if (record_ds.Tables["GL_ANA2PRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_ANA2PRIVILEGE", ana2_code_grid);
            }
            else
            {
                ana2_code_grid.DataSource = record_ds.Tables["GL_ANA2PRIVILEGE"];
                ana2_code_grid.DataBind();
                // Same loop for the second analysis set.
                for (ana2_row_count = 0; ana2_row_count < ana2_code_grid.Rows.Count; ) ana2_code_grid_RowDataBound(ana2_code_grid, null);
            }
            if (record_ds.Tables["GL_ANA3PRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_ANA3PRIVILEGE", ana3_code_grid);
            }
            else
            {
                ana3_code_grid.DataSource = record_ds.Tables["GL_ANA3PRIVILEGE"];
                ana3_code_grid.DataBind();
                // Same loop for the third analysis set.
                for (ana3_row_count = 0; ana3_row_count < ana3_code_grid.Rows.Count; ) ana3_code_grid_RowDataBound(ana3_code_grid, null);
            }
            if (record_ds.Tables["GL_ANA4PRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_ANA4PRIVILEGE", ana4_code_grid);
            }
            else
            {
                ana4_code_grid.DataSource = record_ds.Tables["GL_ANA4PRIVILEGE"];
                ana4_code_grid.DataBind();
                // Same loop for the fourth analysis set.
                for (ana4_row_count = 0; ana4_row_count < ana4_code_grid.Rows.Count; ) ana4_code_grid_RowDataBound(ana4_code_grid, null);
            }
            if (record_ds.Tables["GL_ANA5PRIVILEGE"].Rows.Count == 0)
            {
                addEmptyRow("GL_ANA5PRIVILEGE", ana5_code_grid);
            }
            else
            {
                ana5_code_grid.DataSource = record_ds.Tables["GL_ANA5PRIVILEGE"];
                ana5_code_grid.DataBind();
                // Same loop for the fifth analysis set.
                for (ana5_row_count = 0; ana5_row_count < ana5_code_grid.Rows.Count; ) ana5_code_grid_RowDataBound(ana5_code_grid, null);
            }
        }

        /// <summary>
        /// Appends a blank row to the named table in the session set and rebinds the given grid.
        /// For the main-code, cost-centre and analysis tables it first copies each grid row's three
        /// checkbox states into the matching table row as "1" or "0", so ticks made since the last
        /// bind survive the rebind. Table_Name must name a table in the set, and GridID must be the
        /// grid bound to that table.
        /// </summary>
        void addEmptyRow(string Table_Name, GridView GridID)
        {
            #region "Add new empty row to grid with existing grid rows ---------------"
            // Reloaded from Session because the field is empty on a postback; TopEdit_Click stores
            // the set just before it calls here.
            record_ds = (DataSet)Session["CurrentFormDataStore"];

            // NewRow gives a row with the table's columns, but the row only joins the table at
            // Rows.Add further down.
            DataRow dr = record_ds.Tables[Table_Name].NewRow();
            // Each branch blanks the columns its grid binds. A column name the table lacks makes
            // the DataRow indexer throw ArgumentException.
            if (Table_Name == "GL_SECCOAPRIVILEGE")
            {
                dr["SCP_MST_ACC_CODE"] = "";
                dr["SCP_ACC_CODE_FR"] = "";
                dr["SCP_ACC_CODE_TO"] = "";
                dr["SCP_CREATION"] = "";
                dr["SCP_REPORT"] = "";
            }
            else if (Table_Name == "GL_COAPRIVILEGE")
            {
                dr["CP_ACC_CODE_FR"] = "";
                dr["CP_ACC_CODE_TO"] = "";
                dr["CP_CREATION"] = "";
                dr["CP_DATAENTRY"] = "";
                dr["CP_REPORT"] = "";
                dr["CP_WORKINGSITE"] = "";

                // i walks the table rows in step with the grid rows, so grid row i must match
                // table row i. This only holds while the grid has no more rows than the table, or
                // Rows[i] throws IndexOutOfRangeException.
                int i = 0;
                // The copy-back is skipped when the table is empty, which is the case when
                // TopEdit_Click calls here for a group with no rows.
                if (record_ds.Tables["GL_COAPRIVILEGE"].Rows.Count > 0)
                {
                    foreach (GridViewRow row in acc_code_grid.Rows)
                    {
                        CheckBox acc_code_creation = (CheckBox)row.FindControl("acc_code_creation");
                        CheckBox acc_code_dataentry = (CheckBox)row.FindControl("acc_code_dataentry");
                        CheckBox acc_code_report = (CheckBox)row.FindControl("acc_code_report");

                        // A ticked box is stored as "1" and an unticked one as "0", the same
                        // strings the RowDataBound handlers test for.
                        if (acc_code_creation.Checked == true) { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_CREATION"] = "1"; acc_code_creation.Checked = true; } else { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_CREATION"] = "0"; }
                        if (acc_code_dataentry.Checked == true) { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_DATAENTRY"] = "1"; acc_code_dataentry.Checked = true; } else { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_DATAENTRY"] = "0"; }
                        if (acc_code_report.Checked == true) { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_REPORT"] = "1"; acc_code_report.Checked = true; } else { record_ds.Tables["GL_COAPRIVILEGE"].Rows[i]["CP_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_CCPRIVILEGE")
            {
                dr["CCP_CC_CODE_FR"] = "";
                dr["CCP_CC_CODE_TO"] = "";
                dr["CCP_CREATION"] = "";
                dr["CCP_DATAENTRY"] = "";
                dr["CCP_REPORT"] = "";
                dr["CCP_WORKINGSITE"] = "";

                // Same copy-back as the main-code branch. Here the row-count test sits inside the
                // loop, so an empty table skips every grid row.
                int i = 0;
                foreach (GridViewRow row in cc_code_grid.Rows)
                {
                    if (record_ds.Tables["GL_CCPRIVILEGE"].Rows.Count > 0)
                    {
                        CheckBox cc_code_creation = (CheckBox)row.FindControl("cc_code_creation");
                        CheckBox cc_code_dataentry = (CheckBox)row.FindControl("cc_code_dataentry");
                        CheckBox cc_code_report = (CheckBox)row.FindControl("cc_code_report");
                        if (cc_code_creation.Checked == true) { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_CREATION"] = "1"; cc_code_creation.Checked = true; } else { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_CREATION"] = "0"; }
                        if (cc_code_dataentry.Checked == true) { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_DATAENTRY"] = "1"; cc_code_dataentry.Checked = true; } else { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_DATAENTRY"] = "0"; }
                        if (cc_code_report.Checked == true) { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_REPORT"] = "1"; cc_code_report.Checked = true; } else { record_ds.Tables["GL_CCPRIVILEGE"].Rows[i]["CCP_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_ANA1PRIVILEGE")
            {
                dr["AN1P_AN_CODE_FR"] = "";
                dr["AN1P_AN_CODE_TO"] = "";
                dr["AN1P_CREATION"] = "";
                dr["AN1P_DATAENTRY"] = "";
                dr["AN1P_REPORT"] = "";
                dr["AN1P_WORKINGSITE"] = "";


                // First analysis set: same copy-back, with its own column prefix AN1P_.
                int i = 0;
                foreach (GridViewRow row in ana1_code_grid.Rows)
                {
                    if (record_ds.Tables["GL_ANA1PRIVILEGE"].Rows.Count > 0)
                    {
                        CheckBox ana1_code_creation = (CheckBox)row.FindControl("ana1_code_creation");
                        CheckBox ana1_code_dataentry = (CheckBox)row.FindControl("ana1_code_dataentry");
                        CheckBox ana1_code_report = (CheckBox)row.FindControl("ana1_code_report");
                        if (ana1_code_creation.Checked == true) { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_CREATION"] = "1"; ana1_code_creation.Checked = true; } else { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_CREATION"] = "0"; }
                        if (ana1_code_dataentry.Checked == true) { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_DATAENTRY"] = "1"; ana1_code_dataentry.Checked = true; } else { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_DATAENTRY"] = "0"; }
                        if (ana1_code_report.Checked == true) { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_REPORT"] = "1"; ana1_code_report.Checked = true; } else { record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[i]["AN1P_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_ANA2PRIVILEGE")
            {
                dr["AN2P_AN_CODE_FR"] = "";
                dr["AN2P_AN_CODE_TO"] = "";
                dr["AN2P_CREATION"] = "";
                dr["AN2P_DATAENTRY"] = "";
                dr["AN2P_REPORT"] = "";
                dr["AN2P_WORKINGSITE"] = "";


                // Second analysis set, prefix AN2P_.
                int i = 0;
                foreach (GridViewRow row in ana2_code_grid.Rows)
                {
                    if (record_ds.Tables["GL_ANA2PRIVILEGE"].Rows.Count > 0)
                    {
                        CheckBox ana2_code_creation = (CheckBox)row.FindControl("ana2_code_creation");
                        CheckBox ana2_code_dataentry = (CheckBox)row.FindControl("ana2_code_dataentry");
                        CheckBox ana2_code_report = (CheckBox)row.FindControl("ana2_code_report");
                        if (ana2_code_creation.Checked == true) { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_CREATION"] = "1"; ana2_code_creation.Checked = true; } else { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_CREATION"] = "0"; }
                        if (ana2_code_dataentry.Checked == true) { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_DATAENTRY"] = "1"; ana2_code_dataentry.Checked = true; } else { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_DATAENTRY"] = "0"; }
                        if (ana2_code_report.Checked == true) { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_REPORT"] = "1"; ana2_code_report.Checked = true; } else { record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[i]["AN2P_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_ANA3PRIVILEGE")
            {
                dr["AN3P_AN_CODE_FR"] = "";
                dr["AN3P_AN_CODE_TO"] = "";
                dr["AN3P_CREATION"] = "";
                dr["AN3P_DATAENTRY"] = "";
                dr["AN3P_REPORT"] = "";
                dr["AN3P_WORKINGSITE"] = "";

                // Third analysis set, prefix AN3P_.
                int i = 0;
                foreach (GridViewRow row in ana3_code_grid.Rows)
                {
                    if (record_ds.Tables["GL_ANA3PRIVILEGE"].Rows.Count > 0)
                    {
                        CheckBox ana3_code_creation = (CheckBox)row.FindControl("ana3_code_creation");
                        CheckBox ana3_code_dataentry = (CheckBox)row.FindControl("ana3_code_dataentry");
                        CheckBox ana3_code_report = (CheckBox)row.FindControl("ana3_code_report");
                        if (ana3_code_creation.Checked == true) { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_CREATION"] = "1"; ana3_code_creation.Checked = true; } else { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_CREATION"] = "0"; }
                        if (ana3_code_dataentry.Checked == true) { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_DATAENTRY"] = "1"; ana3_code_dataentry.Checked = true; } else { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_DATAENTRY"] = "0"; }
                        if (ana3_code_report.Checked == true) { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_REPORT"] = "1"; ana3_code_report.Checked = true; } else { record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[i]["AN3P_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_ANA4PRIVILEGE")
            {
                dr["AN4P_AN_CODE_FR"] = "";
                dr["AN4P_AN_CODE_TO"] = "";
                dr["AN4P_CREATION"] = "";
                dr["AN4P_DATAENTRY"] = "";
                dr["AN4P_REPORT"] = "";
                dr["AN4P_WORKINGSITE"] = "";

                // Fourth analysis set, prefix AN4P_.
                int i = 0;
                foreach (GridViewRow row in ana4_code_grid.Rows)
                {
                    if (record_ds.Tables["GL_ANA4PRIVILEGE"].Rows.Count > 0)
                    {
                        CheckBox ana4_code_creation = (CheckBox)row.FindControl("ana4_code_creation");
                        CheckBox ana4_code_dataentry = (CheckBox)row.FindControl("ana4_code_dataentry");
                        CheckBox ana4_code_report = (CheckBox)row.FindControl("ana4_code_report");

                        if (ana4_code_creation.Checked == true) { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_CREATION"] = "1"; ana4_code_creation.Checked = true; } else { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_CREATION"] = "0"; }
                        if (ana4_code_dataentry.Checked == true) { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_DATAENTRY"] = "1"; ana4_code_dataentry.Checked = true; } else { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_DATAENTRY"] = "0"; }
                        if (ana4_code_report.Checked == true) { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_REPORT"] = "1"; ana4_code_report.Checked = true; } else { record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[i]["AN4P_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "GL_ANA5PRIVILEGE")
            {
                dr["AN5P_AN_CODE_FR"] = "";
                dr["AN5P_AN_CODE_TO"] = "";
                dr["AN5P_CREATION"] = "";
                dr["AN5P_DATAENTRY"] = "";
                dr["AN5P_REPORT"] = "";
                dr["AN5P_WORKINGSITE"] = "";

                // Fifth analysis set, prefix AN5P_. Here the three checkboxes are looked up before
                // the row-count test, so FindControl runs even when the table is empty.
                int i = 0;
                foreach (GridViewRow row in ana5_code_grid.Rows)
                {
                    CheckBox ana5_code_creation = (CheckBox)row.FindControl("ana5_code_creation");
                    CheckBox ana5_code_dataentry = (CheckBox)row.FindControl("ana5_code_dataentry");
                    CheckBox ana5_code_report = (CheckBox)row.FindControl("ana5_code_report");
                    if (record_ds.Tables["GL_ANA5PRIVILEGE"].Rows.Count > 0)
                    {
                        if (ana5_code_creation.Checked == true) { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_CREATION"] = "1"; ana5_code_creation.Checked = true; } else { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_CREATION"] = "0"; }
                        if (ana5_code_dataentry.Checked == true) { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_DATAENTRY"] = "1"; ana5_code_dataentry.Checked = true; } else { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_DATAENTRY"] = "0"; }
                        if (ana5_code_report.Checked == true) { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_REPORT"] = "1"; ana5_code_report.Checked = true; } else { record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[i]["AN5P_REPORT"] = "0"; }
                        i++;
                    }
                }
            }
            else if (Table_Name == "PKG_CUSTPRIVILEGE")
            {
                // The three PKG_ tables only get blank columns; no grid state is copied back for
                // them.
                dr["CSP_TYPE"] = "";
                dr["CSP_CS_CODE_FR"] = "";
                dr["CSP_CS_CODE_TO"] = "";
                dr["CSP_CREATION"] = "";
                dr["CSP_DATAENTRY"] = "";
                dr["CSP_REPORT"] = "";
            }
            else if (Table_Name == "PKG_PRDPRIVILEGE")
            {
                dr["PP_PRD_CODE_FR"] = "";
                dr["PP_PRD_CODE_TO"] = "";
                dr["PP_CREATION"] = "";
                dr["PP_DATAENTRY"] = "";
                dr["PP_REPORT"] = "";
            }
            else if (Table_Name == "PKG_BANKPRIVILEGE")
            {
                dr["BP_BA_CODE_FR"] = "";
                dr["BP_BA_CODE_TO"] = "";
                dr["BP_CREATION"] = "";
                dr["BP_DATAENTRY"] = "";
                dr["BP_REPORT"] = "";
            }

            // Both title columns are set for every table, so every table that reaches this method
            // must have title_to and title_from columns.
            dr["title_to"] = "";
            dr["title_from"] = "";

            // Add, store, then bind: the grid shows the new row, and the next request finds it in
            // Session.
            record_ds.Tables[Table_Name].Rows.Add(dr);
            Session["CurrentFormDataStore"] = record_ds;
            GridID.DataSource = record_ds.Tables[Table_Name];
            GridID.DataBind();
            // MainPnl is refreshed so the partial-page response carries the rebound grid.
            MainPnl.Update();
            #endregion
        }

        /// <summary>
        /// Returns to the group list without saving. The session set is left as it is until the
        /// next edit click replaces it.
        /// </summary>
        void TopUndo_Click(object sender, EventArgs e)
        {
            frontpnl.Visible = true;
            backpnl.Visible = false;
            MainPnl.Update();
        }

        /// <summary>
        /// Saves the privilege grids for the group in hdn_code, one create call per grid row: main
        /// codes, then cost centres, then each analysis set whose parameter is above 0. For each
        /// row the posted checkbox states are first written into the session row as "1" or "0". The
        /// row's values then go into an entity placed in the shared envelope, and the from/to range
        /// decides whether the create call is made.
        /// </summary>
        void Topsave_Click(object sender, EventArgs e)
        {
            #region NEW COA PRIVILEGE =====================
            // One envelope serves every section and row; ID and _ID are set again before each
            // create call.
            IEnvelope _env = new Envelope();
            // One entity object is refilled for each row, not created anew per row.
            GL_COAPRIVILEGE _COA = new GL_COAPRIVILEGE();
            int save_ID = 0;
            // Reloaded from Session, since the codes picked in the check-lists were written there
            // by their handlers.
            record_ds = (DataSet)Session["CurrentFormDataStore"];

            int count = 0;
            // count indexes both the grid row and the table row, so the grid must not hold more
            // rows than GL_COAPRIVILEGE.
            foreach (GridViewRow row in acc_code_grid.Rows)
            {
                CheckBox acc_code_creation = (CheckBox)row.FindControl("acc_code_creation");
                CheckBox acc_code_dataentry = (CheckBox)row.FindControl("acc_code_dataentry");
                CheckBox acc_code_report = (CheckBox)row.FindControl("acc_code_report");

                // The posted checkbox state overrides whatever the row held before.
                if (acc_code_creation.Checked == true) record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_CREATION"] = "1"; else record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_CREATION"] = "0";
                if (acc_code_dataentry.Checked == true) record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_DATAENTRY"] = "1"; else record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_DATAENTRY"] = "0";
                if (acc_code_report.Checked == true) record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_REPORT"] = "1"; else record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_REPORT"] = "0";

                // The group code comes from hdn_code, and company, site and user come from
                // Utilities. Both the created and modified dates take today's date with the time
                // cut off.
                _COA.CP_UG_CODE = hdn_code.Value;
                _COA.CP_CREATION = record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_CREATION"].ToString();
                _COA.CP_REPORT = record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_REPORT"].ToString();
                _COA.CP_DATAENTRY = record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_DATAENTRY"].ToString();
                _COA.CP_ACC_CODE_FR = record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_ACC_CODE_FR"].ToString();
                _COA.CP_ACC_CODE_TO = record_ds.Tables["GL_COAPRIVILEGE"].Rows[count]["CP_ACC_CODE_TO"].ToString();
                _COA.CP_CO_CODE = Utilities.CompanyCode;
                _COA.CP_MODIFIEDBY = Utilities.User;
                _COA.CP_MODIFIEDWHEN = System.DateTime.Now.Date;
                _COA.CP_WORKINGSITE = Utilities.SiteCode;
                _COA.CP_CREATEDBY = Utilities.User;
                _COA.CP_CREATEDWHEN = System.DateTime.Now.Date;
                _env.ID = hdn_code.Value;
                // _ID carries the row's 0-based position within its grid.
                _env._ID = count;

                int im = 0;

                _env.SetMaster(_COA);
                // When both ends are set, the row is created only if the raw from code is strictly
                // below the raw to code. For example, raw values 1001 and 1005 are saved, while
                // 1005 to 1005, or 1005 to 1001, raise an alert naming row count + 1. When either
                // end is empty the row is created without a range test. A raw code that is not a
                // number makes Convert.ToInt64 throw FormatException.
                if (!string.IsNullOrEmpty(_COA.CP_ACC_CODE_FR) && !string.IsNullOrEmpty(_COA.CP_ACC_CODE_TO))
                {
                    if (Convert.ToInt64(Utilities.GetRawCode(_COA.CP_ACC_CODE_FR)) < Convert.ToInt64(Utilities.GetRawCode(_COA.CP_ACC_CODE_TO)))
                    {
                        im = us.Create_COA(_env);
                    }
                    else
                    {
                        // The key includes count, so each invalid row registers its own alert.
                        // RegisterStartupScript ignores a second script with the same type and
                        // key.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "InvalidRange" + count, string.Format("<script>alert('Invalid Range of Accounts at row # {0}');</script>", count + 1), false);
                    }
                }
                else
                {
                    im = us.Create_COA(_env);
                }
                // im stays 0 when the create call is skipped. A result of 1 registers the message
                // under the fixed key "Alert", so however many rows and sections succeed, only one
                // such message is sent per save.
                if (im == 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                }
                count++;
            }

            #endregion

            #region "CC PRIVILEGE --------------------------"
            // Cost-centre section: same row-by-row flow, reading GL_CCPRIVILEGE and calling
            // Create_CC.
            GL_CCPRIVILEGE _CC = new GL_CCPRIVILEGE();
            save_ID = 0;
            record_ds = (DataSet)Session["CurrentFormDataStore"];

            count = 0;
            // count restarts at 0 so it again lines up grid rows with cc table rows.
            foreach (GridViewRow row in cc_code_grid.Rows)
            {
                CheckBox cc_code_creation = (CheckBox)row.FindControl("cc_code_creation");
                CheckBox cc_code_dataentry = (CheckBox)row.FindControl("cc_code_dataentry");
                CheckBox cc_code_report = (CheckBox)row.FindControl("cc_code_report");

                if (cc_code_creation.Checked == true) record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_CREATION"] = "1"; else record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_CREATION"] = "0";
                if (cc_code_dataentry.Checked == true) record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_DATAENTRY"] = "1"; else record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_DATAENTRY"] = "0";
                if (cc_code_report.Checked == true) record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_REPORT"] = "1"; else record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_REPORT"] = "0";

                // Same audit fields as the main-code entity: the group code from hdn_code, and the
                // user, site and company from Utilities.
                _CC.CCP_UG_CODE = hdn_code.Value;
                _CC.CCP_CC_CODE_FR = record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_CC_CODE_FR"].ToString();
                _CC.CCP_CC_CODE_TO = record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_CC_CODE_TO"].ToString();
                _CC.CCP_CREATEDBY = Utilities.User;
                _CC.CCP_CREATEDWHEN = System.DateTime.Now.Date;
                _CC.CCP_MODIFIEDBY = Utilities.User;
                _CC.CCP_MODIFIEDWHEN = System.DateTime.Now.Date;
                _CC.CCP_WORKINGSITE = Utilities.SiteCode;
                _CC.CCP_CO_CODE = Utilities.CompanyCode;
                _CC.CCP_CREATION = record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_CREATION"].ToString();
                _CC.CCP_DATAENTRY = record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_DATAENTRY"].ToString();
                _CC.CCP_REPORT = record_ds.Tables["GL_CCPRIVILEGE"].Rows[count]["CCP_REPORT"].ToString();
                _env.ID = hdn_code.Value;
                _env._ID = count;

                _env.SetMaster(_CC);

                int imcc = 0;


                if (!string.IsNullOrEmpty(_CC.CCP_CC_CODE_FR) && !string.IsNullOrEmpty(_CC.CCP_CC_CODE_TO))
                {
                    // Cost-centre codes are reduced to their raw form before they are compared. A
                    // failed range is skipped without any alert.
                    if (Convert.ToInt64(Utilities.GetRawCode(_CC.CCP_CC_CODE_FR)) < Convert.ToInt64(Utilities.GetRawCode(_CC.CCP_CC_CODE_TO)))
                    {
                        imcc = us.Create_CC(_env);
                    }
                }
                else
                {
                    imcc = us.Create_CC(_env);
                }
                // Shares the "Alert" key with the main-code section, so a success here adds no
                // second message if one was already registered.
                if (imcc == 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                }
                count++;
            }
            #endregion

            #region "ANA1 PRIVILEGE ------------------------"
            // Runs only when the first analysis set is enabled, the same test that shows its tab
            // in Page_Load; otherwise its grid is not saved.
            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS1) > 0)
            {
                GL_ANA1PRIVILEGE _an1 = new GL_ANA1PRIVILEGE();
                save_ID = 0; record_ds = (DataSet)Session["CurrentFormDataStore"];

                count = 0;
                foreach (GridViewRow row in ana1_code_grid.Rows)
                {
                    CheckBox ana1_code_creation = (CheckBox)row.FindControl("ana1_code_creation");
                    CheckBox ana1_code_dataentry = (CheckBox)row.FindControl("ana1_code_dataentry");
                    CheckBox ana1_code_report = (CheckBox)row.FindControl("ana1_code_report");

                    if (ana1_code_creation.Checked == true) record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_CREATION"] = "1"; else record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_CREATION"] = "0";
                    if (ana1_code_dataentry.Checked == true) record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_DATAENTRY"] = "1"; else record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_DATAENTRY"] = "0";
                    if (ana1_code_report.Checked == true) record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_REPORT"] = "1"; else record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_REPORT"] = "0";

                    _an1.AN1P_UG_CODE = hdn_code.Value;
                    _an1.AN1P_AN_CODE_FR = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_AN_CODE_FR"].ToString();
                    _an1.AN1P_AN_CODE_TO = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_AN_CODE_TO"].ToString();
                    _an1.AN1P_CREATEDBY = Utilities.User;
                    _an1.AN1P_CREATEDWHEN = System.DateTime.Now.Date;
                    _an1.AN1P_MODIFIEDBY = Utilities.User;
                    _an1.AN1P_MODIFIEDWHN = System.DateTime.Now.Date;
                    _an1.AN1P_WORKINGSITE = Utilities.SiteCode;
                    _an1.AN1P_CO_CODE = Utilities.CompanyCode;
                    _an1.AN1P_CREATION = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_CREATION"].ToString();
                    _an1.AN1P_DATAENTRY = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_DATAENTRY"].ToString();
                    _an1.AN1P_REPORT = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[count]["AN1P_REPORT"].ToString();
                    _env.ID = hdn_code.Value;
                    _env._ID = count;

                    _env.SetMaster(_an1);

                    int imAn1 = 0;

                    // Analysis codes go straight to Convert.ToInt64 without GetRawCode, so only
                    // plain digit strings compare. As in the cost-centre section, a failed range
                    // skips the row without an alert, and an empty end saves the row untested.
                    if (!string.IsNullOrEmpty(_an1.AN1P_AN_CODE_FR) && !string.IsNullOrEmpty(_an1.AN1P_AN_CODE_TO))
                    {
                        if (Convert.ToInt64(_an1.AN1P_AN_CODE_FR) < Convert.ToInt64(_an1.AN1P_AN_CODE_TO))
                        {
                            imAn1 = us.Create_Ana1(_env);
                        }
                    }
                    else
                    {
                        imAn1 = us.Create_Ana1(_env);
                    }
                    // Success again registers under the shared "Alert" key.
                    if (imAn1 == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                    }
                    count++;
                }
            }

            #endregion

            #region "ANA2 PRIVILEGE ------------------------"
            // Second analysis set, saved only when its parameter is above 0; same flow with
            // Create_Ana2.
            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS2) > 0)
            {
                GL_ANA2PRIVILEGE _an2 = new GL_ANA2PRIVILEGE();
                save_ID = 0; record_ds = (DataSet)Session["CurrentFormDataStore"];

                count = 0;
                foreach (GridViewRow row in ana2_code_grid.Rows)
                {
                    CheckBox ana2_code_creation = (CheckBox)row.FindControl("ana2_code_creation");
                    CheckBox ana2_code_dataentry = (CheckBox)row.FindControl("ana2_code_dataentry");
                    CheckBox ana2_code_report = (CheckBox)row.FindControl("ana2_code_report");

                    if (ana2_code_creation.Checked == true) record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_CREATION"] = "1"; else record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_CREATION"] = "0";
                    if (ana2_code_dataentry.Checked == true) record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_DATAENTRY"] = "1"; else record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_DATAENTRY"] = "0";
                    if (ana2_code_report.Checked == true) record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_REPORT"] = "1"; else record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_REPORT"] = "0";

                    _an2.AN2P_UG_CODE = hdn_code.Value;
                    _an2.AN2P_AN_CODE_FR = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_AN_CODE_FR"].ToString();
                    _an2.AN2P_AN_CODE_TO = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_AN_CODE_TO"].ToString();
                    _an2.AN2P_CREATEDBY = Utilities.User;
                    _an2.AN2P_CREATEDWHEN = System.DateTime.Now.Date;
                    _an2.AN2P_MODIFIEDBY = Utilities.User;
                    _an2.AN2P_MODIFIEDWHN = System.DateTime.Now.Date;
                    _an2.AN2P_WORKINGSITE = Utilities.SiteCode;
                    _an2.AN2P_CO_CODE = Utilities.CompanyCode;
                    _an2.AN2P_CREATION = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_CREATION"].ToString();
                    _an2.AN2P_DATAENTRY = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_DATAENTRY"].ToString();
                    _an2.AN2P_REPORT = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[count]["AN2P_REPORT"].ToString();
                    _env.ID = hdn_code.Value;
                    _env._ID = count;

                    _env.SetMaster(_an2);

                    int imAn2 = 0;

                    // Same direct numeric range test: from must be strictly below to, or the row
                    // is skipped.
                    if (!string.IsNullOrEmpty(_an2.AN2P_AN_CODE_FR) && !string.IsNullOrEmpty(_an2.AN2P_AN_CODE_TO))
                    {
                        if (Convert.ToInt64(_an2.AN2P_AN_CODE_FR) < Convert.ToInt64(_an2.AN2P_AN_CODE_TO))
                        {
                            imAn2 = us.Create_Ana2(_env);
                        }
                    }
                    else
                    {
                        imAn2 = us.Create_Ana2(_env);
                    }
                    if (imAn2 == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                    }
                    count++;
                }
            }

            #endregion

            #region "ANA3 PRIVILEGE ------------------------"
            // Third analysis set, saved only when its parameter is above 0; same flow with
            // Create_Ana3.
            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS3) > 0)
            {
                GL_ANA3PRIVILEGE _an3 = new GL_ANA3PRIVILEGE();
                save_ID = 0; record_ds = (DataSet)Session["CurrentFormDataStore"];

                count = 0;
                foreach (GridViewRow row in ana3_code_grid.Rows)
                {
                    CheckBox ana3_code_creation = (CheckBox)row.FindControl("ana3_code_creation");
                    CheckBox ana3_code_dataentry = (CheckBox)row.FindControl("ana3_code_dataentry");
                    CheckBox ana3_code_report = (CheckBox)row.FindControl("ana3_code_report");

                    if (ana3_code_creation.Checked == true) record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_CREATION"] = "1"; else record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_CREATION"] = "0";
                    if (ana3_code_dataentry.Checked == true) record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_DATAENTRY"] = "1"; else record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_DATAENTRY"] = "0";
                    if (ana3_code_report.Checked == true) record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_REPORT"] = "1"; else record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_REPORT"] = "0";

                    _an3.AN3P_UG_CODE = hdn_code.Value;
                    _an3.AN3P_AN_CODE_FR = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_AN_CODE_FR"].ToString();
                    _an3.AN3P_AN_CODE_TO = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_AN_CODE_TO"].ToString();
                    _an3.AN3P_CREATEDBY = Utilities.User;
                    _an3.AN3P_CREATEDWHEN = System.DateTime.Now.Date;
                    _an3.AN3P_MODIFIEDBY = Utilities.User;
                    _an3.AN3P_MODIFIEDWHN = System.DateTime.Now.Date;
                    _an3.AN3P_WORKINGSITE = Utilities.SiteCode;
                    _an3.AN3P_CO_CODE = Utilities.CompanyCode;
                    _an3.AN3P_CREATION = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_CREATION"].ToString();
                    _an3.AN3P_DATAENTRY = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_DATAENTRY"].ToString();
                    _an3.AN3P_REPORT = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[count]["AN3P_REPORT"].ToString();
                    _env.ID = hdn_code.Value;
                    _env._ID = count;

                    _env.SetMaster(_an3);

                    int imAn3 = 0;

                    // Same strict from-below-to test on the plain codes.
                    if (!string.IsNullOrEmpty(_an3.AN3P_AN_CODE_FR) && !string.IsNullOrEmpty(_an3.AN3P_AN_CODE_TO))
                    {
                        if (Convert.ToInt64(_an3.AN3P_AN_CODE_FR) < Convert.ToInt64(_an3.AN3P_AN_CODE_TO))
                        {
                            imAn3 = us.Create_Ana3(_env);
                        }
                    }
                    else
                    {
                        imAn3 = us.Create_Ana3(_env);
                    }
                    if (imAn3 == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                    }
                    count++;
                }
            }

            #endregion

            #region "ANA4 PRIVILEGE ------------------------"
            // Fourth analysis set, saved only when its parameter is above 0; same flow with
            // Create_Ana4.
            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS4) > 0)
            {
                GL_ANA4PRIVILEGE _an4 = new GL_ANA4PRIVILEGE();
                save_ID = 0; record_ds = (DataSet)Session["CurrentFormDataStore"];

                count = 0;
                foreach (GridViewRow row in ana4_code_grid.Rows)
                {
                    CheckBox ana4_code_creation = (CheckBox)row.FindControl("ana4_code_creation");
                    CheckBox ana4_code_dataentry = (CheckBox)row.FindControl("ana4_code_dataentry");
                    CheckBox ana4_code_report = (CheckBox)row.FindControl("ana4_code_report");

                    if (ana4_code_creation.Checked == true) record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_CREATION"] = "1"; else record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_CREATION"] = "0";
                    if (ana4_code_dataentry.Checked == true) record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_DATAENTRY"] = "1"; else record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_DATAENTRY"] = "0";
                    if (ana4_code_report.Checked == true) record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_REPORT"] = "1"; else record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_REPORT"] = "0";

                    _an4.AN4P_UG_CODE = hdn_code.Value;
                    _an4.AN4P_AN_CODE_FR = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_AN_CODE_FR"].ToString();
                    _an4.AN4P_AN_CODE_TO = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_AN_CODE_TO"].ToString();
                    _an4.AN4P_CREATEDBY = Utilities.User;
                    _an4.AN4P_CREATEDWHEN = System.DateTime.Now.Date;
                    _an4.AN4P_MODIFIEDBY = Utilities.User;
                    _an4.AN4P_MODIFIEDWHN = System.DateTime.Now.Date;
                    _an4.AN4P_WORKINGSITE = Utilities.SiteCode;
                    _an4.AN4P_CO_CODE = Utilities.CompanyCode;
                    _an4.AN4P_CREATION = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_CREATION"].ToString();
                    _an4.AN4P_DATAENTRY = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_DATAENTRY"].ToString();
                    _an4.AN4P_REPORT = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[count]["AN4P_REPORT"].ToString();
                    _env.ID = hdn_code.Value;
                    _env._ID = count;

                    _env.SetMaster(_an4);

                    int imAn4 = 0;

                    // Same strict from-below-to test on the plain codes.
                    if (!string.IsNullOrEmpty(_an4.AN4P_AN_CODE_FR) && !string.IsNullOrEmpty(_an4.AN4P_AN_CODE_TO))
                    {
                        if (Convert.ToInt64(_an4.AN4P_AN_CODE_FR) < Convert.ToInt64(_an4.AN4P_AN_CODE_TO))
                        {
                            imAn4 = us.Create_Ana4(_env);
                        }
                    }
                    else
                    {
                        imAn4 = us.Create_Ana4(_env);
                    }
                    if (imAn4 == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                    }
                    count++;
                }
            }

            #endregion

            #region "ANA5 PRIVILEGE ------------------------"
            // Fifth analysis set, saved only when its parameter is above 0; same flow with
            // Create_Ana5.
            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS5) > 0)
            {
                GL_ANA5PRIVILEGE _an5 = new GL_ANA5PRIVILEGE();
                save_ID = 0; record_ds = (DataSet)Session["CurrentFormDataStore"];

                count = 0;
                foreach (GridViewRow row in ana5_code_grid.Rows)
                {
                    CheckBox ana5_code_creation = (CheckBox)row.FindControl("ana5_code_creation");
                    CheckBox ana5_code_dataentry = (CheckBox)row.FindControl("ana5_code_dataentry");
                    CheckBox ana5_code_report = (CheckBox)row.FindControl("ana5_code_report");

                    if (ana5_code_creation.Checked == true) record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_CREATION"] = "1"; else record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_CREATION"] = "0";
                    if (ana5_code_dataentry.Checked == true) record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_DATAENTRY"] = "1"; else record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_DATAENTRY"] = "0";
                    if (ana5_code_report.Checked == true) record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_REPORT"] = "1"; else record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_REPORT"] = "0";

                    _an5.AN5P_UG_CODE = hdn_code.Value;
                    _an5.AN5P_AN_CODE_FR = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_AN_CODE_FR"].ToString();
                    _an5.AN5P_AN_CODE_TO = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_AN_CODE_TO"].ToString();
                    _an5.AN5P_CREATEDBY = Utilities.User;
                    _an5.AN5P_CREATEDWHEN = System.DateTime.Now.Date;
                    _an5.AN5P_MODIFIEDBY = Utilities.User;
                    _an5.AN5P_MODIFIEDWHN = System.DateTime.Now.Date;
                    _an5.AN5P_WORKINGSITE = Utilities.SiteCode;
                    _an5.AN5P_CO_CODE = Utilities.CompanyCode;
                    _an5.AN5P_CREATION = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_CREATION"].ToString();
                    _an5.AN5P_DATAENTRY = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_DATAENTRY"].ToString();
                    _an5.AN5P_REPORT = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[count]["AN5P_REPORT"].ToString();
                    _env.ID = hdn_code.Value;
                    _env._ID = count;

                    _env.SetMaster(_an5);

                    int imAn5 = 0;

                    // Same strict from-below-to test on the plain codes; equal ends are not saved.
                    if (!string.IsNullOrEmpty(_an5.AN5P_AN_CODE_FR) && !string.IsNullOrEmpty(_an5.AN5P_AN_CODE_TO))
                    {
                        if (Convert.ToInt64(_an5.AN5P_AN_CODE_FR) < Convert.ToInt64(_an5.AN5P_AN_CODE_TO))
                        {
                            imAn5 = us.Create_Ana5(_env);
                        }
                    }
                    else
                    {
                        imAn5 = us.Create_Ana5(_env);
                    }
                    if (imAn5 == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Insert DOne');</script>", false);
                    }
                    count++;
                }
            }
            #endregion
        }
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }

        /// <summary>
        /// Loads one page of groups into a RadGrid using custom paging. The business layer returns
        /// only the current page's rows plus a total count, and VirtualItemCount tells the grid how
        /// many pages exist. FilterColumnCode and FilterColumnDescri are column unique names whose
        /// current filter values narrow the query. Errors are logged and shown in lblMessage
        /// instead of being thrown.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLUserSetup _bls)
        {
            try
            {
                RadGrid grdGroup = GridID;
                string FilterBy_code = FilterColumnCode;
                string FilterBy_des = FilterColumnDescri;
                // CurrentFilterValue holds what the user typed in that column's filter, and is
                // empty when no filter is set.
                string filter_code = grdGroup.MasterTableView.Columns.FindByUniqueName(FilterBy_code).CurrentFilterValue;
                string filter_desc = grdGroup.MasterTableView.Columns.FindByUniqueName(FilterBy_des).CurrentFilterValue;
                // RadGrid page indexes start at 0, so the second page passes 1; both values are
                // sent as the grid reports them.
                int currentPageIndex_ = grdGroup.CurrentPageIndex;
                int pagesize = grdGroup.PageSize;

                // The code filter goes through GetRawCode first, while the description filter is
                // sent as typed.
                _envelop = _bls.GIGroupGetGridPopulationResult(currentPageIndex_, pagesize, iSherp_Core.Utilities.GetRawCode(filter_code), filter_desc);

                // GetDetail carries the total count of matching groups and GetMaster the page
                // rows. The cast throws InvalidCastException if the detail is not a boxed int.
                int count_ = (int)_envelop.GetDetail();
                ds = _envelop.GetMaster() as DataSet;

                // With AllowCustomPaging, VirtualItemCount sets the pager's span. For example, 45
                // groups at 20 per page give 3 pages, although only 20 rows came back.
                grdGroup.VirtualItemCount = count_;
                grdGroup.AllowPaging = true;
                grdGroup.AllowCustomPaging = true;

                // Only DataSource is set; when this runs from NeedDataSource, RadGrid binds the
                // source itself.
                if (ds != null)
                {
                    grdGroup.DataSource = ds;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // With rows present the first grid item is selected, matching the
                        // first-load selection in Page_Load.
                        GridID.MasterTableView.Items[0].Selected = true;
                        string code = GridID.MasterTableView.Items[0].Cells[2].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the message is shown through the error label and image.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Critical);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// RadGrid raises NeedDataSource whenever it needs rows, for example on paging, filtering
        /// or a rebind. The UG_CODE and UG_DESC columns supply the filter values.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("UG_CODE", "UG_DESC", RadGrid1, us);
                // The grid sits inside MainPnl, so the panel is refreshed for the partial-page
                // response.
                MainPnl.Update();
            }
            catch (Exception ex)
            {
                // Same error handling as the paging helper, which has already caught its own
                // errors.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Critical);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #region "Acc Code"
        /// <summary>
        /// Fills the main-code grid row at row_count from GL_COAPRIVILEGE: masked from/to codes go
        /// into the two check-lists, and stored "1" values tick the checkboxes. Then row_count
        /// advances. It reads record_ds and the shared counter rather than e, which lets
        /// TopEdit_Click call it in a loop with a null argument.
        /// </summary>
        protected void acc_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            // With no grid rows nothing is read and the counter does not move, which also stops
            // the caller's loop.
            if (acc_code_grid.Rows.Count > 0)
            {

                string strConn1 = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string oraConnStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                // CA_LVL comes from the grid's DataKeys, so it must be one of the grid's
                // DataKeyNames. An empty value counts as level 0.
                string lvl1 = acc_code_grid.DataKeys[row_count]["CA_LVL"].ToString() != "" ? acc_code_grid.DataKeys[row_count]["CA_LVL"].ToString() : "0";
                string masked_code1 = "";
                string masked_code2 = "";
                // When the ISHERPEntities connection string exists, the level is rounded to a
                // whole number. For example, "3.00" becomes "3", and 2.5 becomes 2 because
                // Math.Round rounds halves to even.
                if (strConn1 != null)
                {
                    lvl1 = (System.Math.Round(Convert.ToDecimal(lvl1)).ToString());
                }
                // Level 0 leaves both texts empty. Any other level makes GenerateMask format each
                // stored code with that level and the widths in Session["LevelWidth"].
                if (lvl1 != "0")
                {
                    masked_code1 = iSherp_Core.Utilities.GenerateMask((record_ds.Tables["GL_COAPRIVILEGE"].Rows[row_count]["CP_ACC_CODE_FR"]).ToString(), int.Parse(lvl1), Session["LevelWidth"] as int[]);
                    masked_code2 = iSherp_Core.Utilities.GenerateMask((record_ds.Tables["GL_COAPRIVILEGE"].Rows[row_count]["CP_ACC_CODE_TO"]).ToString(), int.Parse(lvl1), Session["LevelWidth"] as int[]);
                }

                (acc_code_grid.Rows[row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.ChartOfAccountCheckList).Text = masked_code1;
                (acc_code_grid.Rows[row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.ChartOfAccountCheckList).Text = masked_code2;

                #region "Checkboxes >> creation, dataentry, report"

                // Checkboxes are only ever ticked here, never cleared, and only when the stored
                // value is exactly "1".
                CheckBox acc_code_creation = (CheckBox)acc_code_grid.Rows[row_count].FindControl("acc_code_creation");
                CheckBox acc_code_dataentry = (CheckBox)acc_code_grid.Rows[row_count].FindControl("acc_code_dataentry");
                CheckBox acc_code_report = (CheckBox)acc_code_grid.Rows[row_count].FindControl("acc_code_report");

                if (record_ds.Tables["GL_COAPRIVILEGE"].Rows[row_count]["CP_CREATION"].ToString() == "1") acc_code_creation.Checked = true;
                if (record_ds.Tables["GL_COAPRIVILEGE"].Rows[row_count]["CP_DATAENTRY"].ToString() == "1") acc_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_COAPRIVILEGE"].Rows[row_count]["CP_REPORT"].ToString() == "1") acc_code_report.Checked = true;
                #endregion

                // Advancing the counter ends the caller's loop after the last row.
                row_count++;
            }
            #endregion
        }
        protected void acc_code_grid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }
        /// <summary>
        /// GridView raises RowCreated both when it binds and when it rebuilds rows from view state
        /// on a postback. The setvalue handlers are therefore attached again on every request,
        /// before the check-lists raise them. Only data rows hold the check-lists, so header and
        /// footer rows are skipped.
        /// </summary>
        protected void acc_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // as gives null when the control is missing or of another type, and the += that
                // follows then throws NullReferenceException.
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList txtColor1 = (e.Row.FindControl("acc_code_from_checklist")) as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                txtColor1.setvalue += ACC_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList txtColor2 = (e.Row.FindControl("acc_code_to_checklist")) as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                txtColor2.setvalue += ACC_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Runs when the to check-list reports a pick. The picked code and title are written into
        /// the table row at the grid row's index, then shown in the row's title box and check-list.
        /// Grid row index and table row index match only while the grid shows the table's rows in
        /// table order.
        /// </summary>
        void ACC_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList txt = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            string code = txt.Coa_code;
            string title = txt.Coa_title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            // A blank or whitespace pick is stored as an empty string, which Topsave_Click treats
            // as an open end and saves without a range test.
            record_ds.Tables["GL_COAPRIVILEGE"].Rows[rowindex]["CP_ACC_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_COAPRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_acc_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart: the code goes to CP_ACC_CODE_FR and the title to title_from and
        /// TXT_acc_title_from.
        /// </summary>
        void ACC_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList txt = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            string code = txt.Coa_code;
            string title = txt.Coa_title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            // Reloaded from Session because this handler runs on a fresh page whose field starts
            // empty.
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_COAPRIVILEGE"].Rows[rowindex]["CP_ACC_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_COAPRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_acc_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }

        protected void acc_code_grid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
        }
        protected void acc_code_grid_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region "SEC Code"
        /// <summary>
        /// Fills the secondary grid row at sec_row_count. The codes are shown as stored, with no
        /// mask, and only creation and report have checkboxes. The row's dropdown is bound to
        /// GL_SECMASTER, showing SM_TITLE with SM_SECCOA_CODE as the value, and is set through
        /// DefaultView to the row's SCP_MST_ACC_CODE, which must be one of the listed values.
        /// </summary>
        protected void sec_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (sec_code_grid.Rows.Count > 0)
            {
                (sec_code_grid.Rows[sec_row_count].Cells[3].Controls[1] as alroRex.UserControls.CheckLists.ISecCOACheckList).Text = record_ds.Tables["GL_SECCOAPRIVILEGE"].Rows[sec_row_count]["SCP_ACC_CODE_FR"].ToString();
                (sec_code_grid.Rows[sec_row_count].Cells[5].Controls[1] as alroRex.UserControls.CheckLists.ISecCOACheckList).Text = record_ds.Tables["GL_SECCOAPRIVILEGE"].Rows[sec_row_count]["SCP_ACC_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"
                CheckBox sec_code_creation = (CheckBox)sec_code_grid.Rows[sec_row_count].FindControl("sec_code_creation");
                CheckBox sec_code_report = (CheckBox)sec_code_grid.Rows[sec_row_count].FindControl("sec_code_report");

                // Ticks are set only for an exact "1"; any other stored value leaves the box as
                // the markup set it.
                if (record_ds.Tables["GL_SECCOAPRIVILEGE"].Rows[sec_row_count]["SCP_CREATION"].ToString() == "1") { sec_code_creation.Checked = true; }

                if (record_ds.Tables["GL_SECCOAPRIVILEGE"].Rows[sec_row_count]["SCP_REPORT"].ToString() == "1") { sec_code_report.Checked = true; }
                #endregion

                #region "Dropdownlist >> Master Account"
                ((DropDownList)sec_code_grid.Rows[sec_row_count].Cells[2].Controls[1]).DataSource = record_ds.Tables["GL_SECMASTER"];
                ((DropDownList)sec_code_grid.Rows[sec_row_count].Cells[2].Controls[1]).DataTextField = "SM_TITLE";
                ((DropDownList)sec_code_grid.Rows[sec_row_count].Cells[2].Controls[1]).DataValueField = "SM_SECCOA_CODE";
                ((DropDownList)sec_code_grid.Rows[sec_row_count].Cells[2].Controls[1]).DataBind();

                ((DropDownList)sec_code_grid.Rows[sec_row_count].Cells[2].Controls[1]).SelectedValue = record_ds.Tables["GL_SECCOAPRIVILEGE"].DefaultView[sec_row_count]["SCP_MST_ACC_CODE"].ToString();

                #endregion

                // Advancing the counter lets TopEdit_Click's loop reach the next row and stop
                // after the last one.
                sec_row_count++;
            }
        }
        /// <summary>
        /// Add-row command. The command name is the target table's name, and the switch sends it to
        /// addEmptyRow with that table's grid. The three PKG_ names, and any name not listed, do
        /// nothing.
        /// </summary>
        protected void sec_code_grid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            #region "Row add and remove --------------------"
            // Reloaded here, though addEmptyRow also reloads it before it adds the row.
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            string command_name = e.CommandName;
            switch (command_name)
            {
                case "GL_SECCOAPRIVILEGE":
                    addEmptyRow(command_name, sec_code_grid);
                    break;
                case "GL_COAPRIVILEGE":
                    addEmptyRow(command_name, acc_code_grid);
                    break;
                case "GL_CCPRIVILEGE":
                    addEmptyRow(command_name, cc_code_grid);
                    break;
                case "GL_ANA1PRIVILEGE":
                    addEmptyRow(command_name, ana1_code_grid);
                    break;
                case "GL_ANA2PRIVILEGE":
                    addEmptyRow(command_name, ana2_code_grid);
                    break;
                case "GL_ANA3PRIVILEGE":
                    addEmptyRow(command_name, ana3_code_grid);
                    break;
                case "GL_ANA4PRIVILEGE":
                    addEmptyRow(command_name, ana4_code_grid);
                    break;
                case "GL_ANA5PRIVILEGE":
                    addEmptyRow(command_name, ana5_code_grid);
                    break;
                case "PKG_CUSTPRIVILEGE":
                    break;
                case "PKG_PRDPRIVILEGE":
                    break;
                case "PKG_BANKPRIVILEGE":
                    break;
            }
            #endregion
        }
        /// <summary>
        /// Same reattachment as the main-code grid, needed on every request; here the check-lists
        /// are the secondary-code type.
        /// </summary>
        protected void sec_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.ISecCOACheckList txtColor3 = (e.Row.FindControl("sec_code_from_checklist")) as alroRex.UserControls.CheckLists.ISecCOACheckList;
                txtColor3.setvalue += SEC_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.ISecCOACheckList txtColor4 = (e.Row.FindControl("sec_code_to_checklist")) as alroRex.UserControls.CheckLists.ISecCOACheckList;
                txtColor4.setvalue += SEC_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Finds the table row from the row's lblSno text rather than from RowIndex. The label is
        /// 1-based, so "3" maps to index 2. The write goes through DefaultView, so the index counts
        /// rows in the view's order. A non-numeric label throws FormatException.
        /// </summary>
        void SEC_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ISecCOACheckList txt = sender as alroRex.UserControls.CheckLists.ISecCOACheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            Label lblSno = (Label)gv.FindControl("lblSno");
            String Sno_in = lblSno.Text;
            int rowindex = Convert.ToInt32(Sno_in) - 1;
            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            // Blank picks are stored as empty strings, the same rule the other check-list handlers
            // use.
            record_ds.Tables["GL_SECCOAPRIVILEGE"].DefaultView[rowindex]["SCP_ACC_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_SECCOAPRIVILEGE"].DefaultView[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_sec_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart, writing SCP_ACC_CODE_FR and title_from by the same lblSno-derived
        /// index.
        /// </summary>
        void SEC_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ISecCOACheckList txt = sender as alroRex.UserControls.CheckLists.ISecCOACheckList;
            string code = txt.Code;
            string title = txt.Title;

            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            Label lblSno = (Label)gv.FindControl("lblSno");
            String Sno_in = lblSno.Text;
            int rowindex = Convert.ToInt32(Sno_in) - 1;
            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_SECCOAPRIVILEGE"].DefaultView[rowindex]["SCP_ACC_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_SECCOAPRIVILEGE"].DefaultView[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_sec_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }

        protected void sec_code_grid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
        }
        protected void sec_code_grid_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region "CC Code"
        /// <summary>
        /// Fills the cost-centre grid row at cc_row_count. The check-lists receive the stored
        /// from/to codes as they are, and stored "1" values tick the three checkboxes; then the
        /// counter advances.
        /// </summary>
        protected void cc_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (cc_code_grid.Rows.Count > 0)
            {

                string strConn1 = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string oraConnStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                // CC_LVL must be one of the grid's DataKeyNames; an empty value counts as level 0,
                // and the same rounding as the main-code grid applies when the connection string
                // exists.
                string lvl1 = cc_code_grid.DataKeys[cc_row_count]["CC_LVL"].ToString() != "" ? cc_code_grid.DataKeys[cc_row_count]["CC_LVL"].ToString() : "0";
                string masked_code1 = "";
                string masked_code2 = "";
                if (strConn1 != null)
                {
                    lvl1 = (System.Math.Round(Convert.ToDecimal(lvl1)).ToString());
                }
                // A non-zero level runs GenerateMask with the width array from Session under the
                // "LevelWidthcc" key.
                if (lvl1 != "0")
                {
                    masked_code1 = iSherp_Core.Utilities.GenerateMask((record_ds.Tables["GL_CCPRIVILEGE"].Rows[row_count]["CCP_CC_CODE_FR"]).ToString(), int.Parse(lvl1), Session["LevelWidthcc"] as int[]);
                    masked_code2 = iSherp_Core.Utilities.GenerateMask((record_ds.Tables["GL_CCPRIVILEGE"].Rows[row_count]["CCP_CC_CODE_TO"]).ToString(), int.Parse(lvl1), Session["LevelWidthcc"] as int[]);
                }

                (cc_code_grid.Rows[cc_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.CostOfCenterCheckList).Text = (record_ds.Tables["GL_CCPRIVILEGE"].Rows[cc_row_count]["CCP_CC_CODE_FR"]).ToString();
                (cc_code_grid.Rows[cc_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.CostOfCenterCheckList).Text = (record_ds.Tables["GL_CCPRIVILEGE"].Rows[cc_row_count]["CCP_CC_CODE_TO"]).ToString();

                #region "Checkboxes >> creation, dataentry, report"

                CheckBox cc_code_creation = (CheckBox)cc_code_grid.Rows[cc_row_count].FindControl("cc_code_creation");
                CheckBox cc_code_dataentry = (CheckBox)cc_code_grid.Rows[cc_row_count].FindControl("cc_code_dataentry");
                CheckBox cc_code_report = (CheckBox)cc_code_grid.Rows[cc_row_count].FindControl("cc_code_report");

                // As in the other grids, a checkbox is only ticked for an exact "1" and is never
                // cleared here.
                if (record_ds.Tables["GL_CCPRIVILEGE"].Rows[cc_row_count]["CCP_CREATION"].ToString() == "1") cc_code_creation.Checked = true;
                if (record_ds.Tables["GL_CCPRIVILEGE"].Rows[cc_row_count]["CCP_DATAENTRY"].ToString() == "1") cc_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_CCPRIVILEGE"].Rows[cc_row_count]["CCP_REPORT"].ToString() == "1") cc_code_report.Checked = true;
                #endregion

                cc_row_count++;
            }
            #endregion
        }
        protected void cc_code_grid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }
        /// <summary>
        /// Attaches the cost-centre check-list handlers again on every request, for data rows only.
        /// </summary>
        protected void cc_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.CostOfCenterCheckList txtColor5 = (e.Row.FindControl("cc_code_from_checklist")) as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                txtColor5.setvalue += CC_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.CostOfCenterCheckList txtColor6 = (e.Row.FindControl("cc_code_to_checklist")) as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                txtColor6.setvalue += CC_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked cost-centre code and title into GL_CCPRIVILEGE at the grid row's
        /// RowIndex and echoes them into the row's controls; blank picks become empty strings.
        /// </summary>
        void CC_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList txt = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            string code = txt.Coa_code;
            string title = txt.Coa_title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            Label lblSno = (Label)gv.FindControl("lblSno");
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_CCPRIVILEGE"].Rows[rowindex]["CCP_CC_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_CCPRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_cc_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart, writing CCP_CC_CODE_FR and title_from.
        /// </summary>
        void CC_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList txt = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            string code = txt.Coa_code;
            string title = txt.Coa_title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            Label lblSno = (Label)gv.FindControl("lblSno");
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_CCPRIVILEGE"].Rows[rowindex]["CCP_CC_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_CCPRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_cc_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }

        protected void cc_code_grid_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
        }
        protected void cc_code_grid_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Removes one row from the session copy of a privilege table. CommandName names the table
        /// and CommandArgument is the 0-based row index. When the last remaining row is deleted, a
        /// blank row takes its place so the grid is never left empty; otherwise the grid is rebound
        /// to the shorter table.
        /// </summary>
        protected void DeleteRow_Command(object sender, CommandEventArgs e)
        {
            string command_name = e.CommandName;
            // A non-numeric argument throws FormatException, and an index past the table end
            // throws IndexOutOfRangeException at the Rows lookup.
            int index = Convert.ToInt32(e.CommandArgument);
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            // Trace with one row: the delete leaves 0 rows, addEmptyRow brings the count back to
            // 1, and the later Count > 1 test fails, so the rebind branch is skipped. With three
            // rows only the second branch runs, leaving two.
            if (record_ds.Tables[command_name].Rows.Count == 1)
            {
                record_ds.Tables[command_name].Rows[index].Delete();
                // AcceptChanges removes rows marked as deleted, so the count drops at once and
                // grid indexes stay in line with table indexes. It also commits pending changes in
                // every table of the set.
                record_ds.AcceptChanges();
                switch (command_name)
                {
                    case "GL_SECCOAPRIVILEGE":
                        addEmptyRow(command_name, sec_code_grid);
                        break;
                    case "GL_COAPRIVILEGE":
                        addEmptyRow(command_name, acc_code_grid);
                        break;
                    case "GL_CCPRIVILEGE":
                        addEmptyRow(command_name, cc_code_grid);
                        break;
                    case "GL_ANA1PRIVILEGE":
                        addEmptyRow(command_name, ana1_code_grid);
                        break;
                    case "GL_ANA2PRIVILEGE":
                        addEmptyRow(command_name, ana2_code_grid);
                        break;
                    case "GL_ANA3PRIVILEGE":
                        addEmptyRow(command_name, ana3_code_grid);
                        break;
                    case "GL_ANA4PRIVILEGE":
                        addEmptyRow(command_name, ana4_code_grid);
                        break;
                    case "GL_ANA5PRIVILEGE":
                        addEmptyRow(command_name, ana5_code_grid);
                        break;
                    case "PKG_CUSTPRIVILEGE":
                        break;
                    case "PKG_PRDPRIVILEGE":
                        break;
                    case "PKG_BANKPRIVILEGE":
                        break;
                }
            }
            // Tested after the first branch has run, so it sees the count as left by that branch.
            if (record_ds.Tables[command_name].Rows.Count > 1)
            {
                // Here the grid is rebound directly, without the checkbox copy-back that
                // addEmptyRow performs.
                record_ds.Tables[command_name].Rows[index].Delete();
                record_ds.AcceptChanges();
                switch (command_name)
                {
                    case "GL_SECCOAPRIVILEGE":
                        sec_code_grid.DataSource = record_ds.Tables[command_name];
                        sec_code_grid.DataBind();
                        break;
                    case "GL_COAPRIVILEGE":
                        acc_code_grid.DataSource = record_ds.Tables[command_name];
                        acc_code_grid.DataBind();
                        break;
                    case "GL_CCPRIVILEGE":
                        cc_code_grid.DataSource = record_ds.Tables[command_name];
                        cc_code_grid.DataBind();
                        break;
                    case "GL_ANA1PRIVILEGE":
                        ana1_code_grid.DataSource = record_ds.Tables[command_name];
                        ana1_code_grid.DataBind();
                        break;
                    case "GL_ANA2PRIVILEGE":
                        ana2_code_grid.DataSource = record_ds.Tables[command_name];
                        ana2_code_grid.DataBind();
                        break;
                    case "GL_ANA3PRIVILEGE":
                        ana3_code_grid.DataSource = record_ds.Tables[command_name];
                        ana3_code_grid.DataBind();
                        break;
                    case "GL_ANA4PRIVILEGE":
                        ana4_code_grid.DataSource = record_ds.Tables[command_name];
                        ana4_code_grid.DataBind();
                        break;
                    case "GL_ANA5PRIVILEGE":
                        ana5_code_grid.DataSource = record_ds.Tables[command_name];
                        ana5_code_grid.DataBind();
                        break;
                    case "PKG_CUSTPRIVILEGE":
                        break;
                    case "PKG_PRDPRIVILEGE":
                        break;
                    case "PKG_BANKPRIVILEGE":
                        break;
                }
            }
            // One panel refresh covers whichever branch ran.
            MainPnl.Update();
        }

        #region "ANA1 Code"
        /// <summary>
        /// Fills the first analysis grid row at ana1_row_count. The codes are shown as stored, the
        /// three checkboxes are ticked for "1", and the counter advances.
        /// </summary>
        protected void ana1_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (ana1_code_grid.Rows.Count > 0)
            {
                (ana1_code_grid.Rows[ana1_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.AnayalistCheckList).Text = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[ana1_row_count]["AN1P_AN_CODE_FR"].ToString();
                (ana1_code_grid.Rows[ana1_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.AnayalistCheckList).Text = record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[ana1_row_count]["AN1P_AN_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"
                CheckBox ana1_code_creation = (CheckBox)ana1_code_grid.Rows[ana1_row_count].FindControl("ana1_code_creation");
                CheckBox ana1_code_dataentry = (CheckBox)ana1_code_grid.Rows[ana1_row_count].FindControl("ana1_code_dataentry");
                CheckBox ana1_code_report = (CheckBox)ana1_code_grid.Rows[ana1_row_count].FindControl("ana1_code_report");

                if (record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[ana1_row_count]["AN1P_CREATION"].ToString() == "1") ana1_code_creation.Checked = true;
                if (record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[ana1_row_count]["AN1P_DATAENTRY"].ToString() == "1") ana1_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[ana1_row_count]["AN1P_REPORT"].ToString() == "1") ana1_code_report.Checked = true;
                #endregion
                ana1_row_count++;
            }
        }
        /// <summary>
        /// Reattaches the first analysis set's check-list handlers on every request, data rows
        /// only.
        /// </summary>
        protected void ana1_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.AnayalistCheckList txtColor7 = (e.Row.FindControl("ana1_code_from_checklist")) as alroRex.UserControls.CheckLists.AnayalistCheckList;
                txtColor7.setvalue += ANA1_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.AnayalistCheckList txtColor8 = (e.Row.FindControl("ana1_code_to_checklist")) as alroRex.UserControls.CheckLists.AnayalistCheckList;
                txtColor8.setvalue += ANA1_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked analysis code and title into GL_ANA1PRIVILEGE at the grid row's
        /// RowIndex; blank picks become empty strings, which save treats as an open end.
        /// </summary>
        void ANA1_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.AnayalistCheckList txt = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[rowindex]["AN1P_AN_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana1_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart, writing AN1P_AN_CODE_FR and title_from.
        /// </summary>
        void ANA1_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.AnayalistCheckList txt = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;


            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[rowindex]["AN1P_AN_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA1PRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana1_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        #endregion

        #region "ANA2 Code"
        /// <summary>
        /// Second analysis grid: same fill as the first, driven by ana2_row_count.
        /// </summary>
        protected void ana2_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (ana2_code_grid.Rows.Count > 0)
            {
                (ana2_code_grid.Rows[ana2_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.Anayalist2CheckList).Text = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[ana2_row_count]["AN2P_AN_CODE_FR"].ToString();
                (ana2_code_grid.Rows[ana2_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.Anayalist2CheckList).Text = record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[ana2_row_count]["AN2P_AN_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"

                CheckBox ana2_code_creation = (CheckBox)ana2_code_grid.Rows[ana2_row_count].FindControl("ana2_code_creation");
                CheckBox ana2_code_dataentry = (CheckBox)ana2_code_grid.Rows[ana2_row_count].FindControl("ana2_code_dataentry");
                CheckBox ana2_code_report = (CheckBox)ana2_code_grid.Rows[ana2_row_count].FindControl("ana2_code_report");

                if (record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[ana2_row_count]["AN2P_CREATION"].ToString() == "1") ana2_code_creation.Checked = true;
                if (record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[ana2_row_count]["AN2P_DATAENTRY"].ToString() == "1") ana2_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[ana2_row_count]["AN2P_REPORT"].ToString() == "1") ana2_code_report.Checked = true;
                #endregion
                ana2_row_count++;
            }
        }
        /// <summary>
        /// Reattaches the second analysis set's handlers on every request.
        /// </summary>
        protected void ana2_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.Anayalist2CheckList txtColor9 = (e.Row.FindControl("ana2_code_from_checklist")) as alroRex.UserControls.CheckLists.Anayalist2CheckList;
                txtColor9.setvalue += ANA2_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.Anayalist2CheckList txtColor10 =
                    (e.Row.FindControl("ana2_code_to_checklist")) as alroRex.UserControls.CheckLists.Anayalist2CheckList;
                txtColor10.setvalue += ANA2_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked code and title into GL_ANA2PRIVILEGE by RowIndex.
        /// </summary>
        void ANA2_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist2CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[rowindex]["AN2P_AN_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana2_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart for the second analysis set.
        /// </summary>
        void ANA2_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist2CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[rowindex]["AN2P_AN_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA2PRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana2_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        #endregion

        #region "ANA3 Code"
        /// <summary>
        /// Third analysis grid: same fill, driven by ana3_row_count.
        /// </summary>
        protected void ana3_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (ana3_code_grid.Rows.Count > 0)
            {
                (ana3_code_grid.Rows[ana3_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.Anayalist3CheckList).Text = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[ana3_row_count]["AN3P_AN_CODE_FR"].ToString();
                (ana3_code_grid.Rows[ana3_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.Anayalist3CheckList).Text = record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[ana3_row_count]["AN3P_AN_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"
                CheckBox ana3_code_creation = (CheckBox)ana3_code_grid.Rows[ana3_row_count].FindControl("ana3_code_creation");
                CheckBox ana3_code_dataentry = (CheckBox)ana3_code_grid.Rows[ana3_row_count].FindControl("ana3_code_dataentry");
                CheckBox ana3_code_report = (CheckBox)ana3_code_grid.Rows[ana3_row_count].FindControl("ana3_code_report");

                if (record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[ana3_row_count]["AN3P_CREATION"].ToString() == "1") ana3_code_creation.Checked = true;
                if (record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[ana3_row_count]["AN3P_DATAENTRY"].ToString() == "1") ana3_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[ana3_row_count]["AN3P_REPORT"].ToString() == "1") ana3_code_report.Checked = true;
                #endregion
                ana3_row_count++;
            }
        }
        /// <summary>
        /// Reattaches the third analysis set's handlers on every request.
        /// </summary>
        protected void ana3_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.Anayalist3CheckList txtColor11 = (e.Row.FindControl("ana3_code_from_checklist")) as alroRex.UserControls.CheckLists.Anayalist3CheckList;
                txtColor11.setvalue += ANA3_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.Anayalist3CheckList txtColor12 =
                    (e.Row.FindControl("ana3_code_to_checklist")) as alroRex.UserControls.CheckLists.Anayalist3CheckList;
                txtColor12.setvalue += ANA3_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked code and title into GL_ANA3PRIVILEGE by RowIndex.
        /// </summary>
        void ANA3_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist3CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[rowindex]["AN3P_AN_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana3_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart for the third analysis set.
        /// </summary>
        void ANA3_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist3CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;


            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[rowindex]["AN3P_AN_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA3PRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana3_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        #endregion

        #region "ANA4 Code"
        /// <summary>
        /// Fourth analysis grid: same fill, driven by ana4_row_count.
        /// </summary>
        protected void ana4_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (ana4_code_grid.Rows.Count > 0)
            {
                (ana4_code_grid.Rows[ana4_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.Anayalist4CheckList).Text = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[ana4_row_count]["AN4P_AN_CODE_FR"].ToString();
                (ana4_code_grid.Rows[ana4_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.Anayalist4CheckList).Text = record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[ana4_row_count]["AN4P_AN_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"
                CheckBox ana4_code_creation = (CheckBox)ana4_code_grid.Rows[ana4_row_count].FindControl("ana4_code_creation");
                CheckBox ana4_code_dataentry = (CheckBox)ana4_code_grid.Rows[ana4_row_count].FindControl("ana4_code_dataentry");
                CheckBox ana4_code_report = (CheckBox)ana4_code_grid.Rows[ana4_row_count].FindControl("ana4_code_report");

                if (record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[ana4_row_count]["AN4P_CREATION"].ToString() == "1") ana4_code_creation.Checked = true;
                if (record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[ana4_row_count]["AN4P_DATAENTRY"].ToString() == "1") ana4_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[ana4_row_count]["AN4P_REPORT"].ToString() == "1") ana4_code_report.Checked = true;
                #endregion
                ana4_row_count++;
            }
        }
        /// <summary>
        /// Reattaches the fourth analysis set's handlers on every request.
        /// </summary>
        protected void ana4_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.Anayalist4CheckList txtColor13 = (e.Row.FindControl("ana4_code_from_checklist")) as alroRex.UserControls.CheckLists.Anayalist4CheckList;
                txtColor13.setvalue += ANA4_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.Anayalist4CheckList txtColor14 = (e.Row.FindControl("ana4_code_to_checklist")) as alroRex.UserControls.CheckLists.Anayalist4CheckList;
                txtColor14.setvalue += ANA4_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked code and title into GL_ANA4PRIVILEGE by RowIndex.
        /// </summary>
        void ANA4_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist4CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[rowindex]["AN4P_AN_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana4_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart for the fourth analysis set.
        /// </summary>
        void ANA4_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist4CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[rowindex]["AN4P_AN_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA4PRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana4_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        #endregion

        #region "ANA5 Code" 
        /// <summary>
        /// Fifth analysis grid: same fill, driven by ana5_row_count.
        /// </summary>
        protected void ana5_code_grid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            #region"Grid From and To account code lbl------"
            if (ana5_code_grid.Rows.Count > 0)
            {
                (ana5_code_grid.Rows[ana5_row_count].Cells[2].Controls[1] as alroRex.UserControls.CheckLists.Anayalist5CheckList).Text = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[ana5_row_count]["AN5P_AN_CODE_FR"].ToString();
                (ana5_code_grid.Rows[ana5_row_count].Cells[4].Controls[1] as alroRex.UserControls.CheckLists.Anayalist5CheckList).Text = record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[ana5_row_count]["AN5P_AN_CODE_TO"].ToString();
                #endregion

                #region "Checkboxes >> creation, dataentry, report"

                CheckBox ana5_code_creation = (CheckBox)ana5_code_grid.Rows[ana5_row_count].FindControl("ana5_code_creation");
                CheckBox ana5_code_dataentry = (CheckBox)ana5_code_grid.Rows[ana5_row_count].FindControl("ana5_code_dataentry");
                CheckBox ana5_code_report = (CheckBox)ana5_code_grid.Rows[ana5_row_count].FindControl("ana5_code_report");

                if (record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[ana5_row_count]["AN5P_CREATION"].ToString() == "1") ana5_code_creation.Checked = true;
                if (record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[ana5_row_count]["AN5P_DATAENTRY"].ToString() == "1") ana5_code_dataentry.Checked = true;
                if (record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[ana5_row_count]["AN5P_REPORT"].ToString() == "1") ana5_code_report.Checked = true;
                #endregion
                ana5_row_count++;
            }
        }
        /// <summary>
        /// Reattaches the fifth analysis set's handlers on every request.
        /// </summary>
        protected void ana5_code_grid_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.Anayalist5CheckList txtColor15 =
                    (e.Row.FindControl("ana5_code_from_checklist")) as alroRex.UserControls.CheckLists.Anayalist5CheckList;
                txtColor15.setvalue += ANA5_CODE_CHECKLIST_FROM_TextChanged;
                alroRex.UserControls.CheckLists.Anayalist5CheckList txtColor16 =
                    (e.Row.FindControl("ana5_code_to_checklist")) as alroRex.UserControls.CheckLists.Anayalist5CheckList;
                txtColor16.setvalue += ANA5_CODE_CHECKLIST_TO_TextChanged;
            }
        }
        /// <summary>
        /// Writes the picked code and title into GL_ANA5PRIVILEGE by RowIndex.
        /// </summary>
        void ANA5_CODE_CHECKLIST_TO_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist5CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;


            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[rowindex]["AN5P_AN_CODE_TO"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[rowindex]["title_to"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana5_title_to");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        /// <summary>
        /// From-side counterpart for the fifth analysis set.
        /// </summary>
        void ANA5_CODE_CHECKLIST_FROM_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist5CheckList txt = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            string code = txt.Code;
            string title = txt.Title;
            GridViewRow gv = (GridViewRow)txt.NamingContainer;
            int rowindex = gv.RowIndex;

            #region "session stuff --------------"
            record_ds = (DataSet)Session["CurrentFormDataStore"];
            record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[rowindex]["AN5P_AN_CODE_FR"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            record_ds.Tables["GL_ANA5PRIVILEGE"].Rows[rowindex]["title_from"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            Telerik.Web.UI.RadTextBox title_txt = (Telerik.Web.UI.RadTextBox)gv.FindControl("TXT_ana5_title_from");
            title_txt.Text = title;
            txt.Text = code;
            #endregion
        }
        #endregion

        #region "Dropdownlist Secondary Code "
        /// <summary>
        /// Runs when a secondary row's master-code dropdown changes. It clears Session["CurrCode"],
        /// then hands the chosen code to the from check-list in cell 3 of the same row: once as
        /// User_Control_value and once through GetDataFor.
        /// </summary>
        protected void parent_code_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = "";
            Session["CurrCode"] = null;
            DropDownList ddl = (DropDownList)sender;
            string selectedText = ddl.SelectedItem.ToString();
            string selectedValue = ddl.SelectedValue.ToString();

            // The dropdown's naming container is the GridViewRow that holds it, which gives the
            // row index used to reach the check-list.
            GridViewRow gv = (GridViewRow)ddl.NamingContainer;
            int rowindex = gv.RowIndex;
            (sec_code_grid.Rows[rowindex].Cells[3].Controls[1] as alroRex.UserControls.CheckLists.ISecCOACheckList).User_Control_value = selectedValue;
            (sec_code_grid.Rows[rowindex].Cells[3].Controls[1] as alroRex.UserControls.CheckLists.ISecCOACheckList).GetDataFor(selectedValue);
        }
        #endregion
    }
}
