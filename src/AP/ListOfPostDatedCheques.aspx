<%@ Page Title="List Of Post Dated Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfPostDatedCheques.aspx.cs" Inherits="alroRex.AP.ListOfPostDatedCheques" %>
<%@ Register Src="~/UserControls/CheckLists/BankCheckList.ascx" TagPrefix="uc" TagName="BankCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlBankAcc" runat="server">
        <asp:Label ID="from1" runat="server" Text="From Bank" />
        <uc:BankCheckList ID="BankCheckListFrm" runat="server" />
        <asp:TextBox ID="RBCOAFrom" runat="server" />
        <asp:Label ID="to1" runat="server" Text="To Bank" />
        <uc:BankCheckList ID="BankCheckListTo" runat="server" />
        <asp:TextBox ID="RBCOATo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlDate" runat="server">
        <asp:Label ID="from" runat="server" Text="From" />
        <telerik:RadDatePicker ID="RDDateFrom" runat="server" />
        <asp:Label ID="to" runat="server" Text="To" />
        <telerik:RadDatePicker ID="RDDateTo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlTransactions" runat="server">
        <asp:RadioButtonList ID="RbPosted" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Posted" />
            <asp:ListItem Value="0" Text="Unposted" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RbVerify" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Verified" />
            <asp:ListItem Value="0" Text="Unverified" />
        </asp:RadioButtonList>
    </asp:Panel>
    <asp:Panel ID="pnlCurrency" runat="server">
        <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
        <telerik:RadComboBox ID="ddl_Currency" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Show amounts in" />
        <asp:CheckBoxList ID="ddl_Currency11" runat="server" />
    </asp:Panel>
</asp:Content>
