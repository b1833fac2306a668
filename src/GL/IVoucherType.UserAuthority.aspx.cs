/*
 * Keeps an in-memory table of per-user voucher-type authorities in step with an editable Telerik
 * grid, RadGridAuthority, with one handler per editable cell. Each edit handler maps the sending
 * control to its grid row and finds the matching DataRow in AuthorityTable through the 1-based
 * TemplateColumn. It then writes the new value, marks that row Modified and rebinds the grid. The
 * delete command is the only path that loads the table from the business layer when AuthorityTable
 * is null, and it renumbers TemplateColumn after removing a row so the row-to-record mapping used
 * by the other handlers stays aligned. Users whose id is SUPER or super cannot be deleted, and
 * after the delete command rebinds, their user combo is disabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects are created as field initializers, so each page instance, and
        /// therefore each request, gets its own set; of these, the delete command calls _blprAcc to
        /// load authorities.
        /// </summary>
        private iSherp_Core.GL.RptIBLVchrType Vcbhr_rptBL = new GLSetup.RptVchrType();
        private iSherp_Core.GL.IBLVoucherType _bls = new GLSetup.VoucherType();
        private iSherp_Core.GL.IBLChangeCompany change = new GLSetup.ChangeCompany_BL();
        private iSherp_Core.GL.IBLProtecacc _blprAcc = new GLSetup.ProtectAcc();
        private iSherp_Core.GL.IBLForeignCurrencyType Currencies = new GLSetup.ForeginCurrencyType();
        private iSherp_Core.GL.IBLChartOfAccount CA = new GLSetup.ChartOfAccount();
        /// <summary>
        /// The null-conditional read yields null instead of throwing when no connection string with
        /// this name is configured.
        /// </summary>
        private string SqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
        private string OrclConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
        string accto = ""; string accfrom = ""; List<string> user = new List<string>();
        string user_List = null;
        /// <summary>
        /// Sized for 31 entries; indexes 0 to 30 are valid.
        /// </summary>
        int[] levelWidth = new int[31];
        private UserControls.CheckLists.ChartOfAccountCheckList uc = null;
        /// <summary>
        /// Read once, when the page object is constructed, from UXUtilities.User_ID.
        /// </summary>
        string User = UXUtilities.User_ID;

        /// <summary>
        /// Handles grid commands, and only DeleteAuthority does any work; i records whether a row
        /// was actually removed, so the rebind and the success message happen only in that case.
        /// </summary>
        protected void RadGridAuthority_ItemCommand(object source, GridCommandEventArgs e)
        {
            // Disabled at entry and re-enabled at the end; because the catch sits inside the
            // command check, the final re-enable still runs after an error.
            RadGridAuthority.Enabled = false;
            int i = 0;

            if (e.CommandName.Equals("DeleteAuthority"))
            {
                GridDataItem item = (GridDataItem)e.Item;
                // This line of code is used to go to current row of combo box
                RadComboBox rdp = (RadComboBox)item.FindControl("rdpVTU_USRID");
                // The selected value of the row's user combo is the id that is checked against
                // SUPER and matched against the row's VTU_USRID.
                string sValue = rdp.SelectedValue;
                // below lines of code are used to remove the authorities
                // of users depending on their selection in the radgrid
                try
                {
                    DataTable dtStaffAuth = new DataTable();
                    // When AuthorityTable has not been filled yet, the authorities are fetched for
                    // the code held in CodeValue; an empty first table becomes null rather than an
                    // empty DataTable, and the later Rows access then raises an exception that the
                    // catch reports in lblMessage.
                    if (AuthorityTable == null)
                    {
                        // The result of GetMaster is cast to DataSet, and only its first table is
                        // used.
                        DataSet ds = (DataSet)_blprAcc.GetAllProtecAccUserUserById(CodeValue.Value.ToString()).GetMaster();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            dtStaffAuth = ds.Tables[0];
                        }
                        else
                        {
                            dtStaffAuth = null;
                        }

                    }
                    else
                    {
                        dtStaffAuth = AuthorityTable;
                    }


                    // Super users are blocked from deletion: the table is rebound unchanged and
                    // the method returns early with the grid re-enabled, skipping the common
                    // re-enable at the end.
                    if ((sValue == "SUPER") || (sValue == "super"))
                    {
                        Utilities.SetMessage(lblMessage, "You cannot remove authorities for Super User", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        RadGridAuthority.DataSource = dtStaffAuth;
                        RadGridAuthority.DataBind();
                        // After binding, any row whose user combo shows SUPER or super gets a
                        // disabled combo so that id cannot be changed in place; every other combo
                        // is enabled.
                        foreach (GridDataItem di in RadGridAuthority.MasterTableView.Items)
                        {
                            RadComboBox ddl1 = (di.FindControl("rdpVTU_USRID") as RadComboBox);
                           if (ddl1.Text == "SUPER" || ddl1.Text == "super")
                            {
                                ddl1.Enabled = false;
                            }
                            else
                            {
                                ddl1.Enabled = true;
                            }
                        }
                        // Storing the table on this path too keeps a just-fetched table, so the
                        // next postback finds AuthorityTable set and does not fetch it again.
                        AuthorityTable = dtStaffAuth;                 
                        RadGridAuthority.Enabled = true;
                        return;
                    }
                    else
                    {
                        // The row at the grid item's index is removed only if its VTU_USRID
                        // contains the selected value; Contains is a substring test, so a
                        // selection of ADM also matches ADMIN, and an empty selection matches any
                        // id.
                        if (dtStaffAuth.Rows[item.ItemIndex]["VTU_USRID"].ToString().Contains(sValue))
                        {
                            // RemoveAt takes the row out of the collection outright instead of
                            // marking it Deleted, so the table keeps no record of the removal.
                            dtStaffAuth.Rows.RemoveAt(item.ItemIndex);
                            // TemplateColumn is renumbered 1..n because every edit handler finds
                            // its record with TemplateColumn = ItemIndex + 1; with rows numbered
                            // 1, 2, 3 and the second deleted, the remaining rows become 1 and 2,
                            // so grid item 1 maps to TemplateColumn 2 again.
                            if (dtStaffAuth.Columns.Contains("TemplateColumn"))
                            {
                                for (int r = 0; r < dtStaffAuth.Rows.Count; r++)
                                {
                                    dtStaffAuth.Rows[r]["TemplateColumn"] = r + 1;
                                }
                            }
                            i = 1;
                        }
                    }

                    // Only a successful removal rebinds the grid, reapplies the super-user lock on
                    // the combos, saves the table and shows the message; when nothing matched, the
                    // grid stays as it was and no message is set.
                    if (i == 1)
                    {
                        RadGridAuthority.DataSource = dtStaffAuth;
                        RadGridAuthority.DataBind();
                        foreach (GridDataItem di in RadGridAuthority.MasterTableView.Items)
                        {
                            RadComboBox ddl1 = (di.FindControl("rdpVTU_USRID") as RadComboBox);
                            if (ddl1.Text == "SUPER" || ddl1.Text == "super")
                            {
                                ddl1.Enabled = false;
                            }
                            else
                            {
                                ddl1.Enabled = true;
                            }
                        }
                        // Writing the edited table back to AuthorityTable is what makes the
                        // removal visible to later postbacks and to the edit handlers.
                        AuthorityTable = dtStaffAuth;
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                        imgsuccess.Visible = true;
                        lblMessage.Visible = true;
                        imgerror.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the lookup, the row access or the removal is reported through
                    // lblMessage with the error image; here it is not passed to ErrorLogger,
                    // unlike in the edit handlers.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }

            // Runs for every command, including commands other than DeleteAuthority and the
            // no-match case; the super-user path has already returned by this point.
            RadGridAuthority.Enabled = true;
        }

        /// <summary>
        /// Returns false only for the ids SUPER and super, after showing the same message as the
        /// delete command; any other id, null included, returns true without touching the labels.
        /// </summary>
        public bool UserValidates(string user)
        {
            bool isValid = true;
            try
            {
                if ((user == "SUPER") || (user == "super"))
                {
                    Utilities.SetMessage(lblMessage, "You cannot remove authorities for Super User", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged, and isValid keeps whatever value it had
                // reached.
                ErrorLogger.AddError(ex);
            }
            return isValid;
        }

        #region Events for RadDropDown List
        /// <summary>
        /// Writes the newly chosen user id into the record behind the combo's grid row; the edit
        /// handlers below repeat the same lookup, commit and rebind steps for their own columns.
        /// </summary>
        protected void rdpVTU_USRID_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                RadComboBox rdp = (RadComboBox)sender;
                string sValue = rdp.SelectedValue;
                // When AuthorityTable is null, nothing is written, because this handler, unlike
                // the delete command, does not load the table.
                if (AuthorityTable != null)
                {
                    // Find selected Grid Item
                    GridDataItem gdi = (GridDataItem)rdp.NamingContainer;
                    // The NamingContainer of a control inside a grid template is its GridDataItem,
                    // so ItemIndex is the 0-based position of the row in the currently bound view.
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    // The 0-based index becomes the 1-based TemplateColumn key, so grid item 2
                    // selects the record with TemplateColumn=3; if no record carries that number,
                    // the loop body never runs and the grid is not rebound.
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_USRID"] = sValue;
                        // AcceptChanges commits all pending changes and resets every row to
                        // Unchanged, and SetModified can only be called on an Unchanged row, which
                        // is why this order is needed; afterwards only the row edited last is
                        // flagged Modified.
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        // The grid is rebound inside the loop from the updated table, once for
                        // each matched record.
                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors are both logged and shown in lblMessage with the error image.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion Events for RadDropDownList

        #region (Events for Check Boxes.)

        /// <summary>
        /// Stores the Allow Modify checkbox state as the string 1 or 0 in VTU_ALLOWMODIFY of the
        /// row's record, using the same row lookup, commit and rebind as the user combo handler.
        /// </summary>
        protected void CHKModify_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                CheckBox chkModify = (CheckBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)chkModify.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        if (chkModify.Checked == true)
                            dr["VTU_ALLOWMODIFY"] = "1";
                        else
                            dr["VTU_ALLOWMODIFY"] = "0";

                        // The commit comes before SetModified for the same reason as in the user
                        // combo handler: a row that is already Modified cannot be passed to
                        // SetModified.
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Same steps as the modify checkbox handler, storing 1 or 0 in VTU_ALLOWVERIFY.
        /// </summary>
        protected void CHKVerify_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                CheckBox chkVerify = (CheckBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)chkVerify.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        if (chkVerify.Checked == true)
                            dr["VTU_ALLOWVERIFY"] = "1";
                        else
                            dr["VTU_ALLOWVERIFY"] = "0";

                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Follows the checkbox handlers above for VTU_ENTLIMIT_TAG, storing 1 when the box is
        /// checked and 0 when it is cleared.
        /// </summary>
        protected void CHKVTU_ENTLIMIT_TAG_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                CheckBox chkLimit = (CheckBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)chkLimit.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        if (chkLimit.Checked == true)
                            dr["VTU_ENTLIMIT_TAG"] = "1";
                        else
                            dr["VTU_ENTLIMIT_TAG"] = "0";

                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Follows the checkbox handlers above for VTU_VERLIMIT_TAG, storing 1 when the box is
        /// checked and 0 when it is cleared.
        /// </summary>
        protected void CHKVTU_VERLIMIT_TAG_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                CheckBox chkVerLimit = (CheckBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)chkVerLimit.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        if (chkVerLimit.Checked == true)
                            dr["VTU_VERLIMIT_TAG"] = "1";
                        else
                            dr["VTU_VERLIMIT_TAG"] = "0";

                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion (Events for Check Boxes.)

        #region (Events For DropDown lists,)

        /// <summary>
        /// Unlike rdpVTU_CURRCODE_SelectedIndexChanged1, which stores the combo's SelectedValue,
        /// this handler writes the selected item's display text into VTU_CURRCODE.
        /// </summary>
        protected void rdpVTU_CURRCODE_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                RadComboBox rdp = (RadComboBox)sender;
                // SelectedItem is used directly, so a combo with no selected item raises an
                // exception that the catch logs and shows.
                string sValue = rdp.SelectedItem.Text;
                if (AuthorityTable != null)
                {
                    // Find selected Grid Item
                    GridDataItem gdi = (GridDataItem)rdp.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_CURRCODE"] = sValue;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion (Events For DropDown lists,)

        #region (Events For Text Boxes.)

        /// <summary>
        /// Copies the text box's text, as typed and with no parsing here, into ADDVTU_VERLIMIT_AMT;
        /// this column is separate from VTU_VERLIMIT_AMT, which TXT_CHKVTU_VERLIMIT_AMT_TextChanged
        /// writes.
        /// </summary>
        protected void ADDVTU_VERLIMIT_AMT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        // If the column is not a string column, the DataRow converts the text on
                        // assignment, and text that does not convert throws and ends in the catch.
                        dr["ADDVTU_VERLIMIT_AMT"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Writes the entered text into VTU_ENTLIMIT_AMT of the matching record, with the same
        /// lookup, commit and rebind steps as the other edit handlers.
        /// </summary>
        protected void TXT_VTU_ENTLIMIT_AMT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        // An empty text box stores an empty string, not null, in the column.
                        dr["VTU_ENTLIMIT_AMT"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Writes the entered text into VTU_VERLVL of the record whose TemplateColumn is the row's
        /// index plus one.
        /// </summary>
        protected void TXT_VERLVL_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_VERLVL"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Writes the entered text into VTU_VERLVL_DESC of the matching record and rebinds the grid
        /// from AuthorityTable.
        /// </summary>
        protected void TXT_VERLVL_DESC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_VERLVL_DESC"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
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
        /// Writes the entered text into VTU_PICT_PATH of the matching record; the text is stored as
        /// typed, with no check here.
        /// </summary>
        protected void TXT_VTU_PICT_PATH_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_PICT_PATH"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion (Events For Text Boxes.)

        #region Events For Drop Down Lists

        /// <summary>
        /// Stores the combo's SelectedValue, not its display text, in VTU_FTRPRNLOC of the row's
        /// record.
        /// </summary>
        protected void rdpVTU_FTRPRNLOC_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                RadComboBox rdp = (RadComboBox)sender;
                string sValue = rdp.SelectedValue;
                if (AuthorityTable != null)
                {
                    // Find selected Grid Item
                    GridDataItem gdi = (GridDataItem)rdp.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_FTRPRNLOC"] = sValue;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Writes the entered text into VTU_VERLIMIT_AMT of the matching record, using the same
        /// TemplateColumn lookup as the other text box handlers.
        /// </summary>
        protected void TXT_CHKVTU_VERLIMIT_AMT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                TextBox txt = (TextBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem gdi = (GridDataItem)txt.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_VERLIMIT_AMT"] = txt.Text;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion Events For Drop Down Lists

        /// <summary>
        /// Stores the currency combo's SelectedValue in VTU_CURRCODE, whereas
        /// rdpVTU_CURRCODE_SelectedIndexChanged stores the selected item's text in the same column.
        /// </summary>
        protected void rdpVTU_CURRCODE_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadGridAuthority.Enabled = false;
                RadComboBox rdp = (RadComboBox)sender;
                // SelectedValue is read from the combo itself, so an empty selection writes an
                // empty string rather than throwing.
                string sValue = rdp.SelectedValue;
                if (AuthorityTable != null)
                {
                    // Find selected Grid Item
                    GridDataItem gdi = (GridDataItem)rdp.NamingContainer;
                    int index = gdi.ItemIndex;

                    // find gridItem's Template column
                    int i = index + 1;
                    var selectedRecord = AuthorityTable.Select("TemplateColumn=" + i);
                    foreach (DataRow dr in selectedRecord)
                    {
                        dr["VTU_CURRCODE"] = sValue;
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();
                    }
                }
                RadGridAuthority.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
    }
}
