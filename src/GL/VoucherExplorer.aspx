<%@ Page Title="Voucher Explorer" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="VoucherExplorer.aspx.cs" Inherits="alroRex.GL.VoucherExplorer" %>
<%@ Register Src="~/UserControls/RptVoucherExplorer.ascx" TagPrefix="uc" TagName="RptVoucherExplorer" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="TopVerify" runat="server" Text="Verify" OnClick="TopVerify_Click" />
    <asp:Button ID="TopUnVerify" runat="server" Text="Unverify" OnClick="TopUnVerify_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="Year" />
    <asp:DropDownList ID="YearList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="YearList_SelectedIndexChanged" />
    <asp:Label ID="Label3" runat="server" Text="Period" />
    <telerik:RadComboBox ID="PeriodComboBox" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PeriodComboBox_SelectedIndexChanged" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:DropDownList ID="VerifyLvlList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="VerifyLvlList_SelectedIndexChanged" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="BtnPanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Button ID="PrintButton" runat="server" Text="Print" OnClick="Pbutton_Click" />
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender" runat="server" TargetControlID="PrintButton" PopupControlID="UpdatePanel1" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:RptVoucherExplorer ID="RptVoucherExplorer" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:HiddenField ID="Vchr_code" runat="server" />
        <asp:HiddenField ID="Vchr_title" runat="server" />
        <asp:HiddenField ID="Vchr_No" runat="server" />
        <telerik:RadGrid ID="grd_vchrLst" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
            OnNeedDataSource="grd_vchrLst_NeedDataSource" OnSelectedIndexChanged="grd_vchrLst_SelectedIndexChanged">
            <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="VT_CODE,VT_TITLE">
                <Columns>
                    <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:UpdatePanel ID="vchr_updt" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:HiddenField ID="VM_NO" runat="server" />
                <telerik:RadGrid ID="grd_Vchrs" runat="server" AllowPaging="true" PageSize="20" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_Vchrs_NeedDataSource" OnItemDataBound="grd_Vchrs_ItemDataBound" OnSelectedIndexChanged="grd_Vchrs_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VM_VCHR_TYPE,VM_YEAR,VM_PER,VM_CO_CODE,VM_NO,VM_PST_TAG,VM_VERIFIED,VM_DELETED">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VM_NO" UniqueName="VM_NO" HeaderText="Voucher No" />
                            <telerik:GridBoundColumn DataField="VM_DT" UniqueName="VM_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                            <telerik:GridBoundColumn DataField="VM_DESC" UniqueName="VM_DESC" HeaderText="Narration" />
                            <telerik:GridTemplateColumn UniqueName="VERIFIED" HeaderText="Verified">
                                <ItemTemplate>
                                    <asp:Label ID="lblVerified" runat="server" Text='<%# Eval("VERIFIED") %>' />
                                    <asp:Image ID="ver_tick" runat="server" Visible="false" AlternateText="verified" />
                                    <asp:Image ID="ver_cross" runat="server" Visible="false" AlternateText="not verified" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridTemplateColumn UniqueName="POSTED" HeaderText="Posted">
                                <ItemTemplate>
                                    <asp:Label ID="lblPosted" runat="server" Text='<%# Eval("POSTED") %>' />
                                    <asp:Image ID="img_tick" runat="server" Visible="false" AlternateText="posted" />
                                    <asp:Image ID="img_cross" runat="server" Visible="false" AlternateText="not posted" />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </telerik:RadAjaxPanel>
    <asp:Label ID="Label2" runat="server" Text="Voucher Lines" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0" AutoPostBack="true" OnTabClick="RadTabStrip2_TabClick">
                <Tabs>
                    <telerik:RadTab Text="Items" />
                    <telerik:RadTab Text="Currency 1" />
                    <telerik:RadTab Text="Currency 2" />
                    <telerik:RadTab Text="Currency 3" />
                    <telerik:RadTab Text="Currency 4" />
                    <telerik:RadTab Text="Currency 5" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="RadPageView1" runat="server">
                    <telerik:RadGrid ID="gl_vchrDetail" runat="server" AutoGenerateColumns="false">
                        <MasterTableView>
                            <Columns>
                                <telerik:GridBoundColumn DataField="VD_TRANS_NO" UniqueName="VD_TRANS_NO" HeaderText="Line" />
                                <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                                <telerik:GridBoundColumn DataField="acc_title" UniqueName="acc_title" HeaderText="Account Title" />
                                <telerik:GridBoundColumn DataField="VD_COSTCNTR_CODE" UniqueName="VD_COSTCNTR_CODE" HeaderText="Cost Centre" />
                                <telerik:GridBoundColumn DataField="VD_ANALYSIS1" UniqueName="VD_ANALYSIS1" HeaderText="Analysis 1" Visible="false" />
                                <telerik:GridBoundColumn DataField="analysis1_desc" UniqueName="AN1_DESC" HeaderText="Analysis 1 Title" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_ANALYSIS2" UniqueName="VD_ANALYSIS2" HeaderText="Analysis 2" Visible="false" />
                                <telerik:GridBoundColumn DataField="analysis2_desc" UniqueName="AN2_DESC" HeaderText="Analysis 2 Title" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_ANALYSIS3" UniqueName="VD_ANALYSIS3" HeaderText="Analysis 3" Visible="false" />
                                <telerik:GridBoundColumn DataField="analysis3_desc" UniqueName="AN3_DESC" HeaderText="Analysis 3 Title" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_ANALYSIS4" UniqueName="VD_ANALYSIS4" HeaderText="Analysis 4" Visible="false" />
                                <telerik:GridBoundColumn DataField="analysis4_desc" UniqueName="AN4_DESC" HeaderText="Analysis 4 Title" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_ANALYSIS5" UniqueName="VD_ANALYSIS5" HeaderText="Analysis 5" Visible="false" />
                                <telerik:GridBoundColumn DataField="analysis5_desc" UniqueName="AN5_DESC" HeaderText="Analysis 5 Title" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_REF1" UniqueName="VD_REF1" HeaderText="Reference 1" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_REF2" UniqueName="VD_REF2" HeaderText="Reference 2" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_REF3" UniqueName="VD_REF3" HeaderText="Reference 3" Visible="false" />
                                <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Narration" />
                                <telerik:GridBoundColumn DataField="VD_DR_AMT" UniqueName="VD_DR_AMT" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_AMT" UniqueName="VD_CR_AMT" HeaderText="Credit" />
                                <telerik:GridBoundColumn DataField="VD_EXCH_RATE" UniqueName="VD_EXCH_RATE" HeaderText="Rate" />
                                <telerik:GridBoundColumn DataField="VD_DR_REPCURR1" UniqueName="VD_DR_REPCURR1" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_REPCURR1" UniqueName="VD_CR_REPCURR1" HeaderText="Credit" />
                                <telerik:GridBoundColumn DataField="VD_DR_REPCURR2" UniqueName="VD_DR_REPCURR2" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_REPCURR2" UniqueName="VD_CR_REPCURR2" HeaderText="Credit" />
                                <telerik:GridBoundColumn DataField="VD_DR_REPCURR3" UniqueName="VD_DR_REPCURR3" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_REPCURR3" UniqueName="VD_CR_REPCURR3" HeaderText="Credit" />
                                <telerik:GridBoundColumn DataField="VD_DR_REPCURR4" UniqueName="VD_DR_REPCURR4" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_REPCURR4" UniqueName="VD_CR_REPCURR4" HeaderText="Credit" />
                                <telerik:GridBoundColumn DataField="VD_DR_REPCURR5" UniqueName="VD_DR_REPCURR5" HeaderText="Debit" />
                                <telerik:GridBoundColumn DataField="VD_CR_REPCURR5" UniqueName="VD_CR_REPCURR5" HeaderText="Credit" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadPageView>
            </telerik:RadMultiPage>
            <asp:Label ID="lab" runat="server" Text="Debit" />
            <telerik:RadNumericTextBox ID="debit" runat="server" ReadOnly="true" />
            <asp:Label ID="labe" runat="server" Text="Credit" />
            <telerik:RadNumericTextBox ID="credit" runat="server" ReadOnly="true" />
            <asp:Label ID="Label4" runat="server" Text="Difference" />
            <telerik:RadNumericTextBox ID="difference" runat="server" ReadOnly="true" />
            <asp:Label ID="lblCreatedBy" runat="server" Text="Created By" />
            <telerik:RadTextBox ID="CrtdBy" runat="server" ReadOnly="true" />
            <asp:Label ID="lblCrtdWhn" runat="server" Text="Created When" />
            <telerik:RadTextBox ID="CrtdWhn" runat="server" ReadOnly="true" />
            <asp:Label ID="lblModBy" runat="server" Text="Modified By" />
            <telerik:RadTextBox ID="ModBy" runat="server" ReadOnly="true" />
            <asp:Label ID="lblVerfBy" runat="server" Text="Verified" />
            <telerik:RadTextBox ID="VerfBy" runat="server" ReadOnly="true" />
            <asp:Label ID="lblPstd" runat="server" Text="Posted" />
            <telerik:RadTextBox ID="Pstd" runat="server" ReadOnly="true" />
            <asp:Label ID="lblstatus" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
