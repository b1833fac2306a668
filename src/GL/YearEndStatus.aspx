<%@ Page Title="Year End Status" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="YearEndStatus.aspx.cs" Inherits="alroRex.GL.YearEndStatus" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCC_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="From" runat="server" Text="From" />
            <asp:TextBox ID="Fromtb" runat="server" Enabled="false" />
            <asp:Label ID="To" runat="server" Text="To" />
            <asp:TextBox ID="Totextb" runat="server" Enabled="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="Previewbtn" runat="server" Text="Preview" OnClick="Preview_Click" />
</asp:Content>
