<%@ Page Title="Chart Of Account" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBlank.aspx.cs" Inherits="alroRex.IBlank" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="welcomenote" runat="server" Text="WELCOME" /></h3>
</asp:Content>
