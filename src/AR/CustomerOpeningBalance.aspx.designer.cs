namespace alroRex.AR
{
    public partial class CustomerOpeningBalance
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::AjaxControlToolkit.ModalPopupExtender Preview;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label coa;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Label label;
        protected global::System.Web.UI.WebControls.RadioButtonList SelectRange;
        protected global::System.Web.UI.WebControls.RadioButtonList SuppDebitVoucher;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList FromCode;
        protected global::System.Web.UI.WebControls.TextBox FromDesc;
        protected global::System.Web.UI.WebControls.Label label2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList ToCode;
        protected global::System.Web.UI.WebControls.TextBox ToDesc;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::Telerik.Web.UI.RadGrid RadgridsupplierGrid;
        protected global::System.Web.UI.WebControls.Button Pdfbtnok;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Message;
        protected global::System.Web.UI.WebControls.DropDownList VchrTypeddl;
        protected global::Telerik.Web.UI.RadDatePicker DatePickr;
        protected global::System.Web.UI.WebControls.DropDownList Currddl;
        protected global::Telerik.Web.UI.RadTextBox NarrationTb;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton InsertRowBtn;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton DelRowBtn;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage;
        protected global::Telerik.Web.UI.RadPageView rgone;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadGrid GridCustomerBill;
        protected global::Telerik.Web.UI.RadPageView rgtwo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadGrid GridCreditVchr;
        protected global::System.Web.UI.WebControls.TextBox BillNum;
    }
}
