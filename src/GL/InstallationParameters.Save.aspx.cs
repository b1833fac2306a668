/*
 * Saves the installation parameters entered on the InstallationParameters page. The save handler
 * first calls Validations(). Only if that returns true does it copy the form controls into one
 * GL_PARAMETERS object: check boxes become "1"/"0" flags, numeric inputs are parsed with Convert,
 * and account and cost-centre level sizes are filled according to the chosen level counts. The
 * object is wrapped in an Envelope as its master record and passed to Para_BL.Update. A return of
 * exactly 1 shows a success message, refreshes the copy held in Session["Parameter_BL"] and
 * disables the toolbar's undo, save and edit buttons, while any exception is logged and its
 * message shown instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using iSherp_Core;
using GLDataLayer;
using System.Net.Sockets;
using System.Web.Security;
using GLSetup;

namespace alroRex.GL
{
    public partial class InstallationParameters : System.Web.UI.Page
    {
      
        /// <summary>
        /// Handles the page's save action. The whole body sits in one try block, and Para_BL.Update
        /// is reached only after every assignment below has run. A conversion failure in any of
        /// those assignments therefore leaves the method before anything is passed to Update, and
        /// the user sees the exception text instead.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            // The try begins before the two objects are created, so a failure while constructing
            // Envelope or GL_PARAMETERS is also caught, logged and shown on the page rather than
            // escaping the handler.
            try
            {
                // The envelope is created before validation runs. When validation fails it is
                // never filled and never sent, so creating it costs nothing beyond the allocation.
                iSherp_Core.IEnvelope Envelope = new iSherp_Core.Envelope();
                // Holds every value read from the form. It is built whether or not validation
                // passes. Any property that no branch below assigns keeps whatever value the
                // GL_PARAMETERS constructor gives it, which matters for the level-size fields that
                // only some level counts fill.
                iSherp_Core.Schema_Classes.GL_PARAMETERS Parameters = new iSherp_Core.Schema_Classes.GL_PARAMETERS();

                    // Validations() gates the whole save. When it returns false, none of the
                    // controls are read, Update is not called, result stays 0, and this method
                    // itself shows no message.
                    bool flag = Validations();



                    // Zero is the starting value and changes only through the return of
                    // Para_BL.Update. It stays 0 when validation fails, and the success branch
                    // further down requires exactly 1. Any other return from Update therefore ends
                    // the method just as a failed validation does, with no message from this
                    // method.
                    int result = 0;
                    // Everything up to and including the Update call lives inside this branch.
                    // With flag false, control jumps straight to the result check, which fails
                    // because result is still 0.
                    if (flag)
                    {

                        // The decimal-place settings come from drop-down SelectedValue strings.
                        // Convert.ToDecimal parses them with the current culture and throws
                        // FormatException on an empty or non-numeric value, which the catch at the
                        // bottom turns into an on-page error message.
                        Parameters.PAR_NO_OF_DEC = Convert.ToDecimal(GeneralDD.SelectedValue);
                        Parameters.PAR_NO_OF_DEC_QTY = Convert.ToDecimal(QuantityDD.SelectedValue);
                        Parameters.PAR_NO_OF_DEC_RATE = Convert.ToDecimal(ProductRateDD.SelectedValue);
                        Parameters.PAR_NO_OF_DEC_FC = Convert.ToDecimal(FCRateDD.SelectedValue);
                        // Unlike its neighbours, the user count is read from a free-text box, so
                        // whatever was typed reaches Convert.ToDecimal directly. For example, "10"
                        // becomes 10, while "ten" or an empty box throws here and aborts the save.
                        Parameters.PAR_NO_OF_USERS = Convert.ToDecimal(UserNoText.Text);
                        // The site count comes from a drop-down, so it can only be one of the
                        // list's item values, unlike the typed user count just above.
                        Parameters.PAR_NO_OF_SITES = Convert.ToDecimal(SiteDD.SelectedValue);
                        // The currency code, party name and cost-centre code are stored exactly as
                        // typed, with no trimming, case change or length check in this method.
                        Parameters.PAR_BASE_CURR_CODE = BaseText.Text;
                        Parameters.PAR_PARTYNAME = PartyNameText.Text;
                        Parameters.PAR_COSTCNTR = Cstcntrtext.Text;
                        // The minimum password length is parsed from a text box the same way as
                        // the user count, so non-numeric or empty entry follows the same
                        // FormatException path to the catch.
                        Parameters.PAR_PWDMIN_LEN = Convert.ToDecimal(PwdMinTB.Text);
                        Parameters.PAR_COSTCNTNAME = CstcntrNameTB.Text;
                        // Each check box from here on is stored as the string "1" when checked and
                        // "0" when not. The flags are strings rather than booleans, so code
                        // reading them back must compare against these exact characters.
                        if (MCurrcb.Checked)
                        {
                            Parameters.PAR_MULTI_CURR_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_MULTI_CURR_TAG = "0";
                        }
                        // Check boxes are read only through Checked. Nothing here tests whether a
                        // box is enabled or visible, so its current state is saved either way.
                        if (DataTransferCB.Checked)
                        {
                            Parameters.PAR_ISDATATRANS = "1";
                        }
                        else
                        {
                            Parameters.PAR_ISDATATRANS = "0";
                        }
                        if (EncryptPswd.Checked)
                        {
                            Parameters.PAR_PWD = "1";
                        }
                        else
                        {
                            Parameters.PAR_PWD = "0";
                        }
                        // The restricted setting is taken from the radio-button list by position,
                        // not by value. Index 1 gives "1"; index 0, or -1 when nothing is
                        // selected, gives "0". Reordering the list items in the markup would
                        // change what is saved.
                        if (RestictedRB.SelectedIndex == 1)
                        {
                            Parameters.PAR_SHOWRESTRICTED = "1";
                        }
                        else
                        {
                            Parameters.PAR_SHOWRESTRICTED = "0";
                        }
                        // The flags from LedgerCB through APayableCB follow the same "1"/"0" rule,
                        // one check box per property, and none of them depends on another.
                        if (LedgerCB.Checked)
                        {
                            Parameters.PAR_GLINSTALLED = "1";
                        }
                        else
                        {
                            Parameters.PAR_GLINSTALLED = "0";
                        }
                        if (FAssetsCB.Checked)
                        {
                            Parameters.PAR_FAINSTALLED = "1";
                        }
                        else
                        {
                            Parameters.PAR_FAINSTALLED = "0";
                        }
                        if (ROPSCB.Checked)
                        {
                            Parameters.PAR_ROPSINSTALLED = "1";
                        }
                        else
                        {
                            Parameters.PAR_ROPSINSTALLED = "0";
                        }
                        if (ARecvCB.Checked)
                        {
                            Parameters.PAR_ACRINSTALLED = "1";
                        }
                        else
                        {
                            Parameters.PAR_ACRINSTALLED = "0";
                        }
                        if (APayableCB.Checked)
                        {
                            Parameters.PAR_ACPINSTALLED = "1";
                        }
                        else
                        {
                            Parameters.PAR_ACPINSTALLED = "0";
                        }
                        // This mapping is inverted. A drop-down value of "0" is saved as "1", and
                        // every other value, including an empty selection, is saved as "0". For
                        // example, picking the item whose value is "1" stores PAR_ACC_CODE_TYPE =
                        // "0".
                        if (CodeTypeDD.SelectedValue == "0")
                        {
                            Parameters.PAR_ACC_CODE_TYPE = "1";
                        }
                        else
                        {
                            Parameters.PAR_ACC_CODE_TYPE = "0";
                        }
                        // The account level count is parsed here with Convert.ToInt16 and read
                        // again as a string for the level-size chain below. A non-numeric value
                        // throws here first, before any level size is touched, and a value outside
                        // the Int16 range throws OverflowException.
                        Parameters.PAR_NO_OF_LVL = Convert.ToInt16(LvlDD.SelectedValue);
                        // The account edit mask and level separator are taken as the selected list
                        // values and copied unchanged.
                        Parameters.PAR_ACC_EDIT_MASK = CodeMaskTB.SelectedValue;
                        Parameters.PAR_LEVELSEPARATOR = SeparatorTB.SelectedValue;
                        // BudgetLvlDD is read through Text instead of SelectedValue. On an ASP.NET
                        // list control, Text returns the selected value, so this parses the same
                        // string to Int16.
                        Parameters.PAR_BGT_ENTRY_LVL = Convert.ToInt16(BudgetLvlDD.Text);
                        Parameters.PAR_NO_OF_REP_CURR = Convert.ToInt16(NoCurrDD.SelectedValue);
                        // These two settings and the three reference names are plain strings
                        // copied from text boxes. They are not parsed, so any content is accepted
                        // at this point.
                        Parameters.PAR_CPVAVAILABLE = AllowPayBillTB.Text;
                        Parameters.PAR_CEDCALC = CalcTB.Text;
                        Parameters.PAR_REFNAME1 = Ref1TB.Text;
                        Parameters.PAR_REFNAME2 = Ref2TB.Text;
                        Parameters.PAR_REFNAME3 = Ref3TB.Text;

                        // Each block in this group writes its own property, and no property is
                        // assigned twice between here and the Ref3CB block, so the order of these
                        // blocks does not change the result.
                        if (ChqPayCB.Checked)
                        {
                            Parameters.PAR_CHQ_SYS_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_CHQ_SYS_TAG = "0";
                        }
                        if (PaybleCB.Checked)
                        {
                            Parameters.PAR_PYBL_SYS_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_PYBL_SYS_TAG = "0";
                        }
                        if (ProChalanCB.Checked)
                        {
                            Parameters.PAR_PCHALAN_SYS_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_PCHALAN_SYS_TAG = "0";
                        }
                        if (ReceiptCB.Checked)
                        {
                            Parameters.PAR_REC_SYS_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_REC_SYS_TAG = "0";
                        }
                        if (ReceivableCB.Checked)
                        {
                            Parameters.PAR_RECVB_SYS_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_RECVB_SYS_TAG = "0";
                        }
                        if (FReportCB.Checked)
                        {
                            Parameters.PAR_FINANRPTS = "1";
                        }
                        else
                        {
                            Parameters.PAR_FINANRPTS = "0";
                        }
                        if (WTHcb.Checked)
                        {
                            Parameters.PAR_WH_TAX_TAG = "1";
                        }
                        else
                        {
                            Parameters.PAR_WH_TAX_TAG = "0";
                        }
                        if (QuantityCB.Checked)
                        {
                            Parameters.PAR_QUANTITY = "1";
                        }
                        else
                        {
                            Parameters.PAR_QUANTITY = "0";
                        }
                        
                        if (VchrPrintCB.Checked)
                        {
                            Parameters.PAR_VCHRPRN_CST = "1";
                        }
                        else
                        {
                            Parameters.PAR_VCHRPRN_CST = "0";
                        }
                        if (SysAlrtCB.Checked)
                        {
                            Parameters.PAR_SYS_ALERT = "1";
                        }
                        else
                        {
                            Parameters.PAR_SYS_ALERT = "0";
                        }
                        if (PartyCB.Checked)
                        {
                            Parameters.PAR_PARTY = "1";
                        }
                        else
                        {
                            Parameters.PAR_PARTY = "0";
                        }
                        if (CostWiseCB.Checked)
                        {
                            Parameters.PAR_GENCCTRANS = "1";
                        }
                        else
                        {
                            Parameters.PAR_GENCCTRANS = "0";
                        }
                        if (SiteVchrTypeCodeCB.Checked)
                        {
                            Parameters.PAR_VCHRTYPECODE = "1";
                        }
                        else
                        {
                            Parameters.PAR_VCHRTYPECODE = "0";
                        }
                        if (FCVchrCB.Checked)
                        {
                            Parameters.PAR_CCW_FC = "1";
                        }
                        else
                        {
                            Parameters.PAR_CCW_FC = "0";
                        }
                        // Ref1CB to Ref3CB set PAR_REF1 to PAR_REF3. These are separate from
                        // PAR_REFNAME1 to PAR_REFNAME3, which were taken from Ref1TB to Ref3TB
                        // above, so a reference name is saved even when its check box is clear.
                        if (Ref1CB.Checked)
                        {
                            Parameters.PAR_REF1 = "1";
                        }
                        else
                        {
                            Parameters.PAR_REF1 = "0";
                        }
                        if (Ref2CB.Checked)
                        {
                            Parameters.PAR_REF2 = "1";
                        }
                        else
                        {
                            Parameters.PAR_REF2 = "0";
                        }
                        if (Ref3CB.Checked)
                        {
                            Parameters.PAR_REF3 = "1";
                        }
                        else
                        {
                            Parameters.PAR_REF3 = "0";
                        }

                        //Fixed Assets
                        Parameters.PAR_FA_EDIT_MASK = FCodeMask.Text;
                        // The numeric fixed-asset settings are drop-down values parsed to decimal,
                        // while the masks beside them are copied as text. Lvl1 to Lvl5 are all
                        // saved regardless of ReportingLvlDD, unlike the level sizes further down,
                        // which depend on the selected count.
                        Parameters.PAR_FA_TX_DEPR_LVL = Convert.ToDecimal(DepLvlDD.SelectedValue);
                        Parameters.PAR_NO_OF_DEC_FA = Convert.ToDecimal(DecDD.SelectedValue);
                        Parameters.PAR_NO_OF_DEC_RATE_FA = Convert.ToDecimal(DecDeprRateDD.SelectedValue);
                        // The supplier mask and AssetTag text are saved exactly as typed. No
                        // format check on them happens in this method.
                        Parameters.PAR_SUPP_EDT_MSK_PK = SuppMaskTB.Text;
                        Parameters.PAR_FA_NO_OF_RPTLVL = Convert.ToDecimal(ReportingLvlDD.SelectedValue);
                        Parameters.PAR_FA_RPT_LVL1DSC = Lvl1.Text;
                        Parameters.PAR_FA_RPT_LVL2DSC = Lvl2.Text;
                        Parameters.PAR_FA_RPT_LVL3DSC = Lvl3.Text;
                        Parameters.PAR_FA_RPT_LVL4DSC = Lvl4.Text;
                        Parameters.PAR_FA_RPT_LVL5DSC = Lvl5.Text;
                        Parameters.PAR_ASSET_TAG_MASK = AssetTag.Text;

                        //Analysis

                        Parameters.PAR_ISANALYSIS1 = AnalysisDD1.SelectedValue;
                        // The analysis slots are saved as three parallel sets: the selected value
                        // from AnalysisDD1 to AnalysisDD5, the text from Ana1 to Ana5, and the
                        // mask from AnaMsk1 to AnaMsk5. None is parsed, and all five slots are
                        // written whatever their values.
                        Parameters.PAR_ISANALYSIS2 = AnalysisDD2.SelectedValue;
                        Parameters.PAR_ISANALYSIS3 = AnalysisDD3.SelectedValue;
                        Parameters.PAR_ISANALYSIS4 = AnalysisDD4.SelectedValue;
                        Parameters.PAR_ISANALYSIS5 = AnalysisDD5.SelectedValue;
                        Parameters.PAR_ANALYSIS1 = Ana1.Text;
                        Parameters.PAR_ANALYSIS2 = Ana2.Text;
                        Parameters.PAR_ANALYSIS3 = Ana3.Text;
                        Parameters.PAR_ANALYSIS4 = Ana4.Text;
                        Parameters.PAR_ANALYSIS5 = Ana5.Text;
                        Parameters.PAR_ANALYSIS1_MSK = AnaMsk1.Text;
                        Parameters.PAR_ANALYSIS2_MSK = AnaMsk2.Text;
                        Parameters.PAR_ANALYSIS3_MSK = AnaMsk3.Text;
                        Parameters.PAR_ANALYSIS4_MSK = AnaMsk4.Text;
                        Parameters.PAR_ANALYSIS5_MSK = AnaMsk5.Text;

                        //Link

                        Parameters.PAR_CUSTSUP_MSK_ACP = SupCMaskTb.Text;
                        Parameters.PAR_CUSTSUP_MSK_ACR = CstCodeMsk.Text;
                        Parameters.PAR_BANK_EDT_MSK_ACP = BankCMaskTb.Text;
                        Parameters.PAR_BANK_EDT_MSK_ACR = BnkCodeMsk.Text;
                        Parameters.PAR_SM_EDT_MSK_PK = SaleCMaskTb.Text;
                        Parameters.PAR_PRD_EDT_MSK_ACR = SalesmanCDMsk.Text;
                        // Each ACP/ACR pair takes its values from two separate controls with
                        // different naming styles, for example GLIntDD for PAR_GLINTEG_ACP and
                        // ddlGLInt for PAR_GLINTEG_ACR. Swapping the controls would write one
                        // side's setting into the other.
                        Parameters.PAR_GLINTEG_ACP = GLIntDD.SelectedValue;
                        Parameters.PAR_GLINTEG_ACR = ddlGLInt.SelectedValue;
                        Parameters.PAR_LINKWITH_ACP = LinkDD.SelectedValue;
                        Parameters.PAR_LINKWITH_ACR = ddlLnkWith.SelectedValue;
                        // PostDateChqCB feeds the ACP post-dated flag with the usual "1"/"0" rule.
                        if (PostDateChqCB.Checked)
                        {
                            Parameters.PAR_POSTDT_ACP = "1";
                        }
                        else
                        {
                            Parameters.PAR_POSTDT_ACP = "0";
                        }
                        if (PstDTCheq.Checked)
                        {
                            Parameters.PAR_POSTDT_ACR = "1";
                        }
                        else
                        {
                            Parameters.PAR_POSTDT_ACR = "0";
                        }
                        if (SCMBillCB.Checked)
                        {
                            Parameters.PAR_SCM_VNDRBILL = "1";
                        }
                        else
                        {
                            Parameters.PAR_SCM_VNDRBILL = "0";
                        }
                        if (SCMVendor.Checked)
                        {
                            Parameters.PAR_SCM_VNDRBILL = "1";
                        }
                        else
                        {
                            Parameters.PAR_SCM_VNDRBILL = "0";
                        }

                        //Cost Center
                        if (CCTypedd.SelectedValue == "1")
                        {
                            // Reached only when CCTypedd's value is "1", which saves "0". Any
                            // other value, including "0" or an empty selection, takes the else
                            // branch and saves "1", the opposite of the drop-down value.
                            Parameters.PAR_CC_CODETYPE = "0";
                        }
                        else
                        {
                            Parameters.PAR_CC_CODETYPE = "1";
                        }
                        // The cost-centre mask and separator are list selections copied as strings
                        // without parsing.
                        Parameters.PAR_CC_MASK = MaskTb.SelectedValue;
                        Parameters.PAR_CC_LVLSEPAR = SeparTb.SelectedValue;
                        // The cost-centre level count is kept as a string because the chain below
                        // matches exact text. It is also parsed to decimal for PAR_CC_NOOFLVLS, so
                        // a non-numeric value throws here before any size box is read.
                        string ccLevelCount = Leveldd.SelectedValue;
                        Parameters.PAR_CC_NOOFLVLS = Convert.ToDecimal(ccLevelCount);

                        // For a count N from "1" to "10", exactly the first N size boxes are read.
                        // With "3", s1Tb to s3Tb fill PAR_CC_LVL1SIZE to PAR_CC_LVL3SIZE and s4Tb
                        // to s10Tb are never read, so empty text beyond N cannot throw. Any other
                        // text, including "03", which parses to 3 above, matches no branch and
                        // assigns no size.
                        if (ccLevelCount == "1")
                        {
                            // Every size box the chosen branch reads must hold a number. An empty
                            // s1Tb here throws FormatException and aborts the whole save through
                            // the catch.
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);

                        }
                        else if (ccLevelCount == "2")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                        }
                        else if (ccLevelCount == "3")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                        }
                        else if (ccLevelCount == "4")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);

                        }
                        else if (ccLevelCount == "5")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);

                        }
                        else if (ccLevelCount == "6")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);
                            Parameters.PAR_CC_LVL6SIZE = Convert.ToDecimal(s6Tb.Text);

                        }
                        else if (ccLevelCount == "7")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);
                            Parameters.PAR_CC_LVL6SIZE = Convert.ToDecimal(s6Tb.Text);
                            Parameters.PAR_CC_LVL7SIZE = Convert.ToDecimal(s7Tb.Text);
                        }
                        else if (ccLevelCount == "8")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);
                            Parameters.PAR_CC_LVL6SIZE = Convert.ToDecimal(s6Tb.Text);
                            Parameters.PAR_CC_LVL7SIZE = Convert.ToDecimal(s7Tb.Text);
                            Parameters.PAR_CC_LVL8SIZE = Convert.ToDecimal(s8Tb.Text);
                        }
                        else if (ccLevelCount == "9")
                        {
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);
                            Parameters.PAR_CC_LVL6SIZE = Convert.ToDecimal(s6Tb.Text);
                            Parameters.PAR_CC_LVL7SIZE = Convert.ToDecimal(s7Tb.Text);
                            Parameters.PAR_CC_LVL8SIZE = Convert.ToDecimal(s8Tb.Text);
                            Parameters.PAR_CC_LVL9SIZE = Convert.ToDecimal(s9Tb.Text);
                        }
                        else if (ccLevelCount == "10")
                        {
                            // Ten is the largest count this chain handles, so s10Tb is the last
                            // cost-centre size box the method can read.
                            Parameters.PAR_CC_LVL1SIZE = Convert.ToDecimal(s1Tb.Text);
                            Parameters.PAR_CC_LVL2SIZE = Convert.ToDecimal(s2Tb.Text);
                            Parameters.PAR_CC_LVL3SIZE = Convert.ToDecimal(s3Tb.Text);
                            Parameters.PAR_CC_LVL4SIZE = Convert.ToDecimal(s4Tb.Text);
                            Parameters.PAR_CC_LVL5SIZE = Convert.ToDecimal(s5Tb.Text);
                            Parameters.PAR_CC_LVL6SIZE = Convert.ToDecimal(s6Tb.Text);
                            Parameters.PAR_CC_LVL7SIZE = Convert.ToDecimal(s7Tb.Text);
                            Parameters.PAR_CC_LVL8SIZE = Convert.ToDecimal(s8Tb.Text);
                            Parameters.PAR_CC_LVL9SIZE = Convert.ToDecimal(s9Tb.Text);
                            Parameters.PAR_CC_LVL10SIZE = Convert.ToDecimal(s10Tb.Text);
                        }

						
						// The count is read again from LvlDD, the control already parsed into
						// PAR_NO_OF_LVL, so the saved level count and the sizes filled below come
						// from one selection.
						string accLevelCount = LvlDD.SelectedValue;

                        // Like the cost-centre chain, this reads exactly the first N of AS1Tb to
                        // AS20Tb for a count N from "1" to "20". With "12", AS1Tb to AS12Tb fill
                        // PAR_LVL1_SIZE to PAR_LVL12_SIZE and AS13Tb to AS20Tb are ignored. Any
                        // other text leaves every account level size unassigned by this method.
                        if (accLevelCount == "1")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);

                        }
                        else if (accLevelCount == "2")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                        }
                        else if (accLevelCount == "3")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                        }
                        else if (accLevelCount == "4")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                        }
                        else if (accLevelCount == "5")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                        }
                        else if (accLevelCount == "6")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                        }
                        else if (accLevelCount == "7")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                        }
                        else if (accLevelCount == "8")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                        }
                        else if (accLevelCount == "9")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                        }
                        else if (accLevelCount == "10")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                        }

						 else if (accLevelCount == "11")
                        {
                            // From eleven levels on, each branch repeats the one before and adds
                            // one more line for the next size box, so a change to one level's
                            // conversion must be made in every branch that reads that box.
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                        }
                        else if (accLevelCount == "12")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                        }
                        else if (accLevelCount == "13")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                        }
                        else if (accLevelCount == "14")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                        }
                        else if (accLevelCount == "15")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                        }
                        else if (accLevelCount == "16")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                            Parameters.PAR_LVL16_SIZE = Convert.ToDecimal(AS16Tb.Text);
                        }
                        else if (accLevelCount == "17")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                            Parameters.PAR_LVL16_SIZE = Convert.ToDecimal(AS16Tb.Text);
                            Parameters.PAR_LVL17_SIZE = Convert.ToDecimal(AS17Tb.Text);
                        }
                        else if (accLevelCount == "18")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                            Parameters.PAR_LVL16_SIZE = Convert.ToDecimal(AS16Tb.Text);
                            Parameters.PAR_LVL17_SIZE = Convert.ToDecimal(AS17Tb.Text);
                            Parameters.PAR_LVL18_SIZE = Convert.ToDecimal(AS18Tb.Text);
                        }
                        else if (accLevelCount == "19")
                        {
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                            Parameters.PAR_LVL16_SIZE = Convert.ToDecimal(AS16Tb.Text);
                            Parameters.PAR_LVL17_SIZE = Convert.ToDecimal(AS17Tb.Text);
                            Parameters.PAR_LVL18_SIZE = Convert.ToDecimal(AS18Tb.Text);
                            Parameters.PAR_LVL19_SIZE = Convert.ToDecimal(AS19Tb.Text);
                        }
                        else if (accLevelCount == "20")
                        {
                            // Twenty is the highest count with a branch, so AS20Tb is the last
                            // account size box this method reads.
                            Parameters.PAR_LVL1_SIZE = Convert.ToDecimal(AS1Tb.Text);
                            Parameters.PAR_LVL2_SIZE = Convert.ToDecimal(AS2Tb.Text);
                            Parameters.PAR_LVL3_SIZE = Convert.ToDecimal(AS3Tb.Text);
                            Parameters.PAR_LVL4_SIZE = Convert.ToDecimal(AS4Tb.Text);
                            Parameters.PAR_LVL5_SIZE = Convert.ToDecimal(AS5Tb.Text);
                            Parameters.PAR_LVL6_SIZE = Convert.ToDecimal(AS6Tb.Text);
                            Parameters.PAR_LVL7_SIZE = Convert.ToDecimal(AS7Tb.Text);
                            Parameters.PAR_LVL8_SIZE = Convert.ToDecimal(AS8Tb.Text);
                            Parameters.PAR_LVL9_SIZE = Convert.ToDecimal(AS9Tb.Text);
                            Parameters.PAR_LVL10_SIZE = Convert.ToDecimal(AS10Tb.Text);
                            Parameters.PAR_LVL11_SIZE = Convert.ToDecimal(AS11Tb.Text);
                            Parameters.PAR_LVL12_SIZE = Convert.ToDecimal(AS12Tb.Text);
                            Parameters.PAR_LVL13_SIZE = Convert.ToDecimal(AS13Tb.Text);
                            Parameters.PAR_LVL14_SIZE = Convert.ToDecimal(AS14Tb.Text);
                            Parameters.PAR_LVL15_SIZE = Convert.ToDecimal(AS15Tb.Text);
                            Parameters.PAR_LVL16_SIZE = Convert.ToDecimal(AS16Tb.Text);
                            Parameters.PAR_LVL17_SIZE = Convert.ToDecimal(AS17Tb.Text);
                            Parameters.PAR_LVL18_SIZE = Convert.ToDecimal(AS18Tb.Text);
                            Parameters.PAR_LVL19_SIZE = Convert.ToDecimal(AS19Tb.Text);
                            Parameters.PAR_LVL20_SIZE = Convert.ToDecimal(AS20Tb.Text);
                        }
                        // From here to the SetMaster call, every property gets a fixed literal on
                        // each save. Nothing on the form can change these values; only this method
                        // can.
                        Parameters.PAR_YEARFORMAT = "####-##";
                        Parameters.PAR_SLTRTRY_NAME = "Sales Territory";
                        Parameters.PAR_QTY_CNV = "0";
                        //Fixed Assets
                        Parameters.PAR_FA_ADDDPR_MTHD = "F";
                        // These values are likewise constant, so changing any of them means
                        // editing this method rather than the page.
                        Parameters.PAR_FA_GL_INTEG = "0";
                        Parameters.PAR_FA_YEAR_FORMAT = "####-##";
                        Parameters.PAR_COST_MTHD = "0";
                        Parameters.PAR_SHOWGLCOL_PK = "0";
                        Parameters.PAR_INVCALC_PK = "2";
                        Parameters.PAR_OIL_SECTOR = "0";
                        Parameters.PAR_CONSUMP_BASE = "0";
                        Parameters.PAR_SALTRTY_EDTMSK = "##########";
                        Parameters.PAR_EXCH_RATE_BASE = "1";

                        Parameters.PAR_FLDSTAF_EDTMSK = "##########";
                        Parameters.PAR_DIVISION_NAME = "division";
                        Parameters.PAR_DISTBASEDFRGHT = "0";
                        Parameters.PAR_PFINSTALLED = "0";
                        Parameters.PAR_LOCKINVREC = "0";
                        Parameters.PAR_VERSION_SPI = "0";
                        Parameters.PAR_RELEASE_SPI = "0";
                        Parameters.PAR_POSTDT_ACR = "0";
                        // This is the last assignment before the object is attached to the
                        // envelope. A new GL_PARAMETERS property must be assigned above this point
                        // to carry a value from this method.
                        Parameters.PAR_FA_DSPDPR_MTHD = "Y";

                        // Every assignment happens before this call, and nothing touches
                        // Parameters afterwards, so the envelope is sent with the object in its
                        // final state.
                        Envelope.SetMaster(Parameters);
                        // The value returned here is the only thing the success check tests. If
                        // Update throws, the check is skipped and control goes straight to the
                        // catch.
                        result = Para_BL.Update(Envelope);
                    }

                    // Only exactly 1 enters this branch. A 0 from failed validation, or any other
                    // return value, falls through and the method ends without touching the message
                    // label.
                    if (result == 1)
                    {
                        // The success text is set first. The label and image visibility are
                        // switched on separately, after the session refresh.
                        Utilities.SetMessage(lblMessage, " Saved Successfully ", iSherp_Core.MessageType.Success);
                        // The session copy is refreshed by asking _bl for the parameters again
                        // rather than by storing the Parameters object built above. If this call
                        // throws, the catch overwrites the success text with the exception
                        // message, even though Update has already returned 1.
                        Session["Parameter_BL"] = _bl.GetParameters().GetMaster();
                        // The label and success image become visible only when the session refresh
                        // has succeeded.
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // After a successful save, the undo, save and edit buttons are all
                        // disabled. The catch does not touch them, so after an error they stay as
                        // they were and the form can be corrected and saved again.
                        TopControl.TopUndoEnabled = false;
                        TopControl.TopSaveEnabled = false;
                        TopControl.TopEditEnabled = false;
                    }

            }
            catch (Exception ex)
            {
                // Every exception from the try block ends here, whether it came from parsing a
                // form value, Validations(), Update or the session refresh. It is logged before
                // anything is shown on the page.
                ErrorLogger.AddError(ex);
                // The raw exception message is shown, so a parse failure displays the Convert
                // error text rather than a message naming the field that failed.
                Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                // Only the error image is switched on here. The failure message reuses the same
                // lblMessage label as the success path.
                imgerror.Visible = true;
            }
           
        }
    }
}
