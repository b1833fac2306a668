<%@ Page Title="Analysis Wise Report" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="AnalysisWiseReport_3.aspx.cs" Inherits="alroRex.GL.AnalysisWiseReport_3" %>
<%@ Register Src="~/UserControls/ReportControl/AnalysisWiseReports.ascx" TagPrefix="uc" TagName="AnalysisWiseReports" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <uc:AnalysisWiseReports ID="AnalysisWiseReports" runat="server" />
</asp:Content>
