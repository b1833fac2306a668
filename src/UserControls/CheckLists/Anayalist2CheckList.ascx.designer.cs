namespace alroRex.UserControls.CheckLists
{
    public partial class Anayalist2CheckList
    {
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label ana2;
        protected global::System.Web.UI.WebControls.Label exit;
        protected global::Telerik.Web.UI.RadGrid grd_analy2;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }

    public partial class Anayalist3CheckList
    {
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label coa;
        protected global::System.Web.UI.WebControls.Label exit;
        protected global::Telerik.Web.UI.RadGrid grd_analy3;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
