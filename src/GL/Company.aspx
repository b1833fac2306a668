<%@ Page Title="Company" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="Company.aspx.cs" Inherits="alroRex.GL.Company" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="COA" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hdnCoCode" runat="server" />
    <asp:HiddenField ID="hdnSiteCode" runat="server" />
    <asp:UpdatePanel ID="TopPnl" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="validmsg" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
            <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
            <asp:Label ID="lblMessage" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="Mainpnl" runat="server">
        <ContentTemplate>
            <asp:Panel ID="gridpnl" runat="server">
                <telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="RadGrid1_SelectedIndexChanged" OnItemCommand="RadGrid1_ItemCommand">
                    <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                    <MasterTableView DataKeyNames="CI_CODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="CI_CODE" UniqueName="CI_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="CI_NAME" UniqueName="CI_NAME" HeaderText="Name" />
                            <telerik:GridBoundColumn DataField="CI_ADD" UniqueName="CI_ADD" HeaderText="Address" />
                            <telerik:GridBoundColumn DataField="CI_PHONE" UniqueName="CI_PHONE" HeaderText="Phone" />
                            <telerik:GridBoundColumn DataField="CI_EMAIL" UniqueName="CI_EMAIL" HeaderText="Email" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </asp:Panel>
            <asp:Panel ID="ajaxpnl" runat="server">
                <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0">
                    <Tabs>
                        <telerik:RadTab Text="General" PageViewID="RadPageView1" />
                        <telerik:RadTab Text="Accounts" PageViewID="RadPageView2" />
                        <telerik:RadTab Text="Other" PageViewID="RadPageView3" />
                    </Tabs>
                </telerik:RadTabStrip>
                <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                    <telerik:RadPageView ID="RadPageView1" runat="server">
                        <table>
                    <tr><td>Code *</td><td><asp:TextBox ID="_CI_CODE" runat="server" /></td></tr>
                    <tr><td>Name *</td><td><asp:DropDownList ID="CI_NAME" runat="server" /></td></tr>
                    <tr><td>City</td><td><asp:DropDownList ID="CI_CITY_CNT_CODE" runat="server" /></td></tr>
                    <tr><td>Phone</td><td><asp:TextBox ID="CI_PHONE" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="CI_PHONE" ErrorMessage="Invalid phone" ValidationExpression="[0-9 ()+-]*" /></td></tr>
                    <tr><td>Zone</td><td><asp:TextBox ID="CI_ZONE" runat="server" /></td></tr>
                    <tr><td>Profit and Loss Account</td><td><uc:COA ID="ChartOfAccountCheckList10" runat="server" /> <asp:TextBox ID="CI_PROFITLOSS_ACCOUNT_desc" runat="server" /></td></tr>
                    <tr><td>Fax</td><td><asp:TextBox ID="CI_FAX" runat="server" /></td></tr>
                    <tr><td>NTN</td><td><telerik:RadMaskedTextBox ID="CI_NTN" runat="server" /></td></tr>
                    <tr><td>Registration No.</td><td><telerik:RadMaskedTextBox ID="CI_CO_REG" runat="server" /></td></tr>
                    <tr><td>Sales Tax Reg. No.</td><td><telerik:RadMaskedTextBox ID="CI_SALESTAXREGNO" runat="server" /></td></tr>
                    <tr><td>Voucher Type</td><td><asp:DropDownList ID="CI_VT_CODE" runat="server" /></td></tr>
                    <tr><td>ISO</td><td><asp:TextBox ID="CI_ISO" runat="server" /></td></tr>
                    <tr><td>Address</td><td><asp:TextBox ID="CI_ADD" runat="server" /></td></tr>
                    <tr><td>Form of Business</td><td><asp:TextBox ID="CI_FORM_OF_BUSI" runat="server" /></td></tr>
                    <tr><td>Zip</td><td><asp:TextBox ID="CI_ZIP" runat="server" /></td></tr>
                    <tr><td>Circle</td><td><asp:TextBox ID="CI_CIRCLR" runat="server" /></td></tr>
                    <tr><td>Email</td><td><asp:TextBox ID="CI_EMAIL" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="CI_EMAIL" ErrorMessage="Invalid email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
                    <tr><td>Active</td><td><asp:CheckBox ID="CI_INACTIVE" runat="server" /></td></tr>
                        </table>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="RadPageView2" runat="server">
                <asp:Panel ID="curr1" runat="server" GroupingText="Currency">
                    Loss <uc:COA ID="_ChartOfAccountCheckList" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_DR1_DESC" runat="server" Enabled="false" /><br />
                    Gain <uc:COA ID="ChartOfAccountCheckList1" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_CR1_DESC" runat="server" Enabled="false" /><br />
                </asp:Panel>
                <asp:Panel ID="Panel1" runat="server" GroupingText="Currency">
                    Loss <uc:COA ID="ChartOfAccountCheckList2" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_DR2_DESC" runat="server" Enabled="false" /><br />
                    Gain <uc:COA ID="ChartOfAccountCheckList3" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_CR2_DESC" runat="server" Enabled="false" /><br />
                </asp:Panel>
                <asp:Panel ID="Panel2" runat="server" GroupingText="Currency">
                    Loss <uc:COA ID="ChartOfAccountCheckList4" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_DR3_DESC" runat="server" Enabled="false" /><br />
                    Gain <uc:COA ID="ChartOfAccountCheckList5" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_CR3_DESC" runat="server" Enabled="false" /><br />
                </asp:Panel>
                <asp:Panel ID="Panel3" runat="server" GroupingText="Currency">
                    Loss <uc:COA ID="ChartOfAccountCheckList6" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_DR4_DESC" runat="server" Enabled="false" /><br />
                    Gain <uc:COA ID="ChartOfAccountCheckList7" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_CR4_DESC" runat="server" Enabled="false" /><br />
                </asp:Panel>
                <asp:Panel ID="Panel4" runat="server" GroupingText="Currency">
                    Loss <uc:COA ID="ChartOfAccountCheckList8" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_DR5_DESC" runat="server" Enabled="false" /><br />
                    Gain <uc:COA ID="ChartOfAccountCheckList9" runat="server" /> <asp:TextBox ID="CI_GAINLOSS_CR5_DESC" runat="server" Enabled="false" /><br />
                </asp:Panel>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="RadPageView3" runat="server">
                        <asp:Panel ID="pnl1" runat="server" GroupingText="Web">
                            Website <asp:TextBox ID="CI_WEBSITE" runat="server" />
                        </asp:Panel>
                        <asp:Panel ID="pnl2" runat="server" GroupingText="Other Office">
                            Short Name <asp:TextBox ID="CI_SHORTNAME" runat="server" />
                            LTO Code <asp:TextBox ID="CI_LMTOCODE" runat="server" />
                            Address <asp:TextBox ID="CI_ADDRESS_OTHER" runat="server" />
                            LTO Name <asp:TextBox ID="CI_LMTONAME" runat="server" />
                            Email <asp:TextBox ID="CI_EMAIL_OTHER" runat="server" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="CI_EMAIL_OTHER" ErrorMessage="Invalid email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" />
                            Phone <asp:TextBox ID="CI_PHONE_OTHER" runat="server" />
                            Fax <asp:TextBox ID="CI_FAX_OTHER" runat="server" />
                        </asp:Panel>
                        <asp:Panel ID="pnl3" runat="server" GroupingText="Contact">
                            Person <asp:TextBox ID="CI_CONT_PERSON" runat="server" />
                            CNIC <telerik:RadMaskedTextBox ID="CI_CONT_CNIC" runat="server" />
                            Designation <asp:TextBox ID="CI_CONT_DESIG" runat="server" />
                        </asp:Panel>
                    </telerik:RadPageView>
                </telerik:RadMultiPage>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
