<%@ Page Title="User Data Access" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="User_Group.aspx.cs" Inherits="alroRex.User_Group" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ISecCOACheckList.ascx" TagPrefix="uc" TagName="ISecCOACheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hdn_code" runat="server" />
    <asp:UpdatePanel ID="TopPnl" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="MainPnl" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="frontpnl" runat="server">
                <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
                    <ClientSettings>
                        <Selecting AllowRowSelect="true" />
                        <ClientEvents OnRowClick="User_Group_RowClick" />
                    </ClientSettings>
                    <MasterTableView DataKeyNames="UG_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="UG_CODE" UniqueName="UG_CODE" HeaderText="Group" />
                            <telerik:GridBoundColumn DataField="UG_DESC" UniqueName="UG_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </asp:Panel>
            <asp:Panel ID="backpnl" runat="server" Visible="false">
            <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0">
                <Tabs>
                <telerik:RadTab Text="Accounts" PageViewID="RadPageView1" />
                <telerik:RadTab Text="Secondary Accounts" PageViewID="RadPageView2" />
                <telerik:RadTab Text="Cost Centres" PageViewID="RadPageView3" />
                <telerik:RadTab Text="Analysis 1" PageViewID="RadPageView4" />
                <telerik:RadTab Text="Analysis 2" PageViewID="RadPageView5" />
                <telerik:RadTab Text="Analysis 3" PageViewID="RadPageView6" />
                <telerik:RadTab Text="Analysis 4" PageViewID="RadPageView7" />
                <telerik:RadTab Text="Analysis 5" PageViewID="RadPageView8" />
                <telerik:RadTab Text="Parties" PageViewID="RadPageView9" />
                <telerik:RadTab Text="Products" PageViewID="RadPageView10" />
                <telerik:RadTab Text="Banks" PageViewID="RadPageView11" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="RadPageView1" runat="server">
                    <asp:GridView ID="acc_code_grid" runat="server" AutoGenerateColumns="false" DataKeyNames="CA_LVL"
                        OnRowCreated="acc_code_grid_RowCreated" OnRowDataBound="acc_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand" OnSelectedIndexChanging="acc_code_grid_SelectedIndexChanging" OnSelectedIndexChanged="acc_code_grid_SelectedIndexChanged">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_COAPRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_COAPRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:ChartOfAccountCheckList ID="acc_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_acc_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:ChartOfAccountCheckList ID="acc_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_acc_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="acc_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="acc_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="acc_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView2" runat="server">
                    <asp:GridView ID="sec_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="sec_code_grid_RowCreated" OnRowDataBound="sec_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand" OnSelectedIndexChanging="sec_code_grid_SelectedIndexChanging" OnSelectedIndexChanged="sec_code_grid_SelectedIndexChanged">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_SECCOAPRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_SECCOAPRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Secondary Chart">
                                <ItemTemplate>
                                    <asp:DropDownList ID="parent_code" runat="server" AutoPostBack="true" OnSelectedIndexChanged="parent_code_SelectedIndexChanged" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:ISecCOACheckList ID="sec_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_sec_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:ISecCOACheckList ID="sec_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_sec_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="sec_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="sec_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView3" runat="server">
                    <asp:GridView ID="cc_code_grid" runat="server" AutoGenerateColumns="false" DataKeyNames="CC_LVL"
                        OnRowCreated="cc_code_grid_RowCreated" OnRowDataBound="cc_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand" OnSelectedIndexChanging="cc_code_grid_SelectedIndexChanging" OnSelectedIndexChanged="cc_code_grid_SelectedIndexChanged">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_CCPRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_CCPRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:CostOfCenterCheckList ID="cc_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_cc_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:CostOfCenterCheckList ID="cc_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_cc_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="cc_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="cc_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="cc_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView4" runat="server" Visible="false">
                    <asp:GridView ID="ana1_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="ana1_code_grid_RowCreated" OnRowDataBound="ana1_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_ANA1PRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_ANA1PRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:AnayalistCheckList ID="ana1_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana1_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:AnayalistCheckList ID="ana1_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana1_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="ana1_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="ana1_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="ana1_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView5" runat="server" Visible="false">
                    <asp:GridView ID="ana2_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="ana2_code_grid_RowCreated" OnRowDataBound="ana2_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_ANA2PRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_ANA2PRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:Anayalist2CheckList ID="ana2_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana2_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:Anayalist2CheckList ID="ana2_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana2_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="ana2_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="ana2_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="ana2_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView6" runat="server" Visible="false">
                    <asp:GridView ID="ana3_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="ana3_code_grid_RowCreated" OnRowDataBound="ana3_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_ANA3PRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_ANA3PRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:Anayalist3CheckList ID="ana3_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana3_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:Anayalist3CheckList ID="ana3_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana3_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="ana3_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="ana3_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="ana3_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView7" runat="server" Visible="false">
                    <asp:GridView ID="ana4_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="ana4_code_grid_RowCreated" OnRowDataBound="ana4_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_ANA4PRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_ANA4PRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:Anayalist4CheckList ID="ana4_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana4_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:Anayalist4CheckList ID="ana4_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana4_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="ana4_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="ana4_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="ana4_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView8" runat="server" Visible="false">
                    <asp:GridView ID="ana5_code_grid" runat="server" AutoGenerateColumns="false"
                        OnRowCreated="ana5_code_grid_RowCreated" OnRowDataBound="ana5_code_grid_RowDataBound" OnRowCommand="sec_code_grid_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:LinkButton ID="btnAdd" runat="server" Text="Add" CommandName="GL_ANA5PRIVILEGE" /></HeaderTemplate>
                                <ItemTemplate><asp:Label ID="lblSno" runat="server" Text='<%# Container.DataItemIndex + 1 %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="GL_ANA5PRIVILEGE" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="From">
                                <ItemTemplate>
                                    <uc:Anayalist5CheckList ID="ana5_code_from_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana5_title_from" runat="server" ReadOnly="true" Text='<%# Eval("title_from") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="To">
                                <ItemTemplate>
                                    <uc:Anayalist5CheckList ID="ana5_code_to_checklist" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><telerik:RadTextBox ID="TXT_ana5_title_to" runat="server" ReadOnly="true" Text='<%# Eval("title_to") %>' /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Creation">
                                <ItemTemplate><asp:CheckBox ID="ana5_code_creation" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Data Entry">
                                <ItemTemplate><asp:CheckBox ID="ana5_code_dataentry" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report">
                                <ItemTemplate><asp:CheckBox ID="ana5_code_report" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView9" runat="server">
                    <asp:GridView ID="cust_code_grid" runat="server" AutoGenerateColumns="false" />
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView10" runat="server">

                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView11" runat="server">

                </telerik:RadPageView>
            </telerik:RadMultiPage>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <script type="text/javascript">
        // Choosing a group in the list keeps its code for Edit and Save.
        function User_Group_RowClick(row, args) {
            document.getElementById('<%= hdn_code.ClientID %>').value = row.cells[0].textContent.trim();
        }
    </script>
</asp:Content>
