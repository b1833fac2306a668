<%@ Page Title="Debit/Credit Voucher Types" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="DebitCredit_VoucherType.aspx.cs" Inherits="alroRex.AP.DebitCredit_VoucherType" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="COACheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <asp:HiddenField ID="DCN_CODE1" runat="server" />
        <telerik:RadGrid ID="VouchrType_Discrete" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="VouchrType_Discrete_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="DCN_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="DCN_CODE" UniqueName="DCN_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="DCN_DESC" UniqueName="DCN_DESC" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="DCN_GL_AC" UniqueName="DCN_GL_AC" HeaderText="Account" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:Label ID="Label2" runat="server" Text="Debit/Credit Voucher Types" /><br />
    <asp:Label ID="Label11" runat="server" Text="Code" />
    <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="10" /><br />
    <asp:Label ID="Label1" runat="server" Text="Description" /><asp:Label ID="Label3" runat="server" Text="*" />
    <telerik:RadTextBox ID="txtDescrip" runat="server" MaxLength="100" /><br />
    <asp:Label ID="Label4" runat="server" Text="GL Account" />
    <uc:COACheckList ID="txtGL" runat="server" />
    <asp:Label ID="Label5" runat="server" Text="Title" />
    <telerik:RadTextBox ID="txtGLTitle" runat="server" />
    <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
</asp:Content>
