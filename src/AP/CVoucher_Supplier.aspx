<%@ Page Title="Credit Voucher" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CVoucher_Supplier.aspx.cs" Inherits="alroRex.AP.CVoucher_Supplier" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <asp:UpdatePanel ID="update_pnl_main" runat="server">
        <ContentTemplate>
            <asp:Panel ID="fnt_pnl" runat="server">
                <asp:Panel ID="_pnl" runat="server">
                    <asp:DropDownList ID="lvl_drop" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lvl_drop_SelectedIndexChanged" />
                    <asp:DropDownList ID="doc_type" runat="server" AutoPostBack="true" OnSelectedIndexChanged="doc_type_SelectedIndexChanged" />
                    <asp:Button ID="btn_voucher" runat="server" Text="Voucher" OnClick="btn_voucher_Click" />
                    <asp:Label ID="lblstatus" runat="server" />
                </asp:Panel>
                <telerik:RadGrid ID="grd_Vchrs" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_Vchrs_NeedDataSource">
                    <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="DNM_NO,DNM_VCHR_TYPE,DNM_PST_TAG,DNM_VER_TAG,DND_SUM" ClientDataKeyNames="DNM_NO">
                        <Columns>
                            <telerik:GridBoundColumn DataField="DNM_NO" UniqueName="DNM_NO" HeaderText="Voucher" />
                            <telerik:GridBoundColumn DataField="DNM_DT" UniqueName="DNM_DT" HeaderText="Date" AllowFiltering="false" DataFormatString="{0:dd/MM/yyyy}" />
                            <telerik:GridBoundColumn DataField="DNM_CUST_CODE" UniqueName="DNM_CUST_CODE" HeaderText="Supplier" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="DNM_TITLE" UniqueName="DNM_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="DNM_AMOUNT" UniqueName="DNM_AMOUNT" HeaderText="Amount" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="DNM_VCHR_TYPE" UniqueName="DNM_VCHR_TYPE" HeaderText="Voucher type" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="DNM_VCHR_NO" UniqueName="DNM_VCHR_NO" HeaderText="GL voucher" AllowFiltering="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </asp:Panel>
            <asp:Panel ID="back_pnl" runat="server" Visible="false">
                <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
                    <Tabs>
                        <telerik:RadTab Text="Credit Voucher" />
                        <telerik:RadTab Text="Exchange Rate" />
                        <telerik:RadTab Text="Analysis" />
                        <telerik:RadTab Text="Voucher" />
                    </Tabs>
                </telerik:RadTabStrip>
                <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
                    <telerik:RadPageView ID="RadPageView1" runat="server">
                        Number <telerik:RadTextBox ID="NO_TXT" runat="server" Enabled="false" />
                        Date <telerik:RadDatePicker ID="rdpAddDate" runat="server" />
                        Supplier <uc:SupplierCheckList ID="SupplierCheckList" runat="server" />
                        <telerik:RadTextBox ID="SUPTITLE_TXT" runat="server" ReadOnly="true" />
                        Amount <telerik:RadNumericTextBox ID="AMOUNT_TXT" runat="server" />
                        Credit days <telerik:RadTextBox ID="CREDIT_TXT" runat="server" />
                        Voucher type <asp:DropDownList ID="VCHR_DROP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="VCHR_DROP_SelectedIndexChanged" />
                        Reference <telerik:RadTextBox ID="REF_TXT" runat="server" />
                        Currency <asp:DropDownList ID="CURR_DROP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="CURR_DROP_SelectedIndexChanged" />
                        Cost centre <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
                        <telerik:RadTextBox ID="CC_TITLE" runat="server" ReadOnly="true" />
                        Sub ledger <uc:SubLedgerCheckList ID="SubLedgerCheckList" runat="server" />
                        <telerik:RadTextBox ID="PARTY_TITLE" runat="server" ReadOnly="true" />
                        Narration <textarea id="NARATION_TXT" runat="server"></textarea>
                        <asp:GridView ID="glVchDetail" runat="server" AutoGenerateColumns="false"
                            OnRowCommand="glVchDetail_RowCommand" OnRowCreated="glVchDetail_RowCreated" OnRowDataBound="glVchDetail_RowDataBound">
                            <Columns>
                                <asp:TemplateField>
                                    <HeaderTemplate>
                                        <asp:Button ID="btnAddRow" runat="server" CommandName="AddNew" Text="Add line" />
                                    </HeaderTemplate>
                                    <ItemTemplate>
                                        <asp:LinkButton ID="btnDelete" runat="server" CommandName="Delete" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" Text="Delete" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Supplier">
                                    <ItemTemplate>
                                        <uc:SupplierCheckList ID="row_SupplierCheckList" runat="server" Text='<%# Eval("DND_CUST_CODE") %>' />
                                        <telerik:RadTextBox ID="TXT_supplier_title" runat="server" Text='<%# Eval("SUPPLIER_DES") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Type">
                                    <ItemTemplate>
                                        <asp:DropDownList ID="DRCRNT_TYPE_DROP" runat="server" OnSelectedIndexChanged="tax_type_drop_SelectedIndexChanged" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Account">
                                    <ItemTemplate>
                                        <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList" runat="server" Text='<%# Eval("DND_DCN_GL_ACC_CODE") %>' />
                                        <telerik:RadTextBox ID="TXT_acc_title" runat="server" Text='<%# Eval("GL_AC_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Cost centre">
                                    <ItemTemplate>
                                        <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" Text='<%# Eval("DND_COSTCNTR_CODE") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_cc_title" runat="server" Text='<%# Eval("CC_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="DND_TAXABLE_AMT" HeaderText="Taxable" />
                                <asp:TemplateField HeaderText="Gross amount">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_gross_amt" runat="server" Text='<%# Eval("DND_GROSSAMT") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="DND_VAL_EXCLUD_STAX" HeaderText="Value excluding sales tax" />
                                <asp:BoundField DataField="DND_STAX_SETOFF" HeaderText="Sales tax set off" />
                                <asp:TemplateField HeaderText="Sales tax type">
                                    <ItemTemplate>
                                        <telerik:RadComboBox ID="STAX_TYPE_DROP" runat="server">
                                            <Items>
                                                <telerik:RadComboBoxItem Value="" Text="" />
                                                <telerik:RadComboBoxItem Value="1" Text="Sales tax" />
                                            </Items>
                                        </telerik:RadComboBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Sales tax rate">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_stax_rate" runat="server" Text='<%# Eval("DND_STAX_RATE") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Sales tax">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_sale_tax_amt" runat="server" Text='<%# Eval("DND_STAX_AMT") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Sales tax account">
                                    <ItemTemplate>
                                        <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList_STAX" runat="server" Text='<%# Eval("DND_STAX_ACC") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_gltax_title" runat="server" Text='<%# Eval("STAX_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="SED type">
                                    <ItemTemplate>
                                        <telerik:RadComboBox ID="SED_TYPE_DROP" runat="server">
                                            <Items>
                                                <telerik:RadComboBoxItem Value="" Text="" />
                                                <telerik:RadComboBoxItem Value="1" Text="Excise duty" />
                                            </Items>
                                        </telerik:RadComboBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="SED rate">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_sed_rate" runat="server" Text='<%# Eval("DND_SED_RATE") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="SED">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_sed_amt" runat="server" Text='<%# Eval("DND_SED_AMT") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="SED account">
                                    <ItemTemplate>
                                        <uc:ChartOfAccountCheckList ID="row_ChartOfAccountCheckList_GLSED" runat="server" Text='<%# Eval("DND_SED_ACC") %>' />
                                        <telerik:RadTextBox ID="TXT_SED_title" runat="server" Text='<%# Eval("SED_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Description">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_desc" runat="server" Text='<%# Eval("DND_DESC") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Net amount">
                                    <ItemTemplate>
                                        <telerik:RadNumericTextBox ID="TXT_net_amt" runat="server" Text='<%# Eval("DND_NET_AMT") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Sub ledger">
                                    <ItemTemplate>
                                        <uc:SubLedgerCheckList ID="SubLedgerCheckList_1" runat="server" Text='<%# Eval("DND_PARTY_CODE") %>' />
                                        <telerik:RadTextBox ID="TXT_SUB_title" runat="server" Text='<%# Eval("PART_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 1">
                                    <ItemTemplate>
                                        <uc:AnayalistCheckList ID="AnayalistCheckList_1" runat="server" Text='<%# Eval("DND_ANALYSIS1") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_ANA1_title" runat="server" Text='<%# Eval("ANA1_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 2">
                                    <ItemTemplate>
                                        <uc:Anayalist2CheckList ID="Anayalist2CheckList_2" runat="server" Text='<%# Eval("DND_ANALYSIS2") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_ANA2_title" runat="server" Text='<%# Eval("ANA2_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 3">
                                    <ItemTemplate>
                                        <uc:Anayalist3CheckList ID="Anayalist3CheckList_3" runat="server" Text='<%# Eval("DND_ANALYSIS3") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_ANA3_title" runat="server" Text='<%# Eval("ANA3_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 4">
                                    <ItemTemplate>
                                        <uc:Anayalist4CheckList ID="Anayalist4CheckList_4" runat="server" Text='<%# Eval("DND_ANALYSIS4") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_ANA4_title" runat="server" Text='<%# Eval("ANA4_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 5">
                                    <ItemTemplate>
                                        <uc:Anayalist5CheckList ID="Anayalist5CheckList_5" runat="server" Text='<%# Eval("DND_ANALYSIS5") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Title">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_ANA5_title" runat="server" Text='<%# Eval("ANA5_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Analysis 5 description">
                                    <ItemTemplate>
                                        <telerik:RadTextBox ID="TXT_analysis5_desc" runat="server" Text='<%# Eval("PART_DESC") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="DND_PARTY_CODE" HeaderText="Party" />
                                <asp:TemplateField HeaderText="#">
                                    <ItemTemplate>
                                        <asp:Label ID="lblno" runat="server" Text='<%# Eval("DND_TRANSNO") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <table id="footer" runat="server">
                            <tr>
                                <td>Gross <telerik:RadNumericTextBox ID="txtQtyDr" runat="server" ReadOnly="true" /></td>
                                <td>Net <telerik:RadNumericTextBox ID="txtQtyCr" runat="server" ReadOnly="true" /></td>
                            </tr>
                        </table>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="RadPageView2" runat="server">
                        <asp:Panel ID="Pnl_Analysis" runat="server">
                            <span id="lbl_curr1" runat="server"></span> <telerik:RadNumericTextBox ID="CURR1_TXT" runat="server" Text="0" />
                            <span id="lbl_curr2" runat="server"></span> <telerik:RadNumericTextBox ID="CURR2_TXT" runat="server" Text="0" />
                            <span id="lbl_curr3" runat="server"></span> <telerik:RadNumericTextBox ID="CURR3_TXT" runat="server" Text="0" />
                            <span id="lbl_curr4" runat="server"></span> <telerik:RadNumericTextBox ID="CURR4_TXT" runat="server" Text="0" />
                            <span id="lbl_curr5" runat="server"></span> <telerik:RadNumericTextBox ID="CURR5_TXT" runat="server" Text="0" />
                        </asp:Panel>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="RadPageView3" runat="server">
                        <asp:Panel ID="Panel1" runat="server">
                            <uc:AnayalistCheckList ID="AnayalistCheckList" runat="server" />
                            <telerik:RadTextBox ID="ANA1_TXT" runat="server" ReadOnly="true" />
                            <uc:Anayalist2CheckList ID="Anayalist2CheckList" runat="server" />
                            <telerik:RadTextBox ID="ANA2_TXT" runat="server" ReadOnly="true" />
                            <uc:Anayalist3CheckList ID="Anayalist3CheckList" runat="server" />
                            <telerik:RadTextBox ID="ANA3_TXT" runat="server" ReadOnly="true" />
                            <uc:Anayalist4CheckList ID="Anayalist4CheckList" runat="server" />
                            <telerik:RadTextBox ID="ANA4_TXT" runat="server" ReadOnly="true" />
                            <uc:Anayalist5CheckList ID="Anayalist5CheckList" runat="server" />
                            <telerik:RadTextBox ID="ANA5_TXT" runat="server" ReadOnly="true" />
                        </asp:Panel>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="RadPageView4" runat="server">
                        <asp:Panel ID="upperpanel" runat="server">
                            <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                                <telerik:RadPageView ID="RadPageView5" runat="server">
                                    <asp:Label ID="LblCode" runat="server" Text="Voucher type" />
                                    <cc:CustomAspTextbox ID="Txt_VouchType" runat="server" />
                                    <cc:CustomAspTextbox ID="Txt_VouchDesc" runat="server" />
                                    <asp:Label ID="Lblvchrno" runat="server" Text="Voucher no." />
                                    <telerik:RadNumericTextBox ID="txtVchrNo" runat="server" />
                                    <asp:Label ID="Label3" runat="server" Text="Narration" />
                                    <asp:TextBox ID="txtNarration" runat="server" />
                                    <asp:Label ID="lblLastVchr" runat="server" Text="Last voucher" />
                                    <cc:CustomAspTextbox ID="txtLastVchrNo" runat="server" />
                                    <asp:Label ID="Label7" runat="server" Text="Active" />
                                    <asp:CheckBox ID="ChkActive" runat="server" />
                                    <asp:Label ID="Label4" runat="server" Text="Date" />
                                    <telerik:RadDatePicker ID="RadDatePicker1" runat="server" />
                                    <asp:GridView ID="GridView1" runat="server" />
                                </telerik:RadPageView>
                            </telerik:RadMultiPage>
                        </asp:Panel>
                    </telerik:RadPageView>
                </telerik:RadMultiPage>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
