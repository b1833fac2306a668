<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ISecCOACheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.ISecCOACheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <telerik:RadGrid ID="Seccoa_dtl" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="Seccoa_dtl_NeedDataSource" OnItemDataBound="Seccoa_dtl_ItemDataBound" OnItemCommand="Seccoa_dtl_ItemCommand">
        <ClientSettings>
            <Selecting AllowRowSelect="true" />
            <ClientEvents OnRowDblClick="ISecCOACheckList_DblClick" />
        </ClientSettings>
        <MasterTableView DataKeyNames="SD_SECACC_CODE">
            <Columns>
                <telerik:GridBoundColumn UniqueName="SD_SECACC_CODE_Masked" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="SD_TITLE" UniqueName="SD_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="SD_SECCOA_CODE" UniqueName="SD_SECCOA_CODE" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="SD_LVL" UniqueName="SD_LVL" Display="false" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="SD_TYPE" UniqueName="SD_TYPE" Display="false" AllowFiltering="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double click on a row picks its account: the grid's DoubleClick command fills the box.
    function ISecCOACheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        // The grid's first input is its selection field, named after the grid.
        __doPostBack(grid.getElementsByTagName('input')[0].name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
