/*
 * Code-behind for a chart-of-accounts report filter: account-code from/to pickers, cost-centre
 * from/to pickers, a date box tied to a checkbox, and radio lists for sort, status, type and
 * nature, all exposed to the hosting page as string properties over each control's Text. Radio
 * choices switch the pickers' modal selection on or off: value "0" turns it off and clears the
 * range, "1" turns it on, and on the first request all four start off. The date box is enabled
 * only while CheckAcountCreated is checked, applied both in Page_Load and in its change handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace alroRex.UserControls.ReportControl
{
    public class ChartOfAccount : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.UpdatePanel PanelAllocate1;
        protected global::System.Web.UI.WebControls.RadioButtonList RBAccountCode;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::System.Web.UI.WebControls.RadioButtonList Rb1NatureOfAccount;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox CheckAcountCreated;
        protected global::System.Web.UI.WebControls.TextBox txtCal;
        protected global::AjaxControlToolkit.CalendarExtender Calendar1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadNumericTextBox Txt_Numeric;
        protected global::System.Web.UI.WebControls.RadioButtonList RBSortBy;
        protected global::System.Web.UI.WebControls.RadioButtonList RBStatus;
        protected global::System.Web.UI.WebControls.RadioButtonList RbType;
        protected global::System.Web.UI.WebControls.RadioButtonList RBCostCentre;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::System.Web.UI.WebControls.CheckBox CheckShow;
      
        #region Properties

        /// <summary>
        /// RadioButtonList.Text reads and writes the selected value, so setting a value that
        /// matches no item throws ArgumentOutOfRangeException once the list has items.
        /// </summary>
        public string AccountCode
        {
            get { return RBAccountCode.Text; }
            set { RBAccountCode.Text = value; }
        }
        /// <summary>
        /// TxtFromCOA and TxtToCOA pass straight through to the pickers' Text, which the "0"
        /// account-code choice clears.
        /// </summary>
        public string TxtFromCOA
        {
            get { return ChartOfAccountCheckListFrom.Text; }
            set { ChartOfAccountCheckListFrom.Text = value; }
        }
        public string TxtToCOA
        {
            get { return ChartOfAccountCheckListTo.Text; }
            set { ChartOfAccountCheckListTo.Text = value; }
        }
        /// <summary>
        /// Returns the checkbox's caption, not whether it is checked.
        /// </summary>
        public string CheckAccAfter
        {
            get { return CheckAcountCreated.Text; }
            set { CheckAcountCreated.Text = value; }

        }
        public string TXTCal
        {
            get { return txtCal.Text; }
            set { txtCal.Text = value; }
        }
        public string Uptolevel
        {
            get { return Txt_Numeric.Text; }
            set { Txt_Numeric.Text = value; }
        }
        public string SortBy
        {
            get { return RBSortBy.Text; }
            set { RBSortBy.Text = value; }
        }
        public string Status
        {
            get { return RBStatus.Text; }
            set { RBStatus.Text = value; }
        }
        public string Type
        {
            get { return RbType.Text; }
            set { RbType.Text = value; }
        }
        public string CC
        {
            get { return RBCostCentre.Text; }
            set { RBCostCentre.Text = value; }
        }
        public string TxtFromCC
        {
            get { return CostOfCenterCheckListFrom.Text; }
            set { CostOfCenterCheckListFrom.Text = value; }
        }
        public string TxtToCC
        {
            get { return CostOfCenterCheckListTo.Text; }
            set { CostOfCenterCheckListTo.Text = value; }
        }

        /// <summary>
        /// Like CheckAccAfter this is the caption of CheckShow; ShowCC below gives its checked
        /// state.
        /// </summary>
        public string Check
        {
            get { return CheckShow.Text; }
            set { CheckShow.Text = value; }
        }
        public string Nature
        {
            get { return Rb1NatureOfAccount.Text; }
            set { Rb1NatureOfAccount.Text = value; }
        }
        /// <summary>
        /// ShowCC reads and writes CheckShow.Checked, the boolean behind the Check caption.
        /// </summary>
        public bool ShowCC
        {
            get { return CheckShow.Checked; }
            set { CheckShow.Checked = value; }
        }
        #endregion

        /// <summary>
        /// Handlers are attached during Init on every request, since event subscriptions made in
        /// code do not persist between requests.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
            addEventHandlersCC();
        }

        /// <summary>
        /// Subscribes to the setvalue events of both cost-centre pickers, giving the From and To
        /// lists separate handlers.
        /// </summary>
        private void addEventHandlersCC()
        {
            this.CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            this.CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
        }

        /// <summary>
        /// sender is cast with as, so a sender of another type gives null rather than an exception.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList ucCostCenter = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
        }

        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList ucCostCenter = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
        }

        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList ucChartOfAccount = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
        }
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList ucChartOfAccount = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
        }

        private void addEventHandlers()
        {
            this.ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            this.ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);
        }

        /// <summary>
        /// Runs on postbacks too, so the date box's enabled state is recomputed from the checkbox
        /// on every request, not just when CheckedChanged fires.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            txtCal.Enabled = CheckAcountCreated.Checked;
            // Only the first request turns the modal pickers off; postbacks do not reset them
            // here.
            if (!IsPostBack)
            {
                // The same modalEnabled(false) call the "0" radio choices make, applied to all
                // four pickers.
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
            }
          
        }

        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void lnkFrom_Click(object sender, EventArgs e)
        {
        }

        protected void LnkTo_Click(object sender, EventArgs e)
        {
        
        }

        protected void lnkFromCC_Click(object sender, EventArgs e)
        {

        }

        protected void lnkToCC_Click(object sender, EventArgs e)
        {

        }

        protected void CheckAcountCreated_CheckedChanged(object sender, EventArgs e)
        {
             
            // Enabled simply mirrors Checked: ticking allows a date to be entered, unticking
            // disables txtCal without clearing its text.
            if (CheckAcountCreated.Checked)
            {
                txtCal.Enabled = true;
            }
            else
            {
                txtCal.Enabled = false;

            }

        }
        protected void RBAccountCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" turns off picking and empties both codes, so TxtFromCOA and TxtToCOA read ""
            // afterwards; "1" re-enables picking and keeps existing text; any other value changes
            // nothing.
            if (RBAccountCode.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
            }
            else if (RBAccountCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
            }
        }
        protected void RBCostCentre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same scheme for cost centres: "0" disables both pickers and clears TxtFromCC and
            // TxtToCC, "1" enables them.
            if (RBCostCentre.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
            }
            else if (RBCostCentre.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
            }        
        }         
    }
}
