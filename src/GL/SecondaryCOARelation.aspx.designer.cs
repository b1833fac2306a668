namespace alroRex.GL
{
    public partial class SecondaryCOARelation
    {
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton PreviewBtn;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.UpdatePanel UpdatePanel;

        protected global::System.Web.UI.WebControls.RadioButtonList RBAccCode;

        protected global::System.Web.UI.WebControls.Label LblCode;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList FromCOACode;

        protected global::System.Web.UI.WebControls.TextBox FromAccTitle;

        protected global::System.Web.UI.WebControls.Label LblTitle;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ToCOde;

        protected global::System.Web.UI.WebControls.TextBox ToCOATitle;

        protected global::System.Web.UI.WebControls.RadioButtonList RBSec;

        protected global::System.Web.UI.WebControls.Label From;

        protected global::alroRex.UserControls.CheckLists.ISecCOACheckList SecFrom;

        protected global::System.Web.UI.WebControls.TextBox SecFromCL;

        protected global::System.Web.UI.WebControls.Label To;

        protected global::alroRex.UserControls.CheckLists.ISecCOACheckList SecTo;

        protected global::System.Web.UI.WebControls.TextBox titleToSecCL;

        protected global::System.Web.UI.WebControls.CheckBox NoRelationSecCOA;

        protected global::System.Web.UI.WebControls.CheckBox NoRelationCOA;
    }
}
