/*
 * Turns age analysis criteria entered on a web form into a Crystal Reports document stored in
 * session state. On the first request Page_Load binds the currency list, calls modalEnabled(false)
 * on every range picker and seeds twelve day-band boundaries. Later, radio handlers re-enable or
 * clear those pickers. Picker controls raise setvalue, wired in OnInit, and the callbacks copy the
 * chosen code and title into page fields and title boxes. btnPdf_Click validates those boxes, gets
 * data from SeaExpAgeAna's numbered-parameter filter, adds masked code columns, sets report
 * parameters and passes the session key to a client script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;

using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;

namespace alroRex.GL
{
    /// <summary>
    /// Every criterion lives in a server control, so report generation reads the controls directly
    /// when the button is clicked; the string fields below only capture what the picker callbacks
    /// report.
    /// </summary>
    public class AgeAnalysis_Args : System.Web.UI.Page
    {
        // class level private fields for controls to set the values for basis parameters
        private string acc_code = "";
        /// <summary>
        /// Each code pair holds one range: the From value lands in the plain field and the To value
        /// in the field ending in 1, each written by the matching setvalue callback.
        /// </summary>
        private string acc_code1 = "";
        private string ISecCOA_Code = "";
        private string ISecCOA1_Code = "";

        /// <summary>
        /// Cost-centre and analysis 1 to 5 pairs follow the same From and To naming and are filled
        /// by the CC_ and AN_ callbacks further down.
        /// </summary>
        private string cc_code = "";
        private string cc_code1 = "";

        private string an1_code = "";
        private string an1_code1 = "";

        private string an2_code = "";
        private string an2_code1 = "";

        private string an3_code = "";
        private string an3_code1 = "";

        private string an4_code = "";
        private string an4_code1 = "";

        private string an5_code = "";
        private string an5_code1 = "";
        /// <summary>
        /// Reassigned in btnPdf_Click, first to the chart-of-account level widths and then to the
        /// cost-centre widths; the masking calls read the widths back from Session rather than from
        /// this field.
        /// </summary>
        int[] levelWidth = new int[31];
        int[] levelWidth_CC = new int[20];
        /// <summary>
        /// Business-layer objects are created with each page instance, so every request gets fresh
        /// ones: _blFC supplies the currency list, _bl the account levels and lookups, _cst_cntr_bl
        /// the cost-centre equivalents.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        private IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        /// <summary>
        /// Set by SeaExpAgeAna to the CR_CODE of the currency row whose title matches the selected
        /// combo item.
        /// </summary>
        private string currencycode;

        // page controls
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected RadTabStrip RadTabStrip1;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView GenParameters;
        protected System.Web.UI.WebControls.Panel pnlSort;
        protected System.Web.UI.WebControls.RadioButtonList rdoSort;
        protected System.Web.UI.WebControls.Panel pnlReport;
        protected System.Web.UI.WebControls.RadioButtonList rdoReport;
        protected System.Web.UI.WebControls.Panel pnlAcntNature;
        protected System.Web.UI.WebControls.RadioButtonList rdoAcntNature;
        protected System.Web.UI.WebControls.Panel pnlAccntCode;
        protected System.Web.UI.WebControls.RadioButtonList rdoAccntCode;
        protected System.Web.UI.WebControls.Label lblFrom;
        protected ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected RadTextBox txtFrom_title;
        protected System.Web.UI.WebControls.Label lblTo;
        protected ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected RadTextBox txtTo_title;
        protected System.Web.UI.WebControls.CheckBox SptPg;
        protected System.Web.UI.WebControls.Panel pnlCrncy;
        protected System.Web.UI.WebControls.Label DataEntrd;
        protected RadComboBox ddl_Currency;
        protected System.Web.UI.WebControls.Panel pnlDate;
        protected RadDatePicker Date;
        protected System.Web.UI.WebControls.Panel pnlAmnt;
        protected System.Web.UI.WebControls.CheckBox chkbxAmnt;
        protected System.Web.UI.WebControls.Label lblAmntMin;
        protected RadNumericTextBox RadTxtAmntMin;
        protected System.Web.UI.WebControls.Label lblAmntMax;
        protected RadNumericTextBox RadTxtAmntMax;
        protected System.Web.UI.WebControls.Panel pnlPrint;
        protected System.Web.UI.WebControls.CheckBox chkbxPrintBasis;
        protected System.Web.UI.WebControls.CheckBox chkbxPrintFAmnt;
        protected RadPageView GenParameters1;
        protected System.Web.UI.WebControls.Panel pnlDays;
        protected System.Web.UI.WebControls.Label lblGrp1;
        protected RadNumericTextBox RadTxtGrp1;
        protected System.Web.UI.WebControls.Label lblGrp2;
        protected RadNumericTextBox RadTxtGrp2;
        protected System.Web.UI.WebControls.Label lblGrp3;
        protected RadNumericTextBox RadTxtGrp3;
        protected System.Web.UI.WebControls.Label lblGrp4;
        protected RadNumericTextBox RadTxtGrp4;
        protected System.Web.UI.WebControls.Label lblGrp5;
        protected RadNumericTextBox RadTxtGrp5;
        protected System.Web.UI.WebControls.Label lblGrp6;
        protected RadNumericTextBox RadTxtGrp6;
        protected System.Web.UI.WebControls.Label lblGrp7;
        protected RadNumericTextBox RadTxtGrp7;
        protected System.Web.UI.WebControls.Label lblGrp8;
        protected RadNumericTextBox RadTxtGrp8;
        protected System.Web.UI.WebControls.Label lblGrp9;
        protected RadNumericTextBox RadTxtGrp9;
        protected System.Web.UI.WebControls.Label lblGrp10;
        protected RadNumericTextBox RadTxtGrp10;
        protected System.Web.UI.WebControls.Label lblGrp11;
        protected RadNumericTextBox RadTxtGrp11;
        protected System.Web.UI.WebControls.Label lblGrp12;
        protected RadNumericTextBox RadTxtGrp12;
        protected System.Web.UI.WebControls.Panel pnlTransactions;
        protected System.Web.UI.WebControls.RadioButtonList rdoPstd;
        protected System.Web.UI.WebControls.RadioButtonList rdoVrfd;
        protected System.Web.UI.WebControls.Panel pnlRpt;
        protected System.Web.UI.WebControls.RadioButtonList rdoRpt;
        protected System.Web.UI.WebControls.Panel pnlData;
        protected System.Web.UI.WebControls.RadioButtonList rdoData;
        protected System.Web.UI.WebControls.Panel pnlTtls;
        protected System.Web.UI.WebControls.RadioButtonList rdoTtls;
        protected System.Web.UI.WebControls.CheckBox chkbxDcPrd;
        protected System.Web.UI.WebControls.CheckBox chkbxInvcno;
        protected System.Web.UI.WebControls.CheckBox chkbxShwTtlAmnt;
        protected System.Web.UI.WebControls.CheckBox chkbxIncldAmnt;
        protected System.Web.UI.WebControls.CheckBox chkbxShwNotDueAmnt;
        protected System.Web.UI.WebControls.CheckBox chkbxShwRemarks;
        protected System.Web.UI.WebControls.CheckBox chkbxShwfax;
        protected System.Web.UI.WebControls.CheckBox chkbxAddRow;
        protected RadPageView CCentreAnalysis;
        protected System.Web.UI.WebControls.Panel _CstCntr;
        protected System.Web.UI.WebControls.RadioButtonList rdbCstCntr;
        protected System.Web.UI.WebControls.Label _lblFrom;
        protected CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected RadTextBox txt_From_CC_Title;
        protected System.Web.UI.WebControls.Label Label2;
        protected CostOfCenterCheckList CostOfCenterCheckListTo;
        protected RadTextBox txt_To_CC_Title;
        protected System.Web.UI.WebControls.Label lblForLvl;
        protected RadNumericTextBox NumtxtboxLvl;
        protected System.Web.UI.WebControls.CheckBox CCSptPg;
        protected System.Web.UI.WebControls.Panel Analy1;
        protected System.Web.UI.WebControls.RadioButtonList Ana1RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom;
        protected AnayalistCheckList AnayalistCheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl;
        protected System.Web.UI.WebControls.Label lbl_To;
        protected AnayalistCheckList AnayalistCheckListTo;
        protected RadTextBox RadTxt__To;
        protected System.Web.UI.WebControls.Panel Analy2;
        protected System.Web.UI.WebControls.RadioButtonList Ana2RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom2;
        protected Anayalist2CheckList Anayalist2CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl2;
        protected System.Web.UI.WebControls.Label lbl_From2;
        protected Anayalist2CheckList Anayalist2CheckListTo;
        protected RadTextBox RadTxt_TtlTo2;
        protected System.Web.UI.WebControls.Panel Analy3;
        protected System.Web.UI.WebControls.RadioButtonList Ana3RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom3;
        protected Anayalist3CheckList Anayalist3CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl3;
        protected System.Web.UI.WebControls.Label lbl_From3;
        protected Anayalist3CheckList Anayalist3CheckListTo;
        protected RadTextBox RadTxt_TtlTo3;
        protected System.Web.UI.WebControls.Panel Analy4;
        protected System.Web.UI.WebControls.RadioButtonList Ana4RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom4;
        protected Anayalist4CheckList Anayalist4CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl4;
        protected System.Web.UI.WebControls.Label lbl_From4;
        protected Anayalist4CheckList Anayalist4CheckListTo;
        protected RadTextBox RadTxt_TtlTo4;
        protected System.Web.UI.WebControls.Panel Analy5;
        protected System.Web.UI.WebControls.RadioButtonList Ana5RadioButtonList;
        protected System.Web.UI.WebControls.Label __lblFrom5;
        protected Anayalist5CheckList Anayalist5CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl5;
        protected System.Web.UI.WebControls.Label lbl_From5;
        protected Anayalist5CheckList Anayalist5CheckListTo;
        protected RadTextBox RadTxt_TtlTo5;

        // helper method to take care of event subscriptions
        private void addEventHandlers()
        {
            // **wire up the SetVD event on the custom control to continue to function
            CostOfCenterCheckListFrom.setvalue += CC_CODE_TextChangedFrom;
            // Each picker's setvalue event is routed to a callback that stores the picked code in
            // a page field and the picked title in a text box; btnPdf_Click checks those title
            // boxes, so a picker whose event reached no handler would leave its box empty and fail
            // validation once its range option is chosen.
            CostOfCenterCheckListTo.setvalue += CC_CODE_TextChangedTo;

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
            // The chart-of-account pickers feed txtFrom_title and txtTo_title; the From title box
            // is what validation tests for the start of an account range.
            ChartOfAccountCheckListFrom.setvalue += VD_CODE_TextChangedFrom;
            ChartOfAccountCheckListTo.setvalue += VD_CODE_TextChangedTo;
        }

        // call our event wiring helper method as soon as OnInit is called
        protected override void OnInit(EventArgs e)
        {
            // Event subscriptions are not kept between requests, so they are added on every
            // request during Init, before postback events are raised; otherwise a picker's
            // setvalue during a postback would reach no handler.
            addEventHandlers();
        }

        /// <summary>
        /// Keeps the currency table in ViewState so it survives postbacks; Page_Load fills it only
        /// on the first request, and SeaExpAgeAna filters this stored copy on the later report
        /// click.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                // Returns null when nothing has been stored under the key, for example on a
                // request before Page_Load's first-request assignment has run.
                if (this.ViewState["_dsCurr"] != null)
                    return (DataSet)this.ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                // Assigning stores the whole DataSet in ViewState, so its contents are serialised
                // into the page and travel to the browser and back with every postback.
                this.ViewState["_dsCurr"] = value;
            }
        }

        #region event handlers
        /// <summary>
        /// Runs its setup only on the first request; on postbacks, control values, enabled states
        /// and the ViewState currency table all come from the earlier render.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning early on postback matters: running the rest again would reset the as-at
            // date to today and call modalEnabled(false) again on pickers the user has since
            // switched on.
            if (this.Page.IsPostBack) return;
            // set the form title
            System.Web.UI.HtmlControls.HtmlGenericControl _contenttitle = (System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("contenttitle");
            // Both elements are looked up by id on the master page and cast; the title text and
            // column visibility are set on the master, not on this page.
            System.Web.UI.HtmlControls.HtmlGenericControl _contentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _contenttitle.InnerText = "Age Analysis";
            _contentcolumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 0, 5, 7);
            UXUtilities.ShowGroups(this.Master, 0);

            // Clears any message left in the label and hides both status icons so the first render
            // shows neither success nor error.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            // Fetches currency rate types through the business layer, keeps them in _dsCurr and
            // binds CR_CODE as each item's value and CR_TITLE as its text; SeaExpAgeAna later
            // depends on both, using the value in the filter and the text to find the row again.
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            // With an empty first table the combo stays unbound, and a later report click then has
            // no selected currency for SeaExpAgeAna to look up.
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                ddl_Currency.DataSource = _dsCurr;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();
            }

            // Every range picker starts with modalEnabled(false); the radio handlers below call
            // modalEnabled(true) on a pair only when the matching list's value is "1".
            CostOfCenterCheckListFrom.modalEnabled(false);
            CostOfCenterCheckListTo.modalEnabled(false);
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

            ChartOfAccountCheckListFrom.modalEnabled(false);
            ChartOfAccountCheckListTo.modalEnabled(false);
            // Split page for cost centres stays disabled until rdoReport_SelectedIndexChanged sees
            // a value other than "0".
            CCSptPg.Enabled = false;
            // Set Age Group Values to Custom
            if (string.IsNullOrEmpty(RadTxtGrp1.Text))
            {
                // Defaults form a 30-day ladder, 30, 60 and so on up to 360, each filled only when
                // the box is still empty.
                RadTxtGrp1.Text = "30";
            }

            if (string.IsNullOrEmpty(RadTxtGrp2.Text))
            {
                // Groups 2 to 12 are disabled so only group 1 is typed in; pnlDays_OnTextChanged
                // derives the rest from it as multiples.
                RadTxtGrp2.Text = "60"; RadTxtGrp2.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp3.Text))
            {
                RadTxtGrp3.Text = "90"; RadTxtGrp3.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp4.Text))
            {
                RadTxtGrp4.Text = "120"; RadTxtGrp4.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp5.Text))
            {
                RadTxtGrp5.Text = "150"; RadTxtGrp5.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp6.Text))
            {
                RadTxtGrp6.Text = "180"; RadTxtGrp6.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp7.Text))
            {
                RadTxtGrp7.Text = "210"; RadTxtGrp7.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp8.Text))
            {
                RadTxtGrp8.Text = "240"; RadTxtGrp8.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp9.Text))
            {
                RadTxtGrp9.Text = "270"; RadTxtGrp9.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp10.Text))
            {
                RadTxtGrp10.Text = "300"; RadTxtGrp10.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp11.Text))
            {
                RadTxtGrp11.Text = "330"; RadTxtGrp11.Enabled = false;
            }
            if (string.IsNullOrEmpty(RadTxtGrp12.Text))
            {
                RadTxtGrp12.Text = "360"; RadTxtGrp12.Enabled = false;
            }
            // Defaults the as-at date to the server's current day with the time part removed;
            // SeaExpAgeAna's date filter compares VD_DT against this value.
            Date.SelectedDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Runs a chain of checks where the first failure writes a message and ends the click; only
        /// when all pass does it fetch the data, add masked codes and create the report, and any
        /// exception on that path is shown as the message.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {

                // SelectedDate is a nullable DateTime whose ToString gives an empty string when no
                // date is picked, which is what the first check relies on.
                string etoForDate = Date.SelectedDate.ToString();

                if (etoForDate == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (rdoAccntCode.SelectedValue == "1" && txtFrom_title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Chart of account field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (rdoAccntCode.SelectedValue == "1" && ChartOfAccountCheckListTo.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Chart of account field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (rdbCstCntr.SelectedValue == "1" && txt_From_CC_Title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (rdbCstCntr.SelectedValue == "1" && txt_To_CC_Title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana1RadioButtonList.SelectedValue == "1" && RadTxtBtn_Ttl.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana1RadioButtonList.SelectedValue == "1" && RadTxt__To.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana2RadioButtonList.SelectedValue == "1" && RadTxtBtn_Ttl2.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana2RadioButtonList.SelectedValue == "1" && RadTxt_TtlTo2.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana3RadioButtonList.SelectedValue == "1" && RadTxtBtn_Ttl3.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana3RadioButtonList.SelectedValue == "1" && RadTxt_TtlTo3.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana4RadioButtonList.SelectedValue == "1" && RadTxtBtn_Ttl4.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana4RadioButtonList.SelectedValue == "1" && RadTxt_TtlTo4.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana5RadioButtonList.SelectedValue == "1" && RadTxtBtn_Ttl5.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (Ana5RadioButtonList.SelectedValue == "1" && RadTxt_TtlTo5.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Analysis can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp1.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp2.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp3.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp4.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp5.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp6.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                } else if (string.IsNullOrEmpty(RadTxtGrp7.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                } else if (string.IsNullOrEmpty(RadTxtGrp8.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                } else if (string.IsNullOrEmpty(RadTxtGrp9.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp10.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp11.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp12.Text))
                {
                    Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    // SeaExpAgeAna logs and swallows its own failures and can then return a
                    // DataSet with no tables or null, so a failed query surfaces here as an
                    // exception on Tables[0], which the catch below shows.
                    DataSet reportData = SeaExpAgeAna();
                    ReportDocument Report = new ReportDocument();
                    // The level widths go into Session before the loop because the GenerateMask
                    // call reads them from there, not from the field.
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                    // Adds MAS_ACC_CODE and fills it for each row with the masked form of
                    // CA_ACC_CODE; the loop makes one chart-of-account lookup per row.
                    reportData.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                    foreach (DataRow item in reportData.Tables[0].Rows)
                    {
                        string itemCode = item["CA_ACC_CODE"].ToString();
                        // Rows[0] of the lookup supplies the account's level, so an account code
                        // with no chart entry throws here and ends the click with the exception
                        // message.
                        DataSet ds = (DataSet)_bl.GetDataByCode(itemCode).GetMaster();
                        string level = "";
                        // The level is read in a provider-specific way: with the ISHERPEntities
                        // connection string configured it goes through Convert.ToInt32, with
                        // iSherpOracleEntities it is taken as text; if both exist the second
                        // assignment wins, and if neither exists level stays empty and int.Parse
                        // below throws.
                        string ISherpEntityConString = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string iSherpOracleEntitiesConString = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                        if (ISherpEntityConString != null)
                        {
                            level = Convert.ToInt32(ds.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        }
                        if (iSherpOracleEntitiesConString != null)
                        {
                            level = ds.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }
                        // GenerateMask receives the raw code, its numeric level and the width
                        // array read back from Session under LevelWidth; its result is what the
                        // report shows in MAS_ACC_CODE.
                        string getMask = Utilities.GenerateMask(itemCode, int.Parse(level), Session["LevelWidth"] as int[]);
                        item["MAS_ACC_CODE"] = getMask;
                        // AcceptChanges resets every row of the table to Unchanged and SetModified
                        // then marks only the current row, so after the loop the last row is the
                        // one left Modified.
                        reportData.Tables[0].AcceptChanges();
                        item.SetModified();
                    }
                    // Same treatment for cost centres: widths from the cost-centre layer stored
                    // under Session key levelWidth_CC, each VD_COSTCNTR_CODE masked into
                    // MAS_CC_CODE, with the level read from CC_LVL.
                    levelWidth = _cst_cntr_bl.GetCOCLevelsWidthCC();
                    Session["levelWidth_CC"] = levelWidth;
                    reportData.Tables[0].Columns.Add(new DataColumn("MAS_CC_CODE", typeof(string)));
                    foreach (DataRow item in reportData.Tables[0].Rows)
                    {
                        string itemCodecc = item["VD_COSTCNTR_CODE"].ToString();
                        // As with accounts, Rows[0] must exist for every row's cost-centre code,
                        // or the click ends with the exception message.
                        DataSet ds = (DataSet)_cst_cntr_bl.GetDataByCode(itemCodecc).GetMaster();
                        string level = "";
                        string ISherpEntityConString = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string iSherpOracleEntitiesConString = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                        if (ISherpEntityConString != null)
                        {
                            level = Convert.ToInt32(ds.Tables[0].Rows[0]["CC_LVL"]).ToString();
                        }
                        if (iSherpOracleEntitiesConString != null)
                        {
                            level = ds.Tables[0].Rows[0]["CC_LVL"].ToString();
                        }
                        string getMask = Utilities.GenerateMask(itemCodecc, int.Parse(level), Session["levelWidth_CC"] as int[]);
                        item["MAS_CC_CODE"] = getMask;
                        reportData.Tables[0].AcceptChanges();
                        item.SetModified();
                    }
                    // A report is made only when rows exist and the first row carries a
                    // VD_ACC_CODE; otherwise one of the two else branches shows the same "No
                    // record Found" message.
                    if (reportData.Tables[0].Rows.Count > 0)
                    {
                        if (reportData.Tables[0].Rows[0]["VD_ACC_CODE"].ToString() != "")
                        {
                            // Report type value "2" selects the month-wise layout and any other
                            // value the standard one; the table is given the same name as the
                            // chosen .rpt file before SetDataSource binds the DataSet.
                            if (rdoRpt.SelectedValue != "2")
                            {
                                if (reportData != null && reportData.Tables.Count > 0)
                                    reportData.Tables[0].TableName = "AgeAnalysis_Args";
                                string reportFile = Server.MapPath("~/Reports/MainReports/AgeAnalysis_Args.rpt");
                                Report.Load(reportFile);
                            }
                            else 
                            {
                                if (reportData != null && reportData.Tables.Count > 0)
                                    reportData.Tables[0].TableName = "CTAgeAnalysisMonth";
                                string reportFile = Server.MapPath("~/Reports/MainReports/CTAgeAnalysisMonth.rpt");
                                Report.Load(reportFile);

                            }
                            // SetDataSource must come after Load because the data is bound to the
                            // layout just loaded; the parameters are set after that.
                            Report.SetDataSource(reportData);
                            if (rdoRpt.SelectedValue != "2")
                            {
                                // Standard layout: every checkbox and the twelve day bands become
                                // report parameters.
                                bool DocCrPeriod = chkbxDcPrd.Checked;
                                // For Date
                                string DatePara = Date.SelectedDate.Value.ToShortDateString();

                                bool ShwNtDueAmnt = chkbxShwNotDueAmnt.Checked;
                                // For Grp 1-12
                                string setgrp1 = Convert.ToString(RadTxtGrp1.Text);
                                // Convert.ToInt32 on the box text throws FormatException for text
                                // that is not an integer, which the outer catch shows as the
                                // message; validation only made sure the boxes were non-empty.
                                int Grp1 = Convert.ToInt32(setgrp1);
                                string setgrp2 = Convert.ToString(RadTxtGrp2.Text);
                                int Grp2 = Convert.ToInt32(setgrp2);
                                string setgrp3 = Convert.ToString(RadTxtGrp3.Text);
                                int Grp3 = Convert.ToInt32(setgrp3);

                                string setgrp4 = Convert.ToString(RadTxtGrp4.Text);
                                int Grp4 = Convert.ToInt32(setgrp4);
                                string setgrp5 = Convert.ToString(RadTxtGrp5.Text);
                                int Grp5 = Convert.ToInt32(setgrp5);

                                string setgrp6 = Convert.ToString(RadTxtGrp6.Text);
                                int Grp6 = Convert.ToInt32(setgrp6);
                                string setgrp7 = Convert.ToString(RadTxtGrp7.Text);
                                int Grp7 = Convert.ToInt32(setgrp7);

                                string setgrp8 = Convert.ToString(RadTxtGrp8.Text);
                                int Grp8 = Convert.ToInt32(setgrp8);
                                string setgrp9 = Convert.ToString(RadTxtGrp9.Text);
                                int Grp9 = Convert.ToInt32(setgrp9);

                                string setgrp10 = Convert.ToString(RadTxtGrp10.Text);
                                int Grp10 = Convert.ToInt32(setgrp10);
                                string setgrp11 = Convert.ToString(RadTxtGrp11.Text);
                                int Grp11 = Convert.ToInt32(setgrp11);

                                string setgrp12 = Convert.ToString(RadTxtGrp12.Text);
                                int Grp12 = Convert.ToInt32(setgrp12);
                                bool splitPage = SptPg.Checked;
                                bool IncldAmnt = chkbxIncldAmnt.Checked;
                                bool rdoRpt0 = rdoRpt.SelectedIndex == 1; // if summary then true else false
                                // Each of these two booleans is true when the first item of its
                                // list is selected; like rdoRpt0 they test positions, not values.
                                bool rdoSort0 = rdoSort.SelectedIndex == 0;
                                bool rdoReport0 = rdoReport.SelectedIndex == 0;
                                bool ccSplitPage = CCSptPg.Checked;
                                bool showTotalAmount = chkbxShwTtlAmnt.Checked;
                                bool addRow = chkbxAddRow.Checked;
                                bool invoiceNo = chkbxInvcno.Checked;
                                bool showRemarks = chkbxShwRemarks.Checked;
                                bool showFax = chkbxShwfax.Checked;
                                if (etoForDate != "")
                                {
                                    string stoForDate2 = Date.SelectedDate.Value.ToShortDateString();
                                    string AgeAna = "";
                                    // DetailDate becomes " Age Analysis Detail As At  " plus the
                                    // short date for value "0", the Summary wording for value "1",
                                    // and stays empty for any other value.
                                    if (rdoRpt.SelectedValue == "0")
                                    {
                                        if (stoForDate2 == null)
                                        {
                                            AgeAna = "";
                                        }
                                        else
                                        {
                                            AgeAna = " Age Analysis Detail As At  " + stoForDate2;
                                        }

                                    }
                                    if (rdoRpt.SelectedValue == "1")
                                    {
                                        if (stoForDate2 == null)
                                        {
                                            AgeAna = "";
                                        }
                                        else
                                        {
                                            AgeAna = " Age Analysis Summary As At  " + stoForDate2;
                                        }

                                    }

                                    // The header shows the picker texts as entered, while
                                    // SeaExpAgeAna strips dashes from the same values before
                                    // filtering; with range mode off both are empty, giving "( A/c
                                    // Code From :   to  ,<currency title>)".
                                    string acOdeFrom = ChartOfAccountCheckListFrom.Text;
                                    string accOdeto = ChartOfAccountCheckListTo.Text;
                                    // The label is the title of the selected currency item. It is
                                    // empty when no item is selected.
                                    string setCurr = ddl_Currency.SelectedIndex.ToString();
                                    string setCurrt = "";
                                    if (setCurr == "0")
                                    {
                                        setCurrt = "Rupees";
                                    }
                                    else if (setCurr == "1")
                                    {
                                        setCurrt = "USD";
                                    }
                                    else if (setCurr == "2")
                                    {
                                        setCurrt = "Euros";
                                    }
                                    else if (setCurr == "3")
                                    {
                                        setCurrt = "Pound";
                                    }
                                    else if (setCurr == "4")
                                    {
                                        setCurrt = "Irish Dollar";
                                    }
                                    setCurrt = ddl_Currency.SelectedItem != null ? ddl_Currency.SelectedItem.Text : "";
                                    string secCode = "( A/c Code From : " + acOdeFrom + "  to  " + accOdeto + "," + setCurrt + ")";

                                    Report.SetParameterValue("report", secCode);
                                    Report.SetParameterValue("DetailDate", AgeAna);
                                }

                                    string username = UXUtilities.User;
                                    string version = UXUtilities.version;
                                    // The footer joins the application version, the server date as
                                    // dd/MM/yyyy, the time with a space after the hour separator
                                    // ("HH: mm:ss") and the current user name.
                                    string footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + username;
                                    Report.SetParameterValue("Footer", footer);
                                // Each name passed to SetParameterValue has to match a parameter
                                // declared in the loaded AgeAnalysis_Args layout.
                                Report.SetParameterValue("DocCrPeriod", DocCrPeriod);
                                Report.SetParameterValue("DatePara", DatePara.ToString());
                                Report.SetParameterValue("ShwNtDueAmnt", ShwNtDueAmnt);
                                Report.SetParameterValue("Grp1", Grp1);
                                Report.SetParameterValue("Grp2", Grp2);
                                Report.SetParameterValue("Grp3", Grp3);
                                Report.SetParameterValue("Grp4", Grp4);
                                Report.SetParameterValue("Grp5", Grp5);
                                Report.SetParameterValue("Grp6", Grp6);
                                Report.SetParameterValue("Grp7", Grp7);
                                Report.SetParameterValue("Grp8", Grp8);
                                Report.SetParameterValue("Grp9", Grp9);
                                Report.SetParameterValue("Grp10", Grp10);
                                Report.SetParameterValue("Grp11", Grp11);
                                Report.SetParameterValue("Grp12", Grp12);
                                Report.SetParameterValue("SptPg", splitPage);
                                Report.SetParameterValue("IncldAmnt", IncldAmnt);
                                Report.SetParameterValue("rdoRpt", rdoRpt0);
                                Report.SetParameterValue("rdoSort", rdoSort0);
                                Report.SetParameterValue("rdoReport", rdoReport0);
                                Report.SetParameterValue("CCSptPg", ccSplitPage);
                                Report.SetParameterValue("chkbxShwTtlAmnt", showTotalAmount);
                                Report.SetParameterValue("chkbxAddRow", addRow);
                                Report.SetParameterValue("chkbxInvcno", invoiceNo);
                                Report.SetParameterValue("chkbxShwRemarks", showRemarks);
                                Report.SetParameterValue("chkbxShwfax", showFax);

                                imgsuccess.Visible = false;
                                imgerror.Visible = false;
                                lblMessage.Visible = false;

                                // A fresh GUID per click keys the ReportDocument in Session, so
                                // reports stored earlier under other keys stay intact; the startup
                                // script passes only this key to the client-side showAlert
                                // function.
                                string targetFileName = Guid.NewGuid().ToString(); //do not include extension
                                Session[targetFileName] = Report;
                                Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + targetFileName + "');", true);

                            }
                            else
                            {

                                // Month-wise layout: a fixed title, the account range, the
                                // currency and the current year from UXUtilities.Curr_Year go into
                                // the header, plus the footer; no day-band or checkbox parameters
                                // are set on this path.
                                string AgeAna2 = "";
                                AgeAna2 = " Age Analysis Month Wise";
                                string secCode = "";

                                string acOdeFrom = ChartOfAccountCheckListFrom.Text;
                                string accOdeto = ChartOfAccountCheckListTo.Text;
                                string setCurr = ddl_Currency.SelectedIndex.ToString();
                                string setCurrt = "";
                                if (setCurr == "0")
                                {
                                    setCurrt = "Rupees";
                                }
                                else if (setCurr == "1")
                                {
                                    setCurrt = "USD";
                                }
                                else if (setCurr == "2")
                                {
                                    setCurrt = "Euros";
                                }
                                else if (setCurr == "3")
                                {
                                    setCurrt = "Pound";
                                }
                                else if (setCurr == "4")
                                {
                                    setCurrt = "Irish Dollar";
                                }
                                setCurrt = ddl_Currency.SelectedItem != null ? ddl_Currency.SelectedItem.Text : "";
                                string year = UXUtilities.Curr_Year;
                                string _Year = " For the year " + year;
                                // With range mode off and a current year of Y the header reads "(
                                // A/c Code From :   to  ,<currency title>, For the year Y)".
                                secCode = "( A/c Code From : " + acOdeFrom + "  to  " + accOdeto + "," + setCurrt + "," + _Year + ")";

                                Report.SetParameterValue("report", secCode);
                                Report.SetParameterValue("DetailDate", AgeAna2);

                                string username = UXUtilities.User;
                                string version = UXUtilities.version;
                                string footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + username;
                                Report.SetParameterValue("Footer", footer);
                                imgsuccess.Visible = false;
                                imgerror.Visible = false;
                                lblMessage.Visible = false;
                                // The report is stored and announced the same way as the standard
                                // layout, under its own new GUID key.
                                string targetFileName = Guid.NewGuid().ToString(); //do not include extension
                                Session[targetFileName] = Report;
                                Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + targetFileName + "');", true);
                            }
                        }
                        else
                        {
                            // A first row without an account code is treated the same as no rows
                            // at all.
                            Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception from the checks, the query handling, the masking or the report
                // loading ends here, with its raw message in the label and the error icon shown.
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Value "0" switches the cost-centre pickers off and clears both codes and titles, so no
        /// leftover range reaches the query or passes validation; value "1" only switches them on,
        /// leaving the titles for the callbacks to fill.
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
        /// Same pattern for analysis 1: choosing "0" empties the picker Text that SeaExpAgeAna
        /// reads and the title boxes that validation checks.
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
        /// Analysis 2 counterpart of Ana1_SelectedIndexChanged, clearing RadTxtBtn_Ttl2 and
        /// RadTxt_TtlTo2 on "0".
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
        /// Analysis 3 counterpart, clearing RadTxtBtn_Ttl3 and RadTxt_TtlTo3 on "0".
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
        /// Analysis 4 counterpart, clearing RadTxtBtn_Ttl4 and RadTxt_TtlTo4 on "0".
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
        /// Analysis 5 counterpart, clearing RadTxtBtn_Ttl5 and RadTxt_TtlTo5 on "0".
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



        #endregion

        #region Callback methods for user controls
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // The sender is cast with as, so a sender of another type gives null and the next line
            // throws; the code goes to cc_code and the title to the box validation checks.
            CostOfCenterCheckList ccListFrom = sender as CostOfCenterCheckList;
            cc_code = ccListFrom.Coa_code;
            txt_From_CC_Title.Text = ccListFrom.Coa_title;
        }

        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // To-side counterpart, writing cc_code1 and txt_To_CC_Title.
            CostOfCenterCheckList ccListTo = sender as CostOfCenterCheckList;
            cc_code1 = ccListTo.Coa_code;
            txt_To_CC_Title.Text = ccListTo.Coa_title;
        }



        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // The local variable has the same name as the page's picker field and hides it inside
            // this method; it refers to the sender, not the field.
            AnayalistCheckList AnayalistCheckListFrom = sender as AnayalistCheckList;
            an1_code = AnayalistCheckListFrom.Code;
            RadTxtBtn_Ttl.Text = AnayalistCheckListFrom.Title;
        }

        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // To side of analysis 1: the code goes to an1_code1 and the title to RadTxt__To, which
            // validation checks.
            AnayalistCheckList AnayalistCheckListTo = sender as AnayalistCheckList;
            an1_code1 = AnayalistCheckListTo.Code;
            RadTxt__To.Text = AnayalistCheckListTo.Title;
        }



        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // Analysis 2 From side: code to an2_code, title to RadTxtBtn_Ttl2.
            Anayalist2CheckList Anayalist2CheckListFrom = sender as Anayalist2CheckList;
            an2_code = Anayalist2CheckListFrom.Code;
            RadTxtBtn_Ttl2.Text = Anayalist2CheckListFrom.Title;
        }

        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // Analysis 2 To side: code to an2_code1, title to RadTxt_TtlTo2.
            Anayalist2CheckList Anayalist2CheckListTo = sender as Anayalist2CheckList;
            an2_code1 = Anayalist2CheckListTo.Code;
            RadTxt_TtlTo2.Text = Anayalist2CheckListTo.Title;
        }



        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // Analysis 3 From side: code to an3_code, title to RadTxtBtn_Ttl3.
            Anayalist3CheckList Anayalist3CheckListFrom = sender as Anayalist3CheckList;
            an3_code = Anayalist3CheckListFrom.Code;
            RadTxtBtn_Ttl3.Text = Anayalist3CheckListFrom.Title;
        }

        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // Analysis 3 To side: code to an3_code1, title to RadTxt_TtlTo3.
            Anayalist3CheckList Anayalist3CheckListTo = sender as Anayalist3CheckList;
            an3_code1 = Anayalist3CheckListTo.Code;
            RadTxt_TtlTo3.Text = Anayalist3CheckListTo.Title;
        }



        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // Analysis 4 From side: code to an4_code, title to RadTxtBtn_Ttl4.
            Anayalist4CheckList Anayalist4CheckListFrom = sender as Anayalist4CheckList;
            an4_code = Anayalist4CheckListFrom.Code;
            RadTxtBtn_Ttl4.Text = Anayalist4CheckListFrom.Title;
        }

        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // Analysis 4 To side: code to an4_code1, title to RadTxt_TtlTo4.
            Anayalist4CheckList Anayalist4CheckListTo = sender as Anayalist4CheckList;
            an4_code1 = Anayalist4CheckListTo.Code;
            RadTxt_TtlTo4.Text = Anayalist4CheckListTo.Title;
        }



        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // Analysis 5 From side: code to an5_code, title to RadTxtBtn_Ttl5.
            Anayalist5CheckList Anayalist5CheckListFrom = sender as Anayalist5CheckList;
            an5_code = Anayalist5CheckListFrom.Code;
            RadTxtBtn_Ttl5.Text = Anayalist5CheckListFrom.Title;
        }

        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // Analysis 5 To side: code to an5_code1, title to RadTxt_TtlTo5.
            Anayalist5CheckList Anayalist5CheckListTo = sender as Anayalist5CheckList;
            an5_code1 = Anayalist5CheckListTo.Code;
            RadTxt_TtlTo5.Text = Anayalist5CheckListTo.Title;
        }


        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // Stores the account code in acc_code and shows the title in txtFrom_title, the box
            // btnPdf_Click tests for the From end of an account range.
            ChartOfAccountCheckList coaList = sender as ChartOfAccountCheckList;
            acc_code = coaList.Coa_code;
            txtFrom_title.Text = coaList.Coa_title;
        }

        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            // Fills txtTo_title; validation checks the To picker's Text rather than this box.
            ChartOfAccountCheckList coaList = sender as ChartOfAccountCheckList;
            acc_code1 = coaList.Coa_code;
            txtTo_title.Text = coaList.Coa_title;
        }

        #endregion

        #region

        // Events for RadioButtonLists Used in The UI
        // Sort by related events. 
        protected void rdoSort_SelectedIndexChanged(object sender, EventArgs args)
        { }

        protected void rdoReport_SelectedIndexChanged(object sender, EventArgs args)
        {
            // Value "0" re-enables the third report-type item and disables cost-centre split page,
            // while any other value does the reverse; the item is taken by position, so rdoRpt
            // must keep at least three items.
            if (rdoReport.SelectedValue == "0")
            {
                rdoRpt.Items[2].Enabled = true;
                CCSptPg.Enabled = false;
            }
            else
            {
                rdoRpt.Items[2].Enabled = false;
                CCSptPg.Enabled = true;
            }
        }
        // Account Nature Related Events.
        protected void rdoAcntNature_SelectedIndexChanged(object sender, EventArgs args)
        {
            // Filtering applies only while the account code option is "1": natures "1" and "2"
            // pass their own third argument to both pickers' FilteringGridView, and nature "0"
            // leaves the pickers as they were.
            if (rdoAcntNature.SelectedValue == "1" && rdoAccntCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                ChartOfAccountCheckListTo.FilteringGridView("0", "2", "11");
                ChartOfAccountCheckListFrom.FilteringGridView("0", "2", "11");
            }
            if (rdoAcntNature.SelectedValue == "2" && rdoAccntCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                ChartOfAccountCheckListTo.FilteringGridView("0", "2", "22");
                ChartOfAccountCheckListFrom.FilteringGridView("0", "2", "22");
            }
        }
        // Account Code Related Events.
        protected void rdoAccntCode_SelectedIndexChanged(object sender, EventArgs args)
        {
            // Value "0" calls modalEnabled(false) on both account pickers and clears their codes
            // and titles; any other value calls modalEnabled(true) and reapplies the nature
            // filter, so setting range after nature filters the lists the same way as the reverse
            // order.
            if (rdoAccntCode.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                txtFrom_title.Text = "";
                txtTo_title.Text = "";
            }
            else
            {

                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                // From and To are filtered in two separate tests of the same nature value "1".
                if (rdoAcntNature.SelectedValue == "1")
                { ChartOfAccountCheckListFrom.FilteringGridView("0", "2", "11"); }
                if (rdoAcntNature.SelectedValue == "1")
                { ChartOfAccountCheckListTo.FilteringGridView("0", "2", "11"); }
                if (rdoAcntNature.SelectedValue == "2")
                {
                    ChartOfAccountCheckListTo.FilteringGridView("0", "2", "22");
                    ChartOfAccountCheckListFrom.FilteringGridView("0", "2", "22");
                }
            }
        }
        //Transaction Posted Or Not..
        protected void rdoPstd_SelectedIndexChanged(object sender, EventArgs args)
        { }
        //Transaction Verified Or Not.
        protected void rdoVrfd_SelectedIndexChanged(object sender, EventArgs args)
        { }
        //Report Type.
        protected void rdoRpt_SelectedIndexChanged(object sender, EventArgs args)
        {
            // Value "0" enables every option; "1" disables only the three detail checkboxes; "2"
            // also disables the amount, date, days, totals and print panels and the remaining
            // checkboxes, none of which the month-wise path sends to its report.
            if (rdoRpt.SelectedValue == "0")
            {
                chkbxDcPrd.Enabled = true;
                chkbxShwTtlAmnt.Enabled = true;
                chkbxShwfax.Enabled = true;
                pnlAmnt.Enabled = true;
                pnlDate.Enabled = true;
                pnlDays.Enabled = true;
                pnlTtls.Enabled = true;
                pnlPrint.Enabled = true;
                chkbxShwNotDueAmnt.Enabled = true;
                chkbxShwRemarks.Enabled = true;

            }
            if (rdoRpt.SelectedValue == "1")
            {
                chkbxDcPrd.Enabled = false;
                chkbxShwTtlAmnt.Enabled = false;
                chkbxShwfax.Enabled = false;
                pnlAmnt.Enabled = true;
                pnlDate.Enabled = true;
                pnlDays.Enabled = true;
                pnlTtls.Enabled = true;
                pnlPrint.Enabled = true;
                chkbxShwNotDueAmnt.Enabled = true;
                chkbxShwRemarks.Enabled = true;

            }
            if (rdoRpt.SelectedValue == "2")
            {
                chkbxDcPrd.Enabled = false;
                chkbxShwTtlAmnt.Enabled = false;
                chkbxShwfax.Enabled = false;
                pnlAmnt.Enabled = false;
                pnlDate.Enabled = false;
                pnlDays.Enabled = false;
                pnlTtls.Enabled = false;
                pnlPrint.Enabled = false;
                chkbxShwNotDueAmnt.Enabled = false;
                chkbxShwRemarks.Enabled = false;


            }
        }
        //Data By
        protected void rdoData_SelectedIndexChanged(object sender, EventArgs args)
        { }
        //Totals...
        protected void rdoTtls_SelectedIndexChanged(object sender, EventArgs args)
        { }

        //Events For CheckBoxes
        protected void chkbxAmnt_OnCheckedChanged(object sender, EventArgs args)
        {
            // Unchecking disables and empties both bounds; SeaExpAgeAna reads them only while this
            // box is checked, and then an empty bound makes its Convert.ToDecimal throw.
            if (chkbxAmnt.Checked == true)
            {
                RadTxtAmntMin.Enabled = true;
                RadTxtAmntMax.Enabled = true;

            }
            else
            {
                RadTxtAmntMin.Enabled = false;
                RadTxtAmntMax.Enabled = false;
                RadTxtAmntMin.Text = "";
                RadTxtAmntMax.Text = "";
            }

        }

        protected void pnlDays_OnTextChanged(object sender, EventArgs args)
        {
            // Clearing group 1 clears groups 2 to 12 as well, which then fails btnPdf_Click's
            // non-empty group check until group 1 is filled again.
            if (RadTxtGrp1.Text == "")
            {
                RadTxtGrp2.Text = "";
                RadTxtGrp3.Text = "";
                RadTxtGrp4.Text = "";
                RadTxtGrp5.Text = "";
                RadTxtGrp6.Text = "";
                RadTxtGrp7.Text = "";
                RadTxtGrp8.Text = "";
                RadTxtGrp9.Text = "";
                RadTxtGrp10.Text = "";
                RadTxtGrp11.Text = "";
                RadTxtGrp12.Text = "";
            }
            else if (!(RadTxtGrp1.Text == "" && RadTxtGrp2.Text == "" && RadTxtGrp3.Text == "" && RadTxtGrp4.Text == "" && RadTxtGrp5.Text == "" && RadTxtGrp6.Text == "" && RadTxtGrp7.Text == "" && RadTxtGrp8.Text == "" && RadTxtGrp9.Text == "" && RadTxtGrp10.Text == "" && RadTxtGrp11.Text == "") || RadTxtGrp12.Text != "")
            {
                // Reached only with group 1 filled, so the negated all-empty test is true. Each
                // band adds group 1 once more, making band n equal to n times group 1: a group 1
                // of 45 gives 90, 135, 180 and so on up to 540.
                int group1 = Convert.ToInt32(RadTxtGrp1.Text);

                int group2 = group1 + group1;
                RadTxtGrp2.Value = group2;

                int group3 = group1 + group2;
                RadTxtGrp3.Value = group3;

                int group4 = group1 + group3;
                RadTxtGrp4.Value = group4;

                int group5 = group1 + group4;
                RadTxtGrp5.Value = group5;

                int group6 = group1 + group5;
                RadTxtGrp6.Value = group6;

                int group7 = group1 + group6;
                RadTxtGrp7.Value = group7;

                int group8 = group1 + group7;
                RadTxtGrp8.Value = group8;

                int group9 = group1 + group8;
                RadTxtGrp9.Value = group9;

                int group10 = group1 + group9;
                RadTxtGrp10.Value = group10;

                int group11 = group1 + group10;
                RadTxtGrp11.Value = group11;

                int group12 = group1 + group11;
                RadTxtGrp12.Value = group12;
            }
            else
            {
                Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        #endregion

        /*
         * This Method is to retunr the values from the UI Controls
         * and pass them as search for SP
         */
        public DataSet SeaExpAgeAna()
        {
            // Starts as an empty DataSet with no tables, which is what the caller receives if
            // anything below throws before the result is assigned.
            DataSet ds = new DataSet();
            // The report business object is created anew on every call.
            IBLAgeAnalysis ageanalyr = new GLSetup.Reports.Main_Reports.RptAgeAnalysis_BL();
            try
            {
                // local variables for the report criteria taken from the controls
                string strSrtBy, strRptType, strAccNature, strAccCode, strAccCodeFrom, strAccTitleFrom, strAccCodeTo, strAccTitleTo,
                     strSptPg, strCurr, strDate, strAmnt, strAmntMin, strAmntMax, strPrintBasis, strPrintFAmnt, strGrp1, strGrp2, strGrp3,
                    strGrp4, strGrp5, strGrp6, strGrp7, strGrp8, strGrp9, strGrp10, strGrp11, strGrp12, strPstd, strVrfd, strRpt, strData,
                    strTtls, strDcPrd, strInvcno, strShwTtlAmnt, strIncldAmnt, strShwNotDueAmnt, strShwRemarks, strShwfax, strAddRow,
                    strCstCntr, strCstCntrFrom, strCstCntrTo, strCCSptPg, Analysis1, Analysis2, Analysis3, Analysis4, Analysis5,
                    strAn1From, strAn1To, strAn2From, strAn2To, strAn3From, strAn3To, strAn4From, strAn4To, strAn5From, strAn5To;

                // Radio lists are read as selected indexes turned into strings, so "0" is the
                // first item and "-1" means nothing is selected; the filter branches below compare
                // against these strings.
                strSrtBy = rdoSort.SelectedIndex.ToString();
                strRptType = rdoReport.SelectedIndex.ToString();
                strAccNature = rdoAcntNature.SelectedIndex.ToString();
                strAccCode = rdoAccntCode.SelectedIndex.ToString();
                strAccCodeFrom = ChartOfAccountCheckListFrom.Text;
                // Dashes are removed from the account codes, so "12-34" becomes "1234" before it
                // is used as a bound against CA_ACC_CODE.
                strAccCodeFrom = strAccCodeFrom.Replace("-", string.Empty);
                strAccTitleFrom = txtFrom_title.Text;
                strAccCodeTo = ChartOfAccountCheckListTo.Text;
                strAccCodeTo = strAccCodeTo.Replace("-", string.Empty);
                strAccTitleTo = txtTo_title.Text;
                strSptPg = SptPg.Checked ? "1" : "0"; // Spt Pg N, if zero false.
                strCurr = ddl_Currency.SelectedIndex.ToString();
                strDate = ((Telerik.Web.UI.RadDatePicker)Date).ToString();
                strAmnt = chkbxAmnt.Checked ? "1" : "0";
                strAmntMin = RadTxtAmntMin.Text;
                strAmntMax = RadTxtAmntMax.Text;
                strPrintBasis = chkbxPrintBasis.Checked ? "1" : "0";
                strPrintFAmnt = chkbxPrintFAmnt.Checked ? "1" : "0";
                strGrp1 = RadTxtGrp1.Text;
                strGrp2 = RadTxtGrp2.Text;
                strGrp3 = RadTxtGrp3.Text;
                strGrp4 = RadTxtGrp4.Text;
                strGrp5 = RadTxtGrp5.Text;
                strGrp6 = RadTxtGrp6.Text;
                strGrp7 = RadTxtGrp7.Text;
                strGrp8 = RadTxtGrp8.Text;
                strGrp9 = RadTxtGrp9.Text;
                strGrp10 = RadTxtGrp10.Text;
                strGrp11 = RadTxtGrp11.Text;
                strGrp12 = RadTxtGrp12.Text;
                strPstd = rdoPstd.SelectedIndex.ToString();
                strVrfd = rdoVrfd.SelectedIndex.ToString();
                strRpt = rdoRpt.SelectedIndex.ToString();
                strData = rdoData.SelectedIndex.ToString();
                strTtls = rdoTtls.SelectedIndex.ToString();
                strDcPrd = chkbxDcPrd.Checked ? "1" : "0";
                strInvcno = chkbxInvcno.Checked ? "1" : "0";
                strShwTtlAmnt = chkbxShwTtlAmnt.Checked ? "1" : "0";
                strIncldAmnt = chkbxIncldAmnt.Checked ? "1" : "0";
                strShwNotDueAmnt = chkbxShwNotDueAmnt.Checked ? "1" : "0";
                strShwRemarks = chkbxShwRemarks.Checked ? "1" : "0";
                strShwfax = chkbxShwfax.Checked ? "1" : "0";
                strAddRow = chkbxAddRow.Checked ? "1" : "0";
                strCstCntr = rdbCstCntr.SelectedIndex.ToString();
                strCstCntrFrom = CostOfCenterCheckListFrom.Text;
                // Cost-centre bounds get the same dash removal; the analysis bounds below are used
                // exactly as the pickers hold them.
                strCstCntrFrom = strCstCntrFrom.Replace("-", string.Empty);
                strCstCntrTo = CostOfCenterCheckListTo.Text;
                strCstCntrTo = strCstCntrTo.Replace("-", string.Empty);
                strCCSptPg = CCSptPg.Checked ? "1" : "0";
                // Analysis options are read by index, while validation in btnPdf_Click tests
                // SelectedValue "1"; the two agree only if each list's second item has the value
                // "1".
                Analysis1 = Ana1RadioButtonList.SelectedIndex.ToString();
                Analysis2 = Ana2RadioButtonList.SelectedIndex.ToString();
                Analysis3 = Ana3RadioButtonList.SelectedIndex.ToString();
                Analysis4 = Ana4RadioButtonList.SelectedIndex.ToString();
                Analysis5 = Ana5RadioButtonList.SelectedIndex.ToString();
                strAn1From = AnayalistCheckListFrom.Text;
                strAn1To = AnayalistCheckListTo.Text;
                strAn2From = Anayalist2CheckListFrom.Text;
                strAn2To = Anayalist2CheckListTo.Text;
                strAn3From = Anayalist3CheckListFrom.Text;
                strAn3To = Anayalist3CheckListTo.Text;
                strAn4From = Anayalist4CheckListFrom.Text;
                strAn4To = Anayalist4CheckListTo.Text;
                strAn5From = Anayalist5CheckListFrom.Text;
                strAn5To = Anayalist5CheckListTo.Text;

                // declare counter for sql parameter pass
                int iCounter = 0;
                // part1 builds the WHERE fragment and lister its values in order; iCounter numbers
                // the placeholders @0, @1 and so on, so every iCounter++ must be paired with
                // exactly one Add in the same order, or values shift onto the wrong placeholders.
                string part1 = string.Empty;
                List<object> lister = new List<object>();
                List<object> lister2 = new List<object>();
                string part2 = string.Empty;
                // The current year from UXUtilities is used only by the month-wise branch and its
                // call.
                string year = UXUtilities.Curr_Year;
                // set the values for account code filter
                if (strAccCode == "0")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (CA_ACC_CODE >=@" + iCounter++ + " and CA_ACC_CODE <=@" + iCounter++ + ")";
                        lister.Add("0000000000");
                        lister.Add("zzzzzzzzzz");
                    }
                    else
                    {
                        // Concatenation is evaluated left to right, so the lower bound takes @0
                        // and the upper bound @1, matching the order of the two Add calls; with
                        // all accounts the bounds are the fixed strings "0000000000" and
                        // "zzzzzzzzzz".
                        part1 = part1 + "(CA_ACC_CODE >=@" + iCounter++ + " and CA_ACC_CODE <=@" + iCounter++ + ")";
                        lister.Add("0000000000");
                        lister.Add("zzzzzzzzzz");
                    }
                }
                // Range mode uses the dash-stripped picker codes as the two bounds; with neither
                // index selected, no account clause is added at all.
                if (strAccCode == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (CA_ACC_CODE >=@" + iCounter++ + " and CA_ACC_CODE <=@" + iCounter++ + ")";

                        lister.Add(strAccCodeFrom.ToString());
                        lister.Add(strAccCodeTo.ToString());
                    }
                    else
                    {
                        part1 = part1 + "(CA_ACC_CODE >=@" + iCounter++ + " and CA_ACC_CODE <=@" + iCounter++ + ")";

                        lister.Add(strAccCodeFrom.ToString());
                        lister.Add(strAccCodeTo.ToString());
                    }
                }
                // Account nature is tested by SelectedValue: "0" requires CA_OPENITEM = "1", while
                // "1" and "2" require CA_ACCOUNT_TYPE equal to that same digit.
                if (rdoAcntNature.SelectedValue == "0")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (CA_OPENITEM =@" + iCounter++ + ")";
                        lister.Add("1");
                    }
                    else
                    {
                        part1 = part1 + " (CA_OPENITEM =@" + iCounter++ + ")";
                        lister.Add("1");
                    }
                }
                if (rdoAcntNature.SelectedValue == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (CA_ACCOUNT_TYPE =@" + iCounter++ + ")";
                        lister.Add("1");
                    }
                    else
                    {
                        part1 = part1 + " (CA_ACCOUNT_TYPE =@" + iCounter++ + ")";
                        lister.Add("1");
                    }
                }
                if (rdoAcntNature.SelectedValue == "2")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (CA_ACCOUNT_TYPE =@" + iCounter++ + ")";
                        lister.Add("2");
                    }
                    else
                    {
                        part1 = part1 + " (CA_ACCOUNT_TYPE =@" + iCounter++ + ")";
                        lister.Add("2");
                    }
                }

                int Index = ddl_Currency.SelectedIndex;
                // RowFilter needs a quoted literal, so every single quote in the title is doubled,
                // turning A'B into 'A''B'. A null SelectedItem or an empty match throws here or on
                // Rows[0], and the catch below logs it. The filter stays set on the stored table's
                // DefaultView.
                _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";
                DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                currencycode = dt.Rows[0]["CR_CODE"].ToString();

                // With all accounts, nature "0" and no other options, part1 becomes "(CA_ACC_CODE
                // >=@0 and CA_ACC_CODE <=@1) and (CA_OPENITEM =@2) and (VD_CURR_CODE =@3 )" with
                // four values, followed by " and (VD_DT <=@4)" for a report that is not
                // month-wise.
                if (!String.IsNullOrEmpty(part1))
                {
                    part1 = part1 + " and (VD_CURR_CODE =@" + iCounter++ + " )";
                    // The currency clause binds the combo's selected value, which is the CR_CODE
                    // bound in Page_Load.
                    lister.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }
                else
                {
                    part1 = part1 + " (VD_CURR_CODE =@" + iCounter++ + " )";
                    lister.Add(Convert.ToString(ddl_Currency.SelectedValue));
                }
                // Amount bounds apply to compute1 + compute2 and are converted with
                // Convert.ToDecimal, which throws on empty or non-numeric text.
                if (chkbxAmnt.Checked == true)
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and ((compute1 + compute2) >=@" + iCounter++ + " and (compute1 + compute2) <=@" + iCounter++ + ")";
                        lister.Add(Convert.ToDecimal(RadTxtAmntMin.Text.ToString()));
                        lister.Add(Convert.ToDecimal(RadTxtAmntMax.Text.ToString()));
                    }
                    else
                    {
                        part1 = part1 + " ((compute1 + compute2) >=@" + iCounter++ + " and (compute1 + compute2) <=@" + iCounter++ + ")";
                        lister.Add(Convert.ToDecimal(RadTxtAmntMin.Text.ToString()));
                        lister.Add(Convert.ToDecimal(RadTxtAmntMax.Text.ToString()));
                    }
                }
                // The posted filter binds the selected index string itself as a threshold: index
                // "1" gives VD_PST_TAG >= "1", index "2" gives >= "2", and index "0" adds no
                // clause.
                if (strPstd == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_PST_TAG >=@" + iCounter++ + ")";
                        lister.Add(strPstd);
                    }
                    else
                    {
                        part1 = part1 + " (VD_PST_TAG >=@" + iCounter++ + ")";
                        lister.Add(strPstd);
                    }
                }
                if (strPstd == "2")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_PST_TAG >=@" + iCounter++ + " )";
                        lister.Add(strPstd);
                    }
                    else
                    {
                        part1 = part1 + " (VD_PST_TAG >=@" + iCounter++ + ")";
                        lister.Add(strPstd);
                    }
                }
                // Verified uses the same index-as-threshold rule on VD_VERIFIED.
                if (strVrfd == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_VERIFIED >=@" + iCounter++ + " )";
                        lister.Add(strVrfd);
                    }
                    else
                    {
                        part1 = part1 + "  (VD_VERIFIED >=@" + iCounter++ + ")";
                        lister.Add(strVrfd);
                    }
                }
                if (strVrfd == "2")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_VERIFIED >=@" + iCounter++ + " )";
                        lister.Add(strVrfd);
                    }
                    else
                    {
                        part1 = part1 + "  (VD_VERIFIED >=@" + iCounter++ + ")";
                        lister.Add(strVrfd);
                    }
                }
                // Totals index "1" adds VD_DR_AMT >= 1 and index "2" adds VD_CR_AMT >= 2, with the
                // index converted to a decimal value; index "0" adds nothing.
                if (strTtls == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + "and (VD_DR_AMT >=@" + iCounter++ + ")";

                        lister.Add(Convert.ToDecimal(strTtls));
                    }
                    else
                    {
                        part1 = part1 + " (VD_DR_AMT >=@" + iCounter++ + ")";

                        lister.Add(Convert.ToDecimal(strTtls));
                    }
                }
                if (strTtls == "2")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + "and (VD_CR_AMT >=@" + iCounter++ + ")";
                        lister.Add(Convert.ToDecimal(strTtls));
                    }
                    else
                    {
                        part1 = part1 + " (VD_CR_AMT >=@" + iCounter++ + ")";
                        lister.Add(Convert.ToDecimal(strTtls));
                    }
                }
                // The cost-centre range is written as two separate clauses but keeps the same
                // two-placeholder order as the other ranges, lower bound first.
                if (strCstCntr == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_COSTCNTR_CODE >=@" + iCounter++ + ")";
                        part1 = part1 + " and (VD_COSTCNTR_CODE <=@" + iCounter++ + ")";
                        lister.Add(Convert.ToString(strCstCntrFrom.ToString()));
                        lister.Add(Convert.ToString(strCstCntrTo.ToString()));
                    }
                    else
                    {
                        part1 = part1 + "  (VD_COSTCNTR_CODE >=@" + iCounter++ + ")";
                        part1 = part1 + " and (VD_COSTCNTR_CODE <=@" + iCounter++ + ")";
                        lister.Add(Convert.ToString(strCstCntrFrom.ToString()));
                        lister.Add(Convert.ToString(strCstCntrTo.ToString()));
                    }
                }
                // Each analysis list whose index is "1" adds a lower and an upper bound on its own
                // column, VD_ANALYSIS1 through VD_ANALYSIS5, in the same paired order.
                if (Analysis1 == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_ANALYSIS1 >=@" + iCounter++ + " and VD_ANALYSIS1 <=@" + iCounter++ + ")";
                        lister.Add(strAn1From.ToString());
                        lister.Add(strAn1To.ToString());
                    }
                    else
                    {
                        part1 = part1 + " (VD_ANALYSIS1 >=@" + iCounter++ + " and VD_ANALYSIS1 <=@" + iCounter++ + ")";
                        lister.Add(strAn1From.ToString());
                        lister.Add(strAn1To.ToString());
                    }
                }
                if (Analysis2 == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_ANALYSIS2 >=@" + iCounter++ + " and VD_ANALYSIS2 <=@" + iCounter++ + ")";
                        lister.Add(strAn2From.ToString());
                        lister.Add(strAn2To.ToString());
                    }
                    else
                    {
                        part1 = part1 + "  (VD_ANALYSIS2 >=@" + iCounter++ + " and VD_ANALYSIS2 <=@" + iCounter++ + ")";
                        lister.Add(strAn2From.ToString());
                        lister.Add(strAn2To.ToString());
                    }
                }
                if (Analysis3 == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_ANALYSIS3 >=@" + iCounter++ + " and VD_ANALYSIS3 <=@" + iCounter++ + ")";
                        lister.Add(strAn3From.ToString());
                        lister.Add(strAn3To.ToString());
                    }
                    else
                    {
                        part1 = part1 + "  (VD_ANALYSIS3 >=@" + iCounter++ + " and VD_ANALYSIS3 <=@" + iCounter++ + ")";
                        lister.Add(strAn3From.ToString());
                        lister.Add(strAn3To.ToString());
                    }
                }
                if (Analysis4 == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_ANALYSIS4 >=@" + iCounter++ + " and VD_ANALYSIS4 <=@" + iCounter++ + ")";

                        lister.Add(strAn4From.ToString());
                        lister.Add(strAn4To.ToString());
                    }
                    else
                    {
                        part1 = part1 + "  (VD_ANALYSIS4 >=@" + iCounter++ + " and VD_ANALYSIS4 <=@" + iCounter++ + ")";
                        lister.Add(strAn4From.ToString());
                        lister.Add(strAn4To.ToString());
                    }
                }
                if (Analysis5 == "1")
                {
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_ANALYSIS5 >=@" + iCounter++ + " and VD_ANALYSIS5 <=@" + iCounter++ + ")";
                        lister.Add(strAn5From.ToString());
                        lister.Add(strAn5To.ToString());
                    }
                    else
                    {
                        part1 = part1 + " (VD_ANALYSIS5 >=@" + iCounter++ + " and VD_ANALYSIS5 <=@" + iCounter++ + ")";
                        lister.Add(strAn5From.ToString());
                        lister.Add(strAn5To.ToString());
                    }
                }
                if (this.rdoRpt.SelectedValue != "2")
                {
                    // Reports that are not month-wise keep only documents dated up to the as-at
                    // date. The format item receives a string, so the dd/MMM/yyyy specifier has no
                    // effect, and the date's default string is parsed back by Convert.ToDateTime
                    // under the current culture.
                    if (Date.SelectedDate.HasValue)
                    {
                        if (!String.IsNullOrEmpty(part1))
                        {
                            part1 = part1 + " and (VD_DT <=@" + iCounter++ + ")";
                            lister.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", Date.SelectedDate.ToString())));
                        }
                        else
                        {
                            part1 = part1 + " (VD_DT <=@" + iCounter++ + ")";
                            lister.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", Date.SelectedDate.ToString())));
                        }
                    }
                }
                if (this.rdoRpt.SelectedValue == "2")
                {
                    // Month-wise reports skip the date filter and split by year: part2 starts as
                    // the criteria built so far, then part1 gains VD_YEAR equal to the current
                    // year and part2 gains VD_YEAR below it, each with its own placeholder number;
                    // nothing is added when part1 is empty.
                    part2 = part1; // part2 is for part 1 to year less then currentyear
                    lister2 = lister;
                    if (!String.IsNullOrEmpty(part1))
                    {
                        part1 = part1 + " and (VD_YEAR =@" + iCounter++ + ")";
                        lister.Add(year);
                        part2 = part2 + " and (VD_YEAR <@" + iCounter++ + ")";
                        lister2.Add(year);

                    }
                }
                if (this.rdoRpt.SelectedValue != "2")
                {
                    // GetMaster's result is cast with as, so a result that is not a DataSet comes
                    // back as null, and the caller's first table access then throws.
                    ds = (ageanalyr.GetAgeAnalysis(part1, lister.ToArray()).GetMaster()) as DataSet;
                }
                else
                {
                    ds = (ageanalyr.AgeAnalysisMonthWise(part1, lister.ToArray(), year, part2, lister2.ToArray()).GetMaster()) as DataSet;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the caller then receives the initial
                // empty DataSet.
                ErrorLogger.AddError(ex);
            }
            return ds;
        }
    }
}
