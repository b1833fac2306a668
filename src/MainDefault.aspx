<%@ Page Title="alroRex" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="MainDefault.aspx.cs" Inherits="alroRex.MainDefault" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <iframe id="ifModules" name="ifModules" runat="server" src="GL/IBlankPage.aspx" style="width: 100%; height: 600px; border: 0"></iframe>
</asp:Content>
