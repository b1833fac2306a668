/*
 * Runs a budget variance report page. The user picks optional ranges for accounts, cost centers,
 * periods and five analysis codes, plus up to seven report columns, and the PDF button filters the
 * data, fills a Crystal report and hands it to the browser through a session key. OnInit wires the
 * check-list user controls' setvalue events on every request, Page_Load sets up the form on the
 * first load, and the radio-list handlers switch each range's pickers on or off. The column
 * checkbox handlers build txtColSeq, a dash list of column numbers in the order they were ticked,
 * which btnPdf_Click later turns into positioning parameters for the report. btnPdf_Click calls
 * Validates, then GetSetvalue, which builds three parameterised WHERE fragments and asks the
 * budget-variance business object for the DataSet; it then masks each account code, sets the
 * report parameters and page size, and stores the report in Session.
 */
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using System;
using System.Configuration;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core.GL.Reports.BalanceSheet;
using alroRex.UserControls.CheckLists;
using GLDataLayer;
using Telerik.Web.UI;
using alroRex.Extensions;
namespace alroRex.GL
{
    public partial class BudgetVariance : System.Web.UI.Page
    {
        public BudgetVariance()
        {
        }
        /// <summary>
        /// vchr_BL is used only in Page_Load, where it lists the periods of the current year for
        /// the two period drop-downs.
        /// </summary>
        private IBLVoucher vchr_BL = new Voucher_BL();
        /// <summary>
        /// For each report row, _bl looks up one chart-of-account record by code, which gives the
        /// CA_LVL depth that the account-code mask needs.
        /// </summary>
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// The report document is created with the page instance and loaded and filled in
        /// btnPdf_Click. It is then stored in Session instead of being disposed here, so it
        /// outlives this request.
        /// </summary>
        private readonly ReportDocument rd = new ReportDocument();
        private readonly string year = UXUtilities.Curr_Year;
        /// <summary>
        /// per is the current period. GetSetvalue uses it for the single-period and
        /// from-1-to-period defaults it adds when no period range is chosen.
        /// </summary>
        private readonly int per = UXUtilities.Curr_Per;
        /// <summary>
        /// BV runs the report query itself; GetSetvalue passes it the built WHERE fragments and
        /// their parameter arrays.
        /// </summary>
        private readonly IBLBudgetVariance BV = new RptBudgetVariance();
        /// <summary>
        /// The null-conditional read leaves each connection string null when its entry is absent.
        /// btnPdf_Click checks which one is non-null to choose how CA_LVL is read; if both are
        /// present, the Oracle read runs second and its value wins.
        /// </summary>
        private readonly string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        private readonly string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
        /// <summary>
        /// Sets the master page title, column and menus on every request. The control set-up below
        /// runs only on the first GET, so postbacks keep the user's choices from view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ////Main Heading
            var title = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            // contenttitle and contentcolumn are found on the master page; if the master lacks one
            // of them, the cast gives null and the next property set throws.
            title.InnerText = "Budget Variance";
            var columnInfo = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            columnInfo.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 27);
            UXUtilities.ShowGroups(Master, 0);

            // This block starts the form with every optional range switched off, the same state
            // each radio handler below sets for choice "0". It must not rerun on postback, or it
            // would undo the user's selections and rebind the period lists.
            if (!IsPostBack)
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
                // modalEnabled(false) on each picker keeps its selection dialog closed until the
                // matching radio list is switched to "1".
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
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

                // Both drop-downs share one period list for the current year. CL_PER becomes the
                // posted value, which GetSetvalue later converts to decimal, and CL_TITLE becomes
                // the shown text.
                var periods = vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                ddl_PerFrom.DataSource = periods;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();
                ddl_PerTo.DataSource = periods;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();
                // The To list starts at the current period. The setter throws if that value does
                // not match a CL_PER in the bound list.
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

