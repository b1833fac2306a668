<%@ Page Title="Closed Dates" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ClosedDates.aspx.cs" Inherits="alroRex.Process.ClosedDates" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Export" OnClick="Export_Click" />
    <asp:ImageButton ID="Import" runat="server" AlternateText="Import" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="importpopup" runat="server" TargetControlID="Import" PopupControlID="PanelDefVchr" CancelControlID="Button1" />
    <asp:Panel ID="PanelDefVchr" runat="server">
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="Button1" runat="server" Text="Cancel" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender" runat="server" TargetControlID="PrintButton" PopupControlID="PanelAllocate" CancelControlID="cancel" />
    <asp:Panel ID="PanelAllocate" runat="server">
        <asp:Label ID="sf" runat="server" Text="Print Closed Dates" />
        <asp:UpdatePanel ID="BtnPanel" runat="server">
            <ContentTemplate>
                <asp:CheckBox ID="PopDateCheckBox" runat="server" Text="All Dates" Checked="true" AutoPostBack="true" OnCheckedChanged="PopDateCheckBox_CheckedChanged" />
                <asp:Label ID="Label2" runat="server" Text="From" />
                <asp:TextBox ID="PopDateFrom" runat="server" />
                <ajaxToolkit:CalendarExtender ID="Calendar1" runat="server" TargetControlID="PopDateFrom" Format="dd/MMM/yyyy" />
                <asp:Label ID="Label4" runat="server" Text="To" />
                <asp:TextBox ID="PopDateTo" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="PopDateTo" Format="dd/MMM/yyyy" />
                <asp:RadioButtonList ID="RBLock" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1" Text="Locked" />
                    <asp:ListItem Value="0" Text="Unlocked" />
                    <asp:ListItem Value="2" Text="All" Selected="True" />
                </asp:RadioButtonList>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="Print" runat="server" Text="Print" OnClick="Print_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Label ID="Label1" runat="server" Text="From Date" />
    <telerik:RadDatePicker ID="FromDate" runat="server" />
    <asp:Label ID="Label3" runat="server" Text="To Date" />
    <telerik:RadDatePicker ID="ToDate" runat="server" />
    <asp:Button ID="Insert" runat="server" Text="Insert" OnClick="Insert_Click" />
    <asp:Button ID="LockButton" runat="server" Text="Lock All" OnClick="LockButton_Click" />
    <asp:Button ID="PrintButton" runat="server" Text="Print" />
    <asp:UpdatePanel ID="UpdatePanel" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="CloseDateGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="CloseDateGrid_NeedDataSource" OnItemDataBound="CloseDateGrid_ItemDataBound" OnItemCommand="CloseDateGrid_ItemCommand">
                <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="CD_DATE,CD_REMARKS,CD_LOCK,RowStatus,RowIndex">
                    <Columns>
                        <telerik:GridBoundColumn DataField="RowIndex" UniqueName="RowIndex" HeaderText="Sr." />
                        <telerik:GridTemplateColumn UniqueName="CD_DATE" HeaderText="Date">
                            <ItemTemplate>
                                <telerik:RadDatePicker ID="Datepicker" runat="server" AutoPostBack="true" OnSelectedDateChanged="Datepicker_SelectedDateChanged" />
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="CD_REMARKS" HeaderText="Remarks">
                            <ItemTemplate>
                                <asp:TextBox ID="TBRemarks" runat="server" AutoPostBack="true" OnTextChanged="TBRemarks_TextChanged" />
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="CD_LOCK" HeaderText="Lock">
                            <ItemTemplate>
                                <asp:CheckBox ID="CBLock" runat="server" AutoPostBack="true" OnCheckedChanged="CBLock_CheckedChanged" />
                                <asp:CheckBox ID="CheckBox1" runat="server" Visible="false" />
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
