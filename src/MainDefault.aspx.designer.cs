namespace alroRex
{
    public partial class MainDefault
    {
        protected global::System.Web.UI.HtmlControls.HtmlIframe ifModules;
    }
}
