/*
 * Recomputes the line amounts and footer totals of a bill-entry grid and saves the edited lines
 * back into the page's stored table. Maintain_amount takes the DataTable kept in ViewState under
 * "CurrentTable" and adds it to the page's _dsData set. It then walks the grid rows in order,
 * restores each row's controls from its data keys, and normalises the numeric inputs. From those
 * inputs it derives gross, discount, sales tax, the STSP amount, the taxable amount and the net
 * amount, and copies every field into the table row with the same index. Finally it sums the table
 * columns into the footer boxes and stores the table in ViewState again for the next postback.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using alroRex.UserControls.CheckLists;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Precondition: _dsData must hold no table before this call, because the table taken from
        /// ViewState is then reached as _dsData.Tables[0]. Any exception aborts the rest of the
        /// pass and is shown in lblError.
        /// </summary>
        private void Maintain_amount()
        {
            try
            {

                // When no table has been stored yet, the cast yields null and the method changes
                // nothing: no controls, rows or totals are touched.
                var dt = (DataTable)ViewState["CurrentTable"];

                if (dt != null)
                {
                    _dsData.Tables.Add(dt);

                    // Index into _dsData.Tables[0].Rows. It assumes that grid items and table rows
                    // are in the same order and that there are at least as many rows as grid
                    // items.
                    var row = 0;
                    decimal qorder = 0;
                    decimal qreceived = 0;
                    decimal rate = 0;
                    decimal whRate = 0;
                    decimal DisRate = 0;
                    decimal STaxRate = 0;
                    decimal STaxsRate = 0;
                    decimal gross = 0;
                    decimal StaxAmount = 0;
                    decimal StspAmount = 0;
                    // These have no initial value because each loop pass assigns them before they
                    // are read.
                    decimal frgtchrg;
                    decimal loadchrg;
                    decimal PackChrg;
                    decimal SvcChrg;
                    decimal NetAmount;
                    decimal DiscountAmount;
                    decimal TaxableAmount;
                    foreach (var gridItem in gv_Cheque.Items.Cast<Telerik.Web.UI.GridDataItem>())
                    {
                        var item = gridItem;
                        // Data-key values are those recorded for the row when the grid was bound.
                        // Writing them into the controls means these text fields end up holding
                        // the key value, whatever the control showed before. A missing key value
                        // makes ToString throw, and the catch block handles it.
                        var lblRowNumber = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("lblRowNumber").ToString();
                        var lblRowNumberx = (Label)item.FindControl("lblRowNumber");
                        lblRowNumberx.Text = lblRowNumber;

                        var BD_PRD_CODE = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_PRD_CODE").ToString();
                        var BD_PRD_CODEx = (UserControls.CheckLists.ProductCheckList)item.FindControl("txtProductCode");
                        BD_PRD_CODEx.Text = BD_PRD_CODE;

                        var PROD_DESC = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("PROD_DESC").ToString();
                        var txtProductTitle = (TextBox)item.FindControl("txtProductTitle");
                        txtProductTitle.Text = PROD_DESC;

                        var BD_DEBIT_ACCx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_DEBIT_ACC").ToString();
                        var BD_DEBIT_ACC = (UserControls.CheckLists.ChartOfAccountCheckList)item.FindControl("txtDebitAccount");
                        BD_DEBIT_ACC.Text = BD_DEBIT_ACCx;

                        var BD_DEBIT_TITLEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_DEBIT_TITLE").ToString();
                        var BD_DEBIT_TITLE = (TextBox)item.FindControl("txtDebitTitle");
                        BD_DEBIT_TITLE.Text = BD_DEBIT_TITLEx;

                        var BD_SUPP_INVx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_SUPP_INV").ToString();
                        var BD_SUPP_INV = (TextBox)item.FindControl("txtSuppInvoice");
                        BD_SUPP_INV.Text = BD_SUPP_INVx;

                        var BD_SUPPINV_DTx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_SUPPINV_DT").ToString();
                        var BD_SUPPINV_DT = (Telerik.Web.UI.RadDatePicker)item.FindControl("rdSuppDt");
                        // An empty stored date falls back to the current time. Otherwise the text
                        // is parsed with the current culture, and text that cannot be parsed
                        // throws.
                        BD_SUPPINV_DT.SelectedDate = string.IsNullOrEmpty(BD_SUPPINV_DTx) ? DateTime.Now : Convert.ToDateTime(BD_SUPPINV_DTx);

                        var BD_QTY_ORD = (UserControls.CustomDrivedControls.CustomNumericQuantityTxtBox)item.FindControl("txtQtyOrd");
                        // Empty quantity text counts as "0", and the control is then rewritten
                        // with the decimal's own text. Non-numeric text makes Convert.ToDecimal
                        // throw, which ends the whole pass in the catch block.
                        var BD_QTY_ORDv = string.IsNullOrEmpty(BD_QTY_ORD.Text) ? "0" : BD_QTY_ORD.Text;
                        qorder = Convert.ToDecimal(BD_QTY_ORDv);
                        BD_QTY_ORD.Text = qorder.ToString();

                        var BD_QTY_RECVD = (UserControls.CustomDrivedControls.CustomNumericQuantityTxtBox)item.FindControl("txtQtyRec");
                        var BD_QTY_RECVDv = string.IsNullOrEmpty(BD_QTY_RECVD.Text) ? "0" : BD_QTY_RECVD.Text;
                        qreceived = Convert.ToDecimal(BD_QTY_RECVDv);
                        BD_QTY_RECVD.Text = qreceived.ToString();

                        var BD_RATE = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)item.FindControl("txtRate");
                        var BD_RATEv = string.IsNullOrEmpty(BD_RATE.Text) ? "0" : BD_RATE.Text;
                        rate = Convert.ToDecimal(BD_RATEv);
                        BD_RATE.Text = rate.ToString();

                        var BD_GROSS_AMTx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_GROSS_AMT").ToString();
                        var BD_GROSS_AMT = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtValue");
                        var BD_GROSS_AMTv = string.IsNullOrEmpty(BD_GROSS_AMTx) ? "0" : BD_GROSS_AMTx;
                        // Gross uses the received quantity times the rate, not the ordered
                        // quantity. For example, 10 received at a rate of 50 gives 500.
                        gross = qreceived * rate;
                        BD_GROSS_AMT.Text = gross.ToString();


                        var BD_WHT_TYPE = (DropDownList)item.FindControl("ddl_WHTType");
                        // When nothing is selected, the withholding type defaults to "0001" and is
                        // written back into the list. The withholding rate below is only
                        // normalised and stored and does not enter any amount here.
                        var BD_WHT_TYPEv = string.IsNullOrEmpty(BD_WHT_TYPE.SelectedValue) ? "0001" : BD_WHT_TYPE.SelectedValue;
                        BD_WHT_TYPE.SelectedValue = BD_WHT_TYPEv;
                        var BD_WHTRATE = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)item.FindControl("txtWhtRate");
                        var BD_WHTRATEv = string.IsNullOrEmpty(BD_WHTRATE.Text) ? "0" : BD_WHTRATE.Text;
                        whRate = Convert.ToDecimal(BD_WHTRATEv);
                        BD_WHTRATE.Text = whRate.ToString();

                        var BD_DISC_TYPE = (Telerik.Web.UI.RadComboBox)item.FindControl("ddl_DiscType");
                        var ddl_Discvalue = string.IsNullOrEmpty(BD_DISC_TYPE.SelectedValue) ? "0" : BD_DISC_TYPE.SelectedValue;
                        BD_DISC_TYPE.SelectedValue = ddl_Discvalue;
                        var BD_DISC_RATE = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)item.FindControl("txtDiscRate");
                        var BD_DISC_RATEv = string.IsNullOrEmpty(BD_DISC_RATE.Text) ? "0" : BD_DISC_RATE.Text;
                        DisRate = Convert.ToDecimal(BD_DISC_RATEv);
                        BD_DISC_RATE.Text = DisRate.ToString();

                        var BD_DISC_AMT = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtDiscAmt");
                        // This cast depends on the column layout of the first grid row, where cell
                        // 18 must hold a RadNumericTextBox as its second control. The same applies
                        // to cells 21, 24, 40 and 39 below. A wrong type throws
                        // InvalidCastException into the catch block.
                        var disCT = (Telerik.Web.UI.RadNumericTextBox)gv_Cheque.Items[0].Cells[18].Controls[1];
                        var disCTv = string.IsNullOrEmpty(disCT.Text.ToString()) ? "0" : disCT.Text.ToString();
                        // The discount is a percentage of gross. For example, a gross of 500 at 10
                        // gives 50.
                        DiscountAmount = gross * (DisRate / 100);
                        BD_DISC_AMT.Text = DiscountAmount.ToString();

                        var BD_SALESTAX_TYPE = (Telerik.Web.UI.RadComboBox)item.FindControl("ddl_STaxType");
                        var BD_SALESTAX_TYPEv = string.IsNullOrEmpty(BD_SALESTAX_TYPE.SelectedValue) ? "0" : BD_SALESTAX_TYPE.SelectedValue;
                        BD_SALESTAX_TYPE.SelectedValue = BD_SALESTAX_TYPEv;

                        var BD_SALESTAX_RATE = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)item.FindControl("txtSTaxRate");
                        var BD_SALESTAX_RATEv = string.IsNullOrEmpty(BD_SALESTAX_RATE.Text) ? "0" : BD_SALESTAX_RATE.Text;
                        STaxRate = Convert.ToDecimal(BD_SALESTAX_RATEv);
                        BD_SALESTAX_RATE.Text = STaxRate.ToString();

                        var BD_SALESTAX_AMT = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtSTaxAmt");
                        var discS = (Telerik.Web.UI.RadNumericTextBox)gv_Cheque.Items[0].Cells[21].Controls[1];
                        var discSv = string.IsNullOrEmpty(discS.Text.ToString()) ? "0" : discS.Text.ToString();
                        // Sales tax is also taken on the undiscounted gross. For example, 500 at
                        // 17 gives 85.
                        StaxAmount = gross * (STaxRate / 100);
                        BD_SALESTAX_AMT.Text = StaxAmount.ToString();

                        var BD_STSP_TYPE = (Telerik.Web.UI.RadComboBox)item.FindControl("ddl_StspType");
                        var BD_STSP_TYPEv = string.IsNullOrEmpty(BD_STSP_TYPE.SelectedValue) ? "0" : BD_STSP_TYPE.SelectedValue;
                        BD_STSP_TYPE.SelectedValue = BD_STSP_TYPEv;

                        var BD_STSP_RATE = (UserControls.CustomDrivedControls.CustomNumericRateTxtBox)item.FindControl("txtStspRate");
                        var BD_STSP_RATEv = string.IsNullOrEmpty(BD_STSP_RATE.Text) ? "0" : BD_STSP_RATE.Text;
                        STaxsRate = Convert.ToDecimal(BD_STSP_RATEv);
                        BD_STSP_RATE.Text = STaxsRate.ToString();

                        var BD_STSP_AMT = (Telerik.Web.UI.RadNumericTextBox)item.FindControl("txtStspAmt");
                        var discST = (Telerik.Web.UI.RadNumericTextBox)gv_Cheque.Items[0].Cells[24].Controls[1];
                        var discSTv = string.IsNullOrEmpty(discST.Text.ToString()) ? "0" : discST.Text.ToString();
                        // The STSP amount is a percentage of the sales-tax amount, not of gross.
                        // For example, 85 at 20 gives 17.
                        StspAmount = StaxAmount * (STaxsRate / 100);
                        BD_STSP_AMT.Text = StspAmount.ToString();

                        // The STSP account and title come from data keys, so they are restored the
                        // same way as the product and debit-account fields.
                        var BD_STSP_ACCx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_STSP_ACC").ToString();
                        var BD_STSP_Accx = (UserControls.CheckLists.ChartOfAccountCheckList)item.FindControl("txtAccountCodestsp");
                        BD_STSP_Accx.Text = BD_STSP_ACCx;

                        var BD_STSP_TITLEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_STSP_TITLE").ToString();
                        var BD_STSP_TITLEs = (TextBox)item.FindControl("txtStspTitle");
                        BD_STSP_TITLEs.Text = BD_STSP_TITLEx;

                        var BD_PACKCHRGT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtPkgChrg");
                        var BD_PACKCHRGTx = string.IsNullOrEmpty(BD_PACKCHRGT.Text) ? "0" : BD_PACKCHRGT.Text;
                        PackChrg = Convert.ToDecimal(BD_PACKCHRGTx);
                        // Unlike the other numeric fields, the packing charge is written back as
                        // the entered text (or "0") rather than as the parsed decimal's text.
                        BD_PACKCHRGT.Text = BD_PACKCHRGTx.ToString();

                        var BD_SRVCCHRGT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtSrvChrg");
                        var BD_SRVCCHRGTx = string.IsNullOrEmpty(BD_SRVCCHRGT.Text) ? "0" : BD_SRVCCHRGT.Text;
                        SvcChrg = Convert.ToDecimal(BD_SRVCCHRGTx);
                        BD_SRVCCHRGT.Text = SvcChrg.ToString();

                        var BD_LOADCHRGT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtloadChrg");
                        var BD_LOADCHRGTx = string.IsNullOrEmpty(BD_LOADCHRGT.Text) ? "0" : BD_LOADCHRGT.Text;
                        loadchrg = Convert.ToDecimal(BD_LOADCHRGTx);
                        BD_LOADCHRGT.Text = loadchrg.ToString();

                        var BD_FRGTCHRGT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtfrgtChrg");
                        var BD_FRGTCHRGTx = string.IsNullOrEmpty(BD_FRGTCHRGT.Text) ? "0" : BD_FRGTCHRGT.Text;
                        frgtchrg = Convert.ToDecimal(BD_FRGTCHRGTx);
                        BD_FRGTCHRGT.Text = frgtchrg.ToString();

                        var BD_TAXABLE_AMT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtTaxableAmt");
                        var taxactbl = (Telerik.Web.UI.RadNumericTextBox)gv_Cheque.Items[0].Cells[40].Controls[1];
                        var taxactblx = string.IsNullOrEmpty(taxactbl.Text.ToString()) ? "0" : taxactbl.Text.ToString();
                        // Taxable adds the sales tax and all four charges to gross and then
                        // subtracts the discount. Example: 500 + 85 + service 0 + packing 5 +
                        // loading 0 + freight 10 − 50 gives 550.
                        TaxableAmount = gross + StaxAmount + SvcChrg + PackChrg + loadchrg + frgtchrg - DiscountAmount;
                        BD_TAXABLE_AMT.Text = TaxableAmount.ToString();

                        var BD_NET_AMT = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtNetAmt");
                        var netam = (Telerik.Web.UI.RadNumericTextBox)gv_Cheque.Items[0].Cells[39].Controls[1];
                        var netamx = string.IsNullOrEmpty(netam.Text.ToString()) ? "0" : netam.Text.ToString();
                        // Net takes the STSP amount off the taxable amount. Continuing the
                        // example, 550 − 17 gives 533.
                        NetAmount = TaxableAmount - StspAmount;
                        BD_NET_AMT.Text = NetAmount.ToString();

                        // From here on, the cost centre, analysis code, party, company, site,
                        // year, period, document number, transaction number and mode are restored
                        // from data keys only. None of them affects any amount.
                        var BD_COSTCNTR_CODEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_COSTCNTR_CODE").ToString();
                        var BD_COSTCNTR_CODE = (UserControls.CheckLists.CostOfCenterCheckList)item.FindControl("CC_CODE");
                        BD_COSTCNTR_CODE.Text = BD_COSTCNTR_CODEx;

                        var BD_COSTCNTR_TITLEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_COSTCNTR_TITLE").ToString();
                        var BD_COSTCNTR_TITLE = (TextBox)item.FindControl("txtCCTitle");
                        BD_COSTCNTR_TITLE.Text = BD_COSTCNTR_TITLEx;

                        var BD_PRODANALYSIS1x = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_PRODANALYSIS1").ToString();
                        var BD_PRODANALYSIS1 = (UserControls.CheckLists.AnayalistCheckList)item.FindControl("ANACR_CODE");
                        BD_PRODANALYSIS1.Text = BD_PRODANALYSIS1x;

                        // The description control for the analysis code is filled from the
                        // "PRODANALYSIS1_DESC" key, and the value is written back under that same
                        // column name.
                        var BD_PRODANALYSIS2x = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("PRODANALYSIS1_DESC").ToString();
                        var BD_PRODANALYSIS2 = (TextBox)item.FindControl("txtAna1Title");
                        BD_PRODANALYSIS2.Text = BD_PRODANALYSIS2x;

                        var BD_PARTY_CODEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_PARTY_CODE").ToString();
                        var BD_PARTY_CODE = (SubLedgerCheckList)item.FindControl("SL_CODE");
                        BD_PARTY_CODE.Text = BD_PARTY_CODEx;

                        var BD_PARTY_TITLEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_PARTY_TITLE").ToString();
                        var BD_PARTY_TITLE = (TextBox)item.FindControl("txtPrtyTitle");
                        BD_PARTY_TITLE.Text = BD_PARTY_TITLEx;

                        var BD_CO_CODEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_CO_CODE").ToString();
                        var BD_CO_CODE = (Label)item.FindControl("lblcmp");
                        BD_CO_CODE.Text = BD_CO_CODEx;

                        var BD_SITE_CODEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_SITE_CODE").ToString();
                        var BD_SITE_CODE = (Label)item.FindControl("lblsite");
                        BD_SITE_CODE.Text = BD_SITE_CODEx;

                        var BD_YEARx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_YEAR").ToString();
                        var BD_YEAR = (Label)item.FindControl("lblyear");
                        BD_YEAR.Text = BD_YEARx;

                        var BD_PERIODx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_PERIOD").ToString();
                        var BD_PERIOD = (Label)item.FindControl("lblperiod");
                        BD_PERIOD.Text = BD_PERIODx;

                        var BD_NOx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_NO").ToString();
                        var BD_NO = (Label)item.FindControl("lbldocno");
                        BD_NO.Text = BD_NOx;

                        var BD_TRANSNOx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("BD_TRANSNO").ToString();
                        var BD_TRANSNO = (Label)item.FindControl("lbltransno");
                        BD_TRANSNO.Text = BD_TRANSNOx;

                        var MODEx = ((Telerik.Web.UI.GridEditableItem)item).GetDataKeyValue("MODE").ToString();
                        var MODE = (Label)item.FindControl("lblmode");
                        MODE.Text = MODEx;

                        // Rows are written only when the table's default view has at least one
                        // row, and that count depends on the view's current RowFilter. Otherwise
                        // the controls are still recomputed but the table keeps its old values.
                        if (_dsData.Tables[0].DefaultView.Count > 0)
                        {
                            // Every value is stored as control text, so numeric and date columns
                            // receive strings. A column missing from the table throws
                            // ArgumentException.
                            _dsData.Tables[0].Rows[row]["lblRowNumber"] = lblRowNumberx.Text;
                            _dsData.Tables[0].Rows[row]["BD_PRD_CODE"] = BD_PRD_CODEx.Text;
                            _dsData.Tables[0].Rows[row]["PROD_DESC"] = txtProductTitle.Text;
                            _dsData.Tables[0].Rows[row]["BD_DEBIT_ACC"] = BD_DEBIT_ACC.Text;
                            _dsData.Tables[0].Rows[row]["BD_DEBIT_TITLE"] = BD_DEBIT_TITLE.Text;
                            _dsData.Tables[0].Rows[row]["BD_SUPP_INV"] = BD_SUPP_INV.Text;
                            // SelectedDate is a nullable DateTime, so ToString gives the date in
                            // current-culture form, or an empty string when no date is selected.
                            _dsData.Tables[0].Rows[row]["BD_SUPPINV_DT"] = BD_SUPPINV_DT.SelectedDate.ToString();
                            _dsData.Tables[0].Rows[row]["BD_QTY_ORD"] = BD_QTY_ORD.Text;
                            _dsData.Tables[0].Rows[row]["BD_QTY_RECVD"] = BD_QTY_RECVD.Text;
                            _dsData.Tables[0].Rows[row]["BD_RATE"] = BD_RATE.Text;
                            _dsData.Tables[0].Rows[row]["BD_GROSS_AMT"] = BD_GROSS_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_WHT_TYPE"] = BD_WHT_TYPE.SelectedValue.ToString();
                            _dsData.Tables[0].Rows[row]["BD_WHTRATE"] = BD_WHTRATE.Text;
                            _dsData.Tables[0].Rows[row]["BD_DISC_TYPE"] = BD_DISC_TYPE.SelectedValue.ToString();
                            _dsData.Tables[0].Rows[row]["BD_DISC_RATE"] = BD_DISC_RATE.Text;
                            _dsData.Tables[0].Rows[row]["BD_DISC_AMT"] = BD_DISC_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_SALESTAX_TYPE"] = BD_SALESTAX_TYPE.SelectedValue.ToString();
                            _dsData.Tables[0].Rows[row]["BD_SALESTAX_RATE"] = BD_SALESTAX_RATE.Text;
                            _dsData.Tables[0].Rows[row]["BD_SALESTAX_AMT"] = BD_SALESTAX_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_STSP_TYPE"] = BD_STSP_TYPE.SelectedValue.ToString();
                            _dsData.Tables[0].Rows[row]["BD_STSP_RATE"] = BD_STSP_RATE.Text;
                            _dsData.Tables[0].Rows[row]["BD_STSP_AMT"] = BD_STSP_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_STSP_ACC"] = BD_STSP_Accx.Text;
                            _dsData.Tables[0].Rows[row]["BD_STSP_TITLE"] = BD_STSP_TITLEs.Text;
                            _dsData.Tables[0].Rows[row]["BD_PACKCHRG"] = BD_PACKCHRGT.Text;
                            _dsData.Tables[0].Rows[row]["BD_SRVCCHRG"] = BD_SRVCCHRGT.Text;
                            _dsData.Tables[0].Rows[row]["BD_FRGTCHRG"] = BD_FRGTCHRGT.Text;
                            _dsData.Tables[0].Rows[row]["BD_LOADCHRG"] = BD_LOADCHRGT.Text;
                            _dsData.Tables[0].Rows[row]["BD_NET_AMT"] = BD_NET_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_TAXABLE_AMT"] = BD_TAXABLE_AMT.Text;
                            _dsData.Tables[0].Rows[row]["BD_COSTCNTR_CODE"] = BD_COSTCNTR_CODE.Text;
                            _dsData.Tables[0].Rows[row]["BD_COSTCNTR_TITLE"] = BD_COSTCNTR_TITLE.Text;
                            _dsData.Tables[0].Rows[row]["BD_PRODANALYSIS1"] = BD_PRODANALYSIS1.Text;
                            _dsData.Tables[0].Rows[row]["PRODANALYSIS1_DESC"] = BD_PRODANALYSIS2.Text;
                            _dsData.Tables[0].Rows[row]["BD_PARTY_CODE"] = BD_PARTY_CODE.Text;
                            _dsData.Tables[0].Rows[row]["BD_PARTY_TITLE"] = BD_PARTY_TITLE.Text;
                            _dsData.Tables[0].Rows[row]["BD_CO_CODE"] = BD_CO_CODE.Text;
                            _dsData.Tables[0].Rows[row]["BD_SITE_CODE"] = BD_SITE_CODE.Text;
                            _dsData.Tables[0].Rows[row]["BD_YEAR"] = BD_YEAR.Text;
                            _dsData.Tables[0].Rows[row]["BD_PERIOD"] = BD_PERIOD.Text;
                            _dsData.Tables[0].Rows[row]["BD_NO"] = BD_NO.Text;
                            _dsData.Tables[0].Rows[row]["BD_TRANSNO"] = BD_TRANSNO.Text;
                            _dsData.Tables[0].Rows[row]["MODE"] = MODE.Text;
                        }

                        // The index advances for every grid item, even when the block above was
                        // skipped, so grid position k always maps to table row k.
                        row++;

                    }
                    // This takes the first footer item of the master table, so the grid must
                    // render a footer that contains the six total boxes looked up below.
                    var objfooter = gv_Cheque.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.Footer)[0] as Telerik.Web.UI.GridFooterItem;
                    Telerik.Web.UI.RadNumericTextBox lblqty1 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_Value");
                    Telerik.Web.UI.RadNumericTextBox lblqty2 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_DiscAmt");
                    Telerik.Web.UI.RadNumericTextBox lblqty3 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_STaxAmt");
                    Telerik.Web.UI.RadNumericTextBox lblqty4 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_StspAmt");
                    Telerik.Web.UI.RadNumericTextBox lblqty5 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_Net");
                    Telerik.Web.UI.RadNumericTextBox lblqty6 = (Telerik.Web.UI.RadNumericTextBox)objfooter.FindControl("lbl_Tot_TaxAmt");

                    // AcceptChanges commits the edits above so all rows are marked Unchanged
                    // before the table is stored again.
                    _dsData.Tables[0].AcceptChanges();
                    // Clearing the filter makes the default view show every row for later readers.
                    // The sums below iterate over Rows directly, so they do not depend on it.
                    _dsData.Tables[0].DefaultView.RowFilter = "";
                    // Each sum converts every row's stored value to decimal. An empty string or
                    // DBNull in any row, including a row the loop did not reach, throws and leaves
                    // all footer totals unchanged.
                    var rtamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_GROSS_AMT"])));
                    var dscamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_DISC_AMT"])));
                    var stxamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_SALESTAX_AMT"])));
                    var stsamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_STSP_AMT"])));
                    var nmamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_NET_AMT"])));
                    var txableamt = Convert.ToDecimal(_dsData.Tables[0].AsEnumerable().Sum(x => Convert.ToDecimal(x["BD_TAXABLE_AMT"])));

                    // The footer shows totals taken from the table rather than from the grid
                    // controls. These agree with the rows just computed only when the table has no
                    // rows beyond the grid items.
                    lblqty1.Text = rtamt.ToString();
                    lblqty2.Text = dscamt.ToString();
                    lblqty3.Text = stxamt.ToString();
                    lblqty4.Text = stsamt.ToString();
                    lblqty5.Text = nmamt.ToString();
                    lblqty6.Text = txableamt.ToString();

                    // The table is put back under the same key that was read at the start, so the
                    // next call starts from these recomputed values.
                    ViewState["CurrentTable"] = _dsData.Tables[0];
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to iSherp_Core.ErrorLogger.AddError, and its message is
                // shown in red in lblError. Controls and rows updated before the failure keep
                // their new values, and the ViewState assignment and footer update are not
                // reached.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                System.Drawing.Color red = System.Drawing.Color.Red;
                lblError.ForeColor = red;
                lblError.Text = ex.Message;
            }
        }
    }
}
