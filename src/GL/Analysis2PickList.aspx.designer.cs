namespace alroRex.GL
{
    public partial class Analysis2PickList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField selectd_row;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::System.Web.UI.WebControls.HiddenField Ana1_selectd_titl;
        protected global::System.Web.UI.WebControls.HiddenField Ana1_selectd_code;
        protected global::System.Web.UI.WebControls.HiddenField Case_Name;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid grd_analy2;
    }
}
