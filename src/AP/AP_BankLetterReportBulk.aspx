<%@ Page Title="Bank Letters" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="AP_BankLetterReportBulk.aspx.cs" Inherits="alroRex.AP.BankLetterReportBulk" %>
<%@ Register Src="~/UserControls/CheckLists/BankCheckList.ascx" TagPrefix="uc" TagName="BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Label ID="lblError" runat="server" Visible="false" />
    <asp:Label ID="lblDate" runat="server" Text="From" />
    <telerik:RadDatePicker ID="fromDate" runat="server" />
    <asp:Label ID="lblDateTo" runat="server" Text="To" />
    <telerik:RadDatePicker ID="toDate" runat="server" /><br />
    <asp:Label ID="lblSupplierFrom" runat="server" Text="From Supplier" />
    <uc:SupplierCheckList ID="SupplierListFrom" runat="server" />
    <asp:TextBox ID="txtSupplierFrom" runat="server" ReadOnly="true" />
    <asp:Label ID="lblSupplierTo" runat="server" Text="To Supplier" />
    <uc:SupplierCheckList ID="SupplierListTo" runat="server" />
    <asp:TextBox ID="txtSupplierTo" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="lblBankFrom" runat="server" Text="From Bank" />
    <uc:BankCheckList ID="BankCheckListFrom" runat="server" />
    <asp:TextBox ID="txtBankFrom" runat="server" ReadOnly="true" />
    <asp:Label ID="lblBankTo" runat="server" Text="To Bank" />
    <uc:BankCheckList ID="BankCheckListTo" runat="server" />
    <asp:TextBox ID="txtBankTo" runat="server" ReadOnly="true" /><br />
    <asp:Label ID="lblChequeFrom" runat="server" Text="From Cheque" />
    <asp:TextBox ID="txtChequeFrom" runat="server" />
    <asp:Label ID="lblChequeTo" runat="server" Text="To Cheque" />
    <asp:TextBox ID="txtChequeTo" runat="server" />
</asp:Content>
