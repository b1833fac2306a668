namespace alroRex.GL
{
    public partial class ListOfCheques
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Fromlbl;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList ChartOfAccountCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Tolbl;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList ChartOfAccountCheckListTo;
        protected global::System.Web.UI.WebControls.Label LabelFrom;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label LabelTo;
        protected global::Telerik.Web.UI.RadDatePicker ToDate;
        protected global::System.Web.UI.WebControls.CheckBox CBACTitle;
        protected global::System.Web.UI.WebControls.CheckBox CBPayee;
        protected global::System.Web.UI.WebControls.RadioButtonList RBAppCheq;
        protected global::System.Web.UI.WebControls.RadioButtonList RBWHTAmnt;
        protected global::System.Web.UI.WebControls.RadioButtonList RBCHeque;
    }
}
