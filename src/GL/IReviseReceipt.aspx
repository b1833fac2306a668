<%@ Page Title="Receipt Voucher" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IReviseReceipt.aspx.cs" Inherits="alroRex.GL.IReviseReceipt" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The saved voucher's number is shown in its own box once the page comes back.
        function showAlert() { }
        function showmodal() { }
    </script>
    <asp:HiddenField ID="confirmid" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Label ID="lblGenVouchno" runat="server" />
    <asp:Label ID="lblGenChequeno" runat="server" />
    <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
    <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="lblError" runat="server" />
    <asp:Panel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            <telerik:RadGrid ID="gv_lstReceipt" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="gv_lstReceipt_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="lblRowNumber,RE_CO_CODE,RE_YEAR,RE_PERIOD,RE_GL_DEBIT_CODE,RE_SER_NO,RE_RECEIPT_NO,RE_DT,RE_RECEIVED_FROM,RECEIVEDFROM_CODE,RE_VCHR_TYPE,RE_VCHR_PER,RE_VCHR_NO,RE_WHT_TYPE,RE_TAX_AMT,RE_AMOUNT,RE_PAYER,RE_CURR_CODE,RE_EXCH_RATE,RE_SITECODE,RE_WHT_ACC_CODE,RE_CHQ_DT,RE_STATUS,RE_CANCEL_DATE,RE_GL_DEBIT_TITLE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="RE_DT" UniqueName="RE_DT" HeaderText="Date" />
                            <telerik:GridBoundColumn DataField="RE_RECEIPT_NO" UniqueName="RE_RECEIPT_NO" HeaderText="Receipt" />
                            <telerik:GridBoundColumn DataField="RE_GL_DEBIT_TITLE" UniqueName="RE_GL_DEBIT_TITLE" HeaderText="Bank" />
                            <telerik:GridBoundColumn DataField="RE_RECEIVED_FROM" UniqueName="RE_RECEIVED_FROM" HeaderText="Received from" />
                            <telerik:GridBoundColumn DataField="RE_AMOUNT" UniqueName="RE_AMOUNT" HeaderText="Amount" />
                            <telerik:GridBoundColumn DataField="RE_VCHR_TYPE" UniqueName="RE_VCHR_TYPE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="RE_VCHR_PER" UniqueName="RE_VCHR_PER" HeaderText="Period" />
                            <telerik:GridBoundColumn DataField="RE_VCHR_NO" UniqueName="RE_VCHR_NO" HeaderText="Voucher" />
                            <telerik:GridBoundColumn DataField="RE_SITECODE" UniqueName="RE_SITECODE" HeaderText="Site" />
                            <telerik:GridBoundColumn DataField="RE_STATUS" UniqueName="RE_STATUS" HeaderText="Status" />
                            <telerik:GridBoundColumn DataField="RE_WHT_TYPE" UniqueName="RE_WHT_TYPE" HeaderText="Tax type" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="pnlNew" runat="server" Visible="false">
        <telerik:RadTabStrip ID="rdStrip" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
            <Tabs>
                <telerik:RadTab Text="Receipt" />
                <telerik:RadTab Text="Withholding Tax" Enabled="false" />
                <telerik:RadTab Text="Analysis" />
                <telerik:RadTab Text="Knockoff" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="References" />
                <telerik:RadTab Text="STSP" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageViewCheque" runat="server">
                <asp:Label ID="lblVchrType" runat="server" Text="VchrType" />
                <asp:DropDownList ID="ddlVchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged"></asp:DropDownList>
                <asp:Label ID="lblVchrno" runat="server" Text="Vchrno" />
                <asp:TextBox ID="txtVchrno" runat="server" />
                <asp:Label ID="lblDate" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dtDate" runat="server" />
                <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged"></asp:DropDownList>
                <asp:Label ID="lblVchrNarr" runat="server" Text="VchrNarr" />
                <asp:TextBox ID="txtVchrNarr" runat="server" />
                <asp:Label ID="lblBnkAcc" runat="server" Text="BnkAcc" />
                <uc:ChartOfAccountCheckList ID="COAB_CODE" runat="server" />
                <asp:TextBox ID="_txtBnk_title" runat="server" />
                <asp:Label ID="lblCheque" runat="server" Text="Cheque" />
                <asp:TextBox ID="_txt_Cheque" runat="server" />
                <asp:Label ID="lblNetAmt" runat="server" Text="NetAmt" />
                <cc:CustomNumericAmountTxtBox ID="txtNetAmt" runat="server" />
                <asp:Label ID="lblSubLedg" runat="server" Text="SubLedg" />
                <uc:SubLedgerCheckList ID="SLB_CODE" runat="server" />
                <asp:TextBox ID="txtSubDesc" runat="server" />
                <asp:Label ID="lblCC" runat="server" Text="CC" />
                <uc:CostOfCenterCheckList ID="CCB_Code" runat="server" />
                <asp:TextBox ID="txtDesCC" runat="server" />
                <asp:Label ID="lblBnkNarr" runat="server" Text="BnkNarr" />
                <asp:TextBox ID="txtBnkNarr" runat="server" />
                <asp:Label ID="lblref" runat="server" Text="ref" />
                <asp:TextBox ID="txtReference" runat="server" />
                <asp:Label ID="lblCredit" runat="server" Text="Credit" />
                <uc:ChartOfAccountCheckList ID="COAP_CODE" runat="server" />
                <asp:TextBox ID="txtcredDesc" runat="server" />
                <asp:Label ID="lblPayeeBalance" runat="server" Text="PayeeBalance" />
                <cc:CustomNumericAmountTxtBox ID="txtPB" runat="server" />
                <asp:Label ID="lblPayee" runat="server" Text="Payee" />
                <asp:TextBox ID="txtPayee" runat="server" />
                <asp:Label ID="lblDbtAmt" runat="server" Text="DbtAmt" />
                <cc:CustomNumericAmountTxtBox ID="txtcdtAmt" runat="server" AutoPostBack="true" OnTextChanged="txtcdtAmt_TextChanged" />
                <asp:Label ID="lblSubP" runat="server" Text="SubP" />
                <uc:SubLedgerCheckList ID="SLP_CODE" runat="server" />
                <asp:TextBox ID="txtSubPDesc" runat="server" />
                <asp:Label ID="lblCCPayee" runat="server" Text="CCPayee" />
                <uc:CostOfCenterCheckList ID="CCP_CODE" runat="server" />
                <asp:TextBox ID="txtDesCCPayee" runat="server" />
                <asp:Label ID="lblPayeeNarr" runat="server" Text="PayeeNarr" />
                <asp:TextBox ID="txtPayeeNarr" runat="server" />
                <asp:Label ID="lblNtn" runat="server" Text="Ntn" />
                <asp:TextBox ID="txtNTN" runat="server" />
                <asp:Label ID="lblGenerateWHT" runat="server" />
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
                <asp:Label ID="lblNarr" runat="server" Text="Narr" />
                <asp:CheckBox ID="chkDef" runat="server" />
                <asp:Label ID="lblpostdt" runat="server" Text="postdt" />
                <asp:CheckBox ID="chkpostdt" runat="server" AutoPostBack="true" OnCheckedChanged="chkpostdt_CheckedChanged" />
                <asp:Label ID="lblWhtTax" runat="server" Text="WhtTax" />
                <asp:CheckBox ID="chkTax" runat="server" AutoPostBack="true" OnCheckedChanged="chkTax_CheckedChanged" />
                <telerik:RadDatePicker ID="rdposted" runat="server" />
                <asp:Button ID="TopAddNewCheque" runat="server" Text="TopAddNewCheque" OnClick="TopAddNewCheque_Click" />
                <asp:Button ID="TopDeleteCheque" runat="server" Text="TopDeleteCheque" OnClick="TopDeleteCheque_Click" />
                <asp:Button ID="TopCopyCheque" runat="server" Text="TopCopyCheque" OnClick="TopCopyCheque_Click" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewWHT" runat="server">
                <asp:Panel ID="pnlWht1" runat="server">
                    <asp:Label ID="lblwhttype" runat="server" Text="whttype" />
                    <asp:DropDownList ID="ddl_WHTType" runat="server"></asp:DropDownList>
                    <asp:Label ID="lbltaxamt" runat="server" Text="taxamt" />
                    <cc:CustomNumericAmountTxtBox ID="txtTaxAmt" runat="server" />
                    <asp:Label ID="lblContract" runat="server" Text="Contract" />
                    <asp:TextBox ID="txtContract" runat="server" />
                    <asp:Label ID="lblTax" runat="server" Text="Tax" />
                    <uc:ChartOfAccountCheckList ID="COACR_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrDesc" runat="server" />
                    <asp:Label ID="lblCrNarr" runat="server" Text="CrNarr" />
                    <asp:TextBox ID="txtcrNarr" runat="server" />
                    <asp:Label ID="lblcrSub" runat="server" Text="crSub" />
                    <uc:SubLedgerCheckList ID="SLCR_CODE" runat="server" />
                    <asp:TextBox ID="txtcrSubDesc" runat="server" />
                    <asp:Label ID="lblcrCC" runat="server" Text="crCC" />
                    <uc:CostOfCenterCheckList ID="CCCR_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrCCDesc" runat="server" />
                    <asp:Label ID="lblRoundWht" runat="server" Text="RoundWht" />
                    <asp:CheckBox ID="chkRoundWht" runat="server" />
                </asp:Panel>
                <asp:Panel ID="pnlWht2" runat="server">
                    <asp:Label ID="lblcrAna1" runat="server" Text="crAna1" />
                    <uc:AnayalistCheckList ID="ANACR_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrAnaDesc1" runat="server" />
                    <asp:Label ID="lblAna2" runat="server" Text="Ana2" />
                    <uc:Anayalist2CheckList ID="ANACR2_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrAnaDesc2" runat="server" />
                    <asp:Label ID="lblAna3" runat="server" Text="Ana3" />
                    <uc:Anayalist3CheckList ID="ANACR3_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrAnaDesc3" runat="server" />
                    <asp:Label ID="lblAna4" runat="server" Text="Ana4" />
                    <uc:Anayalist4CheckList ID="ANACR4_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrAnaDesc4" runat="server" />
                    <asp:Label ID="lblAna5" runat="server" Text="Ana5" />
                    <uc:Anayalist5CheckList ID="ANACR5_CODE" runat="server" />
                    <telerik:RadTextBox ID="txtcrAnaDesc5" runat="server" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
                <asp:Panel ID="pnlBankA" runat="server">
                    <asp:Label ID="lblA1" runat="server" Text="A1" />
                    <uc:AnayalistCheckList ID="ANAB_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt1AD" runat="server" />
                    <asp:Label ID="lblA2" runat="server" Text="A2" />
                    <uc:Anayalist2CheckList ID="ANAB2_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt2AD" runat="server" />
                    <asp:Label ID="lblA3" runat="server" Text="A3" />
                    <uc:Anayalist3CheckList ID="ANAB3_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt3AD" runat="server" />
                    <asp:Label ID="lblA4" runat="server" Text="A4" />
                    <uc:Anayalist4CheckList ID="ANAB4_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt4AD" runat="server" />
                    <asp:Label ID="lblA5" runat="server" Text="A5" />
                    <uc:Anayalist5CheckList ID="ANAB5_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt5AD" runat="server" />
                </asp:Panel>
                <asp:Panel ID="pnlPayeeA" runat="server">
                    <asp:Label ID="lblAP1" runat="server" Text="AP1" />
                    <uc:AnayalistCheckList ID="ANAP_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt1APD" runat="server" />
                    <asp:Label ID="lblAP2" runat="server" Text="AP2" />
                    <uc:Anayalist2CheckList ID="ANAP2_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt2APD" runat="server" />
                    <asp:Label ID="lblAP3" runat="server" Text="AP3" />
                    <uc:Anayalist3CheckList ID="ANAP3_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt3APD" runat="server" />
                    <asp:Label ID="lblAP4" runat="server" Text="AP4" />
                    <uc:Anayalist4CheckList ID="ANAP4_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt4APD" runat="server" />
                    <asp:Label ID="lblAP5" runat="server" Text="AP5" />
                    <uc:Anayalist5CheckList ID="ANAP5_CODE" runat="server" />
                    <telerik:RadTextBox ID="txt5APD" runat="server" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewKnockoff" runat="server">
                <telerik:RadGrid ID="gv_Knockdbt" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Knockdbt_NeedDataSource">
                    <MasterTableView DataKeyNames="SNO,VD_VCHR_TYPE,VD_VCHR_NO,VD_REF,VD_DATE,VD_BALANCE,KNOCK_OFF,VD_NARR,VD_ACC_CODE,VD_CO_CODE,VD_ST_CODEFR,VD_AMT_SETOFF,VD_TRANS_NO,VD_YEAR,VD_VCHR_PER,VD_DR_CODE">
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
                            <telerik:GridTemplateColumn UniqueName="KNOCK_OFF" HeaderText="Knock off">
                                <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtDebitAmtKO" runat="server" Text='<%# Eval("KNOCK_OFF") %>' AutoPostBack="true" OnTextChanged="txtDebitAmtKO_TextChanged" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VD_NARR" UniqueName="VD_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <telerik:RadGrid ID="gv_Knockcdt" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Knockcdt_NeedDataSource">
                    <MasterTableView DataKeyNames="SNO,VD_VCHR_TYPE,VD_VCHR_NO,VD_REF,VD_DATE,VD_BALANCE,KNOCK_OFF,VD_NARR,VD_ACC_CODE,VD_CO_CODE,VD_ST_CODEFR,VD_AMT_SETOFF,VD_TRANS_NO,VD_YEAR,VD_VCHR_PER,VD_CR_CODE">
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
                                <ItemTemplate><asp:Label ID="lblKnockOff" runat="server" Text='<%# Eval("KNOCK_OFF") %>' /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VD_NARR" UniqueName="VD_NARR" HeaderText="Narration" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:Label ID="lab" runat="server" />
                <cc:CustomNumericAmountTxtBox ID="DebitAmt" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <cc:CustomNumericAmountTxtBox ID="CreditAmt" runat="server" />
                <asp:TextBox ID="TextBox2" runat="server" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewExcRate" runat="server">
                <asp:Label ID="lblCurrency1" runat="server" Text="Currency1" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency1" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt1" runat="server" Text="0" />
                <asp:Label ID="lblCurrency2" runat="server" Text="Currency2" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency2" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt2" runat="server" Text="0" />
                <asp:Label ID="lblCurrency3" runat="server" Text="Currency3" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency3" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt3" runat="server" Text="0" />
                <asp:Label ID="lblCurrency4" runat="server" Text="Currency4" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency4" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt4" runat="server" Text="0" />
                <asp:Label ID="lblCurrency5" runat="server" Text="Currency5" />
                <cc:CustomNumericRateTxtBox ID="txtCurrency5" runat="server" Text="0" />
                <cc:CustomNumericAmountTxtBox ID="txtCurrencyAmt5" runat="server" Text="0" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewReferences" runat="server">
                <asp:Label ID="Label3" runat="server" />
                <asp:TextBox ID="txtAccof" runat="server" />
                <asp:Label ID="lblMode" runat="server" Text="Mode" />
                <asp:DropDownList ID="ddlMode" runat="server"><asp:ListItem Text="Cheque" Value="0" /><asp:ListItem Text="Cash" Value="1" /><asp:ListItem Text="Transfer" Value="2" /></asp:DropDownList>
                <asp:Label ID="Label4" runat="server" />
                <telerik:RadDatePicker ID="rdchqdate" runat="server" />
                <asp:Label ID="lblNo" runat="server" Text="No" />
                <asp:TextBox ID="txtNo" runat="server" />
                <asp:Label ID="lblDrawn" runat="server" Text="Drawn" />
                <asp:TextBox ID="txtdrawn" runat="server" />
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    <telerik:RadAjaxPanel ID="pnl" runat="server">
        <asp:Label ID="lblAmt" runat="server" Text="Amt" />
        <telerik:RadNumericTextBox ID="txtTotalAmt" runat="server" />
        <asp:Label ID="lblWht" runat="server" Text="Wht" />
        <telerik:RadNumericTextBox ID="txtWhtAmt" runat="server" />
        <asp:Button ID="btnOk" runat="server" Text="btnOk" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Label ID="lblAlert" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Button1" />
    </telerik:RadAjaxPanel>
</asp:Content>
