namespace alroRex.GL
{
    public partial class ChartOfAccount
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.WebControls.Panel pnlList;
        protected global::System.Web.UI.WebControls.Label lblSearch;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.GridView gv_COA;
        protected global::System.Web.UI.WebControls.HiddenField AccCode;
        protected global::System.Web.UI.WebControls.Panel pnlDetail;
        protected global::System.Web.UI.WebControls.TextBox txtAccCode;
        protected global::AjaxControlToolkit.MaskedEditExtender mskd;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RadioButton rdoGroup;
        protected global::System.Web.UI.WebControls.RadioButton rdoDetail;
        protected global::System.Web.UI.WebControls.RadioButton rdoAsset;
        protected global::System.Web.UI.WebControls.RadioButton rdoExpense;
        protected global::System.Web.UI.WebControls.RadioButton rdoLiability;
        protected global::System.Web.UI.WebControls.RadioButton rdoEquity;
        protected global::System.Web.UI.WebControls.RadioButton rdoIncome;
        protected global::System.Web.UI.WebControls.RadioButton rdoNone;
        protected global::System.Web.UI.WebControls.RadioButton rdoAcReceivable;
        protected global::System.Web.UI.WebControls.RadioButton rdoAcPayable;
        protected global::System.Web.UI.WebControls.RadioButton rdoBankAc;
        protected global::System.Web.UI.WebControls.RadioButton rdoNormal;
        protected global::System.Web.UI.WebControls.CheckBox ChkOpenItem;
        protected global::System.Web.UI.WebControls.CheckBox ChkActiveItem;
        protected global::System.Web.UI.WebControls.CheckBox ChkAllowNegBalance;
        protected global::System.Web.UI.WebControls.TextBox txtCreditDays;
        protected global::System.Web.UI.WebControls.DropDownList ddlCostCenter;
        protected global::System.Web.UI.WebControls.DropDownList ddlLinkWith;
        protected global::System.Web.UI.WebControls.DropDownList ddlRateFcType;
        protected global::System.Web.UI.WebControls.CheckBox ChkCalGainLoss;
        protected global::System.Web.UI.WebControls.HiddenField level;
    }
}
