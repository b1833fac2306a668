<%@ Page Title="List Of Receipts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfReceipts.aspx.cs" Inherits="alroRex.AR.ListOfReceipts" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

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
    <asp:RadioButtonList ID="RbSelect" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Text="Customer-wise" Selected="True" />
        <asp:ListItem Value="1" Text="Date-wise" />
    </asp:RadioButtonList>
    <asp:Panel ID="pnlDate" runat="server">
        <asp:Label ID="from" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="to" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
        <cc:CustomAspCheckBox ID="chkBAL" runat="server" Text="Balance" />
        <asp:RadioButtonList ID="RbReceipt" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Cash" />
            <asp:ListItem Value="2" Text="Bank" />
        </asp:RadioButtonList>
    </asp:Panel>
    <asp:Panel ID="pnlSupplier" runat="server">
        <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoReport_OnSelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Customers" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="from2" runat="server" Text="From" />
        <uc:SupplierCheckList ID="frmSupplierChkList" runat="server" />
        <asp:TextBox ID="frmSupplierTxt" runat="server" />
        <asp:Label ID="to2" runat="server" Text="To" />
        <uc:SupplierCheckList ID="toSupplierChkList" runat="server" />
        <asp:TextBox ID="toSupplierTxt" runat="server" />
    </asp:Panel>
    <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
    <telerik:RadComboBox ID="ddl_Currency" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
</asp:Content>
