<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Anayalist2CheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.Anayalist3CheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <telerik:RadGrid ID="grd_analy3" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="grd_analy3_NeedDataSource" OnItemCommand="grd_analy3_ItemCommand">
        <ClientSettings>
            <Selecting AllowRowSelect="true" />
            <ClientEvents OnRowDblClick="AnalysisCheckList_DblClick" />
        </ClientSettings>
        <MasterTableView DataKeyNames="AN3_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="AN3_CODE" UniqueName="AN3_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="AN3_DESC" UniqueName="AN3_DESC" HeaderText="Description" />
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
