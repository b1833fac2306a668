<%@ Page Title="Change Period" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IChangePeriod.aspx.cs" Inherits="alroRex.GL.IChangePeriod" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="desg_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlDetail" runat="server">
        <asp:Panel ID="userblock" runat="server">
            <asp:Label ID="lblUser" runat="server" Text="User" />
            <asp:DropDownList ID="ddlUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUser_SelectedIndexChanged" />
        </asp:Panel>
        <asp:Panel ID="yearblock" runat="server">
        <table>
            <tr><td><asp:Label ID="lblCurrentyr" runat="server" Text="Current Year" /></td><td><asp:TextBox ID="txtCurrYr" runat="server" /></td>
                <td><asp:Label ID="lblChangeyr" runat="server" Text="Change Year" /></td><td><asp:DropDownList ID="ddlChangeyr" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCurrPer" runat="server" Text="Current Period" /></td><td><asp:TextBox ID="txtCurrPer" runat="server" /></td>
                <td><asp:Label ID="lblChangePr" runat="server" Text="Change Period" /></td><td><asp:DropDownList ID="ddlChangepr" runat="server" /></td></tr>
        </table>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelCancel" runat="server" Visible="false">
        <span id="lblCncl" runat="server">Your year and period are changed. Press OK to reload the module.</span>
        <cc:CustomButton ID="btn_oky" runat="server" Text="OK" OnClick="btn_oky_Click" />
    </asp:Panel>
</asp:Content>
