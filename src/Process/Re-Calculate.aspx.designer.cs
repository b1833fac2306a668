namespace alroRex.Process
{
    public partial class Re_Calculate
    {
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField vchrtype;
        protected global::System.Web.UI.WebControls.HiddenField gs_CurrentPeriodClosed_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gs_POSTED_hdn;
        protected global::System.Web.UI.WebControls.HiddenField gi_Normal_hdn;
        protected global::System.Web.UI.WebControls.HiddenField deleteflag;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_title;
        protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
        protected global::Telerik.Web.UI.RadGrid grd_vchrLst;
        protected global::System.Web.UI.UpdatePanel vchr_updt;
        protected global::System.Web.UI.WebControls.CheckBox period_range;
        protected global::Telerik.Web.UI.RadComboBox ddl_PerFrom;
        protected global::Telerik.Web.UI.RadComboBox ddl_PerTo;
        protected global::System.Web.UI.WebControls.CheckBox range_voucher;
        protected global::Telerik.Web.UI.RadNumericTextBox range_to;
        protected global::Telerik.Web.UI.RadNumericTextBox range_from;
        protected global::System.Web.UI.WebControls.DropDownList currency_dropdown;
        protected global::System.Web.UI.WebControls.CheckBoxList ddl_Currency1;
        protected global::System.Web.UI.WebControls.RadioButton both;
        protected global::System.Web.UI.WebControls.RadioButton post;
        protected global::System.Web.UI.WebControls.RadioButton unpost;
        protected global::System.Web.UI.WebControls.Label lblstatus;
    }
}
