<%@ Page Title="Voucher Types" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IVoucherType.aspx.cs" Inherits="alroRex.GL.IVoucherType" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function RowClick(row, args) {
            document.getElementById('<%= CodeValue.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= DescriptionValue.ClientID %>').value = row.cells[1].innerText;
        }
    </script>
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="DescriptionValue" runat="server" />
    <uc:TopControl ID="TopControl" runat="server" />
    <cc:CustomButton ID="btnPdf" runat="server" Text="Print" OnClick="btnPdf_Click" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:Label ID="lblError" runat="server" />
    <asp:UpdatePanel ID="pnlList" runat="server">
        <ContentTemplate>
            <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
                <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
                <MasterTableView DataKeyNames="VT_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VT_CODE" UniqueName="VT_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="VT_TITLE" UniqueName="VT_TITLE" HeaderText="Title" />
                        <telerik:GridBoundColumn DataField="VT_SHORT_NAME" UniqueName="VT_SHORT_NAME" HeaderText="Short Name" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </ContentTemplate>
    </asp:UpdatePanel>
    <div id="DetailSection" runat="server">
    <asp:Panel ID="pnlDetail" runat="server">
        <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0" AutoPostBack="true" OnTabClick="RadTabStrip1_TabClick">
            <Tabs>
                <telerik:RadTab Text="General" />
                <telerik:RadTab Text="Protected Accounts" />
                <telerik:RadTab Text="User Authorities" />
                <telerik:RadTab Text="Print Options" />
                <telerik:RadTab Text="Memo" />
                <telerik:RadTab Text="Approval" />
            </Tabs>
        </telerik:RadTabStrip>
        <asp:ImageButton ID="lnkAddDateWise" runat="server" AlternateText="Add Row" OnClick="lnkAddDateWise_Click" />
        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
            <telerik:RadPageView ID="RadPageView1" runat="server">
                <asp:Label ID="lbl_Code" runat="server" Text="Voucher Type" />
                <asp:UpdatePanel ID="UpdtTxtID" runat="server"><ContentTemplate>
                    <telerik:RadTextBox ID="txtID" runat="server" MaxLength="10" AutoPostBack="true" OnTextChanged="txtID_TextChanged" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:Label ID="lblpaysection" runat="server" Text="Short Name" />
                <asp:UpdatePanel ID="UpdtCode" runat="server"><ContentTemplate>
                    <telerik:RadTextBox ID="txtCode" runat="server" MaxLength="10" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:CheckBox ID="chkActive" runat="server" Text="Active" />
                <asp:Label ID="Label1" runat="server" Text="Title" />
                <telerik:RadTextBox ID="txtDescription" runat="server" MaxLength="100" />
                <asp:UpdatePanel ID="SysDrpDwnUpdt" runat="server"><ContentTemplate>
                    <asp:Label ID="Label2" runat="server" Text="System" />
                    <telerik:RadComboBox ID="ddlSystem" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSystem_SelectedIndexChanged" />
                    <asp:Label ID="Label3" runat="server" Text="Print System" />
                    <telerik:RadComboBox ID="ddlPrintSystem" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:Label ID="Label13" runat="server" Text="Company" />
                <telerik:RadComboBox ID="ddlCompany" runat="server" />
                <asp:CheckBox ID="chkDC" runat="server" Text="Show Debit/Credit" />
                <asp:Label ID="lbl7" runat="server" Text="Financial Info" />
                <asp:CheckBox ID="chkDeleteVoucher" runat="server" Text="Delete Voucher" />
                <asp:Label ID="Label4" runat="server" Text="Default Narration" />
                <telerik:RadTextBox ID="txtNarration" runat="server" MaxLength="200" />
                <asp:Label ID="Label5" runat="server" Text="Default Account" />
                <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                    <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:Label ID="Label6" runat="server" Text="Currency" />
                <telerik:RadComboBox ID="ddlCurrency" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
                    <asp:Label ID="lbl9" runat="server" Text="Numbering" />
                    <asp:CheckBox ID="chkAutoGen" runat="server" Text="Auto Generate" AutoPostBack="true" OnCheckedChanged="chkAutoGen_CheckedChanged" />
                    <asp:CheckBox ID="chkDisplayNum" runat="server" Text="Display Number" AutoPostBack="true" OnCheckedChanged="DispNum_CheckedChanged" />
                    <asp:Label ID="Label7" runat="server" Text="Initialize at" />
                    <asp:RadioButton ID="rdoYearEnd" runat="server" GroupName="Init" Text="Year End" Checked="true" />
                    <asp:RadioButton ID="rdoDailyBasis" runat="server" GroupName="Init" Text="Daily" />
                    <asp:RadioButton ID="rdoPeriodEnd" runat="server" GroupName="Init" Text="Period End" />
                    <asp:RadioButton ID="rdoNever" runat="server" GroupName="Init" Text="Never" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="PayRcptFS" runat="server"><ContentTemplate>
                    <asp:Panel ID="PV_RecptFieldset" runat="server" GroupingText="Purchase Voucher No.">
                        <asp:Label ID="Label8" runat="server" Text="Numbering" />
                        <asp:CheckBox ID="chkAutoGen_PV_Recp" runat="server" Text="Auto Generate" />
                        <asp:CheckBox ID="chkDisplayNum_PV_Recp" runat="server" Text="Display Number" />
                        <asp:CheckBox ID="chkPreiodEnd_PV_Recp" runat="server" Text="Initialize at Period End" />
                    </asp:Panel>
                </ContentTemplate></asp:UpdatePanel>
                <asp:Label ID="VchrtypLabl" runat="server" Text="Cancel Voucher Type" />
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <telerik:RadComboBox ID="ddlVoucherType" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="ChqNoAsgn" runat="server" Text="Assign Cheque No." />
                </ContentTemplate></asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="rdpv_ProtecAcc" runat="server">
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                    <telerik:RadGrid ID="grd_ProtectdAcc" runat="server" AutoGenerateColumns="false" OnItemCommand="grd_ProtectdAcc_ItemCommand" OnItemDataBound="grd_ProtectdAcc_ItemDataBound" OnItemCreated="grd_ProtectdAcc_ItemCreated">
                        <MasterTableView>
                            <Columns>
                                <telerik:GridBoundColumn DataField="PA_VCHR_TYPE" UniqueName="PA_VCHR_TYPE" HeaderText="Voucher Type" />
                                <telerik:GridTemplateColumn UniqueName="PA_ACC_CODE" HeaderText="Account From">
                                    <ItemTemplate>
                                        <asp:Label ID="lblPA_ACC_CODE" runat="server" Text='<%# Eval("PA_ACC_CODE") %>' Visible="false" />
                                        <asp:TextBox ID="TXT_PA_ACC_CODE" runat="server" Visible="false" />
                                        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList1" runat="server" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="PA_ACC_CODE_TO" HeaderText="Account To">
                                    <ItemTemplate>
                                        <asp:Label ID="lblPA_ACC_CODE_TO" runat="server" Text='<%# Eval("PA_ACC_CODE_TO") %>' Visible="false" />
                                        <asp:TextBox ID="TXT_PA_ACC_CODE_TO" runat="server" Visible="false" />
                                        <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList3" runat="server" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="PA_PROTEC_LVL" HeaderText="Protect On / Action">
                                    <ItemTemplate>
                                        <asp:Label ID="lblPA_PROTEC_ON" runat="server" Text='<%# Eval("PA_PROTEC_ON") %>' Visible="false" />
                                        <asp:Label ID="lblPA_PROTEC_LVL" runat="server" Text='<%# Eval("PA_PROTEC_LVL") %>' Visible="false" />
                                        <telerik:RadComboBox ID="rdpPA_PROTEC_ON" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpPA_PROTEC_ON_SelectedIndexChanged">
                                            <Items>
                                                <telerik:RadComboBoxItem Value="0" Text="Please Type" />
                                                <telerik:RadComboBoxItem Value="D" Text="Debit" />
                                                <telerik:RadComboBoxItem Value="C" Text="Credit" />
                                                <telerik:RadComboBoxItem Value="B" Text="Both" />
                                            </Items>
                                        </telerik:RadComboBox>
                                        <telerik:RadComboBox ID="rdpPA_PROTEC_LVL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpPA_PROTEC_LVL_SelectedIndexChanged">
                                            <Items>
                                                <telerik:RadComboBoxItem Value="0" Text="Select Action" />
                                                <telerik:RadComboBoxItem Value="1" Text="Warning" />
                                                <telerik:RadComboBoxItem Value="2" Text="Stop" />
                                            </Items>
                                        </telerik:RadComboBox>
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridButtonColumn UniqueName="DeleteAccount" CommandName="DeleteAccount" Text="Delete" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </ContentTemplate></asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView3" runat="server">
                <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                    <telerik:RadGrid ID="RadGridAuthority" runat="server" AutoGenerateColumns="false" OnItemCommand="RadGridAuthority_ItemCommand" OnItemDataBound="RadGridAuthority_ItemDataBound">
                        <MasterTableView>
                            <Columns>
                                <telerik:GridTemplateColumn UniqueName="VTU_USRID" HeaderText="User">
                                    <ItemTemplate>
                                        <telerik:RadComboBox ID="rdpVTU_USRID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpVTU_USRID_SelectedIndexChanged" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_ALLOWMODIFY" HeaderText="Modify">
                                    <ItemTemplate><asp:CheckBox ID="CHKModify" runat="server" AutoPostBack="true" OnCheckedChanged="CHKModify_CheckedChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_ALLOWVERIFY" HeaderText="Verify">
                                    <ItemTemplate><asp:CheckBox ID="CHKVerify" runat="server" AutoPostBack="true" OnCheckedChanged="CHKVerify_CheckedChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_VERLVL" HeaderText="Level">
                                    <ItemTemplate><asp:TextBox ID="TXT_VERLVL" runat="server" AutoPostBack="true" OnTextChanged="TXT_VERLVL_TextChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_VERLVL_DESC" HeaderText="Level Description">
                                    <ItemTemplate><asp:TextBox ID="TXT_VERLVL_DESC" runat="server" AutoPostBack="true" OnTextChanged="TXT_VERLVL_DESC_TextChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_PRINT_FOOTER" HeaderText="Print Footer">
                                    <ItemTemplate><asp:CheckBox ID="CHKPRINT_FOOTER" runat="server" AutoPostBack="true" OnCheckedChanged="CHKPRINT_FOOTER_CheckedChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_PICT_PATH" HeaderText="Picture Path">
                                    <ItemTemplate><asp:TextBox ID="TXT_VTU_PICT_PATH" runat="server" AutoPostBack="true" OnTextChanged="TXT_VTU_PICT_PATH_TextChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_FTRPRNLOC" HeaderText="Footer Location">
                                    <ItemTemplate>
                                        <telerik:RadComboBox ID="rdpVTU_FTRPRNLOC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpVTU_FTRPRNLOC_SelectedIndexChanged">
                                            <Items>
                                                <telerik:RadComboBoxItem Value="" Text="Please Select" />
                                                <telerik:RadComboBoxItem Value="1" Text="Left" />
                                                <telerik:RadComboBoxItem Value="2" Text="Center" />
                                                <telerik:RadComboBoxItem Value="3" Text="Right" />
                                            </Items>
                                        </telerik:RadComboBox>
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_CURRCODE" HeaderText="Currency">
                                    <ItemTemplate><telerik:RadComboBox ID="rdpVTU_CURRCODE" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpVTU_CURRCODE_SelectedIndexChanged" /></ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_ENTLIMIT_TAG" HeaderText="Entry Limit">
                                    <ItemTemplate>
                                        <asp:CheckBox ID="CHKVTU_ENTLIMIT_TAG" runat="server" AutoPostBack="true" OnCheckedChanged="CHKVTU_ENTLIMIT_TAG_CheckedChanged" />
                                        <asp:TextBox ID="TXT_VTU_ENTLIMIT_AMT" runat="server" AutoPostBack="true" OnTextChanged="TXT_VTU_ENTLIMIT_AMT_TextChanged" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridTemplateColumn UniqueName="VTU_VERLIMIT_TAG" HeaderText="Verification Limit">
                                    <ItemTemplate>
                                        <asp:CheckBox ID="CHKVTU_VERLIMIT_TAG" runat="server" AutoPostBack="true" OnCheckedChanged="CHKVTU_VERLIMIT_TAG_CheckedChanged" />
                                        <asp:TextBox ID="TXT_CHKVTU_VERLIMIT_AMT" runat="server" AutoPostBack="true" OnTextChanged="TXT_CHKVTU_VERLIMIT_AMT_TextChanged" />
                                    </ItemTemplate>
                                </telerik:GridTemplateColumn>
                                <telerik:GridButtonColumn UniqueName="DeleteAuthority" CommandName="DeleteAuthority" Text="Delete" />
                            </Columns>
                        </MasterTableView>
                    </telerik:RadGrid>
                </ContentTemplate></asp:UpdatePanel>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView5" runat="server">
                <asp:CheckBox ID="_ChkCurrDateTime" runat="server" Text="Print current date and time" />
                <asp:CheckBox ID="_Chkcostcenter" runat="server" Text="Print cost centre" />
                <asp:CheckBox ID="_ChkRefChequeno" runat="server" Text="Print reference / cheque no." />
                <asp:CheckBox ID="_ChksubLgr" runat="server" Text="Print sub-ledger" />
                <asp:CheckBox ID="_ChkcostcntrTitle" runat="server" Text="Print cost centre title" />
                <asp:CheckBox ID="_Chklogo" runat="server" Text="Print logo" />
                <asp:CheckBox ID="_ChkAnalysis" runat="server" Text="Print analysis 1" />
                <asp:CheckBox ID="_ChkQuantity" runat="server" Text="Print quantity" />
                <asp:CheckBox ID="_ChkAnl3" runat="server" Text="Print analysis 3" />
                <asp:CheckBox ID="_ChkAnl4" runat="server" Text="Print analysis 4" />
                <asp:CheckBox ID="_ChkAnl2" runat="server" Text="Print analysis 2" />
                <asp:CheckBox ID="_ChkCode" runat="server" Text="Print account code" />
                <asp:CheckBox ID="_ChkTranNarr" runat="server" Text="Print transaction narration" />
                <asp:CheckBox ID="_ChkAnl5" runat="server" Text="Print analysis 5" />
                <asp:CheckBox ID="_ChkCodetitle" runat="server" Text="Print account title" />
                <asp:CheckBox ID="_ChkAmtinwords" runat="server" Text="Print amount in words" />
                <asp:CheckBox ID="_ChkSortVoucher" runat="server" Text="Sort voucher by account code" />
                <asp:CheckBox ID="_ChkCustSupp" runat="server" Text="Print customer/supplier" />
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkPreparedBy" runat="server" Text="Prepared by" AutoPostBack="true" OnCheckedChanged="PreparedBy_CheckedChanged" />
                    <telerik:RadTextBox ID="TxtPreparedBy" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:CheckBox ID="_Chkshownarr" runat="server" Text="Show narration in payee" />
                <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerifiedBy" runat="server" Text="Verified by" AutoPostBack="true" OnCheckedChanged="VerifiedBy_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkPepayedby" runat="server" Text="Include preparer's user id" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkApprovedBy" runat="server" Text="Approved by" AutoPostBack="true" OnCheckedChanged="ApprovedBy_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTApprov" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerifiedbyUID" runat="server" Text="Include verifier's user id" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkReceivedBy" runat="server" Text="Received by" AutoPostBack="true" OnCheckedChanged="ReceivedBy_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTRec" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkAcknowledge" runat="server" Text="Acknowledgement" AutoPostBack="true" OnCheckedChanged="Acknowledgement_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTAcknowledge" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified1By" runat="server" Text="Verified 1" AutoPostBack="true" OnCheckedChanged="Verified1_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf1" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkAuditedBy" runat="server" Text="Audited by" AutoPostBack="true" OnCheckedChanged="AuditedBy_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTAudited" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified3By" runat="server" Text="Verified 3" AutoPostBack="true" OnCheckedChanged="Verified3_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf3" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified2" runat="server" Text="Verified 2" AutoPostBack="true" OnCheckedChanged="Verified2_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf2" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel17" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified5By" runat="server" Text="Verified 5" AutoPostBack="true" OnCheckedChanged="Verified5_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf5" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel18" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified4By" runat="server" Text="Verified 4" AutoPostBack="true" OnCheckedChanged="Verified4_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf4" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel19" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkISO" runat="server" Text="ISO text" AutoPostBack="true" OnCheckedChanged="ISO_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTISO" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel20" runat="server"><ContentTemplate>
                    <asp:CheckBox ID="_ChkVerified6By" runat="server" Text="Verified 6" AutoPostBack="true" OnCheckedChanged="Verified6_CheckedChanged" />
                    <telerik:RadTextBox ID="TXTVrf6" runat="server" />
                </ContentTemplate></asp:UpdatePanel>
                <asp:CheckBox ID="_ChkPostedstatus" runat="server" Text="Print posted status" />
                <asp:CheckBox ID="_ChkShowUnApprvTxt" runat="server" Text="Show unapproved text" />
                <asp:CheckBox ID="_ChkShowFTLine" runat="server" Text="Show footer line" />
                <asp:CheckBox ID="_ChkShowlogo" runat="server" Text="Show logo version" />
                <asp:RadioButtonList ID="SequenceRdBtnLst" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1" Text="In Sequence" Selected="True" />
                    <asp:ListItem Value="0" Text="Any Order" />
                </asp:RadioButtonList>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView6" runat="server">
                <textarea id="txtMemo" runat="server" rows="6" cols="60"></textarea>
            </telerik:RadPageView>
            <telerik:RadPageView ID="RadPageView7" runat="server">
                <asp:Label ID="Label11" runat="server" Text="Final Approval Level" />
                <telerik:RadComboBox ID="txtLevelRdd" runat="server">
                    <Items>
                        <telerik:RadComboBoxItem Value="0" Text="0" />
                        <telerik:RadComboBoxItem Value="1" Text="1" />
                        <telerik:RadComboBoxItem Value="2" Text="2" />
                        <telerik:RadComboBoxItem Value="3" Text="3" />
                        <telerik:RadComboBoxItem Value="4" Text="4" />
                        <telerik:RadComboBoxItem Value="5" Text="5" />
                    </Items>
                </telerik:RadComboBox>
            </telerik:RadPageView>
        </telerik:RadMultiPage>
    </asp:Panel>
    </div>
</asp:Content>
