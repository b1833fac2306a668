<%@ Page Title="Customers" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Customer.aspx.cs" Inherits="alroRex.GL.Customer" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="SUP_GL_CODE_HIDDEN" runat="server" />
    <asp:HiddenField ID="CA_TITLE_HIDDEN" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <script type="text/javascript">
        // A row click keeps the row's account and title for Edit.
        function RowClick(row, args) {
            document.getElementById('<%= SUP_GL_CODE_HIDDEN.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= CA_TITLE_HIDDEN.ClientID %>').value = row.cells[1].innerText;
        }
    </script>
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
    <telerik:RadAjaxPanel ID="grid_pnl" runat="server">
        <telerik:RadGrid ID="grd" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_NeedDataSource" OnItemDataBound="grd_ItemDataBound">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="CA_ACC_CODE_MASK,CA_TITLE">
                <Columns>
                    <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Account Code" />
                    <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="SUP_PHONE" UniqueName="SUP_PHONE" HeaderText="Phone" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="SUP_NTN" UniqueName="SUP_NTN" HeaderText="NTN" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    </telerik:RadAjaxPanel>
    <asp:Panel ID="pnlDetail" runat="server">
    <asp:Label ID="lbl_SUP_GL_CODE" runat="server" Text="Account Code" />
    <telerik:RadTextBox ID="SUP_GL_CODE" runat="server" />
    <asp:Label ID="lbl_CA_TITLE_ARB" runat="server" Text="Title" />
    <telerik:RadTextBox ID="CA_TITLE_ARB" runat="server" />
    <asp:Label ID="lbl_SUP_ZIP" runat="server" Text="Zip" />
    <telerik:RadNumericTextBox ID="SUP_ZIP" runat="server" />
    <asp:Label ID="lbl_SUP_PHONE" runat="server" Text="Phone" />
    <telerik:RadMaskedTextBox ID="SUP_PHONE" runat="server" />
    <asp:RegularExpressionValidator ID="MaskedTextBoxRegularExpressionValidator" runat="server" ControlToValidate="SUP_PHONE" ValidationExpression="[0-9\-+ ]*" ErrorMessage="Invalid phone" EnableClientScript="false" />
    <asp:Label ID="lbl_SUP_FAX" runat="server" Text="Fax" />
    <telerik:RadTextBox ID="SUP_FAX" runat="server" />
    <asp:Label ID="lbl_SUP_ADD" runat="server" Text="Address" />
    <telerik:RadTextBox ID="SUP_ADD" runat="server" />
    <asp:Label ID="lbl_SUP_E_MAIL" runat="server" Text="E-mail" />
    <telerik:RadTextBox ID="SUP_E_MAIL" runat="server" />
    <asp:RegularExpressionValidator ID="emailValidator" runat="server" ControlToValidate="SUP_E_MAIL" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Invalid email" EnableClientScript="false" />
    <asp:Label ID="lbl_SUP_NATIONALITY" runat="server" Text="Nationality" />
    <telerik:RadTextBox ID="SUP_NATIONALITY" runat="server" />
    <asp:Label ID="lbl_SUP_CIRCLE" runat="server" Text="Circle" />
    <telerik:RadTextBox ID="SUP_CIRCLE" runat="server" />
    <asp:Label ID="lbl_SUP_CONT_PERSON" runat="server" Text="Contact Person" />
    <telerik:RadTextBox ID="SUP_CONT_PERSON" runat="server" />
    <asp:Label ID="lbl_SUP_ZONE" runat="server" Text="Zone" />
    <telerik:RadTextBox ID="SUP_ZONE" runat="server" />
    <asp:Label ID="lbl_SUP_CTY_CNT_CODE" runat="server" Text="City" />
    <asp:DropDownList ID="SUP_CTY_CNT_CODE" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SUP_CTY_CNT_CODE_SelectedIndexChanged" />
    <asp:Label ID="lbl_SUP_NTN" runat="server" Text="NTN" />
    <telerik:RadMaskedTextBox ID="SUP_NTN" runat="server" />
    <asp:Label ID="lbl_SUP_TAXEXMPTREASON" runat="server" Text="Tax Exemption Reason" />
    <telerik:RadTextBox ID="SUP_TAXEXMPTREASON" runat="server" />
    <asp:Label ID="lbl_SUP_CNIC" runat="server" Text="CNIC" />
    <telerik:RadMaskedTextBox ID="SUP_CNIC" runat="server" />
    <asp:Label ID="lbl_SUP_CONSM_REGNO" runat="server" Text="Consumer Reg. No." />
    <telerik:RadTextBox ID="SUP_CONSM_REGNO" runat="server" />
    <asp:Label ID="lbl_SUP_TAX_CR_ACC" runat="server" Text="Tax Credit Account" />
    <uc:ChartOfAccountCheckList ID="SUP_TAX_CR_ACC" runat="server" />
    <telerik:RadTextBox ID="tax_cr_desc" runat="server" />
    <asp:Label ID="lbl_SUP_SALESTAXREGNO" runat="server" Text="Sales Tax Reg. No." />
    <telerik:RadMaskedTextBox ID="SUP_SALESTAXREGNO" runat="server" />
    <asp:Label ID="lbl_SUP_SALTAX_RATE" runat="server" Text="Sales Tax Rate" />
    <telerik:RadNumericTextBox ID="SUP_SALTAX_RATE" runat="server" />
    <asp:Label ID="lbl_SUP_WHTTYPE" runat="server" Text="Withholding Tax Type" />
    <asp:DropDownList ID="SUP_WHTTYPE" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SUP_WHTTYPE_SelectedIndexChanged" />
    <asp:Label ID="lbl_SUP_ST_GLCODE" runat="server" Text="Sales Tax Account" />
    <uc:ChartOfAccountCheckList ID="SUP_ST_GLCODE" runat="server" />
    <asp:Label ID="lbl_SUP_CED_GLCODE" runat="server" Text="Excise Duty Account" />
    <uc:ChartOfAccountCheckList ID="SUP_CED_GLCODE" runat="server" />
    <asp:Label ID="lbl_SUP_CUST_TYPE" runat="server" Text="Type" />
    <asp:DropDownList ID="SUP_CUST_TYPE" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SUP_CUST_TYPE_SelectedIndexChanged" />
    <asp:Label ID="lbl_SUP_BUSINESSNAT" runat="server" Text="Business Nature" />
    <telerik:RadTextBox ID="SUP_BUSINESSNAT" runat="server" />
    <asp:Label ID="lbl_SUP_CO_STATUS" runat="server" Text="Company Status" />
    <asp:DropDownList ID="SUP_CO_STATUS" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SUP_CO_STATUS_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="Please Select" />
        <asp:ListItem Value="1" Text="Individual" />
        <asp:ListItem Value="2" Text="AOP" />
        <asp:ListItem Value="3" Text="Company" />
    </asp:DropDownList>
    <asp:Label ID="lbl_SUP_CREDITLIMIT" runat="server" Text="Credit Limit" />
    <telerik:RadNumericTextBox ID="SUP_CREDITLIMIT" runat="server" />
    <asp:Label ID="ref1" runat="server" Text="Reference 1" />
    <telerik:RadNumericTextBox ID="SUP_REF1" runat="server" />
    <asp:Label ID="ref2" runat="server" Text="Reference 2" />
    <telerik:RadNumericTextBox ID="SUP_REF2" runat="server" />
    <asp:Label ID="ref3" runat="server" Text="Reference 3" />
    <telerik:RadTextBox ID="SUP_REF3" runat="server" />
    <asp:Label ID="ref4" runat="server" Text="Reference 4" />
    <telerik:RadTextBox ID="SUP_REF4" runat="server" />
    <asp:Label ID="ref5" runat="server" Text="Reference 5" />
    <telerik:RadTextBox ID="SUP_REF5" runat="server" />
    <asp:Label ID="lbl_SUP_STSP_RATE" runat="server" Text="Withheld Sales Tax Rate" />
    <telerik:RadNumericTextBox ID="SUP_STSP_RATE" runat="server" />
    <asp:Label ID="lbl_SUP_STSP_ACCCODE" runat="server" Text="Withheld Sales Tax Account" />
    <uc:ChartOfAccountCheckList ID="SUP_STSP_ACCCODE" runat="server" />
    <telerik:RadTextBox ID="gl_supplier_sup_stsp_acccode_t" runat="server" />
    <asp:Label ID="lbl_SUP_BANKACCCODE" runat="server" Text="Bank Account Code" />
    <telerik:RadTextBox ID="SUP_BANKACCCODE" runat="server" />
    <asp:Label ID="lbl_SUP_BANKACCDESC" runat="server" Text="Bank Account" />
    <telerik:RadTextBox ID="SUP_BANKACCDESC" runat="server" />
    <asp:Label ID="lbl_SUP_REF_NO" runat="server" Text="Reference No." />
    <telerik:RadTextBox ID="SUP_REF_NO" runat="server" />
    <asp:Label ID="lbl_SUP_CDC_NO" runat="server" Text="CDC No." />
    <telerik:RadTextBox ID="SUP_CDC_NO" runat="server" />
    <asp:Label ID="lbl_SUP_STAX_STSP" runat="server" Text="Sales Tax Withheld" />
    <telerik:RadNumericTextBox ID="SUP_STAX_STSP" runat="server" />
    <asp:RadioButton ID="unreg" runat="server" Text="Unregistered" GroupName="RegType" AutoPostBack="true" OnCheckedChanged="unreg_CheckedChanged" />
    <asp:RadioButton ID="reg" runat="server" Text="Registered" GroupName="RegType" AutoPostBack="true" OnCheckedChanged="reg_CheckedChanged" />
    <asp:CheckBox ID="SUP_RESIDENT" runat="server" Text="Resident" />
    <asp:CheckBox ID="SUP_SAL_TAXABLE" runat="server" Text="Sales Taxable" AutoPostBack="true" OnCheckedChanged="SUP_SAL_TAXABLE_CheckedChanged" />
    </asp:Panel>
</asp:Content>
