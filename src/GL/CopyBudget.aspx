<%@ Page Title="Budget" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CopyBudget.aspx.cs" Inherits="alroRex.GL.CopyBudget" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0" OnTabClick="RadTabStrip2_TabClick">
                <Tabs>
                    <telerik:RadTab Text="Original Budget" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="RadPageView1" runat="server">
                    <telerik:RadGrid ID="gv_BO" runat="server" AutoGenerateColumns="false" OnNeedDataSource="gv_BO_NeedDataSource" OnItemCommand="gv_BO_ItemCommand"
                        OnItemDataBound="gv_BO_ItemDataBound" OnItemCreated="gv_BO_ItemCreated" OnPreRender="gv_BO_PreRender"
                        OnUpdateCommand="gv_BO_UpdateCommand" OnInsertCommand="gv_BO_InsertCommand" OnDeleteCommand="gv_BO_DeleteCommand">
                        <MasterTableView>
                            <Columns>
                                <telerik:GridBoundColumn DataField="lblRowNumber" UniqueName="lblRowNumber" HeaderText="Sr." />
                                <telerik:GridTemplateColumn UniqueName="CA_ACC_CODE" HeaderText="Account">
                                    <ItemTemplate><asp:Label ID="lblAccount" runat="server" Text='<%# Eval("CA_ACC_CODE") %>' /></ItemTemplate>
                                    <EditItemTemplate>
                                        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" Text='<%# Eval("CA_ACC_CODE") %>' />
                                        <asp:Label ID="txtAccountTitle" runat="server" Text='<%# Eval("CA_TITLE") %>' />
                                    </EditItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                                <telerik:GridTemplateColumn UniqueName="CC_COSTCNTR_CODE" HeaderText="Cost Centre">
                                    <ItemTemplate><asp:Label ID="lblCostCentre" runat="server" Text='<%# Eval("CC_COSTCNTR_CODE") %>' /></ItemTemplate>
                                    <EditItemTemplate>
                                        <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
                                        <asp:Label ID="txtCCDesc" runat="server" Text='<%# Eval("CC_DESC") %>' />
                                    </EditItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Cost Centre Title" />
                                <telerik:GridBoundColumn DataField="CP_EXCH_RATEREP1" UniqueName="CP_EXCH_RATEREP1" HeaderText="Rate" />
                                <telerik:GridBoundColumn DataField="BGT_ACTUAL_AMT" UniqueName="BGT_ACTUAL_AMT" HeaderText="Budget" />
                                <telerik:GridBoundColumn DataField="BGT_ALLOC_AMT" UniqueName="BGT_ALLOC_AMT" HeaderText="Allocated" />
                                <telerik:GridTemplateColumn UniqueName="BGT_ANALYSIS1" HeaderText="Analysis">
                                    <ItemTemplate><asp:Label ID="lblAnalysis" runat="server" Text='<%# Eval("BGT_ANALYSIS1") %>' /></ItemTemplate>
                                    <EditItemTemplate>
                                        <uc:AnayalistCheckList ID="txtAnalysis" runat="server" />
                                        <asp:Label ID="txtAnDesc" runat="server" />
                                    </EditItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridBoundColumn DataField="BGT_ANALYSIS3" UniqueName="BGT_ANALYSIS3" HeaderText="Analysis 3" />
                                <telerik:GridButtonColumn UniqueName="EditColumn" CommandName="Edit" Text="Edit" />
                                <telerik:GridButtonColumn UniqueName="CancelColumn" CommandName="Cancel" Text="Cancel" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadPageView>
            </telerik:RadMultiPage>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
