<%@ Page Title="General Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListofChallan.aspx.cs" Inherits="alroRex.GL.ListofChallan" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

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
    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="Title" />
    <telerik:RadTextBox ID="RBCOAFrom" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="To" />
    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
    <asp:Label ID="Label4" runat="server" Text="Title" />
    <telerik:RadTextBox ID="RBCOTo" runat="server" />
    <asp:Label ID="Label5" runat="server" Text="From" />
    <telerik:RadDatePicker ID="RDDateFrom" runat="server" />
    <asp:Label ID="Label6" runat="server" Text="To" />
    <telerik:RadDatePicker ID="RDDateTo" runat="server" />
    <asp:CheckBox ID="CBCheque" runat="server" Text="Cheque No" />
    <asp:CheckBox ID="CBVoucher" runat="server" Text="Voucher No" />
</asp:Content>
