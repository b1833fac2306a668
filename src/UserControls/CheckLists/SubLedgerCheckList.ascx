<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SubLedgerCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.SubLedgerCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand">
        <ClientSettings>
            <Selecting AllowRowSelect="true" />
            <ClientEvents OnRowDblClick="SubLedgerCheckList_DblClick" />
        </ClientSettings>
        <MasterTableView DataKeyNames="PS_PARTY_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="PS_PARTY_CODE" UniqueName="PS_PARTY_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="PS_PARTY_DESC" UniqueName="PS_PARTY_DESC" HeaderText="Description" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double click on a row picks its code: the grid's DoubleClick command fills the box.
    function SubLedgerCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        __doPostBack(grid.getElementsByTagName('input')[0].name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
