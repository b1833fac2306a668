namespace alroRex.GL
{
    public partial class IParties
    {
        protected global::System.Web.UI.WebControls.HiddenField CodeValue;
        protected global::System.Web.UI.WebControls.HiddenField DescriptionValue;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.ImageButton Export;
        protected global::System.Web.UI.WebControls.ImageButton Import;
        protected global::AjaxControlToolkit.ModalPopupExtender importpopup;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.Label aads;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Button cancel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DetailSection;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txtCode;
        protected global::System.Web.UI.WebControls.Label lblpaysection;
        protected global::Telerik.Web.UI.RadTextBox txtCityCode;
        protected global::Telerik.Web.UI.RadComboBox ddlCity;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadNumericTextBox txtPhone1;
        protected global::Telerik.Web.UI.RadNumericTextBox txtPhone2;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadTextBox txtCompany;
        protected global::Telerik.Web.UI.RadTextBox txtCompanyTitle;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.CheckBox ChkActive;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtDescriptionOther;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadMaskedTextBox txtCnic;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadTextBox txtAddress1;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadTextBox txtAddress2;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::Telerik.Web.UI.RadTextBox txtAddress3;
    }
}
