<%@ Page Title="Secondary Chart of Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Secondary_COA.aspx.cs" Inherits="alroRex.Secondary_COA" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= AccountCode.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="SecTitle" runat="server" />
    <asp:HiddenField ID="AccCode" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="Seccoa_dtl" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AllowCustomPaging="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="SM_SECCOA_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="SM_SECCOA_CODE" UniqueName="SM_SECCOA_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="SM_TITLE" UniqueName="SM_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="SM_RPTTITLE" UniqueName="SM_RPTTITLE" HeaderText="Report Title" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_detail" runat="server" Text="Detail" OnClick="btn_detail_Click" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Panel ID="scoa_pnl" runat="server">
            <asp:Label ID="lbl_Code" runat="server" Text="Code" />
            <asp:Label ID="Label3" runat="server" Text="*" />
            <telerik:RadTextBox ID="seccoa_code" runat="server" MaxLength="50" ReadOnly="true" />
            <asp:Label ID="Label1" runat="server" Text="Title" />
            <asp:Label ID="Label2" runat="server" Text="*" />
            <telerik:RadTextBox ID="seccoa_title" runat="server" MaxLength="200" ReadOnly="true" />
            <asp:Label ID="Label4" runat="server" Text="Report Title" />
            <telerik:RadTextBox ID="rpt_title" runat="server" MaxLength="200" ReadOnly="true" />
        </asp:Panel>
    </telerik:RadAjaxPanel>
</asp:Content>
