namespace alroRex.AP
{
    public partial class ListOfPostDatedCheques
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel pnlBankAcc;
        protected global::System.Web.UI.WebControls.Label from1;
        protected global::alroRex.UserControls.CheckLists.BankCheckList BankCheckListFrm;
        protected global::System.Web.UI.WebControls.TextBox RBCOAFrom;
        protected global::System.Web.UI.WebControls.Label to1;
        protected global::alroRex.UserControls.CheckLists.BankCheckList BankCheckListTo;
        protected global::System.Web.UI.WebControls.TextBox RBCOATo;
        protected global::System.Web.UI.WebControls.Panel pnlDate;
        protected global::System.Web.UI.WebControls.Label from;
        protected global::Telerik.Web.UI.RadDatePicker RDDateFrom;
        protected global::System.Web.UI.WebControls.Label to;
        protected global::Telerik.Web.UI.RadDatePicker RDDateTo;
        protected global::System.Web.UI.WebControls.Panel pnlTransactions;
        protected global::System.Web.UI.WebControls.RadioButtonList RbPosted;
        protected global::System.Web.UI.WebControls.RadioButtonList RbVerify;
        protected global::System.Web.UI.WebControls.Panel pnlCurrency;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.CheckBoxList ddl_Currency11;
    }
}
