namespace alroRex.AP
{
    public partial class enquiriesBills
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblstatus;
        protected global::Telerik.Web.UI.RadDatePicker rdpDateFrom;
        protected global::Telerik.Web.UI.RadDatePicker rdpDateTo;
        protected global::System.Web.UI.WebControls.DropDownList dropFilterVerifi;
        protected global::System.Web.UI.WebControls.DropDownList dropFilterPost;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadGrid grd_listing;
    }
}
