/*
 * Builds the Annual Statement 143 PDF report from a date range, a currency and the withholding-tax
 * types checked in a grid. On the first request only, Page_Load fills the grid and the currency
 * list and sets default dates. GridPopulationCustomPaging loads the grid one page at a time, both
 * at load and on each NeedDataSource. On the PDF button, btnPdf_Click checks the dates and calls
 * SeaExpStatement, which builds a parameterized filter and fetches the rows. The rows are bound to
 * a Crystal report that is stored in Session under a fresh key handed to client script.
 */
using GLSetup;
using GLSetup.Reports.Main_Reports;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using System;
using System.Collections.Generic;


using System.Data;


using System.Linq;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

using Telerik.Web.UI;

using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.GL  
{
    public partial class AnnualStatement_143 : System.Web.UI.Page
    {
        /// <summary>
        /// Kept in ViewState so the currency table loaded on the first request is still there on
        /// postbacks, when SeaExpStatement filters it; returns null until Page_Load sets it.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {

                if (this.ViewState["_dsCurr"] != null)
                    return (DataSet)(this.ViewState["_dsCurr"]);
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsCurr"] = value;
            }
        }

        /// <summary>
        /// Business-layer source of currency rate types; Page_Load takes its master dataset to fill
        /// ddl_Currency and _dsCurr.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Set by SeaExpStatement to the CR_CODE of the currency row whose title matches the
        /// selected dropdown text.
        /// </summary>
        string currencycode;
        

        private int[] levelWidth = new int[31];

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the controls keep their state
            // from ViewState, and rebinding here would reset what the user picked.
            if (!Page.IsPostBack)
            {

                HtmlGenericControl _m = (HtmlGenericControl)Master.FindControl("contenttitle");
                _m.InnerText = "Annual Statement 143";

                HtmlGenericControl _m1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
                _m1.Visible = true;

                UXUtilities.ShowMenus(Master, 0, (int)UXMenus.GLReports, (int)UXReports.GLFinancialStandardReport);
                UXUtilities.ShowGroups(Master, (int)UXGroups.GlReports);
            

            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            IBLWithHoldingTax _retData = new GLSetup.WithHoldingTax();
            // Fills the grid with its first page, using whatever column filter values are current,
            // then binds it.
            this.GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _retData);
            WTH_Grid.DataBind();

            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();

            // The dropdown is bound only when the first table has rows; otherwise it stays empty
            // and SeaExpStatement's title lookup finds no row.
            if (_dsCurr.Tables[0] != null)
            {
                if (_dsCurr.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsCurr;
                   
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                    
                }

            }
            // DateTime.Parse uses the current culture, but this text reads as 1 January 2020
            // whether the culture puts the month or the day first.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
            }

        }

        /// <summary>
        /// Raised by a row checkbox: sets its grid row's selection to match the box, then sets the
        /// header checkbox to checked.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {

            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = WTH_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }


        /// <summary>
        /// Raised by the header checkbox: copies its state to every row's chkH box and to each
        /// row's selection on the current page.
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
        /// Telerik raises this whenever the grid needs data again, such as on paging or filtering,
        /// so the data source is rebuilt for the current page and filters.
        /// </summary>
        protected void WTH_Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLWithHoldingTax _retData = new GLSetup.WithHoldingTax();
            this.GridPopulationCustomPaging("ST_CODE", "ST_DESC", WTH_Grid, _retData);
        }

        private void BindData(string Code)
        {

            if (!string.IsNullOrWhiteSpace(Code))
            {
                IEnvelope oRequest = new Envelope();
                oRequest.SetDetail(Code);
                IBLWithHoldingTax _bls = new GLSetup.WithHoldingTax();
                DataSet _ds = (DataSet)_bls.GetByID(oRequest).GetMaster();
                if (_ds != null)
                {
                    if (_ds.Tables[0].Rows.Count > 0)
                    {

                    }
                }
            }
        }


        /// <summary>
        /// Loads only one page of rows and reports the total separately. For example, page index 2
        /// and PageSize 10 pass 2 and 10 with the filters. If the detail holds 57, VirtualItemCount
        /// 57 lets the pager show 6 pages while only the current page's rows are bound.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLWithHoldingTax _bls)
        {
            IEnvelope oRequest = new Envelope();

            RadGrid rg = GridID;
            string filterColumn1 = FilterColumnCode;
            string filterColumn2 = FilterColumnDescri;

            // Both columns must exist under these unique names; the values are whatever the user
            // typed in the column filters.
            string f1 = rg.MasterTableView.Columns.FindByUniqueName(filterColumn1).CurrentFilterValue;
            string f2 = rg.MasterTableView.Columns.FindByUniqueName(filterColumn2).CurrentFilterValue;

            int skip = rg.CurrentPageIndex;
            int take = rg.PageSize;

            oRequest = _bls.GridPopulationResult(skip, take, f1, f2);

            DataSet ds1 = (DataSet)oRequest.GetMaster();
            int? GRecords = (int?)(oRequest.GetDetail());

            // A null count in the detail makes this cast throw InvalidOperationException.
            rg.VirtualItemCount = (int)GRecords;
            rg.AllowPaging = true;
            rg.AllowCustomPaging = true;
            rg.DataSource = ds1;
        }



        protected void rdoReport_OnSelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                
                string startd = fromDate.SelectedDate.ToString();
                string endd = toDate.SelectedDate.ToString();
                // A nullable DateTime's ToString gives an empty string when no date is picked, so
                // these checks catch an empty picker.
                if (startd == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (endd == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {

                    DateTime? SDate1 = fromDate.SelectedDate;
                    DateTime? EDate1 = toDate.SelectedDate;

                    // Lifted comparison of two nullables; both have values here because of the
                    // checks above.
                    if (SDate1 > EDate1)
                    {

                        Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }



                    else
                    {
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;

                        // SeaExpStatement returns a DataSet with no tables when no grid row is
                        // checked or when it catches an exception, which sends control to the else
                        // branch below.
                        DataSet ds = SeaExpStatement();
                        CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();



                        if (ds != null && ds.Tables.Count > 0)
                        {
                            if (ds != null)
                                if (ds.Tables.Count > 0)
                                {
                                    // The table is given the report's name before SetDataSource,
                                    // which binds dataset tables to the report by name.
                                    ds.Tables[0].TableName = "AnnualStatement_143";

                                }

                            //Loading Report    
                            string ReportLocation = Server.MapPath("~/Reports/MainReports/AnnualStatement_143.rpt");
                            cryRpt.Load(ReportLocation);

                            cryRpt.SetDataSource(ds);
                        
                            string text = UXUtilities.Curr_Year;


                            bool text1 = PrntPayee.Checked;
                            // The report must define a PrntPayee parameter; any exception from the
                            // report engine is only logged by the catch below.
                            cryRpt.SetParameterValue("PrntPayee", text1);

                         
                            imgsuccess.Visible = false;
                            imgerror.Visible = false;
                            lblMessage.Visible = false;

                            //Calling the Function to show the report
                           
                            string sessionKey = Guid.NewGuid().ToString(); // Generate a unique session key
                            // Keeps only one report per session. The report stored under the key
                            // recorded here is removed from Session, then closed and disposed
                            // before the new one is stored, so report documents do not pile up in
                            // the session.
                            string lastReportName = Session["AnnualStatement_143_LastReport"] as string;
                            if (lastReportName != null)
                            {
                                ReportDocument lastRd = Session[lastReportName] as ReportDocument;
                                Session.Remove(lastReportName);
                                if (lastRd != null)
                                {
                                    lastRd.Close();
                                    lastRd.Dispose();
                                }
                            }
                            Session["AnnualStatement_143_LastReport"] = sessionKey;
                            Session[sessionKey] = cryRpt;
                         
                            // Client script receives the session key so it can refer to the stored
                            // report.
                            Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + sessionKey + "');", true);


                        }
                        else
                        {
                            // Runs once per row on the current page and overwrites the message
                            // each time, so the last row decides the text. An unchecked last row
                            // gives the "not selected" message; a checked one gives "No record
                            // Found".
                            foreach (GridDataItem gdi in WTH_Grid.MasterTableView.Items)
                            {

                                CheckBox chk = gdi.FindControl("chkH") as CheckBox;


                                if (chk.Checked == false)
                                {
                                    Utilities.SetMessage(lblMessage, " You have not selected any WHT type", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                }

                                else
                                {
                                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;

                                }

                            }

                        }


                    }
                }




            }
            catch (Exception ex)
            {
                // Errors are only logged; the message label keeps whatever it showed before.
                ErrorLogger.AddError(ex);
            }
        }

        public DataSet SeaExpStatement()
        {

            DataSet dataSet = new DataSet();
            IBLAnnualStatement_143 _bllVou = new RptAnnualStatement_143_BL();
            try
            {

                string fdate = fromDate.ToString();

                string tdate = toDate.ToString();


                string prntpayee = (PrntPayee.Checked) ? "1" : "0";
                String paramValue1 = ddl_Currency.SelectedIndex.ToString();
                String filter = String.Empty; int _count = 0; String column = String.Empty;

                List<Object> parameterList = new List<object>();
                List<Object> parameterList1 = new List<object>();
                String PC = string.Empty;


                string curryear = UXUtilities.Curr_Year;
                // Both dates have values after btnPdf_Click's checks. The filter starts empty, so
                // the range becomes " (CHQ_DT >=@0 and CHQ_DT <=@1)", with _count left at 2.
                if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = filter + " and (CHQ_DT >=@" + _count++ + " and CHQ_DT <=@" + _count++ + ")";
                        parameterList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        parameterList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                    else
                    {
                        filter = filter + " (CHQ_DT >=@" + _count++ + " and CHQ_DT <=@" + _count++ + ")";
                        // Each date goes through its string form and is parsed back with the
                        // current culture.
                        parameterList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        parameterList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                    }
                }

                int szIndex = ddl_Currency.SelectedIndex;
                // Single quotes in the title are doubled to keep the RowFilter literal intact. If
                // no row matches, Rows[0] throws; the catch logs it and the empty dataset is
                // returned.
                _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";

                DataTable dtd = _dsCurr.Tables[0].DefaultView.ToTable();
                currencycode = dtd.Rows[0]["CR_CODE"].ToString();

                if  (!string.IsNullOrEmpty(filter))
                {
                    // The parameter is the dropdown's selected value, which is bound from CR_CODE;
                    // after a date range it fills @2.
                    filter = filter + " and (CHQ_CURR_CODE =@" + _count++ + " )";
                    parameterList1.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }
                else
                {
                    
                    filter = filter + " (CHQ_CURR_CODE =@" + _count++ + " )";
                    parameterList1.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }







                if (WTH_Grid.SelectedItems != null)
                {
                    string input = "";
                    
                    

                    string orTerms = "";
                    string stCode = "";
                    string filtr =  "";
                    string codes = "";
                    string[] slctitem;

                    // Only checked rows on the current grid page contribute. With codes A and B
                    // after the currency term, orTerms becomes " (ST_CODE =@3)OR (ST_CODE =@4)OR"
                    // and codes "A,B"; the Trim call applies only to ")".
                    foreach (GridDataItem dataItem1 in WTH_Grid.MasterTableView.Items)
                    {

                        CheckBox chk = dataItem1.FindControl("chkH") as CheckBox;



                        if (chk != null && chk.Checked)
                        {
                            stCode = (dataItem1.GetDataKeyValue("ST_CODE")).ToString();

                                orTerms = orTerms +" (ST_CODE =@" + _count++ + ")".Trim() + "OR";

                      input = input + stCode + ",";

                            // Recomputed on each checked row with the trailing comma dropped, so
                            // after the loop it holds the comma-joined codes.
                            codes = (input.Length > 0)? input.Remove(input.Length - 1, 1): string.Empty;

                        }



                    }



                    // The split gives the codes in the same order as their placeholders, so they
                    // line up with @3, @4, and so on.
                    var myArray = codes.Split(',');

                    // Strips the final "OR", leaving " (ST_CODE =@3)OR (ST_CODE =@4)", which is
                    // then wrapped in parentheses and joined with "and".
                    filtr = (orTerms.Length > 0) ? orTerms.Remove(orTerms.Length - 2, 2) : string.Empty;


                    if (filtr!="")
                    { 
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = filter + "and(" + filtr  + ")";
                        parameterList1.AddRange(myArray);
                    }
                    else
                    {
                        filter = filter + "(" + filtr  + ")";
                            
                        parameterList1.AddRange(myArray);

                    }

                    }
                    else
                    {
                        // With no checked row the query is skipped and a DataSet with no tables is
                        // returned; btnPdf_Click then shows a message instead of a report.
                        return dataSet;
                    }
                }

              
            
                // The filter and the parameter array travel together, and each parameter's
                // position must match its placeholder number.
                dataSet = (DataSet)_bllVou.GetAnnualStatement_143(filter, parameterList1.ToArray()).GetMaster();

            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);

            }
            return dataSet;
        }


    }
}
