namespace alroRex.AR
{
    public partial class CustomerLedger
    {
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.RadioButtonList RbCustomer;
        protected System.Web.UI.WebControls.Label Label9;
        protected alroRex.UserControls.CheckLists.SupplierCheckList FromCode;
        protected Telerik.Web.UI.RadTextBox FromTitle;
        protected System.Web.UI.WebControls.Label Label10;
        protected alroRex.UserControls.CheckLists.SupplierCheckList ToCode;
        protected Telerik.Web.UI.RadTextBox ToTitle;
        protected System.Web.UI.WebControls.RadioButtonList RBActive;
        protected System.Web.UI.WebControls.CheckBox CBCustomer;
        protected System.Web.UI.WebControls.CheckBox CBActivity;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.RadioButtonList Costcenter;
        protected System.Web.UI.WebControls.Label Label1;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList FromCostOfCenterCheckList;
        protected Telerik.Web.UI.RadTextBox titleFromCC;
        protected System.Web.UI.WebControls.Label Label3;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList ToCostOfCenterCheckList;
        protected Telerik.Web.UI.RadTextBox titleToCC;
        protected Telerik.Web.UI.RadDatePicker FromDate;
        protected Telerik.Web.UI.RadDatePicker ToDate;
        protected System.Web.UI.WebControls.Label lblDataEntr;
        protected Telerik.Web.UI.RadComboBox ddl_ValDE;
        protected System.Web.UI.WebControls.Label Label2;
        protected Telerik.Web.UI.RadComboBox ddl_ValSR;
        protected System.Web.UI.WebControls.CheckBox CBTransactionType;
        protected System.Web.UI.WebControls.CheckBox CBDocNum;
        protected System.Web.UI.WebControls.CheckBox CBValueSaleTax;
        protected System.Web.UI.WebControls.CheckBox CBInvoice;
        protected System.Web.UI.WebControls.CheckBox CBWHT;
        protected System.Web.UI.WebControls.CheckBox CBDiscount;
        protected System.Web.UI.WebControls.CheckBox CBSaleTax;
        protected System.Web.UI.WebControls.CheckBox CBNetAmt;
        protected System.Web.UI.WebControls.CheckBox CBFurtherTax;
        protected System.Web.UI.WebControls.CheckBox CBSummary;
    }
}
