namespace alroRex.AP
{
    public partial class Supplier_Setup
    {
        protected global::alroRex.UserControls.TopControl TopControl;

        protected global::System.Web.UI.WebControls.Image imgerror;

        protected global::System.Web.UI.WebControls.Image imgsuccess;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;

        protected global::Telerik.Web.UI.RadGrid RadGrid1;

        protected global::System.Web.UI.WebControls.HiddenField AccountCodeValue;

        protected global::System.Web.UI.WebControls.HiddenField level;

        protected global::System.Web.UI.WebControls.HiddenField typeValue;

        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btn_gennext;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::Telerik.Web.UI.RadMaskedTextBox CST_CODE;

        protected global::Telerik.Web.UI.RadTextBox CST_SEGCODE;

        protected global::Telerik.Web.UI.RadTextBox CST_TITLE;

        protected global::Telerik.Web.UI.RadTextBox CST_ADDRESS;

        protected global::Telerik.Web.UI.RadTextBox CST_ZPCODE;

        protected global::Telerik.Web.UI.RadTextBox CST_PHONE;

        protected global::Telerik.Web.UI.RadTextBox CST_FAX;

        protected global::Telerik.Web.UI.RadTextBox CST_NATIONALITY;

        protected global::Telerik.Web.UI.RadTextBox CST_EMAIL;

        protected global::Telerik.Web.UI.RadTextBox CST_CONTPERSON;

        protected global::Telerik.Web.UI.RadTextBox CST_NTN;

        protected global::Telerik.Web.UI.RadTextBox CST_CNIC;

        protected global::Telerik.Web.UI.RadTextBox CST_ZONE;

        protected global::Telerik.Web.UI.RadTextBox CST_CIRCLE;

        protected global::Telerik.Web.UI.RadTextBox CST_CONREG;

        protected global::Telerik.Web.UI.RadTextBox CST_TAXREGISTRATION;

        protected global::Telerik.Web.UI.RadTextBox CST_TAXEXPTREASON;

        protected global::Telerik.Web.UI.RadTextBox CST_BUSNATURE;

        protected global::Telerik.Web.UI.RadTextBox CST_CRLIMIT;

        protected global::Telerik.Web.UI.RadTextBox CST_REF;

        protected global::Telerik.Web.UI.RadTextBox CST_STSP_RATE;

        protected global::Telerik.Web.UI.RadTextBox CST_BANKACCCODE;

        protected global::Telerik.Web.UI.RadTextBox CST_BANKACCDESC;

        protected global::Telerik.Web.UI.RadTextBox CST_LNKSCM;

        protected global::Telerik.Web.UI.RadTextBox CST_CLDAYS;

        protected global::Telerik.Web.UI.RadTextBox CST_BRNCH_CODE;

        protected global::Telerik.Web.UI.RadTextBox CST_BRNCH_NAME;

        protected global::Telerik.Web.UI.RadTextBox CST_STAX_STSP;

        protected global::Telerik.Web.UI.RadTextBox CST_FURTHERTAX_RATE;

        protected global::Telerik.Web.UI.RadTextBox CST_FURTAX_ACC;

        protected global::Telerik.Web.UI.RadTextBox CST_ADV_RATE;

        protected global::Telerik.Web.UI.RadComboBox CST_CITYCODE;

        protected global::Telerik.Web.UI.RadComboBox CST_NATURE;

        protected global::Telerik.Web.UI.RadComboBox CS_CSTTYPE_CODE;

        protected global::Telerik.Web.UI.RadComboBox CST_WHTTYPE;

        protected global::Telerik.Web.UI.RadComboBox CST_CO_STATUS;

        protected global::Telerik.Web.UI.RadComboBox DVN_CODE;

        protected global::Telerik.Web.UI.RadComboBox CST_STSP_TYPE;

        protected global::System.Web.UI.WebControls.CheckBox CST_ACTIVE;

        protected global::System.Web.UI.WebControls.RadioButton group;

        protected global::System.Web.UI.WebControls.RadioButton details;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel2;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CST_LNKCODE;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CST_TXCREDITAC;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CST_STSP_ACCCODE;

        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList CST_ADVANCE_AC;

        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CST_COSTCNTR_CODE;
    }
}
