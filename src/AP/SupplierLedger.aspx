<%@ Page Title="Supplier Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SupplierLedger.aspx.cs" Inherits="alroRex.AP.SupplierLedger" %>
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
    <asp:Panel ID="Sup" runat="server">
        Suppliers
        <asp:RadioButtonList ID="SupRadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Sup_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="__lblFrom" runat="server" Text="From" />
        <uc:SupplierCheckList ID="SupplierCheckListFrom" runat="server" />
        <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" ReadOnly="true" />
        <asp:Label ID="lbl_To" runat="server" Text="To" />
        <uc:SupplierCheckList ID="SupplierCheckListTo" runat="server" />
        <telerik:RadTextBox ID="RadTxt__To" runat="server" ReadOnly="true" />
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        Cost Centres
        <asp:RadioButtonList ID="rdbCstCntr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbCstCntr_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label2" runat="server" Text="From" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
        <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" ReadOnly="true" />
        <asp:Label ID="Label4" runat="server" Text="To" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
        <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" ReadOnly="true" />
    </asp:Panel>
    <asp:Panel ID="slctpnl" runat="server">
        <asp:Label ID="Label5" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Crncy" runat="server">
        <asp:Label ID="DataEntrd" runat="server" Text="Data Entered In" />
        <telerik:RadComboBox ID="ddl_CurrencyDE" runat="server" />
        <asp:Label ID="ShwRptIn" runat="server" Text="Show Report In" />
        <telerik:RadComboBox ID="ddl_CurrencySR" runat="server" />
    </asp:Panel>
    <asp:Panel ID="showpnl" runat="server">
        <asp:CheckBox ID="TrnsctnType" runat="server" Text="Transaction Type" />
        <asp:CheckBox ID="DocNo" runat="server" Text="Document No" />
        <asp:CheckBox ID="ValExTax" runat="server" Text="Value Excluding Tax" />
        <asp:CheckBox ID="Dscnt" runat="server" Text="Discount" />
        <asp:CheckBox ID="CstCntrDesc" runat="server" Text="Cost Centre Description" />
        <asp:CheckBox ID="SalesTax" runat="server" Text="Sales Tax" />
        <asp:CheckBox ID="Ref" runat="server" Text="Reference" />
        <asp:CheckBox ID="VchrTypeInfo" runat="server" Text="Voucher Type Information" />
        <asp:CheckBox ID="ShwSTSPAmnt" runat="server" Text="Show STSP Amount" />
        <asp:CheckBox ID="ChkSummary" runat="server" Text="Summary" AutoPostBack="true" OnCheckedChanged="ChkSummary_OnCheckedChanged" />
        <asp:CheckBox ID="SupActvty" runat="server" Text="Suppliers With Activity" />
    </asp:Panel>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
</asp:Content>
