/*
 * Fills the installation-parameter form from the stored parameter row and can switch the whole
 * form to read-only. Each tab method reads the first row of the first table of the master
 * parameters afresh and copies its columns into that tab's controls. Drop-down lists are set
 * through SelectValue, so a stored value the list lacks leaves the selection as it was. Whole
 * drops the decimals from numeric columns so they match list items and text boxes.
 * AcCodeTabFourVal fills the level sizes before ACCMaskCode builds the account format, which reads
 * those sizes together with the current level count, mask character and separator selections.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class InstallationParameters : System.Web.UI.Page
    {
        #region Disable
        /// <summary>
        /// Makes the whole form read-only, the counterpart of EnableFields.
        /// </summary>
        public void DisableFields()
        {
            // Only Enabled is cleared; values stay as loaded, and controls not named below, such
            // as the computed AccFormat box, keep their state.
            GLIntegrationCB.Enabled = false;
            UserNoText.Enabled = false;
            MCurrcb.Enabled = false;
            BaseText.Enabled = false;
            PartyNameText.Enabled = false;
            DataTransferCB.Enabled = false;
            SiteDD.Enabled = false;
            Cstcntrtext.Enabled = false;
            EncryptPswd.Enabled = false;
            PwdMinTB.Enabled = false;
            CstcntrNameTB.Enabled = false;
            GeneralDD.Enabled = false;
            QuantityDD.Enabled = false;
            ProductRateDD.Enabled = false;
            FCRateDD.Enabled = false;
            LedgerCB.Enabled = false;
            ARecvCB.Enabled = false;
            FAssetsCB.Enabled = false;
            APayableCB.Enabled = false;
            ROPSCB.Enabled = false;
            InventoryCB.Enabled = false;
            SalesCB.Enabled = false;
            PurchaseCB.Enabled = false;
            RestictedRB.Enabled = false;
            CodeTypeDD.Enabled = false;
            LvlDD.Enabled = false;
            CodeMaskTB.Enabled = false;
            SeparatorTB.Enabled = false;
            BudgetLvlDD.Enabled = false;
            ChqPayCB.Enabled = false;
            ProChalanCB.Enabled = false;
            ReceivableCB.Enabled = false;
            PaybleCB.Enabled = false;
            ReceiptCB.Enabled = false;
            FReportCB.Enabled = false;
            NoCurrDD.Enabled = false;
            VchrPrintCB.Enabled = false;
            SysAlrtCB.Enabled = false;
            WTHcb.Enabled = false;
            QuantityCB.Enabled = false;
            PartyCB.Enabled = false;
            CostWiseCB.Enabled = false;
            SiteVchrTypeCodeCB.Enabled = false;
            FCVchrCB.Enabled = false;
            Ref1CB.Enabled = false;
            Ref2CB.Enabled = false;
            Ref3CB.Enabled = false;
            CCTypedd.Enabled = false;
            Leveldd.Enabled = false;
            MaskTb.Enabled = false;
            SeparTb.Enabled = false;
            // The s and Lvl boxes are the cost centre levels that LevelTextboxSHow shows or hides
            // by count; disabling them here does not change whether they are visible.
            s1Tb.Enabled = false;
            Lvl1Tb.Enabled = false;
            s2Tb.Enabled = false;
            Lvl2Tb.Enabled = false;
            s3Tb.Enabled = false;
            Lvl3Tb.Enabled = false;
            s4Tb.Enabled = false;
            Lvl4Tb.Enabled = false;
            s5Tb.Enabled = false;
            Lvl5Tb.Enabled = false;
            s6Tb.Enabled = false;
            Lvl6Tb.Enabled = false;
            s7Tb.Enabled = false;
            Lvl7Tb.Enabled = false;
            s8Tb.Enabled = false;
            Lvl8Tb.Enabled = false;
            s9Tb.Enabled = false;
            Lvl9Tb.Enabled = false;
            s10Tb.Enabled = false;
            Lvl10Tb.Enabled = false;
            CFormatTb.Enabled = false;
            // AS1Tb to AS20Tb are the twenty account level sizes that AccountLevelSizes returns
            // and ACCMaskCode reads.
            AS1Tb.Enabled = false;
            AS2Tb.Enabled = false;
            AS3Tb.Enabled = false;
            AS4Tb.Enabled = false;
            AS5Tb.Enabled = false;
            AS6Tb.Enabled = false;
            AS7Tb.Enabled = false;
            AS8Tb.Enabled = false;
            AS9Tb.Enabled = false;
            AS10Tb.Enabled = false;
            AS11Tb.Enabled = false;
            AS12Tb.Enabled = false;
            AS13Tb.Enabled = false;
            AS14Tb.Enabled = false;
            AS15Tb.Enabled = false;
            AS16Tb.Enabled = false;
            AS17Tb.Enabled = false;
            AS18Tb.Enabled = false;
            AS19Tb.Enabled = false;
            AS20Tb.Enabled = false;
            FCodeMask.Enabled = false;
            DepLvlDD.Enabled = false;
            DecDD.Enabled = false;
            DecDeprRateDD.Enabled = false;
            SuppMaskTB.Enabled = false;
            ReportingLvlDD.Enabled = false;
            BarCode.Enabled = false;
            Lvl1.Enabled = false;
            Lvl2.Enabled = false;
            Lvl3.Enabled = false;
            Lvl4.Enabled = false;
            Lvl5.Enabled = false;
            AssetTag.Enabled = false;
            AnalysisDD1.Enabled = false;
            AnalysisDD2.Enabled = false;
            AnalysisDD3.Enabled = false;
            AnalysisDD4.Enabled = false;
            AnalysisDD5.Enabled = false;
            Ana1.Enabled = false;
            Ana2.Enabled = false;
            Ana3.Enabled = false;
            Ana4.Enabled = false;
            Ana5.Enabled = false;
            AnaMsk1.Enabled = false;
            AnaMsk2.Enabled = false;
            AnaMsk3.Enabled = false;
            AnaMsk4.Enabled = false;
            AnaMsk5.Enabled = false;
            SupCMaskTb.Enabled = false;
            BankCMaskTb.Enabled = false;
            SaleCMaskTb.Enabled = false;
            LinkDD.Enabled = false;
            PostDateChqCB.Enabled = false;
            SCMBillCB.Enabled = false;
            CstCodeMsk.Enabled = false;
            BnkCodeMsk.Enabled = false;
            SalesmanCDMsk.Enabled = false;
            ddlLnkWith.Enabled = false;
            PstDTCheq.Enabled = false;
            SCMVendor.Enabled = false;
        }
        #endregion

        #region Tab values
        /// <summary>
        /// Account code tab: the size of each of the twenty levels and the resulting format.
        /// </summary>
        public void AcCodeTabFourVal()
        {
            try
            {
                // The parameters are fetched again on every tab call. If the table has no rows,
                // Rows[0] throws and the catch handles it, leaving this tab's controls as they
                // were.
                DataRow row = ((DataSet)_bl.GetParameters().GetMaster()).Tables[0].Rows[0];
                TextBox[] sizes = AccountLevelSizes();
                // Index i maps to level i+1: sizes[0] is AS1Tb and receives PAR_LVL1_SIZE, so a
                // stored 3.00 shows as "3".
                for (int i = 0; i < sizes.Length; i++)
                {
                    sizes[i].Text = Whole(row["PAR_LVL" + (i + 1) + "_SIZE"]);
                    ((TextBox)AccCodePageView.FindControl("ALvl" + (i + 1) + "Tb")).Text = "Level " + (i + 1);
                }
                // This must follow the loop, because the format is computed from the size texts
                // just written. LvlDD is not set here, so its current selection decides how many
                // levels count.
                AccFormat.Text = ACCMaskCode();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                // The failure is logged and also shown to the user, together with imgerror.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Fixed asset tab: code mask, ledger integration, depreciation level, decimals and the
        /// reporting level names.
        /// </summary>
        public void FixedAssetTabFiveVal()
        {
            try
            {
                DataRow row = ((DataSet)_bl.GetParameters().GetMaster()).Tables[0].Rows[0];
                FCodeMask.Text = row["PAR_FA_EDIT_MASK"].ToString();
                // Only the text "1" checks the box; null or any other value leaves it unchecked.
                GLIntegrationCB.Checked = row["PAR_FA_GL_INTEG"].ToString() == "1";
                // Whole turns a stored 2.00 into "2" so it can match an item value. A value with
                // no matching item keeps the previous selection.
                SelectValue(DepLvlDD, Whole(row["PAR_FA_TX_DEPR_LVL"]));
                SelectValue(DecDD, Whole(row["PAR_NO_OF_DEC_FA"]));
                SelectValue(DecDeprRateDD, Whole(row["PAR_NO_OF_DEC_RATE_FA"]));
                SuppMaskTB.Text = row["PAR_SUPP_EDT_MSK_PK"].ToString();
                SelectValue(ReportingLvlDD, Whole(row["PAR_FA_NO_OF_RPTLVL"]));
                Lvl1.Text = row["PAR_FA_RPT_LVL1DSC"].ToString();
                Lvl2.Text = row["PAR_FA_RPT_LVL2DSC"].ToString();
                Lvl3.Text = row["PAR_FA_RPT_LVL3DSC"].ToString();
                Lvl4.Text = row["PAR_FA_RPT_LVL4DSC"].ToString();
                Lvl5.Text = row["PAR_FA_RPT_LVL5DSC"].ToString();
                AssetTag.Text = row["PAR_ASSET_TAG_MASK"].ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Analysis tab: for each of the five analysis codes whether it is used, its name and mask.
        /// </summary>
        public void AnalysisTabSixVal()
        {
            try
            {
                DataRow row = ((DataSet)_bl.GetParameters().GetMaster()).Tables[0].Rows[0];
                // These three arrays are parallel: index i holds the used-flag list, name box and
                // mask box of analysis i+1, which are filled from the PAR_ISANALYSIS, PAR_ANALYSIS
                // and PAR_ANALYSIS _MSK columns with that number.
                DropDownList[] used = { AnalysisDD1, AnalysisDD2, AnalysisDD3, AnalysisDD4, AnalysisDD5 };
                TextBox[] names = { Ana1, Ana2, Ana3, Ana4, Ana5 };
                TextBox[] masks = { AnaMsk1, AnaMsk2, AnaMsk3, AnaMsk4, AnaMsk5 };
                for (int i = 0; i < used.Length; i++)
                {
                    // The flag is passed as stored text, without Whole, so it must match an item
                    // value exactly.
                    SelectValue(used[i], row["PAR_ISANALYSIS" + (i + 1)].ToString());
                    names[i].Text = row["PAR_ANALYSIS" + (i + 1)].ToString();
                    masks[i].Text = row["PAR_ANALYSIS" + (i + 1) + "_MSK"].ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Payables tab: code masks, ledger integration and link, post-dated cheques and vendor bills.
        /// </summary>
        public void AccountPayableTabValues()
        {
            try
            {
                DataRow row = ((DataSet)_bl.GetParameters().GetMaster()).Tables[0].Rows[0];
                SupCMaskTb.Text = row["PAR_CUSTSUP_MSK_ACP"].ToString();
                BankCMaskTb.Text = row["PAR_BANK_EDT_MSK_ACP"].ToString();
                SaleCMaskTb.Text = row["PAR_SM_EDT_MSK_PK"].ToString();
                // Payables columns end in _ACP and receivables columns in _ACR; the two tab
                // methods otherwise follow the same pattern.
                SelectValue(GLIntDD, row["PAR_GLINTEG_ACP"].ToString());
                SelectValue(LinkDD, row["PAR_LINKWITH_ACP"].ToString());
                PostDateChqCB.Checked = row["PAR_POSTDT_ACP"].ToString() == "1";
                // PAR_SCM_VNDRBILL carries no payables suffix. AccountReceivableTabValues reads
                // the same column into SCMVendor, so both boxes show one stored value.
                SCMBillCB.Checked = row["PAR_SCM_VNDRBILL"].ToString() == "1";
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Receivables tab: code masks, ledger integration and link, post-dated cheques and vendor bills.
        /// </summary>
        public void AccountReceivableTabValues()
        {
            try
            {
                DataRow row = ((DataSet)_bl.GetParameters().GetMaster()).Tables[0].Rows[0];
                CstCodeMsk.Text = row["PAR_CUSTSUP_MSK_ACR"].ToString();
                BnkCodeMsk.Text = row["PAR_BANK_EDT_MSK_ACR"].ToString();
                SalesmanCDMsk.Text = row["PAR_PRD_EDT_MSK_ACR"].ToString();
                SelectValue(ddlGLInt, row["PAR_GLINTEG_ACR"].ToString());
                SelectValue(ddlLnkWith, row["PAR_LINKWITH_ACR"].ToString());
                PstDTCheq.Checked = row["PAR_POSTDT_ACR"].ToString() == "1";
                SCMVendor.Checked = row["PAR_SCM_VNDRBILL"].ToString() == "1";
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Levels
        /// <summary>
        /// Shows the size and name boxes of the first <paramref name="levels"/> cost centre levels
        /// and hides the rest.
        /// </summary>
        public void LevelTextboxSHow(string levels)
        {
            int count;
            // A blank or non-numeric value leaves count at 0, which hides all ten levels. A count
            // above 10 shows all ten.
            int.TryParse(levels, out count);
            for (int i = 1; i <= 10; i++)
            {
                bool shown = i <= count;
                // The controls are looked up by their names (Labl, s…Tb, Lvl…Tb plus the level
                // number) under CostCentrePageView, so renaming them in markup breaks this lookup.
                CostCentrePageView.FindControl("Labl" + i).Visible = shown;
                CostCentrePageView.FindControl("s" + i + "Tb").Visible = shown;
                CostCentrePageView.FindControl("Lvl" + i + "Tb").Visible = shown;
            }
        }

        /// <summary>
        /// The account code format: for each level up to the number of levels, its size in mask
        /// characters, the levels joined by the separator. For example 2, 2 and 3 with "#" and
        /// "-" give "##-##-###".
        /// </summary>
        public string ACCMaskCode()
        {
            // The builder is declared outside the try, so whatever was built before an exception
            // is still returned.
            StringBuilder mask = new StringBuilder();
            try
            {
                int levels;
                // An unparsable level count gives 0, and the loop below then produces an empty
                // format.
                int.TryParse(LvlDD.SelectedValue, out levels);
                TextBox[] sizes = AccountLevelSizes();
                // The second bound stops the loop at the twenty size boxes even if LvlDD offers a
                // larger count.
                for (int i = 0; i < levels && i < sizes.Length; i++)
                {
                    decimal size;
                    decimal.TryParse(sizes[i].Text, out size);
                    // A level whose size is blank, non-numeric or not positive is skipped and gets
                    // no separator, so sizes 2, 0 and 3 give "##-###".
                    if (size <= 0) continue;
                    // The separator goes only between appended levels, never before the first.
                    if (mask.Length > 0) mask.Append(SeparatorTB.SelectedValue);
                    // Only the first character of the selected mask value is repeated, and the
                    // cast cuts a size such as 2.7 down to 2. An empty selected value makes the
                    // index throw, and the catch then returns the levels built so far.
                    mask.Append(CodeMaskTB.SelectedValue[0], (int)size);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; nothing is shown here, and callers receive the partial
                // or empty text.
                ErrorLogger.AddError(ex);
            }
            return mask.ToString();
        }

        private TextBox[] AccountLevelSizes()
        {
            // The order fixes the level numbers: position i is level i+1 in both AcCodeTabFourVal
            // and ACCMaskCode.
            return new TextBox[] { AS1Tb, AS2Tb, AS3Tb, AS4Tb, AS5Tb, AS6Tb, AS7Tb, AS8Tb, AS9Tb, AS10Tb,
                AS11Tb, AS12Tb, AS13Tb, AS14Tb, AS15Tb, AS16Tb, AS17Tb, AS18Tb, AS19Tb, AS20Tb };
        }

        /// <summary>
        /// Selects the item with the value, when the list has one.
        /// </summary>
        private static void SelectValue(DropDownList list, string value)
        {
            // The check avoids the exception that DropDownList.SelectedValue throws for a value
            // none of its items has; in that case the current selection stays.
            if (list.Items.FindByValue(value) != null)
                list.SelectedValue = value;
        }

        /// <summary>
        /// A stored number as a whole number's text ("2.00" gives "2"); other text as it is.
        /// </summary>
        private static string Whole(object value)
        {
            decimal number;
            // Null becomes an empty string through Convert.ToString and fails to parse, so it
            // comes back empty. Truncate cuts toward zero, so "2.99" gives "2" and "-1.5" gives
            // "-1". Parsing uses the current culture.
            return decimal.TryParse(Convert.ToString(value), out number) ? decimal.Truncate(number).ToString() : Convert.ToString(value);
        }
        #endregion
    }
}
