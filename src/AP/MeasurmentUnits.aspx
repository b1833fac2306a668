<%@ Page Title="Units of Measure" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="MeasurmentUnits.aspx.cs" Inherits="alroRex.AP.MeasurmentUnits" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <telerik:RadAjaxPanel ID="gridpnl" runat="server">
        <asp:HiddenField ID="MU_CODE" runat="server" />
        <telerik:RadGrid ID="MeasurmentUnit" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="MeasurmentUnit_NeedDataSource">
            <ClientSettings><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="MU_CODE,MU_DESC">
                <Columns>
                    <telerik:GridBoundColumn DataField="MU_CODE" UniqueName="MU_CODE" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="MU_DESC" UniqueName="MU_DESC" HeaderText="Description" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </telerik:RadAjaxPanel>
    <asp:Label ID="Label2" runat="server" Text="Units of Measure" />
    <asp:Label ID="Label11" runat="server" Text="Code" />
    <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="10" />
    <asp:Label ID="Label1" runat="server" Text="Description" />
    <telerik:RadTextBox ID="txtDescrip" runat="server" MaxLength="100" />
    <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
</asp:Content>
