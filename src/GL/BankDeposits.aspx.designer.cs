namespace alroRex.GL
{
    public partial class BankDeposits
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label LblFrom;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList ChartOfAccountCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RBCOAFrom;
        protected global::System.Web.UI.WebControls.Label LabelTo;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList ChartOfAccountCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RBCOATo;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadDatePicker RDDateFrom;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadDatePicker RDDateTo;
        protected global::System.Web.UI.WebControls.RadioButtonList RbPosted;
        protected global::System.Web.UI.WebControls.RadioButtonList RbVerify;
        protected global::System.Web.UI.WebControls.RadioButtonList RbCCs;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RBCCFrom;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RBCCTo;
        protected global::System.Web.UI.WebControls.Label lblDataEntr;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
        protected global::System.Web.UI.WebControls.Label lblShowReport;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.CheckBoxList ddl_Currency11;
    }
}
