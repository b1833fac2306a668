<%@ Page Title="Cash/Bank Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CashBank.aspx.cs" Inherits="alroRex.AP.CashBank" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="COACheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // A click on a row keeps its code for Edit and Delete.
        function RowClick(row, args) {
            var cells = row.cells;
            document.getElementById('<%= cshbnk_code.ClientID %>').value = cells[cells.length - 3].innerText;
            document.getElementById('<%= Bank_code.ClientID %>').value = cells[cells.length - 3].innerText;
        }
    </script>
    <asp:HiddenField ID="cshbnk_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="CashBank_Grid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="CashBank_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="BNK_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="BNK_CODE" UniqueName="BNK_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="BNK_NAME" UniqueName="BNK_NAME" HeaderText="Bank" />
                    <telerik:GridBoundColumn DataField="BNK_TITLE" UniqueName="BNK_TITLE" HeaderText="Title" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" /><asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadTextBox ID="txt_Code" runat="server" MaxLength="10" /><br />
        <asp:Label ID="Label1" runat="server" Text="Title" /><asp:Label ID="Label2" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtTitle" runat="server" /><br />
        <asp:Label ID="lbl_level" runat="server" Text="Bank Name" /><asp:Label ID="Label20" runat="server" />
        <telerik:RadTextBox ID="bnk_name" runat="server" /><br />
        <asp:Label ID="lbl_acc_code" runat="server" Text="Account" />
        <uc:COACheckList ID="ChartOfAccountCheckList" runat="server" /><br />
        <asp:Label ID="Label4" runat="server" Text="Bank Account No" /><asp:Label ID="Label5" runat="server" />
        <telerik:RadTextBox ID="bnk_accno" runat="server" />
        <asp:CheckBox ID="Actv" runat="server" Text="Active" /><br />
        <asp:Label ID="Label8" runat="server" Text="Contact Person" /><asp:Label ID="Label9" runat="server" />
        <telerik:RadTextBox ID="bnk_cntct_prsn" runat="server" /><br />
        <asp:Label ID="Label10" runat="server" Text="Address" /><asp:Label ID="Label11" runat="server" />
        <telerik:RadTextBox ID="bnk_address" runat="server" /><br />
        <asp:Label ID="Label12" runat="server" Text="Phone" /><asp:Label ID="Label13" runat="server" />
        <telerik:RadTextBox ID="bank_phn" runat="server" /><br />
        <asp:Label ID="Label14" runat="server" Text="Fax" /><asp:Label ID="Label15" runat="server" />
        <telerik:RadTextBox ID="bank_fax" runat="server" /><br />
        <asp:Label ID="Label16" runat="server" Text="Last Cheque No" /><asp:Label ID="Label17" runat="server" />
        <telerik:RadTextBox ID="bnk_lst_chq" runat="server" /><br />
        <asp:Label ID="Label18" runat="server" Text="Type" /><asp:Label ID="Label19" runat="server" />
        <asp:DropDownList ID="bnk_type" runat="server">
            <asp:ListItem Value="1" Text="Cash" />
            <asp:ListItem Value="0" Text="Bank" />
        </asp:DropDownList>
    </telerik:RadAjaxPanel>
    <asp:HiddenField ID="Bank_code" runat="server" />
    <asp:HiddenField ID="Bank_title" runat="server" />
</asp:Content>
