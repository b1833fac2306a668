namespace alroRex.GL
{
    public partial class IForeginCurrencyRate
    {
        protected global::System.Web.UI.UpdatePanel PanelAllocate1;
        protected global::alroRex.UserControls.ReportControl.ForeignCurrencyRate ForeignCurrencyRate;
        protected global::System.Web.UI.WebControls.Button btnokPdf;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.HiddenField AccCode;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.HiddenField hField;
        protected global::System.Web.UI.WebControls.HiddenField CD_YEAR;
        protected global::System.Web.UI.WebControls.Button ViewBtn;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::alroRex.UserControls.ReportControl.ForeignCurrencyRate ForeignCurrencyRate1;
        protected global::System.Web.UI.WebControls.Button ButtonokExcel;
        protected global::System.Web.UI.WebControls.Button Buttoncancel;
        protected global::System.Web.UI.UpdatePanel pnlList1;
        protected global::System.Web.UI.WebControls.Panel pnlList;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.RadioButton rdo_period;
        protected global::System.Web.UI.WebControls.RadioButton rdo_date;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_Code;
        protected global::System.Web.UI.WebControls.Label Lbltitle;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_description;
        protected global::System.Web.UI.WebControls.Label Lblhundredthpart;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_FRAC_NAME;
        protected global::System.Web.UI.WebControls.Label LblRepCurrency;
        protected global::Telerik.Web.UI.RadNumericTextBox Num_REP_CURRNO;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_REP_CURRNO;
        protected global::System.Web.UI.WebControls.Label LblSymbol;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_CR_SYMBOL;
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::System.Web.UI.WebControls.HiddenField Hcurr1;
        protected global::System.Web.UI.WebControls.HiddenField Hcurr2;
        protected global::System.Web.UI.WebControls.HiddenField Hcurr3;
        protected global::System.Web.UI.WebControls.HiddenField Hcurr4;
        protected global::System.Web.UI.WebControls.HiddenField Hcurr5;
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        protected global::Telerik.Web.UI.RadGrid RadGridCtype;
        protected global::Telerik.Web.UI.RadPageView RadPageView3;
        protected global::System.Web.UI.WebControls.Label Lblfcratetype;
        protected global::System.Web.UI.WebControls.DropDownList ddlForeignCurr;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::Telerik.Web.UI.RadGrid RadGridDateWise;
        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
    }
}
