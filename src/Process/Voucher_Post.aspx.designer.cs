namespace alroRex.Process
{
    public partial class Voucher_Post
    {
        protected global::System.Web.UI.WebControls.HiddenField VT_CODE_HIDDEN_FILED;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::System.Web.UI.WebControls.RadioButton all_verifed_unverified_radio;
        protected global::System.Web.UI.WebControls.RadioButton verified_radio;
        protected global::System.Web.UI.WebControls.RadioButton unverified_radio;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Button viewall;
        protected global::System.Web.UI.UpdatePanel main_pnl;
        protected global::Telerik.Web.UI.RadGrid RadGrid3;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
    }
}
