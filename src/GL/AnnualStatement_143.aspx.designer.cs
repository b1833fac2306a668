namespace alroRex.GL
{


    public partial class AnnualStatement_143
    {

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.Panel pnlDoPymnt;

        protected global::System.Web.UI.WebControls.Label from;

        protected global::Telerik.Web.UI.RadDatePicker fromDate;

        protected global::System.Web.UI.WebControls.Label to;

        protected global::Telerik.Web.UI.RadDatePicker toDate;

        protected global::System.Web.UI.WebControls.CheckBox PrntPayee;

        protected global::System.Web.UI.WebControls.Label Crncy;

        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid WTH_Grid;
    }
}
