<%@ Page Title="Customer Types" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="CustomerTypeAR.aspx.cs" Inherits="alroRex.AR.CustomerTypeAR" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" OnClick="Import_Click" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" CancelControlID="cancelBtn" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:Label ID="asv" runat="server" Text="Import customer types" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancelBtn" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <asp:HiddenField ID="typeCode" runat="server" />
    <asp:Panel ID="pnlGrid" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="CP_TYPE_CODE,CP_TYPEDESC,CP_ACTIVE">
                <Columns>
                    <telerik:GridBoundColumn DataField="CP_TYPE_CODE" UniqueName="CP_TYPE_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="CP_TYPEDESC" UniqueName="CP_TYPEDESC" HeaderText="Description" />
                    <telerik:GridTemplateColumn UniqueName="CP_ACTIVE" HeaderText="Active" AllowFiltering="false">
                        <ItemTemplate> <asp:CheckBox ID="CP_ACTIVE_TAG" runat="server" Enabled="false" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:HiddenField ID="AccCode" runat="server" />
    </asp:Panel>
    <asp:Label ID="LblCode" runat="server" Text="Code" />
    <asp:Label ID="Label2" runat="server" Text="*" />
    <cc:CustomAspTextbox ID="Txt_Code" runat="server" MaxLength="10" />
    <asp:Label ID="LblDescription" runat="server" Text="Description" />
    <asp:Label ID="Label1" runat="server" Text="*" />
    <cc:CustomAspTextbox ID="Txt_description" runat="server" MaxLength="100" />
    <asp:Label ID="Label4" runat="server" Text="Active" />
    <asp:CheckBox ID="Act_tag" runat="server" />
</asp:Content>
