/*
 * Collects the filter choices for an analysis-wise report and turns them into two parameterised
 * query fragments, whose result is stored in ds_AnalysisWise. Lookup check lists for the account
 * range, the cost centre range and five analysis ranges report each pick through their setvalue
 * events. The handlers copy the pick's code into a hidden field and its title into a text box, and
 * each radio list either clears and locks its range or unlocks it. Page_Load shows the analysis
 * panel picked by Utilities.ReportTypeAnalysisWise and, on first load, binds the currency lists
 * and brings every range into line with its radio list. getData reads SelectedDate.Value without
 * checking it, so a caller must first see IsValidate return true; getData also builds the header1
 * to header3 caption text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core.GL;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;

namespace alroRex.UserControls.ReportControl
{
    public class AnalysisWiseReports : System.Web.UI.UserControl
    {
        #region controls

        protected Panel PnlAcnt0;
        protected UpdatePanel UpdatePanel1;
        protected RadioButtonList rdbAccCode;
        protected Label Label8;
        protected ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected RadTextBox txtFrom_title;
        protected Label Label9;
        protected ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected RadTextBox txtTo_title;
        protected Panel Analy1;
        protected UpdatePanel UpdatePanel3;
        protected RadioButtonList Ana1RadioButtonList;
        protected Label __lblFrom;
        protected AnayalistCheckList AnayalistCheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl;
        protected Label lbl_To;
        protected AnayalistCheckList AnayalistCheckListTo;
        protected RadTextBox RadTxt__To;
        protected Panel Analy2;
        protected UpdatePanel UpdatePanel5;
        protected RadioButtonList Ana2RadioButtonList;
        protected Label __lblFrom2;
        protected Anayalist2CheckList Anayalist2CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl2;
        protected Label lbl_From2;
        protected Anayalist2CheckList Anayalist2CheckListTo;
        protected RadTextBox RadTxt_TtlTo2;
        protected Panel Analy3;
        protected UpdatePanel UpdatePanel6;
        protected RadioButtonList Ana3RadioButtonList;
        protected Label __lblFrom3;
        protected Anayalist3CheckList Anayalist3CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl3;
        protected Label lbl_From3;
        protected Anayalist3CheckList Anayalist3CheckListTo;
        protected RadTextBox RadTxt_TtlTo3;
        protected Panel Analy4;
        protected UpdatePanel UpdatePanel7;
        protected RadioButtonList Ana4RadioButtonList;
        protected Label __lblFrom4;
        protected Anayalist4CheckList Anayalist4CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl4;
        protected Label lbl_From4;
        protected Anayalist4CheckList Anayalist4CheckListTo;
        protected RadTextBox RadTxt_TtlTo4;
        protected Panel Analy5;
        protected UpdatePanel UpdatePanel8;
        protected RadioButtonList Ana5RadioButtonList;
        protected Label Label7;
        protected Anayalist5CheckList Anayalist5CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl5;
        protected Label lbl_From5;
        protected Anayalist5CheckList Anayalist5CheckListTo;
        protected RadTextBox RadTxt_TtlTo5;
        protected Panel _CstCntr;
        protected UpdatePanel UpdatePanel4;
        protected RadioButtonList rdbCstCntr;
        protected Label _lblFrom;
        protected CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected RadTextBox txt_From_CC_Title;
        protected Label Label2;
        protected CostOfCenterCheckList CostOfCenterCheckListTo;
        protected RadTextBox txt_To_CC_Title;
        protected UpdatePanel UpdatePanel2;
        protected Label Lable2;
        protected RadDatePicker dt_from;
        protected Label Label3;
        protected RadDatePicker dt_To;
        protected UpdatePanel UpdatePanel9;
        protected Label lblDataEntr;
        protected DropDownList dll_Currency;
        protected Label lblShowReport;
        protected DropDownList dll_Currency2;
        protected RadAjaxPanel RadAjaxPanel2;
        protected RadioButtonList rdbShowAnaylisis;
        protected Panel Panel1;
        protected Button btnPreview;
        protected CheckBox chkyearend;
        /// <summary>
        /// The hidden fields carry the picked codes across postbacks. iValidator and getData read
        /// only these fields, never the lookup controls' own text, so a range counts as chosen only
        /// once a setvalue handler has filled its field.
        /// </summary>
        protected HiddenField HF_AccCode_From;
        protected HiddenField HF_AccCode_To;
        protected HiddenField HF_CCCode_From;
        protected HiddenField HF_CCCode_To;
        protected HiddenField HF_Ana1_From;
        protected HiddenField HF_Ana1_To;
        protected HiddenField HF_Ana2_From;
        protected HiddenField HF_Ana2_To;
        protected HiddenField HF_Ana3_From;
        protected HiddenField HF_Ana3_To;
        protected HiddenField HF_Ana4_From;
        protected HiddenField HF_Ana4_To;
        protected HiddenField HF_Ana5_From;
        protected HiddenField HF_Ana5_To;
        /// <summary>
        /// HF_ACCCodeFrom/To hold Coa_code and are used only in the header1 caption, while
        /// HF_AccCode_From/To hold Coa_Maskfree and are the values compared with VD_ACC_CODE.
        /// </summary>
        protected HiddenField HF_ACCCodeFrom;
        protected HiddenField HF_ACCCodeTo;

        #endregion

        #region object

        /// <summary>
        /// These are the out targets of getAnalysisValues; getData adds them to both parameter
        /// lists after its switch, so they hold the last analysis range read.
        /// </summary>
        private string hd1Value = "";
        private string hd2Value = "";

        int[] levelWidth = new int[31];
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        iSherp_Core.GL.IBLAnalysisWiseReport AnalysisData = new GLSetup.AnalysisWiseReport_BL();

        string currentyear = UXUtilities.Curr_Year;

        iSherp_Core.GL.IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        private iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();

        /// <summary>
        /// Raised by btnPreview_Click. A host page must subscribe before the button is clicked,
        /// because the handler calls Invoke directly and a null event would throw
        /// NullReferenceException.
        /// </summary>
        public event EventHandler btnClick;

        private string _errormsg;

        /// <summary>
        /// Each read runs iValidator again, which resets errormsg first, so read errormsg only
        /// after reading this property.
        /// </summary>
        public bool IsValidate
        {
            get { return iValidator(); }
        }
        public string errormsg
        {
            get { return _errormsg; }
            set { _errormsg = value; }
        }
        #endregion
        #region Parameters
        /// <summary>
        /// getData and getAnalysisValues append to header1 and never assign it outright, so any
        /// value the host sets beforehand stays as a prefix, and a second getData call on the same
        /// instance appends a second time.
        /// </summary>
        private string _header1;

        public string header1
        {
            get { return _header1; }
            set { _header1 = value; }
        }
        /// <summary>
        /// Overwritten by each getData call with the date range in dd-MMM-yyyy form.
        /// </summary>
        private string _header2;

        public string header2
        {
            get { return _header2; }
            set { _header2 = value; }
        }
        /// <summary>
        /// Holds "1" after the first load, then dll_Currency's SelectedValue once getData or the
        /// list's change handler runs; with the first entry selected, that value is the text "All
        /// Currencies".
        /// </summary>
        private string _Currency;

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
        private string _iCurrency;

        public string iCurrency
        {
            get { return _iCurrency; }
            set { _iCurrency = value; }
        }

        /// <summary>
        /// Overwritten by each getData call, either with the cost centre bounds or with "(All Cost
        /// Centers)".
        /// </summary>
        private string _header3;

        public string header3
        {
            get { return _header3; }
            set { _header3 = value; }
        }


        private DataSet dsBalances;
        public DataSet ds_Balances
        {
            get { return dsBalances; }
            set { dsBalances = value; }
        }
        /// <summary>
        /// Filled at the end of getData from the business layer's master result.
        /// </summary>
        private DataSet dsAnalysis;
        public DataSet ds_AnalysisWise
        {
            get { return dsAnalysis; }
            set { dsAnalysis = value; }
        }
        #endregion
        #region handlers

        /// <summary>
        /// Wires each lookup's setvalue event to the handler that copies that lookup's pick into
        /// the matching hidden field and title box; the From and To controls of each range get
        /// separate handlers so the bounds never mix.
        /// </summary>
        private void addEventHandlers()
        {

            this.AnayalistCheckListFrom.setvalue += new EventHandler(this.AN1_CODE_TextChangedFrom);
            this.AnayalistCheckListTo.setvalue += new EventHandler(this.AN1_CODE_TextChangedTo);
            this.Anayalist2CheckListFrom.setvalue += new EventHandler(this.AN2_CODE_TextChangedFrom);
            this.Anayalist2CheckListTo.setvalue += new EventHandler(this.AN2_CODE_TextChangedTo);
            this.Anayalist3CheckListFrom.setvalue += new EventHandler(this.AN3_CODE_TextChangedFrom);
            this.Anayalist3CheckListTo.setvalue += new EventHandler(this.AN3_CODE_TextChangedTo);
            this.Anayalist4CheckListFrom.setvalue += new EventHandler(this.AN4_CODE_TextChangedFrom);
            this.Anayalist4CheckListTo.setvalue += new EventHandler(this.AN4_CODE_TextChangedTo);
            this.Anayalist5CheckListFrom.setvalue += new EventHandler(this.AN5_CODE_TextChangedFrom);
            this.Anayalist5CheckListTo.setvalue += new EventHandler(this.AN5_CODE_TextChangedTo);
            this.CostOfCenterCheckListFrom.setvalue += new EventHandler(this.CC_CODE_TextChangedFrom);
            this.CostOfCenterCheckListTo.setvalue += new EventHandler(this.CC_CODE_TextChangedTo);
            this.ChartOfAccountCheckListFrom.setvalue += new EventHandler(this.COA_CODE_TextChangedFrom);
            this.ChartOfAccountCheckListTo.setvalue += new EventHandler(this.COA_CODE_TextChangedTo);

        }
        #endregion

        /// <summary>
        /// Runs on every request, since event subscriptions on the child controls do not survive
        /// between requests, and it runs before postback events fire, so a pick made on this
        /// postback still reaches its handler.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs on every request and only sets one panel visible; it hides none. Any value
            // outside 1 to 5 falls to the default branch and shows the first panel, which matches
            // the default case in getData.
            switch (iSherp_Core.Utilities.ReportTypeAnalysisWise)
            {
                case 1:
                    Analy1.Visible = true;
                    break;
                case 2:
                    Analy2.Visible = true;
                    break;
                case 3:
                    Analy3.Visible = true;
                    break;
                case 4:
                    Analy4.Visible = true;
                    break;
                case 5:
                    Analy5.Visible = true;
                    break;
                default:
                    Analy1.Visible = true;
                    break;
            }

            // The list binding and range reset run only on the first load, so the user's currency
            // and range choices survive postbacks through view state.
            if (!IsPostBack)
            {
                #region Currency Setup
                DataSet dsCurrencyTemp = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                // When the currency lookup returns no rows, both lists stay empty and Currency and
                // iCurrency keep their null values.
                if (dsCurrencyTemp.Tables[0] != null && dsCurrencyTemp.Tables[0].Rows.Count > 0)
                {
                    dll_Currency.DataSource = dsCurrencyTemp;
                    dll_Currency.DataValueField = "CR_CODE";
                    dll_Currency.DataTextField = "CR_TITLE";
                    dll_Currency.DataBind();
                    // Items.Insert with a string makes an item whose value equals its text.
                    // getData treats index 0 as no currency choice and filters by dll_Currency2's
                    // value instead.
                    dll_Currency.Items.Insert(0, "All Currencies");
                    dll_Currency.SelectedIndex = 0;


                    dll_Currency2.DataSource = dsCurrencyTemp;
                    dll_Currency2.DataValueField = "CR_CODE";
                    dll_Currency2.DataTextField = "CR_TITLE";
                    dll_Currency2.DataBind();
                    // dll_Currency2 gets no catch-all entry, so its selection is always a bound
                    // CR_CODE value.
                    dll_Currency2.SelectedIndex = 0;
                    // These come from positions, not codes: SelectedIndex is 0 on both lists here,
                    // so both properties become "1" until a change handler or getData replaces
                    // them with SelectedValue.
                    Currency = (dll_Currency.SelectedIndex + 1).ToString();
                    iCurrency = (dll_Currency2.SelectedIndex + 1).ToString();
                }
                #endregion
                #region Analysis Setup
                // Running each change handler once at first load enables or clears every lookup to
                // match its radio list's initial selection, so the modal state agrees with the
                // markup defaults from the start.
                Ana1_SelectedIndexChanged(sender, e);
                Ana2_SelectedIndexChanged(sender, e);
                Ana3_SelectedIndexChanged(sender, e);
                Ana4_SelectedIndexChanged(sender, e);
                Ana5_SelectedIndexChanged(sender, e);
                rdbAccCode_SelectedIndexChanged(sender, e);
                rdbCstCntr_SelectedIndexChanged(sender, e);
                #endregion
            }
        }

        #region AccCode from
        /// <summary>
        /// The sender is the lookup that raised setvalue. The code goes to the hidden field that
        /// iValidator and getData read, and the title goes to the box that is only displayed.
        /// </summary>
        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            AnayalistCheckList txt = sender as AnayalistCheckList;
            RadTxtBtn_Ttl.Text = txt.Title;
            HF_Ana1_From.Value = txt.Code;
        }

        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            AnayalistCheckList txt = sender as AnayalistCheckList;
            RadTxt__To.Text = txt.Title;
            HF_Ana1_To.Value = txt.Code;
        }


        /// <summary>
        /// Same pattern as the first analysis range, applied to the second analysis lookups and
        /// their own title box and hidden field.
        /// </summary>
        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {

            Anayalist2CheckList txt = sender as Anayalist2CheckList;
            RadTxtBtn_Ttl2.Text = txt.Title;
            HF_Ana2_From.Value = txt.Code;
        }

        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist2CheckList txt = sender as Anayalist2CheckList;
            RadTxt_TtlTo2.Text = txt.Title;
            HF_Ana2_To.Value = txt.Code;
        }

        /// <summary>
        /// Same pattern for the third analysis range; the field and title order differs from the
        /// earlier handlers but has no effect.
        /// </summary>
        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist3CheckList txt = sender as Anayalist3CheckList;
            HF_Ana3_From.Value = txt.Code;
            RadTxtBtn_Ttl3.Text = txt.Title;
        }

        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist3CheckList txt = sender as Anayalist3CheckList;
            HF_Ana3_To.Value = txt.Code;
            RadTxt_TtlTo3.Text = txt.Title;
        }


        /// <summary>
        /// Same pattern for the fourth analysis range.
        /// </summary>
        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist4CheckList txt = sender as Anayalist4CheckList;
            HF_Ana4_From.Value = txt.Code;
            RadTxtBtn_Ttl4.Text = txt.Title;
        }

        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist4CheckList txt = sender as Anayalist4CheckList;
            HF_Ana4_To.Value = txt.Code;
            RadTxt_TtlTo4.Text = txt.Title;
        }
        /// <summary>
        /// Same pattern for the fifth analysis range.
        /// </summary>
        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist5CheckList txt = sender as Anayalist5CheckList;
            HF_Ana5_From.Value = txt.Code;
            RadTxtBtn_Ttl5.Text = txt.Title;
        }

        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist5CheckList txt = sender as Anayalist5CheckList;
            HF_Ana5_To.Value = txt.Code;
            RadTxt_TtlTo5.Text = txt.Title;
        }


        #endregion

        #region Cost Center Code
        /// <summary>
        /// Cost centre ranges store the mask-free code, which is the value compared with
        /// VD_COSTCNTR_CODE.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList txt = sender as CostOfCenterCheckList;
            HF_CCCode_From.Value = txt.Cc_Maskfree;
            txt_From_CC_Title.Text = txt.Coa_title;
        }

        /// <summary>
        /// Upper bound of the cost centre range. When the range option is chosen and either bound's
        /// hidden field is empty, iValidator rejects the form.
        /// </summary>
        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList txt = sender as CostOfCenterCheckList;
            HF_CCCode_To.Value = txt.Cc_Maskfree;
            txt_To_CC_Title.Text = txt.Coa_title;
        }
        #endregion

        #region Account Code
        /// <summary>
        /// Fills two hidden fields from one pick: the mask-free code for the query and Coa_code for
        /// the caption text.
        /// </summary>
        protected void COA_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList txt = sender as ChartOfAccountCheckList;
            txtFrom_title.Text = txt.Coa_title;
            HF_AccCode_From.Value = txt.Coa_Maskfree;
            HF_ACCCodeFrom.Value = txt.Coa_code;
        }

        protected void COA_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList txt = sender as ChartOfAccountCheckList;
            txtTo_title.Text = txt.Coa_title;
            HF_AccCode_To.Value = txt.Coa_Maskfree;
            HF_ACCCodeTo.Value = txt.Coa_code;
        }
        #endregion

        #region selectedIndexChamges

        /// <summary>
        /// For "0" it clears both hidden fields and all visible text and disables the lookups, so
        /// an earlier pick cannot reach getData. For "1" it only enables the lookups, and any other
        /// value changes nothing.
        /// </summary>
        protected void Ana1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana1RadioButtonList.SelectedValue == "0")
            {
                HF_Ana1_From.Value = "";
                HF_Ana1_To.Value = "";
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
        /// Same clear-or-enable rule as Ana1_SelectedIndexChanged, for the second analysis range.
        /// </summary>
        protected void Ana2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana2RadioButtonList.SelectedValue == "0")
            {
                HF_Ana2_From.Value = "";
                HF_Ana2_To.Value = "";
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
        /// Same clear-or-enable rule for the third analysis range.
        /// </summary>
        protected void Ana3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana3RadioButtonList.SelectedValue == "0")
            {
                HF_Ana3_From.Value = "";
                HF_Ana3_To.Value = "";
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                RadTxtBtn_Ttl3.Text = "";
                RadTxt_TtlTo3.Text = "";
            }
            else if(Ana3RadioButtonList.SelectedValue == "1")
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
            }
        }


        /// <summary>
        /// Same clear-or-enable rule for the fourth analysis range.
        /// </summary>
        protected void Ana4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana4RadioButtonList.SelectedValue == "0")
            {
                HF_Ana4_From.Value = "";
                HF_Ana4_To.Value = "";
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
        /// Same clear-or-enable rule for the fifth analysis range.
        /// </summary>
        protected void Ana5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana5RadioButtonList.SelectedValue == "0")
            {
                HF_Ana5_From.Value = "";
                HF_Ana5_To.Value = "";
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
        /// Clears both account hidden fields used by the query. HF_ACCCodeFrom/To are not cleared,
        /// but getData reads them only when the mask-free fields are both non-empty.
        /// </summary>
        protected void rdbAccCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbAccCode.SelectedValue == "0")
            {
                HF_AccCode_From.Value = "";
                HF_AccCode_To.Value = "";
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
        /// Clears or enables the cost centre range. getData decides whether to filter by cost
        /// centre from this list's SelectedIndex, not from whether the hidden fields hold values.
        /// </summary>
        protected void rdbCstCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbCstCntr.SelectedValue == "0")
            {

                HF_CCCode_From.Value = "";
                HF_CCCode_To.Value = "";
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

        protected void Date_OnCheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Editing the From title box unlocks both account lookups, whatever rdbAccCode currently
        /// shows.
        /// </summary>
        protected void txtFrom_title_TextChanged(object sender, EventArgs e)
        {
            ChartOfAccountCheckListFrom.modalEnabled(true);
            ChartOfAccountCheckListTo.modalEnabled(true);
        }

        #region Validators
        /// <summary>
        /// Checks run in a fixed order (account, cost centre, analysis, dates), and the first
        /// failure returns false with its message in errormsg, so only one message is reported at a
        /// time.
        /// </summary>
        private bool iValidator()
        {
            bool valid = true;
            errormsg = "";

            // Index 1 is the range option. The range needs both bounds; choosing only one of them
            // still fails here.
            if (rdbAccCode.SelectedIndex == 1)
            {
                if (HF_AccCode_From.Value.Equals("") || HF_AccCode_To.Value.Equals(""))
                {
                    valid = false;
                    errormsg = "Please Select A/c Code.";
                    return valid;
                }
            }
            if (rdbCstCntr.SelectedIndex == 1)
            {
                if (HF_CCCode_From.Value.Equals("") || HF_CCCode_To.Value.Equals(""))
                {
                    valid = false;
                    errormsg = "Please Select Cost Center.";
                    return valid;
                }
            }

            // Only the range belonging to the current report type is checked. For example, with
            // type 2 and Ana2RadioButtonList on index 1, an empty HF_Ana2_To fails, while empty
            // fields for the other four analyses are ignored.
            if ((iSherp_Core.Utilities.ReportTypeAnalysisWise == 1 && Ana1RadioButtonList.SelectedIndex == 1 && (HF_Ana1_From.Value.Equals("") || HF_Ana1_To.Value.Equals(""))) ||
                    (iSherp_Core.Utilities.ReportTypeAnalysisWise == 2 && Ana2RadioButtonList.SelectedIndex == 1 && (HF_Ana2_From.Value.Equals("") || HF_Ana2_To.Value.Equals(""))) ||
                    (iSherp_Core.Utilities.ReportTypeAnalysisWise == 3 && Ana3RadioButtonList.SelectedIndex == 1 && (HF_Ana3_From.Value.Equals("") || HF_Ana3_To.Value.Equals(""))) ||
                    (iSherp_Core.Utilities.ReportTypeAnalysisWise == 4 && Ana4RadioButtonList.SelectedIndex == 1 && (HF_Ana4_From.Value.Equals("") || HF_Ana4_To.Value.Equals(""))) ||
                    (iSherp_Core.Utilities.ReportTypeAnalysisWise == 5 && Ana5RadioButtonList.SelectedIndex == 1 && (HF_Ana5_From.Value.Equals("") || HF_Ana5_To.Value.Equals(""))))
            {
                valid = false;
                errormsg = "Please Select Analysis code.";
                return valid;
            }

            #region Validate date selected
            // Every report choice takes both dates, so neither may be left empty.
            if (!dt_from.SelectedDate.HasValue || !dt_To.SelectedDate.HasValue)
            {
                valid = false;
                errormsg = "Date field can not be empty";
                return valid;
            }
            // Equal dates pass, which gives a one-day period.
            if (dt_To.SelectedDate < dt_from.SelectedDate)
            {
                valid = false;
                errormsg = "Invalid Date Selected.";
                return valid;
            }
            #endregion

            return valid;
        }
        #endregion

        /// <summary>
        /// Builds two WHERE fragments with numbered placeholders and two matching value lists, then
        /// asks the business layer for the report. statment filters the chosen period, and
        /// statment1 uses the same filters but keeps only rows dated before the start date.
        /// </summary>
        public void getData()
        {
            #region Variable Declaration
            // Two separate counters are needed because the fragments diverge at the date filter
            // (two placeholders against one), so the numbers after it differ between them.
            int i1 = 0;
            int j1 = 0;
            string statment1 = string.Empty;
            List<object> param1 = new List<object>();
            string statment = string.Empty;
            List<object> param = new List<object>();
            #endregion

            // Refreshes both currency properties from the current selections so the host sees what
            // this query used.
            this.iCurrency = dll_Currency2.SelectedValue;
            this.Currency = dll_Currency.SelectedValue;

            #region Account Code
            if (HF_AccCode_From.Value != "" && HF_AccCode_To.Value != "")
            {

                param.Add(HF_AccCode_From.Value);
                param.Add(HF_AccCode_To.Value);
                // Post-increment numbers the placeholders left to right. With an account range
                // they take @0 and @1 and j1 ends at 2; the empty string pieces add nothing to the
                // text.
                statment = statment + " (VD_ACC_CODE >= @" + j1++ + "" + "" + "  and VD_ACC_CODE <= @" + j1++ + " )";

                param1.Add(HF_AccCode_From.Value);
                param1.Add(HF_AccCode_To.Value);
                statment1 = statment1 + " (VD_ACC_CODE >= @" + i1++ + "" + "" + "  and VD_ACC_CODE <= @" + i1++ + " )";
                this.header1 = this.header1 + "(From A/c Code " + HF_ACCCodeFrom.Value + " To " + HF_ACCCodeTo.Value + "";
            }
            #endregion

            #region analysis
            // By De Morgan this is true when any of the five analysis lists has index 1 selected.
            // The range that gets added, though, is the one for the current report type, not
            // necessarily the list that made the condition true.
            if (!(this.Ana1RadioButtonList.SelectedIndex != 1 && Ana2RadioButtonList.SelectedIndex != 1 && Ana3RadioButtonList.SelectedIndex != 1 && Ana4RadioButtonList.SelectedIndex != 1) || Ana5RadioButtonList.SelectedIndex == 1)
            {
                switch (iSherp_Core.Utilities.ReportTypeAnalysisWise)
                {
                    case 1:
                    default:
                        // Any other type shows the first panel (see Page_Load), so it takes that
                        // panel's range.
                        // The placeholder numbers are taken in the string below, but the values
                        // are added to the lists after the switch. This works only because nothing
                        // else is added to param or param1 in between.
                        getAnalysisValues(HF_Ana1_From, HF_Ana1_To, out hd1Value, out hd2Value);
                        statment = statment + " AND (VD_ANALYSIS1 >= @" + j1++ + "" + "" + "  and VD_ANALYSIS1 <= @" + j1++ + " )";
                        statment1 = statment1 + " AND (VD_ANALYSIS1 >= @" + i1++ + "" + "" + "  and VD_ANALYSIS1 <= @" + i1++ + " )";
                        break;
                    case 2:
                        getAnalysisValues(HF_Ana2_From, HF_Ana2_To, out hd1Value, out hd2Value);

                        statment = statment + " AND  (VD_ANALYSIS2 >= @" + j1++ + "" + "" + "  and VD_ANALYSIS2 <= @" + j1++ + " )";
                        statment1 = statment1 + " AND  (VD_ANALYSIS2 >= @" + i1++ + "" + "" + "  and VD_ANALYSIS2 <= @" + i1++ + " )";
                        break;
                    case 3:
                        getAnalysisValues(HF_Ana3_From, HF_Ana3_To, out hd1Value, out hd2Value);

                        statment = statment + " AND  (VD_ANALYSIS3 >= @" + j1++ + "" + "" + "  and VD_ANALYSIS3 <= @" + j1++ + " )";
                        statment1 = statment1 + " AND  (VD_ANALYSIS3 >= @" + i1++ + "" + "" + "  and VD_ANALYSIS3 <= @" + i1++ + " )";
                        break;
                    case 4:
                        getAnalysisValues(HF_Ana4_From, HF_Ana4_To, out hd1Value, out hd2Value);

                        statment = statment + " AND  (VD_ANALYSIS4 >= @" + j1++ + "" + "" + "  and VD_ANALYSIS4 <= @" + j1++ + " )";
                        statment1 = statment1 + " AND  (VD_ANALYSIS4 >= @" + i1++ + "" + "" + "  and VD_ANALYSIS4 <= @" + i1++ + " )";
                        break;
                    case 5:
                        getAnalysisValues(HF_Ana5_From, HF_Ana5_To, out hd1Value, out hd2Value);

                        statment = statment + "  AND (VD_ANALYSIS5 >= @" + j1++ + "" + "" + "  and VD_ANALYSIS5 <= @" + j1++ + " )";
                        statment1 = statment1 + "  AND (VD_ANALYSIS5 >= @" + i1++ + "" + "" + "  and VD_ANALYSIS5 <= @" + i1++ + " )";

                        break;
                }

                // Added in the same order as the placeholders taken in the switch, so for the
                // numbering to hold, these four Add calls must stay directly after it.
                param.Add(hd1Value);
                param.Add(hd2Value);
                param1.Add(hd1Value);
                param1.Add(hd2Value);
            }
            else
            {
                header1 = header1 + ",All Analysis";
            }
            #endregion

            #region Date Values
            // The period runs from the start date to the end date inclusive. iValidator has
            // made sure both dates are selected.
            param.Add(dt_from.SelectedDate.Value);
            // The end date is added only to param; statment1 takes just the start date, as its
            // single date bound is "before the start".
            param.Add(dt_To.SelectedDate.Value);
            // Worked example with an account range, a type 2 analysis range and a currency choice:
            // the analysis takes @2 and @3, this takes @4 and @5, and the currency takes @6.
            statment = statment + "AND (VD_DT >= @" + j1++ + "" + "" + "  and VD_DT <= @" + j1++ + " )";

            // Fixed dd-MMM-yyyy format, for example "(From Date 01-Jan-2020 To 31-Jan-2020)".
            header2 = "(From Date " + dt_from.SelectedDate.Value.ToString("dd-MMM-yyyy") + " To " + dt_To.SelectedDate.Value.ToString("dd-MMM-yyyy") + ")";
            param1.Add(dt_from.SelectedDate.Value);
            // Strictly less than the start date, so rows dated on the start date fall only under
            // statment and never under both fragments.
            statment1 = statment1 + " AND (VD_DT < @" + i1++ + ")";
            #endregion

            #region Currency Code
            // Index 0 is the inserted "All Currencies" entry. Both branches still add a currency
            // filter; the only difference is which list supplies the code.
            if (dll_Currency.SelectedIndex != 0)
            {
                param.Add(dll_Currency.SelectedValue);
                param1.Add(dll_Currency.SelectedValue);
                statment = statment + "AND (VD_CURR_CODE = @" + j1++ + ")";
                statment1 = statment1 + "AND (VD_CURR_CODE = @" + i1++ + ")";
            }
            else
            {
                // With "All Currencies" chosen, the filter falls back to dll_Currency2's code, so
                // every query is limited to one currency.
                param.Add(dll_Currency2.SelectedValue);
                param1.Add(dll_Currency2.SelectedValue);
                statment = statment + "AND (VD_CURR_CODE = @" + j1++ + ")";
                statment1 = statment1 + "AND (VD_CURR_CODE = @" + i1++ + ")";
            }
            #endregion

            #region Cost Center
            // Keyed on the radio list's index rather than on the hidden fields. Values reach this
            // point only after iValidator has passed with both bounds set.
            if (rdbCstCntr.SelectedIndex == 1)
            {
                param.Add(HF_CCCode_From.Value);
                param.Add(HF_CCCode_To.Value);
                statment = statment + "AND (VD_COSTCNTR_CODE >= @" + j1++ + "" + "" + "  and VD_COSTCNTR_CODE <= @" + j1++ + " )";
                // The caption shows the mask-free cost centre codes, the same values that are
                // compared with VD_COSTCNTR_CODE.
                header3 = "(From Cost Center " + HF_CCCode_From.Value + " To " + HF_CCCode_To.Value + ")";

                param1.Add(HF_CCCode_From.Value);
                param1.Add(HF_CCCode_To.Value);
                statment1 = statment1 + "AND (VD_COSTCNTR_CODE >= @" + i1++ + "" + "" + "  and VD_COSTCNTR_CODE <= @" + i1++ + " )";
            }
            else
                header3 = "(All Cost Centers)";
            // Closes the parenthesis opened in the account branch. For example, account 100 to 200
            // with analysis A to B gives "(From A/c Code 100 To 200,From Analysis A To B)".
            header1 = header1 + ")";
            #endregion

            // The fragments carry only placeholder numbers and the user's picks travel in the
            // arrays, so each array's order must match the numbering of its own fragment.
            ds_AnalysisWise = (DataSet)AnalysisData.GetAnalysisWise_report(statment, param.ToArray(), statment1, param1.ToArray()).GetMaster();


        }

        /// <summary>
        /// Only forwards the click; validation and data loading are left to whoever handles
        /// btnClick.
        /// </summary>
        protected void btnPreview_Click(object sender, EventArgs e)
        {
            btnClick.Invoke(sender, e);
        }

        /// <summary>
        /// Appends the analysis bounds to header1 before returning them. getData passes the
        /// hd1Value and hd2Value fields as the out arguments, so this writes those fields directly.
        /// </summary>
        private void getAnalysisValues(HiddenField hd1, HiddenField hd2, out string hd1Value, out string hd2Value)
        {
            header1 = header1 + ",From Analysis " + hd1.Value + " To " + hd2.Value;
            hd1Value = hd1.Value;
            hd2Value = hd2.Value;
        }

        /// <summary>
        /// Keeps iCurrency in step with the list between previews; getData sets it again anyway
        /// before building the query.
        /// </summary>
        protected void dll_Currency2_SelectedIndexChanged(object sender, EventArgs e)
        {
            iCurrency = dll_Currency2.SelectedValue;
        }

        /// <summary>
        /// With the first entry selected, Currency becomes the text "All Currencies", because the
        /// inserted item's value equals its text.
        /// </summary>
        protected void dll_Currency_SelectedIndexChanged(object sender, EventArgs e)
        {
            Currency = dll_Currency.SelectedValue;
        }
    }
}
