<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChartOfAccountPickList.aspx.cs" Inherits="alroRex.GL.ChartOfAccountPickList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Chart of Accounts</title>
    <script type="text/javascript">
        // A double click on a row picks it: the server keeps the account for the caller.
        function RowDblClick(row, args) {
            __doPostBack('<%= RadGrid1.UniqueID %>', 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="COA_selectd_titl" runat="server" />
        <asp:HiddenField ID="COA_selectd_code" runat="server" />
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
        <telerik:RadAjaxPanel ID="pnlList" runat="server">
            <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true"
                AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound"
                OnItemCommand="RadGrid1_ItemCommand">
                <ClientSettings>
                    <Selecting AllowRowSelect="true" />
                    <ClientEvents OnRowDblClick="RowDblClick" />
                </ClientSettings>
                <MasterTableView DataKeyNames="CA_ACC_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE_MASKED" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CA_ACC_CODE" UniqueName="CA_ACC_CODE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="CA_LVL" UniqueName="CA_LVL" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_TYPE" UniqueName="CA_TYPE" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_COSTCNTR" UniqueName="CA_COSTCNTR" Display="false" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CA_ACTIVE_TAG" UniqueName="CA_ACTIVE_TAG" Display="false" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
