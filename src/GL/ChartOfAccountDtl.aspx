<%@ Page Title="Account" Language="C#" AutoEventWireup="true" CodeBehind="ChartOfAccountDtl.aspx.cs" Inherits="alroRex.GL.ChartOfAccountDtl" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Account</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Label ID="Message" runat="server" />
            <asp:HiddenField ID="level" runat="server" Value="1" />
            <asp:HiddenField ID="AccCodeMaster" runat="server" />
            <asp:Label ID="lblAccCode" runat="server" Text="Account Code" />
            <cc:CustomAspTextbox ID="txtAccCode" runat="server" />
            <ajaxToolkit:MaskedEditExtender ID="mskd" runat="server" TargetControlID="txtAccCode" Mask="99" />
            <cc:CustomButton ID="btnGenNext" runat="server" Text="Generate Next" OnClick="btnGenNext_Click" />
            <asp:Label ID="lblTitle" runat="server" Text="Title" />
            <asp:TextBox ID="txtTitle" runat="server" />
            <asp:Panel ID="pnlDetail" runat="server">
                <asp:RadioButton ID="rdoGroup" runat="server" GroupName="Type" Text="Group" Checked="true" />
                <asp:RadioButton ID="rdoDetail" runat="server" GroupName="Type" Text="Detail" />
                <asp:RadioButton ID="rdoAsset" runat="server" GroupName="Nature" Text="Asset" />
                <asp:RadioButton ID="rdoExpense" runat="server" GroupName="Nature" Text="Expense" />
                <asp:RadioButton ID="rdoLiability" runat="server" GroupName="Nature" Text="Liability" />
                <asp:RadioButton ID="rdoEquity" runat="server" GroupName="Nature" Text="Equity" />
                <asp:RadioButton ID="rdoIncome" runat="server" GroupName="Nature" Text="Income" />
                <asp:RadioButton ID="rdoNone" runat="server" GroupName="Nature" Text="None" Checked="true" />
                <asp:RadioButton ID="rdoAcReceivable" runat="server" GroupName="AccType" Text="Receivable" />
                <asp:RadioButton ID="rdoAcPayable" runat="server" GroupName="AccType" Text="Payable" />
                <asp:RadioButton ID="rdoBankAc" runat="server" GroupName="AccType" Text="Bank" />
                <asp:RadioButton ID="rdoNormal" runat="server" GroupName="AccType" Text="Normal" Checked="true" />
                <asp:CheckBox ID="ChkOpenItem" runat="server" Text="Open Item" />
                <asp:CheckBox ID="ChkActiveItem" runat="server" Text="Active" Checked="true" />
                <asp:CheckBox ID="ChkAllowNegBalance" runat="server" Text="Allow Negative Balance" />
                <asp:Label ID="lblCreditDays" runat="server" Text="Credit Days" />
                <asp:TextBox ID="txtCreditDays" runat="server" />
                <cc:CustomAspDropDownList ID="ddlCostCenter" runat="server" />
                <cc:CustomAspDropDownList ID="ddlLinkWith" runat="server" />
                <cc:CustomAspDropDownList ID="ddlRateFcType" runat="server" />
                <asp:CheckBox ID="ChkCalGainLoss" runat="server" Text="Calculate Gain/Loss" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
