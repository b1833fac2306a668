/*
 * Shows a web form for an analysis-wise general-ledger report and, when asked, builds a Crystal
 * Reports document from filtered voucher rows. Page_Load uses UXUtilities.LedgerTypeAnalysisWise
 * to pick which one of five analysis filter panels is visible, and on first load only it fills the
 * voucher type, period and currency lists. Picker events copy a chosen code and title into fields
 * and title boxes, and radio handlers switch each picker between "all values" and "a range".
 * btnPdf_Click checks the period range, calls SeaExpStatement to build a parameterised filter and
 * fetch rows, and adds a masked account code to each row. It then sets the report's header, option
 * and currency parameters, sizes the page, and stores the finished report in Session under a new
 * GUID for client script to open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using GLSetup;
using Telerik.Web.UI;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using System.Linq;
using iSherp_Core;
using System.Web.UI.WebControls;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;

namespace alroRex.UserControls.ReportControl
{
    public class Analysis_Ledger : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected CustomButton btnPdf;
        protected System.Web.UI.WebControls.Panel Analy1;
        protected System.Web.UI.UpdatePanel updatepnl;
        /// <summary>
        /// Each analysis radio list works the same way. Value "0" means all values and disables the
        /// pickers; value "1" means a range and enables them. SeaExpStatement and the header code
        /// read SelectedIndex, so the order of the items matters as much as their values.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList Ana1RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom;
        protected AnayalistCheckList AnayalistCheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl;
        protected System.Web.UI.WebControls.Label lbl_To;
        protected AnayalistCheckList AnayalistCheckListTo;
        protected RadTextBox RadTxt__To;
        protected System.Web.UI.WebControls.Panel Analy2;
        protected System.Web.UI.UpdatePanel UpdatePanel5;
        protected System.Web.UI.WebControls.RadioButtonList Ana2RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom2;
        protected Anayalist2CheckList Anayalist2CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl2;
        protected System.Web.UI.WebControls.Label lbl_From2;
        protected Anayalist2CheckList Anayalist2CheckListTo;
        protected RadTextBox RadTxt_TtlTo2;
        protected System.Web.UI.WebControls.Panel Analy3;
        protected System.Web.UI.UpdatePanel UpdatePanel6;
        protected System.Web.UI.WebControls.RadioButtonList Ana3RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom3;
        protected Anayalist3CheckList Anayalist3CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl3;
        protected System.Web.UI.WebControls.Label lbl_From3;
        protected Anayalist3CheckList Anayalist3CheckListTo;
        protected RadTextBox RadTxt_TtlTo3;
        protected System.Web.UI.WebControls.Panel Analy4;
        protected System.Web.UI.UpdatePanel UpdatePanel7;
        protected System.Web.UI.WebControls.RadioButtonList Ana4RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom4;
        protected Anayalist4CheckList Anayalist4CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl4;
        protected System.Web.UI.WebControls.Label lbl_From4;
        protected Anayalist4CheckList Anayalist4CheckListTo;
        protected RadTextBox RadTxt_TtlTo4;
        protected System.Web.UI.WebControls.Panel Analy5;
        protected System.Web.UI.UpdatePanel UpdatePanel8;
        protected System.Web.UI.WebControls.RadioButtonList Ana5RadioButtonList;
        protected System.Web.UI.WebControls.Label Label7;
        protected Anayalist5CheckList Anayalist5CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl5;
        protected System.Web.UI.WebControls.Label lbl_From5;
        protected Anayalist5CheckList Anayalist5CheckListTo;
        protected RadTextBox RadTxt_TtlTo5;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel PnlAcnt;
        protected System.Web.UI.WebControls.RadioButtonList rdbAccCode;
        protected System.Web.UI.WebControls.Label Label1;
        protected ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected RadTextBox txtFrom_title;
        protected System.Web.UI.WebControls.Label Label3;
        protected ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected RadTextBox txtTo_title;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.RadioButtonList rdbCstCntr;
        protected System.Web.UI.WebControls.Label Label2;
        protected CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected RadTextBox txt_From_CC_Title;
        protected System.Web.UI.WebControls.Label Label4;
        protected CostOfCenterCheckList CostOfCenterCheckListTo;
        protected RadTextBox txt_To_CC_Title;
        protected System.Web.UI.WebControls.Panel slctpnl;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        /// <summary>
        /// rdoPeriod and rdoDate choose between a period range (ddl_PerFrom/ddl_PerTo) and a date
        /// range (fromDate/toDate). Both btnPdf_Click and SeaExpStatement branch on whichever of
        /// the two is checked.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rdoPeriod;
        protected System.Web.UI.WebControls.Label from;
        protected RadComboBox ddl_PerFrom;
        protected System.Web.UI.WebControls.Label to;
        protected RadComboBox ddl_PerTo;
        protected System.Web.UI.WebControls.RadioButton rdoDate;
        protected System.Web.UI.WebControls.Label Label5;
        protected RadDatePicker fromDate;
        protected System.Web.UI.WebControls.Label Label6;
        protected RadDatePicker toDate;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected RadComboBox ddlVchr;
        protected System.Web.UI.WebControls.CheckBox chkClsngBlnc;
        protected System.Web.UI.WebControls.Panel showpnl;
        protected System.Web.UI.WebControls.CheckBox Status;
        protected System.Web.UI.WebControls.CheckBox chkOpngBlnc;
        protected System.Web.UI.WebControls.CheckBox Refrnc;
        protected System.Web.UI.WebControls.CheckBox Prty;
        protected System.Web.UI.WebControls.Panel Crncy;
        protected System.Web.UI.WebControls.Label DataEntrd;
        protected RadComboBox ddl_Currency;
        protected System.Web.UI.WebControls.Label ShwRptIn;
        /// <summary>
        /// Check list of currencies. Only its first six items feed the ShowCRYn and CRYnText report
        /// parameters, and every item's value is turned into a currency code for the "Currency"
        /// parameter.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList ddl_Currency1;
        protected System.Web.UI.WebControls.Panel Trnsctns;
        protected System.Web.UI.WebControls.Label Pstd;
        /// <summary>
        /// radTrnsctns and radVer add a VD_PST_TAG or VD_VERIFIED filter in SeaExpStatement only
        /// when their selected value is "0" or "1". Any other value adds no filter.
        /// </summary>
        protected RadComboBox radTrnsctns;
        protected System.Web.UI.WebControls.Label Ver;
        protected RadComboBox radVer;
        protected System.Web.UI.WebControls.CheckBox ChkboxIncldYrEnd;
        protected System.Web.UI.WebControls.CheckBox ChkboxAnaSp;

        /// <summary>
        /// Currency business object. Page_Load uses it to load the currency list, and btnPdf_Click
        /// uses it to map a currency title back to its code.
        /// </summary>
        iSherp_Core.GL.IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        /// <summary>
        /// The code fields below are set by the picker handlers. A new control instance is created
        /// for each request, so these values last only for the request in which the picker event
        /// fires.
        /// </summary>
        string cc_code = "";
        string cc_code1 = "";
        string acc_code = "";
        string acc_code1 = "";
        string an1_code = "";
        string an1_code1 = "";
        string an2_code = "";
        string an2_code1 = "";
        string an3_code = "";
        string an3_code1 = "";
        string an4_code = "";
        string an4_code1 = "";
        string an5_code = "";
        string an5_code1 = "";
        /// <summary>
        /// Replaced in btnPdf_Click by the chart-of-account level widths and copied into
        /// Session["LevelWidth"], which GenerateMask then reads for each row.
        /// </summary>
        private int[] levelWidth = new int[31];
        /// <summary>
        /// Chart-of-account business object, used for level widths and for looking up each
        /// account's level. Page_Load and SeaExpStatement declare their own local _bl, which hides
        /// this field inside those methods.
        /// </summary>
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// ViewState-backed property. The getter returns null until something has been assigned,
        /// and the stored value survives postbacks of this control.
        /// </summary>
        public DataTable _dt
        {
            get { if (ViewState["_dt"] != null) return (DataTable)ViewState["_dt"]; else return null; }
            set { ViewState["_dt"] = value; }
        }
        /// <summary>
        /// Currency rates data set, loaded once in Page_Load and kept in ViewState. SeaExpStatement
        /// later filters its first table by the selected currency title, so it must be present on
        /// postbacks.
        /// </summary>
        public DataSet _dsCurr
        {
            get { if (ViewState["_dsCurr"] != null) return (DataSet)ViewState["_dsCurr"]; else return null; }
            set { ViewState["_dsCurr"] = value; }
        }
        /// <summary>
        /// ViewState-backed table; the getter returns null when the key has not been set.
        /// </summary>
        public DataTable _dtVT
        {
            get { if (ViewState["_dtVT"] != null) return (DataTable)ViewState["_dtVT"]; else return null; }
            set { ViewState["_dtVT"] = value; }
        }
        /// <summary>
        /// ViewState-backed data set; the getter returns null when the key has not been set.
        /// </summary>
        public DataSet _dsVT
        {
            get { if (ViewState["_dsVT"] != null) return (DataSet)ViewState["_dsVT"]; else return null; }
            set { ViewState["_dsVT"] = value; }
        }
        /// <summary>
        /// Subscribes each of the fourteen pickers' setvalue event to the handler that stores its
        /// code and title. The subscription must be made again on every request, because handlers
        /// are not kept between requests.
        /// </summary>
        private void addEventHandlers()
        {
            AnayalistCheckListFrom.setvalue += AN1_CODE_TextChangedFrom;
            AnayalistCheckListTo.setvalue += AN1_CODE_TextChangedTo;

            Anayalist2CheckListFrom.setvalue += AN2_CODE_TextChangedFrom;
            Anayalist2CheckListTo.setvalue += AN2_CODE_TextChangedTo;

            Anayalist3CheckListFrom.setvalue += AN3_CODE_TextChangedFrom;
            Anayalist3CheckListTo.setvalue += AN3_CODE_TextChangedTo;

            Anayalist4CheckListFrom.setvalue += AN4_CODE_TextChangedFrom;
            Anayalist4CheckListTo.setvalue += AN4_CODE_TextChangedTo;

            Anayalist5CheckListFrom.setvalue += AN5_CODE_TextChangedFrom;
            Anayalist5CheckListTo.setvalue += AN5_CODE_TextChangedTo;

            CostOfCenterCheckListFrom.setvalue += CC_CODE_TextChangedFrom;
            CostOfCenterCheckListTo.setvalue += CC_CODE_TextChangedTo;

            ChartOfAccountCheckListFrom.setvalue += COA_CODE_TextChangedFrom;
            ChartOfAccountCheckListTo.setvalue += COA_CODE_TextChangedTo;
        }

        /// <summary>
        /// Wires the picker events during Init, so they are attached before postback events are
        /// raised later in the page lifecycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.addEventHandlers();
        }

        /// <summary>
        /// Sets the visible analysis panel on every request, then does the one-time list binding
        /// and defaults only on the first, non-postback load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A value of 1 to 5 shows the matching Analy panel. Any other value shows none of
            // them. The check runs before the postback return, so the choice is applied again on
            // every request.
            if (UXUtilities.LedgerTypeAnalysisWise == 1)
            {
                Analy1.Visible = true;
            }

            else if (UXUtilities.LedgerTypeAnalysisWise == 2)
            {
                Analy2.Visible = true;
            }
            else if (UXUtilities.LedgerTypeAnalysisWise == 3)
            {
                Analy3.Visible = true;
            }
            else if (UXUtilities.LedgerTypeAnalysisWise == 4)
            {
                Analy4.Visible = true;
            }
            else if (UXUtilities.LedgerTypeAnalysisWise == 5)
            {
                Analy5.Visible = true;
            }

            // On postbacks the lists keep their items and selections through ViewState, so
            // rebinding them would reset what the user picked.
            if (Page.IsPostBack) return;
            // Clears the message label and hides both status images, so a fresh form shows no
            // leftover result.
            iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            // The periods of the current year fill both period combos below; each item's value is
            // CL_PER and its text is CL_TITLE.
            IBLVoucher _bl = new Voucher_BL();
            DataSet _ds = _bl.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster() as DataSet;
            IBLChequePaymentOthers ent1 = new ChequePaymentOthers();
            string token = string.Empty;
            DataSet ds1 = ent1.GetVoucherType().GetMaster() as DataSet;
            // Voucher types are bound with VT_CODE as both text and value. The extra item placed
            // at index 0 stands for "all", and SeaExpStatement adds a voucher type filter only
            // when SelectedIndex is not 0.
            this.ddlVchr.DataSource = ds1.Tables[0];
            this.ddlVchr.DataTextField = ds1.Tables[0].Columns["VT_CODE"].ToString();
            this.ddlVchr.DataValueField = ds1.Tables[0].Columns["VT_CODE"].ToString();
            this.ddlVchr.DataBind();
            this.ddlVchr.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("All Voucher Types "));
            this.ddl_PerFrom.DataSource = _ds;
            this.ddl_PerFrom.DataValueField = "CL_PER";
            this.ddl_PerFrom.DataTextField = "CL_TITLE";
            this.ddl_PerFrom.DataBind();
            this.ddl_PerTo.DataSource = _ds;
            this.ddl_PerTo.DataValueField = "CL_PER";
            this.ddl_PerTo.DataTextField = "CL_TITLE";
            this.ddl_PerTo.DataBind();
            // The To period defaults to the current period. The From period stays at the first
            // bound item.
            this.ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();
            // Both date pickers get defaults, so the date range has values even if the user never
            // touches them.
            fromDate.SelectedDate = DateTime.Parse("01/01/2020");
            toDate.SelectedDate = DateTime.Now.Date;
            // All pickers start with their selection modal disabled, matching the radio lists'
            // "all values" state. The SelectedIndexChanged handlers turn the modals on again for
            // "1".
            AnayalistCheckListFrom.modalEnabled(false);
            AnayalistCheckListTo.modalEnabled(false);
            Anayalist2CheckListFrom.modalEnabled(false);
            Anayalist2CheckListTo.modalEnabled(false);
            Anayalist3CheckListFrom.modalEnabled(false);
            Anayalist3CheckListTo.modalEnabled(false);
            Anayalist4CheckListFrom.modalEnabled(false);
            Anayalist4CheckListTo.modalEnabled(false);
            Anayalist5CheckListFrom.modalEnabled(false);
            Anayalist5CheckListTo.modalEnabled(false);
            CostOfCenterCheckListFrom.modalEnabled(false);
            CostOfCenterCheckListTo.modalEnabled(false);
            ChartOfAccountCheckListFrom.modalEnabled(false);
            ChartOfAccountCheckListTo.modalEnabled(false);
            // The currency data set goes into ViewState through _dsCurr, so SeaExpStatement can
            // look up currency codes on later postbacks without another call.
            _dsCurr = _blFC.GetAllFcRateType().GetMaster() as DataSet;
            ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));
            // The currency combo is bound only when the first table has rows. Otherwise it keeps
            // just the inserted "all" item.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_Currency.DataSource = _dsCurr;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();
            }
            ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));
            // In the currency check list each item's value is its title, not its code.
            // btnPdf_Click later passes each value to GetTitleWiseCode to get the code back.
            ddl_Currency1.Items.Insert(0, new ListItem("As entered by user"));
            ddl_Currency1.DataSource = _dsCurr;
            ddl_Currency1.DataValueField = "CR_TITLE";
            ddl_Currency1.DataTextField = "CR_TITLE";
            ddl_Currency1.SelectedIndex = 0;
            ddl_Currency1.DataBind();
            ddl_Currency1.Items.Insert(0, new ListItem("As entered by user"));
        }

        /// <summary>
        /// Picker handler for the analysis 1 "from" picker. The sender must be an
        /// AnayalistCheckList; the "as" cast yields null for any other type, and reading Code would
        /// then throw. The picked code goes into the field and the title into the matching text
        /// box. The other AN*_CODE handlers follow the same pattern for their own picker.
        /// </summary>
        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            AnayalistCheckList checkListInstance = sender as AnayalistCheckList;
            an1_code = checkListInstance.Code;
            RadTxtBtn_Ttl.Text = checkListInstance.Title;
        }

        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            AnayalistCheckList checkListInstance = sender as AnayalistCheckList;
            an1_code1 = checkListInstance.Code;
            RadTxt__To.Text = checkListInstance.Title;
        }

        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist2CheckList checkListInstance = sender as Anayalist2CheckList;
            an2_code = checkListInstance.Code;
            RadTxtBtn_Ttl2.Text = checkListInstance.Title;
        }

        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist2CheckList checkListInstance = sender as Anayalist2CheckList;
            an2_code1 = checkListInstance.Code;
            RadTxt_TtlTo2.Text = checkListInstance.Title;
        }

        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist3CheckList checkListInstance = sender as Anayalist3CheckList;
            an3_code = checkListInstance.Code;
            RadTxtBtn_Ttl3.Text = checkListInstance.Title;
        }

        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist3CheckList checkListInstance = sender as Anayalist3CheckList;
            an3_code1 = checkListInstance.Code;
            RadTxt_TtlTo3.Text = checkListInstance.Title;
        }

        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist4CheckList checkListInstance = sender as Anayalist4CheckList;
            an4_code = checkListInstance.Code;
            RadTxtBtn_Ttl4.Text = checkListInstance.Title;
        }

        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist4CheckList checkListInstance = sender as Anayalist4CheckList;
            an4_code1 = checkListInstance.Code;
            RadTxt_TtlTo4.Text = checkListInstance.Title;
        }

        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist5CheckList checkListInstance = sender as Anayalist5CheckList;
            an5_code = checkListInstance.Code;
            RadTxtBtn_Ttl5.Text = checkListInstance.Title;
        }

        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist5CheckList checkListInstance = sender as Anayalist5CheckList;
            an5_code1 = checkListInstance.Code;
            RadTxt_TtlTo5.Text = checkListInstance.Title;
        }

        /// <summary>
        /// Cost-centre and chart-of-account pickers expose Coa_code and Coa_title instead of Code
        /// and Title. Otherwise these handlers match the analysis ones.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList checkListInstance = sender as CostOfCenterCheckList;
            cc_code = checkListInstance.Coa_code;
            txt_From_CC_Title.Text = checkListInstance.Coa_title;
        }

        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList checkListInstance = sender as CostOfCenterCheckList;
            cc_code1 = checkListInstance.Coa_code;
            txt_To_CC_Title.Text = checkListInstance.Coa_title;
        }

        protected void COA_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList checkListInstance = sender as ChartOfAccountCheckList;
            acc_code = checkListInstance.Coa_code;
            txtFrom_title.Text = checkListInstance.Coa_title;
        }

        protected void COA_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList checkListInstance = sender as ChartOfAccountCheckList;
            acc_code1 = checkListInstance.Coa_code;
            txtTo_title.Text = checkListInstance.Coa_title;
        }

        /// <summary>
        /// Value "0" disables both analysis 1 pickers and clears their codes and titles, so a range
        /// picked earlier cannot leak into the filter. Value "1" only enables the pickers and
        /// leaves their current text as it is.
        /// </summary>
        protected void Ana1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Ana1RadioButtonList.SelectedValue == "0")
            {
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";
            }
            else if (Ana1RadioButtonList.SelectedValue == "1")
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same all/range switch as Ana1_SelectedIndexChanged, applied to the analysis 2 pickers
        /// and their title boxes.
        /// </summary>
        protected void Ana2_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Ana2RadioButtonList.SelectedValue == "0")
            {
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.Text = "";
                Anayalist2CheckListTo.Text = "";
                RadTxtBtn_Ttl2.Text = "";
                RadTxt_TtlTo2.Text = "";
            }
            else if (Ana2RadioButtonList.SelectedValue == "1")
            {
                Anayalist2CheckListFrom.modalEnabled(true);
                Anayalist2CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same all/range switch, applied to the analysis 3 pickers.
        /// </summary>
        protected void Ana3_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Ana3RadioButtonList.SelectedValue == "0")
            {
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                RadTxtBtn_Ttl3.Text = "";
                RadTxt_TtlTo3.Text = "";
            }
            else if (Ana3RadioButtonList.SelectedValue == "1")
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same all/range switch, applied to the analysis 4 pickers.
        /// </summary>
        protected void Ana4_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Ana4RadioButtonList.SelectedValue == "0")
            {
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.Text = "";
                Anayalist4CheckListTo.Text = "";
                RadTxtBtn_Ttl4.Text = "";
                RadTxt_TtlTo4.Text = "";
            }
            else if (Ana4RadioButtonList.SelectedValue == "1")
            {
                Anayalist4CheckListFrom.modalEnabled(true);
                Anayalist4CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same all/range switch, applied to the analysis 5 pickers.
        /// </summary>
        protected void Ana5_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (Ana5RadioButtonList.SelectedValue == "0")
            {
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.Text = "";
                Anayalist5CheckListTo.Text = "";
                RadTxtBtn_Ttl5.Text = "";
                RadTxt_TtlTo5.Text = "";
            }
            else if (Ana5RadioButtonList.SelectedValue == "1")
            {
                Anayalist5CheckListFrom.modalEnabled(true);
                Anayalist5CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Account-code all/range switch. Clearing the picker text matters because SeaExpStatement
        /// and the coaheader text both read ChartOfAccountCheckListFrom/To.Text directly.
        /// </summary>
        protected void rdbAccCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbAccCode.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                txtFrom_title.Text = "";
                txtTo_title.Text = "";

            }
            else if (rdbAccCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Cost-centre all/range switch. The cleared text feeds the _CstCntrHeader parameter.
        /// </summary>
        protected void rdbCstCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbCstCntr.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";

            }
            else if (rdbCstCntr.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Enables only the inputs of the checked range mode. If neither radio button is checked,
        /// nothing changes.
        /// </summary>
        protected void Date_OnCheckedChanged(object sender, EventArgs e)
        {
            if (rdoPeriod.Checked)
            {
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
                fromDate.Enabled = false;
                toDate.Enabled = false;
            }
            else if (rdoDate.Checked)
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
                fromDate.Enabled = true;
                toDate.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the report. It validates the period range, fetches and masks the rows, sets every
        /// report parameter, sizes the page, and hands the report to the client through Session.
        /// Any exception is logged in the catch and no report is produced.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                String Curr_Year = UXUtilities.Curr_Year;
                // Calling ToString on a Nullable DateTime with no value gives an empty string, so
                // the test below matches only when both pickers are empty.
                string toDate1 = fromDate.SelectedDate.ToString();
                string fromDate1 = toDate.SelectedDate.ToString();
                int prd = 0;
                int prd1 = 0;
                if (rdoDate.Checked == true)
                {
                    if (toDate1 == "" && fromDate1 == "")
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }

                // Which connection strings are configured decides the path taken. The report is
                // built only in the else branch below, which runs when no "syveViaOracleEntities"
                // entry exists.
                string connectionString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                var connectionString1 = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                if (connectionString != null)
                {
                    // This period range check runs only when the "SYVEVIAEntities" connection
                    // string exists.
                    double period = Convert.ToInt32(prd);
                    period = Convert.ToDouble(ddl_PerFrom.SelectedValue);
                    double period1 = Convert.ToInt32(prd);
                    period1 = Convert.ToDouble(ddl_PerTo.SelectedValue);
                    // Example: From period 5 and To period 3 gives 5 > 3, so the message and error
                    // image are shown and the method returns without building a report.
                    if (period > period1)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return;
                    }

                }

                if (connectionString1 != null)
                {
                    prd = Convert.ToInt32(ddl_PerFrom.SelectedValue.ToString());
                    prd1 = Convert.ToInt32(ddl_PerTo.SelectedValue.ToString());
                    if (prd > prd1)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    // SeaExpStatement reads the same controls again and returns the ledger rows
                    // matching every filter.
                    DataSet dt1 = SeaExpStatement();
                    ReportDocument report = new ReportDocument();
                    // The level widths go into Session because GenerateMask below receives them
                    // from Session["LevelWidth"], not from the field.
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                    // Adds the column that receives each row's masked account code, which is
                    // presumably what the report shows instead of the raw CA_ACC_CODE.
                    dt1.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                    foreach (DataRow dr in dt1.Tables[0].Rows)
                    {
                        var Codee = dr["CA_ACC_CODE"].ToString();
                        // Looks up the account of each row by code and reads its CA_LVL from the
                        // first row found, so every code returned by the ledger query must resolve
                        // to at least one chart-of-account row.
                        DataSet dt = _bl.GetDataByCode(Codee).GetMaster() as DataSet;
                        String gr = "";
                        // The level comes from an integer conversion or from the raw text,
                        // depending on which connection string is configured. Either way it must
                        // parse as an int for GenerateMask.
                        if (connectionString != null)
                        {
                            int gro = Convert.ToInt32(dt.Tables[0].Rows[0]["CA_LVL"]);
                            gr = gro.ToString();
                        }
                        if (connectionString1 != null)
                        {
                            gr = dt.Tables[0].Rows[0]["CA_LVL"].ToString();

                        }

                        // GenerateMask formats the code from its level and the per-level widths;
                        // the result is written into MAS_ACC_CODE.
                        string mask = iSherp_Core.Utilities.GenerateMask(Codee, int.Parse(gr), Session["LevelWidth"] as int[]);
                        dr["MAS_ACC_CODE"] = mask;
                        // AcceptChanges and then SetModified leave each row in the Modified state
                        // after its new column value is written.
                        dt1.Tables[0].AcceptChanges();
                        dr.SetModified();
                    }
                    // An empty result skips report building and shows the "No record Found"
                    // message instead.
                    if (dt1.Tables[0].Rows.Count > 0)
                    {
                        // The first table is renamed before SetDataSource, so the report receives
                        // it under the name "Analysis_Ledger".
                        if (dt1 != null && dt1.Tables.Count > 0) dt1.Tables[0].TableName = "Analysis_Ledger";
                        String reportPath = Server.MapPath("~/Reports/MainReports/Analysis_Ledger.rpt");
                        report.Load(reportPath);
                        report.SetDataSource(dt1);
                        string report1;
                        string AnalyReport= "";
                        // The option checkboxes are read once here and passed to the report as
                        // boolean parameters below.
                        bool Cmbpartycheck = Prty.Checked;
                        bool Cmbstscheck = Status.Checked;
                        bool Cmbrefcheck = Refrnc.Checked;
                        bool SptPgcheck = ChkboxAnaSp.Checked;
                        bool OpngBlnccheck = chkOpngBlnc.Checked;
                        bool ClsngBlnccheck = chkClsngBlnc.Checked;
                        string text = "";
                        string text1 = "";
                        string text2 = "";
                        string text3 = "";
                        string text4 = "";
                        string text5 = "";
                        // One flag per currency column. Each is set only if the check-list item at
                        // that position is selected, and each is sent as a ShowCRYn parameter.
                        bool chldel = false;
                        bool chkdol = false;
                        bool chkdController = false;
                        bool chkPond = false;
                        bool chkSwissRe = false;
                        bool chkTapering = false;
                        // Period mode. It builds coaheader, _AnalysisHeader, _CstCntrHeader and
                        // the "report" text from the period combos' display texts.
                        if (rdoPeriod.Checked)
                        {
                            String fromPeriod = ddl_PerFrom.Text;
                            String toPeriod = ddl_PerTo.Text;
                            String fromPeriod1 = "";
                            String toPeriod1 = "";
                            if (fromPeriod == null || toPeriod == null)
                            {
                            }
                            else
                            {
                                fromPeriod1 = "From  " + fromPeriod.ToString();
                                toPeriod1 = " To  " + toPeriod;
                            }
                            // The currency name is picked by the combo's position, not by its
                            // data. Index 0 gives "All Currencies", indexes 1 to 4 give fixed
                            // names, and any higher index leaves Cr empty.
                            int Currency = ddl_Currency.SelectedIndex;
                            string Currency1 = Currency.ToString();
                            string Cr = "";
                            if (Currency1 == "0")
                            {
                                Cr = "All Currencies";
                            }
                            else if (Currency1 == "1")
                            {
                                Cr = "Rupees";
                            }
                            else if (Currency1 == "2")
                            {
                                Cr = "USD";
                            }
                            else if (Currency1 == "3")
                            {
                                Cr = "Pound";
                            }
                            else if (Currency1 == "4")
                            {
                                Cr = "Euros";
                            }

                            string yr = "For the year " + Curr_Year;
                            // Example: with a range of 1001 to 1999 selected, coaheader becomes "(
                            // A/c Code From : 1001  to  1999)". With "all" selected it becomes
                            // "(All Account Code)".
                            if (rdbAccCode.SelectedIndex == 0)
                            {
                                report1 = "All Account Code";
                                report1 = "(" + report1 + ")";
                                report.SetParameterValue("coaheader", report1);
                            }
                            else if (rdbAccCode.SelectedIndex == 1)
                            {
                                string fromCode = ChartOfAccountCheckListFrom.Text;
                                string toCode = ChartOfAccountCheckListTo.Text;

                                report1 = "( A/c Code From : " + fromCode + "  to  " + toCode + ")";
                                report.SetParameterValue("coaheader", report1);
                            }

                            // Only the analysis type matching LedgerTypeAnalysisWise sets
                            // _AnalysisHeader. If that value is outside 1 to 5, this parameter is
                            // not set here.
                            if (UXUtilities.LedgerTypeAnalysisWise == 1)
                            {
                                if (Ana1RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana1RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = AnayalistCheckListFrom.Text;
                                    string toAnaly = AnayalistCheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }

                            }
                            if (UXUtilities.LedgerTypeAnalysisWise == 2)
                            {
                                if (Ana2RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana2RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist2CheckListFrom.Text;
                                    string toAnaly = Anayalist2CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }

                            if (UXUtilities.LedgerTypeAnalysisWise == 3)
                            {
                                if (Ana3RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana3RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist3CheckListFrom.Text;
                                    string toAnaly = Anayalist3CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }
                            if (UXUtilities.LedgerTypeAnalysisWise == 4)
                            {
                                if (Ana4RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana4RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist4CheckListFrom.Text;
                                    string toAnaly = Anayalist4CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }

                            }
                            if (UXUtilities.LedgerTypeAnalysisWise == 5)
                            {
                                if (Ana5RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana5RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist5CheckListFrom.Text;
                                    string toAnaly = Anayalist5CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }
                            // Example: with cost centres C1 to C9 selected, _CstCntrHeader becomes
                            // "(C1 to C9)". With "all" selected it becomes "(All Cost Centre)".
                            if (rdbCstCntr.SelectedIndex == 0)
                            {
                                AnalyReport = "All Cost Centre";
                                AnalyReport = "(" + AnalyReport + ")";
                                report.SetParameterValue("_CstCntrHeader", AnalyReport);
                            }
                            else if (rdbCstCntr.SelectedIndex == 1)
                            {
                                string fromCc = CostOfCenterCheckListFrom.Text;
                                string toCc = CostOfCenterCheckListTo.Text;

                                AnalyReport = "(" + fromCc + " to " + toCc + ")";
                                report.SetParameterValue("_CstCntrHeader", AnalyReport);
                            }

                            // Example: all currencies, periods titled P1 and P3, and year Y gives
                            // "(All Currencies, , From  P1,  To  P3, For the year Y)".
                            report1 = "(" + Cr + ", , " + fromPeriod1 + ", " + toPeriod1 + ", " + yr + ")";
                            report.SetParameterValue("report", report1);
                        }
                        // Date mode. It builds the same headers as period mode, but the "report"
                        // text uses the pickers' short dates and no year.
                        if (rdoDate.Checked)
                        {
                            // SelectedDate.Value throws when a picker has no date, so both pickers
                            // must hold a value here. A failure lands in the outer catch.
                            String fromDateText = fromDate.SelectedDate.Value.ToShortDateString();
                            String toDateText = toDate.SelectedDate.Value.ToShortDateString();
                            String fromPeriod1 = "";
                            String toPeriod1 = "";
                            if (fromDateText == null || toDateText == null)
                            {
                                fromPeriod1 = "For the year 2019-20";
                                toPeriod1 = "";

                            }
                            else
                            {
                                fromPeriod1 = "From  " + fromDateText.ToString();
                                toPeriod1 = " To  " + toDateText;
                            }
                            int Currency = ddl_Currency.SelectedIndex;
                            string Currency1 = Currency.ToString();
                            string Cr = "";
                            if (Currency1 == "0")
                            {
                                Cr = "All Currencies";
                            }
                            else if (Currency1 == "1")
                            {
                                Cr = "Rupees";
                            }
                            else if (Currency1 == "2")
                            {
                                Cr = "USD";
                            }
                            else if (Currency1 == "3")
                            {
                                Cr = "Pound";
                            }
                            else if (Currency1 == "4")
                            {
                                Cr = "Euros";
                            }

                            string yr = " For the year " + Curr_Year;
                            if (rdbAccCode.SelectedIndex == 0)
                            {
                                report1 = "All Account Code";
                                report1 = "(" + report1 + ")";
                                report.SetParameterValue("coaheader", report1);
                            }
                            else if (rdbAccCode.SelectedIndex == 1)
                            {
                                string fromCode = ChartOfAccountCheckListFrom.Text;
                                string toCode = ChartOfAccountCheckListTo.Text;

                                report1 = "( A/c Code From : " + fromCode + "  to  " + toCode + ")";
                                report.SetParameterValue("coaheader", report1);
                            }

                            if (UXUtilities.LedgerTypeAnalysisWise == 1)
                            {
                                if (Ana1RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana1RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = AnayalistCheckListFrom.Text;
                                    string toAnaly = AnayalistCheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }


                            }

                            if (UXUtilities.LedgerTypeAnalysisWise == 2)
                            {
                                if (Ana2RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana2RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist2CheckListFrom.Text;
                                    string toAnaly = Anayalist2CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }
                            if (UXUtilities.LedgerTypeAnalysisWise == 3)
                            {
                                if (Ana3RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana3RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist3CheckListFrom.Text;
                                    string toAnaly = Anayalist3CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }

                            if (UXUtilities.LedgerTypeAnalysisWise == 4)
                            {
                                if (Ana4RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana4RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist4CheckListFrom.Text;
                                    string toAnaly = Anayalist4CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }

                            }
                            if (UXUtilities.LedgerTypeAnalysisWise == 5)
                            {
                                if (Ana5RadioButtonList.SelectedIndex == 0)
                                {
                                    AnalyReport = "All Analysis";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                                else if (Ana5RadioButtonList.SelectedIndex == 1)
                                {
                                    string fromAnaly = Anayalist5CheckListFrom.Text;
                                    string toAnaly = Anayalist5CheckListTo.Text;

                                    AnalyReport = "( From Analysis " + fromAnaly + " to " + toAnaly + ")";
                                    report.SetParameterValue("_AnalysisHeader", AnalyReport);
                                }
                            }
                            if (rdbCstCntr.SelectedIndex == 0)
                            {
                                AnalyReport = "All Cost Centre";
                                AnalyReport = "(" + AnalyReport + ")";
                                report.SetParameterValue("_CstCntrHeader", AnalyReport);
                            }
                            else if (rdbCstCntr.SelectedIndex == 1)
                            {
                                string fromCc = CostOfCenterCheckListFrom.Text;
                                string toCc = CostOfCenterCheckListTo.Text;

                                AnalyReport = "(" + fromCc + " to " + toCc + ")";
                                report.SetParameterValue("_CstCntrHeader", AnalyReport);
                            }

                            // Example: all currencies with dates D1 to D2 gives "(All Currencies
                            // ,From  D1 , To  D2)", with the spacing as the code concatenates it.
                            report1 = "(" + Cr + " , " + fromPeriod1 + " , " + toPeriod1 + ")";
                            report.SetParameterValue("report", report1);
                        }

                        // Footer example: version V and user U gives "V  -  <day/month/year> ,
                        // <hour: minute:second>  User: U", built from the current local time.
                        String reportingUser = UXUtilities.User;
                        String version = UXUtilities.version;
                        String footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + reportingUser;
                        report.SetParameterValue("Footer", footer);
                        // Each option checkbox becomes a boolean report parameter of the same
                        // meaning: party code, status, reference, the page option from
                        // ChkboxAnaSp, opening balance and closing balance.
                        report.SetParameterValue("partycode", Cmbpartycheck);
                        report.SetParameterValue("status", Cmbstscheck);
                        report.SetParameterValue("ref", Cmbrefcheck);
                        report.SetParameterValue("SptPg", SptPgcheck);
                        report.SetParameterValue("OpngBlnc", OpngBlnccheck);
                        report.SetParameterValue("ClsngBlnc", ClsngBlnccheck);
                        // Counts how many of the first six currency items are selected. The count
                        // drives the page width below.
                        int chklst1 = 0;
                        // At least one currency must be selected. Otherwise the error message is
                        // set, the Currency parameter is not set, and the ShowCRY flags stay
                        // false.
                        if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                        {
                            string cc = "";
                            string cc2 = "";
                            string ss = "";
                            DataTable dtCurr = new DataTable();
                            for (int i = 0; i < ddl_Currency1.Items.Count; i++)
                            {
                                // Whatever is selected, the texts of items 0 to 5 become the
                                // CRY1text to CRY6text column captions. Items past the sixth are
                                // never captioned.
                                if (i == 0)
                                {
                                    text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 1)
                                {
                                    text1 = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 2)
                                {
                                    text2 = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 3)
                                {
                                    text3 = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 4)
                                {
                                    text4 = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 5)
                                {
                                    text5 = ddl_Currency1.Items[i].Text;
                                }
                                // A selected item at position 0 to 5 sets its ShowCRY flag and
                                // adds one to chklst1. A selected item past the sixth is ignored.
                                if (ddl_Currency1.Items[i].Selected)
                                {
                                    if (i == 0)
                                    {
                                        chldel = true;
                                        chklst1++;
                                    }
                                    if (i == 1)
                                    {
                                        chkdol = true;
                                        chklst1++;
                                    }
                                    if (i == 2)
                                    {
                                        chkdController = true;
                                        chklst1++;
                                    }
                                    if (i == 3)
                                    {
                                        chkPond = true;
                                        chklst1++;
                                    }
                                    if (i == 4)
                                    {
                                        chkSwissRe = true;
                                        chklst1++;
                                    }
                                    if (i == 5)
                                    {
                                        chkTapering = true;
                                        chklst1++;
                                    }
                                }
                                // Each item's value, which is its title, is mapped back to a
                                // currency code. A null result becomes "0000", so the list keeps
                                // one entry per item.
                                cc = ddl_Currency1.Items[i].Value;
                                cc2 = _blFC.GetTitleWiseCode(cc);
                                if (cc2 == null)
                                { cc2 = "0000"; }
                                ss = ss + cc2 + ",";
                            }
                            // Every item contributes, selected or not. With three items mapping to
                            // codes A, B and C, the parameter is "A,B,C," with a trailing comma.
                            report.SetParameterValue("Currency", ss);
                        }
                        else
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Select atleast one currency to display ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                        // The ShowCRY and CRYtext parameters are set on both paths, so the report
                        // always receives them.
                        report.SetParameterValue("ShowCRY1", chldel);
                        report.SetParameterValue("ShowCRY2", chkdol);
                        report.SetParameterValue("ShowCRY3", chkdController);
                        report.SetParameterValue("ShowCRY4", chkPond);
                        report.SetParameterValue("ShowCRY5", chkSwissRe);
                        report.SetParameterValue("ShowCRY6", chkTapering);
                        report.SetParameterValue("CRY1text", text);
                        report.SetParameterValue("CRY2text", text1);
                        report.SetParameterValue("CRY3text", text2);
                        report.SetParameterValue("CRY4text", text3);
                        report.SetParameterValue("CRY5text", text4);
                        report.SetParameterValue("CRY6text", text5);
                        int labelWidth = 727;
                        // Extra width per selected currency is 180 for one or two, 200 for three,
                        // up to 260 for six, and 0 otherwise. Example: two currencies with opening
                        // balance and party shown gives 727 + 2*180 + 2*130 + 130 = 1477.
                        labelWidth += chklst1 * (chklst1 == 1 ? 180 : chklst1 == 2 ? 180 : chklst1 == 3 ? 200 : chklst1 == 4 ? 220 : chklst1 == 5 ? 240 : chklst1 == 6 ? 260 : 0) + (OpngBlnccheck || ClsngBlnccheck ? (chklst1 * 130) : 0) + (Cmbpartycheck ? 130 : 0) + (Cmbstscheck ? 130 : 0) + (Cmbrefcheck ? 130 : 0);
                        // TitleWidth gets 6000 whichever way the comparison goes.
                        report.SetParameterValue("TitleWidth", labelWidth <= 827 ? 6000 : 6000);
                        // A printer is needed for page settings. It takes the default printer's
                        // name, or "DummyCRPrinter" when the settings report the "not set" text
                        // instead of a real name.
                        System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
                        System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                        printerSettings.PrinterName = ps.PrinterName;
                        if (ps.PrinterName == "Default printer is not set.") printerSettings.PrinterName = "DummyCRPrinter";
                        System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings(printerSettings);
                        // PaperSize takes hundredths of an inch. Width 727, the total with no
                        // extras, gives a 727 by 1170 page; width 1477 gives a 1477 by 850 page.
                        pageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PageSize", labelWidth, labelWidth <= 827 ? 1170 : 850);
                        pageSettings.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                        pageSettings.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                        // Pages wider than 827 are printed landscape, which matches the shorter
                        // paper height chosen above.
                        pageSettings.Landscape = labelWidth > 827 ? true : false;
                        // Lets the report use the custom paper size computed above instead of the
                        // printer's own paper size before the printer and page settings are copied
                        // in.
                        report.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        report.PrintOptions.CopyFrom(printerSettings, pageSettings);
                        // The report is kept in Session under a fresh GUID, and the same GUID is
                        // passed to the client's showAlert function, which uses it to find this
                        // report.
                        string ID = Guid.NewGuid().ToString();
                        Session[ID] = report;
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + ID + "');", true);
                    }
                    else
                    {
                        // Shown when the query returned rows but the first table is empty. No
                        // report is stored in Session.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the page returns with whatever message
                // state was set before the failure.
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the WHERE text and its ordered parameter values from the form, plus a second
        /// command and list for the earlier-balance query, then passes everything to
        /// GetAnalysis1_Ledger. On an exception it logs the error and returns an empty DataSet.
        /// </summary>
        public DataSet SeaExpStatement()
        {
            DataSet ds = new DataSet();
            IBLAnalysis1_Ledger _bl = new GLSetup.Reports.Main_Reports.RptAnalysis1_Ledger_BL();
            try
            {
                // SelectedIndex turned to a string gives "0" for all, "1" for range, and "-1" when
                // nothing is selected. Only "1" adds a filter.
                String Analy1_SelectedValue = Ana1RadioButtonList.SelectedIndex.ToString();
                String Analy1_Text = AnayalistCheckListFrom.Text;
                // Dashes are stripped from every picker text. The analysis filters below still
                // pass the raw text, while the account-code filter passes the stripped form.
                String Analy1_From = Analy1_Text.Replace("-", string.Empty);
                String Analy1_From1 = AnayalistCheckListTo.Text;
                String Analy1_To = Analy1_From1.Replace("-", string.Empty);

                String Analy2_SelectedValue = Ana2RadioButtonList.SelectedIndex.ToString();
                String Analy2_Text = Anayalist2CheckListFrom.Text;
                String Analy2_From = Analy2_Text.Replace("-", string.Empty);
                String Analy2_From1 = Anayalist2CheckListTo.Text;
                String Analy2_To = Analy2_From1.Replace("-", string.Empty);

                String Analy3_SelectedValue = Ana3RadioButtonList.SelectedIndex.ToString();
                String Analy3_Text = Anayalist3CheckListFrom.Text;
                String Analy3_From = Analy3_Text.Replace("-", string.Empty);
                String Analy3_From1 = Anayalist3CheckListTo.Text;
                String Analy3_To = Analy3_From1.Replace("-", string.Empty);

                String Analy4_SelectedValue = Ana4RadioButtonList.SelectedIndex.ToString();
                String Analy4_Text = Anayalist4CheckListFrom.Text;
                String Analy4_From = Analy4_Text.Replace("-", string.Empty);
                String Analy4_From1 = Anayalist4CheckListTo.Text;
                String Analy4_To = Analy4_From1.Replace("-", string.Empty);

                String Analy5_SelectedValue = Ana5RadioButtonList.SelectedIndex.ToString();
                String Analy5_Text = Anayalist5CheckListFrom.Text;
                String Analy5_From = Analy5_Text.Replace("-", string.Empty);
                String Analy5_From1 = Anayalist5CheckListTo.Text;
                String Analy5_To = Analy5_From1.Replace("-", string.Empty);

                String Coa_SelectedValue = rdbAccCode.SelectedIndex.ToString();
                String Coa_Text = ChartOfAccountCheckListFrom.Text;
                String Coa_From = Coa_Text.Replace("-", string.Empty);
                String Coa_Text1 = txtFrom_title.Text;
                String Coa_From1 = ChartOfAccountCheckListTo.Text;
                String Coa_To = Coa_From1.Replace("-", string.Empty);

                String CC_Text1 = CostOfCenterCheckListFrom.Text;
                String CC_From = CC_Text1.Replace("-", string.Empty);
                String CC_From1 = CostOfCenterCheckListTo.Text;
                String CC_To = CC_From1.Replace("-", string.Empty);

                String Date_From = fromDate.ToString();
                String Date_To = toDate.ToString();
                String Period_From = ddl_PerFrom.SelectedIndex.ToString();
                String Period_To = ddl_PerTo.SelectedIndex.ToString();
                string statusCheck = Status.Checked ? "1" : "0";
                string chckOpn = chkOpngBlnc.Checked ? "1" : "0";
                string chckRef = Refrnc.Checked ? "1" : "0";
                string chckPart = Prty.Checked ? "1" : "0";

                String Currency = ddl_Currency.SelectedIndex.ToString();
                string chheck = ChkboxIncldYrEnd.Checked ? "1" : "0";
                // pkey numbers the placeholders @0, @1 and so on in the order values are added to
                // _list. Every clause must add its values in the same order it writes its
                // placeholders.
                int pkey = 0;
                string sqlCmd = string.Empty;
                var _list = new List<object>();
                string year = UXUtilities.Curr_Year;
                string Voucher_Text = string.Empty;
                string ckValue = "1";
                bool bCategoryRights1 = chkOpngBlnc.Checked;
                bool _flagPeriod = rdoPeriod.Checked;
                int _last = 0;
                string _cmdVchrSts1 = string.Empty;
                var _listVchr = new List<object>();
                // Only the analysis column matching LedgerTypeAnalysisWise is filtered. Example:
                // type 2 with a range gives " (VD_ANALYSIS2 >=@0 and VD_ANALYSIS2 <=@1)" with the
                // raw from and to texts as @0 and @1.
                if (UXUtilities.LedgerTypeAnalysisWise == 1)
                {
                    if (Analy1_SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_ANALYSIS1 >=@" + pkey++ + " and VD_ANALYSIS1 <=@" + pkey++ + ")";
                            _list.Add(Analy1_Text.ToString());
                            _list.Add(Analy1_From1.ToString());
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_ANALYSIS1 >=@" + pkey++ + " and VD_ANALYSIS1 <=@" + pkey++ + ")";
                            _list.Add(Analy1_Text.ToString());
                            _list.Add(Analy1_From1.ToString());
                        }
                    }
                }

                else if (UXUtilities.LedgerTypeAnalysisWise == 2)
                {
                    if (Analy2_SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_ANALYSIS2 >=@" + pkey++ + " and VD_ANALYSIS2 <=@" + pkey++ + ")";
                            _list.Add(Analy2_Text.ToString());
                            _list.Add(Analy2_From1.ToString());
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_ANALYSIS2 >=@" + pkey++ + " and VD_ANALYSIS2 <=@" + pkey++ + ")";
                            _list.Add(Analy2_Text.ToString());
                            _list.Add(Analy2_From1.ToString());
                        }
                    }
                }
                else if (UXUtilities.LedgerTypeAnalysisWise == 3)
                {
                    if (Analy3_SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_ANALYSIS3 >=@" + pkey++ + " and VD_ANALYSIS3 <=@" + pkey++ + ")";
                            _list.Add(Analy3_Text.ToString());
                            _list.Add(Analy3_From1.ToString());
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_ANALYSIS3 >=@" + pkey++ + " and VD_ANALYSIS3 <=@" + pkey++ + ")";
                            _list.Add(Analy3_Text.ToString());
                            _list.Add(Analy3_From1.ToString());
                        }
                    }
                }
                else if (UXUtilities.LedgerTypeAnalysisWise == 4)
                {
                    if (Analy4_SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_ANALYSIS4 >=@" + pkey++ + " and VD_ANALYSIS4 <=@" + pkey++ + ")";
                            _list.Add(Analy4_Text.ToString());
                            _list.Add(Analy4_From1.ToString());
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_ANALYSIS4 >=@" + pkey++ + " and VD_ANALYSIS4 <=@" + pkey++ + ")";
                            _list.Add(Analy4_Text.ToString());
                            _list.Add(Analy4_From1.ToString());
                        }
                    }
                }
                else if (UXUtilities.LedgerTypeAnalysisWise == 5)
                {
                    if (Analy5_SelectedValue == "1")
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_ANALYSIS5 >=@" + pkey++ + " and VD_ANALYSIS5 <=@" + pkey++ + ")";
                            _list.Add(Analy5_Text.ToString());
                            _list.Add(Analy5_From1.ToString());
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_ANALYSIS5 >=@" + pkey++ + " and VD_ANALYSIS5 <=@" + pkey++ + ")";
                            _list.Add(Analy5_Text.ToString());
                            _list.Add(Analy5_From1.ToString());
                        }
                    }
                }

                // Example: after an analysis range, this appends " and (VD_ACC_CODE >=@2 and
                // VD_ACC_CODE <=@3)" with the dash-free account codes as values.
                if (Coa_SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_ACC_CODE >=@" + pkey++ + " and VD_ACC_CODE <=@" + pkey++ + ")";
                        _list.Add(Coa_From.ToString());
                        _list.Add(Coa_To.ToString());
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "(VD_ACC_CODE >=@" + pkey++ + " and VD_ACC_CODE <=@" + pkey++ + ")";
                        _list.Add(Coa_From.ToString());
                        _list.Add(Coa_To.ToString());
                    }
                }
                // Posted filter. A selected value "0" adds VD_PST_TAG >= 0 and "1" adds VD_PST_TAG
                // >= 1. The same value string is passed as the parameter.
                if (radTrnsctns.SelectedValue == "0")
                {

                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_PST_TAG >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radTrnsctns.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "(VD_PST_TAG >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radTrnsctns.SelectedValue));
                    }
                }
                if (radTrnsctns.SelectedValue == "1")
                {

                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_PST_TAG >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radTrnsctns.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "(VD_PST_TAG >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radTrnsctns.SelectedValue));
                    }
                }


                // Verified filter. It works like the posted filter, using VD_VERIFIED.
                if (radVer.SelectedValue == "0")
                {

                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_VERIFIED >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radVer.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + " (VD_VERIFIED >=@" + pkey++ + ")";
                        _list.Add(Convert.ToString(radVer.SelectedValue));
                    }
                }
                if (radVer.SelectedValue == "1")
                {

                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_VERIFIED >=@" + pkey++ + " )";
                        _list.Add(Convert.ToString(radVer.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "  (VD_VERIFIED >=@" + pkey++ + ")";
                        _list.Add(Convert.ToString(radVer.SelectedValue));
                    }
                }

                // Applies only when a specific currency is chosen (index 0 is "all"). The bound
                // parameter is the combo's SelectedValue, which is CR_CODE because of how the
                // combo was bound.
                if (ddl_Currency.SelectedIndex != 0)
                {

                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable dtCurr = _dsCurr.Tables[0].DefaultView.ToTable();
                    var Currency2 = dtCurr.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_CURR_CODE =@" + pkey++ + " )";
                        _list.Add(Convert.ToString(ddl_Currency.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "  (VD_CURR_CODE =@" + pkey++ + " )";
                        _list.Add(Convert.ToString(ddl_Currency.SelectedValue));
                    }
                }
                // The voucher type filter applies only when an item other than the inserted
                // index-0 item is selected; the bound value is the selected VT_CODE.
                if (ddlVchr.SelectedIndex != 0)
                {
                    IBLChequePaymentOthers ent1 = new ChequePaymentOthers();

                    DataSet ds1 = ent1.GetVoucherType().GetMaster() as DataSet;
                    ddlVchr.DataValueField = ds1.Tables[0].Columns["VT_CODE"].ToString();
                    if (!string.IsNullOrEmpty(sqlCmd))
                    {
                        sqlCmd = sqlCmd + " and (VD_VCHR_TYPE =@" + pkey++ + " )";
                        _list.Add(Convert.ToString(ddlVchr.SelectedValue));
                    }
                    else
                    {
                        sqlCmd = sqlCmd + "  (VD_VCHR_TYPE =@" + pkey++ + " )";
                        _list.Add(Convert.ToString(ddlVchr.SelectedValue));
                    }
                }
                // _cmdVchrSts1 takes the filter built so far, without any period or date terms.
                // The branches below then extend sqlCmd and _cmdVchrSts1 in different ways.
                _cmdVchrSts1 = sqlCmd;
                _listVchr = _list;
                if (rdoPeriod.Checked)
                {
                    if (ddl_PerFrom.SelectedValue != null && ddl_PerTo.SelectedValue != null)
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            // Example: periods 3 to 6 with no earlier filter give "  (VD_VCHR_PER
                            // >=@0 and VD_VCHR_PER <=@1) and (VD_YEAR =@2 )" with values 3, 6 and
                            // the current year.
                            sqlCmd = sqlCmd + " and (VD_VCHR_PER >=@" + pkey++ + " and VD_VCHR_PER <=@" + pkey++ + ")";
                            sqlCmd = sqlCmd + " and (VD_YEAR =@" + pkey++ + " )";

                            _list.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            _list.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            _list.Add(year);
                            // The second command selects rows before the From period of the
                            // current year, or from any earlier year. Its placeholders continue
                            // the shared counter, so in the example above they become @3, @4 and
                            // @5.
                            _cmdVchrSts1 = _cmdVchrSts1 + " and ((VD_VCHR_PER <@" + pkey++ + " and VD_YEAR =@" + pkey++ + ") or VD_YEAR <@" + pkey++ + " )";
                            _listVchr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            _listVchr.Add(year);
                            _listVchr.Add(year);
                        }
                        else
                        {
                            sqlCmd = sqlCmd + "  (VD_VCHR_PER >=@" + pkey++ + " and VD_VCHR_PER <=@" + pkey++ + ")";
                            sqlCmd = sqlCmd + " and (VD_YEAR =@" + pkey++ + " )";

                            _list.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            _list.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            _list.Add(year);
                            _cmdVchrSts1 = _cmdVchrSts1 + " ((VD_VCHR_PER <@" + pkey++ + " and VD_YEAR =@" + pkey++ + ") or VD_YEAR <@" + pkey++ + " )";
                            _listVchr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            _listVchr.Add(year);
                            _listVchr.Add(year);
                        }

                    }

                }
                // Date mode needs both pickers to hold a date. Otherwise no date clause is added
                // to either command.
                if (rdoDate.Checked)
                {
                    if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                    {
                        if (!string.IsNullOrEmpty(sqlCmd))
                        {
                            sqlCmd = sqlCmd + " and (VD_DT >=@" + pkey++ + " and VD_DT <=@" + pkey++ + ")";
                            // Each picker's date is turned into a string and parsed back with the
                            // current culture's DateTime conversion. The format pattern has no
                            // effect, because its argument is already a string.
                            _list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            _list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                            _cmdVchrSts1 = _cmdVchrSts1 + " and (VD_DT <@" + pkey++ + " )";
                            _listVchr.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        }
                        else
                        {
                            sqlCmd = sqlCmd + " (VD_DT >=@" + pkey++ + " and VD_DT <=@" + pkey++ + ")";
                            _list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            _list.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                            _cmdVchrSts1 = _cmdVchrSts1 + " (VD_DT <@" + _last++ + ")";
                            _listVchr.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        }


                    }

                }
                // Passes both commands, their value arrays, the opening-balance flag and whether
                // period mode is on. The first table of the returned master DataSet is what
                // btnPdf_Click masks and reports.
                ds = _bl.GetAnalysis1_Ledger(sqlCmd, _list.ToArray(), bCategoryRights1, _flagPeriod, _cmdVchrSts1, _listVchr.ToArray()).GetMaster() as DataSet;
            }
            catch (Exception ex)
            {
                // Errors are logged here, and the empty DataSet created at the start is returned
                // to the caller.
                ErrorLogger.AddError(ex);
            }

            return ds;
        }
    }
}
