<%@ Page Title="Analysis 2" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Analysis2.aspx.cs" Inherits="alroRex.GL.Analysis2" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code and shows its fields; Edit and Delete work on it.
        function RowClick(row, args) {
            var cells = row.cells;
            document.getElementById('<%= analysis2_code.ClientID %>').value = cells[0].innerText;
            document.getElementById('<%= analys2_code.ClientID %>').value = cells[0].innerText;
            document.getElementById('<%= analys2_desc.ClientID %>').value = cells[1].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="analysis2_code" runat="server" />
    <asp:HiddenField ID="analy2_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="Preview" runat="server" Text="Print" OnClick="PrintButton_Click" />
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="grd_analy2" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_analy2_NeedDataSource">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="AN2_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="AN2_CODE" UniqueName="AN2_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="AN2_DESC" UniqueName="AN2_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <telerik:RadMaskedTextBox ID="analys2_code" runat="server" ReadOnly="true" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Description" />
        <telerik:RadTextBox ID="analys2_desc" runat="server" ReadOnly="true" MaxLength="200" />
        <asp:Label ID="Label4" runat="server" Text="Active" />
        <asp:CheckBox ID="analys2_actv" runat="server" Enabled="false" />
    </telerik:RadAjaxPanel>
</asp:Content>
