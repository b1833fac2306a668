namespace alroRex.AP
{
    public partial class SupplierType
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label Message;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid RadGrid1;

        protected global::System.Web.UI.WebControls.HiddenField AccCode;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;

        protected global::System.Web.UI.WebControls.Label LblCode;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_Code;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_description;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.CheckBox Act_tag;

        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
    }
}
