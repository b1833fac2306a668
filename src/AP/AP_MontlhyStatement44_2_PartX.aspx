<%@ Page Title="Accounts Payable" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="AP_MontlhyStatement44_2_PartX.aspx.cs" Inherits="alroRex.AP.AP_MontlhyStatement44_2_PartX" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <cc:CustomButton ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:Label ID="LblFrom" runat="server" Text="From" />
    <telerik:RadDatePicker ID="RDPayDateFrom" runat="server" />
    <asp:Label ID="Label1" runat="server" Text="To" />
    <telerik:RadDatePicker ID="RDPayDateTo" runat="server" />
    <asp:Label ID="lblDataEntr" runat="server" Text="Data entered in" />
    <telerik:RadComboBox ID="ddl_Currency" runat="server" />
    <asp:Label ID="Label2" runat="server" Text="Show in" />
    <telerik:RadComboBox ID="ddl_Currency11" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="Export format" />
    <asp:DropDownList ID="ddl_Format" runat="server">
        <asp:ListItem Value="0" Text="Monthly statement" />
        <asp:ListItem Value="1" Text="Other than LTU" />
    </asp:DropDownList>
    <asp:CheckBox ID="CBPayee" runat="server" Text="Print Payee" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="SuppliyTypeGrid" runat="server" AllowPaging="true" PageSize="50" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="SuppliyTypeGrid_NeedDataSource">
            <MasterTableView DataKeyNames="ST_CODE,ST_DESC">
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                        <ItemTemplate><asp:CheckBox ID="chkH" runat="server" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ST_CODE" UniqueName="ST_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
</asp:Content>
