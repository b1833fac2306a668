namespace alroRex.GL
{
    public partial class _Change
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Panel pnlDetail;

        protected global::System.Web.UI.WebControls.Label lblUser;

        protected global::System.Web.UI.WebControls.TextBox coinfo;

        protected global::System.Web.UI.WebControls.Label lblCurrentyr;

        protected global::System.Web.UI.WebControls.DropDownList colist;

        protected global::System.Web.UI.WebControls.Panel PanelCancel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Label3;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton CustomButton1;

        protected global::System.Web.UI.WebControls.Panel CreateYear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Label4;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton changeYear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Label2;

        protected global::System.Web.UI.WebControls.DropDownList currentYeardrp;
    }
}
