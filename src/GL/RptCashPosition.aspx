<%@ Page Title="Cash/Bank Position" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="RptCashPosition.aspx.cs" Inherits="alroRex.GL.CashBankPosition" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="PrintButton" runat="server" Text="Print" OnClick="PrintButton_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="LblCode" runat="server" Text="From" />
        <uc:ChartOfAccountCheckList ID="FromCOACode" runat="server" />
        <asp:TextBox ID="FromAccTitle" runat="server" />
        <asp:Label ID="LblTo" runat="server" Text="To" />
        <uc:ChartOfAccountCheckList ID="ToCOde" runat="server" />
        <asp:TextBox ID="ToCOATitle" runat="server" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCC_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
                <asp:ListItem Value="1" Text="Cost Centre Range" />
            </asp:RadioButtonList>
            <asp:Label ID="From" runat="server" Text="From" />
            <uc:CostOfCenterCheckList ID="COCFrom" runat="server" />
            <asp:TextBox ID="titleFromCC" runat="server" />
            <asp:Label ID="To" runat="server" Text="To" />
            <uc:CostOfCenterCheckList ID="COCTo" runat="server" />
            <asp:TextBox ID="titleToCC" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <div>
        <asp:Label ID="Label1" runat="server" Text="From" />
        <telerik:RadDatePicker ID="FromDate" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="To" />
        <telerik:RadDatePicker ID="ToDate" runat="server" />
        <asp:RadioButtonList ID="RBPosted" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="Both" Selected="True" />
            <asp:ListItem Value="1" Text="Posted" />
            <asp:ListItem Value="0" Text="Unposted" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RBVerified" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="Both" Selected="True" />
            <asp:ListItem Value="1" Text="Verified" />
            <asp:ListItem Value="0" Text="Unverified" />
        </asp:RadioButtonList>
    </div>
    <div>
        <asp:Label ID="Footer" runat="server" Text="Footer" />
        <asp:TextBox ID="Footer1" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="2" />
        <asp:TextBox ID="Footer2" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="3" />
        <asp:TextBox ID="Footer3" runat="server" />
        <asp:Label ID="Label5" runat="server" Text="4" />
        <asp:TextBox ID="Footer4" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="5" />
        <asp:TextBox ID="Footer5" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="6" />
        <asp:TextBox ID="Footer6" runat="server" />
    </div>
    <div>
        <asp:Label ID="lblDataEntr" runat="server" Text="Currency of entry" />
        <asp:DropDownList ID="ddl_Currency" runat="server" />
        <asp:Label ID="Label8" runat="server" Text="Show in" />
        <asp:DropDownList ID="ddl_ShowData" runat="server" />
        <asp:RadioButtonList ID="RBNonZero" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Non-zero" />
        </asp:RadioButtonList>
        <asp:CheckBox ID="CheckBox" runat="server" Text="Without footers" AutoPostBack="true" OnCheckedChanged="CheckBox_CheckedChanged" />
    </div>
</asp:Content>
