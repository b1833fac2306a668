/*
 * Fills the currency and exchange-rate controls of a cash payment page and adds rows to its
 * editable grids one at a time. BindCurrency loads the foreign-currency list into ddlCurrency.
 * BindExchangeRateTab reads that list's selected value and index to fetch rates, either by period
 * or by date, for up to five currency slots on the rate tab. AddNewRowToGridCheque keeps each
 * grid's rows in a DataTable held in ViewState, appends a row of default values, writes the table
 * back and rebinds the grid, so rows entered earlier survive postbacks. Each method catches any
 * exception, logs it through ErrorLogger and shows its message in red in lblError.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using AP_INVOICE;
using GLSetup;
using GLSetup.Templates.Voucher.Entry;
using iSherp_Core.AP;
using iSherp_Core.AR;
using iSherp_Core.GL;
using iSherp_Core.Template;
using iSherp_Core.Template.Voucher;
using iSherp_Core.Template.Voucher.Entry;
using alroRex.UserControls.CustomDrivedControls;
using UXUtilities = iSherp_Core.Utilities;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Loads the foreign-currency rate types and binds them to ddlCurrency, with CR_TITLE as
        /// the shown text and CR_CODE as the posted value. BindExchangeRateTab relies on this list
        /// through SelectedValue and SelectedIndex.
        /// </summary>
        private void BindCurrency()
        {
            try
            {
                // A new business object is created on every call, so nothing is cached between
                // postbacks.
                IBLForeignCurrencyType _blFcType = new ForeginCurrencyType();
                // GetMaster returns an untyped result that is cast to DataSet. The currency list
                // is read from its first table.
                DataSet ds = (DataSet)_blFcType.GetAllFcRateType().GetMaster();
                // FindControl is called on the grid itself, but the textbox that gets written is
                // the one inside the grid's first item.
                if ((CustomNumericRateTxtBox)GrdVchrDtl.FindControl("txtvdCurr") != null)
                {
                    var txtventry = (CustomNumericRateTxtBox)GrdVchrDtl.Items[0].FindControl("txtvdCurr");
                    txtventry.Text = ds.Tables[0].Columns["CR_TITLE"].ToString();
                }

                // Binding happens only when the first table has rows. With an empty result
                // DataBind is not called, and ddlCurrency keeps whatever items it already had.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    ddlCurrency.DataSource = ds.Tables[0];
                    // For a plain column, DataColumn.ToString returns the column name, so the text
                    // field becomes "CR_TITLE" and the value field "CR_CODE".
                    ddlCurrency.DataTextField = ds.Tables[0].Columns["CR_TITLE"].ToString();
                    ddlCurrency.DataValueField = ds.Tables[0].Columns["CR_CODE"].ToString();
                    ddlCurrency.DataBind();
                }
            }
               
            catch (Exception ex)
            {

                // After logging and showing the error the method returns normally, so the caller
                // keeps running with ddlCurrency possibly unbound.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds a one-row DataTable whose nine columns are all typed as string, including the
        /// amount columns Debit and Credit.
        /// </summary>
        private void BindGridCheque()
        {
            try
            {
                DataTable Cash = new DataTable();
                DataRow dr = null;
                Cash.Columns.Add(new DataColumn("lblrow", typeof(string)));
                Cash.Columns.Add(new DataColumn("AccountCode", typeof(string)));
                Cash.Columns.Add(new DataColumn("Title", typeof(string)));
                Cash.Columns.Add(new DataColumn("Debit", typeof(string)));
                Cash.Columns.Add(new DataColumn("Credit", typeof(string)));
                Cash.Columns.Add(new DataColumn("CostCenter", typeof(string)));
                Cash.Columns.Add(new DataColumn("Description", typeof(string)));
                Cash.Columns.Add(new DataColumn("ANALYSIS", typeof(string)));
                Cash.Columns.Add(new DataColumn("Descripton", typeof(string)));

                dr = Cash.NewRow();
                // Row numbering starts at 1. The int is stored as the string "1" because the
                // column is typed string.
                dr[0] = 1;
                dr[1] = string.Empty;
                dr[2] = string.Empty;
                // Amounts are seeded as the text "0.00", not numbers, to match the string columns.
                dr[3] = "0.00";
                dr[4] = "0.00";
                dr[5] = string.Empty;
                dr[6] = string.Empty;
                // Only the first eight columns are set. The ninth column, Descripton, stays DBNull
                // in the seed row.
                dr[7] = string.Empty;
                Cash.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Fills five label/textbox pairs on the rate tab from the GL_CURRRATE rows. type "1" looks
        /// rates up by the current year and period, and type "2" looks them up by the date in
        /// dtDate. For any other value the labels are set but no rate textbox is changed.
        /// </summary>
        private void BindExchangeRateTab(string type)
        {
            try
            {
                // The empty DataSet created here is replaced at once by the lookup result.
                DataSet ds = new DataSet();
                ds = (DataSet)_blFC.GetAllFcRateType().GetMaster();

                decimal con_rate;
                con_rate = 0;

                // Indexing by table name returns null if GL_CURRRATE is absent. The resulting
                // exception lands in the catch below and shows in lblError.
                if (ds.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        // A slot is filled only when its row has a non-empty CR_TITLE. Otherwise
                        // its label and textbox keep their previous values.
                        if (!string.IsNullOrEmpty(ds.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString()))
                        {
                            lblCurrency1.Text = ds.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // The lookup uses the currency selected in ddlCurrency, not the
                                // currency of this slot's row. The year, period and company come
                                // from UXUtilities. Each slot repeats this same query and only
                                // picks a different rate column.
                                DataSet ds1 = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    // Reads the first result row's rate column for slot 1 and
                                    // formats it to two decimals. For example, 278.456 becomes
                                    // "278.46" and 1 becomes "1.00".
                                    txtCurrency1.Text = string.Format("{0:f2}", ds1.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                                }
                                else
                                {
                                    // With no stored rate, the slot whose position matches
                                    // ddlCurrency's SelectedIndex gets "1" and every other slot
                                    // gets "0". For slot 1 the matching index is 0.
                                    if (ddlCurrency.SelectedIndex == 0)
                                    {
                                        txtCurrency1.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency1.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                // Date-wise lookup for the selected currency on
                                // dtDate.SelectedDate, reading the CD_EXCH_RATEREP columns instead
                                // of CP_EXCH_RATEREP.
                                DataSet ds2 = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();

                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency1.Text = string.Format("{0:f2}", ds2.Tables[0].Rows[0]["CD_EXCH_RATEREP1"]);
                                    // The two-decimal text is parsed back, so con_rate holds the
                                    // rounded rate. For example, a stored 3.14159 gives 3.14.
                                    con_rate = Convert.ToDecimal(txtCurrency1.Text);
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 0)
                                    {
                                        txtCurrency1.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency1.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When a slot has no GL_CURRRATE row, it shows the placeholder title and a
                        // zero rate.
                        lblCurrency1.Text = "***Not Defined***";
                        txtCurrency1.Text = "0.00";
                    }

                    // currency 2
                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 1)
                    {
                        // Slot 2 follows the slot-1 pattern using row 1, the REP2 rate columns,
                        // and SelectedIndex 1 for the "1" fallback.
                        if (!string.IsNullOrEmpty(ds.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString()))
                        {
                            lblCurrency2.Text = ds.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // Same period-wise query as slot 1, run again.
                                DataSet ds1 = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    decimal usd;
                                    txtCurrency2.Text = string.Format("{0:f2}", ds1.Tables[0].Rows[0]["CP_EXCH_RATEREP2"]);
                                    // The parsed value is held only in a local variable, so the
                                    // textbox text is what the page keeps.
                                    usd = Convert.ToDecimal(txtCurrency2.Text);
                                }
                                else
                                {
                                    // The fallback "1" goes to slot 2 only when the second
                                    // ddlCurrency entry is selected.
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                // Same date-wise query as slot 1, run again for slot 2.
                                DataSet ds2 = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = string.Format("{0:f2}", ds2.Tables[0].Rows[0]["CD_EXCH_RATEREP2"]);
                                    // Reparses the two-decimal text into a local decimal. The
                                    // local is not read afterwards.
                                    decimal usf = Convert.ToDecimal(txtCurrency2.Text);
                                }
                                else
                                {
                                    // Slot 2 gets "1" only when SelectedIndex is 1.
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With fewer than two rows, slot 2 shows the placeholder but its textbox
                        // stays enabled, unlike slots 3 to 5.
                        lblCurrency2.Text = "***Not Defined***";
                        txtCurrency2.Text = "0.00";
                    }

                    // currency 3

                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 2)
                    {
                        // Slot 3 uses row 2, the REP3 rate columns, and SelectedIndex 2 for the
                        // "1" fallback.
                        if (!string.IsNullOrEmpty(ds.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString()))
                        {
                            lblCurrency3.Text = ds.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // Period-wise query repeated for slot 3.
                                DataSet ds1 = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    decimal gb;
                                    txtCurrency3.Text = string.Format("{0:f2}", ds1.Tables[0].Rows[0]["CP_EXCH_RATEREP3"]);
                                    // Reparses the two-decimal text into a local decimal.
                                    gb = Convert.ToDecimal(txtCurrency3.Text);
                                }
                                else
                                {
                                    // Slot 3 gets "1" only when SelectedIndex is 2.
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                // Date-wise query repeated for slot 3.
                                DataSet ds2 = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = string.Format("{0:f2}", ds2.Tables[0].Rows[0]["CD_EXCH_RATEREP3"]);
                                    // Reparses the formatted text into a local decimal.
                                    decimal chp = Convert.ToDecimal(txtCurrency3.Text);
                                }
                                else
                                {
                                    // Same SelectedIndex 2 test for the date-wise case.
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With fewer than three rows, slot 3 shows the placeholder.
                        lblCurrency3.Text = "***Not Defined***";
                        txtCurrency3.Text = "0.00";
                        // Slots 3 to 5 are disabled when undefined, so the zero rate cannot be
                        // edited. Nothing here enables them again when a later call finds a row.
                        txtCurrency3.Enabled = false;
                    }

                    // currency 4
                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 3)
                    {
                        // Slot 4 uses row 3, the REP4 rate columns, and SelectedIndex 3 for the
                        // "1" fallback.
                        if (!string.IsNullOrEmpty(ds.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString()))
                        {
                            lblCurrency4.Text = ds.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // Period-wise query repeated for slot 4.
                                DataSet ds1 = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    decimal drg;
                                    txtCurrency4.Text = string.Format("{0:f2}", ds1.Tables[0].Rows[0]["CP_EXCH_RATEREP4"]);
                                    // Reparses the two-decimal text into a local decimal.
                                    drg = Convert.ToDecimal(txtCurrency4.Text);
                                }
                                else
                                {
                                    // Slot 4 gets "1" only when SelectedIndex is 3.
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                // Date-wise query repeated for slot 4.
                                DataSet ds2 = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = string.Format("{0:f2}", ds2.Tables[0].Rows[0]["CD_EXCH_RATEREP4"]);
                                    // Reparses the formatted text into a local decimal.
                                    decimal sdd = Convert.ToDecimal(txtCurrency4.Text);
                                }
                                else
                                {
                                    // Same SelectedIndex 3 test for the date-wise case.
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With fewer than four rows, slot 4 shows the placeholder.
                        lblCurrency4.Text = "***Not Defined***";
                        txtCurrency4.Text = "0.00";
                        // Disabled just like slots 3 and 5 when undefined.
                        txtCurrency4.Enabled = false;
                    }


                    // currency 5
                    if (ds.Tables["GL_CURRRATE"].Rows.Count > 4)
                    {
                        // Slot 5 uses row 4, the REP5 rate columns, and SelectedIndex 4 for the
                        // "1" fallback.
                        if (!string.IsNullOrEmpty(ds.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString()))
                        {
                            lblCurrency5.Text = ds.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // Period-wise query repeated for slot 5.
                                DataSet ds1 = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                if (ds1.Tables[0].Rows.Count > 0)
                                {
                                    decimal sa;
                                    txtCurrency5.Text = string.Format("{0:f2}", ds1.Tables[0].Rows[0]["CP_EXCH_RATEREP5"]);
                                    // Reparses the two-decimal text into a local decimal.
                                    sa = Convert.ToDecimal(txtCurrency5.Text);
                                }
                                else
                                {
                                    // Slot 5 gets "1" only when SelectedIndex is 4.
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                // Date-wise query repeated for slot 5.
                                DataSet ds2 = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (ds2.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = string.Format("{0:f2}", ds2.Tables[0].Rows[0]["CD_EXCH_RATEREP5"]);
                                    // Reparses the formatted text into a local decimal.
                                    decimal rt = Convert.ToDecimal(txtCurrency5.Text);
                                }
                                else
                                {
                                    // Same SelectedIndex 4 test for the date-wise case.
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With fewer than five rows, slot 5 shows the placeholder.
                        lblCurrency5.Text = "***Not Defined***";
                        txtCurrency5.Text = "0.00";
                        // Disabled just like slots 3 and 4 when undefined.
                        txtCurrency5.Enabled = false;
                    }
                }
                else
                {
                    // An empty GL_CURRRATE resets all five slots to the placeholder and "0.00".
                    // Their Enabled state is left as it was.
                    lblCurrency1.Text = "***Not Defined***";
                    txtCurrency1.Text = "0.00";
                    lblCurrency2.Text = "***Not Defined***";
                    txtCurrency2.Text = "0.00";
                    lblCurrency3.Text = "***Not Defined***";
                    txtCurrency3.Text = "0.00";
                    lblCurrency4.Text = "***Not Defined***";
                    txtCurrency4.Text = "0.00";
                    lblCurrency5.Text = "***Not Defined***";
                    txtCurrency5.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookups ends the method here. Slots filled before the failure
                // keep their new values.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Appends one default row to a grid chosen by index: 0 is the cash grid, 2 is both voucher
        /// grids, and 4 is the reference grid. Any other index only clears the message.
        /// </summary>
        private void AddNewRowToGridCheque(int index)
        {
            try
            {
                // Clears the previous message and hides the error image before any grid work, so
                // stale feedback never stays after adding a row.
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                if (index == 0)
                {
                    // Cash rows persist between postbacks as a DataTable in ViewState under
                    // "Cash". A missing entry casts to null.
                    DataTable dtCurrentTable = (DataTable)ViewState["Cash"];
                    // The supplier table is read here only to supply the default STSP rate for the
                    // new row.
                    DataTable dt = (DataTable)this.ViewState["_dsSupplier"];
                    DataRow drCurrentRow = null;
                    if (dtCurrentTable != null)
                    {
                        // A non-null but empty Cash table adds nothing and does not rebind.
                        if (dtCurrentTable.Rows.Count > 0)
                        {
                            // The new row number is the current count plus one. For example, three
                            // existing rows give the new row number 4.
                            int rowIndex = dtCurrentTable.Rows.Count;

                            drCurrentRow = dtCurrentTable.NewRow();
                            drCurrentRow["lblRowNumber"] = rowIndex + 1;
                            drCurrentRow["PAYDTL_CHQAMT"] = "0.00";
                            drCurrentRow["PAYDTL_TXABLEAMT"] = "0.00";
                            drCurrentRow["PAYDTL_WHTTYPE"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTRATE"] = "0.00";
                            drCurrentRow["PAYDTL_WHTAMT"] = "0.00";
                            drCurrentRow["PAYDTL_EXEMPREASON"] = string.Empty;
                            drCurrentRow["PAYDTL_EXEMPNO"] = string.Empty;
                            drCurrentRow["PAYDTL_EXEMPDATE"] = string.Empty;
                            drCurrentRow["PAYDTL_EXEMPISSUEAUTH"] = string.Empty;
                            drCurrentRow["PAYDTL_STSP_TYPE"] = string.Empty;
                            // The default STSP rate is copied from the first row of the supplier
                            // table's DefaultView, so that view's current sort and filter decide
                            // which row supplies it. A null or empty supplier table throws, and
                            // the error shows in lblError.
                            drCurrentRow["PAYDTL_STSP_RATE"] = dt.DefaultView[0]["Stsp"];
                            drCurrentRow["PAYDTL_STSP_AMT"] = "0.00";
                            drCurrentRow["PAYDTL_STAX_AMT"] = "0.00";
                            drCurrentRow["PAYDTL_STSP_ACC"] = string.Empty;
                            drCurrentRow["STSP_DESC"] = string.Empty;

                            drCurrentRow["PAYDTL_CONTNO"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTACC"] = string.Empty;
                            drCurrentRow["WHT_DESC"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTCSTCNTR"] = string.Empty;
                            drCurrentRow["WHT_CCDESC"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTANLYS1"] = string.Empty;
                            drCurrentRow["WHT_ADESC1"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTANLYS2"] = string.Empty;
                            drCurrentRow["WHT_ADESC2"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTANLYS3"] = string.Empty;
                            drCurrentRow["WHT_ADESC3"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTANLYS4"] = string.Empty;
                            drCurrentRow["WHT_ADESC4"] = string.Empty;
                            drCurrentRow["PAYDTL_WHTANLYS5"] = string.Empty;
                            drCurrentRow["WHT_ADESC5"] = string.Empty;
                            drCurrentRow["PAYDTL_NARRATION"] = string.Empty;
                            drCurrentRow["PAYDTL_PARTY_CODE"] = string.Empty;
                            drCurrentRow["PARTY_DESC"] = string.Empty;
                            drCurrentRow["REG_CODE"] = string.Empty;
                            drCurrentRow["REG_DESC"] = string.Empty;
                            drCurrentRow["CNT_CODE"] = string.Empty;
                            drCurrentRow["PAYDTL_CHEQUEAMT"] = "0.00";
                            drCurrentRow["PAYDTL_CHALANNO"] = string.Empty;
                            drCurrentRow["PAYDTL_GAINLOSS"] = string.Empty;
                            drCurrentRow["PAYDTL_PD_STSP_AMT"] = "0.00";
                            drCurrentRow["PAYDTL_CO_CODE"] = string.Empty;
                            drCurrentRow["PAYDTL_SITE_CODE"] = string.Empty;
                            drCurrentRow["PAYDTL_YEAR"] = string.Empty;
                            drCurrentRow["PAYDTL_CD_PERIOD"] = string.Empty;
                            drCurrentRow["PAYDTL_NO"] = string.Empty;
                            drCurrentRow["PAYDTL_CHQTYPE"] = string.Empty;
                            drCurrentRow["PAYDTL_TRANNO"] = string.Empty;
                            // Every grid's new row gets MODE "0".
                            drCurrentRow["MODE"] = "0";

                            dtCurrentTable.Rows.Add(drCurrentRow);
                            // The grown table is stored back before binding, so the next postback
                            // sees the added row.
                            ViewState["Cash"] = dtCurrentTable;
                            gv_Cash.DataSource = dtCurrentTable;
                            gv_Cash.DataBind();
                        }
                    }
                    else
                    {
                        // With no Cash table in ViewState yet, the grid is seeded by
                        // SetInitalRowToGridCash instead of appended to.
                        SetInitalRowToGridCash();
                    }
                }

                // index 2 is handled by this block and the next one. Both run in turn, first
                // VoucherDetail into GrdVchrDtl and then Voucher into gv_Vch.
                if (index == 2)
                {
                    DataTable dtCurrentTable = (DataTable)ViewState["VoucherDetail"];
                    DataRow drCurrentRow = null;
                    if (dtCurrentTable != null)
                    {
                        if (dtCurrentTable.Rows.Count > 0)
                        {
                            int rowIndex = dtCurrentTable.Rows.Count;

                            // The loop runs once per existing row and builds a fresh row each time
                            // into the same variable, so only the last one built is added below.
                            // For example, two existing rows build two rows numbered 3, and one of
                            // them is added.
                            for (int i = 1; i <= dtCurrentTable.Rows.Count; i++)
                            {
                                drCurrentRow = dtCurrentTable.NewRow();
                                drCurrentRow["RowNumber"] = rowIndex + 1;
                                drCurrentRow["VD_CO_CODE"] = string.Empty;
                                drCurrentRow["VD_VCHR_TYPE"] = string.Empty;
                                drCurrentRow["VD_YEAR"] = string.Empty;
                                drCurrentRow["VD_VCHR_PER"] = "0";
                                drCurrentRow["VD_VCHR_NO"] = string.Empty;
                                drCurrentRow["VD_DT"] = string.Empty;
                                drCurrentRow["VD_ACC_CODE"] = string.Empty;
                                drCurrentRow["VD_ACC_TITLE"] = string.Empty;
                                drCurrentRow["VD_DR_AMT"] = "0.00";
                                drCurrentRow["VD_CR_AMT"] = "0.00";
                                drCurrentRow["VD_COSTCNTR_CODE"] = string.Empty;
                                drCurrentRow["VD_COSTCNTR_TITLE"] = string.Empty;
                                drCurrentRow["VD_PARTY_CODE"] = string.Empty;
                                drCurrentRow["VD_PARTY_DESC"] = string.Empty;
                                drCurrentRow["VD_DESC"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS1"] = string.Empty;
                                drCurrentRow["VD_DESC1"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS2"] = string.Empty;
                                drCurrentRow["VD_DESC2"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS3"] = string.Empty;
                                drCurrentRow["VD_DESC3"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS4"] = string.Empty;
                                drCurrentRow["VD_DESC4"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS5"] = string.Empty;
                                drCurrentRow["VD_DESC5"] = string.Empty;
                                drCurrentRow["MODE"] = "0";
                            }
                        }
                        // This Add sits outside the row-count test, so it runs for any non-null
                        // VoucherDetail table.
                        dtCurrentTable.Rows.Add(drCurrentRow);
                        ViewState["VoucherDetail"] = dtCurrentTable;
                        GrdVchrDtl.DataSource = dtCurrentTable;
                        GrdVchrDtl.DataBind();
                    }
                    else
                    {
                        // A missing VoucherDetail table falls back to SetInitalRowToGridVoucher.
                        SetInitalRowToGridVoucher();
                    }
                }

                if (index == 2)
                {
                    // Second grid for index 2, stored in ViewState under "Voucher" and bound to
                    // gv_Vch with the same VD_ columns.
                    DataTable dtCurrentTable = (DataTable)ViewState["Voucher"];
                    DataRow drCurrentRow = null;
                    if (dtCurrentTable != null)
                    {
                        if (dtCurrentTable.Rows.Count > 0)
                        {
                            int rowIndex = dtCurrentTable.Rows.Count;
                            // Same pattern as above: one row is built per existing row and only
                            // the last one is kept.
                            for (int i = 1; i <= dtCurrentTable.Rows.Count; i++)
                            {
                                drCurrentRow = dtCurrentTable.NewRow();
                                drCurrentRow["RowNumber"] = rowIndex + 1;
                                drCurrentRow["VD_CO_CODE"] = string.Empty;
                                drCurrentRow["VD_VCHR_TYPE"] = string.Empty;
                                drCurrentRow["VD_YEAR"] = string.Empty;
                                drCurrentRow["VD_VCHR_PER"] = "0";
                                drCurrentRow["VD_VCHR_NO"] = string.Empty;
                                drCurrentRow["VD_DT"] = string.Empty;
                                drCurrentRow["VD_ACC_CODE"] = string.Empty;
                                drCurrentRow["VD_ACC_TITLE"] = string.Empty;
                                drCurrentRow["VD_DR_AMT"] = "0.00";
                                drCurrentRow["VD_CR_AMT"] = "0.00";
                                drCurrentRow["VD_COSTCNTR_CODE"] = string.Empty;
                                drCurrentRow["VD_COSTCNTR_TITLE"] = string.Empty;
                                drCurrentRow["VD_PARTY_CODE"] = string.Empty;
                                drCurrentRow["VD_PARTY_DESC"] = string.Empty;
                                drCurrentRow["VD_DESC"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS1"] = string.Empty;
                                drCurrentRow["VD_DESC1"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS2"] = string.Empty;
                                drCurrentRow["VD_DESC2"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS3"] = string.Empty;
                                drCurrentRow["VD_DESC3"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS4"] = string.Empty;
                                drCurrentRow["VD_DESC4"] = string.Empty;
                                drCurrentRow["VD_ANALYSIS5"] = string.Empty;
                                drCurrentRow["VD_DESC5"] = string.Empty;
                                drCurrentRow["MODE"] = "0";
                            }
                        }
                        // Stores the table back under "Voucher" and rebinds gv_Vch, after
                        // GrdVchrDtl has already been rebound.
                        dtCurrentTable.Rows.Add(drCurrentRow);
                        ViewState["Voucher"] = dtCurrentTable;
                        gv_Vch.DataSource = dtCurrentTable;
                        gv_Vch.DataBind();
                    }
                    else
                    {
                        // Uses the same fallback as the VoucherDetail block, so when both tables
                        // are missing SetInitalRowToGridVoucher is called twice.
                        SetInitalRowToGridVoucher();
                    }
                }

                if (index == 4)
                {
                    // Reference rows live in ViewState under "Reference". They use RowNum rather
                    // than RowNumber and carry invoice, PO, GRN and contract reference fields.
                    DataTable dtCurrentTable = (DataTable)ViewState["Reference"];
                    DataRow drCurrentRow = null;
                    if (dtCurrentTable != null)
                    {
                        if (dtCurrentTable.Rows.Count > 0)
                        {
                            int rowIndex = dtCurrentTable.Rows.Count;
                            for (int i = 1; i <= dtCurrentTable.Rows.Count; i++)
                            {
                                drCurrentRow = dtCurrentTable.NewRow();
                                // Numbered as the current count plus one, the same way as the
                                // other grids.
                                drCurrentRow["RowNum"] = rowIndex + 1;
                                drCurrentRow["CAD_INVOICE_NO"] = string.Empty;
                                drCurrentRow["CAD_INVOICE_DT"] = string.Empty;
                                drCurrentRow["CAD_POREF"] = string.Empty;
                                drCurrentRow["CAD_GRNREF"] = string.Empty;
                                drCurrentRow["CAD_CONTRACTREF"] = string.Empty;
                                drCurrentRow["MODE"] = "0";
                            }
                        }
                        // Stores the table back under "Reference" and rebinds gv_Ref, like the
                        // other grids.
                        dtCurrentTable.Rows.Add(drCurrentRow);
                        ViewState["Reference"] = dtCurrentTable;
                        gv_Ref.DataSource = dtCurrentTable;
                        gv_Ref.DataBind();
                    }
                    else
                    {
                        // A missing Reference table is seeded by SetInitalRowToGridReference.
                        SetInitalRowToGridReference();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops any later grid blocks for the same index. Grids already
                // rebound earlier in the call keep their new row.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
