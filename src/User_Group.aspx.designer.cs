namespace alroRex
{
    public partial class User_Group
    {
        protected global::System.Web.UI.WebControls.HiddenField hdn_code;
        protected global::System.Web.UI.UpdatePanel TopPnl;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel MainPnl;
        protected global::System.Web.UI.WebControls.Panel frontpnl;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Panel backpnl;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip2;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::System.Web.UI.WebControls.GridView acc_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        protected global::System.Web.UI.WebControls.GridView sec_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView3;
        protected global::System.Web.UI.WebControls.GridView cc_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView4;
        protected global::System.Web.UI.WebControls.GridView ana1_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView5;
        protected global::System.Web.UI.WebControls.GridView ana2_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView6;
        protected global::System.Web.UI.WebControls.GridView ana3_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView7;
        protected global::System.Web.UI.WebControls.GridView ana4_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView8;
        protected global::System.Web.UI.WebControls.GridView ana5_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView9;
        protected global::System.Web.UI.WebControls.GridView cust_code_grid;
        protected global::Telerik.Web.UI.RadPageView RadPageView10;
        protected global::Telerik.Web.UI.RadPageView RadPageView11;
    }
}
