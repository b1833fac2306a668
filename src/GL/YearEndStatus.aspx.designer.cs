namespace alroRex.GL
{
    public partial class YearEndStatus
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.RadioButtonList RBCC;

        protected global::System.Web.UI.WebControls.Label From;

        protected global::System.Web.UI.WebControls.TextBox Fromtb;

        protected global::System.Web.UI.WebControls.Label To;

        protected global::System.Web.UI.WebControls.TextBox Totextb;

        protected global::System.Web.UI.WebControls.Button Previewbtn;
    }
}
