<%@ Page Title="Recurring Entries Setup" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="RecurringEntrySetup.cs" Inherits="alroRex.Process.RecurringEntrySetup" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="lblstatus" runat="server" />
    <asp:HiddenField ID="Vchr_num" runat="server" />
    <asp:DropDownList ID="ddlVchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVchType_SelectedIndexChanged" />
    <asp:UpdatePanel ID="vchr_updt" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="grd_Vchrs" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="grd_Vchrs_NeedDataSource" OnItemDataBound="grd_Vchrs_ItemDataBound">
                <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="VM_NO">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VM_NO" UniqueName="VM_NO" HeaderText="Voucher No." />
                        <telerik:GridBoundColumn DataField="VM_DT" UniqueName="VM_DT" HeaderText="Date" DataFormatString="{0:dd-MMM-yyyy}" />
                        <telerik:GridBoundColumn DataField="VM_DESC" UniqueName="VM_DESC" HeaderText="Narration" />
                        <telerik:GridTemplateColumn UniqueName="VERIFIED" HeaderText="Verified">
                            <ItemTemplate>
                                <asp:Label ID="lblVerified" runat="server" Text='<%# Eval("VERIFIED") %>' Visible="false" />
                                <asp:Image ID="ver_tick" runat="server" Visible="false" AlternateText="Yes" />
                                <asp:Image ID="ver_cross" runat="server" Visible="false" AlternateText="No" />
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="POSTED" HeaderText="Posted">
                            <ItemTemplate>
                                <asp:Label ID="lblPosted" runat="server" Text='<%# Eval("POSTED") %>' Visible="false" />
                                <asp:Image ID="img_tick" runat="server" Visible="false" AlternateText="Yes" />
                                <asp:Image ID="img_cross" runat="server" Visible="false" AlternateText="No" />
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
    <cc:CustomButton ID="NextBtn" runat="server" Text="&gt;&gt;" OnClick="Nextbtn_Click" />
    <cc:CustomButton ID="PrevBtn" runat="server" Text="&lt;&lt;" OnClick="PrevBtn_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="RecGrid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RecGrid_NeedDataSource" OnItemDataBound="RecGrid_ItemDataBound">
                <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="REC_VCHRNO,REC_VCHR_TYPE,REC_YEAR,REC_PERIOD,REC_STARTYEAR,REC_STARTPERIOD,REC_PERIOD_DAY,REC_PROCESSED,REC_REVERSE,REC_ACTIVE,REC_RECURRENCE,REC_CREATEDWHEN,REC_MODIFIEDWHEN">
                    <Columns>
                        <telerik:GridBoundColumn DataField="REC_VCHRNO" UniqueName="REC_VCHRNO" HeaderText="Voucher No." />
                        <telerik:GridTemplateColumn UniqueName="REC_PERIOD" HeaderText="Period">
                            <ItemTemplate><asp:Label ID="lblPerName" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_STARTYEAR" HeaderText="Start Year">
                            <ItemTemplate><asp:DropDownList ID="ddlDisYear" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_STARTPERIOD" HeaderText="Start Period">
                            <ItemTemplate><asp:DropDownList ID="ddlDisPeriod" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_PERIOD_DAY" HeaderText="Day">
                            <ItemTemplate><asp:Label ID="lblPerDay" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_RECURRENCE" HeaderText="Recurrence">
                            <ItemTemplate>
                                <asp:DropDownList ID="ddlRecurring" runat="server">
                                    <asp:ListItem Value="0" Text="Monthly" />
                                    <asp:ListItem Value="1" Text="Yearly" />
                                </asp:DropDownList>
                            </ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_REVERSE" HeaderText="Reverse">
                            <ItemTemplate><asp:CheckBox ID="CBReverse" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_PROCESSED" HeaderText="Processed">
                            <ItemTemplate><asp:CheckBox ID="CBProcessed" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                        <telerik:GridTemplateColumn UniqueName="REC_ACTIVE" HeaderText="Active">
                            <ItemTemplate><asp:CheckBox ID="CBACTIVE" runat="server" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
