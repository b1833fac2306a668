namespace alroRex.GL
{
    public partial class TaxCertificate42aspx
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button PrintButton;
        protected global::Telerik.Web.UI.RadComboBox Paymentdd;
        protected global::System.Web.UI.WebControls.TextBox PaySecTB;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadDatePicker FromDate;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadDatePicker ToDate;
        protected global::Telerik.Web.UI.RadGrid Grd_TaxType;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COACode;
        protected global::System.Web.UI.WebControls.Label LblTitle;
        protected global::System.Web.UI.WebControls.TextBox COATitle;
        protected global::System.Web.UI.WebControls.Label Serlbl;
        protected global::System.Web.UI.WebControls.TextBox Sertb;
        protected global::System.Web.UI.WebControls.Label Issuelbl;
        protected global::Telerik.Web.UI.RadDatePicker Issuepickerdate;
        protected global::System.Web.UI.WebControls.Label Label;
        protected global::Telerik.Web.UI.RadDatePicker SignedDatepicker;
        protected global::System.Web.UI.WebControls.CheckBox TempTaxTB;
    }
}
