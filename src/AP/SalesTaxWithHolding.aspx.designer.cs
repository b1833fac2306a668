namespace alroRex.AP
{
    public partial class SalesTaxWithHolding
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnPdf;
        protected global::System.Web.UI.WebControls.RadioButtonList SupRadioButtonList;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RadTxt__To;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::System.Web.UI.WebControls.CheckBox RcrdSalesTax;
    }
}
