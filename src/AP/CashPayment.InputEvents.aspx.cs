/*
 * Handles the postback events of a cash and bank payment page: choosing a voucher type, currency
 * or voucher, and editing rows in the payment grid gv_Cash and the reference grid gv_Ref. Grid
 * contents live as DataTables in ViewState under "Cash", "CurrentTable", "STSPTable" and
 * "Reference". Each row handler finds the table row that matches the edited grid item, writes the
 * new values, saves the table back to ViewState and usually rebinds the grid. Most handlers match
 * rows by ItemIndex + 1 against a row-number column; txtCreditAmt_TextChanged matches by position
 * instead. Every handler except ddlVoucher_SelectedIndexChanged, ItemCreated and the
 * NeedDataSource handlers catches exceptions, logs them through ErrorLogger and shows the message
 * in red in lblError.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using alroRex.UserControls.CheckLists;
using System.Data.Common;
using System.Drawing;
using alroRex.UserControls;
using iSherp_Core;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        #region index event
        /// <summary>
        /// Runs when the voucher type changes. It sets the voucher date, rebinds the exchange rate
        /// tab and loads the cash or bank account linked to the type. It then shows that account's
        /// masked code, title and currency.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = string.Empty;
                // The item's Text, not its value, is the type key passed to every lookup below.
                string vchrType = ((ControlItem)ddlType.SelectedItem).Text;

                string voucherdate = vchr.GetMaximumVoucherDate(company, vchrType, year, period);
                // An empty result means the type has no voucher yet in this company, year and
                // period, so the date falls back to the start of the active month.
                if (string.IsNullOrEmpty(voucherdate))
                {
                    voucherdate = UXUtilities.ActiveMonthStartDate.ToString();
                }
                dtDate.SelectedDate = Convert.ToDateTime(string.Format("{0:dd-MMM-yyyy}", voucherdate));

                // The rate type is stored in the type field and also used for the tab binding.
                type = vchr.GetExchangeRateType();
                BindExchangeRateTab(type);

                DataSet _dsVchnodetail = (DataSet)vchr.GetBankAccVchTypeWise(vchrType, company).GetMaster();
                // The account fields are filled only when the type has a linked account row;
                // otherwise they keep their previous values.
                if ((_dsVchnodetail.Tables[0] != null) && (_dsVchnodetail.Tables[0].Rows.Count > 0))
                {
                    lblError.Text = "";

                    string voucherno = _dsVchnodetail.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                    // The level widths go into Session["LevelWidth"] and are read back from there
                    // as int[] when GenerateMask runs below.
                    levelWidth1 = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth1;
                    if (!string.IsNullOrEmpty(voucherno))
                    {
                        DataSet ds = (DataSet)_bl.GetDataByCode(voucherno).GetMaster();
                        string level1 = "";
                        // The configured connection string decides how CA_LVL is read.
                        // ISHERPEntities converts it through Int32, so a numeric 3 becomes "3".
                        // iSherpOracleEntities takes the raw text. If both are configured, the
                        // second read wins. If neither is, level1 stays empty and int.Parse throws
                        // into the catch.
                        string iSherpConString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string iSherp2ConString = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                        if (iSherpConString != null)
                        {
                            // Rows[0] is read here before the row count test below, so an empty
                            // account result throws at this line and the catch reports it.
                            level1 = Convert.ToInt32(ds.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        }
                        if (iSherp2ConString != null)
                        {
                            level1 = ds.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Formats the stored account code for display from its level and the
                            // session level widths.
                            string _podCode = Utilities.GenerateMask(voucherno, int.Parse(level1), Session["LevelWidth"] as int[]);
                            // screenparameter "1" fills the cash code box and "0" fills the bank
                            // code box; any other value fills neither, though the title and
                            // currency are still set.
                            if (screenparameter == "1")
                            {
                                COAB_CODECASH.Text = _podCode;
                            }
                            if (screenparameter == "0")
                            {
                                COAB_CODEBANK.Text = _podCode;
                            }
                            _txtBnk_title.Text = _dsVchnodetail.Tables[0].Rows[0]["CA_TITLE"].ToString();
                            // The type's own currency is selected when it has one; otherwise the
                            // list falls back to its first entry.
                            if (!string.IsNullOrEmpty(_dsVchnodetail.Tables[0].Rows[0]["VT_CURR_CODE"].ToString()))
                            {
                                ddlCurrency.SelectedValue = _dsVchnodetail.Tables[0].Rows[0]["VT_CURR_CODE"].ToString();
                            }
                            else ddlCurrency.SelectedIndex = 0;
                        }
                    }
                }

            }
            catch (Exception lException)
            {
                // Any failure in the steps above leaves the fields as far as they got and shows
                // the exception text in red.
                ErrorLogger.AddError(lException);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = lException.Message;
            }
        }
        #endregion
        #region TextChanged

        /// <summary>
        /// Recomputes the credit total after any credit box changes. It pairs each grid item with
        /// the row at the same position in ViewState["CurrentTable"], copies the credit text into
        /// CREDIT and locks the debit box when credit has text. It then sums CREDIT over the whole
        /// table into the footer label. For example, credits of 100 and 250.5 show 350.5.
        /// </summary>
        protected void txtCreditAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable Casheddatasource = (DataTable)ViewState["CurrentTable"];
                decimal TotalCreditAmount;
                TotalCreditAmount = 0;
                foreach (GridDataItem item in gv_Cash.MasterTableView.Items)
                {
                    // Select() returns rows in table order, so Skip(ItemIndex).Take(1) yields the
                    // row at the item's position; a grid item beyond the table's end gets no row
                    // and is skipped.
                    foreach (DataRow Master_dr in Casheddatasource.Select().Skip(item.ItemIndex).Take(1))
                    {
                        CustomNumericAmountTxtBox txtCreditAmt = (CustomNumericAmountTxtBox)item.FindControl("txtCreditAmt");
                        if (!string.IsNullOrEmpty(txtCreditAmt.Text))
                        {
                            // Filling a credit disables the debit box of the same row, and
                            // clearing it enables the box again, so a row is edited on one side
                            // only.
                            CustomNumericAmountTxtBox txtdebitamt = (CustomNumericAmountTxtBox)item.FindControl("txtDebitAmt");
                            txtdebitamt.Enabled = false;
                        }
                        else
                        {
                            CustomNumericAmountTxtBox txtdebitamt = (CustomNumericAmountTxtBox)item.FindControl("txtDebitAmt");
                            txtdebitamt.Enabled = true;
                        }
                       
                        Master_dr["CREDIT"] = txtCreditAmt.Text;
                        // AcceptChanges marks every row Unchanged and SetModified then flags the
                        // current row, so after the loop only the last paired row stays Modified.
                        Casheddatasource.AcceptChanges();
                        Master_dr.SetModified();
                        ViewState["CurrentTable"] = Casheddatasource;

                    }

                }

                // The total covers every table row, not only the grid items visited above.
                foreach (DataRow dr in Casheddatasource.Select())
                {
                    TotalCreditAmount += Convert.ToDecimal(dr["CREDIT"]);
                }
                GridFooterItem footeritem = gv_Cash.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;

                Label lblCreditTot = (Label)footeritem.FindControl("lblCredit_tot");
                lblCreditTot.Text = Convert.ToString(TotalCreditAmount);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Rebinds the exchange rate tab after a currency change. A rate type of "1" is passed
        /// through, and any other value binds as "2", so this handler only ever passes "1" or "2".
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string vtype_exchange_rate_type = vchr.GetExchangeRateType();

                if (vtype_exchange_rate_type == "1")
                { BindExchangeRateTab(vtype_exchange_rate_type); }
                else
                    BindExchangeRateTab("2");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Reads VT_AUTO_NO for the selected voucher. "1" puts "0" in the number box and anything
        /// else empties it; the box is disabled either way. There is no catch here, so an unknown
        /// voucher with no row throws out of the handler.
        /// </summary>
        protected void ddlVoucher_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet _dsVchnodetail = (DataSet)vchr.GetVoucherTypeByCode(ddlVoucher.SelectedItem.Text).GetMaster();
            string _VT_AUto = _dsVchnodetail.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
            if (_VT_AUto == "1")
            {
                txtVchrno.Enabled = false;
                txtVchrno.Text = "0";
            }
            else
            {
                txtVchrno.Enabled = false;
                txtVchrno.Text = String.Empty;
            }
        }
        /// <summary>
        /// Gives the grid an empty source when Telerik asks for data itself; rows appear only when
        /// a handler binds a DataTable and calls DataBind.
        /// </summary>
        protected void gv_Cash_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Cash.DataSource = new string[] { };
        }
        /// <summary>
        /// Runs for each bound gv_Cash item. It fills the WHT type list, using ST_DESC as both text
        /// and value, then selects the PAYDTL_WHTTYPE stored in the ViewState["Cash"] row at the
        /// same index. If that stored value is not in the list, DropDownList throws and the catch
        /// shows the message.
        /// </summary>
        protected void gv_Cash_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)this.ViewState["Cash"];
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    DropDownList ddlWHTType = ((e.Item as GridDataItem).FindControl("ddl_WHTType")) as DropDownList;
                    // The supplier WHT types are queried again for every data item bound.
                    DataSet _dsSTWHTType = (DataSet)vchr.GetSupplierWhtType().GetMaster();

                    if ((_dsSTWHTType.Tables[0] != null) && (_dsSTWHTType.Tables[0].Rows.Count > 0))
                    {
                        ddlWHTType.DataSource = _dsSTWHTType.Tables[0];
                        ddlWHTType.DataTextField = _dsSTWHTType.Tables[0].Columns["ST_DESC"].ToString();
                        ddlWHTType.DataValueField = _dsSTWHTType.Tables[0].Columns["ST_DESC"].ToString();
                        ddlWHTType.DataBind();
                        // When the Cash table has rows but fewer than the grid, indexing by
                        // ItemIndex throws and lands in the catch.
                        if (dt.Rows.Count > 0)
                        { ddlWHTType.SelectedValue = dt.Rows[item.ItemIndex]["PAYDTL_WHTTYPE"].ToString(); }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// ItemCreated runs when items are built, both on binding and when the grid is rebuilt on
        /// postback. Wiring the setvalue events here connects each row's lookup controls to their
        /// page handlers on every request. A missing control throws, and nothing here catches it.
        /// </summary>
        protected void gv_Cash_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
               
                ChartOfAccountCheckList acc = ((e.Item as GridDataItem).FindControl("txtAccountCodestsp")) as ChartOfAccountCheckList;
                acc.setvalue += new EventHandler(txtAccountCodestsp_TextChanged);

                ChartOfAccountCheckList accwht = ((e.Item as GridDataItem).FindControl("txtAccountCodewht")) as ChartOfAccountCheckList;
                accwht.setvalue += new EventHandler(txtAccountCodewht_TextChanged);


                SubLedgerCheckList SL = ((e.Item as GridDataItem).FindControl("SL_CODE")) as SubLedgerCheckList;
                SL.setvalue += new EventHandler(SL_CODE_TextChanged);

                CostOfCenterCheckList CC = ((e.Item as GridDataItem).FindControl("txtCostCentre")) as CostOfCenterCheckList;
                CC.setvalue += new EventHandler(txtCostCentre_TextChanged);

                AnayalistCheckList Analysis1 = ((e.Item as GridDataItem).FindControl("txtAnalysis")) as AnayalistCheckList;
                Analysis1.setvalue += new EventHandler(txtAnalysis_TextChanged);

                Anayalist2CheckList Analysis2 = ((e.Item as GridDataItem).FindControl("txtAnalysis2")) as Anayalist2CheckList;
                Analysis2.setvalue += new EventHandler(txtAnalysis2_TextChanged);

                Anayalist3CheckList Analysis3 = ((e.Item as GridDataItem).FindControl("txtAnalysis3")) as Anayalist3CheckList;
                Analysis3.setvalue += new EventHandler(txtAnalysis3_TextChanged);

                Anayalist4CheckList Analysis4 = ((e.Item as GridDataItem).FindControl("txtAnalysis4")) as Anayalist4CheckList;
                Analysis4.setvalue += new EventHandler(txtAnalysis4_TextChanged);

                Anayalist5CheckList Analysis5 = ((e.Item as GridDataItem).FindControl("txtAnalysis5")) as Anayalist5CheckList;
                Analysis5.setvalue += new EventHandler(txtAnalysis5_TextChanged);
            }
        }
        /// <summary>
        /// Same empty-source pattern as gv_Cash; the voucher grid is filled only by explicit
        /// binding.
        /// </summary>
        protected void gv_Vch_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
                gv_Vch.DataSource = new string[] { };
        }
        /// <summary>
        /// Same empty-source pattern for GrdVchrDtl.
        /// </summary>
        protected void gv_Vchrdetail_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GrdVchrDtl.DataSource = new string[] { };
        }
        /// <summary>
        /// Runs when a row's WHT type changes. It looks up the type's rate and writes it into the
        /// row's rate box. It then stores the type and rate in the Cash row whose lblRowNumber is
        /// ItemIndex + 1 and rebinds. For example, the third grid item (index 2) updates
        /// lblRowNumber = 3. An empty selection changes nothing.
        /// </summary>
        protected void ddl_WHTType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddl = (DropDownList)sender;
                int gvrowindex = 0;
                string selectitems = string.Empty;
                string WhtTypeCode = string.Empty;
                string WhtSupplierTitle = string.Empty;
                DataTable dt = (DataTable)this.ViewState["Cash"];
                DataTable _dsSupplier = (DataTable)this.ViewState["_dsSupplier"];
                if (!string.IsNullOrEmpty(ddl.SelectedItem.Text))
                {
                    GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                    gvrowindex = item.ItemIndex;
                    selectitems = ddl.SelectedItem.Text;
                    // Rows[0] of this lookup must exist; a type with no rate row throws into the
                    // catch.
                    DataSet _dsWHT = (DataSet)vchr.GetSupplierWhtRateLimit(selectitems).GetMaster();

                    CustomNumericRateTxtBox WhtRate = (CustomNumericRateTxtBox)gv_Cash.Items[gvrowindex].FindControl("txtWHTRate");
                    WhtRate.Text = string.Format("{0:f2}", _dsWHT.Tables[0].Rows[0]["ST_WHT_RATE"].ToString());
                    WhtTypeCode = _dsWHT.Tables[0].Rows[0]["ST_CODE"].ToString();
                    string WhtTypeLimit = _dsWHT.Tables[0].Rows[0]["ST_WHT_LIMIT"].ToString();

                    CustomNumericTxtBox txtamt = (CustomNumericTxtBox)gv_Cash.Items[gvrowindex].FindControl("txttxamt");

                    Decimal NetAmt;
                    NetAmt = string.IsNullOrEmpty(txtamt.Text) == true ? 0 : Convert.ToDecimal(txtamt.Text);
                    // The rate is parsed back from the box just filled, so it equals ST_WHT_RATE,
                    // or 0 if that was empty; non-numeric text throws.
                    Decimal WhtRateValue = string.IsNullOrEmpty(WhtRate.Text) == true ? 0 : Convert.ToDecimal(WhtRate.Text);

                    int itmes = gvrowindex + 1;
                    foreach (DataRow supplierdr in _dsSupplier.Select())
                    {
                        WhtSupplierTitle = supplierdr["SupTitle"].ToString();

                    }

                    // The filter is a DataTable expression built from the row number, and every
                    // row with that number is updated.
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + itmes)) // search whole table
                    {
                        dr["PAYDTL_WHTTYPE"] = selectitems;
                        dr["PAYDTL_WHTRATE"] = WhtRateValue;
                    }
                    dt.AcceptChanges();
                    ViewState["Cash"] = dt;
                    // Rebinding makes ItemDataBound select the new type again from the updated
                    // table.
                    gv_Cash.DataSource = dt;
                    gv_Cash.DataBind();
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Runs when a row's STSP type changes. It finds the STSPTable row with RowN = ItemIndex +
        /// 1, sets CST_STSP_TYPE to the selection and resets CST_STSP_AMT to zero. The index field
        /// is set here too. Nothing happens when STSPTable is absent.
        /// </summary>
        protected void ddl_STSPType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddl = (DropDownList)sender;
                DataTable dt_STSP = (DataTable)this.ViewState["STSPTable"];
                GridEditableItem item = (GridEditableItem)ddl.NamingContainer;
                index = item.ItemIndex;

                if (dt_STSP != null)
                {
                    foreach (DataRow dr in dt_STSP.Select("RowN=" + (index + 1))) // search whole table
                    {
                        Decimal STSPRate = Convert.ToDecimal(dr["CST_STSP_RATE"]);
                        Decimal Salestaxamt = Convert.ToDecimal(dr["CST_SALESTAX_AMT"]);
                        Decimal STSPAmt;
                        STSPAmt = 0;
                        dr["CST_STSP_TYPE"] = ddl.SelectedValue;
                        // STSPAmt is never changed after being set to 0, so a type change always
                        // stores an amount of "0".
                        dr["CST_STSP_AMT"] = Convert.ToString(STSPAmt);
                        dt_STSP.AcceptChanges();
                        dr.SetModified();
                        ViewState["STSPTable"] = dt_STSP;
                        // Both ViewState keys now hold this same table, so ItemDataBound and other
                        // handlers that read "Cash" work on it; the rebind runs once for each
                        // matching row.
                        ViewState["Cash"] = dt_STSP;
                        gv_Cash.DataSource = dt_STSP;
                        gv_Cash.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }


        }
        /// <summary>
        /// Runs when a WHT rate box changes. It sets the row's WHT amount to amount × rate / 100;
        /// for example, 5000 at 4 gives 200. When the preference value is not empty, it also writes
        /// the narration as that value followed by "5000@4".
        /// </summary>
        protected void txtWhtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The narration prefix comes from the _dsPreference row with this property code;
                // if there is no such row, indexing [0] throws into the catch.
                System.Data.DataRow[] dr_whtwithoutname = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000300'");
                string WhtPreference = dr_whtwithoutname[0]["PD_USERVALUE"].ToString();

                DataTable dt = (DataTable)this.ViewState["Cash"];
                var WhtTextBxRate = ((CustomNumericRateTxtBox)sender).NamingContainer as GridDataItem;

                int gvrowindex = WhtTextBxRate.ItemIndex;

                // Both branches add one, so ItemIndex 0 maps to lblRowNumber 1 and 4 maps to 5.
                if (gvrowindex == 0) { gvrowindex += 1; }
                else
                {
                    gvrowindex += 1;
                }
                // The table row for the changed line is chosen here, while the inner loop reads
                // the boxes of that same grid item.
                foreach (DataRow dr in dt.Select("lblRowNumber=" + gvrowindex)) // search whole table
                {
                    // The one-element array makes this loop run exactly once, on the item that
                    // raised the event.
                    foreach (GridDataItem item in new GridDataItem[] { WhtTextBxRate })
                    {

                        CustomNumericTxtBox txtamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                        string credit = !string.IsNullOrEmpty(txtamt.Text) ? txtamt.Text : "0";

                        CustomNumericRateTxtBox txtwhts = (CustomNumericRateTxtBox)item.FindControl("txtWhtRate");
                        string whtrate = !string.IsNullOrEmpty(txtwhts.Text) ? txtwhts.Text : "0";
                        if (!string.IsNullOrEmpty(WhtPreference))
                        {
                            string WhtNarration = WhtPreference + credit + "@" + whtrate;
                            TextBox txtnarration = (TextBox)item.FindControl("txtNarration");
                            dr["PAYDTL_NARRATION"] = WhtNarration;
                        }

                        // The amount and rate come from the boxes' current text, not from the
                        // table, with empty boxes read as "0"; non-numeric text throws.
                        decimal Whtamt = Convert.ToDecimal(credit) * Convert.ToDecimal(whtrate) / 100;
                        CustomNumericAmountTxtBox WhtAmtTxt = (CustomNumericAmountTxtBox)item.FindControl("txtWhttAmt");
                        dr["PAYDTL_WHTAMT"] = Whtamt;
                    }
                }
                dt.AcceptChanges();
                ViewState["Cash"] = dt;
                gv_Cash.DataSource = dt;
                gv_Cash.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs when a row's cheque amount changes. It derives the row's sales tax and STSP amounts
        /// from the amount, the row's STSP rate and the supplier's tax rate and registration,
        /// stores both, and rebinds.
        /// </summary>
        protected void txtchqamt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)this.ViewState["Cash"];
                var item = ((CustomNumericTxtBox)sender).NamingContainer as GridDataItem;

                int gvrowindex = item.ItemIndex;
                // The supplier data is read from the first row of this table's default view, so it
                // must hold at least one row.
                DataTable Dt_SupplierTable = (DataTable)this.ViewState["_dsSupplier"];
                
                    // Same mapping as above: the row number is ItemIndex + 1.
                    if (gvrowindex == 0) { gvrowindex += 1; }
                    else
                    {
                        gvrowindex += 1;
                    }
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + gvrowindex)) // search whole table
                    {
                        foreach (GridDataItem dataitem in new GridDataItem[] { item })
                        {

                            CustomNumericTxtBox txtamt = (CustomNumericTxtBox)dataitem.FindControl("txtchqamt");
                            string credit = !string.IsNullOrEmpty(txtamt.Text) ? txtamt.Text : "0";

                            CustomNumericRateTxtBox txtSTSP = (CustomNumericRateTxtBox)dataitem.FindControl("txtStspRate");
                            string Stsp = !string.IsNullOrEmpty(txtSTSP.Text) ? txtSTSP.Text : "0";
                        // The supplier table holds an empty cell as the text "&nbsp;", so that
                        // text is read as a zero rate. Otherwise Convert.ToDecimal would throw on
                        // it.
                        string Stax = Dt_SupplierTable.DefaultView[0]["StaxStsp"].ToString() == "&nbsp;" ? "0" : Dt_SupplierTable.DefaultView[0]["StaxStsp"].ToString();
                        // A boolean column renders as "True" through ToString, which is the value
                        // tested below.
                        string STaxReg = Dt_SupplierTable.DefaultView[0]["CstTaxRegistration"].ToString();

                        // The tax is treated as included in the amount. For example, 1170 at a
                        // rate of 17 gives 1170 × 17 / 117 = 170. A zero rate skips the division
                        // and gives 0.
                        decimal Staxamt = Convert.ToDecimal(Stax) != 0 ? Convert.ToDecimal(credit) * Convert.ToDecimal(Stax) / (100 + Convert.ToDecimal(Stax)):0;

                        dr["PAYDTL_STAX_AMT"] = Staxamt;
                        decimal stspamt;
                        // A registered supplier with rate 17 and STSP 20 gets 1170 × 20 / 117 =
                        // 200; with a tax rate of "0" it gets 1170 × 20 / 100 = 234. An
                        // unregistered supplier gets 20% of the tax amount, 170 × 0.2 = 34.
                        if (STaxReg == "True")
                        {
                            if (Stax == "0")
                                stspamt = Convert.ToDecimal(credit) * (Convert.ToDecimal(Stsp) / 100);
                            else
                                stspamt = Convert.ToDecimal(credit) * Convert.ToDecimal(Stsp) / (100 + Convert.ToDecimal(Stax));
                        }
                        else
                        {
                            stspamt =Convert.ToDecimal(Staxamt) * (Convert.ToDecimal(Stsp) / 100);
                        }

                        dr["PAYDTL_STSP_AMT"] = stspamt;
                    }
                }

                // The commit, save and rebind run once, after the matching rows are updated.
                dt.AcceptChanges();
                ViewState["Cash"] = dt;
                gv_Cash.DataSource = dt;
                gv_Cash.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Same empty-source pattern; the reference grid shows rows only after a handler binds
        /// ViewState["Reference"].
        /// </summary>
        protected void gv_Ref_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Ref.DataSource = new string[] { };
        }

        #region Ref Changed
        /// <summary>
        /// Copies an invoice number into CAD_INVOICE_NO of the Reference row with RowNum =
        /// ItemIndex + 1, then saves and rebinds gv_Ref. The four handlers below follow the same
        /// pattern for the date, PO, GRN and contract fields. If no row matches, the grid is not
        /// rebound. If the Reference table is missing, the handler throws into the catch.
        /// </summary>
        protected void txtInvoiceno_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txInvno = (TextBox)sender;
                DataTable dt_Ref = (DataTable)this.ViewState["Reference"];
                GridEditableItem item = (GridEditableItem)txInvno.NamingContainer;
                index = item.ItemIndex;

                foreach (DataRow Ref_dr in dt_Ref.Select("RowNum=" + (index + 1))) // search whole table
                {
                    Ref_dr["CAD_INVOICE_NO"] = txInvno.Text;
                    dt_Ref.AcceptChanges();
                    // After the commit, only the edited row is flagged Modified.
                    Ref_dr.SetModified();
                    ViewState["Reference"] = dt_Ref;
                    gv_Ref.DataSource = dt_Ref;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Stores the picker's selected date in CAD_INVOICE_DT of the matching Reference row, then
        /// saves and rebinds as above.
        /// </summary>
        protected void RadInvDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
                RadDatePicker RadInvDate = (RadDatePicker)sender;
                DataTable dt_Ref = (DataTable)this.ViewState["Reference"];
                GridEditableItem item = (GridEditableItem)RadInvDate.NamingContainer;
                index = item.ItemIndex;
                foreach (DataRow Ref_dr in dt_Ref.Select("RowNum=" + (index + 1))) // search whole table
                {
                    Ref_dr["CAD_INVOICE_DT"] = RadInvDate.SelectedDate;
                    dt_Ref.AcceptChanges();
                    Ref_dr.SetModified();
                    ViewState["Reference"] = dt_Ref;
                    gv_Ref.DataSource = dt_Ref;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Stores the PO text in CAD_POREF of the Reference row whose RowNum is ItemIndex + 1.
        /// </summary>
        protected void txtPO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txtPO = (TextBox)sender;
                DataTable dt_Ref = (DataTable)this.ViewState["Reference"];
                GridEditableItem item = (GridEditableItem)txtPO.NamingContainer;
                index = item.ItemIndex;
                foreach (DataRow Ref_dr in dt_Ref.Select("RowNum=" + (index + 1))) // search whole table
                {
                    Ref_dr["CAD_POREF"] = txtPO.Text;
                    dt_Ref.AcceptChanges();
                    Ref_dr.SetModified();
                    ViewState["Reference"] = dt_Ref;
                    gv_Ref.DataSource = dt_Ref;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores the GRN text in CAD_GRNREF of the matching Reference row.
        /// </summary>
        protected void txtGrn_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txtGrn = (TextBox)sender;
                DataTable dt_Ref = (DataTable)this.ViewState["Reference"];
                GridEditableItem item = (GridEditableItem)txtGrn.NamingContainer;
                index = item.ItemIndex;

                foreach (DataRow Ref_dr in dt_Ref.Select("RowNum=" + (index + 1))) // search whole table
                {
                    Ref_dr["CAD_GRNREF"] = txtGrn.Text;
                    dt_Ref.AcceptChanges();
                    Ref_dr.SetModified();
                    ViewState["Reference"] = dt_Ref;
                    gv_Ref.DataSource = dt_Ref;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores the contract text in CAD_CONTRACTREF of the matching Reference row.
        /// </summary>
        protected void txtCont_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txtCont = (TextBox)sender;
                DataTable dt_Ref = (DataTable)this.ViewState["Reference"];
                GridEditableItem item = (GridEditableItem)txtCont.NamingContainer;
                index = item.ItemIndex;

                foreach (DataRow Ref_dr in dt_Ref.Select("RowNum=" + (index + 1))) // search whole table
                {
                    Ref_dr["CAD_CONTRACTREF"] = txtCont.Text;
                    dt_Ref.AcceptChanges();
                    Ref_dr.SetModified();
                    ViewState["Reference"] = dt_Ref;
                    gv_Ref.DataSource = dt_Ref;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #endregion
    }
}
