namespace alroRex.GL
{
    public partial class ISites
    {
        protected global::System.Web.UI.WebControls.HiddenField site_code;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField si_code;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.ImageButton Export;
        protected global::System.Web.UI.WebControls.ImageButton Import;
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
        protected global::Telerik.Web.UI.RadGrid grd_sites;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox st_code;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox st_desc;
        protected global::System.Web.UI.WebControls.Label lbl_level;
        protected global::Telerik.Web.UI.RadComboBox st_lvl;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadNumericTextBox st_lst_pkt_recvd;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadNumericTextBox st_lst_pkt_sent;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadTextBox st_email;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator emailValidator;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadTextBox st_address;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadMaskedTextBox st_phn;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator MaskedTextBoxRegularExpressionValidator;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::Telerik.Web.UI.RadTextBox st_fax;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.CheckBox st_actv;
    }
}
