<%@ Page Title="List Of Cancelled Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfCancelledCheques.aspx.cs" Inherits="alroRex.GL.ListOfCancelledCheques" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="Fromlbl" runat="server" Text="From Bank" />
        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
        <asp:Label ID="Tolbl" runat="server" Text="To Bank" />
        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
    </div>
    <div>
        <asp:Label ID="LabelFrom" runat="server" Text="From" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="LabelTo" runat="server" Text="To" />
        <telerik:RadDatePicker ID="ToDate" runat="server" />
    </div>
</asp:Content>
