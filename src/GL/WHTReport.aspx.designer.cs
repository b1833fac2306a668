namespace alroRex.GL
{
    public partial class WHTReport
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
        protected global::Telerik.Web.UI.RadGrid SuppliyTypeGrid;
        protected global::System.Web.UI.WebControls.RadioButtonList RBRangeOF;
        protected global::System.Web.UI.WebControls.CheckBox CBPayee;
        protected global::System.Web.UI.WebControls.Label LblFrom;
        protected global::Telerik.Web.UI.RadDatePicker RDPayDateFrom;
        protected global::System.Web.UI.WebControls.Label LblTo;
        protected global::Telerik.Web.UI.RadDatePicker RDPayDateTo;
        protected global::System.Web.UI.WebControls.Label LblFromdue;
        protected global::Telerik.Web.UI.RadDatePicker RDDueDateFrom;
        protected global::System.Web.UI.WebControls.Label LblTodue;
        protected global::Telerik.Web.UI.RadDatePicker RDDueDateTo;
        protected global::System.Web.UI.WebControls.RadioButtonList RBSupplier;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RBCOAFrom;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RBCOATo;
        protected global::System.Web.UI.WebControls.CheckBox CBSepratePage;
        protected global::System.Web.UI.WebControls.RadioButtonList RBSortCriteria;
        protected global::System.Web.UI.WebControls.CheckBox CBDescending;
        protected global::System.Web.UI.WebControls.CheckBox CBChequeIssue;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox TxtFromIssue;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox TxtToIssue;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
    }
}
