<%@ Page Title="Period End" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PeriodEnd.aspx.cs" Inherits="alroRex.GL.PeriodEnd" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Company" />
    <asp:DropDownList ID="ddlCompany" runat="server" />
    <asp:RadioButtonList ID="RbPeriodEnd" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Text="Temporary" Selected="True" />
        <asp:ListItem Value="1" Text="Permanent" />
        <asp:ListItem Value="2" Text="Cancel" />
    </asp:RadioButtonList>
    <cc:CustomButton ID="btnok" runat="server" Text="OK" OnClick="btnok_Click" />
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Panel ID="AlertPanel" runat="server" style="display:none">
            <asp:Label ID="lblAlert" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:Panel ID="ConfirmPanel" runat="server" style="display:none">
            <asp:Label ID="lblAlert1" runat="server" />
            <asp:Button ID="btnYes" runat="server" Text="Yes" OnClick="btnYes_Click" />
            <asp:Button ID="btnNo" runat="server" Text="No" OnClientClick="this.parentNode.style.display = 'none'; return false;" />
        </asp:Panel>
    </telerik:RadAjaxPanel>
    <script type="text/javascript">
        // The page's alert (showAlert) and its confirmation (Alert1) are the panels above.
        function showAlert() { document.getElementById('<%= AlertPanel.ClientID %>').style.display = 'block'; }
        function Alert1() { document.getElementById('<%= ConfirmPanel.ClientID %>').style.display = 'block'; }
    </script>
</asp:Content>
