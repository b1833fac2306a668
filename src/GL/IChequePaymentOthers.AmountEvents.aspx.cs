/*
 * Server-side event handlers for a cheque payment page keep its grids, the DataTables held in
 * ViewState, and the footer totals in step as the user edits. A debit or credit edit writes the
 * amount into the row of "CurrentTable" with the matching one-based row number, re-totals that
 * column into the grid footer, recomputes the net amount and rebinds the grid. With withholding
 * checked, a debit edit also copies the amount into the withholding table and, when that row
 * already exists, into the sales-tax table. Other handlers rebind the exchange-rate tab on a
 * currency change, flag a duplicate cheque number when a preference enables the check, toggle the
 * withholding tab, and keep a ViewState list of checked knock-off rows with their summed amount.
 * Each handler reads its tables from ViewState, so they must already be stored there when these
 * events fire.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Drawing;
using Telerik.Web.UI;
using System.Web.Configuration;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Linq;
using alroRex.WebServices.GL;
using alroRex.UserControls.CustomDrivedControls;
using System.Web.Services;



namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Handles an edit of a debit box in gv_Cheque. The edited row is found from the sender's
        /// naming container, and its typed amount is stored in the matching CurrentTable row. The
        /// debit total and the net amount are then refreshed before the grid is rebound.
        /// </summary>
        protected void txtDebitAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If "CurrentTable" is not in ViewState, DT1 is null and the Select below throws,
                // which sends control to the catch.
                DataTable DT1 = (DataTable)ViewState["CurrentTable"];

                decimal totDebitAmt;
                totDebitAmt = 0;
                // ItemIndex is the zero-based position of the edited row among the grid items, and
                // the same index picks that row's debit and credit boxes.
                int rowindex = ((sender as RadNumericTextBox).NamingContainer as GridItem).ItemIndex;

                RadNumericTextBox txtDebit = (RadNumericTextBox)gv_Cheque.Items[rowindex].FindControl("txtDebitAmt");
                RadNumericTextBox txtCredit = (RadNumericTextBox)gv_Cheque.Items[rowindex].FindControl("txtCreditAmt");
                // Each pass tests only the edited row's boxes and not item, so every pass gives
                // the same result. A non-zero debit disables the credit box. An empty or "0" debit
                // re-enables both boxes and resets both to "0".
                foreach (GridDataItem item in gv_Cheque.MasterTableView.Items)
                {
                    if (!string.IsNullOrEmpty(txtDebit.Text) && txtDebit.Text != "0")
                    {
                        txtCredit.Enabled = false;
                    }
                    else
                    {
                        txtCredit.Enabled = true;
                        txtDebit.Enabled = true;
                        txtDebit.Text = "0";
                        txtCredit.Text = "0";
                    }
                }
                // Converts the zero-based ItemIndex to the one-based lblRowNumber. Both branches
                // add one, so index 0 gives 1 and index 3 gives 4.
                if (rowindex == 0)
                {
                    rowindex = 1;
                }
                else
                {
                    rowindex = rowindex + 1;
                }
                // The filter matches lblRowNumber against the one-based number. Calling
                // AcceptChanges and then SetModified leaves only the edited row marked Modified
                // before the table is stored back into ViewState.
                foreach (DataRow dr in DT1.Select("lblRowNumber=" + rowindex))
                {
                    dr["DEBIT"] = txtDebit.Text;
                    DT1.AcceptChanges();
                    dr.SetModified();
                    ViewState["CurrentTable"] = DT1;
                }

                // With withholding checked, the debit amount is mirrored into the withholding row
                // with the same number. CopyRowsInWht writes the withholding tax total into
                // txtDbtAmt, which is set to "0" if it comes back empty.
                if (chkIswHT.Checked == true)
                {
                    CopyRowsInWht(txtDebit.Text, rowindex);
                    if (string.IsNullOrEmpty(txtDbtAmt.Text))
                    { txtDbtAmt.Text = "0"; }
                }


                // Sums DEBIT over every row. Convert.ToDecimal throws on DBNull or on non-numeric
                // text, and the footer is then left unchanged.
                foreach (DataRow dr in DT1.Select())
                {
                    totDebitAmt += Convert.ToDecimal(dr["DEBIT"]);
                }
                // The footer is the first Footer item, and its lblDebit_tot label gets the
                // unformatted total, so rows of 100 and 250.5 give "350.5".
                GridFooterItem footer1 = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblDebitAmt = (Label)footer1.FindControl("lblDebit_tot");

                lblDebitAmt.Text = Convert.ToString(totDebitAmt);
                if (string.IsNullOrEmpty(txtDbtAmt.Text)) txtDbtAmt.Text = "0.00";
                // A string never equals DBNull.Value, so the text is always parsed. Here the net
                // amount is txtDbtAmt alone, shown with two decimals, so "1200" shows as
                // "1200.00".
                decimal netamt = Convert.ToDecimal((txtDbtAmt.Text.Equals(DBNull.Value) ? decimal.Zero : Convert.ToDecimal(txtDbtAmt.Text)));
                txtNetAmt.Text = string.Format("{0:0.00}", netamt);

                // Rebinding redraws gv_Cheque from DT1 so that it shows the stored amounts.
                gv_Cheque.DataSource = DT1;
                gv_Cheque.DataBind();
            }
            catch (Exception ex)
            {
                // Any error is logged and its message shown, and the success image is hidden so
                // only the error state appears.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }
        }


        /// <summary>
        /// Copies a debit amount into one-based row `row` of the withholding grid and table. When
        /// the cheque table has more rows than the withholding table, blank withholding rows are
        /// appended and the grid is rebound first. Otherwise the existing row is updated, and the
        /// matching STSP row's sales tax is recomputed. On both paths the withholding tax total is
        /// written to txtDbtAmt.
        /// </summary>
        private void CopyRowsInWht(string debitamt, int row)
        {
            try
            {

                DataTable DT1 = (DataTable)ViewState["CurrentTable"];
                DataTable DT = (DataTable)ViewState["WHTTable"];
                DataTable stsptbl = (DataTable)ViewState["STSPTable"];
                // t and k are the row counts of the cheque and withholding tables, and their
                // comparison picks the branch.
                int t = DT1.Rows.Count;
                int k = DT.Rows.Count;

                decimal taxamt; taxamt = 0;
                decimal taxtrxamt; taxtrxamt = 0;
                if (t > k)
                {
                    DataRow dr2 = null;
                    // A blank row is built for each cheque row the withholding table lacks.
                    if (t > DT.Rows.Count)
                    {
                        int i = k;
                        int j;
                        // Each row built is added on the next pass, and the last one below, so
                        // RowNum runs from k + 1 to t.
                        for (j = k; j < t; ++j)
                        {
                            if (dr2 != null) DT.Rows.Add(dr2);
                            // NewRow gives a detached row with the table's columns, and each field
                            // is filled with an empty string or a zero text.
                            dr2 = DT.NewRow();

                            dr2["RowNum"] = ++i;
                            dr2["ST_DESC"] = string.Empty;
                            dr2["ST_WHT_RATE"] = "0";
                            dr2["ST_CODE"] = string.Empty;
                            dr2["WHT_AMT"] = "0.00";
                            dr2["DISP_WHTAMT"] = "0.00";
                            dr2["WHT_TAXAMT"] = "0.00";
                            dr2["WHT_TAXTRAMT"] = "0.00";
                            dr2["CNTR_NO"] = string.Empty;
                            dr2["TXT_EXRE"] = string.Empty;
                            dr2["TXT_EXNUM"] = string.Empty;
                            dr2["EXE_DATE"] = "";
                            dr2["ExE_AUTH"] = string.Empty;
                            dr2["CWD_WHT_CODE"] = string.Empty;

                        }
                    }

                    // Adds the last row built, which the loop leaves pending. The grid is rebound
                    // so that its items include the new rows before controls are looked up by
                    // index.
                    DT.Rows.Add(dr2);
                    ViewState["WHTTable"] = DT;
                    gv_WHT.DataSource = DT;
                    gv_WHT.DataBind();

                    // Items is zero-based, so row - 1 picks the grid item for the one-based row
                    // number. Both tax boxes get the raw debit text.
                    CustomNumericAmountTxtBox txttaxamt = (CustomNumericAmountTxtBox)gv_WHT.Items[row - 1].FindControl("txtTaxAmt");
                    CustomNumericAmountTxtBox txtTaxTrxAmt = (CustomNumericAmountTxtBox)gv_WHT.Items[row - 1].FindControl("txtTaxTrxAmt");
                    txttaxamt.Text = Convert.ToString(debitamt);
                    txtTaxTrxAmt.Text = Convert.ToString(debitamt);
                    // The row's WHT_TAXAMT and WHT_TAXTRAMT take the same text. AcceptChanges
                    // followed by SetModified leaves only this row marked as changed.
                    foreach (DataRow dr in DT.Select("RowNum=" + row))
                    {
                        dr["WHT_TAXAMT"] = txttaxamt.Text;
                        dr["WHT_TAXTRAMT"] = txtTaxTrxAmt.Text;
                        DT.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = DT;
                    }
                    // Totals both columns across all withholding rows, so rows of 50 and 75 give
                    // 125. Both footer labels are set, and txtDbtAmt gets the tax-amount total.
                    foreach (DataRow dr in DT.Select())
                    {
                        taxamt += Convert.ToDecimal(dr["WHT_TAXAMT"]);
                        taxtrxamt += Convert.ToDecimal(dr["WHT_TAXTRAMT"]);
                    }
                    GridFooterItem footer = gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    Label taxtot = (Label)footer.FindControl("lblTaxAmt_tot");
                    Label trxtot = (Label)footer.FindControl("lblTrxAmt_tot");

                    taxtot.Text = Convert.ToString(taxamt);
                    trxtot.Text = Convert.ToString(taxtrxamt);
                    txtDbtAmt.Text = taxamt.ToString();
                }
                else
                {
                    // On this path the grid is not rebound, so gv_WHT.Items must already hold an
                    // item for the row. The boxes and the table row are set as in the other
                    // branch.
                    foreach (DataRow dr in DT.Select("RowNum=" + row))
                    {
                        CustomNumericAmountTxtBox txttaxamt = (CustomNumericAmountTxtBox)gv_WHT.Items[row - 1].FindControl("txtTaxAmt");
                        CustomNumericAmountTxtBox txtTaxTrxAmt = (CustomNumericAmountTxtBox)gv_WHT.Items[row - 1].FindControl("txtTaxTrxAmt");
                        txttaxamt.Text = Convert.ToString(debitamt);
                        txtTaxTrxAmt.Text = Convert.ToString(debitamt);
                        dr["WHT_TAXAMT"] = txttaxamt.Text;
                        dr["WHT_TAXTRAMT"] = txtTaxTrxAmt.Text;
                        DT.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = DT;
                    }
                    foreach (DataRow dr in DT.Select())
                    {
                        taxtrxamt += Convert.ToDecimal(dr["WHT_TAXTRAMT"]);
                        taxamt += Convert.ToDecimal(dr["WHT_TAXAMT"]);
                    }
                    // Only the transaction-amount footer label is refreshed here, while the tax
                    // total still goes to txtDbtAmt at the end.
                    GridFooterItem footer = gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    Label trxtot = (Label)footer.FindControl("lblTrxAmt_tot");
                    trxtot.Text = Convert.ToString(taxtrxamt);

                    // Looks up the supplier by account code with hyphens removed, so "12-345"
                    // becomes "12345". If SUP_SAL_TAXABLE is "1", its SUP_STAX_STSP rate is used,
                    // and otherwise the rate is 0. If no row comes back, stsp_saltaxrate keeps its
                    // previous value.
                    DataSet dsstsp = (DataSet)vchr.IsSTSP(company, Regex.Replace(COAP_CODE.Text, "[-]", string.Empty)).GetMaster();
                    if (dsstsp.Tables[0].Rows.Count > 0)
                    {
                        string sal = dsstsp.Tables[0].Rows[0]["SUP_SAL_TAXABLE"].ToString();
                        if (sal == "1")
                        {
                            stsp_saltaxrate = Convert.ToDecimal(dsstsp.Tables[0].Rows[0]["SUP_STAX_STSP"]);
                        }
                        else
                        {
                            stsp_saltaxrate = 0;
                        }
                    }
                    // This step is skipped when STSPTable is absent from ViewState.
                    if (stsptbl != null)
                    {
                        foreach (DataRow dr in stsptbl.Select("RowN=" + row))
                        {
                            CustomNumericAmountTxtBox txtsalestaxamt = (CustomNumericAmountTxtBox)gv_STSP.Items[row - 1].FindControl("txtSalesTaxAmt");
                            CustomNumericAmountTxtBox txtstsptaxamt = (CustomNumericAmountTxtBox)gv_STSP.Items[row - 1].FindControl("txtStspTaxAmt");
                            CustomNumericRateTxtBox txtrate = (CustomNumericRateTxtBox)gv_STSP.Items[row - 1].FindControl("txtStspRate");
                            CustomNumericAmountTxtBox txtstspamt = (CustomNumericAmountTxtBox)gv_STSP.Items[row - 1].FindControl("txtStspAmt");
                            txtsalestaxamt.Text = Convert.ToString(debitamt);
                            // Takes the tax share out of a tax-inclusive amount as amount × rate /
                            // (rate + 100). A debit of 1170 at rate 17 gives 1170 × 17 / 117 =
                            // 170, and a rate of 0 gives 0.
                            decimal value = Convert.ToDecimal(debitamt) * stsp_saltaxrate / (stsp_saltaxrate + 100);
                            txtstspamt.Text = "0";
                            // decimal.Round with no digit count rounds to a whole number using
                            // banker's rounding, so 170.5 becomes 170 and 171.5 becomes 172.
                            if (chk_roundst.Checked)
                            {
                                value = decimal.Round(value);
                            }
                            txtstsptaxamt.Text = value.ToString();

                            // The STSP row stores the sales amount, the computed tax and a zero
                            // STSP amount.
                            dr["STSP_SALESTAXAMT"] = txtsalestaxamt.Text;
                            dr["CST_SALESTAX_AMT"] = txtstsptaxamt.Text;
                            dr["CST_STSP_AMT"] = txtstspamt.Text;
                            stsptbl.AcceptChanges();
                            dr.SetModified();
                            ViewState["STSPTable"] = stsptbl;
                        }
                    }
                    // txtDbtAmt gets the total of WHT_TAXAMT over all withholding rows.
                    txtDbtAmt.Text = taxamt.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }
        }




        /// <summary>
        /// Works like the debit handler but on the CREDIT column. It does no withholding copy, and
        /// its net amount also adds the credit total.
        /// </summary>
        protected void txtCreditAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable DT1 = (DataTable)ViewState["CurrentTable"];
                decimal totCreditAmt;
                totCreditAmt = 0;
                int rowindex = ((sender as RadNumericTextBox).NamingContainer as GridItem).ItemIndex;

                RadNumericTextBox txtCredit = (RadNumericTextBox)gv_Cheque.Items[rowindex].FindControl("txtCreditAmt");
                RadNumericTextBox txtDebit = (RadNumericTextBox)gv_Cheque.Items[rowindex].FindControl("txtDebitAmt");
                // The test reads only the edited row's boxes. A non-zero credit disables the debit
                // box, and an empty or "0" credit resets both boxes to "0" and enables them.
                foreach (GridDataItem item in gv_Cheque.MasterTableView.Items)
                {
                    if (!string.IsNullOrEmpty(txtCredit.Text) && txtCredit.Text != "0")
                    {
                        txtDebit.Enabled = false;
                    }
                    else
                    {
                        txtCredit.Enabled = true;
                        txtDebit.Enabled = true;
                        txtDebit.Text = "0";
                        txtCredit.Text = "0";
                    }
                }
                // Converts the zero-based index to the one-based lblRowNumber, so index 2 gives 3.
                if (rowindex == 0)
                {
                    rowindex = 1;
                }
                else
                {
                    rowindex = rowindex + 1;
                }
                foreach (DataRow dr in DT1.Select("lblRowNumber=" + rowindex))
                {
                    dr["CREDIT"] = txtCredit.Text;
                    DT1.AcceptChanges();
                    dr.SetModified();
                    ViewState["CurrentTable"] = DT1;
                }
                foreach (DataRow dr in DT1.Select())
                {
                    totCreditAmt += Convert.ToDecimal(dr["CREDIT"]);
                }
                // Despite its variable name, lblDebitAmt here holds the lblCredit_tot label.
                GridFooterItem footer = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblDebitAmt = (Label)footer.FindControl("lblCredit_tot");

                lblDebitAmt.Text = Convert.ToString(totCreditAmt);
                if (string.IsNullOrEmpty(txtDbtAmt.Text)) txtDbtAmt.Text = "0";
                // The net amount is txtDbtAmt plus the credit total read back from the footer, so
                // 200 and 300.5 give "500.50".
                decimal netamt = Convert.ToDecimal((txtDbtAmt.Text.Equals(DBNull.Value) ? decimal.Zero : Convert.ToDecimal(txtDbtAmt.Text))) + Convert.ToDecimal(lblDebitAmt.Text);
                txtNetAmt.Text = string.Format("{0:0.00}", netamt);

                gv_Cheque.DataSource = DT1;
                gv_Cheque.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }
        }


        /// <summary>
        /// Any type other than "1" rebinds the exchange-rate tab with "2", and _RptCurr is passed
        /// unchanged.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (type == "1")
                {
                    BindExchangeRateTab(type, _RptCurr);

                }
                else
                {
                    BindExchangeRateTab("2", _RptCurr);

                }
            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Checks the cheque number against existing ones only when the preference row with this
        /// property code has user value "1".
        /// </summary>
        protected void _txt_Cheque_TextChanged(object sender, EventArgs e)
        {
            try
            {


                // Filters the first preference table by the quoted property code, and Count()
                // counts the matched rows through LINQ.
                var ds = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = " + "'0000000400'");

                if (ds.Count() > 0)
                {

                    string duslProcess = ds[0]["PD_USERVALUE"].ToString();


                    if (duslProcess == "1")
                    {
                        // The bank account code is sent with hyphens removed. A true result shows
                        // the red lblError message, while a false result leaves lblError as it
                        // was.
                        bool validate = vchr.CheckifDuplcateCheque(company, Regex.Replace(COAB_CODE.Text, "[-]", string.Empty), _txt_Cheque.Text);
                        if (validate == true)
                        {
                            lblError.Visible = true;
                            lblError.ForeColor = Color.Red;
                            lblError.Text = "Duplicate Cheque Not Allowed, Select Unique Cheque no.";

                        }
                    }
                }

            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        protected void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            // If no tab has this exact text, tax is null and the lines below throw, since this
            // handler has no catch.
            RadTab tax = rdStrip.FindTabByText("Withholding Tax");
            // The Withholding Tax tab is enabled only while chkTax is checked.
            if (chkTax.Checked == true)
            {
                tax.Enabled = true;

            }
            else if (chkTax.Checked == false)
            {
                tax.Enabled = false;
            }
        }
        /// <summary>
        /// Gives the grid an empty array when it asks for data, so it renders with no rows.
        /// </summary>
        protected void gv_Knockdbt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Knockdbt.DataSource = new string[0];
        }
        /// <summary>
        /// Gives the grid an empty array in the same way, so it renders with no rows.
        /// </summary>
        protected void gv_Knockcdt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Knockcdt.DataSource = new string[0];
        }

        /// <summary>
        /// Keeps ViewState["Selected"] as the list of checked knock-off rows from gv_Knockdbt and
        /// writes the sum of their KNOCK_OFF values to DebitAmt. Checking a box adds a copy of the
        /// row unless its SNO is already listed. Unchecking a box deletes the row with that SNO.
        /// </summary>
        protected void select_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkBox = (CheckBox)sender;
                DataSet ds1 = new DataSet();
                decimal knockOffBal = 0.00M;
                // The connection strings only gate the summing below. The null-conditional gives
                // null for a missing name, so if neither string is configured the sum stays 0.
                string isherp = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string isherpOra = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                if (chkBox.Checked == true)
                {
                    // DataSetIndex both finds the grid item and indexes the DefaultView of
                    // KnockDbtTable, so the view order must match the grid's item order.
                    Int32 rowIndex = ((GridItem)chkBox.BindingContainer).DataSetIndex;
                    DataSet dsKnockOff = new DataSet();
                    DataTable dtKnockOff = new DataTable();
                    dtKnockOff = (DataTable)ViewState["KnockDbtTable"];

                    // DataSet.Tables.Add throws if the table already belongs to another DataSet.
                    dsKnockOff.Tables.Add(dtKnockOff);

                    Label lblKnockSNO = (Label)gv_Knockdbt.Items[rowIndex].FindControl("SNO");
                    string sNO = lblKnockSNO.Text;

                    // The first selection builds a table whose columns are added by name only, so
                    // they are all string columns, and stores it in a new DataSet.
                    if (ViewState["Selected"] == null)
                    {
                        DataTable dtKnock = new DataTable();
                        dtKnock.Columns.Add("SNO");
                        dtKnock.Columns.Add("VD_VCHR_TYPE");
                        dtKnock.Columns.Add("VD_VCHR_NO");
                        dtKnock.Columns.Add("VD_REF");
                        dtKnock.Columns.Add("VD_DATE");
                        dtKnock.Columns.Add("VD_BALANCE");
                        dtKnock.Columns.Add("KNOCK_OFF");
                        dtKnock.Columns.Add("VD_NARR");
                        dtKnock.Rows.Add(
                            sNO,
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_VCHR_TYPE"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_VCHR_NO"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_REF"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_DATE"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_BALANCE"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["KNOCK_OFF"].ToString(),
                            dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_NARR"].ToString()
                            );

                        ds1.Tables.Add(dtKnock);
                        ViewState["Selected"] = ds1;
                    }
                    else
                    {
                        bool validate = true;
                        ds1 = (DataSet)ViewState["Selected"];
                        // The loop stops at the first row whose SNO matches. A row is added only
                        // if no row matched.
                        foreach (DataRow dr in ds1.Tables[0].Rows)
                        {
                            if (dr["SNO"].ToString() == sNO)
                            {
                                validate = false;
                                break;
                            }
                            else
                            {
                                validate = true;
                            }
                        }
                        // A duplicate SNO leaves ds1 unchanged, but the sum below is still
                        // recomputed.
                        if (validate == true)
                        {
                            DataRow dr = ds1.Tables[0].NewRow();
                            dr["SNO"] = sNO;
                            dr["VD_VCHR_TYPE"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_VCHR_TYPE"].ToString();
                            dr["VD_VCHR_NO"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_VCHR_NO"].ToString();
                            dr["VD_REF"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_REF"].ToString();
                            dr["VD_DATE"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_DATE"].ToString();
                            dr["VD_BALANCE"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_BALANCE"].ToString();
                            dr["KNOCK_OFF"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["KNOCK_OFF"].ToString();
                            dr["VD_NARR"] = dsKnockOff.Tables[0].DefaultView[rowIndex]["VD_NARR"].ToString();
                            ds1.Tables[0].Rows.Add(dr);
                            ViewState["Selected"] = ds1;
                        }
                    }
                    // KNOCK_OFF is held as text, and Convert.ToDecimal parses it, so an empty
                    // value throws FormatException.
                    DebitAmt.Text = "";
                    foreach (DataRow dr in ds1.Tables[0].Rows)
                    {
                        // Each row is added once, whichever connection string is configured.
                        if (isherp != null)
                            knockOffBal += System.Convert.ToDecimal(dr["KNOCK_OFF"]);
                        else if (isherpOra != null)
                            knockOffBal += System.Convert.ToDecimal(dr["KNOCK_OFF"]);
                    }
                    DebitAmt.Text = knockOffBal.ToString();
                }
                else
                {
                    // Unchecking a box narrows the view to the SNO and deletes the first match.
                    // With no match, DefaultView[0] throws. The filter text quotes sNO, so SNO is
                    // compared as text, and the filter stays set on the view afterwards.
                    ds1 = (DataSet)ViewState["Selected"];
                    Int32 rowIndex = ((GridItem)chkBox.BindingContainer).DataSetIndex;
                    Label lblKnockSNO = (Label)gv_Knockdbt.Items[rowIndex].FindControl("SNO");
                    string sNO = lblKnockSNO.Text;

                    ds1.Tables[0].DefaultView.RowFilter = "";
                    ds1.Tables[0].DefaultView.RowFilter = "SNO = '" + sNO + "'";
                    ds1.Tables[0].DefaultView[0].Delete();
                    ViewState["Selected"] = ds1;
                    // Sums the rows that remain, and an empty list gives 0.
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds1.Tables[0].Rows)
                        {
                            if (isherp != null)
                                knockOffBal += System.Convert.ToDecimal(dr["KNOCK_OFF"]);
                            else if (isherpOra != null)
                                knockOffBal += System.Convert.ToDecimal(dr["KNOCK_OFF"]);
                        }
                    }
                    else
                    {
                        knockOffBal += 0.00M;
                    }
                    DebitAmt.Text = knockOffBal.ToString();
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

    }

}
