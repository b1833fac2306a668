<%@ Page Title="FC Rate Type" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IForeignCurrency.aspx.cs" Inherits="alroRex.GL.IForeignCurrency" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= AccCode.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= AccountCode.ClientID %>').value = row.cells[0].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <asp:Label ID="Message" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="FCT_CODE,FCT_DESC">
                <Columns>
                    <telerik:GridBoundColumn DataField="FCT_CODE" UniqueName="FCT_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="FCT_DESC" UniqueName="FCT_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:HiddenField ID="AccCode" runat="server" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="LblCode" runat="server" Text="Code" />
        <cc:CustomAspTextbox ID="Txt_Code" runat="server" MaxLength="20" />
        <cc:CustomAspTextbox ID="Txt_description" runat="server" MaxLength="200" />
        <asp:HiddenField ID="AccountCode" runat="server" />
        <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
    </telerik:RadAjaxPanel>
</asp:Content>
