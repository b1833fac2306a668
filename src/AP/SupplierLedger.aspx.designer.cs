namespace alroRex.AP
{
    public partial class SupplierLedger
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel Sup;
        protected global::System.Web.UI.WebControls.RadioButtonList SupRadioButtonList;
        protected global::System.Web.UI.WebControls.Label __lblFrom;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl;
        protected global::System.Web.UI.WebControls.Label lbl_To;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RadTxt__To;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.RadioButtonList rdbCstCntr;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox txt_From_CC_Title;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox txt_To_CC_Title;
        protected global::System.Web.UI.WebControls.Panel slctpnl;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::System.Web.UI.WebControls.Panel Crncy;
        protected global::System.Web.UI.WebControls.Label DataEntrd;
        protected global::Telerik.Web.UI.RadComboBox ddl_CurrencyDE;
        protected global::System.Web.UI.WebControls.Label ShwRptIn;
        protected global::Telerik.Web.UI.RadComboBox ddl_CurrencySR;
        protected global::System.Web.UI.WebControls.Panel showpnl;
        protected global::System.Web.UI.WebControls.CheckBox TrnsctnType;
        protected global::System.Web.UI.WebControls.CheckBox DocNo;
        protected global::System.Web.UI.WebControls.CheckBox ValExTax;
        protected global::System.Web.UI.WebControls.CheckBox Dscnt;
        protected global::System.Web.UI.WebControls.CheckBox CstCntrDesc;
        protected global::System.Web.UI.WebControls.CheckBox SalesTax;
        protected global::System.Web.UI.WebControls.CheckBox Ref;
        protected global::System.Web.UI.WebControls.CheckBox VchrTypeInfo;
        protected global::System.Web.UI.WebControls.CheckBox ShwSTSPAmnt;
        protected global::System.Web.UI.WebControls.CheckBox ChkSummary;
        protected global::System.Web.UI.WebControls.CheckBox SupActvty;
    }
}
