namespace alroRex.GL {
    
    
    public partial class Company {
        
        /// <summary>
        /// hdnCoCode control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdnCoCode;
        
        /// <summary>
        /// hdnSiteCode control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdnSiteCode;
        
        /// <summary>
        /// TopPnl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel TopPnl;
        
        /// <summary>
        /// TopControl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.TopControl TopControl;
        
        /// <summary>
        /// btnPdf control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        
        /// <summary>
        /// validmsg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel validmsg;
        
        /// <summary>
        /// imgerror control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgerror;
        
        /// <summary>
        /// imgsuccess control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        
        /// <summary>
        /// lblMessage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblMessage;
        
        /// <summary>
        /// Mainpnl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel Mainpnl;
        
        /// <summary>
        /// gridpnl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel gridpnl;
        
        /// <summary>
        /// RadGrid1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        
        /// <summary>
        /// ajaxpnl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel ajaxpnl;
        
        /// <summary>
        /// RadTabStrip2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip2;
        
        /// <summary>
        /// RadMultiPage2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        
        /// <summary>
        /// RadPageView1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        
        /// <summary>
        /// _CI_CODE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox _CI_CODE;
        
        /// <summary>
        /// CI_NAME control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList CI_NAME;
        
        /// <summary>
        /// CI_CITY_CNT_CODE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList CI_CITY_CNT_CODE;
        
        /// <summary>
        /// CI_PHONE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_PHONE;
        
        /// <summary>
        /// RegularExpressionValidator2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        
        /// <summary>
        /// CI_ZONE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_ZONE;
        
        /// <summary>
        /// ChartOfAccountCheckList10 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList10;
        
        /// <summary>
        /// CI_PROFITLOSS_ACCOUNT_desc control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_PROFITLOSS_ACCOUNT_desc;
        
        /// <summary>
        /// CI_FAX control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_FAX;
        
        /// <summary>
        /// CI_NTN control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadMaskedTextBox CI_NTN;
        
        /// <summary>
        /// CI_CO_REG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadMaskedTextBox CI_CO_REG;
        
        /// <summary>
        /// CI_SALESTAXREGNO control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadMaskedTextBox CI_SALESTAXREGNO;
        
        /// <summary>
        /// CI_VT_CODE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList CI_VT_CODE;
        
        /// <summary>
        /// CI_ISO control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_ISO;
        
        /// <summary>
        /// CI_ADD control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_ADD;
        
        /// <summary>
        /// CI_FORM_OF_BUSI control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_FORM_OF_BUSI;
        
        /// <summary>
        /// CI_ZIP control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_ZIP;
        
        /// <summary>
        /// CI_CIRCLR control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_CIRCLR;
        
        /// <summary>
        /// CI_EMAIL control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_EMAIL;
        
        /// <summary>
        /// RegularExpressionValidator1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        /// <summary>
        /// CI_INACTIVE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox CI_INACTIVE;
        
        /// <summary>
        /// RadPageView2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        
        /// <summary>
        /// curr1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel curr1;
        
        /// <summary>
        /// _ChartOfAccountCheckList control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList _ChartOfAccountCheckList;
        
        /// <summary>
        /// CI_GAINLOSS_CR1_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_CR1_DESC;
        
        /// <summary>
        /// ChartOfAccountCheckList1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList1;
        
        /// <summary>
        /// CI_GAINLOSS_DR1_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_DR1_DESC;
        
        /// <summary>
        /// Panel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel1;
        
        /// <summary>
        /// ChartOfAccountCheckList2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList2;
        
        /// <summary>
        /// CI_GAINLOSS_CR2_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_CR2_DESC;
        
        /// <summary>
        /// ChartOfAccountCheckList3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList3;
        
        /// <summary>
        /// CI_GAINLOSS_DR2_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_DR2_DESC;
        
        /// <summary>
        /// Panel2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel2;
        
        /// <summary>
        /// ChartOfAccountCheckList4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList4;
        
        /// <summary>
        /// CI_GAINLOSS_CR3_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_CR3_DESC;
        
        /// <summary>
        /// ChartOfAccountCheckList5 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList5;
        
        /// <summary>
        /// CI_GAINLOSS_DR3_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_DR3_DESC;
        
        /// <summary>
        /// Panel3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel3;
        
        /// <summary>
        /// ChartOfAccountCheckList6 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList6;
        
        /// <summary>
        /// CI_GAINLOSS_CR4_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_CR4_DESC;
        
        /// <summary>
        /// ChartOfAccountCheckList7 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList7;
        
        /// <summary>
        /// CI_GAINLOSS_DR4_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_DR4_DESC;
        
        /// <summary>
        /// Panel4 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel Panel4;
        
        /// <summary>
        /// ChartOfAccountCheckList8 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList8;
        
        /// <summary>
        /// CI_GAINLOSS_CR5_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_CR5_DESC;
        
        /// <summary>
        /// ChartOfAccountCheckList9 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckList9;
        
        /// <summary>
        /// CI_GAINLOSS_DR5_DESC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_GAINLOSS_DR5_DESC;
        
        /// <summary>
        /// RadPageView3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadPageView RadPageView3;
        
        /// <summary>
        /// pnl1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnl1;
        
        /// <summary>
        /// CI_WEBSITE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_WEBSITE;
        
        /// <summary>
        /// pnl2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnl2;
        
        /// <summary>
        /// CI_SHORTNAME control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_SHORTNAME;
        
        /// <summary>
        /// CI_LMTOCODE control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_LMTOCODE;
        
        /// <summary>
        /// CI_ADDRESS_OTHER control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_ADDRESS_OTHER;
        
        /// <summary>
        /// CI_LMTONAME control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_LMTONAME;
        
        /// <summary>
        /// CI_EMAIL_OTHER control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_EMAIL_OTHER;
        
        /// <summary>
        /// RegularExpressionValidator3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        
        /// <summary>
        /// CI_PHONE_OTHER control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_PHONE_OTHER;
        
        /// <summary>
        /// CI_FAX_OTHER control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_FAX_OTHER;
        
        /// <summary>
        /// pnl3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel pnl3;
        
        /// <summary>
        /// CI_CONT_PERSON control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_CONT_PERSON;
        
        /// <summary>
        /// CI_CONT_CNIC control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::Telerik.Web.UI.RadMaskedTextBox CI_CONT_CNIC;
        
        /// <summary>
        /// CI_CONT_DESIG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind
        /// file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox CI_CONT_DESIG;
    }
}
