<%@ Page Title="Sales Tax Annexure" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SalesTaxAnnexture.aspx.cs" Inherits="alroRex.AP.SalesTaxAnnexture" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="btnOk" runat="server" Text="Print" OnClick="btnOk_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Label ID="lblError" runat="server" Text="" Visible="false" />
    <asp:RadioButtonList ID="rdoSupplierOption" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoSupplierOption_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="Range" Selected="True" />
        <asp:ListItem Value="1" Text="Selected Suppliers" />
    </asp:RadioButtonList>
    <uc:SupplierCheckList ID="SupplierListFrom" runat="server" />
    <asp:TextBox ID="txtSupplierFrom" runat="server" />
    <uc:SupplierCheckList ID="SupplierListTo" runat="server" />
    <asp:TextBox ID="txtSupplierTo" runat="server" />
    <telerik:RadDatePicker ID="fromDate" runat="server" />
    <telerik:RadDatePicker ID="toDate" runat="server" />
    <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="1" Text="All" Selected="True" />
        <asp:ListItem Value="2" Text="Without NTN" />
        <asp:ListItem Value="3" Text="With NTN" />
    </asp:RadioButtonList>
    <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
    <telerik:RadGrid ID="RadGridDscrtSupplier" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGridDscrtSupplier_NeedDataSource" OnItemDataBound="RadGridDscrtSupplier_ItemDataBound" OnItemCreated="RadGridDscrtSupplier_ItemCreated">
        <MasterTableView DataKeyNames="CST_CODE_MASK">
            <Columns>
                <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                    <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtSupplierToggleSelectedState" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="CCchkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtSupplierToggleRowSelection" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="CST_CODE_MASK" UniqueName="CST_CODE_MASK" HeaderText="Supplier" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
