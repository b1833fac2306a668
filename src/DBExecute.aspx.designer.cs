namespace alroRex
{
    public partial class DBExecute
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.LinkButton UpgradeDB;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnPks;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnFks;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnViews;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnIndexes;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtnSystemTable;
        protected global::System.Web.UI.WebControls.TextBox txtScript;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.ImageButton lnkbtnSkip;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lblSkipScriptNo;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.CheckBox chkAutoSkip;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblLastScriptNo;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblSuccessUpto;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblErrorScriptNo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
