namespace alroRex.AP
{
    public partial class MeasurmentUnits
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Telerik.Web.UI.RadAjaxPanel gridpnl;

        protected global::System.Web.UI.WebControls.HiddenField MU_CODE;

        protected global::Telerik.Web.UI.RadGrid MeasurmentUnit;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label Label11;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadTextBox txtCode;

        protected global::Telerik.Web.UI.RadTextBox txtDescrip;

        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
    }
}
