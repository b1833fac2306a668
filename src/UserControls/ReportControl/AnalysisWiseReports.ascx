<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AnalysisWiseReports.ascx.cs" Inherits="alroRex.UserControls.ReportControl.AnalysisWiseReports" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>
<asp:HiddenField ID="HF_AccCode_From" runat="server" />
<asp:HiddenField ID="HF_AccCode_To" runat="server" />
<asp:HiddenField ID="HF_ACCCodeFrom" runat="server" />
<asp:HiddenField ID="HF_ACCCodeTo" runat="server" />
<asp:HiddenField ID="HF_CCCode_From" runat="server" />
<asp:HiddenField ID="HF_CCCode_To" runat="server" />
<asp:HiddenField ID="HF_Ana1_From" runat="server" />
<asp:HiddenField ID="HF_Ana1_To" runat="server" />
<asp:HiddenField ID="HF_Ana2_From" runat="server" />
<asp:HiddenField ID="HF_Ana2_To" runat="server" />
<asp:HiddenField ID="HF_Ana3_From" runat="server" />
<asp:HiddenField ID="HF_Ana3_To" runat="server" />
<asp:HiddenField ID="HF_Ana4_From" runat="server" />
<asp:HiddenField ID="HF_Ana4_To" runat="server" />
<asp:HiddenField ID="HF_Ana5_From" runat="server" />
<asp:HiddenField ID="HF_Ana5_To" runat="server" />
<asp:Panel ID="PnlAcnt0" runat="server" GroupingText="Chart of Accounts">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="rdbAccCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbAccCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label8" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txtFrom_title" runat="server" AutoPostBack="true" OnTextChanged="txtFrom_title_TextChanged" />
            <asp:Label ID="Label9" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txtTo_title" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Analy1" runat="server" GroupingText="Analysis 1" Visible="false">
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Ana1RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana1_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom" runat="server" Text="From" />
            <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl" runat="server" />
            <asp:Label ID="lbl_To" runat="server" Text="To" />
            <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt__To" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Analy2" runat="server" GroupingText="Analysis 2" Visible="false">
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Ana2RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana2_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom2" runat="server" Text="From" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl2" runat="server" />
            <asp:Label ID="lbl_From2" runat="server" Text="To" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo2" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Analy3" runat="server" GroupingText="Analysis 3" Visible="false">
    <asp:UpdatePanel ID="UpdatePanel6" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Ana3RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana3_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom3" runat="server" Text="From" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl3" runat="server" />
            <asp:Label ID="lbl_From3" runat="server" Text="To" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo3" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Analy4" runat="server" GroupingText="Analysis 4" Visible="false">
    <asp:UpdatePanel ID="UpdatePanel7" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Ana4RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana4_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="__lblFrom4" runat="server" Text="From" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl4" runat="server" />
            <asp:Label ID="lbl_From4" runat="server" Text="To" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo4" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="Analy5" runat="server" GroupingText="Analysis 5" Visible="false">
    <asp:UpdatePanel ID="UpdatePanel8" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="Ana5RadioButtonList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="Ana5_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label7" runat="server" Text="From" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="RadTxtBtn_Ttl5" runat="server" />
            <asp:Label ID="lbl_From5" runat="server" Text="To" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
            <telerik:RadTextBox ID="RadTxt_TtlTo5" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:Panel ID="_CstCntr" runat="server" GroupingText="Cost Centre">
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="rdbCstCntr" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdbCstCntr_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="_lblFrom" runat="server" Text="From" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="txt_From_CC_Title" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="To" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <telerik:RadTextBox ID="txt_To_CC_Title" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:Label ID="Lable2" runat="server" Text="From Date" />
        <telerik:RadDatePicker ID="dt_from" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="To Date" />
        <telerik:RadDatePicker ID="dt_To" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel9" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblDataEntr" runat="server" Text="Data Entered in" />
        <asp:DropDownList ID="dll_Currency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dll_Currency_SelectedIndexChanged" />
        <asp:Label ID="lblShowReport" runat="server" Text="Report Showing in" />
        <asp:DropDownList ID="dll_Currency2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dll_Currency2_SelectedIndexChanged" />
    </ContentTemplate>
</asp:UpdatePanel>
<telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
    <asp:RadioButtonList ID="rdbShowAnaylisis" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Value="0" Text="Summary" Selected="True" />
        <asp:ListItem Value="1" Text="Detail" />
    </asp:RadioButtonList>
</telerik:RadAjaxPanel>
<asp:Panel ID="Panel1" runat="server">
    <asp:CheckBox ID="chkyearend" runat="server" Text="Include Year End Voucher" />
    <asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" />
</asp:Panel>
