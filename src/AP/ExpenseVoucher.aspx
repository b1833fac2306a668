<%@ Page Title="Tax Challan Receiving Status" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ExpenseVoucher.aspx.cs" Inherits="alroRex.AP.TaxChallanReceiving" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:HiddenField ID="cshbnk_code" runat="server" />
    <asp:HiddenField ID="co_code" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
    <asp:Label ID="lblMessage" runat="server" Text="" />
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="TaxChlnRcvng_Grid" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="TaxChlnRcvng_NeedDataSource">
            <MasterTableView DataKeyNames="BM_NO,BM_CO_CODE,BM_SITE_CODE,BM_YEAR,BM_PERIOD,BM_DT,BM_SUPP_CODE">
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="Received" HeaderText="Received" AllowFiltering="false">
                        <HeaderTemplate><asp:CheckBox ID="headerChkbox" runat="server" Enabled="false" AutoPostBack="true" OnCheckedChanged="ToggleSelectedState" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="chkH" runat="server" Enabled="false" Checked='<%# Eval("BM_TAX_CHLN_RECVD").ToString() == "1" %>' AutoPostBack="true" OnCheckedChanged="ToggleRowSelection" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="BM_NO" UniqueName="BM_NO" HeaderText="Bill" />
                    <telerik:GridBoundColumn DataField="BM_DT" UniqueName="BM_DT" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="BM_SUPP_CODE" UniqueName="BM_SUPP_CODE" HeaderText="Supplier" />
                    <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="BM_SUPP_INV" UniqueName="BM_SUPP_INV" HeaderText="Invoice" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="BD_SALESTAX_AMT" UniqueName="BD_SALESTAX_AMT" HeaderText="Sales Tax" DataFormatString="{0:N2}" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="BD_STSP_AMT" UniqueName="BD_STSP_AMT" HeaderText="Sales Tax Withheld" DataFormatString="{0:N2}" AllowFiltering="false" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
</asp:Content>
