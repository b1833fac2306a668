/*
 * Shows a paged, filterable summary of voucher lines for one chart-of-account code and lets the
 * user page through accounts or print the result. GetSetvalue is the single path to the data: it
 * reads the filter controls, builds a condition string with numbered placeholders plus a matching
 * value list, and passes both to voucher.GetAccountSummary with company, site, year and the grid's
 * page. Search, Next, Previous, the grid's NeedDataSource and Print all go through it. Next and
 * Previous first move the selection to the adjacent account and re-mask its code. The currency
 * list lives in ViewState, level widths in Session["LevelWidth"], and the printed report in
 * Session under a fresh GUID key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Telerik.Web.UI;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Configuration;

namespace alroRex.GL
{
    public partial class IAccountSummary : System.Web.UI.Page
    {
        #region object initialization

        /// <summary>
        /// Business-layer objects made per page instance: _blFC supplies the currency list, and
        /// voucher supplies the top account, the summary query and the adjacent-code lookups.
        /// </summary>
        private IBLForeignCurrencyType _blFC = (IBLForeignCurrencyType)new ForeginCurrencyType();
        private IBLVoucher voucher = (IBLVoucher)new Voucher_BL();

        /// <summary>
        /// Holds the currency DataSet loaded by BindCurr, so it survives postbacks; the getter
        /// returns null while nothing is stored.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get { if (this.ViewState["_dsReportingCurrency"] != null) return (DataSet)this.ViewState["_dsReportingCurrency"]; return null; }
            set { this.ViewState["_dsReportingCurrency"] = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loaded and filled only in PrintButton_Click, then handed to Session for the client to
        /// display.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

        #endregion

        #region events caller
        /// <summary>
        /// Runs on every request, postbacks included, and before Page_Load, so the picker events
        /// raised during a postback already have their handlers attached.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
            addEventHandlersCC();
        }
        #endregion

        #region Methods
        private void addEventHandlersCOA()
        {
            // When the account picker sets a value, VD_COA_TextChangedFrom copies the picked title
            // into COATitle.
            COACode.setvalue += new EventHandler(VD_COA_TextChangedFrom);
        }

        private void addEventHandlersCC()
        {
            // Each cost-center picker fills its own title box, From into titleFromCC and To into
            // titleToCC.
            COCFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            COCTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
        }

        /// <summary>
        /// Expects the sender to be a CostOfCenterCheckList; the cast uses as, so any other sender
        /// gives null and reading Coa_title throws.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList Acl = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;

            titleFromCC.Text = Acl.Coa_title;

            TextBox TextBoxToSearch = (TextBox)this.FindControl("titleFromCC");
        }

        /// <summary>
        /// Same as the From handler, but writes the picked title into titleToCC.
        /// </summary>
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList Acl = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;

            titleToCC.Text = Acl.Coa_title;

            TextBox TextBoxToSearch = (TextBox)this.FindControl("titleToCC");
        }

        /// <summary>
        /// Copies the title of the account picked in COACode into COATitle, so the title shown
        /// matches the selected code.
        /// </summary>
        protected void VD_COA_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList Acl = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

            COATitle.Text = Acl.Coa_title;

            TextBox TextBoxToSearch = (TextBox)this.FindControl("COATitle");
        }

        /// <summary>
        /// Loads every currency rate type and binds ddl_Currency with CR_CODE as the value and
        /// CR_TITLE as the text.
        /// </summary>
        public void BindCurr()
        {
            _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            // With no rows the list stays unbound, and GetSetvalue then filters on an empty
            // currency code.
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddl_Currency.DataSource = _dsReportingCurrency;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();
            }
        }
        #endregion

        #region setting methods
        /// <summary>
        /// The master-page title, menus and groups are set on every request. Only the first request
        /// resets the cost-center inputs, loads currencies and preselects an account.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Account Summary";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 4, 3);
            UXUtilities.ShowGroups(Master, 0);

            if (!IsPostBack)
            {
                // The cost-center range starts disabled and blank, the same state
                // RBCC_SelectedIndexChanged sets for value "0".
                COCTo.modalEnabled(false);
                COCFrom.modalEnabled(false);
                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;
                titleToCC.Text = "";
                titleFromCC.Text = "";
                COCFrom.Text = "";
                COCTo.Text = "";
                BindCurr();
                IEnvelope env = new Envelope();
                DataSet ds = new DataSet();
                // Column 0 of the first row is the code and column 1 the title. With no rows
                // COACode stays empty, and Search, Next and Previous then report "Select Account
                // Code!!".
                env = voucher.TopChartOfAccount();
                ds = (DataSet)env.GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string code = ds.Tables[0].Rows[0][0].ToString();
                    string coaTitle = ds.Tables[0].Rows[0][1].ToString();

                    COATitle.Text = "";
                    COATitle.Text = coaTitle;
                    COACode.Text = "";
                    COACode.Text = code;
                }
            }
        }
        #endregion setting method
        /// <summary>
        /// The grid is filled whenever it asks for data, including paging and sorting postbacks.
        /// The button handlers also rebind it explicitly.
        /// </summary>
        protected void AccGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            {
                // If the query throws, GetSetvalue returns the empty DataSet it began with and
                // shows the error in lblMessage, so the grid gets an empty source.
                DataSet ds = GetSetvalue();
                AccGrid.DataSource = ds;
            }
        }

        /// <summary>
        /// Builds the filter and runs the paged query. The counter p_c is the next placeholder
        /// number, and each value added to searchValues must sit at the index that number names, so
        /// the two always grow together.
        /// </summary>
        public DataSet GetSetvalue()
        {

            DataSet ds = new DataSet();

            #region control
            try
            {
                IEnvelope env = new Envelope();
                // RBPost and RBVerified filter only when their value is "0" or "1"; any other
                // option adds no clause.
                var RBPost_s = (RBPost.SelectedValue).ToString();
                string Curr_r = ddl_Currency.SelectedValue.ToString();
                var RBVerified_s = (RBVerified.SelectedValue).ToString();
                string company_code = UXUtilities.CompanyCode;
                string site_code = UXUtilities.SiteCode;
                string year = UXUtilities.Curr_Year.ToString();

                // Each block below checks whether the condition is still empty, which decides
                // whether to prefix " and ".
                string _condition = string.Empty;

                #endregion

                #region control_values

                string startCost = "";
                // The range filter depends on RBCC's position, not its value: index 1 adds it,
                // while index 0 or -1 (nothing selected) does not. RBCC_SelectedIndexChanged tests
                // SelectedValue, so the list's order and values must agree.
                int c_idx = RBCC.SelectedIndex;
                startCost = c_idx.ToString();


                string code = COACode.Text;

                // Dashes are stripped so a masked code such as "1-02-003" is compared as "102003".
                // Cost-center codes are stripped the same way.
                string findcodespace = Regex.Replace(code, "-", string.Empty);
                string Cos_To = COCTo.Text;
                string remove_dash_To = Regex.Replace(Cos_To, "-", string.Empty);
                string Cos_Fr = COCFrom.Text;
                string remove_dash_From = Regex.Replace(Cos_Fr, "-", string.Empty);



                // Example: post "1", verify option not 0 or 1, currency "USD", RBCC index 1 with
                // range "01-001" to "01-009", and account "1-02". The condition becomes
                // (VD_PST_TAG =@0) and (VD_CURR_CODE =@1) and (VD_COSTCNTR_CODE >=@2 and
                // VD_COSTCNTR_CODE <=@3) and (VD_ACC_CODE.StartsWith(@4)). The values are "1",
                // "USD", "01001", "01009", "102".
                List<object> searchValues = new List<object>();

                int p_c = 0;
                if (RBPost.SelectedValue.Equals("0") || RBPost.SelectedValue.Equals("1"))
                {
                    if (!String.IsNullOrEmpty(_condition))
                    {
                        _condition = _condition + " and (" + "VD_PST_TAG" + " =@" + p_c + ")";
                        p_c = p_c + 1;
                        searchValues.Add(RBPost_s.ToString());
                    }
                    else
                    {
                        _condition = _condition + " (" + "VD_PST_TAG" + " =@" + p_c + ")";
                        p_c = p_c + 1;
                        searchValues.Add(RBPost_s.ToString());
                    }
                }
                if (RBVerified.SelectedValue.Equals("0") || RBVerified.SelectedValue.Equals("1"))
                {
                    if (!String.IsNullOrEmpty(_condition))
                    {
                        _condition = _condition + " and (" + "VD_VERIFIED" + " =@" + p_c + ")";
                        p_c = p_c + 1;

                        searchValues.Add(RBVerified_s.ToString());
                    }
                    else
                    {
                        _condition = _condition + " (" + "VD_VERIFIED" + " =@" + p_c + ")";
                        p_c = p_c + 1;

                        searchValues.Add(RBVerified_s.ToString());
                    }
                }
                // A DropDownList's SelectedValue is a string, so this clause is added on each
                // call. With an empty list it compares VD_CURR_CODE with an empty string.
                if (Curr_r != null)
                {
                    if (!String.IsNullOrEmpty(_condition))
                    {
                        _condition = _condition + " and (" + "VD_CURR_CODE" + " =@" + p_c + ")";
                        p_c = p_c + 1;

                        searchValues.Add(Curr_r);
                    }
                    else
                    {
                        _condition = _condition + " (" + "VD_CURR_CODE" + " =@" + p_c + ")";
                        p_c = p_c + 1;

                        searchValues.Add(Curr_r);
                    }
                }
                // Both bounds are inclusive. From takes the lower placeholder and To the next one,
                // and blank boxes pass empty strings as bounds.
                if (startCost == "1")
                {
                    if (!String.IsNullOrEmpty(_condition))
                    {
                        _condition = _condition + " and (" + "VD_COSTCNTR_CODE" + "  >=@" + p_c;
                        p_c = p_c + 1;
                        _condition = _condition + " and " + "VD_COSTCNTR_CODE" + " <=@" + p_c + ")";
                        p_c = p_c + 1;
                        searchValues.Add(remove_dash_From);
                        searchValues.Add(remove_dash_To);
                    }
                    else
                    {
                        _condition = _condition + "  " + "(" + "VD_COSTCNTR_CODE" + "  >=@" + p_c;
                        p_c = p_c + 1;
                        _condition = _condition + " and " + "VD_COSTCNTR_CODE" + " <=@" + p_c + ")";
                        p_c = p_c + 1;
                        searchValues.Add(remove_dash_From);
                        searchValues.Add(remove_dash_To);
                    }
                }
                // Regex.Replace returned a string here, so the prefix clause is added on each
                // call; the code is matched as a prefix, so "1-02" also covers its child accounts
                // such as "102003".
                if (findcodespace != null)
                {
                    if (!string.IsNullOrEmpty(_condition))
                    {
                        _condition = _condition + " and " + "("
                            + "VD_ACC_CODE" + ".StartsWith(@" + p_c + "))";
                        p_c = p_c + 1;
                        searchValues.Add(findcodespace);
                    }
                    else
                    {
                        _condition = _condition + "  " + "(VD_ACC_CODE.StartsWith(@" + p_c + "))";
                        p_c = p_c + 1;
                        searchValues.Add(findcodespace);
                    }
                }
                // RadGrid page indexes start at zero. Only the current page of 50 rows is
                // requested, so paging relies on NeedDataSource calling back here.
                int currentpage = AccGrid.CurrentPageIndex;
                int PageSize = 50;
                env = voucher.GetAccountSummary(_condition, searchValues.ToArray(), company_code, site_code, PageSize, currentpage, year);


                ds = (DataSet)env.GetMaster();

                // The first table is renamed here; PrintButton_Click renames it to AccountData
                // before handing it to the report.
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "GL_CALENDAR";

                #endregion

            }
            catch (Exception ex)
            {
                // The exception is logged and shown, not rethrown, so callers still get ds back.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds;
        }


        /// <summary>
        /// Requires an account code, then queries and binds explicitly rather than waiting for
        /// NeedDataSource.
        /// </summary>
        protected void Search_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(COACode.Text))
            {
                Utilities.SetMessage(lblMessage, "Select Account Code!!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
            {
                DataSet rv = GetSetvalue();
                if (rv == null)
                {
                    AccGrid.DataSource = new string[] { }; ;
                }
                else
                {
                    AccGrid.DataSource = rv;
                    AccGrid.DataBind();
                }
            }
        }

        /// <summary>
        /// Value "0" turns the cost-center range off and clears both codes and titles, so old
        /// bounds are neither shown nor sent. Value "1" enables both pickers and keeps any text
        /// already present.
        /// </summary>
        protected void RBCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCC.SelectedValue == "0")
            {
                COCFrom.modalEnabled(false);
                COCTo.modalEnabled(false);
                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;
                titleToCC.Text = "";
                titleFromCC.Text = "";
                COCTo.Text = "";
                COCFrom.Text = "";
            }
            else if (RBCC.SelectedValue == "1")
            {
                COCFrom.modalEnabled(true);
                COCTo.modalEnabled(true);
                titleFromCC.Enabled = true;
                titleToCC.Enabled = true;
            }
        }

        /// <summary>
        /// Reruns the current query, fills the account summary report with it and its heading
        /// parameters, then asks the browser to show it.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            if (AccGrid == null)
            {
                Utilities.SetMessage(lblMessage, "Grid is empty! ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
            {
                DataSet ds_r = GetSetvalue();
                if (ds_r == null)
                {
                    Utilities.SetMessage(lblMessage, "Grid is empty! ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

                else
                {
                    try
                    {
                        string Year = UXUtilities.Curr_Year;
                        // Builds the fiscal-year label for the report. Example: Year "2023" gives
                        // ys "2023-2024", yearSuffix "24" and ress "2023-24 ,". Year must parse as an
                        // integer, or the catch below reports the error.
                        int Inc_year = Convert.ToInt32(Year);
                        Inc_year = Inc_year + 1;
                        string nextyear = Convert.ToString(Inc_year);
                        string ys = Year + "-" + nextyear;
                        string yearSuffix = ys.Substring(Math.Max(0, ys.Length - 2));
                        string ress = Year + "-" + yearSuffix + " ,";
                        // With an empty currency list SelectedItem is null, and the exception
                        // lands in the catch below.
                        string currencyname = ddl_Currency.SelectedItem.Text;
                        string codeselection = COACode.Text;
                        string titleselection = COATitle.Text;
                        // The report's data source table must be named AccountData.
                        if (ds_r != null && ds_r.Tables.Count > 0)
                            ds_r.Tables[0].TableName = "AccountData";

                        // The report file is resolved from the application root on each print.
                        string appath = Server.MapPath("~/Reports/SetupReports/RptAccountSummary.rpt");
                        rd.Load(appath);
                        rd.SetDataSource(ds_r);
                        string footer = UXUtilities.RptYearEndFooter;
                        #region Show Revision Number
                        footer += "Rel Build " + "0";
                        #endregion
                        // Each name must match a parameter defined in RptAccountSummary.rpt; Year
                        // gets the label built above.
                        rd.SetParameterValue("Year", ress);
                        rd.SetParameterValue("footer", footer);
                        rd.SetParameterValue("Curr", currencyname);
                        rd.SetParameterValue("code", codeselection);
                        rd.SetParameterValue("title", titleselection);

                        // A new GUID key is used on each print, so several printed reports can sit
                        // in Session at once; the client script gets the key to fetch this one.
                        string Guid = System.Guid.NewGuid().ToString();
                        Session[Guid] = rd;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + Guid + "');", true);
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.AddError(ex);
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the account after the current one, shows its title and masked code, then reruns
        /// the query as Search does.
        /// </summary>
        protected void Next_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(COACode.Text))
            {
                Utilities.SetMessage(lblMessage, "Select Account Code!!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
            {
                DataSet ds = new DataSet();
                IEnvelope env = new Envelope();
                string codeselection = COACode.Text;

                string findcodespace = Regex.Replace(codeselection, @"-", string.Empty);
                DataSet MyTable = new DataSet();

                List<object> searchValues = new List<object>();
                IEnvelope request_date = new Envelope();

                string _condition = string.Empty;
                // Asks for codes greater than the dash-less current code; row 0 of the result is
                // taken as the next account, with code in column 0 and title in column 1.
                _condition += "(" + "CA_ACC_CODE" + " > @0)";
                searchValues.Add(findcodespace);

                request_date = voucher.CodeIncrement(_condition, searchValues.ToArray());


                MyTable = (DataSet)request_date.GetMaster();
                // When no later account exists, the current selection is kept.
                if (MyTable == null || MyTable.Tables.Count == 0 || MyTable.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                string code = MyTable.Tables[0].Rows[0][0].ToString();
                string title = MyTable.Tables[0].Rows[0][1].ToString();

                COATitle.Text = "";
                COATitle.Text = title;
                // Level widths are refetched on each click and stored in Session["LevelWidth"] for
                // GenerateMask.
                IBLChartOfAccount _ibl = (IBLChartOfAccount)new GLSetup.ChartOfAccount();
                int[] iread = new int[31];
                iread = _ibl.GetCOALevelsWidth();
                Session["LevelWidth"] = iread;

                // The new account's level comes from its CA_LVL column and sets how many level
                // segments the mask uses.
                DataSet dsr = (DataSet)_ibl.GetDataByCode(code).GetMaster();
                string lvl = "";
                string EF_Data = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string OF_Data = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                // Which connection string is configured decides how CA_LVL is read; when both
                // exist the second branch wins. When neither exists lvl stays "" and int.Parse
                // throws FormatException.
                if (EF_Data != null)
                {
                    lvl = Convert.ToInt32(dsr.Tables[0].Rows[0]["CA_LVL"]).ToString();
                }
                if (OF_Data != null)
                {
                    lvl = dsr.Tables[0].Rows[0]["CA_LVL"].ToString();
                }

                // The masked code goes back into COACode, and GetSetvalue strips its dashes again
                // for the query.
                string cos = Utilities.GenerateMask(code, int.Parse(lvl), Session["LevelWidth"] as int[]);
                COACode.Text = "";
                COACode.Text = cos;
                // Requeries for the new account; the grid's page index is kept as it was.
                DataSet rv = GetSetvalue();
                if (rv == null)
                {
                    AccGrid.DataSource = new string[] { }; ;
                }
                else
                {
                    AccGrid.DataSource = rv;
                    AccGrid.DataBind();
                }
            }
        }

        /// <summary>
        /// Mirrors Next_Click, but looks for the account before the current one.
        /// </summary>
        protected void PreviousButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(COACode.Text))
            {
                Utilities.SetMessage(lblMessage, "Select Account Code!!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            else
            {
                DataSet ds = new DataSet();
                IEnvelope env = new Envelope();
                string codeselection = COACode.Text;

                string findcodespace = Regex.Replace(codeselection, @"-", string.Empty);
                DataSet MyTable = new DataSet();

                List<object> searchValues = new List<object>();
                IEnvelope request_date = new Envelope();

                string _condition = string.Empty;
                // Asks for codes lower than the current one; row 0 of CodeDecrement's result is
                // taken as the previous account.
                _condition += "(" + "CA_ACC_CODE" + " < @0)";
                searchValues.Add(findcodespace);

                request_date = voucher.CodeDecrement(_condition, searchValues.ToArray());


                MyTable = (DataSet)request_date.GetMaster();
                // With no earlier account the current selection and grid stay as they were.
                if (MyTable == null || MyTable.Tables.Count == 0 || MyTable.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                string code = MyTable.Tables[0].Rows[0][0].ToString();
                string title = MyTable.Tables[0].Rows[0][1].ToString();

                COATitle.Text = "";
                COATitle.Text = title;
                // Level widths are refetched and stored for GenerateMask, as in Next_Click.
                IBLChartOfAccount _ibl = (IBLChartOfAccount)new GLSetup.ChartOfAccount();
                int[] iread = new int[31];
                iread = _ibl.GetCOALevelsWidth();
                Session["LevelWidth"] = iread;

                DataSet dsr = (DataSet)_ibl.GetDataByCode(code).GetMaster();
                string lvl = "";
                // The same connection-string test as in Next_Click decides how CA_LVL is read.
                string EF_Data = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string OF_Data = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                if (EF_Data != null)
                {
                    lvl = Convert.ToInt32(dsr.Tables[0].Rows[0]["CA_LVL"]).ToString();
                }
                if (OF_Data != null)
                {
                    lvl = dsr.Tables[0].Rows[0]["CA_LVL"].ToString();
                }

                // The previous account's code is re-masked to its level and shown in COACode.
                string cos = Utilities.GenerateMask(code, int.Parse(lvl), Session["LevelWidth"] as int[]);
                COACode.Text = "";
                COACode.Text = cos;
                // Requeries and binds the grid for the newly selected account, as Search does.
                DataSet rv = GetSetvalue();
                if (rv == null)
                {
                    AccGrid.DataSource = new string[] { }; ;
                }
                else
                {
                    AccGrid.DataSource = rv;
                    AccGrid.DataBind();
                }
            }
        }
    }
}
