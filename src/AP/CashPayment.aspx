<%@ Page Title="Payments" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CashPayment.aspx.cs" Inherits="alroRex.AP.CashPayment" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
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
    <script type="text/javascript">
        // The numbers of the saved payment and its voucher are shown in their labels once the page comes back.
        function showAlert() { }
        function showAlert1() { }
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
                <telerik:RadTab Text="Payment" />
                <telerik:RadTab Text="Bills" />
                <telerik:RadTab Text="Voucher Info" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="Advice" />
                <telerik:RadTab Text="Analysis" />
                <telerik:RadTab Text="Transfer Details" />
                <telerik:RadTab Text="Voucher" />
                <telerik:RadTab Text="Knockoff" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageViewCash" runat="server">
                <asp:Label ID="lblbm_no" runat="server" Text="Payment no." />
                <asp:TextBox ID="txtbm_no" runat="server" />
                <asp:Label ID="lblDate" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dtDate" runat="server" />
                <asp:CheckBox ID="PstdChq" runat="server" Text="Post-dated cheque" />
                <asp:CheckBox ID="CnclChq" runat="server" Text="Cancelled cheque" />
                <asp:Label ID="lbltype" runat="server" Text="Type" />
                <telerik:RadComboBox ID="ddlType" runat="server" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
                    <Items>
                        <telerik:RadComboBoxItem Value="1" Text="Against bills" />
                        <telerik:RadComboBoxItem Value="2" Text="Advance" />
                    </Items>
                </telerik:RadComboBox>
                <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" />
                <asp:Label ID="lblVchrNarr" runat="server" Text="Narration" />
                <asp:TextBox ID="txtVchrNarr" runat="server" />
                <asp:Label ID="lblReg" runat="server" Text="Registration no." />
                <asp:TextBox ID="txtRegNo" runat="server" />
                <asp:Label ID="lblAck" runat="server" Text="Acknowledgement no." />
                <asp:TextBox ID="txtAckNo" runat="server" />
                <asp:Label ID="lblOpp" runat="server" Text="Opposition no." />
                <asp:TextBox ID="txtOppNo" runat="server" />
                <asp:Label ID="lblBnkAcc" runat="server" Text="Bank" />
                <uc:BankCheckList ID="COAB_CODEBANK" runat="server" />
                <asp:TextBox ID="_txtBnk_title" runat="server" ReadOnly="true" />
                <asp:Label ID="Label3" runat="server" Text="Cash" />
                <uc:BankCheckList ID="COAB_CODECASH" runat="server" BankCashType="1" />
                <asp:TextBox ID="_txtCash_title" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSubLedg" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLB_CODE" runat="server" />
                <asp:TextBox ID="txtSubDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCC" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCB_Code" runat="server" />
                <asp:TextBox ID="txtDesCC" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSupp" runat="server" Text="Supplier" />
                <uc:SupplierCheckList ID="COA_AccCheckList1" runat="server" />
                <asp:TextBox ID="txtSupp_Title" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSubP" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SLP_CODE" runat="server" />
                <asp:TextBox ID="txtSubPDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCCPayee" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CCP_CODE" runat="server" />
                <asp:TextBox ID="txtDesCCPayee" runat="server" ReadOnly="true" />
                <asp:Label ID="lblPayee" runat="server" Text="Payee" />
                <asp:TextBox ID="txtPayee" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel5" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Cash" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                            OnNeedDataSource="gv_Cash_NeedDataSource" OnItemDataBound="gv_Cash_ItemDataBound" OnItemCreated="gv_Cash_ItemCreated">
                            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                            <MasterTableView DataKeyNames="lblRowNumber,PAYDTL_CHQAMT,PAYDTL_TXABLEAMT,PAYDTL_WHTTYPE,PAYDTL_WHTRATE,PAYDTL_WHTAMT,PAYDTL_EXEMPREASON,PAYDTL_EXEMPNO,PAYDTL_EXEMPDATE,PAYDTL_EXEMPISSUEAUTH,PAYDTL_STSP_TYPE,PAYDTL_STSP_RATE,PAYDTL_STSP_AMT,PAYDTL_STAX_AMT,PAYDTL_STSP_ACC,STSP_DESC,PAYDTL_CONTNO,PAYDTL_WHTACC,WHT_DESC,PAYDTL_WHTCSTCNTR,WHT_CCDESC,PAYDTL_WHTANLYS1,WHT_ADESC1,PAYDTL_WHTANLYS2,WHT_ADESC2,PAYDTL_WHTANLYS3,WHT_ADESC3,PAYDTL_WHTANLYS4,WHT_ADESC4,PAYDTL_WHTANLYS5,WHT_ADESC5,PAYDTL_NARRATION,PAYDTL_PARTY_CODE,PARTY_DESC,REG_CODE,REG_DESC,CNT_CODE,PAYDTL_CHEQUEAMT,PAYDTL_CHALANNO,PAYDTL_GAINLOSS,PAYDTL_PD_STSP_AMT,PAYDTL_CO_CODE,PAYDTL_SITE_CODE,PAYDTL_YEAR,PAYDTL_CD_PERIOD,PAYDTL_NO,PAYDTL_CHQTYPE,PAYDTL_TRANNO,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="lblRowNumber" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="lblRowNumber" runat="server" Text='<%# Eval("lblRowNumber") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_CHQAMT" HeaderText="Amount">
                                        <ItemTemplate><cc:CustomNumericTxtBox ID="txtchqamt" runat="server" Text='<%# Eval("PAYDTL_CHQAMT") %>' AutoPostBack="true" OnTextChanged="txtchqamt_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_TXABLEAMT" HeaderText="Taxable amount">
                                        <ItemTemplate><cc:CustomNumericTxtBox ID="txttxamt" runat="server" Text='<%# Eval("PAYDTL_TXABLEAMT") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_WHTTYPE" HeaderText="Tax type">
                                        <ItemTemplate><asp:DropDownList ID="ddl_WHTType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_WHTType_SelectedIndexChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_WHTRATE" HeaderText="Tax rate">
                                        <ItemTemplate><cc:CustomNumericRateTxtBox ID="txtWhtRate" runat="server" Text='<%# Eval("PAYDTL_WHTRATE") %>' AutoPostBack="true" OnTextChanged="txtWhtRate_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_WHTAMT" HeaderText="Tax">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtWhttAmt" runat="server" Text='<%# Eval("PAYDTL_WHTAMT") %>' OnTextChanged="txtWhttAmt_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_WHTACC" HeaderText="Tax account">
                                        <ItemTemplate>
                                            <uc:ChartOfAccountCheckList ID="txtAccountCodewht" runat="server" Text='<%# Eval("PAYDTL_WHTACC") %>' />
                                            <asp:TextBox ID="txtAccountTitle" runat="server" Text='<%# Eval("WHT_DESC") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CC_COSTCNTR_CODE" HeaderText="Cost centre">
                                        <ItemTemplate><uc:CostOfCenterCheckList ID="txtCostCentre" runat="server" Text='<%# Eval("PAYDTL_WHTCSTCNTR") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CC_DESC" HeaderText="Title">
                                        <ItemTemplate>
                                            <asp:TextBox ID="txtCCDesc" runat="server" Text='<%# Eval("WHT_CCDESC") %>' ReadOnly="true" />
                                            <asp:TextBox ID="txtDesCC" runat="server" Text='<%# Eval("WHT_CCDESC") %>' Visible="false" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_WHTANLYS" HeaderText="Analysis">
                                        <ItemTemplate>
                                            <uc:AnayalistCheckList ID="txtAnalysis" runat="server" Text='<%# Eval("PAYDTL_WHTANLYS1") %>' />
                                            <uc:Anayalist2CheckList ID="txtAnalysis2" runat="server" Text='<%# Eval("PAYDTL_WHTANLYS2") %>' />
                                            <uc:Anayalist3CheckList ID="txtAnalysis3" runat="server" Text='<%# Eval("PAYDTL_WHTANLYS3") %>' />
                                            <uc:Anayalist4CheckList ID="txtAnalysis4" runat="server" Text='<%# Eval("PAYDTL_WHTANLYS4") %>' />
                                            <uc:Anayalist5CheckList ID="txtAnalysis5" runat="server" Text='<%# Eval("PAYDTL_WHTANLYS5") %>' />
                                            <asp:TextBox ID="txtAnDesc" runat="server" Text='<%# Eval("WHT_ADESC1") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_EXEMP" HeaderText="Exemption">
                                        <ItemTemplate>
                                            <asp:TextBox ID="txtExempReason" runat="server" Text='<%# Eval("PAYDTL_EXEMPREASON") %>' />
                                            <asp:TextBox ID="txtExempNo" runat="server" Text='<%# Eval("PAYDTL_EXEMPNO") %>' />
                                            <telerik:RadDatePicker ID="rdExempDt" runat="server" />
                                            <asp:TextBox ID="txtExempAuth" runat="server" Text='<%# Eval("PAYDTL_EXEMPISSUEAUTH") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_STSP_TYPE" HeaderText="Sales tax type">
                                        <ItemTemplate>
                                            <telerik:RadComboBox ID="ddl_StspType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_StspType_SelectedIndexChanged1">
                                                <Items>
                                                    <telerik:RadComboBoxItem Value="0" Text="[None]" />
                                                    <telerik:RadComboBoxItem Value="1" Text="Withheld" />
                                                </Items>
                                            </telerik:RadComboBox>
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_STSP_RATE" HeaderText="Sales tax rate">
                                        <ItemTemplate><cc:CustomNumericRateTxtBox ID="txtStspRate" runat="server" Text='<%# Eval("PAYDTL_STSP_RATE") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_STSP_AMT" HeaderText="Sales tax withheld">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtStspAmt" runat="server" Text='<%# Eval("PAYDTL_STSP_AMT") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_STSP_ACC" HeaderText="Sales tax account">
                                        <ItemTemplate>
                                            <uc:ChartOfAccountCheckList ID="txtAccountCodestsp" runat="server" Text='<%# Eval("PAYDTL_STSP_ACC") %>' />
                                            <asp:TextBox ID="txtStspTitle" runat="server" Text='<%# Eval("STSP_DESC") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_PARTY_CODE" HeaderText="Sub ledger">
                                        <ItemTemplate>
                                            <uc:SubLedgerCheckList ID="SL_CODE" runat="server" Text='<%# Eval("PAYDTL_PARTY_CODE") %>' />
                                            <asp:TextBox ID="txtSLedgerDesc" runat="server" Text='<%# Eval("PARTY_DESC") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_CONTNO" HeaderText="Contract">
                                        <ItemTemplate><asp:TextBox ID="txtContNo" runat="server" Text='<%# Eval("PAYDTL_CONTNO") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_GAINLOSS" HeaderText="Gain / loss">
                                        <ItemTemplate><asp:TextBox ID="txtGainLoss" runat="server" Text='<%# Eval("PAYDTL_GAINLOSS") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PAYDTL_NARRATION" HeaderText="Narration">
                                        <ItemTemplate><asp:TextBox ID="txtNarration" runat="server" Text='<%# Eval("PAYDTL_NARRATION") %>' /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblCredit_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewCash" runat="server" Text="Add line" OnClick="TopAddNewCheque_Click" />
                        <asp:Button ID="TopDeleteCash" runat="server" Text="Delete line" OnClick="TopDeleteCheque_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewBill" runat="server">
                <asp:Panel ID="pnlSCM" runat="server">
                    <asp:UpdatePanel ID="updSCM" runat="server">
                        <ContentTemplate>
                            <telerik:RadGrid ID="gv_SCM" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_SCM_NeedDataSource">
                                <MasterTableView DataKeyNames="S_NO">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="BM_NO" UniqueName="BM_NO" HeaderText="Bill" />
                                        <telerik:GridBoundColumn DataField="BM_SUPP_INV" UniqueName="BM_SUPP_INV" HeaderText="Invoice" />
                                        <telerik:GridBoundColumn DataField="BM_SUPPINVC_DT" UniqueName="BM_SUPPINVC_DT" HeaderText="Invoice date" />
                                        <telerik:GridBoundColumn DataField="BM_SALES_TAX_PYBLE" UniqueName="BM_SALES_TAX_PYBLE" HeaderText="Sales tax" />
                                        <telerik:GridBoundColumn DataField="KNOCK_OFF" UniqueName="KNOCK_OFF" HeaderText="Knock-off" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <asp:Panel ID="pnlAP" runat="server">
                    <asp:UpdatePanel ID="updAP" runat="server">
                        <ContentTemplate>
                            <telerik:RadGrid ID="gv_AP1" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_AP1_NeedDataSource">
                                <MasterTableView DataKeyNames="RowS">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="BM_NO" UniqueName="BM_NO" HeaderText="Bill" />
                                        <telerik:GridBoundColumn DataField="BM_DT" UniqueName="BM_DT" HeaderText="Date" />
                                        <telerik:GridBoundColumn DataField="BM_SUPP_INV" UniqueName="BM_SUPP_INV" HeaderText="Invoice" />
                                        <telerik:GridBoundColumn DataField="BM_NARR" UniqueName="BM_NARR" HeaderText="Narration" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                        <ContentTemplate>
                            <telerik:RadGrid ID="gv_AP2" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_AP2_NeedDataSource">
                                <MasterTableView DataKeyNames="RowSS">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="BD_NO" UniqueName="BD_NO" HeaderText="Bill" />
                                        <telerik:GridBoundColumn DataField="BD_PRD_CODE" UniqueName="BD_PRD_CODE" HeaderText="Product" />
                                        <telerik:GridBoundColumn DataField="BD_NET_AMT" UniqueName="BD_NET_AMT" HeaderText="Net amount" />
                                        <telerik:GridBoundColumn DataField="KNOCKOFF" UniqueName="KNOCKOFF" HeaderText="Knock-off" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewVoucherInfo" runat="server">
                <asp:Label ID="lblGenVch" runat="server" Text="Generate voucher" />
                <asp:CheckBox ID="chkGenVch" runat="server" Checked="true" />
                <asp:Label ID="lblVchrType" runat="server" Text="Voucher type" />
                <asp:DropDownList ID="ddlVoucher" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVoucher_SelectedIndexChanged" />
                <asp:Label ID="lblVchrno" runat="server" Text="Voucher no." />
                <asp:TextBox ID="txtVchrno" runat="server" />
                <asp:Label ID="lblRound" runat="server" Text="Round" />
                <asp:CheckBox ID="chkRound" runat="server" />
                <asp:Label ID="Label2" runat="server" Text="Voucher narration" />
                <asp:TextBox ID="txtVchNarr" runat="server" />
                <asp:Label ID="lblvchrdt" runat="server" Text="Voucher date" />
                <telerik:RadDatePicker ID="rdvchrdt" runat="server" />
                <asp:Label ID="lblBnk" runat="server" Text="Bank" />
                <uc:BankCheckList ID="BankCheckList" runat="server" />
                <asp:TextBox ID="txtBankDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblBankNarr" runat="server" Text="Bank narration" />
                <asp:TextBox ID="txtBankNarr" runat="server" />
                <asp:Label ID="lblDeb" runat="server" Text="Debit account" />
                <uc:ChartOfAccountCheckList ID="DebitCheckList1" runat="server" />
                <asp:TextBox ID="txtDebitDesc" runat="server" ReadOnly="true" />
                <asp:Label ID="lblDebNarr" runat="server" Text="Debit narration" />
                <asp:TextBox ID="txtDebNarr" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Vch" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Vch_NeedDataSource">
                            <MasterTableView DataKeyNames="RowNumber,VD_CO_CODE,VD_VCHR_TYPE,VD_YEAR,VD_VCHR_PER,VD_VCHR_NO,VD_DT,VD_ACC_CODE,VD_ACC_TITLE,VD_DR_AMT,VD_CR_AMT,VD_COSTCNTR_CODE,VD_COSTCNTR_TITLE,VD_PARTY_CODE,VD_PARTY_DESC,VD_DESC,VD_ANALYSIS1,VD_DESC1,VD_ANALYSIS2,VD_DESC2,VD_ANALYSIS3,VD_DESC3,VD_ANALYSIS4,VD_DESC4,VD_ANALYSIS5,VD_DESC5,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNumber" HeaderText="#">
                                        <ItemTemplate>
                                            <asp:Label ID="RowNumber" runat="server" Text='<%# Eval("RowNumber") %>' />
                                            <asp:Label ID="RowNum" runat="server" Text='<%# Eval("RowNumber") %>' Visible="false" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                                    <telerik:GridBoundColumn DataField="VD_ACC_TITLE" UniqueName="VD_ACC_TITLE" HeaderText="Title" />
                                    <telerik:GridTemplateColumn UniqueName="VD_DR_AMT" HeaderText="Debit">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtDebitAmt" runat="server" Text='<%# Eval("VD_DR_AMT") %>' /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblDebit_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="VD_CR_AMT" HeaderText="Credit">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtCreditAmt" runat="server" Text='<%# Eval("VD_CR_AMT") %>' AutoPostBack="true" OnTextChanged="txtCreditAmt_TextChanged" /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblCredit_tot" runat="server" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewVch" runat="server" Text="Add line" OnClick="TopAddNewCheque_Click" />
                        <asp:Button ID="TopDeleteVch" runat="server" Text="Delete line" OnClick="TopDeleteCheque_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewExcRate" runat="server">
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
            <telerik:RadPageView ID="RadPageViewAdvice" runat="server">
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Ref" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Ref_NeedDataSource">
                            <MasterTableView DataKeyNames="RowNum,CAD_INVOICE_NO,CAD_INVOICE_DT,CAD_POREF,CAD_GRNREF,CAD_CONTRACTREF,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNum" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowNum" runat="server" Text='<%# Eval("RowNum") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_INVOICE_NO" HeaderText="Invoice">
                                        <ItemTemplate><asp:TextBox ID="txtInvoiceno" runat="server" Text='<%# Eval("CAD_INVOICE_NO") %>' AutoPostBack="true" OnTextChanged="txtInvoiceno_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_INVOICE_DT" HeaderText="Invoice date">
                                        <ItemTemplate><telerik:RadDatePicker ID="RadInvDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="RadInvDate_SelectedDateChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_POREF" HeaderText="PO">
                                        <ItemTemplate><asp:TextBox ID="txtPO" runat="server" Text='<%# Eval("CAD_POREF") %>' AutoPostBack="true" OnTextChanged="txtPO_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_GRNREF" HeaderText="GRN">
                                        <ItemTemplate><asp:TextBox ID="txtGrn" runat="server" Text='<%# Eval("CAD_GRNREF") %>' AutoPostBack="true" OnTextChanged="txtGrn_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="CAD_CONTRACTREF" HeaderText="Contract">
                                        <ItemTemplate><asp:TextBox ID="txtCont" runat="server" Text='<%# Eval("CAD_CONTRACTREF") %>' AutoPostBack="true" OnTextChanged="txtCont_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="TopAddNewAdv" runat="server" Text="Add reference" OnClick="TopAddNewCheque_Click" />
                        <asp:Button ID="TopDeleteAdv" runat="server" Text="Delete reference" OnClick="TopDeleteCheque_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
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
            <telerik:RadPageView ID="RadPageViewTransferDtls" runat="server">
                <asp:Panel ID="Panel1" runat="server">
                    <asp:Label ID="Label6" runat="server" Text="Account no." />
                    <asp:TextBox ID="AcntNo" runat="server" />
                    <asp:Label ID="RefNo" runat="server" Text="Reference no." />
                    <asp:TextBox ID="ReferNo" runat="server" />
                    <asp:Label ID="BnkngDtls" runat="server" Text="Banking details" />
                    <asp:TextBox ID="BnkDtls" runat="server" />
                    <asp:Label ID="Sig1" runat="server" Text="Signatory 1" />
                    <asp:TextBox ID="Signa1" runat="server" />
                    <asp:Label ID="Dsg1" runat="server" Text="Designation 1" />
                    <asp:TextBox ID="Desg1" runat="server" />
                    <asp:Label ID="Sig2" runat="server" Text="Signatory 2" />
                    <asp:TextBox ID="Signa2" runat="server" />
                    <asp:Label ID="Dsg2" runat="server" Text="Designation 2" />
                    <asp:TextBox ID="Desg2" runat="server" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewVoucher" runat="server">
                <asp:Label ID="Label4" runat="server" Text="Voucher type" />
                <asp:DropDownList ID="ddlVoucherType" runat="server" />
                <asp:DropDownList ID="ddlVchrTypeTitle" runat="server" />
                <asp:Label ID="Label5" runat="server" Text="Voucher no." />
                <asp:TextBox ID="VchrNo" runat="server" />
                <asp:Label ID="Narr" runat="server" Text="Narration" />
                <asp:TextBox ID="Narration" runat="server" />
                <asp:Label ID="Label8" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="VchrDate" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel6" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="GrdVchrDtl" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_Vchrdetail_NeedDataSource">
                            <MasterTableView DataKeyNames="RowNumber,VD_CO_CODE,VD_VCHR_TYPE,VD_YEAR,VD_VCHR_PER,VD_VCHR_NO,VD_DT,VD_ACC_CODE,VD_ACC_TITLE,VD_DR_AMT,VD_CR_AMT,VD_COSTCNTR_CODE,VD_COSTCNTR_TITLE,VD_PARTY_CODE,VD_PARTY_DESC,VD_DESC,VD_CURR_CODE,VD_ANALYSIS1,VD_DESC1,VD_ANALYSIS2,VD_DESC2,VD_ANALYSIS3,VD_DESC3,VD_ANALYSIS4,VD_DESC4,VD_ANALYSIS5,VD_DESC5,VD_REF,VD_QUANTITY,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNumber" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowNumber" runat="server" Text='<%# Eval("RowNumber") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                                    <telerik:GridBoundColumn DataField="VD_ACC_TITLE" UniqueName="VD_ACC_TITLE" HeaderText="Title" />
                                    <telerik:GridBoundColumn DataField="VD_DR_AMT" UniqueName="VD_DR_AMT" HeaderText="Debit" />
                                    <telerik:GridBoundColumn DataField="VD_CR_AMT" UniqueName="VD_CR_AMT" HeaderText="Credit" />
                                    <telerik:GridTemplateColumn UniqueName="VD_CURR_CODE" HeaderText="Rate">
                                        <ItemTemplate><cc:CustomNumericRateTxtBox ID="txtvdCurr" runat="server" Text='<%# Eval("VD_CURR_CODE") %>' /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="Button3" runat="server" Text="Add line" OnClick="TopAddNewCheque_Click" />
                        <asp:Button ID="Button4" runat="server" Text="Delete line" OnClick="TopDeleteCheque_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    <asp:Panel ID="pnlList" runat="server">
        <asp:DropDownList ID="ddlLevel" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <telerik:RadGrid ID="gv_lstPayment" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowFilteringByColumn="true"
                    AutoGenerateColumns="false" OnNeedDataSource="gv_lstPayment_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="RowNumber,PAY_VERIFIED,PAY_POSTED,PAY_NO,PAY_DT,PAY_SUPPCODE,PAY_SUPPTITLE,PAY_CHEQUEAMT,PAYDTL_WHTAMT,PAYDTL_TXABLEAMT,PAY_NARRATION,PAY_COCODE,PAY_SITECODE,PAY_YEAR,PAY_PERIOD,PAY_CHQTYPE,PAY_TYPE,PAY_VCHRTYPE,PAY_VCHRNO,PAY_CHQNO,PAY_STATUS,PAY_DOCTYPE,PAYDTL_STSP_AMT,PAYDTL_CHQAMT,BNK_NAME">
                        <Columns>
                            <telerik:GridBoundColumn DataField="PAY_NO" UniqueName="PAY_NO" HeaderText="Payment" />
                            <telerik:GridBoundColumn DataField="PAY_DT" UniqueName="PAY_DT" HeaderText="Date" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAY_SUPPCODE" UniqueName="PAY_SUPPCODE" HeaderText="Supplier" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAY_SUPPTITLE" UniqueName="PAY_SUPPTITLE" HeaderText="Title" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BNK_NAME" UniqueName="BNK_NAME" HeaderText="Bank / cash" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAYDTL_CHQAMT" UniqueName="PAYDTL_CHQAMT" HeaderText="Amount" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAYDTL_WHTAMT" UniqueName="PAYDTL_WHTAMT" HeaderText="Withholding tax" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAYDTL_STSP_AMT" UniqueName="PAYDTL_STSP_AMT" HeaderText="Sales tax" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAY_CHEQUEAMT" UniqueName="PAY_CHEQUEAMT" HeaderText="Paid" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAY_VCHRTYPE" UniqueName="PAY_VCHRTYPE" HeaderText="Voucher type" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="PAY_VCHRNO" UniqueName="PAY_VCHRNO" HeaderText="Voucher" AllowFiltering="false" />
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
    <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
        <asp:Label ID="lblAlert1" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="OK" />
    </telerik:RadAjaxPanel>
</asp:Content>
