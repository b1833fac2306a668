/*
 * Shows a paged balance summary of voucher detail rows, with an as-of date, posting status,
 * currency and per-column text filters. On the first request the page fills the currency dropdown
 * and gives the grid an empty source. After a postback, either the grid's data-source event or the
 * Fetch button calls GetSetvalue. GetSetvalue turns the selected filters into a parameterized
 * condition string and asks the voucher business layer for one page of up to 50 rows plus a total
 * count. It then replaces each account code with its masked form, based on the account's level.
 * Custom paging depends on VirtualItemCount being set from that total before the grid binds.
 */
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI.HtmlControls;

namespace alroRex.GL
{
    public partial class IBalancesSummary : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects: voucher supplies GetBalanceSummary and _blFC supplies the
        /// currency list bound to the dropdown.
        /// </summary>
        IBLVoucher voucher = new Voucher_BL();
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();

        /// <summary>
        /// Kept in ViewState so the currency list survives postbacks; the getter returns null until
        /// BindCurr has stored a value.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            set { this.ViewState["_dsReportingCurrency"] = value; }

            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];

                return null;
            }
        }

        /// <summary>
        /// Errors from the title and menu setup are shown in the message label but do not stop the
        /// page from loading.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl Title = (HtmlGenericControl)Master.FindControl("contenttitle");
                Title.InnerText = "Balance Summary";


                HtmlGenericControl dvMsg = (HtmlGenericControl)Master.FindControl("contentcolumn");
                dvMsg.Visible = true;

                UXUtilities.ShowMenus(Master, 0, 4, 2);
                UXUtilities.ShowGroups(Master, 0);
            }
            catch (Exception Ex)
            {
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            // Currencies are bound only on the first request, so rebinding on a postback does not
            // reset the user's selected currency.
            if (!IsPostBack)
            {
                BindCurr();

            }
        }

        /// <summary>
        /// On the first request the grid gets an empty array, so no query runs before a date is
        /// chosen; on postbacks such as paging or filtering, it reloads the current page through
        /// GetSetvalue.
        /// </summary>
        protected void BalanceGrid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (!IsPostBack)
            {
                BalanceGrid.DataSource = new string[] { };
            }

            else
            {
                string FilterColumnCode = "VD_ACC_CODE";
                string FilterColumnDescri = "CA_TITLE";

                var Data = GetSetvalue(FilterColumnCode, FilterColumnDescri);

                BalanceGrid.DataSource = Data;

                BalanceGrid.AllowPaging = true;
                BalanceGrid.AllowCustomPaging = true;

            }

        }
        public void BindCurr()
        {
            _dsReportingCurrency = _blFC.GetAllFcRateType().GetMaster() as DataSet;
            // The dropdown is filled only when the first table has at least one row; otherwise it
            // keeps whatever items it already had.
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddl_Currency.DataSource = _dsReportingCurrency;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();

            }
        }
        //Fetch The Data for Bal_Summary
        public DataSet GetSetvalue(string FilterColumnCode, string FilterColumnDescri)
        {
            DataSet ds = new DataSet();
            try
            {

                IEnvelope Data = new Envelope();
                var CompanyCode = UXUtilities.CompanyCode;
                var SiteCode = UXUtilities.SiteCode;

                string objCurrency = ddl_Currency.SelectedValue;
                var objDate = Dates.SelectedDate;
                string Poststatus = Post.SelectedValue.ToString();

                string columnCode = FilterColumnCode;
                string columnTitle = FilterColumnDescri;

                // Filter text comes from the grid columns whose unique names are VD_ACC_CODE and
                // CA_TITLE, so the grid must define columns with exactly those names.
                string colvalueCode = BalanceGrid.MasterTableView.Columns.FindByUniqueName(columnCode).CurrentFilterValue;
                string colvalueTitle = BalanceGrid.MasterTableView.Columns.FindByUniqueName(columnTitle).CurrentFilterValue;


                // Wherec collects conditions joined by " and ", and i numbers the placeholders @0,
                // @1… in step with their position in pList. For example, a date, status "1" and
                // currency "USD" with no column filters give " (VD_DT <=@0) and (VD_PST_TAG =@1)
                // and (VD_CURR_CODE =@2)" with pList holding the date, "1" and "USD".
                string Wherec = string.Empty;
                List<object> pList = new List<object>();
                int i = 0;
                if (objDate != null)
                {
                    if (!string.IsNullOrEmpty(Wherec))
                    {
                        Wherec = Wherec + " and (VD_DT <=@" + i++ + ")";
                        // A format item with dd/MM/yyyy has no effect on a string argument, so the
                        // date goes through ToString and back through Convert.ToDateTime using the
                        // current culture.
                        pList.Add(Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", objDate.ToString())));
                    }
                    else
                    {
                        Wherec = " (VD_DT <=@" + i++ + ")";
                        pList.Add(Convert.ToDateTime(String.Format("{0:dd/MM/yyyy}", objDate.ToString())));
                    }
                }
                // Only "0" and "1" add a posting-tag condition; any other selected value leaves
                // posting status unfiltered.
                if (Poststatus.Equals("0") || Poststatus.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(Wherec))
                    {
                        Wherec = Wherec + " and (VD_PST_TAG =@" + i++ + ")";
                        pList.Add(Poststatus.ToString());
                    }
                    else
                    {
                        Wherec = " (VD_PST_TAG =@" + i++ + ")";
                        pList.Add(Poststatus.ToString());
                    }
                }

                if (objCurrency != null)
                {
                    if (!string.IsNullOrEmpty(Wherec))
                    {
                        Wherec = Wherec + " and (VD_CURR_CODE =@" + i++ + ")";
                        pList.Add(objCurrency);
                    }
                    else
                    {
                        Wherec = " (VD_CURR_CODE =@" + i++ + ")";
                        pList.Add(objCurrency);
                    }
                }
                // Column filters use Contains in the expression, so they match substrings; an
                // empty filter adds no condition.
                if (colvalueCode != "")
                {
                    if (!string.IsNullOrEmpty(Wherec))
                    {
                        Wherec = Wherec + " and (VD_ACC_CODE.Contains(@" + i++ + "))";
                        pList.Add(colvalueCode);
                    }
                    else
                    {
                        Wherec = " (VD_ACC_CODE.Contains(@" + i++ + "))";
                        pList.Add(colvalueCode);
                    }
                }
                if (colvalueTitle != "")
                {
                    if (!string.IsNullOrEmpty(Wherec))
                    {
                        Wherec = Wherec + " and (CA_TITLE.Contains(@" + i++ + "))";
                        pList.Add(colvalueTitle);
                    }
                    else
                    {
                        Wherec = " (CA_TITLE.Contains(@" + i++ + "))";
                        pList.Add(colvalueTitle);
                    }
                }
                // The grid's page index and the fixed page size of 50 are passed on, so the
                // business layer returns only the rows for that page.
                int pageIndex = BalanceGrid.CurrentPageIndex;
                int MaxPage = 50;
                Data = voucher.GetBalanceSummary(Wherec, pList.ToArray(), CompanyCode, SiteCode, MaxPage, pageIndex);

                ds = Data.GetMaster() as DataSet;
                string oAccount = "";
                var connectionString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                var connectionStringOracle = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                IBLChartOfAccount cAccount = new GLSetup.ChartOfAccount();
                string level = "";

                // Each returned row needs a separate chart-of-accounts lookup to read CA_LVL, so
                // one page can cause up to 50 lookups. If both connection strings exist, the
                // Oracle branch runs last and its value is kept. The mask is built from the level
                // and the per-level widths stored in Session["LevelWidth"], and it overwrites the
                // code shown in the grid.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    oAccount = dr["VD_ACC_CODE"].ToString();

                    DataSet accDs = cAccount.GetDataByCode(oAccount).GetMaster() as DataSet;
                    if (connectionString != null)
                    {
                        level = Convert.ToInt32(accDs.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    }
                    if (connectionStringOracle != null)
                    {
                        level = accDs.Tables[0].Rows[0]["CA_LVL"].ToString();
                    }
                    string v = Utilities.GenerateMask(oAccount, int.Parse(level), Session["LevelWidth"] as int[]);
                    dr["VD_ACC_CODE"] = v;
                }

                // The detail part of the envelope carries the total row count across all pages.
                // With 120 rows and 50 per page, the grid shows 3 pages.
                int TotalRows = (int)Data.GetDetail();

                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "GL_VCHRDETAIL";
                BalanceGrid.VirtualItemCount = TotalRows;

                BalanceGrid.PageSize = MaxPage;
                BalanceGrid.AllowPaging = true;
                BalanceGrid.AllowCustomPaging = true;
                BalanceGrid.DataSource = ds;

            }
            catch (Exception Ex)
            {
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return ds;
        }






        /// <summary>
        /// A date is required before fetching; unlike the data-source event, this handler binds the
        /// grid explicitly.
        /// </summary>
        protected void FetchButton_Click(object sender, EventArgs e)
        {
            if (!Dates.SelectedDate.HasValue)
            {
                Utilities.SetMessage(lblMessage, "Select Date First ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                return;
            }

            else
            {
                lblMessage.Text = "";
                imgerror.Visible = false;

                string FilterColumnCode = "VD_ACC_CODE";
                string FilterColumnDescri = "CA_TITLE";

                var data = GetSetvalue(FilterColumnCode, FilterColumnDescri);

                // GetSetvalue returns null when the business layer's master result is not a
                // DataSet; in that case the grid gets an empty array instead.
                if (data == null)
                {
                    BalanceGrid.DataSource = new string[] { };
                    return;
                }
                else
                {
                    IEnvelope Data = new Envelope();
                    BalanceGrid.DataSource = data;
                    BalanceGrid.DataBind();
                    BalanceGrid.AllowPaging = true;
                    BalanceGrid.AllowCustomPaging = true;
                };

            }

        }

    }
}
