/*
 * Manages two editable Telerik grids tied to the code held in CodeValue: a list of protected
 * account ranges and a list of per-user authority settings. Each grid is backed by a DataTable
 * kept in ViewState (CurrentTable and AuthorityTable), and a grid item is matched to its table row
 * through a 1-based TemplateColumn number equal to the item's index plus one. Picks in the account
 * checklists and combo boxes write into the table, mark the row modified and rebind the grid. The
 * ItemDataBound handlers then copy the stored values back into each item's controls. Checklist
 * handlers are attached in ItemCreated so the controls' events can reach the page, and failures
 * are logged and shown in lblMessage with the error image.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a fresh one-row authority table with default values, stores it through
        /// AuthorityTable and binds RadGridAuthority to it. Every column is a string: flags and
        /// amounts default to "0", text fields to empty, and the company and site codes come from
        /// UXUtilities.
        /// </summary>
        private void SetInitalRowToAuthorityGrid()
        {

            try
            {
                // Clearing the stored table first makes the null check below always pass, so rows
                // kept from earlier postbacks are dropped and the grid restarts with a single row.
                AuthorityTable = null;
                if (AuthorityTable == null)
                {
                    DataRow drCurrentRow = null;
                    DataTable Table = new DataTable();
                    Table.Columns.Add(new System.Data.DataColumn("TemplateColumn", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_USRID", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_CO_CODE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_SITE_CODE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_VERLVL", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_VERLVL_DESC", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_PICT_PATH", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_ENTLIMIT_AMT", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_VERLIMIT_AMT", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_FTRPRNLOC", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_CURRCODE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_ALLOWMODIFY", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_PRINT_FOOTER", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_VERLIMIT_TAG", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_ALLOWVERIFY", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("VTU_ENTLIMIT_TAG", typeof(string)));
                    drCurrentRow = Table.NewRow();
                    // TemplateColumn is the 1-based row number that the edit handlers use to find
                    // a row; the first row gets 1, matching grid item index 0.
                    drCurrentRow["TemplateColumn"] = 1;
                    drCurrentRow["VTU_USRID"] = "0";
                    drCurrentRow["VTU_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                    drCurrentRow["VTU_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                    drCurrentRow["VTU_VERLVL"] = "0";
                    drCurrentRow["VTU_VERLVL_DESC"] = "0";
                    drCurrentRow["VTU_PICT_PATH"] = string.Empty;
                    drCurrentRow["VTU_ENTLIMIT_AMT"] = "0";
                    drCurrentRow["VTU_VERLIMIT_AMT"] = "0";
                    drCurrentRow["VTU_FTRPRNLOC"] = string.Empty;
                    drCurrentRow["VTU_CURRCODE"] = string.Empty;
                    drCurrentRow["VTU_ALLOWMODIFY"] = "0";
                    drCurrentRow["VTU_PRINT_FOOTER"] = "0";
                    drCurrentRow["VTU_VERLIMIT_TAG"] = "0";
                    drCurrentRow["VTU_ALLOWVERIFY"] = "0";
                    drCurrentRow["VTU_ENTLIMIT_TAG"] = "0";




                    Table.Rows.Add(drCurrentRow);
                    // The table is saved before binding because RadGridAuthority_ItemDataBound
                    // reads AuthorityTable for each bound item and would otherwise load it from
                    // the data layer.
                    AuthorityTable = Table;

                    RadGridAuthority.DataSource = AuthorityTable;
                    RadGridAuthority.DataBind();
                }

            }
            catch (Exception exc)
            {

                // Any failure is logged, its message shown in lblMessage and the error image made
                // visible, and the grid is left as it was.
                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        /// <summary>
        /// Seeds the protected-accounts grid the same way: one row with empty from and to account
        /// codes, protection values of zero and the code from CodeValue, saved to CurrentTable and
        /// bound to grd_ProtectdAcc.
        /// </summary>
        private void SetInitalRowToGrid()
        {

            try
            {
                CurrentTable = null;
                if (CurrentTable == null)
                {
                    DataTable Table = new DataTable();
                    DataRow drCurrentRow = null;
                    Table.Columns.Add(new System.Data.DataColumn("TemplateColumn", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_ACC_CODE_TO", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_ACC_CODE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_PROTEC_ON", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_PROTEC_LVL", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_VCHR_TYPE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_CO_CODE", typeof(string)));
                    Table.Columns.Add(new System.Data.DataColumn("PA_SITE_CODE", typeof(string)));

                    drCurrentRow = Table.NewRow();
                    drCurrentRow["TemplateColumn"] = 1;
                    // Each Contains check is always true here, since every column was added just
                    // above; they only guard each assignment.
                    if (Table.Columns.Contains("PA_VCHR_TYPE"))
                        drCurrentRow["PA_VCHR_TYPE"] = CodeValue.Value.ToString();
                    if (Table.Columns.Contains("PA_ACC_CODE"))
                        drCurrentRow["PA_ACC_CODE"] = string.Empty;
                    if (Table.Columns.Contains("PA_CO_CODE"))
                        drCurrentRow["PA_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                    if (Table.Columns.Contains("PA_SITE_CODE"))
                        drCurrentRow["PA_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                    if (Table.Columns.Contains("PA_ACC_CODE_TO"))
                        drCurrentRow["PA_ACC_CODE_TO"] = string.Empty;

                    if (Table.Columns.Contains("PA_PROTEC_ON"))
                        drCurrentRow["PA_PROTEC_ON"] = "0";

                    if (Table.Columns.Contains("PA_PROTEC_LVL"))
                        drCurrentRow["PA_PROTEC_LVL"] = 0;



                    Table.Rows.Add(drCurrentRow);
                    CurrentTable = Table;

                    grd_ProtectdAcc.DataSource = CurrentTable;
                    grd_ProtectdAcc.DataBind();
                }

            }
            catch (Exception exc)
            {

                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }



        /// <summary>
        /// Raised by a row's "from" account checklist through its setvalue event, wired in
        /// grd_ProtectdAcc_ItemCreated. The checklist's Coa_code becomes PA_ACC_CODE of the row
        /// found from the item's DataSetIndex.
        /// </summary>
        private void From_Code_TextChanged(object sender, EventArgs e)
        {
            // Any exception, such as a sender that isn't the checklist or isn't inside a grid
            // item, is swallowed, so the pick is skipped without a message.
            try
            {
                uc = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                var selected_value = uc.Coa_code;
                var grdRow = (GridDataItem)uc.NamingContainer;
                // BindingContainer is the grid item holding the checklist, and DataSetIndex is its
                // position in the bound data, e.g. 2 for the third row, which UpdateGridCOAFrom
                // turns into TemplateColumn 3.
                var rowindex = ((GridItem)uc.BindingContainer).DataSetIndex;
                UpdateGridCOAFrom(selected_value, rowindex);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mirror of From_Code_TextChanged for the "to" checklist; the selected code goes into
        /// PA_ACC_CODE_TO through UpdateGridCOATo.
        /// </summary>
        private void To_Code_TextChanged(object sender, EventArgs e)
        {
            // As in the "from" handler, failures here are swallowed without logging or a message.
            try
            {
                uc = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                var selected_value = uc.Coa_code;
                var grdRow = (GridDataItem)uc.NamingContainer;
                var rowindex = ((GridItem)uc.BindingContainer).DataSetIndex;
                UpdateGridCOATo(selected_value, rowindex);
            }
            catch
            {

            }
        }




        /// <summary>
        /// Writes an account code into PA_ACC_CODE_TO of the row whose TemplateColumn equals
        /// rowindex + 1, then rebinds the grid and selects that item again. Nothing changes when
        /// CurrentTable is null or no row carries that number.
        /// </summary>
        private void UpdateGridCOATo(object acc_code, int rowindex)
        {
            try
            {
                int index = rowindex + 1;
                if (CurrentTable != null)
                {
                    // Grid index 0 matches TemplateColumn 1; the numbering stays aligned with item
                    // indexes because deleting a row renumbers the rest.
                    foreach (DataRow row in CurrentTable.Select("TemplateColumn=" + index))
                    {

                        row["PA_ACC_CODE_TO"] = acc_code;
                        // AcceptChanges sets every row to Unchanged, which SetModified requires,
                        // so the pair leaves only this row flagged Modified.
                        CurrentTable.AcceptChanges();
                        row.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();
                        // Binding rebuilds the grid items, so the edited row is selected again by
                        // its index afterwards.
                        grd_ProtectdAcc.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Same flow as UpdateGridCOATo, but the code is written into PA_ACC_CODE, the row's "from"
        /// account.
        /// </summary>
        private void UpdateGridCOAFrom(string acc_code, int rowindex)
        {
            try
            {
                int index = rowindex + 1;
                if (CurrentTable != null)
                {
                    foreach (DataRow row in CurrentTable.Select("TemplateColumn=" + index))
                    {

                        row["PA_ACC_CODE"] = acc_code;
                        CurrentTable.AcceptChanges();
                        row.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();
                        grd_ProtectdAcc.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// The protected-accounts table kept in ViewState so it survives postbacks between edits;
        /// the getter returns null until a table has been stored.
        /// </summary>
        public DataTable CurrentTable
        {
            get
            {
                if (ViewState["CurrentTable"] != null)
                    return (DataTable)ViewState["CurrentTable"];
                else return null;
            }
            set { ViewState["CurrentTable"] = value; }
        }
        /// <summary>
        /// Handles the DeleteAccount command: removes the clicked row from the working table,
        /// renumbers TemplateColumn, rebinds and stores the table back. Other command names are
        /// ignored.
        /// </summary>
        protected void grd_ProtectdAcc_ItemCommand(object source, GridCommandEventArgs e)
        {
            if (e.CommandName.Equals("DeleteAccount"))
            {
                GridDataItem gvr = (GridDataItem)e.Item;
                var VTU_VCHR_CODE = gvr["PA_VCHR_TYPE"].Text;
                // The "from" code is read from a TXT_PA_ACC_CODE text box in the cell; when that
                // control isn't found an empty string is used.
                var acc_code = (TextBox)gvr["PA_ACC_CODE"].FindControl("TXT_PA_ACC_CODE");
                var accode_from = acc_code == null ? "" : acc_code.Text;
                var acc_code_to = (TextBox)gvr["PA_ACC_CODE_TO"].FindControl("TXT_PA_ACC_CODE_TO");
                string acc_code11 = gvr["PA_ACC_CODE"].Text;
                var accode_to = acc_code_to == null ? "" : acc_code_to.Text;
                int isRemove = 0;
                try
                {
                    DataTable Table = new DataTable();
                    // Without a ViewState table, rows are loaded for CodeValue and the company
                    // code; an empty result leaves Table null, so the row lookup below throws and
                    // the error path reports it.
                    if (CurrentTable == null)
                    {
                        var ds = (DataSet)_blprAcc.GetProtecAccountsByVchrTyp(CodeValue.Value.ToString(), UXUtilities.CompanyCode.ToString()).GetMaster();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            Table = ds.Tables[0];
                        }
                        else
                        {
                            Table = null;
                        }
                    }
                    else
                    {
                        Table = CurrentTable;
                    }


                    // The table row is taken at the grid item's index, which relies on grid and
                    // table rows sharing one order, and is removed only if its PA_ACC_CODE
                    // contains the code read from the cell.
                    if (Table.Rows[gvr.ItemIndex]["PA_ACC_CODE"].ToString().Contains(accode_from))
                    {
                        Table.Rows.RemoveAt(gvr.ItemIndex);
                        // Renumbering keeps TemplateColumn equal to index + 1: deleting the second
                        // of three rows leaves the remaining two numbered 1 and 2, so the edit
                        // handlers still find rows by item index.
                        if (Table.Columns.Contains("TemplateColumn"))
                            for (int i = 0; i < Table.Rows.Count; i++)
                                Table.Rows[i]["TemplateColumn"] = i + 1;
                        isRemove = 1;
                    }
                    // The grid is rebound and the table stored back only after a removal, so a
                    // non-matching row leaves CurrentTable and the grid as they were.
                    if (isRemove == 1)
                    {

                        grd_ProtectdAcc.DataSource = Table;
                        grd_ProtectdAcc.DataBind();
                        CurrentTable = Table;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;
                        imgerror.Visible = false;
                    }
                }
                catch (Exception exc)
                {

                    ErrorLogger.AddError(exc);
                    Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        /// <summary>
        /// Copies each stored row's values back into its item's controls: the two protection combo
        /// boxes and both account checklists. An empty stored value leaves that control as bound.
        /// </summary>
        protected void grd_ProtectdAcc_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {

                    GridDataItem dataitem = (GridDataItem)e.Item;
                    // The grid is disabled while the item's controls are filled and enabled again
                    // after the copy.
                    grd_ProtectdAcc.Enabled = false;
                    RadComboBox rdcondition_from = (RadComboBox)dataitem.FindControl("rdpPA_PROTEC_ON");
                    RadComboBox rdcondition_amount = (RadComboBox)dataitem.FindControl("rdpPA_PROTEC_LVL");
                    UserControls.CheckLists.ChartOfAccountCheckList ContractorName = e.Item.FindControl("ChartOfAccountCheckList1") as UserControls.CheckLists.ChartOfAccountCheckList;
                    UserControls.CheckLists.ChartOfAccountCheckList ContractorName2 = e.Item.FindControl("ChartOfAccountCheckList3") as UserControls.CheckLists.ChartOfAccountCheckList;

                    if (CurrentTable != null)
                    {

                        // An item whose index equals the table's row count has no backing row and
                        // is skipped; other items read the row at their own position.
                        if (e.Item.ItemIndex != CurrentTable.Rows.Count)
                        {

                            var acc_from = CurrentTable.Rows[e.Item.ItemIndex]["PA_ACC_CODE"].ToString();
                            var acc_to = CurrentTable.Rows[e.Item.ItemIndex]["PA_ACC_CODE_TO"].ToString();
                            var rdcondition_fromSelect = CurrentTable.Rows[e.Item.ItemIndex]["PA_PROTEC_ON"].ToString();
                            var rdcondition_amountSelect = CurrentTable.Rows[e.Item.ItemIndex]["PA_PROTEC_LVL"].ToString();


                            if (!string.IsNullOrEmpty(rdcondition_fromSelect))
                            {
                                rdcondition_from.SelectedValue = rdcondition_fromSelect;
                            }
                            if (!string.IsNullOrEmpty(rdcondition_amountSelect))
                            {
                                rdcondition_amount.SelectedValue = rdcondition_amountSelect;
                            }
                            if (!string.IsNullOrEmpty(acc_from))
                            {
                                ContractorName.Text = acc_from;
                            }
                            if (!string.IsNullOrEmpty(acc_to))
                            {
                                ContractorName2.Text = acc_to;
                            }


                        }
                    }
                    grd_ProtectdAcc.Enabled = true;
                }
            }
            catch (Exception exc)
            {

                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Returns the display mask for an account code by passing the code, its CA_LVL level and
        /// the level widths cached in session under LevelWidth to Utilities.GenerateMask. A code
        /// with no matching row yields an empty mask.
        /// </summary>
        public string Masking(string code)
        {
            levelWidth = CA.GetCOALevelsWidth();
            Session["LevelWidth"] = levelWidth;
            var Table = (DataSet)CA.GetDataByCode(code).GetMaster();
            string CustomMask = "";
            if (Table.Tables[0].Rows.Count > 0)
            {
                string RowLevel = "";
                // The level is converted through an integer when SqlConnStr is set and taken as
                // raw text when OrclConnStr is set; if both are set the later branch wins, and one
                // of them must be set or converting the empty level throws.
                if (SqlConnStr != null)
                {
                    RowLevel = Convert.ToInt32(Table.Tables[0].Rows[0]["CA_LVL"]).ToString();
                }
                if (OrclConnStr != null)
                {
                    RowLevel = Table.Tables[0].Rows[0]["CA_LVL"].ToString();
                }
                CustomMask = Utilities.GenerateMask(code, Convert.ToInt32(RowLevel), Session["LevelWidth"] as int[]);
            }

            return CustomMask;
        }
        /// <summary>
        /// Runs whenever a grid item is created, including when items are rebuilt on postback, and
        /// subscribes the page's handlers to both checklists' setvalue events so account picks
        /// reach From_Code_TextChanged and To_Code_TextChanged.
        /// </summary>
        protected void grd_ProtectdAcc_ItemCreated(object sender, GridItemEventArgs e)
        {

            string Record = "";
            if (e.Item is GridDataItem)
            {
                GridDataItem dataitem = (GridDataItem)e.Item;
                grd_ProtectdAcc.Enabled = false;
                UserControls.CheckLists.ChartOfAccountCheckList ContractorName = e.Item.FindControl("ChartOfAccountCheckList1") as UserControls.CheckLists.ChartOfAccountCheckList;
                UserControls.CheckLists.ChartOfAccountCheckList ContractorName2 = e.Item.FindControl("ChartOfAccountCheckList3") as UserControls.CheckLists.ChartOfAccountCheckList;
                // The subscription is renewed on each request because event handlers attached to
                // controls don't carry over between requests.
                ContractorName.setvalue += new EventHandler(From_Code_TextChanged);
                ContractorName2.setvalue += new EventHandler(To_Code_TextChanged);
                grd_ProtectdAcc.Enabled = true;

            }

        }
        /// <summary>
        /// Stores a row's new choice in PA_PROTEC_ON of the matching CurrentTable row and rebinds,
        /// after which grd_ProtectdAcc_ItemDataBound shows the value again.
        /// </summary>
        protected void rdpPA_PROTEC_ON_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadComboBox rd = (RadComboBox)sender;
                var slected_value = rd.SelectedValue;
                if (CurrentTable != null)
                {
                    // A combo box inside a grid cell has the GridDataItem as its NamingContainer,
                    // and its ItemIndex locates the row; item 0 matches TemplateColumn 1.
                    GridDataItem row = (GridDataItem)rd.NamingContainer;
                    // A local index, so the page field index keeps the selected tab.
                    int index = row.ItemIndex;
                    int rowIndex = index + 1;
                    foreach (DataRow row1 in CurrentTable.Select("TemplateColumn=" + rowIndex))
                    {

                        row1["PA_PROTEC_ON"] = slected_value;
                        CurrentTable.AcceptChanges();
                        row1.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();

                    }
                }

            }
            catch (Exception exc)
            {

                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Same flow as rdpPA_PROTEC_ON_SelectedIndexChanged, writing the chosen value into
        /// PA_PROTEC_LVL, with the grid disabled while the table is updated.
        /// </summary>
        protected void rdpPA_PROTEC_LVL_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                grd_ProtectdAcc.Enabled = false;
                RadComboBox rd = (RadComboBox)sender;
                var slected_value = rd.SelectedValue;
                if (CurrentTable != null)
                {
                    GridDataItem row = (GridDataItem)rd.NamingContainer;
                    UserControls.CheckLists.ChartOfAccountCheckList ContractorName2 = (UserControls.CheckLists.ChartOfAccountCheckList)row.FindControl("ChartOfAccountCheckList3");

                    int index = row.ItemIndex;
                    int rowIndex = index + 1;
                    foreach (DataRow row1 in CurrentTable.Select("TemplateColumn=" + rowIndex))
                    {

                        row1["PA_PROTEC_LVL"] = slected_value;
                        CurrentTable.AcceptChanges();
                        row1.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();

                    }

                }
                grd_ProtectdAcc.Enabled = true;
            }
            catch (Exception exc)
            {

                ErrorLogger.AddError(exc);
                Utilities.SetMessage(lblMessage, exc.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Authority table kept in ViewState between postbacks; null until seeded by
        /// SetInitalRowToAuthorityGrid or loaded on demand in RadGridAuthority_ItemDataBound.
        /// </summary>
        public DataTable AuthorityTable
        {
            get
            {
                if (ViewState["AuthorityTable"] != null)
                    return (DataTable)ViewState["AuthorityTable"];
                else return null;
            }
            set { ViewState["AuthorityTable"] = value; }
        }
        /// <summary>
        /// Supplies RadGrid1's data whenever the grid asks for it, through
        /// GridPopulationCustomPaging with the VT_CODE and VT_TITLE columns.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", RadGrid1, _bls);
        }
        /// <summary>
        /// Fills one authority row's controls from AuthorityTable: text boxes, check boxes and the
        /// footer location combo, then binds the user and currency combo boxes for that item.
        /// </summary>
        protected void RadGridAuthority_ItemDataBound(object sender, GridItemEventArgs e)
        {

            if (e.Item is GridDataItem)
            {
                GridDataItem dataitem = (GridDataItem)e.Item;
                RadComboBox rdTitle = (RadComboBox)dataitem.FindControl("rdpVTU_USRID");
                RadComboBox rdCurrency = (RadComboBox)dataitem.FindControl("rdpVTU_CURRCODE");
                CheckBox CHKModify = (CheckBox)dataitem.FindControl("CHKModify");
                CheckBox CHKVerify = (CheckBox)dataitem.FindControl("CHKVerify");
                CheckBox CHKPRINT_FOOTER = (CheckBox)dataitem.FindControl("CHKPRINT_FOOTER");
                CheckBox CHKVTU_ENTLIMIT_TAG = (CheckBox)dataitem.FindControl("CHKVTU_ENTLIMIT_TAG");
                CheckBox CHKVTU_VERLIMIT_TAG = (CheckBox)dataitem.FindControl("CHKVTU_VERLIMIT_TAG");
                TextBox TXT_VERLVL = (TextBox)dataitem.FindControl("TXT_VERLVL");
                TextBox TXT_VERLVL_DESC = (TextBox)dataitem.FindControl("TXT_VERLVL_DESC");
                TextBox TXT_VTU_PICT_PATH = (TextBox)dataitem.FindControl("TXT_VTU_PICT_PATH");
                RadComboBox rdpVTU_FTRPRNLOC = (RadComboBox)dataitem.FindControl("rdpVTU_FTRPRNLOC");
                TextBox TXT_VERLIMIT_AMT = (TextBox)dataitem.FindControl("TXT_CHKVTU_VERLIMIT_AMT");
                TextBox TXT_VTU_ENTLIMIT_AMT = (TextBox)dataitem.FindControl("TXT_VTU_ENTLIMIT_AMT");

                // When no table is stored yet, the user rows for CodeValue are loaded and kept, so
                // later items in the same bind reuse them.
                if (AuthorityTable == null)
                {
                    var ds = (DataSet)_blprAcc.GetAllProtecAccUserUserById(CodeValue.Value.ToString()).GetMaster();
                    AuthorityTable = ds.Tables[0].DefaultView.ToTable();
                }
                string usr = null;
                // he starts as "0", so an item without a backing row falls back to the first
                // currency's title below.
                string he = "0";
                // Only items with a backing row read values; for any other item usr stays null and
                // the user filter below becomes USR_ID = ''.
                if (e.Item.ItemIndex != AuthorityTable.Rows.Count)
                {

                    usr = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_USRID"].ToString();
                    // Each bound user id is appended quoted with a trailing comma, so ids 5 and 7
                    // add "'5','7',".
                    user_List += "'" + usr + "',";
                    var VTU_ALLOWMODIFY = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_ALLOWMODIFY"].ToString();
                    var VTU_ALLOWVERIFY = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_ALLOWVERIFY"].ToString();
                    var VTU_PRINT_FOOTER = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_PRINT_FOOTER"].ToString();
                    var VTU_ENTLIMIT_TAG = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_ENTLIMIT_TAG"].ToString();
                    var VTU_VERLIMIT_TAG = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_VERLIMIT_TAG"].ToString();
                    var VTU_FTRPRNLOC = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_FTRPRNLOC"].ToString();
                    var VTU_VERLVL_DESC = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_VERLVL_DESC"].ToString();
                    var VTU_PICT_PATH = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_PICT_PATH"].ToString();
                    var VTU_VERLVL = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_VERLVL"].ToString();
                    var VTU_ENTLIMIT_AMT = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_ENTLIMIT_AMT"].ToString();
                    var VTU_VERLIMIT_AMT = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_VERLIMIT_AMT"].ToString();
                    he = AuthorityTable.Rows[e.Item.ItemIndex]["VTU_CURRCODE"].ToString();

                    if (!string.IsNullOrEmpty(VTU_VERLVL))
                    {
                        TXT_VERLVL.Text = VTU_VERLVL;
                    }
                    if (!string.IsNullOrEmpty(VTU_ENTLIMIT_AMT))
                    {
                        TXT_VTU_ENTLIMIT_AMT.Text = VTU_ENTLIMIT_AMT;
                    }
                    if (!string.IsNullOrEmpty(VTU_VERLIMIT_AMT))
                    {
                        TXT_VERLIMIT_AMT.Text = VTU_VERLIMIT_AMT;
                    }
                    if (!string.IsNullOrEmpty(VTU_FTRPRNLOC))
                    {
                        rdpVTU_FTRPRNLOC.SelectedValue = VTU_FTRPRNLOC;
                    }
                    if (!string.IsNullOrEmpty(VTU_VERLVL_DESC))
                    {
                        TXT_VERLVL_DESC.Text = VTU_VERLVL_DESC;
                    }
                    if (!string.IsNullOrEmpty(VTU_PICT_PATH))
                    {
                        TXT_VTU_PICT_PATH.Text = VTU_PICT_PATH;
                    }
                    // Flags are stored as "1" or "0" text. Only the modify box is unchecked again
                    // for other values; the remaining boxes and fields keep their markup state.
                    if (VTU_ALLOWMODIFY == "1")
                    {
                        CHKModify.Checked = true;
                    }
                    else
                    {
                        CHKModify.Checked = false;
                    }
                    // Allowing verify also enables the verify level, description, picture path and
                    // footer location fields; each limit tag likewise enables its amount box.
                    if (VTU_ALLOWVERIFY == "1")
                    {
                        CHKVerify.Checked = true;
                        TXT_VERLVL.Enabled = true;
                        TXT_VERLVL_DESC.Enabled = true;
                        TXT_VTU_PICT_PATH.Enabled = true;
                        rdpVTU_FTRPRNLOC.Enabled = true;
                    }
                    if (VTU_PRINT_FOOTER == "1")
                    {
                        CHKPRINT_FOOTER.Checked = true;
                    }
                    if (VTU_ENTLIMIT_TAG == "1")
                    {
                        CHKVTU_ENTLIMIT_TAG.Checked = true;
                        TXT_VTU_ENTLIMIT_AMT.Enabled = true;
                    }
                    if (VTU_VERLIMIT_TAG == "1")
                    {
                        CHKVTU_VERLIMIT_TAG.Checked = true;
                        TXT_VERLIMIT_AMT.Enabled = true;
                    }
                }
                var ds11 = (DataSet)Currencies.GetAllFcRateType().GetMaster();
                // The filter is set on the DefaultView of AllUserDS, so it stays in place after
                // this item; ExistUserIdds holds the row for this item's user, if any.
                AllUserDS.Tables[0].DefaultView.RowFilter = "USR_ID = '" + usr + "'";
                var ExistUserIdds = AllUserDS.Tables[0].DefaultView.ToTable();
                if (AllUserDS.Tables[0].Rows.Count > 0)
                {
                    rdTitle.Enabled = true;
                    rdTitle.DataSource = AllUserDS;
                    rdTitle.DataTextField = "USR_NAME";
                    rdTitle.DataValueField = "USR_ID";
                    rdTitle.DataBind();
                    // The "Please Select" entry with value 0 is inserted at the top after the
                    // users are bound.
                    rdTitle.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                    rdTitle.Enabled = true;

                }
                if (ExistUserIdds.Rows.Count > 0)
                {
                    // When the item's user exists with a name, the combo is bound again and the
                    // item carrying that name is selected.
                    if (!string.IsNullOrWhiteSpace(ExistUserIdds.Rows[0]["USR_NAME"].ToString()))
                    {
                        rdTitle.SelectedValue = ExistUserIdds.Rows[0]["USR_ID"].ToString();
                        rdTitle.SelectedItem.Text = ExistUserIdds.Rows[0]["USR_NAME"].ToString();
                        string usr_name = ExistUserIdds.Rows[0]["USR_NAME"].ToString();
                        rdTitle.DataBind();
                        rdTitle.Items.FindItemByText(usr_name).Selected = true;
                    }
                }

                string txtUser;

                // A currency code of "0" or empty falls back to the first currency row's title.
                // Either branch leaves the title empty when no matching row exists.
                if (he != "0" && !string.IsNullOrEmpty(he))
                {
                    ds11.Tables[0].DefaultView.RowFilter = "CR_CODE = '" + he + "'";
                    var cr_ap = ds11.Tables[0].DefaultView.ToTable();
                    txtUser = cr_ap.Rows.Count > 0 ? cr_ap.Rows[0]["CR_TITLE"].ToString() : string.Empty;

                }
                else
                {
                    txtUser = ds11.Tables[0].Rows.Count > 0 ? ds11.Tables[0].Rows[0]["CR_TITLE"].ToString() : string.Empty;
                }
                // cr_aptable copies ds11's default view after any filter above: the matching
                // currency when a code was stored, otherwise every currency, whose first row is
                // then selected.
                var cr_aptable = ds11.Tables[0].DefaultView.ToTable();
                if (ds11.Tables[0].Rows.Count > 0)
                {
                    rdCurrency.DataSource = ds11;
                    rdCurrency.DataTextField = "CR_TITLE";
                    rdCurrency.DataValueField = "CR_CODE";
                    rdCurrency.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                    rdCurrency.DataBind();
                    // First pass selects the currency whose title equals txtUser, if such an item
                    // exists.
                    RadComboBoxItem currencyItem = rdCurrency.Items.FindItemByText(txtUser);
                    if (currencyItem != null)
                        currencyItem.Selected = true;
                }
                // Second pass selects cr_aptable's first row by code, then binds again and selects
                // the item with that title.
                if (cr_aptable.Rows.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(cr_aptable.Rows[0]["CR_TITLE"].ToString()))
                    {
                        rdCurrency.SelectedValue = cr_aptable.Rows[0]["CR_CODE"].ToString();
                        rdCurrency.SelectedItem.Text = cr_aptable.Rows[0]["CR_TITLE"].ToString();
                        string Title = cr_aptable.Rows[0]["CR_TITLE"].ToString();
                        rdCurrency.Items.Insert(0, new RadComboBoxItem("Please Select", "0"));
                        rdCurrency.DataBind();
                        rdCurrency.Items.FindItemByText(Title).Selected = true;
                    }
                }
            }
            // The authority grid is enabled after every item, header and footer items included.
            RadGridAuthority.Enabled = true;
        }
    }
}
