namespace alroRex.GL
{
    public partial class SecChartOfAccount
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl alert;

        protected global::System.Web.UI.WebControls.Label Message;

        protected global::System.Web.UI.WebControls.Panel pnl_mst;

        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::System.Web.UI.WebControls.HiddenField AccCodeMaster;

        protected global::System.Web.UI.WebControls.TextBox SecAccCode;

        protected global::System.Web.UI.WebControls.TextBox SecAccTitle;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton seccoa_dtl;

        protected global::System.Web.UI.WebControls.Panel pnl_createsecacc;

        protected global::alroRex.UserControls.TopControl TC_new;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.TextBox TextBox2;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton CustomButton1;

        protected global::System.Web.UI.WebControls.Panel pnl_dtl;

        protected global::alroRex.UserControls.TopControl TC_dtl;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

        protected global::System.Web.UI.WebControls.GridView scoa_dtl;
    }
}
