<%@ Page Title="Bank Reconciliation" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Bank_Reconciliation.aspx.cs" Inherits="alroRex.GL.IBankReconciliation" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="cc_frm_code" runat="server" />
    <asp:HiddenField ID="cc_frm_title" runat="server" />
    <asp:HiddenField ID="cc_to_code" runat="server" />
    <asp:HiddenField ID="cc_to_title" runat="server" />
    <asp:HiddenField ID="BA_GL_BANK_CODE" runat="server" />
    <asp:HiddenField ID="CA_TITLE" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:UpdatePanel ID="Updt_btns" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <asp:HiddenField ID="hdn_field" runat="server" />
                    <ajaxToolkit:ModalPopupExtender ID="mp1" runat="server" TargetControlID="hdn_field" PopupControlID="Panel3" CancelControlID="btnCancel" />
                    <asp:Panel ID="Panel3" runat="server" style="display:none">
                        <b id="ttl_name" runat="server">Vouchers to reconcile</b>
                        <telerik:RadGrid ID="grd_VchrsRecon" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                            OnNeedDataSource="grd_VchrsRecon_NeedDataSource" OnItemDataBound="grd_VchrsRecon_ItemDataBound" OnItemCommand="grd_VchrsRecon_ItemCommand">
                            <MasterTableView DataKeyNames="VD_CO_CODE,VD_YEAR,VD_VCHR_PER,VD_VCHR_TYPE,VD_VCHR_NO,VD_ACC_CODE,VD_ISSUED,VD_ISSUED_BY,VD_ISSUED_DATE,VD_RECON_TAG,VD_RECON_DT">
                <Columns>
                    <telerik:GridBoundColumn DataField="VD_VCHR_TYPE" UniqueName="VD_VCHR_TYPE" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="VD_VCHR_NO" UniqueName="VD_VCHR_NO" HeaderText="Voucher" />
                    <telerik:GridBoundColumn DataField="VD_DT" UniqueName="VD_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                    <telerik:GridBoundColumn DataField="VM_PAYEE" UniqueName="VM_PAYEE" HeaderText="Payee" />
                    <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Narration" />
                    <telerik:GridTemplateColumn UniqueName="Amount" HeaderText="Amount">
                        <ItemTemplate><asp:Label ID="lbl_dr_AMT" runat="server" Text='<%# Eval("VD_AMOUNT") %>' /></ItemTemplate>
                        <FooterTemplate><asp:Label ID="lbl_dr_AMT_tot" runat="server" /></FooterTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="VD_RECON_TAG" HeaderText="Reconciled">
                        <ItemTemplate>
                            <asp:Label ID="lbl_rec" runat="server" Text='<%# Eval("VD_RECON_TAG") %>' Visible="false" />
                            <asp:CheckBox ID="chk_recon" runat="server" AutoPostBack="true" OnCheckedChanged="chk_recon_CheckedChanged" />
                        </ItemTemplate>
                        <FooterTemplate><asp:Label ID="lbl_reconciled" runat="server" /></FooterTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_RECON_DT" UniqueName="VD_RECON_DT" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="ReconDate" HeaderText="Clearing date">
                        <ItemTemplate><telerik:RadDatePicker ID="dt_recDate" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED" UniqueName="VD_ISSUED" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="Issued" HeaderText="Issued">
                        <ItemTemplate><asp:CheckBox ID="chk_issued" runat="server" AutoPostBack="true" OnCheckedChanged="chk_issued_CheckedChanged" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED_DATE" UniqueName="VD_ISSUED_DATE" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="IssueDate" HeaderText="Issue date">
                        <ItemTemplate><telerik:RadDatePicker ID="dt_IssuedDT" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED_BY" UniqueName="VD_ISSUED_BY" HeaderText="Issued by" />
                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="btnOkay" runat="server" Text="OK" OnClick="btnOkay_Click" />
                        <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
                        <telerik:RadButton ID="btn_sellectall" runat="server" Text="Select all" OnClick="btn_sellectall_Click" />
                    </asp:Panel>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:UpdatePanel ID="updt_date" runat="server">
                <ContentTemplate>
                    <asp:HiddenField ID="HiddenField1" runat="server" />
                    <ajaxToolkit:ModalPopupExtender ID="mp_date" runat="server" TargetControlID="HiddenField1" PopupControlID="pnl_dt" CancelControlID="btn_dtCncl" />
                    <asp:Panel ID="pnl_dt" runat="server" style="display:none">
                        <b id="B1" runat="server">Reconciled between</b>
                        <asp:Panel ID="Panel1" runat="server">
                            <asp:Label ID="lbl_frm" runat="server" Text="From" />
                            <telerik:RadDatePicker ID="dt_frm" runat="server" />
                            <asp:Label ID="lbl_to" runat="server" Text="To" />
                            <telerik:RadDatePicker ID="dt_to" runat="server" />
                        </asp:Panel>
                        <asp:Button ID="btn_dtOk" runat="server" Text="OK" OnClick="btn_dtOk_Click" />
                        <asp:Button ID="btn_dtCncl" runat="server" Text="Cancel" />
                    </asp:Panel>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:UpdatePanel ID="updt_rev" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <asp:HiddenField ID="HiddenField2" runat="server" />
                    <ajaxToolkit:ModalPopupExtender ID="mp_reverse" runat="server" TargetControlID="HiddenField2" PopupControlID="pnl_reverse" CancelControlID="btn_Revcancl" />
                    <asp:Panel ID="pnl_reverse" runat="server" style="display:none">
                        <b id="B2" runat="server">Reconciled vouchers</b>
                        <telerik:RadGrid ID="grd_rev" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                            OnNeedDataSource="grd_rev_NeedDataSource" OnItemDataBound="grd_rev_ItemDataBound">
                            <MasterTableView DataKeyNames="VD_CO_CODE,VD_YEAR,VD_VCHR_PER,VD_VCHR_TYPE,VD_VCHR_NO,VD_ACC_CODE,VD_ISSUED,VD_ISSUED_BY,VD_ISSUED_DATE,VD_RECON_TAG,VD_RECON_DT">
                <Columns>
                    <telerik:GridBoundColumn DataField="VD_VCHR_TYPE" UniqueName="VD_VCHR_TYPE" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="VD_VCHR_NO" UniqueName="VD_VCHR_NO" HeaderText="Voucher" />
                    <telerik:GridBoundColumn DataField="VD_DT" UniqueName="VD_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                    <telerik:GridBoundColumn DataField="VM_PAYEE" UniqueName="VM_PAYEE" HeaderText="Payee" />
                    <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Narration" />
                    <telerik:GridTemplateColumn UniqueName="Amount" HeaderText="Amount">
                        <ItemTemplate><asp:Label ID="lbl_dr_AMT" runat="server" Text='<%# Eval("VD_AMOUNT") %>' /></ItemTemplate>
                        <FooterTemplate><asp:Label ID="lbl_dr_AMT_tot" runat="server" /></FooterTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="VD_RECON_TAG" HeaderText="Reconciled">
                        <ItemTemplate>
                            <asp:Label ID="lbl_rec" runat="server" Text='<%# Eval("VD_RECON_TAG") %>' Visible="false" />
                            <asp:CheckBox ID="chk_recon" runat="server" AutoPostBack="true" OnCheckedChanged="chk_Rev_recon_CheckedChanged" />
                        </ItemTemplate>
                        <FooterTemplate><asp:Label ID="lbl_reconciled" runat="server" /></FooterTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_RECON_DT" UniqueName="VD_RECON_DT" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="ReconDate" HeaderText="Clearing date">
                        <ItemTemplate><telerik:RadDatePicker ID="dt_recDate" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED" UniqueName="VD_ISSUED" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="Issued" HeaderText="Issued">
                        <ItemTemplate><asp:CheckBox ID="chk_issued" runat="server" AutoPostBack="true" OnCheckedChanged="chk_Rev_issued_CheckedChanged" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED_DATE" UniqueName="VD_ISSUED_DATE" Display="false" />
                    <telerik:GridTemplateColumn UniqueName="IssueDate" HeaderText="Issue date">
                        <ItemTemplate><telerik:RadDatePicker ID="dt_IssuedDT" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="VD_ISSUED_BY" UniqueName="VD_ISSUED_BY" HeaderText="Issued by" />
                </Columns>
                            </MasterTableView>
                        </telerik:RadGrid>
                        <asp:Button ID="btn_RevOK" runat="server" Text="OK" OnClick="btn_RevOK_Click" />
                        <asp:Button ID="btn_Revcancl" runat="server" Text="Cancel" />
                    </asp:Panel>
                </ContentTemplate>
            </asp:UpdatePanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <asp:Label ID="Label2" runat="server" Text="Bank accounts" />
    <telerik:RadGrid ID="Bnk_Accounts" runat="server" AutoGenerateColumns="false"
        OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="Bnk_Accounts_ItemDataBound">
        <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
        <MasterTableView DataKeyNames="BA_GL_BANK_CODE,CA_LVL">
            <Columns>
                <telerik:GridBoundColumn DataField="BA_GL_BANK_CODE" UniqueName="BA_GL_BANK_CODE" HeaderText="Account" Display="false" />
                <telerik:GridBoundColumn UniqueName="BA_GL_BANK_CODE_Masked" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="BA_NAME" UniqueName="BA_NAME" HeaderText="Bank" />
                <telerik:GridBoundColumn DataField="BA_BANK_ACC_NO" UniqueName="BA_BANK_ACC_NO" HeaderText="Account no." />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:UpdatePanel ID="_updatepnl" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnl_cstcntr" runat="server">
                <asp:RadioButton ID="rdocstCntr_All" runat="server" GroupName="cstcntr" Text="All cost centres" Checked="true" AutoPostBack="true" OnCheckedChanged="rdocstCntr_CheckedChanged" />
                <asp:Label ID="Label8" runat="server" Text="From" />
                <uc:CostOfCenterCheckList ID="txt_fromCstCntr" runat="server" />
                <telerik:RadTextBox ID="txtFrmDesc" runat="server" ReadOnly="true" />
                <asp:RadioButton ID="rdocstCntr_Range" runat="server" GroupName="cstcntr" Text="Range" AutoPostBack="true" OnCheckedChanged="rdocstCntr_CheckedChanged" />
                <asp:Label ID="Label1" runat="server" Text="To" />
                <uc:CostOfCenterCheckList ID="txt_tocstCnter" runat="server" />
                <telerik:RadTextBox ID="txtToDesc" runat="server" ReadOnly="true" />
            </asp:Panel>
            <asp:Panel ID="pnl_data" runat="server">
                <asp:RadioButton ID="rdoData_All" runat="server" GroupName="data" Text="All data" />
                <asp:RadioButton ID="rdoData_CrYear" runat="server" GroupName="data" Text="Current year" />
            </asp:Panel>
            <asp:Panel ID="pnl_Period" runat="server">
                <asp:DropDownList ID="ddl_period" runat="server" />
            </asp:Panel>
            <asp:Panel ID="pnl_currency" runat="server">
                <telerik:RadComboBox ID="ddl_Currency" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <telerik:RadButton ID="btn_proceed" runat="server" Text="Reconcile" OnClick="btn_proceed_Click" />
        <telerik:RadButton ID="btn_reverse" runat="server" Text="Reverse" OnClick="btn_reverse_Click" />
    </telerik:RadAjaxPanel>
</asp:Content>
