/*
 * Handles the toolbar actions of the voucher type setup page. New prepares an empty, unlocked
 * form, Edit loads a stored type with its protected accounts and permitted users, Undo returns to
 * the list, and Delete removes a type once no vouchers use it. The hidden CodeValue field carries
 * the selected type's code between these handlers, and an empty code is how Undo tells a new
 * record from an edited one. The cached authority rows and CurrentTable keep grid rows across
 * postbacks, and New, Edit and Undo all reset them to null. Option checkboxes must hold their
 * final values before caption boxes are enabled from them, so SetText runs after clearing and
 * Edit's enabling block runs after BindData.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using Telerik.Web.UI;
using static alroRex.UXUtilities;
using System.Data.SqlClient;
using System.ServiceModel;
using GLSetup; 
//This UI class derived from Page class 
//which defines main business mehtods related to this page 

namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    { 
      /// <summary>
      /// Resets every sign-off caption to its default text, then enables each caption box only
      /// while its matching checkbox is ticked, so a caption can be edited only for a role that
      /// will be printed.
      /// </summary>
      public void SetText()
      {
            // Only these six captions receive a default here; TXTVrf1 to TXTVrf6 and TXTISO keep
            // whatever text they already hold. TXTAcknowledge is given the same text as TXTRec, so
            // after a reset both boxes read alike until the user edits one.
            TxtPreparedBy.Text = "Prepared By";
            TXTVrf.Text = "Verified By";
            TXTApprov.Text = "Approved By";
            TXTRec.Text = "Received By";
            TXTAcknowledge.Text = "Received By";
            TXTAudited.Text = "Audited by";

            // Every pair below follows one rule: a ticked box enables its caption and an unticked
            // one disables it, overwriting any earlier state. Example: with _ChkApprovedBy ticked
            // and _ChkAuditedBy unticked, TXTApprov becomes editable and TXTAudited greyed out,
            // both showing their defaults from above.
            if (_ChkPreparedBy.Checked == true)
            {
                TxtPreparedBy.Enabled = true;
            }
            else
            {
                TxtPreparedBy.Enabled = false;
            }
            // These three are switched off here, but the checkbox tests further down set them
            // again, so their final state still follows _ChkVerified1By, _ChkVerified2 and
            // _ChkVerified3By.
            TXTVrf1.Enabled = false;
            TXTVrf2.Enabled = false;
            TXTVrf3.Enabled = false; 

            if (_ChkVerifiedBy.Checked == true)
            {
                TXTVrf.Enabled = true;
            }
            else
            {
                TXTVrf.Enabled = false;
            }
            if (_ChkApprovedBy.Checked == true)
            {
                TXTApprov.Enabled = true;
            }
            else
            {
                TXTApprov.Enabled = false;
            }
            if (_ChkReceivedBy.Checked == true)
            {
                TXTRec.Enabled = true;
            }
            else
            {
                TXTRec.Enabled = false;
            }
            if (_ChkAcknowledge.Checked == true)
            {
                TXTAcknowledge.Enabled = true;
            }
            else
            {
                TXTAcknowledge.Enabled = false;
            }
            if (_ChkAuditedBy.Checked == true)
            {
                TXTAudited.Enabled = true;
            }
            else
            {
                TXTAudited.Enabled = false;
            }
            if (_ChkVerified1By.Checked == true)
            {
                TXTVrf1.Enabled = true;
            }
            else
            {
                TXTVrf1.Enabled = false;
            }
            if (_ChkVerified2.Checked == true)
            {
                TXTVrf2.Enabled = true;
            }
            else
            {
                TXTVrf2.Enabled = false;
            }
            if (_ChkVerified3By.Checked == true)
            {
                TXTVrf3.Enabled = true;
            }
            else
            {
                TXTVrf3.Enabled = false;
            }
            // TXTVrf4 and TXTVrf5 were not switched off with the other verifier boxes above, so
            // their final state rests on these two tests alone.
            if (_ChkVerified4By.Checked == true)
            {
                TXTVrf4.Enabled = true;
            }
            else
            {
                TXTVrf4.Enabled = false;
            }
            if (_ChkVerified5By.Checked == true)
            {
                TXTVrf5.Enabled = true;
            }
            else
            {
                TXTVrf5.Enabled = false;
            }
            // No test in this method reads _ChkVerified6By, so TXTVrf6 keeps whatever enabled
            // state it had before the call; the new-record branch of Undo is where it gets locked.
            if (_ChkISO.Checked == true)
            {
                TXTISO.Enabled = true;
            }
            else
            {
                TXTISO.Enabled = false;
            }
        }

        /// <summary>
        /// Puts the page into create mode. It clears the selected code and any cached authority and
        /// protected-account tables, so nothing from a previously opened voucher type carries into
        /// the new one.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            // Any exception from the loads or binds below jumps to the catch, so the form can be
            // left partly cleared, with only the steps before the failure applied.
            try
            {
                // Loads the list of users who can be given posting authority, for the authority
                // grid to pick from.
                AllUserDS = (DataSet)_blprAcc.GetAllAuthorityUser().GetMaster();

                // Both cached tables are cleared so the grids start from nothing instead of rows
                // held in view state from an earlier edit.
                ViewState["AuthorityTable"] = null;
                CurrentTable = null;
                // An empty code marks the form as a new record. Undo relies on this to return to
                // the list without reselecting a row.
                CodeValue.Value = string.Empty;

                // The tab strip and its multipage are both set to index 0 so the first tab and its
                // matching page show together; the list panel is then hidden in favour of the
                // detail section.
                RadTabStrip1.SelectedIndex = 0;
                RadMultiPage1.SelectedIndex = 0;
                pnlList.Visible = false;
                DetailSection.Visible = true;
                // Blanks the text boxes, memo, combo boxes and checkboxes. txtCode is cleared here
                // but is absent from the enable list below, while chkActive and ddlVoucherType are
                // absent from this clear list, so chkActive keeps its earlier ticked state and
                // ddlVoucherType its earlier selection.
                UXUtilities.ClearFields(null, new RadTextBox[] { txtID
                                                        , txtCode
                                                        , txtDescription
                                                        , txtNarration }, new HtmlTextArea[] { txtMemo }, new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency }, null, null,
                                                        new CheckBox[] { chkAutoGen
                                                        , chkDC
                                                        , chkAutoGen_PV_Recp
                                                        , chkDisplayNum_PV_Recp
                                                        , chkPreiodEnd_PV_Recp
                                                        , _ChkCurrDateTime
                                                        , _Chkcostcenter
                                                        , _ChkRefChequeno
                                                        , _ChksubLgr
                                                        , _ChkcostcntrTitle
                                                        , _Chklogo
                                                        , _ChkAnalysis
                                                        , _ChkQuantity
                                                        , _ChkAnl3
                                                        , _ChkAnl4
                                                        , _ChkAnl2
                                                        , _ChkCode
                                                        , _ChkTranNarr
                                                        , _ChkAnl5
                                                        , _ChkCodetitle
                                                        , _ChkAmtinwords
                                                        , _ChkSortVoucher
                                                        , _ChkCustSupp
                                                        , _ChkPreparedBy
                                                        , _Chkshownarr
                                                        , _ChkVerifiedBy
                                                        , _ChkPepayedby
                                                        , _ChkApprovedBy
                                                        , _ChkVerifiedbyUID
                                                        , _ChkReceivedBy
                                                        , _ChkAcknowledge
                                                        , _ChkVerified1By
                                                        , _ChkAuditedBy
                                                        , _ChkVerified3By
                                                         , _ChkVerified2
                                                        , _ChkVerified5By
                                                        , _ChkVerified4By
                                                        , _ChkISO
                                                         , _ChkVerified6By
                                                        , _ChkPostedstatus
                                                        , _ChkShowUnApprvTxt
                                                        , _ChkShowFTLine
                                                        , _ChkShowlogo
                                                        , chkDeleteVoucher
                                                        , chkAutoGen});

                // Unlocks controls for input with the flag true. This list adds ddlVoucherType and
                // chkActive and leaves out txtCode, so the set of editable controls is not the
                // same as the set just cleared.
                UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID, txtDescription, txtNarration }, new HtmlTextArea[] { txtMemo }, 
                    new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency, ddlVoucherType }, null, null, 
                    new CheckBox[] { chkAutoGen
                                    , chkDC
                                    , chkAutoGen_PV_Recp
                                    , chkDisplayNum_PV_Recp
                                    , chkPreiodEnd_PV_Recp
                                    , _ChkCurrDateTime
                                    , _Chkcostcenter
                                    , _ChkRefChequeno
                                    , _ChksubLgr
                                    , _ChkcostcntrTitle
                                    , _Chklogo
                                    , _ChkAnalysis
                                    , _ChkQuantity
                                    , _ChkAnl3
                                    , _ChkAnl4
                                    , _ChkAnl2
                                    , _ChkCode
                                    , _ChkTranNarr
                                    , _ChkAnl5
                                    , _ChkCodetitle
                                    , _ChkAmtinwords
                                    , _ChkSortVoucher
                                    , _ChkCustSupp
                                    , _ChkPreparedBy
                                    , _Chkshownarr
                                    , _ChkVerifiedBy
                                    , _ChkPepayedby
                                    , _ChkApprovedBy
                                    , _ChkVerifiedbyUID
                                    , _ChkReceivedBy
                                    , _ChkAcknowledge
                                    , _ChkVerified1By
                                    , _ChkAuditedBy
                                    , _ChkVerified3By
                                    , _ChkVerified2
                                    , _ChkVerified5By
                                    , _ChkVerified4By
                                    , _ChkISO
                                    , _ChkVerified6By
                                    , _ChkPostedstatus
                                    , _ChkShowUnApprvTxt
                                    , _ChkShowFTLine
                                    , _ChkShowlogo
                                    , chkActive
                                    , chkDeleteVoucher
                                    , chkAutoGen
                    }, true);

                // The level box and both grids are outside the helper call and are enabled
                // directly so the new record's level, protected accounts and authority users can
                // be entered.
                txtLevelRdd.Enabled = true;
                RadGridAuthority.Enabled = true;
                grd_ProtectdAcc.Enabled = true;
                // Binding an empty array shows both grids with no rows while keeping their columns
                // and layout.
                grd_ProtectdAcc.DataSource = new string[] { };
                grd_ProtectdAcc.DataBind();
                RadGridAuthority.DataSource = new string[] { };
                RadGridAuthority.DataBind();
                // SetText runs after the checkboxes are cleared, so every caption box starts
                // disabled and holds its default text.
                SetText();
                // BindDropDowns runs after the combos are cleared and before the company
                // assignment at the end, so that assignment acts on the freshly bound company
                // list.
                BindDropDowns();
                // Loads the GL parameters before the analysis flags below are read. Each analysis
                // option can be ticked only when its parameter is exactly "1".
                UXUtilities.GLParameters();

                // These tests run after the blanket enable above and override it. Example: with
                // PAR_ISANALYSIS1 = "0" and PAR_ISANALYSIS2 = "1", _ChkAnalysis ends disabled
                // although EnableDisableFields just enabled it, while _ChkAnl2 stays enabled.
                if (iSherp_Core.Parameters.PAR_ISANALYSIS1 == "1")
                {
                    _ChkAnalysis.Enabled = true;
                }
                else
                {
                    _ChkAnalysis.Enabled = false;
                }
                if (iSherp_Core.Parameters.PAR_ISANALYSIS2 == "1")
                {
                    _ChkAnl2.Enabled = true;
                }
                else
                {
                    _ChkAnl2.Enabled = false;
                }
                if (iSherp_Core.Parameters.PAR_ISANALYSIS3 == "1")
                {
                    _ChkAnl3.Enabled = true;
                }
                else
                {
                    _ChkAnl3.Enabled = false;
                }
                if (iSherp_Core.Parameters.PAR_ISANALYSIS4 == "1")
                {
                    _ChkAnl4.Enabled = true;
                }
                else
                {
                    _ChkAnl4.Enabled = false;
                }
                if (iSherp_Core.Parameters.PAR_ISANALYSIS5 == "1")
                {
                    _ChkAnl5.Enabled = true;
                }
                else
                {
                    _ChkAnl5.Enabled = false;
                }
                // The PDF button is off while a new record is being created; Undo turns it back on
                // when leaving the form.
                btnPdf.Enabled = false;

                // A new voucher type always belongs to the company the user is logged into. The
                // company list is locked whichever branch runs.
                if (ddlCompany.SelectedValue != UXUtilities.CompanyCode)
                {
                    ddlCompany.SelectedValue = UXUtilities.CompanyCode;
                    ddlCompany.Enabled = false;
                }
                else
                   ddlCompany.Enabled = false;           
            }
            catch (Exception ex)
            {
                // Besides logging and showing the message, the toolbar is passed to
                // DisableSave_UndoTopControl, the same call Undo makes when it finishes normally.
                iSherp_Core.ErrorLogger.AddError(ex);

                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Leaves create or edit mode. With a code set, it returns to the list and reselects that
        /// voucher type's row. With no code, the form was a new record, so the fields are also
        /// locked.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // IsNullOrWhiteSpace treats a code of only spaces as no code, so such a value
                // takes the new-record branch. In this first branch only the panels switch; the
                // detail fields keep the enabled state Edit gave them.
                if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                {
                    pnlList.Visible = true;
                    DetailSection.Visible = false;

                    // FindItemByKeyValue returns null when the row is not on the current grid
                    // page, so selection is skipped in that case.
                    GridDataItem nodeItem = RadGrid1.MasterTableView.FindItemByKeyValue("VT_CODE", CodeValue.Value.ToString());
                    if (nodeItem != null)
                    {
                        nodeItem.Selected = true; 
                    }
                }
                else
                {
                    // A new record has no row to reselect, so instead every input, caption box and
                    // option checkbox is locked with the flag false, the reverse of the unlock
                    // done by New.
                    pnlList.Visible = true;
                    DetailSection.Visible = false; 	
                    UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID, 
                                                                   txtDescription, 
                                                                   txtNarration,
                                                                    TxtPreparedBy,
                                                                    TXTVrf,
                                                                     TXTVrf1,
                                                                     TXTVrf2,
                                                                     TXTVrf3,
                                                                     TXTVrf4,
                                                                     TXTVrf5,
                                                                     TXTVrf6,
                                                                     TXTApprov,
                                                                     TXTRec,
                                                                     TXTAudited,
                                                                     TXTISO,
                                                                     TXTAcknowledge}, new HtmlTextArea[] { txtMemo }, new RadComboBox[] { ddlSystem
                                                                   , ddlPrintSystem
                                                                   , ddlCompany
                                                                   , ddlCurrency
                                                              , ddlVoucherType }, null, null,
                                                        new CheckBox[] { chkAutoGen
                                                        , chkDC
                                                        , chkAutoGen_PV_Recp
                                                        , chkDisplayNum_PV_Recp
                                                        , chkPreiodEnd_PV_Recp
                                                        , _ChkCurrDateTime
                                                        , _Chkcostcenter
                                                        , _ChkRefChequeno
                                                        , _ChksubLgr
                                                        , _ChkcostcntrTitle
                                                        , _Chklogo
                                                        , _ChkAnalysis
                                                        , _ChkQuantity
                                                        , _ChkAnl3
                                                        , _ChkAnl4
                                                        , _ChkAnl2
                                                        , _ChkCode
                                                        , _ChkTranNarr
                                                        , _ChkAnl5
                                                        , _ChkCodetitle
                                                        , _ChkAmtinwords
                                                        , _ChkSortVoucher
                                                        , _ChkCustSupp
                                                        , _ChkPreparedBy
                                                        , _Chkshownarr
                                                        , _ChkVerifiedBy
                                                        , _ChkPepayedby
                                                        , _ChkApprovedBy
                                                        , _ChkVerifiedbyUID
                                                        , _ChkReceivedBy
                                                        , _ChkAcknowledge
                                                        , _ChkVerified1By
                                                        , _ChkAuditedBy
                                                         , _ChkVerified3By
                                                         , _ChkVerified2
                                                        , _ChkVerified5By
                                                        , _ChkVerified4By
                                                        , _ChkISO
                                                          , _ChkVerified6By
                                                        , _ChkPostedstatus
                                                        , _ChkShowUnApprvTxt
                                                        , _ChkShowFTLine
                                                        , _ChkShowlogo
                                                        , chkActive
                                                        , chkDeleteVoucher
                                                        , chkAutoGen}, false);
                    // The level box and both grids sit outside the helper call, so they are locked
                    // separately, matching how New unlocked them.
                    txtLevelRdd.Enabled = false;
                    RadGridAuthority.Enabled = false;
                    grd_ProtectdAcc.Enabled = false;
                }
                // Runs in both branches: the message is emptied and hidden along with the success
                // and error images, so no result from a previous action stays on screen.
                iSherp_Core.Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Info);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                // Cached grid tables are dropped so the next New or Edit reloads them from the
                // database.
                ViewState["AuthorityTable"] = null;
                CurrentTable = null;
                // Save/Undo go off and the PDF button comes back on, undoing what New set on
                // entry.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                btnPdf.Enabled = true;
            }
            catch (Exception ex)
            {
                // On failure this handler calls EnableSave_UndoTopControl, whereas the catch
                // blocks of New and Edit disable the toolbar, so Save and Undo stay available
                // after an error here.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Deletes the voucher type only when no vouchers have been posted under it. Its protected
        /// accounts and permitted users are removed first, then the type itself.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // result starts at 0 and is overwritten by each delete that runs, so an earlier
                // success is lost if a later delete returns anything other than 1.
                int result = 0;

                // CheckVoucher returning true means vouchers exist for this type, and the else
                // branch refuses the delete.
                bool childRecordExist3 = _bls.CheckVoucher(CodeValue.Value.ToString());               
                // Example: no vouchers, protected-account rows present, no user rows, detailCount
                // 1. The protected-account delete runs, the user delete is skipped, the master
                // delete runs, and only the master delete's return decides which message appears.
                if (childRecordExist3 == false)
                {
                    // Each dependent delete runs only when that kind of row exists. Calling it
                    // with nothing to delete would leave result at the value it already held.
                    bool childRecordExist = _blprAcc.CheckIfVoucherExist(CodeValue.Value.ToString());
                    if(childRecordExist == true)
                    {
                        result = _blprAcc.DeleteByCode(CodeValue.Value.ToString());
                    }
                    // The deletes are separate calls and this method opens no transaction around
                    // them; if a later call throws, rows removed by an earlier one are not
                    // restored here, and the catch only shows the error.
                    bool childRecordExist1 = _blprAcc.IfVchrtypUserExist(CodeValue.Value.ToString());
                    if (childRecordExist1 == true)
                    {
                        result = _blprAcc.DeleteByVTUCode(CodeValue.Value.ToString());
                    }
                    // The voucher type record is looked up again here. Its detail count decides
                    // whether the master delete runs.
                    iSherp_Core.IEnvelope vrow = new iSherp_Core.Envelope();
                    string str = CodeValue.Value.ToString();
                    vrow = _bls.Vchrtype(str); 
                    DataSet masterDS = (DataSet)vrow.GetMaster();
                    // GetDetail's return is unboxed straight to int; a null or a value of another
                    // type would throw and be reported through the catch, after the dependent
                    // deletes above have already run.
                    int detailCount = (int)vrow.GetDetail();
                    // A count of 0 skips the master delete, so the voucher type row itself stays
                    // even when its protected accounts and users were removed just above.
                    if (detailCount > 0)
                    {
                        result = _bls.DeleteByCode(CodeValue.Value.ToString());
                    }
                    // result holds the return of the last delete that ran. It equals 1 only when
                    // that call reports one affected row. If none of the deletes ran, result stays
                    // 0 and the error branch shows.
                    if (result == 1)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Voucher-Type Deleted Successfully ", iSherp_Core.MessageType.Info);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // After a successful delete, the list is rebuilt from a fresh data source
                        // so the removed type disappears.
                        iSherp_Core.GL.IBLVoucherType dbObj = new GLSetup.VoucherType();                      
                        GridPopulationCustomPaging("VT_CODE", "VT_TITLE", RadGrid1, dbObj);
                        RadGrid1.DataBind();
                      
                    }
                    else
                    {
                        // Reached whenever the final result is not exactly 1, including a delete
                        // that reports 0 rows or more than one row.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "This record can not delete, Child exisit of this record ", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;                      
                    }

                }
               
                else
                {
                    // Nothing has been deleted when this branch runs, since the voucher check
                    // comes before every delete call.
                    iSherp_Core.Utilities.SetMessage(lblMessage, "This record can not delete, Voucher(s) exisit of this record ", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                  
                }
            }
            catch (Exception ex)
            {
                // This catch leaves the Save/Undo toolbar as it was and only updates the message
                // and the two images.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Opens the selected voucher type for editing. It loads the protected accounts and
        /// permitted users into the grids, binds the stored settings, and then enables each caption
        /// box from its now-loaded checkbox.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Save/Undo are turned on first; if any later step throws, the catch turns them
                // off again through DisableSave_UndoTopControl.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                // AllUserDS is reloaded on every Edit, just as New reloads it, so the authority
                // user list is current for the record being opened.
                AllUserDS = (DataSet)_blprAcc.GetAllAuthorityUser().GetMaster();

                // Clearing the cached tables before the reload keeps rows from another voucher
                // type out of the grids.
                AuthorityTable = null;
                CurrentTable = null;

                // This unlock list leaves out _ChkAnalysis, so that box keeps whatever enabled
                // state it had. It also does not consult the GL analysis parameters that New
                // checks, so _ChkAnl2 to _ChkAnl5 are unlocked whatever those parameters hold.
                UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID
                                                                   , txtDescription
                                                                   , txtNarration }, new HtmlTextArea[] { txtMemo }, new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency, ddlVoucherType }, null, null,
                                                        new CheckBox[] { chkAutoGen
                                                        , chkDC
                                                        , chkAutoGen_PV_Recp
                                                        , chkDisplayNum_PV_Recp
                                                        , chkPreiodEnd_PV_Recp
                                                        , _ChkCurrDateTime
                                                        , _Chkcostcenter
                                                        , _ChkRefChequeno
                                                        , _ChksubLgr
                                                        , _ChkcostcntrTitle
                                                        , _Chklogo                                                        
                                                        , _ChkQuantity
                                                        , _ChkAnl3
                                                        , _ChkAnl4
                                                        , _ChkAnl2
                                                        , _ChkCode
                                                        , _ChkTranNarr
                                                        , _ChkAnl5
                                                        , _ChkCodetitle
                                                        , _ChkAmtinwords
                                                        , _ChkSortVoucher
                                                        , _ChkCustSupp
                                                        , _ChkPreparedBy
                                                        , _Chkshownarr
                                                        , _ChkVerifiedBy
                                                        , _ChkPepayedby
                                                        , _ChkApprovedBy
                                                        , _ChkVerifiedbyUID
                                                        , _ChkReceivedBy
                                                        , _ChkAcknowledge
                                                        , _ChkVerified1By
                                                        , _ChkAuditedBy
                                                        , _ChkVerified3By
                                                         , _ChkVerified2
                                                        , _ChkVerified5By
                                                        , _ChkVerified4By
                                                        , _ChkISO
                                                        , _ChkVerified6By
                                                        , _ChkPostedstatus
                                                        , _ChkShowUnApprvTxt
                                                        , _ChkShowFTLine
                                                        , _ChkShowlogo
                                                        , chkActive
                                                        , chkDeleteVoucher
                                                        , chkAutoGen}, true);
                txtLevelRdd.Enabled = true;
                // The voucher type combo is made visible as well as enabled; New enables it but
                // does not change its visibility.
                ddlVoucherType.Visible = true;
                ddlVoucherType.Enabled = true;
                RadGridAuthority.Enabled = true; 
                grd_ProtectdAcc.Enabled = true;
                RadTabStrip1.SelectedIndex = 0;
                RadMultiPage1.SelectedIndex = 0;

                // The sequence list, the chart-of-account list's modal and the four radio buttons
                // are unlocked only here; neither New nor Undo in this code changes them.
                SequenceRdBtnLst.Enabled = true;                
                ChartOfAccountCheckList.modalEnabled(true);
                rdoYearEnd.Enabled = true;
                rdoDailyBasis.Enabled = true;
                rdoPeriodEnd.Enabled = true;
                rdoNever.Enabled = true;

                // Protected accounts are fetched for this voucher type within the logged-in
                // company. Tables[0] is read without a count check, so a DataSet with no tables
                // would throw and reach the catch.
                DataSet returnDS = (DataSet)_blprAcc.GetProtecAccountsByVchrTyp(CodeValue.Value.ToString(), UXUtilities.CompanyCode.ToString()).GetMaster();
                CurrentTable = returnDS.Tables[0];
                // Rows are reworked in place before binding. The grid shows the adjusted level, a
                // running serial number and masked account codes.
                if (CurrentTable.Rows.Count > 0)
                {if (SqlConnStr != null)
                    {
                        foreach (DataRow dr4 in CurrentTable.Rows)
                        {
                            string[] SubLevel = null;
                            // Keeps only the part before the first dot, so a stored level such as
                            // "3.00" shows as "3". A value with no dot stays as it is.
                            string TempNum = dr4["PA_PROTEC_LVL"].ToString();

                            SubLevel = TempNum.Split('.');
                            // Split returns at least one element, so SubLevel[0] exists even for
                            // an empty string, and an empty level stays empty.
                            dr4["PA_PROTEC_LVL"] = SubLevel[0]; 
                        }
                    }
                    // i counts up from 1, so rows get "1", "2", "3" in table order, giving the
                    // grid a serial number that does not depend on any stored value.
                    int i = 0;
                    //For serial number
                    CurrentTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                    // Masking runs in the same pass as the numbering and writes back into the
                    // rows, so CurrentTable, and the grid bound to it, hold the masked codes
                    // rather than the stored ones.
                    foreach (DataRow dr2 in CurrentTable.Rows)
                    {
                        string kk2 = dr2["TemplateColumn"].ToString();
                        i = i + 1;
                        dr2["TemplateColumn"] = Convert.ToString(i);

                        // Both ends of the protected account range are shown in masked form.
                        dr2["PA_ACC_CODE_TO"] = Masking(dr2["PA_ACC_CODE_TO"].ToString());

                        dr2["PA_ACC_CODE"] = Masking(dr2["PA_ACC_CODE"].ToString());
                    }

                    grd_ProtectdAcc.DataSource = CurrentTable;
                    grd_ProtectdAcc.DataBind();
                }
                else
                {
                    // With no rows the empty table is still bound, which clears any previous grid
                    // rows; no serial column is added in this case.
                    grd_ProtectdAcc.DataSource = CurrentTable;
                    grd_ProtectdAcc.DataBind();
                }

                // Users allowed to post this voucher type, keyed by the voucher type code.
                DataSet returnDS1 = (DataSet)_blprAcc.GetAllProtecAccUserUserById(CodeValue.Value.ToString()).GetMaster();
                // As with the protected accounts, Tables[0] is read without a check, so a DataSet
                // with no tables throws.
                AuthorityTable = returnDS1.Tables[0];
                if (AuthorityTable.Rows.Count > 0)
                {
                    RadGridAuthority.DataSource = AuthorityTable;
                    RadGridAuthority.DataBind();

                    // The serial-number column is added and filled after DataBind, so it exists on
                    // the cached table for later postbacks.
                    int j = 0;
                    AuthorityTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                    foreach (DataRow dr3 in AuthorityTable.Rows)
                    {
                        string TempColumn = dr3["TemplateColumn"].ToString();
                        // j numbers the user rows "1", "2" and so on in table order, the same
                        // scheme used for the protected accounts.
                        j = j + 1;
                        dr3["TemplateColumn"] = Convert.ToString(j);
                    }
                }
                else
                {
                    RadGridAuthority.DataSource = AuthorityTable;
                    RadGridAuthority.DataBind();
                }
                // The row for the SUPER user, in upper or lower case, has its user combo locked so
                // that entry cannot be changed. Every other row stays editable.
                foreach (GridDataItem item in RadGridAuthority.MasterTableView.Items)
                {
                    // The combo is fetched with as, so a row lacking rdpVTU_USRID gives null and
                    // reading rdb.Text throws, sending control to the catch.
                    RadComboBox rdb = item.FindControl("rdpVTU_USRID") as RadComboBox;
                    // Only the exact spellings "SUPER" and "super" match; "Super", or "SUPER" with
                    // a trailing space, stays editable.
                    if (rdb.Text == "SUPER" || rdb.Text == "super")
                    {
                        rdb.Enabled = false;
                    }
                    else
                    {
                        rdb.Enabled = true;
                    }
                }
                BindDropDowns();
                pnlList.Visible = false;
                DetailSection.Visible = true;
                // The ID is the record key and stays read-only while editing.
                UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID }, null, null, null, null, null, false);
                // BindData sets the checkboxes from the stored record, so the caption-box enabling
                // below must run after it to reflect the saved settings.
                BindData(CodeValue.Value.ToString());
              
                // This block repeats SetText's enabling rules but leaves the caption texts alone,
                // so whatever text the boxes hold after BindData is kept instead of being reset to
                // defaults.
                if (_ChkPreparedBy.Checked == true)
                {
                    TxtPreparedBy.Enabled = true;
                }
                else
                {
                    TxtPreparedBy.Enabled = false;
                }
                // Switched off here, then set again from their own checkboxes a few lines below.
                TXTVrf1.Enabled = false;
                TXTVrf2.Enabled = false;
                TXTVrf3.Enabled = false;

                if (_ChkVerifiedBy.Checked == true)
                {
                    TXTVrf.Enabled = true;
                }
                else
                {
                    TXTVrf.Enabled = false;
                }
                if (_ChkApprovedBy.Checked == true)
                {
                    TXTApprov.Enabled = true;
                }
                else
                {
                    TXTApprov.Enabled = false;
                }
                if (_ChkReceivedBy.Checked == true)
                {
                    TXTRec.Enabled = true;
                }
                else
                {
                    TXTRec.Enabled = false;
                }
                if (_ChkAcknowledge.Checked == true)
                {
                    TXTAcknowledge.Enabled = true;
                }
                else
                {
                    TXTAcknowledge.Enabled = false;
                }
                if (_ChkAuditedBy.Checked == true)
                {
                    TXTAudited.Enabled = true;
                }
                else
                {
                    TXTAudited.Enabled = false;
                }
                if (_ChkVerified1By.Checked == true)
                {
                    TXTVrf1.Enabled = true;
                }
                else
                {
                    TXTVrf1.Enabled = false;
                }
                if (_ChkVerified2.Checked == true)
                {
                    TXTVrf2.Enabled = true;
                }
                else
                {
                    TXTVrf2.Enabled = false;
                }
                if (_ChkVerified3By.Checked == true)
                {
                    TXTVrf3.Enabled = true;
                }
                else
                {
                    TXTVrf3.Enabled = false;
                }

                if (_ChkVerified4By.Checked == true)
                {
                    TXTVrf4.Enabled = true;
                }
                else
                {
                    TXTVrf4.Enabled = false;
                }
                if (_ChkVerified5By.Checked == true)
                {
                    TXTVrf5.Enabled = true;
                }
                else
                {
                    TXTVrf5.Enabled = false;
                }
                // As in SetText, no test reads _ChkVerified6By, so TXTVrf6 keeps its earlier
                // state; the EnableDisableFields calls in this method do not include it either.
                if (_ChkISO.Checked == true)
                {
                    TXTISO.Enabled = true;
                }
                else
                {
                    TXTISO.Enabled = false;
                }
                // Only the images are hidden; lblMessage keeps its text and visibility from
                // earlier.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Ticks the option checkboxes whose stored flag is exactly "1". Any other value, including
        /// empty or null, leaves a box unchanged and never unticks it, so the boxes must be cleared
        /// beforehand for a clean state. The voucher type must return at least one master row, or
        /// reading Rows[0] throws.
        /// </summary>
        public void BindOptionsTab()
        {
            // The Envelope created here is replaced at once by the one Vchrtype returns for the
            // code in CodeValue.
            iSherp_Core.IEnvelope vtypeRow = new iSherp_Core.Envelope();
            string str = CodeValue.Value.ToString();
            vtypeRow = _bls.Vchrtype(str); 
            DataSet masterDS = (DataSet)vtypeRow.GetMaster(); 
            int detailCount = (int)vtypeRow.GetDetail(); 
                                                         
            // Every flag is read from the first row of the first table. A DBNull value becomes an
            // empty string through ToString, which does not equal "1", so a null flag leaves its
            // box as it was.
            string VT_DATETIME_TAG = masterDS.Tables[0].Rows[0]["VT_DATETIME_TAG"].ToString();
            if (VT_DATETIME_TAG == "1")
            {
                _ChkCurrDateTime.Checked = true;
            }

            string VT_COSTCNTR_TAG = masterDS.Tables[0].Rows[0]["VT_COSTCNTR_TAG"].ToString();
            if (VT_COSTCNTR_TAG == "1")
            {
                _Chkcostcenter.Checked = true;
            }

            string VT_REF_TAG = masterDS.Tables[0].Rows[0]["VT_REF_TAG"].ToString();
            if (VT_REF_TAG == "1")
            {
                _ChkRefChequeno.Checked = true;
            }

            // The flag and checkbox names differ here: VT_PARTY_PRN sets _ChksubLgr.
            string VT_PARTY_PRN = masterDS.Tables[0].Rows[0]["VT_PARTY_PRN"].ToString();
            if (VT_PARTY_PRN == "1")
            {
                _ChksubLgr.Checked = true;
            }

            string VT_CC_TITLE_TAG = masterDS.Tables[0].Rows[0]["VT_CC_TITLE_TAG"].ToString();
            if (VT_CC_TITLE_TAG == "1")
            {
                _ChkcostcntrTitle.Checked = true;
            }

            string VT_LOGO_TAG = masterDS.Tables[0].Rows[0]["VT_LOGO_TAG"].ToString();
            if (VT_LOGO_TAG == "1")
            {
                _Chklogo.Checked = true;
            }

            string VT_QTY_TAG = masterDS.Tables[0].Rows[0]["VT_QTY_TAG"].ToString();
            // Once quantity printing is set for a type, the box is also locked so it cannot be
            // turned off from this page.
            if (VT_QTY_TAG == "1")
            {
                _ChkQuantity.Checked = true;
                _ChkQuantity.Enabled = false;
            }

            // Unlike _ChkQuantity, the remaining boxes are only ticked and never locked by this
            // method.
            string VT_ACC_CODE_TAG = masterDS.Tables[0].Rows[0]["VT_ACC_CODE_TAG"].ToString();
            if (VT_ACC_CODE_TAG == "1")
            {
                _ChkCode.Checked = true;
            }

            string VT_TRANSNARR_TAG = masterDS.Tables[0].Rows[0]["VT_TRANSNARR_TAG"].ToString();
            if (VT_TRANSNARR_TAG == "1")
            {
                _ChkTranNarr.Checked = true;
            }

            string VT_ACCTITLE_TAG = masterDS.Tables[0].Rows[0]["VT_ACCTITLE_TAG"].ToString();
            if (VT_ACCTITLE_TAG == "1")
            {
                _ChkCodetitle.Checked = true;
            }

            // Example: a stored "1" ticks _ChkAmtinwords, while "0", "" or " 1" with a leading
            // space leaves it as it was.
            string VT_PRN_AMTWORDS = masterDS.Tables[0].Rows[0]["VT_PRN_AMTWORDS"].ToString();
            if (VT_PRN_AMTWORDS == "1")
            {
                _ChkAmtinwords.Checked = true;
            }

            string VT_SORTVCHR_ACCCODE = masterDS.Tables[0].Rows[0]["VT_SORTVCHR_ACCCODE"].ToString();
            if (VT_SORTVCHR_ACCCODE == "1")
            {
                _ChkSortVoucher.Checked = true;
            }

            string VT_CUSTSUPP_TAG = masterDS.Tables[0].Rows[0]["VT_CUSTSUPP_TAG"].ToString();
            if (VT_CUSTSUPP_TAG == "1")
            {
                _ChkCustSupp.Checked = true;
            }

            // Only the prepared-by sign-off is read here; the other sign-off checkboxes are not
            // set by this method.
            string VT_PREPAREDBY_TAG = masterDS.Tables[0].Rows[0]["VT_PREPAREDBY_TAG"].ToString();
            if (VT_PREPAREDBY_TAG == "1")
            {
                _ChkPreparedBy.Checked = true;
            }
        }
    }
}
