<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TopControl.ascx.cs" Inherits="alroRex.UserControls.TopControl" %>
<%@ Register TagPrefix="cc" Namespace="alroRex.UserControls.CustomDrivedControls" Assembly="alroRex" %>

<asp:Panel ID="Panel1" runat="server">
    <cc:CustomButton ID="Top_Refresh" runat="server" Text="Refresh" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="_save" runat="server" Text="Save" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Clear" runat="server" Text="Clear" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_AddNew" runat="server" Text="Add New" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_View" runat="server" Text="View" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_New" runat="server" Text="New" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Edit" runat="server" Text="Edit" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Delete" runat="server" Text="Delete" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Save" runat="server" Text="Save" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Undo" runat="server" Text="Undo" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Post" runat="server" Text="Post" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Close" runat="server" Text="Close" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Cancel" runat="server" Text="Cancel" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_CancelConfirm" runat="server" Text="Cancel" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Process" runat="server" Text="Process" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Reverse" runat="server" Text="Reverse" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Verify" runat="server" Text="Verify" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_unVerify" runat="server" Text="Unverify" OnClick="TopPanel_General_Click" />
</asp:Panel>
<span id="lbluser" runat="server"></span>
<asp:Panel ID="PanelDeletion" runat="server" Visible="false">
    <cc:CustomButton ID="Top_Delete_Yes" runat="server" Text="Yes" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Delete_Cancel" runat="server" Text="No" OnClick="TopPanel_General_Click" />
</asp:Panel>
<asp:Panel ID="PanelCancel" runat="server" Visible="false">
    <span id="lblCncl" runat="server"></span>
    <cc:CustomButton ID="Top_Cancel_Yes" runat="server" Text="Yes" OnClick="TopPanel_General_Click" />
    <cc:CustomButton ID="Top_Cancel_Cancel" runat="server" Text="No" OnClick="TopPanel_General_Click" />
</asp:Panel>
