namespace alroRex.AP
{
    public partial class DebitCredit_VoucherType
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Telerik.Web.UI.RadAjaxPanel gridpnl;

        protected global::System.Web.UI.WebControls.HiddenField DCN_CODE1;

        protected global::Telerik.Web.UI.RadGrid VouchrType_Discrete;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.Label Label11;

        protected global::Telerik.Web.UI.RadTextBox txtCode;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::Telerik.Web.UI.RadTextBox txtDescrip;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList txtGL;

        protected global::System.Web.UI.WebControls.Label Label5;

        protected global::Telerik.Web.UI.RadTextBox txtGLTitle;

        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
    }
}
