<%@ Page Title="Secondary COA List" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="SecChartOfAccountDtl.aspx.cs" Inherits="alroRex.GL.SecChartOfAccountDtl" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function HideLabel() { }
    </script>
    <div id="alert" runat="server" visible="false">
        <asp:Label ID="Message" runat="server" />
    </div>
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:HiddenField ID="seccoa_code" runat="server" />
    <asp:GridView ID="Seccoa_dtl" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnSelectedIndexChanged="Seccoa_dtl_SelectedIndexChanged" OnSelectedIndexChanging="Seccoa_dtl_SelectedIndexChanging" OnPageIndexChanging="Seccoa_dtl_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="SM_SECCOA_CODE" HeaderText="Code" />
            <asp:BoundField DataField="SM_TITLE" HeaderText="Title" />
            <asp:CommandField ShowSelectButton="true" SelectText="Select" />
        </Columns>
    </asp:GridView>
</asp:Content>
