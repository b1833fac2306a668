/*
 * Builds a sales tax annexure report from a date range, a report option and either a supplier code
 * range or suppliers ticked in a grid. The OK button calls SeaExpStatement, which turns those
 * choices into a condition string with numbered @n placeholders and a matching list of values, and
 * gets the rows back from the business layer as a DataSet. btnOk_Click loads a Crystal report with
 * those rows and its label parameters, stores it in Session under a new GUID and passes that key
 * to client script. The supplier grid pages either through the business layer or through a dataset
 * the master page holds, and its ticked rows supply the supplier values for the filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLDataLayer;
using GLSetup.AP;
using GLSetup.AP.Reports.MainReports;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.AP.Reports.MainReports;
using Telerik.Web.UI;

namespace alroRex.AP
{
    /// <summary>
    /// Code-behind for the report page; the controls below are the markup's server controls.
    /// </summary>
    public class SalesTaxAnnexture : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Label lblError;
        /// <summary>
        /// Value "0" filters by the code range from the two supplier checklists, and value "1"
        /// filters by the rows ticked in RadGridDscrtSupplier.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList rdoSupplierOption;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierListFrom;
        protected System.Web.UI.WebControls.TextBox txtSupplierFrom;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierListTo;
        protected System.Web.UI.WebControls.TextBox txtSupplierTo;
        protected Telerik.Web.UI.RadDatePicker fromDate;
        protected Telerik.Web.UI.RadDatePicker toDate;
        /// <summary>
        /// Value "2" or "3" adds a CST_NTN condition to the filter; any other value adds none.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList rdoReport;
        protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
        protected Telerik.Web.UI.RadGrid RadGridDscrtSupplier;
        protected System.Web.UI.WebControls.Button btnOk;

        /// <summary>
        /// Starts as an empty DataSet on every request, so its Tables.Count is 0 until
        /// NeedDataSource points it at the master page's supplier dataset.
        /// </summary>
        private DataSet _allrecords = new DataSet();
        /// <summary>
        /// Page event handlers are not kept across requests, so the checklist handlers are attached
        /// here on every request, before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // The defaults and the first grid page are set only on the first request, so postbacks
            // keep the user's dates and the grid's state.
            if (Page.IsPostBack) return;
            RadGridDscrtSupplier.Visible = false;
            // The pickers default to the start and end of the active month.
            fromDate.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
            this.toDate.DbSelectedDate = UXUtilities.ActiveMonthEndDate;



            IBLSupplier_Setup objbla = new SupplierSetup_BL();
            IEnvelope objEnv = new Envelope();



            string filterCode = this.RadGridDscrtSupplier.MasterTableView.Columns.FindByUniqueName("CST_CODE").CurrentFilterValue;
            string filterDescri = this.RadGridDscrtSupplier.MasterTableView.Columns.FindByUniqueName("CST_TITLE").CurrentFilterValue;
            int pageIndex = this.RadGridDscrtSupplier.CurrentPageIndex;
            int pagesize = this.RadGridDscrtSupplier.PageSize;
            // Fetches only the requested page from the business layer; the last argument is passed
            // through as "1".
            objEnv = objbla.GetGridPopulationResult(pageIndex, pagesize, filterCode, filterDescri, "1");
            DataSet ds = (DataSet)objEnv.GetMaster();
            // GetDetail holds the total row count, so with custom paging the pager can show every
            // page while only one page of rows is bound.
            int virtualItemCount = (int)objEnv.GetDetail();
            RadGridDscrtSupplier.VirtualItemCount = virtualItemCount;
            RadGridDscrtSupplier.AllowPaging = true;
            RadGridDscrtSupplier.AllowCustomPaging = true;
            RadGridDscrtSupplier.DataSource = ds;
            RadGridDscrtSupplier.DataBind();
        }


        /// <summary>
        /// Set by the checklist handlers to the picked supplier's code; as page fields they keep a
        /// value only for the request in which the event fired.
        /// </summary>
        private string sp_code_from = "";
        private string sp_code_to = "";

        private void addEventHandlers()
        {
            SupplierListFrom.setvalue += new EventHandler(SP_CODE_TextChangedFrom);
            SupplierListTo.setvalue += new EventHandler(SP_CODE_TextChangedTo);
        }
        /// <summary>
        /// Runs when the From checklist raises setvalue: it stores the picked code and shows its
        /// title in txtSupplierFrom.
        /// </summary>
        protected void SP_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SupplierCheckList uc = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            sp_code_from = uc.Cstsup_code;
            txtSupplierFrom.Text = uc.Coa_title;
        }
        /// <summary>
        /// Same as the From handler, but fills the To code and txtSupplierTo.
        /// </summary>
        protected void SP_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SupplierCheckList uc = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            sp_code_to = uc.Cstsup_code;
            txtSupplierTo.Text = uc.Coa_title;

        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            // The error label and image are hidden first so a message from an earlier run does not
            // linger after a successful one.
            lblError.Visible = false;
            imgerror.Visible = false;
            DataSet result = SeaExpStatement();



            ReportDocument doc = new ReportDocument();

            // A null result or one with no tables shows neither a report nor the message; only an
            // empty first table shows "No record Found".
            if (result != null && result.Tables.Count > 0)
            {
                if (result.Tables[0].Rows.Count > 0)
                {
                    // The first table is renamed so SetDataSource can match it to the report's
                    // table by that name.
                    result.Tables[0].TableName = "SalesTaxAnnextureA";
                    string nextPage = Server.MapPath("~/AP_Reports/MainReports/SalesTaxAnnexture.rpt");

                    doc.Load(nextPage);
                    doc.SetDataSource(result);
                    doc.SetParameterValue("paramCompanyName", UXUtilities.Company_Name);
                    // The label shows each date as dd/MMM/yyyy, and an empty picker shows nothing.
                    doc.SetParameterValue("paramDateFilter", "Date From " + string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate) + " To " + string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate));

                    // The supplier label is filled only for the range option, using the checklist
                    // texts with hyphens removed, the same values the filter uses.
                    if (rdoSupplierOption.SelectedValue == "0")
                    {
                        doc.SetParameterValue("paramSupplierFilter", "Supplier From ("+ SupplierListFrom.Text.Replace("-", "") + ") To (" + SupplierListTo.Text.Replace("-", "") + ")");
                    }
                    else
                    {

                        doc.SetParameterValue("paramSupplierFilter", "");
                    }
                    // The footer joins the version, today's short date, the current time of day
                    // and the user ID.
                    doc.SetParameterValue("paramInfoFooter", "SHerp - Ver. " + UXUtilities.version + " - " + DateTime.Now.Date.ToShortDateString() + " , " + DateTime.Now.TimeOfDay + " " + UXUtilities.User_ID);
                    // The report is stored in Session under a fresh GUID, and only that key is
                    // passed to the client function showAlert.
                    var guid = Guid.NewGuid().ToString();
                    Session[guid] = doc;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
                }
                else
                {
                    imgerror.Visible = true;
                    lblError.Visible = true;
                    lblError.Text = "No record Found for the given criteria";
                }
            }
        }

        public DataSet SeaExpStatement()
        {
            DataSet result = new DataSet();
            IBLSalesTaxAnnextureA ooblSTa = new SalesTaxAnnextureA();
            // Supplier codes come from the checklist text with every hyphen removed, not from the
            // sp_code fields.
            string sp_Code_From = SupplierListFrom.Text.Replace("-", "");
            string sp_Code_to = SupplierListTo.Text.Replace("-", "");
            string fromdate = fromDate.SelectedDate.ToString();
            string todate = toDate.SelectedDate.ToString();
            string rdoandon = rdoReport.SelectedValue.ToString();
            string user = UXUtilities.User_ID;
            string compcode = UXUtilities.CompanyCode;
            string sitecode = UXUtilities.SiteCode;
            int i = 0;
            string whereString = string.Empty;
            List<object> parameters = new List<object>();
            // Company and site conditions always come first, so whereString is never empty after
            // these two lines.
            whereString += string.Format("BM_CO_CODE=@{0}", i++);
            parameters.Add(compcode);

            whereString += string.Format(" and BM_SITE_CODE=@{0}", i++);
            parameters.Add(sitecode);


            // The date range is added only when both pickers have a date; with either one empty,
            // no date condition is added.
            if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
            {
                if(!string.IsNullOrEmpty(whereString))
                {
                    whereString +=string.Format(" and (BM_STAX_INVC_DT >=@{0}",i++);
                    whereString +=string.Format(" and BM_STAX_INVC_DT  <=@{0})", i++);
                    // The {0:dd/MMM/yyyy} format does not apply to a string argument, so the value
                    // is the picker's date text parsed back by Convert.ToDateTime under the
                    // current culture.
                    parameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromdate)));
                    parameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", todate)));
                }
                else
                {
                    whereString += string.Format(" (BM_STAX_INVC_DT  >=@{0}", i++);
                    whereString += string.Format(" and BM_STAX_INVC_DT  <=@{0})", i++);
                    parameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromdate)));
                    parameters.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", todate)));
                }





            }
            // The range option adds an inclusive CST_CODE range built from the two checklist
            // texts.
            if (rdoSupplierOption.SelectedValue == "0")
            {
                if (SupplierListFrom.Text!= null && SupplierListTo.Text!= null)
                {
                    if (!string.IsNullOrEmpty(whereString))
                    {
                        whereString += string.Format(" and (CST_CODE >=@{0}", i++);
                        whereString += string.Format(" and CST_CODE <=@{0})", i++);
                        parameters.Add(sp_Code_From);
                        parameters.Add(sp_Code_to);
                    }
                    else
                    {
                        whereString += string.Format(" (CST_CODE >=@{0}", i++);
                        whereString += string.Format(" and CST_CODE <=@{0})", i++);
                        parameters.Add(sp_Code_From);
                        parameters.Add(sp_Code_to);
                    }

                }
            }
                // The grid option ORs together one CST_CODE_MASK equality for each ticked row on
                // the grid's current items.
                if (rdoSupplierOption.SelectedValue == "1")
            {
                string s = "";
                string g = "";
                string sqlq = "";
                string sqlquery = "";
                string sqlquery2 = "";
                string[] textData;
                foreach (GridDataItem item in this.RadGridDscrtSupplier.MasterTableView.Items)
                {
                    var chkBox = item.FindControl("CCchkH") as System.Web.UI.WebControls.CheckBox;
                    if (chkBox != null && chkBox.Checked)
                    {
                        g = item.GetDataKeyValue("CST_CODE_MASK").ToString();

                        // Only ")" is trimmed, so each ticked row appends " (CST_CODE_MASK =@n)
                        // OR". With @4 and @5 ticked this gives " (CST_CODE_MASK =@4) OR
                        // (CST_CODE_MASK =@5) OR".
                        sqlq = sqlq + " (CST_CODE_MASK =@" + i++ + ")" .Trim() + " OR";
                        // The masks are gathered as a comma-joined list, and sqlquery2 keeps that
                        // list without its trailing comma.
                        s = s + g + ",";
                        sqlquery2 = s.Length > 0 ? s.Remove(s.Length - 1, 1) : string.Empty;
                    }
                }
                // Splitting gives the mask values in tick order, which matches the placeholder
                // order, for example ["A","B"] for @4 and @5.
                textData = sqlquery2.Split(',');
                // Removing the last two characters drops the final "OR", leaving " (CST_CODE_MASK
                // =@4) OR (CST_CODE_MASK =@5) ".
                sqlquery = sqlq.Length > 0 ? sqlq.Remove(sqlq.Length - 2, 2) : string.Empty;
                if (!string.IsNullOrEmpty(whereString))
                {
                    whereString = whereString + " and(" + sqlquery + ")";
                    parameters.AddRange(textData);
                }
                else
                {
                    whereString = whereString + "(" + sqlquery + ")";
                    parameters.AddRange(textData);
                }
            }
            // Value "2" keeps only rows whose CST_NTN equals the empty string passed as its
            // parameter.
            if (rdoReport.SelectedValue == "2")
            {
                whereString += string.Format(" and CST_NTN = @{0}", i++);
                parameters.Add("");
            }
            else if (rdoReport.SelectedValue == "3")
            {
                // Value "3" keeps rows whose CST_NTN is not the empty string, or is null. One
                // parameter is added here, so i advances by one.
                whereString += string.Format(" and (CST_NTN <> @{0}", i++);
                whereString += " or CST_NTN is null)";
                parameters.Add("");
            }



            // The condition string and the values, in placeholder order, go to the business layer,
            // and the master part of its result is returned as a DataSet.
            result =(DataSet) ooblSTa.GetSalesTaxAnnextureA(whereString, parameters.ToArray()).GetMaster();
            return result;
        }

        /// <summary>
        /// Supplies the supplier grid's rows. Without a master-page dataset it asks the business
        /// layer for one filtered page. Otherwise it filters the master page's dataset in memory
        /// through its DefaultView.
        /// </summary>
        protected void RadGridDscrtSupplier_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
              

                Page page = this.Page;
                IBLSupplier_Setup objbl = new SupplierSetup_BL();
                // The master page must be of type AlroRex, or the cast throws and the exception is
                // logged below.
                AlroRex contPg = (AlroRex)page.Master;
                if (contPg.SUPPLIEREnv == null)
                {
                    GridPopulationCustomPaging("CST_CODE", "CST_TITLE", this.RadGridDscrtSupplier, objbl);
                }
                else
                {

                    string filterCode = this.RadGridDscrtSupplier.MasterTableView.Columns.FindByUniqueName("CST_CODE").CurrentFilterValue;
                    string filterDescri = this.RadGridDscrtSupplier.MasterTableView.Columns.FindByUniqueName("CST_TITLE").CurrentFilterValue;
                    filterCode = Utilities.GetRawCode(filterCode);

                    // _allrecords is the same object as the master page's dataset, so the
                    // RowFilter set below changes that dataset's default view as well.
                    if (_allrecords == null || _allrecords.Tables.Count == 0)
                    {
                        _allrecords = contPg.SUPPLIEREnv;
                    }
                    // A code filter takes precedence; the description filter is used only when the
                    // code filter is empty. Single quotes are doubled to fit DataView expression
                    // syntax.
                    if (!string.IsNullOrEmpty(filterCode))
                    {

                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CST_CODE LIKE '%" + filterCode.Replace("'", "''") + "%'";
                    }
                    else if (!string.IsNullOrEmpty(filterDescri))
                    {

                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CST_TITLE LIKE '%" + filterDescri.Replace("'", "''") + "%'";

                    }
                    else if (!string.IsNullOrEmpty(filterCode) && !string.IsNullOrEmpty(filterDescri))
                    {
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CST_TITLE LIKE '%" + filterDescri + "%' and CST_CODE LIKE '%'" + filterCode + "'%'";

                    }
                    else
                    {
                        if (_allrecords == null || _allrecords.Tables.Count == 0)
                        {
                            _allrecords = contPg.SUPPLIEREnv;
                            _allrecords.Tables[0].DefaultView.RowFilter = "";

                        }
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                    }
                    // With the in-memory source, paging is done by the grid itself, and the
                    // virtual count is the number of rows left after the RowFilter.
                    RadGridDscrtSupplier.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                    RadGridDscrtSupplier.AllowPaging = true;
                    RadGridDscrtSupplier.AllowCustomPaging = false;
                    RadGridDscrtSupplier.DataSource = _allrecords.Tables[0].DefaultView;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so the grid renders with whatever source
                // was set before the error.
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Rows whose CST_GRPDTL is "1" after trimming get the ExtraBold font on their title and
        /// mask cells.
        /// </summary>
        protected void RadGridDscrtSupplier_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                //if current item is part of Data Section of the grid
                if (e.Item is GridDataItem)
                {
                    GridDataItem gridDataItem = (GridDataItem)e.Item;
                    // Assumes the data source is a DataView, so each bound item is a DataRowView.
                    DataRow currentRow = ((DataRowView)gridDataItem.DataItem).Row;

                    string isBold = currentRow["CST_GRPDTL"].ToString().Trim();

                    if (isBold == "1")
                    {
                        TableCell cell = gridDataItem["CST_TITLE"];
                        cell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell cell2 = gridDataItem["CST_CODE_MASK"];
                        cell2.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }
        //method for grid database custom paging with filter. we can create overloaded methods for spercific grids
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLSupplier_Setup _bls)
        {
            try
            {
                IEnvelope ds = new Envelope();
                RadGrid rg = GridID;
                string filterCode = FilterColumnCode;
                string filterDescri = FilterColumnDescri;
                string filteringCodeValue = rg.MasterTableView.Columns.FindByUniqueName(filterCode).CurrentFilterValue;
                string filteringTextValue = rg.MasterTableView.Columns.FindByUniqueName(filterDescri).CurrentFilterValue;
                int pageIndex = rg.CurrentPageIndex;
                int pagesize = rg.PageSize;

                //get the dataset and the result object with count and populate to the grid
                ds = _bls.GetGridPopulationResult(pageIndex, pagesize, filteringCodeValue, filteringTextValue, "1");
                //initial grid populate code.
                DataSet dsded = (DataSet)ds.GetMaster();
                int virtualItemCount = (int)ds.GetDetail();
                rg.VirtualItemCount = virtualItemCount;
                rg.AllowPaging = true;
                rg.AllowCustomPaging = true;
                // Only the data source is set here; the grid binds it after its NeedDataSource
                // event, which is where this method is called.
                rg.DataSource = dsded.Tables[0].DefaultView;
                rg.DataSource = dsded.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }


        /// <summary>
        /// Value "1" disables both checklist pop-ups and shows the grid, and "0" does the reverse;
        /// any other value changes nothing.
        /// </summary>
        protected void rdoSupplierOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdoSupplierOption.SelectedValue== "1")
            {
                SupplierListFrom.modalEnabled(false);
                SupplierListTo.modalEnabled(false);
                RadGridDscrtSupplier.Visible = true;
            }
            else if (rdoSupplierOption.SelectedValue== "0")
            {
                SupplierListFrom.modalEnabled(true);
                SupplierListTo.modalEnabled(true);
                RadGridDscrtSupplier.Visible = false;
            }
            

        }
        protected void RadGridDscrtSupplierToggleRowSelection(object sender, EventArgs e)
        {
            (((sender as CheckBox).NamingContainer as GridItem)).Selected = (sender as CheckBox).Checked;

            bool checkHeader = true;
            // Uses the first header item; if the grid has none, the index throws.
            GridHeaderItem headerItem = RadGridDscrtSupplier.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as System.Web.UI.WebControls.CheckBox).Checked = checkHeader;

        }
        //Gridview Select function - will include/exclude code
        protected void RadGridDscrtSupplierToggleSelectedState(object sender, EventArgs e)
        {
            // The header checkbox's state is copied to each row checkbox and to each row's
            // selection.
            CheckBox headerCheckBox = (sender as CheckBox);
            // MasterTableView.Items holds only the rows now bound, so with paging only the current
            // page is changed.
            foreach (GridDataItem dataItem in RadGridDscrtSupplier.MasterTableView.Items)
            {
                (dataItem.FindControl("CCchkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Adds a keypress handler to the filter text boxes of CST_CODE and CST_TITLE.
        /// </summary>
        protected void RadGridDscrtSupplier_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Check if the Item is GridFilteringItem 
            if (e.Item is GridFilteringItem)
            {
                GridFilteringItem filteringItem = e.Item as GridFilteringItem;

                // Unfortunately we can only find the control this way 
                TextBox tbox = filteringItem["CST_CODE"].Controls[0] as TextBox;

                // The client function fireFilterCommand receives the column name, "Contains", the
                // text box and the key event.
                tbox.Attributes.Add("onkeypress", "fireFilterCommand('CST_CODE','Contains',this, event)");

                GridFilteringItem filteringItem1 = e.Item as GridFilteringItem;

                // Unfortunately we can only find the control this way 
                TextBox tbox1 = filteringItem1["CST_TITLE"].Controls[0] as TextBox;

                tbox1.Attributes.Add("onkeypress", "fireFilterCommand('CST_TITLE','Contains',this, event)");
            }
        }
    }
}
