namespace alroRex.GL
{
    public partial class PeriodEndStatus
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.RadioButtonList RBCC;
        protected global::System.Web.UI.WebControls.TextBox YearTb;
        protected global::System.Web.UI.WebControls.Button Previewbtn;
    }
}
