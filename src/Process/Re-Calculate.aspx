<%@ Page Title="Re-calculate Reporting Currency" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Re-Calculate.aspx.cs" Inherits="alroRex.Process.Re_Calculate" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The voucher type of the clicked row is the type whose vouchers are recalculated.
        function grd_vchrLst_RowClick(row, args) {
            document.getElementById('<%= vchrtype.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="vchrtype" runat="server" />
    <asp:HiddenField ID="gs_CurrentPeriodClosed_hdn" runat="server" />
    <asp:HiddenField ID="gs_POSTED_hdn" runat="server" />
    <asp:HiddenField ID="gi_Normal_hdn" runat="server" />
    <asp:HiddenField ID="deleteflag" runat="server" />
    <asp:UpdatePanel ID="updatePanel" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="Vchr_code" runat="server" />
                <asp:HiddenField ID="Vchr_title" runat="server" />
                <asp:HiddenField ID="Vchr_No" runat="server" />
                <telerik:RadGrid ID="grd_vchrLst" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_vchrLst_OnNeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="grd_vchrLst_RowClick" /></ClientSettings>
                    <MasterTableView DataKeyNames="VT_CODE,VT_TITLE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="vchr_updt" runat="server">
            <ContentTemplate>
                <asp:CheckBox ID="period_range" runat="server" Text="Period Range" AutoPostBack="true" OnCheckedChanged="period_range_CheckedChanged" />
                <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
                <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
                <asp:CheckBox ID="range_voucher" runat="server" Text="Voucher Range" AutoPostBack="true" OnCheckedChanged="range_voucher_CheckedChanged" />
                <telerik:RadNumericTextBox ID="range_from" runat="server" />
                <telerik:RadNumericTextBox ID="range_to" runat="server" />
                Currency of the lines
                <asp:DropDownList ID="currency_dropdown" runat="server" />
                Reporting currencies
                <asp:CheckBoxList ID="ddl_Currency1" runat="server" />
                <asp:RadioButton ID="both" runat="server" GroupName="Posting" Text="Both" AutoPostBack="true" OnCheckedChanged="both_CheckedChanged" />
                <asp:RadioButton ID="post" runat="server" GroupName="Posting" Text="Posted" AutoPostBack="true" OnCheckedChanged="post_CheckedChanged" />
                <asp:RadioButton ID="unpost" runat="server" GroupName="Posting" Text="Unposted" AutoPostBack="true" OnCheckedChanged="unpost_CheckedChanged" />
                <asp:Label ID="lblstatus" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </telerik:RadAjaxPanel>
</asp:Content>
