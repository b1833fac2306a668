namespace alroRex.Process
{
    public partial class Recrrument_Process
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::Telerik.Web.UI.RadAjaxPanel gridpnl;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid grd;
    }
}
