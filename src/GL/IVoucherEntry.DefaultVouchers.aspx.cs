/*
 * Loads a stored default voucher's lines into the voucher detail being edited, fills the popup
 * list of default vouchers to choose from, and writes lookup picks back into single detail rows.
 * Every handler works on the DataSet held in ViewState["CurrentFormDataStore"], which it reads
 * into _dsData at the start. The list handlers replace that DataSet's GL_DFLTACCVCHR table and
 * bind it to RGDefVchr. The row-click handler then reads that table for the narration, so a list
 * handler must have filled it first. The lookup handlers change a GL_VCHRDETAIL row in the DataSet
 * read from ViewState, without storing the DataSet back under its key.
 */
using System;
using System.Web;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Data;
using Telerik.Web.UI;
using iSherp_Core;
using System.Xml.Schema;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core.GL;



namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        #region "RadGridRowCommand"

        /// <summary>
        /// Handles commands from the default-voucher grid. Only RowClick loads data: cell 3 of the
        /// clicked row is used as the voucher number, and cells 4 and 3 are passed to
        /// GetDefultVOucher to fetch that voucher's lines. For every command, including ones other
        /// than RowClick, the loop at the end then locks the debit or credit box on each detail
        /// grid row.
        /// </summary>
        protected void RGDefVchr_ItemCommand(object sender, GridCommandEventArgs e)
        {

            if (e.CommandName == "RowClick")
            {
                // The popup is hidden before loading, so it stays closed even if a later step
                // throws.
                ModalPopupExtenderDefVchrs.Hide();
                GridDataItem item = (e.Item as GridDataItem);

                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();

                try
                {

                    _dsData = (DataSet)ViewState["CurrentFormDataStore"];


                    // The new Envelope is replaced at once by the one GetDefultVOucher returns.
                    _envelope = new Envelope();
                    _envelope = _db.GetDefultVOucher(item.Cells[4].Text.ToString(), item.Cells[3].Text.ToString());
                    _dsDetail = (DataSet)_envelope.GetMaster();

                    // Filters the list table to the clicked voucher number so that view row 0
                    // supplies the narration text. The filter is left set on that table's view
                    // after this handler ends.
                    _dsData.Tables["GL_DFLTACCVCHR"].DefaultView.RowFilter = "DAC_VCHR_NO ='" + item.Cells[3].Text.ToString() + "'";

                    txtNarration.Text = _dsData.Tables["GL_DFLTACCVCHR"].DefaultView[0]["DAC_VCHR_DESC"].ToString();
                    // When the fetched voucher has no lines, only the narration changes, and the
                    // DataSet is not written back to ViewState.
                    if (_dsDetail.Tables["GL_DFLTACCVCHR"].Rows.Count > 0)
                    {
                        // In insert mode the current detail lines are replaced by the default
                        // ones. In any other mode the default lines are appended after them, and
                        // their numbers continue from the current highest.
                        if (rdoInsert.Checked)
                        {
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count == 0 || _dsData.Tables["GL_VCHRDETAIL"] == null)
                            { }
                            else
                            {
                                // tblDelete is created only once per DataSet. Copy followed by
                                // Clear gives an empty table with the detail table's columns, so
                                // the ImportRow calls below fit its schema.
                                DataTable dtbldelete = _dsData.Tables.Contains("tblDelete") ? _dsData.Tables["tblDelete"] : new DataTable();

                                if (!_dsData.Tables.Contains("tblDelete"))
                                {
                                    dtbldelete = _dsData.Tables["GL_VCHRDETAIL"].Copy();
                                    dtbldelete.Clear();
                                    dtbldelete.TableName = "tblDelete";
                                    _dsData.Tables.Add(dtbldelete);
                                }


                                // Rows are copied into tblDelete only when the detail grid shows
                                // more than one row. ImportRow keeps each row's values and row
                                // state.
                                if (glVchDetail.Rows.Count > 1)
                                {
                                    for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                                    {
                                        dtbldelete.ImportRow(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i].Row);
                                    }

                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0].Delete();
                                }
                                // AcceptChanges commits all pending changes in the DataSet,
                                // including the view-row delete above. Clear then empties the
                                // detail table, so in insert mode the new lines are numbered from
                                // 1.
                                _dsData.AcceptChanges();
                                _dsData.Tables["GL_VCHRDETAIL"].Clear();
                            }


                        }

                        // Each row in the fetched voucher's view becomes one new detail row.
                        // Fields are mapped column by column from the DAC_ names to the VD_ names.
                        for (int i = 0; i < _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView.Count; i++)
                        {
                            DataRow dr = _dsData.Tables["GL_VCHRDETAIL"].NewRow();
                            dr["VD_CO_Code"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CO_CODE"];
                            dr["VD_VCHR_TYPE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_VCHRTYPE"];
                            dr["VD_ACC_CODE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_DFLT_ACC_CODE"];
                            dr["acc_title"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_VCHR_DESC"];
                            dr["VD_COSTCNTR_CODE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_COSTCNTR_CODE"];
                            // Year and period come from the current session values in UXUtilities,
                            // not from the stored default voucher.
                            dr["VD_YEAR"] = UXUtilities.Curr_Year.ToString();
                            dr["VD_VCHR_PER"] = UXUtilities.Curr_Per.ToString();
                            dr["VD_VCHR_NO"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_VCHR_NO"];
                            dr["VD_CURR_CODE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CURR_CODE"].ToString();
                            dr["VD_REF"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_REF"];
                            dr["VD_PARTY_CODE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_PARTY_CODE"];
                            dr["VD_DESC"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_DFLT_DESC"];
                            dr["VD_CUSTSUPP_CODE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CUSTSUPP_CODE"];
                            dr["VD_CUSTSUPP_TYPE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CUSTSUPP_TYPE"];
                            dr["VD_QUANTITY"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_QUANTITY"];
                            dr["VD_DR_AMT"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_DFLT_DR"];
                            dr["VD_CR_AMT"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_DFLT_CR"];

                            int max = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                                max = Convert.ToInt32(_dsData.Tables["GL_VCHRDETAIL"].Compute("max([VD_TRANS_NO])", string.Empty));

                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                            {

                                dr["VD_TRANS_NO"] = max + 1;
                            }
                            else
                            {
                                dr["VD_TRANS_NO"] = 1;

                            }
                            dr["VD_EXCH_RATE"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_EXCH_RATE"];

                            // baseRate chooses the source of the five reporting rates: 1 uses the
                            // period-wise table and 2 uses the date-wise table. With any other
                            // value, or when the chosen table has no rows, the exchrate columns
                            // keep what NewRow gave them.
                            if (Convert.ToInt32(ViewState["baseRate"]) == 1 && _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count > 0)
                            {
                                // The filter is cleared, set to this row's currency, and cleared
                                // again after use, so later readers of this view see the whole
                                // table.
                                _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
                                _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + dr["VD_CURR_CODE"] + "'";

                                if (_dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                                {
                                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];
                                }
                                else
                                {
                                    // A currency with no period-wise rate gets rate 0, so its
                                    // reporting amounts below are 0.
                                    dr["exchrate_curr1"] = 0;
                                    dr["exchrate_curr2"] = 0;
                                    dr["exchrate_curr3"] = 0;
                                    dr["exchrate_curr4"] = 0;
                                    dr["exchrate_curr5"] = 0;
                                }
                                _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";

                            }

                            else if (Convert.ToInt32(ViewState["baseRate"]) == 2 && _dsData.Tables["GL_CURRDATEWISE"].Rows.Count > 0)
                            {
                                _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
                                // Takes the first date-wise row for the currency in the view's
                                // current order.
                                _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "CD_CURR_CODE = '" + dr["VD_CURR_CODE"] + "'";
                                dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                                dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                                dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                                dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                                dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                                _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
                            }
                            // Each reporting amount is the row's rate times its own debit or
                            // credit. For example, a rate of 0.25 with a debit of 400 and a credit
                            // of 0 gives 100 debit and 0 credit in that reporting currency. With a
                            // rate of 0, both come out as 0.
                            dr["VD_DR_REPCURR1"] = Convert.ToDecimal(dr["exchrate_curr1"]) * Convert.ToDecimal(dr["VD_DR_AMT"]);
                            dr["VD_CR_REPCURR1"] = Convert.ToDecimal(dr["exchrate_curr1"]) * Convert.ToDecimal(dr["VD_CR_AMT"]);

                            dr["VD_DR_REPCURR2"] = Convert.ToDecimal(dr["exchrate_curr2"]) * Convert.ToDecimal(dr["VD_DR_AMT"]);
                            dr["VD_CR_REPCURR2"] = Convert.ToDecimal(dr["exchrate_curr2"]) * Convert.ToDecimal(dr["VD_CR_AMT"]);

                            dr["VD_DR_REPCURR3"] = Convert.ToDecimal(dr["exchrate_curr3"]) * Convert.ToDecimal(dr["VD_DR_AMT"]);
                            dr["VD_CR_REPCURR3"] = Convert.ToDecimal(dr["exchrate_curr3"]) * Convert.ToDecimal(dr["VD_CR_AMT"]);

                            dr["VD_DR_REPCURR4"] = Convert.ToDecimal(dr["exchrate_curr4"]) * Convert.ToDecimal(dr["VD_DR_AMT"]);
                            dr["VD_CR_REPCURR4"] = Convert.ToDecimal(dr["exchrate_curr4"]) * Convert.ToDecimal(dr["VD_CR_AMT"]);

                            dr["VD_DR_REPCURR5"] = Convert.ToDecimal(dr["exchrate_curr5"]) * Convert.ToDecimal(dr["VD_DR_AMT"]);
                            dr["VD_CR_REPCURR5"] = Convert.ToDecimal(dr["exchrate_curr5"]) * Convert.ToDecimal(dr["VD_CR_AMT"]);

                            dr["VD_ANALYSIS1"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_ANALYSIS1"];
                            dr["VD_ANALYSIS2"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_ANALYSIS2"];
                            dr["VD_ANALYSIS3"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_ANALYSIS3"];
                            dr["VD_ANALYSIS4"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_ANALYSIS4"];
                            dr["VD_ANALYSIS5"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_ANALYSIS5"];

                            // The audit columns are copied from the default voucher row as stored,
                            // not set to the current user or time.
                            dr["VD_CREATEDBY"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CREATEDBY"];
                            dr["VD_CREATEDWHEN"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_CREATEDWHEN"];
                            dr["VD_MODIFIEDBY"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_MODIFIEDBY"];
                            dr["VD_MODIFIEDWHEN"] = _dsDetail.Tables["GL_DFLTACCVCHR"].DefaultView[i]["DAC_MODIFIEDWHEN"];
                            dr["RowState"] = 1;
                            _dsData.Tables["GL_VCHRDETAIL"].Rows.Add(dr);
                        }


                        // UpdateData runs with "C" before the DataSet is stored back, so it sees
                        // the new rows. Action is then set to 0.
                        UpdateData("C");
                        ViewState["CurrentFormDataStore"] = _dsData;
                        ViewState["Action"] = 0;
                    }




                }



                finally
                {
                    // No catch is present, so an exception still propagates. The finally block
                    // only drops these references on both paths.
                    _envelope = null; _db = null; _dsDetail = null;
                }
            }




            // Locks one side of each line based on the amount texts in cells 11 and 12. A nonzero
            // debit with a zero credit disables the credit box, and the reverse disables the debit
            // box. When both are "0" or both are nonzero, the boxes are left as they are. The
            // check is a string comparison, so "0.00" counts as nonzero.
            foreach (GridViewRow row in glVchDetail.Rows)
            {
                RadNumericTextBox _Dramt11 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT");
                RadNumericTextBox _Cramt11 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT");

                if (((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1]).Text == "0" && ((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1]).Text == "0")
                {

                }
                else if (((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1]).Text != "0" && ((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1]).Text == "0")
                {
                    _Cramt11.Enabled = false;

                }
                else if (((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[11].Controls[1]).Text == "0" && ((RadNumericTextBox)glVchDetail.Rows[row.RowIndex].Cells[12].Controls[1]).Text != "0")
                {
                    _Dramt11.Enabled = false;

                }
            }
            // Runs after the per-row locking, so anything it sets on the boxes is applied last.
            ENABLE_DISABLE_CR_DR();
        }
        #endregion


        #region"radiobutton changed"

        /// <summary>
        /// When All is checked, loads every default voucher for the company (no type argument) into
        /// GL_DFLTACCVCHR and binds the list. The popup is shown either way. When All is unchecked,
        /// the grid is not rebound here.
        /// </summary>
        protected void All_CheckedChangedd(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            if (All.Checked)
            {
                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();
                try
                {
                    _envelope = _db.GetGL_DfltAccVchrs(UXUtilities.CompanyCode);
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    // Any earlier copy of the list table is removed first, because a DataSet
                    // cannot hold two tables with the same name.
                    if (_dsData.Tables.Contains("GL_DFLTACCVCHR"))
                        _dsData.Tables.Remove("GL_DFLTACCVCHR");
                    // Copy is needed because a DataTable can belong to only one DataSet, and the
                    // fetched table still belongs to _dsDetail.
                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                    _dsDetail = null;
                    ViewState["CurrentFormDataStore"] = _dsData;
                    RGDefVchr.DataSource = _dsData.Tables["GL_DFLTACCVCHR"];
                    RGDefVchr.DataBind();
                    ModalPopupExtenderDefVchrs.Show();


                }
                finally
                {
                    _db = null;
                }
            }
            ModalPopupExtenderDefVchrs.Show();
        }
        /// <summary>
        /// Both branches load the "Generic" list for the company, replace GL_DFLTACCVCHR, save the
        /// DataSet and bind the grid. The list shown is the same whether this handler fires for
        /// checking or unchecking the radio button. The first branch runs only when the table
        /// already exists, and it removes the table before fetching.
        /// </summary>
        protected void rdoGeneric_CheckedChanged(object sender, EventArgs e)
        {


            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            if (_dsData.Tables.Contains("GL_DFLTACCVCHR") && rdoGeneric.Checked)
            {
                _dsData.Tables.Remove("GL_DFLTACCVCHR");
                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();
                try
                {
                    _envelope = _db.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, "Generic");
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                    _dsDetail = null;
                    ViewState["CurrentFormDataStore"] = _dsData;
                    RGDefVchr.DataSource = _dsData.Tables["GL_DFLTACCVCHR"];
                    RGDefVchr.DataBind();
                    ModalPopupExtenderDefVchrs.Show();
                }

                finally
                {
                    _db = null;
                }
            }
            else
            {
                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();
                try
                {
                    _envelope = _db.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, "Generic");
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    // In this branch the table may be missing, so removal is guarded before the
                    // fetched copy is added.
                    if (_dsData.Tables.Contains("GL_DFLTACCVCHR"))
                        _dsData.Tables.Remove("GL_DFLTACCVCHR");
                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                    _dsDetail = null;
                    ViewState["CurrentFormDataStore"] = _dsData;
                    RGDefVchr.DataSource = _dsData.Tables["GL_DFLTACCVCHR"];
                    RGDefVchr.DataBind();
                    ModalPopupExtenderDefVchrs.Show();
                }

                finally
                {
                    _db = null;
                }
            }
            ModalPopupExtenderDefVchrs.Show();

        }
        /// <summary>
        /// Same pattern as the Generic handler, but the list is filtered by the voucher type typed
        /// in Txt_VouchType. Both branches fetch with that text, so the result does not depend on
        /// whether rdodefVchrs is checked.
        /// </summary>
        protected void rdodefVchrs_CheckedChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            if (_dsData.Tables.Contains("GL_DFLTACCVCHR") && rdodefVchrs.Checked)
            {
                _dsData.Tables.Remove("GL_DFLTACCVCHR");
                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();
                try
                {
                    _envelope = _db.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString());
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    // The table was already removed above when this branch is entered, so this
                    // check finds nothing to remove.
                    if (_dsData.Tables.Contains("GL_DFLTACCVCHR"))
                        _dsData.Tables.Remove("GL_DFLTACCVCHR");
                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                    _dsDetail = null;
                    ViewState["CurrentFormDataStore"] = _dsData;
                    RGDefVchr.DataSource = _dsData.Tables["GL_DFLTACCVCHR"];
                    RGDefVchr.DataBind();
                    ModalPopupExtenderDefVchrs.Show();
                }

                finally
                {
                    _db = null;
                }
            }
            else
            {
                iSherp_Core.GL.IDBVoucherEntry _db = new GLSetup.VoucherEntry();
                try
                {
                    // If Txt_VouchType is empty, its empty text is passed as the type argument as
                    // it stands.
                    _envelope = _db.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString());
                    _dsDetail = (DataSet)_envelope.GetMaster();

                    if (_dsData.Tables.Contains("GL_DFLTACCVCHR"))
                        _dsData.Tables.Remove("GL_DFLTACCVCHR");

                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                    _dsDetail = null;
                    ViewState["CurrentFormDataStore"] = _dsData;
                    RGDefVchr.DataSource = _dsData.Tables["GL_DFLTACCVCHR"];
                    RGDefVchr.DataBind();
                    ModalPopupExtenderDefVchrs.Show();
                }

                finally
                {
                    _db = null;
                }
            }
            ModalPopupExtenderDefVchrs.Show();
        }

        #endregion

        /// <summary>
        /// Only sets _balancepopup to "1". It does not touch the DataSet or the popups here.
        /// </summary>
        protected void btnDV_Click(object sender, EventArgs e)
        {
            _balancepopup = "1";

        }

        /// <summary>
        /// Handles a pick in a grid row's sub-ledger lookup. The control's NamingContainer is the
        /// GridViewRow holding it, and that row's lblno label holds the line's transaction number.
        /// The code and title are written to the matching GL_VCHRDETAIL row.
        /// </summary>
        protected void SubLegr_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.SubLedgerCheckList subLeg = sender as alroRex.UserControls.CheckLists.SubLedgerCheckList;
            string _SubCode = subLeg.Code;
            string _SubTitle = subLeg.Title;

            GridViewRow row = (GridViewRow)subLeg.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // The filter relies on VD_TRANS_NO being unique, which the max+1 numbering gives, so
            // view row 0 is the edited line. The filter is left set after the handler ends.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            // A null, empty or whitespace-only code or title is stored as an empty string.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_PARTY_CODE"] = ((!string.IsNullOrWhiteSpace(_SubCode)) ? _SubCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["party_desc"] = ((!string.IsNullOrWhiteSpace(_SubTitle)) ? _SubTitle.ToString() : "");

            RadTextBox TXT_SubLedDesc = (RadTextBox)row.FindControl("txtSubLedDesc");
            // The description box gets the raw title, which may be null or whitespace, unlike the
            // value stored in the row.
            TXT_SubLedDesc.Text = _SubTitle;

        }

        /// <summary>
        /// Same lookup pattern as the sub-ledger handler, writing the picked code and title to
        /// VD_ANALYSIS1 and analysis1_desc of the line whose number is in lblno.
        /// </summary>
        protected void Anayalist_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.AnayalistCheckList healine = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            string _healineCode = healine.Code;
            string _healineTitle = healine.Title;

            GridViewRow row = (GridViewRow)healine.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            // Whitespace-only codes and titles become empty strings in the row, as in the
            // sub-ledger handler.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS1"] = ((!string.IsNullOrWhiteSpace(_healineCode)) ? _healineCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis1_desc"] = ((!string.IsNullOrWhiteSpace(_healineTitle)) ? _healineTitle.ToString() : "");

            RadTextBox TXT_healineDesc = (RadTextBox)row.FindControl("TXT_analysis1_desc");
            TXT_healineDesc.Text = _healineTitle;

        }

        /// <summary>
        /// Same pattern for the second analysis lookup, filling VD_ANALYSIS2 and analysis2_desc and
        /// updating TXT_analysis2_desc in the same grid row.
        /// </summary>
        protected void Anayalist2_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.Anayalist2CheckList healine = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            string _healineCode = healine.Code;
            string _healineTitle = healine.Title;

            GridViewRow row = (GridViewRow)healine.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS2"] = ((!string.IsNullOrWhiteSpace(_healineCode)) ? _healineCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis2_desc"] = ((!string.IsNullOrWhiteSpace(_healineTitle)) ? _healineTitle.ToString() : "");

            RadTextBox TXT_healineDesc = (RadTextBox)row.FindControl("TXT_analysis2_desc");
            TXT_healineDesc.Text = _healineTitle;

        }
        /// <summary>
        /// Same pattern for the third analysis lookup, filling VD_ANALYSIS3 and analysis3_desc and
        /// updating TXT_analysis3_desc.
        /// </summary>
        protected void Anayalist3_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.Anayalist3CheckList healine = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            string _healineCode = healine.Code;
            string _healineTitle = healine.Title;

            GridViewRow row = (GridViewRow)healine.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS3"] = ((!string.IsNullOrWhiteSpace(_healineCode)) ? _healineCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis3_desc"] = ((!string.IsNullOrWhiteSpace(_healineTitle)) ? _healineTitle.ToString() : "");

            RadTextBox TXT_healineDesc = (RadTextBox)row.FindControl("TXT_analysis3_desc");
            TXT_healineDesc.Text = _healineTitle;

        }

        /// <summary>
        /// Same pattern for the fourth analysis lookup, filling VD_ANALYSIS4 and analysis4_desc and
        /// updating TXT_analysis4_desc.
        /// </summary>
        protected void Anayalist4_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.Anayalist4CheckList healine = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            string _healineCode = healine.Code;
            string _healineTitle = healine.Title;

            GridViewRow row = (GridViewRow)healine.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS4"] = ((!string.IsNullOrWhiteSpace(_healineCode)) ? _healineCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis4_desc"] = ((!string.IsNullOrWhiteSpace(_healineTitle)) ? _healineTitle.ToString() : "");

            RadTextBox TXT_healineDesc = (RadTextBox)row.FindControl("TXT_analysis4_desc");
            TXT_healineDesc.Text = _healineTitle;

        }
        /// <summary>
        /// Same pattern for the fifth analysis lookup, filling VD_ANALYSIS5 and analysis5_desc and
        /// updating TXT_analysis5_desc.
        /// </summary>
        protected void Anayalist5_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            alroRex.UserControls.CheckLists.Anayalist5CheckList healine = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            string _healineCode = healine.Code;
            string _healineTitle = healine.Title;

            GridViewRow row = (GridViewRow)healine.NamingContainer;

            Label lblno = (Label)row.FindControl("lblno");

            string transNo = lblno.Text;

            // The filter is cleared before being set, so an earlier filter on the detail view does
            // not hide the target line. It stays set to this line afterwards.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS5"] = ((!string.IsNullOrWhiteSpace(_healineCode)) ? _healineCode.ToString() : "");
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"] = ((!string.IsNullOrWhiteSpace(_healineTitle)) ? _healineTitle.ToString() : "");

            RadTextBox TXT_healineDesc = (RadTextBox)row.FindControl("TXT_analysis5_desc");
            TXT_healineDesc.Text = _healineTitle;

        }
    }

}
