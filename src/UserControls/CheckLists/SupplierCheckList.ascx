<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SupplierCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.SupplierCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="TextBox1" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="coa" runat="server" Text="Suppliers" />
    <asp:Label ID="exit" runat="server" Text="X" />
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand">
        <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowDblClick="SupplierCheckList_DblClick" /></ClientSettings>
        <MasterTableView DataKeyNames="CST_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double-click on a supplier posts the grid's DoubleClick command for that row.
    function SupplierCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        var field = grid.querySelector('input[type=hidden]');
        __doPostBack(field.name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
