<%@ Page Title="Products" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ProductSetUp.aspx.cs" Inherits="alroRex.AP.ProductSetUp" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="COACheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="ProductSetUpGrid" runat="server" AllowPaging="true" PageSize="200" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                OnNeedDataSource="ProductSetUpGrid_NeedDataSource" OnSelectedIndexChanged="ProductSetUpGrid_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="PROD_CODE,PROD_DESC,PROD_ADV_AC,PROD_BUY_UNIT_CODE,PROD_CEDADV_AC,PROD_CEDADV_ACC,PROD_CEDEXP_AC,PROD_CSTOFGD_AC,PROD_DEFCED,PROD_DEFDISC_RATE,PROD_DEFPUR_RATE,PROD_DEFREF_VAL,PROD_DEFSTX_RATE,PROD_DEFWHT,PROD_DISCDR_AC,PROD_FUR_AC,PROD_HSCODE,PROD_INV_AC,PROD_ISSERVICE,PROD_NATURE,PROD_REF_AC,PROD_SALES_AC,PROD_SED_AC,PROD_STAXEXP_AC,PROD_STAX_INCL_CED,PROD_STAX_INCL_CHRGS,PROD_STAX_INCL_DISC,PROD_STAX_INCL_SED,PROD_STPAY_ACC,PROD_STXPAYB_AC,PROD_TYPE,PROD_WHT_AC">
                    <Columns>
                        <telerik:GridBoundColumn DataField="PROD_CODE" UniqueName="PROD_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="PROD_DESC" UniqueName="PROD_DESC" HeaderText="Description" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0">
                <Tabs>
                    <telerik:RadTab Text="Product" />
                    <telerik:RadTab Text="Accounts" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="Page1" runat="server">
                    Code <telerik:RadMaskedTextBox ID="CodeTb" runat="server" />
                    <asp:Button ID="GenNextBtn" runat="server" Text="Generate Next" OnClick="GenNextBtn_Click" /><br />
                    Description <telerik:RadTextBox ID="DescTb" runat="server" /><br />
                    <asp:RadioButtonList ID="ProTypRb" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="1" Text="Goods" Selected="True" />
                        <asp:ListItem Value="2" Text="Services" />
                    </asp:RadioButtonList>
                    HS Code <telerik:RadTextBox ID="HSCodeTb" runat="server" /><br />
                    Unit <asp:DropDownList ID="Unitddl" runat="server" /><br />
                    Purchase Rate <telerik:RadTextBox ID="PurRateTb" runat="server" /><br />
                    Sales Tax % <telerik:RadNumericTextBox ID="SaleTaxNumericTb" runat="server" Value="0" /><br />
                    Excise Duty % <telerik:RadNumericTextBox ID="ExDutyNTB" runat="server" /><br />
                    Discount % <telerik:RadNumericTextBox ID="DiscountNTb" runat="server" /><br />
                    WHT % <telerik:RadNumericTextBox ID="whtNTb" runat="server" /><br />
                    Type <asp:DropDownList ID="Typeddl" runat="server" /><br />
                    Sales tax includes:
                    <asp:CheckBox ID="ExciseDutyCb" runat="server" Text="Excise Duty" />
                    <asp:CheckBox ID="SpecialDutyCb" runat="server" Text="Special Duty" />
                    <asp:CheckBox ID="DiscountsSTCb" runat="server" Text="Discounts" />
                    <asp:CheckBox ID="ChargesSaleTaxCb" runat="server" Text="Charges" />
                </telerik:RadPageView>
                <telerik:RadPageView ID="Page2" runat="server">
                    <asp:CheckBox ID="ServiceTypCB" runat="server" Text="Service" /><br />
                    <asp:Label ID="ac_lbl" runat="server" Text="Debit / Purchase A/c" /> <uc:COACheckList ID="DebPurChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Discount A/c" /> <uc:COACheckList ID="DebChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Sales A/c" /> <uc:COACheckList ID="FreightChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Cost of Goods A/c" /> <uc:COACheckList ID="CustomdutyChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="CED Expense A/c" /> <uc:COACheckList ID="CEDEXpenseChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="CED Advance A/c" /> <uc:COACheckList ID="CEDAdvanceChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Service Charges A/c" /> <uc:COACheckList ID="ServiceChrgsChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Sales Tax Expense A/c" /> <uc:COACheckList ID="SalesTaxRecExpChklst" runat="server" /><br />
                <asp:Label runat="server" Text="Sales Tax A/c" /> <uc:COACheckList ID="SalesTaxChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Sales Tax Payable A/c" /> <uc:COACheckList ID="ChargesChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Refundable A/c" /> <uc:COACheckList ID="TemporaryChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Refundable Value" /> <uc:COACheckList ID="PackingChargesChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Special Excise Duty A/c" /> <uc:COACheckList ID="ExciseDutyChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="WHT A/c" /> <uc:COACheckList ID="WHTChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Further Tax A/c" /> <uc:COACheckList ID="FurtherTaxChcklst" runat="server" /><br />
                <asp:Label runat="server" Text="Advance Tax A/c" /> <uc:COACheckList ID="AdvanceTaxChcklst" runat="server" /><br />
                </telerik:RadPageView>
            </telerik:RadMultiPage>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
</asp:Content>
