namespace alroRex.UserControls.CheckLists
{
    public partial class SupplierCheckList
    {
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label coa;
        protected global::System.Web.UI.WebControls.Label exit;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
    }
}
