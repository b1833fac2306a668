<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BankCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.BankCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="Banks" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocatee" CancelControlID="exit" />
<asp:Panel ID="PanelAllocatee" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand">
        <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowDblClick="BankCheckList_DblClick" /></ClientSettings>
        <MasterTableView DataKeyNames="BNK_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="BNK_CODE" UniqueName="BNK_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="BNK_NAME" UniqueName="BNK_NAME" HeaderText="Name" />
                <telerik:GridBoundColumn DataField="BNK_ACCODE" UniqueName="BNK_ACCODE" HeaderText="Account" AllowFiltering="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double-click on a cash or bank account posts the grid's DoubleClick command for that row.
    function BankCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        var field = grid.querySelector('input[type=hidden]');
        __doPostBack(field.name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
