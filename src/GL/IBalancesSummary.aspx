<%@ Page Title="Balance Summary" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IBalancesSummary.aspx.cs" Inherits="alroRex.GL.IBalancesSummary" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Label ID="lblMessage" runat="server" />
    <div>
        Date <telerik:RadDatePicker ID="Dates" runat="server" />
        Currency <asp:DropDownList ID="ddl_Currency" runat="server" />
        <asp:RadioButtonList ID="Post" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="1" Text="Posted" />
            <asp:ListItem Value="0" Text="Unposted" />
            <asp:ListItem Value="2" Text="Both" Selected="True" />
        </asp:RadioButtonList>
        <asp:Button ID="FetchButton" runat="server" Text="Fetch" OnClick="FetchButton_Click" />
    </div>
    <telerik:RadGrid ID="BalanceGrid" runat="server" AllowPaging="true" PageSize="50" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="BalanceGrid_NeedDataSource">
        <MasterTableView>
            <Columns>
                <telerik:GridBoundColumn DataField="VD_ACC_CODE" UniqueName="VD_ACC_CODE" HeaderText="Account" />
                <telerik:GridBoundColumn DataField="CA_TITLE" UniqueName="CA_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="DEBIT" UniqueName="DEBIT" HeaderText="Debit" DataFormatString="{0:N2}" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="CREDIT" UniqueName="CREDIT" HeaderText="Credit" DataFormatString="{0:N2}" AllowFiltering="false" />
                <telerik:GridBoundColumn DataField="BALANCE" UniqueName="BALANCE" HeaderText="Balance" DataFormatString="{0:N2}" AllowFiltering="false" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
</asp:Content>
