<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RptVoucherExplorer.ascx.cs" Inherits="alroRex.UserControls.RptVoucherExplorer" %>
<asp:Image ID="imgerror" runat="server" Visible="false" AlternateText="error" />
<asp:Image ID="imgsuccess" runat="server" Visible="false" AlternateText="success" />
<asp:Label ID="lblMessage" runat="server" />
<asp:TextBox ID="Type" runat="server" ReadOnly="true" />
<asp:TextBox ID="Title" runat="server" ReadOnly="true" />
<asp:TextBox ID="Year" runat="server" ReadOnly="true" />
<asp:TextBox ID="Period" runat="server" ReadOnly="true" />
<asp:Label ID="Label1" runat="server" Text="From Voucher" />
<asp:TextBox ID="FromVoucher" runat="server" />
<asp:Label ID="Label3" runat="server" Text="To Voucher" />
<asp:TextBox ID="ToVoucher" runat="server" />
<asp:CheckBox ID="DateCheckBox" runat="server" Text="Date" />
<asp:Label ID="Label2" runat="server" Text="From Date" />
<asp:TextBox ID="FromDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="Calendar1" runat="server" TargetControlID="FromDate" />
<asp:Label ID="Label4" runat="server" Text="To Date" />
<asp:TextBox ID="ToDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="ToDate" />
<asp:CheckBox ID="DefinedCB" runat="server" Text="Defined" AutoPostBack="true" OnCheckedChanged="DefinedCB_CheckedChanged" />
<asp:CheckBox ID="PrintedCB" runat="server" Text="Printed" AutoPostBack="true" OnCheckedChanged="PrintedCB_CheckedChanged" />
<asp:CheckBox ID="PrttransactionCB" runat="server" Text="Print transactions" AutoPostBack="true" OnCheckedChanged="PrttransactionCB_CheckedChanged" />
<asp:TextBox ID="PrttranTextBox" runat="server" />
<asp:Label ID="Labelll" runat="server" Text="Currency" />
<asp:CheckBox ID="CurrCheckBox" runat="server" Text="Currencies" AutoPostBack="true" OnCheckedChanged="CurrCheckBox_CheckedChanged" />
<asp:CheckBoxList ID="CurrencyList" runat="server" />
<asp:CheckBox ID="ClubCB" runat="server" Text="Club" AutoPostBack="true" OnCheckedChanged="ClubCB_CheckedChanged" />
<asp:CheckBox ID="DebitEntriesCB" runat="server" Text="Debit entries first" />
<asp:CheckBox ID="GrpLvlCB" runat="server" Text="Group level" />
<asp:Label ID="Label5" runat="server" Text="Level" />
<asp:DropDownList ID="LevelDropDown" runat="server" />
<asp:CheckBox ID="KnockoffCB" runat="server" Text="Knock-off" />
<asp:CheckBox ID="ResetbmpsCB" runat="server" Text="Reset bitmaps" />
<asp:Button ID="Printbutton" runat="server" Text="Print" OnClick="Printbutton_Click" />
<asp:Button ID="cancel" runat="server" Text="Cancel" />
