namespace alroRex.GL
{
    public partial class IOutstandingCheques
    {
        protected global::System.Web.UI.WebControls.HiddenField dept_code;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::System.Web.UI.WebControls.HiddenField VCHR_NO_HIDDEN;
        protected global::System.Web.UI.WebControls.HiddenField REC_TYPE_HIDDEN;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadGrid Bnk_Accounts;
        protected global::System.Web.UI.WebControls.Label lblVchrType;
        protected global::System.Web.UI.WebControls.DropDownList ddlVchType;
        protected global::System.Web.UI.WebControls.Label lblVchrno;
        protected global::System.Web.UI.WebControls.TextBox txtVchrno;
        protected global::System.Web.UI.WebControls.Label lblYear;
        protected global::System.Web.UI.WebControls.DropDownList ddYear;
        protected global::System.Web.UI.WebControls.Label lblPeriod;
        protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::Telerik.Web.UI.RadDatePicker dtDate;
        protected global::System.Web.UI.WebControls.Label lblBill;
        protected global::System.Web.UI.WebControls.TextBox txtBill;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.WebControls.Label lblRate;
        protected global::Telerik.Web.UI.RadNumericTextBox txtExRate;
        protected global::System.Web.UI.WebControls.Label lblAcc;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COA_CODE;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.TextBox txtAccountTitle;
        protected global::System.Web.UI.WebControls.Label lab;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox DebitAmt;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox CreditAmt;
        protected global::System.Web.UI.WebControls.Label lblVchrNarr;
        protected global::System.Web.UI.WebControls.TextBox txtVchrNarr;
        protected global::System.Web.UI.WebControls.HiddenField Bank_code;
        protected global::System.Web.UI.WebControls.HiddenField coaacc_title;
    }
}
