<%@ Page Title="Certificate Texts" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="TaxCertificate.aspx.cs" Inherits="alroRex.GL.TaxCertificate" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="Grids" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="grd_dOC" runat="server" AutoGenerateColumns="false" OnNeedDataSource="grd_dOC_NeedDataSource" OnSelectedIndexChanged="grd_dOC_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="DO_SER_NO,DO_DESC,DO_TEXT,DO_PRNDATE,DO_REF,DO_NAME,DO_DESIGNATION">
                    <Columns>
                        <telerik:GridBoundColumn DataField="DO_SER_NO" UniqueName="DO_SER_NO" HeaderText="Serial" />
                        <telerik:GridBoundColumn DataField="DO_DESC" UniqueName="DO_DESC" HeaderText="Description" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="Codelbl" runat="server" Text="Serial No" />
    <asp:TextBox ID="Codetb" runat="server" />
    <asp:Label ID="Deslbl" runat="server" Text="Description" />
    <asp:TextBox ID="Desctb" runat="server" />
    <asp:Label ID="Datelbl" runat="server" Text="Date" />
    <asp:TextBox ID="DateTb" runat="server" />
    <asp:Label ID="Reflbl" runat="server" Text="Reference" />
    <asp:TextBox ID="RefTb" runat="server" />
    <asp:Label ID="Bodylbl" runat="server" Text="Body" />
    <asp:TextBox ID="Bodytb" runat="server" TextMode="MultiLine" Rows="6" />
    <asp:Label ID="Namelb" runat="server" Text="Name" />
    <asp:TextBox ID="NameTb" runat="server" />
    <asp:Label ID="DesgLBl" runat="server" Text="Designation" />
    <asp:TextBox ID="Designationtb" runat="server" />
</asp:Content>
