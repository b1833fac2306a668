/*
 * Fills this receipt page's controls from lookups and preferences, and is called from elsewhere in
 * the page. When a code is picked in a check-list search control, the matching description box
 * gets that control's title. Drop-downs for voucher types, currencies and withholding tax types
 * are bound from master data sets. The cheque grid starts with one blank row kept in ViewState
 * under "CurrentTable", a default receipt date is chosen, and up to five exchange-rate slots are
 * filled. Preferences are read from the shared _dsPreference table by PD_PROPERTYCODE, with the
 * value in PD_USERVALUE.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.SearchBoxes;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        /// <summary>
        /// Puts the fifth analysis code's title in txt5AD, then uses preference 0000001900 to
        /// decide whether the credit-side fifth analysis fields mirror it. "1" copies the code and
        /// title, "0" clears them, and any other value leaves them as they were. A missing
        /// preference row clears them, the same as "0".
        /// </summary>
        private void ANAB5_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {               
                // The `as` cast gives null when the sender is some other control type. Reading
                // Title then throws, and the catch below shows the message in lblError.
                Anayalist5CheckList anayalist = sender as Anayalist5CheckList;
                txt5AD.Text = anayalist.Title;
                // The same filter runs twice. The Count() check is what keeps the [0] index on the
                // next line from failing when no row exists.
                if (_dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001900'").Count() > 0)
                {
                    string BudgetSelection = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001900'")[0]["PD_USERVALUE"].ToString();
                    if (BudgetSelection == "0")
                    {
                        ANACR5_CODE.Text = string.Empty;
                        txtcrAnaDesc5.Text = string.Empty;
                    }
                    // The "0" and "1" tests are separate ifs, not an if/else chain, so an
                    // unexpected value such as "2" matches neither and the credit fields stay
                    // untouched.
                    if (BudgetSelection == "1")
                    {
                        // Reads ANAB5_CODE directly rather than the sender. The description comes
                        // from txt5AD, which was set a few lines above, so the credit side gets
                        // the new title.
                        ANACR5_CODE.Text = ANAB5_CODE.Text;
                        txtcrAnaDesc5.Text = txt5AD.Text;
                    }
                }
                else
                {
                    ANACR5_CODE.Text = string.Empty;
                    txtcrAnaDesc5.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception, then shows its message in red. Work done before the failure,
                // such as txt5AD, stays on the page.
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Copies the title of the first analysis check list into txt1APD. The handlers that follow
        /// do the same for each numbered list and for the credit-side controls, each writing one
        /// description box. Unlike the ANAB5 handler, these have no catch, so any exception leaves
        /// the handler.
        /// </summary>
        private void ANAP_CODE_TextChanged(object sender, EventArgs e)
        {
            AnayalistCheckList anayalist = sender as AnayalistCheckList;
            txt1APD.Text = anayalist.Title;
        }
        private void ANAP2_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist2CheckList anayalist = sender as Anayalist2CheckList;
            txt2APD.Text = anayalist.Title;
        }
        private void ANAP3_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist3CheckList anayalist = sender as Anayalist3CheckList;
            txt3APD.Text = anayalist.Title;
        }
        private void ANAP4_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist4CheckList anayalist = sender as Anayalist4CheckList;
            txt4APD.Text = anayalist.Title;
        }

        private void ANAP5_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist5CheckList anayalist = sender as Anayalist5CheckList;
            txt5APD.Text = anayalist.Title;
        }
        /// <summary>
        /// Besides the credit account description, this handler records the chosen account's
        /// IsNegative flag in the page's negative field. It is the only code-change handler here
        /// that sets page state other than text boxes.
        /// </summary>
        private void COACR_CODE_TextChanged(object sender, EventArgs e)
        {
            ChartOfAccountCheckList chartofaccount = sender as ChartOfAccountCheckList;
            txtcrDesc.Text = chartofaccount.Coa_title;
            negative = chartofaccount.IsNegative;
        }
        /// <summary>
        /// The cost-centre check list exposes its name through Coa_title, the same property the
        /// chart-of-account list uses.
        /// </summary>
        private void CCCR_CODE_TextChanged(object sender, EventArgs e)
        {
            CostOfCenterCheckList chartofcost = sender as CostOfCenterCheckList;
            txtcrCCDesc.Text = chartofcost.Coa_title;
        }
        /// <summary>
        /// Shows the title of the chosen credit sub-ledger.
        /// </summary>
        private void SLCR_CODE_TextChanged(object sender, EventArgs e)
        {
            SubLedgerCheckList sublegder = sender as SubLedgerCheckList;
            txtcrSubDesc.Text = sublegder.Title;
        }
        /// <summary>
        /// The credit-side analysis handlers for lists 1 to 5 each write only their own
        /// txtcrAnaDescN box.
        /// </summary>
        private void ANACR_CODE_TextChanged(object sender, EventArgs e)
        {
            AnayalistCheckList anayalist1 = sender as AnayalistCheckList;
            txtcrAnaDesc1.Text = anayalist1.Title;
        }
        private void ANACR2_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist2CheckList anayalist2 = sender as Anayalist2CheckList;
            txtcrAnaDesc2.Text = anayalist2.Title;
        }
        private void ANACR3_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist3CheckList anayalist3 = sender as Anayalist3CheckList;
            txtcrAnaDesc3.Text = anayalist3.Title;
        }
        private void ANACR4_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist4CheckList anayalist4 = sender as Anayalist4CheckList;
            txtcrAnaDesc4.Text = anayalist4.Title;
        }

        /// <summary>
        /// Sets the same box that ANAB5_CODE_TextChanged writes when preference 0000001900 is "1".
        /// Whichever of the two runs last decides what txtcrAnaDesc5 shows.
        /// </summary>
        private void ANACR5_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist5CheckList anayalist5 = sender as Anayalist5CheckList;
            txtcrAnaDesc5.Text = anayalist5.Title;
        }

        /// <summary>
        /// Fills ddlVchType with the voucher types allowed for the current User and company.
        /// VT_CODE is used as both text and value, and a blank entry is added at the top.
        /// </summary>
        private void BindVoucher()
        {
            try
            {
                // The result of GetMaster is cast through object. A result that is not a DataSet
                // throws InvalidCastException, which the catch below handles.
                DataSet ds = (DataSet)(object)vchr.GetVoucherTypeUserWise(User, company).GetMaster();
                // With no rows the list is left as it was, and no blank item is added either.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    ddlVchType.DataSource = ds.Tables[0];
                    ddlVchType.DataTextField = ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataValueField = ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataBind();
                    // Inserted after DataBind so the binding does not replace it. A ListItem built
                    // from text alone has that text as its value, so the blank entry's text and
                    // value are both " ", which GetCurrencyDateOnLoad later passes on as the
                    // voucher type.
                    ddlVchType.Items.Insert(0, new ListItem(" "));
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Binds ddlCurrency with CR_TITLE as text and CR_CODE as value, and adds no blank entry.
        /// Index 0 is therefore the first configured currency, and BindExchangeRateTab relies on
        /// those positions when it compares SelectedIndex with 0 to 4.
        /// </summary>
        private void BindCurrency()
        {
            try
            {
                iSherp_Core.GL.IBLForeignCurrencyType currency = new GLSetup.ForeginCurrencyType();
                DataSet datasetCurrency = (DataSet)(object)currency.GetGLRptConfigureCurrencies().GetMaster();

                if (datasetCurrency.Tables[0] != null && datasetCurrency.Tables[0].Rows.Count > 0)
                {
                    ddlCurrency.DataSource = datasetCurrency.Tables[0];
                    ddlCurrency.DataTextField = datasetCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddlCurrency.DataValueField = datasetCurrency.Tables[0].Columns["CR_CODE"].ToString();
                    ddlCurrency.DataBind();
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Binds ddl_WHTType with the supplier withholding tax types from chq, using ST_DESC as
        /// text and ST_CODE as value. Nothing changes when the lookup returns no rows.
        /// </summary>
        private void BindWhtType()
        {
            try
            {
                DataSet datasetWhtType = (DataSet)(object)chq.GetSupplierWhtType().GetMaster();

                if (datasetWhtType.Tables[0] != null && datasetWhtType.Tables[0].Rows.Count > 0)
                {
                    ddl_WHTType.DataSource = datasetWhtType.Tables[0];
                    ddl_WHTType.DataTextField = datasetWhtType.Tables[0].Columns["ST_DESC"].ToString();
                    ddl_WHTType.DataValueField = datasetWhtType.Tables[0].Columns["ST_CODE"].ToString();
                    ddl_WHTType.DataBind();
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Creates the cheque grid's backing table with one empty line, but only when ViewState
        /// holds no "CurrentTable". On later postbacks the stored table, with any rows added since,
        /// is kept, and the grid is not rebound here.
        /// </summary>
        private void SetInitalRowToGridCheque()
        {
            try
            {
                DataTable dt = (DataTable)this.ViewState["CurrentTable"];
                if (dt == null)
                {
                    DataTable dtheader = new DataTable();
                    DataRow dr = null;
                    // Every column is typed string, so amounts are held as text such as "0.00" and
                    // the row number 1 is stored as "1".
                    dtheader.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("DESC", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                    dtheader.Columns.Add(new DataColumn("MODE", typeof(string)));

                    dr = dtheader.NewRow();
                    dr["lblRowNumber"] = 1;
                    dr["CA_ACC_CODE"] = string.Empty;
                    dr["CA_TITLE"] = string.Empty;
                    dr["NARRATION"] = "";
                    dr["DEBIT"] = "0.00";
                    dr["CREDIT"] = "0.00";
                    dr["SUB_LEDGER"] = "";
                    dr["DESC"] = string.Empty;
                    dr["CC_COSTCNTR_CODE"] = string.Empty;
                    dr["CC_DESC"] = string.Empty;
                    dr["BGT_ANALYSIS"] = string.Empty;
                    dr["BGT_DESC"] = string.Empty;
                    // Starts the row with MODE "0".
                    dr["MODE"] = "0";

                    dtheader.Rows.Add(dr);

                    // The table is saved before binding, so code that reads "CurrentTable" on a
                    // later postback finds the same columns and first row.
                    ViewState["CurrentTable"] = dtheader;

                    gv_Cheque.DataSource = dtheader;
                    gv_Cheque.DataBind();
                    // Selects the single row just bound. If binding failed to produce an item, the
                    // index throws and the catch below reports it.
                    gv_Cheque.MasterTableView.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Sets the default receipt date. It starts from the current time, and is then replaced by
        /// the date of the highest receipt for the voucher type and account when preference
        /// 0000002700 is "1" and such a receipt exists.
        /// </summary>
        private void GetCurrencyDateOnLoad()
        {
            try
            {
                // Preference 0000002700 switches on the lookup of the last receipt's date. A
                // missing row is treated as "0".
                DataRow[] drw = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002700'");
                // The result is used only to check whether it is empty.
                string isInActive = chq.f_ls_CurrentDate();
                DateTime dt = System.DateTime.Now;
                string isCurrency;
                string code;
                if (drw.Count() > 0)
                {
                    isCurrency = drw[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    isCurrency = "0";
                }

                if (!string.IsNullOrEmpty(isInActive))
                {
                    // This branch uses the preference value read above, which is "0" when the row is missing.
                    code = isCurrency;
                }
                else
                {
                    code = "0";
                }

                if (code == "0")
                {
                    dt = Convert.ToDateTime(vchr.GetReceiptLastDate(company, year, period));
                    dt = System.DateTime.Now;
                }
                // Tests isCurrency, not code, so the date lookup depends only on the preference
                // and not on the f_ls_CurrentDate result.
                if (isCurrency == "1")
                {
                    // Removes every hyphen from the account code before the lookup, for example
                    // "01-002-0003" becomes "010020003".
                    string cc = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                    // Passes the voucher type's display text, which is " " while the blank entry
                    // added by BindVoucher is selected.
                    string dtStr = vchr.GetMaximumReceipt(company, year, period, ddlVchType.SelectedItem.Text, cc);
                    // With no previous receipt, the date stays the current date and time.
                    if (!string.IsNullOrEmpty(dtStr))
                    {
                        // The highest receipt number comes back as text. It is turned into a
                        // decimal document number, and that document's date is then fetched.
                        decimal Doc_no = Convert.ToDecimal(dtStr);
                        dt = Convert.ToDateTime(vchr.GetReceiptDate(company, year, period, Doc_no));

                    }
                }
                // Applied on every path that reaches here. An exception in any lookup or
                // conversion skips this line, so the picker keeps its previous date.
                dtDate.SelectedDate = dt;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Fills five report-currency slots for the selected currency. Row N-1 of GL_CURRRATE gives
        /// slot N its title, and the rate comes from column ..._EXCH_RATEREPN of the first rate
        /// row. A type of "1" reads period-and-year rates for the current year and period, and "2"
        /// reads date-wise rates for dtDate's date. Any other value sets titles only and leaves the
        /// rate boxes untouched.
        /// </summary>
        private void BindExchangeRateTab(string type)
        {
            try
            {
                DataSet CurrRate = new DataSet();
                CurrRate = (DataSet)(object)_blFC.GetAllFcRateType().GetMaster();
                // An empty amount counts as zero. The "{0:0.00}" format has no effect on a string
                // argument, so the text is converted exactly as typed.
                decimal amttxt = Convert.ToDecimal(string.IsNullOrEmpty(txtcdtAmt.Text) ? "0.00" : string.Format("{0:0.00}", txtcdtAmt.Text));
                if (CurrRate.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    // For slot 1 only, a row with an empty title is shown as "***Not Defined***"
                    // with zero rates. For slots 2 to 5 an empty title leaves their controls
                    // untouched, because those checks have no else.
                    if (!string.IsNullOrEmpty(CurrRate.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString()))
                    {
                        lblCurrency1.Text = CurrRate.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString();
                        if (type == "1")
                        {
                            DataSet chart = (DataSet)(object)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                            if (chart.Tables[0].Rows.Count > 0)
                            {
                                // The rate is rounded to two decimals before multiplying. For
                                // example, 278.456 becomes "278.46", and with an amount of 10.5
                                // the slot amount becomes 2923.830.
                                txtCurrency1.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                                decimal curr = Convert.ToDecimal(txtCurrency1.Text);
                                txtCurrencyAmt1.Text = Convert.ToString(curr * amttxt);
                            }
                            else
                            {
                                // With no rate row, the slot shows 1 when the selected currency's
                                // list position matches this slot's position and 0 otherwise, and
                                // the amount is 0. For example, with the first currency selected,
                                // slot 1 shows 1 and slots 2 to 5 show 0.
                                if (ddlCurrency.SelectedIndex == 0)
                                {
                                    txtCurrency1.Text = "1";
                                    txtCurrencyAmt1.Text = "0";
                                }
                                else
                                {
                                    txtCurrency1.Text = "0";
                                    txtCurrencyAmt1.Text = "0";
                                }
                            }
                        }
                        else if (type == "2")
                        {
                            // Uses the date-wise rate table with the receipt date picked in
                            // dtDate, and reads the CD_ columns instead of CP_.
                            DataSet chart = (DataSet)(object)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                            if (chart.Tables[0].Rows.Count > 0)
                            {
                                txtCurrency1.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CD_EXCH_RATEREP1"]);
                                decimal curr = Convert.ToDecimal(txtCurrency1.Text);
                                txtCurrencyAmt1.Text = Convert.ToString(curr * amttxt);
                            }
                            else
                            {
                                if (ddlCurrency.SelectedIndex == 0)
                                {
                                    txtCurrency1.Text = "1";
                                    txtCurrencyAmt1.Text = "0";
                                }
                                else
                                {
                                    txtCurrency1.Text = "0";
                                    txtCurrencyAmt1.Text = "0";
                                }
                            }
                        }

                    }
                    else
                    {
                        lblCurrency1.Text = "***Not Defined***";
                        txtCurrency1.Text = "0.00";
                        txtCurrencyAmt1.Text = "0.00";
                    }
                    // Each slot runs the rate query again with the same arguments and reads only
                    // its own numbered column.
                    if (CurrRate.Tables["GL_CURRRATE"].Rows.Count > 1)
                    {
                        if (!string.IsNullOrEmpty(CurrRate.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString()))
                        {
                            lblCurrency2.Text = CurrRate.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet chart = (DataSet)(object)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CP_EXCH_RATEREP2"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency2.Text);
                                    txtCurrencyAmt2.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    // Slot 2's fallback rate of 1 applies when the second currency
                                    // in ddlCurrency is selected, that is, SelectedIndex 1.
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                        txtCurrencyAmt2.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                        txtCurrencyAmt2.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet chart = (DataSet)(object)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CD_EXCH_RATEREP2"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency2.Text);
                                    txtCurrencyAmt2.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                        txtCurrencyAmt2.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                        txtCurrencyAmt2.Text = "0";
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // When fewer than two currency rows exist, slot 2 shows "***Not
                        // Defined***" with zeros but stays enabled.
                        lblCurrency2.Text = "***Not Defined***";
                        txtCurrency2.Text = "0.00";
                        txtCurrencyAmt2.Text = "0.00";
                    }
                    if (CurrRate.Tables["GL_CURRRATE"].Rows.Count > 2)
                    {
                        if (!string.IsNullOrEmpty(CurrRate.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString()))
                        {
                            lblCurrency3.Text = CurrRate.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet chart = (DataSet)(object)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CP_EXCH_RATEREP3"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency3.Text);
                                    txtCurrencyAmt3.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    // Slot 3 matches SelectedIndex 2. Slot 4 matches 3 and slot 5
                                    // matches 4 in the same way.
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                        txtCurrencyAmt3.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                        txtCurrencyAmt3.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet chart = (DataSet)(object)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CD_EXCH_RATEREP3"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency3.Text);
                                    txtCurrencyAmt3.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                        txtCurrencyAmt3.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                        txtCurrencyAmt3.Text = "0";
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        lblCurrency3.Text = "***Not Defined***";
                        txtCurrency3.Text = "0.00";
                        // Missing rows for slots 3 to 5 also disable their rate boxes. This method
                        // never sets Enabled back to true, so a box disabled here stays disabled
                        // even after a later call finds the row.
                        txtCurrency3.Enabled = false;
                        txtCurrencyAmt3.Text = "0.00";
                    }
                    if (CurrRate.Tables["GL_CURRRATE"].Rows.Count > 3)
                    {
                        if (!string.IsNullOrEmpty(CurrRate.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString()))
                        {
                            lblCurrency4.Text = CurrRate.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet chart = (DataSet)(object)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CP_EXCH_RATEREP4"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency4.Text);
                                    txtCurrencyAmt4.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                        txtCurrencyAmt4.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                        txtCurrencyAmt4.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet chart = (DataSet)(object)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CD_EXCH_RATEREP4"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency4.Text);
                                    txtCurrencyAmt4.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                        txtCurrencyAmt4.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                        txtCurrencyAmt4.Text = "0";
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        lblCurrency4.Text = "***Not Defined***";
                        txtCurrency4.Text = "0.00";
                        txtCurrency4.Enabled = false;
                        txtCurrencyAmt4.Text = "0.00";
                    }
                    // The fifth slot is the last one. Currency rows beyond index 4 are ignored.
                    if (CurrRate.Tables["GL_CURRRATE"].Rows.Count > 4)
                    {
                        if (!string.IsNullOrEmpty(CurrRate.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString()))
                        {
                            lblCurrency5.Text = CurrRate.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet chart = (DataSet)(object)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CP_EXCH_RATEREP5"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency5.Text);
                                    txtCurrencyAmt5.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                        txtCurrencyAmt5.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                        txtCurrencyAmt5.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet chart = (DataSet)(object)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (chart.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = string.Format("{0:f2}", chart.Tables[0].Rows[0]["CD_EXCH_RATEREP5"]);
                                    decimal curr = Convert.ToDecimal(txtCurrency5.Text);
                                    txtCurrencyAmt5.Text = Convert.ToString(curr * amttxt);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                        txtCurrencyAmt5.Text = "0";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                        txtCurrencyAmt5.Text = "0";
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        lblCurrency5.Text = "***Not Defined***";
                        txtCurrency5.Text = "0.00";
                        txtCurrency5.Enabled = false;
                        txtCurrencyAmt5.Text = "0.00";
                    }

                }
                else
                {
                    lblCurrency1.Text = "***Not Defined***";
                    txtCurrency1.Text = "0.00";
                    txtCurrencyAmt1.Text = "0.00";
                    lblCurrency2.Text = "***Not Defined***";
                    txtCurrency2.Text = "0.00";
                    txtCurrencyAmt2.Text = "0.00";
                    lblCurrency3.Text = "***Not Defined***";
                    txtCurrency3.Text = "0.00";
                    txtCurrencyAmt3.Text = "0.00";
                    lblCurrency4.Text = "***Not Defined***";
                    txtCurrency4.Text = "0.00";
                    txtCurrencyAmt4.Text = "0.00";
                    lblCurrency5.Text = "***Not Defined***";
                    txtCurrency5.Text = "0.00";
                    txtCurrencyAmt5.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                // Controls already written before the failure keep their new values, and the
                // remaining slots keep whatever they showed before.
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
    }
}
