/*
 * Code-behind for a supplier credit voucher page built with ASP.NET Web Forms and Telerik
 * controls. On every request OnInit wires the toolbar's New, Edit, Delete, Save and Undo events
 * and the supplier, cost-centre and sub-ledger lookup events to handlers. The lookup handlers copy
 * values from the picked entry into the matching title boxes, and the supplier handler also fills
 * credit days and stores CST_TYPE in ViewState. TopNew_Click builds a fresh voucher from the
 * document setup rows kept in ViewState under "datacollection", which must already be there, and
 * stores that setup's numbering flags in ViewState. Errors are logged and shown in lblMessage with
 * the error image rather than rethrown.
 */
using alroRex.AP;
using alroRex.UserControls;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core;
using iSherp_Core.Common;
using iSherp_Core.Cpanel;
using iSherp_Core.Fi;
using iSherp_Core.GL;
using iSherp_Core.Pkg;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        #region Controls
        /// <summary>
        /// Toolbar user control whose New, Edit, Delete, Save and Undo events drive the page; its
        /// Save and Undo buttons are enabled or disabled through UXUtilities when a handler fails.
        /// </summary>
        protected TopControl TopControl;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected UpdatePanel update_pnl_main;
        protected Panel fnt_pnl;
        protected Panel _pnl;
        protected DropDownList lvl_drop;
        protected DropDownList doc_type;
        protected Button btn_voucher;
        protected RadGrid grd_Vchrs;
        protected Label lblstatus;
        protected Panel back_pnl;
        protected RadTabStrip RadTabStrip1;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView RadPageView1;
        protected RadTextBox NO_TXT;
        protected SupplierCheckList SupplierCheckList;
        protected RadTextBox SUPTITLE_TXT;
        protected RadNumericTextBox AMOUNT_TXT;
        protected RadTextBox CREDIT_TXT;
        protected DropDownList VCHR_DROP;
        protected RadTextBox REF_TXT;
        protected DropDownList CURR_DROP;
        protected CostOfCenterCheckList CostOfCenterCheckList;
        protected RadTextBox CC_TITLE;
        protected SubLedgerCheckList SubLedgerCheckList;
        protected RadTextBox PARTY_TITLE;
        protected HtmlTextArea NARATION_TXT;
        protected RadDatePicker rdpAddDate;
        protected GridView glVchDetail;
        protected HtmlTable footer;
        protected RadNumericTextBox txtQtyDr;
        protected RadNumericTextBox txtQtyCr;
        protected RadPageView RadPageView4;
        protected Panel upperpanel;
        protected RadMultiPage RadMultiPage2;
        protected RadPageView RadPageView5;
        protected Label LblCode;
        protected CustomAspTextbox Txt_VouchType;
        protected CustomAspTextbox Txt_VouchDesc;
        protected Label Lblvchrno;
        protected RadNumericTextBox txtVchrNo;
        protected Label Label3;
        protected TextBox txtNarration;
        protected Label lblLastVchr;
        protected CustomAspTextbox txtLastVchrNo;
        protected Label Label7;
        protected CheckBox ChkActive;
        protected Label Label4;
        protected RadDatePicker RadDatePicker1;
        protected GridView GridView1;
        protected RadPageView RadPageView2;
        protected Panel Pnl_Analysis;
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
        protected Panel Panel1;
        protected AnayalistCheckList AnayalistCheckList;
        protected RadTextBox ANA1_TXT;
        protected Anayalist2CheckList Anayalist2CheckList;
        protected RadTextBox ANA2_TXT;
        protected Anayalist3CheckList Anayalist3CheckList;
        protected RadTextBox ANA3_TXT;
        protected Anayalist4CheckList Anayalist4CheckList;
        protected RadTextBox ANA4_TXT;
        protected Anayalist5CheckList Anayalist5CheckList;
        protected RadTextBox ANA5_TXT;
        #endregion

        #region TopControl Events

        /// <summary>
        /// Handlers are attached during init on every request because event subscriptions are not
        /// kept across postbacks; attaching them later could miss events the controls raise while
        /// the postback is processed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.addEventHandlers();
        }

        private void addEventHandlers()
        {
            this.TopControl.TopNewClicked += new System.EventHandler(this.TopNew_Click);
            this.TopControl.TopEditClicked += new System.EventHandler(this.TopEdit_Click);
            this.TopControl.TopDeleteClicked += new System.EventHandler(this.TopDelete_Click);
            this.TopControl.TopSaveClicked += new System.EventHandler(this.TopSave_Click);
            this.TopControl.TopUndoClicked += new System.EventHandler(this.TopUndo_Click);
            // Each lookup control raises setvalue when an entry is picked, and each handler reads
            // the picked values back from the sender.
            this.CostOfCenterCheckList.setvalue += new System.EventHandler(this.costcenter_Click);
            this.SupplierCheckList.setvalue += new System.EventHandler(this.supplier_Click);
            this.SubLedgerCheckList.setvalue += new System.EventHandler(this.sub_Click);
        }

        private string ls_VchrType;
        private string ls_VchrNo;

        private string ls_Posted;
        private string ls_Verified;
        private Int32 is_Deleted;

        /// <summary>
        /// Copies the picked sub-ledger's Title into PARTY_TITLE. Unlike the other two lookup
        /// handlers there is no try/catch, so an exception here is not routed to lblMessage.
        /// </summary>
        private void sub_Click(object sender, EventArgs e)
        {

            SubLedgerCheckList a = sender as SubLedgerCheckList;
            PARTY_TITLE.Text = a.Title;



        }

        /// <summary>
        /// Fills the supplier title and credit days from the picked supplier, and puts its CST_TYPE
        /// in ViewState so the value persists across postbacks of this page.
        /// </summary>
        private void supplier_Click(object sender, EventArgs e)
        {
            try
            {
                // The as cast yields null if the sender is of another type; the next line then
                // throws and the catch reports it.
                SupplierCheckList a = sender as SupplierCheckList;
                SUPTITLE_TXT.Text = a.Coa_title;
                // A cell with no credit days comes through as the HTML non-breaking space
                // "&nbsp;", so it is shown as 0 days. Example: a supplier with no terms gets
                // CREDIT_TXT = "0".
                CREDIT_TXT.Text = a.Cr_days != "&nbsp;" ? a.Cr_days : "0";
                this.ViewState["CST_TYPE"] = a.CST_TYPE;

            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown with the error icon, and Save and Undo
                // are enabled, the opposite of TopNew_Click, which disables them.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Copies the picked cost centre's Coa_title into CC_TITLE; failures are reported the same
        /// way as in supplier_Click.
        /// </summary>
        private void costcenter_Click(object sender, EventArgs e)
        {
            try
            {
                CostOfCenterCheckList a = sender as CostOfCenterCheckList;
                CC_TITLE.Text = a.Coa_title;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Blanks the entry fields of the voucher form, including the five analysis codes and their
        /// titles. CURR_DROP, VCHR_DROP, the date pickers and the quantity boxes keep their values;
        /// TopNew_Click resets the two drop-downs from the setup afterwards.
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
            // NARATION_TXT is a plain HTML textarea, so it is cleared through InnerText, not Text.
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

        /// <summary>
        /// Starts a new voucher: clears the form, finds the setup row for document id 205 and the
        /// selected doc_type, applies its numbering settings, hides fnt_pnl, shows back_pnl and
        /// records action "N". With no matching setup row it throws, and the catch shows the
        /// message.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                clear_controls();
                // If nothing is stored under "datacollection", the cast gives null and the next
                // line throws into the catch.
                _dsData = (DataSet)ViewState["datacollection"];
                if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                {
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                    // The filter is set on DefaultView, not the table, so Rows.Count above counts
                    // all setup rows while DefaultView.Count counts only matches. Example: three
                    // setup rows with one matching give Rows.Count 3 and DefaultView.Count 1, and
                    // row [0] is that match; if several match, only the first in view order is
                    // used.
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 205 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";
                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                    {
                        // The number box starts with just the prefix.
                        NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        // Manual entry of the number is turned on only when DSD_AUTOGEN is "0";
                        // any other value leaves NO_TXT's Enabled state as it already was.
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0") NO_TXT.Enabled = true;
                        // These setup flags go into ViewState so they persist across postbacks of
                        // this page.
                        ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                        ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                        ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                        ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                        ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                        ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        fnt_pnl.Visible = false;
                        back_pnl.Visible = true;
                        addEmptyRow();
                        // Records "N" as the current action in ViewState, where it persists across
                        // postbacks.
                        ViewState["action"] = "N";


                        // Looks up the voucher type named by the document setup, the one VCHR_DROP
                        // is set to below, so the preset currency matches the new voucher's type.
                        // An empty VT_CURR_CODE leaves CURR_DROP as it was.
                        DataSet VCH_DS = (DataSet)(_VocuherType.GetAllVoucherTypeById(_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString()).GetMaster());
                        // Only the first row of the voucher type is read, and only when the lookup
                        // returns at least one row.
                        if (VCH_DS.Tables["GL_VCHRTYPE"].Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(VCH_DS.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                            {
                                CURR_DROP.SelectedValue = VCH_DS.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                            }
                        }

                        // Sets the voucher type from the document setup, the same type the
                        // currency lookup above used.
                        VCHR_DROP.SelectedValue = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString();
                    }
                    else
                    {
                        // Reached when setup rows exist but none matches document 205 and the
                        // selected type; the outer else covers an empty setup table with the same
                        // message.
                        throw new Exception("To create a new credit Voucher configure  Document Setup");
                    }
                }
                else
                {
                    throw new Exception("To create a new credit Voucher configure  Document Setup");
                }


            }
            catch (Exception ex)
            {
                // Because clear_controls runs first, a failure leaves the form blank, and a
                // failure after the panel switch leaves back_pnl shown. Save and Undo are disabled
                // here.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        #endregion
    }
}
