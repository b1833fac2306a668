/*
 * Keeps a working DataSet in ViewState under "datacollection" and edits its AR_DRCRNOTE_DTL detail
 * rows as the user picks codes in the lookup controls of the detail grid. Each lookup handler
 * loads the DataSet, finds the detail row whose DND_TRANSNO matches the line's "lblno" label,
 * writes a code and a description, shows the title in that line's textbox and stores the DataSet
 * back. The voucher list grid loads one page at a time through GridPopulationCustomPaging, which
 * the grid's NeedDataSource event and the document type dropdown both trigger. Detail rows get
 * their header captions and dropdown selections from the same DataSet as they bind.
 */
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.AR;
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {
        iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        iSherp_Core.GL.IBLVoucherType _VocuherType = new GLSetup.VoucherType();
        IBLDVocuherCustomer _voucher = new GLSetup.AR.DVocuherCustomerBL();
        iSherp_Core.GL.IBLCustomer customer = new GLSetup.Customer_BL();
        IBLSupplier_Setup CstSup_BL = new GLSetup.AP.SupplierSetup_BL();
        



        /// <summary>
        /// Cursor used by glVchDetail_RowDataBound, which uses it as the index into both the grid
        /// rows and the detail DefaultView. A page instance serves a single request, so this starts
        /// at 0 on every postback.
        /// </summary>
        int grid_row_count = 0;
        IEnvelope evn = new Envelope();
        /// <summary>
        /// Each handler replaces this with the copy from ViewState before it reads or writes, so
        /// edits made in one postback reach the next only through ViewState.
        /// </summary>
        DataSet _dsData = new DataSet();
        String action = "";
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
        /// The party chosen on a detail line writes its code and title into the fifth analysis
        /// column of AR_DRCRNOTE_DTL, then shows the title on that line.
        /// </summary>
        private void SubLegr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The DataSet must already be in ViewState; if it is not, the table lookup below
                // throws and the catch block reports the error.
                _dsData = (DataSet)ViewState["datacollection"];
                // The "as" cast gives null for any other sender type, and the next line then
                // throws into the catch block.
                var SupplierCheckList = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
                String code = SupplierCheckList.Cstsup_code;
                String title = SupplierCheckList.Coa_title;

                GridViewRow gvr = (GridViewRow)SupplierCheckList.NamingContainer;

                Label lblSrno = (Label)gvr.FindControl("lblno");
              

                // The label text is the line's transaction number, which is the key used to find
                // the matching detail row.
                string cr_sr_no = lblSrno.Text;

                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                // With this filter, DefaultView[0] is the first detail row whose DND_TRANSNO
                // equals the label. If no row matches, the index throws and the catch block shows
                // the message.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + cr_sr_no + "'";
                // A null or whitespace code is stored as an empty string, so the column is never
                // DBNull after a pick. The textbox below still gets the raw title.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_analysis5 = (RadTextBox)gvr.FindControl("TXT_analysis5_desc");
                TXT_analysis5.Text = title;

                // AcceptChanges marks the edited row as unchanged before the DataSet is saved back
                // to ViewState, so a later save of this DataSet sees no pending changes from this
                // edit.
                _dsData.AcceptChanges();
                ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown on the page with the error icon, the
                // success icon is hidden, and EnableSave_UndoTopControl is called on TopControl.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl); 
            }
        }

        /// <summary>
        /// Same lookup flow as the party picker, but it writes the analysis code and title into
        /// DND_ANALYSIS1 and ANA1_DESC and shows the title in TXT_ANA1_title.
        /// </summary>
        private void Anayalist_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                var AnayalistCheckList = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
                String code = AnayalistCheckList.Code;
                String title = AnayalistCheckList.Title;

                GridViewRow gvr = (GridViewRow)AnayalistCheckList.NamingContainer;

                Label lblSrno = (Label)gvr.FindControl("lblno");
               

                string cr_sr_no = lblSrno.Text;

                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + cr_sr_no + "'";
                // An empty or whitespace pick clears the analysis code to an empty string instead
                // of leaving the old value.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS1"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA1_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ANA1 = (RadTextBox)gvr.FindControl("TXT_ANA1_title");
                TXT_ANA1.Text = title;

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
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The two arguments are the unique names of the grid columns whose filter boxes hold
            // the voucher number and description searches.
            GridPopulationCustomPaging("DNM_NO", "DNM_DESC", grd_Vchrs, _voucher);
        }

        /// <summary>
        /// Loads only the current page of vouchers and tells RadGrid the full row count so its
        /// pager can show every page. It combines the grid's filter text, page index and page size
        /// with the selected document type. On any error it only logs, so the grid gets no new data
        /// source.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLDVocuherCustomer _bls)
        {
            try
            {
                // Local envelope, separate from the page-level field of the same name.
                IEnvelope evn = new Envelope();
                RadGrid GrdMaster = GridID;
                string str_ColumnCode = FilterColumnCode;
                string str_ColumnDesc = FilterColumnDescri;

                string str_FilterColValue = GrdMaster.MasterTableView.Columns.FindByUniqueName(str_ColumnCode).CurrentFilterValue;
                string str_FilterColDescri = GrdMaster.MasterTableView.Columns.FindByUniqueName(str_ColumnDesc).CurrentFilterValue;

                int CurPageIndex = GrdMaster.CurrentPageIndex;
                int CurPageSize = GrdMaster.PageSize;


                // Arguments go in this order: page index, page size, number filter, description
                // filter, document type and the fixed "2".
                evn = _bls.GetGridPopulationResult( CurPageIndex, CurPageSize, str_FilterColValue, str_FilterColDescri, doc_type.SelectedValue,"2");

                DataSet ds = (DataSet)evn.GetMaster();
                // The envelope carries the page's rows as the master and the total number of
                // matching rows as the detail.
                int viewCount = (int)evn.GetDetail();

                // With custom paging the grid builds its pager from VirtualItemCount, not from the
                // rows bound. For example, 95 matches with a page size of 10 gives 10 pages even
                // though only 10 rows are bound.
                GrdMaster.VirtualItemCount = viewCount;
                GrdMaster.AllowPaging = true;
                GrdMaster.AllowCustomPaging = true;
                GrdMaster.DataSource = ds.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Cost centre lookup: writes the code and title into DND_CC_CODE and CC_DESC of the line's
        /// detail row and shows the title in TXT_cc_title.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                var coa = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                String code = coa.Coa_code;
                String title = coa.Coa_title;

                GridViewRow gvr = (GridViewRow)coa.NamingContainer;

                Label lblSrno = (Label)gvr.FindControl("lblno");

                string cr_sr_no = lblSrno.Text;

                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + cr_sr_no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CC_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["CC_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ACC_TITLE = (RadTextBox)gvr.FindControl("TXT_cc_title");
                TXT_ACC_TITLE.Text = title;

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
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Account lookup: writes the chart of account code and title into DND_DCN_GL_ACC_CODE and
        /// GL_AC_DESC and shows the title in TXT_acc_title.
        /// </summary>
        private void VD_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                var coa = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                String code = coa.Coa_code;
                String title = coa.Coa_title;

                GridViewRow gvr = (GridViewRow)coa.NamingContainer;
                

                Label lblSrno = (Label)gvr.FindControl("lblno");

                string cr_sr_no = lblSrno.Text;

                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + cr_sr_no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_DCN_GL_ACC_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["GL_AC_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ACC_TITLE = (RadTextBox)gvr.FindControl("TXT_acc_title");
                TXT_ACC_TITLE.Text = title;
                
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
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Sales tax account lookup: same chart of account control and flow as the account lookup,
        /// but it writes DND_STAX_ACC and STAX_DESC and shows the title in TXT_gltax_title.
        /// </summary>
        private void VD_CODE_STAX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                var coa = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                String code = coa.Coa_code;
                String title = coa.Coa_title;

                GridViewRow gvr = (GridViewRow)coa.NamingContainer;


                Label lblSrno = (Label)gvr.FindControl("lblno");

                string cr_sr_no = lblSrno.Text;

                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + cr_sr_no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_STAX_ACC"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["STAX_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ACC_TITLE = (RadTextBox)gvr.FindControl("TXT_gltax_title");
                TXT_ACC_TITLE.Text = title;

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
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        protected void glVchDetail_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header captions come from Parameters, so cost centre and analysis columns show their
            // configured names.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                e.Row.Cells[4].Text = Parameters.PAR_COSTCNTNAME;
                e.Row.Cells[25].Text = Parameters.PAR_ANALYSIS1;
                e.Row.Cells[27].Text = Parameters.PAR_ANALYSIS2;
                e.Row.Cells[29].Text = Parameters.PAR_ANALYSIS3;
                e.Row.Cells[31].Text = Parameters.PAR_ANALYSIS4;
                e.Row.Cells[33].Text = Parameters.PAR_ANALYSIS5;
                e.Row.Cells[33].Text = Parameters.PAR_PARTYNAME;
            }
            // Each pass binds one grid row, chosen by grid_row_count, and reads values from the
            // detail DefaultView at the same index. Grid rows and view rows must therefore stay in
            // the same order and count.
            if (glVchDetail.Rows.Count > 0)
            {
                // The row's note type dropdown is filled from AP_DRCRNOTE_TYPE, showing DCN_DESC
                // and using DCN_CODE as the value. The stored DND_DRCRNT_TYPE is then selected,
                // and the two combo boxes get the stored sales tax and SED types.
                _dsData = (DataSet)ViewState["datacollection"];

                (((DropDownList)(glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]))).DataSource = _dsData.Tables["AP_DRCRNOTE_TYPE"];
                (((DropDownList)(glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]))).DataTextField = "DCN_DESC";
                (((DropDownList)(glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]))).DataValueField = "DCN_CODE";
                (((DropDownList)(glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]))).DataBind();
                (((DropDownList)(glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]))).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_DRCRNT_TYPE"].ToString();

                (((RadComboBox)(glVchDetail.Rows[grid_row_count].Cells[10].Controls[1]))).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_STAX_TYPE"].ToString();

                (((RadComboBox)(glVchDetail.Rows[grid_row_count].Cells[15].Controls[1]))).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_SED_TYPE"].ToString();

                // Advances to the next row, so the next RowDataBound configures the following grid
                // row.
                grid_row_count += 1;
            }
        }

        protected void tax_type_drop_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the document type rebinds the voucher list through the paged load, starting
        /// from the first page. Like the paged load, it passes "2" to the business layer.
        /// </summary>
        protected void doc_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
          
            ds = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "2").GetMaster();

            // The page index goes back to 0 because the new type's list may have fewer pages than
            // the current index. Rebind raises NeedDataSource, which reloads the list through
            // GridPopulationCustomPaging with the new doc_type value.
            grd_Vchrs.CurrentPageIndex = 0;
            grd_Vchrs.Rebind();
             

        }
         
    }
}
