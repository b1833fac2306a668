<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IBlankPage_Payable.aspx.cs" Inherits="alroRex.GL.IBlankPage_Payable" %>

<!DOCTYPE html>
<html>
<head>
    <title>alroRex</title>
    <link href="../Styles/alroRex.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="welcomenote" runat="server" /></h3>
        <span id="lblmsg" runat="server" class="message" visible="false"></span>
    </form>
</body>
</html>
