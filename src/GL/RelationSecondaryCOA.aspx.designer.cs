namespace alroRex.GL
{
    public partial class RelationSecondaryCOA
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::Telerik.Web.UI.RadMaskedTextBox txtAccCode;
        protected global::System.Web.UI.WebControls.Label lbl_Title;
        protected global::Telerik.Web.UI.RadTextBox txtTitle;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadComboBox ddlSecondaryMaster;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadComboBox ddlSecondaryDetail;
        protected global::Telerik.Web.UI.RadButton btnAdd;
        protected global::Telerik.Web.UI.RadButton btnSave;
        protected global::Telerik.Web.UI.RadGrid GridRelation;
    }
}
