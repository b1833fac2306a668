namespace alroRex.GL
{
    public partial class IVoucherList
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress3;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField gs_CurrentPeriodClosed_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gs_POSTED_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gi_Normal_hdn;
        protected global::System.Web.UI.WebControls.HiddenField deleteflag;
        protected global::System.Web.UI.WebControls.HiddenField _year;
        protected global::System.Web.UI.WebControls.HiddenField _vchrtype;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_title;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
        protected global::System.Web.UI.UpdatePanel topcontrolUpdatePanel;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Button voucher;
        protected global::System.Web.UI.UpdatePanel BtnPanel;
        protected global::System.Web.UI.WebControls.Button PrintButton;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::alroRex.UserControls.RptVoucherExplorer RptVoucherExplorer;
        protected global::System.Web.UI.UpdatePanel messageUpdatePanel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblstatus;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.UpdatePanel vchrlistUpdatePanel;
        protected global::Telerik.Web.UI.RadGrid grd_vchrLst;
        protected global::System.Web.UI.UpdatePanel vchrdtlUpdatePanel;
        protected global::Telerik.Web.UI.RadGrid grd_Vchrs;
    }
}
