<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CostOfCenterCheckList.ascx.cs" Inherits="alroRex.UserControls.CheckLists.CostOfCenterCheckList" %>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Label ID="coa" runat="server" Text="..." />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="coa" PopupControlID="PanelAllocate" CancelControlID="exit" />
<asp:Panel ID="PanelAllocate" runat="server" style="display:none">
    <asp:Label ID="exit" runat="server" Text="Close" />
    <asp:Panel ID="Panel1" runat="server">
        <asp:RadioButton ID="rdo_typAll" runat="server" GroupName="cc_type" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
        <asp:RadioButton ID="rdoGroup" runat="server" GroupName="cc_type" Text="Group" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
        <asp:RadioButton ID="rdoDetail" runat="server" GroupName="cc_type" Text="Detail" AutoPostBack="true" OnCheckedChanged="type_CheckedChanged" />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <asp:RadioButton ID="rdo_actvAll" runat="server" GroupName="cc_actv" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
        <asp:RadioButton ID="rdo_actv" runat="server" GroupName="cc_actv" Text="Active" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
        <asp:RadioButton ID="rdo_inactv" runat="server" GroupName="cc_actv" Text="Inactive" AutoPostBack="true" OnCheckedChanged="Active_CheckedChanged" />
    </asp:Panel>
    <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCommand="RadGrid1_ItemCommand">
        <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
        <MasterTableView DataKeyNames="CC_COSTCNTR_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE_MASK" UniqueName="CC_COSTCNTR_CODE_MASK" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE" UniqueName="CC_COSTCNTR_CODE" Display="false" />
                <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" Display="false" />
                <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" Display="false" />
                <telerik:GridBoundColumn DataField="CC_ACTIVE_TAG" UniqueName="CC_ACTIVE_TAG" Display="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Panel>
