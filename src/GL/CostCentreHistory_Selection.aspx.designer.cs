namespace alroRex.GL
{
    public partial class CostCentreHistory_Selection
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageViewSelection;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label Label24;
        protected global::System.Web.UI.WebControls.DropDownList ddlFrom;
        protected global::System.Web.UI.WebControls.Label Label26;
        protected global::System.Web.UI.WebControls.DropDownList ddlTo;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox titleFromCC;
        protected global::Telerik.Web.UI.RadTextBox titleToCC;
        protected global::System.Web.UI.WebControls.Label lblDataEntr;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency11;
        protected global::Telerik.Web.UI.RadPageView RadPageDiscrete;
        protected global::System.Web.UI.WebControls.RadioButtonList RBAccount;
        protected global::System.Web.UI.WebControls.Label LblfromACC;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected global::Telerik.Web.UI.RadTextBox txtFrom_title;
        protected global::Telerik.Web.UI.RadTextBox txtTo_title;
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::Telerik.Web.UI.RadGrid GCOA_Discrete;
    }
}
