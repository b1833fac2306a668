<%@ Page Title="Parties" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Parties.aspx.cs" Inherits="alroRex.GL.IParties" %>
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
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:Label ID="aads" runat="server" Text="File" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="PS_PARTY_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="PS_PARTY_CODE" UniqueName="PS_PARTY_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="PS_PARTY_DESC" UniqueName="PS_PARTY_DESC" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="PS_CNIC" UniqueName="PS_CNIC" HeaderText="CNIC" />
                    <telerik:GridBoundColumn DataField="PS_ACTIVE_BOOL" UniqueName="PS_ACTIVE_BOOL" HeaderText="Active" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <div id="DetailSection" runat="server" visible="false">
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="30" />
        <asp:Label ID="lblpaysection" runat="server" Text="City" />
        <telerik:RadTextBox ID="txtCityCode" runat="server" />
        <telerik:RadComboBox ID="ddlCity" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Description" />
        <telerik:RadTextBox ID="txtDescription" runat="server" MaxLength="200" />
        <asp:Label ID="Label12" runat="server" Text="Phone" />
        <telerik:RadNumericTextBox ID="txtPhone1" runat="server" />
        <telerik:RadNumericTextBox ID="txtPhone2" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Company" />
        <telerik:RadTextBox ID="txtCompany" runat="server" />
        <telerik:RadTextBox ID="txtCompanyTitle" runat="server" />
        <asp:Label ID="Label19" runat="server" Text="Active" />
        <asp:CheckBox ID="ChkActive" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Other description" />
        <textarea id="txtDescriptionOther" runat="server"></textarea>
        <asp:Label ID="Label9" runat="server" Text="CNIC" />
        <telerik:RadMaskedTextBox ID="txtCnic" runat="server" />
        <asp:Label ID="Label8" runat="server" Text="Address 1" />
        <telerik:RadTextBox ID="txtAddress1" runat="server" />
        <asp:Label ID="Label10" runat="server" Text="Address 2" />
        <telerik:RadTextBox ID="txtAddress2" runat="server" />
        <asp:Label ID="Label11" runat="server" Text="Address 3" />
        <telerik:RadTextBox ID="txtAddress3" runat="server" />
    </telerik:RadAjaxPanel>
    </div>
</asp:Content>
