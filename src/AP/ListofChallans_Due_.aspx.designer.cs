namespace alroRex.AP
{
    public partial class ListofChallans_Due_
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.RadioButtonList RBSupplier;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListFrom;

        protected global::Telerik.Web.UI.RadTextBox RBCOAFrom;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListTo;

        protected global::Telerik.Web.UI.RadTextBox RBCOTo;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::Telerik.Web.UI.RadDatePicker RDDateFrom;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::Telerik.Web.UI.RadDatePicker RDDateTo;

        protected global::System.Web.UI.WebControls.CheckBox CBCheque;

        protected global::System.Web.UI.WebControls.CheckBox CBVoucher;
    }
}
