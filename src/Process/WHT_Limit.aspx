<%@ Page Title="Initialize Supplier Limits" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="WHT_Limit.aspx.cs" Inherits="alroRex.Process.WHT_Limit" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    Initialize the withholding-tax limits of the suppliers for the current year.
    <asp:Button ID="ok_btn" runat="server" Text="OK" OnClick="ok_btn_Click" />
    <asp:Button runat="server" Text="Cancel" OnClick="Unnamed_Click" />
</asp:Content>
