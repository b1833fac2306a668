namespace alroRex.GL
{
    public partial class PeriodEnd
    {
        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;

        protected global::System.Web.UI.WebControls.RadioButtonList RbPeriodEnd;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnok;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::System.Web.UI.WebControls.Label lblAlert;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Label lblAlert1;

        protected global::System.Web.UI.WebControls.Button btnYes;

        protected global::System.Web.UI.WebControls.Button btnNo;
    }
}
