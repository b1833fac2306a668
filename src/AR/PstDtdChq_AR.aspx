<%@ Page Title="Post Dated Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PstDtdChq_AR.aspx.cs" Inherits="alroRex.AR.PstDtdChq_AR" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/BankCheckList.ascx" TagPrefix="uc" TagName="BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // A click on a row keeps its code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= PstDtdChq_code.ClientID %>').value = row.cells[0].innerText;
        }
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <asp:HiddenField ID="PstDtdChq_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="PstDtdChq_Grid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="PstDtdChq_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="APC_CHQ_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="APC_CHQ_CODE" UniqueName="APC_CHQ_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="BNK_NAME" UniqueName="BNK_NAME" HeaderText="Bank" />
                    <telerik:GridBoundColumn DataField="APC_CHQ_NO" UniqueName="APC_CHQ_NO" HeaderText="Cheque No" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="APC_AMT" UniqueName="APC_AMT" HeaderText="Amount" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <telerik:RadTextBox ID="txt_Code" runat="server" MaxLength="20" ReadOnly="true" /><br />
        <asp:Label ID="Label1" runat="server" Text="Bank" />
        <uc:BankCheckList ID="BankCheckList" runat="server" />
        <telerik:RadTextBox ID="BnkTitle" runat="server" ReadOnly="true" /><br />
        <asp:Label ID="Label4" runat="server" Text="Cheque No" />
        <telerik:RadTextBox ID="bnk_chqno" runat="server" ReadOnly="true" /><br />
        <asp:Label ID="Label8" runat="server" Text="Date" />
        <telerik:RadDatePicker ID="Date" runat="server" Enabled="false" /><br />
        <asp:Label ID="Label2" runat="server" Text="Customer" />
        <uc:SupplierCheckList ID="SupplierCheckList" runat="server" /><br />
        <asp:Label ID="Label12" runat="server" Text="Amount" />
        <telerik:RadNumericTextBox ID="Amnt" runat="server" ReadOnly="true" />
    </telerik:RadAjaxPanel>
    <asp:HiddenField ID="Bank_code" runat="server" />
    <asp:HiddenField ID="Bank_title" runat="server" />
</asp:Content>
