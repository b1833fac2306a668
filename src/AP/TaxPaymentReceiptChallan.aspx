<%@ Page Title="Tax Payment Receipt Challan" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="TaxPaymentReceiptChallan.aspx.cs" Inherits="alroRex.AP.TaxPaymentReceiptChallan" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="PrintButton" runat="server" Text="Print Challan" />
    <cc:CustomButton ID="PrntFormate2" runat="server" Text="Print Format 2" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:HiddenField ID="TOTAL_AMT" runat="server" />
    <asp:HiddenField ID="PAYDTL_WHTAMT" runat="server" />
    <asp:HiddenField ID="PAY_CHALLANDUEDT" runat="server" />
    <asp:HiddenField ID="PAY_DT" runat="server" />
    <asp:HiddenField ID="PAY_CHALLANNO" runat="server" />
    <asp:HiddenField ID="PAYDTL_CHALANNO" runat="server" />
    <asp:HiddenField ID="PAY_YEAR" runat="server" />
    <asp:HiddenField ID="BNK_TITLE" runat="server" />
    <asp:HiddenField ID="PAY_BNKBRANCH" runat="server" />
    <asp:HiddenField ID="PAYDTL_CRPMNO" runat="server" />
    <asp:HiddenField ID="PAYDTL_CHEQUETAX" runat="server" />
    <asp:HiddenField ID="PAYDTL_DATETAX" runat="server" />
    <asp:HiddenField ID="PAY_NO" runat="server" />
    <asp:HiddenField ID="PAYDTL_TRANNO" runat="server" />
    <asp:HiddenField ID="PAYDTL_BANKTAX" runat="server" />
    <asp:HiddenField ID="PAY_COCODE" runat="server" />
    <asp:HiddenField ID="PAY_SITECODE" runat="server" />
    <asp:HiddenField ID="PAY_PERIOD" runat="server" />
    <asp:HiddenField ID="PAY_CHQTYPE" runat="server" />
    <asp:HiddenField ID="PAYDTL_BANKBRANCH" runat="server" />
    <asp:HiddenField ID="PAYDTL_CO_CODE" runat="server" />
    <asp:HiddenField ID="PAYDTL_SITE_CODE" runat="server" />
    <asp:HiddenField ID="PAYDTL_YEAR" runat="server" />
    <asp:HiddenField ID="PAYDTL_CD_PERIOD" runat="server" />
    <asp:HiddenField ID="PAYDTL_NO" runat="server" />
    <asp:HiddenField ID="PAYDTL_CHQTYPE" runat="server" />

    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="PrintButton" PopupControlID="PanelAllocate" />
    <asp:Panel ID="PanelAllocate" runat="server">
        <asp:Label ID="coa" runat="server" Text="Challan" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Label ID="lblPop" runat="server" Text="" />
                <asp:Label ID="Label2" runat="server" Text="Due Date" />
                <telerik:RadDatePicker ID="DuedateTxt" runat="server" />
                <asp:Label ID="Label3" runat="server" Text="Challan No" />
                <telerik:RadTextBox ID="ChallanNoTxt" runat="server" />
                <asp:Label ID="Label4" runat="server" Text="Bank" />
                <telerik:RadTextBox ID="BnkNamTxt" runat="server" />
                <asp:Label ID="Label5" runat="server" Text="Branch" />
                <telerik:RadTextBox ID="BrnchTxt" runat="server" />
                <asp:Label ID="Label6" runat="server" Text="Cheque Issued" />
                <telerik:RadTextBox ID="ChqIssueTxt" runat="server" />
                <asp:Label ID="Label7" runat="server" Text="Tax Date" />
                <telerik:RadDatePicker ID="TaxDateTxt" runat="server" />
                <asp:Label ID="Label8" runat="server" Text="Tax Year" />
                <telerik:RadTextBox ID="TaxYrTxt" runat="server" />
                <asp:Label ID="Label9" runat="server" Text="CPR No" />
                <telerik:RadTextBox ID="CPRMTxt" runat="server" />
                <asp:CheckBox ID="CBDetail" runat="server" Text="Detail" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="Pdfbtnok" runat="server" Text="OK" OnClick="Pdfbtnok_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </asp:Panel>

    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="PrntFormate2" PopupControlID="Panel1" />
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="Label10" runat="server" Text="Format 2" />
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" />
                <telerik:RadTextBox ID="txtGLTitle" runat="server" />
                <asp:Label ID="Label13" runat="server" Text="From Document" />
                <telerik:RadTextBox ID="FromDocNo" runat="server" />
                <asp:Label ID="Label14" runat="server" Text="To Document" />
                <telerik:RadTextBox ID="ToDocNo" runat="server" />
                <asp:DropDownList ID="ddlWHttype" runat="server" />
                <asp:Label ID="Label11" runat="server" Text="Currency" />
                <asp:DropDownList ID="ddlCurrency" runat="server" />
                <asp:Label ID="Label12" runat="server" Text="Show Report In" />
                <asp:DropDownList ID="ddlShowRpt" runat="server" />
                <asp:CheckBox ID="CBPrntChallan" runat="server" Text="Printed challans" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="OkFrmt2" runat="server" Text="OK" OnClick="OkFrmt2_Click" />
        <asp:Button ID="CanclFrmt2" runat="server" Text="Cancel" OnClick="CanclFrmt2_Click" />
    </asp:Panel>

    <asp:UpdatePanel ID="UP1" runat="server">
        <ContentTemplate>
            <telerik:RadComboBox ID="ddlSection" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSection_SelectedIndexChanged1" />
            <asp:TextBox ID="txtsection" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UP2" runat="server">
        <ContentTemplate>
            <asp:DropDownList ID="ddlWHT" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWHT_SelectedIndexChanged" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UP3" runat="server">
        <ContentTemplate>
            <asp:DropDownList ID="ddlWHSec" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UP4" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RbDate" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbDate_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Due by" />
            </asp:RadioButtonList>
            <telerik:RadDatePicker ID="FromDate" runat="server" Enabled="false" />
            <telerik:RadDatePicker ID="ToDate" runat="server" Enabled="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UP5" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RbShow" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbShow_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Not printed" />
            </asp:RadioButtonList>
        </ContentTemplate>
    </asp:UpdatePanel>

    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <telerik:RadGrid ID="GridTaxReceipt" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridTaxReceipt_NeedDataSource" OnSelectedIndexChanged="GridTaxReceipt_SelectedIndexChanged">
            <MasterTableView DataKeyNames="TOTAL_AMT,PAYDTL_WHTAMT,PAY_CHALLANDUEDT,PAYDTL_CHALANNO,PAYDTL_BANKTAX,PAYDTL_BANKBRANCH,PAYDTL_CHEQUETAX,PAYDTL_DATETAX,PAYDTL_CRPMNO,PAY_CHALLANPRN,PAY_COCODE,PAY_SITECODE,PAY_YEAR,PAY_PERIOD,PAY_CHQTYPE,PAY_NO,PAYDTL_CO_CODE,PAYDTL_SITE_CODE,PAYDTL_YEAR,PAYDTL_CD_PERIOD,PAYDTL_NO,PAYDTL_CHQTYPE,PAYDTL_TRANNO">
                <Columns>
                    <telerik:GridButtonColumn CommandName="Select" Text="Select" UniqueName="Select" />
                    <telerik:GridTemplateColumn UniqueName="Printed" HeaderText="Printed">
                        <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="PAY_CHQTYPE" UniqueName="PAY_CHQTYPE" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="PAY_NO" UniqueName="PAY_NO" HeaderText="Payment" />
                    <telerik:GridBoundColumn DataField="PAY_DT" UniqueName="PAY_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                    <telerik:GridBoundColumn DataField="SUPP_TITLE" UniqueName="SUPP_TITLE" HeaderText="Supplier" />
                    <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Tax Type" />
                    <telerik:GridBoundColumn DataField="PAYDTL_WHTAMT" UniqueName="PAYDTL_WHTAMT" HeaderText="Tax" DataFormatString="{0:N2}" />
                    <telerik:GridBoundColumn DataField="PAYDTL_CHALANNO" UniqueName="PAYDTL_CHALANNO" HeaderText="Challan" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
        <telerik:RadGrid ID="Frmt2Grid" runat="server" AutoGenerateColumns="false">
            <MasterTableView DataKeyNames="PAY_NO">
                <Columns>
                    <telerik:GridBoundColumn DataField="PAY_NO" UniqueName="PAY_NO" HeaderText="Payment" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Label ID="lbl1" runat="server" Text="WHT Amount" />
            <telerik:RadTextBox ID="txtWHTAmt" runat="server" />
            <asp:Label ID="lbl2" runat="server" Text="WHT Total" />
            <telerik:RadTextBox ID="txtWHTTotal" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
