<%@ Page Title="Secondary COA Relation" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SecondaryCOARelation.aspx.cs" Inherits="alroRex.GL.SecondaryCOARelation" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ISecCOACheckList.ascx" TagPrefix="uc" TagName="ISecCOACheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <cc:CustomButton ID="PreviewBtn" runat="server" Text="Preview" OnClick="PreviewBtn_Click" />
    <asp:UpdatePanel ID="UpdatePanel" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBAccCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="LblCode" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="FromCOACode" runat="server" />
            <asp:TextBox ID="FromAccTitle" runat="server" />
            <asp:Label ID="LblTitle" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ToCOde" runat="server" />
            <asp:TextBox ID="ToCOATitle" runat="server" />
            <asp:RadioButtonList ID="RBSec" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBSec_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="From" runat="server" Text="From" />
            <uc:ISecCOACheckList ID="SecFrom" runat="server" />
            <asp:TextBox ID="SecFromCL" runat="server" />
            <asp:Label ID="To" runat="server" Text="To" />
            <uc:ISecCOACheckList ID="SecTo" runat="server" />
            <asp:TextBox ID="titleToSecCL" runat="server" />
            <asp:CheckBox ID="NoRelationSecCOA" runat="server" Text="Accounts without relation" AutoPostBack="true" OnCheckedChanged="NoRelationSecCOA_CheckedChanged" />
            <asp:CheckBox ID="NoRelationCOA" runat="server" Text="Secondary accounts without relation" AutoPostBack="true" OnCheckedChanged="NoRelationCOA_CheckedChanged" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
