/*
 * Code-behind for a web page that enters customer vouchers, with a toolbar for new, edit, delete,
 * save and undo, and pick lists for supplier and cost centre. Selecting from a pick list copies
 * that account's title into a read-only box. The New action clears the entry fields, switches from
 * the list panel to the entry panel, and applies the document setup defaults for the chosen
 * document type. State is kept across postbacks in ViewState, under keys such as "datacollection",
 * "action", "CST_TYPE" and the DSD_* numbering settings. Each handler catches its own exceptions,
 * logs them and shows the message on the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.Security;
using iSherp_Core.Gen;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.SL.Cust;
using iSherp_Core.Pkg;
using iSherp_Core.BE;
using alroRex.UserControls.CheckLists;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : Page
    {
        string ls_VchrType;
        string ls_VchrNo;
        string ls_Posted;
        string ls_Verified;
        int is_Deleted;

        /// <summary>
        /// Control references that match the server controls in the page markup. ASP.NET assigns
        /// them when it builds the control tree, so they are null before initialization.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.UpdatePanel topControlPanel;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel update_pnl_main;
        protected global::System.Web.UI.WebControls.Panel fnt_pnl;
        protected global::System.Web.UI.WebControls.Panel _pnl;
        protected global::System.Web.UI.WebControls.DropDownList lvl_drop;
        protected global::System.Web.UI.WebControls.Label doc_type_lbl;
        protected global::System.Web.UI.WebControls.DropDownList doc_type;
        protected global::System.Web.UI.WebControls.Button btn_voucher;
        protected global::Telerik.Web.UI.RadGrid grd_Vchrs;
        protected global::System.Web.UI.WebControls.Label lblstatus;
        protected global::System.Web.UI.WebControls.Panel back_pnl;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::Telerik.Web.UI.RadTextBox NO_TXT;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckList;
        protected global::Telerik.Web.UI.RadTextBox SUPTITLE_TXT;
        protected global::Telerik.Web.UI.RadNumericTextBox AMOUNT_TXT;
        protected global::System.Web.UI.WebControls.DropDownList VCHR_DROP;
        protected global::Telerik.Web.UI.RadTextBox REF_TXT;
        protected global::System.Web.UI.WebControls.DropDownList CURR_DROP;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected global::Telerik.Web.UI.RadTextBox CC_TITLE;
        protected global::Telerik.Web.UI.RadDatePicker rdpAddDate;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea NARATION_TXT;
        protected global::System.Web.UI.UpdatePanel updatePanel1;
        protected global::System.Web.UI.WebControls.GridView glVchDetail;
        protected global::System.Web.UI.HtmlControls.HtmlTable footer;
        protected global::Telerik.Web.UI.RadNumericTextBox txtQtyDr;
        protected global::Telerik.Web.UI.RadNumericTextBox txtQtyCr;
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        protected global::System.Web.UI.WebControls.Panel Pnl_Analysis;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr1;
        protected global::Telerik.Web.UI.RadNumericTextBox CURR1_TXT;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr2;
        protected global::Telerik.Web.UI.RadNumericTextBox CURR2_TXT;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr3;
        protected global::Telerik.Web.UI.RadNumericTextBox CURR3_TXT;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr4;
        protected global::Telerik.Web.UI.RadNumericTextBox CURR4_TXT;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbl_curr5;
        protected global::Telerik.Web.UI.RadNumericTextBox CURR5_TXT;
        protected global::Telerik.Web.UI.RadPageView RadPageView3;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckList;
        protected global::Telerik.Web.UI.RadTextBox ANA1_TXT;
        protected global::alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckList;
        protected global::Telerik.Web.UI.RadTextBox ANA2_TXT;
        protected global::alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckList;
        protected global::Telerik.Web.UI.RadTextBox ANA3_TXT;
        protected global::alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckList;
        protected global::Telerik.Web.UI.RadTextBox ANA4_TXT;
        protected global::alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckList;
        protected global::Telerik.Web.UI.RadTextBox ANA5_TXT;
        protected global::Telerik.Web.UI.RadPageView RadPageView4;
        protected global::System.Web.UI.WebControls.Panel upperpanel;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected global::Telerik.Web.UI.RadPageView RadPageView5;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchType;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchDesc;
        protected global::System.Web.UI.WebControls.Label Lblvchrno;
        protected global::Telerik.Web.UI.RadNumericTextBox txtVchrNo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtNarration;
        protected global::System.Web.UI.WebControls.Label lblLastVchr;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtLastVchrNo;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.CheckBox ChkActive;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker RadDatePicker1;
        protected global::System.Web.UI.WebControls.GridView GridView1;

        /// <summary>
        /// Handlers are attached in OnInit on every request because event subscriptions are not
        /// kept between postbacks. Attaching them this early lets events raised by child controls
        /// during postback processing reach this page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        /// <summary>
        /// Connects the toolbar buttons to the Top*_Click handlers and the pick lists' setvalue
        /// events to the handlers that fill in titles. Each subscription is added once per request,
        /// from OnInit.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopNewClicked += TopNew_Click;
            TopControl.TopEditClicked += TopEdit_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopSaveClicked += TopSave_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            CostOfCenterCheckList.setvalue += costcenter_Click;
            SupplierCheckList.setvalue += supplier_Click;
        }

        private void sub_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs when a supplier is chosen in SupplierCheckList. The sender is cast with "as", so if
        /// the event came from some other control, chk is null and the exception from the next line
        /// is handled by the catch block.
        /// </summary>
        private void supplier_Click(object sender, EventArgs e)
        {
            try
            {
                var chk = sender as global::alroRex.UserControls.CheckLists.SupplierCheckList;
                SUPTITLE_TXT.Text = chk.Coa_title;
                // CST_TYPE is stored in ViewState rather than in a field because fields are reset
                // on every request. ViewState lets later postbacks of this page read it.
                ViewState["CST_TYPE"] = chk.CST_TYPE;
            }
            catch (Exception ex)
            {
                // Error path shared by every handler here. The error is logged, the text appears
                // in lblMessage with the error icon (the success icon is hidden), and the
                // toolbar's save/undo state is reset through UXUtilities.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Same pattern as supplier_Click, but only the cost centre title is copied and nothing is
        /// kept in ViewState.
        /// </summary>
        private void costcenter_Click(object sender, EventArgs e)
        {
            try
            {
                var chk = sender as global::alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                CC_TITLE.Text = chk.Coa_title;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Resets only the free-text entry fields: number, supplier, amount, reference, cost
        /// centre, narration and the five analysis codes and titles. The drop-downs, date picker
        /// and currency boxes keep their earlier values. TopNew_Click overwrites the voucher type,
        /// and the currency only when the setup supplies one.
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
        /// Prepares the form for a new voucher. The order matters: fields are cleared first, so the
        /// setup values written afterwards (prefix, voucher type, currency) are not wiped.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                RadPageView4.Visible = false;
                clear_controls();
                // The setup tables come from the DataSet cached in ViewState under
                // "datacollection". If that key is missing, _dsData is null and the first table
                // access below throws, which the catch block reports.
                _dsData = (DataSet)ViewState["datacollection"];
                fnt_pnl.Visible = false;
                back_pnl.Visible = true;
                addEmptyRow();
                // Marks the page as being in new-record mode for later postbacks.
                ViewState["action"] = "N";
                if (_dsData.Tables["PKG_DOCSETUP_DTL"].Rows.Count > 0)
                {
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "";
                    // Filters the setup rows to document id 203 and the type selected in doc_type.
                    // For example, a selected value of CV produces the filter DSD_DOCID = 203 AND
                    // DSD_TYPE_CODE = 'CV'.
                    _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.RowFilter = "DSD_DOCID = 203 AND DSD_TYPE_CODE = '" + doc_type.SelectedValue + "' ";

                    // If no setup row matches, the number box stays empty, nothing is written to
                    // the DSD_* ViewState keys, and both drop-downs keep their current selections.
                    if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView.Count > 0)
                    {
                        // Only the first matching row is used. Its prefix is pre-filled as the
                        // start of the voucher number.
                        NO_TXT.Text = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();
                        // A DSD_AUTOGEN value of "0" enables the number box for manual entry. Any
                        // other value leaves the box's enabled state as it was, because nothing
                        // here disables it.
                        if (_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString() == "0")
                            NO_TXT.Enabled = true;

                        // The numbering settings are copied as strings into ViewState, so later
                        // postbacks can read them without filtering the setup table again.
                        ViewState["DSD_AUTOGEN"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_AUTOGEN"].ToString();
                        ViewState["DSD_MASK"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_MASK"].ToString();
                        ViewState["DSD_INITLZONPER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_INITLZONPER"].ToString();
                        ViewState["DSD_SHOWNUMBER"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_SHOWNUMBER"].ToString();
                        ViewState["DSD_USESAMEVCHRNO"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_USESAMEVCHRNO"].ToString();
                        ViewState["DSD_PREFIX"] = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_PREFIX"].ToString();

                        // The currency default is read from the document setup's DSD_VCHRTYPE,
                        // the same voucher type that VCHR_DROP is set to below.
                        DataSet dsc = (DataSet)_VocuherType.GetAllVoucherTypeById(_dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString()).GetMaster();
                        // The currency is changed only when the voucher type exists and has a
                        // non-empty VT_CURR_CODE. Otherwise CURR_DROP keeps its previous
                        // selection.
                        if (dsc.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(dsc.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                        {
                            // Setting SelectedValue to a code that is not in the list throws
                            // ArgumentOutOfRangeException. That exception reaches the catch below,
                            // and VCHR_DROP is then left unset.
                            CURR_DROP.SelectedValue = dsc.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                        }
                        // Same rule as the currency: the DSD_VCHRTYPE value must exist in
                        // VCHR_DROP, or the assignment throws and the error is shown.
                        VCHR_DROP.SelectedValue = _dsData.Tables["PKG_DOCSETUP_DTL"].DefaultView[0]["DSD_VCHRTYPE"].ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors raised after the panels were switched leave the entry panel visible with
                // only part of the defaults applied. The message explains what failed.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
    }
}
