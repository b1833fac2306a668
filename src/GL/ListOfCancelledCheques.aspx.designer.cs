namespace alroRex.GL
{
    public partial class ListOfCancelledCheques
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Label Fromlbl;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Tolbl;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::System.Web.UI.WebControls.Label LabelFrom;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label LabelTo;
        protected global::Telerik.Web.UI.RadDatePicker ToDate;
    }
}
