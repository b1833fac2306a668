/*
 * Handles the lookups and the listing grid for a customer debit/credit voucher page. The working
 * data is a DataSet kept in ViewState under "datacollection". Each lookup handler reads that
 * DataSet and filters the AR_DRCRNOTE_DTL table to the transaction number shown in the sender's
 * grid row. It then writes the picked code and title into that record, shows the title in the
 * row's textbox and saves the DataSet back to ViewState. The voucher listing grid uses custom
 * paging through the _voucher business object, filtered by the selected document type.
 * glVchDetail_RowDataBound fills each detail row's dropdowns by matching rows to DefaultView
 * positions with a running counter.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AR 
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {
        //Data Variables
        iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        iSherp_Core.GL.IBLVoucherType _VocuherType = new GLSetup.VoucherType();
        /// <summary>
        /// _voucher serves both the paged listing for grd_Vchrs and the full listing fetched when
        /// the document type changes.
        /// </summary>
        iSherp_Core.AR.IBLDVocuherCustomer _voucher = new GLSetup.AR.DVocuherCustomerBL();
        iSherp_Core.GL.IBLCustomer customer = new GLSetup.Customer_BL();
        iSherp_Core.AP.IBLSupplier_Setup CstSup_BL = new GLSetup.AP.SupplierSetup_BL();

        /// <summary>
        /// Position of the next detail row to fill in glVchDetail_RowDataBound; as an instance
        /// field it starts at 0 for each request and grows by one per bound row.
        /// </summary>
        int grid_row_count = 0;
        iSherp_Core.IEnvelope evn = new iSherp_Core.Envelope();
        /// <summary>
        /// Working copy of the voucher data; every handler here replaces it with the ViewState copy
        /// before editing, so edits always apply to the latest postback state.
        /// </summary>
        System.Data.DataSet _dsData = new System.Data.DataSet();
        string action = "";
        int sucess = 0;
        string autono = "";

        //Flag Variables 
        string gs_CurrentPeriodClosed = "0";
        string gs_POSTED = "1";
        string gs_NO = "0";
        string gs_YES = "1";
        int gi_Normal = 1;
        int ii_systm = 0;
        bool _istrue = false;
        bool _isposted = false;
        #region Suppliers Scripts

        //for Getting Title from Exching Code 
        private void SubLegr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If ViewState holds no "datacollection", this yields null and the table access
                // below throws, which the catch reports.
                _dsData = (DataSet)ViewState["datacollection"];
                string code = "";
                string title = "";
                // The as cast gives null when the sender is not a SupplierCheckList; the property
                // read then throws and ends up in the catch.
                alroRex.UserControls.CheckLists.SupplierCheckList _Suppliers = (sender as alroRex.UserControls.CheckLists.SupplierCheckList);

                code = _Suppliers.Cstsup_code;
                title = _Suppliers.Coa_title;

                // Inside a GridView template the control's NamingContainer is its GridViewRow,
                // which lets FindControl reach the other controls in the same row.
                GridViewRow gv = ((GridViewRow)_Suppliers.NamingContainer);

                Label lbl_No = (Label)gv.FindControl("lblno");
                // The lblno label holds the row's DND_TRANSNO, the key used to find the matching
                // record in the detail table.
                string transno = lbl_No.Text;

                //Defining where clause for datatable
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                // The old filter is cleared first and the view is narrowed to this one record; for
                // transno "3" the filter is DND_TRANSNO = '3'. DefaultView[0] below is the first
                // match, so no match throws and only the first of duplicate numbers is updated.
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";


                //Pupulating Project Datacollection
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = !string.IsNullOrWhiteSpace((code)) ? code.ToString() : "";
                // A blank or whitespace-only code or title is stored as an empty string, so the
                // record never holds whitespace from the lookup.
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = !string.IsNullOrWhiteSpace((title)) ? title.ToString() : "";

                RadTextBox txt_Title1 = (RadTextBox)gv.FindControl("TXT_analysis5_desc");
                // The title is echoed into the row's textbox so the user sees it without a rebind
                // of the grid.
                txt_Title1.Text = title;

                // AcceptChanges sets every row's RowState to Unchanged, so these edits no longer
                // show as modified rows in the DataSet.
                this._dsData.AcceptChanges();
                // Storing the DataSet again makes the new code and title survive to the next
                // postback.
                ViewState["datacollection"] = this._dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                // On any failure the exception is logged, its message is shown as a failure and
                // the error icon replaces the success icon.
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);   //Message Displayed
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

       #endregion
        // END.

        #region Data Sources
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            //Crating central function for grid populationfor the future use
            GridPopulationCustomPaging("DNM_NO", "DNM_TITLE", this.grd_Vchrs, _voucher);
        }
        /// <summary>
        /// Reads the current filter text of the code and description columns and the grid's page
        /// index and size. It asks _bls for just that page plus the total count. VirtualItemCount
        /// lets the pager show every page although only one page is bound; with a count of 57 and a
        /// page size of 10 the pager offers 6 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.AR.IBLDVocuherCustomer _bls)
        {
           try
            {
                string FilterCode = "";
                string FilterDesc = "";
                // This local envelope hides the field of the same name, so the field is not
                // changed here.
                iSherp_Core.IEnvelope evn = new iSherp_Core.Envelope();
                RadGrid GridPaging = GridID;
                string Code = FilterColumnCode;
                string Desc = FilterColumnDescri;

                // FindByUniqueName returns null for an unknown column name; reading
                // CurrentFilterValue then throws and the grid gets no DataSource in this call.
                FilterCode = GridPaging.MasterTableView.Columns.FindByUniqueName(Code).CurrentFilterValue;
                FilterDesc = GridPaging.MasterTableView.Columns.FindByUniqueName(Desc).CurrentFilterValue;

                int CurrentPageIndex, VirtualPageSize;
                CurrentPageIndex = GridPaging.CurrentPageIndex;
                VirtualPageSize = GridPaging.PageSize;

                // The selected document type is passed through so the listing only holds vouchers
                // of the type chosen in doc_type.
                evn = _bls.GetGridPopulationResult(CurrentPageIndex , VirtualPageSize, FilterCode, FilterDesc, this.doc_type.SelectedValue, "1");

                DataSet ds = (DataSet)evn.GetMaster();
                // The envelope carries the page DataSet as master and the total row count as
                // detail; the detail must be a boxed int or this cast throws.
                int count = (int)evn.GetDetail();
                
                GridPaging.VirtualItemCount = count;
                GridPaging.AllowPaging = true;
                GridPaging.AllowCustomPaging = true;

                // Only the first table of the returned DataSet is bound.
                GridPaging.DataSource = ds.Tables[0].DefaultView;

            }

            catch (Exception objExec)
            {
                // Failures here are logged only; unlike the lookup handlers, no message is shown
                // on the page.
                iSherp_Core.ErrorLogger.AddError(objExec);
            }
        }


        #endregion

        #region Cost Center Scripts
        /// <summary>
        /// Same steps as the supplier lookup, but the cost center code and title go to DND_CC_CODE
        /// and CC_DESC and the title is shown in TXT_cc_title.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                string code = "";
                string title = "";
                alroRex.UserControls.CheckLists.CostOfCenterCheckList _cstctr = (sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList);

                // The cost center check list exposes its values through Coa_code and Coa_title.
                code = _cstctr.Coa_code;
                title = _cstctr.Coa_title;

                GridViewRow gv = ((GridViewRow)_cstctr.NamingContainer);

                Label lbl_No = (Label)gv.FindControl("lblno");
                string transno = lbl_No.Text;

                //Defining where clause for datatable
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";


                //Pupulating Project Datacollection
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CC_CODE"] = !string.IsNullOrWhiteSpace((code)) ? code.ToString() : "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["CC_DESC"] = !string.IsNullOrWhiteSpace((title)) ? title.ToString() : "";

                RadTextBox txt_Title1 = (RadTextBox)gv.FindControl("TXT_cc_title");
                txt_Title1.Text = title;

                this._dsData.AcceptChanges();
                ViewState["datacollection"] = this._dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);   //Message Displayed
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        #endregion

        #region A/c SAves Scripts
        //for populting the chart of account 
        private void VD_CODE_TextChanged(object sender, EventArgs e)
        {
            // Puts the picked account's code into DND_DCN_GL_ACC_CODE and its title into
            // GL_AC_DESC and TXT_acc_title, using the same filter-by-transaction-number steps as
            // the other lookups.
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                string code = "";
                string title = "";
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList _chartofaccount = (sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList);

                code = _chartofaccount.Coa_code;
                title = _chartofaccount.Coa_title;

                GridViewRow gv = ((GridViewRow)_chartofaccount.NamingContainer);

                Label lbl_No = (Label)gv.FindControl("lblno");
                string transno = lbl_No.Text;

                //Defining where clause for datatable
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";


                //Pupulating Project Datacollection
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_DCN_GL_ACC_CODE"] = !string.IsNullOrWhiteSpace((code)) ? code.ToString() : "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["GL_AC_DESC"] = !string.IsNullOrWhiteSpace((title)) ? title.ToString() : "";

                RadTextBox txt_Title1 = (RadTextBox)gv.FindControl("TXT_acc_title");
                txt_Title1.Text = title;

                this._dsData.AcceptChanges();
                ViewState["datacollection"] = this._dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);   //Message Displayed
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        //for populting the chart of account wrt Sales tax A/c
        private void VD_CODE_STAX_TextChanged(object sender, EventArgs e)
        {
            // Uses the same ChartOfAccountCheckList type as VD_CODE_TextChanged but targets
            // DND_STAX_ACC, STAX_DESC and TXT_gltax_title. The handler attached to a control alone
            // decides which account column it fills.
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                string code = "";
                string title = "";
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList _chartofaccount = (sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList);
                code = _chartofaccount.Coa_code;
                title = _chartofaccount.Coa_title;

                GridViewRow gv = ((GridViewRow)_chartofaccount.NamingContainer);

                Label lbl_No = (Label)gv.FindControl("lblno");
                string transno = lbl_No.Text;

                //Defining where clause for datatable
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";


                //Pupulating Project Datacollection
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_STAX_ACC"] = !string.IsNullOrWhiteSpace((code)) ? code.ToString() : "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["STAX_DESC"] = !string.IsNullOrWhiteSpace((title)) ? title.ToString() : "";

                RadTextBox txt_Title1 = (RadTextBox)gv.FindControl("TXT_gltax_title");
                txt_Title1.Text = title;

                this._dsData.AcceptChanges();
                ViewState["datacollection"] = this._dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);   //Message Displayed
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion

        #region Vchr Detail Populating script
        /// <summary>
        /// On the header row, fixed cell positions get captions from Parameters, so these indexes
        /// must match the column order of glVchDetail. For other rows, the row at grid_row_count
        /// gets its note type list bound from AP_DRCRNOTE_TYPE. Its tax and excise selections are
        /// also copied from the DefaultView record at the same position.
        /// </summary>
        protected void glVchDetail_RowDataBound(object sender, GridViewRowEventArgs e)
        {
         //For First time caption changin needs to change
         if (e.Row.RowType == DataControlRowType.Header)
         {
            e.Row.Cells[4].Text = iSherp_Core.Parameters.PAR_COSTCNTNAME;
            e.Row.Cells[25].Text = iSherp_Core.Parameters.PAR_ANALYSIS1;
            e.Row.Cells[27].Text = iSherp_Core.Parameters.PAR_ANALYSIS2;
            e.Row.Cells[29].Text = iSherp_Core.Parameters.PAR_ANALYSIS3;
            e.Row.Cells[31].Text = iSherp_Core.Parameters.PAR_ANALYSIS4;
            e.Row.Cells[33].Text = iSherp_Core.Parameters.PAR_ANALYSIS5;
            e.Row.Cells[33].Text = iSherp_Core.Parameters.PAR_PARTYNAME;
         }
         // Controls[1] is taken as the input control inside each template cell; adding or removing
         // controls in those cells shifts this index.
         if (glVchDetail.Rows.Count > 0)
            {
                // The DataSet is reloaded from ViewState for every bound row, so each row reads
                // the same saved state.
                _dsData = (DataSet)ViewState["datacollection"];
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataSource = _dsData.Tables["AP_DRCRNOTE_TYPE"];

                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataTextField = "DCN_DESC";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataValueField = "DCN_CODE";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).DataBind();
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[2].Controls[1]).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_DRCRNT_TYPE"].ToString();
                ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[10].Controls[1]).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_STAX_TYPE"].ToString();
                 ((RadComboBox)glVchDetail.Rows[grid_row_count].Cells[15].Controls[1]).SelectedValue = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[grid_row_count]["DND_SED_TYPE"].ToString();

                // The counter moves on so the next call fills the next row. This keeps grid rows
                // aligned with DefaultView positions only while both list the same records in the
                // same order. Setting a DropDownList SelectedValue that is not in its bound list
                // throws, and nothing here catches it.
                grid_row_count++;
            }
        }
        #endregion

        #region Property Dropdowns
        protected void tax_type_drop_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Changing the document type rebinds the listing grid through the paged fetch.
        /// </summary>
        protected void doc_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            ds = (DataSet)_voucher.SelectAll_Listing(this.doc_type.SelectedValue, "1").GetMaster();

            // Rebind raises NeedDataSource, whose handler reads doc_type.SelectedValue at that
            // moment, so the new type drives the paged query.
            this.grd_Vchrs.Rebind();
        }

        /// <summary>
        /// Fills the first analysis field: DND_ANALYSIS1 and ANA1_DESC get the picked code and
        /// title, which this check list exposes as Code and Title rather than Coa_code and
        /// Coa_title.
        /// </summary>
        private void Anayalist_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                string code = "";
                string title = "";
                alroRex.UserControls.CheckLists.AnayalistCheckList _suppliers = (sender as alroRex.UserControls.CheckLists.AnayalistCheckList);

                code = _suppliers.Code;
                title = _suppliers.Title;

                GridViewRow gv = ((GridViewRow)_suppliers.NamingContainer);

                Label lbl_No = (Label)gv.FindControl("lblno");
                string transno = lbl_No.Text;

                //Defining where clause for datatable
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                // As in the other lookups, a missing transaction number makes DefaultView[0] throw
                // and the catch reports it; only the first matching record is changed.
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";


                //Pupulating Project Datacollection
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS1"] = !string.IsNullOrWhiteSpace((code)) ? code.ToString() : "";
                this._dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA1_DESC"] = !string.IsNullOrWhiteSpace((title)) ? title.ToString() : "";

                RadTextBox txt_Title1 = (RadTextBox)gv.FindControl("TXT_ANA1_title");
                txt_Title1.Text = title;

                this._dsData.AcceptChanges();
                ViewState["datacollection"] = this._dsData;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failed);   //Message Displayed
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        #endregion
    }
}
