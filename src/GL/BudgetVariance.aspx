<%@ Page Title="Budget Variance" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="BudgetVariance.aspx.cs" Inherits="alroRex.GL.BudgetVariance" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
        <Tabs>
            <telerik:RadTab Text="General" />
            <telerik:RadTab Text="Analysis" />
        </Tabs>
    </telerik:RadTabStrip>
    <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
        <telerik:RadPageView ID="RadPageViewGeneral" runat="server">
            <asp:RadioButtonList ID="RBAccCode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAccCode_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Accounts" Selected="True" />
                <asp:ListItem Value="1" Text="Account Range" />
            </asp:RadioButtonList>
            <asp:Label ID="LblFrom" runat="server" Text="From" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListFrom" runat="server" />
            <asp:Label ID="LabelTo" runat="server" Text="To" />
            <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckListTo" runat="server" />
            <asp:Label ID="lblLevelupto" runat="server" Text="Level Upto" />
            <telerik:RadNumericTextBox ID="LvlUpto" runat="server" Text="0" />
            <asp:CheckBox ID="CBActivityOnly" runat="server" Text="Accounts with activity only" />
            <asp:RadioButtonList ID="RbCCs" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbCCs_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All Cost Centres" Selected="True" />
                <asp:ListItem Value="1" Text="Cost Centre Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label4" runat="server" Text="From Cost Centre" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListFrom" runat="server" />
            <asp:Label ID="Label7" runat="server" Text="To Cost Centre" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckListTo" runat="server" />
            <asp:RadioButtonList ID="RbNature" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Asset" />
                <asp:ListItem Value="2" Text="Liability" />
                <asp:ListItem Value="3" Text="Income" />
                <asp:ListItem Value="4" Text="Expense" />
                <asp:ListItem Value="5" Text="Equity" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RbPeriod" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RbPeriod_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="Current Period" Selected="True" />
                <asp:ListItem Value="1" Text="Period Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label3" runat="server" Text="From Period" />
            <telerik:RadComboBox ID="ddl_PerFrom" runat="server" />
            <asp:Label ID="Label5" runat="server" Text="To Period" />
            <telerik:RadComboBox ID="ddl_PerTo" runat="server" />
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:Panel ID="P" runat="server">
                        <asp:CheckBox ID="selectquery1" runat="server" Text="Budget" AutoPostBack="true" OnCheckedChanged="selectquery1_CheckedChanged" />
                        <asp:CheckBox ID="selectquery2" runat="server" Text="Revised Budget" AutoPostBack="true" OnCheckedChanged="selectquery2_CheckedChanged" />
                        <asp:CheckBox ID="selectquery3" runat="server" Text="Cumulative Budget" AutoPostBack="true" OnCheckedChanged="selectquery3_CheckedChanged" />
                        <asp:CheckBox ID="selectquery4" runat="server" Text="Budget Variance" AutoPostBack="true" OnCheckedChanged="selectquery4_CheckedChanged" />
                        <asp:CheckBox ID="selectquery5" runat="server" Text="Actual" AutoPostBack="true" OnCheckedChanged="selectquery5_CheckedChanged" />
                        <asp:CheckBox ID="selectquery6" runat="server" Text="Cumulative Actual" AutoPostBack="true" OnCheckedChanged="selectquery6_CheckedChanged" />
                        <asp:CheckBox ID="selectquery7" runat="server" Text="Actual Variance" AutoPostBack="true" OnCheckedChanged="selectquery7_CheckedChanged" />
                    </asp:Panel>
                    <asp:Label ID="Label18" runat="server" Text="Column Sequence" />
                    <asp:TextBox ID="txtColSeq" runat="server" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </telerik:RadPageView>
        <telerik:RadPageView ID="RadPageViewAnalysis" runat="server">
            <asp:RadioButtonList ID="RBAnalysis" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAnalysis_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="lblFromAnalysis" runat="server" Text="From" />
            <uc:AnayalistCheckList ID="AnayalistCheckListFrom" runat="server" />
            <telerik:RadTextBox ID="ttileAnafrom" runat="server" />
            <asp:Label ID="lblToAnalysis" runat="server" Text="To" />
            <uc:AnayalistCheckList ID="AnayalistCheckListTo" runat="server" />
            <telerik:RadTextBox ID="ttileAnato" runat="server" />
            <asp:RadioButtonList ID="RBAna2" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAna2_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label10" runat="server" Text="From" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="titleAna2from" runat="server" />
            <asp:Label ID="Label11" runat="server" Text="To" />
            <uc:Anayalist2CheckList ID="Anayalist2CheckListTo" runat="server" />
            <telerik:RadTextBox ID="titleAna2to" runat="server" />
            <asp:RadioButtonList ID="RBAna3" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAna3_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label12" runat="server" Text="From" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="titleAna3from" runat="server" />
            <asp:Label ID="Label13" runat="server" Text="To" />
            <uc:Anayalist3CheckList ID="Anayalist3CheckListTo" runat="server" />
            <telerik:RadTextBox ID="titleAna3to" runat="server" />
            <asp:RadioButtonList ID="RBAna4" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAna4_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label14" runat="server" Text="From" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="titleAna4from" runat="server" />
            <asp:Label ID="Label15" runat="server" Text="To" />
            <uc:Anayalist4CheckList ID="Anayalist4CheckListTo" runat="server" />
            <telerik:RadTextBox ID="titleAna4to" runat="server" />
            <asp:RadioButtonList ID="RBAna5" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBAna5_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Range" />
            </asp:RadioButtonList>
            <asp:Label ID="Label16" runat="server" Text="From" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListFrom" runat="server" />
            <telerik:RadTextBox ID="titleAna5from" runat="server" />
            <asp:Label ID="Label17" runat="server" Text="To" />
            <uc:Anayalist5CheckList ID="Anayalist5CheckListTo" runat="server" />
            <telerik:RadTextBox ID="titleAna5to" runat="server" />
        </telerik:RadPageView>
    </telerik:RadMultiPage>
</asp:Content>
