<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ProductCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.ProductCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="TextBox1" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="coa" runat="server" Text="Products" />
    <asp:Label ID="exit" runat="server" Text="X" />
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemCommand="RadGrid1_ItemCommand" OnItemDataBound="RadGrid1_ItemDataBound">
        <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowDblClick="ProductCheckList_DblClick" /></ClientSettings>
        <MasterTableView DataKeyNames="PROD_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="PROD_CODE" UniqueName="PROD_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="PROD_DESC" UniqueName="PROD_DESC" HeaderText="Title" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double-click on a product posts the grid's DoubleClick command for that row.
    function ProductCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        var field = grid.querySelector('input[type=hidden]');
        __doPostBack(field.name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
