<%@ Page Title="Suppliers" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Supplier_Setup.aspx.cs" Inherits="alroRex.AP.Supplier_Setup" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="COACheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CCCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // A click on a row keeps its code, level and type for Delete and Generate Next.
        function RowClick(row, args) {
            var cells = row.cells, n = cells.length;
            document.getElementById('<%= AccountCodeValue.ClientID %>').value = cells[n - 4].innerText;
            document.getElementById('<%= level.ClientID %>').value = cells[n - 2].innerText;
            document.getElementById('<%= typeValue.ClientID %>').value = cells[n - 1].innerText;
        }
    </script>
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
            OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnSelectedIndexChanged="RadGrid1_SelectedIndexChanged">
            <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="CST_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="CST_LEVEL" UniqueName="CST_LEVEL" HeaderText="Level" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="CST_TYPE" UniqueName="CST_TYPE" HeaderText="Type" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:HiddenField ID="AccountCodeValue" runat="server" />
        <asp:HiddenField ID="level" runat="server" />
        <asp:HiddenField ID="typeValue" runat="server" />
        <cc:CustomButton ID="btn_gennext" runat="server" Text="Generate Next" OnClick="btn_gennext_Click" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        Code <telerik:RadMaskedTextBox ID="CST_CODE" runat="server" /><br />
        Segment <telerik:RadTextBox ID="CST_SEGCODE" runat="server" /><br />
        Title <telerik:RadTextBox ID="CST_TITLE" runat="server" /><br />
        Address <telerik:RadTextBox ID="CST_ADDRESS" runat="server" /><br />
        Zip Code <telerik:RadTextBox ID="CST_ZPCODE" runat="server" /><br />
        Phone <telerik:RadTextBox ID="CST_PHONE" runat="server" /><br />
        Fax <telerik:RadTextBox ID="CST_FAX" runat="server" /><br />
        Nationality <telerik:RadTextBox ID="CST_NATIONALITY" runat="server" /><br />
        Email <telerik:RadTextBox ID="CST_EMAIL" runat="server" /><br />
        Contact Person <telerik:RadTextBox ID="CST_CONTPERSON" runat="server" /><br />
        NTN <telerik:RadTextBox ID="CST_NTN" runat="server" /><br />
        CNIC <telerik:RadTextBox ID="CST_CNIC" runat="server" /><br />
        Zone <telerik:RadTextBox ID="CST_ZONE" runat="server" /><br />
        Circle <telerik:RadTextBox ID="CST_CIRCLE" runat="server" /><br />
        Registration <telerik:RadTextBox ID="CST_CONREG" runat="server" /><br />
        Sales Tax Registration <telerik:RadTextBox ID="CST_TAXREGISTRATION" runat="server" /><br />
        Tax Exemption Reason <telerik:RadTextBox ID="CST_TAXEXPTREASON" runat="server" /><br />
        <asp:CheckBox ID="CST_ACTIVE" runat="server" Text="Active" />
        <asp:RadioButton ID="group" runat="server" GroupName="GrpDtl" Text="Group" AutoPostBack="true" OnCheckedChanged="group_CheckedChanged" />
        <asp:RadioButton ID="details" runat="server" GroupName="GrpDtl" Text="Detail" AutoPostBack="true" OnCheckedChanged="details_CheckedChanged" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
        Business Nature <telerik:RadTextBox ID="CST_BUSNATURE" runat="server" /><br />
        Credit Limit <telerik:RadTextBox ID="CST_CRLIMIT" runat="server" /><br />
        Reference <telerik:RadTextBox ID="CST_REF" runat="server" /><br />
        STSP Rate <telerik:RadTextBox ID="CST_STSP_RATE" runat="server" /><br />
        Bank Account <telerik:RadTextBox ID="CST_BANKACCCODE" runat="server" /><br />
        Bank Account Title <telerik:RadTextBox ID="CST_BANKACCDESC" runat="server" /><br />
        Link Scheme <telerik:RadTextBox ID="CST_LNKSCM" runat="server" /><br />
        Credit Days <telerik:RadTextBox ID="CST_CLDAYS" runat="server" /><br />
        Branch Code <telerik:RadTextBox ID="CST_BRNCH_CODE" runat="server" /><br />
        Branch Name <telerik:RadTextBox ID="CST_BRNCH_NAME" runat="server" /><br />
        Sales Tax STSP <telerik:RadTextBox ID="CST_STAX_STSP" runat="server" /><br />
        Further Tax Rate <telerik:RadTextBox ID="CST_FURTHERTAX_RATE" runat="server" /><br />
        Further Tax Account <telerik:RadTextBox ID="CST_FURTAX_ACC" runat="server" /><br />
        Advance Tax Rate <telerik:RadTextBox ID="CST_ADV_RATE" runat="server" /><br />
        City <telerik:RadComboBox ID="CST_CITYCODE" runat="server" OnSelectedIndexChanged="CST_CITYCODE_SelectedIndexChanged" /><br />
        Nature <telerik:RadComboBox ID="CST_NATURE" runat="server" OnSelectedIndexChanged="CST_NATURE_SelectedIndexChanged" /><br />
        Type <telerik:RadComboBox ID="CS_CSTTYPE_CODE" runat="server" OnSelectedIndexChanged="CS_CSTTYPE_CODE_SelectedIndexChanged" /><br />
        WHT Type <telerik:RadComboBox ID="CST_WHTTYPE" runat="server" OnSelectedIndexChanged="CST_WHTTYPE_SelectedIndexChanged" /><br />
        Status <telerik:RadComboBox ID="CST_CO_STATUS" runat="server" OnSelectedIndexChanged="CST_CO_STATUS_SelectedIndexChanged"><Items><telerik:RadComboBoxItem Value="1" Text="Individual" /><telerik:RadComboBoxItem Value="2" Text="AOP" /><telerik:RadComboBoxItem Value="3" Text="Company" /></Items></telerik:RadComboBox><br />
        Division <telerik:RadComboBox ID="DVN_CODE" runat="server" OnSelectedIndexChanged="DVN_CODE_SelectedIndexChanged"><Items><telerik:RadComboBoxItem Value="" Text="(none)" /></Items></telerik:RadComboBox><br />
        STSP Type <telerik:RadComboBox ID="CST_STSP_TYPE" runat="server" OnSelectedIndexChanged="CST_STSP_TYPE_SelectedIndexChanged"><Items><telerik:RadComboBoxItem Value="" Text="(none)" /><telerik:RadComboBoxItem Value="1" Text="Sales Tax Special Procedure" /></Items></telerik:RadComboBox><br />
        Linked Account <uc:COACheckList ID="CST_LNKCODE" runat="server" /><br />
        Tax Credit Account <uc:COACheckList ID="CST_TXCREDITAC" runat="server" /><br />
        STSP Account <uc:COACheckList ID="CST_STSP_ACCCODE" runat="server" /><br />
        Advance Account <uc:COACheckList ID="CST_ADVANCE_AC" runat="server" /><br />
        Cost Centre <uc:CCCheckList ID="CST_COSTCNTR_CODE" runat="server" /><br />
    </telerik:RadAjaxPanel>
</asp:Content>
