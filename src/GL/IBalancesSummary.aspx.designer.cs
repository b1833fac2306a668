namespace alroRex.GL
{
    public partial class IBalancesSummary
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Currency;
        protected global::Telerik.Web.UI.RadDatePicker Dates;
        protected global::System.Web.UI.WebControls.RadioButtonList Post;
        protected global::System.Web.UI.WebControls.Button FetchButton;
        protected global::Telerik.Web.UI.RadGrid BalanceGrid;
    }
}
