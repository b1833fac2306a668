<%@ Page Title="Sales Tax Withholding" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SalesTaxWithHolding.aspx.cs" Inherits="alroRex.AP.SalesTaxWithHolding" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:RadioButtonList ID="SupRadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Sup_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="All Suppliers" Selected="True" />
        <asp:ListItem Value="1" Text="Range" />
    </asp:RadioButtonList>
    <uc:SupplierCheckList ID="SupplierCheckListFrom" runat="server" />
    <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" />
    <uc:SupplierCheckList ID="SupplierCheckListTo" runat="server" />
    <telerik:RadTextBox ID="RadTxt__To" runat="server" />
    <telerik:RadDatePicker ID="fromDate" runat="server" />
    <telerik:RadDatePicker ID="toDate" runat="server" />
    <asp:CheckBox ID="RcrdSalesTax" runat="server" Text="Records with sales tax" />
</asp:Content>
