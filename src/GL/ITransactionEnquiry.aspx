<%@ Page Title="Transaction Enquiry" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ITransactionEnquiry.aspx.cs" Inherits="alroRex.GL.ITransactionEnquiry" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        <asp:Label ID="Label1" runat="server" Text="From" />
        <telerik:RadDatePicker ID="FromDate" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="To" />
        <telerik:RadDatePicker ID="ToDate" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Posted" />
        <telerik:RadComboBox ID="Post" runat="server">
            <Items>
                <telerik:RadComboBoxItem Value="2" Text="Both" />
                <telerik:RadComboBoxItem Value="1" Text="Posted" />
                <telerik:RadComboBoxItem Value="0" Text="Unposted" />
            </Items>
        </telerik:RadComboBox>
        <asp:Label ID="Label5" runat="server" Text="Verified" />
        <telerik:RadComboBox ID="Verify" runat="server">
            <Items>
                <telerik:RadComboBoxItem Value="2" Text="Both" />
                <telerik:RadComboBoxItem Value="1" Text="Verified" />
                <telerik:RadComboBoxItem Value="0" Text="Unverified" />
            </Items>
        </telerik:RadComboBox>
        <asp:Button ID="RefreshButton" runat="server" Text="Refresh" OnClick="RefreshButton_Click" />
        <asp:Button ID="ExportButton" runat="server" Text="Export" OnClick="ExportButton_Click" />
    </div>
    <telerik:RadGrid ID="VoucherGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="VoucherGrid_NeedDataSource">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="VD_VCHR_TYPE" UniqueName="VD_VCHR_TYPE" HeaderText="Type" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_VCHR_NO" UniqueName="VD_VCHR_NO" HeaderText="Voucher" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_DT" UniqueName="VD_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="VD_COSTCNTR_CODE" UniqueName="VD_COSTCNTR_CODE" HeaderText="Cost Centre" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_DESC" UniqueName="VD_DESC" HeaderText="Description" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_DR_AMT" UniqueName="VD_DR_AMT" HeaderText="Debit" DataFormatString="{0:N2}" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="VD_CR_AMT" UniqueName="VD_CR_AMT" HeaderText="Credit" DataFormatString="{0:N2}" AllowFiltering="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender" runat="server" TargetControlID="ExportButton" PopupControlID="PanelAllocate" />
    <asp:Panel ID="PanelAllocate" runat="server" style="display:none">
        <asp:RadioButtonList ID="RBView" runat="server">
            <asp:ListItem Value="0" Text="Excel" Selected="True" />
            <asp:ListItem Value="1" Text="PDF" />
            <asp:ListItem Value="2" Text="CSV" />
        </asp:RadioButtonList>
        <asp:Button ID="OK" runat="server" Text="OK" OnClick="Okbtn_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" OnClick="cancelbtn_Click" />
    </asp:Panel>
</asp:Content>
