<%@ Page Title="Calendar" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Calendar.aspx.cs" Inherits="alroRex.GL.Calendar" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="DescriptionValue" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnlDetailNeww" runat="server">
        <asp:Label ID="lblComp" runat="server" Text="Company" />
        <asp:TextBox ID="txtComp" runat="server" />
        <asp:HiddenField ID="hdntocheck" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Current Year" />
        <asp:DropDownList ID="ddlCurrYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrYear_SelectedIndexChanged" />
        <asp:Label ID="Label2" runat="server" Text="Display Year" />
        <asp:DropDownList ID="ddlDisYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDisYear_SelectedIndexChanged" />
        <asp:Label ID="Label3" runat="server" Text="Year Format" />
        <asp:TextBox ID="txtYearFormat" runat="server" />
        <table>
        <tr>
            <th><asp:Label ID="Label5" runat="server" Text="Period" /></th>
            <th><asp:Label ID="Label6" runat="server" Text="Month" /></th>
            <th><asp:Label ID="Label7" runat="server" Text="Start Date" /></th>
            <th><asp:Label ID="Label8" runat="server" Text="End Date" /></th>
        </tr>
        <tr>
            <td><asp:Label ID="lblP1" runat="server" Text="Period 1" /></td>
            <td><asp:DropDownList ID="ddlM1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlM1_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="-Select-" />
                <asp:ListItem Value="1" Text="January" />
                <asp:ListItem Value="2" Text="February" />
                <asp:ListItem Value="3" Text="March" />
                <asp:ListItem Value="4" Text="April" />
                <asp:ListItem Value="5" Text="May" />
                <asp:ListItem Value="6" Text="June" />
                <asp:ListItem Value="7" Text="July" />
                <asp:ListItem Value="8" Text="August" />
                <asp:ListItem Value="9" Text="September" />
                <asp:ListItem Value="10" Text="October" />
                <asp:ListItem Value="11" Text="November" />
                <asp:ListItem Value="12" Text="December" />
            </asp:DropDownList></td>
            <td><asp:TextBox ID="txtStart1" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd1" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP2" runat="server" Text="Period 2" /></td>
            <td><asp:TextBox ID="txtM2" runat="server" /></td>
            <td><asp:TextBox ID="txtStart2" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd2" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP3" runat="server" Text="Period 3" /></td>
            <td><asp:TextBox ID="txtM3" runat="server" /></td>
            <td><asp:TextBox ID="txtStart3" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd3" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP4" runat="server" Text="Period 4" /></td>
            <td><asp:TextBox ID="txtM4" runat="server" /></td>
            <td><asp:TextBox ID="txtStart4" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd4" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP5" runat="server" Text="Period 5" /></td>
            <td><asp:TextBox ID="txtM5" runat="server" /></td>
            <td><asp:TextBox ID="txtStart5" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd5" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP6" runat="server" Text="Period 6" /></td>
            <td><asp:TextBox ID="txtM6" runat="server" /></td>
            <td><asp:TextBox ID="txtStart6" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd6" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP7" runat="server" Text="Period 7" /></td>
            <td><asp:TextBox ID="txtM7" runat="server" /></td>
            <td><asp:TextBox ID="txtStart7" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd7" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP8" runat="server" Text="Period 8" /></td>
            <td><asp:TextBox ID="txtM8" runat="server" /></td>
            <td><asp:TextBox ID="txtStart8" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd8" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP9" runat="server" Text="Period 9" /></td>
            <td><asp:TextBox ID="txtM9" runat="server" /></td>
            <td><asp:TextBox ID="txtStart9" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd9" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP10" runat="server" Text="Period 10" /></td>
            <td><asp:TextBox ID="txtM10" runat="server" /></td>
            <td><asp:TextBox ID="txtStart10" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd10" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP11" runat="server" Text="Period 11" /></td>
            <td><asp:TextBox ID="txtM11" runat="server" /></td>
            <td><asp:TextBox ID="txtStart11" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd11" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblP12" runat="server" Text="Period 12" /></td>
            <td><asp:TextBox ID="txtM12" runat="server" /></td>
            <td><asp:TextBox ID="txtStart12" runat="server" /></td>
            <td><asp:TextBox ID="txtEnd12" runat="server" /></td>
        </tr>
        </table>
    </asp:Panel>
</asp:Content>
