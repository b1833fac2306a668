<%@ Page Title="Opening Outstanding Cheques" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IOutstandingCheques.aspx.cs" Inherits="alroRex.GL.IOutstandingCheques" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) { }
    </script>
    <asp:HiddenField ID="dept_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="VCHR_NO_HIDDEN" runat="server" />
    <asp:HiddenField ID="REC_TYPE_HIDDEN" runat="server" />
    <asp:HiddenField ID="Bank_code" runat="server" />
    <asp:HiddenField ID="coaacc_title" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:ImageButton ID="PDFImageButton2" runat="server" AlternateText="PDF" OnClick="PDFImageButton2_Click" />
    <asp:ImageButton ID="ExcelImageButton1" runat="server" AlternateText="Excel" OnClick="ExcelImageButton1_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="Bnk_Accounts" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
            OnItemDataBound="Bnk_Accounts_ItemDataBound" OnSelectedIndexChanged="Bnk_Accounts_SelectedIndexChanged">
            <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="KO_VCHR_TYPE,KO_YEAR,KO_PER,KO_VCHR_NO,KO_CURR_CODE,KO_EXCH_RATE,KO_DT,KO_ACC_CODE,KO_DESC,KO_DR_AMT,KO_CR_AMT,CA_TITLE,KO_CO_CODE,KO_REC_TYPE,MODE,CA_ACC_CODE_MASK,KO_REF">
                <Columns>
                    <telerik:GridBoundColumn DataField="KO_VCHR_TYPE" UniqueName="KO_VCHR_TYPE" HeaderText="Voucher Type" />
                    <telerik:GridBoundColumn DataField="KO_VCHR_NO" UniqueName="KO_VCHR_NO" HeaderText="Voucher No." AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="KO_DT" UniqueName="KO_DT" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="KO_REF" UniqueName="KO_REF" HeaderText="Cheque No." AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Account" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="KO_DR_AMT" UniqueName="KO_DR_AMT" HeaderText="Debit" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="KO_CR_AMT" UniqueName="KO_CR_AMT" HeaderText="Credit" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:Label ID="lblVchrType" runat="server" Text="Voucher Type" />
    <asp:DropDownList ID="ddlVchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged" />
    <asp:Label ID="lblVchrno" runat="server" Text="Voucher No." />
    <asp:TextBox ID="txtVchrno" runat="server" />
    <asp:Label ID="lblYear" runat="server" Text="Year" />
    <asp:DropDownList ID="ddYear" runat="server" />
    <asp:Label ID="lblPeriod" runat="server" Text="Period" />
    <asp:DropDownList ID="ddlPeriod" runat="server" />
    <asp:Label ID="lblDate" runat="server" Text="Date" />
    <telerik:RadDatePicker ID="dtDate" runat="server" />
    <asp:Label ID="lblBill" runat="server" Text="Cheque No." />
    <asp:TextBox ID="txtBill" runat="server" />
    <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
    <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" />
    <asp:Label ID="lblRate" runat="server" Text="Exchange Rate" />
    <telerik:RadNumericTextBox ID="txtExRate" runat="server" />
    <asp:Label ID="lblAcc" runat="server" Text="Account" />
    <uc:ChartOfAccountCheckList ID="COA_CODE" runat="server" />
    <asp:Label ID="lblTitle" runat="server" Text="Title" />
    <asp:TextBox ID="txtAccountTitle" runat="server" />
    <asp:Label ID="lab" runat="server" Text="Debit" />
    <cc:CustomNumericAmountTxtBox ID="DebitAmt" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Credit" />
    <cc:CustomNumericAmountTxtBox ID="CreditAmt" runat="server" />
    <asp:Label ID="lblVchrNarr" runat="server" Text="Narration" />
    <asp:TextBox ID="txtVchrNarr" runat="server" TextMode="MultiLine" />
</asp:Content>
