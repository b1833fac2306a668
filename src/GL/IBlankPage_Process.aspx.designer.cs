namespace alroRex.GL
{
    public partial class IBlankPage_Process
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblmsg;

        protected global::System.Web.UI.WebControls.Label welcomenote;
    }
}
