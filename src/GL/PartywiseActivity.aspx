<%@ Page Title="Party wise Activity" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PartywiseActivity.aspx.cs" Inherits="alroRex.GL.PartywiseActivity" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Chart of Accounts" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:Label ID="Label3" runat="server" Text="From Sub-Ledger" />
            <uc:SubLedgerCheckList ID="SubLedgerCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RDSubLedgerFrom" runat="server" />
            <asp:Label ID="Label5" runat="server" Text="To Sub-Ledger" />
            <uc:SubLedgerCheckList ID="SubLedgerCheckListTo" runat="server" />
            <telerik:RadTextBox ID="RDSubLedgerTo" runat="server" />
            <asp:RadioButtonList ID="RbCCs" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbCCs_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
                <asp:ListItem Value="1" Text="Cost Centre Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label4" runat="server" Text="From Cost Centre" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RBCCFrom" runat="server" />
            <asp:Label ID="Label7" runat="server" Text="To Cost Centre" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <telerik:RadTextBox ID="RBCCTo" runat="server" />
            <asp:Label ID="Label9" runat="server" Text="From Date" />
            <telerik:RadDatePicker ID="RDDateFrom" runat="server" />
            <asp:Label ID="Label10" runat="server" Text="To Date" />
            <telerik:RadDatePicker ID="RDDateTo" runat="server" />
            <asp:RadioButtonList ID="RbReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbReport_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="Summary" />
                <asp:ListItem Value="1" Text="Detail" Selected="True" />
            </asp:RadioButtonList>
            <asp:CheckBox ID="CBClosingBal" runat="server" Text="Closing Balance" />
            <asp:Label ID="lblDataEntr" runat="server" Text="Data Entry Currency" />
            <telerik:RadComboBox ID="ddl_Currency" runat="server" />
            <asp:Label ID="lblShowReport" runat="server" Text="Show Report In" />
            <asp:CheckBoxList ID="ddl_Currency11" runat="server" />
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewDiscreteChartAcc" runat="server">
            <asp:RadioButtonList ID="RBAccCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
                <asp:ListItem Value="2" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:Label ID="LblFrom" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RBCOAFrom" runat="server" />
            <asp:Label ID="LabelTo" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <telerik:RadTextBox ID="RBCOATo" runat="server" />
            <asp:RadioButtonList ID="RbStatus" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbStatus_SelectedIndexChanged">
                <asp:ListItem Value="2" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Active" />
                <asp:ListItem Value="0" Text="Inactive" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RBTyp" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBTyp_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Group" />
                <asp:ListItem Value="2" Text="Detail" />
            </asp:RadioButtonList>
            <telerik:RadComboBox ID="RDCNAture" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RDCNAture_SelectedIndexChanged">
                <Items>
                    <telerik:RadComboBoxItem Value="All" Text="All" />
                    <telerik:RadComboBoxItem Value="Assets" Text="Assets" />
                    <telerik:RadComboBoxItem Value="Liability" Text="Liability" />
                    <telerik:RadComboBoxItem Value="Income" Text="Income" />
                    <telerik:RadComboBoxItem Value="4" Text="Expenses" />
                    <telerik:RadComboBoxItem Value="Banks" Text="Banks" />
                    <telerik:RadComboBoxItem Value="Customers" Text="Customers" />
                    <telerik:RadComboBoxItem Value="Suppliers" Text="Suppliers" />
                    <telerik:RadComboBoxItem Value="Open Items" Text="Open Items" />
                </Items>
            </telerik:RadComboBox>
            <asp:RadioButtonList ID="RbSortby" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="Code" Selected="True" />
                <asp:ListItem Value="1" Text="Title" />
            </asp:RadioButtonList>
            <telerik:RadGrid ID="GCOA_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                OnNeedDataSource="GCOA_Discrete_NeedDataSource">
                <MasterTableView DataKeyNames="CA_ACC_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
