<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChartOfAccountCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.ChartOfAccountCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" OnTextChanged="TextBox1_TextChanged" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocatee" CancelControlID="exit" />
<asp:Panel ID="PanelAllocatee" runat="server" style="display:none">
    <asp:Label ID="lbl" runat="server" Text="Chart of Accounts" />
    <asp:Label ID="exit" runat="server" Text="Close" />
    <asp:DropDownList ID="naturedropdown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="naturedropdown_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="All" />
        <asp:ListItem Value="1" Text="Assets" />
        <asp:ListItem Value="2" Text="Liabilities" />
        <asp:ListItem Value="3" Text="Revenue" />
        <asp:ListItem Value="4" Text="Expenses" />
        <asp:ListItem Value="5" Text="Capital" />
    </asp:DropDownList>
    <asp:Panel ID="Panel1" runat="server">
        <asp:RadioButton ID="rdo_typAll" runat="server" GroupName="coa_type" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
        <asp:RadioButton ID="rdoGroup" runat="server" GroupName="coa_type" Text="Group" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
        <asp:RadioButton ID="rdoDetail" runat="server" GroupName="coa_type" Text="Detail" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <asp:RadioButton ID="rdo_actvAll" runat="server" GroupName="coa_actv" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
        <asp:RadioButton ID="rdo_actv" runat="server" GroupName="coa_actv" Text="Active" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
        <asp:RadioButton ID="rdo_inactv" runat="server" GroupName="coa_actv" Text="Inactive" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
    </asp:Panel>
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand">
        <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowDblClick="ChartOfAccountCheckList_DblClick" /></ClientSettings>
        <MasterTableView DataKeyNames="CA_ACC_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="CA_ACC_CODE_MASK" UniqueName="CA_ACC_CODE_MASK" HeaderText="Code" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" HeaderText="Account" />
                <telerik:GridBoundColumn DataField="CA_ISNEGATIVE" UniqueName="CA_ISNEGATIVE" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CA_TYPE" UniqueName="CA_TYPE" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CA_NATURE" UniqueName="CA_NATURE" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CA_ACTIVE_TAG" UniqueName="CA_ACTIVE_TAG" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CA_LVL" UniqueName="CA_LVL" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn UniqueName="CC_COSTCNTR_CODE_MASK" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn UniqueName="CC_DESC" Display="false" AllowFiltering="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double-click on an account posts the grid's DoubleClick command for that row.
    function ChartOfAccountCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        var field = grid.querySelector('input[type=hidden]');
        __doPostBack(field.name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
