namespace alroRex.Process
{
    public partial class Replace_CostCenters
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CCO_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtTitleO;
        protected global::System.Web.UI.WebControls.Panel NewPanel;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CCN_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtTitleN;
        protected global::System.Web.UI.WebControls.Panel AccountPanel;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbAccSel;
        protected global::System.Web.UI.WebControls.Label lblAccountCodeFr;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList txtAccountCodeFrom;
        protected global::System.Web.UI.WebControls.TextBox txtAccFr;
        protected global::System.Web.UI.WebControls.Label lblAccountCodeTo;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList txtAccountCodeTo;
        protected global::System.Web.UI.WebControls.TextBox txtAccTo;
        protected global::System.Web.UI.WebControls.Panel DatePanel;
        protected global::System.Web.UI.WebControls.Label lblfromDate;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label lbltoDate;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button Ok;
        protected global::System.Web.UI.WebControls.Button cancel;
    }
}
