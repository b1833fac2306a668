<%@ Page Title="Foreign Currency Gain and Loss" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Foregion_Currency_Gain_Loss.aspx.cs" Inherits="alroRex.Process.Foregion_Currency_Gain_Loss" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="VCHRNO_H" runat="server" />
    <asp:HiddenField ID="VCHRTYPE_H" runat="server" />
    <asp:HiddenField ID="SITE_H" runat="server" />
    <asp:HiddenField ID="DESC_H" runat="server" />
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
            <Tabs>
                <telerik:RadTab Text="Process" />
                <telerik:RadTab Text="Delete" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageView1" runat="server">
                <uc:TopControl ID="TopControl" runat="server" />
                From Account
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" />
                <asp:TextBox ID="COA_desc" runat="server" ReadOnly="true" />
                To Account
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList1" runat="server" />
                <asp:TextBox ID="COA_desc1" runat="server" ReadOnly="true" />
                <asp:CheckBox ID="asset_id" runat="server" Text="Assets" OnCheckedChanged="asset_OnCheckedChanged" />
                <asp:CheckBox ID="equity_id" runat="server" Text="Equity" OnCheckedChanged="equity_OnCheckedChanged" />
                <asp:CheckBox ID="expense_id" runat="server" Text="Expenses" OnCheckedChanged="expense_OnCheckedChanged" />
                <asp:CheckBox ID="income_id" runat="server" Text="Income" OnCheckedChanged="income_OnCheckedChanged" />
                <asp:CheckBox ID="liability_id" runat="server" Text="Liabilities" OnCheckedChanged="liability_OnCheckedChanged" />
                Voucher Date
                <telerik:RadDatePicker ID="_SelctedDateTime" runat="server" OnSelectedDateChanged="rdpAddDate_OnSelectedDateChanged" />
                Currency
                <asp:DropDownList ID="currency_dropdown" runat="server" OnSelectedIndexChanged="currency_dropdown_SelectedIndexChanged" />
                Voucher Type
                <asp:DropDownList ID="vouchertype" runat="server" OnSelectedIndexChanged="vouchertype_SelectedIndexChanged" />
                <asp:TextBox ID="vchrno" runat="server" ReadOnly="true" />
                <asp:CheckBox ID="zero_checkbox" runat="server" Text="Include zero balances" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView3" runat="server">
                <asp:UpdatePanel ID="update_pnl" runat="server" UpdateMode="Conditional">
                    <ContentTemplate>
                        <asp:Panel ID="deletebtn" runat="server">
                            <uc:TopControl ID="TopControl1" runat="server" />
                        </asp:Panel>
                        <asp:Panel ID="grdpnl" runat="server" Visible="false">
                            <uc:TopControl ID="TopControl2" runat="server" />
                            <telerik:RadGrid ID="grd_vchrLst" runat="server" AutoGenerateColumns="false">
                                <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="GainLoss_RowClick" /></ClientSettings>
                                <MasterTableView DataKeyNames="VM_VCHR_TYPE,VM_NO">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="VM_VCHR_TYPE" UniqueName="VM_VCHR_TYPE" HeaderText="Type" />
                                        <telerik:GridBoundColumn DataField="VM_NO" UniqueName="VM_NO" HeaderText="Number" />
                                        <telerik:GridBoundColumn DataField="VM_SITE_CODE" UniqueName="VM_SITE_CODE" HeaderText="Site" />
                                        <telerik:GridBoundColumn DataField="VM_DESC" UniqueName="VM_DESC" HeaderText="Description" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </telerik:RadAjaxPanel>
    <script type="text/javascript">
        // A click on a gain/loss voucher makes it the one the Delete button removes.
        function GainLoss_RowClick(row, args) {
            document.getElementById('<%= VCHRTYPE_H.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= VCHRNO_H.ClientID %>').value = row.cells[1].innerText;
            document.getElementById('<%= SITE_H.ClientID %>').value = row.cells[2].innerText;
            document.getElementById('<%= DESC_H.ClientID %>').value = row.cells[3].innerText;
        }
    </script>
</asp:Content>
