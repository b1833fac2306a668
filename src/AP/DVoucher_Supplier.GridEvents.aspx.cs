/*
 * Handles the dropdown and grid events of a supplier debit/credit note voucher page. The detail
 * lines live in a DataSet kept in ViewState under "datacollection". Most handlers reload that
 * DataSet into _dsData and filter the AP_DRCRNOTE_DTL DefaultView by DND_TRANSNO, taken from a
 * label in the grid row, to find the line they act on. Most editing handlers then store the
 * DataSet back. The currency handlers fill five rate textboxes from a period-wise or date-wise
 * rate table. Row creation wires each lookup control's setvalue event to a handler that copies the
 * chosen code and title into the row. Adding or deleting a line rebinds glVchDetail from the
 * table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using alroRex.Models;
using alroRex.BL;
using iSherp_Core;
using System.Linq;
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;

namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {

        /// <summary>
        /// Parameters.PAR_EXCH_RATE_BASE chooses the rate source. For any value other than "1" or
        /// "2", the five rate textboxes keep their current text. Rates come from the first row of
        /// the filtered view. If the selected currency has no row, DefaultView[0] throws and the
        /// catch below reports the error. VCHR_DROP_SelectedIndexChanged also calls this method
        /// directly.
        /// </summary>
        protected void CURR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The parameter is compared as a string, so a numeric 1 stored with padding or
                // another format would match neither branch.
                string AutoExRate = Parameters.PAR_EXCH_RATE_BASE;

                if (AutoExRate == "1") // Period Wise
                {
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
                    // For example, a selected value of USD gives the filter CP_CURR_CODE = 'USD'.
                    // The filter stays on this DataView after the method returns, so any later
                    // reader of this table's DefaultView in the same request sees only that
                    // currency.
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + CURR_DROP.SelectedValue + "'";
                    // The five textboxes map one-to-one to the CP_EXCH_RATEREP1 to
                    // CP_EXCH_RATEREP5 columns. A DBNull rate shows as an empty string.
                    CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString();
                    CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString();
                    CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString();
                    CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString();
                    CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString();
                }
                else if (AutoExRate == "2") // Date Wise
                {
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
                    // This is the same lookup as the period-wise branch, but it reads the
                    // date-wise table, whose columns carry the CD_ prefix.
                    _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "CD_CURR_CODE = '" + CURR_DROP.SelectedValue + "'";
                    CURR1_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString();
                    CURR2_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString();
                    CURR3_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString();
                    CURR4_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString();
                    CURR5_TXT.Text = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString();
                }
            }
            catch (Exception ex)
            {
                // The error is logged, shown in lblMessage with the error image instead of the
                // success image, and the save/undo buttons of TopControl are enabled again.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Looks up the chosen voucher type through _VocuherType and, if that type names a
        /// currency, switches the currency dropdown to it and reloads the rates. Nothing here
        /// catches exceptions, so a failed lookup reaches the page.
        /// </summary>
        protected void VCHR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet _queryResult = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
            if (_queryResult.Tables["GL_VCHRTYPE"].DefaultView.Count > 0)
            {
                // A null column reads as "" through ToString, so a voucher type without
                // VT_CURR_CODE leaves the currency selection as it is.
                if ((_queryResult.Tables["GL_VCHRTYPE"].DefaultView.Count > 0) && (!String.IsNullOrEmpty(_queryResult.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString())))
                {
                    CURR_DROP.SelectedValue = _queryResult.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                    // Setting SelectedValue in code does not raise SelectedIndexChanged, so the
                    // rate handler is called by hand to refresh the rate textboxes for the new
                    // currency.
                    CURR_DROP_SelectedIndexChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Appends one blank detail line to AP_DRCRNOTE_DTL, stores the DataSet back in ViewState
        /// and rebinds the grid. glVchDetail_RowCommand calls it for the "AddNew" command.
        /// </summary>
        private void addEmptyRow()
        {
            _dsData = (DataSet)ViewState["datacollection"];
            DataRow newRow = _dsData.Tables["AP_DRCRNOTE_DTL"].NewRow();

            // Company, site, year and period come from UXUtilities, so every new line belongs to
            // the current company, site and period rather than to the voucher header.
            newRow["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
            newRow["DND_SITE_CODE"] = UXUtilities.SiteCode;
            newRow["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
            newRow["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();


            // Text columns start as "" and amount and rate columns as 0. DND_TYPE starts at "1",
            // and DND_STAX_TYPE and DND_SETOFF_TAG start at "0", so none of these columns is left
            // DBNull on the new line.
            newRow["DND_NO"] = "";
            newRow["DND_TYPE"] = "1";
            newRow["DND_DESC"] = "";
            newRow["DND_DRCRNT_TYPE"] = "";
            newRow["DND_GROSSAMT"] = 0;
            newRow["DND_DCN_GL_ACC_CODE"] = "";
            newRow["DND_CC_CODE"] = "";
            newRow["DND_CUST_CODE"] = "";
            newRow["DND_CUST_TYPE"] = "";
            newRow["DND_STAX_ACC"] = "";
            newRow["DND_STAX_TYPE"] = "0";
            newRow["DND_STAX_RATE"] = 0;
            newRow["DND_STAX_AMT"] = 0;
            newRow["DND_VAL_EXCLUD_STAX"] = 0;
            newRow["DND_TAXABLE_AMT"] = 0;
            newRow["DND_STAX_SETOFF"] = 0;
            newRow["DND_SED_ACC"] = "";
            newRow["DND_SED_TYPE"] = "";
            newRow["DND_SED_RATE"] = 0;
            newRow["DND_SED_AMT"] = 0;
            newRow["DND_NET_AMT"] = 0;
            newRow["DND_SETOFF_AMT"] = 0;
            newRow["DND_SETOFF_TAG"] = "0";
            newRow["DND_ANALYSIS1"] = "";
            newRow["DND_ANALYSIS2"] = "";
            newRow["DND_ANALYSIS3"] = "";
            newRow["DND_ANALYSIS4"] = "";
            newRow["DND_ANALYSIS5"] = "";
            newRow["DND_PARTY_CODE"] = "";
            newRow["DND_COSTCNTR_CODE"] = "";

            // This is the table's own RowState column, set to the int value of
            // RowStateInDataBase.NONE. It is separate from the DataRow.RowState that ADO.NET
            // keeps.
            newRow["RowState"] = (int)RowStateInDataBase.NONE;
            //to show description
            newRow["SUPPLIER_DES"] = "";
            // SUPPLIER_DES, SED_DESC, PART_DESC and ANA2_DESC to ANA5_DESC are later filled with
            // the chosen titles by the lookup handlers in this file.
            newRow["GL_AC_DESC"] = "";
            newRow["STAX_DESC"] = "";
            newRow["SED_DESC"] = "";
            newRow["CC_DESC"] = "";
            newRow["PART_DESC"] = "";
            newRow["ANA1_DESC"] = "";
            newRow["ANA2_DESC"] = "";
            newRow["ANA3_DESC"] = "";
            newRow["ANA4_DESC"] = "";
            newRow["ANA5_DESC"] = "";
            // new txn no
            int txn_no = 0;
            // calculate max txn
            if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count>0)
                txn_no = Convert.ToInt32(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("Max([DND_TRANSNO])", string.Empty));
            //add  new txn no
            if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                // The next number is the current maximum plus one. For example, lines numbered 1,
                // 2 and 5 give Max 5, so the new line gets 6; gaps left by deleted lines are not
                // reused.
                newRow["DND_TRANSNO"] = txn_no + 1;
            }
            else
            {
                // An empty table has no maximum for Compute to return, so the first line is
                // numbered 1.
                newRow["DND_TRANSNO"] = 1;
            }

            // The row enters the table only here. Until this line, NewRow gives a detached row
            // that the grid cannot show.
            _dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Add(newRow);
            ViewState["datacollection"] = _dsData;
            this.glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
            // grid_row_count is reset to 0 before every DataBind in this file.
            grid_row_count = 0;
            // Binding a DataTable shows its rows through its DefaultView, so whatever RowFilter is
            // set at bind time decides which lines appear.
            this.glVchDetail.DataBind();
        }

        /// <summary>
        /// Only reloads _dsData from ViewState. A missing entry casts to null without an exception.
        /// An entry of another type throws InvalidCastException, which is reported through the
        /// catch.
        /// </summary>
        private void AddPreRowToDataSet()
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }



        /// <summary>
        /// Deletes the grid line at the index in CommandArgument and keeps a copy of it in a
        /// tblDelete table inside the same DataSet. With a single grid row nothing is deleted, but
        /// the data is still stored and rebound. The alert is shown only when the command name is
        /// not "Delete".
        /// </summary>
        protected void DeleteRow_Command(object sender, CommandEventArgs e)
        {

            try
            {
                _dsData = (DataSet)ViewState["datacollection"];

                // A non-numeric argument throws FormatException. An index beyond glVchDetail.Rows
                // throws ArgumentOutOfRangeException. Both are handled by the catch below.
                int index = Convert.ToInt32(e.CommandArgument);
                // tblDelete is created once, as a copy of AP_DRCRNOTE_DTL with its rows cleared,
                // so it keeps the full column schema. It is added to the DataSet so it goes
                // through ViewState with the rest and gathers removed lines across postbacks.
                DataTable tblDelete = _dsData.Tables.Contains("tblDelete") ? _dsData.Tables["tblDelete"] : new DataTable();
                if (!_dsData.Tables.Contains("tblDelete"))
                {
                    tblDelete = _dsData.Tables["AP_DRCRNOTE_DTL"].Copy();
                    tblDelete.Clear();
                    tblDelete.TableName = "tblDelete";
                    _dsData.Tables.Add(tblDelete);

                }

                if (e.CommandName == "Delete")
                {
                    // This counts the rows rendered in the grid, not the rows in the table.
                    if (glVchDetail.Rows.Count > 1)
                    {

                        GridViewRow row = glVchDetail.Rows[index];

                        Label lbldetailno_ = new Label();
                        // The label holding DND_TRANSNO is found by fixed position: cell 34,
                        // second control. Reordering the grid's columns or that cell's template
                        // breaks this cast. The read through row at the next step yields the same
                        // label.
                        lbldetailno_ = ((Label)glVchDetail.Rows[index].Cells[34].Controls[1]);
                        string str_batch = lbldetailno_.Text;
                        lbldetailno_ = ((Label)row.Cells[34].Controls[1]);
                        str_batch = lbldetailno_.Text;



                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                        // For example, label text 3 gives the filter DND_TRANSNO = '3', which
                        // matches the line this grid row shows.
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_batch + "'";

                        for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            // ImportRow copies each matching line, with its values, into tblDelete
                            // before the line is removed.
                            tblDelete.ImportRow(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i].Row);
                        }

                        // Only the first matching line is marked deleted. DND_TRANSNO comes from
                        // addEmptyRow's max-plus-one numbering, so there is normally one match.
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    // AcceptChanges on the whole DataSet physically removes rows marked Deleted.
                    // It also sets every remaining row in every table, tblDelete included, to
                    // Unchanged, so ADO.NET change tracking no longer records earlier edits.
                    _dsData.AcceptChanges();
                    this.ViewState["datacollection"] = _dsData;
                    // The filter is cleared before binding, because otherwise the grid would show
                    // only the filtered lines.
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    this.glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    this.glVchDetail.DataBind();
                }
                else
                {
                    // The alert is registered as a startup script, so it runs in the browser when
                    // the page reloads.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }


        /// <summary>
        /// The "AddNew" command appends a blank line. The "Delete" command removes the line whose
        /// DND_TRANSNO label matches, but only while the grid shows more than one row; otherwise it
        /// shows an alert. Unlike DeleteRow_Command, this path neither copies the line into
        /// tblDelete nor reassigns the ViewState entry.
        /// </summary>
        protected void glVchDetail_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddNew")
            {
                // AddPreRowToDataSet only reloads _dsData, and addEmptyRow reloads it again
                // itself.
                AddPreRowToDataSet();
                addEmptyRow();
            }
            else if (e.CommandName == "Delete")
            {
                _dsData = (DataSet)ViewState["datacollection"];
                if ((glVchDetail.Rows.Count > 1))
                {

                    // CommandArgument is the index of the row within glVchDetail.Rows. The label
                    // is read from the same fixed cell 34, second control, as in
                    // DeleteRow_Command.
                    int index = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = glVchDetail.Rows[index];

                    Label lbldetailno_ = new Label();
                    lbldetailno_ = ((Label)glVchDetail.Rows[index].Cells[34].Controls[1]);
                    string str_batch = lbldetailno_.Text;

                    lbldetailno_ = ((Label)row.Cells[34].Controls[1]);
                    str_batch = lbldetailno_.Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_batch + "'";

                    // If no line matches the label, nothing is deleted, but changes are still
                    // accepted and the grid is rebound.
                    if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count > 0)
                    {
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    _dsData.AcceptChanges();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    this.glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    this.glVchDetail.DataBind();

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
            }
        }



        /// <summary>
        /// RowCreated runs for every row both on DataBind and when the grid is rebuilt from view
        /// state on postback. That is why the setvalue subscriptions are in place before the lookup
        /// controls raise their events. Each data row's template must contain all eleven controls
        /// with these IDs and types: the as-cast gives null for a missing one, and the subscription
        /// then throws.
        /// </summary>
        protected void glVchDetail_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ChartOfAccountCheckList txtvchcode = e.Row.FindControl("row_ChartOfAccountCheckList") as ChartOfAccountCheckList;
                txtvchcode.setvalue += new EventHandler(VD_CODE_TextChanged);

                ChartOfAccountCheckList txtvchcode_STAX = e.Row.FindControl("row_ChartOfAccountCheckList_STAX") as ChartOfAccountCheckList;
                txtvchcode_STAX.setvalue += new EventHandler(VD_CODE_STAX_TextChanged);

                ChartOfAccountCheckList txtvchcode_SED = e.Row.FindControl("row_ChartOfAccountCheckList_GLSED") as ChartOfAccountCheckList;
                txtvchcode_SED.setvalue += new EventHandler(VD_CODE_SED_TextChanged);

                CostOfCenterCheckList txtcost_center = e.Row.FindControl("CostOfCenterCheckList") as CostOfCenterCheckList;
                txtcost_center.setvalue += new EventHandler(CC_CODE_TextChanged);

                AnayalistCheckList txtWidth_sum = e.Row.FindControl("AnayalistCheckList_1") as AnayalistCheckList;
                txtWidth_sum.setvalue += new EventHandler(Anayalist_TextChanged);

                Anayalist2CheckList txtWidth_sum3 = e.Row.FindControl("Anayalist2CheckList_2") as Anayalist2CheckList;
                txtWidth_sum3.setvalue += new EventHandler(Anayalist2_TextChanged);

                Anayalist3CheckList txtWidth_sum4 = e.Row.FindControl("Anayalist3CheckList_3") as Anayalist3CheckList;
                txtWidth_sum4.setvalue += new EventHandler(Anayalist3_TextChanged);

                Anayalist4CheckList txtWidth_sum5 = e.Row.FindControl("Anayalist4CheckList_4") as Anayalist4CheckList;
                txtWidth_sum5.setvalue += new EventHandler(Anayalist4_TextChanged);

                Anayalist5CheckList txtWidth_sum6 = e.Row.FindControl("Anayalist5CheckList_5") as Anayalist5CheckList;
                txtWidth_sum6.setvalue += new EventHandler(Anayalist5_TextChanged);

                SupplierCheckList txtsupplier = e.Row.FindControl("row_SupplierCheckList") as SupplierCheckList;
                txtsupplier.setvalue += new EventHandler(supplier_TextChanged);

                SubLedgerCheckList txtparty = e.Row.FindControl("SubLedgerCheckList_1") as SubLedgerCheckList;
                txtparty.setvalue += new EventHandler(Party_TextChanged);

             }
        }

        #region grid checklist events

        /// <summary>
        /// Stores the chosen sub-ledger code in DND_PARTY_CODE and its title in PART_DESC on the
        /// matching line, then shows the title in TXT_SUB_title. If no line matches, DefaultView[0]
        /// throws and the catch reports it.
        /// </summary>
        private void Party_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SubLedgerCheckList t1 = (sender as SubLedgerCheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                // The lookup control's NamingContainer is the GridViewRow it sits in, which gives
                // access to that row's lblno label holding DND_TRANSNO.
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                // A blank or whitespace-only code or title is stored as "". The textbox, however,
                // shows ctitle exactly as received.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PARTY_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["PART_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_SUB_title");
                txt.Text = ctitle;
                // AcceptChanges marks the edit as Unchanged before the DataSet is stored back in
                // ViewState.
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }

        /// <summary>
        /// Works like the party handler, but stores the chosen account in DND_SED_ACC and SED_DESC
        /// and shows it in TXT_SED_title. It has no try block, so a missing line or control raises
        /// its exception to the page.
        /// </summary>
        private void VD_CODE_SED_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["datacollection"];
            ChartOfAccountCheckList t1 = (sender as ChartOfAccountCheckList);
            string acccode = t1.Coa_code;
            string ctitle = t1.Coa_title;
            GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
            Label lbl = (Label)(object)gvRow.FindControl("lblno");
            string str_detno = lbl.Text;
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_SED_ACC"] = (!string.IsNullOrWhiteSpace(acccode) ? acccode.ToString() : "");
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["SED_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

            RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_SED_title");
            txt.Text = ctitle;
            _dsData.AcceptChanges();
            this.ViewState["datacollection"] = _dsData;
        }

        /// <summary>
        /// Copies the supplier lookup's Cstsup_code into DND_CUST_CODE and Coa_title into
        /// SUPPLIER_DES, using the same blank-to-"" rule as the other handlers.
        /// </summary>
        private void supplier_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SupplierCheckList t1 = (sender as SupplierCheckList);
                string code = t1.Cstsup_code;
                string ctitle = t1.Coa_title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["SUPPLIER_DES"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");
                // CST_TYPE is copied as given, without the blank check applied to the code and
                // title.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_TYPE"] = t1.CST_TYPE;

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_supplier_title");
                txt.Text = ctitle;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }

        /// <summary>
        /// Writes the fifth analysis code and title to DND_ANALYSIS5 and ANA5_DESC on the line
        /// found by DND_TRANSNO, and shows the title in TXT_ANA5_title.
        /// </summary>
        private void Anayalist5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist5CheckList t1 = (sender as Anayalist5CheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_ANA5_title");
                txt.Text = ctitle;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        /// <summary>
        /// Same steps as the fifth analysis handler, targeting DND_ANALYSIS4, ANA4_DESC and
        /// TXT_ANA4_title.
        /// </summary>
        private void Anayalist4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist4CheckList t1 = (sender as Anayalist4CheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS4"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA4_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_ANA4_title");
                txt.Text = ctitle;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        /// <summary>
        /// Same steps as the fifth analysis handler, targeting DND_ANALYSIS3, ANA3_DESC and
        /// TXT_ANA3_title.
        /// </summary>
        private void Anayalist3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist3CheckList t1 = (sender as Anayalist3CheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS3"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA3_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_ANA3_title");
                txt.Text = ctitle;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        /// <summary>
        /// Same steps as the fifth analysis handler, targeting DND_ANALYSIS2, ANA2_DESC and
        /// TXT_ANA2_title.
        /// </summary>
        private void Anayalist2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist2CheckList t1 = (sender as Anayalist2CheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS2"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA2_DESC"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_ANA2_title");
                txt.Text = ctitle;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        /// <summary>
        /// Works against the GL_VCHRDETAIL table rather than AP_DRCRNOTE_DTL. It writes
        /// VD_ANALYSIS5 and analysis5_desc and shows the title in TXT_analysis5_desc. It neither
        /// calls AcceptChanges nor reassigns the ViewState entry.
        /// </summary>
        private void SubLegr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SubLedgerCheckList t1 = (sender as SubLedgerCheckList);
                string code = t1.Code;
                string ctitle = t1.Title;
                GridViewRow gvRow = (GridViewRow)t1.NamingContainer;
                Label lbl = (Label)(object)gvRow.FindControl("lblno");
                string str_detno = lbl.Text;
                // If the DataSet holds no GL_VCHRDETAIL table, the indexer returns null, and the
                // resulting exception is reported through the catch.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "DND_TRANSNO = '" + str_detno + "'";

                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS5"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"] = (!string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "");

                RadTextBox txt = (RadTextBox)(object)gvRow.FindControl("TXT_analysis5_desc");
                txt.Text = ctitle;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion
    }
}
