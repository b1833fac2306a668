<%@ Page Title="Copy Voucher" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ICopyVoucher.aspx.cs" Inherits="alroRex.GL.ICopyVoucher" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hdn_field" runat="server" />
    <asp:UpdatePanel ID="Updt_btns" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <telerik:RadButton ID="btn_copy" runat="server" Text="Copy" OnClick="btn_copy_Click" />
            <telerik:RadButton ID="RadButton1" runat="server" Text="Close" Visible="false" />
            <asp:Button ID="voucher" runat="server" Text="Voucher" OnClick="voucher_Click" style="display:none" />
            <ajaxToolkit:ModalPopupExtender ID="mp1" runat="server" TargetControlID="hdn_field" PopupControlID="Panel3" CancelControlID="btnCancel" />
            <asp:Panel ID="Panel3" runat="server" style="display:none">
                <asp:Label ID="lbl_Code" runat="server" Text="Company" />
                <asp:DropDownList ID="ddl_Company" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="Voucher Type" />
                <asp:DropDownList ID="ddlVchr_typ" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchr_typ_OnSelectedIndexChanged" />
                <asp:Label ID="lbl_level" runat="server" Text="Voucher No" />
                <telerik:RadTextBox ID="txt_vchrnumb" runat="server" />
                <asp:Label ID="Label4" runat="server" Text="Period" />
                <asp:DropDownList ID="ddl_Period" runat="server" />
                <asp:Label ID="Label18" runat="server" Text="Posted" />
                <asp:DropDownList ID="ddl_Posted" runat="server">
                    <asp:ListItem Value="0" Text="No" />
                    <asp:ListItem Value="1" Text="Yes" />
                </asp:DropDownList>
                <asp:Label ID="Label6" runat="server" Text="Verified" />
                <asp:DropDownList ID="ddl_verified" runat="server">
                    <asp:ListItem Value="0" Text="No" />
                    <asp:ListItem Value="1" Text="Yes" />
                </asp:DropDownList>
                <asp:HiddenField ID="Bank_code" runat="server" />
                <asp:HiddenField ID="coaacc_title" runat="server" />
                <asp:Button ID="btnOkay" runat="server" Text="OK" OnClick="btnOkay_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:HiddenField ID="Vchr_No" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="gs_CurrentPeriodClosed_hdn" runat="server" />
    <asp:HiddenField ID="gs_POSTED_hdn" runat="server" />
    <asp:HiddenField ID="gi_Normal_hdn" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:HiddenField ID="Vchr_code" runat="server" />
                <asp:Panel ID="Panel1" runat="server">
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
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="vchr_updt" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Panel ID="Panel2" runat="server">
                    <telerik:RadGrid ID="grd_Vchrs" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true"
                        OnNeedDataSource="grd_Vchrs_NeedDataSource" OnSelectedIndexChanged="grd_Vchrs_SelectedIndexChanged" OnItemDataBound="grd_Vchrs_ItemDataBound">
                        <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                        <MasterTableView DataKeyNames="VM_NO">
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
                    <asp:Label ID="lblstatus" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </telerik:RadAjaxPanel>
</asp:Content>
