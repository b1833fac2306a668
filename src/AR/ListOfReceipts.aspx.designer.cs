namespace alroRex.AR
{
    public partial class ListOfReceipts
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.RadioButtonList RbSelect;
        protected global::System.Web.UI.WebControls.Panel pnlDate;
        protected global::System.Web.UI.WebControls.Label from;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label to;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspCheckBox chkBAL;
        protected global::System.Web.UI.WebControls.RadioButtonList RbReceipt;
        protected global::System.Web.UI.WebControls.Panel pnlSupplier;
        protected global::System.Web.UI.WebControls.RadioButtonList rdoReport;
        protected global::System.Web.UI.WebControls.Label from2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList frmSupplierChkList;
        protected global::System.Web.UI.WebControls.TextBox frmSupplierTxt;
        protected global::System.Web.UI.WebControls.Label to2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList toSupplierChkList;
        protected global::System.Web.UI.WebControls.TextBox toSupplierTxt;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
    }
}
