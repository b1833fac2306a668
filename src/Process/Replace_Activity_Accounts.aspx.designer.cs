namespace alroRex.Process
{
    public partial class Replace_Activity_Accounts
    {
        protected global::System.Web.UI.WebControls.Label lblAlert;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label labelaccount;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COAO_CODE;
        protected global::System.Web.UI.WebControls.TextBox _txt_titleO;
        protected global::System.Web.UI.WebControls.Panel NewPanel;
        protected global::System.Web.UI.WebControls.Label labelnewaccount;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COAN_CODE;
        protected global::System.Web.UI.WebControls.TextBox _txt_titleN;
        protected global::System.Web.UI.WebControls.Panel DatePanel;
        protected global::System.Web.UI.WebControls.Label lblfromDate;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label lbltoDate;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::System.Web.UI.WebControls.Panel VchtypePanel;
        protected global::System.Web.UI.WebControls.Label labelvouchertype;
        protected global::System.Web.UI.WebControls.DropDownList ddlVchType;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button Ok;
        protected global::System.Web.UI.WebControls.Button cancel;
    }
}
