<%@ Page Title="Cheque Payment Others" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IChequePaymentOthers.aspx.cs" Inherits="alroRex.GL.IChequePaymentOthers" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/COA_BankCheckList.ascx" TagPrefix="uc" TagName="COA_BankCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The saved voucher's number is shown in its own box once the page comes back.
        function showAlert() { }
        function showmodal() { }
    </script>
    <uc:TopControl ID="TopControl" runat="server" />
    <div>
        <asp:Label ID="lblGenVouchno" runat="server" Visible="false" />
        <asp:Label ID="lblGenChequeno" runat="server" Visible="false" />
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
        <asp:Label ID="lblError" runat="server" />
    </div>
    <asp:Panel ID="pnlNew" runat="server" Visible="false">
        <telerik:RadTabStrip ID="rdStrip" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0" OnTabClick="rdStrip_TabClick">
            <Tabs>
                <telerik:RadTab Text="Cheque" />
                <telerik:RadTab Text="Analysis" />
                <telerik:RadTab Text="Withholding Tax" />
                <telerik:RadTab Text="References" />
                <telerik:RadTab Text="Knockoff" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="STSP" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageViewCheque" runat="server">
                <asp:Label ID="lblVchrType" runat="server" Text="Voucher type" />
                <asp:DropDownList ID="ddlVchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged" />
                <asp:Label ID="lblVchrno" runat="server" Text="Voucher no." />
                <asp:TextBox ID="txtVchrno" runat="server" />
                <asp:Label ID="lblDate" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dtDate" runat="server" />
                <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" />
                <asp:Label ID="lblVchrNarr" runat="server" Text="Narration" />
                <asp:TextBox ID="txtVchrNarr" runat="server" />
                <asp:Label ID="lblBnkAcc" runat="server" Text="Bank account" />
                <uc:COA_BankCheckList ID="COAB_CODE" runat="server" />
                <asp:TextBox ID="_txtBnk_title" runat="server" ReadOnly="true" />
                <asp:Label ID="lblBankBalance" runat="server" Text="Bank balance" />
                <cc:CustomNumericAmountTxtBox ID="TxtBB" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCheque" runat="server" Text="Cheque no." />
                <asp:TextBox ID="_txt_Cheque" runat="server" AutoPostBack="true" OnTextChanged="_txt_Cheque_TextChanged" />
                <asp:Label ID="lblNetAmt" runat="server" Text="Net amount" />
                <cc:CustomNumericAmountTxtBox ID="txtNetAmt" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSubLedg" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLB_CODE" runat="server" />
                <asp:TextBox ID="txtSubDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCC" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCB_Code" runat="server" />
                <asp:TextBox ID="txtDesCC" runat="server" ReadOnly="true" />
                <asp:Label ID="lblBnkNarr" runat="server" Text="Bank narration" />
                <asp:TextBox ID="txtBnkNarr" runat="server" />
                <asp:Label ID="lblDebit" runat="server" Text="Paid to" />
                <uc:ChartOfAccountCheckList ID="COAP_CODE" runat="server" />
                <asp:TextBox ID="txtDebDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblPayeeBalance" runat="server" Text="Payee balance" />
                <cc:CustomNumericAmountTxtBox ID="txtPB" runat="server" ReadOnly="true" />
                <asp:Label ID="lblPayee" runat="server" Text="Payee" />
                <asp:TextBox ID="txtPayee" runat="server" />
                <asp:Label ID="lblDbtAmt" runat="server" Text="Amount" />
                <cc:CustomNumericAmountTxtBox ID="txtDbtAmt" runat="server" AutoPostBack="true" OnTextChanged="txtDbtAmt_TextChanged" />
                <asp:Label ID="lblSubP" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLP_CODE" runat="server" />
                <asp:TextBox ID="txtSubPDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCCPayee" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCP_CODE" runat="server" />
                <asp:TextBox ID="txtDesCCPayee" runat="server" ReadOnly="true" />
                <asp:Label ID="lblPayeeNarr" runat="server" Text="Payee narration" />
                <asp:TextBox ID="txtPayeeNarr" runat="server" />
                <asp:Label ID="lblNtn" runat="server" Text="NTN" />
                <asp:TextBox ID="txtNTN" runat="server" />
                <asp:Label ID="lblGenerateWHT" runat="server" Text="More than one line" />
                <asp:CheckBox ID="chkIswHT" runat="server" AutoPostBack="true" OnCheckedChanged="chkIswHT_CheckedChanged" />
                <telerik:RadGrid ID="gv_Cheque" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    OnNeedDataSource="gv_Cheque_NeedDataSource" OnItemDataBound="gv_Cheque_ItemDataBound" OnItemCreated="gv_Cheque_ItemCreated">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="lblRowNumber,CA_ACC_CODE,CA_TITLE,NARRATION,DEBIT,CREDIT,SUB_LEDGER,DESC,CC_COSTCNTR_CODE,CC_DESC,BGT_ANALYSIS,BGT_DESC,MODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="lblRowNumber" HeaderText="#">
                                <ItemTemplate><asp:Label ID="lblRowNumber" runat="server" Text='<%# Eval("lblRowNumber") %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="CA_ACC_CODE" HeaderText="Account">
                                <ItemTemplate>
                                    <uc:ChartOfAccountCheckList ID="txtAccountCode" runat="server" Text='<%# Eval("CA_ACC_CODE") %>' />
                                    <asp:TextBox ID="txtAccountTitle" runat="server" Text='<%# Eval("CA_TITLE") %>' ReadOnly="true" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="SUB_LEDGER" HeaderText="Sub ledger">
                                <ItemTemplate>
                                    <uc:SubLedgerCheckList ID="txtSLedger" runat="server" Text='<%# Eval("SUB_LEDGER") %>' />
                                    <asp:TextBox ID="txtSLedgerDesc" runat="server" Text='<%# Eval("DESC") %>' ReadOnly="true" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="CC_COSTCNTR_CODE" HeaderText="Cost centre">
                                <ItemTemplate><uc:CostOfCenterCheckList ID="txtCostCentre" runat="server" Text='<%# Eval("CC_COSTCNTR_CODE") %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="CC_DESC" HeaderText="Title">
                                <ItemTemplate><asp:TextBox ID="txtCCDesc" runat="server" Text='<%# Eval("CC_DESC") %>' ReadOnly="true" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="BGT_ANALYSIS" HeaderText="Analysis">
                                <ItemTemplate>
                                    <uc:AnayalistCheckList ID="txtAnalysis" runat="server" Text='<%# Eval("BGT_ANALYSIS") %>' />
                                    <asp:TextBox ID="txtAnDesc" runat="server" Text='<%# Eval("BGT_DESC") %>' ReadOnly="true" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="DEBIT" HeaderText="Debit">
                                <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtDebitAmt" runat="server" Text='<%# Eval("DEBIT") %>' AutoPostBack="true" OnTextChanged="txtDebitAmt_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblDebit_tot" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="CREDIT" HeaderText="Credit">
                                <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtCreditAmt" runat="server" Text='<%# Eval("CREDIT") %>' AutoPostBack="true" OnTextChanged="txtCreditAmt_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblCredit_tot" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:Label ID="lblWhtTax" runat="server" Text="Tax" />
                <asp:CheckBox ID="chkTax" runat="server" AutoPostBack="true" OnCheckedChanged="chkTax_CheckedChanged" />
                <asp:Button ID="TopAddNewCheque" runat="server" Text="Add line" OnClick="TopAddNewCheque_Click" />
                <asp:Button ID="TopDeleteCheque" runat="server" Text="Delete line" OnClick="TopDeleteCheque_Click" />
                <asp:Button ID="TopCopyCheque" runat="server" Text="Copy line" OnClick="TopCopyCheque_Click" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
                <asp:Panel ID="pnlBankA" runat="server">
                <asp:Label ID="lblA1" runat="server" Text="Analysis 1" />
                <uc:AnayalistCheckList ID="ANAB_CODE" runat="server" />
                <telerik:RadTextBox ID="txt1AD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblA2" runat="server" Text="Analysis 2" />
                <uc:Anayalist2CheckList ID="ANAB2_CODE" runat="server" />
                <telerik:RadTextBox ID="txt2AD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblA3" runat="server" Text="Analysis 3" />
                <uc:Anayalist3CheckList ID="ANAB3_CODE" runat="server" />
                <telerik:RadTextBox ID="txt3AD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblA4" runat="server" Text="Analysis 4" />
                <uc:Anayalist4CheckList ID="ANAB4_CODE" runat="server" />
                <telerik:RadTextBox ID="txt4AD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblA5" runat="server" Text="Analysis 5" />
                <uc:Anayalist5CheckList ID="ANAB5_CODE" runat="server" />
                <telerik:RadTextBox ID="txt5AD" runat="server" ReadOnly="true" />
                </asp:Panel>
                <asp:Panel ID="pnlPayeeA" runat="server">
                <asp:Label ID="lblAP1" runat="server" Text="Analysis 1" />
                <uc:AnayalistCheckList ID="ANAP_CODE" runat="server" />
                <telerik:RadTextBox ID="txt1APD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAP2" runat="server" Text="Analysis 2" />
                <uc:Anayalist2CheckList ID="ANAP2_CODE" runat="server" />
                <telerik:RadTextBox ID="txt2APD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAP3" runat="server" Text="Analysis 3" />
                <uc:Anayalist3CheckList ID="ANAP3_CODE" runat="server" />
                <telerik:RadTextBox ID="txt3APD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAP4" runat="server" Text="Analysis 4" />
                <uc:Anayalist4CheckList ID="ANAP4_CODE" runat="server" />
                <telerik:RadTextBox ID="txt4APD" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAP5" runat="server" Text="Analysis 5" />
                <uc:Anayalist5CheckList ID="ANAP5_CODE" runat="server" />
                <telerik:RadTextBox ID="txt5APD" runat="server" ReadOnly="true" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewWHT" runat="server">
                <asp:Panel ID="pnlWht1" runat="server">
                <asp:Label ID="lblTax" runat="server" Text="Tax account" />
                <uc:ChartOfAccountCheckList ID="COACR_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCrNarr" runat="server" Text="Narration" />
                <asp:TextBox ID="txtcrNarr" runat="server" />
                <asp:Label ID="lblcrSub" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLCR_CODE" runat="server" />
                <asp:TextBox ID="txtcrSubDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblcrCC" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCCR_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrCCDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblRoundWht" runat="server" Text="Round" />
                <asp:CheckBox ID="chkRoundWht" runat="server" />
                </asp:Panel>
                <asp:Panel ID="pnlWht2" runat="server">
                <asp:Label ID="lblcrAna1" runat="server" Text="Analysis 1" />
                <uc:AnayalistCheckList ID="ANACR_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrAnaDesc1" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAna2" runat="server" Text="Analysis 2" />
                <uc:Anayalist2CheckList ID="ANACR2_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrAnaDesc2" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAna3" runat="server" Text="Analysis 3" />
                <uc:Anayalist3CheckList ID="ANACR3_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrAnaDesc3" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAna4" runat="server" Text="Analysis 4" />
                <uc:Anayalist4CheckList ID="ANACR4_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrAnaDesc4" runat="server" ReadOnly="true" />
                <asp:Label ID="lblAna5" runat="server" Text="Analysis 5" />
                <uc:Anayalist5CheckList ID="ANACR5_CODE" runat="server" />
                <telerik:RadTextBox ID="txtcrAnaDesc5" runat="server" ReadOnly="true" />
                </asp:Panel>
                <asp:UpdatePanel ID="updWHT3" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_WHT" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                            OnNeedDataSource="gv_WHT_NeedDataSource" OnItemDataBound="gv_WHT_ItemDataBound" OnItemCreated="gv_WHT_ItemCreated">
                            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                            <MasterTableView DataKeyNames="RowNum,ST_DESC,ST_WHT_RATE,ST_CODE,WHT_AMT,DISP_WHTAMT,WHT_TAXAMT,WHT_TAXTRAMT,CNTR_NO,TXT_EXRE,TXT_EXNUM,EXE_DATE,ExE_AUTH,CWD_WHT_CODE,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNum" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowNum" runat="server" Text='<%# Eval("RowNum") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="ST_CODE" HeaderText="Tax type">
                                        <ItemTemplate><asp:DropDownList ID="ddl_WHTType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_WHTType_SelectedIndexChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="ST_WHT_RATE" HeaderText="Rate">
                                        <ItemTemplate><cc:CustomNumericRateTxtBox ID="txtWHTRate" runat="server" Text='<%# Eval("ST_WHT_RATE") %>' AutoPostBack="true" OnTextChanged="txtWHTRate_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="WHT_TAXAMT" HeaderText="Taxable amount">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtTaxAmt" runat="server" Text='<%# Eval("WHT_TAXAMT") %>' AutoPostBack="true" OnTextChanged="txtTaxAmt_TextChanged" /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblTaxAmt_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="WHT_TAXTRAMT" HeaderText="Transaction amount">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtTaxTrxAmt" runat="server" Text='<%# Eval("WHT_TAXTRAMT") %>' AutoPostBack="true" OnTextChanged="txtTaxTrxAmt_TextChanged" /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblTrxAmt_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridBoundColumn DataField="DISP_WHTAMT" UniqueName="DISP_WHTAMT" HeaderText="Tax" />
                                    <telerik:GridTemplateColumn UniqueName="CWD_WHT_CODE" HeaderText="Tax account">
                                        <ItemTemplate>
                                            <uc:ChartOfAccountCheckList ID="txtAccountCodewht" runat="server" Text='<%# Eval("CWD_WHT_CODE") %>' />
                                            <asp:TextBox ID="txtWHTCode" runat="server" Text='<%# Eval("CWD_WHT_CODE") %>' Visible="false" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewWHT" runat="server" Text="Add tax" />
                        <asp:Button ID="TopDeleteWHT" runat="server" Text="Delete tax" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewReferences" runat="server">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Ref" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Ref_NeedDataSource">
                            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                            <MasterTableView DataKeyNames="RowNumber,CAD_INVOICE_NO,CAD_INVOICE_DT,CAD_POREF,CAD_GRNREF,CAD_CONTRACTREF,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNumber" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowNumber" runat="server" Text='<%# Eval("RowNumber") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_INVOICE_NO" HeaderText="Invoice">
                                        <ItemTemplate><asp:TextBox ID="txtInvoiceno" runat="server" Text='<%# Eval("CAD_INVOICE_NO") %>' AutoPostBack="true" OnTextChanged="txtInvoiceno_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_INVOICE_DT" HeaderText="Invoice date">
                                        <ItemTemplate><telerik:RadDatePicker ID="RadInvDate" runat="server" DbSelectedDate='<%# Eval("CAD_INVOICE_DT") %>' AutoPostBack="true" OnSelectedDateChanged="RadInvDate_SelectedDateChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_POREF" HeaderText="Order">
                                        <ItemTemplate><asp:TextBox ID="txtPO" runat="server" Text='<%# Eval("CAD_POREF") %>' AutoPostBack="true" OnTextChanged="txtPO_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_GRNREF" HeaderText="Receipt">
                                        <ItemTemplate><asp:TextBox ID="txtGrn" runat="server" Text='<%# Eval("CAD_GRNREF") %>' AutoPostBack="true" OnTextChanged="txtGrn_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_CONTRACTREF" HeaderText="Contract">
                                        <ItemTemplate><asp:TextBox ID="txtCont" runat="server" Text='<%# Eval("CAD_CONTRACTREF") %>' AutoPostBack="true" OnTextChanged="txtCont_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewRef" runat="server" Text="Add reference" />
                        <asp:Button ID="TopDeleteRef" runat="server" Text="Delete reference" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewKnockoff" runat="server">
                <telerik:RadGrid ID="gv_Knockdbt" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Knockdbt_NeedDataSource">
                    <MasterTableView DataKeyNames="SNO,VD_VCHR_TYPE,VD_VCHR_NO,VD_REF,VD_DATE,VD_BALANCE,KNOCK_OFF,VD_NARR">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="SNO" HeaderText="#">
                                <ItemTemplate><asp:Label ID="SNO" runat="server" Text='<%# Eval("SNO") %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="select" HeaderText="Knock off">
                                <ItemTemplate><asp:CheckBox ID="select" runat="server" AutoPostBack="true" OnCheckedChanged="select_CheckedChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VD_VCHR_TYPE" UniqueName="VD_VCHR_TYPE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VD_VCHR_NO" UniqueName="VD_VCHR_NO" HeaderText="Voucher" />
                            <telerik:GridBoundColumn DataField="VD_REF" UniqueName="VD_REF" HeaderText="Reference" />
                            <telerik:GridBoundColumn DataField="VD_DATE" UniqueName="VD_DATE" HeaderText="Date" />
                            <telerik:GridBoundColumn DataField="VD_BALANCE" UniqueName="VD_BALANCE" HeaderText="Balance" />
                            <telerik:GridBoundColumn DataField="KNOCK_OFF" UniqueName="KNOCK_OFF" HeaderText="Knock off" />
                            <telerik:GridBoundColumn DataField="VD_NARR" UniqueName="VD_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <telerik:RadGrid ID="gv_Knockcdt" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnNeedDataSource="gv_Knockcdt_NeedDataSource">
                    <MasterTableView DataKeyNames="SNO,VD_VCHR_TYPE,VD_VCHR_NO,VD_REF,VD_DATE,VD_BALANCE,KNOCK_OFF,VD_NARR,VD_ACC_CODE,VD_CO_CODE,VD_ST_CODEFR,VD_CR_CODE,VD_AMT_SETOFF,VD_TRANS_NO,VD_YEAR,VD_VCHR_PER">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="SNO" HeaderText="#">
                                <ItemTemplate><asp:Label ID="SNO" runat="server" Text='<%# Eval("SNO") %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="selectcdt" HeaderText="Knock off">
                                <ItemTemplate><asp:CheckBox ID="selectcdt" runat="server" AutoPostBack="true" OnCheckedChanged="selectcdt_CheckedChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VD_VCHR_TYPE" UniqueName="VD_VCHR_TYPE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VD_VCHR_NO" UniqueName="VD_VCHR_NO" HeaderText="Voucher" />
                            <telerik:GridBoundColumn DataField="VD_REF" UniqueName="VD_REF" HeaderText="Reference" />
                            <telerik:GridBoundColumn DataField="VD_DATE" UniqueName="VD_DATE" HeaderText="Date" />
                            <telerik:GridBoundColumn DataField="VD_BALANCE" UniqueName="VD_BALANCE" HeaderText="Balance" />
                            <telerik:GridTemplateColumn UniqueName="KNOCK_OFF" HeaderText="Knock off">
                                <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtCreditAmtKO" runat="server" Text='<%# Eval("KNOCK_OFF") %>' AutoPostBack="true" OnTextChanged="txtCreditAmtKO_TextChanged" /></ItemTemplate>
                                <FooterTemplate><asp:Label ID="lblAmt_tot" runat="server" /></FooterTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VD_NARR" UniqueName="VD_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:Label ID="lab" runat="server" Text="Debit" />
                <cc:CustomNumericAmountTxtBox ID="DebitAmt" runat="server" ReadOnly="true" />
                <asp:Label ID="Label1" runat="server" Text="Credit" />
                <cc:CustomNumericAmountTxtBox ID="CreditAmt" runat="server" ReadOnly="true" />
                <asp:TextBox ID="TextBox2" runat="server" Visible="false" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewExcRate" runat="server">
                <asp:Label ID="lblCurrency1" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency1" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt1" runat="server" Text="0" ReadOnly="true" />
                <asp:Label ID="lblCurrency2" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency2" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt2" runat="server" Text="0" ReadOnly="true" />
                <asp:Label ID="lblCurrency3" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency3" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt3" runat="server" Text="0" ReadOnly="true" />
                <asp:Label ID="lblCurrency4" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency4" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt4" runat="server" Text="0" ReadOnly="true" />
                <asp:Label ID="lblCurrency5" runat="server" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency5" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt5" runat="server" Text="0" ReadOnly="true" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewThis" runat="server">
                <asp:Panel ID="pnlSTSP1" runat="server">
                <asp:Label ID="lblaccst" runat="server" Text="Sales tax account" />
                <uc:ChartOfAccountCheckList ID="COAST_CODE" runat="server" />
                <asp:TextBox ID="txt_acctitlest" runat="server" ReadOnly="true" />
                <asp:Label ID="lblNarrst" runat="server" Text="Narration" />
                <asp:TextBox ID="txtNarrst" runat="server" />
                <asp:Label ID="lblSLst" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLst_CODE" runat="server" />
                <asp:TextBox ID="txt_SLtitlest" runat="server" ReadOnly="true" />
                <asp:Label ID="lblccst" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCst_CODE" runat="server" />
                <asp:TextBox ID="txt_cctitlest" runat="server" ReadOnly="true" />
                <asp:Label ID="lblrndst" runat="server" Text="Round" />
                <asp:CheckBox ID="chk_roundst" runat="server" />
                </asp:Panel>
                <asp:Panel ID="pnlSTSP2" runat="server">
                <asp:Label ID="Label6" runat="server" Text="Analysis 1" />
                <uc:AnayalistCheckList ID="ANAst_CODE" runat="server" />
                <asp:TextBox ID="txt_Anatitlest" runat="server" ReadOnly="true" />
                <asp:Label ID="Label7" runat="server" Text="Analysis 2" />
                <uc:Anayalist2CheckList ID="ANAst_CODE2" runat="server" />
                <asp:TextBox ID="txt_Anatitlest2" runat="server" ReadOnly="true" />
                <asp:Label ID="Label8" runat="server" Text="Analysis 3" />
                <uc:Anayalist3CheckList ID="ANAst_CODE3" runat="server" />
                <asp:TextBox ID="txt_Anatitlest3" runat="server" ReadOnly="true" />
                <asp:Label ID="Label9" runat="server" Text="Analysis 4" />
                <uc:Anayalist4CheckList ID="ANAst_CODE4" runat="server" />
                <asp:TextBox ID="txt_Anatitlest4" runat="server" ReadOnly="true" />
                <asp:Label ID="Label10" runat="server" Text="Analysis 5" />
                <uc:Anayalist5CheckList ID="ANAst_CODE5" runat="server" />
                <asp:TextBox ID="txt_Anatitlest5" runat="server" ReadOnly="true" />
                </asp:Panel>
                <asp:UpdatePanel ID="updSTSP" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_STSP" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                            OnNeedDataSource="gv_STSP_NeedDataSource" OnItemDataBound="gv_STSP_ItemDataBound" OnItemCreated="gv_STSP_ItemCreated">
                            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                            <MasterTableView DataKeyNames="RowN,CST_STSP_TYPE,CST_STSP_RATE,CST_STSP_AMT,CST_SALESTAX_AMT,CST_DESC,STSP_SALESTAXAMT,CWD_WHT_CODE,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowN" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowN" runat="server" Text='<%# Eval("RowN") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CST_STSP_TYPE" HeaderText="Tax type">
                                        <ItemTemplate><asp:DropDownList ID="ddl_STSPType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_STSPType_SelectedIndexChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CST_SALESTAX_AMT" HeaderText="Sales tax">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtSalesTaxAmt" runat="server" Text='<%# Eval("CST_SALESTAX_AMT") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CST_STSP_RATE" HeaderText="Rate">
                                        <ItemTemplate><cc:CustomNumericRateTxtBox ID="txtStspRate" runat="server" Text='<%# Eval("CST_STSP_RATE") %>' AutoPostBack="true" OnTextChanged="txtStspRate_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="STSP_SALESTAXAMT" HeaderText="Taxable amount">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtStspTaxAmt" runat="server" Text='<%# Eval("STSP_SALESTAXAMT") %>' AutoPostBack="true" OnTextChanged="txtStspTaxAmt_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CST_STSP_AMT" HeaderText="Withheld">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtStspAmt" runat="server" Text='<%# Eval("CST_STSP_AMT") %>' /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblAmt_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CWD_WHT_CODE" HeaderText="Account">
                                        <ItemTemplate><uc:ChartOfAccountCheckList ID="txtAccountCodestsp" runat="server" Text='<%# Eval("CWD_WHT_CODE") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewThis" runat="server" Text="Add sales tax" OnClick="TopAddNewCheque_Click" />
                        <asp:Button ID="TopDeleteThis" runat="server" Text="Delete sales tax" OnClick="TopDeleteCheque_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    <asp:Panel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <telerik:RadGrid ID="gv_lstPayment" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowFilteringByColumn="true"
                    AutoGenerateColumns="false" OnNeedDataSource="gv_lstPayment_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="RowNumber,CHQ_NO,CHQ_DT,CHQ_GL_BANK_CODE,CHQ_PAID_TO,CHQ_VHCR_PER,CHQ_VCHR_TYPE,CHQ_VCHR_NO,CA_TITLE,CHQ_TOTAL_COST,VM_PST_TAG,CHQ_WHT_TYPE,CA_TITLE1,CHQ_BANKCHEQUENO,CHQ_CURR_CODE,CHQ_SITECODE,CHQ_TRANSFERTAG,CHQ_TYPE,CHQ_STATUS,CMP_RIGHTS,VM_VERIFIED,CHQ_WHT_ACC_CODE,CHQ_STSP_ACCCODE,ACTUAL_VM_VERIFIED">
                        <Columns>
                            <telerik:GridBoundColumn DataField="CHQ_DT" UniqueName="CHQ_DT" HeaderText="Date" />
                            <telerik:GridBoundColumn DataField="CHQ_NO" UniqueName="CHQ_NO" HeaderText="Cheque" />
                            <telerik:GridBoundColumn DataField="CHQ_VCHR_TYPE" UniqueName="CHQ_VCHR_TYPE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="CHQ_VCHR_NO" UniqueName="CHQ_VCHR_NO" HeaderText="Voucher" />
                            <telerik:GridBoundColumn DataField="CHQ_BANKCHEQUENO" UniqueName="CHQ_BANKCHEQUENO" HeaderText="Cheque no." />
                            <telerik:GridBoundColumn DataField="CA_TITLE1" UniqueName="CA_TITLE1" HeaderText="Bank" />
                            <telerik:GridBoundColumn DataField="CHQ_SITECODE" UniqueName="CHQ_SITECODE" HeaderText="Site" />
                            <telerik:GridBoundColumn DataField="CHQ_STATUS" UniqueName="CHQ_STATUS" HeaderText="Status" />
                            <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Paid to" />
                            <telerik:GridBoundColumn DataField="CHQ_PAID_TO" UniqueName="CHQ_PAID_TO" HeaderText="Account" />
                            <telerik:GridBoundColumn DataField="CHQ_TOTAL_COST" UniqueName="CHQ_TOTAL_COST" HeaderText="Amount" />
                            <telerik:GridBoundColumn DataField="CHQ_VHCR_PER" UniqueName="CHQ_VHCR_PER" HeaderText="Period" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <telerik:RadAjaxPanel ID="pnl" runat="server">
        <asp:Label ID="lblAmt" runat="server" Text="Total" />
        <telerik:RadNumericTextBox ID="txtTotalAmt" runat="server" ReadOnly="true" />
        <asp:Label ID="lblWht" runat="server" Text="Withholding tax" />
        <telerik:RadNumericTextBox ID="txtWhtAmt" runat="server" ReadOnly="true" />
        <asp:Label ID="lblStsp" runat="server" Text="Sales tax" />
        <telerik:RadNumericTextBox ID="txtStspAmt" runat="server" ReadOnly="true" />
        <asp:Button ID="btnOk" runat="server" Text="OK" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Label ID="lblAlert" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="OK" />
    </telerik:RadAjaxPanel>
</asp:Content>
