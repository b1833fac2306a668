<%@ Page Title="Departments" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="i-Department.aspx.cs" Inherits="alroRex.GL.IDepartment" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A row click keeps the row's code for Edit and Delete.
        function RowClick(row, args) {
            document.getElementById('<%= dept_code.ClientID %>').value = row.cells[0].innerText;
        }
        function ClearValues() {
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="dept_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="Preview" runat="server" Text="Print" OnClick="PrintButton_Click" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:Label ID="asc" runat="server" Text="File" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="grd_dept" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
            AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="grd_dept_NeedDataSource">
            <ClientSettings>
                <Selecting AllowRowSelect="true" />
                <ClientEvents OnRowClick="RowClick" />
            </ClientSettings>
            <MasterTableView DataKeyNames="DEP_CODE">
                <Columns>
                    <telerik:GridBoundColumn DataField="DEP_CODE" UniqueName="DEP_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="DEP_DESC" UniqueName="DEP_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
        <asp:Label ID="lbl_Code" runat="server" Text="Code" />
        <asp:Label ID="Label3" runat="server" Text="*" />
        <telerik:RadTextBox ID="txtCode" runat="server" ReadOnly="true" />
        <asp:Label ID="Label1" runat="server" Text="*" />
        <asp:Label ID="Label2" runat="server" Text="Description" />
        <telerik:RadTextBox ID="txtDescription" runat="server" MaxLength="200" />
        <asp:Label ID="lbl_costcntr" runat="server" Text="Account" />
        <asp:Label ID="Label20" runat="server" Text="*" />
        <uc:ChartOfAccountCheckList ID="ddlAccountCode" runat="server" />
        <asp:Label ID="Label6" runat="server" Text="Cost centre" />
        <asp:Label ID="Label7" runat="server" Text="*" />
        <uc:CostOfCenterCheckList ID="ddlCostCenter" runat="server" />
        <asp:Label ID="Segment" runat="server" Text="Active" />
        <asp:CheckBox ID="chkActive" runat="server" />
    </telerik:RadAjaxPanel>
</asp:Content>
