namespace alroRex.UserControls
{
    public partial class BudgetAutoPopulate
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbBudSel;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbAccSel;
        protected global::System.Web.UI.WebControls.Label lblAccountCodeFr;
        protected global::System.Web.UI.WebControls.TextBox txtAccountCodeFr;
        protected global::System.Web.UI.WebControls.Label lblAccountCodeTo;
        protected global::System.Web.UI.WebControls.TextBox txtAccountCodeTo;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbCCSel;
        protected global::System.Web.UI.WebControls.Label lblCCFr;
        protected global::System.Web.UI.WebControls.TextBox txtCCFr;
        protected global::System.Web.UI.WebControls.Label lblCCTo;
        protected global::System.Web.UI.WebControls.TextBox txtCCTo;
        protected global::System.Web.UI.WebControls.CheckBoxList chkbxAccNat;
        protected global::System.Web.UI.WebControls.Button btnOk;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
