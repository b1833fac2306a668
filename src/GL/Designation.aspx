<%@ Page Title="Designations" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Designation.aspx.cs" Inherits="alroRex.GL.IDesignation" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= desg_code.ClientID %>').value = row.cells[0].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="desg_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="grd_desg" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_desg_NeedDataSource">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="DG_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="DG_CODE" UniqueName="DG_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="DG_DESC" UniqueName="DG_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadTextBox ID="dsg_code" runat="server" ReadOnly="true" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Description" />
        <telerik:RadTextBox ID="dsg_desc" runat="server" MaxLength="200" />
        <asp:Label ID="Label4" runat="server" Text="Active" />
        <asp:CheckBox ID="dsg_actv" runat="server" />
    </telerik:RadAjaxPanel>
</asp:Content>
