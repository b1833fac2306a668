<%@ Page Title="Voucher Entry" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="IVoucherEntry.aspx.cs" Inherits="alroRex.GL.IVoucherEntry" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/ChartOfAccountCheckList.ascx" TagPrefix="uc" TagName="ChartOfAccountCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/AnayalistCheckList.ascx" TagPrefix="uc" TagName="AnayalistCheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist2CheckList.ascx" TagPrefix="uc" TagName="Anayalist2CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist3CheckList.ascx" TagPrefix="uc" TagName="Anayalist3CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist4CheckList.ascx" TagPrefix="uc" TagName="Anayalist4CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/Anayalist5CheckList.ascx" TagPrefix="uc" TagName="Anayalist5CheckList" %>
<%@ Register Src="~/UserControls/CheckLists/SubLedgerCheckList.ascx" TagPrefix="uc" TagName="SubLedgerCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // A protected account asks before it is used; the answer goes back in AccProtected2.
        function OpenConfirmDialog(msg) {
            document.getElementById('<%= AccProtected2.ClientID %>').value = confirm(msg) ? "1" : "0";
        }
    </script>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:UpdateProgress ID="UpdateProgress3" runat="server"><ProgressTemplate>Please wait...</ProgressTemplate></asp:UpdateProgress>
    <asp:HiddenField ID="indexxx" runat="server" />
    <asp:UpdatePanel ID="topControlUpdatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:TopControl ID="TopControl" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Panel ID="PnlTopsBtns" runat="server">
        <table id="tblTopBtns" runat="server">
            <tr>
                <td>
                    <asp:TextBox ID="AccProtected2" runat="server" style="display:none" />
                    <asp:Button ID="copy_row" runat="server" Text="Copy Row" OnClick="copy_row_Click" />
                    <asp:Button ID="copy_vch" runat="server" Text="Copy Voucher" OnClick="copy_vch_Click" />
                    <asp:Button ID="btnBV" runat="server" Text="Balance Voucher" OnClick="btnBV_Click" />
                    <asp:Button ID="btnSAD" runat="server" Text="Save As Default" OnClick="btnSAD_Click" />
                    <asp:Button ID="btnDV" runat="server" Text="Default Vouchers" OnClick="btnDV_Click" />
                    <asp:FileUpload ID="FileUpload1" runat="server" />
                    <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
                    <asp:Button ID="btnSample" runat="server" Text="Sample File" OnClick="btnSample_Click" />
                    <asp:Label ID="msg" runat="server" />
                </td>
            </tr>
        </table>
    </asp:Panel>
    <input type="hidden" id="HBrowserTag" runat="server" />
    <input type="hidden" id="Hhide" runat="server" />
    <input type="hidden" id="HScreenName" runat="server" />
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="DescriptionValue" runat="server" OnValueChanged="DescriptionValue_ValueChanged" />
    <asp:HiddenField ID="AnaCode_HiddenField" runat="server" />
    <asp:HiddenField ID="AnaTitle_HiddenField" runat="server" />
    <asp:HiddenField ID="AccProtected" runat="server" />
    <asp:Button ID="ana_titleTextBox" runat="server" style="display:none" />
    <asp:Button ID="ana_codeTextBox" runat="server" style="display:none" />
    <asp:UpdatePanel ID="updatePanel" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <telerik:RadTabStrip ID="RadTabStrip1" runat="server" MultiPageID="RadMultiPage1" SelectedIndex="0">
                <Tabs>
                    <telerik:RadTab Text="Voucher" />
                </Tabs>
            </telerik:RadTabStrip>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="masterUpdatePanle" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="upperpanel" runat="server">
                <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0">
                    <telerik:RadPageView ID="RadPageView1" runat="server">
                        <asp:Label ID="LblCode" runat="server" Text="Voucher Type" />
                        <cc:CustomAspTextbox ID="Txt_VouchType" runat="server" />
                        <cc:CustomAspTextbox ID="Txt_VouchDesc" runat="server" />
                        <asp:Label ID="Lblvchrno" runat="server" Text="Voucher No" />
                        <telerik:RadNumericTextBox ID="txtVchrNo" runat="server">
                            <NumberFormat DecimalDigits="0" GroupSeparator="" />
                        </telerik:RadNumericTextBox>
                        <asp:Label ID="Label3" runat="server" Text="Narration" />
                        <asp:TextBox ID="txtNarration" runat="server" TextMode="MultiLine" AutoPostBack="true" OnTextChanged="txtNarration_TextChanged" />
                        <asp:Label ID="lblLastVchr" runat="server" Text="Last Voucher No" />
                        <cc:CustomAspTextbox ID="txtLastVchrNo" runat="server" />
                        <asp:Label ID="Label7" runat="server" Text="Accrual" />
                        <asp:CheckBox ID="ChkActive" runat="server" AutoPostBack="true" OnCheckedChanged="ChkActive_CheckedChanged" />
                        <asp:Label ID="Label4" runat="server" Text="Date" />
                        <telerik:RadDatePicker ID="rdpAddDate" runat="server" AutoPostBack="true" OnSelectedDateChanged="rdpAddDate_SelectedDateChanged" />
                    </telerik:RadPageView>
                </telerik:RadMultiPage>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <telerik:RadAjaxPanel ID="pnlList" runat="server">
        <telerik:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="true" />
    </telerik:RadAjaxPanel>
    <div id="DetailSection" runat="server">
        <asp:UpdatePanel ID="updateserver" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <telerik:RadTabStrip ID="RadTabStrip2" runat="server" MultiPageID="RadMultiPage2" SelectedIndex="0" OnTabClick="RadTabStrip2_TabClick">
                    <Tabs>
                        <telerik:RadTab Text="Items" />
                        <telerik:RadTab Text="Currency 1" />
                        <telerik:RadTab Text="Currency 2" />
                        <telerik:RadTab Text="Currency 3" />
                        <telerik:RadTab Text="Currency 4" />
                        <telerik:RadTab Text="Currency 5" />
                        <telerik:RadTab Text="Attachment" Visible="false" />
                    </Tabs>
                </telerik:RadTabStrip>
                <telerik:RadMultiPage ID="RadMultiPage2" runat="server" SelectedIndex="0">
                    <telerik:RadPageView ID="RadPageView2" runat="server">
                <asp:GridView ID="glVchDetail" runat="server" AutoGenerateColumns="false" ShowFooter="false"
                    OnRowDataBound="glVchDetail_RowDataBound" OnRowCommand="glVchDetail_RowCommand" OnRowCreated="glVchDetail_RowCreated"
                    OnSelectedIndexChanged="glVchDetail_SelectedIndexChanged" OnSelectedIndexChanging="glVchDetail_SelectedIndexChanging">
                    <Columns>
                        <asp:TemplateField HeaderText="">
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkAddRow" runat="server" Text="Add" CommandName="AddNew" />
                                <asp:LinkButton ID="lnkDeleteRow" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="No">
                            <ItemTemplate>
                                <asp:Label ID="lblno" runat="server" Text='<%# Eval("VD_TRANS_NO") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Account">
                            <ItemTemplate>
                                <uc:ChartOfAccountCheckList ID="ChartOfAccountCheckList" runat="server" Text='<%# Eval("VD_ACC_CODE") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Title">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_acc_title" runat="server" ReadOnly="true" Text='<%# Eval("acc_title") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Cost Center">
                            <ItemTemplate>
                                <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" Text='<%# Eval("VD_COSTCNTR_CODE") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_ccentredesc" runat="server" ReadOnly="true" Text='<%# Eval("ccentredesc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate 1">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_exchrate_curr1" runat="server" AutoPostBack="true" OnTextChanged="TXT_exchrate_curr1_TextChanged" Text='<%# Eval("exchrate_curr1") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate 2">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_exchrate_curr2" runat="server" AutoPostBack="true" OnTextChanged="TXT_exchrate_curr2_TextChanged" Text='<%# Eval("exchrate_curr2") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate 3">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_exchrate_curr3" runat="server" AutoPostBack="true" OnTextChanged="TXT_exchrate_curr3_TextChanged" Text='<%# Eval("exchrate_curr3") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate 4">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_exchrate_curr4" runat="server" AutoPostBack="true" OnTextChanged="TXT_exchrate_curr4_TextChanged" Text='<%# Eval("exchrate_curr4") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate 5">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_exchrate_curr5" runat="server" AutoPostBack="true" OnTextChanged="TXT_exchrate_curr5_TextChanged" Text='<%# Eval("exchrate_curr5") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT_TextChanged" Text='<%# Eval("VD_DR_AMT") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT_TextChanged" Text='<%# Eval("VD_CR_AMT") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit 1">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT1" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT1_TextChanged" Text='<%# Eval("VD_DR_REPCURR1") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit 1">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT1" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT1_TextChanged" Text='<%# Eval("VD_CR_REPCURR1") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit 2">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT2" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT2_TextChanged" Text='<%# Eval("VD_DR_REPCURR2") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit 2">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT2" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT2_TextChanged" Text='<%# Eval("VD_CR_REPCURR2") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit 3">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT3" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT3_TextChanged" Text='<%# Eval("VD_DR_REPCURR3") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit 3">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT3" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT3_TextChanged" Text='<%# Eval("VD_CR_REPCURR3") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit 4">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT4" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT4_TextChanged" Text='<%# Eval("VD_DR_REPCURR4") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit 4">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT4" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT4_TextChanged" Text='<%# Eval("VD_CR_REPCURR4") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Debit 5">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_DR_AMT5" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_DR_AMT5_TextChanged" Text='<%# Eval("VD_DR_REPCURR5") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Credit 5">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CR_AMT5" runat="server" AutoPostBack="true" OnTextChanged="TXT_VD_CR_AMT5_TextChanged" Text='<%# Eval("VD_CR_REPCURR5") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Narration">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_VD_DESC" runat="server" Text='<%# Eval("VD_DESC") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Currency">
                            <ItemTemplate>
                                <asp:DropDownList ID="rdpVD_CURR_CODE" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdpVD_CURR_CODE_SelectedIndexChanged"
                                    DataSource='<%# ((System.Data.DataSet)ViewState["CurrentFormDataStore"]).Tables["GL_CURRRATE"] %>' DataTextField="CR_TITLE" DataValueField="CR_CODE" SelectedValue='<%# Eval("VD_CURR_CODE") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 1">
                            <ItemTemplate>
                                <uc:AnayalistCheckList ID="AnayalistCheckList" runat="server" Text='<%# Eval("VD_ANALYSIS1") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_analysis1_desc" runat="server" ReadOnly="true" Text='<%# Eval("analysis1_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 2">
                            <ItemTemplate>
                                <uc:Anayalist2CheckList ID="Anayalist2CheckList" runat="server" Text='<%# Eval("VD_ANALYSIS2") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_analysis2_desc" runat="server" ReadOnly="true" Text='<%# Eval("analysis2_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 3">
                            <ItemTemplate>
                                <uc:Anayalist3CheckList ID="Anayalist3CheckList" runat="server" Text='<%# Eval("VD_ANALYSIS3") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_analysis3_desc" runat="server" ReadOnly="true" Text='<%# Eval("analysis3_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 4">
                            <ItemTemplate>
                                <uc:Anayalist4CheckList ID="Anayalist4CheckList" runat="server" Text='<%# Eval("VD_ANALYSIS4") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_analysis4_desc" runat="server" ReadOnly="true" Text='<%# Eval("analysis4_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Analysis 5">
                            <ItemTemplate>
                                <uc:Anayalist5CheckList ID="Anayalist5CheckList" runat="server" Text='<%# Eval("VD_ANALYSIS5") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_analysis5_desc" runat="server" ReadOnly="true" Text='<%# Eval("analysis5_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Reference">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_VD_REF" runat="server" Text='<%# Eval("VD_REF") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Party">
                            <ItemTemplate>
                                <uc:SubLedgerCheckList ID="SubLedgerCheckList" runat="server" Text='<%# Eval("VD_PARTY_CODE") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Party Name">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="txtSubLedDesc" runat="server" ReadOnly="true" Text='<%# Eval("party_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Quantity">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_QUANTITY" runat="server" Text='<%# Eval("VD_QUANTITY") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Customer/Supplier">
                            <ItemTemplate>
                                <telerik:RadNumericTextBox ID="TXT_VD_CUSTSUPP_CODE" runat="server" Text='<%# Eval("VD_CUSTSUPP_CODE") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Customer/Supplier Name">
                            <ItemTemplate>
                                <telerik:RadTextBox ID="TXT_vd_custsupp_desc" runat="server" ReadOnly="true" Text='<%# Eval("vd_custsupp_desc") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Line">
                            <ItemTemplate>
                                <asp:Label ID="lblTransNo" runat="server" Text='<%# Eval("VD_TRANS_NO") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Voucher">
                            <ItemTemplate>
                                <asp:Label ID="lblVchrNo" runat="server" Text='<%# Eval("VD_VCHR_NO") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <table id="footer" runat="server">
                    <tr>
                        <td>
                            <telerik:RadNumericTextBox ID="txtQtyDr" runat="server" ReadOnly="true" />
                            <telerik:RadNumericTextBox ID="txtQtyCr" runat="server" ReadOnly="true" />
                            <telerik:RadNumericTextBox ID="txtQtyDiff" runat="server" ReadOnly="true" />
                        </td>
                    </tr>
                </table>
                    </telerik:RadPageView>
                </telerik:RadMultiPage>
                <asp:Panel ID="attachmnet_pnl" runat="server" Visible="false">
                    <asp:FileUpload ID="FileUpload2" runat="server" />
                    <asp:Button ID="Button1" runat="server" Text="Attach" OnClick="UploadFile" />
                    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false"
                        OnRowCommand="GridView1_RowCommand" OnRowCreated="GridView1_RowCreated" OnRowDataBound="GridView1_RowDataBound">
                        <Columns>
                            <asp:TemplateField HeaderText="Document">
                                <ItemTemplate>
                                    <telerik:RadTextBox ID="TXT_VRD_DOCNAME" runat="server" Text='<%# Eval("VRD_DOCNAME") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="File">
                                <ItemTemplate>
                                    <asp:LinkButton ID="lnkDownload" runat="server" Text='<%# Eval("VRD_FILENAME") %>' CommandArgument='<%# Eval("VRD_FILENAME") %>' OnClick="DownloadFile" />
                                    <asp:LinkButton ID="lnkDelete" runat="server" Text="Delete" CommandArgument='<%# Eval("VRD_FILENAME") %>' OnClick="DeleteFile" />
                                    <asp:LinkButton ID="lnkRemove" runat="server" Text="Remove" CommandName="Delete" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="DeleteRow_Command_Doc" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderAuto" runat="server" TargetControlID="btnSAD" PopupControlID="PanelAuto" CancelControlID="btnCancelAuto" />
    <asp:Panel ID="PanelAuto" runat="server" style="display:none">
        <asp:Panel ID="Panel1" runat="server">
            <asp:Label ID="sad" runat="server" Text="Save as default voucher" />
            <asp:RadioButton ID="rdoGeneric" runat="server" GroupName="dsa" Text="Generic" AutoPostBack="true" OnCheckedChanged="rdoGeneric_DSA_CheckedChanged" />
            <asp:RadioButton ID="rdoCurVchrType" runat="server" GroupName="dsa" Text="This voucher type" Checked="true" AutoPostBack="true" OnCheckedChanged="rdoCurVchrType_CheckedChanged" />
            <asp:TextBox ID="txtDefVchrType" runat="server" />
            <asp:Button ID="btnOkayAuto" runat="server" Text="OK" OnClick="btnSAD_Click" />
            <asp:Button ID="btnCancelAuto" runat="server" Text="Cancel" />
        </asp:Panel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderDefVchrs" runat="server" TargetControlID="btnDV" PopupControlID="PanelDefVchr" CancelControlID="exit" />
    <asp:Panel ID="PanelDefVchr" runat="server" style="display:none">
        <asp:Label ID="Dv" runat="server" Text="Default vouchers" />
        <asp:Label ID="exit" runat="server" Text="Close" />
        <asp:RadioButton ID="rdodfGeneric" runat="server" GroupName="dv" Text="Generic" AutoPostBack="true" OnCheckedChanged="rdoGeneric_CheckedChanged" />
        <asp:RadioButton ID="rdodefVchrs" runat="server" GroupName="dv" Text="This voucher type" AutoPostBack="true" OnCheckedChanged="rdodefVchrs_CheckedChanged" />
        <asp:RadioButton ID="All" runat="server" GroupName="dv" Text="All" Checked="true" AutoPostBack="true" OnCheckedChanged="All_CheckedChangedd" />
        <asp:RadioButton ID="rdoInsert" runat="server" GroupName="dvmode" Text="Insert" Checked="true" />
        <asp:RadioButton ID="rdoReplace" runat="server" GroupName="dvmode" Text="Replace" />
        <telerik:RadGrid ID="RGDefVchr" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false"
            OnNeedDataSource="RGDefVchr_NeedDataSource" OnItemCommand="RGDefVchr_ItemCommand">
            <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
            <MasterTableView DataKeyNames="DAC_VCHR_NO">
                <Columns>
                    <telerik:GridBoundColumn DataField="DAC_VCHRTITLE" UniqueName="DAC_VCHRTITLE" HeaderText="Title" />
                    <telerik:GridBoundColumn DataField="DAC_VCHR_NO" UniqueName="DAC_VCHR_NO_MASKED" HeaderText="Voucher" />
                    <telerik:GridBoundColumn DataField="DAC_VCHRTYPE" UniqueName="DAC_VCHRTYPE" HeaderText="Type" AllowFiltering="false" />
                    <telerik:GridBoundColumn DataField="DAC_VCHR_DESC" UniqueName="DAC_VCHR_DESC" HeaderText="Description" AllowFiltering="false" />
                    <telerik:GridButtonColumn CommandName="Select" Text="Select" UniqueName="Select" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="Label1" PopupControlID="Panel2" CancelControlID="copy_vchr_cnl" />
    <asp:Panel ID="Panel2" runat="server" style="display:none">
        <asp:Label ID="Label1" runat="server" Text="Copy voucher" />
        <asp:Label ID="Label2" runat="server" Text="Auto generated" />
        <asp:CheckBox ID="auto_genrated" runat="server" />
        <asp:DropDownList ID="company_drop" runat="server" />
        <asp:DropDownList ID="vchr_drop" runat="server" AutoPostBack="true" OnSelectedIndexChanged="vchr_drop_SelectedIndexChanged" />
        <asp:TextBox ID="vchr_id_mul" runat="server" />
        <asp:DropDownList ID="period_drop" runat="server" />
        <telerik:RadNumericTextBox ID="txtyearforcopy" runat="server">
            <NumberFormat DecimalDigits="0" GroupSeparator="" />
        </telerik:RadNumericTextBox>
        <asp:DropDownList ID="verifiy_drop" runat="server">
            <asp:ListItem Value="0" Text="Unverified" />
            <asp:ListItem Value="1" Text="Verified" />
        </asp:DropDownList>
        <asp:DropDownList ID="post_drop" runat="server">
            <asp:ListItem Value="0" Text="Unposted" />
            <asp:ListItem Value="1" Text="Posted" />
        </asp:DropDownList>
        <asp:Button ID="btn_copy_vchr" runat="server" Text="Copy" OnClick="btn_copy_vchr_Click" />
        <asp:Button ID="copy_vchr_cnl" runat="server" Text="Cancel" />
    </asp:Panel>
</asp:Content>
