<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ISecCOA_PickList.aspx.cs" Inherits="alroRex.GL.ISecCOA_PickList" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Secondary Accounts</title>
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
                <asp:Panel ID="Panel1" runat="server">
                    <asp:RadioButton ID="rdo_typAll" runat="server" GroupName="type" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                    <asp:RadioButton ID="rdoGroup" runat="server" GroupName="type" Text="Group" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                    <asp:RadioButton ID="rdoDetail" runat="server" GroupName="type" Text="Detail" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
                </asp:Panel>
                <telerik:RadAjaxPanel ID="pnlList" runat="server">
                    <telerik:RadGrid ID="Seccoa_dtl" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true"
                        AutoGenerateColumns="false" OnNeedDataSource="Seccoa_dtl_NeedDataSource" OnItemDataBound="Seccoa_dtl_ItemDataBound">
                        <ClientSettings>
                            <Selecting AllowRowSelect="true" />
                        </ClientSettings>
                        <MasterTableView DataKeyNames="SD_SECACC_CODE">
                            <Columns>
                                <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE_Masked" HeaderText="Code" />
                                <telerik:GridBoundColumn DataField="SD_SECACC_CODE" UniqueName="SD_SECACC_CODE" Display="false" AllowFiltering="false" />
                                <telerik:GridBoundColumn DataField="SD_TITLE" UniqueName="SD_TITLE" HeaderText="Title" />
                                <telerik:GridBoundColumn DataField="SD_LVL" UniqueName="SD_LVL" Display="false" AllowFiltering="false" />
                                <telerik:GridBoundColumn DataField="SD_TYPE" UniqueName="SD_TYPE" Display="false" AllowFiltering="false" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadAjaxPanel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
