namespace alroRex.GL
{
    public partial class IAccountSummary
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button Search;
        protected global::System.Web.UI.WebControls.Button Next;
        protected global::System.Web.UI.WebControls.Button PreviousButton;
        protected global::System.Web.UI.WebControls.Button PrintButton;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COACode;
        protected global::System.Web.UI.WebControls.Label LblTitle;
        protected global::System.Web.UI.WebControls.TextBox COATitle;
        protected global::System.Web.UI.WebControls.RadioButtonList RBPost;
        protected global::System.Web.UI.WebControls.RadioButtonList RBVerified;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Currency;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.RadioButtonList RBCC;
        protected global::System.Web.UI.WebControls.Label From;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList COCFrom;
        protected global::System.Web.UI.WebControls.TextBox titleFromCC;
        protected global::System.Web.UI.WebControls.Label To;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList COCTo;
        protected global::System.Web.UI.WebControls.TextBox titleToCC;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadGrid AccGrid;
    }
}
