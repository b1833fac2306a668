<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ForgotPassword.aspx.cs" Inherits="alroRex.ForgotPassword" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Forgot Password</title>
    <link href="Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnClick">
        <div class="login">
            <h2>Forgot Password</h2>
            <div>Login ID</div>
            <asp:TextBox ID="txtLogin" runat="server" />
            <input id="txtPassword" runat="server" type="password" visible="false" />
            <div><asp:Label ID="lblMessage" runat="server" CssClass="message" Visible="false" /></div>
            <asp:Button ID="btnClick" runat="server" Text="Reset Password" OnClick="btnClick_Click" />
            <p>
                <asp:LinkButton ID="btnSignIn" runat="server" OnClick="btnSignIn_Click">Reset password of the signed-in user</asp:LinkButton>
                | <a href="Login.aspx">Sign In</a>
            </p>
        </div>
    </form>
</body>
</html>
