namespace alroRex.AP
{
    public partial class SalesTaxCertificate
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnPdf;
        protected global::System.Web.UI.WebControls.RadioButtonList rdoReport;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList frmSupplierChkList;
        protected global::Telerik.Web.UI.RadTextBox frmSupplierTxt;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList toSupplierChkList;
        protected global::Telerik.Web.UI.RadTextBox toSupplierTxt;
        protected global::Telerik.Web.UI.RadComboBox ddl_period;
        protected global::Telerik.Web.UI.RadComboBox ddl_Year;
        protected global::Telerik.Web.UI.RadDatePicker Date;
        protected global::Telerik.Web.UI.RadTextBox CPRtxt;
        protected global::System.Web.UI.WebControls.CheckBox chkSTSP;
    }
}
