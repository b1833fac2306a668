<%@ Page Title="List Of Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfCheques.aspx.cs" Inherits="alroRex.GL.ListOfCheques" %>
<%@ Register Src="~/UserControls/CheckLists/COA_BankCheckList.ascx" TagPrefix="uc" TagName="COA_BankCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="Fromlbl" runat="server" Text="From Bank" />
        <uc:COA_BankCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
        <asp:Label ID="Tolbl" runat="server" Text="To Bank" />
        <uc:COA_BankCheckList ID="ChartOfAccountCheckListTo" runat="server" />
    </div>
    <div>
        <asp:Label ID="LabelFrom" runat="server" Text="From" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="LabelTo" runat="server" Text="To" />
        <telerik:RadDatePicker ID="ToDate" runat="server" />
    </div>
    <div>
        <asp:CheckBox ID="CBACTitle" runat="server" Text="Account Title" />
        <asp:CheckBox ID="CBPayee" runat="server" Text="Payee" />
        <asp:RadioButtonList ID="RBAppCheq" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Approved" />
            <asp:ListItem Value="2" Text="Unapproved" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RBWHTAmnt" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Without Tax" />
            <asp:ListItem Value="2" Text="With Tax" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RBCHeque" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="Issued" Selected="True" />
            <asp:ListItem Value="1" Text="Cancelled" />
            <asp:ListItem Value="2" Text="All" />
        </asp:RadioButtonList>
    </div>
</asp:Content>
