/*
 * Builds a supplier balance knock-off report as a Crystal Reports PDF for either a From/To
 * supplier code range or a hand-picked set of suppliers. Page_Load and
 * Supplier_SelectedIndexChanged switch the form between those two modes, enabling the range
 * pickers or showing the paged supplier grid. On the PDF button, Validates checks the inputs,
 * GetFormatData builds a parameterised filter string with a matching value list, and the result
 * set is bound to the .rpt file. The loaded report is kept in session state under a fresh key,
 * which is handed to a client-side script call.
 */
using System;
using GLSetup;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using CrystalDecisions.Web;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLSetup.AP.Reports.Setup_Reports;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;




namespace alroRex.AP
{
    public partial class SupplierBalanceKnockoffReport : System.Web.UI.Page
    {

        #region Variables

        /// <summary>
        /// Business object whose RptKnockOff call runs the filter that GetFormatData builds.
        /// </summary>
        private IBLCustomerSupplierNature cs = new GLSetup.AP.Reports.Setup_Reports.CustomerSupplierNature();
        private IBLSupplier_Setup _bls = new GLSetup.AP.SupplierSetup_BL();
        /// <summary>
        /// Scratch state for the discrete-selection branch of GetFormatData; a new page instance is
        /// created for each request, so these start out empty on every postback.
        /// </summary>
        string[] getvalue;
        string value = "";
        string code = "";
        string expression = "";
        string check = "";
        string valueExpression = "";
        #endregion
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // On first load, the grid is filled with the first page of suppliers and its first row
            // is selected, so the discrete list is ready if the user switches mode.
            if (!IsPostBack)
            {
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
                RadgridsupplierGrid.DataBind();

                if (RadgridsupplierGrid.Items.Count > 0)
                {
                    RadgridsupplierGrid.MasterTableView.Items[0].Selected = true;
                }

                // Value "0" is range mode and "1" is discrete mode; the same two values are
                // checked in Validates, GetFormatData and btnPdf_Click.
                if (Supplier.SelectedValue == "0")
                {
                    FromCode.modalEnabled(true);
                    FromTitle.Enabled = true;
                    ToCode.modalEnabled(true);
                    ToTitle.Enabled = true;
                    RadgridsupplierGrid.Visible = false;
                    RadgridsupplierGrid.Enabled = false;

                }
                else if (Supplier.SelectedValue == "1")
                {
                    FromCode.modalEnabled(false);
                    FromTitle.Enabled = false;
                    ToCode.modalEnabled(true);
                    ToTitle.Enabled = false;
                    RadgridsupplierGrid.Visible = true;
                    RadgridsupplierGrid.Enabled = true;

                }
            }

        }

