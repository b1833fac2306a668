<%@ Page Title="Document Setup" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="DocumentSetup.aspx.cs" Inherits="alroRex.AP.DocumentSetup" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="MainPnl"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="HF_DocId" runat="server" />
    <asp:HiddenField ID="HF_DocType" runat="server" />
    <asp:HiddenField ID="HF_COCode" runat="server" />
    <asp:HiddenField ID="HF_DocTitle" runat="server" />
    <asp:HiddenField ID="HF_DocName" runat="server" />
    <asp:HiddenField ID="HF_Action" runat="server" />
    <asp:HiddenField ID="HF_Path" runat="server" />
    <asp:HiddenField ID="HF_VchrType" runat="server" />
    <asp:UpdatePanel ID="MainPnl" runat="server">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
            <div id="divmesg" runat="server">
                <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
                <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
                <asp:Label ID="lblMessage" runat="server" />
            </div>
            <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
                <Tabs>
                    <telerik:RadTab Text="Documents" />
                    <telerik:RadTab Text="Verifications" />
                    <telerik:RadTab Text="Authorities" />
                </Tabs>
            </telerik:RadTabStrip>
            <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
                <telerik:RadPageView ID="ViewDetail" runat="server">
                    <cc:CustomButton ID="CustomButton1" runat="server" Text="Print" OnClick="btnPdf_Click" />
                    <asp:Panel ID="masterGridPanel" runat="server">
                        <telerik:RadAjaxPanel ID="AjaxMasterDoc" runat="server">
                            <telerik:RadGrid ID="Grid_MasterDocs" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
                                OnNeedDataSource="Grid_MasterDocs_NeedDataSource" OnSelectedIndexChanged="Grid_MasterDocs_SelectedIndexChanged">
                                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                                <MasterTableView DataKeyNames="DS_DOCNO,DS_DOCNAME,DS_VERSEQ">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="DS_DOCNO" UniqueName="DS_DOCNO" HeaderText="No" />
                                        <telerik:GridBoundColumn DataField="DS_DOCNAME" UniqueName="DS_DOCNAME" HeaderText="Document" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </telerik:RadAjaxPanel>
                    </asp:Panel>
                    <asp:Panel ID="detailsGridPanel" runat="server">
                        <telerik:RadAjaxPanel ID="AjaxDocMaster" runat="server">
                            <telerik:RadGrid ID="DocSetup_Grid" runat="server" AutoGenerateColumns="false"
                                OnNeedDataSource="DocSetup_NeedDataSource" OnItemDataBound="DocSetup_ItemDataBound" OnSelectedIndexChanged="Grid_Docs_SelectedIndexChanged">
                                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                                <MasterTableView DataKeyNames="DSD_TYPE_CODE">
                                    <Columns>
                                        <telerik:GridBoundColumn DataField="DSD_TYPE_CODE" UniqueName="DSD_TYPE_CODE" HeaderText="Type" />
                                        <telerik:GridBoundColumn DataField="DSD_DOCNAME" UniqueName="DSD_DOCNAME" HeaderText="Name" />
                                        <telerik:GridBoundColumn UniqueName="DSD_Document" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_PREFIX" UniqueName="DSD_PREFIX" HeaderText="Prefix" />
                                        <telerik:GridBoundColumn DataField="DSD_MASK" UniqueName="DSD_MASK" HeaderText="Mask" />
                                        <telerik:GridBoundColumn DataField="DSD_VCHRTYPE" UniqueName="DSD_VCHRTYPE" HeaderText="Voucher Type" />
                                        <telerik:GridBoundColumn DataField="DSD_CATEGORY" UniqueName="DSD_CATEGORY" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_FINAL_VER" UniqueName="DSD_FINAL_VER" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_AUTOGEN" UniqueName="DSD_AUTOGEN" HeaderText="Auto" />
                                        <telerik:GridBoundColumn DataField="DSD_INITLZONPER" UniqueName="DSD_INITLZONPER" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_SHOWNUMBER" UniqueName="DSD_SHOWNUMBER" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_USESAMEVCHRNO" UniqueName="DSD_USESAMEVCHRNO" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_VERLVL_VCHR" UniqueName="DSD_VERLVL_VCHR" Display="false" />
                                        <telerik:GridBoundColumn DataField="DSD_CO_CODE" UniqueName="DSD_CO_CODE" Display="false" />
                                    </Columns>
                                </MasterTableView>
                            </telerik:RadGrid>
                        </telerik:RadAjaxPanel>
                    </asp:Panel>
                    <telerik:RadAjaxPanel ID="AjaxForm" runat="server">
                        <asp:Label ID="lbl_Code" runat="server" Text="Document" /><asp:Label ID="Label3" runat="server" Text="*" />
                        <telerik:RadTextBox ID="txt_Document" runat="server" /><br />
                        <asp:Label ID="Label1" runat="server" Text="Name" /><asp:Label ID="Label2" runat="server" Text="*" />
                        <telerik:RadTextBox ID="txt_DocumentName" runat="server" /><br />
                        <asp:Label ID="lbl_level" runat="server" Text="Type" />
                        <telerik:RadTextBox ID="txt_Type" runat="server" /><br />
                        <asp:Label ID="Label9" runat="server" Text="Prefix" />
                        <telerik:RadTextBox ID="txt_Prefix" runat="server" /><br />
                        <asp:Label ID="lbl_editMask" runat="server" Text="Edit Mask" />
                        <telerik:RadTextBox ID="txt_EditMask" runat="server" /><br />
                        <asp:Label ID="Label10" runat="server" Text="Company" />
                        <asp:DropDownList ID="ddl_Comany" runat="server" /><br />
                        <asp:Label ID="Label4" runat="server" Text="Voucher Type" />
                        <asp:DropDownList ID="ddl_VoucherType" runat="server" /><br />
                        <asp:CheckBox ID="chk_AutoGeneration" runat="server" Text="Auto Generation" />
                        <asp:CheckBox ID="chk_Initialize" runat="server" Text="Initialize on Period" />
                        <asp:CheckBox ID="chk_showNumber" runat="server" Text="Show Number" />
                        <asp:CheckBox ID="chk_UseSameVoucherno" runat="server" Text="Use Same Voucher No" /><br />
                        <asp:Label ID="Label18" runat="server" Text="Name (Other Language)" />
                        <telerik:RadTextBox ID="txt_DocumentOtherLang" runat="server" /><br />
                        <asp:Label ID="Label114" runat="server" Text="Print Format" />
                        <asp:DropDownList ID="ddl_DocumentPrintFormat" runat="server"><asp:ListItem Value="1" Text="Standard" /></asp:DropDownList><br />
                        <asp:Label ID="Label16" runat="server" Text="Short Name" />
                        <telerik:RadTextBox ID="txt_ShortDocumentName" runat="server" /><br />
                        <asp:Label ID="Label5" runat="server" Text="Final Verification" />
                        <telerik:RadTextBox ID="txt_FinalVerification" runat="server" /><br />
                        <asp:Label ID="Label6" runat="server" Text="Verification Level for Voucher" />
                        <telerik:RadTextBox ID="txt_VerLevelForVoucher" runat="server" /><br />
                        <asp:Label ID="Label7" runat="server" Text="Category" />
                        <telerik:RadTextBox ID="txt_Category" runat="server" />
                    </telerik:RadAjaxPanel>
                </telerik:RadPageView>
                <telerik:RadPageView ID="ViewVerifications" runat="server">
                    <asp:RadioButtonList ID="rdb_RandomSeqencial" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rdb_RandomSeqencial_SelectedIndexChanged">
                        <asp:ListItem Value="1" Text="Sequential" />
                        <asp:ListItem Value="2" Text="Random" />
                    </asp:RadioButtonList>
                    <cc:CustomButton ID="CustomButton2" runat="server" Text="Print" OnClick="btnPdf_Verification_Click" />
                    <div id="pnlValidation" runat="server">
                        <telerik:RadAjaxPanel ID="RadAjaxPanel1" runat="server">
                            <asp:GridView ID="Gridview1" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="10"
                                OnRowEditing="Gridview1_RowEditing" OnRowUpdating="Gridview1_RowUpdating" OnRowDeleting="Gridview1_RowDeleting" OnRowCommand="Gridview1_RowCommand"
                                OnRowCancelingEdit="Gridview1_RowCancelingEdit" OnRowDataBound="GridView1_RowDataBound" OnPageIndexChanging="Gridview1_PageIndexChanging">
                                <Columns>
                                    <asp:TemplateField HeaderText="User">
                                        <ItemTemplate><asp:DropDownList ID="ddlUserid_Item" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblUserid_Item" runat="server" Text='<%# Eval("DSV_USERID") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:DropDownList ID="ddlUserid_Edit" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblUserid_Edit" runat="server" Text='<%# Eval("DSV_USERID") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:DropDownList ID="ddlUserid_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Level">
                                        <ItemTemplate><asp:TextBox ID="txtLevel_Item" runat="server" Text='<%# Eval("DSV_VERLVL") %>' /></ItemTemplate>
                                        <EditItemTemplate><asp:TextBox ID="txtLevel_Edit" runat="server" Text='<%# Eval("DSV_VERLVL") %>' /></EditItemTemplate>
                                        <FooterTemplate><asp:TextBox ID="txtLevel_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Description">
                                        <ItemTemplate><asp:TextBox ID="txtLevelDesc_Item" runat="server" Text='<%# Eval("DSV_DESC") %>' /></ItemTemplate>
                                        <EditItemTemplate><asp:TextBox ID="txtLevelDesc_Edit" runat="server" Text='<%# Eval("DSV_DESC") %>' /></EditItemTemplate>
                                        <FooterTemplate><asp:TextBox ID="txtLevelDesc_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Print Footer">
                                        <ItemTemplate><asp:CheckBox ID="chkprintfooter_Item" runat="server" /><asp:Label ID="lblprintfooter_Item" runat="server" Text='<%# Eval("DSV_PRN_FTR") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:CheckBox ID="chkprintfooter_Edit" runat="server" /><asp:Label ID="lblprintfooter_Edit" runat="server" Text='<%# Eval("DSV_PRN_FTR") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:CheckBox ID="chkprintfooter_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Footer Text">
                                        <ItemTemplate><asp:TextBox ID="txtFooterDesc_Item" runat="server" Text='<%# Eval("DSV_FTR_DESC") %>' /></ItemTemplate>
                                        <EditItemTemplate><asp:TextBox ID="txtFooterDesc_Edit" runat="server" Text='<%# Eval("DSV_FTR_DESC") %>' /></EditItemTemplate>
                                        <FooterTemplate><asp:TextBox ID="txtFooterDesc_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Signature">
                                        <ItemTemplate><asp:Label ID="lblLocationPath_Item" runat="server" Text='<%# Eval("DSV_BMP_PATH") %>' /></ItemTemplate>
                                        <EditItemTemplate><asp:FileUpload ID="FilUpload_Edit" runat="server" /><asp:Button ID="btnUpload_Edit" runat="server" Text="Upload" CommandName="UploadEdit" /><asp:Label ID="lblLocationPath_Edit" runat="server" Text='<%# Eval("DSV_BMP_PATH") %>' /></EditItemTemplate>
                                        <FooterTemplate><asp:FileUpload ID="FilUpload_Footer" runat="server" /><asp:Button ID="btnUpload_Footer" runat="server" Text="Upload" CommandName="UploadFooter" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Print Location">
                                        <ItemTemplate><asp:DropDownList ID="ddlpritnLoc_Item" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="1" Text="Left" /><asp:ListItem Value="2" Text="Centre" /><asp:ListItem Value="3" Text="Right" /></asp:DropDownList><asp:Label ID="lblprintLoc_Item" runat="server" Text='<%# Eval("DSV_FTR_PRNLOC") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:DropDownList ID="ddlpritnLoc_Edit" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="1" Text="Left" /><asp:ListItem Value="2" Text="Centre" /><asp:ListItem Value="3" Text="Right" /></asp:DropDownList><asp:Label ID="lblprintLoc_Edit" runat="server" Text='<%# Eval("DSV_FTR_PRNLOC") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:DropDownList ID="ddlpritnLoc_Footer" runat="server"><asp:ListItem Value="1" Text="Left" /><asp:ListItem Value="2" Text="Centre" /><asp:ListItem Value="3" Text="Right" /></asp:DropDownList></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField>
                                        <ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate>
                                        <EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate>
                                        <FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate>
                                    </asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </telerik:RadAjaxPanel>
                    </div>
                </telerik:RadPageView>
                <telerik:RadPageView ID="ViewAuthorities" runat="server">
                    <cc:CustomButton ID="CustomButton3" runat="server" Text="Print" OnClick="btnPdf_Authorities_Click" />
                    <div id="Authorities" runat="server">
                        <telerik:RadAjaxPanel ID="RadAjaxPanel2" runat="server">
                            <asp:GridView ID="GridAuthorities" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="10"
                                OnRowEditing="GridAuthorities_RowEditing" OnRowUpdating="GridAuthorities_RowUpdating" OnRowDeleting="GridAuthorities_RowDeleting" OnRowCommand="GridAuthorities_RowCommand"
                                OnRowCancelingEdit="GridAuthorities_RowCancelingEdit" OnRowDataBound="GridAuthorities_RowDataBound" OnPageIndexChanging="GridAuthorities_PageIndexChanging">
                                <Columns>
                                    <asp:TemplateField HeaderText="Type">
                                        <ItemTemplate><asp:Label ID="lblDocID_Item" runat="server" Text='<%# Eval("DSU_DOCID") %>' Visible="false" /><asp:DropDownList ID="ddlTypeCode_Item" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblTypeCode_Item" runat="server" Text='<%# Eval("DSU_TYPE_CODE") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:DropDownList ID="ddlTypeCode_Edit" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblTypeCode_Edit" runat="server" Text='<%# Eval("DSU_TYPE_CODE") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:DropDownList ID="ddlTypeCode_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="User">
                                        <ItemTemplate><asp:DropDownList ID="ddlUserDsu_Item" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblUserDsu_Item" runat="server" Text='<%# Eval("DSU_USERID") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:DropDownList ID="ddlUserDsu_Edit" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList><asp:Label ID="lblUserDsu_Edit" runat="server" Text='<%# Eval("DSU_USERID") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:DropDownList ID="ddlUserDsu_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="Access">
                                        <ItemTemplate><asp:CheckBox ID="chkAccess_Item" runat="server" /><asp:Label ID="lblAccess_Item" runat="server" Text='<%# Eval("DSU_ACCESS") %>' Visible="false" /></ItemTemplate>
                                        <EditItemTemplate><asp:CheckBox ID="chkAccess_Edit" runat="server" /><asp:Label ID="lblAccess_Edit" runat="server" Text='<%# Eval("DSU_ACCESS") %>' Visible="false" /></EditItemTemplate>
                                        <FooterTemplate><asp:CheckBox ID="chkAccess_Footer" runat="server" /></FooterTemplate>
                                    </asp:TemplateField>
                                    <asp:TemplateField>
                                        <ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" /> <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate>
                                        <EditItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" /> <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate>
                                        <FooterTemplate><asp:LinkButton ID="lnkAdd" runat="server" CommandName="AddNew" Text="Add" /></FooterTemplate>
                                    </asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </telerik:RadAjaxPanel>
                    </div>
                </telerik:RadPageView>
            </telerik:RadMultiPage>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
