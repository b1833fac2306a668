<%@ Page Title="Vouchers" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBlankPage_Voucher.aspx.cs" Inherits="alroRex.GL.IBlankPage_Voucher" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="welcomenote" runat="server" Text="VOUCHERS" /></h3>
    <span id="lblmsg" runat="server" class="message" visible="false"></span>
</asp:Content>
