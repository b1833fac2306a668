namespace alroRex.GL
{
    public partial class IBlankPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblmsg;

        protected global::System.Web.UI.WebControls.Label welcomenote;
    }
}
