namespace alroRex.AP
{
    public partial class SupplierBalanceKnockoffReport
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label Message;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.RadioButtonList Supplier;

        protected global::System.Web.UI.WebControls.Label Label9;

        protected global::alroRex.UserControls.CheckLists.SupplierCheckList FromCode;

        protected global::Telerik.Web.UI.RadTextBox FromTitle;

        protected global::System.Web.UI.WebControls.Label Label10;

        protected global::alroRex.UserControls.CheckLists.SupplierCheckList ToCode;

        protected global::Telerik.Web.UI.RadTextBox ToTitle;

        protected global::System.Web.UI.WebControls.Label Label13;

        protected global::Telerik.Web.UI.RadDatePicker AsOnDate;

        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::Telerik.Web.UI.RadGrid RadgridsupplierGrid;
    }
}
