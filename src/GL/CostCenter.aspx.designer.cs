namespace alroRex.GL
{
    public partial class CostCenters
    {
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadSkinManager RadSkinManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Panel pnlList;
        protected global::System.Web.UI.WebControls.Label lblSearch;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.GridView gv_COA;
        protected global::System.Web.UI.WebControls.HiddenField AccCode;
        protected global::System.Web.UI.WebControls.Panel pnlDetail;
        protected global::AjaxControlToolkit.MaskedEditExtender mskd;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtAccCode;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnGenNext;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtTitle;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspRadioBtn RadioButton1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspRadioBtn RadioButton2;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox CustomAspTextbox1;
        protected global::Telerik.Web.UI.RadMaskedTextBox RadMaskedTextBox4;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspCheckBox CustomAspCheckBox1;
        protected global::System.Web.UI.WebControls.HiddenField level;
    }
}
