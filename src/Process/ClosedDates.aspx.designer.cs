namespace alroRex.Process
{
    public partial class ClosedDates
    {
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.ImageButton Import;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::AjaxControlToolkit.ModalPopupExtender importpopup;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected global::System.Web.UI.WebControls.Button UploadButton;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender;
        protected global::System.Web.UI.WebControls.Panel PanelAllocate;
        protected global::System.Web.UI.WebControls.Label sf;
        protected global::System.Web.UI.UpdatePanel BtnPanel;
        protected global::System.Web.UI.WebControls.CheckBox PopDateCheckBox;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox PopDateFrom;
        protected global::AjaxControlToolkit.CalendarExtender Calendar1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox PopDateTo;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.RadioButtonList RBLock;
        protected global::System.Web.UI.WebControls.Button Print;
        protected global::System.Web.UI.WebControls.Button cancel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadDatePicker FromDate;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadDatePicker ToDate;
        protected global::System.Web.UI.WebControls.Button Insert;
        protected global::System.Web.UI.WebControls.Button LockButton;
        protected global::System.Web.UI.WebControls.Button PrintButton;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::Telerik.Web.UI.RadGrid CloseDateGrid;
    }
}
