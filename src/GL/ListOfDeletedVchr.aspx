<%@ Page Title="List Of Deleted Voucher" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfDeletedVchr.aspx.cs" Inherits="alroRex.GL.ListOfDeletedVchr" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:HiddenField ID="HiddenField2" runat="server" />
        <asp:HiddenField ID="HiddenField3" runat="server" />
        <telerik:RadGrid ID="VchrTypeGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
            OnNeedDataSource="VouchrType_Discrete_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="VT_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>
                <asp:Label ID="Lblfrom" runat="server" Text="From" />
                <asp:Label ID="Lblto" runat="server" Text="To" />
            </div>
            <div>
                <asp:CheckBox ID="CBVchrRange" runat="server" Text="Voucher Range" AutoPostBack="true" OnCheckedChanged="CBVchrRange_CheckedChanged" />
                <asp:TextBox ID="txtFrom" runat="server" />
                <asp:TextBox ID="txtTo" runat="server" />
            </div>
            <div>
                <asp:CheckBox ID="CBPeriodRange" runat="server" Text="Period Range" AutoPostBack="true" OnCheckedChanged="CBPeriodRange_CheckedChanged" />
                <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
                <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
            </div>
            <div>
                <asp:CheckBox ID="CBVchrDate" runat="server" Text="Voucher Date" AutoPostBack="true" OnCheckedChanged="CBVchrDate_CheckedChanged" />
                <telerik:RadDatePicker ID="RDVchrdateFrom" runat="server" />
                <telerik:RadDatePicker ID="RDVchrdateTo" runat="server" />
            </div>
            <div>
                <asp:CheckBox ID="CBEntryDate" runat="server" Text="Entry Date" AutoPostBack="true" OnCheckedChanged="CBEntryDate_CheckedChanged" />
                <telerik:RadDatePicker ID="RDEntrydateFrom" runat="server" />
                <telerik:RadDatePicker ID="RDEntrydateTo" runat="server" />
            </div>
            <div>
                <asp:CheckBox ID="CBMOdifyDate" runat="server" Text="Modified Date" AutoPostBack="true" OnCheckedChanged="CBMOdifyDate_CheckedChanged" />
                <telerik:RadDatePicker ID="RDModifyDateFrom" runat="server" />
                <telerik:RadDatePicker ID="RDModifyDateTo" runat="server" />
            </div>
            <div>
                <asp:CheckBox ID="CBVchr" runat="server" Text="Hide Voucher No." />
                <asp:CheckBox ID="CBVchrType" runat="server" Text="Hide Voucher Type" />
                <asp:CheckBox ID="CBPeriod" runat="server" Text="Hide Period" />
                <asp:CheckBox ID="CBDtate" runat="server" Text="Hide Date" />
                <asp:CheckBox ID="CBRef" runat="server" Text="Reference" />
                <asp:CheckBox ID="CBCostC" runat="server" Text="Cost Center" />
                <asp:CheckBox ID="CBAna" runat="server" Text="Analysis 1" />
                <asp:CheckBox ID="CBAna2" runat="server" Text="Analysis 2" />
                <asp:CheckBox ID="CBAna3" runat="server" Text="Analysis 3" />
                <asp:CheckBox ID="CBAna4" runat="server" Text="Analysis 4" />
                <asp:CheckBox ID="CBAna5" runat="server" Text="Analysis 5" />
                <asp:CheckBox ID="CBQuantity" runat="server" Text="Quantity" />
                <asp:CheckBox ID="CBSubLed" runat="server" Text="Sub Ledger" />
                <asp:CheckBox ID="CBCreatedBy" runat="server" Text="Created By" />
                <asp:CheckBox ID="CBDeleted" runat="server" Text="Deleted By" />
            </div>
            <div>
                <asp:Label ID="lblDataEntr" runat="server" Text="Data Entry Currency" />
                <telerik:RadComboBox ID="ddl_Currency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Currency_SelectedIndexChanged" />
            </div>
            <asp:Panel ID="Panel1" runat="server">
                <asp:Label ID="lblShowReport" runat="server" Text="Show Report In" />
                <asp:CheckBoxList ID="ddl_Currency11" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
