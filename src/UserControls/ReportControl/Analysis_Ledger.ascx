<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Analysis_Ledger.ascx.cs" Inherits="alroRex.UserControls.ReportControl.Analysis_Ledger" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>
<cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
<asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
<asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
<asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="Analy1" runat="server" GroupingText="Analysis 1" Visible="false">
        <asp:UpdatePanel ID="updatepnl" runat="server">
            <ContentTemplate>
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
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Analy2" runat="server" GroupingText="Analysis 2" Visible="false">
        <asp:UpdatePanel ID="UpdatePanel5" runat="server">
            <ContentTemplate>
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
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Analy3" runat="server" GroupingText="Analysis 3" Visible="false">
        <asp:UpdatePanel ID="UpdatePanel6" runat="server">
            <ContentTemplate>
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
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Analy4" runat="server" GroupingText="Analysis 4" Visible="false">
        <asp:UpdatePanel ID="UpdatePanel7" runat="server">
            <ContentTemplate>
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
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Analy5" runat="server" GroupingText="Analysis 5" Visible="false">
        <asp:UpdatePanel ID="UpdatePanel8" runat="server">
            <ContentTemplate>
                <asp:RadioButtonList ID="Ana5RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana5_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                    <asp:ListItem Value="1" Text="Range" />
                </asp:RadioButtonList>
                <asp:Label ID="Label7" runat="server" Text="From" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl5" runat="server" />
                <asp:Label ID="lbl_From5" runat="server" Text="To" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo5" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Panel ID="PnlAcnt" runat="server" GroupingText="Chart of Accounts">
            <asp:RadioButtonList ID="rdbAccCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbAccCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label1" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" />
            <asp:Label ID="Label3" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txtTo_title" runat="server" />
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:Panel ID="Panel1" runat="server" GroupingText="Cost Centre">
            <asp:RadioButtonList ID="rdbCstCntr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbCstCntr_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label2" runat="server" Text="From" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" />
            <asp:Label ID="Label4" runat="server" Text="To" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" />
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:Panel ID="slctpnl" runat="server" GroupingText="Selection">
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:RadioButton ID="rdoPeriod" runat="server" GroupName="Range" Text="Period" Checked="true" AutoPostBack="true" OnCheckedChanged="Date_OnCheckedChanged" />
            <asp:Label ID="from" runat="server" Text="From" />
            <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
            <asp:Label ID="to" runat="server" Text="To" />
            <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
            <asp:RadioButton ID="rdoDate" runat="server" GroupName="Range" Text="Date" AutoPostBack="true" OnCheckedChanged="Date_OnCheckedChanged" />
            <asp:Label ID="Label5" runat="server" Text="From" />
            <telerik:RadDatePicker ID="fromDate" runat="server" Enabled="false" />
            <asp:Label ID="Label6" runat="server" Text="To" />
            <telerik:RadDatePicker ID="toDate" runat="server" Enabled="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server" GroupingText="Voucher Type">
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <telerik:RadComboBox ID="ddlVchr" runat="server" />
            <asp:CheckBox ID="chkClsngBlnc" runat="server" Text="Closing Balance" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="showpnl" runat="server" GroupingText="Show">
    <asp:CheckBox ID="Status" runat="server" Text="Status" />
    <asp:CheckBox ID="chkOpngBlnc" runat="server" Text="Opening Balance" />
    <asp:CheckBox ID="Refrnc" runat="server" Text="Reference" />
    <asp:CheckBox ID="Prty" runat="server" Text="Party" />
</asp:Panel>
<asp:Panel ID="Crncy" runat="server" GroupingText="Currency">
    <asp:Label ID="DataEntrd" runat="server" Text="Data Entered in" />
    <telerik:RadComboBox ID="ddl_Currency" runat="server" />
    <asp:Label ID="ShwRptIn" runat="server" Text="Show Report in" />
    <asp:CheckBoxList ID="ddl_Currency1" runat="server" />
</asp:Panel>
<asp:Panel ID="Trnsctns" runat="server" GroupingText="Transactions">
    <asp:Label ID="Pstd" runat="server" Text="Posted" />
    <telerik:RadComboBox ID="radTrnsctns" runat="server">
        <Items>
            <telerik:RadComboBoxItem Value="0" Text="Both" />
            <telerik:RadComboBoxItem Value="1" Text="Posted" />
        </Items>
    </telerik:RadComboBox>
    <asp:Label ID="Ver" runat="server" Text="Verified" />
    <telerik:RadComboBox ID="radVer" runat="server">
        <Items>
            <telerik:RadComboBoxItem Value="0" Text="Both" />
            <telerik:RadComboBoxItem Value="1" Text="Verified" />
        </Items>
    </telerik:RadComboBox>
</asp:Panel>
<asp:CheckBox ID="ChkboxIncldYrEnd" runat="server" Text="Include Year End Voucher" />
<asp:CheckBox ID="ChkboxAnaSp" runat="server" Text="Each Analysis Code on a Separate Page" />
