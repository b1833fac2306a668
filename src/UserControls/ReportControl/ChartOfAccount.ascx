<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChartOfAccount.ascx.cs" Inherits="alroRex.UserControls.ReportControl.ChartOfAccount" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<asp:UpdatePanel ID="PanelAllocate1" runat="server">
    <ContentTemplate>
        <asp:RadioButtonList ID="RBAccountCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccountCode_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Accounts" Selected="True" />
            <asp:ListItem Value="1" Text="Account Range" />
        </asp:RadioButtonList>
        <asp:Label ID="lblFrom" runat="server" Text="From" />
        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="To" />
        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:RadioButtonList ID="Rb1NatureOfAccount" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Text="All" Selected="True" />
    <asp:ListItem Value="1" Text="Asset" />
    <asp:ListItem Value="2" Text="Liability" />
    <asp:ListItem Value="3" Text="Income" />
    <asp:ListItem Value="4" Text="Expense" />
    <asp:ListItem Value="5" Text="Equity" />
</asp:RadioButtonList>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:CheckBox ID="CheckAcountCreated" runat="server" Text="Accounts created after" AutoPostBack="true" OnCheckedChanged="CheckAcountCreated_CheckedChanged" />
        <asp:TextBox ID="txtCal" runat="server" />
        <ajaxToolkit:CalendarExtender ID="Calendar1" runat="server" TargetControlID="txtCal" Format="dd-MM-yyyy" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:Label ID="Label1" runat="server" Text="Up to level" />
<telerik:RadNumericTextBox ID="Txt_Numeric" runat="server" Text="0" />
<asp:RadioButtonList ID="RBSortBy" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Text="Code" Selected="True" />
    <asp:ListItem Value="1" Text="Title" />
</asp:RadioButtonList>
<asp:RadioButtonList ID="RBStatus" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="00" Text="All" Selected="True" />
    <asp:ListItem Value="1" Text="Active" />
    <asp:ListItem Value="0" Text="Inactive" />
</asp:RadioButtonList>
<asp:RadioButtonList ID="RbType" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Text="All" Selected="True" />
    <asp:ListItem Value="1" Text="Group" />
    <asp:ListItem Value="2" Text="Detail" />
</asp:RadioButtonList>
<asp:RadioButtonList ID="RBCostCentre" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCostCentre_SelectedIndexChanged">
    <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
    <asp:ListItem Value="1" Text="Cost Centre Range" />
</asp:RadioButtonList>
<asp:Label ID="Label4" runat="server" Text="From" />
<uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
<asp:Label ID="Label5" runat="server" Text="To" />
<uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
<asp:CheckBox ID="CheckShow" runat="server" Text="Show cost centres" OnCheckedChanged="CheckBox1_CheckedChanged" />
