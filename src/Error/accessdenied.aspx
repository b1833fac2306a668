<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="access_denied.aspx.cs" Inherits="alroRex.Error.accessdenied" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Access Denied</title>
    <link href="../Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="login">
            <h2>Access Denied</h2>
            <p>You are not allowed to open this page.</p>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Home</asp:LinkButton>
            |
            <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Sign In</asp:LinkButton>
        </div>
    </form>
</body>
</html>
