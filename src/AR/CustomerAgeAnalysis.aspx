<%@ Page Title="Customer Age Analysis" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CustomerAgeAnalysis.aspx.cs" Inherits="alroRex.AR.CustomerAgeAnalysis" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Customers" />
            <telerik:RadTab Text="Cost Centres" />
            <telerik:RadTab Text="Analysis 1" />
            <telerik:RadTab Text="Analysis 2" />
            <telerik:RadTab Text="Analysis 3" />
            <telerik:RadTab Text="Analysis 4" />
            <telerik:RadTab Text="Analysis 5" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:Panel ID="Sup" runat="server">
                Customers
                <asp:RadioButtonList ID="SupRadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Sup_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom" runat="server" Text="From" />
                <uc:SupplierCheckList ID="SupplierCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" ReadOnly="true" />
                <asp:Label ID="lbl_To" runat="server" Text="To" />
                <uc:SupplierCheckList ID="SupplierCheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt__To" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="CstCntr" runat="server">
                Cost Centres
                <asp:RadioButtonList ID="CstCntr_Btn" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="CstCntr_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="_lblFrom" runat="server" Text="From" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" ReadOnly="true" />
                <asp:Label ID="Label2" runat="server" Text="To" />
                <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
                <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Analy1" runat="server">
                Analysis 1
                <asp:RadioButtonList ID="Ana1RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana1_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="Label1" runat="server" Text="From" />
                <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_TtlFrm" runat="server" ReadOnly="true" />
                <asp:Label ID="Label3" runat="server" Text="To" />
                <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Analy2" runat="server">
                Analysis 2
                <asp:RadioButtonList ID="Ana2RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana2_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom2" runat="server" Text="From" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl2" runat="server" ReadOnly="true" />
                <asp:Label ID="lbl_From2" runat="server" Text="To" />
                <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo2" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Analy3" runat="server">
                Analysis 3
                <asp:RadioButtonList ID="Ana3RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana3_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom3" runat="server" Text="From" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl3" runat="server" ReadOnly="true" />
                <asp:Label ID="lbl_From3" runat="server" Text="To" />
                <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo3" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Analy4" runat="server">
                Analysis 4
                <asp:RadioButtonList ID="Ana4RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana4_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom4" runat="server" Text="From" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl4" runat="server" ReadOnly="true" />
                <asp:Label ID="lbl_From4" runat="server" Text="To" />
                <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo4" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="Analy5" runat="server">
                Analysis 5
                <asp:RadioButtonList ID="Ana5RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana5_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Range" Selected="True" />
                    <asp:ListItem Value="1" Text="Particular" />
                </asp:RadioButtonList>
                <asp:Label ID="__lblFrom5" runat="server" Text="From" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
                <telerik:RadTextBox ID="RadTxtBtn_Ttl5" runat="server" ReadOnly="true" />
                <asp:Label ID="lbl_From5" runat="server" Text="To" />
                <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
                <telerik:RadTextBox ID="RadTxt_TtlTo5" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="pnlDays" runat="server">
                Days
                <asp:Label ID="lblGrp1" runat="server" Text="Group 1" />
                <telerik:RadNumericTextBox ID="RadTxtGrp1" runat="server" AutoPostBack="true" OnTextChanged="pnlDays_OnTextChanged" />
                <asp:Label ID="lblGrp2" runat="server" Text="Group 2" />
                <telerik:RadNumericTextBox ID="RadTxtGrp2" runat="server" />
                <asp:Label ID="lblGrp3" runat="server" Text="Group 3" />
                <telerik:RadNumericTextBox ID="RadTxtGrp3" runat="server" />
                <asp:Label ID="lblGrp4" runat="server" Text="Group 4" />
                <telerik:RadNumericTextBox ID="RadTxtGrp4" runat="server" />
                <asp:Label ID="lblGrp5" runat="server" Text="Group 5" />
                <telerik:RadNumericTextBox ID="RadTxtGrp5" runat="server" />
                <asp:Label ID="lblGrp6" runat="server" Text="Group 6" />
                <telerik:RadNumericTextBox ID="RadTxtGrp6" runat="server" />
                <asp:Label ID="lblGrp7" runat="server" Text="Group 7" />
                <telerik:RadNumericTextBox ID="RadTxtGrp7" runat="server" />
                <asp:Label ID="lblGrp8" runat="server" Text="Group 8" />
                <telerik:RadNumericTextBox ID="RadTxtGrp8" runat="server" />
                <asp:Label ID="lblGrp9" runat="server" Text="Group 9" />
                <telerik:RadNumericTextBox ID="RadTxtGrp9" runat="server" />
                <asp:Label ID="lblGrp10" runat="server" Text="Group 10" />
                <telerik:RadNumericTextBox ID="RadTxtGrp10" runat="server" />
                <asp:Label ID="lblGrp11" runat="server" Text="Group 11" />
                <telerik:RadNumericTextBox ID="RadTxtGrp11" runat="server" />
                <asp:Label ID="lblGrp12" runat="server" Text="Group 12" />
                <telerik:RadNumericTextBox ID="RadTxtGrp12" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnlTransactions" runat="server">
                Calculation Basis
                <asp:RadioButtonList ID="rdoClcBasis" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Clc_SelectedIndexChanged">
                    <asp:ListItem Value="1" Text="Delivery Date" Selected="True" />
                    <asp:ListItem Value="2" Text="Document Date" />
                    <asp:ListItem Value="3" Text="Invoice Date" />
                </asp:RadioButtonList>
                <asp:CheckBox ID="chkbxNtDueAmnt" runat="server" Text="Show Not Due Amount" />
                <asp:CheckBox ID="chkbxDueAmnt" runat="server" Text="Show Due Amount" />
                <asp:CheckBox ID="chkbxSum" runat="server" Text="Summary" />
            </asp:Panel>
            <asp:Panel ID="pnlDate" runat="server">
                As At <telerik:RadDatePicker ID="Date" runat="server" />
            </asp:Panel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewSupplier" runat="server">
                <telerik:RadGrid ID="RadgridsupplierGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadgridsupplierGrid_NeedDataSource">
                    <MasterTableView DataKeyNames="CST_CODE_MASK">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadgridsupplierGridToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="SupchkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadgridsupplierGridToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewCostCentre" runat="server">
                <telerik:RadGrid ID="RadGridDscrtCstCntr" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="DscrtCstCntr_NeedDataSource" OnItemDataBound="DscrtCstCntr_ItemDataBound">
                    <MasterTableView DataKeyNames="CC_COSTCNTR_CODE_MASK">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtCstCntrToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="CCchkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridDscrtCstCntrToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE_MASK" UniqueName="CC_COSTCNTR_CODE_MASK" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                            <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE" UniqueName="CC_COSTCNTR_CODE" HeaderText="Cost Centre" />
                            <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" HeaderText="Level" />
                            <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" HeaderText="Type" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis1" runat="server">
                <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <telerik:RadGrid ID="grd_analy1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy1_NeedDataSource">
                    <MasterTableView DataKeyNames="AN1_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy1ToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="Ana1chkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy1ToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="AN1_CODE" UniqueName="AN1_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="AN1_DESC" UniqueName="AN1_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis2" runat="server">
                <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
                <telerik:RadGrid ID="grd_analy2" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy2_NeedDataSource">
                    <MasterTableView DataKeyNames="AN2_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy2ToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="Ana2chkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy2ToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="AN2_CODE" UniqueName="AN2_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="AN2_DESC" UniqueName="AN2_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis3" runat="server">
                <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
                <telerik:RadGrid ID="grd_analy3" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy3_NeedDataSource">
                    <MasterTableView DataKeyNames="AN3_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy3ToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="Ana3chkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy3ToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="AN3_CODE" UniqueName="AN3_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="AN3_DESC" UniqueName="AN3_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis4" runat="server">
                <telerik:RadAjaxPanel ID="RadAjaxPanel3" runat="server">
                <telerik:RadGrid ID="grd_analy4" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy4_NeedDataSource">
                    <MasterTableView DataKeyNames="AN4_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy4ToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="Ana4chkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy4ToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="AN4_CODE" UniqueName="AN4_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="AN4_DESC" UniqueName="AN4_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis5" runat="server">
                <telerik:RadAjaxPanel ID="RadAjaxPanel4" runat="server">
                <telerik:RadGrid ID="grd_analy5" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy5_NeedDataSource">
                    <MasterTableView DataKeyNames="AN5_CODE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                                <HeaderTemplate><asp:CheckBox ID="headerChckbox" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy5ToggleSelectedState" /></HeaderTemplate>
                                <ItemTemplate><asp:CheckBox ID="Ana5chkH" runat="server" AutoPostBack="true" OnCheckedChanged="RadGridgrd_analy5ToggleRowSelection" /></ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="AN5_CODE" UniqueName="AN5_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="AN5_DESC" UniqueName="AN5_DESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                </telerik:RadAjaxPanel>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
</asp:Content>
