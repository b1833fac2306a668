namespace alroRex.GL
{
    public partial class Statement_152
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::Telerik.Web.UI.RadDatePicker fromDate;

        protected global::Telerik.Web.UI.RadDatePicker toDate;

        protected global::System.Web.UI.WebControls.RadioButtonList rdoReport;

        protected global::System.Web.UI.WebControls.CheckBox PrntPayee;

        protected global::System.Web.UI.WebControls.CheckBox IncldZero;

        protected global::Telerik.Web.UI.RadComboBox ddl_CurrencyDE;

        protected global::Telerik.Web.UI.RadComboBox ddl_CurrencySR;

        protected global::Telerik.Web.UI.RadGrid WTH_Grid;
    }
}
