<%@ Page Title="Knock off tracking Amount" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="KnockOffAmountTracking.aspx.cs" Inherits="alroRex.GL.KnockOffAmountTracking" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:HiddenField ID="AccountCode" runat="server" />
                <asp:HiddenField ID="HiddenField2" runat="server" />
                <asp:HiddenField ID="HiddenField3" runat="server" />
                <asp:HiddenField ID="SecCOA" runat="server" />
                <telerik:RadGrid ID="VchrTypeGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="VouchrType_Discrete_NeedDataSource" OnSelectedIndexChanged="grid_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VT_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:CheckBox ID="chk_References" runat="server" Text="Show References" />
            <asp:Label ID="Label1" runat="server" Text="From Period" />
            <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="To Period" />
            <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Panel ID="AccCode" runat="server">
            <asp:Label ID="lblFrom" runat="server" Text="From Account" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" />
            <asp:Label ID="lblTo" runat="server" Text="To Account" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txtTo_title" runat="server" />
        </asp:Panel>
    </telerik:RadAjaxPanel>
</asp:Content>
