/*
 * Produces a withholding-tax certificate report for a payment section, a date range, an optional
 * supplier and one or more ticked WHT types. On the first request the payment-section combo is
 * filled, and its selected text is split into a code and a description. The grid of tax types for
 * that code is then bound, and changing the section repeats the split and the rebind. Printing
 * checks the grid ticks and the dates, then builds two filter strings with numbered placeholders:
 * one for nested detail rows, and one for the main certificate rows that is also limited to the
 * current company and site. The nested table is added to the main data set, the report receives
 * both tables plus header parameters, and it is stored in session under a GUID key that is passed
 * to the client-side showAlert.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using iSherp_Core.AP;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.SessionState;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.DL;
using GLSetup;




namespace alroRex.AP
{
    public class AP_TaxCertificate42 : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer objects created with each page instance: _TCBL supplies the tax types for
        /// a section, tp the payment sections, and tc the certificate data.
        /// </summary>
        IBLWithHoldingTax _TCBL = new WithHoldingTax();
        iSherp_Core.AP.Reports.MainReports.IBLTaxPaymentReceiptChallan tp = new GLSetup.AP.Reports.Setup_Reports.TaxPaymentReceiptChallan();

        iSherp_Core.AP.Reports.MainReports.IBLAP_TaxCertificate42 tc = new GLSetup.AP.Reports.MainReports.AP_TaxCertificate42();
        /// <summary>
        /// value is shared: SplitCodeDesc stores the selected item text in it, and SrchExp uses it
        /// to gather ticked WHT codes separated by commas. Code and Desc hold the two parts taken
        /// from the split.
        /// </summary>
        string value;
        string Code;
        string Desc;
        #region WebControls
        protected Button PrintButton;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected RadComboBox Paymentdd;
        protected TextBox PaySecTB;
         protected Label Label1;
         protected Telerik.Web.UI.RadDatePicker FromDate;
         protected Label Label3;
         protected Telerik.Web.UI.RadDatePicker ToDate;
         protected Telerik.Web.UI.RadGrid Grd_TaxType;
         protected System.Web.UI.WebControls.Label LblCode;
         protected UserControls.CheckLists.SupplierCheckList COACode;
         protected System.Web.UI.WebControls.Label LblTitle;
         protected System.Web.UI.WebControls.TextBox COATitle;
         protected override void OnInit(EventArgs e)
         {
             addEventHandlersCOA();
         }
         private void addEventHandlersCOA()
         {
             COACode.setvalue += new EventHandler(VD_COA_TextChangedFrom);
         }
         /// <summary>
         /// Copies the chosen supplier's title into COATitle, whose text is later sent to the
         /// report as the AccTitle parameter.
         /// </summary>
         protected void VD_COA_TextChangedFrom(object sender, EventArgs e)
         {
             UserControls.CheckLists.SupplierCheckList COAUC = sender as UserControls.CheckLists.SupplierCheckList;
             COATitle.Text = COAUC.Coa_title;
             TextBox txtsvd = (TextBox)this.FindControl("COATitle");
         }
         protected Label Serlbl;
         protected TextBox Sertb;
         protected Label Issuelbl;
         protected Telerik.Web.UI.RadDatePicker Issuepickerdate;
         protected Label Label;
         protected Telerik.Web.UI.RadDatePicker SignedDatepicker;
         protected CheckBox TempTaxTB;
         #endregion
        #region Events

        /// <summary>
        /// On the first request PaymendddBind already calls SplitCodeDesc when rows exist; the
        /// SelectedItem check guards the second call, because SplitCodeDesc reads SelectedItem.Text
        /// directly.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {   
                PaymendddBind();
                Issuepickerdate.SelectedDate = DateTime.Now;
                SignedDatepicker.SelectedDate = DateTime.Now;
                if (Paymentdd.SelectedItem != null)
                    SplitCodeDesc();
                Grd_TaxTypeBind();
            }
        }
        /// <summary>
        /// Re-splitting before the rebind matters because Grd_TaxTypeBind reads Paymentdd.Text,
        /// which SplitCodeDesc reduces to the section code alone.
        /// </summary>
        protected void Paymentdd_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            SplitCodeDesc();
            Grd_TaxTypeBind();
        }
        /// <summary>
        /// Uses the combo's current Text, normally the code set by SplitCodeDesc, to fetch tax
        /// types. A null result binds an empty array, so the grid shows no rows instead of failing.
        /// </summary>
        public void Grd_TaxTypeBind()
        {
            string text = Paymentdd.Text;
            DataSet dsFillGrid = (DataSet)_TCBL.SupplierType(text).GetMaster();
            if (dsFillGrid != null)
                Grd_TaxType.DataSource = dsFillGrid;
            else
                Grd_TaxType.DataSource = new string[] { };
            Grd_TaxType.DataBind();
        }
        public void PaymendddBind()
        {
            // Both the display text and the value of each item come from the GL_PAYSECTION column,
            // so the full section string is what SplitCodeDesc later splits.
            DataSet dsFillScheduledropdown = (DataSet)tp.PaymentSection().GetMaster();
            if (dsFillScheduledropdown.Tables[0] != null && dsFillScheduledropdown.Tables[0].Rows.Count > 0)
            {
                Paymentdd.DataSource = dsFillScheduledropdown;
                Paymentdd.DataTextField = dsFillScheduledropdown.Tables[0].Columns["GL_PAYSECTION"].ToString();
                Paymentdd.DataValueField = dsFillScheduledropdown.Tables[0].Columns["GL_PAYSECTION"].ToString();
                Paymentdd.DataBind();
                SplitCodeDesc();
            }
        }
        /// <summary>
        /// Splits on both '-' and ' '; token 0 becomes the code and token 3 the description.
        /// Example: "153-1 a Goods" gives 153, 1, a, Goods, so Code is "153" and Desc is "Goods". A
        /// text with fewer than four tokens makes ElementAt throw, and only one word of a longer
        /// description is kept.
        /// </summary>
        public void SplitCodeDesc()
        {
            value = Paymentdd.SelectedItem.Text;
            PaySecTB.Text = "";
            Paymentdd.Text = "";
            string[] Code1Code2Code3Code4Desc = null;
            Code1Code2Code3Code4Desc = value.Split('-', ' ');
            Code = Code1Code2Code3Code4Desc.ElementAt(0);
            Desc = Code1Code2Code3Code4Desc.ElementAt(3);
            Paymentdd.Text = Code;
            PaySecTB.Text = Desc;
        }
        /// <summary>
        /// Supplies an empty source only on the first request; on postbacks nothing is assigned
        /// here, and the grid is filled by Grd_TaxTypeBind.
        /// </summary>
        protected void Grd_TaxType_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (!IsPostBack)
            {
                Grd_TaxType.DataSource = new string[] { };
            }
        }
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            SrchExp();
        }
        /// <summary>
        /// Builds both queries, fills the report and stores it; any exception inside is caught and
        /// its message shown in lblMessage.
        /// </summary>
        public void SrchExp()
        {
            try
            {
                bool retVal = Validations();
                    if (retVal)
                {

                    string vSrchExp = "";
                    string vSrchExp1 = "";
                    string whtTypeCode = "";
                    string value1 = "";
                    string[] whtTypeCodes = null;

                    string expstmtD1 = this.FromDate.SelectedDate.ToString();
                    string expstmtD2 = this.ToDate.SelectedDate.ToString();

                    string SearchExpression = string.Empty;
                    List<object> objList = new List<object>();
                    int SearchIndex = 0;
                    // SearchExpression is empty here, so the date filter starts the expression
                    // through the else branch.
                    if (this.FromDate != null && this.ToDate != null)
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression += " and (PAY_DT >=@" + SearchIndex++ + " and PAY_DT <=@" + SearchIndex++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD1.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD2.ToString())));
                        }
                        else
                        {
                            SearchExpression += " (PAY_DT >=@" + SearchIndex++ + " and PAY_DT <=@" + SearchIndex++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD1.ToString())));
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD2.ToString())));
                        }
                    }

                    // A supplier filter is an exact match on PAY_SUPPCODE, with dashes removed
                    // from the chosen code.
                    if (COACode.Text != "")
                    {
                        var cocode = COACode.Text;
                        string Title_COACode = System.Text.RegularExpressions.Regex.Replace(cocode, "-", String.Empty);
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression += " and (PAY_SUPPCODE =@" + SearchIndex++ + ")";

                            objList.Add(Title_COACode);
                        }
                        else
                        {
                            SearchExpression += " (PAY_SUPPCODE =@" + SearchIndex++ + ")";
                            objList.Add(Title_COACode);
                        }
                    }

                    // Each ticked row adds "PAYDTL_WHTTYPE =@n OR" with the next index and appends
                    // its ST_CODE to value, and value1 keeps the list without its last comma.
                    // Example: with two dates and a supplier, ticking codes X and Y gives @3 and
                    // @4, and value1 ends in "X,Y".
                    foreach (GridDataItem dataItem in Grd_TaxType.MasterTableView.Items)
                    {
                        CheckBox checkBox = dataItem.FindControl("CheckBox1") as CheckBox;
                        if (checkBox != null && checkBox.Checked)
                        {
                            whtTypeCode = dataItem.GetDataKeyValue("ST_CODE").ToString();

                            vSrchExp += " PAYDTL_WHTTYPE =@" + SearchIndex++ + "".Trim() + " OR ";
                            value = value + whtTypeCode + ',';
                            value1 = value.Length > 0 ? value.Remove((value.Length - 1), 1) : string.Empty;
                        }
                    }
                    // Splitting value1 gives one code for each OR placeholder, and AddRange
                    // appends them in the order the indexes were handed out. Cutting the last
                    // three characters drops the trailing "OR " from the OR chain.
                    whtTypeCodes = value1.Split(',');
                    vSrchExp1 = vSrchExp.Length > 0 ? vSrchExp.Remove((vSrchExp.Length - 3), 3) : string.Empty;

                    if (!string.IsNullOrEmpty(SearchExpression))
                    {
                        SearchExpression = SearchExpression + "and("+vSrchExp1+")";
                        objList.AddRange(whtTypeCodes);
                    }
                    else
                    {
                        SearchExpression = SearchExpression + "(" + vSrchExp1 + ")";
                        objList.AddRange(whtTypeCodes);
                    }

                    // The detail table is copied and renamed AP_Nested_Data because a DataTable
                    // can belong to only one DataSet; the copy is free to be added to the main
                    // data set later.
                    DataSet Nested_Data1 = (DataSet)tc.NestedQueryTax(SearchExpression, objList.ToArray()).GetMaster();
                    if (Nested_Data1 != null && Nested_Data1.Tables.Count > 0)
                        Nested_Data1.Tables[0].TableName = "Nested_Data1";
                    DataTable Nested_Data = new DataTable();
                    Nested_Data = Nested_Data1.Tables[0].Copy();
                    Nested_Data.TableName = "AP_Nested_Data";

                    // These locals shadow the FromDate and ToDate control fields for the rest of
                    // the method, which is why the second filter refers to the controls through
                    // this.
                    var FromDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD1.ToString()));
                    var ToDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD2.ToString()));
                    var Snum = Sertb.Text;
                    var DtOfIssue = Issuepickerdate.SelectedDate;
                    var DtOfSigning = SignedDatepicker.SelectedDate;
                    // Issue and signing dates are round-tripped through strings in the same way as
                    // the range dates before they become report parameters.
                    var DateOfIssue = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DtOfIssue.ToString()));
                    var Dateofsigning = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DtOfSigning.ToString()));
                    var COATitle2 = COATitle.Text;
                    var PaySecTitle = PaySecTB.Text;



                    // The second filter counts placeholders from 0 again and puts company and site
                    // straight after the dates. A chosen supplier is therefore @4 and is matched
                    // against CST_CODE, and the first WHT type follows it.
                    string SearchExpression1 = string.Empty;
                    List<object> objList1 = new List<object>();
                    int SearchIndex1 = 0;
                    if (this.FromDate != null && this.ToDate != null)
                    {
                        if (!string.IsNullOrEmpty(SearchExpression1))
                        {
                            SearchExpression1 += " and (PAY_DT >=@" + SearchIndex1++ + " and PAY_DT <=@" + SearchIndex1++ + ")";
                            SearchExpression1 += " and (PAY_COCODE =@" + SearchIndex1++ + ")";
                            SearchExpression1 += " and (PAY_SITECODE =@" + SearchIndex1++ + ")";

                            objList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD1.ToString())));
                            objList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD2.ToString())));
                            objList1.Add(UXUtilities.CompanyCode);
                            objList1.Add(UXUtilities.SiteCode);
                        }
                        else
                        {
                            SearchExpression1 += " (PAY_DT >=@" + SearchIndex1++ + " and PAY_DT <=@" + SearchIndex1++ + ")";
                            SearchExpression1 += " and (PAY_COCODE =@" + SearchIndex1++ + ")";
                            SearchExpression1 += " and (PAY_SITECODE =@" + SearchIndex1++ + ")";

                            objList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD1.ToString())));
                            objList1.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", expstmtD2.ToString())));
                            objList1.Add(UXUtilities.CompanyCode);
                            objList1.Add(UXUtilities.SiteCode);
                        }
                    }

                    if (COACode.Text != "")
                    {
                        var cocode = COACode.Text;
                        string Title_COACode = System.Text.RegularExpressions.Regex.Replace(cocode, "-", String.Empty);
                        if (!string.IsNullOrEmpty(SearchExpression1))
                        {
                            SearchExpression1 += " and (CST_CODE =@" + SearchIndex1++ + ")";

                            objList1.Add(Title_COACode);
                        }
                        else
                        {
                            SearchExpression1 += " (CST_CODE =@" + SearchIndex1++ + ")";
                            objList1.Add(Title_COACode);
                        }
                    }

                    // vSrchExp and value are cleared so the codes gathered in the first loop are
                    // not repeated; value1 is rebuilt when any row is ticked.
                    vSrchExp = ""; value = "";
                    foreach (GridDataItem dataItem in Grd_TaxType.MasterTableView.Items)
                    {
                        CheckBox checkBox = dataItem.FindControl("CheckBox1") as CheckBox;
                        if (checkBox != null && checkBox.Checked)
                        {
                            whtTypeCode = dataItem.GetDataKeyValue("ST_CODE").ToString();

                            vSrchExp += " PAYDTL_WHTTYPE =@" + SearchIndex1++ + "".Trim() + " OR ";
                            value = value + whtTypeCode + ',';
                            value1 = value.Length > 0 ? value.Remove((value.Length - 1), 1) : string.Empty;
                        }
                    }
                    whtTypeCodes = value1.Split(',');
                    vSrchExp1 = vSrchExp.Length > 0 ? vSrchExp.Remove((vSrchExp.Length - 3), 3) : string.Empty;

                    if (!string.IsNullOrEmpty(SearchExpression1))
                    {
                        SearchExpression1 = SearchExpression1 +"and("+vSrchExp1+ ")";
                        objList1.AddRange(whtTypeCodes);
                    }
                    else
                    {
                        SearchExpression1 = SearchExpression1  + "(" +vSrchExp1+")";
                        objList1.AddRange(whtTypeCodes);
                    }



                    // The main certificate rows are fetched; the report is built only when the
                    // first table has rows, otherwise the no-record message is shown.
                    DataSet AP_TaxDataSet = (DataSet)tc.TaxCrtRpt(SearchExpression1, objList1.ToArray()).GetMaster();
                    if (AP_TaxDataSet.Tables[0].Rows.Count > 0)
                    {
                        if (AP_TaxDataSet != null && AP_TaxDataSet.Tables.Count > 0)
                            AP_TaxDataSet.Tables[0].TableName = "AP_TaxDataSet";

                        #region Exporting


                        DataSet ds = new DataSet();
                        // The detail table is added only when no table of that name exists, since
                        // adding a second table with the same name to a DataSet throws.
                        if (!AP_TaxDataSet.Tables.Contains("AP_Nested_Data"))
                        {
                            AP_TaxDataSet.Tables.Add(Nested_Data);
                        }


                        ReportDocument RPT = new ReportDocument();

                        string path = Server.MapPath("~/AP_REPORTS/MainReports/AP_TaxCertificate42.rpt");
                        RPT.Load(path);
                        RPT.SetDataSource(AP_TaxDataSet);
                        RPT.SetParameterValue("FromDate", FromDate);
                        RPT.SetParameterValue("ToDate", ToDate);
                        RPT.SetParameterValue("Snum", Snum);
                        RPT.SetParameterValue("DateOfIssue", DateOfIssue);
                        RPT.SetParameterValue("DateofSign", Dateofsigning);
                        RPT.SetParameterValue("AccTitle", COATitle2);
                        RPT.SetParameterValue("PaySecTitle", PaySecTitle);

                        // The key carries a readable suffix after the GUID; registering through
                        // ScriptManager also runs the script after a partial (UpdatePanel)
                        // postback.
                        string guid = Guid.NewGuid().ToString() + "-Tax Certificate 42";
                        Session[guid] = RPT;
                        ScriptManager.RegisterStartupScript(this, GetType(), "showAlert", "showAlert('" + guid + "');", true);

                        #endregion
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }

            }

            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Checks run in order, and each failing check sets the error message and false. An empty
        /// grid fails. Otherwise unticked rows set "Select WHT Type." until the first ticked row
        /// resets the result to true and stops the loop. Dates are checked last and can only turn
        /// the result to false.
        /// </summary>
        public bool Validations()
        {
            bool retVal = true;
            if (Grd_TaxType.Items.Count==0)
            {
                Utilities.SetMessage(lblMessage, "There is no any WHT type.Please first define WHT type for "+Paymentdd.Text+"section.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                retVal = false;
            }

            foreach (GridDataItem dataItem in Grd_TaxType.MasterTableView.Items)
            {
                CheckBox checkBox = dataItem.FindControl("CheckBox1") as CheckBox;
                if (checkBox.Checked)
                {
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    retVal = true;
                    break;
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Select WHT Type.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    retVal = false;
                }

            }
            // SelectedDate is a nullable DateTime, whose ToString returns "" when it has no value,
            // so this detects a missing date.
            if (FromDate.SelectedDate.ToString() == "" || ToDate.SelectedDate.ToString() == "")
            {
                Utilities.SetMessage(lblMessage, " Please select Date!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                retVal = false;
            }
            else if (FromDate.SelectedDate.ToString() != "" && ToDate.SelectedDate.ToString() != "")
            {
                // Both dates are parsed back from their string form so the order check compares
                // real dates; a From date later than the To date fails.
                DateTime FromDate1 = DateTime.Parse(FromDate.SelectedDate.ToString());
                DateTime ToDate1 = Convert.ToDateTime(ToDate.SelectedDate.ToString());
                if (FromDate1 > ToDate1)
                {
                    Utilities.SetMessage(lblMessage, " Please select valid Dates!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    retVal = false;
                }
            }
            return retVal;
        }
        #endregion
    }
}
