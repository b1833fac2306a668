<%@ Page Title="Sales Invoice" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Invoice.aspx.cs" Inherits="alroRex.AR.Invoice" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ProductCheckList.ascx" TagPrefix="uc" TagName="ProductCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Adds up the lines: each line's amount is its quantity times its rate, its net amount the
        // amount less the discount plus its taxes, duties and charges; the totals go below the grid.
        function totalVal() {
            var grid = document.getElementById('<%= GridInvoiceDtl.ClientID %>');
            if (!grid) return;
            var value = function (row, id) {
                var box = row.querySelector('input[id$="_' + id + '"]');
                return box ? (parseFloat(box.value) || 0) : 0;
            };
            var set = function (row, id, v) {
                var box = row.querySelector('input[id$="_' + id + '"]');
                if (box) box.value = v.toFixed(2);
            };
            var net = 0, tax = 0, excise = 0, discount = 0;
            var rows = grid.querySelectorAll('tr');
            for (var i = 0; i < rows.length; i++) {
                var row = rows[i];
                if (!row.querySelector('input[id$="_txt_qty"]')) continue;
                var amt = value(row, 'txt_qty') * value(row, 'txt_rate');
                set(row, 'txt_amt', amt);
                var line = amt - value(row, 'txt_discountAmt') + value(row, 'txt_salesTaxAmt') + value(row, 'txt_futTaxAmt') + value(row, 'txt_cedExpenseAmt')
                    + value(row, 'txt_customDutyRate') * amt / 100 + value(row, 'txt_whtAmt') + value(row, 'txt_specialExciseDutyAmt') + value(row, 'txt_freight')
                    + value(row, 'txt_loadingCharges') + value(row, 'txt_serviceCharges') + value(row, 'txt_packingCharges');
                set(row, 'txt_netAmt', line);
                net += line;
                tax += value(row, 'txt_salesTaxAmt');
                excise += value(row, 'txt_cedExpenseAmt');
                discount += value(row, 'txt_discountAmt');
            }
            document.getElementById('<%= txt_netTotal.ClientID %>').value = net.toFixed(2);
            document.getElementById('<%= txt_salesTax.ClientID %>').value = tax.toFixed(2);
            document.getElementById('<%= txt_exciseDuty.ClientID %>').value = excise.toFixed(2);
            document.getElementById('<%= txt_totalDiscount.ClientID %>').value = discount.toFixed(2);
        }
        document.addEventListener('change', function (e) { if (e.target.closest && e.target.closest('table')) totalVal(); });
    </script>
    <asp:UpdatePanel ID="mainUpdatePanel" runat="server"><ContentTemplate>
    <uc:TopControl ID="TopControl" runat="server" TopPostVisible="true" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="pnl_invoice" runat="server">
        Document Type <asp:DropDownList ID="dropdown_DocType" runat="server" />
        <asp:Button ID="btn_Voucher" runat="server" Text="Voucher" OnClick="btn_Voucher_Click" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="RadGridInvoice" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="false"
            OnNeedDataSource="RadGridInvoice_NeedDataSource" OnItemDataBound="RadGridInvoice_ItemDataBound" OnSelectedIndexChanged="RadGridInvoice_SelectedIndexChanged">
            <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="IM_NO">
                <Columns>
                    <telerik:GridBoundColumn DataField="IM_NO" UniqueName="IM_NO" HeaderText="Invoice" />
                    <telerik:GridBoundColumn DataField="IM_DT" UniqueName="IM_DT" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" />
                    <telerik:GridBoundColumn DataField="IM_CUST_CODE" UniqueName="IM_CUST_CODE" HeaderText="Customer" />
                    <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="IM_NARR" UniqueName="IM_NARR" HeaderText="Narration" />
                    <telerik:GridBoundColumn DataField="IM_TOTAL_AMT" UniqueName="IM_TOTAL_AMT" HeaderText="Amount" />
                    <telerik:GridBoundColumn DataField="IM_VER_TAG" UniqueName="IM_VER_TAG" HeaderText="Verified" />
                    <telerik:GridBoundColumn DataField="IM_PST_TAG" UniqueName="IM_PST_TAG" HeaderText="Posted" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:Panel ID="pnl_invoiceDetail" runat="server">
        <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
            <Tabs>
                <telerik:RadTab Text="Invoice" />
                <telerik:RadTab Text="Voucher" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="Terms and Conditions" />
                <telerik:RadTab Text="Analysis" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="pg_Invoice" runat="server">
                <asp:Label ID="no" runat="server" Text="No" />
                <asp:TextBox ID="txt_No" runat="server" />
                <asp:Label ID="vouchertype" runat="server" Text="Voucher Type" />
                <asp:DropDownList ID="dropDown_VoucherType" runat="server" />
                Date <telerik:RadDatePicker ID="datePicker_DateMst" runat="server" AutoPostBack="true" OnSelectedDateChanged="datePicker_DateMst_SelectedDateChanged" />
                <asp:Label ID="PaymentMethod" runat="server" Text="Payment Method" />
                <asp:DropDownList ID="dropDown_PaymentMethod" runat="server">
                    <asp:ListItem Value="1" Text="Credit" />
                    <asp:ListItem Value="2" Text="Cash" />
                </asp:DropDownList>
                <asp:Label ID="Currency" runat="server" Text="Currency" />
                <asp:DropDownList ID="dropDown_Currency" runat="server" /><br />
                <asp:Label ID="Customer" runat="server" Text="Customer" />
                <uc:SupplierCheckList ID="txt_SupplierCheckList" runat="server" />
                <asp:TextBox ID="txt_Customer" runat="server" />
                <asp:Label ID="CreditDays" runat="server" Text="Credit Days" />
                <asp:TextBox ID="txt_CreditDays" runat="server" /><br />
                <asp:Label ID="CostCentre" runat="server" Text="Cost Centre" />
                <uc:CostOfCenterCheckList ID="txt_CostOfCenterCheckList" runat="server" />
                <asp:TextBox ID="txt_CostCentre" runat="server" />
                <asp:Label ID="CustOrderDate" runat="server" Text="Customer Order Date" />
                <telerik:RadDatePicker ID="datePicker_CustOrderDate" runat="server" /><br />
                <asp:Label ID="Party" runat="server" Text="Party" />
                <uc:SubLedgerCheckList ID="txt_PartyList" runat="server" />
                <asp:TextBox ID="txt_Party" runat="server" />
                <asp:Label ID="Narration" runat="server" Text="Narration" />
                <asp:TextBox ID="txt_Narration" runat="server" />
                <asp:Label ID="CustOrderRef" runat="server" Text="Customer Order Reference" />
                <asp:TextBox ID="txt_CustOrderRef" runat="server" /><br />
                <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel2" runat="server" />
                <asp:GridView ID="GridInvoiceDtl" runat="server" AutoGenerateColumns="false"
                    OnRowDataBound="GridInvoiceDtl_RowDataBound" OnRowCommand="GridInvoiceDtl_RowCommand" OnRowCreated="GridInvoiceDtl_RowCreated">
                    <Columns>
                                <asp:TemplateField HeaderText="#"><ItemTemplate><asp:Label ID="lbl_TransNo" runat="server" Text='<%# Eval("ID_TRANSNO") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Product"><ItemTemplate><uc:ProductCheckList ID="txt_ProductList" runat="server" Text='<%# Eval("ID_PRD_CODE") %>' /> <telerik:RadTextBox ID="txt_prodDesc" runat="server" Text='<%# Eval("PRD_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Unit"><ItemTemplate><telerik:RadTextBox ID="txt_unitCode" runat="server" Text='<%# Eval("ID_UNIT_CODE") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Qty"><ItemTemplate><telerik:RadNumericTextBox ID="txt_qty" runat="server" Text='<%# Eval("ID_QTY") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Rate"><ItemTemplate><telerik:RadNumericTextBox ID="txt_rate" runat="server" Text='<%# Eval("ID_RATE") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Amount"><ItemTemplate><telerik:RadNumericTextBox ID="txt_amt" runat="server" Text='<%# Eval("ID_GROSSAMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Discount"><ItemTemplate><telerik:RadComboBox ID="comboDiscountType" runat="server"><Items><telerik:RadComboBoxItem Value="" Text="" /><telerik:RadComboBoxItem Value="P" Text="Percent" /><telerik:RadComboBoxItem Value="A" Text="Amount" /></Items></telerik:RadComboBox> <telerik:RadNumericTextBox ID="txt_discountRate" runat="server" Text='<%# Eval("ID_DISC_RATE") %>' /> <telerik:RadNumericTextBox ID="txt_discountAmt" runat="server" Text='<%# Eval("ID_DISC_AMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Sales tax"><ItemTemplate><telerik:RadComboBox ID="comboSalesTaxType" runat="server"><Items><telerik:RadComboBoxItem Value="" Text="" /><telerik:RadComboBoxItem Value="P" Text="Percent" /><telerik:RadComboBoxItem Value="A" Text="Amount" /></Items></telerik:RadComboBox> <telerik:RadNumericTextBox ID="txt_salesTaxRate" runat="server" Text='<%# Eval("ID_SALESTAX_RATE") %>' /> <telerik:RadNumericTextBox ID="txt_salesTaxAmt" runat="server" Text='<%# Eval("ID_SALESTAX_AMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Further tax"><ItemTemplate><telerik:RadNumericTextBox ID="txt_furTaxRate" runat="server" Text='<%# Eval("ID_FURTHERTAX_RATE") %>' /> <telerik:RadNumericTextBox ID="txt_futTaxAmt" runat="server" Text='<%# Eval("ID_FURTHERTAX_AMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Excise duty"><ItemTemplate><telerik:RadComboBox ID="comboCEDExpenseRule" runat="server"><Items><telerik:RadComboBoxItem Value="" Text="" /><telerik:RadComboBoxItem Value="P" Text="Percent" /><telerik:RadComboBoxItem Value="A" Text="Amount" /></Items></telerik:RadComboBox> <telerik:RadNumericTextBox ID="txt_cedUnitRate" runat="server" Text='<%# Eval("ID_CED_UNITRATE") %>' /> <telerik:RadNumericTextBox ID="txt_cedExpPer" runat="server" Text='<%# Eval("ID_EXCISEDUTYRATE") %>' /> <telerik:RadNumericTextBox ID="txt_cedExpenseAmt" runat="server" Text='<%# Eval("ID_EXCISEDUTYAMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="WHT"><ItemTemplate><telerik:RadNumericTextBox ID="txt_whtRate" runat="server" Text='<%# Eval("ID_WHTRATE") %>' /> <telerik:RadNumericTextBox ID="txt_whtAmt" runat="server" Text='<%# Eval("ID_WHTAMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Custom duty"><ItemTemplate><telerik:RadNumericTextBox ID="txt_customDutyRate" runat="server" Text='<%# Eval("ID_CUSTOMDUTY_RATE") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Special excise duty"><ItemTemplate><telerik:RadComboBox ID="combo_specialExciseDutyRule" runat="server"><Items><telerik:RadComboBoxItem Value="" Text="" /><telerik:RadComboBoxItem Value="P" Text="Percent" /><telerik:RadComboBoxItem Value="A" Text="Amount" /></Items></telerik:RadComboBox> <telerik:RadNumericTextBox ID="txt_specialExciseDutyUnitRate" runat="server" Text='<%# Eval("ID_SED_UNITRATE") %>' /> <telerik:RadNumericTextBox ID="txt_specialExciseDutyPer" runat="server" Text='<%# Eval("ID_SPEXCSDUTY_RATE") %>' /> <telerik:RadNumericTextBox ID="txt_specialExciseDutyAmt" runat="server" Text='<%# Eval("ID_SPEXCSDUTY_AMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Freight"><ItemTemplate><telerik:RadNumericTextBox ID="txt_freight" runat="server" Text='<%# Eval("ID_FRGTCHRG") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Loading"><ItemTemplate><telerik:RadNumericTextBox ID="txt_loadingCharges" runat="server" Text='<%# Eval("ID_LOADCHRG") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Service"><ItemTemplate><telerik:RadNumericTextBox ID="txt_serviceCharges" runat="server" Text='<%# Eval("ID_SRVCCHRG") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Packing"><ItemTemplate><telerik:RadNumericTextBox ID="txt_packingCharges" runat="server" Text='<%# Eval("ID_PACKCHRG") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Net amount"><ItemTemplate><telerik:RadNumericTextBox ID="txt_netAmt" runat="server" Text='<%# Eval("COMP_NETAMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Cost centre"><ItemTemplate><uc:CostOfCenterCheckList ID="txt_costCentreList" runat="server" Text='<%# Eval("ID_COSTCNTR_CODE") %>' /> <telerik:RadTextBox ID="txt_costCntrTitle" runat="server" Text='<%# Eval("COSTCNTR_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Party"><ItemTemplate><uc:SubLedgerCheckList ID="txt_PartyList" runat="server" Text='<%# Eval("ID_PARTY_CODE") %>' /> <telerik:RadTextBox ID="txt_partyTitle" runat="server" Text='<%# Eval("PARTY_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="STSP"><ItemTemplate><telerik:RadComboBox ID="combo_stspType" runat="server"><Items><telerik:RadComboBoxItem Value="" Text="" /><telerik:RadComboBoxItem Value="P" Text="Percent" /><telerik:RadComboBoxItem Value="A" Text="Amount" /></Items></telerik:RadComboBox> <telerik:RadNumericTextBox ID="txt_stspRate" runat="server" Text='<%# Eval("ID_STSP_RATE") %>' /> <telerik:RadNumericTextBox ID="txt_stspAmt" runat="server" Text='<%# Eval("ID_STSP_AMT") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="STSP account"><ItemTemplate><uc:ChartOfAccountCheckList ID="txt_StspAccList" runat="server" Text='<%# Eval("ID_STSP_ACC") %>' /> <telerik:RadTextBox ID="txt_stspAccTitle" runat="server" Text='<%# Eval("STSP_ACC_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField HeaderText="Narration"><ItemTemplate><telerik:RadTextBox ID="txt_narration" runat="server" Text='<%# Eval("ID_NARR") %>' /></ItemTemplate></asp:TemplateField>
                                <asp:TemplateField><HeaderTemplate><asp:Button ID="btn_AddRow" runat="server" Text="Add line" CommandName="AddNew" /></HeaderTemplate><ItemTemplate><asp:LinkButton ID="lnk_Delete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:Label ID="FreightCharges" runat="server" Text="Freight Charges" />
                <asp:TextBox ID="txt_freightCharges" runat="server" Text="0" />
                <asp:Label ID="SalesTax" runat="server" Text="Sales Tax" />
                <asp:TextBox ID="txt_salesTax" runat="server" Text="0" /><br />
                <asp:Label ID="LoadingCharges" runat="server" Text="Loading Charges" />
                <asp:TextBox ID="txt_loadingCharges" runat="server" Text="0" />
                <asp:Label ID="ExciseDuty" runat="server" Text="Excise Duty" />
                <asp:TextBox ID="txt_exciseDuty" runat="server" Text="0" /><br />
                <asp:Label ID="ServiceCharges" runat="server" Text="Service Charges" />
                <asp:TextBox ID="txt_serviceCharges" runat="server" Text="0" />
                <asp:Label ID="TotalDiscount" runat="server" Text="Total Discount" />
                <asp:TextBox ID="txt_totalDiscount" runat="server" Text="0" /><br />
                <asp:Label ID="PackingCharges" runat="server" Text="Packing Charges" />
                <asp:TextBox ID="txt_packingCharges" runat="server" Text="0" />
                <asp:Label ID="NetTotal" runat="server" Text="Net Total" />
                <asp:TextBox ID="txt_netTotal" runat="server" Text="0" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="pg_Voucher" runat="server">
                <asp:Label ID="VoucherNo" runat="server" Text="Voucher No" />
                <asp:TextBox ID="txt_VoucherNo" runat="server" ReadOnly="true" />
                <asp:Label ID="VoucherTitle" runat="server" Text="Title" />
                <asp:TextBox ID="txt_VoucherTitle" runat="server" ReadOnly="true" />
                <asp:Label ID="VoucherTypew" runat="server" Text="Voucher Type" />
                <asp:TextBox ID="txt_VoucherType" runat="server" ReadOnly="true" />
                <asp:Label ID="Narrations" runat="server" Text="Narration" />
                <asp:TextBox ID="txt_NarrationVchr" runat="server" ReadOnly="true" />
                <asp:Label ID="Dates" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dt_VoucherDate" runat="server" Enabled="false" />
                <asp:GridView ID="GridVchrDetail" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="VD_TRANS_NO" HeaderText="#" />
                        <asp:BoundField DataField="VD_ACC_CODE" HeaderText="Account" />
                        <asp:BoundField DataField="CA_TITLE" HeaderText="Title" />
                        <asp:BoundField DataField="VD_DESC" HeaderText="Narration" />
                        <asp:BoundField DataField="VD_DR_AMT" HeaderText="Debit" DataFormatString="{0:0.00}" />
                        <asp:BoundField DataField="VD_CR_AMT" HeaderText="Credit" DataFormatString="{0:0.00}" />
                    </Columns>
                </asp:GridView>
                Total Debit <asp:Label ID="lblTotalDebit" runat="server" />
                Total Credit <asp:Label ID="lblTotalCredit" runat="server" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="pg_ExchangeRate" runat="server">
                <asp:Label ID="Rupees" runat="server" Text="Rupees" />
                <asp:TextBox ID="txt_Rupees" runat="server" Text="1" />
                <asp:Label ID="USDollar" runat="server" Text="US Dollar" />
                <asp:TextBox ID="txt_UsDollar" runat="server" />
                <asp:Label ID="SwissFranc" runat="server" Text="Swiss Franc" />
                <asp:TextBox ID="txt_SwissFranc" runat="server" />
                <asp:Label ID="NotDefined" runat="server" Text="Not Defined" />
                <asp:Label ID="NotDefineds" runat="server" Text="Not Defined" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="pg_TermCond" runat="server">
                <asp:GridView ID="gv_TermCond" runat="server" AutoGenerateColumns="true" OnRowCommand="gv_TermCond_RowCommand" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="pg_Analysis" runat="server">
                <asp:Label ID="Analysis1" runat="server" Text="Analysis 1" />
                <uc:AnayalistCheckList ID="AnayalistCheckList" runat="server" />
                <asp:Button ID="btn_Analysis1" runat="server" Text="..." OnClientClick="return false;" />
                <asp:TextBox ID="txt_Analysis1Name" runat="server" /><br />
                <asp:Label ID="Analysis2" runat="server" Text="Analysis 2" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckList" runat="server" />
                <asp:Button ID="btn_Analysis2" runat="server" Text="..." OnClientClick="return false;" />
                <asp:TextBox ID="txt_Analysis2Name" runat="server" /><br />
                <asp:Label ID="Analysis3" runat="server" Text="Analysis 3" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckList" runat="server" />
                <asp:Button ID="btn_Analysis3" runat="server" Text="..." OnClientClick="return false;" />
                <asp:TextBox ID="txt_Analysis3Name" runat="server" /><br />
                <asp:Label ID="Analysis4" runat="server" Text="Analysis 4" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckList" runat="server" />
                <asp:Button ID="btn_Analysis4" runat="server" Text="..." OnClientClick="return false;" />
                <asp:TextBox ID="txt_Analysis4Name" runat="server" /><br />
                <asp:Label ID="Analysis5" runat="server" Text="Analysis 5" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckList" runat="server" />
                <asp:Button ID="btn_Analysis5" runat="server" Text="..." OnClientClick="return false;" />
                <asp:TextBox ID="txt_Analysis5Name" runat="server" /><br />
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
