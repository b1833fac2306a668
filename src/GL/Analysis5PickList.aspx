<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Analysis5PickList.aspx.cs" Inherits="alroRex.GL.Analysis5PickList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Analysis 5</title>
    <script type="text/javascript">
        // A double click on a row picks it: the server keeps the code and title for the caller.
        function RowDblClick(row, args) {
            __doPostBack('<%= grd_analy5.UniqueID %>', 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="selectd_row" runat="server" />
        <asp:UpdatePanel ID="updatePanel" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="Ana1_selectd_titl" runat="server" />
                <asp:HiddenField ID="Ana1_selectd_code" runat="server" />
                <asp:HiddenField ID="Case_Name" runat="server" />
                <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
                <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
                <asp:Label ID="lblMessage" runat="server" />
                <telerik:RadAjaxPanel ID="pnlList" runat="server">
                    <telerik:RadGrid ID="grd_analy5" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true"
                        AutoGenerateColumns="false" OnNeedDataSource="grd_analy5_NeedDataSource" OnItemCommand="grd_analy5_ItemCommand">
                        <ClientSettings>
                            <Selecting AllowRowSelect="true" />
                            <ClientEvents OnRowDblClick="RowDblClick" />
                        </ClientSettings>
                        <MasterTableView DataKeyNames="AN5_CODE">
                            <Columns>
                                <telerik:GridBoundColumn DataField="AN5_CODE" UniqueName="AN5_CODE" HeaderText="Code" />
                                <telerik:GridBoundColumn DataField="AN5_DESC" UniqueName="AN5_DESC" HeaderText="Description" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadAjaxPanel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
