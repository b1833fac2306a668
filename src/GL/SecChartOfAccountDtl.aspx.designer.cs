namespace alroRex.GL
{
    public partial class SecChartOfAccountDtl
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl alert;

        protected global::System.Web.UI.WebControls.Label Message;

        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::System.Web.UI.WebControls.HiddenField seccoa_code;

        protected global::System.Web.UI.WebControls.GridView Seccoa_dtl;
    }
}
