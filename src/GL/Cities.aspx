<%@ Page Title="Cities" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Cities.aspx.cs" Inherits="alroRex.GL.ICities" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= CodeValue.ClientID %>').value = row.cells[0].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="DescriptionValue" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" OnClick="Import_Click" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:Label ID="asv" runat="server" Text="File" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancelBtn" runat="server" Text="Cancel" />
    </asp:Panel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <asp:UpdatePanel ID="pnl1" runat="server"><ContentTemplate>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="CC_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="CC_CODE" UniqueName="CC_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="CC_CITY" UniqueName="CC_CITY" HeaderText="City" />
                    <telerik:GridBoundColumn DataField="CC_COUNTRY" UniqueName="CC_COUNTRY" HeaderText="Country" />
                    <telerik:GridBoundColumn DataField="CC_ACTIVE_BOOL" UniqueName="CC_ACTIVE_BOOL" HeaderText="Active" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="20" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="City" />
        <telerik:RadTextBox ID="txtDescription" runat="server" MaxLength="200" />
        <asp:Label ID="Label4" runat="server" Text="*" />
        <asp:Label ID="Label5" runat="server" Text="Country" />
        <telerik:RadTextBox ID="txtCountry" runat="server" MaxLength="200" />
        <asp:Label ID="lbl_costcntr" runat="server" Text="Province" />
        <asp:Label ID="Label20" runat="server" Text="*" />
        <asp:DropDownList ID="ddlProvince" runat="server">
            <asp:ListItem Value="0" Text="Please Select" />
            <asp:ListItem Value="Punjab" Text="Punjab" />
            <asp:ListItem Value="Sindh" Text="Sindh" />
            <asp:ListItem Value="Khyber Pakhtunkhwa" Text="Khyber Pakhtunkhwa" />
            <asp:ListItem Value="Balochistan" Text="Balochistan" />
            <asp:ListItem Value="Islamabad" Text="Islamabad" />
            <asp:ListItem Value="Gilgit-Baltistan" Text="Gilgit-Baltistan" />
            <asp:ListItem Value="Azad Kashmir" Text="Azad Kashmir" />
        </asp:DropDownList>
        <asp:Label ID="Status" runat="server" Text="Active" />
        <asp:CheckBox ID="chkActive" runat="server" />
    </telerik:RadAjaxPanel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
