<%@ Page Title="Recurring Entry Process" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Recrrument_Process.aspx.cs" Inherits="alroRex.Process.Recrrument_Process" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <uc:TopControl ID="TopControl" runat="server" />
    </telerik:RadAjaxPanel>
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <telerik:RadGrid ID="grd" runat="server" AutoGenerateColumns="false">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="REC_VCHR_TYPE" UniqueName="REC_VCHR_TYPE" HeaderText="Voucher Type" />
                    <telerik:GridBoundColumn DataField="REC_YEAR" UniqueName="REC_YEAR" HeaderText="Year" />
                    <telerik:GridBoundColumn DataField="REC_PERIOD" UniqueName="REC_PERIOD" HeaderText="Period" />
                    <telerik:GridBoundColumn DataField="REC_VCHRNO" UniqueName="REC_VCHRNO" HeaderText="Voucher No" />
                    <telerik:GridBoundColumn DataField="REC_STARTYEAR" UniqueName="REC_STARTYEAR" HeaderText="Start Year" />
                    <telerik:GridBoundColumn DataField="REC_STARTPERIOD" UniqueName="REC_STARTPERIOD" HeaderText="Start Period" />
                    <telerik:GridBoundColumn DataField="REC_PERIOD_DAY" UniqueName="REC_PERIOD_DAY" HeaderText="Day" />
                    <telerik:GridBoundColumn DataField="REC_REVERSE" UniqueName="REC_REVERSE" HeaderText="Reverse" />
                    <telerik:GridBoundColumn DataField="REC_RECURRENCE" UniqueName="REC_RECURRENCE" HeaderText="Recurrence" />
                    <telerik:GridBoundColumn DataField="REC_PROCESSED" UniqueName="REC_PROCESSED" HeaderText="Processed" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
</asp:Content>
