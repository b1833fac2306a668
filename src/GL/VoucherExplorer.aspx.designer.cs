namespace alroRex.GL
{
    public partial class VoucherExplorer
    {
        protected global::System.Web.UI.WebControls.Button TopVerify;
        protected global::System.Web.UI.WebControls.Button TopUnVerify;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList YearList;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadComboBox PeriodComboBox;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.DropDownList VerifyLvlList;
        protected global::System.Web.UI.UpdatePanel BtnPanel;
        protected global::System.Web.UI.WebControls.Button PrintButton;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::alroRex.UserControls.RptVoucherExplorer RptVoucherExplorer;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_title;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
        protected global::Telerik.Web.UI.RadGrid grd_vchrLst;
        protected global::System.Web.UI.UpdatePanel vchr_updt;
        protected global::System.Web.UI.WebControls.HiddenField VM_NO;
        protected global::Telerik.Web.UI.RadGrid grd_Vchrs;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip2;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::Telerik.Web.UI.RadGrid gl_vchrDetail;
        protected global::System.Web.UI.WebControls.Label lab;
        protected global::Telerik.Web.UI.RadNumericTextBox debit;
        protected global::System.Web.UI.WebControls.Label labe;
        protected global::Telerik.Web.UI.RadNumericTextBox credit;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadNumericTextBox difference;
        protected global::System.Web.UI.WebControls.Label lblCreatedBy;
        protected global::Telerik.Web.UI.RadTextBox CrtdBy;
        protected global::System.Web.UI.WebControls.Label lblCrtdWhn;
        protected global::Telerik.Web.UI.RadTextBox CrtdWhn;
        protected global::System.Web.UI.WebControls.Label lblModBy;
        protected global::Telerik.Web.UI.RadTextBox ModBy;
        protected global::System.Web.UI.WebControls.Label lblVerfBy;
        protected global::Telerik.Web.UI.RadTextBox VerfBy;
        protected global::System.Web.UI.WebControls.Label lblPstd;
        protected global::Telerik.Web.UI.RadTextBox Pstd;
        protected global::System.Web.UI.WebControls.Label lblstatus;
    }
}
