<%@ Page Title="Cost Centre" Language="C#" AutoEventWireup="true" CodeBehind="../CostCenterdtl.aspx.cs" Inherits="alroRex.CostCenterdtl" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cost Centre</title>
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
            <asp:Panel ID="pnlDetail" runat="server">
                <asp:Label ID="lblCode" runat="server" Text="Cost Centre Code" />
                <cc:CustomAspTextbox ID="txtAccCode" runat="server" />
                <ajaxToolkit:MaskedEditExtender ID="mskd" runat="server" TargetControlID="txtAccCode" Mask="99" />
                <cc:CustomButton ID="btnGenNext" runat="server" Text="Generate Next" OnClick="btnGenNext_Click" />
                <asp:Label ID="lblTitle" runat="server" Text="Description" />
                <cc:CustomAspTextbox ID="txtTitle" runat="server" />
                <cc:CustomAspRadioBtn ID="RadioButton1" runat="server" GroupName="cc_type" Text="Group" Checked="true" />
                <cc:CustomAspRadioBtn ID="RadioButton2" runat="server" GroupName="cc_type" Text="Detail" />
                <cc:CustomAspDropDownList ID="CustomAspDropDownList1" runat="server" />
                <cc:CustomAspCheckBox ID="CustomAspCheckBox1" runat="server" Text="Active" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
