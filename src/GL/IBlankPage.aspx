<%@ Page Title="General Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBlankPage.aspx.cs" Inherits="alroRex.GL.IBlankPage" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="welcomenote" runat="server" Text="WELCOME TO GENERAL LEDGER" /></h3>
    <span id="lblmsg" runat="server" class="message" visible="false"></span>
</asp:Content>
