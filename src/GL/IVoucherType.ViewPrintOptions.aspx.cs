/*
 * Loads a voucher type for read-only viewing and handles the page's later edit-time events.
 * TopView_Click fills the page-level CurrentTable (protected account ranges) and AuthorityTable
 * (authority users) for the code in CodeValue, binds both grids, fills the dropdowns, binds the
 * form and then locks every editable control. VchrScrnDD builds the list of print screens from
 * system parameter flags and binds the same list to ddlPrintSystem and ddlSystem. The grid
 * handlers find their data row through TemplateColumn, which AddNewRowToGrid sets to row count
 * plus 1 and which has to equal the grid item index plus 1. The checkbox and dropdown handlers
 * change the state of other controls, and btnPdf_Click passes a loaded Crystal report to client
 * script through a Session key.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Login;
using System.Data;
using Telerik.Web.UI;
using System.Transactions;
using System.Data.SqlClient;
using alroRex.UserControls.CheckLists;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using syveVia_Sys.Accounts.BL.CoreClasses;
using syveVia_Sys.Accounts.BO.CoreClasses;
using iSherp_Core.GL;


namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    {
        /// <summary>
        /// Opens the selected voucher type read-only. It reloads the protected account grid and the
        /// authority grid from the database and clears earlier row state first.
        /// </summary>
        private void TopView_Click(object sender, EventArgs e)
        {
            try
            {

                // The full authority user list is fetched before anything on the page changes. A
                // failure here jumps straight to the catch, leaving the tables and controls as
                // they were.
                AllUserDS = (DataSet)_blprAcc.GetAllAuthorityUser().GetMaster();

                // Clearing both tables first means a failed load never leaves the previous voucher
                // type's rows in the grids.
                AuthorityTable = null;
                CurrentTable = null;

                // Undo is switched on here and again near the end. If a later step throws, the
                // catch does not undo it, so undo stays available after a failed load.
                TopControl.TopUndoEnabled = true;

                /// -- all action buttons should be off here -- ////
                UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtDescription, txtNarration, TxtPreparedBy 
                                                                        ,TXTVrf, TXTVrf1, TXTVrf2, TXTVrf3, TXTVrf4, TXTVrf5, TXTVrf6
                                                                    ,TXTApprov,TXTRec,TXTAudited,TXTISO,TXTAcknowledge
                                                                }, new HtmlTextArea[] { txtMemo }
                                                                , new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency,ddlVoucherType }, null, null
                                                                , new CheckBox[] { chkAutoGen, chkDC, chkAutoGen_PV_Recp, chkDisplayNum_PV_Recp, chkPreiodEnd_PV_Recp
                                                        ,_ChkCurrDateTime,_Chkcostcenter,_ChkRefChequeno, _ChksubLgr,_ChkcostcntrTitle,_Chklogo, _ChkAnalysis, _ChkQuantity,_ChkAnl3
                                                        ,_ChkAnl4,_ChkAnl2,_ChkCode, _ChkTranNarr, _ChkAnl5,_ChkCodetitle,_ChkAmtinwords,_ChkSortVoucher,_ChkCustSupp, _ChkPreparedBy,_Chkshownarr, _ChkVerifiedBy, _ChkPepayedby
                                                        ,_ChkApprovedBy,_ChkVerifiedbyUID, _ChkReceivedBy,_ChkAcknowledge,_ChkVerified1By,_ChkAuditedBy,_ChkVerified3By,_ChkVerified2,_ChkVerified5By,_ChkVerified4By,_ChkISO,_ChkVerified6By,
                                                                      _ChkPostedstatus, _ChkShowUnApprvTxt, _ChkShowFTLine, _ChkShowlogo, chkActive, chkDeleteVoucher, chkAutoGen,rdoDailyBasis,rdoNever
                                                                    ,rdoPeriodEnd,rdoYearEnd }, false);


                // These controls are not covered by the EnableDisableFields call above. The
                // voucher type combo is made visible, which reverses a hide from
                // ddlSystem_SelectedIndexChanged, but it stays disabled.
                txtLevelRdd.Enabled = false;
                ddlVoucherType.Visible = true;
                ddlVoucherType.Enabled = false;
                RadGridAuthority.Enabled = false;
                grd_ProtectdAcc.Enabled = false;
                // Both the tab strip and the multipage go back to their first entry, so the view
                // always opens on the first tab whichever tab was selected before.
                RadTabStrip1.SelectedIndex = 0;
                RadMultiPage1.SelectedIndex = 0;

                // Protected account rows are looked up by voucher type code and the current
                // company code. The authority rows further down are looked up by voucher type code
                // alone.
                DataSet ds = (DataSet)_blprAcc.GetProtecAccountsByVchrTyp(CodeValue.Value.ToString(), UXUtilities.CompanyCode.ToString()).GetMaster();


                // Tables[0] is read without a count check, so a result with no tables throws and
                // ends up in the catch below.
                CurrentTable = ds.Tables[0];
                // Both branches bind the grid to CurrentTable, so the grid always shows the result
                // of this load, even when that result is null.
                if (CurrentTable != null)
                {
                    int rowIndex = 0;
                    // Levels are cut back to whole numbers only when SqlConnStr is set. For
                    // example, a stored "2.00" shows as "2".
                    if (SqlConnStr != null)
                    {
                        foreach (DataRow dr in CurrentTable.Rows)
                        {

                            string[] valu = null;

                            // Only the part before the first dot is kept, so the value is cut off,
                            // not rounded. For example, "2.75" becomes "2". A value with no dot,
                            // such as "3", and an empty value both stay unchanged.
                            string num = dr["PA_PROTEC_LVL"].ToString();
                            valu = num.Split('.');
                            dr["PA_PROTEC_LVL"] = valu[0];


                        }
                    }



                    // Get Masking for Chart Of Account Code:



                    foreach (DataRow dr in CurrentTable.Rows)
                    {
                        // Both range ends are run through Masking, and the result overwrites the
                        // stored code in CurrentTable. Any later code that reads CurrentTable,
                        // including a save, sees the masked form and not the raw code.
                        string coaCode_To = dr["PA_ACC_CODE_TO"].ToString();
                        dr["PA_ACC_CODE_TO"] = Masking(coaCode_To);
                        string coaCodeFrom = dr["PA_ACC_CODE"].ToString();
                        dr["PA_ACC_CODE"] = Masking(coaCodeFrom);
                    }



                    grd_ProtectdAcc.DataSource = CurrentTable;
                    grd_ProtectdAcc.DataBind();
                }
                else
                {
                    grd_ProtectdAcc.DataSource = CurrentTable;
                    grd_ProtectdAcc.DataBind();
                }

                // The authority table is loaded only after the protected account grid is bound. A
                // failure here leaves the account grid filled but the authority grid still holding
                // whatever it had before.
                DataSet ds1 = (DataSet)_blprAcc.GetAllProtecAccUserUserById(CodeValue.Value.ToString()).GetMaster();
                AuthorityTable = ds1.Tables[0];

                if (AuthorityTable != null)
                {
                    RadGridAuthority.DataSource = AuthorityTable;
                    RadGridAuthority.DataBind();
                }
                else
                {
                    RadGridAuthority.DataSource = AuthorityTable;
                    RadGridAuthority.DataBind();
                }

                // BindDropDowns has no catch of its own, so any error it raises is handled by this
                // method's catch.
                BindDropDowns();
                pnlList.Visible = false;
                DetailSection.Visible = true;
                #region ReadOnly
                // The ID text box is locked on its own, after the detail section has been made
                // visible.
                UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID }, null, null, null, null, null, false);
                #endregion ReadOnly
                // BindData runs after the dropdowns are bound, so that the selected values it sets
                // can find matching items.
                BindData(CodeValue.Value.ToString());

                // Edit controls are turned off again after binding, because binding can change
                // their enabled state.
                ChartOfAccountCheckList.modalEnabled(false);
                grd_ProtectdAcc.Enabled = false;
                RadGridAuthority.Enabled = false;
                SequenceRdBtnLst.Enabled = false;

                // SetMessage is given an empty success message, and then the label and both status
                // images are hidden. This way, no message from an earlier action stays on screen
                // after a successful load.
                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Success);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                TopControl.TopUndoEnabled = true;
                // Undo is set again right before this call, so the top control is refreshed with
                // undo on.
                UXUtilities.Enable_UndoTopControl(TopControl);


            }
            catch (Exception ex)
            {
                // The error is logged and then shown. Changes already made above stay in place,
                // such as the cleared tables, the disabled fields and the hidden list panel.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        /// <summary>
        /// Fills the cancel voucher type list using the fixed user id "SUPER". The "Please Select"
        /// item, with an empty value, is added only when at least one row comes back.
        /// </summary>
        public void BindDropDowns()
        {
            try
            {
                IBLVoucherType _sysParBL = new VoucherType();
                // The voucher type code is sent together with the fixed user id, so the list is
                // the same whichever user is logged in.
                DataSet ds = (DataSet)_sysParBL.GetCancelVchrType(CodeValue.Value.ToString(), "SUPER").GetMaster();
                // When no rows come back, the combo is not rebound and keeps the items it already
                // had. An empty first table does not throw, but a result with no tables does.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ddlVoucherType.DataSource = ds;
                    // Value and text are both VT_CODE, so the combo shows raw codes.
                    ddlVoucherType.DataValueField = "VT_CODE";
                    ddlVoucherType.DataTextField = "VT_CODE";
                    ddlVoucherType.DataBind();
                    // The placeholder is inserted after DataBind, because binding would otherwise
                    // replace it.
                    ddlVoucherType.Items.Insert(0, new RadComboBoxItem("Please Select", ""));
                }
            }
            finally
            { }
        }
        /// <summary>
        /// Builds the print screen list from system parameters. Normal is always listed, and each
        /// other screen is added only when its module tag or install flag is "1". S_NO counts up in
        /// the order rows are added.
        /// </summary>
        public void VchrScrnDD()
        {
            try
            {

                /* Bind dropdownlist  for Search  */

                IBLLogin _loginBL = new Login_BL();
                int S_no = 1;
                DataTable PrintScreenData = new DataTable();
                DataSet PrintScreen_DS = new DataSet();
                // All three columns are strings. The integer counter is converted to text when it
                // is assigned to S_NO.
                PrintScreenData.Columns.Add(new DataColumn("S_NO", typeof(string)));
                PrintScreenData.Columns.Add(new DataColumn("Screen_Name", typeof(string)));
                PrintScreenData.Columns.Add(new DataColumn("Screen_No", typeof(string)));
                DataRow dr = null;

                // Only the first parameter row is read. An empty parameter table throws and is
                // reported through lblMessage.
                DataSet ds = (DataSet)_loginBL.GetParameters().GetMaster();

                // Each flag is read as text and compared with "1". Any other value, including a
                // null value that converts to an empty string, counts as switched off.
                string ChqPayment = ds.Tables[0].Rows[0]["PAR_CHQ_SYS_TAG"].ToString();
                string ACPInstalled = ds.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString();
                string APInstalled = ds.Tables[0].Rows[0]["PAR_APINSTALLED"].ToString();

                // Numbering starts at 0, not the 1 set above. For example, with only GL installed:
                // Normal is 0, Temporary is 1, Cancel is 2.
                S_no = 0;
                dr = PrintScreenData.NewRow();
                dr["S_NO"] = S_no;
                dr["Screen_No"] = UXUtilities.gi_NORMAL;
                dr["Screen_Name"] = UXUtilities.gn_NORMAL;
                PrintScreenData.Rows.Add(dr);
                S_no++;
                // Cheque payment is listed when any one of three flags is "1": the cheque system
                // tag, the ACP install flag or the AP install flag.
                if (ChqPayment == "1" || ACPInstalled == "1" || APInstalled == "1")
                    {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_CHQPAYMENT;
                    dr["Screen_Name"] = UXUtilities.gn_CHQPAYMENT;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string ChqRec = ds.Tables[0].Rows[0]["PAR_RECVB_SYS_TAG"].ToString();
                if (ChqRec == "1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_RECEIVABLE;
                    dr["Screen_Name"] = UXUtilities.gn_RECEIVABLE;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string APayable = ds.Tables[0].Rows[0]["PAR_PYBL_SYS_TAG"].ToString();
                // Payable is listed when either its own system tag or the ACP install flag is "1".
                // The same ACP flag can also add cheque payment, receipt and sales plus.
                if (APayable == "1" || ACPInstalled == "1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_PAYABLE;
                    dr["Screen_Name"] = UXUtilities.gn_PAYABLE;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string PChallan = ds.Tables[0].Rows[0]["PAR_PCHALAN_SYS_TAG"].ToString();
                if (PChallan == "1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_PRODUCTION;
                    dr["Screen_Name"] = UXUtilities.gn_PRODUCTION;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string ChqPaymt = ds.Tables[0].Rows[0]["PAR_REC_SYS_TAG"].ToString();
                // This test reads PAR_REC_SYS_TAG into ChqPaymt, and with the ACP flag it decides
                // whether Receipt is listed.
                if (ChqPaymt == "1" || ACPInstalled == "1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_RECEIPT;
                    dr["Screen_Name"] = UXUtilities.gn_RECEIPT;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string FAsset = ds.Tables[0].Rows[0]["PAR_FINANRPTS"].ToString();
                if (FAsset == "1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_FIXEDASSETS;
                    dr["Screen_Name"] = UXUtilities.gn_FIXEDASSETS;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string GLInstalled = (ds.Tables[0].Rows[0]["PAR_GLINSTALLED"].ToString());
                string FAInstalled = (ds.Tables[0].Rows[0]["PAR_FAINSTALLED"].ToString());
                string RopInstalled = ds.Tables[0].Rows[0]["PAR_ROPSINSTALLED"].ToString();
                string PInstalled = ds.Tables[0].Rows[0]["PAR_ACRINSTALLED"].ToString();
                string ACPInstalledNew = (ds.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString());
                string ARInstalled = (ds.Tables[0].Rows[0]["PAR_ARINSTALLED"].ToString());
                string APInstalledNew = (ds.Tables[0].Rows[0]["PAR_APINSTALLED"].ToString());
                string INVInstalled = (ds.Tables[0].Rows[0]["PAR_INVINSTALLED"].ToString());

                // The purchases plus test uses the APInstalled value read at the top of the
                // method.
                if (APInstalled == "1" || INVInstalled == "1" ||RopInstalled=="1")
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_PURCHASES_PLUS;
                    dr["Screen_Name"] = UXUtilities.gn_PURCHASES_PLUS;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }


                // Sales plus is listed when any of AR, inventory, ROPS or ACP is installed.
                if (ARInstalled == "1" || INVInstalled == "1" || RopInstalled == "1" || ACPInstalled == "1") 
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_SALES_PLUS;
                    dr["Screen_Name"] = UXUtilities.gn_SALES_PLUS;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                // Inventory is listed only when inventory itself is installed, even though the
                // inventory flag also adds purchases plus and sales plus above.
                if (INVInstalled == "1")
                {

                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_INVENTORY;
                    dr["Screen_Name"] = UXUtilities.gn_INVENTORY;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                string PInstalledNew = (ds.Tables[0].Rows[0]["PAR_PFINSTALLED"].ToString());
                if (PInstalledNew == "1")
                {

                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_PROVIDENT_FUND;
                    dr["Screen_Name"] = UXUtilities.gn_PROVIDENT_FUND;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;
                }

                // Temporary and cancel screens are added unless the list already holds exactly 49
                // rows. The branches above add at most 11, so this test always passes.
                if (PrintScreenData.Rows.Count != 49)
                {
                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_TEMPORARY_VOUCHER;
                    dr["Screen_Name"] = UXUtilities.gn_TEMPORARY_VOUCHER;
                    PrintScreenData.Rows.Add(dr);
                    S_no++;

                    dr = PrintScreenData.NewRow();
                    dr["S_NO"] = S_no;
                    dr["Screen_No"] = UXUtilities.gi_CANCEL_VOUCHER;
                    dr["Screen_Name"] = UXUtilities.gn_CANCEL_VOUCHER;
                    // Cancel is the last row, so the counter is not advanced after it.
                    PrintScreenData.Rows.Add(dr);
                }

                // The table is copied into the DataSet so that both dropdowns bind to the same
                // detached table.
                PrintScreen_DS.Tables.Add(PrintScreenData.Copy());
                // AcceptChanges marks every copied row as unchanged before the DataSet is used as
                // a data source.
                PrintScreen_DS.AcceptChanges();

                // ddlSystem_SelectedIndexChanged matches this list by value ("4", "13") and by
                // text ("Payable", "Receipt"). Those matches depend on the gi_ and gn_ values set
                // by UXUtilities.
                ddlPrintSystem.DataSource = PrintScreen_DS;
                ddlPrintSystem.DataValueField = "Screen_No";
                ddlPrintSystem.DataTextField = "Screen_Name";
                ddlPrintSystem.DataBind();

                // Both combos get the same rows, so the search system list and the print system
                // list always offer the same screens.
                ddlSystem.DataSource = PrintScreen_DS;
                ddlSystem.DataValueField = "Screen_No";
                ddlSystem.DataTextField = "Screen_Name";
                ddlSystem.DataBind();

                /* Bind dropdownlist  for Search  */
            }
            catch (Exception ex)
            {
                // On an error, neither combo is rebound, so both keep whatever items they held
                // before this call.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            finally
            { }
        }

        private void Check_Clicked(object sender, EventArgs e)
        {

        }
        protected void txtID_TextChanged(object sender, EventArgs e)
        {
            // The text is copied every time a text-change postback fires, so txtCode follows the
            // latest ID typed.
            txtCode.Text = txtID.Text;
        }


        #region Checklist


        /// <summary>
        /// Writes the chosen From account into the CurrentTable row whose TemplateColumn equals the
        /// grid item index plus 1. This relies on TemplateColumn being numbered from 1 in grid
        /// order.
        /// </summary>
        protected void CAD_CODE_TextChanged(object sender, EventArgs e)
        {
            // Code and title are read from the checklist control that raised the event. Only the
            // code is written into the table below.
            ChartOfAccountCheckList control = sender as ChartOfAccountCheckList;
            string Coa_code = control.Coa_code;
            string Coa_title = control.Coa_title;
            try
            {
                // The grid is disabled while the row is updated. If an error is thrown, the
                // re-enable at the end is skipped, so the grid stays disabled.
                grd_ProtectdAcc.Enabled = false;
                // The control's naming container is the grid row that holds it, and the row's item
                // index links it to a data row.
                GridDataItem item = (GridDataItem)control.NamingContainer;
                int Dataset = ((GridItem)control.BindingContainer).DataSetIndex;
                if (CurrentTable != null)
                {
                    // A local index, so the page-level index field that AddNewRowToGrid reads
                    // keeps the selected tab.
                    int index = item.ItemIndex;
                    int i1 = index + 1;

                    // The filter becomes, for example, "TemplateColumn=3" for item index 2. With
                    // no match, nothing changes and the grid is not rebound. With several matches,
                    // each one is updated and the grid is rebound once for each.
                    foreach (DataRow dr in CurrentTable.Select("TemplateColumn=" + i1))
                    {
                        dr["PA_ACC_CODE"] = Coa_code;
                        // AcceptChanges followed by SetModified leaves just this row marked as
                        // modified, ready for a later save.
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();

                    }
                }
                // The grid is re-enabled only when the update finishes without an error.
                grd_ProtectdAcc.Enabled = true;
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
        /// Same as CAD_CODE_TextChanged, but it writes the To account code.
        /// </summary>
        protected void CAD_CODE_TO_TextChanged(object sender, EventArgs e)
        {
            ChartOfAccountCheckList control = sender as ChartOfAccountCheckList;
            string Coa_code = control.Coa_code;
            string Coa_title = control.Coa_title;
            try
            {
                grd_ProtectdAcc.Enabled = false;
                // As in the From handler, the grid row's item index plus 1 picks the data row
                // through TemplateColumn.
                GridDataItem item = (GridDataItem)control.NamingContainer;
                int Dataset = ((GridItem)control.BindingContainer).DataSetIndex;
                if (CurrentTable != null)
                {
                    int index = item.ItemIndex;
                    int i1 = index + 1;

                    foreach (DataRow dr in CurrentTable.Select("TemplateColumn=" + i1))
                    {
                        // Only the To end of the range changes. The From code on the same row
                        // stays as it is.
                        dr["PA_ACC_CODE_TO"] = Coa_code;
                        // This commits all earlier pending changes in CurrentTable and then marks
                        // only this row as modified, as the From handler does.
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        grd_ProtectdAcc.DataSource = CurrentTable;
                        grd_ProtectdAcc.DataBind();

                    }
                }
                // If an error is thrown, this line is skipped and the grid stays disabled.
                grd_ProtectdAcc.Enabled = true;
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


        #region Checkbox Event


        /// <summary>
        /// Display Number is usable only with auto generation. Turning auto generation off also
        /// clears it.
        /// </summary>
        protected void chkAutoGen_CheckedChanged(object sender, EventArgs e)
        {
            // The enabled state and checked state of chkDisplayNum follow the current state of
            // chkAutoGen each time it changes.
            if (chkAutoGen.Checked)
            {
                chkDisplayNum.Enabled = true;
            }
            else if (!chkAutoGen.Checked)
            {
                chkDisplayNum.Enabled = false;
                chkDisplayNum.Checked = false;
            }
        }
        protected void ddlPrinters_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
        }
        /// <summary>
        /// Value 4 shows the cheque number panel and 13 hides the voucher type dropdown. Neither is
        /// reversed when a different value is picked later.
        /// </summary>
        protected void ddlSystem_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Each test runs on its own, so a value other than these two leaves the cheque number
            // panel and the voucher type combo as they were.
            if (ddlSystem.SelectedValue == "4")
            {
                ChqNoAsgn.Visible = true;
            }
            if (ddlSystem.SelectedValue == "13")
            {
                ddlVoucherType.Visible = false;
                VchrtypLabl.Visible = false;
            }
            // The purchase voucher and receipt number fieldset is matched on display text, not
            // value, so renaming these screen names changes this behaviour.
            if (ddlSystem.SelectedItem.Text == "Payable" || ddlSystem.SelectedItem.Text == "Receipt")
            {
                // The same fieldset is used for both screens, and only its caption changes between
                // them.
                PV_RecptFieldset.Visible = true;

                if (ddlSystem.SelectedItem.Text == "Payable")
                {
                    PV_RecptFieldset.GroupingText = "Purchase Voucher No.";
                }
                else if (ddlSystem.SelectedItem.Text == "Receipt")
                {
                    PV_RecptFieldset.GroupingText = "Receipt No.";
                }
            }
            else
            {
                // Every other screen hides the fieldset, so this part is undone when the selection
                // changes, unlike the two tests above.
                PV_RecptFieldset.Visible = false;
            }
        }

        /// <summary>
        /// Saves the footer checkbox as "1" or "0" into the authority row matching the grid item
        /// (TemplateColumn equals item index plus 1), then rebinds. Errors are shown but not
        /// logged.
        /// </summary>
        protected void CHKPRINT_FOOTER_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if the sender is not a CheckBox. That error is caught below and
                // shown but not logged.
                CheckBox chk = (CheckBox)sender;
                if (AuthorityTable != null)
                {
                    GridDataItem item = (GridDataItem)chk.NamingContainer;
                    int index = item.ItemIndex;
                    int i1 = index + 1;

                    // The row is found the same way as in the account handlers: grid item index
                    // plus 1 must equal TemplateColumn.
                    foreach (DataRow dr in AuthorityTable.Select("TemplateColumn=" + i1))
                    {
                        if (chk.Checked)
                        {
                            // The flag is stored as the text "1" or "0", the same form
                            // AddNewRowToGrid uses for its default "0".
                            dr["VTU_PRINT_FOOTER"] = "1";
                        }
                        else
                        {
                            dr["VTU_PRINT_FOOTER"] = "0";
                        }
                        
                        // This commits every pending change in AuthorityTable, including newly
                        // added rows, and then marks only this row as modified.
                        AuthorityTable.AcceptChanges();
                        dr.SetModified();

                        // The grid is rebound inside the loop, once for each matching row.
                        RadGridAuthority.DataSource = AuthorityTable;
                        RadGridAuthority.DataBind();

                    }
                }
            }
            catch(Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Each signature checkbox enables its name text box. Unchecking disables the box but keeps
        /// any text already entered.
        /// </summary>
        protected void PreparedBy_CheckedChanged(object sender, EventArgs e)
        {
            // Besides its text box, this handler enables or disables the _ChkPepayedby checkbox.
            // Disabling does not change whether that checkbox is checked.
            if (_ChkPreparedBy.Checked)
            {
                TxtPreparedBy.Enabled = true;
                _ChkPepayedby.Enabled = true;
            }
            else
            {
                TxtPreparedBy.Enabled = false;
                _ChkPepayedby.Enabled = false;
            }
        }
        /// <summary>
        /// Like the prepared-by handler, this also switches _ChkVerifiedbyUID on or off without
        /// changing whether it is checked.
        /// </summary>
        protected void VerifiedBy_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerifiedBy.Checked)
            {
                TXTVrf.Enabled = true;
                _ChkVerifiedbyUID.Enabled = true;
            }
            else
            {
                TXTVrf.Enabled = false;
                _ChkVerifiedbyUID.Enabled = false;
            }
        }
        /// <summary>
        /// This handler and the ones that follow toggle only the matching text box.
        /// </summary>
        protected void ApprovedBy_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkApprovedBy.Checked)
            {
                TXTApprov.Enabled = true;
            }
            else
            {
                TXTApprov.Enabled = false;
            }
        }
        protected void ReceivedBy_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkReceivedBy.Checked)
            {
                TXTRec.Enabled = true;
            }
            else
            {
                TXTRec.Enabled = false;
            }
        }
        protected void Acknowledgement_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkAcknowledge.Checked)
            {
                TXTAcknowledge.Enabled = true;
            }
            else
            {
                TXTAcknowledge.Enabled = false;
            }
        }
        protected void Verified1_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified1By.Checked)
            {
                TXTVrf1.Enabled = true;
            }
            else
            {
                TXTVrf1.Enabled = false;
            }
        }
        protected void AuditedBy_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkAuditedBy.Checked)
            {
                TXTAudited.Enabled = true;
            }
            else
            {
                TXTAudited.Enabled = false;
            }
        }
        protected void Verified3_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified3By.Checked)
            {
                TXTVrf3.Enabled = true;
            }
            else
            {
                TXTVrf3.Enabled = false;
            }
        }
        protected void Verified2_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified2.Checked)
            {
                TXTVrf2.Enabled = true;
            }
            else
            {
                TXTVrf2.Enabled = false;
            }
        }
        protected void Verified5_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified5By.Checked)
            {
                TXTVrf5.Enabled = true;
            }
            else
            {
                TXTVrf5.Enabled = false;
            }
        }
        protected void Verified4_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified4By.Checked)
            {
                TXTVrf4.Enabled = true;
            }
            else
            {
                TXTVrf4.Enabled = false;
            }
        }
        protected void Verified6_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkVerified6By.Checked)
            {
                TXTVrf6.Enabled = true;
            }
            else
            {
                TXTVrf6.Enabled = false;
            }
        }
        protected void ISO_CheckedChanged(object sender, EventArgs e)
        {
            if (_ChkISO.Checked)
            {
                TXTISO.Enabled = true;
            }
            else
            {
                TXTISO.Enabled = false;
            }
        }
        /// <summary>
        /// Display Number and auto generation lock each other. This handler checks both the main
        /// pair and the purchase voucher/receipt pair.
        /// </summary>
        protected void DispNum_CheckedChanged(object sender, EventArgs e)
        {
            // Both pairs are checked on every call, whichever checkbox raised the event. While
            // Display Number is checked, chkAutoGen cannot be changed, so
            // chkAutoGen_CheckedChanged cannot clear Display Number from there.
            if (chkDisplayNum.Checked)
            {
                chkAutoGen.Enabled = false;
            }
            else
            {
                chkAutoGen.Enabled = true;
            }
            if (chkDisplayNum_PV_Recp.Checked)
            {
                chkAutoGen_PV_Recp.Enabled = false;
            }
            else
            {
                chkAutoGen_PV_Recp.Enabled = true;
            }
        }

        #endregion
        /// <summary>
        /// Builds the voucher type report and keeps it in Session under a new GUID. The client
        /// script gets that key so a viewer can fetch the report.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // A new report object is created on every click. Once it is stored in Session, it
                // lives as long as the session, because nothing in this method removes it.
                ReportDocument rptdoc = new ReportDocument();
                DataSet ds = new DataSet();
                // The report data is fetched for the current User, and the first table is the only
                // one that is renamed.
                ds = (DataSet)Vcbhr_rptBL.rptGetAll(User).GetMaster();
                // The first table is renamed to GL_VCHRTYPE so it matches the table name the
                // report expects.
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "GL_VCHRTYPE";
                // MapPath turns the application-relative report path into a physical file path. A
                // missing file makes Load throw, which is handled by the catch.
                string path = Server.MapPath(@"~/Reports/SetupReports/RptVchrType.rpt");
                rptdoc.Load(path);
                // The data source is set after Load, because the report has to be loaded before
                // its tables can receive data.
                rptdoc.SetDataSource(ds);
                string key = Guid.NewGuid().ToString();
                Session[key] = rptdoc;
                // A GUID string holds only hex digits and hyphens, so the key needs no escaping
                // inside the quoted script argument. The key "showAlert" replaces any earlier
                // startup script registered under the same type and key in this request.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
        {
           // The tab index is kept in Session as a string so that it lasts across postbacks. The
           // page-level index that AddNewRowToGrid reads comes from this value.
           Session["tab"] = RadTabStrip1.SelectedTab.Index.ToString();

        }
        /// <summary>
        /// Adds a row to the grid picked by the page-level index, the selected tab read on each
        /// load.
        /// </summary>
        protected void lnkAddDateWise_Click(object sender, ImageClickEventArgs e)
        {

            // Reset the error message:
            lblMessage.Text = string.Empty;
            imgerror.Visible = false;
            // With the first tab selected, the index is 0, so AddNewRowToGrid adds nothing.
            AddNewRowToGrid(index);
        }

        /// <summary>
        /// Index 1 adds a row to the protected accounts grid, and index 2 adds one to the authority
        /// grid. Any other value does nothing.
        /// </summary>
        private void AddNewRowToGrid(int index)
        {
            try
            {
                // Reset the error message:
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                
                // Only the values 1 and 2 act, and they match the second and third tabs. Because
                // the two tests are separate ifs, one call can add to only one grid.
                if (index==1)
                {


                    DataRow drCurrentRow = null;
                    DataRow drCurrentRow2 = null;
                    if (CurrentTable != null)
                    {
                        if (CurrentTable.Rows.Count > 0)
                        {

                            // The row count includes every row in the table, so it is used as the
                            // basis for the next TemplateColumn value.
                            int i = CurrentTable.Rows.Count;

                            drCurrentRow = CurrentTable.NewRow();
                            // The new TemplateColumn is the row count plus 1. For example, 3
                            // existing rows give 4. This keeps the match with item index plus 1
                            // used by the edit handlers.
                            drCurrentRow["TemplateColumn"] = i + 1;
                            // Each new row is tied to the voucher type in CodeValue and to the
                            // current company and site. Its protection is off, its level is 0 and
                            // its account codes are empty until the checklist handlers fill them.
                            drCurrentRow["PA_VCHR_TYPE"] = CodeValue.Value.ToString();
                            drCurrentRow["PA_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                            drCurrentRow["PA_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                            drCurrentRow["PA_PROTEC_ON"] = "0";
                            drCurrentRow["PA_PROTEC_LVL"] = 0;
                            drCurrentRow["PA_ACC_CODE"] = string.Empty;
                            drCurrentRow["PA_ACC_CODE_TO"] = string.Empty;

                            // Adding the row marks it as added until a later AcceptChanges, such
                            // as the one in CAD_CODE_TextChanged, commits it.
                            CurrentTable.Rows.Add(drCurrentRow);

                            grd_ProtectdAcc.DataSource = CurrentTable;
                            grd_ProtectdAcc.DataBind();
                        }
                        else
                        {
                            // An empty or null table is rebuilt with a single starting row instead
                            // of having a row appended.
                            SetInitalRowToGrid();
                        }

                    }
                    else
                    {
                        // A null table, for example after a failed load in TopView_Click, is
                        // handled the same way as an empty one.
                        SetInitalRowToGrid();
                    }
                }
                if (index == 2)
                {


                    DataRow drCurrentRow3 = null;
                    if (AuthorityTable != null)
                    {
                        if (AuthorityTable.Rows.Count > 0)
                        {

                            int i = AuthorityTable.Rows.Count;

                            drCurrentRow3 = AuthorityTable.NewRow();
                            // New authority rows get "0" or empty defaults, so a row that is added
                            // but never edited holds no user, level or limits.
                            drCurrentRow3["TemplateColumn"] = i + 1;
                            drCurrentRow3["VTU_USRID"] = "0";
                            drCurrentRow3["VTU_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                            drCurrentRow3["VTU_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                            drCurrentRow3["VTU_VERLVL"] = "0";
                            drCurrentRow3["VTU_VERLVL_DESC"] = "0";
                            drCurrentRow3["VTU_PICT_PATH"] = string.Empty;
                            drCurrentRow3["VTU_ENTLIMIT_AMT"] = "0";
                            drCurrentRow3["VTU_VERLIMIT_AMT"] = "0";
                            drCurrentRow3["VTU_FTRPRNLOC"] = string.Empty;
                            drCurrentRow3["VTU_CURRCODE"] = string.Empty;
                            drCurrentRow3["VTU_ALLOWMODIFY"] = "0";
                            drCurrentRow3["VTU_PRINT_FOOTER"] = "0";
                            drCurrentRow3["VTU_VERLIMIT_TAG"] = "0";
                            drCurrentRow3["VTU_ALLOWVERIFY"] = "0";
                            drCurrentRow3["VTU_ENTLIMIT_TAG"] = "0";

                            AuthorityTable.Rows.Add(drCurrentRow3);

                            // The authority grid is rebound at once, so the new empty row appears
                            // right away.
                            RadGridAuthority.DataSource = AuthorityTable;
                            RadGridAuthority.DataBind();
                        }
                        else
                        {
                            SetInitalRowToAuthorityGrid();
                        }

                    }
                    else
                    {
                        // A null authority table gets its first row from
                        // SetInitalRowToAuthorityGrid, the same as an empty one.
                        SetInitalRowToAuthorityGrid();
                    }
                }


            }
            catch (Exception ex)
            {
                // The message clearing at the top has already run, so after an error only this new
                // message is shown.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
    }
}
