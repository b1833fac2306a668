<%@ Page Title="Bank Deposits" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="BankDeposits.aspx.cs" Inherits="alroRex.GL.BankDeposits" %>
<%@ Register Src="~/UserControls/CheckLists/COA_BankCheckList.ascx" TagPrefix="uc" TagName="COA_BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="LblFrom" runat="server" Text="From Bank" />
        <uc:COA_BankCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
        <telerik:RadTextBox ID="RBCOAFrom" runat="server" />
        <asp:Label ID="LabelTo" runat="server" Text="To Bank" />
        <uc:COA_BankCheckList ID="ChartOfAccountCheckListTo" runat="server" />
        <telerik:RadTextBox ID="RBCOATo" runat="server" />
    </div>
    <div>
        <asp:Label ID="Label9" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="RDDateFrom" runat="server" />
        <asp:Label ID="Label10" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="RDDateTo" runat="server" />
    </div>
    <div>
        <asp:RadioButtonList ID="RbPosted" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="Both" Selected="True" />
            <asp:ListItem Value="1" Text="Posted" />
            <asp:ListItem Value="0" Text="Unposted" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RbVerify" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="Both" Selected="True" />
            <asp:ListItem Value="1" Text="Verified" />
            <asp:ListItem Value="0" Text="Unverified" />
        </asp:RadioButtonList>
    </div>
    <div>
        <asp:RadioButtonList ID="RbCCs" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbCCs_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
            <asp:ListItem Value="1" Text="Cost Centre Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label4" runat="server" Text="From Cost Centre" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
        <telerik:RadTextBox ID="RBCCFrom" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="To Cost Centre" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
        <telerik:RadTextBox ID="RBCCTo" runat="server" />
    </div>
    <div>
        <asp:Label ID="lblDataEntr" runat="server" Text="Data Entry Currency" />
        <telerik:RadComboBox ID="ddl_Currency" runat="server" />
        <asp:Label ID="lblShowReport" runat="server" Text="Show Report In" />
        <asp:Panel ID="Panel1" runat="server">
            <asp:CheckBoxList ID="ddl_Currency11" runat="server" />
        </asp:Panel>
    </div>
</asp:Content>
