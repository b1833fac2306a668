<%@ Page Title="Receipts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CashReceipt.aspx.cs" Inherits="alroRex.AR.CashReceipt" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/RptVoucherExplorer.ascx" TagPrefix="uc" TagName="RptVoucherExplorer" %>
<%@ Register Src="~/UserControls/CheckLists/BankCheckList.ascx" TagPrefix="uc" TagName="BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
        <asp:Label ID="lblError" runat="server" />
    </div>
    <asp:Label ID="lblchkvchr" runat="server" Visible="false" />
    <asp:Panel ID="pnlNew" runat="server" Visible="false">
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender" runat="server" TargetControlID="lblchkvchr" PopupControlID="lblchkvchr" />
        <telerik:RadTabStrip ID="rdStrip" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
            <Tabs>
                <telerik:RadTab Text="Receipt" />
                <telerik:RadTab Text="Sales Invoice" />
                <telerik:RadTab Text="Voucher" />
                <telerik:RadTab Text="Transactions" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="Knock Off" />
                <telerik:RadTab Text="Analysis" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageViewReceipt" runat="server">
                <asp:Label ID="lblbm_no" runat="server" Text="No." />
                <asp:TextBox ID="TxtNo" runat="server" />
                <asp:Label ID="Label11" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dtDate" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="Type" />
                <asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Advance" />
                    <asp:ListItem Value="1" Text="Against invoice" />
                </asp:DropDownList>
                <asp:Label ID="Label12" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" />
                <asp:Label ID="Label13" runat="server" Text="Voucher type" />
                <asp:DropDownList ID="ddlVchrType" runat="server" />
                <asp:Label ID="Label4" runat="server" Text="Customer" />
                <uc:SupplierCheckList ID="SupplierCheckList" runat="server" />
                <asp:TextBox ID="TxtCustomer" runat="server" ReadOnly="true" />
                <asp:Label ID="Label5" runat="server" Text="Cash / bank" />
                <uc:BankCheckList ID="BankCheckList" runat="server" />
                <asp:TextBox ID="txtCash" runat="server" ReadOnly="true" />
                <asp:Label ID="Label6" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
                <asp:TextBox ID="TxtCC" runat="server" ReadOnly="true" />
                <asp:Label ID="Label7" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SubLedgerCheckList" runat="server" />
                <asp:TextBox ID="txtSub_Title" runat="server" ReadOnly="true" />
                <asp:Label ID="Label8" runat="server" Text="Narration" />
                <asp:TextBox ID="TxtNarr" runat="server" />
                <asp:Label ID="Label9" runat="server" Text="Customer account" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" />
                <asp:TextBox ID="TxtChartCustomer" runat="server" ReadOnly="true" />
                <asp:Label ID="Label10" runat="server" Text="Cash / bank account" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountDebit" runat="server" />
                <asp:TextBox ID="txtCoaDebit" runat="server" ReadOnly="true" />
                <asp:ImageButton ID="lnkAddDateWise" runat="server" AlternateText="Add line" ImageUrl="~/Images/add.png" OnClick="lnkAddDateWise_Click" />
                <telerik:RadGrid ID="ListGrid" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    OnItemDataBound="ListGrid_ItemDataBound" OnItemCommand="ListGrid_ItemCommand">
                    <MasterTableView>
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="TemplateColumn" HeaderText="#">
                                <ItemTemplate><asp:Label ID="numberLabel" runat="server" Text='<%# Container.ItemIndex + 1 %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_ACC_CODE" HeaderText="Account">
                                <ItemTemplate><uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList1" runat="server" Onsetvalue="CAD_CODE_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="RD_CHQ_DATE" UniqueName="RD_CHQ_DATE" HeaderText="Cheque date" DataFormatString="{0:d}" />
                            <telerik:GridTemplateColumn UniqueName="RD_AMT" HeaderText="Amount">
                                <ItemTemplate><asp:TextBox ID="txtAmt" runat="server" AutoPostBack="true" OnTextChanged="txtAmt_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="TotalAmountt" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_RCPT_TYPE" HeaderText="Tax type">
                                <ItemTemplate><telerik:RadComboBox ID="ddlWhtType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWhtType_SelectedIndexChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_WHT_RATE" HeaderText="Tax rate">
                                <ItemTemplate><asp:TextBox ID="TxtWHT" runat="server" Text='<%# Eval("RD_WHT_RATE") %>' AutoPostBack="true" OnTextChanged="TxtWHT_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_TAX_AMT" HeaderText="Tax deducted">
                                <ItemTemplate>
                                    <asp:TextBox ID="txtWHTAmt" runat="server" Text='<%# Eval("RD_TAX_AMT") %>' AutoPostBack="true" OnTextChanged="txtWHTAmt_TextChanged" />
                                    <uc:ChartOfAccountCheckList ID="txtWhtAcc" runat="server" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_NET_AMT" HeaderText="Net amount">
                                <ItemTemplate><asp:TextBox ID="txtNetAmt" runat="server" AutoPostBack="true" OnTextChanged="txtNetAmt_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="TotalNetAmount" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_COSTCNTR_CODE" HeaderText="Cost centre">
                                <ItemTemplate><uc:CostOfCenterCheckList ID="CC_CODE" runat="server" Onsetvalue="CC_CODE_setvalue" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="RD_PARTY_CODE" HeaderText="Sub ledger">
                                <ItemTemplate><uc:SubLedgerCheckList ID="SL_CODE" runat="server" Onsetvalue="SL_CODE_setvalue" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="RD_NARR" UniqueName="RD_NARR" HeaderText="Narration" />
                            <telerik:GridButtonColumn UniqueName="Delete" CommandName="DeleteGridAccount" Text="Delete" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <%-- The analysis codes a receipt must have, shown with the receipt since New hides the Analysis tab. --%>
                <asp:Panel ID="pnlBankA" runat="server">
                    <asp:Label ID="lblA1" runat="server" Text="Analysis 1" />
                    <uc:AnayalistCheckList ID="ANAS_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt1AD" runat="server" ReadOnly="true" />
                    <asp:Label ID="lblA2" runat="server" Text="Analysis 2" />
                    <uc:Anayalist2CheckList ID="ANAS2_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt2AD" runat="server" ReadOnly="true" />
                    <asp:Label ID="lblA3" runat="server" Text="Analysis 3" />
                    <uc:Anayalist3CheckList ID="ANAS3_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt3AD" runat="server" ReadOnly="true" />
                    <asp:Label ID="lblA4" runat="server" Text="Analysis 4" />
                    <uc:Anayalist4CheckList ID="ANAS4_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt4AD" runat="server" ReadOnly="true" />
                    <asp:Label ID="lblA5" runat="server" Text="Analysis 5" />
                    <uc:Anayalist5CheckList ID="ANAS5_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt5AD" runat="server" ReadOnly="true" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewInvoice" runat="server">
                <telerik:RadGrid ID="InvoiceGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="InvoiceGrid1_SelectedIndexChanged">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="IM_NO,IM_YEAR">
                        <Columns>
                            <telerik:GridBoundColumn DataField="IM_NO" UniqueName="IM_NO" HeaderText="Invoice" />
                            <telerik:GridBoundColumn DataField="IM_DT" UniqueName="IM_DT" HeaderText="Date" DataFormatString="{0:d}" />
                            <telerik:GridBoundColumn DataField="IM_TOTAL_AMT" UniqueName="IM_TOTAL_AMT" HeaderText="Amount" />
                            <telerik:GridBoundColumn DataField="IM_NARR" UniqueName="IM_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <telerik:RadGrid ID="InvoiceGrid2" runat="server" AutoGenerateColumns="false">
                    <MasterTableView>
                        <Columns>
                            <telerik:GridBoundColumn DataField="ID_PRD_CODE" UniqueName="ID_PRD_CODE" HeaderText="Product" />
                            <telerik:GridBoundColumn DataField="ID_QTY" UniqueName="ID_QTY" HeaderText="Quantity" />
                            <telerik:GridBoundColumn DataField="ID_NETAMT" UniqueName="ID_NETAMT" HeaderText="Net amount" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewVoucher" runat="server">
                <asp:Label ID="Label2" runat="server" Text="Voucher type" />
                <asp:TextBox ID="txtVchrTyp" runat="server" ReadOnly="true" />
                <asp:Label ID="Label3" runat="server" Text="Voucher no." />
                <asp:TextBox ID="txtVchrNo" runat="server" ReadOnly="true" />
                <asp:Label ID="Label14" runat="server" Text="Narration" />
                <asp:TextBox ID="txtNarration" runat="server" />
                <asp:Label ID="Label15" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="VchrDate" runat="server" />
                <asp:CheckBox ID="chkautorev" runat="server" Text="Auto reverse" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Vch" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Vch_NeedDataSource">
                            <MasterTableView>
                                <Columns>
                                    <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                                    <telerik:GridBoundColumn DataField="VD_DR_AMT" UniqueName="VD_DR_AMT" HeaderText="Debit" />
                                    <telerik:GridBoundColumn DataField="VD_CR_AMT" UniqueName="VD_CR_AMT" HeaderText="Credit" />
                                    <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Narration" />
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewTransactions" runat="server">
                <asp:ImageButton ID="lnkAddtransaction" runat="server" AlternateText="Add line" ImageUrl="~/Images/add.png" OnClick="lnkAddtransaction_Click" />
                <telerik:RadGrid ID="TransactionGrid" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    OnItemDataBound="TransactionGrid_ItemDataBound" OnItemCommand="TransactionGrid_ItemCommand">
                    <MasterTableView>
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="TemplateColumn" HeaderText="#">
                                <ItemTemplate><asp:Label ID="numberLabel" runat="server" Text='<%# Container.ItemIndex + 1 %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ROT_ACC_CODE" HeaderText="Account">
                                <ItemTemplate>
                                    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList1" runat="server" Text='<%# Eval("ROT_ACC_CODE") %>' />
                                    <asp:TextBox ID="txtAcc" runat="server" Text='<%# Eval("AS_ACC_DESC") %>' ReadOnly="true" />
                                    <asp:TextBox ID="TxtWHT" runat="server" Visible="false" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ROT_DR_AMT" HeaderText="Debit">
                                <ItemTemplate><asp:TextBox ID="txtDebit" runat="server" AutoPostBack="true" OnTextChanged="txtDebit_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="totalDebit" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ROT_CR_AMT" HeaderText="Credit">
                                <ItemTemplate><asp:TextBox ID="txtCredit" runat="server" AutoPostBack="true" OnTextChanged="txtCredit_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="totalCredit" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ROT_CC_CODE" HeaderText="Cost centre">
                                <ItemTemplate><uc:CostOfCenterCheckList ID="CC_CODE" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="ROT_PARTY_CODE" HeaderText="Sub ledger">
                                <ItemTemplate><uc:SubLedgerCheckList ID="SL_CODE" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="ROT_NARR" UniqueName="ROT_NARR" HeaderText="Narration" />
                            <telerik:GridButtonColumn UniqueName="Delete" CommandName="DeleteAccount" Text="Delete" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewExchRates" runat="server">
                <asp:Label ID="lblCurrency1" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency1" runat="server" Text="0" />
                <asp:Label ID="lblCurrency2" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency2" runat="server" Text="0" />
                <asp:Label ID="lblCurrency3" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency3" runat="server" Text="0" />
                <asp:Label ID="lblCurrency4" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency4" runat="server" Text="0" />
                <asp:Label ID="lblCurrency5" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency5" runat="server" Text="0" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewKnockOff" runat="server">
                <telerik:RadGrid ID="KnockOffGrid1" runat="server" AutoGenerateColumns="true" />
                <telerik:RadGrid ID="KnockOffGrid2" runat="server" AutoGenerateColumns="true" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewAnalysis" runat="server" />
        </telerik:RadMultiPage>
    </asp:Panel>
    <asp:Panel ID="pnlList" runat="server">
        <asp:DropDownList ID="ddlLevel" runat="server" />
        <asp:DropDownList ID="ddlDocType" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" />
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:RptVoucherExplorer ID="RptVoucherExplorer" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <telerik:RadGrid ID="gv_lstBills" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="false" OnNeedDataSource="gv_lstBills_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="RM_NO,CST_TITLE,RM_CUST_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="RM_NO" UniqueName="RM_NO" HeaderText="No." />
                            <telerik:GridBoundColumn DataField="RM_DT" UniqueName="RM_DT" HeaderText="Date" DataFormatString="{0:d}" />
                            <telerik:GridBoundColumn DataField="RM_CUST_CODE" UniqueName="RM_CUST_CODE" HeaderText="Customer" />
                            <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="RM_NARR" UniqueName="RM_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
