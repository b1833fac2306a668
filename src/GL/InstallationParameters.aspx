<%@ Page Title="Installation Parameters" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="InstallationParameters.aspx.cs" Inherits="alroRex.GL.InstallationParameters" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <telerik:RadTabStrip ID="RadTabStrip" runat="server" MultiPageID="RadMultiPage" SelectedIndex="0">
                <Tabs>
                    <telerik:RadTab Text="General" PageViewID="GeneralPageView" />
                    <telerik:RadTab Text="Ledger" PageViewID="GLPageView" />
                    <telerik:RadTab Text="Cost Centre" PageViewID="CostCentrePageView" />
                    <telerik:RadTab Text="Account Code" PageViewID="AccCodePageView" />
                    <telerik:RadTab Text="Fixed Assets" PageViewID="AssetsPageView" />
                    <telerik:RadTab Text="Analysis" PageViewID="AnalysisPageView" />
                    <telerik:RadTab Text="Payables" PageViewID="AccPayablePageView" />
                    <telerik:RadTab Text="Receivables" PageViewID="AccReceivablePageView" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="GeneralPageView" runat="server">
                <asp:Label ID="Label3" runat="server" Text="No. of Users" />
                <asp:TextBox ID="UserNoText" runat="server" />
                <asp:CheckBox ID="MCurrcb" runat="server" Text="Multi Currency" />
                <asp:Label ID="Label4" runat="server" Text="Base Currency" />
                <asp:TextBox ID="BaseText" runat="server" />
                <asp:Label ID="Label5" runat="server" Text="Party Name" />
                <asp:TextBox ID="PartyNameText" runat="server" />
                <asp:CheckBox ID="DataTransferCB" runat="server" Text="Data Transfer" />
                <asp:Label ID="Label6" runat="server" Text="No. of Sites" />
                <asp:DropDownList ID="SiteDD" runat="server">
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                    <asp:ListItem Value="7" Text="7" />
                    <asp:ListItem Value="8" Text="8" />
                    <asp:ListItem Value="9" Text="9" />
                    <asp:ListItem Value="10" Text="10" />
                </asp:DropDownList>
                <asp:Label ID="Label7" runat="server" Text="Cost Centre" />
                <asp:DropDownList ID="Cstcntrtext" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:CheckBox ID="EncryptPswd" runat="server" Text="Encrypt Password" />
                <asp:Label ID="Label8" runat="server" Text="Password Min. Length" />
                <asp:TextBox ID="PwdMinTB" runat="server" />
                <asp:Label ID="Label9" runat="server" Text="Cost Centre Name" />
                <asp:TextBox ID="CstcntrNameTB" runat="server" />
                <asp:Label ID="Label10" runat="server" Text="Decimals" />
                <asp:DropDownList ID="GeneralDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:Label ID="Label11" runat="server" Text="Quantity Decimals" />
                <asp:DropDownList ID="QuantityDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:Label ID="Label12" runat="server" Text="Product Rate Decimals" />
                <asp:DropDownList ID="ProductRateDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:Label ID="Label13" runat="server" Text="FC Rate Decimals" />
                <asp:DropDownList ID="FCRateDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:CheckBox ID="LedgerCB" runat="server" Text="General Ledger" AutoPostBack="true" OnCheckedChanged="LedgerCB_CheckedChanged" />
                <asp:CheckBox ID="ARecvCB" runat="server" Text="Accounts Receivable" />
                <asp:CheckBox ID="SalesCB" runat="server" Text="Sales" />
                <asp:CheckBox ID="FAssetsCB" runat="server" Text="Fixed Assets" />
                <asp:CheckBox ID="APayableCB" runat="server" Text="Accounts Payable" />
                <asp:CheckBox ID="PurchaseCB" runat="server" Text="Purchase" />
                <asp:CheckBox ID="ROPSCB" runat="server" Text="ROPS" />
                <asp:CheckBox ID="InventoryCB" runat="server" Text="Inventory" />
                <asp:RadioButtonList ID="RestictedRB" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="Show All" Selected="True" />
                    <asp:ListItem Value="1" Text="Show Restricted" />
                </asp:RadioButtonList>
            </telerik:RadPageView>
            <telerik:RadPageView ID="GLPageView" runat="server">
                <asp:Label ID="Label59" runat="server" Text="Code Type" />
                <asp:DropDownList ID="CodeTypeDD" runat="server">
                    <asp:ListItem Value="0" Text="Numeric" />
                    <asp:ListItem Value="1" Text="Alphanumeric" />
                </asp:DropDownList>
                <asp:Label ID="Label60" runat="server" Text="No. of Levels" />
                <asp:DropDownList ID="LvlDD" runat="server">
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                    <asp:ListItem Value="7" Text="7" />
                    <asp:ListItem Value="8" Text="8" />
                    <asp:ListItem Value="9" Text="9" />
                    <asp:ListItem Value="10" Text="10" />
                    <asp:ListItem Value="11" Text="11" />
                    <asp:ListItem Value="12" Text="12" />
                    <asp:ListItem Value="13" Text="13" />
                    <asp:ListItem Value="14" Text="14" />
                    <asp:ListItem Value="15" Text="15" />
                    <asp:ListItem Value="16" Text="16" />
                    <asp:ListItem Value="17" Text="17" />
                    <asp:ListItem Value="18" Text="18" />
                    <asp:ListItem Value="19" Text="19" />
                    <asp:ListItem Value="20" Text="20" />
                </asp:DropDownList>
                <asp:Label ID="Label61" runat="server" Text="Code Mask" />
                <asp:DropDownList ID="CodeMaskTB" runat="server">
                    <asp:ListItem Value="#" Text="#" />
                    <asp:ListItem Value="X" Text="X" />
                </asp:DropDownList>
                <asp:Label ID="Label62" runat="server" Text="Level Separator" />
                <asp:DropDownList ID="SeparatorTB" runat="server">
                    <asp:ListItem Value="-" Text="-" />
                    <asp:ListItem Value="." Text="." />
                    <asp:ListItem Value="/" Text="/" />
                </asp:DropDownList>
                <asp:Label ID="Label63" runat="server" Text="Budget Entry Level" />
                <asp:TextBox ID="BudgetLvlDD" runat="server" />
                <asp:CheckBox ID="ChqPayCB" runat="server" Text="Cheque Payment" />
                <asp:CheckBox ID="ProChalanCB" runat="server" Text="Product Challan" />
                <asp:CheckBox ID="ReceivableCB" runat="server" Text="Receivable" />
                <asp:CheckBox ID="PaybleCB" runat="server" Text="Payable" />
                <asp:CheckBox ID="ReceiptCB" runat="server" Text="Receipt" />
                <asp:CheckBox ID="FReportCB" runat="server" Text="Financial Reports" />
                <asp:Label ID="Label64" runat="server" Text="No. of Reporting Currencies" />
                <asp:DropDownList ID="NoCurrDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                </asp:DropDownList>
                <asp:CheckBox ID="VchrPrintCB" runat="server" Text="Voucher Print" />
                <asp:CheckBox ID="SysAlrtCB" runat="server" Text="System Alert" />
                <asp:Label ID="Label66" runat="server" Text="Allow Payment Bill" />
                <asp:TextBox ID="AllowPayBillTB" runat="server" />
                <asp:CheckBox ID="WTHcb" runat="server" Text="Withholding Tax" />
                <asp:CheckBox ID="QuantityCB" runat="server" Text="Quantity" />
                <asp:CheckBox ID="PartyCB" runat="server" Text="Party" />
                <asp:Label ID="Label67" runat="server" Text="Calculation" />
                <asp:TextBox ID="CalcTB" runat="server" />
                <asp:CheckBox ID="CostWiseCB" runat="server" Text="Cost Centre Wise" />
                <asp:CheckBox ID="SiteVchrTypeCodeCB" runat="server" Text="Site Voucher Type Code" />
                <asp:CheckBox ID="FCVchrCB" runat="server" Text="FC Voucher" />
                <asp:CheckBox ID="Ref1CB" runat="server" Text="Reference 1" />
                <asp:TextBox ID="Ref1TB" runat="server" />
                <asp:CheckBox ID="Ref2CB" runat="server" Text="Reference 2" />
                <asp:TextBox ID="Ref2TB" runat="server" />
                <asp:CheckBox ID="Ref3CB" runat="server" Text="Reference 3" />
                <asp:TextBox ID="Ref3TB" runat="server" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="CostCentrePageView" runat="server">
                <asp:Label ID="Label21" runat="server" Text="Code Type" />
                <asp:DropDownList ID="CCTypedd" runat="server">
                    <asp:ListItem Value="0" Text="Numeric" />
                    <asp:ListItem Value="1" Text="Alphanumeric" />
                </asp:DropDownList>
                <asp:Label ID="Label24" runat="server" Text="No. of Levels" />
                <asp:DropDownList ID="Leveldd" runat="server">
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                    <asp:ListItem Value="7" Text="7" />
                    <asp:ListItem Value="8" Text="8" />
                    <asp:ListItem Value="9" Text="9" />
                    <asp:ListItem Value="10" Text="10" />
                </asp:DropDownList>
                <asp:Label ID="Label22" runat="server" Text="Mask" />
                <asp:DropDownList ID="MaskTb" runat="server">
                    <asp:ListItem Value="#" Text="#" />
                    <asp:ListItem Value="X" Text="X" />
                </asp:DropDownList>
                <asp:Label ID="Label23" runat="server" Text="Separator" />
                <asp:DropDownList ID="SeparTb" runat="server">
                    <asp:ListItem Value="-" Text="-" />
                    <asp:ListItem Value="." Text="." />
                    <asp:ListItem Value="/" Text="/" />
                </asp:DropDownList>
                <asp:Label ID="Label25" runat="server" Text="" />
                <asp:Label ID="Label26" runat="server" Text="" />
                <asp:Label ID="Label27" runat="server" Text="" />
                <asp:Label ID="Labl1" runat="server" Text="Level 1" />
                <asp:TextBox ID="s1Tb" runat="server" AutoPostBack="true" OnTextChanged="s1Tb_TextChanged" />
                <asp:TextBox ID="Lvl1Tb" runat="server" />
                <asp:Label ID="Labl2" runat="server" Text="Level 2" />
                <asp:TextBox ID="s2Tb" runat="server" AutoPostBack="true" OnTextChanged="s2Tb_TextChanged" />
                <asp:TextBox ID="Lvl2Tb" runat="server" />
                <asp:Label ID="Labl3" runat="server" Text="Level 3" />
                <asp:TextBox ID="s3Tb" runat="server" AutoPostBack="true" OnTextChanged="s3Tb_TextChanged" />
                <asp:TextBox ID="Lvl3Tb" runat="server" />
                <asp:Label ID="Labl4" runat="server" Text="Level 4" />
                <asp:TextBox ID="s4Tb" runat="server" AutoPostBack="true" OnTextChanged="s4Tb_TextChanged" />
                <asp:TextBox ID="Lvl4Tb" runat="server" />
                <asp:Label ID="Labl5" runat="server" Text="Level 5" />
                <asp:TextBox ID="s5Tb" runat="server" AutoPostBack="true" OnTextChanged="s5Tb_TextChanged" />
                <asp:TextBox ID="Lvl5Tb" runat="server" />
                <asp:Label ID="Labl6" runat="server" Text="Level 6" />
                <asp:TextBox ID="s6Tb" runat="server" AutoPostBack="true" OnTextChanged="s6Tb_TextChanged" />
                <asp:TextBox ID="Lvl6Tb" runat="server" />
                <asp:Label ID="Labl7" runat="server" Text="Level 7" />
                <asp:TextBox ID="s7Tb" runat="server" AutoPostBack="true" OnTextChanged="s7Tb_TextChanged" />
                <asp:TextBox ID="Lvl7Tb" runat="server" />
                <asp:Label ID="Labl8" runat="server" Text="Level 8" />
                <asp:TextBox ID="s8Tb" runat="server" AutoPostBack="true" OnTextChanged="s8Tb_TextChanged" />
                <asp:TextBox ID="Lvl8Tb" runat="server" />
                <asp:Label ID="Labl9" runat="server" Text="Level 9" />
                <asp:TextBox ID="s9Tb" runat="server" AutoPostBack="true" OnTextChanged="s9Tb_TextChanged" />
                <asp:TextBox ID="Lvl9Tb" runat="server" />
                <asp:Label ID="Labl10" runat="server" Text="Level 10" />
                <asp:TextBox ID="s10Tb" runat="server" AutoPostBack="true" OnTextChanged="s10Tb_TextChanged" />
                <asp:TextBox ID="Lvl10Tb" runat="server" />
                <asp:Label ID="Label28" runat="server" Text="Format" />
                <asp:TextBox ID="CFormatTb" runat="server" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="AccCodePageView" runat="server">
                <asp:Label ID="Label34" runat="server" Text="" />
                <asp:Label ID="Label35" runat="server" Text="" />
                <asp:Label ID="Label36" runat="server" Text="" />
                <asp:Label ID="lbl1" runat="server" Text="Level 1" />
                <asp:TextBox ID="AS1Tb" runat="server" AutoPostBack="true" OnTextChanged="AS1Tb_TextChanged" />
                <asp:TextBox ID="ALvl1Tb" runat="server" />
                <asp:Label ID="lbl2" runat="server" Text="Level 2" />
                <asp:TextBox ID="AS2Tb" runat="server" AutoPostBack="true" OnTextChanged="AS2Tb_TextChanged" />
                <asp:TextBox ID="ALvl2Tb" runat="server" />
                <asp:Label ID="lbl3" runat="server" Text="Level 3" />
                <asp:TextBox ID="AS3Tb" runat="server" AutoPostBack="true" OnTextChanged="AS3Tb_TextChanged" />
                <asp:TextBox ID="ALvl3Tb" runat="server" />
                <asp:Label ID="lbl4" runat="server" Text="Level 4" />
                <asp:TextBox ID="AS4Tb" runat="server" AutoPostBack="true" OnTextChanged="AS4Tb_TextChanged" />
                <asp:TextBox ID="ALvl4Tb" runat="server" />
                <asp:Label ID="lbl5" runat="server" Text="Level 5" />
                <asp:TextBox ID="AS5Tb" runat="server" AutoPostBack="true" OnTextChanged="AS5Tb_TextChanged" />
                <asp:TextBox ID="ALvl5Tb" runat="server" />
                <asp:Label ID="lbl6" runat="server" Text="Level 6" />
                <asp:TextBox ID="AS6Tb" runat="server" AutoPostBack="true" OnTextChanged="AS6Tb_TextChanged" />
                <asp:TextBox ID="ALvl6Tb" runat="server" />
                <asp:Label ID="lbl7" runat="server" Text="Level 7" />
                <asp:TextBox ID="AS7Tb" runat="server" AutoPostBack="true" OnTextChanged="AS7Tb_TextChanged" />
                <asp:TextBox ID="ALvl7Tb" runat="server" />
                <asp:Label ID="lbl8" runat="server" Text="Level 8" />
                <asp:TextBox ID="AS8Tb" runat="server" AutoPostBack="true" OnTextChanged="AS8Tb_TextChanged" />
                <asp:TextBox ID="ALvl8Tb" runat="server" />
                <asp:Label ID="lbl9" runat="server" Text="Level 9" />
                <asp:TextBox ID="AS9Tb" runat="server" AutoPostBack="true" OnTextChanged="AS9Tb_TextChanged" />
                <asp:TextBox ID="ALvl9Tb" runat="server" />
                <asp:Label ID="lbl10" runat="server" Text="Level 10" />
                <asp:TextBox ID="AS10Tb" runat="server" AutoPostBack="true" OnTextChanged="AS10Tb_TextChanged" />
                <asp:TextBox ID="ALvl10Tb" runat="server" />
                <asp:Label ID="lbl11" runat="server" Text="Level 11" />
                <asp:TextBox ID="AS11Tb" runat="server" AutoPostBack="true" OnTextChanged="AS11Tb_TextChanged" />
                <asp:TextBox ID="ALvl11Tb" runat="server" />
                <asp:Label ID="lbl12" runat="server" Text="Level 12" />
                <asp:TextBox ID="AS12Tb" runat="server" AutoPostBack="true" OnTextChanged="AS12Tb_TextChanged" />
                <asp:TextBox ID="ALvl12Tb" runat="server" />
                <asp:Label ID="lbl13" runat="server" Text="Level 13" />
                <asp:TextBox ID="AS13Tb" runat="server" AutoPostBack="true" OnTextChanged="AS13Tb_TextChanged" />
                <asp:TextBox ID="ALvl13Tb" runat="server" />
                <asp:Label ID="lbl14" runat="server" Text="Level 14" />
                <asp:TextBox ID="AS14Tb" runat="server" AutoPostBack="true" OnTextChanged="AS14Tb_TextChanged" />
                <asp:TextBox ID="ALvl14Tb" runat="server" />
                <asp:Label ID="lbl15" runat="server" Text="Level 15" />
                <asp:TextBox ID="AS15Tb" runat="server" AutoPostBack="true" OnTextChanged="AS15Tb_TextChanged" />
                <asp:TextBox ID="ALvl15Tb" runat="server" />
                <asp:Label ID="lbl16" runat="server" Text="Level 16" />
                <asp:TextBox ID="AS16Tb" runat="server" AutoPostBack="true" OnTextChanged="AS16Tb_TextChanged" />
                <asp:TextBox ID="ALvl16Tb" runat="server" />
                <asp:Label ID="lbl17" runat="server" Text="Level 17" />
                <asp:TextBox ID="AS17Tb" runat="server" AutoPostBack="true" OnTextChanged="AS17Tb_TextChanged" />
                <asp:TextBox ID="ALvl17Tb" runat="server" />
                <asp:Label ID="lbl18" runat="server" Text="Level 18" />
                <asp:TextBox ID="AS18Tb" runat="server" AutoPostBack="true" OnTextChanged="AS18Tb_TextChanged" />
                <asp:TextBox ID="ALvl18Tb" runat="server" />
                <asp:Label ID="lbl19" runat="server" Text="Level 19" />
                <asp:TextBox ID="AS19Tb" runat="server" AutoPostBack="true" OnTextChanged="AS19Tb_TextChanged" />
                <asp:TextBox ID="ALvl19Tb" runat="server" />
                <asp:Label ID="lbl20" runat="server" Text="Level 20" />
                <asp:TextBox ID="AS20Tb" runat="server" AutoPostBack="true" OnTextChanged="AS20Tb_TextChanged" />
                <asp:TextBox ID="ALvl20Tb" runat="server" />
                <asp:Label ID="Label42" runat="server" Text="Format" />
                <asp:TextBox ID="AccFormat" runat="server" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="AssetsPageView" runat="server">
                <asp:Label ID="Label65" runat="server" Text="Code Mask" />
                <asp:TextBox ID="FCodeMask" runat="server" />
                <asp:Label ID="Label75" runat="server" Text="GL Integration" />
                <asp:CheckBox ID="GLIntegrationCB" runat="server" Text="GL Integration" />
                <asp:Label ID="Label68" runat="server" Text="Tax Depreciation Level" />
                <asp:DropDownList ID="DepLvlDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                </asp:DropDownList>
                <asp:Label ID="Label70" runat="server" Text="Decimals" />
                <asp:DropDownList ID="DecDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:Label ID="Label72" runat="server" Text="Depreciation Rate Decimals" />
                <asp:DropDownList ID="DecDeprRateDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                    <asp:ListItem Value="6" Text="6" />
                </asp:DropDownList>
                <asp:Label ID="Label73" runat="server" Text="Supplier Mask" />
                <asp:TextBox ID="SuppMaskTB" runat="server" />
                <asp:Label ID="Label74" runat="server" Text="Reporting Levels" />
                <asp:DropDownList ID="ReportingLvlDD" runat="server">
                    <asp:ListItem Value="0" Text="0" />
                    <asp:ListItem Value="1" Text="1" />
                    <asp:ListItem Value="2" Text="2" />
                    <asp:ListItem Value="3" Text="3" />
                    <asp:ListItem Value="4" Text="4" />
                    <asp:ListItem Value="5" Text="5" />
                </asp:DropDownList>
                <asp:Label ID="Label744" runat="server" Text="" />
                <asp:CheckBox ID="BarCode" runat="server" Text="Bar Code" />
                <asp:Label ID="Label69" runat="server" Text="" />
                <asp:TextBox ID="Lvl1" runat="server" />
                <asp:Label ID="Label71" runat="server" Text="" />
                <asp:TextBox ID="Lvl2" runat="server" />
                <asp:Label ID="Label76" runat="server" Text="" />
                <asp:TextBox ID="Lvl3" runat="server" />
                <asp:Label ID="Label77" runat="server" Text="" />
                <asp:TextBox ID="Lvl4" runat="server" />
                <asp:Label ID="Label78" runat="server" Text="" />
                <asp:TextBox ID="Lvl5" runat="server" />
                <asp:Label ID="Label79" runat="server" Text="Asset Tag Mask" />
                <asp:TextBox ID="AssetTag" runat="server" />
                <asp:Label ID="Label80" runat="server" Text="" />
                <asp:Label ID="Label81" runat="server" Text="" />
                <asp:Label ID="Label82" runat="server" Text="" />
                <asp:Label ID="Label83" runat="server" Text="" />
                <asp:Label ID="Label84" runat="server" Text="" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="AnalysisPageView" runat="server">
                <asp:DropDownList ID="AnalysisDD1" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:TextBox ID="Ana1" runat="server" />
                <asp:TextBox ID="AnaMsk1" runat="server" />
                <asp:DropDownList ID="AnalysisDD2" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:TextBox ID="Ana2" runat="server" />
                <asp:TextBox ID="AnaMsk2" runat="server" />
                <asp:DropDownList ID="AnalysisDD3" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:TextBox ID="Ana3" runat="server" />
                <asp:TextBox ID="AnaMsk3" runat="server" />
                <asp:DropDownList ID="AnalysisDD4" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:TextBox ID="Ana4" runat="server" />
                <asp:TextBox ID="AnaMsk4" runat="server" />
                <asp:DropDownList ID="AnalysisDD5" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:TextBox ID="Ana5" runat="server" />
                <asp:TextBox ID="AnaMsk5" runat="server" />
                <asp:Label ID="Label46" runat="server" Text="" />
                <asp:Label ID="Label47" runat="server" Text="" />
                <asp:Label ID="Label48" runat="server" Text="" />
                <asp:Label ID="Label49" runat="server" Text="" />
                <asp:Label ID="Label51" runat="server" Text="" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="AccPayablePageView" runat="server">
                <asp:Label ID="Label43" runat="server" Text="Supplier Code Mask" />
                <asp:TextBox ID="SupCMaskTb" runat="server" />
                <asp:Label ID="Label44" runat="server" Text="Bank Code Mask" />
                <asp:TextBox ID="BankCMaskTb" runat="server" />
                <asp:Label ID="Label45" runat="server" Text="Salesman Code Mask" />
                <asp:TextBox ID="SaleCMaskTb" runat="server" />
                <asp:Label ID="Label50" runat="server" Text="GL Integration" />
                <asp:DropDownList ID="GLIntDD" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:Label ID="Label52" runat="server" Text="Link With" />
                <asp:DropDownList ID="LinkDD" runat="server">
                    <asp:ListItem Value="#" Text="None" />
                    <asp:ListItem Value="1" Text="Chart of Accounts" />
                </asp:DropDownList>
                <asp:CheckBox ID="PostDateChqCB" runat="server" Text="Post Dated Cheques" />
                <asp:CheckBox ID="SCMBillCB" runat="server" Text="SCM Vendor Bill" />
            </telerik:RadPageView>
            <telerik:RadPageView ID="AccReceivablePageView" runat="server">
                <asp:Label ID="Label14" runat="server" Text="Customer Code Mask" />
                <asp:TextBox ID="CstCodeMsk" runat="server" />
                <asp:Label ID="Label15" runat="server" Text="Bank Code Mask" />
                <asp:TextBox ID="BnkCodeMsk" runat="server" />
                <asp:Label ID="Label16" runat="server" Text="Salesman Code Mask" />
                <asp:TextBox ID="SalesmanCDMsk" runat="server" />
                <asp:Label ID="Label17" runat="server" Text="GL Integration" />
                <asp:DropDownList ID="ddlGLInt" runat="server">
                    <asp:ListItem Value="1" Text="Yes" />
                    <asp:ListItem Value="0" Text="No" />
                </asp:DropDownList>
                <asp:Label ID="Label18" runat="server" Text="Link With" />
                <asp:DropDownList ID="ddlLnkWith" runat="server">
                    <asp:ListItem Value="#" Text="None" />
                    <asp:ListItem Value="1" Text="Chart of Accounts" />
                </asp:DropDownList>
                <asp:CheckBox ID="PstDTCheq" runat="server" Text="Post Dated Cheques" />
                <asp:CheckBox ID="SCMVendor" runat="server" Text="SCM Vendor Bill" />
            </telerik:RadPageView>
            </telerik:RadMultiPage>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
