<%@ Page Title="Cost Centres" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ICostCenters.aspx.cs" Inherits="alroRex.GL.ICostCenters" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/ReportControl/CostCenters.ascx" TagPrefix="uc" TagName="CostCenters" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= AccountCode.ClientID %>').value = row.cells[0].innerText;
        }
    </script>
    <asp:HiddenField ID="AccountCode" runat="server" />
    <asp:HiddenField ID="SecTitle" runat="server" />
    <asp:HiddenField ID="AccCode" runat="server" />
    <asp:HiddenField ID="Description" runat="server" />
    <asp:HiddenField ID="isActive" runat="server" />
    <asp:HiddenField ID="hdn_Type" runat="server" />
    <asp:HiddenField ID="Company" runat="server" />
    <asp:HiddenField ID="level" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:HiddenField ID="rdoitem" runat="server" />
    <asp:UpdatePanel ID="topcotrnl_pnl" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <cc:CustomButton ID="Preview" runat="server" Text="Print" OnClientClick="return false;" />
            <asp:ImageButton ID="Export" runat="server" AlternateText="Export" OnClick="Export_Click" />
            <asp:ImageButton ID="Import" runat="server" AlternateText="Import" OnClick="Import_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="validmsg" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="conscenterupdatepnl" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AllowCustomPaging="true" AutoGenerateColumns="false"
                OnNeedDataSource="RadGrid1_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnPreRender="RadGrid1_PreRender">
                <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
                <MasterTableView DataKeyNames="CC_COSTCNTR_CODE,CC_TYPE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="CC_COSTCNTR_CODE_MASK" UniqueName="CC_COSTCNTR_CODE_MASK" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CC_DESC" UniqueName="CC_DESC" HeaderText="Description" />
                        <telerik:GridBoundColumn DataField="CC_LVL" UniqueName="CC_LVL" HeaderText="Level" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CC_TYPE" UniqueName="CC_TYPE" HeaderText="Type" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CC_ACTIVE_TAG" UniqueName="CC_ACTIVE_TAG" HeaderText="Active" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Panel ID="btn_pnl" runat="server">
                <telerik:RadButton ID="btn_genNext" runat="server" Text="Generate Next" OnClick="btn_genNext_Click" />
                <telerik:RadButton ID="btn_CopyAcc" runat="server" Text="Copy" OnClick="btn_CopyAcc_Click" />
                <telerik:RadButton ID="btn_genNextlvl" runat="server" Text="Next Level" OnClick="btn_genNextlvl_Click" />
            </asp:Panel>
            <asp:Panel ID="detailspnl" runat="server">
                <asp:Label ID="LblCode" runat="server" Text="Code" />
                <telerik:RadMaskedTextBox ID="RadMaskedTextBox1" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="Description" />
                <textarea id="TextArea1" runat="server"></textarea>
                <asp:RadioButton ID="rdoGroup" runat="server" GroupName="cc_type" Text="Group" />
                <asp:RadioButton ID="rdoDetail" runat="server" GroupName="cc_type" Text="Detail" />
                <asp:DropDownList ID="ddlCompany" runat="server" />
                <cc:CustomAspCheckBox ID="CustomAspCheckBox1" runat="server" Text="Active" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="Preview" PopupControlID="PanelAllocate" />
    <asp:Panel ID="PanelAllocate" runat="server" style="display:none">
        <asp:Label ID="coa" runat="server" Text="Print Cost Centres" />
        <uc:CostCenters ID="CostCenters" runat="server" />
        <asp:Button ID="Pdfbtnok" runat="server" Text="OK" OnClick="Pdfbtnok_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server" style="display:none">
        <asp:Label ID="ds" runat="server" Text="Export Cost Centres" />
        <uc:CostCenters ID="CostCenters1" runat="server" />
        <asp:Button ID="OkbtnExcel" runat="server" Text="OK" OnClick="OkbtnExcel_Click" />
        <asp:Button ID="cancelbtn" runat="server" Text="Cancel" OnClick="cancelbtn_Click" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="fileup" PopupControlID="PanelDefVchr" CancelControlID="cancel" />
    <asp:Panel ID="PanelDefVchr" runat="server" style="display:none">
        <asp:Label ID="fileup" runat="server" Text="Import Cost Centres" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
</asp:Content>