                // The analysis title boxes start disabled. The analysis radio handlers enable them
                // for choice "1", and the VD_Ana*_TextChanged handlers fill them.
                ttileAnafrom.Enabled = false;
                ttileAnato.Enabled = false;
                titleAna2from.Enabled = false;
                titleAna2to.Enabled = false;
                titleAna3from.Enabled = false;
                titleAna3to.Enabled = false;
                titleAna4from.Enabled = false;
                titleAna4to.Enabled = false;
                titleAna5from.Enabled = false;
                titleAna5to.Enabled = false;
            }
        }

        /// <summary>
        /// Attaches the user-control event handlers on every request, before view state and
        /// postback events are processed, because event subscriptions are not kept between
        /// requests. Moving this into a !IsPostBack block would stop the setvalue events from
        /// reaching their handlers on postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
            addEventHandlersAnaLysis1();
            addEventHandlersAnaLysis2();
            addEventHandlersAnaLysis3();
            addEventHandlersAnaLysis4();
            addEventHandlersAnaLysis5();
            addEventHandlersCC();
        }

        // add event to raise when value changed in a chart of account user control
        private void addEventHandlersCOA()
        {
            // second tab
            ChartOfAccountCheckListFrom.setvalue += (VD_CODE_TextChangedFrom);
            // Both account pickers raise setvalue when a value is chosen. The account range itself
            // is read from the controls' Text in Validates, GetSetvalue and btnPdf_Click.
            ChartOfAccountCheckListTo.setvalue += (VD_CODE_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary> 
        protected void VD_CODE_TextChangedFrom(object sender, System.EventArgs e)
        {
            // The sender is cast with as, so an event raised by any other control type gives null
            // here.
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList tb = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

        }

        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary> 
        protected void VD_CODE_TextChangedTo(object sender, System.EventArgs e)
        {
            ChartOfAccountCheckList tb = sender as ChartOfAccountCheckList;

        }


        private void addEventHandlersAnaLysis1()
        {
            // Each analysis pair raises setvalue on selection, and its handler copies the picked
            // item's Title into the matching title text box.
            AnayalistCheckListFrom.setvalue += (VD_Ana_TextChangedFrom);
            AnayalistCheckListTo.setvalue += (VD_Ana_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary>
        protected void VD_Ana_TextChangedFrom(object sender, EventArgs e)
        {
            // If the sender is not an AnayalistCheckList, the as cast yields null and reading
            // Title throws a NullReferenceException that nothing in this handler catches.
            AnayalistCheckList tb = sender as AnayalistCheckList;

            // The title box shows the chosen code's Title until RBAnalysis choice "0" blanks it
            // again.
            ttileAnafrom.Text = tb.Title;
            RadTextBox anafrom = (RadTextBox)this.FindControl("ttileAnafrom");

        }
        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary>
        protected void VD_Ana_TextChangedTo(object sender, EventArgs e)
        {
            AnayalistCheckList tb = sender as AnayalistCheckList;

            // Same copy for the upper end of the first analysis range.
            ttileAnato.Text = tb.Title;
            RadTextBox anato = (RadTextBox)this.FindControl("ttileAnato");

        }

        private void addEventHandlersAnaLysis2()
        {
            // Analysis 2 to 5 follow the same pattern as analysis 1, each with its own check-list
            // type and pair of title boxes.
            Anayalist2CheckListFrom.setvalue += (VD_Ana2_TextChangedFrom);
            Anayalist2CheckListTo.setvalue += (VD_Ana2_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary>
        protected void VD_Ana2_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist2CheckList tb = sender as Anayalist2CheckList;

            // Shows the picked analysis-2 Title beside the lower picker; RBAna2 choice "0" clears
            // it.
            titleAna2from.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna2from");

        }
        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary>
        protected void VD_Ana2_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist2CheckList tb = sender as Anayalist2CheckList;

            titleAna2to.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna2to");

        }


        private void addEventHandlersAnaLysis3()
        {
            Anayalist3CheckListFrom.setvalue += (VD_Ana3_TextChangedFrom);
            Anayalist3CheckListTo.setvalue += (VD_Ana3_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary>
        protected void VD_Ana3_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist3CheckList tb = sender as Anayalist3CheckList;

            // Shows the picked analysis-3 Title beside the lower picker; RBAna3 choice "0" clears
            // it.
            titleAna3from.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna3from");

        }
        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary>
        protected void VD_Ana3_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist3CheckList tb = sender as Anayalist3CheckList;

            titleAna3to.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna3to");

        }

        private void addEventHandlersAnaLysis4()
        {
            Anayalist4CheckListFrom.setvalue += (VD_Ana4_TextChangedFrom);
            Anayalist4CheckListTo.setvalue += (VD_Ana4_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary>
        protected void VD_Ana4_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist4CheckList tb = sender as Anayalist4CheckList;

            // Shows the picked analysis-4 Title beside the lower picker; RBAna4 choice "0" clears
            // it.
            titleAna4from.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna4from");

        }
        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary>
        protected void VD_Ana4_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist4CheckList tb = sender as Anayalist4CheckList;

            titleAna4to.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna4to");

        }

        private void addEventHandlersAnaLysis5()
        {
            Anayalist5CheckListFrom.setvalue += (VD_Ana5_TextChangedFrom);
            Anayalist5CheckListTo.setvalue += (VD_Ana5_TextChangedTo);
        }

        /// <summary>
        /// this method triggerd when value in user control from
        /// </summary>
        protected void VD_Ana5_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist5CheckList tb = sender as Anayalist5CheckList;

            // Shows the picked analysis-5 Title beside the lower picker; RBAna5 choice "0" clears
            // it.
            titleAna5from.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna5from");

        }
        /// <summary>
        /// this method triggerd when value in user control to
        /// </summary>
        protected void VD_Ana5_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist5CheckList tb = sender as Anayalist5CheckList;

            titleAna5to.Text = tb.Title;
            RadTextBox title = (RadTextBox)this.FindControl("titleAna5to");

        }

        // add event to raise when value changed in a Cost Center user control
        private void addEventHandlersCC()
        {
            //tab 3 
            CostOfCenterCheckListFrom.setvalue += (VD_CC_TextChangedFrom);
            // The cost center pickers are wired like the account pickers. Their range is read from
            // Text in Validates and GetSetvalue.
            CostOfCenterCheckListTo.setvalue += (VD_CC_TextChangedTo);
        }

        //this method triggerd when value in user control from
        protected void VD_CC_TextChangedFrom(object sender, System.EventArgs e)
        {
            CostOfCenterCheckList tb = sender as CostOfCenterCheckList;

        }

        // this method triggerd when value in user control to
        protected void VD_CC_TextChangedTo(object sender, System.EventArgs e)
        {
            CostOfCenterCheckList tb = sender as CostOfCenterCheckList;

        }
        #region Events
        /// <summary>
        /// Choice "0" means all accounts: the pickers are disabled and emptied, so GetSetvalue adds
        /// no account filter and passes empty account ends to the report query. Choice "1" reopens
        /// the pickers, and Validates then demands both ends. Any other value leaves the controls
        /// as they are.
        /// </summary>
        protected void RBAccCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAccCode.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
            }
            else if (RBAccCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same switch for cost centers. "0" disables and empties both pickers; "1" enables them
        /// and makes Validates and GetSetvalue use the cost center range.
        /// </summary>
        protected void RbCCs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbCCs.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";

            }
            else if (RbCCs.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Period choice "1" enables the drop-downs, and GetSetvalue then filters on the picked
        /// range in the current year. Choice "0" disables them, and GetSetvalue instead adds
        /// per-column defaults based on the current period.
        /// </summary>
        protected void RbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbPeriod.SelectedValue == "0")
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
            else if (RbPeriod.SelectedValue == "1")
            {
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
            }
        }

        /// <summary>
        /// Besides the pickers, choice "0" disables and blanks the two title boxes, so no title
        /// from an earlier pick stays beside the emptied pickers. Choice "1" re-enables the boxes
        /// but leaves them empty until a value is picked.
        /// </summary>
        protected void RBAnalysis_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAnalysis.SelectedValue == "0")
            {
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                ttileAnafrom.Enabled = false;
                ttileAnato.Enabled = false;
                ttileAnafrom.Text = "";
                ttileAnato.Text = "";

            }
            else if (RBAnalysis.SelectedValue == "1")
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
                ttileAnafrom.Enabled = true;
                ttileAnato.Enabled = true;
            }
        }


        /// <summary>
        /// Analysis 2 to 5 switch exactly like analysis 1, each touching only its own pickers and
        /// title boxes.
        /// </summary>
        protected void RBAna2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAna2.SelectedValue == "0")
            {
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.Text = "";
                Anayalist2CheckListTo.Text = "";
                titleAna2from.Enabled = false;
                titleAna2to.Enabled = false;
                titleAna2from.Text = "";
                titleAna2to.Text = "";

            }
            else if (RBAna2.SelectedValue == "1")
            {
                Anayalist2CheckListFrom.modalEnabled(true);
                Anayalist2CheckListTo.modalEnabled(true);
                titleAna2from.Enabled = true;
                titleAna2to.Enabled = true;
            }
        }
        


        protected void RBAna3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAna3.SelectedValue == "0")
            {
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                titleAna3from.Enabled = false;
                titleAna3to.Enabled = false;
                titleAna3from.Text = "";
                titleAna3to.Text = "";

            }
            else if (RBAna3.SelectedValue == "1")
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
                titleAna3from.Enabled = true;
                titleAna3to.Enabled = true;
            }
        }

        protected void RBAna4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAna4.SelectedValue == "0")
            {
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.Text = "";
                Anayalist4CheckListTo.Text = "";
                titleAna4from.Enabled = false;
                titleAna4to.Enabled = false;
                titleAna4from.Text = "";
                titleAna4to.Text = "";

            }
            else if (RBAna4.SelectedValue == "1")
            {
                Anayalist4CheckListFrom.modalEnabled(true);
                Anayalist4CheckListTo.modalEnabled(true);
                titleAna4from.Enabled = true;
                titleAna4to.Enabled = true;
            }
        }
        protected void RBAna5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAna5.SelectedValue == "0")
            {
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.Text = "";
                Anayalist5CheckListTo.Text = "";
                titleAna5from.Enabled = false;
                titleAna5to.Enabled = false;
                titleAna5from.Text = "";
                titleAna5to.Text = "";

            }
            else if (RBAna5.SelectedValue == "1")
            {
                Anayalist5CheckListFrom.modalEnabled(true);
                Anayalist5CheckListTo.modalEnabled(true);
                titleAna5from.Enabled = true;
                titleAna5to.Enabled = true;
            }
        }

        /// <summary>
        /// Ticking a column checkbox appends its number and a dash to txtColSeq, and unticking
        /// removes every "1-" from it, so the text records the order in which columns were ticked.
        /// For example, ticking 3, then 1, then 5 gives "3-1-5-", and unticking 1 leaves "3-5-".
        /// Each box uses a single digit from 1 to 7, so removing one box's token never touches
        /// another's.
        /// </summary>
        protected void selectquery1_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery1.Checked == true)
            {
                string sequence = "";
                sequence = "1-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("1-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }

        /// <summary>
        /// Columns 2 to 7 repeat the same append-or-remove step with their own digit.
        /// </summary>
        protected void selectquery2_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery2.Checked == true)
            {
                string sequence = "";
                sequence = "2-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("2-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        protected void selectquery3_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery3.Checked == true)
            {
                string sequence = "";
                sequence = "3-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("3-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        protected void selectquery4_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery4.Checked == true)
            {
                string sequence = "";
                sequence = "4-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("4-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        protected void selectquery5_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery5.Checked == true)
            {
                string sequence = "";
                sequence = "5-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("5-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        protected void selectquery6_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery6.Checked == true)
            {
                string sequence = "";
                sequence = "6-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("6-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        protected void selectquery7_CheckedChanged(object sender, EventArgs e)
        {
            if (selectquery7.Checked == true)
            {
                string sequence = "";
                sequence = "7-";
                txtColSeq.Text += sequence;
            }
            else
            {
                var col = txtColSeq.Text;
                var replaceSeq = col.Replace("7-", string.Empty);
                txtColSeq.Text = replaceSeq;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Checks the form before a report run and returns false if any rule fails. Every failure
        /// writes to lblMessage, so when several rules fail only the last message stays visible,
        /// while the result is still false. An exception is logged, and the result reached so far
        /// is returned.
        /// </summary>
        private bool Validates()
        {
            bool Isvalid = true;

            try
            {
                // Only checkboxes that are direct children of P are counted, because
                // Controls.OfType does not descend into nested containers. The rule requires at
                // least two ticked, so one or none fails.
                var count = P.Controls.OfType<System.Web.UI.WebControls.CheckBox>().Count(c => c.Checked);
                if (count < 2 || count < 1)
                {
                    Utilities.SetMessage(lblMessage, " You must select atleast two checkboxes  ", MessageType.Attention);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    Isvalid = false;
                }
                //Validating Chart of Account
                if (RBAccCode.SelectedValue == "1")
                {
                    // When a range is chosen, both ends must be non-empty. Comparing a null string
                    // to "" with == is false, so a null Text reaches the null tests without an
                    // exception.
                    if (ChartOfAccountCheckListFrom.Text == "" || ChartOfAccountCheckListTo.Text == "" || ChartOfAccountCheckListFrom.Text == null || ChartOfAccountCheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Account code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }

                // The cost center range and each analysis range follow the same both-ends rule,
                // applied only when their radio list is on "1".
                if (RbCCs.SelectedValue == "1")
                {
                    if (CostOfCenterCheckListFrom.Text == "" || CostOfCenterCheckListTo.Text == "" || CostOfCenterCheckListFrom.Text == null || CostOfCenterCheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Cost Center code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
                if (RBAnalysis.SelectedValue == "1")
                {
                    if (AnayalistCheckListFrom.Text == "" || AnayalistCheckListTo.Text == "" || AnayalistCheckListFrom.Text == null || AnayalistCheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Analysis code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
                if (RBAna2.SelectedValue == "1")
                {
                    if (Anayalist2CheckListFrom.Text == "" || Anayalist2CheckListTo.Text == "" || Anayalist2CheckListFrom.Text == null || Anayalist2CheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Analysis code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
                if (RBAna3.SelectedValue == "1")
                {
                    if (Anayalist3CheckListFrom.Text == "" || Anayalist3CheckListTo.Text == "" || Anayalist3CheckListFrom.Text == null || Anayalist3CheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Analysis code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
                if (RBAna4.SelectedValue == "1")
                {
                    if (Anayalist4CheckListFrom.Text == "" || Anayalist4CheckListTo.Text == "" || Anayalist4CheckListFrom.Text == null || Anayalist4CheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Analysis code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
                if (RBAna5.SelectedValue == "1")
                {
                    if (Anayalist5CheckListFrom.Text == "" || Anayalist5CheckListTo.Text == "" || Anayalist5CheckListFrom.Text == null || Anayalist5CheckListTo.Text == null)
                    {
                        Utilities.SetMessage(lblMessage, " You have specified an invalid Analysis code ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        Isvalid = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged and swallowed; Isvalid keeps whatever value the checks reached
                // before the throw.
                ErrorLogger.AddError(Ex);

            }
            return Isvalid;
        }
        #endregion

        /// <summary>
        /// Runs the whole report from the PDF button: validate, fetch rows, mask account codes,
        /// load the .rpt, set its parameters and page size, then store it in Session and ask the
        /// browser to open it. Any exception in these steps is logged by the outer catch and shows
        /// no message to the user. On an invalid form, nothing happens beyond the messages
        /// Validates set.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                string reportStatus, reportFile, status = "", nature;
                // RbNature's index is kept as text to choose the nature label for reportStatus.
                // The same variable, choice, is reused below to hold each account's level.
                int choice = RbNature.SelectedIndex;
                nature = choice.ToString();
                string columns = "";
                string sequence = "";
                int countchk = 0;
                string check = "";
                string[] sbstr = null;
                bool isvalid = Validates();
                if (isvalid)
                {
                    // A valid run hides any message left from an earlier failed attempt.
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    // GetSetvalue returns an empty DataSet with no tables if its query step
                    // throws; Tables[0] here then throws, and the outer catch logs it.
                    ds = GetSetvalue();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row gets an extra MAS_ACC_CODE string, computed from its account
                        // code and the account's level.
                        ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            string thisAcc_Code = row["CA_ACC_CODE"].ToString();
                            // Each row costs one chart-of-account lookup. Rows[0] expects the code
                            // to exist, and a missing code throws into the outer catch.
                            DataSet dts = (DataSet)_bl.GetDataByCode(thisAcc_Code).GetMaster();
                            string depth = "";
                            // Under the SQL connection, the level is converted to int and back to
                            // text; under Oracle, it is taken as text directly. If neither
                            // connection string is set, depth stays empty and int.Parse below
                            // throws a FormatException.
                            if (SqlConnStr != null)
                            {
                                choice = Convert.ToInt32(dts.Tables[0].Rows[0]["CA_LVL"]);
                                depth = choice.ToString();
                            }
                            if (OrclConnStr != null)
                            {
                                depth = dts.Tables[0].Rows[0]["CA_LVL"].ToString();
                            }
                            // GenerateMask receives the plain code, the account's depth and the
                            // per-level widths kept in Session["LevelWidth"]. If that Session
                            // value is missing or is not an int[], the as cast passes null.
                            string result = Utilities.GenerateMask(thisAcc_Code, int.Parse(depth), Session["LevelWidth"] as int[]);
                            row["MAS_ACC_CODE"] = result;
                            // AcceptChanges commits every row in the table, then SetModified marks
                            // only this row as Modified. Because the pair runs once per row, after
                            // the loop only the last row stays Modified.
                            ds.Tables[0].AcceptChanges();
                            row.SetModified();
                        }

                        // The .rpt is loaded from the site's Reports folder and given the whole
                        // DataSet; all parameter values are set after SetDataSource.
                        reportFile = Server.MapPath("~/Reports/MainReports/RptBudgetVariance.rpt");
                        rd.Load(reportFile);
                        rd.SetDataSource(ds);

                        // status describes the account range only when both ends are filled, and
                        // is empty when both are blank. If just one end is filled, neither branch
                        // runs, status stays "" and no status parameter value is set here.
                        if (ChartOfAccountCheckListFrom.Text != "" && ChartOfAccountCheckListTo.Text != "")
                        {
                            status = " Description From:" + ChartOfAccountCheckListFrom.Text + " To: " + ChartOfAccountCheckListTo.Text;
                            rd.SetParameterValue("status", status);
                        }
                        else if (ChartOfAccountCheckListFrom.Text == "" && ChartOfAccountCheckListTo.Text == "")
                        {
                            status = "";
                            rd.SetParameterValue("status", status);
                        }
                        // nature comes from RbNature's SelectedIndex: index 0 maps to All, then
                        // Asset, Liability, Income and Expense, and index 5 to Equity. Any other
                        // index leaves check empty.
                        if (nature == "0")
                        {
                            check = "All";
                        }
                        else if (nature == "1")
                        {
                            check = "Asset";
                        }
                        else if (nature == "2")
                        {
                            check = "Liability";
                        }
                        else if (nature == "3")
                        {
                            check = "Income";
                        }
                        else if (nature == "4")
                        {
                            check = "Expense";
                        }
                        else if (nature == "5")
                        {
                            check = "Equity";
                        }

                        // For example, level "3", both account ends blank and nature index 2 give
                        // " ( Upto Level =3 ,   Status =  ,Nature Of account = Liability ) ".
                        reportStatus = " ( Upto Level =" + LvlUpto.Text + " ,   Status = " + status + " ," +
                                       "Nature Of" +
                                       " account = " + check + " ) ";

                        rd.SetParameterValue("reportStatus", reportStatus);

                        rd.SetParameterValue("sitecode", UXUtilities.SiteCode);
                        rd.SetParameterValue("Footer", UXUtilities.RptYearEndFooter);
                        rd.SetParameterValue("user", UXUtilities.User);

                        // Walks the seven column boxes in the fixed order 1 to 7. columns gets one
                        // true or false per box, and sequence gets the running count of ticked
                        // boxes, so sbstr holds ranks 1, 2, 3 and not box numbers. Ticking boxes 1
                        // and 3 gives columns "true,false,true,false,false,false,false," and sbstr
                        // ["1", "2", ""], where the empty last item comes from the trailing comma.
                        if (selectquery1.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery2.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery3.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery4.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery5.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery6.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        if (selectquery7.Checked == true)
                        {
                            columns += "true,";
                            countchk = countchk + 1;
                            sequence += countchk + ",";
                            sbstr = sequence.Split(',');
                        }
                        else
                        {
                            columns += "false,";
                        }
                        // Dropping the trailing comma leaves DisplayColumns as exactly seven
                        // comma-separated flags.
                        columns = columns.Remove(columns.Length - 1, 1);
                        rd.SetParameterValue("DisplayColumns", columns);
                        // Each box's state also goes to the report as its own boolean parameter.
                        rd.SetParameterValue("selectquery1", selectquery1.Checked);
                        rd.SetParameterValue("selectquery2", selectquery2.Checked);
                        rd.SetParameterValue("selectquery3", selectquery3.Checked);
                        rd.SetParameterValue("selectquery4", selectquery4.Checked);
                        rd.SetParameterValue("selectquery5", selectquery5.Checked);
                        rd.SetParameterValue("selectquery6", selectquery6.Checked);
                        rd.SetParameterValue("selectquery7", selectquery7.Checked);
                        string[] letters = null;
                        string txtboxvalue = "";

                        // break up the integer values from the Column Seq textbox
                        // i.e converting the value like 9-5-1 to 951
                        string value = txtColSeq.Text;
                        // getlen is 4 when txtColSeq holds exactly two columns, as in "3-1-", and
                        // that text is then used whole.
                        int getlen = txtColSeq.Text.Length;

                        //first making of an array with all the numbers separated by - in it.
                        letters = value.Split('-');

                        // For any other length, the last four characters are kept, which is the
                        // last two tokens when each is one digit plus a dash: "3-1-5-" (length 6)
                        // gives Substring(2) = "1-5-". Math.Max(1, ...) keeps the start at 1 for
                        // shorter text, so "3-" gives "-".
                        if (!(getlen == 4))
                        {

                            //breaking up of the two or three or in some cases integer                       
                            txtboxvalue = txtColSeq.Text.Substring(Math.Max(1, txtColSeq.Text.Length - 4));

                        }
                        else
                        {
                            txtboxvalue = txtColSeq.Text;
                        }

                        //the last numbers of the column sequence without separators
                        string allnumber = txtboxvalue.Replace("-", string.Empty);


                        //send parameter with last column seq to ascertain when to stop building summing up column in the report
                        rd.SetParameterValue("LastCol", txtboxvalue);

                        // The next steps turn the tick order into two seven-item lists for the
                        // report. nposition gets a per-slot offset, and mpValue gets one of two
                        // fixed numbers per slot. The fixed numbers below are passed on as they
                        // stand.
                        string[] splitted = null;
                        string[] mpsplitted = null;
                        string[] npsplitted = null;
                        int nposition = 2700;
                        int mpValue = -2500;
                        string mpresult = "";

                        string b1 = "";
                        string c1 = "";
                        string b11 = "";
                        string mpstring = "";
                        // letters is the tick order and sbstr the ranks 1..n. Both come from the
                        // same ticks, so for "3-1-" with two boxes ticked they are ["3","1",""]
                        // and ["1","2",""] and line up by index. The loop relies on that: if
                        // txtColSeq held more tokens than there are ticked boxes, sbstr[i] would
                        // run past its end and throw.
                        for (int i = 0; i < letters.Length; i++)
                        {
                            string b = letters[i];
                            string b2 = sbstr[i];
                            // The trailing empty pair is skipped here. A pair with only one side
                            // empty still enters, and Convert.ToInt32 on "" then throws a
                            // FormatException.
                            if (b != "" || b2 != "")
                            {
                                // mpval is the ticked column number minus its rank. On "3-1-", i=0
                                // gives 3-1=2 and i=1 gives 1-2=-1; mpvalstr1 drops the minus
                                // sign, giving "1".
                                int mpval = (Convert.ToInt32(b) - Convert.ToInt32(b2));
                                string mpvalstr = Convert.ToString(mpval);
                                string mpvalstr1 = mpvalstr.Replace("-", string.Empty);
                                // A column number above its rank adds mpValue and the signed
                                // difference; otherwise, nposition and the difference without its
                                // sign are added. For "3-1-", this yields mpresult "-2500,2700,"
                                // and b11 "2,1,".
                                if (Convert.ToInt32(b) > Convert.ToInt32(b2))
                                {
                                    mpresult += mpValue + ",";
                                    // Each pass rebuilds the array from the whole accumulated
                                    // string minus its trailing comma, so after the loop it holds
                                    // every entry added so far.
                                    mpstring = mpresult.Remove(mpresult.LastIndexOf(','));
                                    mpsplitted = mpstring.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);

                                    b11 += mpval + ",";
                                    c1 = b11.Remove(b11.LastIndexOf(','));
                                    npsplitted = c1.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);

                                }
                                else
                                {
                                    mpresult += nposition + ",";
                                    mpstring = mpresult.Remove(mpresult.LastIndexOf(','));
                                    mpsplitted = mpstring.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);

                                    b11 += mpvalstr1 + ",";
                                    c1 = b11.Remove(b11.LastIndexOf(','));
                                    npsplitted = c1.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);

                                }
                            }
                        }
                        // Padding to seven entries gives the report a value for each column slot,
                        // so the "3-1-" example becomes nposition "2,1,0,0,0,0,0". If no pair was
                        // processed, npsplitted is still null and ToList throws.
                        var nplist = npsplitted.ToList();
                        for (int i = npsplitted.Length; i < 7; i++)
                        {
                            nplist.Add("0");
                        }
                        npsplitted = nplist.ToArray();
                        c1 = String.Join(",", npsplitted);

                        // mpValue slots not filled by the loop get "3500", so the example sends
                        // "-2500,2700,3500,3500,3500,3500,3500".
                        var mplist = mpsplitted.ToList();
                        for (int i = mpsplitted.Length; i < 7; i++)
                        {
                            mplist.Add("3500");
                        }
                        mpsplitted = mplist.ToArray();
                        mpstring = String.Join(",", mpsplitted);

                        #region For New Scenarios

                        // Remove cuts at the last dash, so "3-1-" becomes "3-1" and splits to
                        // ["3","1"]. Text with no dash makes LastIndexOf return -1, Remove then
                        // throws, and the outer catch logs it.
                        string text = txtColSeq.Text;
                        string result1 = text.Remove(text.LastIndexOf('-'));
                        splitted = result1.Split('-');
                        // Dynamically initialize a list of string with all the array values from coloum seq which is coverted to string.
                        var list = splitted.ToList();
                        // Padding with "0" to seven slots gives txtboxCol "3-1-0-0-0-0-0" for the
                        // example.
                        for (int i = splitted.Length; i < 7; i++)
                        {
                            list.Add("0");
                        }
                        splitted = list.ToArray();
                        b1 = string.Join("-", splitted);
                        //gets the length of splittted number like 11 , 12 or 13
                        int nlength = c1.Length;
                        int mplength = mpstring.Length;
                        letters = txtColSeq.Text.Split('-');

                        rd.SetParameterValue("nposition", c1);
                        rd.SetParameterValue("mpValue", mpstring);
                        //send word number in seq - like 3 - 2 - 1
                        rd.SetParameterValue("txtboxCol", b1);
                        // Width starts at 1000 and grows by 200 for boxes 1, 6 and 7 and by 100
                        // for boxes 2 to 5, so boxes 1 and 3 give 1000 + 200 + 100 = 1300. The
                        // value sets both the TitleWidth flag and the paper width below.
                        int Width = 1000;
                        if (selectquery1.Checked == true)
                        {
                            Width = Width + 200;
                        }
                        if (selectquery2.Checked == true)
                        {
                            Width = Width + 100;
                        }
                        if (selectquery3.Checked == true)
                        {
                            Width = Width + 100;
                        }
                        if (selectquery4.Checked == true)
                        {
                            Width = Width + 100;
                        }
                        if (selectquery5.Checked == true)
                        {
                            Width = Width + 100;
                        }
                        if (selectquery6.Checked == true)
                        {
                            Width = Width + 200;
                        }
                        if (selectquery7.Checked == true)
                        {
                            Width = Width + 200;
                        }
                        var printerSettings = new System.Drawing.Printing.PrinterSettings();
                        // TitleWidth is 1 for any width above 500 and 0 otherwise.
                        if (Width <= 500)
                        {
                            rd.SetParameterValue("TitleWidth", 0);
                        }
                        else
                        {
                            rd.SetParameterValue("TitleWidth", 1);
                        }
                        // The print options need a printer to copy from. The default printer's
                        // name is used, or the name DummyCRPrinter when PrinterSettings reports
                        // that no default is set.
                        var defPrinterSettings = new System.Drawing.Printing.PrinterSettings();
                        printerSettings.PrinterName = defPrinterSettings.PrinterName;
                        if (defPrinterSettings.PrinterName == "Default printer is not set.") printerSettings.PrinterName = "DummyCRPrinter";
                        var pageSettings = new System.Drawing.Printing.PageSettings(printerSettings);
                        // PaperSize takes hundredths of an inch, so a width of 1300 by a height of
                        // 850 is a 13 by 8.5 inch custom page. Landscape and small margins in the
                        // same units are applied to it.
                        pageSettings.PaperSize = new System.Drawing.Printing.PaperSize("PageSize", Width, Width == 800 ? 1170 : 850);
                        pageSettings.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                        pageSettings.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                        pageSettings.Landscape = true;
                        // DissociatePageSizeAndPrinterPaperSize lets the report keep this custom
                        // size instead of the printer's paper, and CopyFrom then applies the
                        // printer and page settings to the report.
                        rd.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rd.PrintOptions.CopyFrom(printerSettings, pageSettings);
                        // A fresh GUID names the Session slot, so several reports opened in one
                        // session do not overwrite each other. The key is written into a startup
                        // call to the client-side showAlert function, which runs when the page
                        // loads in the browser.
                        var reportId = Guid.NewGuid().ToString();
                        Session[reportId] = rd;
                        // RegisterStartupScript keeps one script per type and key, so a second
                        // registration under "showAlert" in the same request would be ignored.
                        Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + reportId + "');", true);

                        #endregion For New Scenarios
                    }
                    else
                    {
                        // An empty result shows a message instead of a report.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Attention);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);

            }
        }

        /// <summary>
        /// Builds three WHERE fragments with numbered placeholders and passes them, with matching
        /// value lists, to BV.RptBudgetVarianceReport. conDDL filters BGT_ columns, conDDLcomp
        /// carries a second BGT_ filter set, and conDDLactivity applies the same choices to VD_
        /// voucher columns. Any exception is logged, and the DataSet reached so far is returned,
        /// which is empty if the query never ran.
        /// </summary>
        private DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                //define optinal  condition
                string conDDL = string.Empty;
                // par pairs with conDDL. Each placeholder @n written into conDDL is followed by
                // exactly one Add, so idx always equals par.Count and @n names item n of par.
                List<object> par = new List<object>();
                string conDDLcomp = string.Empty;
                // parcomp with indexcomp keeps the same rule for conDDLcomp, and paractivity with
                // indexactivity does so for conDDLactivity.
                List<object> parcomp = new List<object>();
                int idx = 0;
                int indexcomp = 0;
                string conDDLactivity = string.Empty;
                List<object> paractivity = new List<object>();
                int indexactivity = 0;


                //condition for cost center

                string costFromTo = CostOfCenterCheckListFrom.Text;
                // Codes are compared without their dashes; for example, a picked "01-002" is
                // matched as "01002".
                string costFromCompare = CostOfCenterCheckListTo.Text;
                string costToTo = costFromTo.Replace("-", string.Empty);
                string costToCompare = costFromCompare.Replace("-", string.Empty);

                //condition for chart of account
                string ccactfrom = ChartOfAccountCheckListFrom.Text;
                string ccactto = ChartOfAccountCheckListTo.Text;
                string acfrom = ccactfrom.Replace("-", string.Empty);
                string acfto = ccactto.Replace("-", string.Empty);



                //condition for Analaysis
                string Avalfrom = AnayalistCheckListFrom.Text;
                string Avalto = AnayalistCheckListTo.Text;
                string Avalfromto = Avalfrom.Replace("-", string.Empty);
                string Avaltoto = Avalto.Replace("-", string.Empty);

                string Aval2from = Anayalist2CheckListFrom.Text;
                string Aval2to = Anayalist2CheckListTo.Text;
                string Aval2fromto = Aval2from.Replace("-", string.Empty);
                string Aval2toto = Aval2to.Replace("-", string.Empty);

                string Aval3from = Anayalist3CheckListFrom.Text;
                string Aval3to = Anayalist3CheckListTo.Text;
                string Aval3fromto = Aval3from.Replace("-", string.Empty);
                string Aval3toto = Aval3to.Replace("-", string.Empty);

                string Aval4from = Anayalist4CheckListFrom.Text;
                string Aval4to = Anayalist4CheckListTo.Text;
                string Aval4fromto = Aval4from.Replace("-", string.Empty);
                string Aval4toto = Aval4to.Replace("-", string.Empty);

                string Aval5from = Anayalist5CheckListFrom.Text;
                string Aval5to = Anayalist5CheckListTo.Text;
                string Aval5fromto = Aval5from.Replace("-", string.Empty);
                string Aval5toto = Aval5to.Replace("-", string.Empty);

                //Report Options
                string rbAnalysis = RBAnalysis.SelectedValue.ToString();
                string rbAnalysis2 = RBAna2.SelectedValue.ToString();
                string rbAnalysis3 = RBAna3.SelectedValue.ToString();
                string rbAnalysis4 = RBAna4.SelectedValue.ToString();
                string rbAnalysis5 = RBAna5.SelectedValue.ToString();

                // The seven column flags are read once here. They drive both the default period
                // filters at the end and the flags passed to BV.
                bool chk1 = selectquery1.Checked;
                bool chk2 = selectquery2.Checked;
                bool chk3 = selectquery3.Checked;
                bool chk4 = selectquery4.Checked;
                bool chk5 = selectquery5.Checked;
                bool chk6 = selectquery6.Checked;
                bool chk7 = selectquery7.Checked;

                //Check whether is Activity ?
                bool Chk1 = CBActivityOnly.Checked;

                //condition for Chart of account start
                if (RBAccCode.SelectedValue == "1")
                {
                            
                        // conDDL is still empty here, so the account filter takes the else branch
                        // and starts without "and"; the extra leading spaces make no difference to
                        // SQL. For example, a range from "01-000" to "09-999" gives "
                        // (CA_ACC_CODE >=@0 and CA_ACC_CODE <=@1)" with par ["01000","09999"],
                        // leaving idx at 2.
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (CA_ACC_CODE >=@" + idx++ + " and CA_ACC_CODE <=@" + idx++ + ")";
                            par.Add(acfrom);
                            par.Add(acfto);

                            conDDLcomp = conDDLcomp + " and (CA_ACC_CODE >=@" + indexcomp++ + " and CA_ACC_CODE <=@" + indexcomp++ + ")";
                            parcomp.Add(acfrom);
                            parcomp.Add(acfto);

                            conDDLactivity = conDDLactivity + " and (CA_ACC_CODE >=@" + indexactivity++ + " and CA_ACC_CODE <=@" + indexactivity++ + ")";
                            paractivity.Add(acfrom);
                            paractivity.Add(acfto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (CA_ACC_CODE >=@" + idx++ + " and CA_ACC_CODE <=@" + idx++ + ")";
                            par.Add(acfrom);
                            par.Add(acfto);

                            conDDLcomp = conDDLcomp + "  (CA_ACC_CODE >=@" + indexcomp++ + " and CA_ACC_CODE <=@" + indexcomp++ + ")";
                            parcomp.Add(acfrom);
                            parcomp.Add(acfto);

                            conDDLactivity = conDDLactivity + "  (CA_ACC_CODE >=@" + indexactivity++ + " and CA_ACC_CODE <=@" + indexactivity++ + ")";
                            paractivity.Add(acfrom);
                            paractivity.Add(acfto);
                        }
                }
                //condition for Chart of account end

                //condition for Cost Center Start
                if (RbCCs.SelectedValue == "1")
                {
                        // The cost center range filters BGT_COSTCNTR_CODE in the two budget
                        // fragments and VD_COSTCNTR_CODE in the activity fragment. With the
                        // account range above already in place, it appends " and
                        // (BGT_COSTCNTR_CODE >=@2 and BGT_COSTCNTR_CODE <=@3)".
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_COSTCNTR_CODE >=@" + idx++ + " and BGT_COSTCNTR_CODE <=@" + idx++ + ")";
                            par.Add(costToTo);
                            par.Add(costToCompare);

                            conDDLcomp = conDDLcomp + " and (BGT_COSTCNTR_CODE >=@" + indexcomp++ + " and BGT_COSTCNTR_CODE <=@" + indexcomp++ + ")";
                            parcomp.Add(costToTo);
                            parcomp.Add(costToCompare);

                            conDDLactivity = conDDLactivity + " and (VD_COSTCNTR_CODE >=@" + indexactivity++ + " and VD_COSTCNTR_CODE <=@" + indexactivity++ + ")";
                            paractivity.Add(costToTo);
                            paractivity.Add(costToCompare);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_COSTCNTR_CODE >=@" + idx++ + " and BGT_COSTCNTR_CODE <=@" + idx++ + ")";
                            par.Add(costToTo);
                            par.Add(costToCompare);

                            conDDLcomp = conDDLcomp + "  (BGT_COSTCNTR_CODE >=@" + indexcomp++ + " and BGT_COSTCNTR_CODE <=@" + indexcomp++ + ")";
                            parcomp.Add(costToTo);
                            parcomp.Add(costToCompare);

                            conDDLactivity = conDDLactivity + "  (VD_COSTCNTR_CODE >=@" + indexactivity++ + " and VD_COSTCNTR_CODE <=@" + indexactivity++ + ")";
                            paractivity.Add(costToTo);
                            paractivity.Add(costToCompare);
                        }
                }
                //condition for Cost Center End


                //condition for Level Depth Start
                if (LvlUpto.Text != "0")
                {
                        // Any level text other than "0" adds CA_LVL <= that level as a decimal.
                        // Empty or non-numeric text makes Convert.ToDecimal throw, and the catch
                        // then returns an empty DataSet.
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (CA_LVL <=@" + idx++ + ")";
                            par.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));

                            conDDLcomp = conDDLcomp + " and (CA_LVL <=@" + indexcomp++ + ")";
                            parcomp.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));

                            conDDLactivity = conDDLactivity + " and (CA_LVL <=@" + indexactivity++ + ")";
                            paractivity.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));
                        }
                        else
                        {
                            conDDL = conDDL + " (CA_LVL <=@" + idx++ + ")";
                            par.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));

                            conDDLcomp = conDDLcomp + "  (CA_LVL <=@" + indexcomp++ + ")";
                            parcomp.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));

                            conDDLactivity = conDDLactivity + "  (CA_LVL <=@" + indexactivity++ + ")";
                            paractivity.Add(Convert.ToDecimal(LvlUpto.Text.ToString()));
                        }
                }
                //condition for Level Depth End

                if (RbNature.SelectedValue != "0")
                {
                        // Nature filters by RbNature's SelectedValue text, while btnPdf_Click
                        // labels it by SelectedIndex; "0" adds no filter.
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (CA_NATURE =@" + idx++ + ")";
                            par.Add(RbNature.SelectedValue.ToString());
                            conDDLcomp = conDDLcomp + " and (CA_NATURE =@" + indexcomp++ + ")";
                            parcomp.Add(RbNature.SelectedValue.ToString());
                            conDDLactivity = conDDLactivity + " and (CA_NATURE =@" + indexactivity++ + ")";
                            paractivity.Add(RbNature.SelectedValue.ToString());
                        }
                        else
                        {
                            conDDL = conDDL + "  (CA_NATURE =@" + idx++ + ")";
                            par.Add(RbNature.SelectedValue.ToString());
                            conDDLcomp = conDDLcomp + "  (CA_NATURE =@" + indexcomp++ + ")";
                            parcomp.Add(RbNature.SelectedValue.ToString());
                            conDDLactivity = conDDLactivity + "  (CA_NATURE =@" + indexactivity++ + ")";
                            paractivity.Add(RbNature.SelectedValue.ToString());
                        }
                }

                //Condition for Period Start
                if (RbPeriod.SelectedValue == "1")
                {
                        // A chosen period range also pins the year to UXUtilities.Curr_Year in all
                        // three fragments, and the voucher fragment uses VD_VCHR_PER and VD_YEAR.
                        // Picking From 3 and To 5 as the first filter gives "  (BGT_PER >=@0 and
                        // BGT_PER <=@1) and (BGT_YEAR =@2 )" with values [3, 5, year].
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_PER >=@" + idx++ + " and BGT_PER <=@" + idx++ + ")";
                            // The year placeholder is numbered right after the two period ones,
                            // matching the third Add below.
                            conDDL = conDDL + " and (BGT_YEAR =@" + idx++ + " )";
                            par.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            par.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            par.Add(UXUtilities.Curr_Year);

                            conDDLcomp = conDDLcomp + " and (BGT_PER >=@" + indexcomp++ + " and BGT_PER <=@" + indexcomp++ + ")";
                            conDDLcomp = conDDLcomp + " and (BGT_YEAR =@" + indexcomp++ + " )";
                            parcomp.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            parcomp.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            parcomp.Add(UXUtilities.Curr_Year);

                            conDDLactivity = conDDLactivity + " and (VD_VCHR_PER >=@" + indexactivity++ + " and VD_VCHR_PER <=@" + indexactivity++ + ")";
                            conDDLactivity = conDDLactivity + " and (VD_YEAR =@" + indexactivity++ + " )";
                            paractivity.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            paractivity.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            paractivity.Add(UXUtilities.Curr_Year);
                        }

                        else
                        {
                            conDDL = conDDL + "  (BGT_PER >=@" + idx++ + " and BGT_PER <=@" + idx++ + ")";
                            conDDL = conDDL + " and (BGT_YEAR =@" + idx++ + " )";
                            par.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            par.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            par.Add(UXUtilities.Curr_Year);

                            conDDLcomp = conDDLcomp + "  (BGT_PER >=@" + indexcomp++ + " and BGT_PER <=@" + indexcomp++ + ")";
                            conDDLcomp = conDDLcomp + " and (BGT_YEAR =@" + indexcomp++ + " )";
                            parcomp.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            parcomp.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            parcomp.Add(UXUtilities.Curr_Year);

                            conDDLactivity = conDDLactivity + "  (VD_VCHR_PER >=@" + indexactivity++ + " and VD_VCHR_PER <=@" + indexactivity++ + ")";
                            conDDLactivity = conDDLactivity + " and (VD_YEAR =@" + indexactivity++ + " )";
                            paractivity.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            paractivity.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            paractivity.Add(UXUtilities.Curr_Year);
                        }
                }
                //Condition for Period End


                //Condition for Analaysis Start
                if (rbAnalysis != "0")
                {
                        // Each analysis range filters BGT_ANALYSISn in the budget fragments and
                        // VD_ANALYSISn in the activity fragment, using the dash-free codes.
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_ANALYSIS1 >=@" + idx++ + " and BGT_ANALYSIS1 <=@" + idx++ + ")";
                            par.Add(Avalfromto);
                            par.Add(Avaltoto);
                            conDDLcomp = conDDLcomp + " and (BGT_ANALYSIS1 >=@" + indexcomp++ + " and BGT_ANALYSIS1 <=@" + indexcomp++ + ")";
                            parcomp.Add(Avalfromto);
                            parcomp.Add(Avaltoto);
                            conDDLactivity = conDDLactivity + " and (VD_ANALYSIS1 >=@" + indexactivity++ + " and VD_ANALYSIS1 <=@" + indexactivity++ + ")";
                            paractivity.Add(Avalfromto);
                            paractivity.Add(Avaltoto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_ANALYSIS1 >=@" + idx++ + " and BGT_ANALYSIS1 <=@" + idx++ + ")";
                            par.Add(Avalfromto);
                            par.Add(Avaltoto);
                            conDDLcomp = conDDLcomp + "  (BGT_ANALYSIS1 >=@" + indexcomp++ + " and BGT_ANALYSIS1 <=@" + indexcomp++ + ")";
                            parcomp.Add(Avalfromto);
                            parcomp.Add(Avaltoto);
                            conDDLactivity = conDDLactivity + "  (VD_ANALYSIS1 >=@" + indexactivity++ + " and VD_ANALYSIS1 <=@" + indexactivity++ + ")";
                            paractivity.Add(Avalfromto);
                            paractivity.Add(Avaltoto);
                        }
                }
                //Condition for Analaysis End



                //Condition for Analaysis Start
                if (rbAnalysis2 != "0")
                {
                        // Analysis 2 to 5 repeat this with their own columns and values, each
                        // appending after whatever filters came before.
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_ANALYSIS2 >=@" + idx++ + " and BGT_ANALYSIS2 <=@" + idx++ + ")";
                            par.Add(Aval2fromto);
                            par.Add(Aval2toto);
                            conDDLcomp = conDDLcomp + " and (BGT_ANALYSIS2 >=@" + indexcomp++ + " and BGT_ANALYSIS2 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval2fromto);
                            parcomp.Add(Aval2toto);
                            conDDLactivity = conDDLactivity + " and (VD_ANALYSIS2 >=@" + indexactivity++ + " and VD_ANALYSIS2 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval2fromto);
                            paractivity.Add(Aval2toto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_ANALYSIS2 >=@" + idx++ + " and BGT_ANALYSIS2 <=@" + idx++ + ")";
                            par.Add(Aval2fromto);
                            par.Add(Aval2toto);
                            conDDLcomp = conDDLcomp + "  (BGT_ANALYSIS2 >=@" + indexcomp++ + " and BGT_ANALYSIS2 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval2fromto);
                            parcomp.Add(Aval2toto);
                            conDDLactivity = conDDLactivity + "  (VD_ANALYSIS2 >=@" + indexactivity++ + " and VD_ANALYSIS2 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval2fromto);
                            paractivity.Add(Aval2toto);
                        }
                }
                //Condition for Analaysis End

                //Condition for Analaysis Start
                if (rbAnalysis3 != "0")
                {
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_ANALYSIS3 >=@" + idx++ + " and BGT_ANALYSIS3 <=@" + idx++ + ")";
                            par.Add(Aval3fromto);
                            par.Add(Aval3toto);
                            conDDLcomp = conDDLcomp + " and (BGT_ANALYSIS3 >=@" + indexcomp++ + " and BGT_ANALYSIS3 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval3fromto);
                            parcomp.Add(Aval3toto);
                            conDDLactivity = conDDLactivity + " and (VD_ANALYSIS3 >=@" + indexactivity++ + " and VD_ANALYSIS3 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval3fromto);
                            paractivity.Add(Aval3toto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_ANALYSIS3 >=@" + idx++ + " and BGT_ANALYSIS3 <=@" + idx++ + ")";
                            par.Add(Aval3fromto);
                            par.Add(Aval3toto);
                            conDDLcomp = conDDLcomp + "  (BGT_ANALYSIS3 >=@" + indexcomp++ + " and BGT_ANALYSIS3 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval3fromto);
                            parcomp.Add(Aval3toto);
                            conDDLactivity = conDDLactivity + "  (VD_ANALYSIS3 >=@" + indexactivity++ + " and VD_ANALYSIS3 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval3fromto);
                            paractivity.Add(Aval3toto);
                        }
                }
                //Condition for Analaysis End

                //Condition for Analaysis Start
                if (rbAnalysis4 != "0")
                {
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_ANALYSIS4 >=@" + idx++ + " and BGT_ANALYSIS4 <=@" + idx++ + ")";
                            par.Add(Aval4fromto);
                            par.Add(Aval4toto);
                            conDDLcomp = conDDLcomp + " and (BGT_ANALYSIS4 >=@" + indexcomp++ + " and BGT_ANALYSIS4 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval4fromto);
                            parcomp.Add(Aval4toto);
                            conDDLactivity = conDDLactivity + " and (VD_ANALYSIS4 >=@" + indexactivity++ + " and VD_ANALYSIS4 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval4fromto);
                            paractivity.Add(Aval4toto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_ANALYSIS4 >=@" + idx++ + " and BGT_ANALYSIS4 <=@" + idx++ + ")";
                            par.Add(Aval4fromto);
                            par.Add(Aval4toto);
                            conDDLcomp = conDDLcomp + "  (BGT_ANALYSIS4 >=@" + indexcomp++ + " and BGT_ANALYSIS4 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval4fromto);
                            parcomp.Add(Aval4toto);
                            conDDLactivity = conDDLactivity + "  (VD_ANALYSIS4 >=@" + indexactivity++ + " and VD_ANALYSIS4 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval4fromto);
                            paractivity.Add(Aval4toto);
                        }
                }
                //Condition for Analaysis End


                //Condition for Analaysis Start
                if (rbAnalysis5 != "0")
                {
                        if (!string.IsNullOrEmpty(conDDL))
                        {
                            conDDL = conDDL + " and (BGT_ANALYSIS5 >=@" + idx++ + " and BGT_ANALYSIS5 <=@" + idx++ + ")";
                            par.Add(Aval5fromto);
                            par.Add(Aval5toto);
                            conDDLcomp = conDDLcomp + " and (BGT_ANALYSIS5 >=@" + indexcomp++ + " and BGT_ANALYSIS5 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval5fromto);
                            parcomp.Add(Aval5toto);
                            conDDLactivity = conDDLactivity + " and (VD_ANALYSIS5 >=@" + indexactivity++ + " and VD_ANALYSIS5 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval5fromto);
                            paractivity.Add(Aval5toto);
                        }
                        else
                        {
                            conDDL = conDDL + "  (BGT_ANALYSIS5 >=@" + idx++ + " and BGT_ANALYSIS5 <=@" + idx++ + ")";
                            par.Add(Aval5fromto);
                            par.Add(Aval5toto);
                            conDDLcomp = conDDLcomp + "  (BGT_ANALYSIS5 >=@" + indexcomp++ + " and BGT_ANALYSIS5 <=@" + indexcomp++ + ")";
                            parcomp.Add(Aval5fromto);
                            parcomp.Add(Aval5toto);
                            conDDLactivity = conDDLactivity + "  (VD_ANALYSIS5 >=@" + indexactivity++ + " and VD_ANALYSIS5 <=@" + indexactivity++ + ")";
                            paractivity.Add(Aval5fromto);
                            paractivity.Add(Aval5toto);
                        }
                }
                //Condition for Analaysis End
                //Additional Condition
                if (RbPeriod.SelectedValue == "0")
                {
                        // With no period range chosen, the period filter depends on which columns
                        // are ticked. Boxes 1, 2 or 4 restrict conDDL to the current period, 5 or
                        // 7 restrict the activity fragment to it, box 3 limits conDDLcomp to
                        // periods 1 through the current one, and box 6 does the same on the
                        // activity fragment. With per = 4 and box 3 ticked, conDDLcomp gains
                        // BGT_PER between 1 and 4.
                        if (chk1 || chk2 || chk4)
                        {
                            // These defaults are joined with "and" when the same fragment already
                            // holds a filter, and stand alone when it is still empty.
                            if (!string.IsNullOrEmpty(conDDL))
                            {
                                conDDL = conDDL + " and (BGT_PER =@" + idx++ + ")";
                                par.Add(Convert.ToDecimal(per));
                            }
                            else
                            {
                                conDDL = conDDL + "  (BGT_PER =@" + idx++ + ")";
                                par.Add(Convert.ToDecimal(per));
                            }
                        }
                        //Condition for filtering for Registered Transactation 
                        if (chk5 || chk7)
                        {
                            if (!string.IsNullOrEmpty(conDDLactivity))
                            {
                                conDDLactivity = conDDLactivity + " and (VD_VCHR_PER =@" + indexactivity++ + ")";
                                paractivity.Add(Convert.ToDecimal(per));
                            }
                            else
                            {
                                conDDLactivity = conDDLactivity + "  (VD_VCHR_PER =@" + indexactivity++ + ")";
                                paractivity.Add(Convert.ToDecimal(per));
                            }
                        }
                        //Condition for filtering for Previous Year
                        if (chk3)
                        {
                            if (!string.IsNullOrEmpty(conDDLcomp))
                            {
                                conDDLcomp = conDDLcomp + " and (BGT_PER >=@" + indexcomp++ + " and BGT_PER <=@" + indexcomp++ + ")";
                                // Convert.ToDecimal(1) keeps the lower bound the same decimal type
                                // as the other period values.
                                parcomp.Add(Convert.ToDecimal(1));
                                parcomp.Add(Convert.ToDecimal(per));
                            }
                            else
                            {
                                conDDLcomp = conDDLcomp + "  (BGT_PER >=@" + indexcomp++ + " and BGT_PER <=@" + indexcomp++ + ")";
                                parcomp.Add(Convert.ToDecimal(1));
                                parcomp.Add(Convert.ToDecimal(per));
                            }
                        }

                        if (chk6)
                        {
                            // Box 6 and boxes 5 or 7 can both add to conDDLactivity, and their
                            // conditions are joined with "and".
                            if (!string.IsNullOrEmpty(conDDLactivity))
                            {
                                conDDLactivity = conDDLactivity + " and (VD_VCHR_PER >=@" + indexactivity++ + " and VD_VCHR_PER <=@" + indexactivity++ + ")";
                                paractivity.Add(Convert.ToDecimal(1));
                                paractivity.Add(Convert.ToDecimal(per));
                            }
                            else
                            {
                                conDDLactivity = conDDLactivity + "  (VD_VCHR_PER >=@" + indexactivity++ + " and VD_VCHR_PER <=@" + indexactivity++ + ")";
                                paractivity.Add(Convert.ToDecimal(1));
                                paractivity.Add(Convert.ToDecimal(per));
                            }
                        }
                }
                //Additional Condition
                ds = (DataSet)BV.RptBudgetVarianceReport(acfrom, acfto, Chk1, conDDL, par.ToArray(), conDDLcomp, parcomp.ToArray(),
                    conDDLactivity,
                    paractivity.ToArray(),
                    chk1,
                    chk2,
                    chk3,
                    chk4,
                    chk5,
                    chk6,
                    chk7).GetMaster();
                // BV receives the dash-free account ends, the activity-only flag from
                // CBActivityOnly, the three fragments with their value arrays and all seven column
                // flags. The first table is renamed RptBudgetVarianceReport before btnPdf_Click
                // hands the DataSet to the report, because Crystal matches DataSet tables to
                // report tables by name.
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "RptBudgetVarianceReport";
            }
            catch (Exception Ex)
            {
                // Any failure in building or running the query is logged, and the method still
                // returns a DataSet, which is empty if the call to BV never completed.
                ErrorLogger.AddError(Ex);
            }
            return ds;
        }

    }
}
