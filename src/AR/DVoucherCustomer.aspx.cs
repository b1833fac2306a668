/*
 * Drives a voucher entry page from toolbar and lookup events. OnInit hooks the TopControl toolbar
 * buttons and the supplier and cost-center check lists to private handlers. Choosing a supplier or
 * cost center copies its title into the text box beside it, and the supplier's CST_TYPE is also
 * put in ViewState. TopNew_Click swaps the list panel for the entry panel and clears the fields.
 * It then reads document-setup rows cached in ViewState under "datacollection" to fill the number
 * prefix, numbering options, voucher type and currency. Each handler shown with a try block logs
 * any exception, shows its message and toggles the error and success images.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.AR
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// A Page object is built anew for each request, so these fields start at null or zero on
        /// every postback; values needed across postbacks are kept in ViewState instead.
        /// </summary>
        string ls_VchrType = null;
        string ls_VchrNo = null;
        string ls_Posted = null;
        string ls_Verified = null;
        int is_Deleted = 0;

        protected alroRex.UserControls.TopControl TopControl;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected UpdatePanel update_pnl_main;
        protected Panel fnt_pnl;
        protected Panel _pnl;
        protected DropDownList lvl_drop;
        protected Label doc_type_lbl;
        protected DropDownList doc_type;
        protected Button btn_voucher;
        protected Telerik.Web.UI.RadGrid grd_Vchrs;
        protected Label lblstatus;
        protected Panel back_pnl;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView RadPageView1;
        protected Telerik.Web.UI.RadTextBox NO_TXT;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckList;
        protected Telerik.Web.UI.RadTextBox SUPTITLE_TXT;
        protected Telerik.Web.UI.RadNumericTextBox AMOUNT_TXT;
        protected DropDownList VCHR_DROP;
        protected Telerik.Web.UI.RadTextBox REF_TXT;
        protected DropDownList CURR_DROP;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected Telerik.Web.UI.RadTextBox CC_TITLE;
        protected System.Web.UI.HtmlControls.HtmlTextArea NARATION_TXT;
        protected Telerik.Web.UI.RadDatePicker rdpAddDate;
        protected GridView glVchDetail;
        protected System.Web.UI.HtmlControls.HtmlTable footer;
        protected Telerik.Web.UI.RadNumericTextBox txtQtyDr;
        protected Telerik.Web.UI.RadNumericTextBox txtQtyCr;
        protected Telerik.Web.UI.RadPageView RadPageView4;
        protected Panel upperpanel;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected Telerik.Web.UI.RadPageView RadPageView5;
        protected Label LblCode;
        protected alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchType;
        protected alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchDesc;
        protected Label Lblvchrno;
        protected Telerik.Web.UI.RadNumericTextBox txtVchrNo;
        protected Label Label3;
        protected TextBox txtNarration;
        protected Label lblLastVchr;
        protected alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtLastVchrNo;
        protected Label Label7;
        protected CheckBox ChkActive;
        protected Label Label4;
        protected Telerik.Web.UI.RadDatePicker RadDatePicker1;
        protected GridView GridView1;
        protected Telerik.Web.UI.RadPageView RadPageView2;
        protected Panel Pnl_Analysis;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr1;
        protected Telerik.Web.UI.RadNumericTextBox CURR1_TXT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr2;
        protected Telerik.Web.UI.RadNumericTextBox CURR2_TXT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr3;
        protected Telerik.Web.UI.RadNumericTextBox CURR3_TXT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr4;
        protected Telerik.Web.UI.RadNumericTextBox CURR4_TXT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr5;
        protected Telerik.Web.UI.RadNumericTextBox CURR5_TXT;
        protected Telerik.Web.UI.RadPageView RadPageView3;
        protected Panel Panel1;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckList;
        protected Telerik.Web.UI.RadTextBox ANA1_TXT;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckList;
        protected Telerik.Web.UI.RadTextBox ANA2_TXT;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckList;
        protected Telerik.Web.UI.RadTextBox ANA3_TXT;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckList;
        protected Telerik.Web.UI.RadTextBox ANA4_TXT;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckList;
        protected Telerik.Web.UI.RadTextBox ANA5_TXT;

        /// <summary>
        /// Handlers are attached here, early in the page lifecycle, so they are in place before the
        /// child controls raise their postback events. Delegates are not persisted, so this must
        /// run again on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        #region "private functionalities"

        /// <summary>
        /// Routes the five toolbar buttons and the two check-list setvalue events to their
        /// handlers. A check-list event raised before this runs would reach no handler.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            CostOfCenterCheckList.setvalue += new EventHandler(costcenter_Click);
            SupplierCheckList.setvalue += new EventHandler(supplier_Click);
        }

        private void sub_Click(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The sender is cast with "as", so if the event comes from a control of another type,
        /// Drp_List is null. Reading Coa_title then throws, and the catch block reports the error.
        /// </summary>
        private void supplier_Click(Object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.SupplierCheckList Drp_List = sender as alroRex.UserControls.CheckLists.SupplierCheckList;

                SUPTITLE_TXT.Text = Drp_List.Coa_title;
                // CST_TYPE is kept in ViewState rather than a field so it survives later postbacks
                // of this page.
                ViewState["CST_TYPE"] = (Drp_List.CST_TYPE);
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Works like supplier_Click but only copies the chosen account title into CC_TITLE;
        /// nothing goes to ViewState.
        /// </summary>
        private void costcenter_Click(Object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.CostOfCenterCheckList Drp_List = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;

                CC_TITLE.Text = Drp_List.Coa_title;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Blanks the entry fields and the five analysis code/title pairs. VCHR_DROP, CURR_DROP,
        /// the date pickers and NO_TXT.Enabled are left alone, so any earlier selection or enabled
        /// state carries over unless TopNew_Click sets it again.
        /// </summary>
        private void clear_controls()
        {
            NO_TXT.Text = "";
            SupplierCheckList.Text = "";
            SUPTITLE_TXT.Text = "";
            AMOUNT_TXT.Text = "";
            REF_TXT.Text = "";
            CostOfCenterCheckList.Text = "";
            CC_TITLE.Text = "";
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
        /// Starts a new voucher. The fields are cleared first so that the prefix written to NO_TXT
        /// below is not wiped afterwards. If "datacollection" is missing from ViewState, _dsData is
        /// null and the first table access throws into the catch block.
        /// </summary>
        private void TopNew_Click(Object sender, EventArgs e)
        {
            try
            {
                RadPageView4.Visible = false;
                this.clear_controls();
                _dsData = (DataSet)ViewState["datacollection"];
                fnt_pnl.Visible = false;
                back_pnl.Visible = true;
                this.addEmptyRow();
                // The "N" action flag in ViewState marks the page as being in new-entry mode for
                // later postbacks.
                ViewState["action"] = "N";

                if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                {
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                    // Narrows the setup rows to document 202 and the chosen document type. For
                    // example, with doc_type.SelectedValue "CR" the filter becomes "DSD_DOCID =
                    // 202 AND DSD_TYPE_CODE = 'CR' ".
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 202 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";
                    // If no setup row matches, the number, voucher type and currency are left
                    // untouched and only the cleared fields remain.
                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                    {
                        // NO_TXT starts out holding just the prefix. It is enabled for manual
                        // editing only when DSD_AUTOGEN is "0". For any other value, its Enabled
                        // state is not changed here.
                        NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                            NO_TXT.Enabled = true;
                        // Only the first matching row is used. Its numbering options are copied as
                        // strings into ViewState so they are still there on the postback that
                        // saves the voucher.
                        ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                        ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                        ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                        ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                        ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                        ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();

                        // The currency lookup uses the voucher type from document setup, the same
                        // value VCHR_DROP is set to below.
                        DataSet curr = (DataSet)_VocuherType.GetAllVoucherTypeById(_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString()).GetMaster();
                        // The currency is set only when the voucher-type lookup returns at least
                        // one row and that row has a non-empty VT_CURR_CODE. Otherwise CURR_DROP
                        // keeps whatever it already showed.
                        if (curr.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(curr.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                        {
                            CURR_DROP.SelectedValue = curr.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                        }
                        VCHR_DROP.SelectedValue = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged and its message shown with the error
                // image. UXUtilities.EnableSave_UndoTopControl is then called on the toolbar, so
                // panel changes made before the exception stay in effect.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion
    }
}
