<%@ Page Title="Cash/Bank Book" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CashBook.aspx.cs" Inherits="alroRex.GL.WebForm1" %>
<%@ Register Src="~/UserControls/CheckLists/COA_BankCheckList.ascx" TagPrefix="uc" TagName="COA_BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="PrintButton" runat="server" Text="Print" OnClick="PrintButton_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="LblCode" runat="server" Text="From" />
        <uc:COA_BankCheckList ID="FromCOACode" runat="server" />
        <asp:TextBox ID="FromAccTitle" runat="server" />
        <asp:Label ID="LblTitle" runat="server" Text="To" />
        <uc:COA_BankCheckList ID="ToCOde" runat="server" />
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
        <asp:Label ID="lblDataEntr" runat="server" Text="Currency of entry" />
        <asp:DropDownList ID="ddl_Currency" runat="server" />
        <asp:Label ID="lblShowReport" runat="server" Text="Show report in" />
        <asp:Panel ID="Panel1" runat="server">
            <asp:CheckBoxList ID="CurrencyList" runat="server" />
        </asp:Panel>
        <asp:CheckBox ID="ShowParty" runat="server" Text="Show party" />
        <asp:CheckBox ID="Actvty" runat="server" Text="Only accounts with activity" />
    </div>
</asp:Content>
