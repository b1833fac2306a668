/*
 * Handles postback events for a cheque payment page's Telerik grids: knocking off selected credit
 * entries, withholding tax (WHT) rows, cheque lines and STSP sales-tax rows. Checked knock-off
 * rows are copied into the _dsSelectedCdt data set, and their KNOCK_OFF values are summed into
 * CreditAmt and txtDbtAmt. That amount is then pushed to the WHT and STSP grids through
 * SetUpdateGridWht and SetUpdateGridSTSP. WHT and STSP rows live as DataTables in ViewState
 * ("WHTTable", "STSPTable"); handlers match a grid row to its table row by a one-based row-number
 * column, update it, store the table back and rebind. Most handlers catch exceptions, log them
 * with ErrorLogger and show the message in lblMessage with the error image.
 */
#region Page Directives...

using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;

#endregion

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Event Methods..
        /// <summary>
        /// Adds or removes the clicked knock-off row in _dsSelectedCdt, then rebuilds the credit
        /// total from every stored row. The row position comes from the checkbox's grid item
        /// DataSetIndex. That one index is used both for gv_Knockcdt.Items, to read the SNO label,
        /// and for the DefaultView of ViewState["KnockCdtTable"], to read the source values. The
        /// grid items and that view must therefore be in the same order.
        /// </summary>
        protected void selectcdt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox ctrl = (CheckBox)sender;
                DataSet dsSCdt = new DataSet();
                decimal creditamt = 0.00m;
                // Each lookup yields null when its named entry is absent from configuration; the
                // two strings serve only as switches for the summing loops below.
                string str = ConfigurationManager.ConnectionStrings["ISHERPEntities"] == null ? null : ConfigurationManager.ConnectionStrings["ISHERPEntities"].ConnectionString;
                string str2 = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"] == null ? null : ConfigurationManager.ConnectionStrings["iSherpOracleEntities"].ConnectionString;
                if (ctrl.Checked)
                {
                    int itemIndex = ((GridItem)ctrl.BindingContainer).DataSetIndex;

                    DataSet ds = new DataSet();
                    DataTable dt = new DataTable();
                    // The ViewState table is wrapped in a new DataSet only so it can be reached as
                    // ds.Tables[0].
                    dt = (DataTable)ViewState["KnockCdtTable"];
                    ds.Tables.Add(dt);

                    Label lbl = (Label)gv_Knockcdt.Items[itemIndex].FindControl("SNO");
                    string SNO = lbl.Text;
                    // Runs on the first selection, or after every earlier selection was removed: a
                    // fresh table is built whose 16 untyped columns default to string.
                    if (_dsSelectedCdt == null || _dsSelectedCdt.Tables[0].Rows.Count == 0)
                    {
                        DataTable dtNew = new DataTable();

                        dtNew.Columns.Add("SNO");
                        dtNew.Columns.Add("VD_VCHR_TYPE");
                        dtNew.Columns.Add("VD_VCHR_NO");
                        dtNew.Columns.Add("VD_REF");
                        dtNew.Columns.Add("VD_DATE");
                        dtNew.Columns.Add("VD_BALANCE");
                        dtNew.Columns.Add("KNOCK_OFF");
                        dtNew.Columns.Add("VD_NARR");
                        dtNew.Columns.Add("VD_ACC_CODE");
                        dtNew.Columns.Add("VD_CO_CODE");
                        dtNew.Columns.Add("VD_ST_CODEFR");
                        dtNew.Columns.Add("VD_CR_CODE");
                        dtNew.Columns.Add("VD_AMT_SETOFF");
                        dtNew.Columns.Add("VD_TRANS_NO");
                        dtNew.Columns.Add("VD_YEAR");
                        dtNew.Columns.Add("VD_VCHR_PER");

                        // Values are passed by position, so this list must follow the column order
                        // declared just above.
                        dtNew.Rows.Add(SNO, ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_TYPE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_NO"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_REF"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_DATE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_BALANCE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["KNOCK_OFF"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_NARR"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_ACC_CODE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_CO_CODE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_ST_CODEFR"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_CR_CODE"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_AMT_SETOFF"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_TRANS_NO"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_YEAR"].ToString(),
                            ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_PER"].ToString());

                        dsSCdt.Tables.Add(dtNew);
                        // Later events, including txtCreditAmtKO_TextChanged and the uncheck
                        // branch, read the selection back from _dsSelectedCdt.
                        _dsSelectedCdt = dsSCdt;
                    }
                    else
                    {
                        // The SNO scan keeps a grid row from being stored twice when its box is
                        // checked again.
                        bool dup = true;

                        dsSCdt = _dsSelectedCdt;
                        foreach (DataRow dr in dsSCdt.Tables[0].Rows)
                        {
                            if (dr["SNO"].ToString() == SNO)
                            {
                                dup = false;
                                break;
                            }
                            else
                            {
                                // A non-matching row leaves the flag true, so it ends true only
                                // when no row matches.
                                dup = true;
                            }
                        }
                        // When any stored row has this SNO the flag is false and nothing
                        // is added.
                        if (dup)
                        {
                            // NewRow takes the schema of the stored table, that is, the columns
                            // created on the first selection.
                            DataRow newRow = dsSCdt.Tables[0].NewRow();

                            newRow["SNO"] = SNO;
                            newRow["VD_VCHR_TYPE"] = ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_TYPE"].ToString();
                            newRow["VD_VCHR_NO"] = ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_NO"].ToString();
                            newRow["VD_REF"] = ds.Tables[0].DefaultView[itemIndex]["VD_REF"].ToString();
                            newRow["VD_DATE"] = ds.Tables[0].DefaultView[itemIndex]["VD_DATE"].ToString();
                            newRow["VD_BALANCE"] = ds.Tables[0].DefaultView[itemIndex]["VD_BALANCE"].ToString();
                            newRow["KNOCK_OFF"] = ds.Tables[0].DefaultView[itemIndex]["KNOCK_OFF"].ToString();
                            newRow["VD_NARR"] = ds.Tables[0].DefaultView[itemIndex]["VD_NARR"].ToString();
                            newRow["VD_ACC_CODE"] = ds.Tables[0].DefaultView[itemIndex]["VD_ACC_CODE"].ToString();
                            newRow["VD_CO_CODE"] = ds.Tables[0].DefaultView[itemIndex]["VD_CO_CODE"].ToString();
                            newRow["VD_ST_CODEFR"] = ds.Tables[0].DefaultView[itemIndex]["VD_ST_CODEFR"].ToString();
                            newRow["VD_CR_CODE"] = ds.Tables[0].DefaultView[itemIndex]["VD_CR_CODE"].ToString();
                            newRow["VD_AMT_SETOFF"] = ds.Tables[0].DefaultView[itemIndex]["VD_AMT_SETOFF"].ToString();
                            newRow["VD_TRANS_NO"] = ds.Tables[0].DefaultView[itemIndex]["VD_TRANS_NO"].ToString();
                            newRow["VD_YEAR"] = ds.Tables[0].DefaultView[itemIndex]["VD_YEAR"].ToString();
                            newRow["VD_VCHR_PER"] = ds.Tables[0].DefaultView[itemIndex]["VD_VCHR_PER"].ToString();

                            dsSCdt.Tables[0].Rows.Add(newRow);
                            _dsSelectedCdt = dsSCdt;

                        }
                    }


                    // The total is rebuilt from all stored rows rather than adjusted by the
                    // clicked row, so amounts edited through txtCreditAmtKO are included. For
                    // example, stored values 100 and 250.50 give 350.50. A blank KNOCK_OFF string
                    // makes Convert.ToDecimal throw FormatException, which the catch below
                    // reports.
                    CreditAmt.Text = "";

                    // If neither connection string is configured, no row is added and the total
                    // stays 0.
                    foreach (DataRow dr in dsSCdt.Tables[0].Rows)
                    {
                        // Each row is added once, whichever connection string is configured.
                        if (str != null)
                        {
                            creditamt = creditamt + Convert.ToDecimal(dr["KNOCK_OFF"]);
                        }
                        else if (str2 != null)
                        {
                            creditamt = creditamt + Convert.ToDecimal(dr["KNOCK_OFF"]);
                        }
                    }
                    CreditAmt.Text = creditamt.ToString();
                }
                else
                {
                    // Unchecking finds the SNO the same way as the checked branch, from the item's
                    // DataSetIndex.
                    dsSCdt = _dsSelectedCdt;
                    int itemIndex = ((GridItem)ctrl.BindingContainer).DataSetIndex;
                    Label lbl = (Label)gv_Knockcdt.Items[itemIndex].FindControl("SNO");
                    string SNO = lbl.Text;

                    // The filter is cleared and then set to this SNO, quoted because the column
                    // holds strings; DefaultView[0] is the first match. With no matching row,
                    // DefaultView[0] throws and the catch shows the error. The filter stays on the
                    // view afterwards, but the total below walks Rows, so the filter does not
                    // narrow it.
                    dsSCdt.Tables[0].DefaultView.RowFilter = "";
                    dsSCdt.Tables[0].DefaultView.RowFilter = "SNO = '" + SNO + "'";
                    dsSCdt.Tables[0].Rows.Remove(dsSCdt.Tables[0].DefaultView[0].Row);
                    _dsSelectedCdt = dsSCdt;

                    CreditAmt.Text = "";
                    // When the last selection is removed the total stays 0 and CreditAmt shows
                    // "0".
                    if (dsSCdt.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsSCdt.Tables[0].Rows)
                        {
                            if (str != null)
                            {
                                creditamt = creditamt + Convert.ToDecimal(dr["KNOCK_OFF"]);
                            }

                            else if (str2 != null)
                            {
                                creditamt = creditamt + Convert.ToDecimal(dr["KNOCK_OFF"]);
                            }
                        }
                    }
                    else
                    {
                        creditamt = creditamt + 0;
                    }
                    CreditAmt.Text = creditamt.ToString();
                }

                // Both branches end here. The total is mirrored into TextBox2 and txtDbtAmt, and
                // the debit box is locked so it follows the selection, even when the total is 0.
                // The text round-trips through decimal.ToString and Convert.ToDecimal in the same
                // culture, so the WHT and STSP grids receive the same number.
                this.TextBox2.Text = CreditAmt.Text;
                txtDbtAmt.Text = CreditAmt.Text;

                txtDbtAmt.Enabled = false;

                BindExchangeRateTab(type, _RptCurr);
                SetUpdateGridWht(Convert.ToDecimal(this.txtDbtAmt.Text));
                SetUpdateGridSTSP(Convert.ToDecimal(this.txtDbtAmt.Text));

            }
            catch (Exception ex)
            {
                // Changes already made to _dsSelectedCdt before the failure are kept; only the
                // later display and grid updates are skipped.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }


        /// <summary>
        /// Writes an edited knock-off amount into the stored selection and recomputes the total.
        /// Edits on a row whose selectcdt box is unchecked are ignored. Unlike
        /// selectcdt_CheckedChanged, this handler does not update TextBox2 or call
        /// BindExchangeRateTab.
        /// </summary>
        protected void txtCreditAmtKO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataSet dsSCdt = _dsSelectedCdt;
                decimal tknoff = 0.00m;
                int itemIndex = ((GridItem)((Control)sender).BindingContainer).DataSetIndex;
                // The unquoted SNO filter selects stored rows whose SNO equals the one-based grid
                // position. The fourth row (index 3) selects SNO=4, so SNO values must number the
                // knock-off rows from 1. When nothing matches, nothing is written, but the total
                // is still recomputed.
                int itemno = itemIndex + 1;

                CustomNumericAmountTxtBox knAmt = (CustomNumericAmountTxtBox)gv_Knockcdt.Items[itemIndex].FindControl("txtCreditAmtKO");
                CheckBox selCdt = (CheckBox)gv_Knockcdt.Items[itemIndex].FindControl("selectcdt");
                if (selCdt.Checked)
                {

                    foreach (DataRow dr in dsSCdt.Tables[0].Select("SNO=" + itemno))
                    {
                        // The text is stored as entered; a blank value makes the summing loop
                        // throw.
                        dr["KNOCK_OFF"] = knAmt.Text;
                        // AcceptChanges commits every row in the set, then SetModified flags this
                        // one. SetModified is allowed only on an Unchanged row, so the commit must
                        // come first.
                        dsSCdt.AcceptChanges();
                        dr.SetModified();
                        _dsSelectedCdt = dsSCdt;
                    }

                    foreach (DataRow dr in dsSCdt.Tables[0].Rows)
                    {
                        // This total uses Convert.ToDecimal, so fractional knock-offs are kept:
                        // 12.40 and 7.60 give 20.00.
                        tknoff = tknoff + Convert.ToDecimal(dr["KNOCK_OFF"]);
                    }

                    CreditAmt.Text = tknoff.ToString();
                    txtDbtAmt.Text = CreditAmt.Text;

                    SetUpdateGridWht(Convert.ToDecimal(this.txtDbtAmt.Text));
                    SetUpdateGridSTSP(Convert.ToDecimal(this.txtDbtAmt.Text));
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }

        }

        #endregion

        #region WHT Section

        /// <summary>
        /// Each NeedDataSource handler binds an empty string array. The grid shows no rows until
        /// code assigns a DataTable and calls DataBind, as the WHT and STSP handlers do.
        /// </summary>
        protected void gv_Ref_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Ref.DataSource = new string[] { };
        }

        /// <summary>
        /// Same empty binding as gv_Ref; WHT rows appear only once ViewState["WHTTable"] is bound
        /// explicitly.
        /// </summary>
        protected void gv_WHT_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_WHT.DataSource = new string[] { };
        }

        /// <summary>
        /// Fills each data row's WHT type list from the supplier WHT master, then selects the
        /// ST_CODE stored at that row's ItemIndex in ViewState["WHTTable"]. Grid rows and table
        /// rows must stay in the same order. If the table is missing and the master has rows, the
        /// Rows.Count check throws and the catch reports it.
        /// </summary>
        protected void gv_WHT_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                DataTable dtb = (DataTable)ViewState["WHTTable"];

                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = e.Item as GridDataItem;

                    DropDownList ddlWHTTYpe = dataItem.FindControl("ddl_WHTType") as DropDownList;

                    // The master list is fetched from vchr again for every data row, not once per
                    // bind.
                    DataSet dsst = (DataSet)vchr.GetSupplierWhtType().GetMaster();

                    if (dsst.Tables[0] != null && dsst.Tables[0].Rows.Count > 0)
                    {
                        ddlWHTTYpe.DataSource = dsst.Tables[0];
                        // DataColumn.ToString returns the column name here, so the text and value
                        // fields are ST_DESC and ST_CODE.
                        ddlWHTTYpe.DataTextField = dsst.Tables[0].Columns["ST_DESC"].ToString();
                        ddlWHTTYpe.DataValueField = dsst.Tables[0].Columns["ST_CODE"].ToString();
                        ddlWHTTYpe.DataBind();

                        if (dtb.Rows.Count > 0)
                        {
                            // A stored code missing from the master list makes SelectedValue
                            // throw, which the catch reports.
                            ddlWHTTYpe.SelectedValue = dtb.Rows[dataItem.ItemIndex]["ST_CODE"].ToString();

                        }
                    }

                    // Visibility of CWD_WHT_CODE follows this preference row and is reapplied for
                    // each data item: "0" hides it and "1" shows it. Any other value, or no
                    // matching row, leaves the column as it was.
                    string viswht = string.Empty;
                    DataRow[] dr2 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002800'");
                    if (dr2.Count() > 0)
                    {
                        viswht = dr2[0]["PD_USERVALUE"].ToString();
                        if (viswht == "0")
                        {
                            gv_WHT.MasterTableView.GetColumn("CWD_WHT_CODE").Visible = false;
                        }
                        if (viswht == "1")
                        {
                            gv_WHT.MasterTableView.GetColumn("CWD_WHT_CODE").Visible = true;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;

            }
        }

        /// <summary>
        /// ItemCreated fires whenever a row is built, including rows restored on postback, so the
        /// picker's setvalue handler is attached again each time. Without it, a chosen account
        /// would not reach UpdateGridWHTCOA. A row without txtAccountCodewht throws here, because
        /// this handler has no catch.
        /// </summary>
        protected void gv_WHT_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                ChartOfAccountCheckList uc = ((GridDataItem)e.Item).FindControl("txtAccountCodewht") as ChartOfAccountCheckList;

                uc.setvalue += txtAccountCodewht_TextChanged;
            }
        }

        /// <summary>
        /// Looks up the rate for the selected WHT type and recomputes that row's WHT_AMT as the
        /// txtTaxAmt value × (txtWHTRate value / 100). For example, 50,000 at 4.5 gives 2,250. The
        /// lookup is keyed by the item text (the ST_DESC), and ST_CODE is taken from the lookup
        /// result. A blank selection does nothing, and an empty lookup result makes Rows[0] throw
        /// into the catch.
        /// </summary>
        protected void ddl_WHTType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddl = (DropDownList)sender;
                int index = 0;
                string sttype = string.Empty, stcode = string.Empty;
                CustomNumericRateTxtBox txtwhtrate;
                CustomNumericAmountTxtBox txttaxamt;

                DataTable dtb = (DataTable)ViewState["WHTTable"];

                if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                {
                    GridEditableItem gdItem = (GridEditableItem)ddl.NamingContainer;
                    index = gdItem.ItemIndex;

                    sttype = ddl.SelectedItem.Text;

                    DataSet dsget = (DataSet)vchr.GetSupplierWhtRateLimit(sttype).GetMaster();

                    txtwhtrate = (CustomNumericRateTxtBox)gv_WHT.Items[index].FindControl("txtWHTRate");
                    // The rate text is taken as returned by the lookup; the next lines read it
                    // back from the box as a decimal.
                    txtwhtrate.Text = String.Format("{0:f2}", dsget.Tables[0].Rows[0]["ST_WHT_RATE"].ToString());

                    stcode = dsget.Tables[0].Rows[0]["ST_CODE"].ToString();

                    txttaxamt = (CustomNumericAmountTxtBox)gv_WHT.Items[index].FindControl("txtTaxAmt");

                    decimal txtamt = Convert.ToDecimal(txttaxamt.Text).Equals(DBNull.Value) ? 0 : Convert.ToDecimal(txttaxamt.Text);
                    decimal taxamt = Convert.ToDecimal(txtwhtrate.Text).Equals(DBNull.Value) ? 0 : Convert.ToDecimal(txtwhtrate.Text);

                    // Converts the zero-based item index to the one-based RowNum column; the third
                    // row, at index 2, matches RowNum=3.
                    int rowno = index + 1;

                    foreach (DataRow dr in dtb.Select("RowNum=" + rowno))
                    {
                        dr["ST_WHT_RATE"] = txtwhtrate.Text;
                        dr["ST_DESC"] = sttype;
                        dr["ST_CODE"] = stcode;
                        dr["WHT_AMT"] = Convert.ToString(txtamt * (taxamt / 100));
                        // The same commit-then-mark sequence as the knock-off edit. The table is
                        // then stored back and the grid rebound inside the loop, which runs once
                        // when RowNum is unique. Rebinding fires gv_WHT_ItemDataBound, which
                        // refills each list and reselects the stored ST_CODE.
                        dtb.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = dtb;

                        gv_WHT.DataSource = dtb;
                        gv_WHT.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }


        /// <summary>
        /// Called through the setvalue event attached in gv_WHT_ItemCreated. It assigns the
        /// page-level uc field, then passes the chosen code, title and the row's DataSetIndex to
        /// UpdateGridWHTCOA.
        /// </summary>
        private void txtAccountCodewht_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc = sender as ChartOfAccountCheckList;
                string vmID_code = uc.Coa_code;
                string vmID_title = uc.Coa_title;
                GridDataItem lvi = (GridDataItem)uc.NamingContainer;
                int itemIndex = ((GridItem)uc.BindingContainer).DataSetIndex;

                UpdateGridWHTCOA(vmID_code, vmID_title, itemIndex);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        #endregion

        #region Cheque Section

        /// <summary>
        /// Rebinds gv_Cheque from ViewState["CurrentTable"] so the column change shows at once.
        /// When checked, the cost-centre columns appear, and the debit box and Knockoff tab are
        /// disabled; unchecked reverses all three. If no tab has the text "Knockoff", the lookup
        /// gives null, setting Enabled throws, and the catch reports it.
        /// </summary>
        protected void chkIswHT_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable CurrentTable = (DataTable)ViewState["CurrentTable"];
                gv_Cheque.DataSource = CurrentTable;
                RadTab knocoff = rdStrip.FindTabByText("Knockoff");

                if (chkIswHT.Checked)
                {
                    gv_Cheque.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = true;
                    gv_Cheque.MasterTableView.GetColumn("CC_DESC").Visible = true;
                    txtDbtAmt.Enabled = false;
                    knocoff.Enabled = false;
                }
                else if (!chkIswHT.Checked)
                {
                    gv_Cheque.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = false;
                    gv_Cheque.MasterTableView.GetColumn("CC_DESC").Visible = false;
                    txtDbtAmt.Enabled = true;
                    knocoff.Enabled = true;
                }
                gv_Cheque.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Empty binding; cheque rows come from the explicit bind in chkIswHT_CheckedChanged.
        /// </summary>
        protected void gv_Cheque_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Cheque.DataSource = new string[] { };
        }
        /// <summary>
        /// Lets each row edit only the side already in use. With both amounts "0", both boxes are
        /// enabled; with only the credit at "0", just the debit box; with only the debit at "0",
        /// just the credit box. The test compares exact text, so "0.00" counts as non-zero. Two
        /// non-zero amounts match no branch and leave both boxes as they were.
        /// </summary>
        protected void gv_Cheque_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = e.Item as GridDataItem;

                    RadNumericTextBox txtDebitAmt = dataItem.FindControl("txtDebitAmt") as RadNumericTextBox;
                    RadNumericTextBox txtCreditAmt = dataItem.FindControl("txtCreditAmt") as RadNumericTextBox;

                    if (txtDebitAmt.Text == "0" && txtCreditAmt.Text == "0")
                    {
                        txtDebitAmt.Enabled = true;
                        txtCreditAmt.Enabled = true;
                    }
                    else if (txtCreditAmt.Text == "0" && txtDebitAmt.Text != "0")
                    {
                        txtDebitAmt.Enabled = true;
                        txtCreditAmt.Enabled = false;
                    }
                    else if (txtCreditAmt.Text != "0" && txtDebitAmt.Text == "0")
                    {
                        txtDebitAmt.Enabled = false;
                        txtCreditAmt.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Wires all four pickers in each cheque row to their handlers every time the row is
        /// created, for the same reason as gv_WHT_ItemCreated. A row missing any of the four
        /// controls throws here, because there is no catch.
        /// </summary>
        protected void gv_Cheque_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                ChartOfAccountCheckList uc = ((GridDataItem)e.Item).FindControl("txtAccountCode") as ChartOfAccountCheckList;
                uc.setvalue += txtAccountCode_TextChanged;

                SubLedgerCheckList subuc = ((GridDataItem)e.Item).FindControl("txtSLedger") as SubLedgerCheckList;
                subuc.setvalue += txtSubLedger_TextChanged;

                CostOfCenterCheckList ccuc = ((GridDataItem)e.Item).FindControl("txtCostCentre") as CostOfCenterCheckList;
                ccuc.setvalue += txtCostCentre_TextChanged;

                AnayalistCheckList anaylist = ((GridDataItem)e.Item).FindControl("txtAnalysis") as AnayalistCheckList;
                anaylist.setvalue += txtAnalysis_TextChanged;

            }

        }

        #endregion

        #region STSP Section

        /// <summary>
        /// Empty binding; STSP rows appear only after ViewState["STSPTable"] is bound explicitly.
        /// </summary>
        protected void gv_STSP_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_STSP.DataSource = new string[] { };
        }

        /// <summary>
        /// The same per-row wiring as the WHT grid, routing the chosen account to
        /// txtAccountCodestsp_TextChanged.
        /// </summary>
        protected void gv_STSP_ItemCreated(object sender, GridItemEventArgs e)
        {

            if (e.Item is GridDataItem)
            {
                ChartOfAccountCheckList uc = ((GridDataItem)e.Item).FindControl("txtAccountCodestsp") as ChartOfAccountCheckList;

                uc.setvalue += txtAccountCodestsp_TextChanged;
            }
        }

        /// <summary>
        /// Does nothing at all, including the column visibility step, while ViewState["STSPTable"]
        /// is null.
        /// </summary>
        protected void gv_STSP_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                DataTable dtb = (DataTable)ViewState["STSPTable"];
                if (dtb != null)
                {
                    if (e.Item is GridDataItem)
                    {
                        GridDataItem dataItem = e.Item as GridDataItem;

                        var lstTmp = (DropDownList)dataItem.FindControl("ddl_STSPType");

                        // Items are inserted at fixed positions with the values "0" to "3". A
                        // stored CST_STSP_TYPE outside that set makes SelectedValue throw into the
                        // catch.
                        lstTmp.Items.Insert(0, new ListItem("", "0"));
                        lstTmp.Items.Insert(1, new ListItem("Services", "1"));
                        lstTmp.Items.Insert(2, new ListItem("Supplies", "2"));
                        lstTmp.Items.Insert(3, new ListItem("FED Mode", "3"));

                        if (dtb.Rows.Count > 0)
                        {
                            // The table row is chosen by the grid ItemIndex, so grid and table
                            // order must match.
                            lstTmp.SelectedValue = dtb.Rows[dataItem.ItemIndex]["CST_STSP_TYPE"].ToString();

                        }
                    }

                    // Unlike the WHT grid, this block sits outside the data-item check and runs
                    // for every item type, including header and footer. It reads a different
                    // preference code but follows the same "0" hides, "1" shows rule.
                    string viswht;
                    viswht = string.Empty;
                    DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001702'");
                    if (dr.Count() > 0)
                    {
                        viswht = dr[0]["PD_USERVALUE"].ToString();
                        if (viswht == "0")
                        {
                            gv_STSP.MasterTableView.GetColumn("CWD_WHT_CODE").Visible = false;
                        }
                        if (viswht == "1")
                        {
                            gv_STSP.MasterTableView.GetColumn("CWD_WHT_CODE").Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Stores the selected type on the matching STSPTable row and recomputes CST_STSP_AMT
        /// through CalculateStspAmt. That method receives only the row's stored rate and sales-tax
        /// amount, so the result depends on those and the supplier data, not on which type was
        /// picked.
        /// </summary>
        protected void ddl_STSPType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddl = (DropDownList)sender;

                DataTable dtb = (DataTable)ViewState["STSPTable"];

                GridEditableItem gdItem = (GridEditableItem)ddl.NamingContainer;
                // This writes the page-level index field. STSP rows are matched by the one-based
                // RowN column, not RowNum as in the WHT table.
                index = gdItem.ItemIndex;

                if (dtb != null)
                {
                    foreach (DataRow dr in dtb.Select("RowN=" + (index + 1)))
                    {
                        // A DBNull rate or tax makes Convert.ToDecimal throw InvalidCastException,
                        // which the catch reports.
                        decimal stsprate = Convert.ToDecimal(dr["CST_STSP_RATE"]);
                        decimal salestaxamt = Convert.ToDecimal(dr["CST_SALESTAX_AMT"]);

                        decimal stspamt = CalculateStspAmt(stsprate, salestaxamt);

                        dr["CST_STSP_TYPE"] = ddl.SelectedValue;
                        dr["CST_STSP_AMT"] = Convert.ToString(stspamt);

                        dtb.AcceptChanges();
                        dr.SetModified();
                        ViewState["STSPTable"] = dtb;

                        // Rebinding fires gv_STSP_ItemDataBound, which rebuilds the type lists and
                        // reselects each row's stored type.
                        gv_STSP.DataSource = dtb;
                        gv_STSP.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Reached through setvalue from gv_STSP_ItemCreated. It assigns the uc field and passes
        /// the chosen code, title and the row's DataSetIndex to UpdateGridSTSPCOA.
        /// </summary>
        private void txtAccountCodestsp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc = sender as ChartOfAccountCheckList;
                string vmid_code = uc.Coa_code;
                string vmid_title = uc.Coa_title;
                GridDataItem lvi = (GridDataItem)uc.NamingContainer;
                int itemIndex = ((GridItem)uc.BindingContainer).DataSetIndex;

                UpdateGridSTSPCOA(vmid_code, vmid_title, itemIndex);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Queries vchr.IsSTSP with the company and COAP_CODE text stripped of hyphens. With no
        /// supplier row the result is 0. If SUP_SAL_TAXABLE is "1" and the registration number is
        /// empty, the whole sales-tax amount is returned. If it is registered and the rate is above
        /// 0, the result is salestax × rate / 100; 18,000 at 20 gives 3,600. A rate of 0 or below,
        /// or SUP_SAL_TAXABLE other than "1", gives 0. If the lookup fails, the error is shown and
        /// 0 is returned.
        /// </summary>
        private decimal CalculateStspAmt(decimal rate, decimal salestax)
        {
            decimal val = 0;
            try
            {
                DataSet dsst = (DataSet)vchr.IsSTSP(company, Regex.Replace(COAP_CODE.Text, @"[-]", string.Empty)).GetMaster();

                if (dsst.Tables[0].Rows.Count > 0)
                {
                    string sup_tax = dsst.Tables[0].Rows[0]["SUP_SAL_TAXABLE"].ToString();
                    string taxreg = dsst.Tables[0].Rows[0]["SUP_SALESTAXREGNO"].ToString();

                    if (sup_tax == "1")
                    {
                        if (string.IsNullOrEmpty(taxreg))
                        {
                            val = salestax;
                        }
                        else
                        {
                            if (rate > 0)
                            {
                                val = salestax * (rate / 100);
                            }
                            else
                            {
                                val = 0;
                            }
                        }
                    }
                    else
                    {
                        val = 0;
                    }

                    // Rounding applies only when a supplier row was found. Math.Round on a decimal
                    // rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                    if (this.chk_roundst.Checked)
                    {
                        val = Math.Round(val);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
            return val;
        }

        /// <summary>
        /// Copies the tax text from every STSP grid row into its RowN row, not just the row that
        /// fired the event, then stores the table back. CST_STSP_AMT is not recomputed and the grid
        /// is not rebound here; the amount changes only when a type is selected in
        /// ddl_STSPType_SelectedIndexChanged.
        /// </summary>
        protected void txtStspTaxAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dtb = (DataTable)ViewState["STSPTable"];
                if (dtb != null)
                {
                    // MasterTableView.Items holds only the rows currently rendered, so table rows
                    // without a grid item keep their stored tax amount.
                    foreach (GridDataItem dataitem in gv_STSP.MasterTableView.Items)
                    {
                        CustomNumericAmountTxtBox txtTaxAmt = (CustomNumericAmountTxtBox)dataitem.FindControl("txtStspTaxAmt");

                        // Each grid row writes only its own table row; RowN is 1-based.
                        foreach (DataRow dr in dtb.Select("RowN=" + (dataitem.ItemIndex + 1)))
                        {
                            dr["CST_SALESTAX_AMT"] = txtTaxAmt.Text;
                            // The same commit-then-mark sequence as the other row edits, repeated
                            // for each matched row.
                            dtb.AcceptChanges();
                            dr.SetModified();
                            ViewState["STSPTable"] = dtb;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        #endregion
    }
}
