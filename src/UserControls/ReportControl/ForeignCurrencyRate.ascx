<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ForeignCurrencyRate.ascx.cs" Inherits="alroRex.UserControls.ReportControl.ForeignCurrencyRate" %>
<asp:RadioButtonList ID="rdbPrint" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdbPrint_SelectedIndexChanged" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Text="List of currencies" Selected="True" />
    <asp:ListItem Value="1" Text="Period-wise rates" />
    <asp:ListItem Value="2" Text="Date-wise rates" />
</asp:RadioButtonList>
<asp:Label ID="lblFrCur" runat="server" Text="From currency" />
<asp:DropDownList ID="ddlFrCr1" runat="server" />
<asp:Label ID="lblToCur" runat="server" Text="To currency" />
<asp:DropDownList ID="ddlToCr1" runat="server" />
<asp:Label ID="lblFrYr" runat="server" Text="From year" />
<asp:DropDownList ID="ddlFrYr" runat="server" Enabled="false" />
<asp:Label ID="lblToYr" runat="server" Text="To year" />
<asp:DropDownList ID="ddlToYr" runat="server" Enabled="false" />
