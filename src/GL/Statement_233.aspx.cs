/*
 * Builds the Statement 233 withholding-tax report page. On first load it binds a custom-paged grid
 * of withholding-tax types and fills two currency pickers from a currency table kept in ViewState.
 * The user ticks tax types, picks a payment type per row, a date range and currencies, then
 * presses the PDF button. btnPdf_Click turns the ticked rows into two report parameters and asks
 * SeaExpStatement for the data. SeaExpStatement builds two parameterised filters, one with and one
 * without the tax-type codes, and passes both to the business layer. The loaded Crystal report is
 * stored in Session under a new GUID key, which is passed to a client-side script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLDataLayer;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using Tables = CrystalDecisions.CrystalReports.Engine.Tables;
using Table = CrystalDecisions.CrystalReports.Engine.Table;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using iSherp_Core.GL.Reports.Main_Reports;


namespace alroRex.GL
{
    public partial class Statement_233 : System.Web.UI.Page
    {
        /// <summary>
        /// Business object whose GetAllFcRateType result supplies the currency rows bound in
        /// Page_Load.
        /// </summary>
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private string currencycode;
        /// <summary>
        /// DCNames and DCCode are filled by btnPdf_Click and passed to the report. A Page instance
        /// is created per request, so both start null on each postback and are rebuilt from the
        /// ticked rows.
        /// </summary>
        private string DCNames;
        private string DCCode;

        /// <summary>
        /// The currency table is kept in ViewState so that SeaExpStatement can still look up
        /// currency codes by title on later postbacks, when Page_Load returns early and does not
        /// reload it.
        /// </summary>
        public DataSet _dsCurr
        {
            get { if (this.ViewState["_dsCurr"] != null) return (DataSet)this.ViewState["_dsCurr"]; else return null; }
            set { this.ViewState["_dsCurr"] = value; }
        }
        int[] levelWidth = new int[31];
        /// <summary>
        /// Setup runs only on the first GET. Grid data on postbacks comes from
        /// WTH_Grid_NeedDataSource, and the combo items persist through ViewState.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
                return;

            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Statement 233";

            HtmlGenericControl Contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 22);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            IBLWithHoldingTax _bl = new WithHoldingTax();
            // The first bind uses page index 0 and empty filters, because nothing has been set on
            // the grid yet.
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bl);
            WTH_Grid.DataBind();
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            // Both combos are bound only when at least one currency row exists. Otherwise they
            // stay empty.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_CurrencyDE.DataSource = _dsCurr;
                ddl_CurrencyDE.DataValueField = "CR_CODE";
                ddl_CurrencyDE.DataTextField = "CR_TITLE";
                ddl_CurrencyDE.DataBind();
                // "All Currencies" is inserted at index 0 of the data-entry combo only.
                // SeaExpStatement treats SelectedIndex 0 as "no currency filter", so this item
                // must stay first. The other combo has no such item, so its index 0 is a real
                // currency.
                ddl_CurrencyDE.Items.Insert(0, new RadComboBoxItem("All Currencies"));
                ddl_CurrencySR.DataSource = _dsCurr;
                ddl_CurrencySR.DataValueField = "CR_CODE";
                ddl_CurrencySR.DataTextField = "CR_TITLE";
                ddl_CurrencySR.DataBind();
            }
            // Default range runs from a fixed start date to today, with no time part.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
        }
        /// <summary>
        /// Syncs a row's selected state with its checkbox, then sets the header checkbox on the
        /// grid's first header item.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem1 = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem1.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }
        /// <summary>
        /// Copies the header checkbox state to every row on the current page, both to the chkH
        /// checkbox and to the row's Selected flag. Rows on other pages are not touched.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
            {
                (dataItem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }
        /// <summary>
        /// Telerik raises this whenever the grid rebinds, for example on paging or filtering. It
        /// reloads only the requested page through GridPopulationCustomPaging.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _bl = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bl);
        }
        /// <summary>
        /// Fetches one page of rows through the business layer, using the grid's current filter
        /// text in the two named columns. GetDetail holds the total matching count. Setting
        /// VirtualItemCount lets the pager show every page while only PageSize rows are loaded. For
        /// example, a total of 45 with PageSize 10 gives 5 pager pages, and page index 2 asks for
        /// rows 21 to 30.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            iSherp_Core.IEnvelope result = new iSherp_Core.Envelope();
            RadGrid grdVwAssignments = GridID;
            string columnUniqueNameWithFilterCode = FilterColumnCode;
            string columnUniqueNameWithFilterDesc = FilterColumnDescri;
            string searchtextCode = grdVwAssignments.MasterTableView.Columns.FindByUniqueName(columnUniqueNameWithFilterCode).CurrentFilterValue;
            string searchTextDesc = grdVwAssignments.MasterTableView.Columns.FindByUniqueName(columnUniqueNameWithFilterDesc).CurrentFilterValue;
            int CurrentPg = grdVwAssignments.CurrentPageIndex;
            int Pgsz = grdVwAssignments.PageSize;

            result = _bls.GridPopulationResult(CurrentPg, Pgsz, searchtextCode, searchTextDesc);
            DataSet dtAssignments = (DataSet)result.GetMaster();
            int retunedrecordcnt = (int)result.GetDetail();
            grdVwAssignments.VirtualItemCount = retunedrecordcnt;
            grdVwAssignments.AllowPaging = true;
            grdVwAssignments.AllowCustomPaging = true;
            grdVwAssignments.DataSource = dtAssignments;
        }
        /// <summary>
        /// Payee printing is available only when the selected report option has value "1" is not
        /// chosen. Choosing value "1" disables the checkbox but leaves its Checked state unchanged.
        /// </summary>
        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdoReport.SelectedValue == "1")
            {
                PrntPayee.Enabled = false;
            }
            else
            {
                PrntPayee.Enabled = true;
            }
        }
        /// <summary>
        /// Collects the ticked tax types, validates the dates, loads the Crystal report with data
        /// from SeaExpStatement, and hands it to the client through Session. Any exception is only
        /// logged, so the user sees no message for it.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime? fM = fromDate.SelectedDate;
                // Empty strings mark a missing date. The validation below checks for them after
                // the row loop has already run.
                string fD = fM.HasValue ? fM.Value.ToShortDateString() : "";
                DateTime? tD = toDate.SelectedDate;
                string tDt = tD.HasValue ? tD.Value.ToShortDateString() : "";
                string Days = "";
                string cuName = "";
                string proAcc = "";
                string PType = "";
                string PCode = "";
                List<object> _collection = new List<object>();
                string collectString0 = "";
                string collectString1 = "";
                string collectString2 = "";
                string collectString3 = "";
                string collectString4 = "";
                string collectString5 = "";
                string collectString6 = "";
                string collectString01 = "";
                string profitnumber = "";
                string brokernumber = "";
                string commnumber = "";
                string PrfsnlNo = "";

                // Only rows on the grid's current page are read, because MasterTableView.Items
                // holds the page being shown.
                foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
                {
                    CheckBox chkNo = (item.FindControl("chkH") as CheckBox);
                    RadComboBox PymntType = (item.FindControl("PymntType") as RadComboBox);
                    if (chkNo != null)
                    {
                        if (chkNo.Checked)
                        {
                            // Each of the four payment types sets two flags across all ticked
                            // rows. "Cn" is set if any row has that type, and "C0n" is set if any
                            // row has a different type. Both can end up set.
                            string ItemPymntType = PymntType.SelectedItem.Text;
                            proAcc = "Profit on debt,Brokerage,Commission agent,Professional fees";
                            if (ItemPymntType == "Profit on debt")
                            {
                                collectString0 = "C1";
                            }
                            if (ItemPymntType != "Profit on debt")
                            {
                                collectString01 = "C01";
                            }
                            if (ItemPymntType == "Brokerage")
                            {
                                collectString1 = "C2";
                            }
                            if (ItemPymntType != "Brokerage")
                            {
                                collectString4 = "C02";
                            }
                            if (ItemPymntType == "Commission agent")
                            {
                                collectString2 = "C3";
                            }
                            if (ItemPymntType != "Commission agent")
                            {
                                collectString5 = "C03";
                            }
                            if (ItemPymntType == "Professional fees")
                            {
                                collectString3 = "C4";
                            }
                            if (ItemPymntType != "Professional fees")
                            {
                                collectString6 = "C04";
                            }
                            // ST_CODE is read from the grid's DataKeyNames, so that column must
                            // stay among the grid's data keys.
                            Days = (item.GetDataKeyValue("ST_CODE")).ToString();
                            PCode = PCode + Days + ",";
                            PType = PCode.Length > 0 ? PCode.Remove(PCode.Length - 1, 1) : string.Empty;
                            // Each code is appended to its payment type's list with a leading
                            // comma. Rows whose chosen text matches none of the four types are
                            // skipped here.
                            if (ItemPymntType == "Profit on debt")
                            {
                                profitnumber = profitnumber + "," + Days;
                            }
                            else if (ItemPymntType == "Brokerage")
                            {
                                brokernumber = brokernumber + "," + Days;
                            }
                            else if (ItemPymntType == "Commission agent")
                            {
                                commnumber = commnumber + "," + Days;
                            }
                            else if (ItemPymntType == "Professional fees")
                            {
                                PrfsnlNo = PrfsnlNo + "," + Days;
                            }
                        }
                    }
                }
                // For each type, "Cn" wins whenever at least one ticked row had that type. For
                // example, rows typed Profit on debt and Brokerage give "C1,C2,C03,C04" after the
                // trailing comma is removed.
                DCNames = DCNames + (collectString0 != "" ? collectString0 : collectString01) + ",";
                DCNames = DCNames + (collectString1 != "" ? collectString1 : collectString4) + ",";
                DCNames = DCNames + (collectString2 != "" ? collectString2 : collectString5) + ",";
                DCNames = DCNames + (collectString3 != "" ? collectString3 : collectString6) + ",";
                DCNames = DCNames.Length > 0 ? DCNames.Remove(DCNames.Length - 1, 1) : string.Empty;
                // The four code lists are joined with ",|", and an empty list becomes "0". For
                // example, profit codes 101 and 102 with nothing else give ",101,102,|0,|0,|0".
                string nn = (profitnumber == "" ? "0" : profitnumber) + ",|" + (brokernumber == "" ? "0" : brokernumber) + ",|" + (commnumber == "" ? "0" : commnumber) + ",|" + (PrfsnlNo == "" ? "0" : PrfsnlNo);
                DCCode = nn;
                if (fD == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (tDt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    // SeaExpStatement returns a DataSet with no tables when no tax type is ticked
                    // or when it catches an exception. The Tables.Count check then skips the
                    // report, leaving any message SeaExpStatement already set.
                    DataSet _DSpdf = SeaExpStatement();
                    ReportDocument cryRpt = new ReportDocument();
                    if (_DSpdf.Tables.Count != 0)
                        if (_DSpdf != null && _DSpdf.Tables[0].Rows.Count > 0)
                        {
                            // The first table is renamed Statement233 before SetDataSource, so the
                            // table name the report receives is fixed here and not taken from the
                            // business layer.
                            if (_DSpdf != null && _DSpdf.Tables.Count > 0) _DSpdf.Tables[0].TableName = "Statement233";
                            string ereportPath1 = Server.MapPath("~/Reports/MainReports/Statement_233.rpt");
                            cryRpt.Load(ereportPath1);
                            cryRpt.SetDataSource(_DSpdf);
                            string fYear = UXUtilities.Curr_Year;
                            bool Prntpayee = PrntPayee.Checked;
                            bool tax = TaxAmnt.Checked;
                            // RptPara is true when the second radio item is selected, judged by
                            // index and not by value.
                            bool RptPara = rdoReport.SelectedIndex == 1;
                            string ddl_ValDE = ddl_CurrencyDE.Text;
                            string ddl_ValSR = ddl_CurrencySR.Text;
                            // Builds the heading text from the short dates and the two combo
                            // texts, for example "(For the period from 1/1/2020 to 3/31/2020,All
                            // Currencies data in " followed by the second combo's text and ")".
                            // The date format follows the server's current culture.
                            string yearPara = "(For the period from " + fD + " to " + tDt + "," + ddl_ValDE + " data in " + ddl_ValSR + ")";
                            cryRpt.SetParameterValue("PrntPayee", Prntpayee);
                            cryRpt.SetParameterValue("TaxAmnt", tax);
                            cryRpt.SetParameterValue("RptPara", RptPara);
                            cryRpt.SetParameterValue("yearPara", yearPara);
                            cryRpt.SetParameterValue("ddl_ValDE", ddl_ValDE);
                            cryRpt.SetParameterValue("ddl_ValSR", ddl_ValSR);
                            cryRpt.SetParameterValue("DCNames", DCNames);
                            cryRpt.SetParameterValue("DCCode", DCCode);
                            imgsuccess.Visible = false;
                            lblMessage.Visible = false;
                            imgerror.Visible = false;
                            // The ReportDocument stays in Session under a fresh GUID, so each
                            // click gets its own entry. The startup script passes that key to the
                            // client-side showAlert function.
                            string key = Guid.NewGuid().ToString();
                            Session[key] = cryRpt;
                            Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + key + "');", true);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }
        public DataSet SeaExpStatement()
        {
            DataSet _ds = new DataSet();
            IBLStatement_233 _bl = new RptStatement_233_BL();
            bool Istrue = IncldZero.Checked;
            try
            {
                // The string inputs read here are not used by the query built below.
                string stDate = fromDate.ToString();
                string enDate = toDate.ToString();
                string ReportType = rdoReport.SelectedIndex.ToString();
                string Payee = PrntPayee.Checked ? "1" : "0";
                string Currency = ddl_CurrencyDE.SelectedIndex.ToString();
                string CurrencyS = ddl_CurrencySR.SelectedIndex.ToString();
                int valueCounter1 = 0;
                int valueCounter2 = 0;
                string whereClause1 = string.Empty;
                List<object> _collection1 = new List<object>();
                string whereClause2 = string.Empty;
                List<object> _collection2 = new List<object>();
                string year = UXUtilities.Curr_Year;
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {
                    if (!string.IsNullOrEmpty(whereClause2))
                    {
                        whereClause2 = whereClause2 + " and (CHQ_DT >=@" + valueCounter2++ + " and CHQ_DT <=@" + valueCounter2++ + ")";
                        // The dd/MMM/yyyy specifier is applied to a value that is already a
                        // string, so it has no effect. Convert.ToDateTime then reparses the date's
                        // default string form under the current culture.
                        _collection2.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), fromDate.SelectedDate.ToString())));
                        _collection2.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        // On a fresh call this gives " (CHQ_DT >=@0 and CHQ_DT <=@1)", with the
                        // from and to dates at positions 0 and 1.
                        whereClause2 = whereClause2 + " (CHQ_DT >=@" + valueCounter2++ + " and CHQ_DT <=@" + valueCounter2++ + ")";
                        _collection2.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), fromDate.SelectedDate.ToString())));
                        _collection2.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), toDate.SelectedDate.ToString())));
                    }
                }
                // Index 0 is "All Currencies", so no currency condition is added for it.
                // Otherwise, the title filter on the cached table sets currencycode. If no row has
                // that title, Rows[0] throws and the catch returns whatever _ds holds. The single
                // quotes in the title are doubled so the RowFilter literal stays valid.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dt.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(whereClause2))
                    {
                        whereClause2 = whereClause2 + " and (CHQ_CURR_CODE =@" + valueCounter2++ + " )";
                        // The condition uses the combo's SelectedValue, which is CR_CODE from the
                        // binding in Page_Load.
                        _collection2.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        whereClause2 = whereClause2 + " (CHQ_CURR_CODE =@" + valueCounter2++ + " )";
                        _collection2.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }
                if (WTH_Grid.SelectedItems != null)
                {
                    string Type = "";
                    string Descri = "";
                    string whereClause3 = "";
                    string descri2 = "";
                    string whereClause4 = "";
                    // Each ticked row on the current page adds " (ST_CODE =@n)OR", continuing the
                    // same counter. With the dates and a currency already at @0 to @2, codes A and
                    // B produce " (ST_CODE =@3)OR (ST_CODE =@4)OR".
                    foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox chkH = (item.FindControl("chkH") as CheckBox);
                        if (chkH != null)
                        {
                            if (chkH.Checked)
                            {
                                Descri = (item.GetDataKeyValue("ST_CODE")).ToString();
                                whereClause3 = whereClause3 + " (ST_CODE =@" + valueCounter2++ + (")").Trim() + "OR";
                                Type = Type + Descri + ",";
                                descri2 = Type.Length > 0 ? Type.Remove(Type.Length - 1, 1) : string.Empty;
                            }
                        }
                    }
                    string[] Valid;
                    // Splitting the comma-joined codes gives them in the same order as their
                    // placeholders, so AddRange lines them up with @3, @4 and so on.
                    Valid = descri2.Split(',');

                    // Removes the trailing "OR", leaving " (ST_CODE =@3)OR (ST_CODE =@4)". When no
                    // row is ticked, the result is empty.
                    whereClause4 = whereClause3.Length > 0 ? whereClause3.Remove(whereClause3.Length - 2, 2) : string.Empty;
                    if (whereClause4 != "")
                    {
                        if (!string.IsNullOrEmpty(whereClause2))
                        {
                            // "and(" needs no leading space because whereClause2 already ends with
                            // ")".
                            whereClause2 = whereClause2 + "and(" + whereClause4 + ")";
                            _collection2.AddRange(Valid);
                        }
                        else
                        {
                            whereClause2 = whereClause2 + "(" + whereClause4 + ")";
                            _collection2.AddRange(Valid);
                        }
                    }
                    else
                    {
                        // When no tax type is ticked, the method sets the error message and
                        // returns the new, table-less DataSet. btnPdf_Click then skips the report.
                        Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return _ds;
                    }
                }
                // The second filter restarts numbering at @0, because it is sent with its own
                // value array.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {
                    if (!string.IsNullOrEmpty(whereClause1))
                    {
                        whereClause1 = whereClause1 + " and (CHQ_DT >=@" + valueCounter1++ + " and CHQ_DT <=@" + valueCounter1++ + ")";
                        _collection1.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), fromDate.SelectedDate.ToString())));
                        _collection1.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        whereClause1 = whereClause1 + " (CHQ_DT >=@" + valueCounter1++ + " and CHQ_DT <=@" + valueCounter1++ + ")";
                        _collection1.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), fromDate.SelectedDate.ToString())));
                        _collection1.Add(Convert.ToDateTime(string.Format(("{0:dd/MMM/yyyy}"), toDate.SelectedDate.ToString())));
                    }
                }
                // The currency lookup is repeated for whereClause1. The row filter set above is
                // still on the same default view, so the result is the same.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text.Replace("'", "''") + "'";
                    DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dt.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(whereClause1))
                    {
                        whereClause1 = whereClause1 + " and (CHQ_CURR_CODE =@" + valueCounter1++ + " )";
                        _collection1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        whereClause1 = whereClause1 + " (CHQ_CURR_CODE =@" + valueCounter1++ + " )";
                        _collection1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }
                // Both clauses and their value arrays go in one call, and the master part of the
                // result is the report data. An exception anywhere above is logged, and the method
                // returns the DataSet as it stood when the exception occurred.
                _ds = (DataSet)_bl.GetStatement_233(whereClause1, _collection1.ToArray(), whereClause2, _collection2.ToArray(), Istrue).GetMaster();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
            return _ds;
        }
    }
}
