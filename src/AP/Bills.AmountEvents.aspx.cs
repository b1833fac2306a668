/*
 * Recalculates a bill line's amounts when one of its numeric cells in the gv_Cheque grid changes.
 * Each non-empty TextChanged handler finds the edited grid item and writes the new text into the
 * matching row of the DataTable kept in ViewState["CurrentTable"]. It then passes the column name
 * and row position to wf_Calculateamt. That method reads the row's quantity, rate, charges and tax
 * fields and rederives gross, excise, taxable, net and advance amounts, depending on which column
 * changed and on two preference flags. It writes the results into the row's grid boxes and the
 * table, saves the table to ViewState and rebinds the grid.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Stores the typed rate in BD_RATE and recalculates the line, so gross becomes quantity
        /// times rate; e.g. quantity 10 at rate 12.5 gives gross 125. The handlers below follow the
        /// same steps and differ only in sender type and target column.
        /// </summary>
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The cast assumes this handler is wired only to CustomNumericRateTxtBox controls; it
            // runs before the try block, so a different sender type throws InvalidCastException
            // that the catch below does not see.
            CustomNumericRateTxtBox txtRate = (CustomNumericRateTxtBox)sender;
            // The working copy of the bill lines is carried between postbacks in ViewState; if no
            // table was stored, the handler does nothing.
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    // An emptied box is ignored, so clearing a field keeps the previous value in
                    // the table rather than writing an empty string.
                    if (!string.IsNullOrEmpty(txtRate.Text))
                    {

                        // The box sits inside an edit-mode grid item, and that item's ItemIndex is
                        // the row position used both for the filter below and for wf_Calculateamt.
                        GridEditableItem currentItem = (GridEditableItem)txtRate.NamingContainer;
                        // Assigns the page member index, not a local, before passing it on.
                        index = currentItem.ItemIndex;
                        // lblRowNumber is 1-based while ItemIndex is 0-based, so grid item 0
                        // matches the row whose lblRowNumber is 1.
                        int newrowindex = index + 1;
                        // Select builds a filter expression from the number; if no row carries it,
                        // nothing is written, but wf_Calculateamt still runs on the row at
                        // position index.
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            // The raw text is stored; any conversion the column type needs happens
                            // in the DataRow setter, and a failure there lands in the catch below.
                            dr["BD_RATE"] = txtRate.Text;
                            // AcceptChanges must come first because SetModified works only on a
                            // row whose state is Unchanged and throws otherwise. Committing the
                            // whole table also clears earlier Modified marks, so afterwards only
                            // this row is flagged Modified.
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            // The same table object is stored back after each matched row, so
                            // ViewState holds the edit even if the recalculation below fails.
                            ViewState["CurrentTable"] = dtTable;
                        }
                        // The column name tells wf_Calculateamt which derivation to run; for
                        // BD_RATE it recomputes gross from quantity and rate. The returned gross
                        // is not used here.
                        wf_Calculateamt("BD_RATE", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the recalculation, is logged and shown in red in
                // lblError, so the postback completes and the table keeps what was written before
                // the exception.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores the received quantity in BD_QTY_RECVD and recalculates; with a positive rate,
        /// gross becomes quantity times rate, e.g. 4 at 25 gives 100, otherwise the stored gross is
        /// kept.
        /// </summary>
        protected void txtQtyRec_TextChanged(object sender, EventArgs e)
        {
            CustomNumericQuantityTxtBox txtQtyRec = (CustomNumericQuantityTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtQtyRec.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtQtyRec.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_QTY_RECVD"] = txtQtyRec.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_QTY_RECVD", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes the text into BD_EXCSDUTY_RATE, the percentage that wf_Calculateamt applies to
        /// the taxable amount when it works out excise; unlike rate or quantity, it does not change
        /// gross.
        /// </summary>
        protected void txtComPer_TextChanged(object sender, EventArgs e)
        {
            CustomNumericRateTxtBox txtComPer = (CustomNumericRateTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtComPer.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtComPer.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_EXCSDUTY_RATE"] = txtComPer.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_EXCSDUTY_RATE", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores a typed gross value in BD_GROSS_AMT; with this column name, wf_Calculateamt keeps
        /// that gross instead of deriving it from quantity and rate. The sender here is a plain
        /// RadNumericTextBox rather than one of the custom boxes.
        /// </summary>
        protected void txtValue_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txtValue = (RadNumericTextBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtValue.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtValue.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_GROSS_AMT"] = txtValue.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_GROSS_AMT", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes BD_LOADCHRG and then recalculates on the general path, where gross is taken from
        /// the stored BD_GROSS_AMT instead of being derived.
        /// </summary>
        protected void txtloadChrg_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtloadChrg = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtloadChrg.Text))
                    {

                        GridEditableItem currentItem = (GridEditableItem)txtloadChrg.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_LOADCHRG"] = txtloadChrg.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_LOADCHRG", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Service charge goes to BD_SRVCCHRG, which wf_Calculateamt adds straight into the net;
        /// e.g. gross 1000 with service charge 15 and no other charges or tax gives net 1015.
        /// </summary>
        protected void txtSrvChrg_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtSrvChrg = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtSrvChrg.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtSrvChrg.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_SRVCCHRG"] = txtSrvChrg.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_SRVCCHRG", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Packing charge goes to BD_PACKCHRG and is added to the net in the same way as service
        /// and freight charges.
        /// </summary>
        protected void txtPkgChrg_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtPkgChrg = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtPkgChrg.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtPkgChrg.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_PACKCHRG"] = txtPkgChrg.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_PACKCHRG", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes BD_SPEXCSDUTY_AMT and recalculates on the general path, where gross comes from
        /// the stored BD_GROSS_AMT.
        /// </summary>
        protected void txtSpxDtyAmt_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtSpxDtyAmt = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtSpxDtyAmt.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtSpxDtyAmt.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_SPEXCSDUTY_AMT"] = txtSpxDtyAmt.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_SPEXCSDUTY_AMT", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Empty handler, so this event causes no change to the table or grid.
        /// </summary>
        protected void DOC_REF_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Stores the further-tax amount; wf_Calculateamt reads it back and adds it to the net only
        /// when the column name is BD_FURTAX_AMT, e.g. net 1070 plus 30 gives 1100 before sales
        /// tax.
        /// </summary>
        protected void txtFrtrAmt_TextChanged(object sender, EventArgs e)
        {

            CustomNumericAmountTxtBox txtFrtrAmt = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtFrtrAmt.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtFrtrAmt.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_FURTAX_AMT"] = txtFrtrAmt.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_FURTAX_AMT", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Stores a typed advance amount in BD_ADV_AMT; because it is now non-zero, wf_Calculateamt
        /// keeps it rather than deriving one from BD_ADV_RATE.
        /// </summary>
        protected void txtAdvAmt_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtAdvAmt = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtAdvAmt.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtAdvAmt.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_ADV_AMT"] = txtAdvAmt.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_ADV_AMT", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Freight goes to BD_FRGTCHRG and is added to the net, e.g. gross 1000 plus freight 20
        /// gives 1020 when there are no other charges or tax.
        /// </summary>
        protected void txtfrgtChrg_TextChanged(object sender, EventArgs e)
        {
            CustomNumericAmountTxtBox txtfrgtChrg = (CustomNumericAmountTxtBox)sender;
            DataTable dtTable = (DataTable)ViewState["CurrentTable"];
            try
            {
                if (dtTable != null)
                {
                    if (!string.IsNullOrEmpty(txtfrgtChrg.Text))
                    {
                        GridEditableItem currentItem = (GridEditableItem)txtfrgtChrg.NamingContainer;
                        index = currentItem.ItemIndex;
                        int newrowindex = index + 1;
                        DataRow[] Rows = dtTable.Select("lblRowNumber=" + newrowindex);
                        foreach (DataRow dr in Rows)
                        {
                            dr["BD_FRGTCHRG"] = txtfrgtChrg.Text;
                            dtTable.AcceptChanges();
                            dr.SetModified();
                            ViewState["CurrentTable"] = dtTable;
                        }
                        wf_Calculateamt("BD_FRGTCHRG", index, dtTable);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Recomputes every derived amount for the row at position index from that row's stored
        /// fields, using as_ColName to choose which derivations run, then writes the results to the
        /// grid and the table and returns gross. Blank or DBNull cells count as 0, because
        /// DBNull.ToString() returns an empty string.
        /// </summary>
        protected decimal wf_Calculateamt(string as_ColName, int index, DataTable dtTable)
        {
            string ls_type, ls_rule, ls_Vat, ls_rt, ls_modifyVatpostingbutton;
            decimal ld_igst_amt = 0, ld_exc_amt, ld_cst_amt, ld_grosstot, ld_grosstot1, ld_tottaxable = 0, ld_pvalue, ld_excise, ld_totamt, ld_totamt1,
                ld_exctotamt1, ld_frtchrg, ld_qty, ld_rate, ld_tradedisc, ld_discamt = 0;
            decimal ld_FurTax = 0, ld_Advamt, ld_Advpercent, ld_taxPer, ld_ServiceChrg, ld_Packing, ld_StaxParty, ld_state;

            // Preference flag: when it is "1", sales tax is added to the taxable amount as well as
            // to the net; any other value, including blank, which becomes "0", adds it to the net
            // only.
            ls_Vat = vchr.GetPrefPerm("06", "APBL", "0000000100");
            if (string.IsNullOrEmpty(ls_Vat))
            {
                ls_Vat = "0";
            }

            // Reads use Rows[index] by position while the final writes match lblRowNumber, so the
            // two refer to the same row only while row numbers run 1, 2, 3 in table order.
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_QTY_RECVD"].ToString()))
            { ld_qty = 0; }
            else
            {
                ld_qty = Convert.ToDecimal(dtTable.Rows[index]["BD_QTY_RECVD"]);
            }
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_RATE"].ToString()))
            { ld_rate = 0; }
            else
            {
                ld_rate = Convert.ToDecimal(dtTable.Rows[index]["BD_RATE"]);
            }
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_GROSS_AMT"].ToString()))
            { ld_grosstot = 0; }
            else
            {
                ld_grosstot = Convert.ToDecimal(dtTable.Rows[index]["BD_GROSS_AMT"]);
            }


            // A quantity change keeps the rate fixed when there is one: 4 at rate 25 gives gross
            // 100. With rate 0 and a positive quantity, gross stays as stored.
            if (as_ColName == "BD_QTY_RECVD")
            {
                if (ld_rate > 0)
                {
                    ld_grosstot = ld_qty * ld_rate;
                }
                else if (ld_qty > 0)
                { ld_rate = ld_grosstot / ld_qty; }
            }
            // A rate or product change always recomputes gross as quantity times rate, so a zero
            // quantity gives gross 0.
            if (as_ColName == "BD_RATE" || as_ColName == "BD_PRD_CODE")
            {
                ld_grosstot = ld_qty * ld_rate;
            }
            // When gross itself was typed, it is kept as entered.
            if (as_ColName == "BD_GROSS_AMT")
            {
                if (ld_qty > 0)
                { ld_rate = ld_grosstot / ld_qty; }
            }

            ld_grosstot1 = ld_grosstot;
            ld_totamt1 = ld_grosstot1;
            ls_type = dtTable.Rows[index]["BD_SALESTAX_TYPE"].ToString();
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_SALESTAX_RATE"].ToString()))
            { ld_taxPer = 0; }
            else
            {
                ld_taxPer = Convert.ToDecimal(dtTable.Rows[index]["BD_SALESTAX_RATE"]);
            }
            // Sales-tax type "0" treats the tax rate as a percentage, and only then does gross
            // become the taxable base used for excise and tax; for any other type, ld_tottaxable
            // is still 0 here, so the percentage excise below comes out 0.
            if (ls_type == "0")
            {
                ld_tottaxable = ld_grosstot1;
            }

            ld_totamt = ld_totamt1;
            ls_rule = dtTable.Rows[index]["BD_CED_RULE"].ToString();
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_EXCSDUTY_RATE"].ToString()))
            { ld_pvalue = 0; }
            else
            {
                ld_pvalue = Convert.ToDecimal(dtTable.Rows[index]["BD_EXCSDUTY_RATE"]);
            }
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_CED_UNITRATE"].ToString()))
            { ld_exc_amt = 0; }
            else
            {
                ld_exc_amt = Convert.ToDecimal(dtTable.Rows[index]["BD_CED_UNITRATE"]);
            }
            // There are two excise candidates: the per-unit rate times quantity, e.g. 3 x 10 = 30,
            // and a percentage of taxable, e.g. 5% of 1000 = 50.
            ld_exctotamt1 = ld_exc_amt * ld_qty;
            ld_cst_amt = ld_tottaxable * (ld_pvalue / 100);
            // BD_CED_RULE "1" takes the percentage, "2" the per-unit amount, and anything else,
            // including blank, the larger of the two, so 50 over 30 in the example.
            if (ls_rule == "1")
            {
                ld_excise = ld_cst_amt;
            }
            else if (ls_rule == "2")
            {
                ld_excise = ld_exctotamt1;
            }
            else
            {
                if (ld_cst_amt > ld_exctotamt1)
                {
                    ld_excise = ld_cst_amt;
                }
                else
                {
                    ld_excise = ld_exctotamt1;
                }
            }
            // Discount is worked out only when the discount rate is the changed column: type "0"
            // applies it as a percentage of gross, e.g. 2% of 1000 = 20, while any other type or a
            // non-positive rate leaves 0.
            if (as_ColName == "BD_DISC_RATE")
            {
                if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_DISC_TYPE"].ToString()))
                {
                    ls_rt = string.Empty;
                }
                else
                {
                    ls_rt = dtTable.Rows[index]["BD_DISC_TYPE"].ToString();
                }

                if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_DISC_RATE"].ToString()))
                { ld_tradedisc = 0; }
                else
                {
                    ld_tradedisc = Convert.ToDecimal(dtTable.Rows[index]["BD_DISC_RATE"]);
                }
                if (!string.IsNullOrEmpty(ls_rt) && ls_rt == "0" && ld_tradedisc > 0)
                {
                    ld_discamt = ld_grosstot * ld_tradedisc / 100;
                }
                else
                {
                    ld_discamt = 0;
                }
            }

            // Freight, service and packing are flat amounts read from the row, with blank counting
            // as 0.
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_FRGTCHRG"].ToString()))
            { ld_frtchrg = 0; }
            else
            { ld_frtchrg = Convert.ToDecimal(dtTable.Rows[index]["BD_FRGTCHRG"]); }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_SRVCCHRG"].ToString()))
            { ld_ServiceChrg = 0; }
            else
            { ld_ServiceChrg = Convert.ToDecimal(dtTable.Rows[index]["BD_SRVCCHRG"]); }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_PACKCHRG"].ToString()))
            { ld_Packing = 0; }
            else
            { ld_Packing = Convert.ToDecimal(dtTable.Rows[index]["BD_PACKCHRG"]); }

            // Net is built up as gross + excise + freight + packing + service - discount, then
            // further tax and sales tax. Example: gross 1000, excise 50, freight 20, no others,
            // sales tax 0 gives 1070.
            ld_totamt1 = ld_totamt1 + ld_excise + ld_frtchrg + ld_Packing + ld_ServiceChrg - ld_discamt;
            // For type "0" the rate is a percentage of the taxable base, e.g. 18% of 1000 = 180;
            // for any other type the rate cell itself is taken as the tax amount.
            if (ls_type == "0")
            {
                ld_igst_amt = ld_tottaxable * (ld_taxPer / 100);
            }
            else
            {
                ld_igst_amt = ld_taxPer;
            }

            // Further tax is read only when it is the changed column; for other columns ld_FurTax
            // keeps its initial 0.
            if (as_ColName == "BD_FURTAX_AMT")
            {
                if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_FURTAX_AMT"].ToString()))
                { ld_FurTax = 0; }
                else
                { ld_FurTax = Convert.ToDecimal(dtTable.Rows[index]["BD_FURTAX_AMT"]); }
            }
            ld_totamt1 += ld_FurTax;

            // From here on, the taxable amount is the running net, replacing the gross-based base
            // used for excise and tax above.
            ld_tottaxable = ld_totamt1;

            // Example: a running net of 1070 with tax 180 gives net 1250; with the flag set to "1"
            // taxable also becomes 1250, otherwise it stays 1070.
            if (ls_Vat == "1")
            {
                ld_tottaxable += ld_igst_amt;
                ld_totamt1 += ld_igst_amt;
            }
            else
            {
                ld_totamt1 += ld_igst_amt;
            }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_ADV_AMT"].ToString()))
            { ld_Advamt = 0; }
            else
            { ld_Advamt = Convert.ToDecimal(dtTable.Rows[index]["BD_ADV_AMT"]); }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_ADV_RATE"].ToString()))
            { ld_Advpercent = 0; }
            else
            { ld_Advpercent = Convert.ToDecimal(dtTable.Rows[index]["BD_ADV_RATE"]); }

            // A stored advance amount wins over the percentage except when the percentage itself
            // changed, which always recalculates from the net, e.g. 10% of 1070 gives 107. The
            // advance is shown but not subtracted from the net.
            if (ld_Advpercent > 0 && ld_Advamt == 0)
            {
                ld_Advamt = ld_totamt1 * (ld_Advpercent / 100);
            }
            // When the advance rate is the changed column, the advance is recomputed even if an
            // amount is already stored.
            if (as_ColName == "BD_ADV_RATE")
            {
                ld_Advamt = ld_totamt1 * (ld_Advpercent / 100);
            }

            // BD_STSP_AMT is subtracted from the net only when BD_STSP_TYPE or BD_STSP_RATE was
            // the changed column, e.g. 1250 less 50 gives 1200.
            if (as_ColName == "BD_STSP_TYPE" || as_ColName == "BD_STSP_RATE")
            {
                if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_STSP_AMT"].ToString()))
                { ld_state = 0; }
                else
                { ld_state = Convert.ToDecimal(dtTable.Rows[index]["BD_STSP_AMT"]); }

                ld_totamt1 -= ld_state;
            }
            // A second preference gates this deduction: only when it is "1" and BD_PRT_TYPE was
            // the changed column is BD_PRT_STAX_AMT subtracted from the net.
            ls_modifyVatpostingbutton = vchr.GetPrefPerm("06", "APBL", "0000000400");
            if (ls_modifyVatpostingbutton == "1")
            {
                if (as_ColName == "BD_PRT_TYPE")
                {
                    if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_PRT_STAX_AMT"].ToString()))
                    { ld_StaxParty = 0; }
                    else
                    { ld_StaxParty = Convert.ToDecimal(dtTable.Rows[index]["BD_PRT_STAX_AMT"]); }

                    ld_totamt1 -= ld_StaxParty;
                }
            }


            // Results go first into the edit controls of grid item index; the item template must
            // contain controls with these IDs, or the Text assignment throws.
            CustomNumericAmountTxtBox txtNetAmt = (CustomNumericAmountTxtBox)gv_Cheque.Items[index].FindControl("txtNetAmt");
            txtNetAmt.Text = ld_totamt1.ToString();
            CustomNumericAmountTxtBox txtTaxableAmt = (CustomNumericAmountTxtBox)gv_Cheque.Items[index].FindControl("txtTaxableAmt");
            txtTaxableAmt.Text = ld_tottaxable.ToString();
            CustomNumericAmountTxtBox txtFrtrAmt = (CustomNumericAmountTxtBox)gv_Cheque.Items[index].FindControl("txtFrtrAmt");
            txtFrtrAmt.Text = ld_FurTax.ToString();
            CustomNumericAmountTxtBox txtAdvAmt = (CustomNumericAmountTxtBox)gv_Cheque.Items[index].FindControl("txtAdvAmt");
            txtAdvAmt.Text = ld_Advamt.ToString();
            RadNumericTextBox txtValue = (RadNumericTextBox)gv_Cheque.Items[index].FindControl("txtValue");
            txtValue.Text = ld_grosstot.ToString();
            RadNumericTextBox txtDiscAmt = (RadNumericTextBox)gv_Cheque.Items[index].FindControl("txtDiscAmt");
            txtDiscAmt.Text = ld_discamt.ToString();
            // Converts back to the 1-based lblRowNumber to find the table row.
            int i = index + 1;


            // The control texts, not the decimals, are copied into the table, so the table and the
            // grid hold the same strings.
            foreach (System.Data.DataRow theRow in dtTable.Select("lblRowNumber=" + i))
            {
                theRow["BD_NET_AMT"] = txtNetAmt.Text;
                theRow["BD_TAXABLE_AMT"] = txtTaxableAmt.Text;
                theRow["BD_FURTAX_AMT"] = txtFrtrAmt.Text;
                theRow["BD_ADV_AMT"] = txtAdvAmt.Text;
                theRow["BD_GROSS_AMT"] = txtValue.Text;
                theRow["BD_DISC_AMT"] = txtDiscAmt.Text;

                // Uses the same commit-then-mark order as the handlers, leaving this row as the
                // only one marked Modified.
                dtTable.AcceptChanges();

                theRow.SetModified();

                ViewState["CurrentTable"] = dtTable;

                // Rebinding rebuilds the grid items from the saved table, so the values shown come
                // from the row just written; this happens once for each matched row.
                gv_Cheque.DataSource = dtTable;

                gv_Cheque.DataBind();
            }

            // Only gross is returned; the handlers in this file discard it.
            return ld_grosstot;
        }
    }
}