        #region Button
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            CrystalDecisions.CrystalReports.Engine.ReportDocument crystalreport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            bool ValidEnteries = Validates();
            string filepath = "";
            if (ValidEnteries)
            {
                // The report is built only from the first table of the returned set, renamed so it
                // matches the table name the .rpt file expects.
                ds = GetFormatData();

                if (ds.Tables[0].Rows.Count > 0)
                {



                    ds.Tables[0].TableName = "SupplierKnockOff";
                    filepath = Server.MapPath("~/AP_REPORTS/MainReports/SupplierBalanceKnockoffReport.rpt");
                    crystalreport.Load(filepath);

                    crystalreport.SetDataSource(ds);
                    crystalreport.SetParameterValue("USER", UXUtilities.User_ID);
                    crystalreport.SetParameterValue("Footer", UXUtilities.RptCurrencyFooter);

                    // The report header shows the code range in range mode and a fixed caption in
                    // discrete mode.
                    if (Supplier.SelectedValue == "0")
                    {
                        crystalreport.SetParameterValue("Supplier", "From " + FromCode.Text + " To " + ToCode.Text);
                    }

                    else
                    {
                        crystalreport.SetParameterValue("Supplier", "Supplier AP Discrete Selected");
                    }
                    crystalreport.SetParameterValue("asonDAte", AsOnDate.SelectedDate.Value.ToShortDateString());
                    // A GUID prefix makes the key unique per click, so several reports open in one
                    // session do not overwrite each other.
                    string sessionkey = Guid.NewGuid().ToString() + "-" + "SupplierBalanceKnockoffReport";

                    Session[sessionkey] = crystalreport;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + sessionkey + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No Record found", MessageType.Success);
                    lblMessage.Visible = true; imgsuccess.Visible = true; imgerror.Visible = false;
                }
            }

        }


        #endregion
        private DataSet GetFormatData()
        {
            string expression = string.Empty;
            List<object> values = new List<object>();
            int index = 0;
            DataSet ds = new DataSet();

            if (!string.IsNullOrEmpty(expression))
            {
                expression = expression + " and (SUPBM_COCODE =@" + index++ + ")";
                values.Add(UXUtilities.CompanyCode);
            }
            else
            {
                expression = expression + " (SUPBM_COCODE =@" + index++ + ")";
                values.Add(UXUtilities.CompanyCode);
            }

            if (Supplier.SelectedValue == "0")
            {
                string from = FromCode.Text;
                // Hyphens are stripped from the picked codes before comparing, e.g. "01-001"
                // becomes "01001".
                from = Regex.Replace(from, "-", string.Empty);
                string to = ToCode.Text;
                to = Regex.Replace(to, "-", string.Empty);
                if (!string.IsNullOrEmpty(expression))
                {
                    expression = expression + " and (SUP_CODE  >=@" + index++;
                    expression = expression + " and SUP_CODE <=@" + index++ + ")";
                    values.Add(from);
                    values.Add(to);
                }

            }


            else
            {

                // Each checked row adds one SUP_CODE placeholder joined by "OR". With A1 and B2
                // checked, the field expression becomes " (SUP_CODE =@1)OR (SUP_CODE =@2)OR" and
                // value becomes "A1,B2,".
                foreach (GridDataItem myItem in RadgridsupplierGrid.MasterTableView.Items)
                {
                    var check_GL = myItem.FindControl("CheckBox1") as CheckBox;
                    if (check_GL != null && check_GL.Checked)
                    {
                        code = myItem.GetDataKeyValue("CST_CODE").ToString();
                        this.expression = this.expression + " (SUP_CODE =@" + index++ + ")".Trim() + "OR";
                        value = value + code + ",";
                        // check holds the code list without its trailing comma, recomputed after
                        // each row so it is current after the last one.
                        check = value.Length > 0 ? value.Remove(value.Length - 1, 1) : string.Empty;

                    }
                }
                getvalue = check.Split(',');

                // Removing the last two characters drops the trailing "OR", giving " (SUP_CODE
                // =@1)OR (SUP_CODE =@2)".
                valueExpression = this.expression.Length > 0 ? this.expression.Remove(this.expression.Length - 2, 2) : string.Empty;

                if (!string.IsNullOrEmpty(expression))
                {
                    expression = expression + " and (" + valueExpression + ")";

                    // The split codes are added one per placeholder, in the same order as the
                    // placeholders were numbered.
                    values.AddRange(getvalue);
                }

                else
                {
                    expression = expression + valueExpression;
                    values.Add(getvalue);
                }


            }

            if (!string.IsNullOrEmpty(expression))
            {
                expression = expression + " and (USR_ID =@" + index++;
                expression = expression + ")";
                values.Add(UXUtilities.User_ID);

            }
            if (!string.IsNullOrEmpty(expression))
            {
                // Rows dated up to and including the as-on date are kept; e.g. with two discrete
                // suppliers, the user ID binds to @3 and the date to @4.
                expression = expression + " and (SUPBM_VCHRDATE <=@" + index++;
                expression = expression + ")";
                // The format specifier has no effect on a string argument, so Convert.ToDateTime
                // parses the picker value's default text using the current culture.
                values.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", AsOnDate.SelectedDate.ToString())));

            }

            // The master part of the returned envelope is the result DataSet that btnPdf_Click
            // binds to the report.
            ds = cs.RptKnockOff(expression, values.ToArray()).GetMaster() as DataSet;
            return ds;

        }

        /// <summary>
        /// Returns false and shows a danger message on the first failed rule; the date is checked
        /// only once the supplier inputs have passed.
        /// </summary>
        private bool Validates()
        {
            bool valid = true;

            try
            {

                if (Supplier.SelectedValue.ToString() == "0")
                {

                    if (FromCode.Text == "" || ToCode.Text == "")
                    {


                        Utilities.SetMessage(lblMessage, " Please select Supplier code ", MessageType.danger);
                        lblMessage.Visible = true; imgerror.Visible = true;
                        valid = false;
                    }

                }

                else if (Supplier.SelectedValue.ToString() == "1")
                {



                    // Counts checked rows on the grid's current page only, since the grid uses
                    // custom paging and holds only one page of items.
                    int ispopCount = RadgridsupplierGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("CheckBox1")).Checked);

                    if (ispopCount == 0)
                    {
                        Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.danger);
                        lblMessage.Visible = true; imgerror.Visible = true;
                        valid = false;

                    }


                }

                if (valid && !AsOnDate.SelectedDate.HasValue)
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.danger);
                    lblMessage.Visible = true; imgerror.Visible = true;
                    valid = false;
                }

            }
            catch (Exception)
            {

            }

            return valid;
        }


        #endregion

        /// <summary>
        /// Switching back to range mode clears both title boxes so titles from an earlier pick are
        /// not carried over.
        /// </summary>
        protected void Supplier_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Supplier.SelectedValue == "0")
            {
                FromCode.modalEnabled(true);
                ToCode.modalEnabled(true);
                FromTitle.Enabled = true;
                ToTitle.Enabled = true;
                FromTitle.Text = "";
                ToTitle.Text = "";
                RadgridsupplierGrid.Visible = false;
            }
            else if (Supplier.SelectedValue == "1")
            {
                FromCode.modalEnabled(false);
                ToCode.modalEnabled(false);
                FromTitle.Enabled = false;
                ToTitle.Enabled = false;
                RadgridsupplierGrid.Visible = true;
                RadgridsupplierGrid.Enabled = true;
            }
        }
        #region DiscreteSelection

        protected void RadgridsupplierGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
        }

        /// <summary>
        /// Fills the grid with one page from the business layer, using the current filter text of
        /// the code and title columns as search values.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid supplierGrid, IBLSupplier_Setup _bls)
        {
            IEnvelope _env = new Envelope();
            var _grid = supplierGrid;
            var _uniqueId = v1;
            var _desc = v2;
            var _uniqueIdValue = _grid.MasterTableView.Columns.FindByUniqueName(_uniqueId).CurrentFilterValue;
            var _descValue = _grid.MasterTableView.Columns.FindByUniqueName(_desc).CurrentFilterValue;
            var _currentpageIndex = _grid.CurrentPageIndex;
            var _pageSize = _grid.PageSize;
            var _userId = UXUtilities.User_ID;

            // Passes the page index and page size so only the rows for that page are fetched.
            _env = _bls.GetGridPopulationResult(_currentpageIndex, _pageSize, _uniqueIdValue, _descValue, "2");

            DataSet _ds = _env.GetMaster() as DataSet;
            // The envelope's detail holds the total row count; setting VirtualItemCount from it
            // lets the pager show every page while only the current one is bound.
            int _totalCount = (int)_env.GetDetail();
            _grid.VirtualItemCount = _totalCount;
            _grid.AllowPaging = true;
            _grid.AllowCustomPaging = true;
            _grid.DataSource = _ds;

        }
        #endregion
    }
}
