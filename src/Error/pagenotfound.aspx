<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="page_not_found.aspx.cs" Inherits="alroRex.Error.pagenotfound" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Page Not Found</title>
    <link href="../Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="login">
            <h2>Page Not Found</h2>
            <p>The page you asked for does not exist.</p>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Home</asp:LinkButton>
            |
            <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Sign In</asp:LinkButton>
        </div>
    </form>
</body>
</html>
