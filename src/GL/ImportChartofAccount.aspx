<%@ Page Title="Import Chart of Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ImportChartofAccount.aspx.cs" Inherits="alroRex.GL.ImportChartofAccount" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="dept_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="Cc_COde" runat="server" />
    <asp:HiddenField ID="CC_Title" runat="server" />
    <asp:HiddenField ID="selected_row" runat="server" />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <telerik:RadButton ID="bt_upload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
    <asp:Button ID="btnHidden" runat="server" Text="" style="display:none" OnClick="btnHidden_Click" />
    <asp:UpdatePanel ID="updatePanel" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
            <telerik:RadGrid ID="grd_imprt_COA" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGridDateWise_NeedDataSource" OnItemDataBound="grd_imprt_COA_ItemDataBound">
                <MasterTableView>
                    <Columns>
                        <telerik:GridTemplateColumn HeaderText="Account Code" UniqueName="CA_ACC_CODE"><ItemTemplate><asp:TextBox ID="TXT_ACCCODE" runat="server" Text='<%# Eval("CA_ACC_CODE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Title" UniqueName="CA_TITLE"><ItemTemplate><asp:TextBox ID="TXT_TITLE" runat="server" Text='<%# Eval("CA_TITLE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Nature" UniqueName="CA_NATURE"><ItemTemplate><asp:TextBox ID="TXT_NATURE" runat="server" Text='<%# Eval("CA_NATURE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Type" UniqueName="CA_TYPE"><ItemTemplate><asp:TextBox ID="TXT_TYPE" runat="server" Text='<%# Eval("CA_TYPE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Account Type" UniqueName="CA_ACCOUNT_TYPE"><ItemTemplate><asp:TextBox ID="TXT_CA_ACCOUNT_TYPE" runat="server" Text='<%# Eval("CA_ACCOUNT_TYPE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Budget Level" UniqueName="CA_BGT_ENTRY_LVL"><ItemTemplate><asp:TextBox ID="TXT_CA_BGT_ENTRY_LVL" runat="server" Text='<%# Eval("CA_BGT_ENTRY_LVL") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Active" UniqueName="CA_ACTIVE_TAG"><ItemTemplate><asp:TextBox ID="TXT_CA_ACTIVE_TAG" runat="server" Text='<%# Eval("CA_ACTIVE_TAG") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="FC" UniqueName="CA_IS_FC_TRANS"><ItemTemplate><asp:TextBox ID="TXT_CA_IS_FC_TRANS" runat="server" Text='<%# Eval("CA_IS_FC_TRANS") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Company" UniqueName="CA_CO_CODE"><ItemTemplate><asp:TextBox ID="TXT_CA_CO_CODE" runat="server" Text='<%# Eval("CA_CO_CODE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Credit Days" UniqueName="CA_CREDIT_PER"><ItemTemplate><asp:TextBox ID="TXT_CA_CREDIT_PER" runat="server" Text='<%# Eval("CA_CREDIT_PER") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Open Item" UniqueName="CA_OPENITEM"><ItemTemplate><asp:TextBox ID="TXT_CA_OPENITEM" runat="server" Text='<%# Eval("CA_OPENITEM") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Negative" UniqueName="CA_ISNEGATIVE"><ItemTemplate><asp:TextBox ID="TXT_ISNEGATIVE" runat="server" Text='<%# Eval("CA_ISNEGATIVE") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn HeaderText="Gain/Loss" UniqueName="CA_FC_GL_TAG"><ItemTemplate><asp:TextBox ID="TXT_CA_FC_GL_TAG" runat="server" Text='<%# Eval("CA_FC_GL_TAG") %>' /></ItemTemplate></telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
