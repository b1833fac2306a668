namespace alroRex
{
    public partial class MainPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlMeta viewport;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager scriptManager1;
        protected global::System.Web.UI.WebControls.LinkButton lnkSignOut;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblActiveMonth;
        protected global::System.Web.UI.WebControls.Label lblstatus;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor homelink;
        protected global::System.Web.UI.WebControls.Image Image10;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuWorkFlow;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor GLLink;
        protected global::System.Web.UI.WebControls.Image Image3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Li1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Li2;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A2;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl navigations;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenttitle;
        protected global::System.Web.UI.WebControls.Label screen_name;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifModules;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder2;
    }
}
