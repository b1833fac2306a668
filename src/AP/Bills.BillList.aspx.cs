/*
 * Code-behind for a page that lists bill master records in the gv_lstBills grid, edits reference
 * columns of a second grid (gv_Vch), and collects bill and voucher detail for a selected bill.
 * gv_lstBills gets its data from NeedDataSource, which calls BindGridList. BindGridList fetches
 * the rows through GridPopulationCustomPaging, and FillGridList turns them into an all-string
 * table used as the grid's DataSource. BindGridDocTypeWise does the same through a fetch that also
 * takes a document type, while ReBindGridList binds the table itself and then redirects to the
 * same URL. The fetch and bind methods share the page field _dsGetRecords, and the three
 * TextChanged handlers write to the page field index and to the table kept in ViewState under
 * "ReferenceTable". Errors are logged through ErrorLogger and shown in lblError or lblMessage
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.GL;
using System.Data;
using iSherp_Core;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Copies the text of the edited box into the CAD_POREF column of the ViewState row whose
        /// RowNumber is one more than the grid item's ItemIndex, then stores the table again and
        /// rebinds gv_Vch so the change survives the next postback.
        /// </summary>
        protected void txtPO_TextChanged(object sender, EventArgs e)
        {
            #region Local Variables
            DataTable _dtSource;
            TextBox _po;
            DataRow[] dr;
            GridEditableItem dataItem;
            #endregion

            try
            {
                _po = (TextBox)sender;
                // The table lives in ViewState between postbacks; if "ReferenceTable" was never
                // stored, this yields null and the Select call below throws, which ends in the
                // catch block.
                _dtSource = (DataTable)ViewState["ReferenceTable"];
                // For a box inside a grid edit template the naming container is the grid item; a
                // box placed anywhere else makes this cast throw InvalidCastException, which is
                // caught below.
                dataItem = (GridEditableItem)_po.NamingContainer;
                // This writes to the page field index, so any value it held earlier in the request
                // is overwritten.
                index = dataItem.ItemIndex;

                // ItemIndex counts from 0 while RowNumber counts from 1: item 2 gives the filter
                // "RowNumber=3". If no row matches, dr is empty and nothing is written or rebound.
                string expression = "RowNumber=" + (index + 1);
                dr = _dtSource.Select(expression);

                foreach (DataRow r in dr)
                {
                    r["CAD_POREF"] = _po.Text;
                    // The row must be Unchanged before SetModified can be called on it, so all
                    // pending edits are committed first; afterwards only this row is marked
                    // Modified.
                    _dtSource.AcceptChanges();
                    r.SetModified();
                    // Storing the table back keeps the new value for the next postback, and
                    // rebinding shows it on this response.
                    ViewState["ReferenceTable"] = _dtSource;
                    gv_Vch.DataSource = _dtSource;
                    gv_Vch.DataBind();
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same steps as the PO handler, but the edited text goes into the CAD_GRNREF column of the
        /// matching ViewState row.
        /// </summary>
        protected void txtGrn_TextChanged(object sender, EventArgs e)
        {
            #region Local Variables
            DataTable _dtSource;
            TextBox _Grn;
            DataRow[] dr;
            GridEditableItem dataItem;
            #endregion

            try
            {
                _Grn = (TextBox)sender;
                _dtSource = (DataTable)ViewState["ReferenceTable"];
                dataItem = (GridEditableItem)_Grn.NamingContainer;
                index = dataItem.ItemIndex;

                string expression = "RowNumber=" + (index + 1);
                dr = _dtSource.Select(expression);

                foreach (DataRow r in dr)
                {
                    r["CAD_GRNREF"] = _Grn.Text;
                    _dtSource.AcceptChanges();
                    r.SetModified();
                    ViewState["ReferenceTable"] = _dtSource;
                    gv_Vch.DataSource = _dtSource;
                    gv_Vch.DataBind();
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same steps as the PO handler, but the edited text goes into the CAD_CONTRACTREF column
        /// of the matching ViewState row.
        /// </summary>
        protected void txtCont_TextChanged(object sender, EventArgs e)
        {
            #region Local Variables
            DataTable _dtSource;
            TextBox _cont;
            DataRow[] dr;
            GridEditableItem dataItem;
            #endregion

            try
            {
                _cont = (TextBox)sender;
                _dtSource = (DataTable)ViewState["ReferenceTable"];
                dataItem = (GridEditableItem)_cont.NamingContainer;
                index = dataItem.ItemIndex;

                string expression = "RowNumber=" + (index + 1);
                dr = _dtSource.Select(expression);

                foreach (DataRow r in dr)
                {
                    r["CAD_CONTRACTREF"] = _cont.Text;
                    _dtSource.AcceptChanges();
                    r.SetModified();
                    ViewState["ReferenceTable"] = _dtSource;
                    gv_Vch.DataSource = _dtSource;
                    gv_Vch.DataBind();
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        protected void ddl_StspType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ddl_PrtType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region BillListShowing_C

        //Showing the List of Available Bills - Bindings

        protected void gv_lstBills_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // RadGrid raises this event whenever it needs data, for example on first load, paging,
            // sorting or filtering. BindGridList only sets DataSource, and the grid binds itself
            // once the handler returns.
            BindGridList();
        }

        /// <summary>
        /// Fetches the bill rows and hands them to FillGridList, or clears the grid and shows "No
        /// Record Found" when the first table is empty. If the fetch failed and _dsGetRecords is
        /// still null, reading Tables throws, and the catch below shows that message.
        /// </summary>
        private void BindGridList()
        {
            try
            {
                _dsGetRecords = this.GridPopulationCustomPaging("BM_NO");
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    FillGridList(_dsGetRecords);
                }
                else
                {
                    // An empty string is an empty sequence, so the grid has no items to show.
                    gv_lstBills.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// The argument names a grid column and is then reused to hold that column's current filter
        /// text, so "BM_NO" becomes whatever the user typed into the BM_NO filter, possibly
        /// nothing. The result is assigned to the field _dsGetRecords and also returned.
        /// </summary>
        private DataSet GridPopulationCustomPaging(string bm_no)
        {
            try
            {
                IEnvelope ienvel = new Envelope();

                RadGrid rGrid = gv_lstBills;
                // The filter value is the only input taken from the grid; the page fields company,
                // site, year and period supply the rest of the query.
                bm_no = rGrid.MasterTableView.Columns.FindByUniqueName(bm_no).CurrentFilterValue;

                int currentIndex = rGrid.CurrentPageIndex;
                int pageSize = rGrid.PageSize;

                // The result of GetMaster is cast to DataSet; any other type throws
                // InvalidCastException here, which is handled below.
                _dsGetRecords = (DataSet)bil.GetDetails(bm_no, company, site, year, period).GetMaster();

                // Paging is switched on after the data is fetched; the query returns the full
                // set, so the grid pages this result set itself.
                rGrid.AllowPaging = true;
                rGrid.AllowCustomPaging = false;

            }
            catch (Exception ex)
            {
                // Errors here go to lblMessage with imgerror, while the callers report through
                // lblError. No new value is assigned, so the return gives back whatever
                // _dsGetRecords held before.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return _dsGetRecords;
        }

        //calling bind method doc wise
        private void BindGridDocTypeWise(string doctype)
        {
            // Same as BindGridList, except that the fetch is narrowed by doctype, which is passed
            // on unchanged.
            try
            {
                _dsGetRecords = GridPopulationCustomPagingDocWise("BM_NO", doctype);
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    FillGridList(_dsGetRecords);
                }
                else
                {
                    gv_lstBills.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        //To fetch the data DocWIse
        private DataSet GridPopulationCustomPagingDocWise(string bm_no, string doctype)
        {
            // Mirrors GridPopulationCustomPaging: the column name is replaced by that column's
            // filter text, and the result is stored in _dsGetRecords and also returned.
            try
            {
                IEnvelope ienvel = new Envelope();

                RadGrid rGrid = gv_lstBills;
                bm_no = rGrid.MasterTableView.Columns.FindByUniqueName(bm_no).CurrentFilterValue;

                int currentIndex = rGrid.CurrentPageIndex;
                int pageSize = rGrid.PageSize;

                // Only the added doctype argument differs from the fetch in
                // GridPopulationCustomPaging.
                _dsGetRecords = (DataSet)bil.GetDetailsDocWise(bm_no, company, site, year, period, doctype).GetMaster();

                // As in GridPopulationCustomPaging, the grid pages the full returned set itself.
                rGrid.AllowPaging = true;
                rGrid.AllowCustomPaging = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return _dsGetRecords;
        }

        /// <summary>
        /// Fetches the rows again, builds the same string table as FillGridList, binds gv_lstBills
        /// on its first page and then redirects to the current URL. The redirect discards this
        /// response's page output, so the next request renders the grid through NeedDataSource.
        /// </summary>
        private void ReBindGridList()
        {
            #region Local Variables
            DataTable _dt;
            #endregion

            try
            {
                _dsGetRecords = this.GridPopulationCustomPaging("BM_NO");
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    #region Column Define
                    // The column list must stay in step with FillGridList, since both feed the
                    // same grid. BM_SUPP_CODE and CST_TITLE are declared here, but no value is
                    // copied into them, so they stay DBNull.
                    _dt = new DataTable();
                    _dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_PST_TAG", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_VER_TAG", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_DT", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_CURR_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_TYPE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_VCHR_TYPE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_SUPP_TYPE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_DOCTYPE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_VER_LVL_HIST", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_USR_HIST", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_CREDIT_DAYS", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_PARTY", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_DEPT_CODE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_STAX_INVC_NO", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_STAX_INVC_DT", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_OPNBAL_TAG", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_SALES_TAX_PYBLE", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_PYBL", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                    _dt.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));

                    // This local index hides the page field of the same name within this method;
                    // it starts at 0, so the rows are numbered 1, 2, 3 and so on.
                    int index = 0;
                    string _BM_Dt;

                    DataRow drr = null;
                    foreach (DataRow r in _dsGetRecords.Tables[0].Select())
                    {
                        #region To format the Date
                        //format the bm_dt
                        if (String.IsNullOrEmpty(r["BM_DT"].ToString()))
                        {
                            // A DBNull date gives an empty string from ToString, so a missing date
                            // is shown as blank text.
                            _BM_Dt = "";
                        }
                        else
                        {
                            // The format is applied only when the value is formattable, such as a
                            // DateTime, and gives a two-digit day, a two-digit month and a
                            // four-digit year. A string value passes through unchanged, and "/" is
                            // replaced by the current culture's date separator.
                            _BM_Dt = String.Format("{0:dd/MM/yyyy}", r["BM_DT"]);
                        }
                        #endregion

                        #region To bind the DataRow

                        drr = _dt.NewRow();
                        // The int is stored as text in the string column, so the first row holds
                        // "1".
                        drr["RowNumber"] = index + 1;
                        // Each r[...] read throws ArgumentException if the fetched table has no
                        // column by that name; the catch below then reports it.
                        drr["BM_CO_CODE"] = r["BM_CO_CODE"].ToString();
                        drr["BM_SITE_CODE"] = r["BM_SITE_CODE"].ToString();
                        drr["BM_YEAR"] = r["BM_YEAR"].ToString();
                        drr["BM_PERIOD"] = r["BM_PERIOD"].ToString();
                        drr["BM_PST_TAG"] = r["BM_PST_TAG"].ToString();
                        drr["BM_VER_TAG"] = r["BM_VER_TAG"].ToString();
                        drr["BM_NO"] = r["BM_NO"].ToString();
                        drr["BM_DT"] = _BM_Dt;
                        drr["BM_COSTCNTR_CODE"] = r["BM_COSTCNTR_CODE"].ToString();
                        drr["BM_NARR"] = r["BM_NARR"].ToString();
                        drr["BM_CURR_CODE"] = r["BM_CURR_CODE"].ToString();
                        drr["BM_TYPE"] = r["BM_TYPE"].ToString();
                        drr["BM_VCHR_TYPE"] = r["BM_VCHR_TYPE"].ToString();
                        drr["BM_SUPP_TYPE"] = r["BM_SUPP_TYPE"].ToString();
                        drr["BM_DOCTYPE"] = r["BM_DOCTYPE"].ToString();
                        drr["BM_VCHR_NO"] = r["BM_VCHR_NO"].ToString();
                        drr["BM_VER_LVL_HIST"] = r["BM_VER_LVL_HIST"].ToString();
                        drr["BM_USR_HIST"] = r["BM_USR_HIST"].ToString();
                        drr["BM_CREDIT_DAYS"] = r["BM_CREDIT_DAYS"].ToString();
                        drr["BM_PARTY"] = r["BM_PARTY"].ToString();
                        drr["BM_DEPT_CODE"] = r["BM_DEPT_CODE"].ToString();
                        drr["BM_STAX_INVC_NO"] = r["BM_STAX_INVC_NO"].ToString();
                        drr["BM_STAX_INVC_DT"] = r["BM_STAX_INVC_DT"].ToString();
                        drr["BM_OPNBAL_TAG"] = r["BM_OPNBAL_TAG"].ToString();
                        drr["BM_SALES_TAX_PYBLE"] = r["BM_SALES_TAX_PYBLE"].ToString();
                        drr["BM_EXCLSIV_TXAMT_PYBL"] = r["BM_EXCLSIV_TXAMT_PYBL"].ToString();
                        drr["BD_SALESTAX_AMT"] = r["BD_SALESTAX_AMT"].ToString();
                        drr["BD_GROSS_AMT"] = r["BD_GROSS_AMT"].ToString();

                        _dt.Rows.Add(drr);
                        index++;
                        #endregion
                    }
                    gv_lstBills.DataSource = _dt;
                    // Binding returns to the first page, so any page index left over from earlier
                    // requests does not point past the new row count.
                    gv_lstBills.CurrentPageIndex = 0;
                    gv_lstBills.DataBind();
                    // Response.Redirect ends the request, which throws ThreadAbortException; the
                    // catch below passes it on.
                    Response.Redirect(Request.RawUrl);
                    #endregion
                }
                else
                {
                    gv_lstBills.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
                    // Even with no rows found, the request ends with a redirect to the same URL.
                    Response.Redirect(Request.RawUrl);
                }
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds the same all-string table as ReBindGridList and assigns it as DataSource without
        /// calling DataBind, because its callers run inside NeedDataSource, where the grid binds
        /// itself. The parameter hides the field of the same name.
        /// </summary>
        private void FillGridList(DataSet _dsGetRecords)
        {
            #region Local Variables
            DataTable _dt;
            #endregion

            try
            {
                #region Coloumn Define

                //table defining
                _dt = new DataTable();
                // This column list must match the one in ReBindGridList. As there, BM_SUPP_CODE
                // and CST_TITLE are never filled and stay DBNull.
                _dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_PST_TAG", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_VER_TAG", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_DT", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_CURR_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_TYPE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_VCHR_TYPE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_SUPP_TYPE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_DOCTYPE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_VER_LVL_HIST", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_USR_HIST", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_CREDIT_DAYS", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_PARTY", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_DEPT_CODE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_STAX_INVC_NO", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_STAX_INVC_DT", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_OPNBAL_TAG", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_SALES_TAX_PYBLE", typeof(string)));
                _dt.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_PYBL", typeof(string)));
                _dt.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                _dt.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));
                #endregion

                // Numbering starts at 0 and each row gets index + 1, so rows are numbered from 1
                // in the order Select returns them.
                int index = 0;
                string _BM_Dt;

                DataRow drr = null;
                foreach (DataRow r in _dsGetRecords.Tables[0].Select())
                {
                    #region To format the Date
                    //format the bm_dt
                    if (String.IsNullOrEmpty(r["BM_DT"].ToString()))
                    {
                        // A DBNull date gives an empty string, so a missing date is shown as blank
                        // text.
                        _BM_Dt = "";
                    }
                    else
                    {
                        // A DateTime becomes day/month/year with two-digit day and month, using
                        // the culture's date separator; a string value is passed through as it is.
                        _BM_Dt = String.Format("{0:dd/MM/yyyy}", r["BM_DT"]);
                    }
                    #endregion

                    #region To bind the DataRow
                    drr = _dt.NewRow();
                    drr["RowNumber"] = index + 1;
                    // A source table without any of these column names throws ArgumentException at
                    // that read. The catch then reports it, and DataSource keeps its previous
                    // value.
                    drr["BM_CO_CODE"] = r["BM_CO_CODE"].ToString();
                    drr["BM_SITE_CODE"] = r["BM_SITE_CODE"].ToString();
                    drr["BM_YEAR"] = r["BM_YEAR"].ToString();
                    drr["BM_PERIOD"] = r["BM_PERIOD"].ToString();
                    drr["BM_PST_TAG"] = r["BM_PST_TAG"].ToString();
                    drr["BM_VER_TAG"] = r["BM_VER_TAG"].ToString();
                    drr["BM_NO"] = r["BM_NO"].ToString();
                    drr["BM_DT"] = _BM_Dt;
                    drr["BM_COSTCNTR_CODE"] = r["BM_COSTCNTR_CODE"].ToString();
                    drr["BM_NARR"] = r["BM_NARR"].ToString();
                    drr["BM_CURR_CODE"] = r["BM_CURR_CODE"].ToString();
                    drr["BM_TYPE"] = r["BM_TYPE"].ToString();
                    drr["BM_VCHR_TYPE"] = r["BM_VCHR_TYPE"].ToString();
                    drr["BM_SUPP_TYPE"] = r["BM_SUPP_TYPE"].ToString();
                    drr["BM_DOCTYPE"] = r["BM_DOCTYPE"].ToString();
                    drr["BM_VCHR_NO"] = r["BM_VCHR_NO"].ToString();
                    drr["BM_VER_LVL_HIST"] = r["BM_VER_LVL_HIST"].ToString();
                    drr["BM_USR_HIST"] = r["BM_USR_HIST"].ToString();
                    drr["BM_CREDIT_DAYS"] = r["BM_CREDIT_DAYS"].ToString();
                    drr["BM_PARTY"] = r["BM_PARTY"].ToString();
                    drr["BM_DEPT_CODE"] = r["BM_DEPT_CODE"].ToString();
                    drr["BM_STAX_INVC_NO"] = r["BM_STAX_INVC_NO"].ToString();
                    drr["BM_STAX_INVC_DT"] = r["BM_STAX_INVC_DT"].ToString();
                    drr["BM_OPNBAL_TAG"] = r["BM_OPNBAL_TAG"].ToString();
                    drr["BM_SALES_TAX_PYBLE"] = r["BM_SALES_TAX_PYBLE"].ToString();
                    drr["BM_EXCLSIV_TXAMT_PYBL"] = r["BM_EXCLSIV_TXAMT_PYBL"].ToString();
                    drr["BD_SALESTAX_AMT"] = r["BD_SALESTAX_AMT"].ToString();
                    drr["BD_GROSS_AMT"] = r["BD_GROSS_AMT"].ToString();

                    _dt.Rows.Add(drr);
                    index++;
                    #endregion
                }

                // If any step above throws, this assignment is skipped.
                gv_lstBills.DataSource = _dt;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        # region GetBillDetails_C

        /// <summary>
        /// Returns a DataSet of three copied tables: the selected bill rows, GL_VOUCHERMASTER from
        /// the bill detail fetch and GL_VOUCHER from the voucher fetch. When nothing is selected,
        /// it returns an empty DataSet. When a step fails, it keeps whichever tables were already
        /// added.
        /// </summary>
        private DataSet GetBilldetails()
        {
            DataSet dsCombine = new DataSet();
            try
            {
                #region Getting the ClickedRow

                // GetListSelectedRow supplies the checked rows of the list; its first table must
                // carry the BM_ columns read below.
                DataSet ds_CheckedRow = this.GetListSelectedRow();

                #endregion

                #region To Get Details

                // With no selection, the message goes to lblMessage and the returned DataSet has
                // no tables.
                if (ds_CheckedRow.Tables[0].Rows.Count == 0)
                {
                    lblMessage.Text = "Please Select Any Record";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    lblMessage.Visible = true;
                }
                else
                {

                    DataSet dsBillDet = new DataSet();
                    DataSet dsBillDetDet = new DataSet();
                    DataSet dsVoucher = new DataSet();
                    DataSet dsVoucherDet = new DataSet();
                    DataTable dtbills = new DataTable("AP_BILLMST");
                    DataTable dtvchr = new DataTable("GL_VCHRMASTER");
                    DataTable dtvchrdet = new DataTable("GL_MASTERROW");
                    DataTable dtvchrdetails = new DataTable("GL_VOUCHER");
                    DataTable dtvchrhdr = new DataTable("GL_VOUCHERMASTER");

                    // Only the first selected row is read; any further selected rows do not affect
                    // the detail fetch.
                    string CompCode = ds_CheckedRow.Tables[0].Rows[0]["BM_CO_CODE"].ToString();
                    string Year = ds_CheckedRow.Tables[0].Rows[0]["BM_YEAR"].ToString();
                    string SiteCode = ds_CheckedRow.Tables[0].Rows[0]["BM_SITE_CODE"].ToString();
                    string BillNo = ds_CheckedRow.Tables[0].Rows[0]["BM_NO"].ToString();
                    string Bm_pst_tag = ds_CheckedRow.Tables[0].Rows[0]["BM_PST_TAG"].ToString();
                    string Bm_Ver_tag = ds_CheckedRow.Tables[0].Rows[0]["BM_VER_TAG"].ToString();
                    string VoucherNo = ds_CheckedRow.Tables[0].Rows[0]["BM_VCHR_NO"].ToString();
                    string VoucherType = ds_CheckedRow.Tables[0].Rows[0]["BM_VCHR_TYPE"].ToString();
                    // Convert.ToDecimal throws on DBNull or on text that is not a number, so a
                    // bill without a period ends in the catch block.
                    decimal Period = Convert.ToDecimal(ds_CheckedRow.Tables[0].Rows[0]["BM_PERIOD"]);

                    // Bind the Bill Details
                    dsBillDetDet = (DataSet)bil.GetEditBillDetails(CompCode, SiteCode, Year, Period, BillNo).GetMaster();
                    //Bind the Voucher Details
                    dsVoucher = (DataSet)bil.GetEditVchrDetails(CompCode, SiteCode, Year, Period, VoucherNo, VoucherType).GetMaster();

                    // Looking up a table by name gives null if the fetched set has no such table;
                    // the Copy call below then throws, and the tables added so far stay in
                    // dsCombine.
                    dtvchrhdr = dsBillDetDet.Tables["GL_VOUCHERMASTER"];
                    dtvchrdetails = dsVoucher.Tables["GL_VOUCHER"];

                    dtbills = ds_CheckedRow.Tables[0];
                    // A DataTable can belong to only one DataSet, so copies are added; adding a
                    // table that still belongs to ds_CheckedRow or a fetched set would throw
                    // ArgumentException.
                    dsCombine.Tables.Add(dtbills.Copy());
                    dsCombine.Tables.Add(dtvchrhdr.Copy());
                    dsCombine.Tables.Add(dtvchrdetails.Copy());
                }
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            // The combined set is created before the try block, so the caller always gets a
            // DataSet, never null.
            return dsCombine;
        }
        #endregion
    }
}
