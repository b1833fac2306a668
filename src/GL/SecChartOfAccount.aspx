<%@ Page Title="Secondary Chart of Accounts" Language="C#" AutoEventWireup="true" CodeBehind="SecChartOfAccount.aspx.cs" Inherits="alroRex.GL.SecChartOfAccount" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Secondary Chart of Accounts</title>
</head>
<body>
    <script type="text/javascript">
        function HideLabel() { }
    </script>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div id="alert" runat="server" visible="false">
        <asp:Label ID="Message" runat="server" />
    </div>
    <asp:Panel ID="pnl_mst" runat="server">
        <uc:TopControl ID="TopControl" runat="server" />
        <asp:HiddenField ID="AccCodeMaster" runat="server" />
        <asp:TextBox ID="SecAccCode" runat="server" ReadOnly="true" />
        <asp:TextBox ID="SecAccTitle" runat="server" ReadOnly="true" />
        <cc:CustomButton ID="seccoa_dtl" runat="server" Text="Detail" OnClick="seccoa_dtl_Click" />
    </asp:Panel>
    <asp:Panel ID="pnl_createsecacc" runat="server" Visible="false">
        <uc:TopControl ID="TC_new" runat="server" />
        <asp:HiddenField ID="HiddenField2" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <cc:CustomButton ID="CustomButton1" runat="server" Text="Create" />
    </asp:Panel>
    <asp:Panel ID="pnl_dtl" runat="server" Visible="false">
        <uc:TopControl ID="TC_dtl" runat="server" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:GridView ID="scoa_dtl" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="SD_SECACC_CODE" HeaderText="Account Code" />
                <asp:BoundField DataField="SD_TITLE" HeaderText="Title" />
                <asp:BoundField DataField="SD_LVL" HeaderText="Level" />
                <asp:BoundField DataField="SD_TYPE" HeaderText="Type" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</form>
</body>
</html>
