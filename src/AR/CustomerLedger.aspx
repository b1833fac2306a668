<%@ Page Title="Customer Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CustomerLedger.aspx.cs" Inherits="alroRex.AR.CustomerLedger" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
        Customers
        <asp:RadioButtonList ID="RbCustomer" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbCustomer_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label9" runat="server" Text="From" />
        <uc:SupplierCheckList ID="FromCode" runat="server" />
        <telerik:RadTextBox ID="FromTitle" runat="server" ReadOnly="true" />
        <asp:Label ID="Label10" runat="server" Text="To" />
        <uc:SupplierCheckList ID="ToCode" runat="server" />
        <telerik:RadTextBox ID="ToTitle" runat="server" ReadOnly="true" />
        <asp:RadioButtonList ID="RBActive" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBActive_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Active" />
        </asp:RadioButtonList>
        <asp:CheckBox ID="CBCustomer" runat="server" Text="Each Customer On A New Page" />
        <asp:CheckBox ID="CBActivity" runat="server" Text="Customers With Activity" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
        Cost Centres
        <asp:RadioButtonList ID="Costcenter" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Costcenter_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label1" runat="server" Text="From" />
        <uc:CostOfCenterCheckList ID="FromCostOfCenterCheckList" runat="server" />
        <telerik:RadTextBox ID="titleFromCC" runat="server" ReadOnly="true" />
        <asp:Label ID="Label3" runat="server" Text="To" />
        <uc:CostOfCenterCheckList ID="ToCostOfCenterCheckList" runat="server" />
        <telerik:RadTextBox ID="titleToCC" runat="server" ReadOnly="true" />
    </ContentTemplate></asp:UpdatePanel>
    From Date <telerik:RadDatePicker ID="FromDate" runat="server" />
    To Date <telerik:RadDatePicker ID="ToDate" runat="server" />
    <asp:Label ID="lblDataEntr" runat="server" Text="Data Entered In" />
    <telerik:RadComboBox ID="ddl_ValDE" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="Show Report In" />
    <telerik:RadComboBox ID="ddl_ValSR" runat="server" />
    <asp:CheckBox ID="CBTransactionType" runat="server" Text="Transaction Type" />
    <asp:CheckBox ID="CBDocNum" runat="server" Text="Document No" />
    <asp:CheckBox ID="CBValueSaleTax" runat="server" Text="Value Excluding Sales Tax" />
    <asp:CheckBox ID="CBInvoice" runat="server" Text="Invoice" />
    <asp:CheckBox ID="CBWHT" runat="server" Text="Tax Withheld" />
    <asp:CheckBox ID="CBDiscount" runat="server" Text="Discount" />
    <asp:CheckBox ID="CBSaleTax" runat="server" Text="Sales Tax" />
    <asp:CheckBox ID="CBNetAmt" runat="server" Text="Net Amount" />
    <asp:CheckBox ID="CBFurtherTax" runat="server" Text="Further Tax" />
    <asp:CheckBox ID="CBSummary" runat="server" Text="Summary" AutoPostBack="true" OnCheckedChanged="CBSummary_CheckedChanged" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
</asp:Content>
