/*
 * Backs the cash payment list page: it loads payment records into the list grid, edits rows of the
 * detail grid, checks whether a saved cheque may be revised, and gathers the selected payment's
 * data. GridPopulationCustomPaging reads the PAY_NO column filter and fetches records through
 * _cp.GetDetails with the page's company, site, year and period fields, storing them in the shared
 * _dsGetRecords field. BindGridList and FillGridList turn that result into a string-typed table
 * and only set the grid's DataSource, while ReBindGridList binds explicitly and then redirects.
 * Detail rows live in a DataTable kept in ViewState["Cash"] and matched to grid rows through its
 * 1-based lblRowNumber column. ValidateonEdit returns "0" when a revision may go ahead and a
 * message otherwise, and GetChequedetails pairs the selected list row with its payment master.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Telerik.Web.UI.Calendar;
using Telerik.Web.UI.Skins;
using iSherp_Core.GL.BL;
using iSherp_Core.AP;


namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        #region "Events"

        /// <summary>
        /// Runs when the STSP type combo changes inside a detail grid row. The grid item's 0-based
        /// ItemIndex is matched to the 1-based lblRowNumber in ViewState["Cash"], so the third row
        /// (index 2) updates the row with lblRowNumber=3. A value other than "0" with non-empty
        /// text is written to PAYDTL_STSP_TYPE, and the value "0" resets PAYDTL_WHTRATE to "0.00"
        /// instead.
        /// </summary>
        protected void ddl_StspType_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            try
            {
                RadComboBox cmb = (RadComboBox)sender;

                int selectedIndex = 0;
                // ViewState["Cash"] must already hold the detail table; if it is absent dt2 is
                // null, Select throws, and the catch below shows the message.
                DataTable dt2 = (DataTable)ViewState["Cash"];

                if (cmb.SelectedValue != "0")
                {
                    if (!string.IsNullOrEmpty(((ControlItem)cmb.SelectedItem).Text))
                    {
                        // The combo's NamingContainer is expected to be the grid edit item; a
                        // combo placed outside a grid item fails this cast and ends in the catch.
                        GridEditableItem _gridEditFormItem = (GridEditableItem)cmb.NamingContainer;
                        selectedIndex = ((GridItem)_gridEditFormItem).ItemIndex;

                        string TEMP_STSP_TYPE = cmb.SelectedValue;

                        // The filter text is built by concatenation, for example "lblRowNumber=3";
                        // when no row matches, the loop body never runs and nothing is written.
                        foreach (DataRow dr in dt2.Select("lblRowNumber=" + (selectedIndex + 1)))
                        {
                            dr["PAYDTL_STSP_TYPE"] = TEMP_STSP_TYPE;
                            // AcceptChanges first makes every row Unchanged, because
                            // DataRow.SetModified only accepts rows in the Unchanged state;
                            // reversing the two calls would throw for a row that already had
                            // edits.
                            dt2.AcceptChanges();
                            dr.SetModified();
                            // The table is written back to ViewState so the new value survives the
                            // next postback.
                            ViewState["Cash"] = dt2;
                            gv_Cash.DataSource = dt2;
                            // Only the combo is rebound here; the grid gets its DataSource but is
                            // not bound in this branch.
                            cmb.DataBind();
                        }
                    }

                }
                else
                {
                    GridEditableItem _gridEditFormItem = (GridEditableItem)cmb.NamingContainer;
                    selectedIndex = ((GridItem)_gridEditFormItem).ItemIndex;
                    foreach (DataRow dr in dt2.Select("lblRowNumber=" + (selectedIndex + 1)))
                    {
                        // The break limits this loop to one pass, so the reset is applied once per
                        // matching row; with no items in gv_Cash the loop body never runs and
                        // PAYDTL_WHTRATE keeps its old value.
                        foreach (GridDataItem dataItem in gv_Cash.Items)
                        {
                            // The rate is stored as the text "0.00", not as a number.
                            dr["PAYDTL_WHTRATE"] = "0.00";
                            dt2.AcceptChanges();
                            dr.SetModified();
                            ViewState["Cash"] = dt2;
                            gv_Cash.DataSource = dt2;
                            gv_Cash.DataBind();
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in red in lblError; the event does not rethrow, so
                // the page keeps rendering.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }


        }

        /// <summary>
        /// Telerik raises NeedDataSource whenever the grid needs data, for example on paging,
        /// sorting or filtering. BindGridList only assigns DataSource, which is what this event
        /// expects, since the grid binds itself afterwards.
        /// </summary>
        protected void gv_lstPayment_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindGridList();
        }

        protected void txtWhttAmt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Supplies an empty array so the grid renders with no rows instead of failing for lack of
        /// a source.
        /// </summary>
        protected void gv_SCM_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        { gv_SCM.DataSource = new string[] { }; }

        /// <summary>
        /// Same empty source as above, for gv_AP1.
        /// </summary>
        protected void gv_AP1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        { gv_AP1.DataSource = new string[] { }; }

        protected void gv_AP2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        { gv_AP1.DataSource = new string[] { }; }

        #endregion

        #region "Methods"


        /// <summary>
        /// Returns "0" for a new record or when every revision check passes, the first failing
        /// check's message otherwise, and "Error" after an exception. The checks run in a fixed
        /// order: cheque sequence, cancelled status, closed date, user authorization, cheque date,
        /// then reconciled entries. All cheque values come from the first row of GL_CHEQUES, so an
        /// empty table throws and ends as "Error".
        /// </summary>
        private string ValidateonEdit(DataSet _dsPopulateFields)
        {
            try
            {
                // ViewState["isNew"] must be set before this call; unboxing a missing value throws
                // and is reported through the catch.
                bool _isNew = (bool)ViewState["isNew"];
                if (!_isNew)
                {
                    String _Status = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                    decimal _Cheque = Convert.ToDecimal(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                    String _Bank = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                    String _Chq_VchrType = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                    String _Chq_VchrNo = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                    String _ChqType = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                    String _CO = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                    String _Year = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                    int _Per = Convert.ToInt32(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                    DateTime _Date = Convert.ToDateTime(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);

                    #region Knockoff Checking
                    String _TK_YEAR_CHEQUE = "";
                    string _TK_BankCode_CHEQUE = "";
                    string _TK_VCHR_TYPE_CHEQUE = "";
                    decimal _TK_VCHR_CHEQUE = 0;

                    String _YEAR_SRC = "";
                    int _PERIOD_SRC = 0;
                    string _VCHRTYPE_SRC = "";
                    string _VCHRNO_SRC = "";
                    string _TYPE = "";

                    // Fetches knockoff tracking for this company, year, bank, voucher type and
                    // cheque, passing the flag "1".
                    DataSet _GetTrack = (DataSet)vchr.GetEditTrackKnockoff(_CO, _Year, _Bank, _Chq_VchrType, _Cheque, "1").GetMaster();

                    // Only the first tracking row is read; with no rows the locals keep their
                    // empty-string and zero defaults.
                    if (_GetTrack.Tables[0].Rows.Count > 0)
                    {
                        _TK_YEAR_CHEQUE = _GetTrack.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                        _TK_BankCode_CHEQUE = _GetTrack.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                        _TK_VCHR_TYPE_CHEQUE = _GetTrack.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                        _TK_VCHR_CHEQUE = Convert.ToDecimal(_GetTrack.Tables[0].Rows[0]["TK_CHQ_NO"]);

                        _YEAR_SRC = _GetTrack.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                        _PERIOD_SRC = Convert.ToInt32(_GetTrack.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                        _VCHRTYPE_SRC = _GetTrack.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                        _VCHRNO_SRC = _GetTrack.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                        _TYPE = _GetTrack.Tables[0].Rows[0]["TK_TYPE"].ToString();
                    }
                    #endregion

                    #region Cheque Sequence Checking
                    //Cheque Sequence Revision Checking.
                    decimal _LAST_CHEQUE = vchr.ValidateLastCheque(_CO, _Year, _Bank, _Chq_VchrType, _Per, _Chq_VchrNo);
                    // A negative result from ValidateLastCheque is reported as a data error. A
                    // last cheque greater than this one blocks the revision: revising cheque 105
                    // when the last is 110 is refused, while 105 itself passes.
                    if (_LAST_CHEQUE < 0)
                    {
                        return "Database has been corrupted";
                    }
                    else if (_LAST_CHEQUE > _Cheque)
                    {
                        return "You can not revise this cheque beacuse you have created cheque(s) after this.";
                    }

                    //Cheque Number Status Checking.
                    if (_Status == "Cancelled")
                    {
                        return "This cheque has been cancelled and cannot be revised.";
                    }
                    #endregion

                    #region Revise Authorization Checking
                    // Any positive result from CheckClosedDate for the code "00" means the cheque
                    // date falls in a closed period.
                    int _ChequeDateError = vchr.CheckClosedDate(_Date, "00");
                    if (_ChequeDateError > 0)
                    {
                        return "Cheque date" + _Date.ToString() + "has been closed";
                    }

                    // Only the string "0" counts as unauthorized; any other returned value lets
                    // the check pass.
                    String _ChequeEditError = vchr.CheckifUserEditAuthorize(_Chq_VchrType, User);

                    if (_ChequeEditError == "0")
                    {
                        return "You are not authorize to revise this cheque.";
                    }
                    #endregion

                    //Cheque Date Validation
                    if (String.IsNullOrEmpty(dtDate.SelectedDate.ToString()))
                    {
                        return "Error: Cheque Date Cannot be Empty";
                    }

                    #region Reconcile Entry Checking
                    // Looks up a preference row by property code; if no row matches, rows[0]
                    // throws and the method returns "Error". Only the user value "1" turns on the
                    // reconcile check that follows.
                    DataRow[] rows = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                    String Recon = rows[0]["PD_USERVALUE"].ToString();
                    if (Recon == "1")
                    {
                        // A negative count means the lookup failed and a positive count means
                        // reconciled entries exist; both stop the revision, and zero lets it pass.
                        int _Recon = vchr.GetReconciledEntriesCount(_CO, _Chq_VchrType, _Year, _Per, _Chq_VchrNo);
                        if (_Recon < 0)
                        {
                            return "Unexpected error encountered while getting reconcile information from voucher detail.";
                        }
                        else if (_Recon > 0)
                        {
                            return "Voucher has reconciled entries";
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Shows the exception message in lblMessage, switches the error image on and the
                // success image off, and returns "Error" so callers see a result other than "0".
                string _error=ex.Message;
                if (_error != null)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = _error;
                    ErrorLogger.AddError(ex);
                }
                else
                    lblMessage.Text = _error;

                imgerror.Visible = true;
                imgsuccess.Visible = false;

                ErrorLogger.AddError(ex);
                return "Error";

            }
            // Reached both for a new record, which skips every check, and for an existing cheque
            // that passed them all.
            return "0";
        }


        /// <summary>
        /// Fetches records through GridPopulationCustomPaging and hands a non-empty result to
        /// FillGridList. Neither step calls DataBind, which fits its use from NeedDataSource. An
        /// empty result shows "No Record Found" in red.
        /// </summary>
        private void BindGridList()
        {

            try
            {
                // "PAY_NO" is passed as the column's unique name, and the callee swaps it for that
                // column's current filter value.
                _dsGetRecords = this.GridPopulationCustomPaging("PAY_NO");

                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    FillGridList(_dsGetRecords);
                }
                else
                {
                    gv_lstPayment.DataSource = string.Empty;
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
        /// The pay_no argument arrives as a column unique name and is overwritten with that
        /// column's CurrentFilterValue, so the fetch is narrowed by whatever the user typed in the
        /// PAY_NO filter. The company, site, year and period fields complete the query. The result
        /// is also kept in _dsGetRecords, and after an exception the method returns whatever that
        /// field held before.
        /// </summary>
        private DataSet GridPopulationCustomPaging(string pay_no)
        {
            try
            {
                IEnvelope _en = new Envelope();
                RadGrid gridView = gv_lstPayment;
                // FindByUniqueName returns null when no column has that name; reading
                // CurrentFilterValue then throws and lands in the catch.
                pay_no = gridView.MasterTableView.Columns
                   .FindByUniqueName(pay_no).CurrentFilterValue;
                int pageIndex = gridView.CurrentPageIndex;
                int pageSize = gridView.PageSize;

                // GetDetails receives no page index or size, so the set it returns does not depend
                // on the grid's current page.
                _dsGetRecords = (DataSet)_cp.GetDetails(pay_no, company, site, year, period).GetMaster();
                gridView.AllowPaging = true;
                gridView.AllowCustomPaging = true;


            }
            catch (Exception ex)
            {              
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Fail);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }

            // Callers read Tables[0] at once, so a null left here by a failed first fetch makes
            // them throw into their own catch blocks.
            return _dsGetRecords;

        }



        /// <summary>
        /// Builds the same list table as FillGridList, without the last three columns, then binds
        /// it explicitly at page 0 and redirects to the same URL. The redirect makes the browser
        /// reload the page with a fresh request, in both the filled and the empty case.
        /// </summary>
        private void ReBindGridList()
        {

            try
            {
                _dsGetRecords = this.GridPopulationCustomPaging("PAY_NO");
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = new DataTable();

                    dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_VERIFIED", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_POSTED", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_SUPPCODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_SUPPTITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_CHEQUEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_TXABLEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_NARRATION", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_COCODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_SITECODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_PERIOD", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_CHQTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_VCHRTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_VCHRNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_CHQNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_STATUS", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAY_DOCTYPE", typeof(string)));

                    int i = 0;
                    DataRow row = null;

                    // Select() with no filter returns every row of the first table, in table
                    // order.
                    foreach (DataRow dr in _dsGetRecords.Tables[0].Select())
                    {
                        String _PAY_DT;

                        // A database null converts to an empty string, so a missing date shows as
                        // a blank cell.
                        if (String.IsNullOrEmpty(dr["PAY_DT"].ToString()))
                        {
                            _PAY_DT = "";
                        }
                        else
                        {
                            // The dd/MM/yyyy format applies only when the column holds a DateTime;
                            // a string value is not formattable and passes through unchanged.
                            _PAY_DT = String.Format("{0:dd/MM/yyyy}", dr["PAY_DT"]);
                        }

                        row = dt.NewRow();
                        // RowNumber counts from 1 in source order, so the third source row gets 3.
                        row["RowNumber"] = i + 1;
                        row["PAY_VERIFIED"] = dr["PAY_VERIFIED"].ToString();
                        row["PAY_POSTED"] = dr["PAY_POSTED"].ToString();
                        row["PAY_NO"] = dr["PAY_NO"].ToString();
                        row["PAY_DT"] = _PAY_DT;
                        row["PAY_SUPPCODE"] = dr["PAY_SUPPCODE"].ToString();
                        row["PAY_CHEQUEAMT"] = dr["PAY_CHEQUEAMT"].ToString();
                        row["PAYDTL_WHTAMT"] = dr["PAYDTL_WHTAMT"].ToString();
                        row["PAYDTL_TXABLEAMT"] = dr["PAYDTL_TXABLEAMT"].ToString();
                        row["PAY_NARRATION"] = dr["PAY_NARRATION"].ToString();
                        row["PAY_COCODE"] = dr["PAY_COCODE"].ToString();
                        row["PAY_SITECODE"] = dr["PAY_SITECODE"].ToString();
                        row["PAY_YEAR"] = dr["PAY_YEAR"].ToString();
                        row["PAY_PERIOD"] = dr["PAY_PERIOD"].ToString();
                        row["PAY_CHQTYPE"] = dr["PAY_CHQTYPE"].ToString();
                        row["PAY_TYPE"] = dr["PAY_TYPE"].ToString();
                        row["PAY_VCHRTYPE"] = dr["PAY_VCHRTYPE"].ToString();
                        row["PAY_VCHRNO"] = dr["PAY_VCHRNO"].ToString();
                        row["PAY_CHQNO"] = dr["PAY_CHQNO"].ToString();
                        row["PAY_STATUS"] = dr["PAY_STATUS"].ToString();
                        row["PAY_DOCTYPE"] = dr["PAY_DOCTYPE"].ToString();

                        dt.Rows.Add(row);
                        i++;

                    }



                    // The page index is reset to 0 before binding, so the grid opens on its first
                    // page.
                    gv_lstPayment.DataSource = dt;
                    gv_lstPayment.CurrentPageIndex = 0;
                    gv_lstPayment.DataBind();
                    // Response.Redirect ends the response by throwing ThreadAbortException, so the
                    // dedicated catch rethrows it instead of showing it as an error.
                    Response.Redirect(Request.RawUrl);
                }
                else
                {

                    gv_lstPayment.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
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
        /// Copies every source row into a string-typed table that adds PAYDTL_STSP_AMT,
        /// PAYDTL_CHQAMT and BNK_NAME to the list columns, numbering rows from 1. Each listed
        /// column must exist in the source, otherwise the indexer throws and the catch shows the
        /// message. Binding is left to the grid.
        /// </summary>
        private void FillGridList(DataSet _dsGetRecords)
        {
            try
            {
                DataTable dt = new DataTable();

                dt.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_VERIFIED", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_POSTED", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_DT", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_SUPPCODE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_SUPPTITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_CHEQUEAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("PAYDTL_WHTAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("PAYDTL_TXABLEAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_NARRATION", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_COCODE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_SITECODE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_PERIOD", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_CHQTYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_VCHRTYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_VCHRNO", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_CHQNO", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_STATUS", typeof(string)));
                dt.Columns.Add(new DataColumn("PAY_DOCTYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("PAYDTL_STSP_AMT", typeof(string)));
                dt.Columns.Add(new DataColumn("PAYDTL_CHQAMT", typeof(string)));
                dt.Columns.Add(new DataColumn("BNK_NAME", typeof(string)));

                int i = 0;

                DataRow row = null;

                foreach (DataRow dr in _dsGetRecords.Tables[0].Select())
                {
                    String _PAY_DT;

                    if (String.IsNullOrEmpty(dr["PAY_DT"].ToString()))
                    {
                        _PAY_DT = "";
                    }
                    else
                    {
                        _PAY_DT = String.Format("{0:dd/MM/yyyy}", dr["PAY_DT"]);
                    }

                    row = dt.NewRow();
                    row["RowNumber"] = i + 1;
                    row["PAY_VERIFIED"] = dr["PAY_VERIFIED"].ToString();
                    row["PAY_POSTED"] = dr["PAY_POSTED"].ToString();
                    row["PAY_NO"] = dr["PAY_NO"].ToString();
                    row["PAY_DT"] = _PAY_DT;
                    row["PAY_SUPPCODE"] = dr["PAY_SUPPCODE"].ToString();
                    row["PAY_SUPPTITLE"] = dr["PAY_SUPPTITLE"].ToString();
                    row["PAY_CHEQUEAMT"] = dr["PAY_CHEQUEAMT"].ToString();
                    row["PAYDTL_WHTAMT"] = dr["PAYDTL_WHTAMT"].ToString();
                    row["PAYDTL_TXABLEAMT"] = dr["PAYDTL_TXABLEAMT"].ToString();
                    row["PAY_NARRATION"] = dr["PAY_NARRATION"].ToString();
                    row["PAY_COCODE"] = dr["PAY_COCODE"].ToString();
                    row["PAY_SITECODE"] = dr["PAY_SITECODE"].ToString();
                    row["PAY_YEAR"] = dr["PAY_YEAR"].ToString();
                    row["PAY_PERIOD"] = dr["PAY_PERIOD"].ToString();
                    row["PAY_CHQTYPE"] = dr["PAY_CHQTYPE"].ToString();
                    row["PAY_TYPE"] = dr["PAY_TYPE"].ToString();
                    row["PAY_VCHRTYPE"] = dr["PAY_VCHRTYPE"].ToString();
                    row["PAY_VCHRNO"] = dr["PAY_VCHRNO"].ToString();
                    row["PAY_CHQNO"] = dr["PAY_CHQNO"].ToString();
                    row["PAY_STATUS"] = dr["PAY_STATUS"].ToString();
                    row["PAY_DOCTYPE"] = dr["PAY_DOCTYPE"].ToString();
                    row["PAYDTL_STSP_AMT"] = dr["PAYDTL_STSP_AMT"].ToString();
                    row["PAYDTL_CHQAMT"] = dr["PAYDTL_CHQAMT"].ToString();
                    row["BNK_NAME"] = dr["BNK_NAME"].ToString();
                    dt.Rows.Add(row);
                    i++;
                }

                // Only the DataSource is set; the grid binds it itself when called from
                // NeedDataSource.
                gv_lstPayment.DataSource = dt;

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
        /// Takes the rows returned by GetListSelectedRow and, when none are selected, shows a
        /// message and returns an empty DataSet. Otherwise it reads the keys of the first selected
        /// row only, loads the payment master through _cp.GetEditPayMst, and returns copies of the
        /// selected-row table followed by the AP_PAYMENTMST table, in that order.
        /// </summary>
        private DataSet GetChequedetails()
        {

            DataSet _ds = new DataSet();
            try
            {

                DataSet _dsSelectedRow = GetListSelectedRow();

                if (_dsSelectedRow.Tables[0].Rows.Count < 1)
                {
                    lblMessage.Text = "Please Select Any Record";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    lblMessage.Visible = true;
                }
                else
                {
                    DataSet _dsMst = new DataSet();
                    DataSet _dsWHT = new DataSet();
                    DataSet _dsADV = new DataSet();
                    DataSet _dsCCSUP = new DataSet();
                    DataSet _dsCCSUB = new DataSet();
                    DataSet _dsCCWHT = new DataSet();
                    DataSet _dsCCSTSP = new DataSet();

                    DataTable _dtCHQMST = new DataTable("AP_PAYMENTMST");
                    DataTable _dtCHQWHT = new DataTable("GL_CHQWHTDETAIL");
                    DataTable _dtADV = new DataTable("GL_CHQADVICE");
                    DataTable _dtCCSUP = new DataTable("GL_CCSUP");
                    DataTable _dtCCSUB = new DataTable("GL_CCSUB");
                    DataTable _dtCCWHT = new DataTable("GL_CCWHT");
                    DataTable _dtCCSTSP = new DataTable("GL_CCSTSP");
                    DataTable _dtMST = new DataTable("GL_MASTERROW"); 

                    string _CO = _dsSelectedRow.Tables[0].Rows[0]["PAY_COCODE"].ToString();
                    string _paydt = _dsSelectedRow.Tables[0].Rows[0]["PAY_VERIFIED"].ToString();
                    string _vno = _dsSelectedRow.Tables[0].Rows[0]["PAY_NO"].ToString();
                    string _typ = _dsSelectedRow.Tables[0].Rows[0]["PAY_VCHRTYPE"].ToString();
                    // PAY_PERIOD must convert to a number; blank or non-numeric text throws into
                    // the catch.
                    decimal _per = Convert.ToDecimal(_dsSelectedRow.Tables[0].Rows[0]["PAY_PERIOD"]);
                    string _gh = _dsSelectedRow.Tables[0].Rows[0]["PAY_VCHRNO"].ToString();
                    string _year = _dsSelectedRow.Tables[0].Rows[0]["PAY_YEAR"].ToString();



                    _dsMst = (DataSet)_cp.GetEditPayMst(_CO, _year, _per, _vno, _typ, _gh).GetMaster();
                    // If the fetched set has no AP_PAYMENTMST table, this yields null and the Copy
                    // below throws, so the returned set then holds only the selected-row table.
                    _dtCHQMST = _dsMst.Tables["AP_PAYMENTMST"]; 
                    _dtMST = _dsSelectedRow.Tables[0];

                   
                    // Copies are needed because a DataTable may belong to only one DataSet, and
                    // both source tables already belong to _dsSelectedRow and _dsMst; adding them
                    // directly would throw.
                    _ds.Tables.Add(_dtMST.Copy());
                    _ds.Tables.Add(_dtCHQMST.Copy());
                   


                }



            }
            catch (Exception ex)
            {              
                // Failures are logged and shown in red in lblError, and _ds is returned holding
                // whatever tables were added before the exception.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return _ds;

        }
        #endregion

    }
}
