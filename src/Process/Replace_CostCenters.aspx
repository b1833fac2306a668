<%@ Page Title="Replace Cost Centres" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Replace_CostCenters.aspx.cs" Inherits="alroRex.Process.Replace_CostCenters" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    Old Cost Centre
    <uc:CostOfCenterCheckList ID="CCO_CODE" runat="server" />
    <asp:TextBox ID="txtTitleO" runat="server" ReadOnly="true" />
    <asp:Panel ID="NewPanel" runat="server">
        New Cost Centre
        <uc:CostOfCenterCheckList ID="CCN_CODE" runat="server" />
        <asp:TextBox ID="txtTitleN" runat="server" ReadOnly="true" />
    </asp:Panel>
    <asp:Panel ID="AccountPanel" runat="server">
        <asp:RadioButtonList ID="rdbAccSel" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbAccSel_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Accounts" Selected="True" />
            <asp:ListItem Value="1" Text="Account Range" />
        </asp:RadioButtonList>
        <asp:Label ID="lblAccountCodeFr" runat="server" Text="From Account" />
        <uc:ChartOfAccountCheckList ID="txtAccountCodeFrom" runat="server" />
        <asp:TextBox ID="txtAccFr" runat="server" ReadOnly="true" />
        <asp:Label ID="lblAccountCodeTo" runat="server" Text="To Account" />
        <uc:ChartOfAccountCheckList ID="txtAccountCodeTo" runat="server" />
        <asp:TextBox ID="txtAccTo" runat="server" ReadOnly="true" />
    </asp:Panel>
    <asp:Panel ID="DatePanel" runat="server">
        <asp:Label ID="lblfromDate" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="lbltoDate" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Button ID="Ok" runat="server" Text="OK" OnClick="OkPop_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" OnClick="cancel_Click" />
    </asp:Panel>
</asp:Content>
