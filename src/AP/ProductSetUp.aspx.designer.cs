namespace alroRex.AP
{
    public partial class ProductSetUp
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadGrid ProductSetUpGrid;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip2;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected global::Telerik.Web.UI.RadPageView Page1;
        protected global::Telerik.Web.UI.RadMaskedTextBox CodeTb;
        protected global::System.Web.UI.WebControls.Button GenNextBtn;
        protected global::Telerik.Web.UI.RadTextBox DescTb;
        protected global::System.Web.UI.WebControls.RadioButtonList ProTypRb;
        protected global::Telerik.Web.UI.RadTextBox HSCodeTb;
        protected global::System.Web.UI.WebControls.DropDownList Unitddl;
        protected global::Telerik.Web.UI.RadTextBox PurRateTb;
        protected global::Telerik.Web.UI.RadNumericTextBox SaleTaxNumericTb;
        protected global::Telerik.Web.UI.RadNumericTextBox ExDutyNTB;
        protected global::Telerik.Web.UI.RadNumericTextBox DiscountNTb;
        protected global::Telerik.Web.UI.RadNumericTextBox whtNTb;
        protected global::System.Web.UI.WebControls.DropDownList Typeddl;
        protected global::System.Web.UI.WebControls.CheckBox ExciseDutyCb;
        protected global::System.Web.UI.WebControls.CheckBox SpecialDutyCb;
        protected global::System.Web.UI.WebControls.CheckBox DiscountsSTCb;
        protected global::System.Web.UI.WebControls.CheckBox ChargesSaleTaxCb;
        protected global::Telerik.Web.UI.RadPageView Page2;
        protected global::System.Web.UI.WebControls.CheckBox ServiceTypCB;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList DebChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList FreightChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CustomdutyChcklst;
        protected global::System.Web.UI.WebControls.Label ac_lbl;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList DebPurChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CEDEXpenseChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CEDAdvanceChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ServiceChrgsChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList SalesTaxRecExpChklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList SalesTaxChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChargesChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList TemporaryChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList PackingChargesChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ExciseDutyChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList WHTChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList FurtherTaxChcklst;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList AdvanceTaxChcklst;
        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
    }
}
