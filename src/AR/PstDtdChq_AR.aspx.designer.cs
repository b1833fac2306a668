namespace alroRex.AR
{
    public partial class PstDtdChq_AR
    {
        protected global::System.Web.UI.WebControls.HiddenField PstDtdChq_code;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid PstDtdChq_Grid;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::Telerik.Web.UI.RadTextBox txt_Code;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CheckLists.BankCheckList BankCheckList;
        protected global::Telerik.Web.UI.RadTextBox BnkTitle;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox bnk_chqno;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::Telerik.Web.UI.RadDatePicker Date;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckList;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::Telerik.Web.UI.RadNumericTextBox Amnt;
        protected global::System.Web.UI.WebControls.HiddenField Bank_code;
        protected global::System.Web.UI.WebControls.HiddenField Bank_title;
    }
}
