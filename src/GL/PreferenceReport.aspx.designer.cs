namespace alroRex.GL
{
    public partial class PreferenceReport
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
        protected global::Telerik.Web.UI.RadGrid Preference;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.RadioButtonList RBDate;
        protected global::Telerik.Web.UI.RadDatePicker Modifydate;
    }
}
