<%@ Page Title="Preference Report" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="PreferenceReport.aspx.cs" Inherits="alroRex.GL.PreferenceReport" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <telerik:RadAjaxPanel ID="pnlList" runat="server">
                <asp:HiddenField ID="HiddenField1" runat="server" />
                <asp:HiddenField ID="HiddenField2" runat="server" />
                <telerik:RadGrid ID="Preference" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true"
                    AutoGenerateColumns="false" OnNeedDataSource="Preference_NeedDataSource">
                    <ClientSettings>
                        <Selecting AllowRowSelect="true" />
                    </ClientSettings>
                    <MasterTableView DataKeyNames="PF_PRGCODE">
                        <Columns>
                            <telerik:GridBoundColumn DataField="PF_PRGCODE" UniqueName="PF_PRGCODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="PF_PRGDESC" UniqueName="PF_PRGDESC" HeaderText="Description" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </telerik:RadAjaxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="RBDate" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RBDate_SelectedIndexChanged">
                <asp:ListItem Value="0" Text="All" Selected="True" />
                <asp:ListItem Value="1" Text="Modified After" />
            </asp:RadioButtonList>
            <telerik:RadDatePicker ID="Modifydate" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
