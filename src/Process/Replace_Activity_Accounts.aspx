<%@ Page Title="Replace Activity Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Replace_Activity_Accounts.aspx.cs" Inherits="alroRex.Process.Replace_Activity_Accounts" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblAlert" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="labelaccount" runat="server" Text="Old A/c" />
    <uc:ChartOfAccountCheckList ID="COAO_CODE" runat="server" />
    <asp:TextBox ID="_txt_titleO" runat="server" ReadOnly="true" />
    <asp:Panel ID="NewPanel" runat="server">
        <asp:Label ID="labelnewaccount" runat="server" Text="New A/c" />
        <uc:ChartOfAccountCheckList ID="COAN_CODE" runat="server" />
        <asp:TextBox ID="_txt_titleN" runat="server" ReadOnly="true" />
    </asp:Panel>
    <asp:Panel ID="DatePanel" runat="server">
        <asp:Label ID="lblfromDate" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="lbltoDate" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
    </asp:Panel>
    <asp:Panel ID="VchtypePanel" runat="server">
        <asp:Label ID="labelvouchertype" runat="server" Text="Voucher Type" />
        <asp:DropDownList ID="ddlVchType" runat="server" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged" />
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Button ID="Ok" runat="server" Text="OK" OnClick="OkPop_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" OnClick="cancel_Click" />
    </asp:Panel>
</asp:Content>
