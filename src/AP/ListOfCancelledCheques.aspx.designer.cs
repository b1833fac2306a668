namespace alroRex.AP
{
    public partial class ListOfCancelledCheques
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Panel pnlBankAcc;
        protected global::System.Web.UI.WebControls.Label from1;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList frmBankChekList;
        protected global::System.Web.UI.WebControls.Label to1;
        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList toBankChekList;
        protected global::System.Web.UI.WebControls.Panel pnlDate;
        protected global::System.Web.UI.WebControls.Label from;
        protected global::Telerik.Web.UI.RadDatePicker fromDate;
        protected global::System.Web.UI.WebControls.Label to;
        protected global::Telerik.Web.UI.RadDatePicker toDate;
        protected global::System.Web.UI.WebControls.Panel pnlSupplier;
        protected global::System.Web.UI.WebControls.RadioButtonList rdoReport;
        protected global::System.Web.UI.WebControls.Label from2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList frmSupplierChkList;
        protected global::System.Web.UI.WebControls.TextBox frmSupplierTxt;
        protected global::System.Web.UI.WebControls.Label to2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList toSupplierChkList;
        protected global::System.Web.UI.WebControls.TextBox toSupplierTxt;
    }
}
