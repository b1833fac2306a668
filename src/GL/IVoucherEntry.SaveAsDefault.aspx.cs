/*
 * Saves the lines of the voucher being entered as a reusable default voucher, keeps the line
 * amounts and totals in step with the grid, and pages the list of saved default vouchers. The
 * voucher lines live in a DataSet kept in ViewState under "CurrentFormDataStore". Maintain_amount
 * reads the grid's debit and credit boxes, derives the reporting-currency amounts, fills the total
 * and difference boxes, and writes the DataSet back. btnSAD_Click reads that same DataSet and
 * those totals, so the save only sees amounts that Maintain_amount has already stored.
 * RGDefVchr_NeedDataSource hands one filtered page of saved default vouchers at a time to the grid
 * through GridPopulationCustomPaging.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IVoucherEntry : Page
    {
        #region Button Event
        /// <summary>
        /// Checks the entered voucher and then stores every detail line under one new
        /// default-voucher code inside a transaction. Each failed check shows a browser alert,
        /// turns the top save control back on and stops before anything is stored. When the
        /// description or the narration is empty, the whole check and save is skipped.
        /// </summary>
        protected void btnSAD_Click(object sender, EventArgs e)
        {
            // Reloads the lines as Maintain_amount last stored them, so the save works on the
            // amounts and reporting-currency values computed on earlier postbacks.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            // When this flag is set, the last voucher number shown is restored from ViewState, and
            // an UpdateAction of 0 is raised to 1.
            if (_isvoucherno)
            {
                txtLastVchrNo.Text = ViewState["ShowLastVoucherNumber"].ToString();
                if (Convert.ToInt32(ViewState["UpdateAction"]) == 0) ViewState["UpdateAction"] = 1;
            }

            // Both the default description and the narration must be filled in; otherwise the else
            // branch at the end alerts and reopens the popup so they can be entered.
            if (txtDefVchrType.Text != "" && txtNarration.Text != "")
            {
                string _gacc = "";
                IEnvelope NewEnvelope = new Envelope();

                iSherpDbContext.GetSchemaObject("GL_DFLTACCVCHR");
                IDBVoucherEntry _bl = new VoucherEntry();
                IEnvelope openEnvelope = new Envelope();
                // One code is fetched before the loop, and every stored line uses it as its
                // voucher number. Lines tell themselves apart only through DAC_TRANS_NO.
                _gacc = _bl.GetMaxCode();
                // Validation pass over the grid rows; nothing is written until every row has
                // passed.
                foreach (GridViewRow dr in glVchDetail.Rows)
                {
                    // Cells 11 and 12 hold the debit and credit boxes. A row is rejected when both
                    // read exactly "0".
                    if (((RadNumericTextBox)dr.Cells[11].Controls[1]).Text == "0" && ((RadNumericTextBox)dr.Cells[12].Controls[1]).Text == "0")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Debit And Credit can not be 0 !');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                        return;
                    }
                    else
                    {
                        // The field checks below run only while the detail table's view has rows.
                        if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                        {
                            //         STRING VALIDATION
                            string strchrtofacc = Regex.Replace(((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)dr.Cells[2].Controls[1]).Text.ToString(), @"[^\w\d]", "");
                           // The regex removes every character that is not a word character, so an
                           // account made only of separators counts as empty. For example, " - . -
                           // " reduces to nothing and is rejected. The account description box in
                           // cell 3 must also have text.
                           if(String.IsNullOrWhiteSpace(strchrtofacc) || string.IsNullOrWhiteSpace(((RadTextBox)dr.Cells[3].Controls[1]).Text))
                           {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('ChartOfAccount can not be empty!');</script>", false);
                                UXUtilities.Enable_SaveTopControl(this.TopControl);
                                return;
                            }
                            // The cost centre in cell 4 is stripped the same way and must not be
                            // empty, and neither may its description box in cell 5.
                            string strcostctr = Regex.Replace(((alroRex.UserControls.CheckLists.CostOfCenterCheckList)dr.Cells[4].Controls[1]).Text.ToString(), @"[^\w\d]", "");
                            if (String.IsNullOrWhiteSpace(strcostctr) || string.IsNullOrWhiteSpace(((RadTextBox)dr.Cells[5].Controls[1]).Text))
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('CostOfCenter can not be empty!');</script>", false);
                                UXUtilities.Enable_SaveTopControl(this.TopControl);
                                return;                            }
                            //         Currency Should be Same
                            if (((DropDownList)dr.Cells[24].Controls[1]).SelectedValue != ((DropDownList)glVchDetail.Rows[0].Cells[24].Controls[1]).SelectedValue)
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Currency Should be Same !');</script>", false);
                                UXUtilities.Enable_SaveTopControl(this.TopControl);
                                return;
                            }

                            // These are the voucher totals that Maintain_amount writes. A debit
                            // total or credit total of exactly "0" stops the save.
                            if (txtQtyDr.Text == "0" || txtQtyCr.Text == "0")
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Debit And Credit Shoud be Enter !');</script>", false);
                                UXUtilities.Enable_SaveTopControl(this.TopControl);
                                return;
                            }
                        }
                    }
                }
                // The allowed range runs from the first day to the last day of the current period.
                DateTime dt1 = UXUtilities.ActiveMonthStartDate.Date;
                DateTime lastmonthday = UXUtilities.ActiveMonthEndDate.Date;
                // This reads SelectedDate.Value only when a date is selected.
                if (rdpAddDate.SelectedDate.HasValue && (rdpAddDate.SelectedDate.Value < dt1 || rdpAddDate.SelectedDate.Value > lastmonthday))
                {
                    // A selected date outside the active period's start and end dates stops the
                    // save here, before the closed-date lookup.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Date must be in selected period ');</script>", false);
                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                    return;
                }
                IDBVoucherEntry bl = new VoucherEntry();
                try
                {
                    this._envelope = bl.GetPeriodInitialisationValue(Txt_VouchType.Text.ToString());
                    this._InitialisationValue = (DataSet)this._envelope.GetMaster();
                }
                finally
                {
                    this._envelope = null;
                    this._InitialisationValue = null;
                }


                try
                {
                    // The closed-date lookup runs only when a date is selected. The finally block
                    // drops the business object whether or not the check returns early.
                    if (rdpAddDate.SelectedDate.HasValue && bl.CheckClosedDate(rdpAddDate.SelectedDate.Value) == true)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Can not create voucher on closed Date');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                        return;
                    }
                }
                finally
                {
                    bl = null;
                }


                // The difference box holds debit total minus credit total as text. Any value other
                // than "0" blocks the save; for example, 150 debit and 100 credit leave "50".
                if (txtQtyDiff.Text != "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Balance Voucher Amount !');</script>", false);
                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                }
                else if (String.IsNullOrWhiteSpace(rdpAddDate.SelectedDate.ToString()))
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select Voucher Date!');</script>", false);
                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                }
                else if (glVchDetail.Rows.Count < 2)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert( 'Insert anther Row to save this Voucher! ');</script>", false);
                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                }
                else
                {
                    // Declared outside the try so that the finally block can dispose it. Disposing
                    // a scope that was never completed rolls back the lines already stored.
                    System.Transactions.TransactionScope scope = null;
                    try
                    {
                        // The lines are stored in one transaction, so a line that is not stored
                        // takes back the lines stored before it.
                        scope = new System.Transactions.TransactionScope();
                        string _ChartOfAccCode = "";
                        // The loop counts the table's rows and reads each one through the default
                        // view. Maintain_amount clears that view's row filter, so the view lists
                        // the same rows in table order.
                        for (int _vind = 0; _vind < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; _vind++)
                        {
                            // GL_DFLTACCVCHR is one shared object that is overwritten for each
                            // line and then stored. A field left unset in a pass would keep the
                            // previous line's value.
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CO_CODE = UXUtilities.CompanyCode;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHR_NO = _gacc;
                            // With the generic option checked, the type is stored as the literal
                            // "Generic"; otherwise the entered voucher type is stored.
                            if (rdoGeneric.Checked)
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHRTYPE = "Generic";
                            else
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHRTYPE = Txt_VouchType.Text.ToString();
                            if (string.IsNullOrWhiteSpace(txtNarration.Text))
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHRTITLE = txtNarration.Text;
                            else
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHRTITLE = txtNarration.Text.ToString();
                            if (string.IsNullOrWhiteSpace(txtDefVchrType.Text))
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHR_DESC = txtDefVchrType.Text;
                            else
                                iSherpDbContext.GL_DFLTACCVCHR.DAC_VCHR_DESC = txtDefVchrType.Text.ToString(); ;

                            // Lines are numbered from 1 in table order, so the third line is
                            // stored with 3.
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_TRANS_NO = _vind + 1;
                            // The account code gets the same stripping as in validation, so
                            // "1-200-03" is stored as "120003".
                            _ChartOfAccCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DFLT_ACC_CODE = _ChartOfAccCode;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DFLT_DESC = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DESC"].ToString();
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DFLT_DESC_ARB = "";
                            // Convert.ToDecimal reads the amounts that Maintain_amount wrote back
                            // into the table as text.
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DFLT_DR = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_AMT"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DFLT_CR = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_AMT"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CREATEDBY = "";
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_MODIFIEDBY = "";
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CREATEDWHEN = DateTime.Now;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_MODIFIEDWHEN = DateTime.Now;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CURR_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CURR_CODE"].ToString();
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_REF = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_REF"].ToString();
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_EXCH_RATE = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_EXCH_RATE"]);
                            // An empty party code is stored as null rather than as an empty
                            // string.
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_PARTY_CODE"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_PARTY_CODE"].ToString() : null;
                            // The variable is reused for the cost centre, which is stripped the
                            // same way as the account code.
                            _ChartOfAccCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_COSTCNTR_CODE"].ToString(), @"[^\w\d]", "");
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_COSTCNTR_CODE = _ChartOfAccCode;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_QUANTITY = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_QUANTITY"]);
                            // The five reporting-currency pairs are the products that
                            // Maintain_amount computed, each being the line amount times that
                            // currency's exchange rate.
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_REPCURR1"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_REPCURR1"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_REPCURR2"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_REPCURR2"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_REPCURR3"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_REPCURR3"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_REPCURR4"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_REPCURR4"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_DR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_DR_REPCURR5"]);
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CR_REPCURR5"]);
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS1"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS1"].ToString() : null;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS2"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS2"].ToString() : null;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS3"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS3"].ToString() : null;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS4"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS4"].ToString() : null;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS5"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_ANALYSIS5"].ToString() : null;
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CUSTSUPP_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CUSTSUPP_CODE"].ToString();
                            iSherpDbContext.GL_DFLTACCVCHR.DAC_CUSTSUPP_TYPE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_vind]["VD_CUSTSUPP_TYPE"].ToString();

                            iSherpDbContext.GL_DFLTACCVCHR.DAC_SITE_CODE = UXUtilities.SiteCode;
                            openEnvelope.SetMaster(iSherpDbContext.GL_DFLTACCVCHR);
                            // The same envelope and schema object are passed for every line,
                            // carrying that line's freshly set values.
                            int qcount = _bl.CreateDefaultVoucher(openEnvelope);
                            // A line that returns any count other than 1 stops the save.
                            if (qcount != 1)
                                throw new Exception("Voucher Not Saved");
                        }
                        // The success message is set once every line is stored.
                        scope.Complete();
                        // Reached only after Complete, so the success label appears only when no
                        // line threw.
                        iSherp_Core.Utilities.SetMessage(lblMessage, "Vocuher Saved Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                    }
                    catch (Exception exMessage)
                    { ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(exMessage.ToString()) + "');</script>", false); }
                    finally
                    {
                        // Disposal ends the scope. This commits only if Complete ran and rolls
                        // back otherwise.
                        if (scope != null) scope.Dispose();
                    }
                }
            }
            else
            {
                // Reopening the popup lets the missing description or narration be typed in
                // without losing the grid.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Discription and Narations Must Required! ');</script>", false);
                ModalPopupExtenderAuto.Show();
            }
        }
        #endregion

        #region Text Change Event

        protected void TXT_exchrate_curr2_TextChanged(object sender, EventArgs e)
        {
        }
        protected void TXT_exchrate_curr3_TextChanged(object sender, EventArgs e)
        {
        }
        protected void TXT_exchrate_curr4_TextChanged(object sender, EventArgs e)
        {
        }
        protected void TXT_exchrate_curr5_TextChanged(object sender, EventArgs e)
        {
        }
        protected void TXT_VD_DR_AMT_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Recomputes each line's amounts from the grid and refreshes the totals. Grid row i is
        /// paired with view row i through _voucherind, so the grid must list the lines in view
        /// order. Each line's debit and credit are written back, its five reporting amounts are
        /// derived, and the table is then summed into the total and difference boxes. The table is
        /// saved back to ViewState and ENABLE_DISABLE_CR_DR runs last.
        /// </summary>
        void Maintain_amount()
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            int _voucherind = 0;
            decimal CRSum, DRSum, sumdr, sumcr;
            CRSum = 0; DRSum = 0; sumdr = 0; sumcr = 0;
            foreach (GridViewRow dr in glVchDetail.Rows)
            {

                RadNumericTextBox TXT_VD_DR_AMT = (RadNumericTextBox)dr.FindControl("TXT_VD_DR_AMT");
                RadNumericTextBox TXT_VD_CR_AMT = (RadNumericTextBox)dr.FindControl("TXT_VD_CR_AMT");
                // An empty box counts as "0", so a line with only a debit entered gets a credit of
                // 0.
                string _vd_cr_amt = !string.IsNullOrEmpty(TXT_VD_CR_AMT.Text) ? TXT_VD_CR_AMT.Text : "0";
                string _vd_dr_amt = !string.IsNullOrEmpty(TXT_VD_DR_AMT.Text) ? TXT_VD_DR_AMT.Text : "0";
                // Despite their names, CRSum and DRSum hold only the current row's values; the
                // totals are summed from the table after the loop.
                CRSum = Convert.ToDecimal(_vd_cr_amt);
                DRSum = Convert.ToDecimal(_vd_dr_amt);
                // Write-back happens only while the view has rows; with an empty view the grid
                // values are read but not stored.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"] = !string.IsNullOrWhiteSpace(CRSum.ToString()) ? CRSum.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"] = !string.IsNullOrWhiteSpace(DRSum.ToString()) ? DRSum.ToString() : "0";


                    // Each reporting amount is the line amount times that row's rate; for example,
                    // a credit of 200 with exchrate_curr1 of 0.25 gives VD_CR_REPCURR1 = 50.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr1"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr2"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr3"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr4"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr5"]);

                    // The debit side uses the same five rates, so a debit of 80 with
                    // exchrate_curr3 of 1.5 gives VD_DR_REPCURR3 = 120.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr1"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr2"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr3"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr4"]);
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[_voucherind]["exchrate_curr5"]);

                }

                _voucherind++;
            }
            // AcceptChanges commits the edits and marks every row unchanged before the sums are
            // taken.
            _dsData.Tables["GL_VCHRDETAIL"].AcceptChanges();
            // Clearing the filter makes the view cover every row, which the save loop in
            // btnSAD_Click depends on.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // Compute adds each column across all rows of the table, so three debits of 100, 50
            // and 0 give 150.
            sumdr = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_AMT)", string.Empty));
            sumcr = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_AMT)", string.Empty));
            txtQtyDr.Text = sumdr.ToString();
            txtQtyCr.Text = sumcr.ToString();
            // The difference is debit minus credit; totals of 250 and 200 leave 50, and a balanced
            // voucher leaves 0.
            txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
            // Stores the recomputed table so the next postback, including the save, starts from
            // these values.
            ViewState["CurrentFormDataStore"] = _dsData;
            ENABLE_DISABLE_CR_DR();

        }
        protected void TXT_VD_CR_AMT_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region "Default_Try"
        /// <summary>
        /// The grid asks for its data here on binding, paging and filtering. A fresh business
        /// object serves each request, filtered on the masked voucher number and the title columns.
        /// </summary>
        protected void RGDefVchr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IDBVoucherEntry bl = new VoucherEntry();
            GridPopulationCustomPaging("DAC_VCHR_NO_MASKED", "DAC_VCHRTITLE", RGDefVchr, bl);
        }

        /// <summary>
        /// Loads one page of rows into a RadGrid using custom paging. The current filter text of
        /// the two named columns, the page index and the page size are passed to
        /// GridPopulationResult. That call returns the page's rows as the envelope master and the
        /// total row count as the detail.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IDBVoucherEntry _bls)
        {
            /*Customm Paging*/
            IEnvelope envelope = new Envelope();

            RadGrid _gridView = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;

            // Each filter reads the current value of its column, found by unique name, so the
            // names passed in must match the grid's column names.
            string _CodeText = _gridView.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string _DescriText = _gridView.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            // Telerik page indexes start at 0, so the third page asks for index 2.
            int _CurrentPageIndex = _gridView.CurrentPageIndex;
            int _rowperpage = _gridView.PageSize;

            envelope = _bls.GridPopulationResult(_CurrentPageIndex, _rowperpage,

              _CodeText, _DescriText);

            DataSet ds_invrefresult = (DataSet)envelope.GetMaster();

            // Paging Logic

            int _rowcount = (int)envelope.GetDetail();
            // The virtual count lets the grid build its pager from the full total; for example, 95
            // rows at a page size of 10 show 10 pages while only one page is loaded.
            _gridView.VirtualItemCount = _rowcount;
            _gridView.AllowPaging = true;
            _gridView.AllowCustomPaging = true;
            // Only the data source is set here; the grid binds it itself after NeedDataSource
            // returns.
            _gridView.DataSource = ds_invrefresult;

        }


        #endregion


    }
}
