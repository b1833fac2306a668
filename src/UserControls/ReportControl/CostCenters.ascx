<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CostCenters.ascx.cs" Inherits="alroRex.UserControls.ReportControl.CostCenters" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<asp:HiddenField ID="cc_frm_code" runat="server" />
<asp:HiddenField ID="cc_frm_title" runat="server" />
<asp:HiddenField ID="cc_to_code" runat="server" />
<asp:HiddenField ID="cc_to_title" runat="server" />
<asp:UpdatePanel ID="conscenterupdatepnl" runat="server">
    <ContentTemplate>
        <asp:RadioButtonList ID="RdbPrint" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RdbPrint_SelectedIndexChanged" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Range" />
        </asp:RadioButtonList>
        <asp:Label ID="Label1" runat="server" Text="From" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="To" />
        <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
        <asp:RadioButtonList ID="rdbStatus" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="2" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Active" />
            <asp:ListItem Value="0" Text="Inactive" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RdbSortBy" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="Code" Selected="True" />
            <asp:ListItem Value="1" Text="Description" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="rdbType" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Text="All" Selected="True" />
            <asp:ListItem Value="1" Text="Group" />
            <asp:ListItem Value="2" Text="Detail" />
        </asp:RadioButtonList>
        <asp:Label ID="lbllvl" runat="server" Text="Up to Level (0 = all)" />
        <telerik:RadNumericTextBox ID="Txt_UptoLevel" runat="server" Value="0" />
    </ContentTemplate>
</asp:UpdatePanel>
