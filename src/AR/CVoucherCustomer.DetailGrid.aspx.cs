/*
 * Keeps the voucher's detail lines in a DataSet held in ViewState under "datacollection", and
 * edits those lines on postbacks. Currency and voucher-type selections fill five exchange-rate
 * boxes from a period-based or a date-based rate table. Grid commands add a blank line or delete
 * one. Lookup controls inside each grid row write the chosen code and title back to that row's
 * data. Every handler reads the DataSet into _dsData, filters the AR_DRCRNOTE_DTL default view by
 * the row's DND_TRANSNO, changes the first match and stores the DataSet back, so DND_TRANSNO must
 * be unique per line. Most failures are logged and shown in lblMessage with the error image.
 */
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
using iSherp_Core;
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the five rate boxes for the selected currency from the table chosen by
        /// Parameters.PAR_EXCH_RATE_BASE: "1" reads GL_CURRPERIODWISE, "2" reads GL_CURRDATEWISE,
        /// and any other value leaves the boxes unchanged. The rate columns REP1 to REP5 map in
        /// order onto CURR1_TXT to CURR5_TXT. If no row matches the currency, DefaultView[0]
        /// throws, and the catch block reports the error instead of filling the boxes.
        /// VCHR_DROP_SelectedIndexChanged also calls this method directly.
        /// </summary>
        protected void CURR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string status = Parameters.PAR_EXCH_RATE_BASE;

                // Exchage Rate based on Period 1.
                if (status == "1")
                {
                    // The rate tables travel inside the same ViewState DataSet as the detail
                    // lines, so they must have been loaded into it before any currency is picked.
                    _dsData = (DataSet)ViewState["datacollection"];
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
                    // The filter stays on the table's default view after this method returns, so
                    // later readers of GL_CURRPERIODWISE.DefaultView see only this currency's row.
                    _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + CURR_DROP.SelectedValue + "'";

                    CURR1_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString();
                    CURR2_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString();
                    CURR3_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString();
                    CURR4_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString();
                    CURR5_TXT.Text = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString();
                }
                // Exchage Rate based on Date 2.
                else
                if (status == "2")
                {
                    // Same steps as the period branch, but with the CD_ column prefix of the
                    // date-wise table.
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
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                // Besides showing the message and the error image, it hides the success image and
                // re-enables the top save/undo control so the user can act again after the
                // failure.
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
               UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Looks up the selected voucher type and, when that type carries a currency code, switches
        /// CURR_DROP to it. A blank VT_CURR_CODE, or no voucher-type row at all, leaves the current
        /// currency and rates alone. This handler has no try/catch, so a failing lookup is not
        /// reported through lblMessage.
        /// </summary>
        protected void VCHR_DROP_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = (DataSet)_VocuherType.GetAllVoucherTypeById(VCHR_DROP.SelectedValue).GetMaster();

            if (ds.Tables["GL_VCHRTYPE"].DefaultView.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
                {
                    CURR_DROP.SelectedValue = ds.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
                    // Setting SelectedValue in code does not raise SelectedIndexChanged, so the
                    // handler is called by hand to refresh the exchange-rate boxes for the new
                    // currency.
                    this.CURR_DROP_SelectedIndexChanged(sender, e);
                }
            }
        }

        #region DetailItemsRow

        #region gridview Start
        /// <summary>
        /// Appends one detail line with default values to AR_DRCRNOTE_DTL, saves the DataSet back
        /// to ViewState and rebinds glVchDetail so the new row appears. Codes and descriptions
        /// start as empty strings and amounts and rates start at zero. DND_TYPE starts as "2", the
        /// tax type and set-off tag as "0", and the RowState column as 0. Company, site, year and
        /// period come from UXUtilities.
        /// </summary>
        private void addEmptyRow()
        {
            _dsData = (DataSet)ViewState["datacollection"];
            DataRow oRow = _dsData.Tables["AR_DRCRNOTE_DTL"].NewRow();
            oRow["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
            oRow["DND_SITE_CODE"] = UXUtilities.SiteCode;
            oRow["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
            oRow["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
            oRow["DND_NO"] = "";
            oRow["DND_TYPE"] = "2";
            oRow["DND_DESC"] = "";
            oRow["DND_DRCRNT_TYPE"] = "";
            oRow["DND_GROSSAMT"] = 0;
            oRow["DND_DCN_GL_ACC_CODE"] = "";
            oRow["DND_CC_CODE"] = "";
            oRow["DND_CUST_CODE"] = "";
            oRow["DND_CUST_TYPE"] = "";
            oRow["DND_STAX_ACC"] = "";
            oRow["DND_STAX_TYPE"] = "0";
            oRow["DND_STAX_RATE"] = 0;
            oRow["DND_STAX_AMT"] = 0;
            oRow["DND_VAL_EXCLUD_STAX"] = 0;
            oRow["DND_TAXABLE_AMT"] = 0;
            oRow["DND_STAX_SETOFF"] = 0;
            oRow["DND_SED_ACC"] = "";
            oRow["DND_SED_TYPE"] = "";
            oRow["DND_SED_RATE"] = 0;
            oRow["DND_SED_AMT"] = 0;
            oRow["DND_NET_AMT"] = 0;
            oRow["DND_SETOFF_AMT"] = 0;
            oRow["DND_SETOFF_TAG"] = "0";
            oRow["DND_ANALYSIS1"] = "";
            oRow["DND_ANALYSIS2"] = "";
            oRow["DND_ANALYSIS3"] = "";
            oRow["DND_ANALYSIS4"] = "";
            oRow["DND_ANALYSIS5"] = "";
            oRow["DND_PARTY_CODE"] = "";
            oRow["RowState"] = 0;

            // These description columns hold the titles picked through each row's lookup controls.
            // The *_TextChanged handlers below overwrite them together with the matching code
            // columns.
            oRow["SUPPLIER_DES"] = "";
            oRow["GL_AC_DESC"] = "";
            oRow["STAX_DESC"] = "";
            oRow["SED_DESC"] = "";
            oRow["CC_DESC"] = "";
            oRow["PART_DESC"] = "";
            oRow["ANA1_DESC"] = "";
            oRow["ANA2_DESC"] = "";
            oRow["ANA3_DESC"] = "";
            oRow["ANA4_DESC"] = "";
            oRow["ANA5_DESC"] = "";


            // The new line number is the current maximum plus one, not the row count, so gaps left
            // by deletions are not reused. For example, existing numbers 1, 2 and 5 give 6.
            int id = 0;
            // The count check matters because Compute over an empty table returns DBNull, which
            // Convert.ToInt32 cannot convert. An empty table therefore starts numbering at 1.
            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
                id = Convert.ToInt32(_dsData.Tables["AR_DRCRNOTE_DTL"].Compute("max([DND_TRANSNO])", string.Empty));

            if (_dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Count > 0)
            {
                oRow["DND_TRANSNO"] = id + 1;

            }
            else
            {
                oRow["DND_TRANSNO"] = 1;
            }
            _dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Add(oRow);
            ViewState["datacollection"] = _dsData;
            glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
            // grid_row_count is reset before every DataBind in this file, so any per-row counting
            // during binding starts from zero.
            grid_row_count = 0;
            glVchDetail.DataBind();
        }

        /// <summary>
        /// Reloads _dsData from ViewState ahead of addEmptyRow, logging and reporting the error if
        /// the cast fails. It writes nothing to the DataSet or the grid.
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
               UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        #endregion gridview End

        /// <summary>
        /// Deletes the grid line whose index arrives in CommandArgument, first copying it into a
        /// "tblDelete" table kept inside the same DataSet. That table therefore travels in
        /// ViewState and accumulates every line removed through this handler. The line is removed
        /// only while the grid shows more than one row. Any command name other than "Delete" only
        /// raises a browser alert.
        /// </summary>
        protected void DeleteRow_Command(object sender, CommandEventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                int index = Convert.ToInt32(e.CommandArgument);
                DataTable dt = _dsData.Tables.Contains("tblDelete") ? _dsData.Tables["tblDelete"] : new DataTable();
                if (!_dsData.Tables.Contains("tblDelete"))
                {
                    // Copy followed by Clear yields an empty table with the detail table's exact
                    // columns, so ImportRow below can carry every field across. The table is
                    // created only once per DataSet, and later deletions append to it.
                    dt = _dsData.Tables["AR_DRCRNOTE_DTL"].Copy();
                    dt.Clear();
                    dt.TableName = "tblDelete";
                    _dsData.Tables.Add(dt);
                }
                if (e.CommandName == "Delete")
                {
                    if (glVchDetail.Rows.Count > 1)
                    {
                        GridViewRow row = glVchDetail.Rows[index];
                        // The line number is read from the label in cell 34 of the clicked row.
                        // That position is tied to the grid's column layout and has to move if
                        // columns are added or removed before it.
                        string no = ((Label)glVchDetail.Rows[index].Cells[34].Controls[1]).Text;
                        no = ((Label)row.Cells[34].Controls[1]).Text;
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                        // The filter compares DND_TRANSNO with a quoted string, so the label text
                        // must be exactly the stored number, for example "3".
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";


                        for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            dt.ImportRow(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i].Row);
                        }
                        // Only the first matching row is deleted, while all matches were copied to
                        // tblDelete above.
                        _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0].Delete();
                    }
                    // AcceptChanges physically removes the deleted row and also marks the rows
                    // imported into tblDelete as unchanged. It runs even when the grid had a
                    // single row and nothing was deleted, which still rebinds the grid.
                    _dsData.AcceptChanges();
                    ViewState["datacollection"] = _dsData;
                    // The filter is cleared before binding so the grid shows all remaining lines,
                    // not just the one that was filtered for.
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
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

        #endregion DetailItemsRow

        #region DetailsRowMethods
        /// <summary>
        /// Handles the grid's own row commands. "AddNew" appends a blank line. "Delete" removes the
        /// line with the clicked row's number, without recording it in tblDelete. Deletion is
        /// refused with an alert when only one row is shown, so the grid never becomes empty
        /// through this path.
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
                _dsData = (DataSet)ViewState["datacollection"];
                if (glVchDetail.Rows.Count > 1)
                {
                    int index = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = glVchDetail.Rows[index];
                    // This path reads the line number from cell 32, whereas DeleteRow_Command
                    // reads cell 34. Each index must match the column that actually holds the
                    // lblno label in the grid markup.
                    string no = ((Label)glVchDetail.Rows[index].Cells[32].Controls[1]).Text;
                    no = ((Label)row.Cells[32].Controls[1]).Text;
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                    _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";

                    // The count check skips the delete when no row carries that number, so a stale
                    // label does not throw here.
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
            }
        }

        /// <summary>
        /// Attaches this page's handlers to the setvalue event of every lookup control in each data
        /// row. Rows are rebuilt on each request, including from ViewState on postbacks, and
        /// handlers are not persisted. This wiring must therefore happen here for the selections to
        /// reach the handlers below.
        /// </summary>
        protected void glVchDetail_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    // The 'as' casts yield null when a control is missing from the row template,
                    // so the following += throws. Handlers already attached before that point stay
                    // attached, and the catch block reports the error.
                    ChartOfAccountCheckList txtCoaCodeVD_UDC = e.Row.FindControl("row_ChartOfAccountCheckList") as ChartOfAccountCheckList;
                    txtCoaCodeVD_UDC.setvalue += VD_CODE_TextChanged;
                    ChartOfAccountCheckList txtCoaCodeVC_UDC = e.Row.FindControl("row_ChartOfAccountCheckList_STAX") as ChartOfAccountCheckList;
                    txtCoaCodeVC_UDC.setvalue += VD_CODE_STAX_TextChanged;

                    ChartOfAccountCheckList TXT_SED = e.Row.FindControl("row_ChartOfAccountCheckList_GLSED") as ChartOfAccountCheckList;
                    TXT_SED.setvalue += VD_CODE_SED_TextChanged;

                    CostOfCenterCheckList CostOfCenterCheckList1 = e.Row.FindControl("CostOfCenterCheckList1") as CostOfCenterCheckList;
                    CostOfCenterCheckList1.setvalue += CC_CODE_TextChanged;

                    AnayalistCheckList AnayalistCheckList_1 = e.Row.FindControl("AnayalistCheckList_1") as AnayalistCheckList;
                    AnayalistCheckList_1.setvalue += Anayalist_TextChanged;

                    Anayalist2CheckList Anayalist2CheckList_2 = e.Row.FindControl("Anayalist2CheckList_2") as Anayalist2CheckList;
                    Anayalist2CheckList_2.setvalue += Anayalist2_TextChanged;

                    Anayalist3CheckList Anayalist3CheckList_3 = e.Row.FindControl("Anayalist3CheckList_3") as Anayalist3CheckList;
                    Anayalist3CheckList_3.setvalue += Anayalist3_TextChanged;

                    Anayalist4CheckList Anayalist4CheckList_4 = e.Row.FindControl("Anayalist4CheckList_4") as Anayalist4CheckList;
                    Anayalist4CheckList_4.setvalue += Anayalist4_TextChanged;

                    Anayalist5CheckList Anayalist5CheckList_5 = e.Row.FindControl("Anayalist5CheckList_5") as Anayalist5CheckList;
                    Anayalist5CheckList_5.setvalue += Anayalist5_TextChanged;

                    SupplierCheckList row_SupplierCheckList = e.Row.FindControl("row_SupplierCheckList") as SupplierCheckList;
                    row_SupplierCheckList.setvalue += supplier_TextChanged;

                    SubLedgerCheckList SubLedgerCheckList_1 = e.Row.FindControl("SubLedgerCheckList_1") as SubLedgerCheckList;
                    SubLedgerCheckList_1.setvalue += Party_TextChanged;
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
        /// <summary>
        /// Writes the party code and title picked in the row's sub-ledger lookup into
        /// DND_PARTY_CODE and PART_DESC of the matching line. It also shows the title in
        /// TXT_SUB_title and saves the DataSet back to ViewState. A null or whitespace-only code or
        /// title is stored as an empty string.
        /// </summary>
        private void Party_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SubLedgerCheckList txtPartyCode = sender as SubLedgerCheckList;
                string code = txtPartyCode.Code;
                string title = txtPartyCode.Title;
                // The lookup control sits inside a grid row, so its NamingContainer is that
                // GridViewRow. From there FindControl reaches the row's lblno label, which holds
                // the line number.
                GridViewRow mastDet = (GridViewRow)txtPartyCode.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                // DefaultView[0] is the first line with this number. If none matches, this throws
                // and the catch block reports it.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PARTY_CODE"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["PART_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                RadTextBox TXT_txt_emp_title = (RadTextBox)mastDet.FindControl("TXT_SUB_title");
                // The text box gets the raw title, which may be whitespace, while the DataSet
                // stores an empty string in that case.
                TXT_txt_emp_title.Text = title;
                // AcceptChanges commits the edit so the row is stored as unchanged before it goes
                // back into ViewState.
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
        /// Stores the chosen account code and title in DND_SED_ACC and SED_DESC of the line with
        /// this row's number, and shows the title in TXT_SED_title. Unlike the other lookup
        /// handlers, it has no try/catch, so a missing row or control is not reported through
        /// lblMessage.
        /// </summary>
        private void VD_CODE_SED_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["datacollection"];
            ChartOfAccountCheckList txt_VD_Code = sender as ChartOfAccountCheckList;
            string code = txt_VD_Code.Coa_code;
            string title = txt_VD_Code.Coa_title;
            GridViewRow tb1 = (GridViewRow)txt_VD_Code.NamingContainer;
            Label labell = (Label)(tb1).FindControl("lblno");
            string no = labell.Text;
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_SED_ACC"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
            _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["SED_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
            RadTextBox TXT_txt_emp_title = (RadTextBox)tb1.FindControl("TXT_SED_title");
            TXT_txt_emp_title.Text = title;
            _dsData.AcceptChanges();
            ViewState["datacollection"] = _dsData;
        }
        /// <summary>
        /// Stores the customer code, title and type picked in the row's lookup into DND_CUST_CODE,
        /// SUPPLIER_DES and DND_CUST_TYPE, and shows the title in TXT_supplier_title. The code is
        /// read from Cstsup_code and the title from Coa_title on the control.
        /// </summary>
        private void supplier_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                SupplierCheckList txt_supplier_code = sender as SupplierCheckList;
                string code = txt_supplier_code.Cstsup_code;
                string title = txt_supplier_code.Coa_title;
                GridViewRow mastDet = (GridViewRow)txt_supplier_code.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";            
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_CODE"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["SUPPLIER_DES"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                // The customer type is copied as given, without the blank-to-empty normalisation
                // applied to the code and title.
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_CUST_TYPE"] = txt_supplier_code.CST_TYPE;
                RadTextBox TXT_txt_emp_title = (RadTextBox)mastDet.FindControl("TXT_supplier_title");
                TXT_txt_emp_title.Text = title;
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
        /// Stores the code and title from the fifth analysis lookup in DND_ANALYSIS5 and ANA5_DESC,
        /// and shows the title in TXT_ANA5_title. It follows the same find-by-line-number, write,
        /// commit and save cycle as the other lookup handlers.
        /// </summary>
        private void Anayalist5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist5CheckList TXT_analysis1_Code = sender as Anayalist5CheckList;
                string code = TXT_analysis1_Code.Code;
                string title = TXT_analysis1_Code.Title;
                GridViewRow mastDet = (GridViewRow)TXT_analysis1_Code.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS5"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA5_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                RadTextBox TXT_Ana5_title = (RadTextBox)mastDet.FindControl("TXT_ANA5_title");
                TXT_Ana5_title.Text = title;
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
        /// Same as the fifth analysis handler, but for DND_ANALYSIS4, ANA4_DESC and TXT_ANA4_title.
        /// </summary>
        private void Anayalist4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist4CheckList TXT_analysis1_Code = sender as Anayalist4CheckList;
                string code = TXT_analysis1_Code.Code;
                string title = TXT_analysis1_Code.Title;
                GridViewRow mastDet = (GridViewRow)TXT_analysis1_Code.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS4"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA4_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                RadTextBox TXT_Ana4_title = (RadTextBox)mastDet.FindControl("TXT_ANA4_title");
                TXT_Ana4_title.Text = title;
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
        /// Same cycle for the third analysis slot: DND_ANALYSIS3, ANA3_DESC and TXT_ANA3_title.
        /// </summary>
        private void Anayalist3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist3CheckList TXT_analysis1_Code = sender as Anayalist3CheckList;
                string code = TXT_analysis1_Code.Code;
                string title = TXT_analysis1_Code.Title;
                GridViewRow mastDet = (GridViewRow)TXT_analysis1_Code.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS3"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA3_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                RadTextBox TXT_Ana3_title = (RadTextBox)mastDet.FindControl("TXT_ANA3_title");
                TXT_Ana3_title.Text = title;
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
        /// Same cycle for the second analysis slot: DND_ANALYSIS2, ANA2_DESC and TXT_ANA2_title. A
        /// blank selection clears both the stored code and the description to empty strings.
        /// </summary>
        private void Anayalist2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _dsData = (DataSet)ViewState["datacollection"];
                Anayalist2CheckList TXT_analysis1_Code = sender as Anayalist2CheckList;
                string code = TXT_analysis1_Code.Code;
                string title = TXT_analysis1_Code.Title;
                GridViewRow mastDet = (GridViewRow)TXT_analysis1_Code.NamingContainer;
                Label labell = (Label)(mastDet).FindControl("lblno");
                string no = labell.Text;
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.RowFilter = "DND_TRANSNO = '" + no + "'";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_ANALYSIS2"] = !string.IsNullOrWhiteSpace(code) ? code.ToString() : "";
                _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["ANA2_DESC"] = !string.IsNullOrWhiteSpace(title) ? title.ToString() : "";
                RadTextBox TXT_Ana2_title = (RadTextBox)mastDet.FindControl("TXT_ANA2_title");
                TXT_Ana2_title.Text = title;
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
        #endregion DetailsRowMethods

    }
}
