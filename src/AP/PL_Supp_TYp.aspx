<%@ Page Title="Supplier Types" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PL_Supp_TYp.aspx.cs" Inherits="alroRex.AP.SupplierType" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="SP_TYPE_CODE,SP_TYPEDESC,SP_ACTIVE">
                <Columns>
                    <telerik:GridBoundColumn DataField="SP_TYPE_CODE" UniqueName="SP_TYPE_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="SP_TYPEDESC" UniqueName="SP_TYPEDESC" HeaderText="Description" />
                    <telerik:GridTemplateColumn UniqueName="SP_ACTIVE" HeaderText="Active" AllowFiltering="false">
                        <ItemTemplate><asp:CheckBox ID="SP_ACTIVE_TAG" runat="server" Enabled="false" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:HiddenField ID="AccCode" runat="server" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="LblCode" runat="server" Text="Code" />
        <cc:CustomAspTextbox ID="Txt_Code" runat="server" MaxLength="10" />
        <asp:Label ID="Label4" runat="server" Text="Description" />
        <cc:CustomAspTextbox ID="Txt_description" runat="server" MaxLength="100" />
        <asp:CheckBox ID="Act_tag" runat="server" Text="Active" />
    </telerik:RadAjaxPanel>
    <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
</asp:Content>
