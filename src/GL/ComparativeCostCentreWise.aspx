<%@ Page Title="Comparative Cost Centre Wise" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ComparativeCostCentreWise.aspx.cs" Inherits="alroRex.GL.ComparativeCostCentreWise" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="Selection" />
            <telerik:RadTab Text="Accounts" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewSelection" runat="server">
            <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
                <asp:Label ID="Label24" runat="server" Text="From Period" />
                <asp:DropDownList ID="ddlFrom" runat="server" />
                <asp:Label ID="Label26" runat="server" Text="To Period" />
                <asp:DropDownList ID="ddlTo" runat="server" />
                <asp:Label ID="Label2" runat="server" Text="From Cost Centre" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="titleFromCC" runat="server" />
                <asp:Label ID="Label3" runat="server" Text="To Cost Centre" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
                <telerik:RadTextBox ID="titleToCC" runat="server" />
                <asp:Label ID="lblDataEntr" runat="server" Text="Data Entered in" />
                <telerik:RadComboBox ID="ddl_Currency" runat="server" />
                <asp:Label ID="Label4" runat="server" Text="Report Showing in" />
                <telerik:RadComboBox ID="ddl_Currency11" runat="server" />
            </telerik:RadAjaxPanel>
            <asp:CheckBox ID="CBACcCode" runat="server" Text="Show Account Code" />
            <asp:CheckBox ID="CBYearEnd" runat="server" Text="Include Year End Voucher" />
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageDiscrete" runat="server">
            <asp:RadioButtonList ID="RBAccount" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbAccounts_SelectedIndexChanged1">
                <asp:ListItem Value="0" Text="Range" Selected="True" />
                <asp:ListItem Value="1" Text="Discrete" />
            </asp:RadioButtonList>
            <asp:Label ID="LblfromACC" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" />
            <asp:Label ID="Label1" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txtTo_title" runat="server" />
            <asp:HiddenField ID="AccountCode" runat="server" />
            <telerik:RadGrid ID="GCOA_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                OnNeedDataSource="GCOA_NeedDataSource">
                <MasterTableView DataKeyNames="CA_ACC_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Code" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" HeaderText="Account" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
