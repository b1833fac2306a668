namespace alroRex.GL
{
    public partial class IDepartment
    {
        protected global::System.Web.UI.WebControls.HiddenField dept_code;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.ImageButton Export;
        protected global::System.Web.UI.WebControls.ImageButton Import;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton Preview;
        protected global::AjaxControlToolkit.ModalPopupExtender importpopup;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.Label asc;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Button cancel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid grd_dept;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txtCode;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label lbl_costcntr;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ddlAccountCode;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList ddlCostCenter;
        protected global::System.Web.UI.WebControls.Label Segment;
        protected global::System.Web.UI.WebControls.CheckBox chkActive;
    }
}
