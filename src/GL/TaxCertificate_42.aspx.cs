/*
 * Builds the Tax Certificate 42 Crystal report from withholding-tax payments, filtered by payment
 * section, checked tax types, a date range and optionally an account. On the first request the
 * section combo is filled and its "code-description" text is split, so the combo shows the code
 * and PaySecTB the description; the tax-type grid is then bound for that code, and a new selection
 * repeats the split and the rebind. Printing runs SrchExp, which validates the form and builds a
 * filter with numbered @ placeholders whose values go into objList in the same order. It runs two
 * queries with that filter and keeps the loaded report in session under a new GUID that is handed
 * to browser script.
 */
using CrystalDecisions.CrystalReports.Engine;
using GLSetup;
using GLSetup.AP.Reports.Setup_Reports;
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace alroRex.GL
{
    public partial class TaxCertificate42aspx : System.Web.UI.Page
    {
        IBLWithHoldingTax _TCBL = new WithHoldingTax();
        IBLTaxPaymentReceiptChallan tp = new TaxPaymentReceiptChallan();
        string SearchExpression = string.Empty;
        List<object> objList = new List<object>();
        int SearchIndex = 0;
        /// <summary>
        /// SplitCodeDesc sets these to the full selected section text, its code part and its
        /// description part. SrchExp also appends checked tax-type codes to value.
        /// </summary>
        string value;
        string Code;
        string Desc;
        /// <summary>
        /// Handlers added in code are not kept across postbacks, so the COACode setvalue event is
        /// hooked again on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
        }
        private void addEventHandlersCOA()
        {
            COACode.setvalue += new EventHandler(VD_COA_TextChangedFrom);
        }

        /// <summary>
        /// The chosen account's title goes into COATitle, and SrchExp later passes it to the report
        /// as AccTitle.
        /// </summary>
        protected void VD_COA_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList ctrl = sender as ChartOfAccountCheckList;
            COATitle.Text = ctrl.Coa_title;

            TextBox txtstaff = (TextBox)FindControl("COATitle");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl ctrl = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctrl.InnerText = "Tax Certificate 42";
            HtmlGenericControl ctrl1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            ctrl1.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 12);
            UXUtilities.ShowGroups(Master, 0);
            // The message is cleared at the start of every request, so an error set by Validations
            // or SrchExp shows only for the request that produced it.
            Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Success);
            if (!Page.IsPostBack)
            {
                // Binding the sections also splits the first one into code and description. The
                // SplitCodeDesc call after it then splits the selected item, if any, again.
                PaymendddBind();
                // These dates are set only on the first request, so a date the user picks later
                // survives postbacks.
                Issuepickerdate.SelectedDate = DateTime.Now;
                SignedDatepicker.SelectedDate = DateTime.Now;
                if (Paymentdd.SelectedItem != null)
                    SplitCodeDesc();
                Grd_TaxTypeBind();

            }

        }

        /// <summary>
        /// Loads tax types for the code now held in Paymentdd.Text. For example, after
        /// "12-Services" is split, the query uses "12". The local value shadows the field of the
        /// same name. A null DataSet binds an empty array, which leaves the grid with no rows, and
        /// Validations then reports that no WHT type exists.
        /// </summary>
        public void Grd_TaxTypeBind()
        {
            string value = Paymentdd.Text;
            DataSet ds = (DataSet)_TCBL.SupplierType(value).GetMaster();
            if (ds == null)
            {
                Grd_TaxType.DataSource = new string[] { };
            }
            else
            {
                Grd_TaxType.DataSource = ds;
            }
            Grd_TaxType.DataBind();
        }
        /// <summary>
        /// GL_PAYSECTION is bound as both display text and value; Columns[name].ToString() yields
        /// the column name. If the first table has no rows, nothing is bound and SelectedItem stays
        /// null, which is why Page_Load checks it before splitting.
        /// </summary>
        public void PaymendddBind()
        {
            DataSet ds1 = (DataSet)tp.PaymentSection().GetMaster();
            if (ds1.Tables[0] != null && ds1.Tables[0].Rows.Count > 0)
            {
                Paymentdd.DataSource = ds1;
                Paymentdd.DataTextField = ds1.Tables[0].Columns["GL_PAYSECTION"].ToString();
                Paymentdd.DataValueField = ds1.Tables[0].Columns["GL_PAYSECTION"].ToString();
                Paymentdd.DataBind();
                SplitCodeDesc();               
            }
        }

        /// <summary>
        /// Needs a selected item. The text is split on every "-" and only the first two pieces are
        /// kept: "12-Services" gives Code "12" and Desc "Services", while "12-A-B" gives Desc "A".
        /// Text without a "-" yields one piece, so ElementAt(1) throws ArgumentOutOfRangeException.
        /// </summary>
        public void SplitCodeDesc()
        {
            value = Paymentdd.SelectedItem.Text;
            PaySecTB.Text = "";
            Paymentdd.Text = "";
            string[] stringSeparators = new string[] { "-" };
            var result = value.Split(stringSeparators, StringSplitOptions.None);
            Code = result.ElementAt(0);
            Desc = result.ElementAt(1);
            Paymentdd.Text = Code;
            PaySecTB.Text = Desc;
        }

        /// <summary>
        /// The split must run before the rebind, because the grid query reads the code from
        /// Paymentdd.Text.
        /// </summary>
        protected void Paymentdd_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            SplitCodeDesc();
            Grd_TaxTypeBind();
            
        }

        protected void Grd_TaxType_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (!IsPostBack)
            {
                Grd_TaxType.DataSource = new string[] { };
            }
        }
        /// <summary>
        /// Returns false if any check fails. Each failing check overwrites lblMessage, so the text
        /// of the last failure is the one shown. The date checks run last and can still turn a true
        /// result false.
        /// </summary>
        public bool Validations()
        {           
            bool val = true;
            if (Grd_TaxType.Items.Count == 0)
            {
                Utilities.SetMessage(lblMessage, "There is no any WHT type." + "" + "Please first define WHT type for " + "" +
                    Paymentdd.Text + "" + "section.", iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                val = false;
            }

            // The loop stops at the first checked row and resets val to true, clearing the "Select
            // WHT Type." error set by unchecked rows before it. With no rows the loop is skipped,
            // and the empty-grid result stands.
            foreach (Telerik.Web.UI.GridDataItem item in Grd_TaxType.MasterTableView.Items)
            {
                CheckBox chkHeader = item.FindControl("CheckBox1") as CheckBox;
                if (chkHeader.Checked)
                {
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    val = true;
                    break;
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Select WHT Type.", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    val = false;
                }
            }
            // SelectedDate is a nullable DateTime whose ToString returns an empty string when no
            // date is picked. Equal dates pass; a from-date later than the to-date fails.
            if (FromDate.SelectedDate.ToString() == "" || ToDate.SelectedDate.ToString() == "")
            {
                Utilities.SetMessage(lblMessage, " Please select Date!", iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                val = false;
            }
            else if (!(FromDate.SelectedDate.ToString() == "") && !(ToDate.SelectedDate.ToString() == ""))
            {
                DateTime dt111 = DateTime.Parse(FromDate.SelectedDate.ToString()); DateTime dt1 = Convert.ToDateTime(ToDate.SelectedDate.ToString());
                if (dt111 > dt1)
                {
                    Utilities.SetMessage(lblMessage, " Please select valid Dates!", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    val = false;
                }

            }
            return val;
        }

        public void SrchExp()
        {
            try
            {
                // Nothing is queried unless Validations passes, and any exception below is caught
                // and its message shown.
                bool validcheck = Validations();
                if (validcheck)
                {
                    string d = "";
                    string e1 = "";
                    string m = "";
                    string p = "";
                    string r = "";
                    string[] q;
                    string wt = "";
                    string date = this.FromDate.SelectedDate.ToString();
                    string t_date = this.ToDate.SelectedDate.ToString();
                    if (this.FromDate != null && this.ToDate != null)
                    {
                        // SearchExpression is empty on entry, so the else branch runs, giving "
                        // (CHQ_DT >=@0 and CHQ_DT <=@1)" with the from and to dates as objList[0]
                        // and objList[1].
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {

                            SearchExpression = SearchExpression + " and (CHQ_DT >=@" + SearchIndex++ + " and CHQ_DT <=@" + SearchIndex++ + ")";
                            // The dd/MMM/yyyy format has no effect on a string argument, so this
                            // just parses the picker's ToString text back under the current
                            // culture.
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", date.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", t_date.ToString())));
                        }
                        else
                        {
                            SearchExpression = SearchExpression + " (CHQ_DT >=@" + SearchIndex++ + " and CHQ_DT <=@" + SearchIndex++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", date.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", t_date.ToString())));
                        }
                    }
                    if (COACode.Text != "")
                    {
                        string cd = COACode.Text;
                        // Dashes are removed from the account code before matching, so "01-02" is
                        // compared as "0102".
                        string update = System.Text.RegularExpressions.Regex.Replace(cd, "-", string.Empty);
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {

                           
                            SearchExpression = SearchExpression + " and (CHQ_PAID_TO =@" + SearchIndex++ + ")";                         
                            objList.Add(update);                          
                        }
                        else
                        {
                            SearchExpression = SearchExpression + " (CHQ_PAID_TO =@" + SearchIndex++ + ")";                         
                            objList.Add(update);                         
                        }
                    }
                    // Each checked row adds " CWD_WHT_TYPE =@n OR " to e1 and its ST_CODE to
                    // value, and p is then recomputed as value without its trailing comma.
                    foreach (Telerik.Web.UI.GridDataItem item in Grd_TaxType.MasterTableView.Items)
                    {
                        CheckBox chkHeader = item.FindControl("CheckBox1") as CheckBox;
                        if (chkHeader != null)
                        {
                            if (chkHeader.Checked)
                            {

                                d = item.GetDataKeyValue("ST_CODE").ToString();
                                e1 = e1 + " CWD_WHT_TYPE =@" + SearchIndex++ + "" + "" + " OR ";
                                value = (value + d) + ",";
                                p = value.Length > 0 ? value.Remove(value.Length - 1, 1) : string.Empty;
                            }
                        }
                    }
                    q = p.Split(',');
                    // q holds the checked codes in row order, matching the placeholders in e1.
                    // Removing the last three characters drops the final "OR ": with codes at @3
                    // and @4, wt becomes " CWD_WHT_TYPE =@3 OR  CWD_WHT_TYPE =@4 ".
                    wt = e1.Length > 0 ? e1.Remove(e1.Length - 3, 3) : string.Empty;
                    if (!string.IsNullOrEmpty(SearchExpression))
                    {
                        SearchExpression = SearchExpression + "and(" + wt + ")";
                        objList.AddRange(q);
                    }
                    else
                    {
                        SearchExpression = SearchExpression + "(" + wt + ")";
                        objList.AddRange(q);
                    }
                    DataSet nesting = (DataSet)_TCBL.NestedQueryTax(SearchExpression, objList.ToArray()).GetMaster();
                    if (nesting != null && nesting.Tables.Count > 0)
                        nesting.Tables[0].TableName = "Nested_Data1";
                    DataTable NestedDatatbl = new DataTable();
                    // A DataTable can belong to only one DataSet, so the nested result is copied
                    // before it is added to taxData as Nested_Data.
                    NestedDatatbl = nesting.Tables[0].Copy();
                    NestedDatatbl.TableName = "Nested_Data";
                    DateTime FromDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", date.ToString()));
                    DateTime ToDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", t_date.ToString()));
                    string snum= Sertb.Text;
                    string issuedate = Issuepickerdate.SelectedDate.ToString();
                    string signeddate = SignedDatepicker.SelectedDate.ToString();
                    DateTime doissue = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", issuedate.ToString()));
                    DateTime dosign = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", signeddate.ToString()));
                    string stitle = COATitle.Text;
                    string paysectitle = PaySecTB.Text;

                    DataSet taxData = (DataSet)_TCBL.TaxCrtRpt(SearchExpression, objList.ToArray()).GetMaster();
                    if (taxData.Tables[0].Rows.Count > 0)
                    {
                        if (taxData != null && taxData.Tables.Count > 0)
                            taxData.Tables[0].TableName = "TaxDataSet";
                        DataSet ds4 = new DataSet();
                        // A DataSet rejects duplicate table names, so the nested table is added
                        // only if none of that name is present.
                        if (!taxData.Tables.Contains("Nested_Data"))
                            taxData.Tables.Add(NestedDatatbl);
                        ReportDocument rd = new ReportDocument();
                        string csPath = Server.MapPath("~/Reports/MainReports/RptTaxCertificate42.rpt");
                        rd.Load(csPath);
                        rd.SetDataSource(taxData);
                        // Each parameter name must exist in the report file; an unknown name
                        // raises an exception, which the catch block shows as the message.
                        rd.SetParameterValue("FromDate", FromDate);
                        rd.SetParameterValue("ToDate", ToDate);
                        rd.SetParameterValue("Snum", snum);
                        rd.SetParameterValue("DateOfIssue", doissue);
                        rd.SetParameterValue("DateofSign", dosign);
                        rd.SetParameterValue("AccTitle", stitle);
                        rd.SetParameterValue("PaySecTitle", paysectitle);
                        // Only the GUID reaches the browser, passed to the client-side showAlert
                        // function, while the ReportDocument stays in session state under that
                        // key.
                        string filePath = Guid.NewGuid().ToString();
                        Session[filePath] = rd;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + filePath + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria.", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void PrintButton_Click(object sender, EventArgs e)
        {
            SrchExp();
        }
    }
}
