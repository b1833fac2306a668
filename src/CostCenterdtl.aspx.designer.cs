namespace alroRex
{
    public partial class CostCenterdtl
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.WebControls.Panel pnlDetail;
        protected global::AjaxControlToolkit.MaskedEditExtender mskd;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtAccCode;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnGenNext;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtTitle;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspRadioBtn RadioButton1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspRadioBtn RadioButton2;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspDropDownList CustomAspDropDownList1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspCheckBox CustomAspCheckBox1;
        protected global::System.Web.UI.WebControls.HiddenField level;
        protected global::System.Web.UI.WebControls.HiddenField AccCodeMaster;
    }
}
