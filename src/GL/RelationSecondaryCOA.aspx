<%@ Page Title="Secondary COA Relation" Language="C#" AutoEventWireup="true" CodeBehind="RelationSecondaryCOA.aspx.cs" Inherits="alroRex.GL.RelationSecondaryCOA" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Secondary COA Relation</title>
</head>
<body>
    <script type="text/javascript">
        function ShowAccount() {
            var code = document.getElementById('<%= txtAccCode.ClientID %>').value;
            var title = document.getElementById('<%= txtTitle.ClientID %>').value;
            location.search = '?AccountCode=' + encodeURIComponent(code) + '&AccountTitle=' + encodeURIComponent(title);
            return false;
        }
    </script>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="lbl_Code" runat="server" Text="Account Code" />
    <telerik:RadMaskedTextBox ID="txtAccCode" runat="server" />
    <asp:Label ID="lbl_Title" runat="server" Text="Title" />
    <telerik:RadTextBox ID="txtTitle" runat="server" />
    <input type="button" value="Show" onclick="return ShowAccount();" />
    <asp:Label ID="Label1" runat="server" Text="Secondary Chart" />
    <telerik:RadComboBox ID="ddlSecondaryMaster" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSecondaryMaster_SelectedIndexChanged" />
    <asp:Label ID="Label2" runat="server" Text="Secondary Account" />
    <telerik:RadComboBox ID="ddlSecondaryDetail" runat="server" />
    <telerik:RadButton ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <telerik:RadGrid ID="GridRelation" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridRelation_NeedDataSource" OnItemCommand="GridRelation_ItemCommand">
        <MasterTableView DataKeyNames="SECDTL_CODE">
            <Columns>
                <telerik:GridBoundColumn DataField="COA_CODE" UniqueName="COA_CODE" HeaderText="Account Code" />
                <telerik:GridBoundColumn DataField="SEC_CODE" UniqueName="SEC_CODE" HeaderText="Secondary Chart" />
                <telerik:GridBoundColumn DataField="SEC_TITLE" UniqueName="SEC_TITLE" HeaderText="Title" />
                <telerik:GridBoundColumn DataField="SECDTL_CODE" UniqueName="SECDTL_CODE" HeaderText="Secondary Account" />
                <telerik:GridButtonColumn CommandName="DeleteRelation" Text="Remove" UniqueName="DeleteRelation" />
            </Columns>
        </MasterTableView>
    </telerik:RadGrid>
    <telerik:RadButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</form>
</body>
</html>
