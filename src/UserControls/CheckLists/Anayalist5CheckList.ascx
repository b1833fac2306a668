<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Anayalist5CheckList.aspx.cs" Inherits="alroRex.UserControls.CheckLists.Anayalist5CheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <telerik:RadGrid ID="grd_analy5" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="grd_analy5_NeedDataSource" OnItemCommand="grd_analy5_ItemCommand">
        <ClientSettings>
            <Selecting AllowRowSelect="true" />
            <ClientEvents OnRowDblClick="AnalysisCheckList_DblClick" />
        </ClientSettings>
        <MasterTableView DataKeyNames="AN5_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="AN5_CODE" UniqueName="AN5_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="AN5_DESC" UniqueName="AN5_DESC" HeaderText="Description" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
<script type="text/javascript">
    // A double click on a row picks its code: the grid's DoubleClick command fills the box.
    function AnalysisCheckList_DblClick(row, args) {
        var grid = row;
        while (grid && !(grid.className && grid.className.indexOf('RadGrid') >= 0)) grid = grid.parentNode;
        // The grid's first input is its selection field, named after the grid.
        __doPostBack(grid.getElementsByTagName('input')[0].name, 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
    }
</script>
