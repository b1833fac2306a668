namespace alroRex.GL.MainReports
{
    public partial class ChartOfAccount
    {
        protected global::System.Web.UI.WebControls.HiddenField cc_frm_code;
        protected global::System.Web.UI.WebControls.HiddenField cc_frm_title;
        protected global::System.Web.UI.WebControls.HiddenField cc_to_code;
        protected global::System.Web.UI.WebControls.HiddenField cc_to_title;
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::System.Web.UI.WebControls.HiddenField AccountTitle;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel updatepnl;
        protected global::System.Web.UI.WebControls.RadioButtonList RBAccountCode;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::System.Web.UI.WebControls.RadioButtonList Rb1NatureOfAccount;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox isChkAccCr;
        protected global::System.Web.UI.WebControls.TextBox txtCal;
        protected global::AjaxControlToolkit.CalendarExtender Calendar1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadNumericTextBox Txt_Numeric;
        protected global::System.Web.UI.WebControls.RadioButtonList RBSortBy;
        protected global::System.Web.UI.WebControls.RadioButtonList RBStatus;
        protected global::System.Web.UI.WebControls.RadioButtonList RbType;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.RadioButtonList RBCostCentre;
        protected global::System.Web.UI.WebControls.Label lblFromCC;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox txt_From_CC_Title;
        protected global::System.Web.UI.WebControls.Label lblToCC;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txt_To_CC_Title;
    }
}
