<%@ Page Title="Cost Centre List" Language="C#" AutoEventWireup="true" CodeBehind="CostCenter.aspx.cs" Inherits="alroRex.GL.CostCenters" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cost Centre List</title>
</head>
<body>
<form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
    <telerik:RadSkinManager ID="RadSkinManager1" runat="server" />
    <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:Label ID="Message" runat="server" />
            <asp:HiddenField ID="AccCode" runat="server" />
            <asp:HiddenField ID="level" runat="server" />
            <asp:Panel ID="pnlList" runat="server">
                <asp:Label ID="lblSearch" runat="server" Text="Cost Centre Code" />
                <asp:TextBox ID="txtSearch" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="Search" />
                <asp:GridView ID="gv_COA" runat="server" AutoGenerateColumns="false" OnRowDataBound="gv_COA_RowDataBound" OnSelectedIndexChanging="gv_COA_SelectedIndexChanging">
                    <Columns>
                        <asp:BoundField DataField="CC_COSTCNTR_CODE" HeaderText="Code" />
                        <asp:BoundField DataField="CC_COSTCNTR_CODE" HeaderText="Cost Centre Code" />
                        <asp:BoundField DataField="CC_DESC" HeaderText="Description" />
                        <asp:BoundField DataField="CC_TYPE" HeaderText="Type" />
                        <asp:BoundField DataField="CC_LVL" HeaderText="Level" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Select" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Panel ID="pnlDetail" runat="server">
                <cc:CustomAspTextbox ID="txtAccCode" runat="server" />
                <ajaxToolkit:MaskedEditExtender ID="mskd" runat="server" TargetControlID="txtAccCode" Mask="99" />
                <cc:CustomButton ID="btnGenNext" runat="server" Text="Generate Next" OnClick="btnGenNext_Click" />
                <cc:CustomAspTextbox ID="txtTitle" runat="server" />
                <cc:CustomAspRadioBtn ID="RadioButton1" runat="server" GroupName="cc_type" Text="Group" />
                <cc:CustomAspRadioBtn ID="RadioButton2" runat="server" GroupName="cc_type" Text="Detail" />
                <cc:CustomAspTextbox ID="CustomAspTextbox1" runat="server" />
                <telerik:RadMaskedTextBox ID="RadMaskedTextBox4" runat="server" />
                <cc:CustomAspCheckBox ID="CustomAspCheckBox1" runat="server" Text="Active" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>
