namespace alroRex.GL
{
    public partial class IPreference
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lbltitle;
        protected global::System.Web.UI.WebControls.CheckBox chk;
        protected global::System.Web.UI.WebControls.TextBox txt;
        protected global::Telerik.Web.UI.RadTreeView RadTreeView2;
    }
}
