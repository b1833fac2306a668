/*
 * Builds a customer-ledger Crystal report from a date range, optional customer and cost-center
 * ranges, activity and active filters, a currency, and a set of column checkboxes. Page_Load fills
 * both currency combos on the first request and keeps the currency table in ViewState, where
 * GetSetvalue later looks up a currency code. On the PDF click, Validates runs first. Only if it
 * passes does GetSetvalue build two numbered-parameter filters, one for the period and one for
 * rows before the from-date. The report is then parameterised, sized from the chosen columns and
 * stored in session under a new GUID key.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
 using Telerik.Web;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using iSherp_Core;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using alroRex.UserControls.CheckLists;
using System.Text.RegularExpressions;
using iSherp_Core.AR.Reports.MainReports;
using  GLSetup.AR.Reports.MainReports;
using GLSetup;
using iSherp_Core.GL;
namespace alroRex.AR
{
public partial class CustomerLedger : System.Web.UI.Page
{
    /// <summary>
    /// Holds the ledger data for this request. The initializer leaves it as an empty DataSet with
    /// no tables until GetSetvalue replaces it with the business-layer result.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// A fresh report object per page instance. Only when a report is produced is it handed to
    /// Session, which lets it outlive the request.
    /// </summary>
    ReportDocument rd = new ReportDocument();

    /// <summary>
    /// Business object whose GetAllFcRateType result supplies the currency list bound in Page_Load.
    /// </summary>
    IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
    /// <summary>
    /// Backed by ViewState, so the currency table loaded on the first request is still there on
    /// postbacks, when GetSetvalue filters it. Returns null if nothing was stored under the key.
    /// </summary>
    public DataSet _dsReportingCurrency
    {
        get
        {
            if (ViewState["_dsReportingCurrency"] != null)
                return (DataSet)ViewState["_dsReportingCurrency"];
            else
                return null;
        }
        set { ViewState["_dsReportingCurrency"] = value; }
    }
    /// <summary>
    /// Business object whose ARCustomerLedger call runs the filters built in GetSetvalue.
    /// </summary>
    IBLCustomerLedger CL = new CustomerLedger_BL();

    //to get connection String in sql , when local
    string SqlConnStr = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
    /// <summary>
    /// The null-conditional operator gives null instead of throwing when the named connection
    /// string is absent from configuration.
    /// </summary>
    string OrclConnStr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



    /// <summary>
    /// These four codes are filled by the check-list handlers. Because ASP.NET creates a new page
    /// instance per request, they hold values only for the rest of the request in which the event
    /// fired.
    /// </summary>
    string acc_code = "";
    string acc_code1 = "";
    string cc_code = "";
    string cc_code1 = "";


    /// <summary>
    /// Subscriptions are attached in OnInit on every request because event delegates are not kept
    /// across postbacks. Attaching them this early means they exist before the user controls can
    /// raise setvalue during the postback.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        addEventHandlersCC();
        addEventHandlersCustomer();

    }
    /// <summary>
    /// Both customer pickers feed their own handler, one for each end of the range.
    /// </summary>
    void addEventHandlersCustomer()
    {


        FromCode.setvalue += From_Cust_TextChangedFrom;
        ToCode.setvalue += To_Cust_TextChangedTo;

    }
    /// <summary>
    /// The cast uses as, so if a sender other than a SupplierCheckList raised the event, sr would
    /// be null and the next line would throw. The handler copies the chosen code into acc_code1 and
    /// shows the chosen title beside the To picker.
    /// </summary>
    void To_Cust_TextChangedTo(object sender, EventArgs e)
    {

        alroRex.UserControls.CheckLists.SupplierCheckList sr = (sender as alroRex.UserControls.CheckLists.SupplierCheckList);

        acc_code1 = sr.Cstsup_code;

        ToTitle.Text = sr.Coa_title;

    }

    /// <summary>
    /// Mirror of the To handler for the lower end of the customer range: the code goes to acc_code
    /// and the title to FromTitle.
    /// </summary>
    void From_Cust_TextChangedFrom(object sender, EventArgs e)
    {

        alroRex.UserControls.CheckLists.SupplierCheckList  sr = (sender as alroRex.UserControls.CheckLists.SupplierCheckList );

   

        acc_code = sr.Cstsup_code;

        FromTitle.Text = sr.Coa_title;
    }

    /// <summary>
    /// Wires the two cost-center pickers the same way the customer pickers are wired.
    /// </summary>
    void addEventHandlersCC()
    {
        FromCostOfCenterCheckList.setvalue += From_CC_TextChangedFrom;
        ToCostOfCenterCheckList.setvalue += To_CC_TextChangedTo;
    }
    /// <summary>
    /// The To picker writes its code to cc_code and its title to titleToCC.
    /// </summary>
    void To_CC_TextChangedTo(object sender, EventArgs e)
    {

        alroRex.UserControls.CheckLists.CostOfCenterCheckList sr = (sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList);



        cc_code = sr.Coa_code;

        titleToCC.Text = sr.Coa_title;

    }

    /// <summary>
    /// The From picker writes its code to cc_code1 and its title to titleFromCC.
    /// </summary>
    void From_CC_TextChangedFrom(object sender, EventArgs e)
    {

        alroRex.UserControls.CheckLists.CostOfCenterCheckList sr = (sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList);
        cc_code1 = sr.Coa_code;
        titleFromCC.Text = sr.Coa_title;
    }


    /// <summary>
    /// Only the first GET sets defaults; postbacks rely on ViewState to keep control state and the
    /// cached currency table.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {


            // Both range pickers start disabled, matching the "all" choice of their radio lists.
            // The SelectedIndexChanged handlers turn them back on.
            FromCostOfCenterCheckList.modalEnabled(false);
            ToCostOfCenterCheckList.modalEnabled(false);

            titleFromCC.Enabled = false;
            titleToCC.Enabled = false;

            FromCode.modalEnabled(false);
            ToCode.modalEnabled(false);

            FromTitle.Enabled = false;
            ToTitle.Enabled = false;

            // The default period is the active month as reported by UXUtilities.
            FromDate.SelectedDate = UXUtilities.ActiveMonthStartDate;
            ToDate.SelectedDate = UXUtilities.ActiveMonthEndDate;


            // Stored through the ViewState-backed property so later postbacks can map a currency
            // title back to its code without another call.
            _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();

            // ddl_ValDE shows CR_TITLE and carries CR_CODE as its value. That value is what the
            // report's Currency parameter receives.
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddl_ValDE.DataSource = _dsReportingCurrency;
                ddl_ValDE.DataValueField = "CR_CODE";
                ddl_ValDE.DataTextField = "CR_TITLE";
                ddl_ValDE.DataBind();
                
            }

            // The "All" entry is inserted at index 0 after binding. GetSetvalue treats index 0 as
            // no currency filter, so any item added before it would shift that meaning.
            RadComboBoxItem listItem;
            listItem = new RadComboBoxItem("--All Currencies--");
            ddl_ValDE.Items.Insert(0, listItem);

            // ColumnName-based ToString returns "CR_TITLE" for both fields, so this combo's value
            // and text are both the currency title. SelectedIndex is set before DataBind.
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddl_ValSR.DataSource = _dsReportingCurrency.Tables[0];
                ddl_ValSR.DataTextField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                ddl_ValSR.DataValueField = _dsReportingCurrency.Tables[0].Columns["CR_TITLE"].ToString();
                ddl_ValSR.SelectedIndex = 0;
                ddl_ValSR.DataBind();
            }
        }

    }

    protected void RBActive_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Value "0" means all cost centers. It disables both pickers and title boxes and blanks their
    /// text, so GetSetvalue and the report see empty cost-center inputs. Any other value enables
    /// the pickers without clearing them.
    /// </summary>
    protected void Costcenter_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (Costcenter.SelectedValue == "0")
        {
            FromCostOfCenterCheckList.modalEnabled(false);
            ToCostOfCenterCheckList.modalEnabled(false);

            titleFromCC.Enabled = false;
            titleToCC.Enabled = false;

            titleFromCC.Text = "";
            titleToCC.Text = "";

            FromCostOfCenterCheckList.Text = "";
            ToCostOfCenterCheckList.Text = "";
        }

        else
        {
            FromCostOfCenterCheckList.modalEnabled(true);
            ToCostOfCenterCheckList.modalEnabled(true);

            titleFromCC.Enabled = true;
            titleToCC.Enabled = true;
        }
    }

    /// <summary>
    /// Same pattern for customers. "0" disables and clears both pickers and titles, any other value
    /// enables them. GetSetvalue adds a customer range only for value "1", and Validates demands
    /// both codes only then.
    /// </summary>
    protected void RbCustomer_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (RbCustomer.SelectedValue == "0")
        {
            FromCode.modalEnabled(false );
            ToCode.modalEnabled(false);

            FromTitle.Enabled = false;
            ToTitle.Enabled = false;

            FromCode.Text = "";

            ToCode.Text = "";
            FromTitle.Text = "";
            ToTitle.Text = "";
        }

        else
        {
            FromCode.modalEnabled(true);
            ToCode.modalEnabled(true);

            FromTitle.Enabled = true;
            ToTitle.Enabled = true;
        }
    }
    #region Extension
    /// <summary>
    /// Every failure, including exceptions thrown while building the data or the report, ends in
    /// the catch below, which logs it and shows its message in lblMessage.
    /// </summary>
    protected void btnPdf_Click(object sender, EventArgs e)
    {
        try
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;

            string showDisplayCurreny = "";

            int trueValuesCount = 0;
            // Validates shows its own message when it fails, so a false result simply skips report
            // building.
            bool validate = Validates();

            if (validate == true)
            {
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;

                // GetSetvalue either returns the business-layer DataSet or, after an exception,
                // the ds field unchanged. In that case ds has no tables, Tables[0] below throws,
                // and the outer catch replaces the message GetSetvalue had shown.
                ds = GetSetvalue();
                


                // A report is produced only when the main table has rows. Otherwise the "No record
                // Found" message appears.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string rptFileName = Server.MapPath("~/AR_REPORTS/MainReports/CustomerLedger.rpt");
                    rd.Load(rptFileName);
                    rd.SetDataSource(ds);
                    // Value is safe here because Validates rejects a null date on either picker.
                    rd.SetParameterValue("FromDate", FromDate.SelectedDate.Value.ToShortDateString());
                    rd.SetParameterValue("ToDate", ToDate.SelectedDate.Value.ToShortDateString());
                    rd.SetParameterValue("Currency", ddl_ValDE.SelectedValue);
                    // A blank picker is sent to the report as "****" rather than an empty string.
                    rd.SetParameterValue("FromCC", !string.IsNullOrWhiteSpace(FromCostOfCenterCheckList.Text) ?  FromCostOfCenterCheckList.Text : "****");
                    rd.SetParameterValue("ToCC", !string.IsNullOrWhiteSpace(ToCostOfCenterCheckList.Text) ? ToCostOfCenterCheckList.Text:"****");

                    rd.SetParameterValue("FromCustomer", !string.IsNullOrWhiteSpace( FromCode.Text) ? FromCode.Text:"****");
                    rd.SetParameterValue("ToCustomer", !string.IsNullOrWhiteSpace(ToCode.Text) ? ToCode.Text:          "****");
                    rd.SetParameterValue("USER", UXUtilities.User_ID);

                    rd.SetParameterValue("Footer", UXUtilities.RptCurrencyFooter);
                    rd.SetParameterValue("CBSummary", CBSummary.Checked);
                    rd.SetParameterValue("CBTransactionType", CBTransactionType.Checked);
                    rd.SetParameterValue("CBDocNum", CBDocNum.Checked);
                    rd.SetParameterValue("CBValueSaleTax", CBValueSaleTax.Checked);
                    rd.SetParameterValue("CBInvoice", CBInvoice.Checked);
                    rd.SetParameterValue("CBWHT", CBWHT.Checked);
                    rd.SetParameterValue("CBDiscount", CBDiscount.Checked);
                    rd.SetParameterValue("CBSaleTax", CBSaleTax.Checked);
                    rd.SetParameterValue("CBNetAmt", CBNetAmt.Checked);
                    rd.SetParameterValue("CBFurtherTax", CBFurtherTax.Checked);

                    // The report parameter singlerecord takes the state of CBCustomer.
                    rd.SetParameterValue("singlerecord", CBCustomer.Checked);
                    rd.SetParameterValue("CompanyName", UXUtilities.Company_Name);

                    // Joins the eight column flags in a fixed order, for example
                    // "True,False,True,False,False,False,True,False". The report receives this as
                    // DisplayCurrency.
                    showDisplayCurreny += CBTransactionType.Checked.ToString() + "," + CBDocNum.Checked.ToString() + "," + CBValueSaleTax.Checked.ToString() + ","
                                                   + CBWHT.Checked.ToString() + "," + CBDiscount.Checked.ToString() + ","
                                                    + CBSaleTax.Checked.ToString() + "," + CBNetAmt.Checked.ToString() + "," + CBFurtherTax.Checked.ToString();



                    rd.SetParameterValue("DisplayCurrency", showDisplayCurreny);
                    // Only "True" contains a capital T, so this counts the checked boxes among the
                    // eight. The example string above gives 3.
                    trueValuesCount = showDisplayCurreny.Count(ch => ch == 'T');


                    // The flags are read into locals because they feed both the report parameters
                    // and the width calculation further down.
                    bool transactionTpe = CBTransactionType.Checked;
                    bool docNum = CBDocNum.Checked;
                    bool valueSale = CBValueSaleTax.Checked;
                    bool WHT = CBWHT.Checked;
                    bool Discount = CBDiscount.Checked;
                    bool saleTax = CBSaleTax.Checked;
                    bool netAmount = CBNetAmt.Checked;
                    bool furtherTax = CBFurtherTax.Checked;

                    rd.SetParameterValue("Transtype", transactionTpe);
                    rd.SetParameterValue("DocNo", docNum);
                    rd.SetParameterValue("ValueSale", valueSale);
                    rd.SetParameterValue("WHTTax", WHT);
                    rd.SetParameterValue("Dscnt", Discount);
                    rd.SetParameterValue("SalesTax", saleTax);


                    rd.SetParameterValue("NetAmnt", netAmount);
                    rd.SetParameterValue("FrthrTax", furtherTax);

                    // ddl_ValSR holds the currency titles bound in Page_Load. The branches below
                    // set five CRYntext slots plus ddl_ValSR from the selected index.
                    if (ddl_ValSR.Items.Cast<RadComboBoxItem>().Count() > 0)
                    {

              
                        string txtValue = "";
                        string cr1 = "";
                        string cr2 = "";
                        string cr3 = "";
                        string cr4 = "";
                        string cr5 = "";
                        DataTable dt = new DataTable();


                        // For indexes 0 to 4 the effect is the same. Slot index+1 gets the
                        // selected title, the other four get "empty", and ddl_ValSR gets the
                        // title. With index 2, for example, CRY3text is the title and CRY1text,
                        // CRY2text, CRY4text and CRY5text are "empty".
                        if (ddl_ValSR.SelectedIndex == 0)
                        {
                            if (ddl_ValSR.SelectedIndex == 0)
                            {
                                cr1 = ddl_ValSR.SelectedValue;
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }

                        else if (ddl_ValSR.SelectedIndex == 1)
                        {
                            if (ddl_ValSR.SelectedIndex == 0)
                            {
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                cr2 = ddl_ValSR.SelectedValue;
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }
                        else if (ddl_ValSR.SelectedIndex == 2)
                        {
                            if (ddl_ValSR.SelectedIndex == 0)
                            {
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                cr3 = ddl_ValSR.SelectedValue;
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }
                        else if (ddl_ValSR.SelectedIndex == 3)
                        {
                            if (ddl_ValSR.SelectedIndex == 0)
                            {
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                cr4 = ddl_ValSR.SelectedValue;
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }
                        else if (ddl_ValSR.SelectedIndex == 4)
                        {
                            if (ddl_ValSR.SelectedIndex == 0)
                            {
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                cr5 = ddl_ValSR.SelectedValue;
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }
                        else if (ddl_ValSR.SelectedIndex == 5)
                        {
                            if (ddl_ValSR.SelectedIndex == 1)
                            {
                                rd.SetParameterValue("CRY1text", (cr1));
                                rd.SetParameterValue("ddl_ValSR", (cr1));
                            }
                            else { rd.SetParameterValue("CRY1text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 2)
                            {
                                rd.SetParameterValue("CRY2text", (cr2));
                                rd.SetParameterValue("ddl_ValSR", (cr2));
                            }
                            else { rd.SetParameterValue("CRY2text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 3)
                            {
                                rd.SetParameterValue("CRY3text", (cr3));
                                rd.SetParameterValue("ddl_ValSR", (cr3));
                            }
                            else { rd.SetParameterValue("CRY3text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 4)
                            {
                                rd.SetParameterValue("CRY4text", (cr4));
                                rd.SetParameterValue("ddl_ValSR", (cr4));
                            }
                            else { rd.SetParameterValue("CRY4text", "empty"); }

                            if (ddl_ValSR.SelectedIndex == 5)
                            {
                                rd.SetParameterValue("CRY5text", (cr5));
                                rd.SetParameterValue("ddl_ValSR", (cr5));
                            }
                            else { rd.SetParameterValue("CRY5text", "empty"); }

                        }

                    }

                    // The report gets the combo's display text, so with no currency filter it
                    // shows "--All Currencies--". The Currency parameter set earlier took
                    // SelectedValue instead.
                    String FCText ="";
                  FCText = ddl_ValDE.Text;
                    rd.SetParameterValue("ddl_ValDE", FCText);



                    // Width grows by 100 for each optional column on top of a 400 base. With three
                    // columns checked it is 400 + 300 = 700, and with all eight it is 1200.
                    int tableWidth = 400;
                    tableWidth += (transactionTpe ? 100 : 0) +
                                      (docNum ? 100 : 0) +
                                      (valueSale ? 100 : 0) +
                                      (WHT ? 100 : 0) +
                                      (Discount ? 100 : 0) +
                                      (saleTax ? 100 : 0) +
                                      (netAmount ? 100 : 0) +
                                      (furtherTax ? 100 : 0);







                    System.Drawing.Printing.PrinterSettings pgs = new System.Drawing.Printing.PrinterSettings();

                    // Only the base width of 400, with no optional column checked, stays at or
                    // below 450 and gives a title width of 1. A single checked column makes 500,
                    // which gives 1.5.
                    rd.SetParameterValue("TitleWidth", (tableWidth <= 450 ? 1 : 1.5));

                    // A new PrinterSettings picks up the machine's default printer name.
                    System.Drawing.Printing.PrinterSettings name = new System.Drawing.Printing.PrinterSettings();

                    pgs.PrinterName = name.PrinterName;
                    // When the default-printer name comes back as this message, the name
                    // DummyCRPrinter is used so the page settings below have a printer to attach
                    // to.
                    if (name.PrinterName == "Default printer is not set.")
                        pgs.PrinterName = "DummyCRPrinter";
                    System.Drawing.Printing.PageSettings pg = new System.Drawing.Printing.PageSettings(pgs);

                    // System.Drawing paper sizes are in hundredths of an inch. Width follows
                    // tableWidth, and height is 700 up to a width of 800 and 900 above it. For
                    // example, 700 wide gives 700 × 700, while 1200 wide gives 1200 × 900.
                    pg.PaperSize = new System.Drawing.Printing.PaperSize("PageSize", tableWidth, tableWidth <= 800 ? 700 : 900);
                    pg.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                    // Margins are left, right, top and bottom, also in hundredths of an inch.
                    pg.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                    pg.Landscape = true;
                    // Dissociating the page size from the printer's paper lets the custom size
                    // above apply regardless of what the printer supports.
                    rd.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                    rd.PrintOptions.CopyFrom(pgs, pg);

                    // The GUID prefix makes each generated report's session key unique, so several
                    // reports in one session do not overwrite each other.
                    string Rpttitle = System.Guid.NewGuid().ToString() + "-" + "Customer Ledger";
                    Session[Rpttitle] = rd;
                    // The key is passed to the client-side showAlert function. It is the only link
                    // between this response and the ReportDocument stored in session.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + Rpttitle + "');", true);
                }
                else
                {
                    // Reached when validation passed but the query returned no rows in its first
                    // table.
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
            lblMessage.Visible = true;
            imgerror.Visible = true;
        }

    }




    DataSet GetSetvalue()
    {

        string condition;
        List<object> propertyValue;
        int valueCounter;

        string cstsupCode1;
        string cstsupCode2;
        string CENTER_CODE;
        string CENTER_CODE2;

        string cstsupCodeSupp1;

        try
        {
            condition = string.Empty;
            propertyValue = new List<object>();
            valueCounter = 0;
            cstsupCode1 = "";
            cstsupCode2 = "";
            CENTER_CODE = "";
            CENTER_CODE2 = "";

            cstsupCodeSupp1 = "";

            string txtcurrencyCode = "";

 

            string conditionSub = string.Empty;
            List<object> propertyValueSub = new List<object>();
            int valueCounterSub = 0;

            #region Init



            // With CBActivity checked, rows whose ID_NETAMT is zero are left out of both filters.
            if (CBActivity.Checked == true)
            {
                condition += "  (ID_NETAMT !=@" + (valueCounter++) + ")";
                propertyValue.Add(Convert.ToDecimal( "0"));

                conditionSub += "  (ID_NETAMT !=@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(Convert.ToDecimal("0"));

            }

            // RBActive value "0" applies no Cst_active filter. Any other value is compared as a
            // string against Cst_active.
            if (RBActive.SelectedValue != "0")
            {
                if (!string.IsNullOrEmpty(condition))
                {
                    condition += " and (Cst_active =@" + (valueCounter++) + ")";
                    propertyValue.Add(RBActive.SelectedValue.ToString());


                    conditionSub += " and (Cst_active =@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(RBActive.SelectedValue.ToString());
                }
                else
                {
                    condition += " (Cst_active =@" + (valueCounter++) + ")";
                    propertyValue.Add(RBActive.SelectedValue.ToString());

                    conditionSub += "(Cst_active =@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(RBActive.SelectedValue.ToString());
                }
            }

            // Site and company filters are always added, so condition and conditionSub are never
            // empty from here on.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and (IM_SITE_CODE =@" + (valueCounter++) + ")";
                propertyValue.Add(UXUtilities.SiteCode);

                conditionSub += " and (IM_SITE_CODE =@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(UXUtilities.SiteCode);
            }
            else
            {
                condition += " (IM_SITE_CODE =@" + (valueCounter++) + ")";
                propertyValue.Add(UXUtilities.SiteCode);

                conditionSub += " (IM_SITE_CODE =@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(UXUtilities.SiteCode);
            }

            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and (IM_CO_CODE =@" + (valueCounter++) + ")";
                propertyValue.Add(UXUtilities.CompanyCode);

                conditionSub += " and (IM_CO_CODE =@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(UXUtilities.CompanyCode);
            }
            else
            {
                condition += " (IM_CO_CODE =@" + (valueCounter++) + ")";
                propertyValue.Add(UXUtilities.CompanyCode);

                conditionSub += " (IM_CO_CODE =@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(UXUtilities.CompanyCode);
            }



            // Index 0 is the "--All Currencies--" item inserted in Page_Load, so no currency
            // filter is added for it.
            int ddlValDEIndex = ddl_ValDE.SelectedIndex;
            if (ddlValDEIndex.ToString() != "0")
            {
                // The selected title is matched against the cached table, with single quotes
                // doubled for the DataView expression. If no row matches, Rows[0] throws and the
                // catch below reports the error. The code found is what both filters compare
                // against IM_CURR_CODE.
                _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_ValDE.SelectedItem.Text.Replace("'", "''") + "'";
                DataTable dt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                txtcurrencyCode = dt.Rows[0]["CR_CODE"].ToString();

                if (!string.IsNullOrEmpty(condition))
                {
                    condition += " and (IM_CURR_CODE =@" + (valueCounter++) + ")";
                    propertyValue.Add(txtcurrencyCode);

                    conditionSub += " and (IM_CURR_CODE =@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(txtcurrencyCode);
                }
                else
                {
                    condition += " (IM_CURR_CODE =@" + (valueCounter++) + ")";
                    propertyValue.Add(txtcurrencyCode);

                    conditionSub += " (IM_CURR_CODE =@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(txtcurrencyCode);
                }
            }


    
        // The customer range applies only when RbCustomer is "1".
        if (RbCustomer.SelectedValue == "1")
        {

                // Hyphens are stripped from both codes before they become bounds, and both ends of
                // the range are inclusive. Validates compares the codes with their hyphens still
                // in place.
                string ACCODE = FromCode.Text;
                ACCODE = Regex.Replace(ACCODE, "-", string.Empty); 

             
                string ACCODE2 = ToCode.Text;
                ACCODE2 = Regex.Replace(ACCODE2, "-", string.Empty);

                if (!string.IsNullOrEmpty(condition))
                {
                    condition += " and (IM_CUST_CODE  >=@" + (valueCounter++) + " and IM_CUST_CODE <=@" + (valueCounter++) + ")";
                    propertyValue.Add(ACCODE);
                    propertyValue.Add(ACCODE2);

                    conditionSub += " and (IM_CUST_CODE  >=@" + (valueCounterSub++) + " and IM_CUST_CODE <=@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(ACCODE);
                    propertyValueSub.Add(ACCODE2);
                }
                else
                {
                    condition += "  (IM_CUST_CODE  >=@" + (valueCounter++) + " and IM_CUST_CODE <=@" + (valueCounter++) + ")";
                    propertyValue.Add(ACCODE);
                    propertyValue.Add(ACCODE2);


                    conditionSub += "  (IM_CUST_CODE  >=@" + (valueCounterSub++) + " and IM_CUST_CODE <=@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(ACCODE);
                    propertyValueSub.Add(ACCODE2);
                }
            }


            // The cost-center range works the same way: it applies only for Costcenter "1", with
            // hyphens stripped and both ends inclusive.
            if (Costcenter.SelectedValue == "1")
            {

                string centerCode = FromCostOfCenterCheckList.Text;
                centerCode = Regex.Replace(centerCode, "-", string.Empty);


                string centerCode2 = ToCostOfCenterCheckList.Text;
                centerCode2 = Regex.Replace(centerCode2, "-", string.Empty);

                if (!string.IsNullOrEmpty(condition))
                {
                    condition += " and (IM_COSTCNTR_CODE  >=@" + (valueCounter++) + " and IM_COSTCNTR_CODE <=@" + (valueCounter++) + ")";
                    propertyValue.Add(centerCode);
                    propertyValue.Add(centerCode2);

                    conditionSub += " and (IM_COSTCNTR_CODE  >=@" + (valueCounterSub++) + " and IM_COSTCNTR_CODE <=@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(centerCode);
                    propertyValueSub.Add(centerCode2);
                }
                else
                {
                    condition += "  (IM_COSTCNTR_CODE  >=@" + (valueCounter++) + " and IM_COSTCNTR_CODE <=@" + (valueCounter++) + ")";
                    propertyValue.Add(centerCode);
                    propertyValue.Add(centerCode2);


                    conditionSub += "  (IM_COSTCNTR_CODE  >=@" + (valueCounterSub++) + " and IM_COSTCNTR_CODE <=@" + (valueCounterSub++) + ")";
                    propertyValueSub.Add(centerCode);
                    propertyValueSub.Add(centerCode2);
                }
            }

            if (!string.IsNullOrEmpty(condition))
            {
                // The main query takes IM_DT between the two dates inclusively. conditionSub gets
                // only IM_DT strictly before the from-date, for the opening balance.
                condition += " and (IM_DT >=@" + (valueCounter++) + " and IM_DT <=@" + (valueCounter++) + ")";
                // Each date round-trips through its string form and back via Convert.ToDateTime
                // under the current culture. The time part of the picker value carries through
                // into the bound.
                propertyValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));
                propertyValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));

    


                conditionSub += " and (IM_DT <@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));

            }
            else
            {
                condition += "  (IM_DT >=@" + (valueCounter++) + " and IM_DT <=@" + (valueCounter++) + ")";
                propertyValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));
                propertyValue.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));

             

                conditionSub += " (IM_DT <@" + (valueCounterSub++) + ")";
                propertyValueSub.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));
            }

            
            // Both filter pairs go to the business layer in one call. The first table of the
            // result is renamed so the report, which receives the whole DataSet, sees it under
            // RptCusomerLedger.
            ds = (DataSet)CL.ARCustomerLedger(condition, propertyValue.ToArray(), conditionSub, propertyValueSub.ToArray()).GetMaster();

            if (ds != null && ds.Tables.Count > 0)
            ds.Tables[0].TableName = "RptCusomerLedger";

        }

        catch (Exception ex)
        {
            // Errors here are logged and shown but not rethrown, so the caller still gets a
            // DataSet: whatever ds held at that moment.
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
            lblMessage.Visible = true;
            imgerror.Visible = true;

        }




        #endregion


        return ds;


    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first failure: missing dates, a from-date after
    /// the to-date, a reversed customer range, then missing customer or cost-center codes. Each
    /// failure sets lblMessage and returns false. An exception inside the checks is logged and
    /// shown, but Validate keeps its value.
    /// </summary>
    private bool Validates()
    {
        bool Validate = true;



        string accountFrom = FromCode.Text;
        string accountTo = ToCode.Text;
        // string.Compare gives a positive number when the from-code sorts after the to-code under
        // the current culture. Two empty codes compare as 0 and pass. The check runs even when
        // RbCustomer is "0", when both fields have been cleared.
        int cdecl = string.Compare(accountFrom, accountTo);

        int valueCounter = 0;
        int valueCounterSub = 0;

        try
        {

            // A null nullable DateTime prints as an empty string. The second branch therefore
            // catches either picker being empty, and the first only repeats its message when both
            // are.
            if (FromDate.SelectedDate == null && ToDate.SelectedDate == null && FromDate.SelectedDate.ToString() == "" && ToDate.SelectedDate.ToString() == "")
            {
                Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                Validate = false;
            }
            else if (FromDate.SelectedDate == null || ToDate.SelectedDate == null || FromDate.SelectedDate.ToString() == "" || ToDate.SelectedDate.ToString() == "")
            {
                Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                Validate = false;
            }

            else if (FromDate.SelectedDate != null && ToDate.SelectedDate != null && FromDate.SelectedDate > ToDate.SelectedDate)
            {
                Utilities.SetMessage(lblMessage, " Please Enter Valid Date ", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                Validate = false;
            }
            else if (cdecl >=1)
            {
                Utilities.SetMessage(lblMessage, "You have inserted wrong range of Customer", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Validate = false;
            }
            else if (((RbCustomer.SelectedValue == "1") && (FromCode.Text == "" || ToCode.Text == "")))
            {
                Utilities.SetMessage(lblMessage, "Please Select Customer.", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Validate = false;
            }
           
            else if (((Costcenter.SelectedValue == "1") && (FromCostOfCenterCheckList.Text == "" || ToCostOfCenterCheckList.Text  == "")))
            {
                Utilities.SetMessage(lblMessage, "Please Select Cost Center.", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                Validate = false;
            }
        }
        catch (Exception ex)
           {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
            lblMessage.Visible = true;
            imgerror.Visible = true;
           }
        return Validate;


           }

    /// <summary>
    /// In summary mode only WHT and Invoice stay editable. The detail-column boxes are disabled but
    /// not unchecked, so their current Checked values still reach the report parameters and the
    /// width calculation. Turning summary off re-enables all nine.
    /// </summary>
    protected void CBSummary_CheckedChanged(object sender, EventArgs e)
    {
        if (CBSummary.Checked == true)
        {
            CBWHT.Enabled = true;
            CBInvoice.Enabled = true;
            CBTransactionType.Enabled = false;
            CBDocNum.Enabled = false;
            CBValueSaleTax.Enabled = false;
            CBDiscount.Enabled = false;
            CBSaleTax.Enabled = false;
            CBNetAmt.Enabled = false;
            CBFurtherTax.Enabled = false;

        }
        else
        {
            CBWHT.Enabled = true;
            CBInvoice.Enabled = true;
            CBTransactionType.Enabled = true;
            CBDocNum.Enabled = true;
            CBValueSaleTax.Enabled = true;
            CBDiscount.Enabled = true;
            CBSaleTax.Enabled = true;
            CBNetAmt.Enabled = true;
            CBFurtherTax.Enabled = true;

        }
    }
    #endregion
}
}
