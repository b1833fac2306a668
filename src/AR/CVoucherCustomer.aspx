<%@ Page Title="Customer Credit Voucher" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CVoucherCustomer.aspx.cs" Inherits="alroRex.AR.CVoucherCustomer" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="update_pnl_main" runat="server"><ContentTemplate>
    <asp:UpdatePanel ID="topControlPanel" runat="server"><ContentTemplate>
    <uc:TopControl ID="TopControl" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="topControlPanel"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Panel ID="fnt_pnl" runat="server">
        <asp:Panel ID="_pnl" runat="server">
            Level <asp:DropDownList ID="lvl_drop" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lvl_drop_SelectedIndexChanged" />
            <asp:Label ID="doc_type_lbl" runat="server" Text="Document Type" Visible="false" />
            <asp:DropDownList ID="doc_type" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="doc_type_SelectedIndexChanged" />
            <asp:Button ID="btn_voucher" runat="server" Text="Voucher" OnClick="btn_voucher_Click" />
        </asp:Panel>
        <telerik:RadGrid ID="grd_Vchrs" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_Vchrs_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="DNM_NO,DNM_VCHR_TYPE,DNM_PST_TAG,DNM_VER_TAG,DND_SUM">
                <Columns>
                    <telerik:GridBoundColumn DataField="DNM_NO" UniqueName="DNM_NO" HeaderText="No" />
                    <telerik:GridBoundColumn DataField="DNM_DT" UniqueName="DNM_DT" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DNM_CUST_CODE" UniqueName="DNM_CUST_CODE" HeaderText="Customer" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DNM_TITLE" UniqueName="DNM_TITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="DNM_AMOUNT" UniqueName="DNM_AMOUNT" HeaderText="Amount" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DNM_VCHR_TYPE" UniqueName="DNM_VCHR_TYPE" HeaderText="Voucher Type" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DNM_VER_TAG" UniqueName="DNM_VER_TAG" HeaderText="Verified" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DNM_PST_TAG" UniqueName="DNM_PST_TAG" HeaderText="Posted" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Label ID="lblstatus" runat="server" />
    </asp:Panel>
    <asp:Panel ID="back_pnl" runat="server">
        <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
            <Tabs>
                <telerik:RadTab Text="Credit Voucher" />
                <telerik:RadTab Text="Voucher" />
                <telerik:RadTab Text="Exchange Rates" />
                <telerik:RadTab Text="Analysis" />
            </Tabs>
        </telerik:RadTabStrip>
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageView1" runat="server">
                No <telerik:RadTextBox ID="NO_TXT" runat="server" Enabled="false" />
                Customer <uc:SupplierCheckList ID="SupplierCheckList" runat="server" />
                <telerik:RadTextBox ID="SUPTITLE_TXT" runat="server" ReadOnly="true" />
                Amount <telerik:RadNumericTextBox ID="AMOUNT_TXT" runat="server" /><br />
                Voucher Type <asp:DropDownList ID="VCHR_DROP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="VCHR_DROP_SelectedIndexChanged" />
                Reference <telerik:RadTextBox ID="REF_TXT" runat="server" />
                Currency <asp:DropDownList ID="CURR_DROP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="CURR_DROP_SelectedIndexChanged" /><br />
                Cost Centre <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
                <telerik:RadTextBox ID="CC_TITLE" runat="server" ReadOnly="true" />
                Date <telerik:RadDatePicker ID="rdpAddDate" runat="server" /><br />
                Narration <textarea id="NARATION_TXT" runat="server"></textarea>
                <asp:UpdatePanel ID="updatePanel1" runat="server"><ContentTemplate>
                <asp:GridView ID="glVchDetail" runat="server" AutoGenerateColumns="false"
                    OnRowCommand="glVchDetail_RowCommand" OnRowCreated="glVchDetail_RowCreated" OnRowDataBound="glVchDetail_RowDataBound">
                    <Columns>
                        <asp:TemplateField HeaderText="Customer"><ItemTemplate> <uc:SupplierCheckList ID="row_SupplierCheckList" runat="server" Text='<%# Eval("DND_CUST_CODE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Customer Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_supplier_title" runat="server" Text='<%# Eval("SUPPLIER_DES") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Type"><ItemTemplate> <asp:DropDownList ID="ddl_DrCrType" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Cost Centre"><ItemTemplate> <uc:CostOfCenterCheckList ID="CostOfCenterCheckList1" runat="server" Text='<%# Eval("DND_CC_CODE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Cost Centre Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_cc_title" runat="server" Text='<%# Eval("CC_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Account"><ItemTemplate> <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList" runat="server" Text='<%# Eval("DND_DCN_GL_ACC_CODE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Account Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_acc_title" runat="server" Text='<%# Eval("GL_AC_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Amount"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_gross_amt" runat="server" Text='<%# Eval("DND_GROSSAMT") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Sales Tax Account"><ItemTemplate> <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList_STAX" runat="server" Text='<%# Eval("DND_STAX_ACC") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Sales Tax Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_gltax_title" runat="server" Text='<%# Eval("STAX_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Sales Tax Type"><ItemTemplate> <telerik:RadComboBox ID="combo_StaxType" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="None" /><telerik:RadComboBoxItem Value="1" Text="Percent" /><telerik:RadComboBoxItem Value="2" Text="Amount" /></Items></telerik:RadComboBox></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Sales Tax Rate"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_sale_tax_rate" runat="server" Text='<%# Eval("DND_STAX_RATE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Sales Tax"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_sale_tax_amt" runat="server" Text='<%# Eval("DND_STAX_AMT") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="SED Account"><ItemTemplate> <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList_GLSED" runat="server" Text='<%# Eval("DND_SED_ACC") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="SED Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_SED_title" runat="server" Text='<%# Eval("SED_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="SED Type"><ItemTemplate> <telerik:RadComboBox ID="combo_SedType" runat="server"><Items><telerik:RadComboBoxItem Value="0" Text="None" /><telerik:RadComboBoxItem Value="1" Text="Percent" /><telerik:RadComboBoxItem Value="2" Text="Amount" /></Items></telerik:RadComboBox></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="SED Rate"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_sed_rate" runat="server" Text='<%# Eval("DND_SED_RATE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="SED"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_sed_amt" runat="server" Text='<%# Eval("DND_SED_AMT") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Net Amount"><ItemTemplate> <telerik:RadNumericTextBox ID="TXT_net_amt" runat="server" Text='<%# Eval("DND_NET_AMT") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Narration"><ItemTemplate> <telerik:RadTextBox ID="TXT_desc" runat="server" Text='<%# Eval("DND_DESC") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Party"><ItemTemplate> <uc:SubLedgerCheckList ID="SubLedgerCheckList_1" runat="server" Text='<%# Eval("DND_PARTY_CODE") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Party Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_SUB_title" runat="server" Text='<%# Eval("PART_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 1"><ItemTemplate> <uc:AnayalistCheckList ID="AnayalistCheckList_1" runat="server" Text='<%# Eval("DND_ANALYSIS1") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 1 Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_ANA1_title" runat="server" Text='<%# Eval("ANA1_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 2"><ItemTemplate> <uc:Anayalist2CheckList ID="Anayalist2CheckList_2" runat="server" Text='<%# Eval("DND_ANALYSIS2") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 2 Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_ANA2_title" runat="server" Text='<%# Eval("ANA2_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 3"><ItemTemplate> <uc:Anayalist3CheckList ID="Anayalist3CheckList_3" runat="server" Text='<%# Eval("DND_ANALYSIS3") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 3 Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_ANA3_title" runat="server" Text='<%# Eval("ANA3_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 4"><ItemTemplate> <uc:Anayalist4CheckList ID="Anayalist4CheckList_4" runat="server" Text='<%# Eval("DND_ANALYSIS4") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 4 Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_ANA4_title" runat="server" Text='<%# Eval("ANA4_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 5"><ItemTemplate> <uc:Anayalist5CheckList ID="Anayalist5CheckList_5" runat="server" Text='<%# Eval("DND_ANALYSIS5") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 5 Title"><ItemTemplate> <telerik:RadTextBox ID="TXT_ANA5_title" runat="server" Text='<%# Eval("ANA5_DESC") %>' ReadOnly="true" /> <telerik:RadTextBox ID="TXT_analysis5_desc" runat="server" Text='<%# Eval("ANA5_DESC") %>' ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="#"><ItemTemplate> <asp:Label ID="lblno" runat="server" Text='<%# Eval("DND_TRANSNO") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField><HeaderTemplate><asp:Button ID="btn_AddRow" runat="server" Text="Add line" CommandName="AddNew" /></HeaderTemplate><ItemTemplate> <asp:LinkButton ID="lnk_Delete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Line"><ItemTemplate> <asp:Label ID="lbl_LineNo" runat="server" Text='<%# Eval("DND_TRANSNO") %>' /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdateProgress ID="UpdateProgress2" runat="server" AssociatedUpdatePanelID="updatePanel1"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
                <table id="footer" runat="server">
                    <tr>
                        <td>Total Amount <telerik:RadNumericTextBox ID="txtQtyDr" runat="server" ReadOnly="true" /></td>
                        <td>Total Net Amount <telerik:RadNumericTextBox ID="txtQtyCr" runat="server" ReadOnly="true" /></td>
                    </tr>
                </table>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView4" runat="server">
                <asp:Panel ID="upperpanel" runat="server">
                    <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                        <telerik:RadPageView ID="RadPageView5" runat="server">
                            <asp:Label ID="LblCode" runat="server" Text="Voucher Type" />
                            <cc:CustomAspTextbox ID="Txt_VouchType" runat="server" ReadOnly="true" />
                            <cc:CustomAspTextbox ID="Txt_VouchDesc" runat="server" ReadOnly="true" />
                            <asp:Label ID="Lblvchrno" runat="server" Text="Voucher No" />
                            <telerik:RadNumericTextBox ID="txtVchrNo" runat="server" ReadOnly="true" />
                            <asp:Label ID="Label3" runat="server" Text="Narration" />
                            <asp:TextBox ID="txtNarration" runat="server" ReadOnly="true" />
                            <asp:Label ID="lblLastVchr" runat="server" Text="Last Voucher" />
                            <cc:CustomAspTextbox ID="txtLastVchrNo" runat="server" ReadOnly="true" />
                            <asp:Label ID="Label4" runat="server" Text="Date" />
                            <telerik:RadDatePicker ID="RadDatePicker1" runat="server" Enabled="false" />
                            <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" />
                            <asp:Label ID="Label7" runat="server" Text="Active" />
                            <asp:CheckBox ID="ChkActive" runat="server" Enabled="false" />
                        </telerik:RadPageView>
                    </telerik:RadMultiPage>
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView2" runat="server">
                <asp:Panel ID="Pnl_Analysis" runat="server">
                    <span id="lbl_curr1" runat="server"></span> <telerik:RadNumericTextBox ID="CURR1_TXT" runat="server" /><br />
                    <span id="lbl_curr2" runat="server"></span> <telerik:RadNumericTextBox ID="CURR2_TXT" runat="server" /><br />
                    <span id="lbl_curr3" runat="server"></span> <telerik:RadNumericTextBox ID="CURR3_TXT" runat="server" /><br />
                    <span id="lbl_curr4" runat="server"></span> <telerik:RadNumericTextBox ID="CURR4_TXT" runat="server" /><br />
                    <span id="lbl_curr5" runat="server"></span> <telerik:RadNumericTextBox ID="CURR5_TXT" runat="server" />
                </asp:Panel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView3" runat="server">
                <asp:Panel ID="Panel1" runat="server">
                    <uc:AnayalistCheckList ID="AnayalistCheckList" runat="server" />
                    <telerik:RadTextBox ID="ANA1_TXT" runat="server" ReadOnly="true" /><br />
                    <uc:Anayalist2CheckList ID="Anayalist2CheckList" runat="server" />
                    <telerik:RadTextBox ID="ANA2_TXT" runat="server" ReadOnly="true" /><br />
                    <uc:Anayalist3CheckList ID="Anayalist3CheckList" runat="server" />
                    <telerik:RadTextBox ID="ANA3_TXT" runat="server" ReadOnly="true" /><br />
                    <uc:Anayalist4CheckList ID="Anayalist4CheckList" runat="server" />
                    <telerik:RadTextBox ID="ANA4_TXT" runat="server" ReadOnly="true" /><br />
                    <uc:Anayalist5CheckList ID="Anayalist5CheckList" runat="server" />
                    <telerik:RadTextBox ID="ANA5_TXT" runat="server" ReadOnly="true" /><br />
                </asp:Panel>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
