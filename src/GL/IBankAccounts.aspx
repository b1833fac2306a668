<%@ Page Title="Bank Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBankAccounts.aspx.cs" Inherits="alroRex.GL.IBankAccounts" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= Bank_code.ClientID %>').value = row.cells[0].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="dept_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:HiddenField ID="BA_GL_BANK_CODE" runat="server" />
        <telerik:RadGrid ID="Bnk_Accounts" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="Bnk_Accounts_ItemDataBound">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="BA_GL_BANK_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="BA_GL_BANK_CODE" UniqueName="BA_GL_BANK_CODE" HeaderText="Account" />
                    <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="BA_NAME" UniqueName="BA_NAME" HeaderText="Bank" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Account" />
        <asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadMaskedTextBox ID="txtAccCode" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Title" />
        <telerik:RadTextBox ID="txtTitle" runat="server" />
        <asp:Label ID="lbl_level" runat="server" Text="Bank" />
        <asp:Label ID="Label20" runat="server" Text="*" />
        <telerik:RadTextBox ID="bnk_name" runat="server" MaxLength="200" />
        <asp:Label ID="Label4" runat="server" Text="Account no." />
        <asp:Label ID="Label5" runat="server" Text="*" />
        <telerik:RadTextBox ID="bnk_accno" runat="server" MaxLength="100" />
        <asp:Label ID="Label8" runat="server" Text="Contact person" />
        <asp:Label ID="Label9" runat="server" Text="" />
        <telerik:RadTextBox ID="bnk_cntct_prsn" runat="server" MaxLength="200" />
        <asp:Label ID="Label10" runat="server" Text="Address" />
        <asp:Label ID="Label11" runat="server" Text="" />
        <telerik:RadTextBox ID="bnk_address" runat="server" MaxLength="500" />
        <asp:Label ID="Label12" runat="server" Text="Phone" />
        <asp:Label ID="Label13" runat="server" Text="" />
        <telerik:RadTextBox ID="bank_phn" runat="server" MaxLength="50" />
        <asp:Label ID="Label14" runat="server" Text="Fax" />
        <asp:Label ID="Label15" runat="server" Text="" />
        <telerik:RadTextBox ID="bank_fax" runat="server" MaxLength="50" />
        <asp:Label ID="Label16" runat="server" Text="Last cheque no." />
        <asp:Label ID="Label17" runat="server" Text="" />
        <telerik:RadTextBox ID="bnk_lst_chq" runat="server" MaxLength="50" />
        <asp:Label ID="Label18" runat="server" Text="Cheque print format" />
        <asp:Label ID="Label19" runat="server" Text="" />
        <telerik:RadComboBox ID="bnk_prnt_frmt" runat="server">
            <Items>
                <telerik:RadComboBoxItem Value="Format1" Text="Format 1" />
                <telerik:RadComboBoxItem Value="Format2" Text="Format 2" />
            </Items>
        </telerik:RadComboBox>
        <asp:HiddenField ID="Bank_code" runat="server" />
        <asp:HiddenField ID="coaacc_title" runat="server" />
    </telerik:RadAjaxPanel>
</asp:Content>
