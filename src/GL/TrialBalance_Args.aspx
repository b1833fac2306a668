<%@ Page Title="Trial Balance" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="TrialBalance_Args.aspx.cs" Inherits="alroRex.GL.TrialBalance_Args" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ISecCOACheckList.ascx" TagPrefix="uc" TagName="ISecCOACheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="cc_frm_code" runat="server" />
    <asp:HiddenField ID="cc_frm_title" runat="server" />
    <asp:HiddenField ID="cc_to_code" runat="server" />
    <asp:HiddenField ID="cc_to_title" runat="server" />
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="AccountTitle" runat="server" />
    <asp:HiddenField ID="SecCOA" runat="server" />
    <asp:HiddenField ID="AnaCode_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle_HiddenField" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Chart of Accounts" />
            <telerik:RadTab Text="Cost Centres" />
            <telerik:RadTab Text="Voucher Types" />
            <telerik:RadTab Text="Analysis" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:RadioButtonList ID="RBTrialBal" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBTrialBal_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="Opening, Activity and Closing" Selected="True" />
                <asp:ListItem Value="1" Text="Activity" />
                <asp:ListItem Value="2" Text="Closing Balance" />
                <asp:ListItem Value="3" Text="Opening Balance" />
            </asp:RadioButtonList>
            <asp:CheckBoxList ID="RBWhichAccount" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="Balance Sheet" />
                <asp:ListItem Value="1" Text="All Accounts" Selected="True" />
                <asp:ListItem Value="2" Text="Income and Expense" />
            </asp:CheckBoxList>
            <asp:DropDownList ID="ddPost" runat="server">
                <asp:ListItem Value="2" Text="Both" />
                <asp:ListItem Value="1" Text="Posted" />
                <asp:ListItem Value="0" Text="Unposted" />
            </asp:DropDownList>
            <asp:DropDownList ID="ddVerify" runat="server">
                <asp:ListItem Value="2" Text="Both" />
                <asp:ListItem Value="1" Text="Verified" />
                <asp:ListItem Value="0" Text="Unverified" />
            </asp:DropDownList>
            <asp:RadioButtonList ID="RBView" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="Debit/Credit" Selected="True" />
                <asp:ListItem Value="1" Text="Balance" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RBSelect" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBSelect_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="Period" Selected="True" />
                <asp:ListItem Value="1" Text="Date" />
            </asp:RadioButtonList>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:RadioButtonList ID="RBPeriod" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBPeriod_SelectedIndexChanged">
                        <asp:ListItem Value="0" Text="Whole Year" Selected="True" />
                        <asp:ListItem Value="1" Text="Period Range" />
                        <asp:ListItem Value="2" Text="Current Period" />
                    </asp:RadioButtonList>
                    <asp:Label ID="lblFrom" runat="server" Text="From" />
                    <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
                    <asp:Label ID="lblTo" runat="server" Text="To" />
                    <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
                    <asp:Label ID="LabelFrom" runat="server" Text="From" />
                    <telerik:RadDatePicker ID="fromDate" runat="server" />
                    <asp:Label ID="LabelTo" runat="server" Text="To" />
                    <telerik:RadDatePicker ID="toDate" runat="server" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:CheckBox ID="chckSpaceTotal" runat="server" Text="Space between sub total and total" AutoPostBack="true" OnCheckedChanged="chckSpaceTotal_CheckedChanged" />
            <asp:CheckBox ID="chckLine" runat="server" Text="Suppress lines" AutoPostBack="true" OnCheckedChanged="chckLine_CheckedChanged" />
            <asp:Label ID="lblDataEntr" runat="server" Text="Currency of entry" />
            <telerik:RadComboBox ID="ddl_Currency" runat="server" OnItemDataBound="ddl_Currency_ItemDataBound" />
            <asp:Label ID="lblShowReport" runat="server" Text="Show report in" />
            <asp:CheckBoxList ID="ddl_Currency11" runat="server" />
            <asp:RadioButtonList ID="RBCalculateReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCalculateReport_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="As entered" Selected="True" />
                <asp:ListItem Value="1" Text="Calculate" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RBSortOn" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="Code" Selected="True" />
                <asp:ListItem Value="1" Text="Title" />
            </asp:RadioButtonList>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDiscreteChartAcc" runat="server">
            <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <asp:RadioButtonList ID="RBAccountCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccountCode_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                    <asp:ListItem Value="2" Text="Discrete" />
                </asp:RadioButtonList>
                <asp:Label ID="lblBasis" runat="server" Text="Basis" />
                <asp:DropDownList ID="ddBasis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddBasis_SelectedIndexChanged" />
                <asp:RadioButtonList ID="DetailandGroup" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="DetailandGroup_OnSelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Group" />
                    <asp:ListItem Value="2" Text="Detail" />
                </asp:RadioButtonList>
                <asp:Label ID="LblfromACC" runat="server" Text="From" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
                <uc:ISecCOACheckList ID="ISecCOACheckListFrom" runat="server" />
                <telerik:RadTextBox ID="txtFrom_title" runat="server" />
                <asp:Label ID="LbltoACC" runat="server" Text="To" />
                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
                <uc:ISecCOACheckList ID="ISecCOACheckListTo" runat="server" />
                <telerik:RadTextBox ID="txtTo_title" runat="server" />
                <asp:CheckBox ID="chcklevel" runat="server" Text="Only this level" />
                <asp:Label ID="lblLevelupto" runat="server" Text="Level up to" />
                <telerik:RadNumericTextBox ID="RadNumericTextBox1" runat="server" Text="0" />
                <asp:CheckBox ID="chckSeperatePage" runat="server" Text="Each account on a separate page" />
                <asp:CheckBox ID="chckYearandvchr" runat="server" Text="Include year-end vouchers" />
                <asp:CheckBox ID="chckYearandvchrOPB" runat="server" Text="Include year-end vouchers in opening balance" />
                <asp:Panel ID="COAGRIDSHOW" runat="server">
                    <asp:RadioButtonList ID="RbStatus" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBStatusCOA_SelectedIndexChanged">
                        <asp:ListItem Value="02" Text="All" Selected="True" />
                        <asp:ListItem Value="1" Text="Active" />
                        <asp:ListItem Value="0" Text="Inactive" />
                    </asp:RadioButtonList>
                    <asp:RadioButtonList ID="RBTyp" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbTypeCOA_SelectedIndexChanged">
                        <asp:ListItem Value="02" Text="All" Selected="True" />
                        <asp:ListItem Value="1" Text="Group" />
                        <asp:ListItem Value="2" Text="Detail" />
                    </asp:RadioButtonList>
                    <telerik:RadComboBox ID="RDCNAture" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RDCNAture_SelectedIndexChanged">
                        <Items>
                            <telerik:RadComboBoxItem Value="00" Text="All" />
                            <telerik:RadComboBoxItem Value="1" Text="Asset" />
                            <telerik:RadComboBoxItem Value="2" Text="Liability" />
                            <telerik:RadComboBoxItem Value="3" Text="Income" />
                            <telerik:RadComboBoxItem Value="4" Text="Expense" />
                            <telerik:RadComboBoxItem Value="5" Text="Equity" />
                            <telerik:RadComboBoxItem Value="Banks" Text="Banks" />
                            <telerik:RadComboBoxItem Value="Customers" Text="Customers" />
                            <telerik:RadComboBoxItem Value="Suppliers" Text="Suppliers" />
                            <telerik:RadComboBoxItem Value="Open Items" Text="Open Items" />
                            <telerik:RadComboBoxItem Value="Income and Expense" Text="Income and Expense" />
                        </Items>
                    </telerik:RadComboBox>
                </asp:Panel>
                <telerik:RadGrid ID="GCOA_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="GCOA_NeedDataSource" OnItemDataBound="GCOA_Discrete_ItemDataBound">
                    <MasterTableView DataKeyNames="CA_ACC_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                                <ItemTemplate><asp:CheckBox ID="COACheckBox1" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" Display="false" />
                            <telerik:GridBoundColumn DataField="CA_LVL" UniqueName="CA_LVL" Display="false" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="CA_TYPE" UniqueName="CA_TYPE" Display="false" AllowFiltering="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <telerik:RadGrid ID="grd_imprt_COA" runat="server" AllowPaging="true" PageSize="10" AutoGenerateColumns="false"
                    OnNeedDataSource="Seccoa_dtl_NeedDataSource" OnItemDataBound="Seccoa_dtl_ItemDataBound">
                    <MasterTableView DataKeyNames="SD_SECACC_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Select">
                                <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="SD_TITLE" UniqueName="SD_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="SD_LVL" UniqueName="SD_LVL" Display="false" />
                            <telerik:GridBoundColumn DataField="SD_TYPE" UniqueName="SD_TYPE" Display="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDiscreteCC" runat="server">
            <telerik:RadAjaxPanel ID="pnlListCC" runat="server">
                <asp:RadioButtonList ID="RBCostCentr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBCostCentr_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                    <asp:ListItem Value="2" Text="Discrete" />
                </asp:RadioButtonList>
                <asp:Label ID="lblFromCC" runat="server" Text="From" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleFromCC" runat="server" />
                <asp:Label ID="lblToCC" runat="server" Text="To" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleToCC" runat="server" />
                <asp:CheckBox ID="chckCostCntr" runat="server" Text="Show cost centres" />
                <asp:Panel ID="CCSHOWGRID" runat="server">
                    <asp:RadioButtonList ID="RBStatusCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBStatusCC_SelectedIndexChanged">
                        <asp:ListItem Value="02" Text="All" Selected="True" />
                        <asp:ListItem Value="1" Text="Active" />
                        <asp:ListItem Value="0" Text="Inactive" />
                    </asp:RadioButtonList>
                    <asp:RadioButtonList ID="RbTypeCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbTypeCC_SelectedIndexChanged">
                        <asp:ListItem Value="02" Text="All" Selected="True" />
                        <asp:ListItem Value="1" Text="Group" />
                        <asp:ListItem Value="2" Text="Detail" />
                    </asp:RadioButtonList>
                    <asp:RadioButtonList ID="RBSortBy" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBSortBy_SelectedIndexChanged">
                        <asp:ListItem Value="0" Text="Code" Selected="True" />
                        <asp:ListItem Value="1" Text="Description" />
                    </asp:RadioButtonList>
                </asp:Panel>
                <telerik:RadAjaxPanel ID="RadAjaxPnlDscrtCstCntr" runat="server">
                    <telerik:RadGrid ID="RadGridDscrtCstCntr" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                        OnNeedDataSource="DscrtCstCntr_NeedDataSource" OnItemDataBound="DscrtCstCntr_ItemDataBound">
                        <MasterTableView DataKeyNames="CC_COSTCNTR_CODE">
                            <Columns>
                                <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE" UniqueName="CC_COSTCNTR_CODE" HeaderText="Code" />
                                <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                                <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" Display="false" AllowFiltering="false" />
                                <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" Display="false" AllowFiltering="false" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadAjaxPanel>
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDiscreteVchr" runat="server">
            <telerik:RadAjaxPanel ID="pnlListVT" runat="server">
                <asp:RadioButtonList ID="RBVchrTyp" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBVchrTyp_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Discrete" />
                </asp:RadioButtonList>
                <telerik:RadGrid ID="VouchrType_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="VouchrType_NeedDataSource">
                    <MasterTableView DataKeyNames="VT_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                                <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysisSel" runat="server">
            <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
                <asp:RadioButtonList ID="RBAnalysis" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAnalysis_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="lblFromAnalysis" runat="server" Text="From" />
                <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="ttileAnafrom" runat="server" />
                <asp:Label ID="lblToAnalysis" runat="server" Text="To" />
                <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
                <telerik:RadTextBox ID="ttileAnato" runat="server" />
                <asp:RadioButtonList ID="RBAna2" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="Label1" runat="server" Text="From" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleAna2from" runat="server" />
                <asp:Label ID="Label2" runat="server" Text="To" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleAna2to" runat="server" />
                <asp:RadioButtonList ID="RBAna3" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="Label3" runat="server" Text="From" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleAna3from" runat="server" />
                <asp:Label ID="Label4" runat="server" Text="To" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleAna3to" runat="server" />
                <asp:RadioButtonList ID="RBAna4" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="Label5" runat="server" Text="From" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleAna4from" runat="server" />
                <asp:Label ID="Label6" runat="server" Text="To" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleAna4to" runat="server" />
                <asp:RadioButtonList ID="RBAna5" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="Label7" runat="server" Text="From" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleAna5from" runat="server" />
                <asp:Label ID="Label8" runat="server" Text="To" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleAna5to" runat="server" />
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
