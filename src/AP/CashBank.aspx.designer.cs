namespace alroRex.AP
{
    public partial class CashBank
    {
        protected global::System.Web.UI.WebControls.HiddenField cshbnk_code;
        protected global::System.Web.UI.WebControls.HiddenField co_code;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid CashBank_Grid;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected global::System.Web.UI.WebControls.Label lbl_Code;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txt_Code;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::Telerik.Web.UI.RadTextBox txtTitle;
        protected global::System.Web.UI.WebControls.Label lbl_level;
        protected global::System.Web.UI.WebControls.Label Label20;
        protected global::Telerik.Web.UI.RadTextBox bnk_name;
        protected global::System.Web.UI.WebControls.Label lbl_acc_code;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::Telerik.Web.UI.RadTextBox bnk_accno;
        protected global::System.Web.UI.WebControls.CheckBox Actv;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::Telerik.Web.UI.RadTextBox bnk_cntct_prsn;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::Telerik.Web.UI.RadTextBox bnk_address;
        protected global::System.Web.UI.WebControls.Label Label12;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::Telerik.Web.UI.RadTextBox bank_phn;
        protected global::System.Web.UI.WebControls.Label Label14;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::Telerik.Web.UI.RadTextBox bank_fax;
        protected global::System.Web.UI.WebControls.Label Label16;
        protected global::System.Web.UI.WebControls.Label Label17;
        protected global::Telerik.Web.UI.RadTextBox bnk_lst_chq;
        protected global::System.Web.UI.WebControls.Label Label18;
        protected global::System.Web.UI.WebControls.Label Label19;
        protected global::System.Web.UI.WebControls.DropDownList bnk_type;
        protected global::System.Web.UI.WebControls.HiddenField Bank_code;
        protected global::System.Web.UI.WebControls.HiddenField Bank_title;
    }
}
