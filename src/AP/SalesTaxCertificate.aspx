<%@ Page Title="Sales Tax Certificate" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SalesTaxCertificate.aspx.cs" Inherits="alroRex.AP.SalesTaxCertificate" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoReport_OnSelectedIndexChanged">
        <asp:ListItem Value="0" Text="All Suppliers" Selected="True" />
        <asp:ListItem Value="1" Text="Range" />
    </asp:RadioButtonList>
    <uc:SupplierCheckList ID="frmSupplierChkList" runat="server" />
    <telerik:RadTextBox ID="frmSupplierTxt" runat="server" />
    <uc:SupplierCheckList ID="toSupplierChkList" runat="server" />
    <telerik:RadTextBox ID="toSupplierTxt" runat="server" />
    <telerik:RadComboBox ID="ddl_period" runat="server" />
    <telerik:RadComboBox ID="ddl_Year" runat="server" />
    <telerik:RadDatePicker ID="Date" runat="server" />
    <telerik:RadTextBox ID="CPRtxt" runat="server" />
    <asp:CheckBox ID="chkSTSP" runat="server" Text="Include suppliers without sales tax withheld" />
</asp:Content>
