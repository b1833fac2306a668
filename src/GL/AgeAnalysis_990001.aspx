<%@ Page Title="Age Analysis" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="AgeAnalysis_990001.aspx.cs" Inherits="alroRex.GL.AgeAnalysis_Args" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Ageing" />
            <telerik:RadTab Text="Cost Centre and Analysis" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="GenParameters" runat="server">
            <asp:Panel ID="pnlSort" runat="server" GroupingText="Sort by">
                <asp:RadioButtonList ID="rdoSort" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoSort_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Code" Selected="True" />
                    <asp:ListItem Value="1" Text="Title" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlReport" runat="server" GroupingText="Report by">
                <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoReport_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Account" Selected="True" />
                    <asp:ListItem Value="1" Text="Cost Centre" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlAcntNature" runat="server" GroupingText="Account Nature">
                <asp:RadioButtonList ID="rdoAcntNature" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoAcntNature_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Open Item Accounts" Selected="True" />
                    <asp:ListItem Value="1" Text="Customers" />
                    <asp:ListItem Value="2" Text="Suppliers" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlAccntCode" runat="server" GroupingText="Account Code">
                <asp:RadioButtonList ID="rdoAccntCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoAccntCode_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="lblFrom" runat="server" Text="From" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="txtFrom_title" runat="server" />
                <asp:Label ID="lblTo" runat="server" Text="To" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
                <telerik:RadTextBox ID="txtTo_title" runat="server" />
                <asp:CheckBox ID="SptPg" runat="server" Text="Each Account on a Separate Page" />
            </asp:Panel>
            <asp:Panel ID="pnlCrncy" runat="server" GroupingText="Currency">
                <asp:Label ID="DataEntrd" runat="server" Text="Data Entered in" />
                <telerik:RadComboBox ID="ddl_Currency" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnlDate" runat="server" GroupingText="As at">
                <telerik:RadDatePicker ID="Date" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnlAmnt" runat="server" GroupingText="Amount">
                <asp:CheckBox ID="chkbxAmnt" runat="server" Text="Amount Range" AutoPostBack="true" OnCheckedChanged="chkbxAmnt_OnCheckedChanged" />
                <asp:Label ID="lblAmntMin" runat="server" Text="Minimum" />
                <telerik:RadNumericTextBox ID="RadTxtAmntMin" runat="server" Enabled="false" />
                <asp:Label ID="lblAmntMax" runat="server" Text="Maximum" />
                <telerik:RadNumericTextBox ID="RadTxtAmntMax" runat="server" Enabled="false" />
            </asp:Panel>
            <asp:Panel ID="pnlPrint" runat="server" GroupingText="Print">
                <asp:CheckBox ID="chkbxPrintBasis" runat="server" Text="Print Basis" />
                <asp:CheckBox ID="chkbxPrintFAmnt" runat="server" Text="Print Foreign Amount" />
            </asp:Panel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="GenParameters1" runat="server">
            <asp:Panel ID="pnlDays" runat="server" GroupingText="Days">
                <asp:Label ID="lblGrp1" runat="server" Text="Group 1" />
                <telerik:RadNumericTextBox ID="RadTxtGrp1" runat="server" AutoPostBack="true" OnTextChanged="pnlDays_OnTextChanged" />
                <asp:Label ID="lblGrp2" runat="server" Text="Group 2" />
                <telerik:RadNumericTextBox ID="RadTxtGrp2" runat="server" />
                <asp:Label ID="lblGrp3" runat="server" Text="Group 3" />
                <telerik:RadNumericTextBox ID="RadTxtGrp3" runat="server" />
                <asp:Label ID="lblGrp4" runat="server" Text="Group 4" />
                <telerik:RadNumericTextBox ID="RadTxtGrp4" runat="server" />
                <asp:Label ID="lblGrp5" runat="server" Text="Group 5" />
                <telerik:RadNumericTextBox ID="RadTxtGrp5" runat="server" />
                <asp:Label ID="lblGrp6" runat="server" Text="Group 6" />
                <telerik:RadNumericTextBox ID="RadTxtGrp6" runat="server" />
                <asp:Label ID="lblGrp7" runat="server" Text="Group 7" />
                <telerik:RadNumericTextBox ID="RadTxtGrp7" runat="server" />
                <asp:Label ID="lblGrp8" runat="server" Text="Group 8" />
                <telerik:RadNumericTextBox ID="RadTxtGrp8" runat="server" />
                <asp:Label ID="lblGrp9" runat="server" Text="Group 9" />
                <telerik:RadNumericTextBox ID="RadTxtGrp9" runat="server" />
                <asp:Label ID="lblGrp10" runat="server" Text="Group 10" />
                <telerik:RadNumericTextBox ID="RadTxtGrp10" runat="server" />
                <asp:Label ID="lblGrp11" runat="server" Text="Group 11" />
                <telerik:RadNumericTextBox ID="RadTxtGrp11" runat="server" />
                <asp:Label ID="lblGrp12" runat="server" Text="Group 12" />
                <telerik:RadNumericTextBox ID="RadTxtGrp12" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnlTransactions" runat="server" GroupingText="Transactions">
                <asp:RadioButtonList ID="rdoPstd" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoPstd_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Both" Selected="True" />
                    <asp:ListItem Value="1" Text="Posted" />
                    <asp:ListItem Value="2" Text="Unposted" />
                </asp:RadioButtonList>
                <asp:RadioButtonList ID="rdoVrfd" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoVrfd_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Both" Selected="True" />
                    <asp:ListItem Value="1" Text="Verified" />
                    <asp:ListItem Value="2" Text="Unverified" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlRpt" runat="server" GroupingText="Report">
                <asp:RadioButtonList ID="rdoRpt" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoRpt_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Detail" Selected="True" />
                    <asp:ListItem Value="1" Text="Summary" />
                    <asp:ListItem Value="2" Text="Month Wise" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlData" runat="server" GroupingText="Data by">
                <asp:RadioButtonList ID="rdoData" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoData_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Voucher Date" Selected="True" />
                    <asp:ListItem Value="1" Text="Document Date" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:Panel ID="pnlTtls" runat="server" GroupingText="Totals">
                <asp:RadioButtonList ID="rdoTtls" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoTtls_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Both" Selected="True" />
                    <asp:ListItem Value="1" Text="Debit" />
                    <asp:ListItem Value="2" Text="Credit" />
                </asp:RadioButtonList>
            </asp:Panel>
            <asp:CheckBox ID="chkbxDcPrd" runat="server" Text="Document Credit Period" />
            <asp:CheckBox ID="chkbxInvcno" runat="server" Text="Invoice No." />
            <asp:CheckBox ID="chkbxShwTtlAmnt" runat="server" Text="Show Total Amount" />
            <asp:CheckBox ID="chkbxIncldAmnt" runat="server" Text="Include Amount" />
            <asp:CheckBox ID="chkbxShwNotDueAmnt" runat="server" Text="Show Not Due Amount" />
            <asp:CheckBox ID="chkbxShwRemarks" runat="server" Text="Show Remarks" />
            <asp:CheckBox ID="chkbxShwfax" runat="server" Text="Show Fax" />
            <asp:CheckBox ID="chkbxAddRow" runat="server" Text="Add Row" />
        </telerik:RadPageView>
        <telerik:RadPageView ID="CCentreAnalysis" runat="server">
            <asp:Panel ID="_CstCntr" runat="server" GroupingText="Cost Centre">
                <asp:RadioButtonList ID="rdbCstCntr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbCstCntr_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="_lblFrom" runat="server" Text="From" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" />
                <asp:Label ID="Label2" runat="server" Text="To" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
                <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" />
                <asp:Label ID="lblForLvl" runat="server" Text="Level" />
                <telerik:RadNumericTextBox ID="NumtxtboxLvl" runat="server" />
                <asp:CheckBox ID="CCSptPg" runat="server" Text="Each Cost Centre on a Separate Page" />
            </asp:Panel>
            <asp:Panel ID="Analy1" runat="server" GroupingText="Analysis 1">
                <asp:RadioButtonList ID="Ana1RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana1_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom" runat="server" Text="From" />
                <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" />
                <asp:Label ID="lbl_To" runat="server" Text="To" />
                <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt__To" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Analy2" runat="server" GroupingText="Analysis 2">
                <asp:RadioButtonList ID="Ana2RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana2_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom2" runat="server" Text="From" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl2" runat="server" />
                <asp:Label ID="lbl_From2" runat="server" Text="To" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo2" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Analy3" runat="server" GroupingText="Analysis 3">
                <asp:RadioButtonList ID="Ana3RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana3_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom3" runat="server" Text="From" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl3" runat="server" />
                <asp:Label ID="lbl_From3" runat="server" Text="To" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo3" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Analy4" runat="server" GroupingText="Analysis 4">
                <asp:RadioButtonList ID="Ana4RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana4_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom4" runat="server" Text="From" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl4" runat="server" />
                <asp:Label ID="lbl_From4" runat="server" Text="To" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo4" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Analy5" runat="server" GroupingText="Analysis 5">
                <asp:RadioButtonList ID="Ana5RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana5_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom5" runat="server" Text="From" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl5" runat="server" />
                <asp:Label ID="lbl_From5" runat="server" Text="To" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo5" runat="server" />
            </asp:Panel>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
