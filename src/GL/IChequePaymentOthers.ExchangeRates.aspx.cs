/*
 * Fills the exchange-rate tab of a payment entry page and appends blank rows to its cheque,
 * withholding-tax, reference and sales-tax detail grids. The rate tab converts the debit amount
 * into up to five reporting currencies, taken in order from the GL_CURRRATE table of the data set
 * passed in. Rates come from the _bpw lookup (by current period and year) or the _bdw lookup (by
 * the selected date). Each grid's rows live in a DataTable kept in ViewState between postbacks,
 * and every added row is written back there before the grid is rebound. The withholding-tax and
 * sales-tax branches share the _dtPaidTo field for the payee lookup, and the withholding-tax
 * branch also reads _dsPreference, so both must be loaded before those branches run.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Telerik.Web.UI;
using GL_BusinessLayer.BusinessLayer;
using GL_BusinessLayer.DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using EL = GL_BusinessLayer.BusinessLayer.GetExchangeRateBasedOnPeriodAndYear.Entity;
using PPR = GL_BusinessLayer.BusinessLayer.RecPayJournals.Entity;


namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Methods
        /// <summary>
        /// Fills five label/rate/amount slots, one per GL_CURRRATE row in row order: slot n takes
        /// its label from row n-1's CR_TITLE and its rate from the CP_EXCH_RATEREPn column (type
        /// "1", period and year) or the CD_EXCH_RATEREPn column (type "2", date). Each amount is
        /// the rate times the debit amount. Slots with no matching row show "***Not Defined***" and
        /// zeros. At the end, the slot whose position equals ddlCurrency's selected index is forced
        /// to rate 1, so that currency's amount equals the debit amount.
        /// </summary>
        private void BindExchangeRateTab(String type, DataSet _dsReportingCurrency)
        {
            try
            {
                // An empty debit box counts as zero, so every computed amount is zero. Text that
                // does not parse as a decimal throws, and the catch block at the end reports it.
                // For example, "100" becomes 100 and multiplies each slot's rate below.
                decimal dbtamt = Convert.ToDecimal(string.IsNullOrEmpty(txtDbtAmt.Text) ? "0.00" : String.Format("{0:0.00}", txtDbtAmt.Text));
                // When the table has no rows at all, the else branch near the end marks all five
                // slots as not defined. A missing GL_CURRRATE table makes this lookup null, and
                // the resulting exception is reported by the catch block.
                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                {

                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        // A blank CR_TITLE skips slot 1 entirely, so its label and boxes keep
                        // whatever an earlier call left in them.
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString()))
                        {
                            lblCurrency1.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString();
                            // The type argument picks the rate source. Any value other than "1" or
                            // "2" sets only the label and leaves the rate and amount boxes
                            // unchanged.
                            if (type == "1")
                            {
                                // Every slot runs this same lookup again with the same arguments
                                // (selected currency, current year as text, current period,
                                // company) and reads a different REP column from the first
                                // returned row.
                                DataSet dsCurPerYear = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(),
                                    UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    // The rate is rounded to two decimals as text and parsed back,
                                    // so the amount uses the rounded rate. For example, a stored
                                    // rate of 2.499 shows as "2.50", and with a debit of 100 the
                                    // amount becomes "250.00".
                                    txtCurrency1.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency1.Text);
                                    txtCurrencyAmt1.Text = Convert.ToString(rate * dbtamt);
                                }
                                else
                                {
                                    // With no rate row, the slot at the dropdown's selected
                                    // position gets rate 1 and every other slot gets 0. The amount
                                    // is "0" in both cases; the block after all five slots
                                    // recomputes the amount for the selected position.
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

                                // The date-wise source is keyed on dtDate.SelectedDate instead of
                                // the current period and year, and its columns carry the CD_
                                // prefix rather than CP_.
                                DataSet dsCurPerYear = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate,
                                               UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency1.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CD_EXCH_RATEREP1"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency1.Text);
                                    txtCurrencyAmt1.Text = Convert.ToString(rate * dbtamt);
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

                    }
                    else
                    {
                        lblCurrency1.Text = "***Not Defined***";
                        txtCurrency1.Text = "0.00";
                        txtCurrencyAmt1.Text = "0.00";

                    }

                    // Slot 2 follows the same pattern, reading row 1 of GL_CURRRATE and the REP2
                    // columns. Its no-rate fallback matches dropdown position 1.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 1)
                    {
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString()))
                        {
                            lblCurrency2.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString();
                            if (type == "1")
                            {

                                DataSet dsCurPerYear = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(),
                                    UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CP_EXCH_RATEREP2"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency2.Text);
                                    txtCurrencyAmt2.Text = Convert.ToString(rate * dbtamt);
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


                            else if (type == "2")
                            {

                                // A date-wise result with no rows falls through to the same
                                // position-based fallback as the period branch.
                                DataSet dsCurDateWise = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate,
                                               UXUtilities.CompanyCode).GetMaster();
                                if (dsCurDateWise.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = String.Format("{0:f2}", dsCurDateWise.Tables[0].Rows[0]["CD_EXCH_RATEREP2"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency2.Text);
                                    txtCurrencyAmt2.Text = Convert.ToString(rate * dbtamt);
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
                        // With fewer than two reporting currencies, slot 2 shows zeros. Its rate
                        // box stays enabled here, whereas slots 3 to 5 disable theirs.
                        lblCurrency2.Text = "***Not Defined***";
                        txtCurrency2.Text = "0.00";
                        txtCurrencyAmt2.Text = "0.00";

                    }
                    // Slot 3 reads row 2 and the REP3 columns, and its fallback matches dropdown
                    // position 2.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 2)
                    {
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString()))
                        {
                            lblCurrency3.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString();
                            if (type == "1")
                            {

                                DataSet dsCurPerYear = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(),
                                    UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CP_EXCH_RATEREP3"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency3.Text);
                                    txtCurrencyAmt3.Text = Convert.ToString(rate * dbtamt);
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

                            else if (type == "2")
                            {

                                DataSet dsCurDateWise = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate,
                                               UXUtilities.CompanyCode).GetMaster();
                                if (dsCurDateWise.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = String.Format("{0:f2}", dsCurDateWise.Tables[0].Rows[0]["CD_EXCH_RATEREP3"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency3.Text);
                                    txtCurrencyAmt3.Text = Convert.ToString(rate * dbtamt);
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
                        // Disables manual rate entry for an undefined slot. Nothing in this method
                        // enables the box again, so a later call that does find a third currency
                        // leaves it disabled.
                        txtCurrency3.Enabled = false;
                        txtCurrencyAmt3.Text = "0.00";
                    }

                    // Slot 4 reads row 3 and the REP4 columns, and its fallback matches dropdown
                    // position 3.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 3)
                    {
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString()))
                        {
                            lblCurrency4.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString();
                            if (type == "1")
                            {

                                DataSet dsCurPerYear = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(),
                                    UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CP_EXCH_RATEREP4"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency4.Text);
                                    txtCurrencyAmt4.Text = Convert.ToString(rate * dbtamt);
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

                                DataSet dsCurDateWise = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate,
                                               UXUtilities.CompanyCode).GetMaster();
                                if (dsCurDateWise.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = String.Format("{0:f2}", dsCurDateWise.Tables[0].Rows[0]["CD_EXCH_RATEREP4"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency4.Text);
                                    txtCurrencyAmt4.Text = Convert.ToString(rate * dbtamt);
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
                    // Slot 5 reads row 4 and the REP5 columns, and its fallback matches dropdown
                    // position 4. GL_CURRRATE rows beyond the fifth are ignored.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 4)
                    {
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString()))
                        {
                            lblCurrency5.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString();
                            if (type == "1")
                            {

                                DataSet dsCurPerYear = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(),
                                    UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (dsCurPerYear.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = String.Format("{0:f2}", dsCurPerYear.Tables[0].Rows[0]["CP_EXCH_RATEREP5"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency5.Text);
                                    txtCurrencyAmt5.Text = Convert.ToString(rate * dbtamt);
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

                                DataSet dsCurDateWise = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate,
                                               UXUtilities.CompanyCode).GetMaster();
                                if (dsCurDateWise.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = String.Format("{0:f2}", dsCurDateWise.Tables[0].Rows[0]["CD_EXCH_RATEREP5"]);
                                    decimal rate = Convert.ToDecimal(txtCurrency5.Text);
                                    txtCurrencyAmt5.Text = Convert.ToString(rate * dbtamt);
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

                    // These checks run after all slots are filled and override any fetched rate
                    // for the slot at the selected dropdown position. For example, with selected
                    // index 2 and a debit of 500, slot 3 shows rate "1" and amount "500". Only
                    // indexes 0 to 4 match a slot, and at most one of these blocks runs.
                    if (ddlCurrency.SelectedIndex == 0)
                    {
                        txtCurrency1.Text = "1";
                        decimal ExAmt1 = Convert.ToDecimal(txtCurrency1.Text);
                        txtCurrencyAmt1.Text = Convert.ToString(ExAmt1 * dbtamt);
                    }

                    if (ddlCurrency.SelectedIndex == 1)
                    {
                        txtCurrency2.Text = "1";
                        decimal ExAmt2 = Convert.ToDecimal(txtCurrency2.Text);
                        txtCurrencyAmt2.Text = Convert.ToString(ExAmt2 * dbtamt);
                    }

                    if (ddlCurrency.SelectedIndex == 2)
                    {
                        txtCurrency3.Text = "1";
                        decimal ExAmt3 = Convert.ToDecimal(txtCurrency3.Text);
                        txtCurrencyAmt3.Text = Convert.ToString(ExAmt3 * dbtamt);
                    }
                    if (ddlCurrency.SelectedIndex == 3)
                    {
                        txtCurrency4.Text = "1";
                        decimal ExAmt4 = Convert.ToDecimal(txtCurrency4.Text);
                        txtCurrencyAmt4.Text = Convert.ToString(ExAmt4 * dbtamt);
                    }
                    if (ddlCurrency.SelectedIndex == 4)
                    {
                        txtCurrency5.Text = "1";
                        decimal ExAmt5 = Convert.ToDecimal(txtCurrency5.Text);
                        txtCurrencyAmt5.Text = Convert.ToString(ExAmt5 * dbtamt);
                    }

                }
                else
                {
                    // With no reporting currency rows, every slot is reset to zeros. Unlike the
                    // per-slot branches above, none of the rate boxes is disabled on this path.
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
                // Any failure is logged and shown in lblMessage with the error image. Slots filled
                // before the failure keep their new values, and later slots keep their old ones.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Appends one blank row to the grid chosen by index: 0 is the cheque lines, 2 withholding
        /// tax, 3 references, and 6 sales-tax lines. Any other index only clears the message. Each
        /// branch reads its DataTable from ViewState, adds a row numbered one past the current
        /// count, stores the table back and rebinds the grid. The tax branches also refresh their
        /// footer totals.
        /// </summary>
        private void AddNewRowToGridCheque(int index)
        {
            try
            {
                // The previous message is cleared before any branch runs, so an error from this
                // call replaces it instead of stacking.
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                if (index == 0)
                {
                    // The cheque table must already be in ViewState under "CurrentTable". If it is
                    // absent, the initial-row method builds it. A present but empty table gets no
                    // new row at all.
                    DataTable dt = (DataTable)ViewState["CurrentTable"];
                    DataRow drCurrentRow = null;
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // The new row's number is the current count plus one, so a table with
                            // 3 rows gains row 4.
                            int rowindex = dt.Rows.Count;

                            string acode;
                            string title;
                            // When the withholding-tax box is checked, the new line is pre-filled
                            // with the payee account code and debit description. Otherwise both
                            // are left blank.
                            if(chkIswHT.Checked)
                             {
                             acode = COAP_CODE.Text;
                             title = txtDebDesc.Text;
                             }
                             else
                             {
                             acode = string.Empty;
                             title = string.Empty;
                            
                             }


                            drCurrentRow = dt.NewRow();
                            drCurrentRow["lblRowNumber"] = rowindex + 1;                           
                            drCurrentRow["CA_ACC_CODE"] = acode;
                            drCurrentRow["CA_TITLE"] = title;
                            
                            drCurrentRow["NARRATION"] = "";
                            drCurrentRow["DEBIT"] = "0.00";
                            drCurrentRow["CREDIT"] = "0.00";
                            drCurrentRow["SUB_LEDGER"] = string.Empty;
                            drCurrentRow["DESC"] = string.Empty;
                            drCurrentRow["CC_COSTCNTR_CODE"] = string.Empty;
                            drCurrentRow["CC_DESC"] = string.Empty;
                            drCurrentRow["BGT_ANALYSIS"] = string.Empty;                            
                            drCurrentRow["BGT_DESC"] = string.Empty;
                            // Every row added by this method, in any grid, starts with MODE "0"
                            // and zero or empty amounts.
                            drCurrentRow["MODE"] = "0";
                            dt.Rows.Add(drCurrentRow);

                            // The table is stored back in ViewState before binding, so the next
                            // postback sees the added row.
                            ViewState["CurrentTable"] = dt;
                            gv_Cheque.DataSource = dt;
                            gv_Cheque.DataBind();
                        }
                    }
                    else
                    {
                        SetInitalRowToGridCheque();
                    }
                  
                }
                if (index == 2)
                {

                    // The withholding-tax table is read from ViewState under "WHTTable". This
                    // branch has no null check, so the table must already exist.
                    DataTable dt = (DataTable)ViewState["WHTTable"];
                    DataRow drCurrentRow = null;
                    decimal WhtRate = 0;
                    string WhtDesc = string.Empty;
                    string WhtCode = string.Empty;

                    // The payee's withholding-tax rate, description and code come from the first
                    // row of the GetWhtRateAndType result, which is also kept in the _dtPaidTo
                    // field. An empty payee code, or a lookup with no rows, leaves the rate at 0
                    // and the text fields empty.
                    if (!string.IsNullOrEmpty(COAP_CODE.Text))
                    {
                        _dtPaidTo = GetWhtRateAndType(COAP_CODE.Text);
                        if (_dtPaidTo.Tables[0].Rows.Count > 0)
                        {
                            WhtRate = Convert.ToDecimal(_dtPaidTo.Tables[0].Rows[0]["ST_WHT_RATE"]);
                            WhtDesc = _dtPaidTo.Tables[0].Rows[0]["ST_DESC"].ToString();
                            WhtCode = _dtPaidTo.Tables[0].Rows[0]["ST_CODE"].ToString();

                        }
                    }

                    else
                    {
                        WhtRate = 0;
                        WhtDesc = string.Empty;
                        WhtCode = string.Empty;
                    }

                    string strWhtDR = string.Empty;
                    string ModeShTaxSp = string.Empty;

                    // Preference property 0000002800 decides the withholding code for the new row.
                    // A user value of "1" copies COACR_CODE.Text. "0", any other value or a
                    // missing preference leaves it empty.
                    DataRow[] salesTaxSp = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002800'");
                    if (salesTaxSp.Count() > 0)
                    {

                        ModeShTaxSp = salesTaxSp[0]["PD_USERVALUE"].ToString();
                        if (ModeShTaxSp == "0")
                        {
                            strWhtDR = string.Empty;

                        }

                        if (ModeShTaxSp == "1")
                        {
                            strWhtDR = COACR_CODE.Text;
                        }

                    }
                    else
                    {
                        strWhtDR = string.Empty;
                    }





                    // Each pass builds a fresh row with identical values, and only the row from
                    // the last pass is added below. Its number is always the count before the add
                    // plus one.
                    if (dt.Rows.Count > 0)
                    {
                        int rowindex = dt.Rows.Count;
                        for (int i = 1; i <= dt.Rows.Count; i++)
                        {
                                drCurrentRow = dt.NewRow();
                                drCurrentRow["RowNum"] = rowindex + 1;
                                drCurrentRow["ST_DESC"] = WhtDesc;
                                drCurrentRow["ST_WHT_RATE"] = WhtRate.ToString();
                                drCurrentRow["ST_CODE"] = WhtCode;
                               
                                drCurrentRow["WHT_AMT"] = "0.00";
                                drCurrentRow["DISP_WHTAMT"] = "0.00";                               
                                drCurrentRow["WHT_TAXAMT"] = "0.00";
                                drCurrentRow["WHT_TAXTRAMT"] = "0.00";
                                drCurrentRow["CNTR_NO"] = string.Empty;
                                drCurrentRow["TXT_EXRE"] = string.Empty;
                                drCurrentRow["TXT_EXNUM"] = string.Empty;
                                drCurrentRow["EXE_DATE"] = "";
                                drCurrentRow["ExE_AUTH"] = string.Empty;

                                drCurrentRow["CWD_WHT_CODE"] = strWhtDR;

                                
                                drCurrentRow["MODE"] = "0";
                        }

                    }
                    // With an empty table no row is built, so Add receives null and the resulting
                    // exception goes to the catch block.
                    dt.Rows.Add(drCurrentRow);
                    ViewState["WHTTable"] = dt;
                    gv_WHT.DataSource = dt;
                    gv_WHT.DataBind();
                    decimal TWHTAMT = 0;
                    decimal TWTQTYAMT = 0;

                    // The totals are recomputed over every row, including the new zero row. For
                    // example, rows with WHT_TAXAMT 10.00 and 5.50 give a footer total of 15.50.
                    foreach (DataRow dr in dt.Select())
                    {
                        TWHTAMT += Convert.ToDecimal(dr["WHT_TAXAMT"]);
                        TWTQTYAMT += Convert.ToDecimal(dr["WHT_TAXTRAMT"]);
                    }

                    // The footer is looked up only after DataBind so that it exists. Note that
                    // lblTrxAmt holds the lblTaxAmt_tot label and lblTrxQTYAmt holds
                    // lblTrxAmt_tot.
                    GridFooterItem footer = gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                    Label lblTrxAmt = (Label)footer.FindControl("lblTaxAmt_tot");
                    Label lblTrxQTYAmt = (Label)footer.FindControl("lblTrxAmt_tot");
                    lblTrxAmt.Text = Convert.ToString(TWHTAMT);
                    lblTrxQTYAmt.Text = Convert.ToString(TWTQTYAMT);
                    

                }
                if (index == 3)
                {
                    // The reference table comes from ViewState under "ReferenceTable". Its new row
                    // has empty invoice, PO, GRN and contract references.
                    DataTable dt = (DataTable)ViewState["ReferenceTable"];
                    DataRow drCurrentRow = null;
                    if (dt.Rows.Count > 0)
                    {
                        int rowindex = dt.Rows.Count;
                        for (int i = 1; i <= dt.Rows.Count; i++)
                        {
                           
                                drCurrentRow = dt.NewRow();
                                drCurrentRow["RowNumber"] = rowindex + 1;
                                drCurrentRow["CAD_INVOICE_NO"] = string.Empty;
                                drCurrentRow["CAD_INVOICE_DT"] = string.Empty;
                                drCurrentRow["CAD_POREF"] = string.Empty;
                                drCurrentRow["CAD_GRNREF"] = string.Empty;
                                drCurrentRow["CAD_CONTRACTREF"] = string.Empty;
                                drCurrentRow["MODE"] = "0";
                        }

                    }
                    // As in the withholding branch, only the last row built is added, and an empty
                    // table leaves it null.
                    dt.Rows.Add(drCurrentRow);
                    ViewState["ReferenceTable"] = dt;
                    gv_Ref.DataSource = dt;
                    gv_Ref.DataBind();
                }

                if (index == 6)
                {
                    // The sales-tax table comes from ViewState under "STSPTable"; unlike the two
                    // branches above, a null table is handled further down.
                    DataTable dt = (DataTable)ViewState["STSPTable"];
                    DataRow drCurrentRow = null;
                    decimal stAmt;
                    stAmt = 0;

                    decimal STRate = 0;
                    string ModeShTaxSp = string.Empty;
                    string strSalesSTaxSp = string.Empty;
                    // Hyphens are stripped from the payee code before both the emptiness check and
                    // the lookup. For example, "12-345" is looked up as "12345", and a code of
                    // only hyphens counts as empty.
                    if (!string.IsNullOrEmpty(Regex.Replace(COAP_CODE.Text, @"[-]", string.Empty)))
                    {
                        _dtPaidTo = GetWhtRateAndType(Regex.Replace(COAP_CODE.Text, @"[-]", string.Empty));
                        if (_dtPaidTo.Tables[0].Rows.Count > 0)
                        {
                            STRate = Convert.ToDecimal(_dtPaidTo.Tables[0].Rows[0]["SUP_STSP_RATE"]);
                            // The type and description stay empty on every path, so the new row's
                            // CST_STSP_TYPE is always blank. Only the rate varies, coming from
                            // SUP_STSP_RATE.
                            ModeShTaxSp = string.Empty;
                            strSalesSTaxSp = string.Empty;

                        }
                    }
                    else
                    {
                        STRate = 0;
                        ModeShTaxSp = string.Empty;
                        strSalesSTaxSp = string.Empty;
                    }




                    // A missing table is rebuilt by the initial-row method. An existing empty
                    // table gets no new row and its footer is not refreshed.
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            int rowindex = dt.Rows.Count;
                            for (int i = 1; i <= dt.Rows.Count; i++)
                            {
                                    drCurrentRow = dt.NewRow();
                                    drCurrentRow["RowN"] = rowindex + 1;
                                    drCurrentRow["CST_STSP_TYPE"] = ModeShTaxSp;
                                    drCurrentRow["CST_STSP_RATE"] = STRate.ToString();
                                    drCurrentRow["CST_STSP_AMT"] = "0.00";
                                    drCurrentRow["CST_SALESTAX_AMT"] = "0.00";
                                    drCurrentRow["CST_DESC"] = string.Empty;
                                    drCurrentRow["STSP_SALESTAXAMT"] = "0.00";
                                    drCurrentRow["MODE"] = "0"; ;
                            }
                            dt.Rows.Add(drCurrentRow);
                            ViewState["STSPTable"] = dt;
                            gv_STSP.DataSource = dt;
                            gv_STSP.DataBind();
                            decimal sTaMt = 0;
                            // The footer total is the sum of CST_STSP_AMT over all rows,
                            // recomputed after the new zero row is bound.
                            foreach (DataRow dr in dt.Select())
                            {
                                sTaMt += Convert.ToDecimal(dr["CST_STSP_AMT"]);
                            }
                            GridFooterItem footer = gv_STSP.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                            Label lblTrxAmt = (Label)footer.FindControl("lblAmt_tot");
                            lblTrxAmt.Text = Convert.ToString(sTaMt);
                        }
                    }
                    else
                    {
                        SetInitalRowToGridSTSP();
                    }
                    
                }
            }

            catch (Exception ex)
            {
                // Errors from any branch are logged and shown in lblMessage. A table already
                // written back to ViewState before the failure keeps its new row.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion

    }
}
