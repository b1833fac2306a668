namespace alroRex.GL
{
    public partial class BudgetOriginal
    {
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
        protected global::System.Web.UI.WebControls.TextBox txtFactor;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbAllocateSel;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox2;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox3;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox4;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox5;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox6;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox7;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox8;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox9;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox10;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox11;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox TextBox12;
        protected global::Telerik.Web.UI.RadGrid gv_BO;
    }
}
