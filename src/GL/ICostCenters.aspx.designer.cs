namespace alroRex.GL
{
    public partial class ICostCenters
    {
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::System.Web.UI.WebControls.HiddenField SecTitle;
        protected global::System.Web.UI.WebControls.HiddenField AccCode;
        protected global::System.Web.UI.WebControls.HiddenField Description;
        protected global::System.Web.UI.WebControls.HiddenField isActive;
        protected global::System.Web.UI.WebControls.HiddenField hdn_Type;
        protected global::System.Web.UI.WebControls.HiddenField Company;
        protected global::System.Web.UI.UpdatePanel topcotrnl_pnl;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton Preview;
        protected global::System.Web.UI.WebControls.ImageButton Export;
        protected global::System.Web.UI.WebControls.ImageButton Import;
        protected global::System.Web.UI.UpdatePanel validmsg;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel conscenterupdatepnl;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.Panel btn_pnl;
        protected global::Telerik.Web.UI.RadButton btn_genNext;
        protected global::Telerik.Web.UI.RadButton btn_CopyAcc;
        protected global::Telerik.Web.UI.RadButton btn_genNextlvl;
        protected global::System.Web.UI.WebControls.Panel detailspnl;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::Telerik.Web.UI.RadMaskedTextBox RadMaskedTextBox1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea TextArea1;
        protected global::System.Web.UI.WebControls.RadioButton rdoGroup;
        protected global::System.Web.UI.WebControls.RadioButton rdoDetail;
        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspCheckBox CustomAspCheckBox1;
        protected global::System.Web.UI.WebControls.HiddenField level;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.HiddenField rdoitem;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label coa;
        protected global::alroRex.UserControls.ReportControl.CostCenters CostCenters;
        protected global::System.Web.UI.WebControls.Button Pdfbtnok;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label ds;
        protected global::alroRex.UserControls.ReportControl.CostCenters CostCenters1;
        protected global::System.Web.UI.WebControls.Button OkbtnExcel;
        protected global::System.Web.UI.WebControls.Button cancelbtn;
        protected global::AjaxControlToolkit.ModalPopupExtender importpopup;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.Label fileup;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Button cancel;
    }
}
