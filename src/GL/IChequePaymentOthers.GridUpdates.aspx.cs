/*
 * Handles deleting rows from, and updating values in, the grids of a cheque payment page. The
 * grids are cheque lines, withholding tax (WHT), references and sales tax (STSP). Each grid is
 * backed by a DataTable kept in ViewState under its own key: CurrentTable, WHTTable,
 * ReferenceTable or STSPTable. A method loads that table, changes its rows, stores it back and,
 * where the screen must match, rebinds the grid. Rows are found through a 1-based row-number
 * column, so the update methods turn a 0-based grid index into a row number by adding one.
 * Deleting a row marked MODE "1" (already saved) also calls vchr to remove stored records, using
 * the cheque keys held in the PopCheque table. Each method with a try block logs any exception and
 * shows it in lblMessage with the error image, so a failure ends that method and does not stop the
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Telerik.Web;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.GL;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {

        /// <summary>
        /// Removes the selected row from one grid, chosen by index: 0 is cheque lines, 2 is WHT, 3
        /// is references and 6 is STSP. Any other index does nothing. The selected row's values,
        /// including its row number and MODE, come from the first row of the first table in
        /// dsSelectedRow. If a grid's ViewState table is null, that grid is left alone.
        /// </summary>
        public void DeleteRow(DataSet dsSelectedRow,int index)
        {
            try
            {
                // Cheque lines are only removed from the page table; no vchr call is made for
                // them.
                if(index==0)
                {
                    if (ViewState["CurrentTable"]!=null)
                    {
                        DataTable dt = (DataTable)ViewState["CurrentTable"];
                        DataRow drCurrentRow = null;
                        // The stored row number is 1-based, so rowIndex - 1 is the table position.
                        // This holds because every delete renumbers the rows. Example: deleting
                        // row 3 of 4 removes dt.Rows[2].
                        int rowIndex = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["lblRowNumber"].ToString());
                        decimal debit = Convert.ToDecimal(dsSelectedRow.Tables[0].Rows[0]["DEBIT"].ToString());
                        // Takes the deleted line's DEBIT off the running total shown in txtDbtAmt.
                        // Example: 1500 - 500 leaves 1000. A total that is not a number throws
                        // here, and the catch block at the end of the method handles it.
                        txtDbtAmt.Text = Convert.ToString(Convert.ToDecimal(txtDbtAmt.Text) - debit);
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        // When more rows remain, the row is removed and the others are renumbered.
                        // When this is the only row, the table is dropped from ViewState and the
                        // grid is bound to an empty source instead.
                        if (dt.Rows.Count > 1)
                        {
                            dt.Rows.Remove(dt.Rows[rowIndex - 1]);
                            drCurrentRow = dt.NewRow();
                            ViewState["CurrentTable"] = dt;
                            // Binding before renumbering makes sure the grid has an item 0 whose
                            // label is used by the loop below.
                            gv_Cheque.DataSource = dt;
                            gv_Cheque.DataBind();

                            #region RESET ROWS
                            Label lblRowNumber = (Label)gv_Cheque.Items[0].FindControl("lblRowNumber");
                            // Renumbers rows from 1 so numbers and positions match again. Example:
                            // after row 2 of 4 is deleted, rows 1, 3 and 4 become 1, 2 and 3. The
                            // next delete's rowIndex - 1 then finds the right row.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                lblRowNumber.Text = Convert.ToString(i + 1);
                                dt.Rows[i]["lblRowNumber"] = lblRowNumber.Text;
                            }
                            // Stores and binds a second time so the grid shows the new row
                            // numbers.
                            ViewState["CurrentTable"] = dt;
                            gv_Cheque.DataSource = dt;
                            gv_Cheque.DataBind();
                            #endregion
                        }
                        else
                        {

                            // Only the ViewState entry is cleared here. The DEBIT subtraction
                            // above has already happened.
                            this.ViewState["CurrentTable"] = null;
                            this.gv_Cheque.DataSource = string.Empty;
                            this.gv_Cheque.DataBind();

                        }

                    }
                }
                #region WHT _DELETE
                //WHT DELETE
                if (index == 2)
                {
                    // WHT rows are matched by the RowNum column. With MODE "0" the row is only
                    // removed from the page. With MODE "1" the stored WHT data is deleted through
                    // vchr first. A row with any other MODE is not removed.
                    if (ViewState["WHTTable"] != null)
                    {
                        DataTable dtwht = (DataTable)ViewState["WHTTable"];
                        DataRow drCurrentRow = null;
                        int rowNum = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowNum"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        string taxcode = dsSelectedRow.Tables[0].Rows[0]["ST_CODE"].ToString();
                        // WHT_AMT and the tax code ST_CODE go to vchr.RemoveSuppWHT when a saved
                        // row is deleted.
                        decimal whtamt = Convert.ToDecimal(dsSelectedRow.Tables[0].Rows[0]["WHT_AMT"]);
                        if (mode == "0")
                        {
                            if (dtwht.Rows.Count > 1)
                            {
                                dtwht.Rows.Remove(dtwht.Rows[rowNum - 1]);
                                drCurrentRow = dtwht.NewRow();
                                ViewState["WHTTable"] = dtwht;
                                gv_WHT.DataSource = dtwht;
                                gv_WHT.DataBind();

                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_WHT.Items[0].FindControl("RowNum");
                                for (int i = 0; i < dtwht.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtwht.Rows[i]["RowNum"] = lblRowNum.Text;
                                }
                                ViewState["WHTTable"] = dtwht;
                                gv_WHT.DataSource = dtwht;
                                gv_WHT.DataBind();
                                #endregion
                            }
                            else
                            {
                                this.ViewState["WHTTable"] = null;
                                this.gv_WHT.DataSource = string.Empty;
                                this.gv_WHT.DataBind();

                            }
                        }//MODE LAST SAVED
                        else if (mode == "1")
                        {
                            // The keys for the stored cheque come from the first row of PopCheque.
                            // If PopCheque is missing, Rows throws, the catch block handles it,
                            // and the row stays in the table.
                            DataTable dtWhtpop = (DataTable)this.ViewState["PopCheque"];
                            if (dtWhtpop.Rows.Count > 0)
                            {
                                string company = dtWhtpop.Rows[0]["CMP_RIGHTS"].ToString();
                                string vvno = dtWhtpop.Rows[0]["VM_VERIFIED"].ToString();
                                string bankcode = dtWhtpop.Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                                string vhctype;
                                decimal chqno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_NO"]);
                                vhctype = dtWhtpop.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                decimal sno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_VHCR_PER"]);
                                string paidto = dtWhtpop.Rows[0]["CHQ_PAID_TO"].ToString();
                                // RemoveSuppWHT is given the amount, tax code and paid-to value.
                                // DeleteWhtDetail is keyed by company, verified voucher, bank
                                // code, voucher type, cheque number and tax code. Their return
                                // counts are not checked, and the page row is removed whatever
                                // they return.
                                int rec = vchr.RemoveSuppWHT(whtamt, company, taxcode, paidto, vvno);
                                int SstChq = vchr.DeleteWhtDetail(company, vvno, bankcode, vhctype, chqno, taxcode);
                            }
                            // In saved mode, as for new rows, deleting the last remaining row
                            // clears the table and the grid.
                            if (dtwht.Rows.Count > 1)
                            {
                                dtwht.Rows.Remove(dtwht.Rows[rowNum - 1]);
                                drCurrentRow = dtwht.NewRow();
                                ViewState["WHTTable"] = dtwht;
                                gv_WHT.DataSource = dtwht;
                                gv_WHT.DataBind();


                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_WHT.Items[0].FindControl("RowNum");
                                for (int i = 0; i < dtwht.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtwht.Rows[i]["RowNum"] = lblRowNum.Text;
                                }
                                ViewState["WHTTable"] = dtwht;
                                gv_WHT.DataSource = dtwht;
                                gv_WHT.DataBind();
                                #endregion
                            }
                            else
                            {
                                this.ViewState["WHTTable"] = null;
                                this.gv_WHT.DataSource = string.Empty;
                                this.gv_WHT.DataBind();
                            }

                        }
                    }
                }
                #endregion
                #region REFERENCE_DELETE


                // Reference rows are matched by the RowNumber column and follow the same MODE "0"
                // / "1" rules as WHT rows.
                if (index == 3)
                {
                    if (ViewState["ReferenceTable"] != null)
                    {
                        DataTable dtABB = (DataTable)this.ViewState["ReferenceTable"];
                        DataRow drCurrentRow = null;
                        int rowNum = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowNumber"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        if (mode == "0")
                        {
                            if (dtABB.Rows.Count > 1)
                            {
                                dtABB.Rows.Remove(dtABB.Rows[rowNum - 1]);
                                drCurrentRow = dtABB.NewRow();
                                ViewState["ReferenceTable"] = dtABB;
                                gv_Ref.DataSource = dtABB;
                                gv_Ref.DataBind();

                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_Ref.Items[0].FindControl("RowNumber");
                                for (int i = 0; i < dtABB.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtABB.Rows[i]["RowNumber"] = lblRowNum.Text;
                                }
                                ViewState["ReferenceTable"] = dtABB;
                                gv_Ref.DataSource = dtABB;
                                gv_Ref.DataBind();
                                #endregion


                            }
                            else
                            {
                                this.ViewState["ReferenceTable"] = null;
                                this.gv_Ref.DataSource = string.Empty;
                                this.gv_Ref.DataBind();

                            }
                        }//MODE LAST SAVED
                        else if (mode == "1")
                        {
                            DataTable dtWhtpop = (DataTable)this.ViewState["PopCheque"];
                            if (dtWhtpop.Rows.Count > 0)
                            {
                                string company = dtWhtpop.Rows[0]["CMP_RIGHTS"].ToString();
                                string vvno = dtWhtpop.Rows[0]["VM_VERIFIED"].ToString();
                                string bankcode = dtWhtpop.Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                                string vhctype;
                                decimal chqno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_NO"]);
                                vhctype = dtWhtpop.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                decimal sno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_VHCR_PER"]);


                                // Stored references are deleted by company, verified voucher, bank
                                // code, voucher type and cheque number taken from PopCheque.
                                int rec = vchr.DeleteReferenceForCancel(company, vvno, bankcode, vhctype, chqno);


                            }
                            if (dtABB.Rows.Count > 1)
                            {
                                dtABB.Rows.Remove(dtABB.Rows[rowNum - 1]);
                                drCurrentRow = dtABB.NewRow();
                                ViewState["ReferenceTable"] = dtABB;
                                gv_Ref.DataSource = dtABB;
                                gv_Ref.DataBind();

                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_Ref.Items[0].FindControl("RowNumber");
                                for (int i = 0; i < dtABB.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtABB.Rows[i]["RowNumber"] = lblRowNum.Text;
                                }
                                ViewState["ReferenceTable"] = dtABB;
                                gv_Ref.DataSource = dtABB;
                                gv_Ref.DataBind();
                                #endregion
                            }
                            else
                            {
                                this.ViewState["ReferenceTable"] = null;
                                this.gv_Ref.DataSource = string.Empty;
                                this.gv_Ref.DataBind();
                            }

                        }


                    }
                }
                #endregion
                #region STSP DELETE

                // STSP rows are matched by the RowN column and follow the same MODE "0" / "1"
                // rules as WHT rows.
                if (index == 6)
                {
                    if (ViewState["STSPTable"] != null)
                    {
                        DataTable dtSTSPB = (DataTable)this.ViewState["STSPTable"];
                        DataRow drCurrentRow = null;
                        int rowNum = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowN"].ToString());
                        string mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();
                        if (mode == "0")
                        {
                            if (dtSTSPB.Rows.Count > 1)
                            {
                                dtSTSPB.Rows.Remove(dtSTSPB.Rows[rowNum - 1]);
                                drCurrentRow = dtSTSPB.NewRow();
                                ViewState["STSPTable"] = dtSTSPB;
                                gv_STSP.DataSource = dtSTSPB;
                                gv_STSP.DataBind();

                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_STSP.Items[0].FindControl("RowN");
                                for (int i = 0; i < dtSTSPB.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtSTSPB.Rows[i]["RowN"] = lblRowNum.Text;
                                }
                                ViewState["STSPTable"] = dtSTSPB;
                                gv_STSP.DataSource = dtSTSPB;
                                gv_STSP.DataBind();
                                #endregion


                            }
                            else
                            {
                                this.ViewState["STSPTable"] = null;
                                this.gv_STSP.DataSource = string.Empty;
                                this.gv_STSP.DataBind();



                            }
                        }//MODE LAST SAVED
                        else if (mode == "1")
                        {
                            DataTable dtWhtpop = (DataTable)this.ViewState["PopCheque"];
                            if (dtWhtpop.Rows.Count > 0)
                            {
                                // PopCheque holds the loaded GL_CHEQUES row, so the company,
                                // year and period are read from its own columns.
                                string company = dtWhtpop.Rows[0]["CHQ_CO_CODE"].ToString();
                                string vvno = dtWhtpop.Rows[0]["CHQ_YEAR"].ToString();
                                string bankcode = dtWhtpop.Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                                string vhctype;
                                decimal chqno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_NO"]);
                                vhctype = dtWhtpop.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                decimal sno = Convert.ToDecimal(dtWhtpop.Rows[0]["CHQ_VCHR_PER"]);

                                // For a saved row, the sales-tax entries are deleted by voucher,
                                // bank, voucher type and cheque number only, so this call is not
                                // limited to the selected row. The rows kept on the page are
                                // therefore marked unsaved, and the save writes them again.
                                int rec = vchr.DeleteSTSPForCancel(company, vvno, bankcode, vhctype, chqno);
                                foreach (DataRow drKept in dtSTSPB.Rows)
                                    drKept["MODE"] = "0";

                            }
                            if (dtSTSPB.Rows.Count > 1)
                            {
                                dtSTSPB.Rows.Remove(dtSTSPB.Rows[rowNum - 1]);
                                drCurrentRow = dtSTSPB.NewRow();
                                ViewState["STSPTable"] = dtSTSPB;
                                gv_STSP.DataSource = dtSTSPB;
                                gv_STSP.DataBind();

                                #region RESET ROWS
                                Label lblRowNum = (Label)gv_STSP.Items[0].FindControl("RowN");
                                for (int i = 0; i < dtSTSPB.Rows.Count; i++)
                                {
                                    lblRowNum.Text = Convert.ToString(i + 1);
                                    dtSTSPB.Rows[i]["RowN"] = lblRowNum.Text;
                                }
                                ViewState["STSPTable"] = dtSTSPB;
                                gv_STSP.DataSource = dtSTSPB;
                                gv_STSP.DataBind();
                                #endregion
                            }
                            else
                            {
                                this.ViewState["STSPTable"] = null;
                                this.gv_STSP.DataSource = string.Empty;
                                this.gv_STSP.DataBind();
                            }

                        }


                    }
                }
                #endregion


            }
            catch (Exception EX)
            {
                // An exception stops the steps that remain. Steps already done are not undone
                // here, including any vchr deletes or a debit total already changed.
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        /// <summary>
        /// Copies netAmt into the tax amount and tax transaction amount of WHT rows when chkIswHT
        /// is unchecked, and sets their WHT_AMT to 0. It then adds up all WHT rows and shows the
        /// totals in the grid footer. The grid itself is not rebound.
        /// </summary>
        private void SetUpdateGridWht(decimal netAmt)
        {
            try
            {
                DataTable dtWHTb = (DataTable)ViewState["WHTTable"];
                decimal whttaxttl=0;
                decimal whttrancttl=0;
                #region SET GRID INTO DATATABLE
                foreach (GridDataItem mueitem in gv_WHT.MasterTableView.Items)
                {
                    int i=1;
                    foreach (DataRow dr in dtWHTb.Select("RowNum=" + i))
                    {
                        // The text boxes are read from the grid item the loop is on, and their
                        // values are written into the matched table row.
                        CustomNumericAmountTxtBox txtTaxAmt = (CustomNumericAmountTxtBox)mueitem.FindControl("txtTaxAmt");
                        CustomNumericAmountTxtBox txtTaxTrxAmt = (CustomNumericAmountTxtBox)mueitem.FindControl("txtTaxTrxAmt");
                        CustomNumericRateTxtBox txtWHTRate = (CustomNumericRateTxtBox)mueitem.FindControl("txtWHTRate");

                        // When chkIswHT is checked the row values are left unchanged; only the
                        // change-state calls below and the footer totals run.
                        if (!chkIswHT.Checked)
                        {
                            txtTaxAmt.Text = System.Convert.ToString(netAmt);
                            txtTaxTrxAmt.Text = System.Convert.ToString(netAmt);
                            decimal whtamt = 0;
                            dr["WHT_TAXAMT"] = txtTaxAmt.Text;
                            dr["WHT_TAXTRAMT"] = txtTaxTrxAmt.Text;
                            dr["WHT_AMT"] = whtamt.ToString();
                        }
                        
                        // DataRow.SetModified throws unless the row is Unchanged. AcceptChanges
                        // makes it Unchanged first, so the row ends up marked Modified, with the
                        // values just set as its current values.
                        dtWHTb.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = dtWHTb;

                    }
                }
                #endregion

                #region GATHER DATASOURCE FOR UPDATE
                // Totals cover every row in WHTTable, not only the rows updated above. Example:
                // rows of 1000 and 250 give 1250. A DBNull amount makes Convert.ToDecimal throw,
                // and the footer then keeps its old totals.
                foreach (DataRow dr in dtWHTb.Select())
                {
                    whttaxttl += Convert.ToDecimal(dr["WHT_TAXAMT"]);
                    whttrancttl += Convert.ToDecimal(dr["WHT_TAXTRAMT"]);
                }
              
                #endregion
                #region UPDATE FOOTERS
                // The totals go into the labels of the first footer item of the Telerik grid's
                // master table.
                GridFooterItem footitems = gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblTaxAmt_tot = (Label)footitems.FindControl("lblTaxAmt_tot");
                Label lblTrxAmt_tot = (Label)footitems.FindControl("lblTrxAmt_tot");
                lblTaxAmt_tot.Text = System.Convert.ToString(whttaxttl);
                lblTrxAmt_tot.Text = System.Convert.ToString(whttrancttl);
                #endregion

            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Looks up whether the supplier in COAP_CODE is taxable and sets the stsp_saltaxrate field
        /// from that. It then fills the STSP rows with the sales tax contained in netAmt, and also
        /// writes the amounts into the grid's text boxes.
        /// </summary>
        private void SetUpdateGridSTSP(decimal netAmt)
        {
            try
            {
                DataTable dtSTSPb = (DataTable)ViewState["STSPTable"];

                #region CHECK ACCOUNT SUPLIER

                // Hyphens are removed from the account code before the lookup. Example:
                // "01-002-0003" becomes "010020003".
                DataSet dsSup = (DataSet)vchr.IsSTSP(company, Regex.Replace( COAP_CODE.Text,"[-]",string.Empty)).GetMaster();
                // When no supplier row comes back, stsp_saltaxrate keeps whatever value the field
                // already had.
                if (dsSup.Tables[0].Rows.Count>0)
                {
                    string s=dsSup.Tables[0].Rows[0]["SUP_SAL_TAXABLE"].ToString();
                    // A SUP_SAL_TAXABLE of "1" takes the supplier's SUP_STAX_STSP rate. Any other
                    // value sets the rate to 0, which makes the computed tax 0.
                    if (s=="1")
                    {
                        stsp_saltaxrate=Convert.ToDecimal(dsSup.Tables[0].Rows[0]["SUP_STAX_STSP"]);
                    }
                    else
                    {
                        stsp_saltaxrate=0;
                    }
                }
                #endregion
                #region SET GRID INTO DATATABLE
                foreach (GridDataItem mueitem in gv_STSP.MasterTableView.Items)
                {
                    int i = 1;
                    foreach (DataRow dr in dtSTSPb.Select("RowN=" + i))
                    {
                        CustomNumericAmountTxtBox txtSalesTaxAmt = (CustomNumericAmountTxtBox)mueitem.FindControl("txtSalesTaxAmt");
                        CustomNumericAmountTxtBox txtStspTaxAmt = (CustomNumericAmountTxtBox)mueitem.FindControl("txtStspTaxAmt");
                        CustomNumericRateTxtBox txtStspRate = (CustomNumericRateTxtBox)mueitem.FindControl("txtStspRate");
                        CustomNumericAmountTxtBox txtStspAmt = (CustomNumericAmountTxtBox)mueitem.FindControl("txtStspAmt");



                        txtSalesTaxAmt.Text = System.Convert.ToString(netAmt);
                        decimal cal_whtamt = 0;
                        // Takes the tax out of an amount that already includes it, as netAmt ×
                        // rate / (rate + 100). Example: netAmt 1170 at rate 17 gives 1170 × 17 /
                        // 117 = 170.
                        cal_whtamt = (netAmt * stsp_saltaxrate) / (stsp_saltaxrate + 100);
                        // The STSP amount is reset to "0" each time, so only the sales tax amount
                        // is recalculated.
                        txtStspAmt.Text = "0";
                        if (chk_roundst.Checked)
                        {
                            // decimal.Round with no mode rounds to a whole number, and halves go
                            // to the even neighbour. Example: 170.5 becomes 170 and 171.5 becomes
                            // 172.
                            cal_whtamt = decimal.Round(cal_whtamt);
                        }

                        txtStspTaxAmt.Text = cal_whtamt.ToString();
                        // The table row gets the text box values, so the grid and the table hold
                        // the same numbers.
                        dr["STSP_SALESTAXAMT"] = txtSalesTaxAmt.Text;
                        dr["CST_SALESTAX_AMT"] = txtStspTaxAmt.Text;
                        dr["CST_STSP_AMT"] = txtStspAmt.Text;
                        // As in the WHT update, AcceptChanges comes first so SetModified does not
                        // throw on a row that is already Modified.
                        dtSTSPb.AcceptChanges();
                        dr.SetModified();
                        ViewState["STSPTable"] = dtSTSPb;

                    }
                }
                #endregion
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Sets the account of the first cheque line. When chkIswHT is checked it uses code and the
        /// txtDebDesc text; when unchecked it clears both. The grid control and the table row are
        /// both written, but the grid is not rebound.
        /// </summary>
        private void SetCOAWHT(string code)
        {
            string coacode;
            string coadesc;
            if (chkIswHT.Checked)
            {

                coacode = code;
                coadesc = txtDebDesc.Text;
            }
            else
            {
                coacode = string.Empty;
                coadesc = string.Empty;
            }

            try
            {
                // With no CurrentTable nothing is changed.
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                if (dt != null)
                {
                    int i = 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + i))
                    {
                        // The controls come from the first grid item, and the table row is matched
                        // as lblRowNumber 1. If the grid has no items, Items[0] throws and the
                        // catch block below handles it.
                        ChartOfAccountCheckList txtAccountCode = (ChartOfAccountCheckList)gv_Cheque.Items[0].FindControl("txtAccountCode");
                        txtAccountCode.Text = coacode;
                        TextBox txtAccountTitle = (TextBox)gv_Cheque.Items[0].FindControl("txtAccountTitle");
                        txtAccountTitle.Text = coadesc;

                        // The values are read back from the controls, so the table stores whatever
                        // the controls hold after being set.
                        dr["CA_ACC_CODE"] = txtAccountCode.Text;
                        dr["CA_TITLE"] = txtAccountTitle.Text;
                        dt.AcceptChanges();
                        dr.SetModified();
                        ViewState["CurrentTable"] = dt;


                    }
                }
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Writes an account code and title into one cheque line. rowindex is the 0-based grid
        /// position and the table row is found by lblRowNumber = rowindex + 1. Example: rowindex 2
        /// updates the row numbered 3.
        /// </summary>
        private void UpdateGridChequeCOA(string code, string title,int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int i = rowindex + 1;
                if (dt != null)
                {
                    // If no row has that number, nothing is changed and the grid is not rebound.
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + i))
                    {
                        dr["CA_ACC_CODE"] = code;
                        dr["CA_TITLE"] = title;
                        dt.AcceptChanges();
                        dr.SetModified();
                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        // DataBind rebuilds the grid items and clears the selection, so the edited
                        // line is selected again afterwards.
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same steps as UpdateGridChequeCOA, but the code and title go into the cost centre
        /// columns CC_COSTCNTR_CODE and CC_DESC.
        /// </summary>
        private void UpdateGridChequeCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int i = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + i))
                    {
                        dr["CC_COSTCNTR_CODE"] = code;
                        dr["CC_DESC"] = title;
                        dt.AcceptChanges();
                        dr.SetModified();
                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Same steps as UpdateGridChequeCOA, but the code and title go into the SUB_LEDGER and
        /// DESC columns.
        /// </summary>
        private void UpdateGridChequeSL(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int i = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + i))
                    {
                        dr["SUB_LEDGER"] = code;
                        dr["DESC"] = title;
                        dt.AcceptChanges();
                        dr.SetModified();
                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same steps as UpdateGridChequeCOA, but the code and title go into the BGT_ANALYSIS and
        /// BGT_DESC columns.
        /// </summary>
        private void UpdateGridChequeAN(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                int i = rowindex + 1;
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + i))
                    {
                        dr["BGT_ANALYSIS"] = code;
                        dr["BGT_DESC"] = title;
                        dt.AcceptChanges();
                        dr.SetModified();
                        ViewState["CurrentTable"] = dt;
                        gv_Cheque.DataSource = dt;
                        gv_Cheque.DataBind();
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// SETUP COA CODE OF WHT
        /// </summary>
        private void UpdateGridWHTCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                // Only CWD_WHT_CODE is written, in the row with RowNum = rowindex + 1. The grid is
                // not rebound, so the new code shows only after a later bind from WHTTable.
                DataTable dtwht = (DataTable)ViewState["WHTTable"];
          
              
                int i = rowindex + 1;
                if (dtwht != null)
                {
                    foreach (DataRow dr in dtwht.Select("RowNum=" + i))
                    {
                        dr["CWD_WHT_CODE"] = acc_code;
                        dtwht.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = dtwht;
                    }
                }
            }
            catch (Exception Error)
            {
                iSherp_Core.ErrorLogger.AddError(Error);
                iSherp_Core.ErrorLogger.AddError(Error);
                Utilities.SetMessage(lblMessage, Error.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// SETUP COA CODE OF STSP
        /// </summary>
        private void UpdateGridSTSPCOA(string acc_code, string title, int rowindex)
        {
            try
            {
                // STSPTable uses the same CWD_WHT_CODE column as WHTTable, but its rows are
                // matched by RowN = rowindex + 1. The grid is not rebound here either.
                DataTable dtwht = (DataTable)ViewState["STSPTable"];


                int i = rowindex + 1;
                if (dtwht != null)
                {
                    foreach (DataRow dr in dtwht.Select("RowN=" + i))
                    {
                        dr["CWD_WHT_CODE"] = acc_code;
                        dtwht.AcceptChanges();
                        dr.SetModified();
                        ViewState["STSPTable"] = dtwht;
                    }
                }
            }
            catch (Exception Error)
            {
                iSherp_Core.ErrorLogger.AddError(Error);
                Utilities.SetMessage(lblMessage, Error.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        public void CheckDebitLimit()
        {
            
        }
        /// <summary>
        /// Calculate Tax Amount for particular supplier
        /// </summary>
        /// <param name="row"> SUPPLIER ACCOUNT CODE</param>
        public decimal CalculateWhtAmount(DataRow row)
        {
            // Checks the WHT account with wf_validatWHTAcc, passing the debit total, credit
            // account, bank account and voucher date. If the check passes, the amount comes from
            // Parent_CalculateWhtAmt, using the same date and the chkRoundWht rounding option. The
            // debit total is then compared with that amount, and lblError is set when the tax is
            // too large. The return value is 0 when the check fails or an exception is caught.
            bool isvalid;
            bool iswhtvalid;
            bool isdr;
            decimal whtamt = 0;
            decimal whtVchrDr = 0;
            try
            {
                #region TERNERY CHECKS
                isdr = true;
                // txtDbtAmt must hold a number; otherwise Convert throws and the method returns 0.
                iswhtvalid = wf_validatWHTAcc(row, Convert.ToDecimal(this.txtDbtAmt.Text), COACR_CODE.Text, COAB_CODE.Text, this.dtDate.SelectedDate);
                if (!iswhtvalid)
                {
                    // A failed check clears lblError and whtamt keeps its starting value of 0.
                    lblError.Text = "";
                    isvalid = false;
                    whtamt.Equals(null);
                }
                else
                {
                    isvalid = true;
                }
                #endregion
                #region CALCULATION IF VALID

                if (isvalid)
                {
                    whtamt = Parent_CalculateWhtAmt(row, this.dtDate.SelectedDate,this.chkRoundWht);
                }

                #endregion
                #region DEBIT ENTRY CHECK
                if (isdr)
                {
                    // The tax must leave a positive debit. Example: debit 1000 with tax 1000
                    // leaves 0 and sets the message; tax 50 leaves 950 and sets no message.
                    whtVchrDr = Convert.ToDecimal(this.txtDbtAmt.Text) - whtamt;
                    if (whtVchrDr <= 0)
                    {
                        lblError.Text = "Tax amount must be less than debit amount.";
                        whtamt.Equals(null);
                    }
                }
                #endregion
            }
            catch (Exception EX)
            {
                iSherp_Core.ErrorLogger.AddError(EX);
                Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Returns the amount calculated above, or 0 when no calculation ran.
            return whtamt;
        }
    }
}
