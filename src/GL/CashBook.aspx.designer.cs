namespace alroRex.GL
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.WebControls.Button PrintButton;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        protected global::System.Web.UI.WebControls.Label LblCode;

        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList FromCOACode;

        protected global::System.Web.UI.WebControls.TextBox FromAccTitle;

        protected global::System.Web.UI.WebControls.Label LblTitle;

        protected global::alroRex.UserControls.CheckLists.COA_BankCheckList ToCOde;

        protected global::System.Web.UI.WebControls.TextBox ToCOATitle;

        protected global::System.Web.UI.WebControls.RadioButtonList RBCC;

        protected global::System.Web.UI.WebControls.Label From;

        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList COCFrom;

        protected global::System.Web.UI.WebControls.TextBox titleFromCC;

        protected global::System.Web.UI.WebControls.Label To;

        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList COCTo;

        protected global::System.Web.UI.WebControls.TextBox titleToCC;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadDatePicker FromDate;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::Telerik.Web.UI.RadDatePicker ToDate;

        protected global::System.Web.UI.WebControls.RadioButtonList RBPosted;

        protected global::System.Web.UI.WebControls.RadioButtonList RBVerified;

        protected global::System.Web.UI.WebControls.Label lblDataEntr;

        protected global::System.Web.UI.WebControls.DropDownList ddl_Currency;

        protected global::System.Web.UI.WebControls.Label lblShowReport;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.CheckBoxList CurrencyList;

        protected global::System.Web.UI.WebControls.CheckBox ShowParty;

        protected global::System.Web.UI.WebControls.CheckBox Actvty;
    }
}
