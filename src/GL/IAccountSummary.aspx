<%@ Page Title="Account Summary" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IAccountSummary.aspx.cs" Inherits="alroRex.GL.IAccountSummary" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Button ID="Search" runat="server" Text="Search" OnClick="Search_Click" />
        <asp:Button ID="PreviousButton" runat="server" Text="Previous" OnClick="PreviousButton_Click" />
        <asp:Button ID="Next" runat="server" Text="Next" OnClick="Next_Click" />
        <asp:Button ID="PrintButton" runat="server" Text="Print" OnClick="PrintButton_Click" />
    </div>
    <div>
        <asp:Label ID="LblCode" runat="server" Text="Account" />
        <uc:ChartOfAccountCheckList ID="COACode" runat="server" />
        <asp:Label ID="LblTitle" runat="server" Text="Title" />
        <asp:TextBox ID="COATitle" runat="server" ReadOnly="true" />
    </div>
    <div>
        <asp:Label ID="Label1" runat="server" Text="Posted" />
        <asp:RadioButtonList ID="RBPost" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="Posted" />
            <asp:ListItem Value="0" Text="Unposted" />
            <asp:ListItem Value="2" Text="Both" Selected="True" />
        </asp:RadioButtonList>
        <asp:Label ID="Label2" runat="server" Text="Verified" />
        <asp:RadioButtonList ID="RBVerified" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="Verified" />
            <asp:ListItem Value="0" Text="Unverified" />
            <asp:ListItem Value="2" Text="Both" Selected="True" />
        </asp:RadioButtonList>
        <asp:Label ID="Label3" runat="server" Text="Currency" />
        <asp:DropDownList ID="ddl_Currency" runat="server" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCC_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
                <asp:ListItem Value="1" Text="Cost Centre Range" />
            </asp:RadioButtonList>
            <asp:Label ID="From" runat="server" Text="From" />
            <uc:CostOfCenterCheckList ID="COCFrom" runat="server" />
            <asp:TextBox ID="titleFromCC" runat="server" ReadOnly="true" />
            <asp:Label ID="To" runat="server" Text="To" />
            <uc:CostOfCenterCheckList ID="COCTo" runat="server" />
            <asp:TextBox ID="titleToCC" runat="server" ReadOnly="true" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadGrid ID="AccGrid" runat="server" AllowPaging="true" PageSize="50" AutoGenerateColumns="false" OnNeedDataSource="AccGrid_NeedDataSource">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="CL_PER" UniqueName="CL_PER" HeaderText="Period" />
                <telerik:GridBoundColumn DataField="CL_TITLE" UniqueName="CL_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="DEBIT" UniqueName="DEBIT" HeaderText="Debit" DataFormatString="{0:N2}" />
                <telerik:GridBoundColumn DataField="CREDIT" UniqueName="CREDIT" HeaderText="Credit" DataFormatString="{0:N2}" />
                <telerik:GridBoundColumn DataField="BALANCE" UniqueName="BALANCE" HeaderText="Balance" DataFormatString="{0:N2}" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
