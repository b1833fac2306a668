/*
 * Handles the supplier voucher page's header dropdowns and its grid of detail lines, all kept in
 * one DataSet stored in ViewState under "datacollection". Each handler reads that DataSet back
 * from ViewState, changes one of its tables and, in most paths, stores it again and rebinds
 * glVchDetail. Grid lines are matched to AP_DRCRNOTE_DTL rows by DND_TRANSNO, which addEmptyRow
 * assigns and which the grid shows in a label, read either through the "lblno" control or from
 * cell 34. glVchDetail_RowCreated attaches the picker controls in every data row to the handlers
 * below, which copy a picked code and title into the matching row. Choosing a voucher type can set
 * the currency, which in turn loads five report exchange rates.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using iSherp_Core.GL;
using alroRex.UserControls.CheckLists;
using iSherp_Core;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        #region "Set Default Values"

        /// <summary>
        /// Fills the five exchange-rate boxes for the selected currency from tables already held in
        /// the ViewState DataSet, with no database call. Parameters.PAR_EXCH_RATE_BASE picks the
        /// source: "1" reads the period-wise table, "2" the date-wise table, and any other value
        /// leaves the boxes as they were.
        /// </summary>
        protected void CURR_DROP_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            try
            {


                // The parameter is compared as a string, so a value such as "01" or " 1" matches
                // neither branch.
                string x = Parameters.PAR_EXCH_RATE_BASE;
                if (x == "1")
                {
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
                    // The filter is built by quoting the selected value, so a selection of USD
                    // gives CP_CURR_CODE = 'USD'. If no row matches, DefaultView[0] throws and the
                    // catch below shows the error, leaving all five boxes unchanged.
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + CURR_DROP.SelectedValue + "'";
                    // Only the first matching row is read; the five boxes take the
                    // CP_EXCH_RATEREP1 to 5 columns in order.
                    CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString();
                    CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString();
                    CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString();
                    CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString();
                    CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString();
                }
                else if (x == "2")
                {
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
                    // Same steps as the period-wise branch, but on the date-wise table and its CD_
                    // column prefix.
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
                // Errors are logged and shown in lblMessage with the error image instead of being
                // rethrown, so the request finishes and the page renders with the message; every
                // catch in this file follows this pattern.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Looks up the chosen voucher type and, if it carries a currency code, moves CURR_DROP to
        /// it and loads that currency's rates. This handler has no try/catch, so an exception from
        /// the lookup or from the currency assignment reaches the page rather than lblMessage.
        /// </summary>
        protected void VCHR_DROP_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            DataSet ds;
            ds = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();
            // An unknown voucher type yields no rows and the currency selection is left alone.
            if (ds.Tables["GL_VCHRTYPE"].DefaultView.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                {
                    CURR_DROP.SelectedValue = ds.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                    // Setting SelectedValue in code does not raise SelectedIndexChanged, so the
                    // rate boxes are refreshed by calling the currency handler directly.
                    CURR_DROP_SelectedIndexChanged(sender, e);
                }
            }
        }

        #endregion "Set Default Values"
        #region "Add Emplty Rows"

        /// <summary>
        /// Appends a blank detail line to AP_DRCRNOTE_DTL, stores the DataSet back in ViewState and
        /// rebinds the grid so the new line appears at the end. Every column the grid binds gets a
        /// value here, with "" or 0 rather than DBNull, so the grid's labels and text boxes bind
        /// without null handling.
        /// </summary>
        private void addEmptyRow()
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                DataRow dr = _dsData.Tables["AP_DRCRNOTE_DTL"].NewRow();

                //Put required field values in table
                dr["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                dr["DND_SITE_CODE"] = UXUtilities.SiteCode;
                dr["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
                dr["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
                dr["DND_NO"] = "";
                dr["DND_TYPE"] = "2";
                dr["DND_DESC"] = "";
                dr["DND_DRCRNT_TYPE"] = "";
                dr["DND_GROSSAMT"] = 0;
                dr["DND_DCN_GL_ACC_CODE"] = "";
                dr["DND_CC_CODE"] = "";
                dr["DND_CUST_CODE"] = "";
                dr["DND_CUST_TYPE"] = "";
                dr["DND_STAX_ACC"] = "";
                dr["DND_STAX_TYPE"] = "0";
                dr["DND_STAX_RATE"] = 0;
                dr["DND_STAX_AMT"] = 0;
                dr["DND_VAL_EXCLUD_STAX"] = 0;
                dr["DND_TAXABLE_AMT"] = 0;
                dr["DND_STAX_SETOFF"] = 0;
                dr["DND_SED_ACC"] = "";
                dr["DND_SED_TYPE"] = "";
                dr["DND_SED_RATE"] = 0;
                dr["DND_SED_AMT"] = 0;
                dr["DND_NET_AMT"] = 0;
                dr["DND_SETOFF_AMT"] = 0;
                dr["DND_SETOFF_TAG"] = "0";
                dr["DND_ANALYSIS1"] = "";
                dr["DND_ANALYSIS2"] = "";
                dr["DND_ANALYSIS3"] = "";
                dr["DND_ANALYSIS4"] = "";
                dr["DND_ANALYSIS5"] = "";
                dr["DND_PARTY_CODE"] = "";
                dr["DND_COSTCNTR_CODE"] = "";
                dr["RowState"] = 0;
                // The description columns are filled later by the picker handlers, next to the
                // code columns they describe.
                dr["SUPPLIER_DES"] = "";
                dr["GL_AC_DESC"] = "";
                dr["STAX_DESC"] = "";
                dr["SED_DESC"] = "";
                dr["CC_DESC"] = "";
                dr["PART_DESC"] = "";
                dr["ANA1_DESC"] = "";
                dr["ANA2_DESC"] = "";
                dr["ANA3_DESC"] = "";
                dr["ANA4_DESC"] = "";
                dr["ANA5_DESC"] = "";

                int x = 0;
                if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count > 0)
                    x = Convert.ToInt32(_dsData.Tables["AP_DRCRNOTE_DTL"].Compute("max([DND_TRANSNO])", string.Empty));

                if (_dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Count > 0)
                {
                    dr["DND_TRANSNO"] = x + 1;
                }
                else
                {
                    dr["DND_TRANSNO"] = 1;
                }

                //Add newly created empty row
                _dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Add(dr);

                //Save DataTase Back To DataSet
                ViewState["datacollection"] = _dsData;

                //Rebind The Grid
                glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                // Every rebind in this file zeroes grid_row_count just before DataBind; keep that
                // order when adding another rebind.
                grid_row_count = 0;
                glVchDetail.DataBind();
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

        #endregion "Add Emplty rows"
        #region "Add Pre Row To Data Set"

        private void AddPreRowToDataSet()
        {
        }
        #endregion

        #region "Delete Row Command"
        /// <summary>
        /// Removes the grid line whose index arrives in CommandArgument, first copying it into a
        /// "tblDelete" table inside the same DataSet. The line is only removed when the grid shows
        /// more than one row; with a single row the DataSet is still accepted, saved and rebound,
        /// but nothing is deleted. Any command name other than "Delete" only raises a browser
        /// alert.
        /// </summary>
        protected void DeleteRow_Command(Object sender, CommandEventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                int rowNum = Convert.ToInt32(e.CommandArgument);

                DataTable cloneTable = new DataTable();

                // tblDelete is created once per DataSet with the detail table's columns and no
                // rows; it is saved to ViewState with the DataSet, so later deletes add to the
                // same table and it keeps every line removed this way.
                if (!_dsData.Tables.Contains("tblDelete"))
                {
                    // Copy followed by Clear keeps the full column schema while dropping the rows,
                    // which ImportRow below needs in order to carry all values across.
                    cloneTable = _dsData.Tables["AP_DRCRNOTE_DTL"].Copy();
                    cloneTable.Clear();
                    cloneTable.TableName = "tblDelete";
                    _dsData.Tables.Add(cloneTable);
                }
                else
                {
                    cloneTable = _dsData.Tables["tblDelete"];
                }

                if (e.CommandName == "Delete")
                {
                    if (glVchDetail.Rows.Count > 1)
                    {
                        GridViewRow row = glVchDetail.Rows[rowNum];
                        // Depends on the grid layout: the 35th cell's second control must be the
                        // Label holding the line's DND_TRANSNO. Adding or moving grid columns
                        // changes this index and breaks the cast or picks the wrong value.
                        string st = ((Label)glVchDetail.Rows[rowNum].Cells[34].Controls[1]).Text;
                        st = ((Label)row.Cells[34].Controls[1]).Text;
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                        // The filter matches the label text against DND_TRANSNO, so a label
                        // showing 3 selects the line numbered 3 whatever its position in the grid.
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + st + "'";
                        // Every matching row is copied into tblDelete, but only the first one is
                        // deleted below.
                        for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            cloneTable.ImportRow(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i].Row);
                        // If the filter matched no row, DefaultView[0] throws and the catch shows
                        // the error without saving anything.
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    // AcceptChanges removes the deleted row from the table outright, so it drops
                    // out of Rows and of the rebound grid; it also marks every other pending
                    // change in the DataSet, including the rows just copied to tblDelete, as
                    // unchanged.
                    _dsData.AcceptChanges();
                    ViewState["datacollection"] = _dsData;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    glVchDetail.DataBind();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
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
        #endregion "Delete Row Command"
        #region "Event Grid Press Button "
        /// <summary>
        /// Handles the grid's own buttons. "AddNew" appends a blank line; "Delete" removes the line
        /// whose index is in CommandArgument, keeping at least one line in the grid. Unlike
        /// DeleteRow_Command, this path does not copy the line into tblDelete and does not assign
        /// the DataSet back to ViewState.
        /// </summary>
        protected void glVchDetail_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddNew")
            {
                AddPreRowToDataSet();
                addEmptyRow();
            }
            else if (e.CommandName == "Delete")
            {
                _dsData = (DataSet)ViewState["datacollection"];
                if (glVchDetail.Rows.Count > 1)
                {
                    // CommandArgument is the index into glVchDetail.Rows, which is mapped to a
                    // DataSet row through the transaction number shown in cell 34, not through
                    // position.
                    int rowNum = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = glVchDetail.Rows[rowNum];
                    string st = ((Label)glVchDetail.Rows[rowNum].Cells[34].Controls[1]).Text;
                    st = ((Label)row.Cells[34].Controls[1]).Text;
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    // The filter is cleared after the delete, so the binding that follows shows
                    // every remaining line.
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + st + "'";
                    // The Count check means an unmatched transaction number deletes nothing, yet
                    // the grid is still accepted and rebound.
                    if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count > 0)
                    {
                        _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    _dsData.AcceptChanges();
                    _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                    grid_row_count = 0;
                    glVchDetail.DataBind();
                }
                else
                {
                    // Reached when only one line is left, so the detail grid is never emptied from
                    // here.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
            }
        }
        #endregion "Grid Press Button"
        #region "Grid row created"

        /// <summary>
        /// RowCreated runs both when the grid is bound and when its rows are rebuilt from ViewState
        /// on postback, so the pickers' setvalue events are attached again on every request;
        /// without this the picker handlers below would not run. Header, footer and pager rows are
        /// skipped.
        /// </summary>
        protected void glVchDetail_RowCreated(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    // A missing control makes the 'as' cast return null and the += throw; the
                    // catch then logs it, and the pickers after that point in this row stay
                    // unattached.
                    ChartOfAccountCheckList object_1 = e.Row.FindControl("row_ChartOfAccountCheckList") as ChartOfAccountCheckList;
                    object_1.setvalue += new EventHandler(VD_CODE_TextChanged);
                    ChartOfAccountCheckList object_4 = e.Row.FindControl("row_ChartOfAccountCheckList_STAX") as ChartOfAccountCheckList;
                    object_4.setvalue += new EventHandler(VD_CODE_STAX_TextChanged);
                    ChartOfAccountCheckList object_5 = e.Row.FindControl("row_ChartOfAccountCheckList_GLSED") as ChartOfAccountCheckList;
                    object_5.setvalue += new EventHandler(VD_CODE_SED_TextChanged);
                    CostOfCenterCheckList object_2 = e.Row.FindControl("CostOfCenterCheckList") as CostOfCenterCheckList;
                    object_2.setvalue += new EventHandler(CC_CODE_TextChanged);
                    AnayalistCheckList object_3 = e.Row.FindControl("AnayalistCheckList_1") as AnayalistCheckList;
                    object_3.setvalue += new EventHandler(Anayalist_TextChanged);
                    Anayalist2CheckList object_15 = e.Row.FindControl("Anayalist2CheckList_2") as Anayalist2CheckList;
                    object_15.setvalue += new EventHandler(Anayalist2_TextChanged);

                    Anayalist3CheckList object_16 = e.Row.FindControl("Anayalist3CheckList_3") as Anayalist3CheckList;
                    object_16.setvalue += new EventHandler(Anayalist3_TextChanged);

                    Anayalist4CheckList object_17 = e.Row.FindControl("Anayalist4CheckList_4") as Anayalist4CheckList;
                    object_17.setvalue += new EventHandler(Anayalist4_TextChanged);

                    Anayalist5CheckList object_18 = e.Row.FindControl("Anayalist5CheckList_5") as Anayalist5CheckList;
                    object_18.setvalue += new EventHandler(Anayalist5_TextChanged);

                    SupplierCheckList object_19 = e.Row.FindControl("row_SupplierCheckList") as SupplierCheckList;
                    object_19.setvalue += new EventHandler(supplier_TextChanged);

                    SubLedgerCheckList object_20 = e.Row.FindControl("SubLedgerCheckList_1") as SubLedgerCheckList;
                    object_20.setvalue += new EventHandler(Party_TextChanged);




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

        }
        #endregion "Grid row created"
        #region "Grid TextBox Events"
        /// <summary>
        /// Copies the code and title chosen in the row's sub-ledger picker into DND_PARTY_CODE and
        /// PART_DESC of the matching line, mirrors the title into the row's title box and saves the
        /// DataSet. The row is found through the picker's NamingContainer, which is the GridViewRow
        /// holding it, and the line through that row's "lblno" label.
        /// </summary>
        private void Party_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SubLedgerCheckList object_sender = sender as SubLedgerCheckList;
                String object_sender_cod = object_sender.Code;
                String object_sender_cod_2 = object_sender.Title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                // Null or whitespace-only values are stored as "", so the columns never receive
                // null; the title box on the next statement takes the title as given.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PARTY_CODE"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["PART_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_SUB_title");
                ss.Text = object_sender_cod_2;
                // AcceptChanges is applied before the DataSet is written back to ViewState, so the
                // edit reaches later postbacks as an unchanged row value.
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
        /// Same steps as Party_TextChanged for the chart-of-account picker in the SED column,
        /// filling DND_SED_ACC and SED_DESC. It has no try/catch, so a missing control or unmatched
        /// transaction number raises an unhandled exception instead of a message in lblMessage.
        /// </summary>
        private void VD_CODE_SED_TextChanged(Object sender, System.EventArgs e)
        {
            _dsData = (DataSet)ViewState["datacollection"];
            ChartOfAccountCheckList object_sender = sender as ChartOfAccountCheckList;
            String object_sender_cod = object_sender.Coa_code;
            String object_sender_cod_2 = object_sender.Coa_title;
            GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
            Label lblno = (Label)object_row.FindControl("lblno");
            String TRNO = lblno.Text;
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_SED_ACC"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
            _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["SED_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
            Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_SED_title");
            ss.Text = object_sender_cod_2;
            _dsData.AcceptChanges();
            ViewState["datacollection"] = _dsData;
        }

        /// <summary>
        /// Same steps as Party_TextChanged for the supplier picker, reading Cstsup_code and
        /// Coa_title into DND_CUST_CODE and SUPPLIER_DES.
        /// </summary>
        private void supplier_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SupplierCheckList object_sender = sender as SupplierCheckList;
                String object_sender_cod = object_sender.Cstsup_code;
                String object_sender_cod_2 = object_sender.Coa_title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_CODE"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["SUPPLIER_DES"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                // CST_TYPE is stored as the picker returns it, without the whitespace-to-empty
                // mapping used for the code and title.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_TYPE"] = object_sender.CST_TYPE;
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_supplier_title");
                ss.Text = object_sender_cod_2;
                // After this handler the detail table's DefaultView filter still selects this one
                // line, so each handler here clears and resets the filter before reading, and the
                // delete and add paths clear it before binding.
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
        /// Same steps as Party_TextChanged for the fifth analysis picker, writing DND_ANALYSIS5 and
        /// ANA5_DESC and the TXT_ANA5_title box.
        /// </summary>
        private void Anayalist5_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist5CheckList object_sender = sender as Anayalist5CheckList;
                String object_sender_cod = object_sender.Code;
                String object_sender_cod_2 = object_sender.Title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                // Only the first line matching the transaction number is updated; if none matches,
                // DefaultView[0] throws and the catch reports it with the DataSet in ViewState
                // unchanged.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_ANA5_title");
                ss.Text = object_sender_cod_2;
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
        /// Same steps for the fourth analysis picker, writing DND_ANALYSIS4, ANA4_DESC and the
        /// TXT_ANA4_title box.
        /// </summary>
        private void Anayalist4_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist4CheckList object_sender = sender as Anayalist4CheckList;
                String object_sender_cod = object_sender.Code;
                String object_sender_cod_2 = object_sender.Title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                // The filter is cleared and set again because the DataSet from ViewState may still
                // carry a filter left by another handler.
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS4"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA4_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_ANA4_title");
                ss.Text = object_sender_cod_2;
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
        /// Same steps for the third analysis picker, writing DND_ANALYSIS3, ANA3_DESC and the
        /// TXT_ANA3_title box.
        /// </summary>
        private void Anayalist3_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist3CheckList object_sender = sender as Anayalist3CheckList;
                String object_sender_cod = object_sender.Code;
                String object_sender_cod_2 = object_sender.Title;
                // NamingContainer must be the GridViewRow; if the picker were placed inside
                // another naming container in the template, this cast would fail and the catch
                // would report it.
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS3"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA3_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_ANA3_title");
                ss.Text = object_sender_cod_2;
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
        /// Same steps for the second analysis picker, writing DND_ANALYSIS2, ANA2_DESC and the
        /// TXT_ANA2_title box.
        /// </summary>
        private void Anayalist2_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist2CheckList object_sender = sender as Anayalist2CheckList;
                String object_sender_cod = object_sender.Code;
                String object_sender_cod_2 = object_sender.Title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS2"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["ANA2_DESC"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_ANA2_title");
                ss.Text = object_sender_cod_2;
                // Write-back order matters as in the other handlers: change the row, accept, then
                // store the DataSet in ViewState so the next postback sees the pick.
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
        /// Not attached to the party picker, whose pick Party_TextChanged handles. It works on
        /// the GL_VCHRDETAIL table and does not save the DataSet back to ViewState.
        /// </summary>
        private void SubLegr_TextChanged(Object sender, System.EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                // The sender is cast to SupplierCheckList and reads Cstsup_code and Coa_title, the
                // same picker members supplier_TextChanged uses.
                SupplierCheckList object_sender = sender as SupplierCheckList;
                String object_sender_cod = object_sender.Cstsup_code;
                String object_sender_cod_2 = object_sender.Coa_title;
                GridViewRow object_row = (GridViewRow)object_sender.NamingContainer;
                Label lblno = (Label)object_row.FindControl("lblno");
                String TRNO = lblno.Text;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "DND_TRANSNO = '" + TRNO + "'";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS5"] = !string.IsNullOrWhiteSpace(object_sender_cod) ? object_sender_cod.ToString() : "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"] = !string.IsNullOrWhiteSpace(object_sender_cod_2) ? object_sender_cod_2.ToString() : "";
                Telerik.Web.UI.RadTextBox ss = (Telerik.Web.UI.RadTextBox)object_row.FindControl("TXT_analysis5_desc");
                ss.Text = object_sender_cod_2;
            }
            catch (Exception ex)
            {
                // Any exception, such as the filter matching no line, is logged and shown the same
                // way as in the other handlers.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion"Grid TextBox events"
    }
}
