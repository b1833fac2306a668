<%@ Page Title="Chart of Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ChartOfAccount.aspx.cs" Inherits="alroRex.GL.MainReports.ChartOfAccount" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="cc_frm_code" runat="server" />
    <asp:HiddenField ID="cc_frm_title" runat="server" />
    <asp:HiddenField ID="cc_to_code" runat="server" />
    <asp:HiddenField ID="cc_to_title" runat="server" />
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="AccountTitle" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="updatepnl" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBAccountCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccountCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Accounts" Selected="True" />
                <asp:ListItem Value="1" Text="Account Range" />
            </asp:RadioButtonList>
            <asp:Label ID="lblFrom" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <asp:Label ID="lblTo" runat="server" Text="To" />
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
            <asp:CheckBox ID="isChkAccCr" runat="server" Text="Accounts created after" AutoPostBack="true" OnCheckedChanged="isChkAccCr_CheckedChanged" />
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
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBCostCentre" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCostCentre_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
                <asp:ListItem Value="1" Text="Cost Centre Range" />
            </asp:RadioButtonList>
            <asp:Label ID="lblFromCC" runat="server" Text="From" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="Title" />
            <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" ReadOnly="true" />
            <asp:Label ID="lblToCC" runat="server" Text="To" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <asp:Label ID="Label3" runat="server" Text="Title" />
            <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" ReadOnly="true" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
