<%@ Page Title="List Of Cancelled Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfCancelledCheques.aspx.cs" Inherits="alroRex.AP.ListOfCancelledCheques" %>
<%@ Register Src="~/UserControls/CheckLists/COA_BankCheckList.ascx" TagPrefix="uc" TagName="COA_BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlBankAcc" runat="server">
        <asp:Label ID="from1" runat="server" Text="From Bank" />
        <uc:COA_BankCheckList ID="frmBankChekList" runat="server" />
        <asp:Label ID="to1" runat="server" Text="To Bank" />
        <uc:COA_BankCheckList ID="toBankChekList" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlDate" runat="server">
        <asp:Label ID="from" runat="server" Text="From" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="to" runat="server" Text="To" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlSupplier" runat="server">
        <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoReport_OnSelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Suppliers" Selected="True" />
            <asp:ListItem Value="1" Text="Supplier Range" />
        </asp:RadioButtonList>
        <asp:Label ID="from2" runat="server" Text="From Supplier" />
        <uc:SupplierCheckList ID="frmSupplierChkList" runat="server" />
        <asp:TextBox ID="frmSupplierTxt" runat="server" ReadOnly="true" Enabled="false" />
        <asp:Label ID="to2" runat="server" Text="To Supplier" />
        <uc:SupplierCheckList ID="toSupplierChkList" runat="server" />
        <asp:TextBox ID="toSupplierTxt" runat="server" ReadOnly="true" Enabled="false" />
    </asp:Panel>
</asp:Content>
