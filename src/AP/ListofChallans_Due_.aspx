<%@ Page Title="Accounts Payable" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListofChallans_Due_.aspx.cs" Inherits="alroRex.AP.ListofChallans_Due_" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:RadioButtonList ID="RBSupplier" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBSupplier_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="All" Selected="True" />
        <asp:ListItem Value="1" Text="Range" />
    </asp:RadioButtonList>
    <asp:Label ID="Label1" runat="server" Text="From" />
    <uc:SupplierCheckList ID="SupplierCheckListFrom" runat="server" />
    <telerik:RadTextBox ID="RBCOAFrom" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="To" />
    <uc:SupplierCheckList ID="SupplierCheckListTo" runat="server" />
    <telerik:RadTextBox ID="RBCOTo" runat="server" />
    <asp:Label ID="Label5" runat="server" Text="From" />
    <telerik:RadDatePicker ID="RDDateFrom" runat="server" />
    <asp:Label ID="Label6" runat="server" Text="To" />
    <telerik:RadDatePicker ID="RDDateTo" runat="server" />
    <asp:CheckBox ID="CBCheque" runat="server" Text="Cheque No" />
    <asp:CheckBox ID="CBVoucher" runat="server" Text="Voucher No" />
</asp:Content>
