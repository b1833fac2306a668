namespace alroRex.GL
{
    public partial class PartywiseActivity
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageViewGeneral;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::alroRex.UserControls.CheckLists.SubLedgerCheckList SubLedgerCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RDSubLedgerFrom;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::alroRex.UserControls.CheckLists.SubLedgerCheckList SubLedgerCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RDSubLedgerTo;
        protected global::System.Web.UI.WebControls.RadioButtonList RbCCs;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RBCCFrom;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RBCCTo;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadDatePicker RDDateFrom;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::Telerik.Web.UI.RadDatePicker RDDateTo;
        protected global::System.Web.UI.WebControls.RadioButtonList RbReport;
        protected global::System.Web.UI.WebControls.Label lblDataEntr;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
        protected global::System.Web.UI.WebControls.Label lblShowReport;
        protected global::System.Web.UI.WebControls.CheckBoxList ddl_Currency11;
        protected global::System.Web.UI.WebControls.CheckBox CBClosingBal;
        protected global::Telerik.Web.UI.RadPageView RadPageViewDiscreteChartAcc;
        protected global::System.Web.UI.WebControls.RadioButtonList RBAccCode;
        protected global::System.Web.UI.WebControls.Label LblFrom;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox RBCOAFrom;
        protected global::System.Web.UI.WebControls.Label LabelTo;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox RBCOATo;
        protected global::System.Web.UI.WebControls.RadioButtonList RbStatus;
        protected global::System.Web.UI.WebControls.RadioButtonList RBTyp;
        protected global::Telerik.Web.UI.RadComboBox RDCNAture;
        protected global::System.Web.UI.WebControls.RadioButtonList RbSortby;
        protected global::Telerik.Web.UI.RadGrid GCOA_Discrete;
    }
}
