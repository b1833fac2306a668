<%@ Page Title="Fund Utilization" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="FundUtilizationrpt.aspx.cs" Inherits="alroRex.GL.FundUtilizationrpt" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <cc:CustomButton ID="btnPreview" runat="server" Text="Preview" OnClick="btn_Click" />
    <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
        <asp:Panel ID="AccCode" runat="server">
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" />
        </asp:Panel>
        <asp:Label ID="Lable1" runat="server" Text="Posted" />
        <asp:DropDownList ID="ddl_Posted" runat="server">
            <asp:ListItem Value="2" Text="All" />
            <asp:ListItem Value="0" Text="Unposted" />
            <asp:ListItem Value="1" Text="Posted" />
        </asp:DropDownList>
        <asp:Label ID="Label2" runat="server" Text="Verified" />
        <asp:DropDownList ID="ddl_Verified" runat="server">
            <asp:ListItem Value="2" Text="All" />
            <asp:ListItem Value="0" Text="Unverified" />
            <asp:ListItem Value="1" Text="Verified" />
        </asp:DropDownList>
        <asp:RadioButtonList ID="rdb_Vchr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdb_Vchr_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="All Vouchers" Selected="True" />
            <asp:ListItem Value="1" Text="Voucher Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label1" runat="server" Text="From Voucher" />
        <telerik:RadTextBox ID="txt_VchrFrom" runat="server" Enabled="false" />
        <asp:Label ID="Label4" runat="server" Text="To Voucher" />
        <telerik:RadTextBox ID="txt_VchrTo" runat="server" Enabled="false" />
        <asp:Label ID="Lable2" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="dt_from" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="dt_To" runat="server" />
    </telerik:RadAjaxPanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <telerik:RadGrid ID="VchrTypeGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="VouchrType_Discrete_NeedDataSource">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VT_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:HiddenField ID="AccountCode" runat="server" />
                <asp:HiddenField ID="HiddenField2" runat="server" />
                <asp:HiddenField ID="HiddenField3" runat="server" />
                <asp:HiddenField ID="SecCOA" runat="server" />
            </telerik:RadAjaxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="lblDataEntr" runat="server" Text="Data Entry Currency" />
    <asp:DropDownList ID="dll_Currency" runat="server" />
    <asp:Label ID="lblShowReport" runat="server" Text="Show Report In" />
    <asp:DropDownList ID="dll_Currency2" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
                <asp:CheckBox ID="chk_VchrDate" runat="server" Text="Voucher Date" />
                <asp:CheckBox ID="chk_CheqNarr" runat="server" Text="Cheque Narration" />
                <asp:CheckBox ID="chk_ClubAcc" runat="server" Text="Club Accounts" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
            </telerik:RadAjaxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
