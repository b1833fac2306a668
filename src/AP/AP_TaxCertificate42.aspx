<%@ Page Title="Accounts Payable" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="AP_TaxCertificate42.aspx.cs" Inherits="alroRex.AP.AP_TaxCertificate42" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Button ID="PrintButton" runat="server" Text="Print" OnClick="PrintButton_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <telerik:RadComboBox ID="Paymentdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Paymentdd_SelectedIndexChanged" />
    <asp:TextBox ID="PaySecTB" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="From" />
    <telerik:RadDatePicker ID="FromDate" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="To" />
    <telerik:RadDatePicker ID="ToDate" runat="server" />
    <telerik:RadGrid ID="Grd_TaxType" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grd_TaxType_NeedDataSource">
        <MasterTableView DataKeyNames="ST_CODE">
            <Columns>
                <telerik:GridTemplateColumn UniqueName="Select">
                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                </telerik:GridTemplateColumn>
                <telerik:GridBoundColumn DataField="ST_CODE" UniqueName="ST_CODE" HeaderText="Code" />
                <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Description" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <asp:Label ID="LblCode" runat="server" Text="Supplier" />
    <uc:SupplierCheckList ID="COACode" runat="server" />
    <asp:Label ID="LblTitle" runat="server" Text="Title" />
    <asp:TextBox ID="COATitle" runat="server" />
    <asp:Label ID="Serlbl" runat="server" Text="Serial No" />
    <asp:TextBox ID="Sertb" runat="server" />
    <asp:Label ID="Issuelbl" runat="server" Text="Date of issue" />
    <telerik:RadDatePicker ID="Issuepickerdate" runat="server" />
    <asp:Label ID="Label" runat="server" Text="Date of signing" />
    <telerik:RadDatePicker ID="SignedDatepicker" runat="server" />
    <asp:CheckBox ID="TempTaxTB" runat="server" Text="Temporary tax" />
</asp:Content>
