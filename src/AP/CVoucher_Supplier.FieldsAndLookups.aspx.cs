/*
 * Supplier debit and credit note page: lookup check-lists inside each detail grid row write a
 * chosen code and title into the AP_DRCRNOTE_DTL table, the note listing grid is filled one page
 * at a time from the business layer, and the detail row dropdowns are set from stored detail
 * values. The working DataSet travels between postbacks under the "datacollection" view state key.
 * Each lookup handler reads it, edits the one detail row whose DND_TRANSNO matches the grid row's
 * lblno label, accepts the changes and stores it back. Row binding pairs grid rows with
 * DefaultView rows by position, using a counter field.
 */
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.AP;
using IBLVoucher = iSherp_Core.AP.IBLVoucher;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        #region ' Objects & Variables '

        IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        IBLVoucherType _VocuherType = new GLSetup.VoucherType();
        /// <summary>
        /// Business object used by both the paged listing and the document-type listing of note
        /// masters.
        /// </summary>
        IBLVoucher _voucher = new GLSetup.AP.Vocuher_Supplier_BL();
        IBLCustomer customer = new GLSetup.Customer_BL();
        IBLSupplier_Setup CstSup_BL = new GLSetup.AP.SupplierSetup_BL();

        #region ' Variables '


        /// <summary>
        /// Position of the next data row handled by glVchDetail_RowDataBound. It starts at zero on
        /// each request because the page object is created anew for each request.
        /// </summary>
        int grid_row_count = 0;

        IEnvelope evn = new Envelope();
        /// <summary>
        /// Working copy of the page data, reloaded from view state at the start of each handler
        /// that uses it.
        /// </summary>
        DataSet _dsData = new DataSet();

        string action = "";
        int sucess = 0;
        string autono = "";
        string gs_CurrentPeriodClosed = "0";
        string gs_POSTED = "1";
        string gs_NO = "0";
        string gs_YES = "1";
        int gi_Normal = 1;
        int ii_systm = 0;

        bool _istrue = false;
        bool _isposted = false;
        #endregion ' Variables '

        #endregion ' Objects & Variables '


        private void Anayalist_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // Fields do not keep their values across postbacks, so the detail table is taken
                // from view state before it is edited.
                _dsData = (DataSet)ViewState["datacollection"];

                // The sender is the analysis check-list in one grid row. Its NamingContainer is
                // that GridViewRow, whose lblno label holds the detail row's transaction number.
                var anaCheckList = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = anaCheckList.Code;
                string title = anaCheckList.Title;
                GridViewRow row = (GridViewRow)anaCheckList.NamingContainer;
                Label lblno = (Label)row.FindControl("lblno");
                string no = lblno.Text;

                // The filter is cleared and then narrowed to the single matching row, so
                // DefaultView[0] is that row. For example, lblno "3" gives DND_TRANSNO = '3'.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";

                // A blank or whitespace-only code or title is stored as an empty string rather
                // than as the whitespace.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS1"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA1_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");

                Telerik.Web.UI.RadTextBox txt_title = (Telerik.Web.UI.RadTextBox)row.FindControl("TXT_ANA1_title");

                txt_title.Text = title;

                // Marks the edits as accepted, so every row state in the set is Unchanged before
                // it is saved.
                _dsData.AcceptChanges();

                // Storing the set back lets the next postback see the new code and title.
                ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                // On any failure, the error is logged, its message is shown with the error image,
                // and the save and undo buttons in the top control are enabled again.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);
            }
        }

        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // DNM_NO and DNM_TITLE are the unique names of the grid columns whose filter text is
            // sent with each page request.
            GridPopulationCustomPaging("DNM_NO", "DNM_TITLE", this.grd_Vchrs, _voucher);
        }
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
        {
            try
            {
                IEnvelope envelope = new Envelope();
                RadGrid radGrid = GridID;
                string filterCode = FilterColumnCode;
                string filterDescri = FilterColumnDescri;

                // CurrentFilterValue is the text currently typed into that column's filter box.
                string filterCodeValue = radGrid.MasterTableView.Columns.FindByUniqueName(filterCode).CurrentFilterValue;
                string filterDescriValue = radGrid.MasterTableView.Columns.FindByUniqueName(filterDescri).CurrentFilterValue;

                int currentPageIndex = radGrid.CurrentPageIndex;
                int pageSize = radGrid.PageSize;

                // Sends the zero-based page index, the page size, both filter texts, the selected
                // document type and the fixed value "2" as it stands.
                envelope = _bls.GetGridPopulationResult(currentPageIndex, pageSize, filterCodeValue, filterDescriValue, doc_type.SelectedValue, "2");

                // The envelope's master is the DataSet holding the requested page, and its detail
                // is the total row count across all pages.
                DataSet datacollection = (DataSet)envelope.GetMaster();
                int count = (int)envelope.GetDetail();

                // With custom paging, the grid works out its pages from this total instead of from
                // the rows bound. For example, a total of 95 with a page size of 10 shows 10 pages
                // while only 10 rows are bound.
                radGrid.VirtualItemCount = count;
                radGrid.AllowPaging = true;
                radGrid.AllowCustomPaging = true;
                radGrid.DataSource = datacollection.Tables[0].DefaultView;

            }
            catch (Exception ex)
            {
                // Errors here are only logged, and no message is shown to the user.
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Same steps as the analysis handler, but it writes the chosen cost centre into
        /// DND_COSTCNTR_CODE and CC_DESC and shows the title in TXT_cc_title.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                var coastOfCenterCheckList = sender as UserControls.CheckLists.CostOfCenterCheckList;
                string code = coastOfCenterCheckList.Coa_code;
                string title = coastOfCenterCheckList.Coa_title;
                var row = (GridViewRow)coastOfCenterCheckList.NamingContainer;
                Label lblno = (Label)row.FindControl("lblno");
                string no = lblno.Text;

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_COSTCNTR_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["CC_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");

                Telerik.Web.UI.RadTextBox txt_title = (Telerik.Web.UI.RadTextBox)row.FindControl("TXT_cc_title");
                txt_title.Text = title;

                _dsData.AcceptChanges();


                ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);
            }

        }
        /// <summary>
        /// Same steps as the other lookups: the chosen chart-of-accounts code and title go into
        /// DND_DCN_GL_ACC_CODE and GL_AC_DESC, and the title is shown in TXT_acc_title.
        /// </summary>
        private void VD_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                var accCheck = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                string code = accCheck.Coa_code;
                string title = accCheck.Coa_title;

                var row = (GridViewRow)accCheck.NamingContainer;
                Label lblno = (Label)row.FindControl("lblno");
                string no = lblno.Text;


                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_DCN_GL_ACC_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["GL_AC_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");

                Telerik.Web.UI.RadTextBox txt_title = (Telerik.Web.UI.RadTextBox)row.FindControl("TXT_acc_title");
                txt_title.Text = title;

                _dsData.AcceptChanges();

                ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);
            }

        }
        /// <summary>
        /// Uses the same chart-of-accounts check-list, but writes the account into DND_STAX_ACC and
        /// STAX_DESC and shows the title in TXT_gltax_title.
        /// </summary>
        private void VD_CODE_STAX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                var accCheck = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                string code = accCheck.Coa_code;
                string title = accCheck.Coa_title;

                var row = (GridViewRow)accCheck.NamingContainer;
                Label lblno = (Label)row.FindControl("lblno");
                string no = lblno.Text;


                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_STAX_ACC"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["STAX_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");

                Telerik.Web.UI.RadTextBox txt_title = (Telerik.Web.UI.RadTextBox)row.FindControl("TXT_gltax_title");
                txt_title.Text = title;

                _dsData.AcceptChanges();

                ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(this.TopControl);
            }

        }
        /// <summary>
        /// Header rows get their captions from Parameters. Data rows have their note-type, tax and
        /// SED selectors filled from the detail table row at the same position.
        /// </summary>
        protected void glVchDetail_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // The cell indexes are fixed column positions in the grid markup, so adding or
                // moving a column shifts which header each caption lands on.
                e.Row.Cells[4].Text = Parameters.PAR_COSTCNTNAME;
                e.Row.Cells[22].Text = Parameters.PAR_ANALYSIS1;
                e.Row.Cells[24].Text = Parameters.PAR_ANALYSIS2;
                e.Row.Cells[26].Text = Parameters.PAR_ANALYSIS3;
                e.Row.Cells[28].Text = Parameters.PAR_ANALYSIS4;
                e.Row.Cells[30].Text = Parameters.PAR_ANALYSIS5;
                e.Row.Cells[33].Text = Parameters.PAR_PARTYNAME;
            }

            // Data-row work runs only when glVchDetail.Rows has entries. grid_row_count then picks
            // both the grid row and the DefaultView row.
            if (glVchDetail.Rows.Count > 0)
            {
                try
                {
                    // The note-type dropdown in cell 2 is bound to AP_DRCRNOTE_TYPE (DCN_DESC
                    // shown, DCN_CODE as value) and set to DND_DRCRNT_TYPE. The combos in cells 10
                    // and 15 are set to DND_STAX_TYPE and DND_SED_TYPE of the same detail row.
                    _dsData = (DataSet)ViewState["datacollection"];

                    //dropdown for note type
                    ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataSource = _dsData.Tables["AP_DRCRNOTE_TYPE"];
                    ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataTextField = "DCN_DESC";
                    ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataValueField = "DCN_CODE";
                    ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataBind();
                    ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).SelectedValue = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_DRCRNT_TYPE"].ToString();

                    //dropdown for tax
                    ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[10].Controls[1]).SelectedValue = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_STAX_TYPE"].ToString();

                    //dropdown for sed
                    ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[15].Controls[1]).SelectedValue = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_SED_TYPE"].ToString();

                }
                catch (Exception ex)
                {
                    // Failures are logged and shown like the lookup handlers, and the finally
                    // block still advances the row counter.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    UXUtilities.EnableSave_UndoTopControl(this.TopControl);
                }
                finally
                {
                    // Advanced for every row, even when the block throws, so the index stays
                    // in step with the grid rows.
                    this.grid_row_count++;
                }
            }
        }
        protected void tax_type_drop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the document type rebinds grd_Vchrs at once. It uses the full AP_DRCRNOTE_MST
        /// listing from SelectAll_Listing_CR for the selected type rather than the paged
        /// NeedDataSource path.
        /// </summary>
        protected void doc_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            ds = (DataSet)_voucher.SelectAll_Listing_CR(this.doc_type.SelectedValue).GetMaster();
            this.grd_Vchrs.DataSource = ds.Tables["AP_DRCRNOTE_MST"];
            grd_Vchrs.DataBind();

        }
    }
}
