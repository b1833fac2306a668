<%@ Page Title="Setup" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBlankPage_Setup.aspx.cs" Inherits="alroRex.GL.IBlankPage_Setup" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="welcomenote" runat="server" Text="SETUP" /></h3>
    <span id="lblmsg" runat="server" class="message" visible="false"></span>
</asp:Content>
