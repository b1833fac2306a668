<%@ Page Title="Change Company" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="_Change.aspx.cs" Inherits="alroRex.GL._Change" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlDetail" runat="server">
        <table>
            <tr><td><asp:Label ID="lblUser" runat="server" Text="Current Company" /></td><td><asp:TextBox ID="coinfo" runat="server" ReadOnly="true" /></td></tr>
            <tr><td><asp:Label ID="lblCurrentyr" runat="server" Text="Change Company" /></td>
                <td><asp:DropDownList ID="colist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="colist_OnSelectedIndexChanged" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="PanelCancel" runat="server" Visible="false">
        <span id="Label3" runat="server">The company is changed. Press OK to reload the module.</span>
        <cc:CustomButton ID="CustomButton1" runat="server" Text="OK" OnClick="btn_oky_Click" />
    </asp:Panel>
    <asp:Panel ID="CreateYear" runat="server" Visible="false">
        <span id="Label4" runat="server">The company has no periods. Create the periods of the year:</span>
        <span id="Label2" runat="server">Year</span>
        <asp:DropDownList ID="currentYeardrp" runat="server" />
        <cc:CustomButton ID="changeYear" runat="server" Text="Create Periods" OnClick="changeYear_Click" />
    </asp:Panel>
</asp:Content>
