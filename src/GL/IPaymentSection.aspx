<%@ Page Title="Payment Section" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IPaymentSection.aspx.cs" Inherits="alroRex.GL.IPaymentSection" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= CodeValue.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="SectionValue" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
            <MasterTableView DataKeyNames="PSC_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="PSC_CODE" UniqueName="PSC_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="PSC_NAME" UniqueName="PSC_NAME" HeaderText="Section" />
                    <telerik:GridBoundColumn DataField="PSC_PAY_SECTION" UniqueName="PSC_PAY_SECTION" HeaderText="Payment Section" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="PSC_PAY_NATURE" UniqueName="PSC_PAY_NATURE" HeaderText="Payment Nature" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="PSC_ACTIVE_CHECK" UniqueName="PSC_ACTIVE_CHECK" HeaderText="Active" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Payment Section" />
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="4" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Section" />
        <telerik:RadTextBox ID="txtSection" runat="server" MaxLength="50" />
        <asp:Label ID="Label4" runat="server" Text="*" />
        <asp:Label ID="Label5" runat="server" Text="Description" />
        <textarea id="txtDescription" runat="server" rows="3" cols="40"></textarea>
        <asp:Label ID="Label6" runat="server" Text="Active" />
        <asp:CheckBox ID="chkActive" runat="server" />
        <asp:Label ID="lbl" runat="server" Text="Payment Section Code" />
        <asp:Label ID="Label10" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtPaymentSectionCode" runat="server" MaxLength="20" />
        <asp:Label ID="lbl1" runat="server" Text="Payment Nature" />
        <asp:Label ID="Label11" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtNature" runat="server" MaxLength="100" />
        <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
    </telerik:RadAjaxPanel>
</asp:Content>
