namespace alroRex.GL
{
    public partial class ITransactionEnquiry
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadDatePicker FromDate;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadDatePicker ToDate;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox Post;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadComboBox Verify;
        protected global::System.Web.UI.WebControls.Button RefreshButton;
        protected global::System.Web.UI.WebControls.Button ExportButton;
        protected global::Telerik.Web.UI.RadGrid VoucherGrid;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.RadioButtonList RBView;
        protected global::System.Web.UI.WebControls.Button OK;
        protected global::System.Web.UI.WebControls.Button cancel;
    }
}
