/*
 * Produces the Statement 155 report as a Crystal Reports document for cheques, filtered by a date
 * range, an optional currency and the withholding-tax types ticked in a grid. On the first request
 * Page_Load fills the custom-paged WTH_Grid and both currency lists, and caches the currency table
 * in ViewState. Later requests reload the grid through NeedDataSource. The PDF button validates
 * the dates and calls SeaExpStatement, which builds two parameterised filters and fetches the
 * data. It then loads Statement_155.rpt with that data and its parameters and passes the document
 * to the browser through a Session key, logging any exception rather than rethrowing it.
 */
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core;

using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core.GL.Reports.Main_Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using GLSetup;
using GLSetup.Reports.Main_Reports;
namespace alroRex.GL
{
    /// <summary>
    /// Code-behind for the report page; every handler reads its inputs straight from the page
    /// controls rather than from method arguments.
    /// </summary>
    public class Statement_155 : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used only in Page_Load to read the currency master table.
        /// </summary>
        private iSherp_Core.GL.IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private int[] levelWidth = new int[31];
        /// <summary>
        /// Set to the CR_CODE of the chosen currency whenever SeaExpStatement applies a currency
        /// filter.
        /// </summary>
        string currencycode;

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected CustomButton btnPdf;
        protected Panel pnlDoPymnt;
        protected Label from;
        protected RadDatePicker fromDate;
        protected Label to;
        protected RadDatePicker toDate;
        protected Panel pnlReport;
        protected RadioButtonList rdoReport;
        protected CheckBox PrntPayee;
        protected CheckBox IncldZero;
        protected Label DataEntrd;
        protected RadComboBox ddl_CurrencyDE;
        protected Label Crncy;
        protected RadComboBox ddl_CurrencySR;
        protected RadAjaxPanel pnlList;
        protected RadGrid WTH_Grid;

        /// <summary>
        /// Kept in ViewState so that on a postback SeaExpStatement can map the selected currency
        /// title back to its row without querying again; returns null until Page_Load has stored
        /// it.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                if (ViewState["_dsCurr"] != null)
                    return (DataSet)ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsCurr"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first GET; on postbacks the grid rebinds through
            // WTH_Grid_NeedDataSource and the other controls keep their state.
            if (Page.IsPostBack)
                return;

            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Statement 155";

            HtmlGenericControl innernav = (HtmlGenericControl)Master.FindControl("contentcolumn");
            innernav.Visible = true;

