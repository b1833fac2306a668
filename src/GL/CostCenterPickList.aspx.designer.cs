namespace alroRex.GL
{
    public partial class CostCenterPickList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField selectd_row;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::System.Web.UI.WebControls.HiddenField COA_selectd_titl;
        protected global::System.Web.UI.WebControls.HiddenField COA_selectd_code;
        protected global::System.Web.UI.WebControls.HiddenField Case_Name;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.RadioButton rdo_typAll;
        protected global::System.Web.UI.WebControls.RadioButton rdoGroup;
        protected global::System.Web.UI.WebControls.RadioButton rdoDetail;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.RadioButton rdo_actvAll;
        protected global::System.Web.UI.WebControls.RadioButton rdo_actv;
        protected global::System.Web.UI.WebControls.RadioButton rdo_inactv;
    }
}
