namespace alroRex.AP_PROCESS
{
    public partial class KnockOff
    {
        protected global::System.Web.UI.WebControls.HiddenField CodeValue;
        protected global::System.Web.UI.WebControls.HiddenField vocuhertype;
        protected global::System.Web.UI.WebControls.HiddenField vocuherno;
        protected global::System.Web.UI.WebControls.HiddenField dr;
        protected global::System.Web.UI.WebControls.HiddenField knockoff;
        protected global::System.Web.UI.WebControls.HiddenField cst_type;
        protected global::System.Web.UI.UpdatePanel TopPnl;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel MainPnl;
        protected global::System.Web.UI.WebControls.Panel frontpnl;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.WebControls.DropDownList currency_dropdown;
        protected global::System.Web.UI.WebControls.CheckBox activity_check;
        protected global::System.Web.UI.WebControls.RadioButton all_posted_unposted_radio;
        protected global::System.Web.UI.WebControls.RadioButton posted_radio;
        protected global::System.Web.UI.WebControls.RadioButton unposted_radio;
        protected global::System.Web.UI.WebControls.RadioButton all_verifed_unverified_radio;
        protected global::System.Web.UI.WebControls.RadioButton verified_radio;
        protected global::System.Web.UI.WebControls.RadioButton unverified_radio;
        protected global::System.Web.UI.WebControls.RadioButton all_costcenter_radio;
        protected global::System.Web.UI.WebControls.RadioButton range_costcenter_radio;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected global::System.Web.UI.WebControls.TextBox costcenter_desc;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList1;
        protected global::System.Web.UI.WebControls.TextBox costcenter_desc1;
        protected global::System.Web.UI.WebControls.Panel backpnl;
        protected global::Telerik.Web.UI.RadGrid RadGrid2;
        protected global::Telerik.Web.UI.RadNumericTextBox DebitSum;
        protected global::Telerik.Web.UI.RadGrid RadGrid3;
        protected global::Telerik.Web.UI.RadNumericTextBox CreditSum;
        protected global::System.Web.UI.WebControls.Panel Reverse;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
        protected global::System.Web.UI.WebControls.RadioButton RadioButton3;
        protected global::Telerik.Web.UI.RadGrid RadGrid4;
    }
}
