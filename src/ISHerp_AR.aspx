<%@ Page Title="Accounts Receivable" Language="C#" MasterPageFile="~/MainPage.Master" AutoEventWireup="true" CodeBehind="iSHerp_AR.aspx.cs" Inherits="alroRex.iSHerp_AR" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="divsidepanelTitle" runat="server"><asp:Label ID="head_menu" runat="server" Text="Accounts Receivable" /></div>
    <ul id="divsidepanelList" runat="server">
        <li class="head">Administration</li>
        <li id="_010201" runat="server" style="display: none"><asp:Image ID="imgChildLink1" runat="server" Visible="false" /><a id="ChildLink1" runat="server" href="GL/UserSetup.aspx?MnuCode=010201" target="ifModules">Users</a></li>
        <li id="_010202" runat="server" style="display: none"><asp:Image ID="imgChildLink2" runat="server" Visible="false" /><a id="ChildLink2" runat="server" href="User_Group.aspx?MnuCode=010202" target="ifModules">User Data Access</a></li>
        <li id="_010203" runat="server" style="display: none"><asp:Image ID="imgChildLink3" runat="server" Visible="false" /><a id="ChildLink3" runat="server" href="GL/IPreference.aspx?MnuCode=010203" target="ifModules">Preferences</a></li>
        <li id="_010204" runat="server" style="display: none"><asp:Image ID="imgChildLink4" runat="server" Visible="false" /><a id="ChildLink4" runat="server" href="GL/_Change.aspx?MnuCode=010204" target="ifModules">Change Company</a></li>
        <li id="_010205" runat="server" style="display: none"><asp:Image ID="imgChildLink5" runat="server" Visible="false" /><a id="A1" runat="server" href="GL/ChangeYear.aspx?app=AR&amp;MnuCode=010205" target="ifModules">Change Year</a></li>
        <li id="_010206" runat="server" style="display: none"><asp:Image ID="imgChildLink23" runat="server" Visible="false" /><a id="A18" runat="server" href="GL/IChangePeriod.aspx?app=AR&amp;MnuCode=010206" target="ifModules">Change Period</a></li>
        <li id="_010207" runat="server" style="display: none"><asp:Image ID="imgChildLink7" runat="server" Visible="false" /><a id="A3" runat="server" href="Process/ClosedDates.aspx?MnuCode=010207" target="ifModules">Closed Dates</a></li>
        <li class="head">Setup</li>
        <li id="_010102" runat="server" style="display: none"><asp:Image ID="imgChildLink8" runat="server" Visible="false" /><a id="A4" runat="server" href="GL/Calendar.aspx?MnuCode=010102" target="ifModules">Calendar</a></li>
        <li id="_010104" runat="server" style="display: none"><asp:Image ID="imgChildLink22" runat="server" Visible="false" /><a id="A17" runat="server" href="GL/ChartOfAccount.aspx?MnuCode=010104" target="ifModules">Chart of Accounts</a></li>
        <li id="_010107" runat="server" style="display: none"><asp:Image ID="Image17" runat="server" Visible="false" /><a id="A24" runat="server" href="GL/ICostCenters.aspx?MnuCode=010107" target="ifModules">Cost Centres</a></li>
        <li id="_010108" runat="server" style="display: none"><asp:Image ID="Image19" runat="server" Visible="false" /><a id="A26" runat="server" href="GL/Cities.aspx?MnuCode=010108" target="ifModules">Cities</a></li>
        <li id="_010109" runat="server" style="display: none"><asp:Image ID="imgChildLink13" runat="server" Visible="false" /><a id="A9" runat="server" href="GL/IBankAccounts.aspx?MnuCode=010109" target="ifModules">Bank Accounts</a></li>
        <li id="_010111" runat="server" style="display: none"><asp:Image ID="Image20" runat="server" Visible="false" /><a id="A27" runat="server" href="GL/ForeginCurrencyRate.aspx?MnuCode=010111" target="ifModules">Currency Rates</a></li>
        <li id="_010114" runat="server" style="display: none"><asp:Image ID="Image27" runat="server" Visible="false" /><a id="A35" runat="server" href="GL/IVoucherType.aspx?MnuCode=010114" target="ifModules">Voucher Types</a></li>
        <li id="_010115" runat="server" style="display: none"><asp:Image ID="Image14" runat="server" Visible="false" /><a id="A2" runat="server" href="GL/IWithHoldingTax.aspx?MnuCode=010115" target="ifModules">Withholding Tax Types</a></li>
        <li id="_010124" runat="server" style="display: none"><asp:Image ID="imgChildLink14" runat="server" Visible="false" /><a id="A10" runat="server" href="GL/IPaymentSection.aspx?MnuCode=010124" target="ifModules">Payment Sections</a></li>
        <li id="_020102" runat="server" style="display: none"><asp:Image ID="Image18" runat="server" Visible="false" /><a id="A25" runat="server" href="AP/Supplier_Setup.aspx?app=AR&amp;MnuCode=020102" target="ifModules">Customers</a></li>
        <li id="_020103" runat="server" style="display: none"><asp:Image ID="Image21" runat="server" Visible="false" /><a id="A28" runat="server" href="AP/CustomerSupplierNature.aspx?MnuCode=020103" target="ifModules">Customer/Supplier Nature</a></li>
        <li id="_020104" runat="server" style="display: none"><asp:Image ID="Image22" runat="server" Visible="false" /><a id="A29" runat="server" href="AP/CashBank.aspx?MnuCode=020104" target="ifModules">Cash/Bank Accounts</a></li>
        <li id="_020105" runat="server" style="display: none"><asp:Image ID="Image24" runat="server" Visible="false" /><a id="A32" runat="server" href="AP/DebitCredit_VoucherType.aspx?MnuCode=020105" target="ifModules">Debit/Credit Voucher Types</a></li>
        <li id="_020106" runat="server" style="display: none"><asp:Image ID="Image25" runat="server" Visible="false" /><a id="A33" runat="server" href="AP/DocumentSetup.aspx?MnuCode=020106&amp;app=AR" target="ifModules">Document Setup</a></li>
        <li id="_020107" runat="server" style="display: none"><asp:Image ID="Image26" runat="server" Visible="false" /><a id="A34" runat="server" href="AP/ProductSetUp.aspx?MnuCode=020107&amp;app=AR" target="ifModules">Products</a></li>
        <li id="_020108" runat="server" style="display: none"><asp:Image ID="Image6" runat="server" Visible="false" /><a id="A12" runat="server" href="AP/MeasurmentUnits.aspx?MnuCode=020108" target="ifModules">Units of Measure</a></li>
        <li id="_030103" runat="server" style="display: none"><asp:Image ID="Image23" runat="server" Visible="false" /><a id="A30" runat="server" href="AR/CustomerTypeAR.aspx?MnuCode=030103" target="ifModules">Customer Types</a></li>
        <li class="head">Vouchers</li>
        <li id="_030201" runat="server" style="display: none"><asp:Image ID="imgChildLink36" runat="server" Visible="false" /><a id="A31" runat="server" href="AR/CustomerOpeningBalance.aspx?MnuCode=030201" target="ifModules">Customer Opening Balances</a></li>
        <li id="_030202" runat="server" style="display: none"><asp:Image ID="Image1" runat="server" Visible="false" /><a id="A5" runat="server" href="AR/Invoice.aspx?MnuCode=030202" target="ifModules">Invoices</a></li>
        <li id="_030203" runat="server" style="display: none"><asp:Image ID="Image2" runat="server" Visible="false" /><a id="A6" runat="server" href="AR/CashReceipt.aspx?MnuCode=030203" target="ifModules">Receipts</a></li>
        <li id="_030204" runat="server" style="display: none"><asp:Image ID="Image3" runat="server" Visible="false" /><a id="A7" runat="server" href="AR/DVoucherCustomer.aspx?MnuCode=030204" target="ifModules">Debit Voucher</a></li>
        <li id="_030205" runat="server" style="display: none"><asp:Image ID="Image4" runat="server" Visible="false" /><a id="A8" runat="server" href="AR/CVoucherCustomer.aspx?MnuCode=030205" target="ifModules">Credit Voucher</a></li>
        <li id="_030206" runat="server" style="display: none"><asp:Image ID="Image5" runat="server" Visible="false" /><a id="A11" runat="server" href="AR/PstDtdChq_AR.aspx?MnuCode=030206" target="ifModules">Post-dated Cheques</a></li>
        <li class="head">Process</li>
        <li id="_030301" runat="server" style="display: none"><asp:Image ID="imgChildLink42" runat="server" Visible="false" /><a href="ARPROCESS/KnockOffAR.aspx?MnuCode=030301" target="ifModules">Knock Off</a></li>
        <li class="head">Reports</li>
        <li id="_030401" runat="server" style="display: none"><asp:Image ID="imgChildLink58" runat="server" Visible="false" /><a id="A53" runat="server" href="AR/CustomerLedger.aspx?MnuCode=030401" target="ifModules">Customer Ledger</a></li>
        <li id="_030403" runat="server" style="display: none"><asp:Image ID="Image7" runat="server" Visible="false" /><a id="A13" runat="server" href="AR/CustomerAgeAnalysis.aspx?MnuCode=030403" target="ifModules">Customer Age Analysis</a></li>
        <li id="_030404" runat="server" style="display: none"><asp:Image ID="Image8" runat="server" Visible="false" /><a id="A14" runat="server" href="AR/ListOfReceipts.aspx?MnuCode=030404" target="ifModules">List of Receipts</a></li>
        <li id="_030406" runat="server" style="display: none"><asp:Image ID="Image10" runat="server" Visible="false" /><a id="A16" runat="server" href="AR/ReceiptsSummary.aspx?MnuCode=030406" target="ifModules">Receipts Summary</a></li>
        <li id="_030407" runat="server" style="display: none"><asp:Image ID="Image11" runat="server" Visible="false" /><a id="A68" runat="server" href="AP/ListOfPostDatedCheques.aspx?MnuCode=030407" target="ifModules">Post-dated Cheques</a></li>
    </ul>
    <ul id="sidenavbuttons" runat="server">
        <li id="liGroupLink1" runat="server"><a id="A98" runat="server" href="GL/IBlankPage_Payable.aspx?app=AR" target="ifModules"><asp:Image ID="imgGroupLink1" runat="server" Visible="false" />Setup</a></li>
        <li id="liGroupLink2" runat="server"><a id="A99" runat="server" href="GL/IBlankPage_Payable.aspx?app=AR" target="ifModules"><asp:Image ID="imgGroupLink2" runat="server" Visible="false" />Vouchers</a></li>
        <li id="liGroupLink3" runat="server"><a id="A100" runat="server" href="GL/IBlankPage_Payable.aspx?app=AR" target="ifModules"><asp:Image ID="imgGroupLink3" runat="server" Visible="false" />Process</a></li>
        <li id="liGroupLink4" runat="server"><a id="A101" runat="server" href="GL/IBlankPage_Payable.aspx?app=AR" target="ifModules"><asp:Image ID="imgGroupLink4" runat="server" Visible="false" />Enquiries</a></li>
        <li id="liGroupLink5" runat="server"><a id="A102" runat="server" href="GL/IBlankPage_Payable.aspx?app=AR" target="ifModules"><asp:Image ID="imgGroupLink5" runat="server" Visible="false" />Reports</a></li>
        <li id="liGroupLink6" runat="server"><a id="A103" runat="server" href="GL/IBlankPage.aspx" target="ifModules"><asp:Image ID="imgGroupLink6" runat="server" Visible="false" />Home</a></li>
    </ul>
</asp:Content>
