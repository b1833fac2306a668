namespace alroRex.GL
{
    public partial class TaxCertificate
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.UpdatePanel Grids;
        protected global::Telerik.Web.UI.RadGrid grd_dOC;
        protected global::System.Web.UI.WebControls.Label Codelbl;
        protected global::System.Web.UI.WebControls.TextBox Codetb;
        protected global::System.Web.UI.WebControls.Label Deslbl;
        protected global::System.Web.UI.WebControls.TextBox Desctb;
        protected global::System.Web.UI.WebControls.Label Datelbl;
        protected global::System.Web.UI.WebControls.TextBox DateTb;
        protected global::System.Web.UI.WebControls.Label Reflbl;
        protected global::System.Web.UI.WebControls.TextBox RefTb;
        protected global::System.Web.UI.WebControls.Label Bodylbl;
        protected global::System.Web.UI.WebControls.TextBox Bodytb;
        protected global::System.Web.UI.WebControls.Label Namelb;
        protected global::System.Web.UI.WebControls.TextBox NameTb;
        protected global::System.Web.UI.WebControls.Label DesgLBl;
        protected global::System.Web.UI.WebControls.TextBox Designationtb;
    }
}
