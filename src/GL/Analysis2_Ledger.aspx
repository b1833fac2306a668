<%@ Page Title="Analysis 2 Wise-Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Analysis2_Ledger.aspx.cs" Inherits="alroRex.GL.Analysis2_Ledger" %>
<%@ Register Src="~/UserControls/ReportControl/Analysis_Ledger.ascx" TagPrefix="uc" TagName="Analysis_Ledger" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <uc:Analysis_Ledger ID="Analysis_Ledger" runat="server" />
</asp:Content>
