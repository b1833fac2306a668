/*
 * Builds the monthly statement 44(2) Part X report from a date range, one or more checked WHT
 * types in a custom-paged grid and an optional currency. It then either offers the report through
 * a session key (PDF button) or exports it to Excel. On first load Page_Load caches the currency
 * rate types in ViewState, and GetSetvalue later reads that cache to turn the selected currency
 * title into its code. Both button handlers run Validates and then GetSetvalue, which builds a
 * filter with numbered @n placeholders and queries the data. They then rewrite the NTN and CNIC
 * columns in place before loading a Crystal report file into the shared ReportDocument field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core.GL.Reports.Main_Reports;

namespace alroRex.GL
{
    public partial class Montlhy_Statement_44_2_PartX : System.Web.UI.Page
    {
        #region Variables

        /// <summary>
        /// Shared by btnPdf_Click, which leaves it alive in Session, and btnExport_Click, which
        /// closes and disposes it after exporting.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Passed to GridPopulationCustomPaging to fetch pages of WHT types for SuppliyTypeGrid.
        /// </summary>
        GLSetup.WithHoldingTax _bls = new GLSetup.WithHoldingTax();
        /// <summary>
        /// Supplies the currency rate types that are bound on first load.
        /// </summary>
        GLSetup.ForeginCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        /// <summary>
        /// Runs the statement query in GetSetvalue with the built filter and its parameter array.
        /// </summary>
        GLSetup.Reports.Main_Reports.RptPartywiseactivity PW = new GLSetup.Reports.Main_Reports.RptPartywiseactivity();
        /// <summary>
        /// Currency rate types kept in ViewState across postbacks. It is null until Page_Load
        /// stores it on the first request, so the currency lookup in GetSetvalue depends on that
        /// first load having run.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsReportingCurrency"] = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The title and content column come from the master page; if FindControl returns null
            // for either id, the next line throws.
            HtmlGenericControl containtitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
           
            containtitle.InnerText = "Monthly statement 44(2) PartX";
            HtmlGenericControl contentcol = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcol.Visible = true;
            // Menu and group visibility is set on every request, postbacks included.
            UXUtilities.ShowMenus(this.Master, 0, 5, 23);
            UXUtilities.ShowGroups(this.Master, 0);

            
            // The dropdowns are bound only once; on postback they keep their items and selection
            // from view state.
            if (!IsPostBack)
            {

                // Stored through the ViewState-backed property so later postbacks can map a
                // selected currency title back to its CR_CODE.
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                // The "all" entry is inserted at index 0 even when no currency was bound;
                // GetSetvalue treats SelectedIndex 0 as no currency filter.
                ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));

                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // Bound with CR_TITLE as both text and value, so this list carries titles, not
                    // codes.
                    ddl_Currency11.DataSource = _dsReportingCurrency.Tables[0];
                    ddl_Currency11.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();

                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();

                }
               

            }
        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                bool payee = CBPayee.Checked;

                // Validates writes its own error message; when it returns false nothing else
                // happens and the page shows that message.
                bool boolvalidate = Validates();
                if (boolvalidate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    // GetSetvalue returns an empty fallback table even when the query fails, so
                    // Tables[0] can be read here.
                    ds = GetSetvalue();
                    // Each row's identity numbers are rewritten in place before the report is
                    // bound. The same loop appears in both export branches, so a format change has
                    // to be made in all three places.
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {

                        string sup_last_char = "";
                        string sup_ntn_value = "";
                        string cine_last_char = "";
                        string cine_ntn_value = "";
                        string sup_cine_check3 = "";
                        string sup_cine_check2 = "";
                        string sup_cine_check1 = "";
                        string sup_cnic = "";
                        String Supplier_NTN = item["SUP_NTN"].ToString();

                        //Supplier NTN
                        if (Supplier_NTN != "" && Supplier_NTN != null)
                        {
                            // The NTN gets a dash before its last character: "1234567" becomes
                            // "123456" + "-" + "7" = "123456-7", and a one-character value "7"
                            // becomes "-7".
                            sup_last_char = Supplier_NTN.Substring(Math.Max(0, Supplier_NTN.Length - 1));
                            string sup_ntn_chk = Supplier_NTN.Remove(Supplier_NTN.Length - 1, 1);
                            sup_ntn_value = sup_ntn_chk + "-" + sup_last_char;
                            item["SUP_NTN"] = sup_ntn_value;
                        }
                        // CI_NTN is reformatted the same way as SUP_NTN.
                        string strCineNTN = item["CI_NTN"].ToString();
                        //CINE NTN
                        if (strCineNTN != "" && strCineNTN != null)
                        {
                            cine_last_char = strCineNTN.Substring(Math.Max(0, strCineNTN.Length - 1));
                            string cine_ntn_check = strCineNTN.Remove(strCineNTN.Length - 1, 1);
                            cine_ntn_value = cine_ntn_check + "-" + cine_last_char;
                            item["CI_NTN"] = cine_ntn_value;
                        }

                        //Supplier CNIC
                        string supplierCNIC = item["SUP_CNIC"].ToString();
                        if (supplierCNIC != "" && supplierCNIC != null)
                        {
                            // The CNIC is split into everything but the last 8 characters, the
                            // next 7, and the last one: "1234567890123" gives "12345-6789012-3". A
                            // value shorter than 8 characters makes Remove throw, which the outer
                            // catch shows on the label.
                            sup_cine_check3 = supplierCNIC.Remove(supplierCNIC.Length - 8);
                            sup_cine_check2 = supplierCNIC.Substring(supplierCNIC.Length - 8, 7);
                            sup_cine_check1 = supplierCNIC.Substring(Math.Max(0, supplierCNIC.Length - 1));
                            sup_cnic = sup_cine_check3 + "-" + sup_cine_check2 + "-" + sup_cine_check1;
                            item["SUP_CNIC"] = sup_cnic;
                        }
                    }

                    // Zero rows, including the empty fallback table after a failed query, shows
                    // the "No record" message instead of a report.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string reportPath = Server.MapPath("~/Reports/MainReports/MontlhyStatement44(2)PartX.rpt");

                        rd.Load(reportPath);
                        rd.SetDataSource(ds);

                        // Carries the Payee checkbox state into the report as its printpayee
                        // parameter.
                        rd.SetParameterValue("printpayee", payee);


                        // A new GUID keys this loaded report in Session so the client script can
                        // refer to it. The document is not closed here because the session still
                        // holds it.
                        string reportLink = Guid.NewGuid().ToString();
                        Session[reportLink] = rd;
                        // Calls showAlert in the browser with the session key as its single quoted
                        // argument once the page reloads.
                        ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + reportLink + "');", true);
                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure in validation, querying or formatting is logged and its message
                // shown on the label.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Runs three independent checks and returns false if any of them fails. Each failure
        /// overwrites the same label, so only the last failing message stays visible; for example,
        /// no dates and no WHT type checked shows the WHT message.
        /// </summary>
        private bool Validates()
        {
            bool valid = true;
            string fromDate, toDate;
            DateTime fromDate1;
            DateTime toDate1;
            int frmDate, TDate;
            int count;
            try
            {
                if (RDPayDateFrom.SelectedDate == null || RDPayDateTo.SelectedDate == null || RDPayDateFrom.SelectedDate.ToString() == "" || RDPayDateTo.SelectedDate.ToString() == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " Please Enter Date ", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    valid = false;
                }

                if (RDPayDateFrom.SelectedDate != null && RDPayDateTo.SelectedDate != null && RDPayDateFrom.SelectedDate.ToString() != "" && RDPayDateTo.SelectedDate.ToString() != "")
                {
                    fromDate = RDPayDateFrom.SelectedDate.ToString();
                    fromDate1 = Convert.ToDateTime(fromDate);
                    frmDate = fromDate1.Year;

                    toDate = RDPayDateTo.SelectedDate.ToString();
                    toDate1 = Convert.ToDateTime(toDate);
                    TDate = toDate1.Year;

                    // Only the Year parts are compared: From in 2024 and To in 2023 fails, while
                    // two dates in the same year pass whatever their order.
                    if (frmDate > TDate)
                    {

                        iSherp_Core.Utilities.SetMessage(lblMessage, " Invalid  date range ", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        valid = false;
                    }
                }

                // Counts checked chkH boxes among the grid's current items; with custom paging
                // these are only the rows of the page on screen.
                count = SuppliyTypeGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("chkH")).Checked == true);
                if (count == 0) // validation for atleast one item in grid selected
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, " You have not selected any WHT Type ", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    valid = false;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and shown, and the method returns whatever valid held at
                // that point.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return valid;
        }
        public DataSet GetSetvalue()
        {

            DataSet ds = new DataSet();
            try
            {


                string strAccHead = string.Empty;
                List<object> paraList = new List<object>();
                int i = 0;
                string supCodes = "";
                string wh_value = "";
                string supCodes1 = "";
                string where = "";
                string strwhere = "";
                string[] Objid;

                // Only rows on the grid's current page are read, since custom paging binds one
                // page at a time.
                foreach (GridDataItem row in SuppliyTypeGrid.MasterTableView.Items)
                {
                    CheckBox chk = row.FindControl("chkH") as CheckBox;

                    if (chk != null && chk.Checked)
                    {
                        // ST_CODE is read from the grid's data keys, so it must be one of the
                        // grid's DataKeyNames.
                        wh_value = ((GridEditableItem)row).GetDataKeyValue("ST_CODE").ToString();

                        where = where + " CWD_WHT_TYPE =@" + i++ + "".Trim() + " OR ";
                        // Together with the placeholder line above, two checked rows with codes A
                        // and B give where = " CWD_WHT_TYPE =@0 OR  CWD_WHT_TYPE =@1 OR " and
                        // supCodes1 = "A,B,", with i left at 2.
                        supCodes1 = supCodes1 + wh_value + ",";
                        // supCodes is recomputed after every checked row as the running list
                        // without its trailing comma, "A,B" in the example.
                        supCodes = (supCodes1.Length > 0 ? supCodes1.Remove(supCodes1.Length - 1, 1) : String.Empty);
                    

                    }
                }
                
                // Splitting "A,B" gives the values for @0 and @1 in the same order. With nothing
                // checked it yields one empty string, which is never added because strwhere is
                // then empty.
                Objid = supCodes.Split(',');
                // Drops the last three characters of the trailing " OR ", leaving one space, so
                // the wrap below gives "( CWD_WHT_TYPE =@0 OR  CWD_WHT_TYPE =@1 )".
                strwhere = (where.Length > 0 ? where.Remove(where.Length - 3, 3) : String.Empty);
                if (strwhere != "")
                {
                    // strAccHead is still empty at this point, so the else branch is the one that
                    // runs.
                    if (!String.IsNullOrEmpty(strAccHead))
                    {
                        strAccHead = strAccHead + "and(" + strwhere + ")";
                        paraList.AddRange(Objid);
                    }
                    else
                    {
                        strAccHead = strAccHead + "(" + strwhere + ")";
                        paraList.AddRange(Objid);
                    }
                }
                if ((RDPayDateFrom.SelectedDate.ToString() != "" || RDPayDateTo.SelectedDate.ToString() != "" || RDPayDateFrom.SelectedDate.ToString() == null || RDPayDateTo.SelectedDate.ToString() == null))
                    if (!String.IsNullOrEmpty(strAccHead))
                    {
                        // The two i++ run left to right, so after two WHT types the dates take @2
                        // and @3.
                        strAccHead = strAccHead + " and (CHQ_DT >=@" + i++ + " and CHQ_DT <=@" + i++ + ")";


                        // The format pattern does not apply to a string argument, so the picker's
                        // ToString text is passed unchanged and parsed back by Convert.ToDateTime
                        // under the current culture.
                        paraList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        paraList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));
                    }

                    else
                    {
                        // With no WHT type the dates take @0 and @1; Validates normally stops the
                        // request before this point when none is checked.
                        strAccHead = strAccHead + "  (CHQ_DT >=@" + i++ + " and CHQ_DT <=@" + i++  + ")";

                        paraList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateFrom.SelectedDate.ToString())));
                        paraList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDPayDateTo.SelectedDate.ToString())));
                    }

                int ddlcurrency = ddl_Currency.SelectedIndex;
                // Index 0 is the inserted "--All Currencies--" entry, so only a real currency adds
                // a filter.
                if (ddlcurrency.ToString() != "0")
                {
                    // Looks the selected title up in the cached rate types to get its CR_CODE.
                    // This needs _dsReportingCurrency from the first load, and it takes the first
                    // match if titles repeat.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable ff = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    string type = ff.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(strAccHead))
                    {
                        // With two WHT types and a date range, the currency becomes @4.
                        strAccHead = strAccHead + " and (CHQ_CURR_CODE =@" + i++ + ")";

                        paraList.Add(type);
                    }
                    else
                    {
                        strAccHead = strAccHead + " (CHQ_CURR_CODE =@" + i++ + ")";

                        paraList.Add(type);
                    }
                }


                // The query result arrives in an envelope whose master part is the DataSet.
                ds = (DataSet)PW.RptMonthlyStat442(strAccHead, paraList.ToArray()).GetMaster();



                // Gives the first table a fixed name, the same one the empty fallback table below
                // uses, so both paths return the same shape.
                if ( ds != null &&ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "RptMontlhy_StatementPartX";

            }
            catch (Exception ex)
            {
                // On any failure an empty DataSet with one empty table is returned. Callers then
                // see zero rows and replace this error text with their "No record" message.
                ds = new DataSet();
                ds.Tables.Add("RptMontlhy_StatementPartX");
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;
        }

        /// <summary>
        /// The grid raises this whenever it needs data, such as on paging or filtering, and gets
        /// one page through GridPopulationCustomPaging.
        /// </summary>
        protected void SuppliyTypeGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            GridPopulationCustomPaging("ST_CODE", "ST_DESC", SuppliyTypeGrid, _bls);
        }

        /// <summary>
        /// Asks the business layer for only the current page, filtered by the grid's current values
        /// on the code and description columns. The envelope's master is that page and its detail
        /// the total count, which VirtualItemCount uses to size the pager; for example, 25 records
        /// at PageSize 10 gives 3 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLWithHoldingTax _bls)
        {
            iSherp_Core.IEnvelope _Env = new iSherp_Core.Envelope();

            RadGrid dg = GridID;
            string FColumnCode = FilterColumnCode;
            string FColumnDescri = FilterColumnDescri;

            string FilterColumnCodeValue = dg.MasterTableView.Columns.FindByUniqueName(FColumnCode).CurrentFilterValue;
            string FilterColumnDescriValue = dg.MasterTableView.Columns.FindByUniqueName(FColumnDescri).CurrentFilterValue;
            int CurrentPageIndex = dg.CurrentPageIndex;
            int PageSize = dg.PageSize;

            _Env = _bls.GridPopulationResult(CurrentPageIndex, PageSize, FilterColumnCodeValue, FilterColumnDescriValue);

            DataSet _items = (DataSet)_Env.GetMaster();
            // The detail must be a boxed int; any other type makes this cast throw.
            int RecordCount = (int)_Env.GetDetail();

            dg.VirtualItemCount = RecordCount;
            dg.AllowPaging = true;
            dg.AllowCustomPaging = true;
            // There is no DataBind here, because inside NeedDataSource the grid binds the assigned
            // source itself.
            dg.DataSource = _items;
        }
        /// <summary>
        /// When ddl_Format is "0" the 44(2) Part X report is exported, and when it is "1"
        /// RptOtherThanLTU.rpt is exported, both in ExcelRecord format; any other value does
        /// nothing. Each branch repeats the validation, query and formatting steps of btnPdf_Click.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            if (ddl_Format.SelectedValue == "0")
            {

                DataSet ds = new DataSet();
                bool payee = CBPayee.Checked;

                bool boolvalidate = Validates();
                if (boolvalidate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    ds = GetSetvalue();
                     foreach (DataRow item in ds.Tables[0].Rows)
                    {

                        string sup_last_char = "";
                        string sup_ntn_value = "";
                        string cine_last_char = "";
                        string cine_ntn_value = "";
                        string sup_cine_check3 = "";
                        string sup_cine_check2 = "";
                        string sup_cine_check1 = "";
                        string sup_cnic = "";
                        String Supplier_NTN = item["SUP_NTN"].ToString();

                        //Supplier NTN
                        if (Supplier_NTN != "" && Supplier_NTN != null)
                        {
                            sup_last_char = Supplier_NTN.Substring(Math.Max(0, Supplier_NTN.Length - 1));
                            string sup_ntn_chk = Supplier_NTN.Remove(Supplier_NTN.Length - 1, 1);
                            sup_ntn_value = sup_ntn_chk + "-" + sup_last_char;
                            item["SUP_NTN"] = sup_ntn_value;
                        }
                        string strCineNTN = item["CI_NTN"].ToString();
                        //CINE NTN
                        if (strCineNTN != "" && strCineNTN != null)
                        {
                            cine_last_char = strCineNTN.Substring(Math.Max(0, strCineNTN.Length - 1));
                            string cine_ntn_check = strCineNTN.Remove(strCineNTN.Length - 1, 1);
                            cine_ntn_value = cine_ntn_check + "-" + cine_last_char;
                            item["CI_NTN"] = cine_ntn_value;
                        }

                        //Supplier CNIC
                        string supplierCNIC = item["SUP_CNIC"].ToString();
                        if (supplierCNIC != "" && supplierCNIC != null)
                        {
                            sup_cine_check3 = supplierCNIC.Remove(supplierCNIC.Length - 8);
                            sup_cine_check2 = supplierCNIC.Substring(supplierCNIC.Length - 8, 7);
                            sup_cine_check1 = supplierCNIC.Substring(Math.Max(0, supplierCNIC.Length - 1));
                            sup_cnic = sup_cine_check3 + "-" + sup_cine_check2 + "-" + sup_cine_check1;
                            item["SUP_CNIC"] = sup_cnic;
                        }
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string reportPath = Server.MapPath("~/Reports/MainReports/MontlhyStatement44(2)PartX.rpt");
                        rd.Load(reportPath);
                        rd.SetDataSource(ds);
                        rd.SetParameterValue("printpayee", payee);

                        ExportOptions CrExportOptions = new ExportOptions();
                        // A page range from 1 to int.MaxValue covers every page of the report.
                        ExcelFormatOptions oo = ExportOptions.CreateExcelFormatOptions();
                        oo.UsePageRange = true;
                        oo.FirstPageNumber = 1;
                        oo.LastPageNumber = int.MaxValue;
                        CrExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                        CrExportOptions.ExportFormatOptions = oo;
                        try
                        {
                            // Writes the Excel output straight into this response, with false for
                            // the attachment flag and the given file name.
                            rd.ExportToHttpResponse(CrExportOptions, Response, false, "Monthly Statment 44(2) Part X");
                        }
                        finally
                        {
                            // Closed and disposed whether or not the export succeeds; unlike the
                            // PDF path, nothing else keeps a reference to this document.
                            rd.Close();
                            rd.Dispose();
                        }




                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
            }
            else if (ddl_Format.SelectedValue == "1")
            {
                DataSet ds = new DataSet();
                bool payee = CBPayee.Checked;

                bool boolvalidate = Validates();
                if (boolvalidate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    ds = GetSetvalue();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {

                        string sup_last_char = "";
                        string sup_ntn_value = "";
                        string cine_last_char = "";
                        string cine_ntn_value = "";
                        string sup_cine_check3 = "";
                        string sup_cine_check2 = "";
                        string sup_cine_check1 = "";
                        string sup_cnic = "";
                        String Supplier_NTN = item["SUP_NTN"].ToString();

                        //Supplier NTN
                        if (Supplier_NTN != "" && Supplier_NTN != null)
                        {
                            sup_last_char = Supplier_NTN.Substring(Math.Max(0, Supplier_NTN.Length - 1));
                            string sup_ntn_chk = Supplier_NTN.Remove(Supplier_NTN.Length - 1, 1);
                            sup_ntn_value = sup_ntn_chk + "-" + sup_last_char;
                            item["SUP_NTN"] = sup_ntn_value;
                        }
                        string strCineNTN = item["CI_NTN"].ToString();
                        //CINE NTN
                        if (strCineNTN != "" && strCineNTN != null)
                        {
                            cine_last_char = strCineNTN.Substring(Math.Max(0, strCineNTN.Length - 1));
                            string cine_ntn_check = strCineNTN.Remove(strCineNTN.Length - 1, 1);
                            cine_ntn_value = cine_ntn_check + "-" + cine_last_char;
                            item["CI_NTN"] = cine_ntn_value;
                        }

                        //Supplier CNIC
                        string supplierCNIC = item["SUP_CNIC"].ToString();
                        if (supplierCNIC != "" && supplierCNIC != null)
                        {
                            sup_cine_check3 = supplierCNIC.Remove(supplierCNIC.Length - 8);
                            sup_cine_check2 = supplierCNIC.Substring(supplierCNIC.Length - 8, 7);
                            sup_cine_check1 = supplierCNIC.Substring(Math.Max(0, supplierCNIC.Length - 1));
                            sup_cnic = sup_cine_check3 + "-" + sup_cine_check2 + "-" + sup_cine_check1;
                            item["SUP_CNIC"] = sup_cnic;
                        }
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The same data and payee parameter are bound to a different report
                        // layout.
                        string reportPath = Server.MapPath("~/Reports/MainReports/RptOtherThanLTU.rpt");
                        rd.Load(reportPath);
                        rd.SetDataSource(ds);
                        rd.SetParameterValue("printpayee", payee);

                        ExportOptions CrExportOptions = new ExportOptions();
                        ExcelFormatOptions oo = ExportOptions.CreateExcelFormatOptions();
                        oo.UsePageRange = true;
                        oo.FirstPageNumber = 1;
                        oo.LastPageNumber = int.MaxValue;
                        CrExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                        CrExportOptions.ExportFormatOptions = oo;
                        try
                        {
                            rd.ExportToHttpResponse(CrExportOptions, Response, false, "Monthly Statment 44(2) Part X");
                        }
                        finally
                        {
                            rd.Close();
                            rd.Dispose();
                        }




                    }
                    else
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
            }

        }
    }
}
