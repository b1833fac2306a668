namespace alroRex.GL
{
    public partial class IChangePeriod
    {
        protected global::System.Web.UI.WebControls.HiddenField desg_code;

        protected global::System.Web.UI.WebControls.HiddenField co_code;

        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Panel pnlDetail;

        protected global::System.Web.UI.WebControls.Panel userblock;

        protected global::System.Web.UI.WebControls.Label lblUser;

        protected global::System.Web.UI.WebControls.DropDownList ddlUser;

        protected global::System.Web.UI.WebControls.Panel yearblock;

        protected global::System.Web.UI.WebControls.Label lblCurrentyr;

        protected global::System.Web.UI.WebControls.TextBox txtCurrYr;

        protected global::System.Web.UI.WebControls.Label lblChangeyr;

        protected global::System.Web.UI.WebControls.DropDownList ddlChangeyr;

        protected global::System.Web.UI.WebControls.Label lblCurrPer;

        protected global::System.Web.UI.WebControls.TextBox txtCurrPer;

        protected global::System.Web.UI.WebControls.Label lblChangePr;

        protected global::System.Web.UI.WebControls.DropDownList ddlChangepr;

        protected global::System.Web.UI.WebControls.Panel PanelCancel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCncl;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btn_oky;
    }
}