            // Selects the master-page menu and group for this screen.
            UXUtilities.ShowMenus(Master, 0, 5, 21);
            UXUtilities.ShowGroups(Master, 0);

            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            
            // The grid is filled and bound explicitly here because NeedDataSource does not fire
            // for this first render.
            iSherp_Core.GL.IBLWithHoldingTax _bl = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bl);
            WTH_Grid.DataBind();

           

            // The envelope's master part holds the currency table used by both combo boxes.
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();

            // When the currency table has no rows, neither list is bound and the "All Currencies"
            // item is never added.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {           
              
                ddl_CurrencyDE.DataSource = _dsCurr;
                ddl_CurrencyDE.DataValueField = "CR_CODE";
                ddl_CurrencyDE.DataTextField = "CR_TITLE";
                ddl_CurrencyDE.DataBind();
                // Index 0 means "no currency filter"; SeaExpStatement adds the currency condition
                // only when SelectedIndex is not 0.
                ddl_CurrencyDE.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("All Currencies"));
              

                // The second list has no "All" entry; only its text reaches the report, as the
                // currency the data is shown in.
                ddl_CurrencySR.DataSource = _dsCurr;
                ddl_CurrencySR.DataValueField = "CR_CODE";
                ddl_CurrencySR.DataTextField = "CR_TITLE";
                ddl_CurrencySR.DataBind();

            }

            // Default range starts at the start of 2020 and ends today, so a report can be
            // produced without editing the dates.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
        }

       
        /// <summary>
        /// Row check box handler: selects or deselects the row that holds the box and then ticks
        /// the header check box.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool headerCheckBox = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = headerCheckBox;

        }
        /// <summary>
        /// Header check box handler: copies its state to every row's chkH box and selection on the
        /// grid page currently shown.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            // With custom paging, MasterTableView.Items holds only the current page's rows, so
            // rows on other pages are untouched.
            foreach (GridDataItem dataItem in WTH_Grid.MasterTableView.Items)
            {
                (dataItem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Called by the grid on paging, filtering and rebind, so each page is fetched from the
        /// database on demand.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLWithHoldingTax _bl = new WithHoldingTax();
            GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _bl);


        }
        /// <summary>
        /// Asks the business layer for one page of rows, using the grid's page index and size and
        /// the current filter values of the code and description columns. It then sets the total
        /// row count so the pager can show every page.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLWithHoldingTax _bls)
        {

            iSherp_Core.IEnvelope read = new iSherp_Core.Envelope();
            RadGrid gridpop = GridID;

            string FilterCode = FilterColumnCode;
            string FilterDescri = FilterColumnDescri;
            // FindByUniqueName needs columns with these unique names to exist in the grid markup.
            string FilterValueCode = gridpop.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            string FilterValueDescri = gridpop.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            int PageIndex = gridpop.CurrentPageIndex;
            int PageSize = gridpop.PageSize;

            read = _bls.GridPopulationResult(PageIndex, PageSize, FilterValueCode, FilterValueDescri);

            DataSet dt2 = (DataSet)read.GetMaster();
            // The detail part of the envelope is the total number of matching rows, not just this
            // page's rows.
            int result = (int)read.GetDetail();
            {

                // VirtualItemCount together with AllowCustomPaging makes the grid treat the data
                // source as one page out of result rows.
                gridpop.VirtualItemCount = result;
                gridpop.AllowPaging = true;
                gridpop.AllowCustomPaging = true;
                gridpop.DataSource = dt2;
            }


        }
        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Payee printing is disabled when the option with value "1" is chosen and enabled
            // otherwise.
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
        /// Validates the dates, fetches the data, fills the report parameters and hands the report
        /// to the client; any exception is logged and no message is shown.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty strings mark a missing date, which the checks below treat as an error.
                string fromdt = fromDate.SelectedDate.HasValue ? fromDate.SelectedDate.Value.ToShortDateString() : "";
                string todt = toDate.SelectedDate.HasValue ? toDate.SelectedDate.Value.ToShortDateString() : "";
                if (fromdt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (todt == "")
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
                    // Hides any earlier icons before the fetch; SeaExpStatement may set its own
                    // error message.
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    // SeaExpStatement returns a DataSet without tables when no withholding-tax
                    // type is ticked or its fetch fails. In that case neither branch below runs,
                    // so the message it set is not overwritten.
                    DataSet ds = new DataSet();
                    ds = SeaExpStatement();

                    if (ds.Tables.Count != 0)
                        
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                            // The table is renamed before SetDataSource, presumably so it matches
                            // the table name the report file uses.
                            if (ds != null && ds.Tables.Count > 0)
                                ds.Tables[0].TableName = "Statement155";

                        ReportDocument rptDoc = new ReportDocument();

                        // The report file is resolved from the application root on the server.
                        string strRptPath = Server.MapPath("~/Reports/MainReports/Statement_155.rpt");
                        rptDoc.Load(strRptPath);
                        rptDoc.SetDataSource(ds);

                        //---Start parameter section--------  
                        string Yearcontrl = UXUtilities.Curr_Year;
                        // PrntPayee is read even when the check box is disabled, so its last
                        // checked state is still passed to the report.
                        bool parm1 = PrntPayee.Checked;
                        // True when the second radio option (index 1) is selected.
                        bool parm2 = (rdoReport.SelectedIndex == 1 ? true : false);
                        string ddl_ValDE = ddl_CurrencyDE.Text;
                        string ddl_ValSR = ddl_CurrencySR.Text;
                        // Example: dates 1/1/2020 and 3/31/2020 with the lists showing "All
                        // Currencies" and "USD" give "(For the period from 1/1/2020 to
                        // 3/31/2020,All Currencies data in USD)"; the date text follows the server
                        // culture.
                        string parm3 = "(For the period from " + fromdt + " to " + todt + "," + ddl_ValDE + " data in " + ddl_ValSR + ")";

                        rptDoc.SetParameterValue("PrntPayee", parm1);
                        rptDoc.SetParameterValue("RptPara", parm2);
                        rptDoc.SetParameterValue("yearPara", parm3);
                        rptDoc.SetParameterValue("ddl_ValDE", ddl_ValDE);
                        rptDoc.SetParameterValue("ddl_ValSR", ddl_ValSR);

                        //----End parameter section-------
                        imgsuccess.Visible = false;
                        lblMessage.Visible = false;
                        imgerror.Visible = false;


                        // Open in PDF file:

                        string key = Guid.NewGuid().ToString();
                        // A fresh GUID key per click keeps several reports in one session from
                        // overwriting each other.
                        Session[key] = rptDoc;
                        // The client-side showAlert function receives the Session key for the
                        // stored report.
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + key + "');", true);
                    }
                    else
                    {
                        // Reached when the returned table exists but has no rows.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from loading or filling the report are only logged; the user sees no
                // message.
                iSherp_Core.ErrorLogger.AddError(ex);

            }
        }

       
        #region SelectMethod
        #region PDF
        /// <summary>
        /// Builds two filters: one over dates, currency and the ticked withholding-tax codes, and a
        /// second over dates and currency only. It passes both to GetStatement_155 with the
        /// include-zero flag and returns the master DataSet. On failure it returns an empty
        /// DataSet.
        /// </summary>
        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            iSherp_Core.GL.Reports.Main_Reports.IBLStatement_155 _bl = new RptStatement_155_BL();
            // Passed straight to the business layer as the include-zero flag.
            bool inszero = IncldZero.Checked;

            try
            {
                // These two values, like rprtEntryType, payeelable and the two index strings
                // below, are computed but never used in the query.
                string FE_Year = Convert.ToString(fromDate);
                string TE_Year = Convert.ToString(toDate);
                string rprtEntryType;
                string payeelable;
                string ddl_CDE;
                string ddl_CSR;
                int lastcount = 0;
                int lastcount1 = 0;
                rprtEntryType = rdoReport.SelectedIndex.ToString();
                if (PrntPayee.Checked == true)
                {
                    payeelable = "1";
                }
                else
                {
                    payeelable = "0";
                }
                ddl_CDE = ddl_CurrencyDE.SelectedIndex.ToString();
                ddl_CSR = ddl_CurrencySR.SelectedIndex.ToString();

               
                string currentYear = UXUtilities.Curr_Year;

                 string filtercondition = string.Empty;
                List<object> filteArray = new List<object>();

                string filtercondition1 = string.Empty;
                List<object> filteArray1 = new List<object>();
                #region Financial Year Filter

                // Placeholders @n are numbered by lastcount in the order their values are added to
                // filteArray, so each condition and its values must be added together.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {

                    if (!string.IsNullOrEmpty(filtercondition))
                    {
                        // Each lastcount++ takes the next number, giving "@0" and "@1" here when
                        // the filter is still empty.
                        filtercondition = filtercondition + " and (CHQ_DT >=@" + lastcount++ + " and CHQ_DT <=@" + lastcount++ + ")";
                        filteArray.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        filteArray.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                    }
                    else
                    {
                        filtercondition = filtercondition + " (CHQ_DT >=@" + lastcount++ + " and CHQ_DT <=@" + lastcount++ + ")";
                        filteArray.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        filteArray.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                #endregion

                #region Currency Filter

                // A specific currency adds "(CHQ_CURR_CODE =@n )" bound to the combo's
                // SelectedValue.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    // Finds the currency row by its title in the cached table; if no row matches,
                    // Rows[0] throws and the catch returns an empty DataSet.
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text + "'";
                    System.Data.DataTable currency = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = currency.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(filtercondition))
                    {
                        filtercondition = filtercondition + " and (CHQ_CURR_CODE =@" + lastcount++ + " )";
                        filteArray.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }

                    else
                    {
                        filtercondition = filtercondition + " (CHQ_CURR_CODE =@" + lastcount++ + " )";
                        filteArray.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }

                }
                #endregion


                // Only the ticked chkH boxes on the current grid page are read, not the grid's
                // selected items.
                if (WTH_Grid.SelectedItems != null)
                {
                    string categcod = "";
                    string eachcateg = "";
                    string categ = "";
                    string cate = "";
                    string catecond = "";
                    


                    foreach (GridDataItem item in WTH_Grid.MasterTableView.Items)
                    {
                        CheckBox chk = (item.FindControl("chkH") as CheckBox);

                        if (chk != null && chk.Checked == true)
                        {
                            // The row's data key ST_CODE becomes the bound value for this
                            // condition.
                            eachcateg = ((GridEditableItem)item).GetDataKeyValue("ST_CODE").ToString();

                            // Each ticked row adds " (ST_CODE =@n)OR" and takes the next
                            // placeholder number.
                            cate = cate + " (ST_CODE =@" + lastcount++ + ")".Trim() + "OR";

                            categ = categ + eachcateg + ",";

                            // Recomputed on each tick so categcod is always the comma-joined list
                            // without its trailing comma.
                            categcod = (categ.Length > 0) ? categ.Remove(categ.Length - 1, 1) : string.Empty;

                        }

                    }

                    // Example: ticked codes A and B with dates and a currency already used @0–@2
                    // give cate " (ST_CODE =@3)OR (ST_CODE =@4)OR" and values ["A","B"] in the
                    // order of @3 and @4.
                    string[] tmpCat = categcod.Split(',');

                    // Strips the trailing "OR", so the example becomes " (ST_CODE =@3)OR (ST_CODE
                    // =@4)".
                    catecond = (cate.Length > 0) ? cate.Remove(cate.Length - 2, 2) : string.Empty;

                    // The codes are appended after the date and currency values, matching the
                    // numbering used above.
                    if (catecond != "")
                    {
                        if (!string.IsNullOrEmpty(filtercondition))
                        {
                            filtercondition = filtercondition + "and(" + catecond + ")";
                            filteArray.AddRange(tmpCat);
                        }
                        else
                        {
                            filtercondition = filtercondition + "(" + catecond + ")";
                            filteArray.AddRange(tmpCat);
                        }
                    }
                    else
                    {
                        // With no type ticked, the method stops and returns the empty DataSet
                        // without querying; btnPdf_Click then shows nothing more.
                        Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return ds;
                    }

                }


                #region Financial Year Filter

                // The second filter repeats the date and currency conditions and numbers its
                // placeholders from @0 again with lastcount1, because it is bound to its own value
                // list.
                if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                {

                    if (!string.IsNullOrEmpty(filtercondition1))
                    {
                        filtercondition1 = filtercondition1 + " and (CHQ_DT >=@" + lastcount1++ + " and CHQ_DT <=@" + lastcount1++ + ")";
                        filteArray1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        filteArray1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                    }
                    else
                    {
                        filtercondition1 = filtercondition1 + " (CHQ_DT >=@" + lastcount1++ + " and CHQ_DT <=@" + lastcount1++ + ")";
                        filteArray1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        filteArray1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                #endregion

                #region Currency Filter

                // Same currency lookup as above, applied to the second filter.
                if (ddl_CurrencyDE.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_CurrencyDE.SelectedItem.Text + "'";
                    System.Data.DataTable currency = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = currency.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(filtercondition1))
                    {
                        filtercondition1 = filtercondition1 + " and (CHQ_CURR_CODE =@" + lastcount1++ + " )";
                        filteArray1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }

                    else
                    {
                        filtercondition1 = filtercondition1 + " (CHQ_CURR_CODE =@" + lastcount1++ + " )";
                        filteArray1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }

                }
                #endregion

                // The date-and-currency filter is passed first and the full filter, which includes
                // the tax codes, second, each with its own value array.
                ds = (DataSet)_bl.GetStatement_155(filtercondition1, filteArray1.ToArray(), filtercondition, filteArray.ToArray(),inszero).GetMaster();

            }
            catch (Exception ex)
            {
                // A failure is only logged; the caller receives the empty DataSet created at the
                // start.
                iSherp_Core.ErrorLogger.AddError(ex);
            }
           
            // Returns either the fetched master DataSet or the empty one, which has no tables.
            return ds;
        }
        #endregion
        #endregion


    }


}
