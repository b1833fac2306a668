namespace alroRex.GL
{
    public partial class ICopyVoucher
    {
        protected global::System.Web.UI.WebControls.HiddenField hdn_field;
        protected global::Telerik.Web.UI.RadButton btn_copy;
        protected global::Telerik.Web.UI.RadButton RadButton1;
        protected global::System.Web.UI.WebControls.Button voucher;
        protected global::AjaxControlToolkit.ModalPopupExtender mp1;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.UpdatePanel Updt_btns;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Company;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlVchr_typ;
        protected global::System.Web.UI.WebControls.Label lbl_level;
        protected global::Telerik.Web.UI.RadTextBox txt_vchrnumb;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Period;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Posted;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList ddl_verified;
        protected global::System.Web.UI.WebControls.HiddenField Bank_code;
        protected global::System.Web.UI.WebControls.HiddenField coaacc_title;
        protected global::System.Web.UI.WebControls.Button btnOkay;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField gs_CurrentPeriodClosed_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gs_POSTED_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gi_Normal_hdn;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::Telerik.Web.UI.RadGrid grd_vchrLst;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.UpdatePanel vchr_updt;
        protected global::Telerik.Web.UI.RadGrid grd_Vchrs;
        protected global::System.Web.UI.WebControls.Label lblstatus;
    }
}
