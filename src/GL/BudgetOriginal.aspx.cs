/*
 * Appends budget lines from a caller-supplied DataSet to the grid table kept in
 * ViewState["CurrentTable"], then rebinds gv_BO. Each of the three methods first picks a currency
 * code from the selected tab and loads an exchange rate for the chosen period. It then turns every
 * source row into a positional grid row holding the allocation amount scaled by txtFactor, the
 * account and five analysis codes with looked-up descriptions, and the budget key fields as
 * strings. New rows are also copied into a side table tagged with btnType, which ends up in
 * _dtSave. When ViewState holds no table, the work goes to FillGridLastBudRetAccWiseInitial, and
 * any exception is logged and shown in lblError.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core.GL;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class BudgetOriginal : System.Web.UI.Page
    {
        /// <summary>
        /// Adds every row of _ds.Tables[0] after the rows already in the grid table, numbering them
        /// on from the current count. radtabindex is only passed on to
        /// FillGridLastBudRetAccWiseInitial, and btnType is stamped on each newly added row of
        /// _dtSave. Nothing is returned: the results live in ViewState, _dtSave, currencycode,
        /// _dsCurrency and the bound grid.
        /// </summary>
        public void FillGridLastBudRetAccWiseO(DataSet _ds, int radtabindex, string btnType)
        {
            // Every step below runs inside this one try, including the per-row lookups and decimal
            // conversions, so a failure on any row ends the whole append. Rows added before that
            // point remain in the table object held by ViewState, but the grid is not rebound and
            // _dtSave is not replaced.
            try
            {
                //Check Actual's Currency Type
                if (((ControlItem)RadTabStrip1.SelectedTab).Text == "Actual")
                {
                    // The Actual tab uses the fixed code "0001" without consulting the
                    // reporting-currency list. The test compares the tab's displayed text, so
                    // renaming that tab in the markup would send it down the lookup branch
                    // instead.
                    currencycode = "0001";

                }
                else
                {
                    // For other tabs, the session value clickTab is matched against CR_TITLE
                    // through the shared DefaultView. The filter stays set on _dsReportingCurrency
                    // after this method returns, so any later reader of that view sees only the
                    // matching rows.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + Session["clickTab"] + "'";
                    DataTable filterActualCurrency = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    // Only the first matching currency is used. If no title matches, Rows[0]
                    // throws, the catch reports it, and currencycode keeps the value from the
                    // previous call.
                    currencycode = filterActualCurrency.Rows[0]["CR_CODE"].ToString();

                }
                // "Full Year" fetches rates by currency code alone. Any other period also passes
                // year, company and the dropdown's selected index, so the order of items in
                // ddlPeriod decides the period number sent; for example, the third item sends 2.
                if (ddlPeriod.SelectedItem.Text == "Full Year")
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodWiseById(currencycode).GetMaster();
                    _dsCurrency = ds;
                }
                else
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodandYearWise(currencycode, year.ToString(), ddlPeriod.SelectedIndex, company).GetMaster();
                    _dsCurrency = ds;
                }

                string currencyRate;

                // Only the first rate row is read, and an empty result falls back to "0.00"
                // instead of failing. With f2 formatting, a CP_EXCH_RATEREP1 of 1.23456 is stored
                // as the string "1.23" under the current culture.
                if (_dsCurrency.Tables[0].Rows.Count > 0)
                {

                    currencyRate = string.Format("{0:f2}", _dsCurrency.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                }
                else
                {
                    currencyRate = "0.00";
                }
                // dtData becomes the side table saved in _dtSave. It stays an empty new table if
                // ViewState holds nothing, but that case never reaches the row loop.
                DataTable dtData = new DataTable();

                DataRow drCurrentRow = null;
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                if (dtCurrentTable != null)
                    dtData = dtCurrentTable.Clone();
                // ButtonType is appended after all cloned columns, so it sits in the last position
                // and exists only in dtData, never in the grid table.
                dtData.Columns.Add(new DataColumn("ButtonType", typeof(string)));
                // Only a missing ViewState table goes to the Initial method. An existing table
                // with zero rows skips the loop yet still sets _dtSave to an empty table, rebinds
                // the grid and calls AnalysisParameters.
                if (dtCurrentTable != null)
                {
                    if (dtCurrentTable.Rows.Count > 0)
                    {
                        // Sequence numbers continue from the existing count: with 4 rows present,
                        // the new rows get 5, 6 and so on.
                        int no = dtCurrentTable.Rows.Count;
                        foreach (DataRow item in _ds.Tables[0].Select())
                        {
                            decimal convValue;
                            decimal convamt;
                            // The factor test is an exact text comparison. "0" leaves the
                            // allocation unchanged, while any other text is parsed as a
                            // multiplier: "1.5" with BGT_ALLOC_AMT 200 gives 300, shown as
                            // "300.00", "0.0" multiplies by zero, and empty or non-numeric text
                            // throws FormatException into the catch.
                            if (txtFactor.Text == "0")
                            {
                                // The amount goes through ToString before conversion, so a DBNull
                                // allocation becomes an empty string and Convert.ToDecimal throws.
                                string allocAmount = item["BGT_ALLOC_AMT"].ToString();
                                convValue = Convert.ToDecimal(allocAmount) * 1;
                            }
                            else
                            {
                                convValue = Convert.ToDecimal(txtFactor.Text);
                                convamt = Convert.ToDecimal(item["BGT_ALLOC_AMT"].ToString());
                                convValue = Convert.ToDecimal(convamt) * convValue;

                            }

                            string acc_code = item["BGT_ACC_CODE"].ToString();

                            string acctDesc;

                            // The account title comes from the first matching chart row. A missing
                            // row and an empty CA_TITLE both produce the "- - - -" placeholder, so
                            // column 2 is never blank.
                            DataSet ds = (DataSet)CA.GetDataByCode(acc_code).GetMaster();

                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["CA_TITLE"].ToString()))
                                {
                                    acctDesc = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();
                                }
                                else
                                {
                                    acctDesc = "- - - -"; ;
                                }
                            }
                            else
                            {
                                acctDesc = "- - - -";
                            }
                            // Column 4 always receives the placeholder, whatever the cost-centre
                            // code in column 3; no lookup is made for it.
                            string ccode = "- - - -";
                            string analysis1 = item["BGT_ANALYSIS1"].ToString();

                            string analysis1Desc;

                            // Each of the five analysis levels follows the same pattern: take the
                            // code from the source row, read the first result's description, and
                            // fall back to the placeholder when no row or no text comes back.
                            // Together with the account lookup, every source row costs six data
                            // calls before its grid row is built.
                            DataSet d1 = (DataSet)ANA.GetAnaly1ByCode(analysis1).GetMaster();

                            if (d1.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d1.Tables[0].Rows[0]["AN1_DESC"].ToString()))
                                {
                                    analysis1Desc = d1.Tables[0].Rows[0]["AN1_DESC"].ToString();
                                }
                                else
                                {
                                    analysis1Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis1Desc = "- - - -";
                            }
                            string analysis2 = item["BGT_ANALYSIS2"].ToString();

                            string analysis2Desc;

                            DataSet d2 = (DataSet)ANA2.GetAnaly2ByCode(analysis2).GetMaster();

                            if (d2.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d2.Tables[0].Rows[0]["AN2_DESC"].ToString()))
                                {
                                    analysis2Desc = d2.Tables[0].Rows[0]["AN2_DESC"].ToString();
                                }
                                else
                                {
                                    analysis2Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis2Desc = "- - - -";
                            }

                            string analysis3 = item["BGT_ANALYSIS3"].ToString();

                            string analysis3Desc;

                            DataSet d3 = (DataSet)ANA3.GetAnaly3ByCode(analysis3).GetMaster();

                            if (d3.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d3.Tables[0].Rows[0]["AN3_DESC"].ToString()))
                                {
                                    analysis3Desc = d3.Tables[0].Rows[0]["AN3_DESC"].ToString();
                                }
                                else
                                {
                                    analysis3Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis3Desc = "- - - -";
                            }

                            string analysis4 = item["BGT_ANALYSIS4"].ToString();

                            string analysis4Desc;

                            DataSet d4 = (DataSet)ANA4.GetAnaly4ByCode(analysis4).GetMaster();

                            if (d4.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d4.Tables[0].Rows[0]["AN4_DESC"].ToString()))
                                {
                                    analysis4Desc = d4.Tables[0].Rows[0]["AN4_DESC"].ToString();
                                }
                                else
                                {
                                    analysis4Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis4Desc = "- - - -";
                            }
                            string analysis5 = item["BGT_ANALYSIS5"].ToString();

                            string analysis5Desc;

                            DataSet d5 = (DataSet)ANA5.GetAnaly5ByCode(analysis5).GetMaster();

                            if (d5.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d5.Tables[0].Rows[0]["AN5_DESC"].ToString()))
                                {
                                    analysis5Desc = d5.Tables[0].Rows[0]["AN5_DESC"].ToString();
                                }
                                else
                                {
                                    analysis5Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis5Desc = "- - - -";
                            }


                            // NewRow takes the grid table's schema, and every value below is set
                            // by column position, so adding or reordering a column in that table
                            // shifts all of these indices.
                            drCurrentRow = dtCurrentTable.NewRow();
                            // Example: with no at 4, this row is numbered 5, and the increment at
                            // the end of the loop makes the next one 6.
                            drCurrentRow[0] = no + 1;
                            drCurrentRow[1] = acc_code;
                            drCurrentRow[2] = acctDesc;
                            drCurrentRow[3] = item["BGT_COSTCNTR_CODE"].ToString();
                            drCurrentRow[4] = ccode;
                            // The same rate string is written to every row added in this call.
                            drCurrentRow[5] = currencyRate;
                            // The actual amount is formatted to two decimals but is not scaled by
                            // the factor, unlike column 7.
                            drCurrentRow[6] = string.Format("{0:f2}", (item["BGT_ACTUAL_AMT"]));
                            drCurrentRow[7] = string.Format("{0:f2}", convValue);
                            drCurrentRow[8] = analysis1;

                            drCurrentRow[9] = analysis1Desc;

                            drCurrentRow[10] = analysis2;

                            drCurrentRow[11] = analysis2Desc;

                            drCurrentRow[12] = analysis3;

                            drCurrentRow[13] = analysis3Desc;

                            drCurrentRow[14] = analysis4;

                            drCurrentRow[15] = analysis4Desc;

                            drCurrentRow[16] = analysis5;

                            drCurrentRow[17] = analysis5Desc;


                            // Company, period, year, type, site and sequence number are copied as
                            // strings from the source record, so columns 18 to 23 carry that
                            // record's key values into the grid.
                            drCurrentRow[18] = item["BGT_CO_CODE"].ToString();

                            drCurrentRow[19] = item["BGT_PER"].ToString();

                            drCurrentRow[20] = item["BGT_YEAR"].ToString();

                            drCurrentRow[21] = item["BGT_TYPE"].ToString();

                            drCurrentRow[22] = item["BGT_SITECODE"].ToString();

                            drCurrentRow[23] = item["BGT_SEQNO"].ToString();

                            // Columns 24 to 32 receive constants: "1" here, empty strings for 25
                            // to 31 and "0" for 32.
                            drCurrentRow[24] = "1";

                            drCurrentRow[25] = string.Empty;
                            drCurrentRow[26] = string.Empty;
                            drCurrentRow[27] = string.Empty;
                            drCurrentRow[28] = string.Empty;
                            drCurrentRow[29] = string.Empty;

                            drCurrentRow[30] = string.Empty;
                            drCurrentRow[31] = string.Empty;
                            drCurrentRow[32] = "0";
                            // ItemArray copies the values because a DataRow can belong to only one
                            // table, and adding drCurrentRow itself to both tables would throw.
                            // The array is one value short of dtData's columns, so ButtonType
                            // stays unset until the loop below.
                            dtData.Rows.Add(drCurrentRow.ItemArray);
                            // Adding to dtCurrentTable changes the same object ViewState already
                            // references, so the row count, and the numbering in later calls,
                            // grows immediately.
                            dtCurrentTable.Rows.Add(drCurrentRow);
                            no = no + 1;
                        }
                    }
                    // Tagging happens after the loop because the copied ItemArray carries no value
                    // for ButtonType. Every row in dtData was added during this call, so all of
                    // them get the same btnType.
                    foreach (DataRow item in dtData.Rows)
                    {
                        item["ButtonType"] = btnType;

                    }
                    // _dtSave receives only this call's rows, each with ButtonType, while the grid
                    // below shows old and new rows together.
                    _dtSave = dtData.Copy();
                    ViewState["CurrentTable"] = dtCurrentTable;
                    gv_BO.DataSource = dtCurrentTable;
                    gv_BO.DataBind();
                    // AnalysisParameters runs only when the append and bind have succeeded; the
                    // Initial branch and the catch skip it here.
                    AnalysisParameters();
                }
                else
                {
                    // A page with no table in ViewState gets all three arguments passed through
                    // unchanged, so the Initial method decides how the first rows are built.
                    FillGridLastBudRetAccWiseInitial(_ds, radtabindex, btnType);
                }
            }
            catch (Exception ex)
            {
                // After logging, the message is shown in red. _dtSave and the grid keep their
                // state from before the call.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

        }



        /// <summary>
        /// Runs the same steps as FillGridLastBudRetAccWiseO and writes identical values to the
        /// same columns, including empty strings in 25 to 31. Any change to the row layout must be
        /// made in each of these methods to keep their rows alike.
        /// </summary>
        public void FillGridLastBudRetAccWiseR(DataSet _ds, int radtabindex, string btnType)
        {
            try
            {
                //Check Actual's Currency Type
                if (((ControlItem)RadTabStrip1.SelectedTab).Text == "Actual")
                {
                    currencycode = "0001";

                }
                else
                {
                    // Filters the shared reporting-currency view by the session's clickTab title,
                    // just as the Actual-tab check above relies on the tab text.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + Session["clickTab"] + "'";
                    DataTable filterActualCurrency = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    currencycode = filterActualCurrency.Rows[0]["CR_CODE"].ToString();

                }
                // The period choice decides which rate query runs. Only the non-full-year query
                // depends on year and company, so those fields must already be set on the page
                // before this call.
                if(ddlPeriod.SelectedItem.Text == "Full Year")
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodWiseById(currencycode).GetMaster();
                    _dsCurrency = ds;
                }
                else
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodandYearWise(currencycode, year.ToString(), ddlPeriod.SelectedIndex, company).GetMaster();
                    _dsCurrency = ds;
                }

                string currencyRate;

                // An empty rate result gives "0.00" rather than an exception, so rows are still
                // added with a zero rate.
                if (_dsCurrency.Tables[0].Rows.Count > 0)
                {

                    currencyRate = string.Format("{0:f2}", _dsCurrency.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                }
                else
                {
                    currencyRate = "0.00";
                }

                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];

                DataRow drCurrentRow = null;

                DataTable dtData = new DataTable();
                // As in the other methods, the clone carries only the grid's columns, so dtData
                // collects just the appended rows plus the trailing ButtonType column.
                if (dtCurrentTable != null)
                    dtData = dtCurrentTable.Clone();
                dtData.Columns.Add(new DataColumn("ButtonType", typeof(string)));

                // A missing ViewState table goes to FillGridLastBudRetAccWiseInitial, but an
                // existing empty table still runs the bind path with nothing appended.
                if (dtCurrentTable != null)
                {
                    if (dtCurrentTable.Rows.Count > 0)
                    {
                        int no = dtCurrentTable.Rows.Count;
                        foreach (DataRow item in _ds.Tables[0].Select())
                        {

                            decimal convValue;
                            decimal convamt;
                            // Example of the factor rule: text "2" with an allocation of 150.25
                            // gives 300.5, written as "300.50"; text "0" keeps 150.25.
                            if (txtFactor.Text == "0")
                            {
                                string allocAmount = item["BGT_ALLOC_AMT"].ToString();
                                convValue = Convert.ToDecimal(allocAmount) * 1;
                            }
                            else
                            {
                                convValue = Convert.ToDecimal(txtFactor.Text);
                                convamt = Convert.ToDecimal(item["BGT_ALLOC_AMT"].ToString());
                                convValue = Convert.ToDecimal(convamt) * convValue;

                            }

                            string acc_code = item["BGT_ACC_CODE"].ToString();

                            string acctDesc;

                            // The account description lookup runs once per source row, even when
                            // several rows share an account code.
                            DataSet ds = (DataSet)CA.GetDataByCode(acc_code).GetMaster();

                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["CA_TITLE"].ToString()))
                                {
                                    acctDesc = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();
                                }
                                else
                                {
                                    acctDesc = "- - - -"; ;
                                }
                            }
                            else
                            {
                                acctDesc = "- - - -";
                            }

                            // The cost-centre description is always the placeholder; only the raw
                            // cost-centre code in column 3 varies.
                            string ccode = "- - - -";
                            string analysis1 = item["BGT_ANALYSIS1"].ToString();

                            string analysis1Desc;

                            // The lookup returns a wrapper whose GetMaster result is cast to
                            // DataSet, and only Tables[0] is read, so an empty first table leads
                            // to the placeholder.
                            DataSet d1 = (DataSet)ANA.GetAnaly1ByCode(analysis1).GetMaster();

                            if (d1.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d1.Tables[0].Rows[0]["AN1_DESC"].ToString()))
                                {
                                    analysis1Desc = d1.Tables[0].Rows[0]["AN1_DESC"].ToString();
                                }
                                else
                                {
                                    analysis1Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis1Desc = "- - - -";
                            }
                            string analysis2 = item["BGT_ANALYSIS2"].ToString();

                            string analysis2Desc;

                            DataSet d2 = (DataSet)ANA2.GetAnaly2ByCode(analysis2).GetMaster();

                            if (d2.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d2.Tables[0].Rows[0]["AN2_DESC"].ToString()))
                                {
                                    analysis2Desc = d2.Tables[0].Rows[0]["AN2_DESC"].ToString();
                                }
                                else
                                {
                                    analysis2Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis2Desc = "- - - -";
                            }

                            string analysis3 = item["BGT_ANALYSIS3"].ToString();

                            string analysis3Desc;

                            DataSet d3 = (DataSet)ANA3.GetAnaly3ByCode(analysis3).GetMaster();

                            if (d3.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d3.Tables[0].Rows[0]["AN3_DESC"].ToString()))
                                {
                                    analysis3Desc = d3.Tables[0].Rows[0]["AN3_DESC"].ToString();
                                }
                                else
                                {
                                    analysis3Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis3Desc = "- - - -";
                            }

                            string analysis4 = item["BGT_ANALYSIS4"].ToString();

                            string analysis4Desc;

                            DataSet d4 = (DataSet)ANA4.GetAnaly4ByCode(analysis4).GetMaster();

                            if (d4.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d4.Tables[0].Rows[0]["AN4_DESC"].ToString()))
                                {
                                    analysis4Desc = d4.Tables[0].Rows[0]["AN4_DESC"].ToString();
                                }
                                else
                                {
                                    analysis4Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis4Desc = "- - - -";
                            }
                            string analysis5 = item["BGT_ANALYSIS5"].ToString();

                            string analysis5Desc;

                            DataSet d5 = (DataSet)ANA5.GetAnaly5ByCode(analysis5).GetMaster();

                            if (d5.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d5.Tables[0].Rows[0]["AN5_DESC"].ToString()))
                                {
                                    analysis5Desc = d5.Tables[0].Rows[0]["AN5_DESC"].ToString();
                                }
                                else
                                {
                                    analysis5Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis5Desc = "- - - -";
                            }


                            // Building from dtCurrentTable's schema means the row has no
                            // ButtonType column, which is why the value is added only to dtData
                            // later.
                            drCurrentRow = dtCurrentTable.NewRow();
                            // The number continues from the count taken before the loop, not from
                            // the largest existing number.
                            drCurrentRow[0] = no + 1;
                            drCurrentRow[1] = acc_code;
                            drCurrentRow[2] = acctDesc;
                            drCurrentRow[3] = item["BGT_COSTCNTR_CODE"].ToString();
                            drCurrentRow[4] = ccode;
                            drCurrentRow[5] = currencyRate;
                            // BGT_ACTUAL_AMT is formatted to two decimals with the current
                            // culture, so the decimal separator follows the server's culture
                            // setting.
                            drCurrentRow[6] = string.Format("{0:f2}", (item["BGT_ACTUAL_AMT"]));
                            drCurrentRow[7] = string.Format("{0:f2}", convValue);
                            drCurrentRow[8] = analysis1;

                            drCurrentRow[9] = analysis1Desc;

                            drCurrentRow[10] = analysis2;

                            drCurrentRow[11] = analysis2Desc;

                            drCurrentRow[12] = analysis3;

                            drCurrentRow[13] = analysis3Desc;

                            drCurrentRow[14] = analysis4;

                            drCurrentRow[15] = analysis4Desc;

                            drCurrentRow[16] = analysis5;

                            drCurrentRow[17] = analysis5Desc;


                            drCurrentRow[18] = item["BGT_CO_CODE"].ToString();

                            drCurrentRow[19] = item["BGT_PER"].ToString();

                            drCurrentRow[20] = item["BGT_YEAR"].ToString();

                            drCurrentRow[21] = item["BGT_TYPE"].ToString();

                            drCurrentRow[22] = item["BGT_SITECODE"].ToString();

                            drCurrentRow[23] = item["BGT_SEQNO"].ToString();
                            // Column 24 gets "1" and column 32 gets "0", the same constants as in
                            // FillGridLastBudRetAccWiseO.
                            drCurrentRow[24] = "1";
                            drCurrentRow[25] = string.Empty;
                            drCurrentRow[26] = string.Empty;
                            drCurrentRow[27] = string.Empty;
                            drCurrentRow[28] = string.Empty;

                            drCurrentRow[29] = string.Empty;
                            drCurrentRow[30] = string.Empty;
                            drCurrentRow[31] = string.Empty;
                            drCurrentRow[32] = "0";
                            // Copying values before adding the row to the grid table keeps
                            // dtData's rows independent of the grid rows, so later edits to grid
                            // rows do not reach _dtSave.
                            dtData.Rows.Add(drCurrentRow.ItemArray);
                            dtCurrentTable.Rows.Add(drCurrentRow);
                            no = no + 1;
                        }
                    }
                    // Every row in dtData is new in this call, so the whole side table carries
                    // this button type.
                    foreach (DataRow item in dtData.Rows)
                    {
                        item["ButtonType"] = btnType;

                    }
                    // Replaces _dtSave entirely, so rows saved by an earlier call are dropped from
                    // it even though they remain in the grid.
                    _dtSave = dtData.Copy();
                    ViewState["CurrentTable"] = dtCurrentTable;
                    // The grid binds to the full ViewState table, old rows followed by the rows
                    // appended here.
                    gv_BO.DataSource = dtCurrentTable;
                    gv_BO.DataBind();
                    AnalysisParameters();
                }
                else
                {
                    FillGridLastBudRetAccWiseInitial(_ds, radtabindex, btnType);
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown on the page; rows already appended stay in the
                // ViewState table.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }


        /// <summary>
        /// Follows the same steps as FillGridLastBudRetAccWiseO: resolve the currency, load one
        /// rate, append scaled and described rows, tag the side table with btnType, and rebind. In
        /// this method, column 25 of each new row is never assigned.
        /// </summary>
        public void FillGridLastBudRetAccWiseActual(DataSet _ds, int radtabindex, string btnType)
        {
            try
            {
                //Check Actual's Currency Type
                if (((ControlItem)RadTabStrip1.SelectedTab).Text == "Actual")
                {
                    currencycode = "0001";

                }
                else
                {
                    // Leaves the shared view filtered to the clicked tab's currency title once the
                    // lookup is done.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + Session["clickTab"] + "'";
                    DataTable filterActualCurrency = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    currencycode = filterActualCurrency.Rows[0]["CR_CODE"].ToString();

                }
                // "Full Year" is matched by the item's text, while other periods are sent by their
                // position in the dropdown.
                if (ddlPeriod.SelectedItem.Text == "Full Year")
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodWiseById(currencycode).GetMaster();
                    _dsCurrency = ds;
                }
                else
                {
                    DataSet ds = (DataSet)_bpw.GetFcRatePeriodandYearWise(currencycode, year.ToString(), ddlPeriod.SelectedIndex, company).GetMaster();
                    _dsCurrency = ds;
                }

                string currencyRate;

                // With no rate rows the rate becomes "0.00"; otherwise the first row's
                // CP_EXCH_RATEREP1 is rounded to two decimals.
                if (_dsCurrency.Tables[0].Rows.Count > 0)
                {

                    currencyRate = string.Format("{0:f2}", _dsCurrency.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                }
                else
                {
                    currencyRate = "0.00";
                }
                DataTable dtData = new DataTable();

                DataRow drCurrentRow = null;
                // The grid table is read back from ViewState, so the rows appended by earlier
                // calls on this page are kept and extended.
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                if (dtCurrentTable != null)
                    dtData = dtCurrentTable.Clone();
                dtData.Columns.Add(new DataColumn("ButtonType", typeof(string)));
                if (dtCurrentTable != null)
                {
                    if (dtCurrentTable.Rows.Count > 0)
                    {
                        // Numbering continues from the current row count, so with 10 rows present
                        // the first appended row is 11.
                        int no = dtCurrentTable.Rows.Count;
                        foreach (DataRow item in _ds.Tables[0].Select())
                        {
                            decimal convValue;
                            decimal convamt;
                            // Only the exact text "0" skips the multiplication; "0.0" or " 0" is
                            // parsed and, if valid, multiplies by its value.
                            if (txtFactor.Text == "0")
                            {
                                string allocAmount = item["BGT_ALLOC_AMT"].ToString();
                                convValue = Convert.ToDecimal(allocAmount) * 1;
                            }
                            else
                            {
                                convValue = Convert.ToDecimal(txtFactor.Text);
                                convamt = Convert.ToDecimal(item["BGT_ALLOC_AMT"].ToString());
                                convValue = Convert.ToDecimal(convamt) * convValue;

                            }

                            string acc_code = item["BGT_ACC_CODE"].ToString();

                            string acctDesc;

                            // A missing account row and an empty CA_TITLE both yield the "- - - -"
                            // placeholder.
                            DataSet ds = (DataSet)CA.GetDataByCode(acc_code).GetMaster();

                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["CA_TITLE"].ToString()))
                                {
                                    acctDesc = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();
                                }
                                else
                                {
                                    acctDesc = "- - - -"; ;
                                }
                            }
                            else
                            {
                                acctDesc = "- - - -";
                            }
                            string ccode = "- - - -";
                            string analysis1 = item["BGT_ANALYSIS1"].ToString();

                            string analysis1Desc;

                            // The five analysis descriptions are resolved one after another, each
                            // falling back to the placeholder on no row or empty text.
                            DataSet d1 = (DataSet)ANA.GetAnaly1ByCode(analysis1).GetMaster();

                            if (d1.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d1.Tables[0].Rows[0]["AN1_DESC"].ToString()))
                                {
                                    analysis1Desc = d1.Tables[0].Rows[0]["AN1_DESC"].ToString();
                                }
                                else
                                {
                                    analysis1Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis1Desc = "- - - -";
                            }
                            string analysis2 = item["BGT_ANALYSIS2"].ToString();

                            string analysis2Desc;

                            DataSet d2 = (DataSet)ANA2.GetAnaly2ByCode(analysis2).GetMaster();

                            if (d2.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d2.Tables[0].Rows[0]["AN2_DESC"].ToString()))
                                {
                                    analysis2Desc = d2.Tables[0].Rows[0]["AN2_DESC"].ToString();
                                }
                                else
                                {
                                    analysis2Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis2Desc = "- - - -";
                            }

                            string analysis3 = item["BGT_ANALYSIS3"].ToString();

                            string analysis3Desc;

                            DataSet d3 = (DataSet)ANA3.GetAnaly3ByCode(analysis3).GetMaster();

                            if (d3.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d3.Tables[0].Rows[0]["AN3_DESC"].ToString()))
                                {
                                    analysis3Desc = d3.Tables[0].Rows[0]["AN3_DESC"].ToString();
                                }
                                else
                                {
                                    analysis3Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis3Desc = "- - - -";
                            }

                            string analysis4 = item["BGT_ANALYSIS4"].ToString();

                            string analysis4Desc;

                            DataSet d4 = (DataSet)ANA4.GetAnaly4ByCode(analysis4).GetMaster();

                            if (d4.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d4.Tables[0].Rows[0]["AN4_DESC"].ToString()))
                                {
                                    analysis4Desc = d4.Tables[0].Rows[0]["AN4_DESC"].ToString();
                                }
                                else
                                {
                                    analysis4Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis4Desc = "- - - -";
                            }
                            string analysis5 = item["BGT_ANALYSIS5"].ToString();

                            string analysis5Desc;

                            DataSet d5 = (DataSet)ANA5.GetAnaly5ByCode(analysis5).GetMaster();

                            if (d5.Tables[0].Rows.Count > 0)
                            {
                                if (!String.IsNullOrEmpty(d5.Tables[0].Rows[0]["AN5_DESC"].ToString()))
                                {
                                    analysis5Desc = d5.Tables[0].Rows[0]["AN5_DESC"].ToString();
                                }
                                else
                                {
                                    analysis5Desc = "- - - -";
                                }
                            }
                            else
                            {
                                analysis5Desc = "- - - -";
                            }


                            // Values are assigned by column position on a row created from the
                            // grid table's schema.
                            drCurrentRow = dtCurrentTable.NewRow();
                            drCurrentRow[0] = no + 1;
                            drCurrentRow[1] = acc_code;
                            drCurrentRow[2] = acctDesc;
                            drCurrentRow[3] = item["BGT_COSTCNTR_CODE"].ToString();
                            drCurrentRow[4] = ccode;
                            drCurrentRow[5] = currencyRate;
                            // Column 6 is the unscaled actual amount, and column 7 below holds the
                            // allocation after the factor is applied.
                            drCurrentRow[6] = string.Format("{0:f2}", (item["BGT_ACTUAL_AMT"]));
                            drCurrentRow[7] = string.Format("{0:f2}", convValue);
                            drCurrentRow[8] = analysis1;

                            drCurrentRow[9] = analysis1Desc;

                            drCurrentRow[10] = analysis2;

                            drCurrentRow[11] = analysis2Desc;

                            drCurrentRow[12] = analysis3;

                            drCurrentRow[13] = analysis3Desc;

                            drCurrentRow[14] = analysis4;

                            drCurrentRow[15] = analysis4Desc;

                            drCurrentRow[16] = analysis5;

                            drCurrentRow[17] = analysis5Desc;


                            drCurrentRow[18] = item["BGT_CO_CODE"].ToString();

                            drCurrentRow[19] = item["BGT_PER"].ToString();

                            drCurrentRow[20] = item["BGT_YEAR"].ToString();

                            drCurrentRow[21] = item["BGT_TYPE"].ToString();

                            drCurrentRow[22] = item["BGT_SITECODE"].ToString();

                            drCurrentRow[23] = item["BGT_SEQNO"].ToString();

                            // Column 25 is skipped here, so it keeps the default value that NewRow
                            // gives it from the table schema.
                            drCurrentRow[24] = "1";

                            drCurrentRow[26] = string.Empty;
                            drCurrentRow[27] = string.Empty;
                            drCurrentRow[28] = string.Empty;
                            drCurrentRow[29] = string.Empty;

                            drCurrentRow[30] = string.Empty;
                            drCurrentRow[31] = string.Empty;
                            drCurrentRow[32] = "0";

                            // The value array goes to dtData, and the row itself goes to the grid
                            // table, since a DataRow cannot be added to two tables.
                            dtData.Rows.Add(drCurrentRow.ItemArray);
                            dtCurrentTable.Rows.Add(drCurrentRow);


                            // Advancing no keeps each appended row's sequence number one above the
                            // previous row's.
                            no = no + 1;
                        }
                    }
                    // ButtonType is filled after the loop because it is the one column the copied
                    // arrays leave empty.
                    foreach (DataRow item in dtData.Rows)
                    {
                        item["ButtonType"] = btnType;

                    }
                    // _dtSave gets a copy holding only the rows from this call.
                    _dtSave = dtData.Copy();
                    ViewState["CurrentTable"] = dtCurrentTable;
                    gv_BO.DataSource = dtCurrentTable;
                    gv_BO.DataBind();
                    // Runs after the grid has been rebound with the extended table.
                    AnalysisParameters();
                }
                else
                {
                    // With no table in ViewState, the Initial method receives the same source
                    // data, tab index and button type.
                    FillGridLastBudRetAccWiseInitial(_ds, radtabindex, btnType);
                }
            }
            catch (Exception ex)
            {
                // After the error is logged, the message is shown in red, and the grid keeps its
                // previous binding.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

        }

    }
}
