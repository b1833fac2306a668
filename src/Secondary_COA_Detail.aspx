<%@ Page Title="Secondary Chart of Accounts Detail" Language="C#" AutoEventWireup="true" CodeBehind="GL/Secondary_COA_Detail_.aspx.cs" Inherits="alroRex.GL.Secondary_COA_Detail" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Secondary Chart of Accounts Detail</title>
</head>
<body>
    <script src="<%= ResolveUrl("~/Scripts/alroRex.js") %>" type="text/javascript"></script>
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= AccountCode.ClientID %>').value = '<%= Request.QueryString["Code"] %>';
            document.getElementById('<%= dtl_Acc_code.ClientID %>').value = row.cells[2].innerText;
            document.getElementById('<%= dtl_lvl.ClientID %>').value = row.cells[3].innerText;
        }
    </script>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="SecTitle" runat="server" />
    <asp:HiddenField ID="AccCode" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="HiddenField2" runat="server" />
    <asp:HiddenField ID="rdoitem" runat="server" />
    <asp:HiddenField ID="dtl_Acc_code" runat="server" />
    <asp:HiddenField ID="dtl_lvl" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
            <telerik:RadGrid ID="Seccoa_dtl" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                OnNeedDataSource="Seccoa_dtl_NeedDataSource" OnItemDataBound="Seccoa_dtl_ItemDataBound">
                <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
                <MasterTableView DataKeyNames="SD_SECACC_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE_Masked" HeaderText="Account Code" />
                        <telerik:GridBoundColumn DataField="SD_TITLE" UniqueName="SD_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SD_LVL" UniqueName="SD_LVL" HeaderText="Level" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SD_TYPE" UniqueName="SD_TYPE" HeaderText="Type" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
        <telerik:RadButton ID="btn_gen_next" runat="server" Text="Generate Next" OnClick="btn_gen_next_Click" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Secondary Chart" />
        <telerik:RadTextBox ID="seccoa_code" runat="server" ReadOnly="true" />
        <asp:Label ID="Label2" runat="server" Text="Title" />
        <telerik:RadTextBox ID="seccoa_title" runat="server" ReadOnly="true" />
        <asp:Label ID="lbl_costcntr" runat="server" Text="Report Title" />
        <telerik:RadTextBox ID="rpt_title" runat="server" ReadOnly="true" />
        <asp:Panel ID="detailpnl" runat="server">
            <asp:Label ID="Label6" runat="server" Text="Account Code" />
            <asp:Label ID="Label7" runat="server" Text="*" />
            <telerik:RadMaskedTextBox ID="txtAccCode" runat="server" />
            <asp:Label ID="Segment" runat="server" />
            <asp:Label ID="Label1" runat="server" Text="Title" />
            <telerik:RadTextBox ID="acc_title" runat="server" MaxLength="200" />
            <asp:Label ID="Label8" runat="server" Text="Type" />
            <asp:RadioButton ID="rdoGroup" runat="server" GroupName="sd_type" Text="Group" />
            <asp:RadioButton ID="rdoDetail" runat="server" GroupName="sd_type" Text="Detail" />
        </asp:Panel>
    </telerik:RadAjaxPanel>
</form>
</body>
</html>
