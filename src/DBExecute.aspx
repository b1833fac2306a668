<%@ Page Title="Database Update" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="DBExecute.aspx.cs" Inherits="alroRex.DBExecute" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" Text="Database Update" /></h3>
    <p>
        <asp:Label ID="Label2" runat="server" Text="Run:" />
        <asp:LinkButton ID="UpgradeDB" runat="server" OnClick="lnkbtnUpgradeDB_Click">Upgrade Database</asp:LinkButton>
        | <asp:LinkButton ID="lnkbtnPks" runat="server" OnClick="lnkbtnPks_Click">Primary Keys</asp:LinkButton>
        | <asp:LinkButton ID="lnkbtnFks" runat="server" OnClick="lnkbtnFks_Click">Foreign Keys</asp:LinkButton>
        | <asp:LinkButton ID="lnkbtnViews" runat="server" OnClick="lnkbtnViews_Click">Views</asp:LinkButton>
        | <asp:LinkButton ID="lnkbtnIndexes" runat="server" OnClick="lnkbtnIndexes_Click">Indexes</asp:LinkButton>
        | <asp:LinkButton ID="lnkbtnSystemTable" runat="server" OnClick="lnkbtnSystemTable_Click">System Tables</asp:LinkButton>
    </p>
    <asp:TextBox ID="txtScript" runat="server" TextMode="MultiLine" Rows="10" Columns="90" />
    <p>
        <asp:Label ID="Label8" runat="server" Text="Skip failed script:" />
        <asp:ImageButton ID="lnkbtnSkip" runat="server" ImageUrl="~/Images/skip.png" AlternateText="Skip" OnClick="lnkbtnSkip_Click" />
        <asp:Label ID="Label9" runat="server" Text="Skipped script:" />
        <asp:Label ID="lblSkipScriptNo" runat="server" />
    </p>
    <p>
        <asp:Label ID="Label10" runat="server" Text="Skip failing scripts automatically:" />
        <asp:CheckBox ID="chkAutoSkip" runat="server" />
    </p>
    <table>
        <tr><td colspan="2"><asp:Label ID="Label4" runat="server" Text="Status" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="Last executed script:" /></td><td><asp:Label ID="lblLastScriptNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Successful up to:" /></td><td><asp:Label ID="lblSuccessUpto" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="Error in script:" /></td><td><asp:Label ID="lblErrorScriptNo" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Message:" /></td><td><asp:Label ID="lblMessage" runat="server" /></td></tr>
    </table>
</asp:Content>
