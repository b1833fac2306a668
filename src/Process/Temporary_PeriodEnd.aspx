<%@ Page Title="Year End" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Temporary_PeriodEnd.aspx.cs" Inherits="alroRex.Process.Temporary_PeriodEnd" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblAlert" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="OK" style="display:none" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:RadioButton ID="_rdoTemporaryEnd" runat="server" GroupName="YearClose" Text="Temporary Year End" OnCheckedChanged="RadioButton1_CheckedChanged" />
    <asp:RadioButton ID="_rdoPermanentEnd" runat="server" GroupName="YearClose" Text="Permanent Year End" OnCheckedChanged="RadioButton2_CheckedChanged" />
    <asp:CheckBox ID="chk_wht" runat="server" Text="Initialize Supplier WHT Limits" OnCheckedChanged="chk_wht_CheckedChanged" />
    <asp:Button ID="btn_start" runat="server" Text="Start" OnClick="btn_start_Click" />
    <asp:Panel ID="EndProcessPanel" runat="server">
        <asp:RadioButton ID="rdo_AllVouchers" runat="server" GroupName="Vouchers" Text="All Vouchers" Checked="true" />
        <asp:RadioButton ID="rdo_PostedVoucher" runat="server" GroupName="Vouchers" Text="Posted Vouchers" />
        <asp:CheckBox ID="chk_year_end_vouchr" runat="server" Text="Generate Year End Vouchers" />
        <asp:Button ID="btn_ok" runat="server" Text="OK" OnClick="btn_ok_Click" />
        <asp:Button ID="btn_cancel" runat="server" Text="Cancel" OnClick="btn_cancel_Click" />
    </asp:Panel>
    <asp:Panel ID="CalendarPanel" runat="server">
        <asp:Panel ID="Visable_Panel" runat="server">
            <asp:Label ID="curr" runat="server" Text="Year" />
            <asp:TextBox ID="current_year" runat="server" ReadOnly="true" />
            <asp:Label ID="number" runat="server" Text="Number of Periods" />
            <asp:TextBox ID="numberof_periods" runat="server" ReadOnly="true" />
            <asp:Label ID="yearformate" runat="server" Text="Year Format" />
            <asp:TextBox ID="yearformat" runat="server" ReadOnly="true" />
        </asp:Panel>
        <asp:GridView ID="grd_calender" runat="server" AutoGenerateColumns="false" OnDataBound="grd_calender_DataBound" OnRowCommand="grd_calender_RowCommand">
            <Columns>
                <asp:BoundField DataField="CL_PER" HeaderText="Period" />
                <asp:BoundField DataField="CL_TITLE" HeaderText="Title" />
                <asp:BoundField DataField="CL_ST_DT" HeaderText="Start Date" />
                <asp:BoundField DataField="CL_END_DT" HeaderText="End Date" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:LinkButton ID="LinkButton1" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="ModalPopUp" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlPopup" CancelControlID="btnHide" />
    <asp:Panel ID="pnlPopup" runat="server" style="display:none">
        Calendar has been generated. Generate the year end vouchers?
        <asp:Button ID="Ok" runat="server" Text="OK" OnClick="OkPop_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" OnClick="cancel_Click" />
        <asp:Button ID="btnHide" runat="server" Text="Close" />
    </asp:Panel>
</asp:Content>
