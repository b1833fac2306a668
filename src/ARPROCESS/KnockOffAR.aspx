<%@ Page Title="Knock Off" Language="C#" MasterPageFile="~/AlroRex.Master" AutoEventWireup="true" CodeBehind="KnockOffAR.aspx.cs" Inherits="alroRex.ARPROCESS.KnockOffAR" %>
<%@ Register Src="~/UserControls/TopControl.ascx" TagPrefix="uc" TagName="TopControl" %>
<%@ Register Src="~/UserControls/CheckLists/CostOfCenterCheckList.ascx" TagPrefix="uc" TagName="CostOfCenterCheckList" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        // A click on a customer keeps its code and type for Process and Reverse.
        function RowClick(row, args) {
            document.getElementById('<%= CodeValue.ClientID %>').value = row.cells[0].innerText;
            document.getElementById('<%= cst_type.ClientID %>').value = row.cells[2].innerText;
        }
    </script>
    <asp:HiddenField ID="CodeValue" runat="server" />
    <asp:HiddenField ID="vocuhertype" runat="server" />
    <asp:HiddenField ID="vocuherno" runat="server" />
    <asp:HiddenField ID="dr" runat="server" />
    <asp:HiddenField ID="knockoff" runat="server" />
    <asp:HiddenField ID="cst_type" runat="server" Value="1" />
    <asp:UpdatePanel ID="TopPnl" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <uc:TopControl ID="TopControl" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
    <asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
    <asp:Label ID="lblMessage" runat="server" />
    <asp:UpdatePanel ID="MainPnl" runat="server" UpdateMode="Conditional"><ContentTemplate>
        <asp:Panel ID="frontpnl" runat="server">
            <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" PageSize="10" AllowFilteringByColumn="true" AutoGenerateColumns="false" OnNeedDataSource="RadGrid1_NeedDataSource">
                <ClientSettings><Selecting AllowRowSelect="true" /><ClientEvents OnRowClick="RowClick" /></ClientSettings>
                <MasterTableView DataKeyNames="CST_CODE">
                    <Columns>
                        <telerik:GridBoundColumn DataField="CST_CODE" UniqueName="CST_CODE" HeaderText="Code" />
                        <telerik:GridBoundColumn DataField="CST_TITLE" UniqueName="CST_TITLE" HeaderText="Customer" />
                        <telerik:GridBoundColumn DataField="CST_TYPE" UniqueName="CST_TYPE" Display="false" AllowFiltering="false" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <asp:Label ID="lblCurrency" runat="server" Text="Currency" />
            <asp:DropDownList ID="currency_dropdown" runat="server" AutoPostBack="true" OnSelectedIndexChanged="currency_dropdown_SelectedIndexChanged" />
            <asp:CheckBox ID="activity_check" runat="server" Text="With activity only" AutoPostBack="true" OnCheckedChanged="activity_check_CheckedChanged" /><br />
            <asp:RadioButton ID="all_posted_unposted_radio" runat="server" GroupName="posted" Text="All" AutoPostBack="true" OnCheckedChanged="all_posted_unposted_radio_CheckedChanged" />
            <asp:RadioButton ID="posted_radio" runat="server" GroupName="posted" Text="Posted" AutoPostBack="true" OnCheckedChanged="posted_radio_CheckedChanged" />
            <asp:RadioButton ID="unposted_radio" runat="server" GroupName="posted" Text="Unposted" AutoPostBack="true" OnCheckedChanged="unposted_radio_CheckedChanged" /><br />
            <asp:RadioButton ID="all_verifed_unverified_radio" runat="server" GroupName="verified" Text="All" AutoPostBack="true" OnCheckedChanged="all_verifed_unverified_radio_CheckedChanged" />
            <asp:RadioButton ID="verified_radio" runat="server" GroupName="verified" Text="Verified" AutoPostBack="true" OnCheckedChanged="verified_radio_CheckedChanged" />
            <asp:RadioButton ID="unverified_radio" runat="server" GroupName="verified" Text="Unverified" AutoPostBack="true" OnCheckedChanged="unverified_radio_CheckedChanged" /><br />
            <asp:RadioButton ID="all_costcenter_radio" runat="server" GroupName="costcenter" Text="All cost centres" AutoPostBack="true" OnCheckedChanged="all_costcenter_radio_CheckedChanged" />
            <asp:RadioButton ID="range_costcenter_radio" runat="server" GroupName="costcenter" Text="Range" AutoPostBack="true" OnCheckedChanged="range_costcenter_radio_CheckedChanged" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckList" runat="server" />
            <asp:TextBox ID="costcenter_desc" runat="server" ReadOnly="true" />
            <uc:CostOfCenterCheckList ID="CostOfCenterCheckList1" runat="server" />
            <asp:TextBox ID="costcenter_desc1" runat="server" ReadOnly="true" />
        </asp:Panel>
        <asp:Panel ID="backpnl" runat="server">
            Debits
            <telerik:RadGrid ID="RadGrid2" runat="server" AllowFilteringByColumn="true" AllowMultiRowSelection="true" AutoGenerateColumns="false" ShowFooter="true"
                OnNeedDataSource="RadGrid2_NeedDataSource" OnItemDataBound="RadGrid2_ItemDataBound" OnSelectedIndexChanged="RadGrid2_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="ACC_CODE,AMTSETOFF,DATE,CR_AMT,VCHR_TYPE,VCHR_NO,VCHR_PER,CO_CODE,YEAR,SITE_CODE,KNOCKOFF_AMT,CC_CODE,DESC,DOCTYPE,VERIFIED,POST_TAG,TRANS_NO,DOCTYPE_CODE,TAX_CHALLAN_REC,EXCL_TAX_AMT,SALES_TAX_AMT,SUPP_INV,SUP_DOCNO">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VCHR_TYPE" UniqueName="VCHR_TYPE" HeaderText="Type" />
                        <telerik:GridBoundColumn DataField="VCHR_NO" UniqueName="VCHR_NO" HeaderText="Number" />
                        <telerik:GridBoundColumn DataField="DATE" UniqueName="DATE" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="DOCTYPE" UniqueName="DOCTYPE" HeaderText="Document" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SUPP_INV" UniqueName="SUPP_INV" HeaderText="Reference" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="DESC" UniqueName="DESC" HeaderText="Narration" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CR_AMT" UniqueName="CR_AMT" HeaderText="Amount" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="AMTSETOFF" UniqueName="AMTSETOFF" HeaderText="Knocked off" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="KNOCKOFF_AMT" UniqueName="knockoff_amt" HeaderText="Open" AllowFiltering="false" />
                        <telerik:GridTemplateColumn UniqueName="knockoff" HeaderText="Knock off" AllowFiltering="false">
                            <ItemTemplate><telerik:RadNumericTextBox ID="knockoff_amt" runat="server" AutoPostBack="true" Text='<%# Eval("KNOCKOFF_AMT") %>' OnTextChanged="knockoff_amt_TextChanged" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <telerik:RadNumericTextBox ID="DebitSum" runat="server" ReadOnly="true" />
            Credits
            <telerik:RadGrid ID="RadGrid3" runat="server" AllowFilteringByColumn="true" AllowMultiRowSelection="true" AutoGenerateColumns="false" ShowFooter="true"
                OnNeedDataSource="RadGrid3_NeedDataSource" OnItemDataBound="RadGrid3_ItemDataBound" OnSelectedIndexChanged="RadGrid3_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="ACC_CODE,AMTSETOFF,DATE,CR_AMT,VCHR_TYPE,VCHR_NO,VCHR_PER,CO_CODE,YEAR,SITE_CODE,KNOCKOFF_AMT,CC_CODE,DESC,DOCTYPE,VERIFIED,POST_TAG,TRANS_NO,DOCTYPE_CODE,TAX_CHALLAN_REC,EXCL_TAX_AMT,SALES_TAX_AMT,SUPP_INV,SUP_DOCNO">
                    <Columns>
                        <telerik:GridBoundColumn DataField="VCHR_TYPE" UniqueName="VCHR_TYPE" HeaderText="Type" />
                        <telerik:GridBoundColumn DataField="VCHR_NO" UniqueName="VCHR_NO" HeaderText="Number" />
                        <telerik:GridBoundColumn DataField="DATE" UniqueName="DATE" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="DOCTYPE" UniqueName="DOCTYPE" HeaderText="Document" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="SUPP_INV" UniqueName="SUPP_INV" HeaderText="Reference" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="DESC" UniqueName="DESC" HeaderText="Narration" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="CR_AMT" UniqueName="CR_AMT" HeaderText="Amount" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="AMTSETOFF" UniqueName="AMTSETOFF" HeaderText="Knocked off" AllowFiltering="false" />
                        <telerik:GridBoundColumn DataField="KNOCKOFF_AMT" UniqueName="knockoff_amt" HeaderText="Open" AllowFiltering="false" />
                        <telerik:GridTemplateColumn UniqueName="knockoff" HeaderText="Knock off" AllowFiltering="false">
                            <ItemTemplate><telerik:RadNumericTextBox ID="knockoff_amt" runat="server" AutoPostBack="true" Text='<%# Eval("KNOCKOFF_AMT") %>' OnTextChanged="knockoff_amt_TextChanged1" /></ItemTemplate>
                        </telerik:GridTemplateColumn>
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
            <telerik:RadNumericTextBox ID="CreditSum" runat="server" ReadOnly="true" />
        </asp:Panel>
        <asp:Panel ID="Reverse" runat="server">
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="reverse" Text="All" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="reverse" Text="Posted" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" />
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="reverse" Text="Unposted" AutoPostBack="true" OnCheckedChanged="RadioButton3_CheckedChanged" />
            <telerik:RadGrid ID="RadGrid4" runat="server" AllowMultiRowSelection="true" AutoGenerateColumns="false" OnSelectedIndexChanged="RadGrid4_SelectedIndexChanged">
                <ClientSettings EnablePostBackOnRowClick="true"><Selecting AllowRowSelect="true" /></ClientSettings>
                <MasterTableView DataKeyNames="TK_YEAR_SRC,TK_PERIOD_SRC,TK_VCHRTYPE_SRC,TK_VCHRNO_SRC,TK_YEAR_TGT,TK_PERIOD_TGT,TK_VCHRTYPE_TGT,TK_VCHRNO_TGT,TK_AMOUNT,TK_CO_CODE,TK_TRANSNO_SRC,TK_TRANSNO_TGT,TK_TYPE,TK_SER_NO,TK_PST_TAG,TK_KNOPEN_TAG_SRC,TK_KNOPEN_TAG_TGT,TK_DOC_NO_SRC,TK_DOC_TYPE_SRC,TK_DOC_NO_TGT,TK_DOC_TYPE_TGT,TK_YEAR_KNOCKOFF,TK_PERIOD_KNOCKOFF,TK_VCHRTYPE_KNOCKOFF,TK_VCHRNO_KNOCKOFF,TK_DOC_TYPE_CODE,TK_SRC_DOC_TYPE_CODE,TK_GAINLOSS,gl_calendar_a,gl_calendar_b,CL_PER,CL_SITE_CODE,CL_CO_CODE,CL_YEAR,TK_SITECODE_TGT,TK_SITECODE_SRC">
                    <Columns>
                        <telerik:GridBoundColumn DataField="TK_DOC_TYPE_SRC" UniqueName="TK_DOC_TYPE_SRC" HeaderText="Document" />
                        <telerik:GridBoundColumn DataField="TK_DOC_NO_SRC" UniqueName="TK_DOC_NO_SRC" HeaderText="Number" />
                        <telerik:GridBoundColumn DataField="TK_DOC_TYPE_TGT" UniqueName="TK_DOC_TYPE_TGT" HeaderText="Against" />
                        <telerik:GridBoundColumn DataField="TK_DOC_NO_TGT" UniqueName="TK_DOC_NO_TGT" HeaderText="Number" />
                        <telerik:GridBoundColumn DataField="TK_AMOUNT" UniqueName="TK_AMOUNT" HeaderText="Amount" />
                        <telerik:GridBoundColumn DataField="TK_PST_TAG" UniqueName="TK_PST_TAG" HeaderText="Posted" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
