<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="alroRex.ChangePassword" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Change Password</title>
    <link href="Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnChange">
        <div class="login">
            <h2>Change Password</h2>
            <div>Login ID</div>
            <asp:TextBox ID="txtLogin" runat="server" />
            <div>Old Password</div>
            <input id="txtOldPassword" runat="server" type="password" />
            <div>New Password</div>
            <input id="txtNewPassword" runat="server" type="password" />
            <div><asp:Label ID="lblMessage" runat="server" CssClass="message" /></div>
            <asp:Button ID="btnChange" runat="server" Text="Change Password" OnClick="btnChange_Click" />
            <p><a href="Login.aspx">Sign In</a></p>
        </div>
    </form>
</body>
</html>
