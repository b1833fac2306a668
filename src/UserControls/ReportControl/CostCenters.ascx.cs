/*
 * Code-behind for a cost-centre report filter that exposes its radio lists, cost-centre from/to
 * pickers and up-to-level box to the host page as string properties over each control's Text.
 * RdbPrint drives the pickers: "0" disables their modal selection and clears both ends of the
 * range, "1" enables it, and the first request starts with both disabled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.UserControls.ReportControl
{
    public class CostCenters : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.HiddenField cc_frm_code;
        protected global::System.Web.UI.WebControls.HiddenField cc_frm_title;
        protected global::System.Web.UI.WebControls.HiddenField cc_to_code;
        protected global::System.Web.UI.WebControls.HiddenField cc_to_title;
        protected global::System.Web.UI.UpdatePanel conscenterupdatepnl;
        protected global::System.Web.UI.WebControls.RadioButtonList RdbPrint;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbStatus;
        protected global::System.Web.UI.WebControls.RadioButtonList RdbSortBy;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbType;
        protected global::System.Web.UI.WebControls.Label lbllvl;
        protected global::Telerik.Web.UI.RadNumericTextBox Txt_UptoLevel;

        #region Properties

        /// <summary>
        /// RadioButtonList.Text is the selected value, so Print reads "0" or "1" for the options
        /// handled below and writes by selecting the item with that value.
        /// </summary>
        public string Print
        {
            get { return RdbPrint.Text; }
            set { RdbPrint.Text = value; }
        }
        public string TxtCCFrom
        {
            get { return CostOfCenterCheckListFrom.Text; }
            set { CostOfCenterCheckListFrom.Text = value; }
        }
        public string TxtCCTo
        {
            get { return CostOfCenterCheckListTo.Text; }
            set { CostOfCenterCheckListTo.Text = value; }
        }
        public string SortBy
        {
            get { return RdbSortBy.Text; }
            set { RdbSortBy.Text = value; }
        }
        public string Status
        {
            get { return rdbStatus.Text; }
            set { rdbStatus.Text = value; }
        }
        public string Type
        {
            get { return rdbType.Text; }
            set { rdbType.Text = value; }
        }
        /// <summary>
        /// UptoLevel is the numeric box's Text, passed through as a string with no conversion.
        /// </summary>
        public string UptoLevel
        {
            get { return Txt_UptoLevel.Text; }
            set { Txt_UptoLevel.Text = value; }
        }

        #endregion

        /// <summary>
        /// setvalue subscriptions are redone in Init on each request because handlers attached in
        /// code are not kept between requests.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCC();
        }

        /// <summary>
        /// Each picker's setvalue event gets its own handler, which casts sender to
        /// CostOfCenterCheckList with as.
        /// </summary>
        private void addEventHandlersCC()
        {
            this.CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            this.CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
        }

        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList ucCostCenter = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
        }
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList ucCostCenter = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
        }

        /// <summary>
        /// Only the initial request disables the pickers; postbacks do not reset them here.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
            }
        }

        protected void lnkFromCC_Click1(object sender, EventArgs e)
        {

        }

        protected void lnkToCC_Click(object sender, EventArgs e)
        {
        }

        protected void RdbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Example: picking "0" after a range was chosen empties TxtCCFrom and TxtCCTo and
            // shuts both pickers; picking "1" reopens them but leaves the text as it was; other
            // values are ignored.
            if (RdbPrint.SelectedValue == "0")
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
            }
            else if (RdbPrint.SelectedValue == "1")
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
            }
        }
    }
}
