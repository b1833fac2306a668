namespace alroRex.GL
{
    public partial class ICities
    {
        protected global::System.Web.UI.WebControls.HiddenField CodeValue;
        protected global::System.Web.UI.WebControls.HiddenField DescriptionValue;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.ImageButton Export;
        protected global::System.Web.UI.WebControls.ImageButton Import;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.ModalPopupExtender importpopup;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.Label asv;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Button cancelBtn;
        protected global::System.Web.UI.UpdatePanel pnl1;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txtCode;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadTextBox txtCountry;
        protected global::System.Web.UI.WebControls.Label lbl_costcntr;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.Label Status;
        protected global::System.Web.UI.WebControls.CheckBox chkActive;
    }
}
