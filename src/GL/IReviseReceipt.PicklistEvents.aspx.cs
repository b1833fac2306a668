/*
 * Event handlers and helpers for a receipt-revision page that react when a picklist user control
 * (chart of account, sub-ledger, cost centre or analysis checklist) gets a new value. Picking a
 * supplier account fills the description, payee, NTN and payee-balance boxes, and loads the
 * knock-off debit and credit grids, keeping their rows in ViewState for later postbacks. Several
 * handlers decide what to fill by reading a preference row from `_dsPreference`, so that dataset
 * must be loaded before any of them run. A value "1" copies a text, "0" clears it, and a missing
 * row also clears it. Picklists inside `gv_Cheque` rows find their grid row and write the picked
 * code and title into the ViewState table "CurrentTable", then rebind the grid. Every method
 * catches its own exceptions, logs them with `ErrorLogger` and shows the message in red on
 * `lblError`, so a failure never reaches the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using iSherp_Core;

using alroRex.UserControls.CheckLists;

using GLDataLayer.BLL;
using GLDataLayer.DAL;

using MyAccounts.DataLayer.DAL;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {

        /// <summary>
        /// Fills the supplier-side fields after an account is chosen in the given checklist. It
        /// sets the description and payee, recomputes the payee balance and, only when the
        /// hyphen-stripped `COAP_CODE` matches a supplier, loads knock-off grids, shows the
        /// supplier's NTN and enables the withholding tab.
        /// </summary>
        private void ValidateFillSupplierWise(ChartOfAccountCheckList coap)
        {
            try
            {
                //Supplier wise Payee Full Description Toggling on the basis of Preference
                txtcredDesc.Text = coap.Coa_title;
                // Clears the NTN first so that a value from an earlier supplier does not stay on
                // screen when the new code turns out not to be a supplier.
                txtNTN.Text = string.Empty;
                // Only the first row with this property code is read; any further rows with the
                // same code are ignored.
                DataRow[] rPayee = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002500'");
                if (rPayee.Count() > 0)
                {
                    string pfn = rPayee[0]["PD_USERVALUE"].ToString();
                    // Any value other than "0" or "1" matches neither branch and leaves `txtPayee`
                    // as it was.
                    if (pfn == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (pfn == "1")
                    {
                        txtPayee.Text = txtcredDesc.Text;
                    }
                }
                else
                {
                    // Without the preference row the payee always ends up empty.
                    txtPayee.Text = string.Empty;
                }

                //Supplier Wise PayeeBalance Function called

                GetPayeeBalance(COAP_CODE.Text);

                // Hyphens are removed before the supplier lookup, so a code typed as "12-345" is
                // looked up as "12345"; the same stripped code feeds both knock-off grids.
                string suppliercode = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                DataSet ds = (DataSet)chq.GetSupplierbyCode(suppliercode).GetMaster();
                // When no supplier row comes back, the NTN box stays empty and neither tab's
                // enabled state is changed here.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    RadTab tbs = rdStrip.FindTabByText("Knockoff");
                    // The knock-off grids are rebound only while the Knockoff tab is enabled;
                    // otherwise their ViewState tables keep whatever they held before.
                    if (tbs.Enabled == true)
                    {
                        BindKnockOffDbtGrid(suppliercode);
                        BindKnockOffCdtGrid(suppliercode);
                    }
                    DataSet dsSTSP = (DataSet)chq.IsSTSP(company, suppliercode).GetMaster();
                    // `Rows[0]` requires at least one row from `IsSTSP`; an empty result throws,
                    // the catch below reports it, and the withholding tab is then not enabled.
                    string NTN = dsSTSP.Tables[0].Rows[0]["SUP_NTN"].ToString();
                    txtNTN.Text = NTN;
                    // The NTN comes from the supplier record, so the box is locked to stop it
                    // being edited by hand.
                    txtNTN.Enabled = false;
                    RadTab tbsw = rdStrip.FindTabByText("Withholding Tax");
                    tbsw.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the error and shows it to the user instead of rethrowing; any fields
                // already set above keep their new values.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Loads the supplier's open debit entries for the selected currency into `gv_Knockdbt` and
        /// saves the same table in ViewState["KnockDbtTable"]. It mirrors `BindKnockOffCdtGrid`,
        /// except that it reads debit amounts and names its currency column `VD_DR_CODE`.
        /// </summary>
        private void BindKnockOffDbtGrid(string supplier)
        {
            try
            {
                DataSet dt = new DataSet();
                string currency = ddlCurrency.SelectedValue;
                // The site range passed to the query: a single-site user gets both bounds set to
                // the page's own site, and a multi-site user gets the full range from the lowest
                // to the highest site.
                string fsite, tsite;

                //Multi OR Single Site Check 
                if (chq.GetIsMultiSite(User) == 0)
                {
                    fsite = site;
                    tsite = site;
                }
                else
                {
                    fsite = chq.GetMinSite();
                    tsite = chq.GetMaxSite();
                }

                dt = (DataSet)chq.GetKnockOffDebitRecords(supplier, company, currency, fsite, tsite).GetMaster();

                // Every column is typed string, so numbers such as the serial number and amounts
                // are stored as text; code that reads this table back from ViewState gets strings.
                DataTable dtTable = new DataTable();
                dtTable.Columns.Add(new DataColumn("SNO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_REF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_DATE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_BALANCE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("KNOCK_OFF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_NARR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_CO_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_ST_CODEFR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_DR_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_AMT_SETOFF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_TRANS_NO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));

                // Serial numbers start at 1 and follow the order of the rows returned by the
                // query.
                int iRow = 1;
                DataRow toAdd = null;
                foreach (DataRow row in dt.Tables[0].Select())
                {
                    toAdd = dtTable.NewRow();
                    toAdd["SNO"] = iRow;
                    toAdd["VD_VCHR_TYPE"] = row["VD_VCHR_TYPE"].ToString();
                    toAdd["VD_VCHR_NO"] = row["VD_VCHR_NO"].ToString();
                    toAdd["VD_REF"] = row["VD_REF"].ToString();
                    // The voucher date is shown as day/month/year, for example 05/03/2024.
                    toAdd["VD_DATE"] = string.Format("{0:dd/MM/yyyy}", row["VD_DT"]);
                    // The balance column takes the debit amount; the credit grid fills the same
                    // column from `VD_CR_AMT`.
                    toAdd["VD_BALANCE"] = row["VD_DR_AMT"].ToString();
                    toAdd["KNOCK_OFF"] = row["Knockoff_amt"].ToString();
                    toAdd["VD_NARR"] = row["VD_DESC"].ToString();
                    // Supplier and company come from the method's inputs, not from the query rows,
                    // so every row carries the same values.
                    toAdd["VD_ACC_CODE"] = supplier;
                    toAdd["VD_CO_CODE"] = company;
                    toAdd["VD_ST_CODEFR"] = row["VD_SITE_CODE"].ToString();
                    // The currency is read from the dropdown at bind time; changing the dropdown
                    // later does not update rows already stored in ViewState.
                    toAdd["VD_DR_CODE"] = ddlCurrency.SelectedValue;
                    toAdd["VD_AMT_SETOFF"] = row["VD_AMT_SETOFF"];
                    toAdd["VD_TRANS_NO"] = row["VD_TRANS_NO"];
                    toAdd["VD_YEAR"] = row["VD_YEAR"];
                    toAdd["VD_VCHR_PER"] = row["VD_VCHR_PER"];
                    dtTable.Rows.Add(toAdd);
                    iRow++;
                }

                // Stored in ViewState so later postbacks can work with these rows without running
                // the query again.
                ViewState["KnockDbtTable"] = dtTable;

                gv_Knockdbt.DataSource = dtTable;
                gv_Knockdbt.DataBind();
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
        /// Credit-side twin of `BindKnockOffDbtGrid`. It loads open credit entries into
        /// `gv_Knockcdt` and ViewState["KnockCdtTable"] using the same site-range rule and column
        /// layout, except for `VD_CR_CODE`.
        /// </summary>
        private void BindKnockOffCdtGrid(string supplier)
        {
            try
            {
                DataSet dt = new DataSet();
                string currency = ddlCurrency.SelectedValue;
                string fsite, tsite;

                //Multi OR Single Site Check 
                if (chq.GetIsMultiSite(User) == 0)
                {
                    fsite = site;
                    tsite = site;
                }
                else
                {
                    fsite = chq.GetMinSite();
                    tsite = chq.GetMaxSite();
                }

                // The same supplier, company, currency and site bounds as the debit grid, so both
                // grids describe one account in one currency.
                dt = (DataSet)chq.GetKnockOffCreditRecords(supplier, company, currency, fsite, tsite).GetMaster();

                DataTable dtTable = new DataTable();
                dtTable.Columns.Add(new DataColumn("SNO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_REF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_DATE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_BALANCE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("KNOCK_OFF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_NARR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_CO_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_ST_CODEFR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_CR_CODE", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_AMT_SETOFF", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_TRANS_NO", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                dtTable.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));

                int iRow = 1;
                DataRow toAdd = null;
                foreach (DataRow row in dt.Tables[0].Select())
                {
                    toAdd = dtTable.NewRow();
                    toAdd["SNO"] = iRow;
                    toAdd["VD_VCHR_TYPE"] = row["VD_VCHR_TYPE"].ToString();
                    toAdd["VD_VCHR_NO"] = row["VD_VCHR_NO"].ToString();
                    toAdd["VD_REF"] = row["VD_REF"].ToString();
                    toAdd["VD_DATE"] = string.Format("{0:dd/MM/yyyy}", row["VD_DT"]);
                    // The balance here is the credit amount of each entry.
                    toAdd["VD_BALANCE"] = row["VD_CR_AMT"].ToString();
                    toAdd["KNOCK_OFF"] = row["Knockoff_amt"].ToString();
                    toAdd["VD_NARR"] = row["VD_DESC"].ToString();
                    toAdd["VD_ACC_CODE"] = supplier;
                    toAdd["VD_CO_CODE"] = company;
                    toAdd["VD_ST_CODEFR"] = row["VD_SITE_CODE"].ToString();
                    toAdd["VD_CR_CODE"] = ddlCurrency.SelectedValue;
                    toAdd["VD_AMT_SETOFF"] = row["VD_AMT_SETOFF"];
                    toAdd["VD_TRANS_NO"] = row["VD_TRANS_NO"];
                    toAdd["VD_YEAR"] = row["VD_YEAR"];
                    toAdd["VD_VCHR_PER"] = row["VD_VCHR_PER"];
                    dtTable.Rows.Add(toAdd);
                    iRow++;
                }

                // Kept under a separate key from the debit table, so the two grids' rows never mix
                // in ViewState.
                ViewState["KnockCdtTable"] = dtTable;

                gv_Knockcdt.DataSource = dtTable;
                gv_Knockcdt.DataBind();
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
        /// Shows the payee's running balance in `txtPB`. It does so only when the preference value
        /// is "1"; it shows "0" when the value is "0" or the row is missing, and leaves the box
        /// unchanged for any other value.
        /// </summary>
        private void GetPayeeBalance(string coa_code)
        {
            try
            {
                DataRow[] rPayeeBalance = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000500'");
                if (rPayeeBalance.Count() > 0)
                {
                    string payeeBalanceValue = rPayeeBalance[0]["PD_USERVALUE"].ToString();
                    if (payeeBalanceValue == "0")
                    {
                        // No database call is made in this case.
                        txtPB.Text = "0";
                    }
                    if (payeeBalanceValue == "1")
                    {
                        decimal payeeBal;
                        // The voucher date comes from the date picker and bounds the first total
                        // below.
                        DateTime? vchrDate = (dtDate.SelectedDate.Equals(DBNull.Value)) ? DateTime.Now : dtDate.SelectedDate;
                        int currPeriod;
                        string currYear;
                        // The current period and year come from `UXUtilities` and bound the second
                        // total, together with the voucher type and an empty voucher number.
                        currPeriod = UXUtilities.Curr_Per;
                        currYear = UXUtilities.Curr_Year;
                        string vType = (ddlVchType.SelectedItem.Text).Equals(DBNull.Value) ? "Empty" : ddlVchType.SelectedItem.Text;
                        string vNo = "";

                        // Both totals use the account code with hyphens removed, plus the company
                        // and the selected currency. The result is the first total minus the
                        // second.
                        decimal totalDrAmt = vchr.GetTotalCreditAmt(Regex.Replace(coa_code, "[-]", string.Empty), company, vchrDate, ddlCurrency.SelectedValue);
                        decimal totalCrAmt = vchr.GetTotalCreditAmtPayee(company, Regex.Replace(coa_code, "[-]", string.Empty), currPeriod, currYear, vType, vNo, ddlCurrency.SelectedValue);
                        // The credit amount typed on this page is taken into account, so the
                        // balance reflects the voucher being entered.
                        string currValue = (txtcdtAmt.Text).Equals(DBNull.Value) ? "0.00" : string.Format("{0:0.00}", txtcdtAmt.Text);
                        decimal tempCr;
                        tempCr = 0;
                        // An empty credit box counts as zero, so `tempCr` stays 0.
                        if (string.IsNullOrEmpty(currValue))
                        {
                            currValue = "0.00";
                        }
                        else
                        {
                            // Text that is not a number throws a FormatException here; the catch
                            // reports it and `txtPB` keeps its previous value.
                            tempCr = Convert.ToDecimal(currValue);
                        }
                        decimal rslt = ((totalDrAmt.Equals(DBNull.Value) ? 0 : totalDrAmt) - (totalCrAmt.Equals(DBNull.Value) ? 0 : totalCrAmt));
                        // The entered credit moves the balance toward zero from either side. For
                        // example, totals 1000 and 400 give 600, and an entry of 150 shows 450;
                        // totals 200 and 500 give -300, and 150 shows -150.
                        if (rslt < 0)
                        {
                            payeeBal = (rslt) + (tempCr);
                        }
                        else
                        {
                            payeeBal = (rslt) - (tempCr);
                        }
                        // Shown with the default decimal formatting, not rounded to two places.
                        txtPB.Text = Convert.ToString(payeeBal);
                    }
                }
                else
                {
                    txtPB.Text = "0";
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
        /// Runs when the sub-ledger picklist changes. It shows the picked title, then sets or
        /// clears the payee from that title according to its own preference row.
        /// </summary>
        private void SLB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The `as` cast gives null if the sender is not a `SubLedgerCheckList`; the next
                // line then throws and the catch reports it.
                SubLedgerCheckList uc_AC = sender as SubLedgerCheckList;
                txtSubDesc.Text = uc_AC.Title;
                //Sub-Ledger wise Payee Full Description Toggling on the basis of Preference
                DataRow[] rPayee = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000400'");
                if (rPayee.Count() > 0)
                {
                    // As in the other handlers, "0" clears the payee, "1" copies the description,
                    // and other values leave it unchanged.
                    string pfn = rPayee[0]["PD_USERVALUE"].ToString();
                    if (pfn == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (pfn == "1")
                    {
                        txtPayee.Text = txtSubDesc.Text;
                    }
                }
                else
                {
                    txtPayee.Text = string.Empty;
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
        /// Same logic as `SLB_CODE_TextChanged`, but for the second sub-ledger picklist. It fills
        /// `txtSubPDesc` and is governed by a different preference row; both handlers write the
        /// same payee box, so whichever fires last wins.
        /// </summary>
        private void SLP_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SubLedgerCheckList uc_AC = sender as SubLedgerCheckList;
                txtSubPDesc.Text = uc_AC.Title;
                //Sub-Ledger wise Payee Full Description Toggling on the basis of Preference
                DataRow[] rPayee = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001100'");
                if (rPayee.Count() > 0)
                {
                    string pfn = rPayee[0]["PD_USERVALUE"].ToString();
                    if (pfn == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (pfn == "1")
                    {
                        txtPayee.Text = txtSubPDesc.Text;
                    }
                }
                else
                {
                    txtPayee.Text = string.Empty;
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
        /// Handles an account picklist placed inside a `gv_Cheque` row. It copies the title into
        /// that row's title box, then writes code and title into the row's ViewState data through
        /// `UpdateGridChequeCOA`.
        /// </summary>
        private void txtAccountCode_TextChanged(object sender, EventArgs e)
        {

            try
            {
                // The control is also kept in the page field `uc`, which stays set after this
                // handler returns.
                uc = sender as ChartOfAccountCheckList; //casting the sender object as type Checklist  
                string ac_code = uc.Coa_code;
                string ac_title = uc.Coa_title;
                // The direct cast throws if the picklist is not inside a grid data item, which the
                // catch then reports.
                GridDataItem dataItem = (GridDataItem)uc.NamingContainer; //getting the control reference of the Checklist 
                TextBox textbox = (TextBox)dataItem.FindControl("txtAccountTitle");//finding the exact child control through the place holder  
                textbox.Text = ac_title;
                // `DataSetIndex` is the zero-based position of this row in the bound data; the
                // update method turns it into the one-based row number.
                int rowindex = ((GridItem)uc.BindingContainer).DataSetIndex; //row Index
                UpdateGridChequeCOA(ac_code, ac_title, rowindex);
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
        /// Sub-ledger counterpart for grid rows. It fills `txtSLedgerDesc`, keeps the control in
        /// `uc1`, and updates `SUB_LEDGER`/`DESC` through `UpdateGridChequeSL`.
        /// </summary>
        private void txtSubLedger_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc1 = sender as SubLedgerCheckList;
                string sl_code = uc1.Code;
                string sl_title = uc1.Title;
                GridDataItem dataItem = (GridDataItem)uc1.NamingContainer; //getting the control reference of the Checklist 
                TextBox textbox = (TextBox)dataItem.FindControl("txtSLedgerDesc");//finding the exact child control through the place holder  
                textbox.Text = sl_title;
                int rowindex = ((GridItem)uc1.BindingContainer).DataSetIndex; //row Index
                UpdateGridChequeSL(sl_code, sl_title, rowindex);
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
        /// Cost-centre counterpart. It fills `txtCCDesc`, keeps the control in `uc2`, and updates
        /// `CC_COSTCNTR_CODE`/`CC_DESC` through `UpdateGridChequeCC`.
        /// </summary>
        private void txtCostCentre_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc2 = sender as CostOfCenterCheckList;
                string cc_code = uc2.Coa_code;
                string cc_title = uc2.Coa_title;
                GridDataItem dataItem = (GridDataItem)uc2.NamingContainer; //getting the control reference of the Checklist 
                TextBox textbox = (TextBox)dataItem.FindControl("txtCCDesc");//finding the exact child control through the place holder  
                textbox.Text = cc_title;
                int rowindex = ((GridItem)uc2.BindingContainer).DataSetIndex; //row Index
                UpdateGridChequeCC(cc_code, cc_title, rowindex);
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
        /// Analysis counterpart. It fills `txtAnDesc`, keeps the control in `uc3`, and updates
        /// `BGT_ANALYSIS`/`BGT_DESC` through `UpdateGridChequeAN`.
        /// </summary>
        private void txtAnalysis_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as AnayalistCheckList;
                string an_code = uc3.Code;
                string an_title = uc3.Title;
                GridDataItem dataItem = (GridDataItem)uc3.NamingContainer; //getting the control reference of the Checklist 
                TextBox textbox = (TextBox)dataItem.FindControl("txtAnDesc");//finding the exact child control through the place holder  
                textbox.Text = an_title;
                int rowindex = ((GridItem)uc3.BindingContainer).DataSetIndex; //row Index
                UpdateGridChequeAN(an_code, an_title, rowindex);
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
        /// Writes an account code and title into the ViewState["CurrentTable"] row for the given
        /// grid index, then rebinds `gv_Cheque` from that table. If the table is missing from
        /// ViewState, nothing happens.
        /// </summary>
        private void UpdateGridChequeCOA(string code, string title, int rowindex)
        {

            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"]; //Reading Viewstate

                // Rows are matched on a one-based `lblRowNumber`, so grid index 2 selects
                // `lblRowNumber=3`. This needs the numbering to run 1, 2, 3… in grid order.
                int k = rowindex + 1;
                if (dt != null)
                {
                    // Every row carrying that number is updated; if none matches, the table and
                    // grid are left untouched.
                    foreach (DataRow row in dt.Select("lblRowNumber=" + k))
                    {
                        row["CA_ACC_CODE"] = code;
                        row["CA_TITLE"] = title;
                        // `AcceptChanges` marks every row unchanged, then `SetModified` flags just
                        // this row, so only the last edited row shows as modified.
                        dt.AcceptChanges();
                        row.SetModified();

                        // The table is written back and the grid rebound inside the loop, so the
                        // stored table and the grid stay in step after each update.
                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();

                        // Rebinding rebuilds the grid items, so the edited row is selected again
                        // by its index.
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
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
        /// Same steps as `UpdateGridChequeCOA`, writing the cost-centre code and description
        /// columns.
        /// </summary>
        private void UpdateGridChequeCC(string code, string title, int rowindex)
        {

            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"]; //Reading Viewstate

                int k = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow row in dt.Select("lblRowNumber=" + k))
                    {
                        row["CC_COSTCNTR_CODE"] = code;
                        row["CC_DESC"] = title;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();

                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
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
        /// Same steps as `UpdateGridChequeCOA`, writing the sub-ledger code and its description.
        /// </summary>
        private void UpdateGridChequeSL(string code, string title, int rowindex)
        {

            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"]; //Reading Viewstate

                int k = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow row in dt.Select("lblRowNumber=" + k))
                    {
                        row["SUB_LEDGER"] = code;
                        row["DESC"] = title;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();

                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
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
        /// Same steps as `UpdateGridChequeCOA`, writing the analysis code and description.
        /// </summary>
        private void UpdateGridChequeAN(string code, string title, int rowindex)
        {

            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"]; //Reading Viewstate

                int k = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow row in dt.Select("lblRowNumber=" + k))
                    {
                        row["BGT_ANALYSIS"] = code;
                        row["BGT_DESC"] = title;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();

                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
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
        /// Sets the withholding code for one row of ViewState["WHTTable"], matched on the one-based
        /// `RowNum` (index 0 → `RowNum=1`). Only the stored table changes; no grid is rebound here.
        /// </summary>
        private void UpdateGridWHTCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["WHTTable"]; //Reading Viewstate

                int k = rowindex + 1;
                if (dt != null)
                {
                    // This table numbers its rows in `RowNum`, not `lblRowNumber` as the cheque
                    // table does.
                    foreach (DataRow row in dt.Select("RowNum=" + k))
                    {
                        row["CWD_WHT_CODE"] = acc_code;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["WHTTable"] = dt;
                    }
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
        /// Same as `UpdateGridWHTCOA`, but for ViewState["STSPTable"], matched on `RowN`; it writes
        /// the same `CWD_WHT_CODE` column name.
        /// </summary>
        private void UpdateGridSTSPCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["STSPTable"]; //Reading Viewstate

                int k = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow row in dt.Select("RowN=" + k))
                    {
                        row["CWD_WHT_CODE"] = acc_code;
                        dt.AcceptChanges();
                        row.SetModified();

                        ViewState["STSPTable"] = dt;
                    }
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
        /// Runs when the first debit analysis picklist changes. It shows the title, then copies or
        /// clears the matching credit analysis code and description according to a preference row.
        /// </summary>
        private void ANAB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                AnayalistCheckList uc_AN = sender as AnayalistCheckList;
                txt1AD.Text = uc_AN.Title;
                //Analysis Copy from Dr to Cr
                DataRow[] rAna1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001500'");
                if (rAna1.Count() > 0)
                {
                    string analysis = rAna1[0]["PD_USERVALUE"].ToString();
                    // "0" clears both credit fields, "1" copies the debit pair, and any other
                    // value leaves them unchanged.
                    if (analysis == "0")
                    {
                        ANACR_CODE.Text = string.Empty;
                        txtcrAnaDesc1.Text = string.Empty;
                    }
                    if (analysis == "1")
                    {
                        // `txt1AD` has just been set above, so the credit description gets the
                        // newly picked title.
                        ANACR_CODE.Text = ANAB_CODE.Text;
                        txtcrAnaDesc1.Text = txt1AD.Text;
                    }
                }
                else
                {
                    // Without the preference row, the credit analysis is always cleared.
                    ANACR_CODE.Text = string.Empty;
                    txtcrAnaDesc1.Text = string.Empty;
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
        /// Second analysis level, with the same rules as `ANAB_CODE_TextChanged`, moving
        /// `ANAB2_CODE`/`txt2AD` into `ANACR2_CODE`/`txtcrAnaDesc2` under its own preference row.
        /// </summary>
        private void ANAB2_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist2CheckList uc_AN = sender as Anayalist2CheckList;
                txt2AD.Text = uc_AN.Title;
                //Analysis2 Copy from Dr to Cr
                DataRow[] rAna2 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001600'");
                if (rAna2.Count() > 0)
                {
                    string analysis = rAna2[0]["PD_USERVALUE"].ToString();
                    if (analysis == "0")
                    {
                        ANACR2_CODE.Text = string.Empty;
                        txtcrAnaDesc2.Text = string.Empty;
                    }
                    if (analysis == "1")
                    {
                        ANACR2_CODE.Text = ANAB2_CODE.Text;
                        txtcrAnaDesc2.Text = txt2AD.Text;
                    }
                }
                else
                {
                    ANACR2_CODE.Text = string.Empty;
                    txtcrAnaDesc2.Text = string.Empty;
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
        /// Third analysis level, with the same rules, filling `ANACR3_CODE`/`txtcrAnaDesc3` from
        /// the debit side under its own preference row.
        /// </summary>
        private void ANAB3_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist3CheckList uc_AN = sender as Anayalist3CheckList;
                txt3AD.Text = uc_AN.Title;
                //Analysis3 Copy from Dr to Cr
                DataRow[] rAna3 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001700'");
                if (rAna3.Count() > 0)
                {
                    string analysis = rAna3[0]["PD_USERVALUE"].ToString();
                    if (analysis == "0")
                    {
                        ANACR3_CODE.Text = string.Empty;
                        txtcrAnaDesc3.Text = string.Empty;
                    }
                    if (analysis == "1")
                    {
                        ANACR3_CODE.Text = ANAB3_CODE.Text;
                        txtcrAnaDesc3.Text = txt3AD.Text;
                    }
                }
                else
                {
                    ANACR3_CODE.Text = string.Empty;
                    txtcrAnaDesc3.Text = string.Empty;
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
        /// Fourth analysis level, with the same rules, filling `ANACR4_CODE`/`txtcrAnaDesc4` from
        /// the debit side under its own preference row.
        /// </summary>
        private void ANAB4_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist4CheckList uc_AN = sender as Anayalist4CheckList;
                txt4AD.Text = uc_AN.Title;
                //Analysis4 Copy from Dr to Cr
                DataRow[] rAna4 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001800'");
                if (rAna4.Count() > 0)
                {
                    string analysis = rAna4[0]["PD_USERVALUE"].ToString();
                    if (analysis == "0")
                    {
                        ANACR4_CODE.Text = string.Empty;
                        txtcrAnaDesc4.Text = string.Empty;
                    }
                    if (analysis == "1")
                    {
                        ANACR4_CODE.Text = ANAB4_CODE.Text;
                        txtcrAnaDesc4.Text = txt4AD.Text;
                    }
                }
                else
                {
                    ANACR4_CODE.Text = string.Empty;
                    txtcrAnaDesc4.Text = string.Empty;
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

    }
}
