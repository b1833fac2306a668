<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="error_page.aspx.cs" Inherits="alroRex.Error.errorpage" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Error</title>
    <link href="../Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div class="login">
            <h2>Error</h2>
            <p>An error occurred while processing your request.</p>
            <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">Home</asp:LinkButton>
            |
            <asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">Sign In</asp:LinkButton>
        </div>
    </form>
</body>
</html>
