namespace alroRex.UserControls
{
    public partial class RptVoucherExplorer
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox FromVoucher;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox ToVoucher;
        protected global::System.Web.UI.WebControls.CheckBox DateCheckBox;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox FromDate;
        protected global::AjaxControlToolkit.CalendarExtender Calendar1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox ToDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.CheckBox DefinedCB;
        protected global::System.Web.UI.WebControls.CheckBox PrintedCB;
        protected global::System.Web.UI.WebControls.CheckBox PrttransactionCB;
        protected global::System.Web.UI.WebControls.TextBox PrttranTextBox;
        protected global::System.Web.UI.WebControls.Label Labelll;
        protected global::System.Web.UI.WebControls.CheckBox CurrCheckBox;
        protected global::System.Web.UI.WebControls.CheckBoxList CurrencyList;
        protected global::System.Web.UI.WebControls.CheckBox ClubCB;
        protected global::System.Web.UI.WebControls.CheckBox DebitEntriesCB;
        protected global::System.Web.UI.WebControls.CheckBox GrpLvlCB;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList LevelDropDown;
        protected global::System.Web.UI.WebControls.CheckBox KnockoffCB;
        protected global::System.Web.UI.WebControls.CheckBox ResetbmpsCB;
        protected global::System.Web.UI.WebControls.Button Printbutton;
        protected global::System.Web.UI.WebControls.Button cancel;
        protected global::System.Web.UI.WebControls.TextBox Type;
        protected global::System.Web.UI.WebControls.TextBox Period;
        protected global::System.Web.UI.WebControls.TextBox Title;
        protected global::System.Web.UI.WebControls.TextBox Year;
    }
}
