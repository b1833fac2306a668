<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CostCenterPickList.aspx.cs" Inherits="alroRex.GL.CostCenterPickList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cost Centers</title>
    <script type="text/javascript">
        // A double click on a row picks it: the server keeps the cost center for the caller.
        function RowDblClick(row, args) {
            __doPostBack('<%= RadGrid1.UniqueID %>', 'FireCommand:DoubleClick:' + args.get_itemIndexHierarchical());
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:HiddenField ID="selectd_row" runat="server" />
        <asp:UpdatePanel ID="updatePanel" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="COA_selectd_titl" runat="server" />
                <asp:HiddenField ID="COA_selectd_code" runat="server" />
                <asp:HiddenField ID="Case_Name" runat="server" />
                <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
                <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
                <asp:Label ID="lblMessage" runat="server" />
                <asp:Panel ID="Panel1" runat="server">
                    <asp:RadioButton ID="rdo_typAll" runat="server" GroupName="type" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                    <asp:RadioButton ID="rdoGroup" runat="server" GroupName="type" Text="Group" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                    <asp:RadioButton ID="rdoDetail" runat="server" GroupName="type" Text="Detail" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                </asp:Panel>
                <asp:Panel ID="Panel2" runat="server">
                    <asp:RadioButton ID="rdo_actvAll" runat="server" GroupName="active" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
                    <asp:RadioButton ID="rdo_actv" runat="server" GroupName="active" Text="Active" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
                    <asp:RadioButton ID="rdo_inactv" runat="server" GroupName="active" Text="Inactive" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
                </asp:Panel>
                <telerik:RadAjaxPanel ID="pnlList" runat="server">
                    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true"
                        AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound"
                        OnItemCommand="RadGrid1_ItemCommand">
                        <ClientSettings>
                            <Selecting AllowRowSelect="true" />
                            <ClientEvents OnRowDblClick="RowDblClick" />
                        </ClientSettings>
                        <MasterTableView DataKeyNames="CC_COSTCNTR_CODE">
                            <Columns>
                                <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE" UniqueName="CC_COSTCNTR_CODE" HeaderText="Code" />
                                <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" Display="false" AllowFiltering="false" />
                                <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                                <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" Display="false" AllowFiltering="false" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadAjaxPanel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
