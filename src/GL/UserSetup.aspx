<%@ Page Title="User Setup" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="UserSetup.aspx.cs" Inherits="alroRex.GL.UserSetup" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:ImageButton ID="Export" runat="server" AlternateText="Export" ImageUrl="~/Images/export.png" OnClick="Export_Click" />
    <asp:Panel ID="PanelDefVchr" runat="server" Visible="false">
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Upload" OnClick="UploadButton_Click" />
        <asp:Button ID="cancel" runat="server" Text="Cancel" />
    </asp:Panel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:HiddenField ID="USR_ID" runat="server" />
    <asp:HiddenField ID="HiddenUserId" runat="server" />
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <asp:HiddenField ID="User_ID" runat="server" />
        <asp:HiddenField ID="User_Name" runat="server" />
        <asp:HiddenField ID="Grp_Desc" runat="server" />
        <telerik:RadAjaxPanel ID="pnlList" runat="server">
            <telerik:RadGrid ID="GiUser" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                OnNeedDataSource="GiUser_NeedDataSource" OnSelectedIndexChanged="GiUser_SelectedIndexChanged1">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="USR_ID">
                    <Columns>
                        <telerik:GridBoundColumn DataField="USR_ID" UniqueName="USR_ID" HeaderText="User ID" />
                        <telerik:GridBoundColumn DataField="USR_NAME" UniqueName="USR_NAME" HeaderText="User Name" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </telerik:RadAjaxPanel>
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Ledger" />
            <telerik:RadTab Text="GL Periods" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <telerik:RadAjaxPanel ID="pnlDetail" runat="server">
            <table>
                <tr><td><asp:Label ID="Label4" runat="server" Text="General" /></td><td><asp:Label ID="Label11" runat="server" Text="" /> <asp:Label ID="Label12" runat="server" Text="" /></td></tr>
                <tr><td><asp:Label ID="Label1" runat="server" Text="User ID" /></td><td><telerik:RadTextBox ID="TitleUSR_ID" runat="server" /> <asp:CheckBox ID="CBActive" runat="server" Text="Active" /></td></tr>
                <tr><td><asp:Label ID="Label2" runat="server" Text="User Name" /></td><td><telerik:RadTextBox ID="titlename" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label3" runat="server" Text="Document Prefix" /></td><td><cc:CustomNumericAmountTxtBox ID="titlePrefix" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label5" runat="server" Text="User Group" /></td><td><asp:DropDownList ID="ddUserGrp" runat="server" OnSelectedIndexChanged="ddUserGrp_SelectedIndexChanged" /></td></tr>
                <tr><td><asp:Label ID="Label6" runat="server" Text="Lockout Time" /></td><td><telerik:RadNumericTextBox ID="NumericLockoutTime" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label7" runat="server" Text="Windows User ID" /></td><td><telerik:RadTextBox ID="titleWindow" runat="server" /> <asp:CheckBox ID="CBLinkUser" runat="server" Text="Link Windows User" AutoPostBack="true" OnCheckedChanged="CBLinkUser_CheckedChanged" /></td></tr>
                <tr><td><asp:Label ID="Label8" runat="server" Text="Email" /></td><td><telerik:RadTextBox ID="titleEmail" runat="server" /> <asp:RegularExpressionValidator ID="emailValidator" runat="server" ControlToValidate="titleEmail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Invalid email address" Display="Dynamic" /></td></tr>
                <tr><td><asp:Label ID="Label9" runat="server" Text="Mobile No" /></td><td><telerik:RadTextBox ID="titleMobileNo" runat="server" /> <asp:CheckBox ID="CBMinMax" runat="server" Text="Allow Max Rate" /></td></tr>
            </table>
            </telerik:RadAjaxPanel>
            <telerik:RadAjaxPanel ID="pnlPrivileges" runat="server">
            <table>
                <tr><td><asp:Label ID="Label14" runat="server" Text="Report User" /></td><td><telerik:RadTextBox ID="txtRptUser1" runat="server" /> <telerik:RadTextBox ID="txtRptUser2" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="CBGLImport" runat="server" Text="Allow GL Import" /> <asp:CheckBox ID="CBGlCode" runat="server" Text="Allow Item GL Code" /> <asp:CheckBox ID="CBCodeGeneration" runat="server" Text="Overwrite Auto Code" /> <asp:CheckBox ID="CBDataTransfer" runat="server" Text="Allow Data Transfer" /> <asp:CheckBox ID="CBCustomerSetup" runat="server" Text="Overwrite Customer Code" /> <asp:CheckBox ID="CBSupplierSetup" runat="server" Text="Overwrite Supplier Code" /></td></tr>
                <tr><td><asp:Label ID="Label16" runat="server" Text="HR Back Date Days" /></td><td><cc:CustomNumericAmountTxtBox ID="TxtLockDate" runat="server" /></td></tr>
                <tr><td colspan="2"><asp:CheckBox ID="chkPOSTDATE_CHQ" runat="server" Text="Post-dated Cheques" /> <asp:CheckBox ID="chkCROSS_CHQ" runat="server" Text="Crossed Cheques" /> <asp:CheckBox ID="chkSCMBILL_PAYTYPE" runat="server" Text="SCM Bill Payment" /> <asp:CheckBox ID="chkACPBILL_PAYTYPE" runat="server" Text="Payables Bill Payment" /> <asp:CheckBox ID="chkVENDOR_PAYTYPE" runat="server" Text="Vendor Payment" /> <asp:CheckBox ID="chkOTHER_PAYTYPE" runat="server" Text="Other Payment" /></td></tr>
            </table>
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageLedger" runat="server">
            <telerik:RadAjaxPanel ID="pnlDetail2" runat="server">
            <table>
                <tr><td><asp:Label ID="Label22" runat="server" Text="System Alert Time" /></td><td><telerik:RadNumericTextBox ID="txtAlerttime" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label23" runat="server" Text="Rights" /></td><td><asp:CheckBox ID="CBSitEAdmin" runat="server" Text="Site Admin" /> <asp:CheckBox ID="CBDateCheq" runat="server" Text="Post-dated Cheque" /> <asp:CheckBox ID="CBDBUser" runat="server" Text="Database User" /> <asp:CheckBox ID="CBClosedPer" runat="server" Text="Temporarily Closed Periods" /> <asp:CheckBox ID="CBClosDate" runat="server" Text="Bypass Closed Dates" /> <asp:CheckBox ID="CBOpenBal" runat="server" Text="Opening Balance of Unallowed Years" /></td></tr>
                <tr><td><asp:Label ID="Label24" runat="server" Text="Current Year" /></td><td><telerik:RadTextBox ID="txtCurYr" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label26" runat="server" Text="Year" /></td><td><asp:DropDownList ID="ddYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddYear_SelectedIndexChanged" /></td></tr>
                <tr><td><asp:Label ID="Label25" runat="server" Text="Current Period" /></td><td><telerik:RadTextBox ID="txtCurPer" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label27" runat="server" Text="Period" /></td><td><asp:DropDownList ID="ddPer" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label28" runat="server" Text="Department" /></td><td><asp:DropDownList ID="ddDepartment" runat="server" OnSelectedIndexChanged="ddDepartment_SelectedIndexChanged" /></td></tr>
                <tr><td><asp:Label ID="Label29" runat="server" Text="Designation" /></td><td><asp:DropDownList ID="ddDesignation" runat="server" OnSelectedIndexChanged="ddDesignation_SelectedIndexChanged" /></td></tr>
                <tr><td><asp:Label ID="Label30" runat="server" Text="Employee" /></td><td><asp:DropDownList ID="ddEmployee" runat="server" OnSelectedIndexChanged="ddEmployee_SelectedIndexChanged" /></td></tr>
                <tr><td><asp:Label ID="Label31" runat="server" Text="GL Report User" /></td><td><asp:DropDownList ID="ddGLReportUser" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label32" runat="server" Text="Bank Reconciliation" /></td><td><asp:DropDownList ID="ddBankRecon" runat="server" OnSelectedIndexChanged="ddBankRecon_SelectedIndexChanged"><asp:ListItem Value="00" Text="Select" /><asp:ListItem Value="0" Text="Not Allowed" /><asp:ListItem Value="1" Text="Allowed" /></asp:DropDownList></td></tr>
                <tr><td><asp:Label ID="Label10" runat="server" Text="Language" /></td><td><asp:DropDownList ID="ddLanguage" runat="server" OnSelectedIndexChanged="ddLanguage_SelectedIndexChanged"><asp:ListItem Value="00" Text="Select" /><asp:ListItem Value="0" Text="English" /><asp:ListItem Value="1" Text="Urdu" /></asp:DropDownList></td></tr>
            </table>
            </telerik:RadAjaxPanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageGL" runat="server">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <asp:HiddenField ID="Cl_year" runat="server" />
                    <asp:HiddenField ID="Cl_title" runat="server" />
                    <telerik:RadGrid ID="RadGLPeriod" runat="server" AutoGenerateColumns="false" OnNeedDataSource="RadGLPeriod_NeedDataSource">
                        <MasterTableView DataKeyNames="CL_TITLE,CL_YEAR,Allowed">
                            <Columns>
                                <telerik:GridBoundColumn DataField="CL_YEAR" UniqueName="CL_YEAR" HeaderText="Year" />
                                <telerik:GridBoundColumn DataField="CL_TITLE" UniqueName="CL_TITLE" HeaderText="Period" />
                                <telerik:GridTemplateColumn UniqueName="Allowed" HeaderText="Allowed">
                                    <ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </ContentTemplate>
            </asp:UpdatePanel>
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
