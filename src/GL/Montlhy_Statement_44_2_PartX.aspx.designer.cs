namespace alroRex.GL
{
    public partial class Montlhy_Statement_44_2_PartX
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnExport;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label LblFrom;

        protected global::Telerik.Web.UI.RadDatePicker RDPayDateFrom;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadDatePicker RDPayDateTo;

        protected global::System.Web.UI.WebControls.Label lblDataEntr;

        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::Telerik.Web.UI.RadComboBox ddl_Currency11;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Format;

        protected global::System.Web.UI.WebControls.CheckBox CBPayee;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid SuppliyTypeGrid;
    }
}
