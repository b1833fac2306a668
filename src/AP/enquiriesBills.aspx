<%@ Page Title="Bills Enquiry" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="enquiriesBills.aspx.cs" Inherits="alroRex.AP.enquiriesBills" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="lblstatus" runat="server" />
    <table>
        <tr>
            <td>Date From</td>
            <td><telerik:RadDatePicker ID="rdpDateFrom" runat="server" /></td>
            <td>Date To</td>
            <td><telerik:RadDatePicker ID="rdpDateTo" runat="server" /></td>
        </tr>
        <tr>
            <td>Verified</td>
            <td>
                <asp:DropDownList ID="dropFilterVerifi" runat="server">
                    <asp:ListItem Value="2" Text="All" />
                    <asp:ListItem Value="1" Text="Verified" />
                    <asp:ListItem Value="0" Text="Unverified" />
                </asp:DropDownList>
            </td>
            <td>Posted</td>
            <td>
                <asp:DropDownList ID="dropFilterPost" runat="server">
                    <asp:ListItem Value="2" Text="All" />
                    <asp:ListItem Value="1" Text="Posted" />
                    <asp:ListItem Value="0" Text="Unposted" />
                </asp:DropDownList>
            </td>
        </tr>
    </table>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <telerik:RadGrid ID="grd_listing" runat="server" AutoGenerateColumns="false"
                    OnNeedDataSource="grd_listing_NeedDataSource" OnItemDataBound="grd_listing_ItemDataBound">
                    <MasterTableView DataKeyNames="BM_NO">
                        <Columns>
                            <telerik:GridBoundColumn DataField="BM_NO" UniqueName="BM_NO" HeaderText="Bill No" />
                            <telerik:GridBoundColumn DataField="BM_DT" UniqueName="BM_DT" HeaderText="Date" />
                            <telerik:GridBoundColumn DataField="BM_SUPP_CODE" UniqueName="BM_SUPP_CODE" HeaderText="Supplier" />
                            <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="BM_SUPP_INV" UniqueName="BM_SUPP_INV" HeaderText="Invoice" />
                            <telerik:GridBoundColumn DataField="BM_AMOUNT" UniqueName="BM_AMOUNT" HeaderText="Amount" />
                            <telerik:GridBoundColumn DataField="PAYDTL_CHQAMT" UniqueName="PAYDTL_CHQAMT" HeaderText="Paid" />
                            <telerik:GridBoundColumn DataField="PAY_DT" UniqueName="PAY_DT" HeaderText="Payment Date" />
                            <telerik:GridBoundColumn DataField="DIFF" UniqueName="DIFF" HeaderText="Balance" />
                            <telerik:GridBoundColumn DataField="BM_VER_TAG" UniqueName="BM_VER_TAG" HeaderText="Verified" />
                            <telerik:GridBoundColumn DataField="BM_PST_TAG" UniqueName="BM_PST_TAG" HeaderText="Posted" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </telerik:RadAjaxPanel>
</asp:Content>
