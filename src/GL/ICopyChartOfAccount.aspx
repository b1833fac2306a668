<%@ Page Title="Copy Chart of Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ICopyChartOfAccount.aspx.cs" Inherits="alroRex.GL.ICopyChartOfAccount" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="SecCOA" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="AccountTitle" runat="server" />
    <asp:UpdatePanel ID="msglbl" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanl"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="UpdatePanl" runat="server">
        <ContentTemplate>
            <asp:Panel ID="Panel1" runat="server">
                <asp:Label ID="lbl_Code" runat="server" Text="Source Account" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="Title" />
                <telerik:RadTextBox ID="src_desc" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Panel2" runat="server">
                <asp:Label ID="Label2" runat="server" Text="Destination Account" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList1" runat="server" />
                <asp:Label ID="Label3" runat="server" Text="Title" />
                <telerik:RadTextBox ID="trgt_desc" runat="server" ReadOnly="true" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="MainPnl"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdatePanel ID="MainPnl" runat="server">
        <ContentTemplate>
            <telerik:RadButton ID="btn_ok" runat="server" Text="Copy" OnClick="btn_ok_Click" />
            <telerik:RadButton ID="btn_cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="popupDelete" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelDeletion" runat="server" Visible="false">
                <span id="lbluser" runat="server"></span>
                <cc:CustomButton ID="Top_Delete_Yes" runat="server" Text="Yes" OnClick="Top_Delete_Yes_Click" />
                <cc:CustomButton ID="Top_Delete_Cancel" runat="server" Text="No" OnClick="Top_Delete_Cancel_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
