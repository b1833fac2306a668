<%@ Page Title="Customer Opening Balances" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CustomerOpeningBalance.aspx.cs" Inherits="alroRex.AR.CustomerOpeningBalance" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClientClick="return false;" />
    <ajaxToolkit:ModalPopupExtender ID="Preview" runat="server" TargetControlID="btnPdf" PopupControlID="PanelAllocate" />
    <asp:Panel ID="PanelAllocate" runat="server">
        <asp:Label ID="coa" runat="server" Text="Print Opening Balances" />
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:Label ID="label" runat="server" Text="Select" />
            <asp:RadioButtonList ID="SelectRange" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="SelectRange_SelectedIndexChanged1">
                <asp:ListItem Value="0" Text="Range" Selected="True" />
                <asp:ListItem Value="1" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="SuppDebitVoucher" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="Customer Invoices" Selected="True" />
                <asp:ListItem Value="1" Text="Credit Vouchers" />
            </asp:RadioButtonList>
            <asp:Label ID="label1" runat="server" Text="From" />
            <uc:SupplierCheckList ID="FromCode" runat="server" />
            <asp:TextBox ID="FromDesc" runat="server" /><br />
            <asp:Label ID="label2" runat="server" Text="To" />
            <uc:SupplierCheckList ID="ToCode" runat="server" />
            <asp:TextBox ID="ToDesc" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <telerik:RadGrid ID="RadgridsupplierGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
                <MasterTableView DataKeyNames="CST_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="Pdfbtnok" runat="server" Text="OK" OnClick="btnPdf_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </asp:Panel>

    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <asp:TextBox ID="BillNum" runat="server" style="display:none" />

    Document Type <asp:DropDownList ID="VchrTypeddl" runat="server" />
    Date <telerik:RadDatePicker ID="DatePickr" runat="server" />
    Currency <asp:DropDownList ID="Currddl" runat="server" /><br />
    Narration <telerik:RadTextBox ID="NarrationTb" runat="server" /><br />
    <cc:CustomButton ID="InsertRowBtn" runat="server" Text="Insert Row" OnClick="InsertRowBtn_Click" />
    <cc:CustomButton ID="DelRowBtn" runat="server" Text="Delete Row" OnClick="DelRowBtn_Click" />

    <telerik:RadTabStrip ID="RadTabStrip" runat="server" MultiPageID="RadMultiPage" SelectedIndex="0" AutoPostBack="true">
        <Tabs>
            <telerik:RadTab Text="Customer Invoices" />
            <telerik:RadTab Text="Credit Vouchers" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="rgone" runat="server">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <telerik:RadGrid ID="GridCustomerBill" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowMultiRowSelection="true"
                    OnNeedDataSource="SupplierGrid_NeedDataSource" OnItemCreated="SupplierGrid_ItemCreated" OnItemDataBound="SupplierGrid_ItemDataBound">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="IM_NO,IM_YEAR,ID_NO,ID_YEAR" ShowFooter="true">
                        <Columns>
                            <telerik:GridBoundColumn DataField="lblRowNumber" UniqueName="lblRowNumber" HeaderText="#" />
                            <telerik:GridTemplateColumn UniqueName="IM_CUST_CODE" HeaderText="Customer">
                                <ItemTemplate>
                                    <uc:SupplierCheckList ID="SupplierCode" runat="server" />
                                    <asp:TextBox ID="SUPPLIER_DESC" runat="server" Enabled="false" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="IM_VCHR_TYPE" HeaderText="Voucher Type">
                                <ItemTemplate><asp:DropDownList ID="VchrTypeddl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="VchrTypeddl_SelectedIndexChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="IM_VCHR_NO" HeaderText="Voucher No">
                                <ItemTemplate><asp:TextBox ID="VchrNumTb" runat="server" AutoPostBack="true" OnTextChanged="VchrNumTb_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="IM_COSTCNTR_CODE" HeaderText="Cost Centre">
                                <ItemTemplate>
                                    <uc:CostOfCenterCheckList ID="CostCenterCode" runat="server" />
                                    <asp:TextBox ID="COC_DESC" runat="server" Enabled="false" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_CUST_INV" HeaderText="Customer Invoice">
                                <ItemTemplate><asp:TextBox ID="InvSupp" runat="server" AutoPostBack="true" OnTextChanged="InvSupp_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_CUSTINV_DT" HeaderText="Invoice Date">
                                <ItemTemplate><telerik:RadDatePicker ID="SuppInvDt" runat="server" AutoPostBack="true" OnSelectedDateChanged="SuppInvDt_SelectedDateChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="IM_CREDIT_DAYS" HeaderText="Credit Days">
                                <ItemTemplate><telerik:RadNumericTextBox ID="CreditDaysTb" runat="server" AutoPostBack="true" OnTextChanged="CreditDaysTb_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_AGING_TAG" HeaderText="Aging On">
                                <ItemTemplate>
                                    <asp:DropDownList ID="Agingddl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Agingddl_SelectedIndexChanged">
                                        <asp:ListItem Value="1" Text="Delivery Date" />
                                        <asp:ListItem Value="2" Text="Document Date" />
                                        <asp:ListItem Value="3" Text="Invoice Date" />
                                    </asp:DropDownList>
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_GROSSAMT" HeaderText="Opening Amount">
                                <ItemTemplate><telerik:RadNumericTextBox ID="grossamtTb" runat="server" AutoPostBack="true" OnTextChanged="grossamtTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblExclSaleAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_SALESTAX_AMT" HeaderText="Sales Tax">
                                <ItemTemplate><telerik:RadNumericTextBox ID="SalesTaxTb" runat="server" AutoPostBack="true" OnTextChanged="SalesTaxTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblSalesAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_DISC_AMT" HeaderText="Discount">
                                <ItemTemplate><telerik:RadNumericTextBox ID="DiscountTb" runat="server" AutoPostBack="true" OnTextChanged="DiscountTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblDiscountAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="BD_STSP_AMT" HeaderText="ST Special">
                                <ItemTemplate><telerik:RadNumericTextBox ID="STSPTb" runat="server" AutoPostBack="true" OnTextChanged="STSPTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblSTSPAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_NETAMT" HeaderText="Net Amount">
                                <ItemTemplate><telerik:RadNumericTextBox ID="NetAmtTb" runat="server" AutoPostBack="true" OnTextChanged="NetAmtTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblNetAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="BD_CHQ_SETOFF_TAG" HeaderText="Set Off">
                                <ItemTemplate><telerik:RadNumericTextBox ID="SetOffTb" runat="server" AutoPostBack="true" OnTextChanged="SetOffTb_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblSetoffAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ID_NARR" HeaderText="Narration">
                                <ItemTemplate><asp:TextBox ID="NarrTb" runat="server" AutoPostBack="true" OnTextChanged="NarrTb_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate></asp:UpdatePanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="rgtwo" runat="server">
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <telerik:RadGrid ID="GridCreditVchr" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowMultiRowSelection="true"
                    OnItemCreated="DebitGrid_ItemCreated" OnItemDataBound="DebitGrid_ItemDataBound">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="DNM_NO,DNM_YEAR,DND_NO,DND_YEAR" ShowFooter="true">
                        <Columns>
                            <telerik:GridBoundColumn DataField="lblRowNumber" UniqueName="lblRowNumber" HeaderText="#" />
                            <telerik:GridTemplateColumn UniqueName="DND_CUST_CODE" HeaderText="Customer">
                                <ItemTemplate>
                                    <uc:SupplierCheckList ID="SupplierCode" runat="server" />
                                    <asp:TextBox ID="SUPPLIER_DESC" runat="server" Enabled="false" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DNM_VCHR_TYPE" HeaderText="Voucher Type">
                                <ItemTemplate><asp:DropDownList ID="VchrTypeddl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="VchrTypeddl_SelectedIndexChanged1" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DNM_VCHR_NO" HeaderText="Voucher No">
                                <ItemTemplate><asp:TextBox ID="VchrNumTb" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DND_DRCRNT_TYPE" HeaderText="Credit Type">
                                <ItemTemplate><asp:DropDownList ID="DebitType" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DND_CC_CODE" HeaderText="Cost Centre">
                                <ItemTemplate>
                                    <uc:CostOfCenterCheckList ID="CostCenterCode" runat="server" />
                                    <asp:TextBox ID="COC_DESC" runat="server" Enabled="false" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DND_GROSSAMT" HeaderText="Opening Amount">
                                <ItemTemplate><telerik:RadNumericTextBox ID="grossamtTb" runat="server" AutoPostBack="true" OnTextChanged="grossamtTb_TextChanged1" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblGrossAmt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DND_DESC" HeaderText="Narration">
                                <ItemTemplate><asp:TextBox ID="NarrTb" runat="server" AutoPostBack="true" OnTextChanged="NarrTb_TextChanged1" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate></asp:UpdatePanel>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
