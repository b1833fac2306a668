<%@ Page Title="Withholding Tax" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IWithHoldingTax.aspx.cs" Inherits="alroRex.GL.IWithHoldingTax" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= CodeValue.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= DescriptionValue.ClientID %>').value = row.cells[1].innerText;
        }
    </script>
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="DescriptionValue" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" OnClick="Import_Click" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" CancelControlID="cancel" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="ST_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="ST_CODE" UniqueName="ST_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="ST_SECTION" UniqueName="ST_SECTION" HeaderText="Section" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="ST_WHT_RATE" UniqueName="ST_WHT_RATE" HeaderText="Rate" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="ST_WHT_LIMIT" UniqueName="ST_WHT_LIMIT" HeaderText="Limit" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="ST_ACTIVE_BOOL" UniqueName="ST_ACTIVE_BOOL" HeaderText="Active" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="ST_RENT_BOOL" UniqueName="ST_RENT_BOOL" HeaderText="Rent" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Withholding Tax" />
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="10" />
        <asp:Label ID="Label1" runat="server" Text="Description" />
        <textarea id="txtDescription" runat="server" rows="2" cols="40"></textarea>
        <asp:Label ID="Label4" runat="server" Text="Rate" />
        <telerik:RadNumericTextBox ID="txtRate" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="%" />
        <asp:Label ID="Label8" runat="server" Text="Limit" />
        <telerik:RadNumericTextBox ID="txtLimit" runat="server" />
        <asp:Label ID="lblpaysection" runat="server" Text="Payment Section" />
        <asp:DropDownList ID="ddlSecDes" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSecDes_SelectedIndexChanged" />
        <asp:Label ID="Label9" runat="server" Text="Section" />
        <telerik:RadTextBox ID="txtSection" runat="server" />
        <asp:Label ID="Label202" runat="server" Text="Active" />
        <asp:CheckBox ID="chkActive" runat="server" />
        <asp:Label ID="Label203" runat="server" Text="Rent" />
        <asp:CheckBox ID="chkRent" runat="server" />
    </telerik:RadAjaxPanel>
</asp:Content>
