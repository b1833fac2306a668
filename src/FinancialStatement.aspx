<%@ Page Title="Cost Centre Wise" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="FinancialStatement.aspx.cs" Inherits="alroRex.CostCentreWise_Args" %>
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
            <telerik:RadTab Text="Analysis" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:Panel ID="PnlCstCntr" runat="server" GroupingText="Cost Centre">
                <asp:UpdatePanel ID="updatepnl" runat="server">
                    <ContentTemplate>
                        <asp:Label ID="_lblFrom" runat="server" Text="From" />
                        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
                        <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" />
                        <asp:Label ID="Label2" runat="server" Text="To" />
                        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
                        <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:RadioButtonList ID="rdbLvl" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbLvl_OnSelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Up to Level" Selected="True" />
                    <asp:ListItem Value="1" Text="Level" />
                </asp:RadioButtonList>
                <asp:Label ID="lblLvl" runat="server" Text="Level" />
                <telerik:RadNumericTextBox ID="LvlNumBox" runat="server" Text="9" />
                <asp:CheckBox ID="chkboxGrpLvl" runat="server" Text="Group Level" AutoPostBack="true" OnCheckedChanged="chkboxGrpLvl_OnCheckedChanged" />
                <asp:CheckBox ID="chkboxShwUptoMnth" runat="server" Text="Show Up to Month" />
                <asp:CheckBox ID="ChkboxCCSp" runat="server" Text="Each Cost Centre on a Separate Page" />
                <asp:CheckBox ID="ChkboxRv" runat="server" Text="Reverse Sign" />
            </asp:Panel>
            <asp:Panel ID="PnlAcnt" runat="server" GroupingText="Chart of Accounts">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:Label ID="Label1" runat="server" Text="From" />
                        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
                        <telerik:RadTextBox ID="txtFrom_title" runat="server" />
                        <asp:Label ID="Label3" runat="server" Text="To" />
                        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
                        <telerik:RadTextBox ID="txtTo_title" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:CheckBox ID="GrpLvlAC" runat="server" Text="Group Level" />
                <asp:CheckBox ID="DtlLvl" runat="server" Text="Detail Level" />
                <asp:Label ID="lblUptoLvl" runat="server" Text="Up to Level" />
                <telerik:RadNumericTextBox ID="UptoLvlNumBox" runat="server" Text="0" />
                <asp:CheckBox ID="ChkboxShwAcnt" runat="server" Text="Show Accounts" AutoPostBack="true" OnCheckedChanged="ChkboxShwAcnt_OnCheckedChanged" />
                <asp:CheckBox ID="ChkboxShwLstYr" runat="server" Text="Show Last Year" />
            </asp:Panel>
            <asp:Panel ID="PnlRange" runat="server" GroupingText="Range">
                <asp:RadioButtonList ID="RdobtnRange" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Range_OnSelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Date" Selected="True" />
                    <asp:ListItem Value="1" Text="Period" />
                </asp:RadioButtonList>
                <asp:Panel ID="PnlFrom" runat="server">
                    <asp:Label ID="LblYear" runat="server" Text="Year" />
                    <telerik:RadComboBox ID="ddl_YearFrom" runat="server" />
                    <asp:Label ID="LblPeriod" runat="server" Text="Period" />
                    <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
                </asp:Panel>
                <asp:Panel ID="PnlDate" runat="server">
                    <asp:Label ID="LblFrom" runat="server" Text="From" />
                    <telerik:RadDatePicker ID="fromDate" runat="server" />
                    <asp:Label ID="LblTo" runat="server" Text="To" />
                    <telerik:RadDatePicker ID="toDate" runat="server" />
                </asp:Panel>
                <asp:Panel ID="PnlTo" runat="server">
                    <asp:Label ID="Label4" runat="server" Text="Year" />
                    <telerik:RadComboBox ID="ddl_YearTo" runat="server" />
                    <asp:Label ID="Label5" runat="server" Text="Period" />
                    <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="PnlNature" runat="server" GroupingText="Nature">
                <asp:CheckBoxList ID="ChkboxNature" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="&nbsp;All" />
                    <asp:ListItem Value="1" Text="Asset" />
                    <asp:ListItem Value="2" Text="Liability" />
                    <asp:ListItem Value="3" Text="Income" />
                    <asp:ListItem Value="4" Text="Expense" />
                    <asp:ListItem Value="5" Text="Equity" />
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:Panel ID="PnlCurr" runat="server" GroupingText="Currency">
                <telerik:RadComboBox ID="ddl_CurrencyDE" runat="server" />
                <asp:Label ID="LblShwRpt" runat="server" Text="Show Report in" />
                <telerik:RadComboBox ID="ddl_CurrencySR" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Panel3" runat="server">
                <asp:Label ID="Label8" runat="server" Text="Posted" />
                <telerik:RadComboBox ID="ddl_Posted" runat="server">
                    <Items>
                        <telerik:RadComboBoxItem Value="0" Text="Both" />
                        <telerik:RadComboBoxItem Value="1" Text="Posted" />
                    </Items>
                </telerik:RadComboBox>
                <asp:Label ID="Label10" runat="server" Text="Verified" />
                <telerik:RadComboBox ID="ddl_Verified" runat="server">
                    <Items>
                        <telerik:RadComboBoxItem Value="0" Text="Both" />
                        <telerik:RadComboBoxItem Value="1" Text="Verified" />
                    </Items>
                </telerik:RadComboBox>
            </asp:Panel>
            <asp:Panel ID="Pnl_IncldYearEnd" runat="server">
                <asp:CheckBox ID="ChkboxIncldYrEnd" runat="server" Text="Leave out the Year End Voucher" />
            </asp:Panel>
            <asp:Panel ID="PnlReport" runat="server" GroupingText="Report">
                <asp:RadioButtonList ID="RdoBtnRpt" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RdoBtnRpt_OnSelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Budget and Actual" />
                    <asp:ListItem Value="1" Text="Actual" Selected="True" />
                </asp:RadioButtonList>
            </asp:Panel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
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
