namespace alroRex.GL
{
    public partial class FundUtilizationrpt
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPreview;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::System.Web.UI.WebControls.Panel AccCode;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected global::Telerik.Web.UI.RadTextBox txtFrom_title;
        protected global::System.Web.UI.WebControls.Label Lable1;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Posted;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Verified;
        protected global::System.Web.UI.WebControls.RadioButtonList rdb_Vchr;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadTextBox txt_VchrFrom;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadTextBox txt_VchrTo;
        protected global::System.Web.UI.WebControls.Label Lable2;
        protected global::Telerik.Web.UI.RadDatePicker dt_from;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadDatePicker dt_To;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid VchrTypeGrid;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.HiddenField AccountCode;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
        protected global::System.Web.UI.WebControls.HiddenField SecCOA;
        protected global::System.Web.UI.WebControls.Label lblDataEntr;
        protected global::System.Web.UI.WebControls.DropDownList dll_Currency;
        protected global::System.Web.UI.WebControls.Label lblShowReport;
        protected global::System.Web.UI.WebControls.DropDownList dll_Currency2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel2;
        protected global::System.Web.UI.WebControls.CheckBox chk_VchrDate;
        protected global::System.Web.UI.WebControls.CheckBox chk_CheqNarr;
        protected global::System.Web.UI.WebControls.CheckBox chk_ClubAcc;
    }
}
