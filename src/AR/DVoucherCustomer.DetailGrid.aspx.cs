 /*
  * Keeps the detail lines of a voucher in the table AR_DRCRNOTE_DTL, inside a DataSet stored in
  * ViewState under "datacollection". Every handler here loads that DataSet into the page field
  * _dsData, changes it, and stores it back. Rows are matched to grid rows by DND_TRANSNO, not by
  * grid position: addEmptyRow numbers each new line as max+1, the delete paths read the number
  * from a label in the clicked row, and the lookup handlers read it from the row's "lblno" label.
  * glVchDetail_RowCreated wires each row's lookup controls to the handlers that copy a picked code
  * and title into that row. The currency and voucher-type drop-downs fill five exchange-rate text
  * boxes from rate tables held in the same DataSet.
  */
 using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.GL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using alroRex.UserControls.CheckLists;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlTypes;
using Telerik.Web.UI;
using AjaxControlToolkit;
using GLSetup;

namespace alroRex.AR
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// Fills CURR1_TXT to CURR5_TXT with the five exchange-rate columns of the first rate row
        /// for the selected currency. PAR_EXCH_RATE_BASE picks the table: "1" uses
        /// GL_CURRPERIODWISE, "2" uses GL_CURRDATEWISE, and any other value leaves the text boxes
        /// unchanged. VCHR_DROP_SelectedIndexChanged also calls this method directly.
        /// </summary>
        protected void CURR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                String temp = Parameters.PAR_EXCH_RATE_BASE;
                if (temp == "1")
                {
                    _dsData = (DataSet)ViewState["datacollection"];
                    // The filter is cleared and then set, so it replaces whatever an earlier
                    // handler left on this shared DefaultView. It stays set after the method
                    // returns, so later readers of the view in the same request see only this
                    // currency.
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + CURR_DROP.SelectedValue + "'";
                    // If no rate row exists for the selected currency, DefaultView[0] throws. The
                    // catch below then shows the exception text as a warning, and the text boxes
                    // assigned before the throw keep their new values.
                    CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString();
                    CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString();
                    CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString();
                    CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString();
                    CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString();
                }
                else if (temp == "2")
                {
                    // This branch follows the same steps as the period-wise branch, using the CD_
                    // columns of the date-wise table.
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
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
                // This error block also appears in the other handlers. It logs the exception,
                // shows its message in lblMessage as a warning, shows the error image, hides the
                // success image and calls EnableSave_UndoTopControl on TopControl.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Loads the voucher type chosen in VCHR_DROP. If that type has a non-empty VT_CURR_CODE,
        /// the method selects that currency and then calls the currency handler itself, because
        /// setting SelectedValue in code does not raise SelectedIndexChanged.
        /// </summary>
        protected void VCHR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet vchrTypeDs = ((DataSet)(_VocuherType.GetAllVoucherTypeById(this.VCHR_DROP.SelectedValue).GetMaster()));

            // The Count test comes first, and && short-circuits, so DefaultView[0] is read only
            // when the lookup returned at least one row.
            if (vchrTypeDs.Tables["GL_VCHRTYPE"].DefaultView.Count > 0 && !string.IsNullOrEmpty(vchrTypeDs.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
            {
                this.CURR_DROP.SelectedValue = vchrTypeDs.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                CURR_DROP_SelectedIndexChanged(sender, e);
            }
        }

        #region "Method"

        /// <summary>
        /// Appends one blank detail line to AR_DRCRNOTE_DTL, saves the DataSet back to ViewState
        /// and rebinds the grid. Company, site, year and period come from UXUtilities. The
        /// remaining columns get empty strings, zeros or fixed codes instead of DBNull.
        /// </summary>
        private void addEmptyRow()
        {
            _dsData = (DataSet)ViewState["datacollection"];

            DataRow dr1 = _dsData.Tables["AR_DRCRNOTE_DTL"].NewRow();
            dr1["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
            dr1["DND_SITE_CODE"] = UXUtilities.SiteCode;
            dr1["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
            dr1["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
            dr1["DND_NO"] = "";
            dr1["DND_TYPE"] = "1";
            dr1["DND_DESC"] = "";
            dr1["DND_DRCRNT_TYPE"] = "";
            dr1["DND_GROSSAMT"] = 0;
            dr1["DND_DCN_GL_ACC_CODE"] = "";
            dr1["DND_CC_CODE"] = "";
            dr1["DND_CUST_CODE"] = "";
            dr1["DND_CUST_TYPE"] = "";
            dr1["DND_STAX_ACC"] = "";
            dr1["DND_STAX_TYPE"] = "0";
            dr1["DND_STAX_RATE"] = 0;
            dr1["DND_STAX_AMT"] = 0;
            dr1["DND_VAL_EXCLUD_STAX"] = 0;
            dr1["DND_TAXABLE_AMT"] = 0;
            dr1["DND_STAX_SETOFF"] = 0;
            dr1["DND_SED_ACC"] = "";
            dr1["DND_SED_TYPE"] = "";
            dr1["DND_SED_RATE"] = 0;
            dr1["DND_SED_AMT"] = 0;
            dr1["DND_NET_AMT"] = 0;
            dr1["DND_SETOFF_AMT"] = 0;
            dr1["DND_SETOFF_TAG"] = "0";
            dr1["DND_ANALYSIS1"] = "";
            dr1["DND_ANALYSIS2"] = "";
            dr1["DND_ANALYSIS3"] = "";
            dr1["DND_ANALYSIS4"] = "";
            dr1["DND_ANALYSIS5"] = "";
            dr1["DND_PARTY_CODE"] = "";
            // RowState here is a data column of the table, set to 0. It is not the
            // DataRow.RowState property.
            dr1["RowState"] = 0;
            dr1["SUPPLIER_DES"] = "";
            dr1["GL_AC_DESC"] = "";
            dr1["STAX_DESC"] = "";
            dr1["SED_DESC"] = "";
            dr1["CC_DESC"] = "";
            dr1["PART_DESC"] = "";
            dr1["ANA1_DESC"] = "";
            dr1["ANA2_DESC"] = "";
            dr1["ANA3_DESC"] = "";
            dr1["ANA4_DESC"] = "";
            dr1["ANA5_DESC"] = "";

            // New lines are numbered one above the current maximum DND_TRANSNO. For example,
            // existing numbers 1, 2 and 5 give 6, and an empty table gives 1. Because the delete
            // paths call AcceptChanges, deleted rows drop out of the max. After 5 is deleted from
            // {1, 2, 5}, the next number is 3, so a gap below the maximum is never refilled.
            int maxval = 0;
            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
                maxval = Convert.ToInt32(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("max([DND_TRANSNO])", string.Empty));
            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                dr1["DND_TRANSNO"] = maxval + 1;
            }
            else
            {
                dr1["DND_TRANSNO"] = 1;
            }


            // The row is added before the DataSet is stored, so the ViewState copy includes it.
            // grid_row_count is reset to 0 before this rebind, as it is before the rebinds in the
            // delete paths.
            _dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Add(dr1);
            ViewState["datacollection"] = _dsData;
            glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
            grid_row_count = 0;
            glVchDetail.DataBind();
        }

        /// <summary>
        /// Its only effect is to reload _dsData from ViewState. The "AddNew" command calls it just
        /// before addEmptyRow, which reloads _dsData again itself.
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Handles a "Delete" command by finding the detail line whose DND_TRANSNO matches the
        /// clicked grid row. It copies that line into tblDelete, removes it, saves the DataSet and
        /// rebinds the grid. The removal happens only while the grid shows more than one row, so
        /// the last remaining line is kept.
        /// </summary>
        protected void DeleteRow_Command(Object sender, CommandEventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                int rowIndex = Convert.ToInt32(e.CommandArgument);
                DataTable dt = new DataTable();

                // tblDelete is created on first use as a copy of the detail table with its rows
                // cleared, which gives it the same columns and no rows. Because it lives in
                // _dsData, it is saved to ViewState and keeps collecting removed lines across
                // postbacks.
                if (!_dsData.Tables.Contains("tblDelete"))
                {

                    dt = _dsData.Tables["AR_DRCRNOTE_DTL"].Copy();
                    dt.Clear();
                    dt.TableName = "tblDelete";
                    _dsData.Tables.Add(dt);
                }
                dt = _dsData.Tables["tblDelete"];

                string sNo;
                if (e.CommandName == "Delete")
                {
                    #region " Delete "
                    if (this.glVchDetail.Rows.Count > 1)
                    {
                        GridViewRow row = glVchDetail.Rows[rowIndex];

                        // The line number is the Text of the Label at Controls[1] of cell 32 in
                        // the clicked row. For example, if clicked grid row 0 shows "3", the table
                        // row with DND_TRANSNO 3 is the one removed.
                        sNo = ((Label)this.glVchDetail.Rows[rowIndex].Cells[32].Controls[1]).Text;

                        sNo = ((Label)row.Cells[32].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + sNo + "'";
                        // Every view row that matches is imported into tblDelete, but only
                        // DefaultView[0] is deleted. When the numbers are unique, as the max+1
                        // rule keeps them, both affect the same single row.
                        for (int k = 0; k < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; k++)
                        {
                            dt.ImportRow(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k].Row);
                        }
                        // DataRowView.Delete only marks the row as deleted. The AcceptChanges call
                        // below removes it physically, so later row counts and max(DND_TRANSNO) no
                        // longer see it.
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    // This also runs when the grid had only one row. In that case nothing is
                    // removed, but the DataSet is still saved and the grid rebound.
                    _dsData.AcceptChanges();
                    ViewState["datacollection"] = _dsData;
                    // The filter is cleared before binding because a bound DataTable is read
                    // through its DefaultView. Leaving the filter set would make the grid show
                    // only the filtered rows.
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    glVchDetail.DataBind();
                    #endregion
                }
                else
                {
                    // The alert appears only for a command name other than "Delete". The
                    // single-row case above produces no alert here.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Handles the grid's commands. "AddNew" appends a blank line. "Delete" removes the line
        /// whose DND_TRANSNO matches the clicked row, without copying it to tblDelete, and shows an
        /// alert instead when only one grid row is left.
        /// </summary>
        protected void glVchDetail_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddNew")
            {
                AddPreRowToDataSet();
                addEmptyRow();

            }
            else if (e.CommandName == "Delete")
            {
                #region " Delete "
                // _dsData is the same object that ViewState holds during this request. The
                // deletion below is therefore saved with ViewState even though the object is not
                // assigned back.
                _dsData = (DataSet)ViewState["datacollection"];
                if (this.glVchDetail.Rows.Count > 1)
                {
                    int rowIndex = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = glVchDetail.Rows[rowIndex];
                    string sNo = ((Label)this.glVchDetail.Rows[rowIndex].Cells[32].Controls[1]).Text;
                    sNo = ((Label)row.Cells[32].Controls[1]).Text;
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + sNo + "'";
                    // The Count test means a number with no matching row deletes nothing, instead
                    // of throwing on DefaultView[0].
                    if (_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count > 0)
                    {
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    _dsData.AcceptChanges();

                    glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    glVchDetail.DataBind();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
                #endregion
            }
        }





        #endregion

        /// <summary>
        /// For each data row, finds the row's lookup controls by ID and subscribes a handler to
        /// each control's setvalue event. GridView raises RowCreated both when it binds and when it
        /// rebuilds rows from ViewState on postback, so the handlers are attached again before the
        /// controls raise their events.
        /// </summary>
        protected void glVchDetail_RowCreated(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    #region GL ChartOfAccountCheckList
                    // If FindControl misses an ID, the "as" cast yields null and the following +=
                    // throws. The catch below then reports it, and the controls after it in that
                    // row stay unwired.
                    ChartOfAccountCheckList ChartOfAccountCheckList = e.Row.FindControl("row_ChartOfAccountCheckList") as ChartOfAccountCheckList;
                    ChartOfAccountCheckList.setvalue += new EventHandler(VD_CODE_TextChanged);
                    ChartOfAccountCheckList ChartOfAccountCheckList_STAX = e.Row.FindControl("row_ChartOfAccountCheckList_STAX") as ChartOfAccountCheckList;
                    ChartOfAccountCheckList_STAX.setvalue += new EventHandler(VD_CODE_STAX_TextChanged);
                    ChartOfAccountCheckList ChartOfAccountCheckList_SED = e.Row.FindControl("row_ChartOfAccountCheckList_GLSED") as ChartOfAccountCheckList;
                    ChartOfAccountCheckList_SED.setvalue += new EventHandler(VD_CODE_SED_TextChanged);
                    #endregion
                    #region CostOfCenterCheckList
                    CostOfCenterCheckList CostOfCenterCheckList = e.Row.FindControl("CostOfCenterCheckList") as CostOfCenterCheckList;
                    CostOfCenterCheckList.setvalue += new EventHandler(CC_CODE_TextChanged);
                    #endregion

                    #region Analis1
                    AnayalistCheckList an1 = e.Row.FindControl("AnayalistCheckList_1") as AnayalistCheckList;
                    an1.setvalue += new EventHandler(Anayalist_TextChanged);
                    #endregion
                    #region Anlysis2
                    Anayalist2CheckList an2 = e.Row.FindControl("Anayalist2CheckList_2") as Anayalist2CheckList;
                    an2.setvalue += new EventHandler(Anayalist2_TextChanged);
                    #endregion
                    #region Anlysis3
                    Anayalist3CheckList an3 = e.Row.FindControl("Anayalist3CheckList_3") as Anayalist3CheckList;
                    an3.setvalue += new EventHandler(Anayalist3_TextChanged);
                    #endregion
                    #region Anlysis4
                    Anayalist4CheckList an4 = e.Row.FindControl("Anayalist4CheckList_4") as Anayalist4CheckList;
                    an4.setvalue += new EventHandler(Anayalist4_TextChanged);
                    #endregion
                    #region Anlysis5
                    Anayalist5CheckList an5 = e.Row.FindControl("Anayalist5CheckList_5") as Anayalist5CheckList;
                    an5.setvalue += new EventHandler(Anayalist5_TextChanged);
                    #endregion
                    #region Supplier/customer
                    SupplierCheckList SuppCheckList = e.Row.FindControl("row_SupplierCheckList") as SupplierCheckList;
                    SuppCheckList.setvalue += new EventHandler(supplier_TextChanged);
                    #endregion
                    #region Party/SubLedger
                    SubLedgerCheckList SubLedgerCheckList = e.Row.FindControl("SubLedgerCheckList_1") as SubLedgerCheckList;
                    SubLedgerCheckList.setvalue += new EventHandler(Party_TextChanged);
                    #endregion
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
            }

        }

        /// <summary>
        /// Copies the code and title chosen in the row's sub-ledger lookup into DND_PARTY_CODE and
        /// PART_DESC. The target is the table row whose DND_TRANSNO equals the "lblno" label of the
        /// same grid row. The title is also shown in TXT_SUB_title.
        /// </summary>
        private void Party_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SubLedgerCheckList gv = sender as SubLedgerCheckList;
                string code = gv.Code;
                string title = gv.Title;

                // A control inside a GridView template has the GridViewRow as its NamingContainer,
                // so sibling controls of the same row can be found from it.
                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                // A null, empty or whitespace code is stored as "". For example, " " becomes "".
                // The title is shown in the text box as received, without this step.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PARTY_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["PART_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_SUB_title = (RadTextBox)gvr.FindControl("TXT_SUB_title");
                TXT_SUB_title.Text = title;
                // AcceptChanges leaves the edited row in the Unchanged state before the DataSet is
                // stored back to ViewState.
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Stores the chosen account code and title in DND_SED_ACC and SED_DESC of the matching
        /// line and shows the title in TXT_SED_title. This handler has no try/catch, so a missing
        /// row or control throws out of the event handler.
        /// </summary>
        private void VD_CODE_SED_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["datacollection"];
            ChartOfAccountCheckList gv = sender as ChartOfAccountCheckList;
            string code = gv.Coa_code;
            string title = gv.Coa_title;

            GridViewRow gvr = (GridViewRow)gv.NamingContainer;
            Label lblno = (Label)gvr.FindControl("lblno");
            string transno = lblno.Text;
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_SED_ACC"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["SED_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
            RadTextBox TXT_SED_title = (RadTextBox)gvr.FindControl("TXT_SED_title");
            TXT_SED_title.Text = title;
            _dsData.AcceptChanges();
            this.ViewState["datacollection"] = _dsData;

        }

        /// <summary>
        /// Stores the picked code, its Coa_title and its CST_TYPE in DND_CUST_CODE, SUPPLIER_DES
        /// and DND_CUST_TYPE of the matching line. The title is also shown in TXT_supplier_title.
        /// </summary>
        private void supplier_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SupplierCheckList gv = sender as SupplierCheckList;
                string code = gv.Cstsup_code;
                string title = gv.Coa_title;

                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_CODE"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["SUPPLIER_DES"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                // CST_TYPE is stored exactly as the control returns it. It does not go through the
                // whitespace-to-empty step used for code and title.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_TYPE"] = gv.CST_TYPE;
                RadTextBox TXT_supplier_title = (RadTextBox)gvr.FindControl("TXT_supplier_title");
                TXT_supplier_title.Text = title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Fifth analysis slot. Code goes to DND_ANALYSIS5, the title to ANA5_DESC and
        /// TXT_ANA5_title, following the same row-matching steps as Party_TextChanged.
        /// </summary>
        private void Anayalist5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist5CheckList gv = sender as Anayalist5CheckList;
                string code = gv.Code;
                string title = gv.Title;

                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ANA5_title = (RadTextBox)gvr.FindControl("TXT_ANA5_title");
                TXT_ANA5_title.Text = title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Fourth analysis slot. Code goes to DND_ANALYSIS4, the title to ANA4_DESC and
        /// TXT_ANA4_title, matched by the row's "lblno" number.
        /// </summary>
        private void Anayalist4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist4CheckList gv = sender as Anayalist4CheckList;
                string code = gv.Code;
                string title = gv.Title;

                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS4"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA4_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ANA4_title = (RadTextBox)gvr.FindControl("TXT_ANA4_title");
                TXT_ANA4_title.Text = title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Third analysis slot. Code goes to DND_ANALYSIS3, the title to ANA3_DESC and
        /// TXT_ANA3_title, matched by the row's "lblno" number.
        /// </summary>
        private void Anayalist3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist3CheckList gv = sender as Anayalist3CheckList;
                string code = gv.Code;
                string title = gv.Title;

                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS3"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA3_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ANA3_title = (RadTextBox)gvr.FindControl("TXT_ANA3_title");
                TXT_ANA3_title.Text = title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }

        /// <summary>
        /// Second analysis slot. Code goes to DND_ANALYSIS2, the title to ANA2_DESC and
        /// TXT_ANA2_title. A "lblno" value that matches no line makes DefaultView[0] throw, and the
        /// catch reports it.
        /// </summary>
        private void Anayalist2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist2CheckList gv = sender as Anayalist2CheckList;
                string code = gv.Code;
                string title = gv.Title;

                GridViewRow gvr = (GridViewRow)gv.NamingContainer;
                Label lblno = (Label)gvr.FindControl("lblno");
                string transno = lblno.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + transno + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS2"] = (!string.IsNullOrWhiteSpace(code) ? code.ToString() : "");
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA2_DESC"] = (!string.IsNullOrWhiteSpace(title) ? title.ToString() : "");
                RadTextBox TXT_ANA2_title = (RadTextBox)gvr.FindControl("TXT_ANA2_title");
                TXT_ANA2_title.Text = title;
                _dsData.AcceptChanges();
                this.ViewState["datacollection"] = _dsData;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }
    }
}
