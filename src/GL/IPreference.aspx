<%@ Page Title="Preference" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IPreference.aspx.cs" Inherits="alroRex.GL.IPreference" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
            <table>
                <tr>
                    <td>
                        <telerik:RadTreeView ID="RadTreeView2" runat="server" OnNodeExpand="RadTreeView2_NodeExpand" OnNodeClick="RadTreeView2_NodeClick" OnNodeCollapse="RadTreeView2_NodeCollapse" />
                    </td>
                    <td>
                        <asp:Label ID="lbltitle" runat="server" Visible="false" Enabled="false" />
                        <asp:CheckBox ID="chk" runat="server" Visible="false" Enabled="false" AutoPostBack="true" OnCheckedChanged="chk_CheckedChanged" />
                        <asp:TextBox ID="txt" runat="server" Visible="false" Enabled="false" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
