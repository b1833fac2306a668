<%@ Page Title="Sites" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ISites.aspx.cs" Inherits="alroRex.GL.ISites" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= site_code.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="site_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:HiddenField ID="si_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" CancelControlID="cancel" />
    <asp:Panel ID="PanelDefVchr" runat="server" style="display:none">
        <asp:Label ID="asc" runat="server" Text="Import Sites" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="grd_sites" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_sites_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="SI_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="SI_CODE" UniqueName="SI_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="SI_DESC" UniqueName="SI_DESC" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="SI_EMAIL" UniqueName="SI_EMAIL" HeaderText="Email" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="SI_PHONE" UniqueName="SI_PHONE" HeaderText="Phone" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="SI_ACTIVE" UniqueName="SI_ACTIVE" HeaderText="Active" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Site" />
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <telerik:RadTextBox ID="st_code" runat="server" MaxLength="20" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Description" />
        <telerik:RadTextBox ID="st_desc" runat="server" MaxLength="200" />
        <asp:Label ID="lbl_level" runat="server" Text="Level" />
        <telerik:RadComboBox ID="st_lvl" runat="server">
            <Items>
                <telerik:RadComboBoxItem Value="0" Text="Main" />
                <telerik:RadComboBoxItem Value="1" Text="Sub" />
            </Items>
        </telerik:RadComboBox>
        <asp:Label ID="Label6" runat="server" Text="Last Packet Received" />
        <telerik:RadNumericTextBox ID="st_lst_pkt_recvd" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Last Packet Sent" />
        <telerik:RadNumericTextBox ID="st_lst_pkt_sent" runat="server" />
        <asp:Label ID="Label8" runat="server" Text="Email" />
        <telerik:RadTextBox ID="st_email" runat="server" MaxLength="200" />
        <asp:RegularExpressionValidator ID="emailValidator" runat="server" ControlToValidate="st_email" ErrorMessage="Invalid email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
        <asp:Label ID="Label10" runat="server" Text="Address" />
        <telerik:RadTextBox ID="st_address" runat="server" MaxLength="200" />
        <asp:Label ID="Label12" runat="server" Text="Phone" />
        <telerik:RadMaskedTextBox ID="st_phn" runat="server" />
        <asp:RegularExpressionValidator ID="MaskedTextBoxRegularExpressionValidator" runat="server" ControlToValidate="st_phn" ErrorMessage="Invalid phone" ValidationExpression="[0-9 ()+-]*" />
        <asp:Label ID="Label14" runat="server" Text="Fax" />
        <telerik:RadTextBox ID="st_fax" runat="server" MaxLength="100" />
        <asp:Label ID="Label15" runat="server" Text="Active" />
        <asp:CheckBox ID="st_actv" runat="server" />
    </telerik:RadAjaxPanel>
</asp:Content>
