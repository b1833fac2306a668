<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="alroRex.Login" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex - Sign In</title>
    <link href="Styles/alroRex.css" rel="stylesheet" type="text/css" />
    <script src="Scripts/alroRex.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnSignIn">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div class="login">
            <h2>Sign In</h2>
            <div>Login ID</div>
            <asp:TextBox ID="txtLogin" runat="server" />
            <div>Password</div>
            <input id="txtPassword" runat="server" type="password" />
            <div><asp:Label ID="lblMessage" runat="server" CssClass="message" /></div>
            <asp:LinkButton ID="btnSignIn" runat="server" OnClick="btnSignIn_Click">Sign In</asp:LinkButton>
            <asp:LinkButton ID="btncreate" runat="server" OnClick="btncreate_Click" Visible="false">Update Database</asp:LinkButton>
            <p>
                <asp:LinkButton ID="linkbtn_forgotPass" runat="server" OnClick="linkbtn_forgotPass_Click">Forgot Password</asp:LinkButton>
                |
                <asp:LinkButton ID="linkbtn_changePass" runat="server" OnClick="linkbtn_changePass_Click">Change Password</asp:LinkButton>
            </p>
        </div>
    </form>
</body>
</html>
