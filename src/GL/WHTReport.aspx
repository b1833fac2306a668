<%@ Page Title="General Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="WHTReport.aspx.cs" Inherits="alroRex.GL.WHTReport" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="HiddenField2" runat="server" />
    <asp:HiddenField ID="HiddenField3" runat="server" />
    <telerik:RadGrid ID="SuppliyTypeGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="SuppliyTypeGrid_NeedDataSource">
        <MasterTableView DataKeyNames="ST_CODE,ST_DESC">
            <Columns>
                <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="ST_CODE" UniqueName="ST_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Description" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:RadioButtonList ID="RBRangeOF" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBRangeOF_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="Payment Date" Selected="True" />
        <asp:ListItem Value="1" Text="Due Date" />
    </asp:RadioButtonList>
    <asp:CheckBox ID="CBPayee" runat="server" Text="Print Payee" />
    <asp:Label ID="LblFrom" runat="server" Text="From" />
    <telerik:RadDatePicker ID="RDPayDateFrom" runat="server" />
    <asp:Label ID="LblTo" runat="server" Text="To" />
    <telerik:RadDatePicker ID="RDPayDateTo" runat="server" />
    <asp:Label ID="LblFromdue" runat="server" Text="From" />
    <telerik:RadDatePicker ID="RDDueDateFrom" runat="server" />
    <asp:Label ID="LblTodue" runat="server" Text="To" />
    <telerik:RadDatePicker ID="RDDueDateTo" runat="server" />
    <asp:RadioButtonList ID="RBSupplier" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBSupplier_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="All" Selected="True" />
        <asp:ListItem Value="1" Text="Range" />
    </asp:RadioButtonList>
    <asp:Label ID="Label1" runat="server" Text="From" />
    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
    <telerik:RadTextBox ID="RBCOAFrom" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="To" />
    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
    <telerik:RadTextBox ID="RBCOATo" runat="server" />
    <asp:CheckBox ID="CBSepratePage" runat="server" Text="Each supplier on a separate page" />
    <asp:RadioButtonList ID="RBSortCriteria" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Text="Supplier-Wise" Selected="True" />
        <asp:ListItem Value="1" Text="Date-Wise" />
    </asp:RadioButtonList>
    <asp:CheckBox ID="CBDescending" runat="server" Text="Descending" />
    <asp:CheckBox ID="CBChequeIssue" runat="server" Text="Issued Cheque No" AutoPostBack="true" OnCheckedChanged="CBChequeIssue_CheckedChanged" />
    <asp:Label ID="Label3" runat="server" Text="From" />
    <telerik:RadTextBox ID="TxtFromIssue" runat="server" />
    <asp:Label ID="Label4" runat="server" Text="To" />
    <telerik:RadTextBox ID="TxtToIssue" runat="server" />
    <telerik:RadComboBox ID="ddl_Currency" runat="server" AppendDataBoundItems="true">
        <Items>
            <telerik:RadComboBoxItem Value="0" Text="All" />
        </Items>
    </telerik:RadComboBox>
</asp:Content>
