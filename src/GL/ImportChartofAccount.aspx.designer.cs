namespace alroRex.GL
{
    public partial class ImportChartofAccount
    {
        protected global::System.Web.UI.UpdatePanel updatePanel;

        protected global::System.Web.UI.WebControls.HiddenField dept_code;

        protected global::System.Web.UI.WebControls.HiddenField co_code;

        protected global::System.Web.UI.WebControls.HiddenField Cc_COde;

        protected global::System.Web.UI.WebControls.HiddenField CC_Title;

        protected global::System.Web.UI.WebControls.HiddenField selected_row;

        protected global::Telerik.Web.UI.RadButton bt_upload;

        protected global::System.Web.UI.WebControls.Button btnHidden;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Telerik.Web.UI.RadGrid grd_imprt_COA;

        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    }
}
