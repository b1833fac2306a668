namespace alroRex.Process
{
    public partial class Voucher_Verification
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress3;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField gs_CurrentPeriodClosed_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gs_POSTED_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gi_Normal_hdn;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::System.Web.UI.WebControls.Panel _pnl;
        protected global::System.Web.UI.WebControls.DropDownList vchrtype;
        protected global::System.Web.UI.WebControls.RadioButton all;
        protected global::System.Web.UI.WebControls.RadioButton verifiy;
        protected global::System.Web.UI.WebControls.RadioButton unverify;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_title;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
        protected global::Telerik.Web.UI.RadGrid grd_vchrLst;
        protected global::System.Web.UI.UpdatePanel vchr_updt;
        protected global::Telerik.Web.UI.RadGrid grd_Vchrs;
        protected global::System.Web.UI.WebControls.Label lblstatus;
    }
}
