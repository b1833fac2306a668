<%@ Page Title="List of Unused Vouchers" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ListOfUnusedVouchers.aspx.cs" Inherits="alroRex.GL.ListOfUnusedVouchers" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:HiddenField ID="Vchr_code" runat="server" />
    <asp:HiddenField ID="Vchr_title" runat="server" />
    <asp:HiddenField ID="Vchr_No" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:HiddenField ID="HiddenField2" runat="server" />
                <asp:HiddenField ID="HiddenField3" runat="server" />
                <telerik:RadGrid ID="VchrTypeGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                    OnNeedDataSource="VouchrType_Discrete_NeedDataSource" OnSelectedIndexChanged="VchrTypeGrid_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="VT_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                            <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
                <telerik:RadComboBox ID="ddl_Period" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Period_SelectedIndexChanged" />
                <asp:Label ID="Lblfrom" runat="server" Text="From" />
                <asp:TextBox ID="txtFrom" runat="server" />
                <asp:Label ID="Lblto" runat="server" Text="To" />
                <asp:TextBox ID="txtTo" runat="server" />
            </telerik:RadAjaxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
