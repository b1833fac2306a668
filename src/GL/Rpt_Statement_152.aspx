<%@ Page Title="General Ledger" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Rpt_Statement_152.aspx.cs" Inherits="alroRex.GL.Statement_152" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <asp:Panel ID="pnlDoPymnt" runat="server">
        <asp:Label ID="from" runat="server" Text="From" />
        <telerik:RadDatePicker ID="fromDate" runat="server" />
        <asp:Label ID="to" runat="server" Text="To" />
        <telerik:RadDatePicker ID="toDate" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlReport" runat="server">
        <asp:RadioButtonList ID="rdoReport" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdoReport_OnSelectedIndexChanged">
            <asp:ListItem Value="0" Text="Detail" Selected="True" />
            <asp:ListItem Value="1" Text="Summary" />
        </asp:RadioButtonList>
    </asp:Panel>
    <asp:CheckBox ID="PrntPayee" runat="server" Text="Print payee" />
    <asp:CheckBox ID="IncldZero" runat="server" Text="Include zero amounts" />
    <asp:Label ID="DataEntrd" runat="server" Text="Data entered in" />
    <telerik:RadComboBox ID="ddl_CurrencyDE" runat="server" />
    <asp:Label ID="Crncy" runat="server" Text="Show in" />
    <telerik:RadComboBox ID="ddl_CurrencySR" runat="server" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="WTH_Grid" runat="server" AllowPaging="true" PageSize="50" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="WTH_Grid_NeedDataSource">
            <MasterTableView DataKeyNames="ST_CODE,ST_DESC">
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="Select" AllowFiltering="false">
                        <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleSelectedState" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="chkH" runat="server" AutoPostBack="true" OnCheckedChanged="ToggleRowSelection" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="ST_CODE" UniqueName="ST_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="ST_DESC" UniqueName="ST_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
</asp:Content>
