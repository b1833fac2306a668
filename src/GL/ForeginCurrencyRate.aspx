<%@ Page Title="Currency Rates" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="ForeginCurrencyRate.aspx.cs" Inherits="alroRex.GL.IForeginCurrencyRate" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/ReportControl/ForeignCurrencyRate.ascx" TagPrefix="uc" TagName="ForeignCurrencyRate" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="AccCode" runat="server" />
    <asp:HiddenField ID="hField" runat="server" />
    <asp:HiddenField ID="CD_YEAR" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <asp:Button ID="ViewBtn" runat="server" Text="View" OnClick="ViewBtn_Click" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" />
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAllocate" runat="server" TargetControlID="btnPdf" PopupControlID="PanelAllocate1" />
    <asp:UpdatePanel ID="PanelAllocate1" runat="server">
        <ContentTemplate>
            <uc:ForeignCurrencyRate ID="ForeignCurrencyRate" runat="server" />
            <asp:Button ID="btnokPdf" runat="server" Text="Print" OnClick="btnokPdf_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="Panel1" runat="server">
        <uc:ForeignCurrencyRate ID="ForeignCurrencyRate1" runat="server" />
        <asp:Button ID="ButtonokExcel" runat="server" Text="Export" OnClick="ButtonokExcel_Click" />
        <asp:Button ID="Buttoncancel" runat="server" Text="Cancel" OnClick="Buttoncancel_Click" />
    </asp:Panel>
    <div>
        <asp:Image ID="imgerror" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
        <asp:Image ID="imgsuccess" runat="server" ImageUrl="~/Images/success.png" Visible="false" />
        <asp:Label ID="lblMessage" runat="server" />
    </div>
    <asp:UpdatePanel ID="pnlList1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlList" runat="server">
                <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AllowCustomPaging="true" PageSize="10"
                    AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource"
                    OnItemDataBound="RadGrid1_ItemDataBound" OnSelectedIndexChanged="RadGrid1_SelectedIndexChanged">
                    <ClientSettings EnablePostBackOnRowClick="true">
                        <Selecting AllowRowSelect="true" />
                    </ClientSettings>
                    <MasterTableView DataKeyNames="CR_CODE,CR_TITLE,CR_FRAC_NAME,CR_REP_CURRNO,CR_SYMBOL">
                        <Columns>
                            <telerik:GridBoundColumn DataField="CR_CODE" UniqueName="CR_CODE" HeaderText="Code" />
                            <telerik:GridBoundColumn DataField="CR_TITLE" UniqueName="CR_TITLE" HeaderText="Title" />
                            <telerik:GridBoundColumn DataField="CR_FRAC_NAME" UniqueName="CR_FRAC_NAME" HeaderText="Hundredth part" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="CR_REP_CURRNO" UniqueName="CR_REP_CURRNO" HeaderText="Rep. currency" AllowFiltering="false" />
                            <telerik:GridBoundColumn DataField="CR_SYMBOL" UniqueName="CR_SYMBOL" HeaderText="Symbol" AllowFiltering="false" />
                        </Columns>
                    </MasterTableView>
                </telerik:RadGrid>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:RadioButton ID="rdo_period" runat="server" GroupName="rate_base" Text="Period-wise" AutoPostBack="true" OnCheckedChanged="rdo_period_CheckedChanged" />
            <asp:RadioButton ID="rdo_date" runat="server" GroupName="rate_base" Text="Date-wise" AutoPostBack="true" OnCheckedChanged="rdo_date_CheckedChanged" />
            <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
                <Tabs>
                    <telerik:RadTab Text="Currencies" />
                    <telerik:RadTab Text="Period-wise rates" />
                    <telerik:RadTab Text="Date-wise rates" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="RadPageView1" runat="server">
                    <asp:Label ID="LblCode" runat="server" Text="Code" />
                    <cc:CustomAspTextbox ID="Txt_Code" runat="server" MaxLength="20" />
                    <asp:Label ID="Lbltitle" runat="server" Text="Title" />
                    <cc:CustomAspTextbox ID="Txt_description" runat="server" MaxLength="200" />
                    <asp:Label ID="Lblhundredthpart" runat="server" Text="Hundredth part" />
                    <cc:CustomAspTextbox ID="Txt_FRAC_NAME" runat="server" MaxLength="100" />
                    <asp:Label ID="LblRepCurrency" runat="server" Text="Rep. currency no." />
                    <telerik:RadNumericTextBox ID="Num_REP_CURRNO" runat="server" MinValue="1" MaxValue="5" />
                    <cc:CustomAspTextbox ID="Txt_REP_CURRNO" runat="server" Visible="false" />
                    <asp:Label ID="LblSymbol" runat="server" Text="Symbol" />
                    <cc:CustomAspTextbox ID="Txt_CR_SYMBOL" runat="server" MaxLength="20" />
                    <asp:HiddenField ID="AccountCode" runat="server" />
                    <asp:HiddenField ID="Hcurr1" runat="server" />
                    <asp:HiddenField ID="Hcurr2" runat="server" />
                    <asp:HiddenField ID="Hcurr3" runat="server" />
                    <asp:HiddenField ID="Hcurr4" runat="server" />
                    <asp:HiddenField ID="Hcurr5" runat="server" />
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView2" runat="server">
                    <telerik:RadGrid ID="RadGridCtype" runat="server" AutoGenerateColumns="false"
                        OnNeedDataSource="RadGridCtype_NeedDataSource" OnItemDataBound="RadGridCtype_ItemDataBound">
                        <MasterTableView DataKeyNames="CP_PER">
                            <Columns>
                                <telerik:GridTemplateColumn UniqueName="CP_PER" HeaderText="Period">
                                    <ItemTemplate>
                                        <asp:TextBox ID="CP_PER" runat="server" Text='<%# Eval("CP_PER") %>' ReadOnly="true" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency1" HeaderText="Currency 1">
                                                            <ItemTemplate>
                                                                <asp:TextBox ID="TXT_CURR1" runat="server" Text='<%# Eval("CP_EXCH_RATEREP1") %>' />
                                                            </ItemTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency2" HeaderText="Currency 2">
                                                            <ItemTemplate>
                                                                <asp:TextBox ID="TXT_CURR2" runat="server" Text='<%# Eval("CP_EXCH_RATEREP2") %>' />
                                                            </ItemTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency3" HeaderText="Currency 3">
                                                            <ItemTemplate>
                                                                <asp:TextBox ID="TXT_CURR3" runat="server" Text='<%# Eval("CP_EXCH_RATEREP3") %>' />
                                                            </ItemTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency4" HeaderText="Currency 4">
                                                            <ItemTemplate>
                                                                <asp:TextBox ID="TXT_CURR4" runat="server" Text='<%# Eval("CP_EXCH_RATEREP4") %>' />
                                                            </ItemTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency5" HeaderText="Currency 5">
                                                            <ItemTemplate>
                                                                <asp:TextBox ID="TXT_CURR5" runat="server" Text='<%# Eval("CP_EXCH_RATEREP5") %>' />
                                                            </ItemTemplate>
                                                        </telerik:GridTemplateColumn>
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadPageView>
                <telerik:RadPageView ID="RadPageView3" runat="server">
                    <asp:Label ID="Lblfcratetype" runat="server" Text="Rate type" />
                    <asp:DropDownList ID="ddlForeignCurr" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlForeignCurr_SelectedIndexChanged1" />
                    <asp:FileUpload ID="FileUpload1" runat="server" />
                    <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
                    <telerik:RadGrid ID="RadGridDateWise" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                        OnNeedDataSource="RadGridDateWise_NeedDataSource" OnItemDataBound="RadGridDateWise_ItemDataBound" OnItemCommand="RadGridDateWise_ItemCommand">
                        <MasterTableView DataKeyNames="CD_DATE" ShowFooter="true">
                            <Columns>
                                <telerik:GridTemplateColumn UniqueName="CD_DATE" HeaderText="Date">
                                    <ItemTemplate>
                                        <asp:Label ID="lblDate" runat="server" Text='<%# Eval("CD_DATE", "{0:dd-MMM-yyyy}") %>' />
                                        <telerik:RadTextBox ID="TXT_date" runat="server" Text='<%# Eval("CD_DATE", "{0:dd-MMM-yyyy}") %>' Visible="false" />
                                    </ItemTemplate>
                                    <FooterTemplate>
                                        <telerik:RadDatePicker ID="rdpAddDate" runat="server" />
                                        <telerik:RadTextBox ID="TXT_date" runat="server" Visible="false" />
                                    </FooterTemplate>
                                </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency1" HeaderText="Currency 1">
                                                            <ItemTemplate>
                                                                <asp:Label ID="lblCURR1" runat="server" Text='<%# Eval("CD_EXCH_RATEREP1") %>' Visible="false" />
                                                                <asp:TextBox ID="TXT_CURR1" runat="server" Text='<%# Eval("CD_EXCH_RATEREP1") %>' />
                                                            </ItemTemplate>
                                                            <FooterTemplate>
                                                                <asp:TextBox ID="TXT_ADDCURR1" runat="server" />
                                                            </FooterTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency2" HeaderText="Currency 2">
                                                            <ItemTemplate>
                                                                <asp:Label ID="lblCURR2" runat="server" Text='<%# Eval("CD_EXCH_RATEREP2") %>' Visible="false" />
                                                                <asp:TextBox ID="TXT_CURR2" runat="server" Text='<%# Eval("CD_EXCH_RATEREP2") %>' />
                                                            </ItemTemplate>
                                                            <FooterTemplate>
                                                                <asp:TextBox ID="TXT_ADDCURR2" runat="server" />
                                                            </FooterTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency3" HeaderText="Currency 3">
                                                            <ItemTemplate>
                                                                <asp:Label ID="lblCURR3" runat="server" Text='<%# Eval("CD_EXCH_RATEREP3") %>' Visible="false" />
                                                                <asp:TextBox ID="TXT_CURR3" runat="server" Text='<%# Eval("CD_EXCH_RATEREP3") %>' />
                                                            </ItemTemplate>
                                                            <FooterTemplate>
                                                                <asp:TextBox ID="TXT_ADDCURR3" runat="server" />
                                                            </FooterTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency4" HeaderText="Currency 4">
                                                            <ItemTemplate>
                                                                <asp:Label ID="lblCURR4" runat="server" Text='<%# Eval("CD_EXCH_RATEREP4") %>' Visible="false" />
                                                                <asp:TextBox ID="TXT_CURR4" runat="server" Text='<%# Eval("CD_EXCH_RATEREP4") %>' />
                                                            </ItemTemplate>
                                                            <FooterTemplate>
                                                                <asp:TextBox ID="TXT_ADDCURR4" runat="server" />
                                                            </FooterTemplate>
                                                        </telerik:GridTemplateColumn>
                                                        <telerik:GridTemplateColumn UniqueName="Currency5" HeaderText="Currency 5">
                                                            <ItemTemplate>
                                                                <asp:Label ID="lblCURR5" runat="server" Text='<%# Eval("CD_EXCH_RATEREP5") %>' Visible="false" />
                                                                <asp:TextBox ID="TXT_CURR5" runat="server" Text='<%# Eval("CD_EXCH_RATEREP5") %>' />
                                                            </ItemTemplate>
                                                            <FooterTemplate>
                                                                <asp:TextBox ID="TXT_ADDCURR5" runat="server" />
                                                            </FooterTemplate>
                                                        </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="Action" HeaderText="">
                                    <ItemTemplate>
                                        <asp:ImageButton ID="lnkEditDateWise" runat="server" AlternateText="Edit" CommandName="EditDateWise" />
                                        <asp:ImageButton ID="lnkUpdateDateWise" runat="server" AlternateText="Update" CommandName="UpdateDateWise" Visible="false" />
                                        <asp:ImageButton ID="lnkCancelDateWise" runat="server" AlternateText="Cancel" CommandName="CancelDateWise" Visible="false" />
                                        <asp:ImageButton ID="lnkDeleteDateWise" runat="server" AlternateText="Delete" CommandName="DeleteDateWise" />
                                    </ItemTemplate>
                                    <FooterTemplate>
                                        <asp:ImageButton ID="lnkUpdate" runat="server" AlternateText="Add" CommandName="AddNewDateWise" />
                                    </FooterTemplate>
                                </telerik:GridTemplateColumn>
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </telerik:RadPageView>
            </telerik:RadMultiPage>
            <asp:TextBox ID="InsertOrUpdate" runat="server" style="display:none" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
