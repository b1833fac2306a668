<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TaxReceiptChallan.ascx.cs" Inherits="alroRex.UserControls.ReportControl.TaxReceiptChallan" %>
<asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="imgerror" />
<asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="imgsuccess" />
<asp:Label ID="lblMessage" runat="server" Text="" />
<asp:Label ID="Label1" runat="server" Text="Due Date" />
<asp:TextBox ID="txtDueDate" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Challan No" />
<asp:TextBox ID="txtChallanNo" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Bank" />
<asp:TextBox ID="txtBankName" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Branch" />
<asp:TextBox ID="txtBranch" runat="server" />
<asp:Label ID="Label5" runat="server" Text="Cheque" />
<asp:TextBox ID="txtCheque" runat="server" />
<asp:Label ID="Label6" runat="server" Text="Tax Date" />
<asp:TextBox ID="txtTaxDate" runat="server" />
<asp:Label ID="Label7" runat="server" Text="Tax Year" />
<asp:TextBox ID="txtTaxYear" runat="server" />
<asp:CheckBox ID="CBDetail" runat="server" Text="Detail" />
<asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
