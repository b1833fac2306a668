<%@ Page Title="Period End Status" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PeriodEndStatus.aspx.cs" Inherits="alroRex.GL.PeriodEndStatus" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCC_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="Current Year" Selected="True" />
                <asp:ListItem Value="1" Text="Year" />
            </asp:RadioButtonList>
            <asp:TextBox ID="YearTb" runat="server" Enabled="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="Previewbtn" runat="server" Text="Preview" OnClick="Previewbtn_Click" />
</asp:Content>
