<%@ Page Title="Voucher Posting" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Voucher_Post.aspx.cs" Inherits="alroRex.Process.Voucher_Post" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // The voucher type of the clicked row is what the posting list is read for.
        function RadGrid3_RowClick(row, args) {
            document.getElementById('<%= VT_CODE_HIDDEN_FILED.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="VT_CODE_HIDDEN_FILED" runat="server" />
    <asp:UpdatePanel ID="updatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <asp:RadioButton ID="all_verifed_unverified_radio" runat="server" GroupName="verified" Text="All" AutoPostBack="true" OnCheckedChanged="all_verifed_unverified_radio_CheckedChanged" />
            <asp:RadioButton ID="verified_radio" runat="server" GroupName="verified" Text="Verified" AutoPostBack="true" OnCheckedChanged="verified_radio_CheckedChanged" />
            <asp:RadioButton ID="unverified_radio" runat="server" GroupName="verified" Text="Unverified" AutoPostBack="true" OnCheckedChanged="unverified_radio_CheckedChanged" />
            <asp:Button ID="viewall" runat="server" Text="View All" OnClick="viewall_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="main_pnl" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <telerik:RadGrid ID="RadGrid3" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnSelectedIndexChanged="RadGrid3_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RadGrid3_RowClick" /></ClientSettings>
                <MasterTableView DataKeyNames="VT_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Type" />
                        <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true">
                <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="VM_CO_CODE,VM_VCHR_TYPE,VM_YEAR,VM_PER,VM_NO,VM_SITE_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VM_VCHR_TYPE" UniqueName="VM_VCHR_TYPE" HeaderText="Type" />
                        <telerik:GridBoundColumn DataField="VM_NO" UniqueName="VM_NO" HeaderText="Voucher No" />
                        <telerik:GridBoundColumn DataField="VM_DT" UniqueName="VM_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
                        <telerik:GridBoundColumn DataField="VM_DESC" UniqueName="VM_DESC" HeaderText="Narration" />
                        <telerik:GridBoundColumn DataField="VM_VERIFIED" UniqueName="VM_VERIFIED" HeaderText="Verified" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
