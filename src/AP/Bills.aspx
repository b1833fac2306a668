<%@ Page Title="Bills" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Bills.aspx.cs" Inherits="alroRex.AP.Bills" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ProductCheckList.ascx" TagPrefix="uc" TagName="ProductCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The number of the saved bill is shown in its label once the page comes back.
        function showAlert() { }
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
                <telerik:RadTab Text="Bill" />
                <telerik:RadTab Text="Voucher" />
                <telerik:RadTab Text="Exchange Rate" />
                <telerik:RadTab Text="Analysis" />
                <telerik:RadTab Text="Attachments" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageViewBill" runat="server">
                <asp:Label ID="lblbm_no" runat="server" Text="Bill no." />
                <asp:TextBox ID="txtbm_no" runat="server" />
                <asp:Label ID="lblVchtype" runat="server" Text="Voucher type" />
                <asp:DropDownList ID="ddlVchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged" />
                <asp:Label ID="lblDate" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="dtDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="dtDate_SelectedDateChanged" />
                <asp:Label ID="lblTaxChallan" runat="server" Text="Tax challan received" />
                <asp:CheckBox ID="chkTaxCh" runat="server" />
                <asp:Label ID="lblSupp" runat="server" Text="Supplier" />
                <uc:SupplierCheckList ID="SupplierCheckList" runat="server" />
                <asp:TextBox ID="txtSupp_Title" runat="server" ReadOnly="true" />
                <asp:Label ID="lblCC1" runat="server" Text="Cost centre" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
                <asp:TextBox ID="txtCC1" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSub" runat="server" Text="Sub ledger" />
                <uc:SubLedgerCheckList ID="SubLedgerCheckList" runat="server" />
                <asp:TextBox ID="txtSub_Title" runat="server" ReadOnly="true" />
                <asp:Label ID="lblSuppInv" runat="server" Text="Supplier invoice" />
                <asp:TextBox ID="txtSuppInv" runat="server" />
                <asp:Label ID="lblSuppDate" runat="server" Text="Invoice date" />
                <telerik:RadDatePicker ID="rdSuppDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="rdSuppDate_SelectedDateChanged" />
                <asp:Label ID="lblCreditdays" runat="server" Text="Credit days" />
                <cc:CustomNumericTxtBox ID="txtCredit_days" runat="server" Text="0" />
                <asp:Label ID="lblSTax" runat="server" Text="Sales tax invoice" />
                <asp:TextBox ID="txtSTNo" runat="server" />
                <asp:Label ID="lblSTaxDt" runat="server" Text="Sales tax invoice date" />
                <telerik:RadDatePicker ID="rdSTaxDt" runat="server" />
                <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" />
                <asp:Label ID="lblDelDate" runat="server" Text="Delivery date" />
                <telerik:RadDatePicker ID="rdDeliveryDt" runat="server" AutoPostBack="true" OnSelectedDateChanged="rdDeliveryDt_SelectedDateChanged" />
                <asp:Label ID="lblExcl" runat="server" Text="Exclusive tax" />
                <cc:CustomNumericTxtBox ID="txtExclST" runat="server" Text="0" />
                <asp:Label ID="lblKnockOff" runat="server" Text="Knocked off" />
                <cc:CustomNumericTxtBox ID="txtKnOffAmt" runat="server" Text="0" />
                <asp:Label ID="lblExclST" runat="server" Text="Sales tax" />
                <cc:CustomNumericTxtBox ID="txtSTAmt" runat="server" Text="0" />
                <asp:Label ID="lblKnockOf" runat="server" Text="Knock-off" />
                <cc:CustomNumericTxtBox ID="txtKnockOffAmt" runat="server" Text="0" />
                <asp:Label ID="lblAgeBas" runat="server" Text="Ageing on" />
                <asp:DropDownList ID="ddlAging" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAging_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Document Date" />
                    <asp:ListItem Value="1" Text="Invoice Date" />
                    <asp:ListItem Value="2" Text="Delivery Date" />
                </asp:DropDownList>
                <asp:TextBox ID="txtAging" runat="server" />
                <asp:Label ID="lblrNarr" runat="server" Text="Narration" />
                <asp:TextBox ID="txtVchrNarr" runat="server" />
                <telerik:RadGrid ID="gv_Cheque" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    OnNeedDataSource="gv_Cheque_NeedDataSource" OnItemDataBound="gv_Cheque_ItemDataBound" OnItemCreated="gv_Cheque_ItemCreated">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="lblRowNumber,BD_PRD_CODE,PROD_DESC,BD_DEBIT_ACC,BD_DEBIT_TITLE,BD_SUPP_INV,BD_SUPPINV_DT,BD_QTY_ORD,BD_QTY_RECVD,BD_RATE,BD_GROSS_AMT,BD_WHT_TYPE,BD_WHTRATE,BD_TAXEXMPTREASON,BD_DISC_TYPE,BD_DISC_RATE,BD_DISC_AMT,BD_SALESTAX_TYPE,BD_SALESTAX_RATE,BD_SALESTAX_AMT,BD_STSP_TYPE,BD_STSP_RATE,BD_STSP_AMT,BD_STSP_ACC,BD_STSP_TITLE,BD_CED_RULE,BD_CED_UNITRATE,BD_EXCSDUTY_RATE,BD_EXCSDUTY_AMT,BD_CUSTOMDUTY_RATE,BD_PACKCHRG,BD_SRVCCHRG,BD_FRGTCHRG,BD_LOADCHRG,BD_FUR_AC,BD_FURTAX_RATE,BD_FURTAX_AMT,BD_NET_AMT,BD_TAXABLE_AMT,BD_COSTCNTR_CODE,BD_COSTCNTR_TITLE,BD_NARR,BD_PRODANALYSIS1,PRODANALYSIS1_DESC,BD_PARTY_CODE,BD_PARTY_TITLE,BD_SALES_TAX_SETOFF,BD_EXCLSIV_TXAMT_PYBL,BD_EXCLSIV_TXAMT_SETOFF,BD_SALES_TAX_PYBLE,REG_CODE,BD_ADV_RATE,BD_ADV_ACC,BD_ADV_AMT,BD_PRT_TYPE,BD_STAXAPPLY,BD_PRT_STSP_PERC,BD_PRT_STAX_AMT,BD_PRT_STSP_ACC,BD_PRT_STSP_TITLE,BD_CO_CODE,BD_SITE_CODE,BD_YEAR,BD_PERIOD,BD_NO,BD_TRANSNO,MODE">
                        <Columns>
                                    <telerik:GridTemplateColumn UniqueName="lblRowNumber" HeaderText="#">
                                        <ItemTemplate>
                                            <asp:Label ID="lblRowNumber" runat="server" Text='<%# Eval("lblRowNumber") %>' />
                                            <asp:Label ID="lblcmp" runat="server" Text='<%# Eval("BD_CO_CODE") %>' Visible="false" />
                                            <asp:Label ID="lblsite" runat="server" Text='<%# Eval("BD_SITE_CODE") %>' Visible="false" />
                                            <asp:Label ID="lblyear" runat="server" Text='<%# Eval("BD_YEAR") %>' Visible="false" />
                                            <asp:Label ID="lblperiod" runat="server" Text='<%# Eval("BD_PERIOD") %>' Visible="false" />
                                            <asp:Label ID="lbldocno" runat="server" Text='<%# Eval("BD_NO") %>' Visible="false" />
                                            <asp:Label ID="lbltransno" runat="server" Text='<%# Eval("lblRowNumber") %>' Visible="false" />
                                            <asp:Label ID="lblmode" runat="server" Text="0" Visible="false" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_PRD_CODE" HeaderText="Product">
                                        <ItemTemplate>
                                            <uc:ProductCheckList ID="txtProductCode" runat="server" />
                                            <asp:TextBox ID="txtProductTitle" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_DEBIT_ACC" HeaderText="Account">
                                        <ItemTemplate>
                                            <uc:ChartOfAccountCheckList ID="txtDebitAccount" runat="server" Text='<%# Eval("BD_DEBIT_ACC") %>' />
                                            <asp:TextBox ID="txtDebitTitle" runat="server" Text='<%# Eval("BD_DEBIT_TITLE") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SUPP_INV" HeaderText="Invoice">
                                        <ItemTemplate>
                                            <asp:TextBox ID="txtSuppInvoice" runat="server" Text='<%# Eval("BD_SUPP_INV") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SUPPINV_DT" HeaderText="Invoice date">
                                        <ItemTemplate>
                                            <telerik:RadDatePicker ID="rdSuppDt" runat="server" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_QTY_ORD" HeaderText="Ordered">
                                        <ItemTemplate>
                                            <cc:CustomNumericQuantityTxtBox ID="txtQtyOrd" runat="server" Text='<%# Eval("BD_QTY_ORD") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_QTY_RECVD" HeaderText="Received">
                                        <ItemTemplate>
                                            <cc:CustomNumericQuantityTxtBox ID="txtQtyRec" runat="server" Text='<%# Eval("BD_QTY_RECVD") %>' AutoPostBack="true" OnTextChanged="txtQtyRec_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_RATE" HeaderText="Rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtRate" runat="server" Text='<%# Eval("BD_RATE") %>' AutoPostBack="true" OnTextChanged="txtRate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_GROSS_AMT" HeaderText="Value">
                                        <ItemTemplate>
                                            <telerik:RadNumericTextBox ID="txtValue" runat="server" Text='<%# Eval("BD_GROSS_AMT") %>' AutoPostBack="true" OnTextChanged="txtValue_TextChanged" />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_Value" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_WHT_TYPE" HeaderText="Tax type">
                                        <ItemTemplate>
                                            <asp:DropDownList ID="ddl_WHTType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_WHTType_SelectedIndexChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_WHTRATE" HeaderText="Tax rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtWhtRate" runat="server" Text='<%# Eval("BD_WHTRATE") %>' AutoPostBack="true" OnTextChanged="txtWhtRate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_CUSTOMDUTY_RATE" HeaderText="Customs duty">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtCustDtyRate" runat="server" Text='<%# Eval("BD_CUSTOMDUTY_RATE") %>' AutoPostBack="true" OnTextChanged="txtCustDtyRate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_EXCSDUTY_RATE" HeaderText="Excise rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtSEDURate" runat="server" Text='<%# Eval("BD_EXCSDUTY_RATE") %>' AutoPostBack="true" OnTextChanged="txtSEDURate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_EXCSDUTY_AMT" HeaderText="Excise">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtSpxDtyAmt" runat="server" Text='<%# Eval("BD_EXCSDUTY_AMT") %>' AutoPostBack="true" OnTextChanged="txtSpxDtyAmt_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_CED_UNITRATE" HeaderText="Excise unit rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtComRate" runat="server" Text='<%# Eval("BD_CED_UNITRATE") %>' AutoPostBack="true" OnTextChanged="txtComRate_TextChanged" />
                                            <cc:CustomNumericRateTxtBox ID="txtComPer" runat="server" Text='<%# Eval("BD_CED_RULE") %>' AutoPostBack="true" OnTextChanged="txtComPer_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_DISC_TYPE" HeaderText="Discount type">
                                        <ItemTemplate>
                                            <telerik:RadComboBox ID="ddl_DiscType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_DiscType_SelectedIndexChanged">
                                                <Items>
                                                    <telerik:RadComboBoxItem Value="0" Text="None" />
                                                    <telerik:RadComboBoxItem Value="1" Text="Percent" />
                                                </Items>
                                            </telerik:RadComboBox>
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_DISC_AMT" HeaderText="Discount">
                                        <ItemTemplate>
                                            <telerik:RadNumericTextBox ID="txtDiscAmt" runat="server" Text='<%# Eval("BD_DISC_AMT") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_DiscAmt" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_DISC_RATE" HeaderText="Discount rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtDiscRate" runat="server" Text='<%# Eval("BD_DISC_RATE") %>' AutoPostBack="true" OnTextChanged="txtDiscRate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SALESTAX_TYPE" HeaderText="Sales tax type">
                                        <ItemTemplate>
                                            <telerik:RadComboBox ID="ddl_STaxType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_STaxType_SelectedIndexChanged">
                                                <Items>
                                                    <telerik:RadComboBoxItem Value="0" Text="None" />
                                                    <telerik:RadComboBoxItem Value="1" Text="Percent" />
                                                </Items>
                                            </telerik:RadComboBox>
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SALESTAX_AMT" HeaderText="Sales tax">
                                        <ItemTemplate>
                                            <telerik:RadNumericTextBox ID="txtSTaxAmt" runat="server" Text='<%# Eval("BD_SALESTAX_AMT") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_STaxAmt" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SALESTAX_RATE" HeaderText="Sales tax rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtSTaxRate" runat="server" Text='<%# Eval("BD_SALESTAX_RATE") %>' AutoPostBack="true" OnTextChanged="txtSTaxRate_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_STSP_TYPE" HeaderText="Withheld sales tax type">
                                        <ItemTemplate>
                                            <telerik:RadComboBox ID="ddl_StspType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_StspType_SelectedIndexChanged">
                                                <Items>
                                                    <telerik:RadComboBoxItem Value="0" Text="None" />
                                                    <telerik:RadComboBoxItem Value="1" Text="Percent" />
                                                </Items>
                                            </telerik:RadComboBox>
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_STSP_AMT" HeaderText="Withheld sales tax">
                                        <ItemTemplate>
                                            <telerik:RadNumericTextBox ID="txtStspAmt" runat="server" Text='<%# Eval("BD_STSP_AMT") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_StspAmt" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_STSP_RATE" HeaderText="Withheld sales tax rate">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtStspRate" runat="server" Text='<%# Eval("BD_STSP_RATE") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_STSP_ACC" HeaderText="Withheld sales tax account">
                                        <ItemTemplate>
                                            <uc:ChartOfAccountCheckList ID="txtAccountCodestsp" runat="server" />
                                            <asp:TextBox ID="txtStspTitle" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_PACKCHRG" HeaderText="Packing">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtPkgChrg" runat="server" Text='<%# Eval("BD_PACKCHRG") %>' AutoPostBack="true" OnTextChanged="txtPkgChrg_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_SRVCCHRG" HeaderText="Service">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtSrvChrg" runat="server" Text='<%# Eval("BD_SRVCCHRG") %>' AutoPostBack="true" OnTextChanged="txtSrvChrg_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_LOADCHRG" HeaderText="Loading">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtloadChrg" runat="server" Text='<%# Eval("BD_LOADCHRG") %>' AutoPostBack="true" OnTextChanged="txtloadChrg_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_FRGTCHRG" HeaderText="Freight">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtfrgtChrg" runat="server" Text='<%# Eval("BD_FRGTCHRG") %>' AutoPostBack="true" OnTextChanged="txtfrgtChrg_TextChanged" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_FURTAX_RATE" HeaderText="Further tax">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtFrthrTaxRate" runat="server" Text='<%# Eval("BD_FURTAX_RATE") %>' AutoPostBack="true" OnTextChanged="txtFrthrTaxRate_TextChanged" />
                                            <cc:CustomNumericAmountTxtBox ID="txtFrtrAmt" runat="server" Text='<%# Eval("BD_FURTAX_AMT") %>' AutoPostBack="true" OnTextChanged="txtFrtrAmt_TextChanged" />
                                            <uc:ChartOfAccountCheckList ID="txtFrthrAccountCode" runat="server" Text='<%# Eval("BD_FUR_AC") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_ADV_RATE" HeaderText="Advance tax">
                                        <ItemTemplate>
                                            <cc:CustomNumericRateTxtBox ID="txtAdvRate" runat="server" Text='<%# Eval("BD_ADV_RATE") %>' AutoPostBack="true" OnTextChanged="txtAdvRate_TextChanged" />
                                            <cc:CustomNumericAmountTxtBox ID="txtAdvAmt" runat="server" Text='<%# Eval("BD_ADV_AMT") %>' AutoPostBack="true" OnTextChanged="txtAdvAmt_TextChanged" />
                                            <uc:ChartOfAccountCheckList ID="txtAdvAccountCode" runat="server" Text='<%# Eval("BD_ADV_ACC") %>' />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_PRT_TYPE" HeaderText="Party type">
                                        <ItemTemplate>
                                            <asp:DropDownList ID="ddl_PrtType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_PrtType_SelectedIndexChanged" />
                                            <uc:ChartOfAccountCheckList ID="txtprtAccountCode" runat="server" Text='<%# Eval("BD_PRT_STSP_ACC") %>' />
                                            <asp:TextBox ID="txtPrtAccountTitle" runat="server" Text='<%# Eval("BD_PRT_STSP_TITLE") %>' ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_COSTCNTR_CODE" HeaderText="Cost centre">
                                        <ItemTemplate>
                                            <uc:CostOfCenterCheckList ID="CC_CODE" runat="server" />
                                            <asp:TextBox ID="txtCCTitle" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_PRODANALYSIS1" HeaderText="Analysis">
                                        <ItemTemplate>
                                            <uc:AnayalistCheckList ID="ANACR_CODE" runat="server" />
                                            <asp:TextBox ID="txtAna1Title" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_PARTY_CODE" HeaderText="Sub ledger">
                                        <ItemTemplate>
                                            <uc:SubLedgerCheckList ID="SL_CODE" runat="server" />
                                            <asp:TextBox ID="txtPrtyTitle" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="PRODANALYSIS" HeaderText="Product analysis">
                                        <ItemTemplate>
                                            <asp:TextBox ID="PRODANALYSIS2_DESC" runat="server" ReadOnly="true" />
                                            <asp:TextBox ID="PRODANALYSIS3_DESC" runat="server" ReadOnly="true" />
                                            <asp:TextBox ID="PRODANALYSIS4_DESC" runat="server" ReadOnly="true" />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_TaxPy" runat="server" Text="0" ReadOnly="true" /><telerik:RadNumericTextBox ID="lbl_Tot_TaxSO" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_NARR" HeaderText="Narration">
                                        <ItemTemplate>
                                            <asp:TextBox ID="txtAna5Title" runat="server" Text='<%# Eval("BD_NARR") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_STaxPy" runat="server" Text="0" ReadOnly="true" /><telerik:RadNumericTextBox ID="lbl_Tot_StaxSO" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_NET_AMT" HeaderText="Net amount">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtNetAmt" runat="server" Text='<%# Eval("BD_NET_AMT") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_Net" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="BD_TAXABLE_AMT" HeaderText="Taxable amount">
                                        <ItemTemplate>
                                            <cc:CustomNumericAmountTxtBox ID="txtTaxableAmt" runat="server" Text='<%# Eval("BD_TAXABLE_AMT") %>' />
                                        </ItemTemplate>
                                        <FooterTemplate><telerik:RadNumericTextBox ID="lbl_Tot_TaxAmt" runat="server" Text="0" ReadOnly="true" /></FooterTemplate>
                                    </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:Button ID="TopAddNewCheque" runat="server" Text="Add line" OnClick="TopAddNewCheque_Click" />
                <asp:Button ID="TopDeleteCheque" runat="server" Text="Delete line" OnClick="TopDeleteCheque_Click" />
                <asp:Button ID="TopCopyCheque" runat="server" Text="Copy line" OnClick="TopCopyCheque_Click" />
                <asp:RadioButtonList ID="rdbSorSel" runat="server">
                    <asp:ListItem Value="0" Text="Line by line" Selected="True" />
                    <asp:ListItem Value="1" Text="On the total" />
                </asp:RadioButtonList>
                <asp:Label ID="lblSc" runat="server" Text="Service charges" />
                <cc:CustomNumericTxtBox ID="txtServiceChg" runat="server" Text="0" />
                <asp:Label ID="lblLd" runat="server" Text="Loading charges" />
                <cc:CustomNumericTxtBox ID="txtLoadingChg" runat="server" Text="0" />
                <asp:Label ID="lblFc" runat="server" Text="Freight charges" />
                <cc:CustomNumericTxtBox ID="txtFreightChg" runat="server" Text="0" />
                <asp:Label ID="lblTd" runat="server" Text="Discount" />
                <cc:CustomNumericTxtBox ID="txtTotDics" runat="server" Text="0" />
                <asp:Label ID="lblPc" runat="server" Text="Packing charges" />
                <cc:CustomNumericTxtBox ID="txtPackingChg" runat="server" Text="0" />
                <asp:Label ID="lblNt" runat="server" Text="Net" />
                <cc:CustomNumericTxtBox ID="txtNetTot" runat="server" Text="0" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageViewVoucher" runat="server">
                <asp:Label ID="lblVchrType" runat="server" Text="Voucher type" />
                <asp:TextBox ID="txtVchrType" runat="server" />
                <asp:Label ID="lblVchrno" runat="server" Text="Voucher no." />
                <asp:TextBox ID="txtVchrno" runat="server" />
                <asp:Label ID="lblvchrNarr" runat="server" Text="Narration" />
                <asp:TextBox ID="txtVchNarr" runat="server" />
                <asp:Label ID="lblvchrdt" runat="server" Text="Date" />
                <telerik:RadDatePicker ID="rdvchrdt" runat="server" />
                <asp:Label ID="lblchkvchr" runat="server" Text="Auto reverse" />
                <asp:CheckBox ID="chkautorev" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_Vch" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnNeedDataSource="gv_Vch_NeedDataSource">
                            <MasterTableView DataKeyNames="RowNumber,CAD_INVOICE_NO,CAD_INVOICE_DT,CAD_POREF,CAD_GRNREF,CAD_CONTRACTREF,MODE">
                                <Columns>
                                    <telerik:GridTemplateColumn UniqueName="RowNumber" HeaderText="#">
                                        <ItemTemplate><asp:Label ID="RowNumber" runat="server" Text='<%# Eval("RowNumber") %>' /></ItemTemplate>
                                        <FooterTemplate><asp:Label ID="lblDebit_tot" runat="server" /></FooterTemplate>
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
                                    <telerik:GridTemplateColumn UniqueName="VD_DR_AMT" HeaderText="Debit">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtDebitAmt" runat="server" AutoPostBack="true" OnTextChanged="txtDebitAmt_TextChanged" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                    <telerik:GridTemplateColumn UniqueName="VD_CR_AMT" HeaderText="Credit">
                                        <ItemTemplate><cc:CustomNumericAmountTxtBox ID="txtCreditAmt" runat="server" /></ItemTemplate>
                                    </telerik:GridTemplateColumn>
                                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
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
            <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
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
            <telerik:RadPageView ID="RadPageViewAttachments" runat="server">
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <telerik:RadGrid ID="gv_attach" runat="server" AutoGenerateColumns="true" OnNeedDataSource="gv_attach_NeedDataSource" />
                        <asp:Button ID="Button2" runat="server" Text="Attach" />
                        <asp:Button ID="Button3" runat="server" Text="Remove" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    <asp:Panel ID="pnlList" runat="server">
        <asp:DropDownList ID="ddlDocType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DocType_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlLevel" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <telerik:RadGrid ID="gv_lstBills" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowFilteringByColumn="true"
                    AutoGenerateColumns="false" OnNeedDataSource="gv_lstBills_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="RowNumber,BM_CO_CODE,BM_SITE_CODE,BM_YEAR,BM_PERIOD,BM_PST_TAG,BM_VER_TAG,BM_NO,BM_DT,BM_COSTCNTR_CODE,BM_SUPP_CODE,CST_TITLE,BM_NARR,BM_CURR_CODE,BM_TYPE,BM_VCHR_TYPE,BM_SUPP_TYPE,BM_DOCTYPE,BM_VCHR_NO,BM_VER_LVL_HIST,BM_USR_HIST,BM_CREDIT_DAYS,BM_PARTY,BM_DEPT_CODE,BM_STAX_INVC_NO,BM_STAX_INVC_DT,BM_OPNBAL_TAG,BM_SALES_TAX_PYBLE,BM_EXCLSIV_TXAMT_PYBL,BD_SALESTAX_AMT,BD_GROSS_AMT">
                        <Columns>
                            <telerik:GridBoundColumn DataField="BM_NO" UniqueName="BM_NO" HeaderText="Bill" />
                            <telerik:GridBoundColumn DataField="BM_DT" UniqueName="BM_DT" HeaderText="Date" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BM_SUPP_CODE" UniqueName="BM_SUPP_CODE" HeaderText="Supplier" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BD_GROSS_AMT" UniqueName="BD_GROSS_AMT" HeaderText="Amount" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BM_VCHR_TYPE" UniqueName="BM_VCHR_TYPE" HeaderText="Voucher type" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BM_VER_TAG" UniqueName="BM_VER_TAG" HeaderText="Verified" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="BM_PST_TAG" UniqueName="BM_PST_TAG" HeaderText="Posted" AllowFiltering="false" />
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
        <telerik:RadNumericTextBox ID="txtStspAmnt" runat="server" ReadOnly="true" />
        <asp:Button ID="btnOk" runat="server" Text="OK" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Label ID="lblAlert" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="OK" />
    </telerik:RadAjaxPanel>
</asp:Content>
