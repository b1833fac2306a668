<%@ Page Title="Report" Language="C#" AutoEventWireup="true" CodeBehind="ReportViewer.aspx.cs" Inherits="alroRex.ReportViewer" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblMessage" runat="server" />
    </form>
</body>
</html>
