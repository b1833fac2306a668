namespace alroRex
{
    public partial class W1
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.LinkButton lnkDummy;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected global::System.Web.UI.WebControls.Panel pnlPopup;
        protected global::System.Web.UI.WebControls.Button btnHide;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox CustomAspTextbox1;
        protected global::Telerik.Web.UI.RadTextBox RadMaskedTextBox1;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspGrid CustomAspGrid1;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::Telerik.Web.UI.RadGrid RadGrid2;
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        protected global::Telerik.Web.UI.RadPageView RadPageView3;
    }
}
