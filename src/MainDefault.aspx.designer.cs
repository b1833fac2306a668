namespace alroRex
{
    public partial class MainDefault
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifModules;
    }
}
