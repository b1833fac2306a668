<%@ Page Title="Supplier Balance / Knock-off" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SupplierBalanceKnockoffReport.aspx.cs" Inherits="alroRex.AP.SupplierBalanceKnockoffReport" %>
<%@ Register Src="~/UserControls/CheckLists/SupplierCheckList.ascx" TagPrefix="uc" TagName="SupplierCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // Opens the report the server kept under the key.
        function showAlert(key) {
            window.open('<%= ResolveUrl("~/ReportViewer.aspx") %>?key=' + encodeURIComponent(key));
        }
    </script>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <asp:RadioButtonList ID="Supplier" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Supplier_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="Range" Selected="True" />
        <asp:ListItem Value="1" Text="Discrete" />
    </asp:RadioButtonList>
    <asp:Label ID="Label9" runat="server" Text="From" />
    <uc:SupplierCheckList ID="FromCode" runat="server" />
    <telerik:RadTextBox ID="FromTitle" runat="server" />
    <asp:Label ID="Label10" runat="server" Text="To" />
    <uc:SupplierCheckList ID="ToCode" runat="server" />
    <telerik:RadTextBox ID="ToTitle" runat="server" />
    <asp:Label ID="Label13" runat="server" Text="As On Date" />
    <telerik:RadDatePicker ID="AsOnDate" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="RadgridsupplierGrid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadgridsupplierGrid_NeedDataSource">
                <MasterTableView DataKeyNames="CST_CODE">
                    <Columns>
                        <telerik:GridTemplateColumn UniqueName="Check" AllowFiltering="false">
                            <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
</asp:Content>
