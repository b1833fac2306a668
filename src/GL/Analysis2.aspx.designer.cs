namespace alroRex.GL
{
    public partial class Analysis2
    {
        protected global::System.Web.UI.WebControls.HiddenField analysis2_code;

        protected global::System.Web.UI.WebControls.HiddenField analy2_code;

        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton Preview;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid grd_analy2;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;

        protected global::System.Web.UI.WebControls.Label lbl_Code;

        protected global::Telerik.Web.UI.RadMaskedTextBox analys2_code;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::Telerik.Web.UI.RadTextBox analys2_desc;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.CheckBox analys2_actv;
    }
}
