<%@ Page Title="Customer/Supplier Nature" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CustomerSupplierNature.aspx.cs" Inherits="alroRex.AP.CustomerSupplierNature" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <asp:HiddenField ID="CSN_CODE" runat="server" />
        <telerik:RadGrid ID="CustomerSupplier" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="CustomerSupplier_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="CSN_CODE,CSN_DESC,CSN_ACTIVE">
                <Columns>
                    <telerik:GridBoundColumn DataField="CSN_CODE" UniqueName="CSN_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="CSN_DESC" UniqueName="CSN_DESC" HeaderText="Description" />
                    <telerik:GridTemplateColumn UniqueName="CSN_ACTIVE" HeaderText="Active" AllowFiltering="false">
                        <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Enabled="false" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:Label ID="Label2" runat="server" Text="Customer/Supplier Nature" />
    <asp:Label ID="Label11" runat="server" Text="Code" />
    <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="10" />
    <asp:Label ID="Label1" runat="server" Text="Description" />
    <telerik:RadTextBox ID="txtDescrip" runat="server" MaxLength="100" />
    <asp:Label ID="Label3" runat="server" Text="Active" />
    <asp:CheckBox ID="CBActive" runat="server" />
    <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
</asp:Content>
