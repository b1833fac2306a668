<%@ Page Title="Vouchers" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IVoucherList.aspx.cs" Inherits="alroRex.GL.IVoucherList" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/RptVoucherExplorer.ascx" TagPrefix="uc" TagName="RptVoucherExplorer" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress3" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="gs_CurrentPeriodClosed_hdn" runat="server" />
    <asp:HiddenField ID="gs_POSTED_hdn" runat="server" />
    <asp:HiddenField ID="gi_Normal_hdn" runat="server" />
    <asp:HiddenField ID="deleteflag" runat="server" />
    <asp:HiddenField ID="_year" runat="server" />
    <asp:HiddenField ID="_vchrtype" runat="server" />
    <asp:HiddenField ID="Vchr_code" runat="server" />
    <asp:HiddenField ID="Vchr_title" runat="server" />
    <asp:HiddenField ID="Vchr_No" runat="server" />
    <asp:UpdatePanel ID="topcontrolUpdatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Button ID="voucher" runat="server" Text="Voucher" OnClick="voucher_Click" style="display:none" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="BtnPanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Button ID="PrintButton" runat="server" Text="Print" />
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender" runat="server" TargetControlID="PrintButton" PopupControlID="UpdatePanel1" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:RptVoucherExplorer ID="RptVoucherExplorer" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="messageUpdatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
            <asp:Label ID="lblstatus" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="vchrlistUpdatePanel" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <telerik:RadGrid ID="grd_vchrLst" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_vchrLst_NeedDataSource" OnSelectedIndexChanged="grd_vchrLst_SelectedIndexChanged" OnItemDataBound="grd_vchrLst_ItemDataBound">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VT_CODE,VT_TITLE,VT_SYSTYPE,VTU_ALLOWMODIFY">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="vchrdtlUpdatePanel" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <telerik:RadGrid ID="grd_Vchrs" runat="server" AllowPaging="true" PageSize="20" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_Vchrs_NeedDataSource" OnItemDataBound="grd_Vchrs_ItemDataBound" OnItemCommand="grd_Vchrs_ItemCommand" OnSelectedIndexChanged="grd_Vchrs_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VM_VCHR_TYPE,VM_YEAR,VM_PER,VM_CO_CODE,VM_NO,VM_PST_TAG,VM_VERIFIED,VM_DELETED,VM_VERUSR_HIST">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VM_VCHR_TYPE" UniqueName="VM_VCHR_TYPE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VM_PST_TAG" UniqueName="VM_PST_TAG" HeaderText="Post Tag" />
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
                            <telerik:GridBoundColumn DataField="VM_CREATEDBY" UniqueName="VM_CREATEDBY" HeaderText="Created By" />
                            <telerik:GridBoundColumn DataField="VM_CREATEDWHEN" UniqueName="VM_CREATEDWHEN" HeaderText="Created When" />
                            <telerik:GridBoundColumn DataField="VM_MODIFIEDBY" UniqueName="VM_MODIFIEDBY" HeaderText="Modified By" />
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
</asp:Content>
