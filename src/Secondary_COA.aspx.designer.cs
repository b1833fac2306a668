namespace alroRex
{
    public partial class Secondary_COA
    {
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::System.Web.UI.WebControls.HiddenField SecTitle;
        protected global::System.Web.UI.WebControls.HiddenField AccCode;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid Seccoa_dtl;
        protected global::Telerik.Web.UI.RadButton btn_detail;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Panel scoa_pnl;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox seccoa_code;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox seccoa_title;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox rpt_title;
    }

    public partial class Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
