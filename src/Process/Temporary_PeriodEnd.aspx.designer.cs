namespace alroRex.Process
{
    public partial class Temporary_PeriodEnd
    {
        protected global::System.Web.UI.WebControls.Label lblAlert;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.RadioButton _rdoTemporaryEnd;
        protected global::System.Web.UI.WebControls.RadioButton _rdoPermanentEnd;
        protected global::System.Web.UI.WebControls.CheckBox chk_wht;
        protected global::System.Web.UI.WebControls.Button btn_start;
        protected global::System.Web.UI.WebControls.Panel EndProcessPanel;
        protected global::System.Web.UI.WebControls.RadioButton rdo_AllVouchers;
        protected global::System.Web.UI.WebControls.RadioButton rdo_PostedVoucher;
        protected global::System.Web.UI.WebControls.CheckBox chk_year_end_vouchr;
        protected global::System.Web.UI.WebControls.Button btn_ok;
        protected global::System.Web.UI.WebControls.Button btn_cancel;
        protected global::System.Web.UI.WebControls.Panel CalendarPanel;
        protected global::System.Web.UI.WebControls.Panel Visable_Panel;
        protected global::System.Web.UI.WebControls.Label curr;
        protected global::System.Web.UI.WebControls.TextBox current_year;
        protected global::System.Web.UI.WebControls.Label number;
        protected global::System.Web.UI.WebControls.TextBox numberof_periods;
        protected global::System.Web.UI.WebControls.Label yearformate;
        protected global::System.Web.UI.WebControls.TextBox yearformat;
        protected global::System.Web.UI.WebControls.GridView grd_calender;
        protected global::System.Web.UI.WebControls.Button Ok;
        protected global::System.Web.UI.WebControls.Button cancel;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopUp;
        protected global::System.Web.UI.WebControls.Panel pnlPopup;
        protected global::System.Web.UI.WebControls.Button btnHide;
    }
}
