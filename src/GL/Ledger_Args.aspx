<%@ Page Title="General Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Ledger_Args.aspx.cs" Inherits="alroRex.GL.Ledger_Args" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ISecCOACheckList.ascx" TagPrefix="uc" TagName="ISecCOACheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="SecCOA" runat="server" />
    <asp:HiddenField ID="COA" runat="server" />
    <input type="hidden" id="myHiddenId" runat="server" />
    <asp:HiddenField ID="cc_frm_code" runat="server" />
    <asp:HiddenField ID="cc_frm_title" runat="server" />
    <asp:HiddenField ID="cc_to_code" runat="server" />
    <asp:HiddenField ID="cc_to_title" runat="server" />
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="AccountTitle" runat="server" />
    <asp:HiddenField ID="SecTitle" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="AnaCode_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaCode2_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle2_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaCode3_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle3_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaCode4_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle4_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaCode5_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle5_HiddenField" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0" OnTabClick="RadTabStrip1_TabClick">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Accounts" />
            <telerik:RadTab Text="Options" />
            <telerik:RadTab Text="Cost Centres" />
            <telerik:RadTab Text="Analysis" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:Panel ID="slctpnl" runat="server" />
            <asp:RadioButton ID="rdoPeriod" runat="server" AutoPostBack="true" OnCheckedChanged="Date_OnCheckedChanged" GroupName="PeriodDate" Checked="true" Text="Period" />
            <asp:Label ID="from" runat="server" Text="from" />
            <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
            <asp:Label ID="to" runat="server" Text="to" />
            <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
            <asp:RadioButton ID="rdoDate" runat="server" AutoPostBack="true" OnCheckedChanged="Date_OnCheckedChanged" GroupName="PeriodDate" Text="Date" />
            <telerik:RadDatePicker ID="fromDate" runat="server" />
            <telerik:RadDatePicker ID="toDate" runat="server" />
            <asp:Panel ID="Trnsctns" runat="server" />
            <asp:Label ID="Pstd" runat="server" Text="Pstd" />
            <telerik:RadComboBox ID="radTrnsctns" runat="server" >
                <Items>
                    <telerik:RadComboBoxItem Value="2" Text="Both" />
                    <telerik:RadComboBoxItem Value="1" Text="Posted" />
                    <telerik:RadComboBoxItem Value="0" Text="Unposted" />
                </Items>
            </telerik:RadComboBox>
            <asp:Label ID="Ver" runat="server" Text="Ver" />
            <telerik:RadComboBox ID="radVer" runat="server" >
                <Items>
                    <telerik:RadComboBoxItem Value="2" Text="Both" />
                    <telerik:RadComboBoxItem Value="1" Text="Verified" />
                    <telerik:RadComboBoxItem Value="0" Text="Unverified" />
                </Items>
            </telerik:RadComboBox>
            <asp:CheckBox ID="YearEnd" runat="server" Text="Include year-end vouchers" />
            <asp:CheckBox ID="OPBEnd" runat="server" Text="Include year-end vouchers in opening balance" />
            <asp:Panel ID="showpnl" runat="server" />
            <asp:CheckBox ID="Status" runat="server" Text="Status" />
            <asp:CheckBox ID="OpnClsnBln" runat="server" AutoPostBack="true" OnCheckedChanged="ShwOpnClng" Text="OpnClsnBln" />
            <asp:CheckBox ID="CstCntr" runat="server" Text="CstCntr" />
            <asp:CheckBox ID="Refrnc" runat="server" Text="Refrnc" />
            <asp:CheckBox ID="Prty" runat="server" Text="Prty" />
            <asp:CheckBox ID="VchrDtlDesc" runat="server" Text="VchrDtlDesc" />
            <asp:Panel ID="Crncy" runat="server" />
            <asp:Label ID="DataEntrd" runat="server" Text="DataEntrd" />
            <telerik:RadComboBox ID="ddl_Currency" runat="server" OnItemDataBound="ddl_Currency_ItemDataBound" />
            <asp:Label ID="ShwRptIn" runat="server" Text="ShwRptIn" />
            <asp:CheckBoxList ID="ddl_Currency1" runat="server" RepeatDirection="Horizontal" />
            <asp:UpdatePanel ID="updatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
            <asp:Panel ID="pnlOptns" runat="server" />
            <asp:CheckBox ID="chkDbt" runat="server" Text="Debit" />
            <telerik:RadComboBox ID="dbtdrpdwn" runat="server" >
                <Items>
                    <telerik:RadComboBoxItem Value="=" Text="=" />
                    <telerik:RadComboBoxItem Value=">" Text=">" />
                    <telerik:RadComboBoxItem Value="<" Text="<" />
                    <telerik:RadComboBoxItem Value=">=" Text=">=" />
                    <telerik:RadComboBoxItem Value="<=" Text="<=" />
                    <telerik:RadComboBoxItem Value="<>" Text="<>" />
                </Items>
            </telerik:RadComboBox>
            <telerik:RadNumericTextBox ID="RadTxtDbt" runat="server" Text="0" />
            <telerik:RadComboBox ID="drpdwnAndOr" runat="server" >
                <Items>
                    <telerik:RadComboBoxItem Value="0" Text="And" />
                    <telerik:RadComboBoxItem Value="1" Text="Or" />
                </Items>
            </telerik:RadComboBox>
            <asp:CheckBox ID="chkCrdt" runat="server" Text="Credit" />
            <telerik:RadComboBox ID="crdtdrpdwn" runat="server" >
                <Items>
                    <telerik:RadComboBoxItem Value="=" Text="=" />
                    <telerik:RadComboBoxItem Value=">" Text=">" />
                    <telerik:RadComboBoxItem Value="<" Text="<" />
                    <telerik:RadComboBoxItem Value=">=" Text=">=" />
                    <telerik:RadComboBoxItem Value="<=" Text="<=" />
                    <telerik:RadComboBoxItem Value="<>" Text="<>" />
                </Items>
            </telerik:RadComboBox>
            <telerik:RadNumericTextBox ID="RadTxtCrdt" runat="server" Text="0" />
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDiscrete" runat="server">
            <telerik:RadAjaxPanel ID="pnlList" runat="server" />
            <asp:Panel ID="AccCode" runat="server" />
            <asp:Label ID="Basis" runat="server" Text="Basis" />
            <telerik:RadComboBox ID="ddlBasis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBasis_SelectedIndexChanged" />
            <asp:RadioButtonList ID="rdbSorSel" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbSorSel_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
                <asp:ListItem Value="2" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:Label ID="lblFrom" runat="server" Text="lblFrom" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <uc:ISecCOACheckList ID="ISecCOACheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" />
            <asp:Label ID="lblTo" runat="server" Text="lblTo" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <uc:ISecCOACheckList ID="ISecCOACheckListTo" runat="server" />
            <telerik:RadTextBox ID="txtTo_title" runat="server" />
            <asp:Label ID="lblUptoLvl" runat="server" Text="lblUptoLvl" />
            <telerik:RadNumericTextBox ID="RadNumericTextBox1" runat="server" Text="0" />
            <asp:Label ID="lblLvl" runat="server" Text="lblLvl" />
            <telerik:RadNumericTextBox ID="NumtxtboxLvl" runat="server" Text="0" />
            <asp:CheckBox ID="ActivityOnly" runat="server" Text="ActivityOnly" />
            <asp:CheckBox ID="SptPg" runat="server" Text="SptPg" />
            <asp:CheckBox ID="AcntVchr" runat="server" AutoPostBack="true" OnCheckedChanged="chkAcntVchr_OnCheckedChanged" Text="AcntVchr" />
            <asp:CheckBox ID="GrpLdgr" runat="server" AutoPostBack="true" OnCheckedChanged="GrpLdgr_OnCheckedChanged" Text="GrpLdgr" />
            <asp:CheckBox ID="Grpttl" runat="server" AutoPostBack="true" OnCheckedChanged="Grpttl_OnCheckedChanged" Text="Grpttl" />
            <asp:CheckBox ID="GrpNetOff" runat="server" Text="GrpNetOff" />
            <asp:Panel ID="pnlStatus" runat="server" />
            <asp:RadioButtonList ID="RBStatusCOA" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBStatusCOA_SelectedIndexChanged">
                <asp:ListItem Value="02" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Active" />
                <asp:ListItem Value="0" Text="Inactive" />
            </asp:RadioButtonList>
            <asp:Panel ID="pnlType" runat="server" />
            <asp:RadioButtonList ID="RbTypeCOA" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbTypeCOA_SelectedIndexChanged">
                <asp:ListItem Value="02" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Group" />
                <asp:ListItem Value="2" Text="Detail" />
            </asp:RadioButtonList>
            <asp:Panel ID="pnlNtr" runat="server" />
            <telerik:RadComboBox ID="ddl_Nature" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RDCNAture_SelectedIndexChanged">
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
            <asp:Panel ID="pnlGCOA_Discrete" runat="server" />
            <telerik:RadGrid ID="GCOA_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="GCOA_NeedDataSource" OnItemDataBound="GCOA_ItemDataBound">
                <MasterTableView DataKeyNames="CA_ACC_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleSelectedState" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="chkH" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleRowSelection" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_LVL" UniqueName="CA_LVL" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_TYPE" UniqueName="CA_TYPE" Display="false" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Panel ID="pnlSeccoa_dtl" runat="server" />
            <telerik:RadGrid ID="Seccoa_dtl" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="Seccoa_dtl_NeedDataSource" OnItemDataBound="Seccoa_dtl_ItemDataBound">
                <MasterTableView DataKeyNames="SD_SECACC_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="Seccoa_dtlToggleSelectedState" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="SCOAchkH" runat="server" AutoPostBack="true" OnCheckedChanged="Seccoa_dtlToggleRowSelection" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE_Masked" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="SD_TITLE" UniqueName="SD_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SD_LVL" UniqueName="SD_LVL" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SD_TYPE" UniqueName="SD_TYPE" Display="false" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewOptions" runat="server">
            <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server" />
            <asp:Panel ID="VchrType" runat="server" />
            <asp:RadioButtonList ID="rdoVchrBtnLst" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="chkVchrTypeGrid_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:CheckBox ID="chkShwDrCr" runat="server" Text="Debit and credit" />
            <asp:CheckBox ID="chkOpngBlnc" runat="server" Text="Opening balance" Checked="true" />
            <asp:CheckBox ID="chkClsngBlnc" runat="server" Text="Closing balance" />
            <telerik:RadGrid ID="GVchrType" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="GVchrType_NeedDataSource" OnItemDataBound="VchrType_ItemDataBound">
                <MasterTableView DataKeyNames="VT_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="GVchrTypeToggleSelectedState" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="VchrchkH" runat="server" AutoPostBack="true" OnCheckedChanged="GVchrTypeToggleRowSelection" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                        <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDscrtCstCntr" runat="server">
            <asp:Panel ID="_CstCntr" runat="server" />
            <asp:RadioButtonList ID="rdbCstCntr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbCstCntr_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
                <asp:ListItem Value="2" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:Label ID="_lblFrom" runat="server" Text="lblFrom" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="Label2" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" />
            <asp:Button ID="btnTxt" runat="server" Text="Text" OnClick="btnTxt_Click" />
            <asp:Panel ID="_pnlStatus" runat="server" />
            <asp:RadioButtonList ID="RBStatusCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBStatusCC_SelectedIndexChanged">
                <asp:ListItem Value="02" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Active" />
                <asp:ListItem Value="0" Text="Inactive" />
            </asp:RadioButtonList>
            <asp:Panel ID="_pnlType" runat="server" />
            <asp:RadioButtonList ID="RbTypeCC" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbTypeCC_SelectedIndexChanged">
                <asp:ListItem Value="02" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Group" />
                <asp:ListItem Value="2" Text="Detail" />
            </asp:RadioButtonList>
            <telerik:RadAjaxPanel ID="RadAjaxPnlDscrtCstCntr" runat="server" />
            <telerik:RadGrid ID="RadGridDscrtCstCntr" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="DscrtCstCntr_NeedDataSource" OnItemDataBound="DscrtCstCntr_ItemDataBound">
                <MasterTableView DataKeyNames="CC_COSTCNTR_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtCstCntrToggleSelectedState" /></HeaderTemplate>
                            <ItemTemplate><asp:CheckBox ID="CCchkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtCstCntrToggleRowSelection" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE_MASK" UniqueName="CC_COSTCNTR_CODE_MASK" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                        <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE" UniqueName="CC_COSTCNTR_CODE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" Display="false" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
            <asp:Panel ID="Analy1" runat="server" />
            <asp:RadioButtonList ID="Ana1RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana1_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom" runat="server" Text="lblFrom" />
            <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" />
            <asp:Label ID="lbl_To" runat="server" Text="lbl_To" />
            <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo" runat="server" />
            <asp:CheckBox ID="chkboxShwInRpt" runat="server" Text="chkboxShwInRpt" />
            <asp:Panel ID="Analy2" runat="server" />
            <asp:RadioButtonList ID="Ana2RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana2_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom2" runat="server" Text="lblFrom2" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl2" runat="server" />
            <asp:Label ID="lbl_From2" runat="server" Text="lbl_From2" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo2" runat="server" />
            <asp:CheckBox ID="chkboxShwInRpt2" runat="server" Text="chkboxShwInRpt2" />
            <asp:Panel ID="Analy3" runat="server" />
            <asp:RadioButtonList ID="Ana3RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana3_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom3" runat="server" Text="lblFrom3" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl3" runat="server" />
            <asp:Label ID="lbl_From3" runat="server" Text="lbl_From3" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo3" runat="server" />
            <asp:CheckBox ID="chkboxShwInRpt3" runat="server" Text="chkboxShwInRpt3" />
            <asp:Panel ID="Analy4" runat="server" />
            <asp:RadioButtonList ID="Ana4RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana4_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom4" runat="server" Text="lblFrom4" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl4" runat="server" />
            <asp:Label ID="lbl_From4" runat="server" Text="lbl_From4" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo4" runat="server" />
            <asp:CheckBox ID="chkboxShwInRpt4" runat="server" Text="chkboxShwInRpt4" />
            <asp:Panel ID="Analy5" runat="server" />
            <asp:RadioButtonList ID="Ana5RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana5_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom5" runat="server" Text="lblFrom5" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl5" runat="server" />
            <asp:Label ID="lbl_From5" runat="server" Text="lbl_From5" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo5" runat="server" />
            <asp:CheckBox ID="chkboxShwInRpt5" runat="server" Text="chkboxShwInRpt5" />
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
