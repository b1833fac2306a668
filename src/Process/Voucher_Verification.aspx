<%@ Page Title="Voucher Verification" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Voucher_Verification.aspx.cs" Inherits="alroRex.Process.Voucher_Verification" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress3" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="gs_CurrentPeriodClosed_hdn" runat="server" />
    <asp:HiddenField ID="gs_POSTED_hdn" runat="server" />
    <asp:HiddenField ID="gi_Normal_hdn" runat="server" />
    <asp:UpdatePanel ID="updatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Panel ID="_pnl" runat="server">
                <asp:DropDownList ID="vchrtype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="vchrtype_SelectedIndexChanged" />
                <asp:RadioButton ID="all" runat="server" GroupName="verified" Text="All" AutoPostBack="true" OnCheckedChanged="all_CheckedChanged" />
                <asp:RadioButton ID="verifiy" runat="server" GroupName="verified" Text="Verified" AutoPostBack="true" OnCheckedChanged="verifiy_CheckedChanged" />
                <asp:RadioButton ID="unverify" runat="server" GroupName="verified" Text="Unverified" AutoPostBack="true" OnCheckedChanged="unverify_CheckedChanged" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:HiddenField ID="Vchr_code" runat="server" />
                <asp:HiddenField ID="Vchr_title" runat="server" />
                <asp:HiddenField ID="Vchr_No" runat="server" />
                <telerik:RadGrid ID="grd_vchrLst" runat="server" AllowPaging="true" PageSize="20" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_vchrLst_NeedDataSource1" OnItemDataBound="grd_vchrLst_ItemDataBound" OnItemCommand="grd_vchrLst_ItemCommand"
                    OnSelectedIndexChanged="grd_vchrLst_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VM_NO,VM_VCHR_TYPE">
                        <Columns>
                            <telerik:GridTemplateColumn UniqueName="select" AllowFiltering="false">
                                <HeaderTemplate>
                                    <asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" />
                                </HeaderTemplate>
                                <ItemTemplate>
                                    <asp:CheckBox ID="select" runat="server" OnCheckedChanged="select_CheckedChanged" />
                                    <asp:Label ID="lblSno" runat="server" Text='<%# Eval("serial") %>' />
                                </ItemTemplate>
                            </telerik:GridTemplateColumn>
                            <telerik:GridBoundColumn DataField="VM_NO" UniqueName="VM_NO" HeaderText="Voucher No" />
                            <telerik:GridBoundColumn DataField="VM_DESC" UniqueName="VM_DESC" HeaderText="Narration" />
                            <telerik:GridBoundColumn DataField="VM_VCHR_TYPE" UniqueName="VM_VCHR_TYPE" HeaderText="Type" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="VM_DT" UniqueName="VM_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="VM_VERIFIED" UniqueName="VM_VERIFIED" HeaderText="Verified" AllowFiltering="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="vchr_updt" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <telerik:RadGrid ID="grd_Vchrs" runat="server" AutoGenerateColumns="false" OnDataBound="grd_Vchrs_DataBound">
                    <MasterTableView>
                        <Columns>
                            <telerik:GridBoundColumn DataField="VD_TRANS_NO" UniqueName="VD_TRANS_NO" HeaderText="Line" />
                            <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                            <telerik:GridBoundColumn DataField="acc_title" UniqueName="acc_title" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="VD_COSTCNTR_CODE" UniqueName="VD_COSTCNTR_CODE" HeaderText="Cost Center" />
                            <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Narration" />
                            <telerik:GridBoundColumn DataField="VD_DR_AMT" UniqueName="VD_DR_AMT" HeaderText="Debit" DataFormatString="{0:N2}" />
                            <telerik:GridBoundColumn DataField="VD_CR_AMT" UniqueName="VD_CR_AMT" HeaderText="Credit" DataFormatString="{0:N2}" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:Label ID="lblstatus" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </telerik:RadAjaxPanel>
</asp:Content>
