/*
 * Handles the lookup fields and listing grids of a page whose voucher lines live in an
 * AP_DRCRNOTE_DTL table inside a DataSet kept in ViewState under "datacollection". Each lookup
 * handler reloads that set and finds the grid row that raised the event. It narrows the line table
 * to that row's DND_TRANSNO, writes the chosen code and title into the first matching line and the
 * row's title box, then stores the set back. Row binding reads the same set by position to fill
 * each row's type list and combo boxes. The voucher list grid is filled one page at a time from
 * the business layer, filtered by its column filters and the selected document type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using GLSetup;
using iSherp_Core;
using alroRex.App_Code;

namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects are created with each page instance, so a new set exists for
        /// every request.
        /// </summary>
        iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        iSherp_Core.GL.IBLVoucherType _VocuherType = new GLSetup.VoucherType();
        iSherp_Core.AP.IBLVoucher _voucher = new GLSetup.AP.Vocuher_Supplier_BL();
        iSherp_Core.GL.IBLCustomer customer = new GLSetup.Customer_BL();
        iSherp_Core.AP.IBLSupplier_Setup CstSup_BL = new GLSetup.AP.SupplierSetup_BL();
        /// <summary>
        /// Index of the next detail row that glVchDetail_RowDataBound fills, and the position it
        /// reads from the line table's default view.
        /// </summary>
        int grid_row_count = 0;
        iSherp_Core.IEnvelope evn = new Envelope();
        /// <summary>
        /// Only a working copy for the current request; handlers reassign it from ViewState before
        /// use, so this empty DataSet is replaced.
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

        /// <summary>
        /// Runs when the first analysis lookup on a detail row changes; the chosen values go to
        /// DND_ANALYSIS1, ANA1_DESC and TXT_ANA1_title.
        /// </summary>
        private void Anayalist_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloading from ViewState comes first because the field starts as an empty
                // DataSet on each postback, and the table lookup below would fail on it.
                _dsData = (DataSet)this.ViewState["datacollection"];
                // The 'as' cast yields null for any other sender type; reading Code then throws
                // and the catch reports it.
                alroRex.UserControls.CheckLists.AnayalistCheckList ctl = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;

                string Code = ctl.Code;

                string Title = ctl.Title;

                // For a control inside a GridView template, NamingContainer is its GridViewRow,
                // which ties this lookup to one line; that row's lblno label carries the line's
                // transaction number.
                GridViewRow grdRow = (GridViewRow)ctl.NamingContainer;
                Label transNo = (Label)grdRow.FindControl("lblno");
                string num = transNo.Text;
                // Clearing then setting the filter narrows the default view to the matching line.
                // For example, lblno "3" gives the filter DND_TRANSNO = '3', and the filter stays
                // set for the rest of this request.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + num + "'";

                // Only the first matching line is written. If no line matches, DefaultView[0]
                // throws and the catch shows the failure. A blank or whitespace code or title is
                // stored as an empty string.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS1"] = !string.IsNullOrWhiteSpace(Code) ? Code.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA1_DESC"] = !string.IsNullOrWhiteSpace(Title) ? Title.ToString() : "";
                RadTextBox Ana1_txt = (RadTextBox)grdRow.FindControl("TXT_ANA1_title");
                Ana1_txt.Text = Title;
                // AcceptChanges marks the edited row Unchanged, so code that looks for modified
                // rows will not see this edit as pending.
                _dsData.AcceptChanges();

                // Writing the set back to ViewState carries the edit to the next postback.
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown in lblMessage with the error image, and
                // TopControl is passed to UXUtilities.EnableSave_UndoTopControl.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// The RadGrid raises NeedDataSource whenever it needs data for paging, sorting or
        /// filtering. DNM_NO and DNM_TITLE name the columns whose filter values are passed on.
        /// </summary>
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("DNM_NO", "DNM_TITLE", grd_Vchrs, _voucher);
        }

        /// <summary>
        /// Fetches only the current page. The two columns' filter texts, the zero-based page index
        /// and the page size go to the business layer with the selected document type and the
        /// literal "1". The result carries that page's rows as the master and the total record
        /// count as the detail.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.AP.IBLVoucher _bls)
        {
            try
            {
                // This local envelope hides the field of the same name.
                iSherp_Core.IEnvelope evn = new Envelope();
                RadGrid gr1 = GridID;

                string FilterColumnCode_ = FilterColumnCode;
                string FilterColumnDescri_ = FilterColumnDescri;

                // FindByUniqueName returns null for a name not among the columns, so a wrong
                // column name ends in the catch.
                string FilterColumnCode_Value = gr1.MasterTableView.Columns.FindByUniqueName(FilterColumnCode_).CurrentFilterValue;
                string FilterColumnDescri_Value = gr1.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri_).CurrentFilterValue;

                int gcurrentPage = gr1.CurrentPageIndex;
                int gpageSize = gr1.PageSize;

                evn = _bls.GetGridPopulationResult(gcurrentPage, gpageSize, FilterColumnCode_Value, FilterColumnDescri_Value, doc_type.SelectedValue, "1");

                DataSet ds = (DataSet)evn.GetMaster();
                // GetDetail must hold a boxed int; any other type makes this cast throw.
                int recordCount = (int)evn.GetDetail();

                // With custom paging, the pager counts pages from VirtualItemCount. For example,
                // 95 records at page size 10 show 10 pages, even though DataSource holds at most
                // one page of rows.
                gr1.VirtualItemCount = recordCount;
                gr1.AllowPaging = true;
                gr1.AllowCustomPaging = true;
                gr1.DataSource = ds.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with no message shown, and DataSource is left unset
                // for this binding.
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same steps as Anayalist_TextChanged, for the cost centre lookup: code and title go to
        /// DND_COSTCNTR_CODE and CC_DESC, and the title to TXT_cc_title.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)this.ViewState["datacollection"];
                alroRex.UserControls.CheckLists.CostOfCenterCheckList ctl = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;

                string Code = ctl.Coa_code;

                string Title = ctl.Coa_title;

                GridViewRow grdRow = (GridViewRow)ctl.NamingContainer;
                Label transNo = (Label)grdRow.FindControl("lblno");
                string num = transNo.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + num + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_COSTCNTR_CODE"] = !string.IsNullOrWhiteSpace(Code) ? Code.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["CC_DESC"] = !string.IsNullOrWhiteSpace(Title) ? Title.ToString() : "";
                RadTextBox cc_txt = (RadTextBox)grdRow.FindControl("TXT_cc_title");
                cc_txt.Text = Title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Same steps for the account lookup, writing DND_DCN_GL_ACC_CODE, GL_AC_DESC and
        /// TXT_acc_title.
        /// </summary>
        private void VD_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)this.ViewState["datacollection"];
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList ctl = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

                string Code = ctl.Coa_code;

                string Title = ctl.Coa_title;

                GridViewRow grdRow = (GridViewRow)ctl.NamingContainer;
                Label transNo = (Label)grdRow.FindControl("lblno");
                string num = transNo.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + num + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_DCN_GL_ACC_CODE"] = !string.IsNullOrWhiteSpace(Code) ? Code.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["GL_AC_DESC"] = !string.IsNullOrWhiteSpace(Title) ? Title.ToString() : "";
                RadTextBox acc_txt = (RadTextBox)grdRow.FindControl("TXT_acc_title");
                acc_txt.Text = Title;
                _dsData.AcceptChanges();

                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Same steps for the second account lookup of a line, writing DND_STAX_ACC, STAX_DESC and
        /// TXT_gltax_title. It shares the ChartOfAccountCheckList type with VD_CODE_TextChanged, so
        /// which handler runs depends on which control's event it is attached to.
        /// </summary>
        private void VD_CODE_STAX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)this.ViewState["datacollection"];
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList ctl = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

                string Code = ctl.Coa_code;

                string Title = ctl.Coa_title;

                GridViewRow grdRow = (GridViewRow)ctl.NamingContainer;
                Label transNo = (Label)grdRow.FindControl("lblno");
                string num = transNo.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + num + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_STAX_ACC"] = !string.IsNullOrWhiteSpace(Code) ? Code.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["STAX_DESC"] = !string.IsNullOrWhiteSpace(Title) ? Title.ToString() : "";
                RadTextBox acc_txt = (RadTextBox)grdRow.FindControl("TXT_gltax_title");
                acc_txt.Text = Title;
                _dsData.AcceptChanges();

                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        protected void glVchDetail_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The view is read by grid_row_count rather than by e.Row, so this counter must
            // advance exactly once per call and stay in step with the order the rows are bound;
            // the counter is a page field and starts at zero on every request.
            // Column headers take their captions from Parameters, so the cost centre, analysis
            // and party headings follow the configured names rather than fixed text.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Cell positions are fixed, so adding or moving a grid column shifts these
                // captions onto the wrong headers.
                e.Row.Cells[4].Text = Parameters.PAR_COSTCNTNAME;
                e.Row.Cells[22].Text = Parameters.PAR_ANALYSIS1;
                e.Row.Cells[24].Text = Parameters.PAR_ANALYSIS2;
                e.Row.Cells[26].Text = Parameters.PAR_ANALYSIS3;
                e.Row.Cells[28].Text = Parameters.PAR_ANALYSIS4;
                e.Row.Cells[30].Text = Parameters.PAR_ANALYSIS5;
                e.Row.Cells[33].Text = Parameters.PAR_PARTYNAME;
            }
            // Each row fills three controls from the line at the same position in the default
            // view. The type list is rebound to AP_DRCRNOTE_TYPE, showing DCN_DESC with DCN_CODE
            // as the value, and set to DND_DRCRNT_TYPE. The combos in cells 10 and 15 take
            // DND_STAX_TYPE and DND_SED_TYPE. A stored type code that is not among the bound
            // values makes DropDownList.SelectedValue throw out of this handler.
            if (glVchDetail.Rows.Count > 0)
            {
                _dsData = (DataSet)this.ViewState["datacollection"];

                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataSource = _dsData.Tables["AP_DRCRNOTE_TYPE"];
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataTextField = "DCN_DESC";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataValueField = "DCN_CODE";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataBind();
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).SelectedValue =
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_DRCRNT_TYPE"].ToString();
                ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[10].Controls[1]).SelectedValue =
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_STAX_TYPE"].ToString();
                ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[15].Controls[1]).SelectedValue =
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_SED_TYPE"].ToString();
                // Advancing after the fill points the next call at the next row and the next line
                // of the view.
                grid_row_count++;
            }
        }

        protected void tax_type_drop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Rebinds the voucher list with every AP_DRCRNOTE_MST record for the chosen document type.
        /// It calls DataBind directly instead of going through the custom paging in
        /// GridPopulationCustomPaging.
        /// </summary>
        protected void doc_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            ds = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue).GetMaster();
            grd_Vchrs.DataSource = ds.Tables["AP_DRCRNOTE_MST"];
            grd_Vchrs.DataBind();
        }
    }
}
