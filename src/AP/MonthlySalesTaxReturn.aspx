<%@ Page Title="Monthly Sales Tax Return" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="MonthlySalesTaxReturn.aspx.cs" Inherits="alroRex.AP.MonthlySalesTaxReturn" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Supplier" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Supplier_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Suppliers" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label9" runat="server" Text="From" />
            <uc:SupplierCheckList ID="FromCode" runat="server" />
            <telerik:RadTextBox ID="FromTitle" runat="server" />
            <asp:Label ID="Label10" runat="server" Text="To" />
            <uc:SupplierCheckList ID="ToCode" runat="server" />
            <telerik:RadTextBox ID="ToTitle" runat="server" />
            <asp:Label ID="Label13" runat="server" Text="From Date" />
            <telerik:RadDatePicker ID="FromDate" runat="server" />
            <asp:Label ID="Label15" runat="server" Text="To Date" />
            <telerik:RadDatePicker ID="ToDate" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
