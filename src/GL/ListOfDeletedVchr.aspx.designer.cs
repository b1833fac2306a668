namespace alroRex.GL
{
    public partial class ListOfDeletedVchr
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField3;
        protected global::Telerik.Web.UI.RadGrid VchrTypeGrid;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox CBVchrRange;
        protected global::System.Web.UI.WebControls.CheckBox CBPeriodRange;
        protected global::System.Web.UI.WebControls.CheckBox CBVchrDate;
        protected global::System.Web.UI.WebControls.CheckBox CBEntryDate;
        protected global::System.Web.UI.WebControls.CheckBox CBMOdifyDate;
        protected global::System.Web.UI.WebControls.Label Lblfrom;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::Telerik.Web.UI.RadComboBox ddl_PerFrom;
        protected global::Telerik.Web.UI.RadDatePicker RDVchrdateFrom;
        protected global::Telerik.Web.UI.RadDatePicker RDEntrydateFrom;
        protected global::Telerik.Web.UI.RadDatePicker RDModifyDateFrom;
        protected global::System.Web.UI.WebControls.Label Lblto;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::Telerik.Web.UI.RadComboBox ddl_PerTo;
        protected global::Telerik.Web.UI.RadDatePicker RDVchrdateTo;
        protected global::Telerik.Web.UI.RadDatePicker RDEntrydateTo;
        protected global::Telerik.Web.UI.RadDatePicker RDModifyDateTo;
        protected global::System.Web.UI.WebControls.CheckBox CBVchr;
        protected global::System.Web.UI.WebControls.CheckBox CBVchrType;
        protected global::System.Web.UI.WebControls.CheckBox CBPeriod;
        protected global::System.Web.UI.WebControls.CheckBox CBDtate;
        protected global::System.Web.UI.WebControls.CheckBox CBRef;
        protected global::System.Web.UI.WebControls.CheckBox CBCostC;
        protected global::System.Web.UI.WebControls.CheckBox CBAna;
        protected global::System.Web.UI.WebControls.CheckBox CBAna4;
        protected global::System.Web.UI.WebControls.CheckBox CBQuantity;
        protected global::System.Web.UI.WebControls.CheckBox CBCreatedBy;
        protected global::System.Web.UI.WebControls.CheckBox CBAna2;
        protected global::System.Web.UI.WebControls.CheckBox CBAna5;
        protected global::System.Web.UI.WebControls.CheckBox CBSubLed;
        protected global::System.Web.UI.WebControls.CheckBox CBDeleted;
        protected global::System.Web.UI.WebControls.CheckBox CBAna3;
        protected global::System.Web.UI.WebControls.Label lblDataEntr;
        protected global::Telerik.Web.UI.RadComboBox ddl_Currency;
        protected global::System.Web.UI.WebControls.Label lblShowReport;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.CheckBoxList ddl_Currency11;
    }
}
