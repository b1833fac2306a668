<%@ Page Title="Chart of Accounts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ChartOfAccount.aspx.cs" Inherits="alroRex.GL.ChartOfAccount" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Label ID="Message" runat="server" />
            <asp:HiddenField ID="AccCode" runat="server" />
            <asp:HiddenField ID="level" runat="server" />
            <asp:Panel ID="pnlList" runat="server">
                <asp:Label ID="lblSearch" runat="server" Text="Account Code" />
                <asp:TextBox ID="txtSearch" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="Search" />
                <asp:GridView ID="gv_COA" runat="server" AutoGenerateColumns="false" OnRowDataBound="gv_COA_RowDataBound" OnSelectedIndexChanging="gv_COA_SelectedIndexChanging">
                    <Columns>
                        <asp:BoundField DataField="CA_ACC_CODE" HeaderText="Code" />
                        <asp:BoundField DataField="CA_ACC_CODE" HeaderText="Account Code" />
                        <asp:BoundField DataField="CA_TITLE" HeaderText="Title" />
                        <asp:BoundField DataField="CA_TYPE" HeaderText="Type" />
                        <asp:BoundField DataField="CA_LVL" HeaderText="Level" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Select" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlDetail" runat="server">
                <asp:TextBox ID="txtAccCode" runat="server" />
                <ajaxToolkit:MaskedEditExtender ID="mskd" runat="server" TargetControlID="txtAccCode" Mask="99" />
                <asp:TextBox ID="txtTitle" runat="server" />
                <asp:RadioButton ID="rdoGroup" runat="server" GroupName="Type" Text="Group" />
                <asp:RadioButton ID="rdoDetail" runat="server" GroupName="Type" Text="Detail" />
                <asp:RadioButton ID="rdoAsset" runat="server" GroupName="Nature" Text="Asset" />
                <asp:RadioButton ID="rdoExpense" runat="server" GroupName="Nature" Text="Expense" />
                <asp:RadioButton ID="rdoLiability" runat="server" GroupName="Nature" Text="Liability" />
                <asp:RadioButton ID="rdoEquity" runat="server" GroupName="Nature" Text="Equity" />
                <asp:RadioButton ID="rdoIncome" runat="server" GroupName="Nature" Text="Income" />
                <asp:RadioButton ID="rdoNone" runat="server" GroupName="Nature" Text="None" />
                <asp:RadioButton ID="rdoAcReceivable" runat="server" GroupName="AccType" Text="Receivable" />
                <asp:RadioButton ID="rdoAcPayable" runat="server" GroupName="AccType" Text="Payable" />
                <asp:RadioButton ID="rdoBankAc" runat="server" GroupName="AccType" Text="Bank" />
                <asp:RadioButton ID="rdoNormal" runat="server" GroupName="AccType" Text="Normal" />
                <asp:CheckBox ID="ChkOpenItem" runat="server" Text="Open Item" />
                <asp:CheckBox ID="ChkActiveItem" runat="server" Text="Active" />
                <asp:CheckBox ID="ChkAllowNegBalance" runat="server" Text="Allow Negative Balance" />
                <asp:TextBox ID="txtCreditDays" runat="server" />
                <asp:DropDownList ID="ddlCostCenter" runat="server" />
                <asp:DropDownList ID="ddlLinkWith" runat="server" />
                <asp:DropDownList ID="ddlRateFcType" runat="server" />
                <asp:CheckBox ID="ChkCalGainLoss" runat="server" Text="Calculate Gain/Loss" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
