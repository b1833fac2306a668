namespace alroRex.GL
{
	public partial class ListOfUnusedVouchers
	{
		protected global::System.Web.UI.WebControls.Image imgerror;
		protected global::System.Web.UI.WebControls.Image imgsuccess;
		protected global::System.Web.UI.WebControls.Label lblMessage;
		protected global::System.Web.UI.WebControls.HiddenField Vchr_code;
		protected global::System.Web.UI.WebControls.HiddenField Vchr_title;
		protected global::System.Web.UI.WebControls.HiddenField Vchr_No;
		protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
		protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
		protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
		protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
		protected global::Telerik.Web.UI.RadGrid VchrTypeGrid;
		protected global::Telerik.Web.UI.RadComboBox ddl_Period;
		protected global::System.Web.UI.WebControls.Label Lblfrom;
		protected global::System.Web.UI.WebControls.TextBox txtFrom;
		protected global::System.Web.UI.WebControls.Label Lblto;
		protected global::System.Web.UI.WebControls.TextBox txtTo;
	}
}
