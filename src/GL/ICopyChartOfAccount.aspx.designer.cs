namespace alroRex.GL
{
    public partial class ICopyChartOfAccount
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress2;

        protected global::System.Web.UI.WebControls.HiddenField SecCOA;

        protected global::System.Web.UI.WebControls.HiddenField co_code;

        protected global::System.Web.UI.WebControls.HiddenField AccountCode;

        protected global::System.Web.UI.WebControls.HiddenField AccountTitle;

        protected global::System.Web.UI.UpdatePanel msglbl;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.UpdatePanel UpdatePanl;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.Label lbl_Code;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::Telerik.Web.UI.RadTextBox src_desc;

        protected global::System.Web.UI.WebControls.Panel Panel2;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList1;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::Telerik.Web.UI.RadTextBox trgt_desc;

        protected global::System.Web.UI.UpdatePanel MainPnl;

        protected global::Telerik.Web.UI.RadButton btn_ok;

        protected global::Telerik.Web.UI.RadButton btn_cancel;

        protected global::System.Web.UI.UpdatePanel popupDelete;

        protected global::System.Web.UI.WebControls.Panel PanelDeletion;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbluser;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton Top_Delete_Yes;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton Top_Delete_Cancel;
    }
}
