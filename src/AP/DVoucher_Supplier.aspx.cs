/*
 * Handles a supplier voucher entry page. OnInit wires five TopControl commands and three
 * check-list pick events to private handlers. A pick copies the picked row's title, and for a
 * supplier also its credit days, into the form. New clears the form and reads the document setup
 * rows cached in ViewState under "datacollection". From the row matching the selected doc_type it
 * seeds the number prefix, numbering flags, voucher type and currency, then swaps fnt_pnl for
 * back_pnl. Values needed on later postbacks (setup flags, CST_TYPE, action) are kept in
 * ViewState, and handler exceptions are logged and shown in lblMessage with the error image.
 */
namespace alroRex.AP
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using Telerik.Web.UI;
    using iSherp_Core;
    using Database = iSherp_Core.Database;
    using Utilities = iSherp_Core.Utilities;

    public partial class DVoucher_Supplier : System.Web.UI.Page
    {
        string ls_VchrType, ls_VchrNo, ls_Posted, ls_Verified;
        int is_Deleted;

        #region Page Controls

        protected UserControls.TopControl TopControl;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected UpdatePanel update_pnl_main;
        protected System.Web.UI.WebControls.Panel fnt_pnl;
        protected System.Web.UI.WebControls.Panel _pnl;
        protected System.Web.UI.WebControls.DropDownList lvl_drop;
        protected System.Web.UI.WebControls.DropDownList doc_type;
        protected System.Web.UI.WebControls.Button btn_voucher;
        protected RadGrid grd_Vchrs;
        protected System.Web.UI.WebControls.Label lblstatus;
        protected System.Web.UI.WebControls.Panel back_pnl;
        protected RadTabStrip RadTabStrip1;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView RadPageView1;
        protected RadTextBox NO_TXT;
        protected UserControls.CheckLists.SupplierCheckList SupplierCheckList;
        protected RadTextBox SUPTITLE_TXT;
        protected RadNumericTextBox AMOUNT_TXT;
        protected RadTextBox CREDIT_TXT;
        protected System.Web.UI.WebControls.DropDownList VCHR_DROP;
        protected RadTextBox REF_TXT;
        protected System.Web.UI.WebControls.DropDownList CURR_DROP;
        protected UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected RadTextBox CC_TITLE;
        protected UserControls.CheckLists.SubLedgerCheckList SubLedgerCheckList;
        protected RadTextBox PARTY_TITLE;
        protected HtmlTextArea NARATION_TXT;
        protected RadDatePicker rdpAddDate;
        protected System.Web.UI.WebControls.GridView glVchDetail;
        protected HtmlTable footer;
        protected RadNumericTextBox txtQtyDr;
        protected RadNumericTextBox txtQtyCr;
        protected RadPageView RadPageView4;
        protected System.Web.UI.WebControls.Panel upperpanel;
        protected RadMultiPage RadMultiPage2;
        protected RadPageView RadPageView5;
        protected System.Web.UI.WebControls.Label LblCode;
        protected UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchType;
        protected UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchDesc;
        protected System.Web.UI.WebControls.Label Lblvchrno;
        protected RadNumericTextBox txtVchrNo;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtNarration;
        protected System.Web.UI.WebControls.Label lblLastVchr;
        protected UserControls.CustomDrivedControls.CustomAspTextbox txtLastVchrNo;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.CheckBox ChkActive;
        protected System.Web.UI.WebControls.Label Label4;
        protected RadDatePicker RadDatePicker1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected RadPageView RadPageView2;
        protected System.Web.UI.WebControls.Panel Pnl_Analysis;
        protected HtmlGenericControl lbl_curr1;
        protected RadNumericTextBox CURR1_TXT;
        protected HtmlGenericControl lbl_curr2;
        protected RadNumericTextBox CURR2_TXT;
        protected HtmlGenericControl lbl_curr3;
        protected RadNumericTextBox CURR3_TXT;
        protected HtmlGenericControl lbl_curr4;
        protected RadNumericTextBox CURR4_TXT;
        protected HtmlGenericControl lbl_curr5;
        protected RadNumericTextBox CURR5_TXT;
        protected RadPageView RadPageView3;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected UserControls.CheckLists.AnayalistCheckList AnayalistCheckList;
        protected RadTextBox ANA1_TXT;
        protected UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckList;
        protected RadTextBox ANA2_TXT;
        protected UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckList;
        protected RadTextBox ANA3_TXT;
        protected UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckList;
        protected RadTextBox ANA4_TXT;
        protected UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckList;
        protected RadTextBox ANA5_TXT;

        #endregion

        #region Event Funstions

        #region override functions

        /// <summary>
        /// The base Init runs first and the handlers are attached afterwards. This happens on every
        /// request because event subscriptions are not kept across postbacks, so control events
        /// raised later in the page cycle only reach these handlers if this runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        #endregion

        #region Top Control Events
        /// <summary>
        /// Subscribes New, Edit, Delete, Save and Undo from TopControl, plus the setvalue event of
        /// the cost centre, supplier and sub-ledger check lists.
        /// </summary>
        private void addEventHandlers()
        {

            //adding event handlers for TopControl Events

            TopControl.TopNewClicked += new EventHandler(TopNew_Click);

            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);

            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);

            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);

            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);

            // Each setvalue handler casts its sender back to the check-list type it subscribed to
            // and reads the picked values from it.
            CostOfCenterCheckList.setvalue += new EventHandler(costcenter_Click);
            SupplierCheckList.setvalue += new EventHandler(supplier_Click);
            SubLedgerCheckList.setvalue += new EventHandler(sub_Click);
        
        }

        /// <summary>
        /// Copies the picked sub-ledger title into PARTY_TITLE. Unlike the two handlers below, it
        /// has no try/catch, so an exception here is not routed to lblMessage.
        /// </summary>
        private void sub_Click(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SubLedgerCheckList temp;
            temp = sender as alroRex.UserControls.CheckLists.SubLedgerCheckList;
            PARTY_TITLE.Text = temp.Title;
        }
        /// <summary>
        /// Copies the picked supplier's account title and credit days into the form.
        /// </summary>
        private void supplier_Click(object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.SupplierCheckList temp;
                temp = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
                SUPTITLE_TXT.Text = temp.Coa_title;
                // The supplier list can return "&nbsp;" for an empty cell, so that value is
                // treated as zero credit days rather than shown as text.
                CREDIT_TXT.Text = temp.Cr_days != "&nbsp;" ? temp.Cr_days : "0";
                // CST_TYPE is not shown on the form; it is kept in ViewState so it is still
                // available on later postbacks.
                this.ViewState["CST_TYPE"] = temp.CST_TYPE;
            }
            catch (Exception exp)
            {
                // On failure the exception is logged and its message shown as a failure, with the
                // error image on and the success image off. EnableSave_UndoTopControl is then
                // called on the toolbar.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }
        /// <summary>
        /// Copies the picked cost centre's account title into CC_TITLE; errors are handled the same
        /// way as in supplier_Click.
        /// </summary>
        private void costcenter_Click(object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.CostOfCenterCheckList temp;
                temp = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                CC_TITLE.Text = temp.Coa_title;

            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Empties the text of the entry fields, check lists and analysis boxes. It does not touch
        /// VCHR_DROP, CURR_DROP, NO_TXT.Enabled or the detail grids, so those keep whatever they
        /// held before.
        /// </summary>
        private void clear_controls()
        {
            NO_TXT.Text = "";
            SupplierCheckList.Text = "";
            SUPTITLE_TXT.Text = "";
            AMOUNT_TXT.Text = "";
            CREDIT_TXT.Text = "";
            REF_TXT.Text = "";

            CostOfCenterCheckList.Text = "";
            CC_TITLE.Text = "";
            SubLedgerCheckList.Text = "";
            PARTY_TITLE.Text = "";
            NARATION_TXT.InnerText = "";

            AnayalistCheckList.Text = "";
            Anayalist2CheckList.Text = "";
            Anayalist3CheckList.Text = "";
            Anayalist4CheckList.Text = "";
            Anayalist5CheckList.Text = "";

            ANA1_TXT.Text = "";
            ANA2_TXT.Text = "";
            ANA3_TXT.Text = "";
            ANA4_TXT.Text = "";
            ANA5_TXT.Text = "";
        
        }
        // handles new- button events

        #region TopNew Code
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                #region Clear Controls
                // Clearing comes first so values from the previous record don't carry into the new
                // one; NO_TXT is then refilled with the prefix below.
                clear_controls();

                #endregion
                // If "datacollection" is missing from ViewState, the cast gives null and the
                // Tables access throws. The catch block below then shows that error.
                _dsData = (DataSet)ViewState["datacollection"];
                if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                {
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                    // Keeps only setup rows with DSD_DOCID 204 and a type code equal to the
                    // selected doc_type. Single quotes are doubled so the value stays one literal,
                    // e.g. O'B becomes 'O''B'; a null selection filters on an empty code.
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 204 AND DSD_TYPE_CODE = '" + (doc_type.SelectedValue ?? "").Replace("'", "''") + "' ";
                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                    {
                        // Only the first matching setup row is used if several match.
                        NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        // When DSD_AUTOGEN is "0" the number box is enabled for manual entry; for
                        // any other value its Enabled state is left unchanged.
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                            NO_TXT.Enabled = true;
                        // Numbering flags are stored as strings under the same names as their
                        // columns, so later postbacks can read them without the DataSet.
                        ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                        ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                        ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                        ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                        ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                        ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();

                        // The currency default comes from the setup's voucher type, which is
                        // applied first.
                        VCHR_DROP.SelectedValue = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString();
                        // Loads the master row of the voucher type just selected, to take its
                        // default currency.
                        DataSet vh_data = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
                        if (vh_data.Tables["GL_VCHRTYPE"].Rows.Count > 0)
                        {
                            // The currency is changed only when the voucher type has a non-empty
                            // currency code; otherwise CURR_DROP keeps its current selection.
                            if (!string.IsNullOrEmpty(vh_data.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                            { CURR_DROP.SelectedValue = vh_data.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString(); }
                        }

                        // Hides fnt_pnl and shows back_pnl for entering the new voucher.
                        fnt_pnl.Visible = false;
                        back_pnl.Visible = true;

                        addEmptyRow();
                        // "action" is set to "N" only after every setup step has succeeded, so an
                        // exception earlier leaves the previous value in place.
                        ViewState["action"] = "N";

                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                    else
                    {

                        // No setup row matched this doc type; this error is caught below and shown
                        // to the user.
                        throw new Exception("To create a new Debit Voucher configure  Document Setup");
                    }
                }
                else
                {
                    // The setup table has no rows at all; the same message is raised as for a
                    // missing doc-type match.
                    throw new Exception("To create a new Debit Voucher configure  Document Setup");
                }
            }
            catch (Exception exp)
            {

                // Any failure in New is logged, shown in lblMessage with the error image, and
                // EnableSave_UndoTopControl is called on the toolbar.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }
        #endregion

        #endregion
        #endregion
    }
}
