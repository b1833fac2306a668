/*
 * Backs the installation parameters page: it checks the values entered for an installation and
 * writes the first set of records, and it loads stored parameters back into the page's tabs.
 * Validations tests the inputs in a fixed order, puts the message of the first failed rule on
 * lblMessage, and only when every rule passes inserts company info, site and base-currency rows
 * through Para_BL. TopUndo_Click reloads every tab by calling the tab loaders one after another,
 * then sets the toolbar buttons. Each loader fetches the parameter DataSet afresh from
 * _bl.GetParameters().GetMaster() and reads row 0 of its first table. Every method logs any
 * exception through ErrorLogger and shows its message, with imgerror, instead of passing it on.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Configuration;
using iSherp_Core.Login;
using iSherp_Core.GL;
using iSherp_Core;
using iSherp_Core.Schema_Classes;

namespace alroRex.GL
{
    /// <summary>
    /// Installation Parameters 
    /// </summary> 
    public partial class InstallationParameters : System.Web.UI.Page
    {
        /// <summary>
        /// Checks whether all the values which are the input for Installation Parameter
        /// are correct and  then insert into all tables.
        /// </summary>
        public bool Validations()
        {
            // The result starts as true and is only cleared by a failed rule, a failed insert or an exception.
            bool bl = true;
            // Any exception in this block, including a failed number conversion of a dropdown
            // value, ends up in the catch below, which returns false and shows the exception's own
            // text.
            try
            {
                DataSet ds=(DataSet)_bl.GetParameters().GetMaster();
                // The site count is parsed before any rule runs. A non-numeric or empty
                // SelectedValue throws here, so the user sees the conversion error rather than the
                // site-count message further down.
                int SiteNo = Convert.ToInt16(SiteDD.SelectedValue);
                // The rules form one else-if chain, so only the first failing rule runs and sets
                // its message. At least one of the five system boxes must be ticked; ticking only
                // Sales, Purchase or Inventory does not satisfy this rule.
                if (!LedgerCB.Checked && !ARecvCB.Checked && !FAssetsCB.Checked
                    && !APayableCB.Checked && !ROPSCB.Checked)
                {
                    // Each failure path builds a default MessageType value, passes it with the
                    // text to Utilities.SetMessage, makes the label visible and clears bl. Those
                    // steps are the same in every branch below.
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " At least one system must be selected. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                    else if ((PartyNameText.Text == "") || (PartyNameText.Text == null))
                {
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " You have not specified the party name. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                else if (UserNoText.Text == "0")
                {
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " You have not specified no. of users. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                else if ((BaseText.Text == "") || (BaseText.Text == null))
                {
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " You have not specified the base currency code. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                else if ((SiteDD.Text == "" || SiteDD.Text == null) || SiteNo < 1)
                {
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " Number of sites cannot be less than 1. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                    else if ((Cstcntrtext.Text == "") || (Cstcntrtext.Text == null))
                {
                    MessageType msgtypeEnum = new MessageType();
                    Utilities.SetMessage(lblMessage, " You have not specified the cost center name. ", msgtypeEnum);
                    lblMessage.Visible = true;
                    bl = false;
                }
                else if (LedgerCB.Checked)
                {
                    // Both values are parsed with Convert.ToInt16 and widened to int. Text that is
                    // not a whole number throws and goes to the catch.
                    int noOfLvl = Convert.ToInt16(LvlDD.SelectedValue);
                    int budLevel = Convert.ToInt16(BudgetLvlDD.Text);

                    // The number of account code levels must be between 1 and 20 inclusive.
                    if (noOfLvl < 1 || noOfLvl > 20)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " Invalid number of A/c code levels. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                    else if (budLevel < 1 || budLevel > noOfLvl)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " Invalid budget entry level. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                        else if (Ref1CB.Checked)
                    {
                        if ((Ref1TB.Text == "") || (Ref1TB.Text == null))
                        {
                            MessageType msgtypeEnum = new MessageType();
                            Utilities.SetMessage(lblMessage, " You have spcified an Invalid reference1 name. ", msgtypeEnum);
                            lblMessage.Visible = true;
                            bl = false;
                        }
                    }
                        // From here on the checks are separate ifs guarded by bl. Once an earlier
                        // rule has failed, later checks are skipped, so the first failure's
                        // message stays on the label.
                        if (bl && Ref2CB.Checked)
                    {
                        if ((Ref2TB.Text == "") || (Ref2TB.Text == null))
                        {
                            MessageType msgtypeEnum = new MessageType();
                            Utilities.SetMessage(lblMessage, " You have spcified an Invalid reference2 name. ", msgtypeEnum);
                            lblMessage.Visible = true;
                            bl = false;
                        }
                    }
                        if (bl && Ref3CB.Checked)
                    {
                        if ((Ref3TB.Text == "") || (Ref3TB.Text == null))
                        {
                            MessageType msgtypeEnum = new MessageType();
                            Utilities.SetMessage(lblMessage, " You have spcified an Invalid reference3 name. ", msgtypeEnum);
                            lblMessage.Visible = true;
                            bl = false;
                        }
                    }
                        // With multi-currency ticked, the number of reporting currencies must be
                        // something other than the "0" item.
                        if (bl && MCurrcb.Checked)
                    {
                        if (NoCurrDD.SelectedValue == "0")
                        {
                            MessageType msgtypeEnum = new MessageType();
                            Utilities.SetMessage(lblMessage, " Invalid no.of reporting currencies. ", msgtypeEnum);
                            lblMessage.Visible = true;
                            bl = false;
                        }
                    }
                }
                else if (AnaMsk1.Text == "" || AnaMsk1.Text == null)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " You have not specified 'Analysis1' mask. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                    else if (AnaMsk2.Text == "" || AnaMsk2.Text == null)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " You have not specified 'Analysis2' mask. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                    else if (AnaMsk3.Text == "" || AnaMsk3.Text == null)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " You have not specified 'Analysis3' mask. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                    else if (AnaMsk4.Text == "" || AnaMsk4.Text == null)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " You have not specified 'Analysis4' mask. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }
                    else if (AnaMsk5.Text == "" || AnaMsk5.Text == null)
                    {
                        MessageType msgtypeEnum = new MessageType();
                        Utilities.SetMessage(lblMessage, " You have not specified 'Analysis5' mask. ", msgtypeEnum);
                        lblMessage.Visible = true;
                        bl = false;
                    }

                        // This runs whether or not validation passed. The reporting-currency count
                        // goes back to "0" unless both multi-currency and ledger are ticked. For
                        // example, ledger ticked with multi-currency cleared resets it to "0".
                        if (MCurrcb.Checked == false || LedgerCB.Checked == false)
                        {
                        NoCurrDD.SelectedValue = "0";
                        }

                    // The inserts below happen only when every rule above passed. The entered
                    // values that the rules checked are not written here, apart from the base
                    // currency code.
                    if (bl)
                    {
                    int result = 0;
                    GL_COINFO COInfoDataObj = new GL_COINFO();
                    GL_SITES SiteDataObj = new GL_SITES();
                    IEnvelope envelopeDeleteSiteObj = new Envelope();
                    IEnvelope envelopeInsertObj = new Envelope();
                    IEnvelope COInfoObj = new Envelope();
                    // The company info row is written with CI_INACTIVE set to "0" and no other
                    // field assigned here.
                    COInfoDataObj.CI_INACTIVE = "0";
                    COInfoObj.SetMaster(COInfoDataObj);
                    // Each Para_BL call returns an int, and a result of 0 counts as failure and
                    // clears bl. The later calls still run after a failure, so the return value
                    // only reports that some step failed.
                    result = Para_BL.CoinTableInsert(COInfoObj);
                    if (result == 0) { bl = false; }

                    // The site delete is sent with a GL_SITES object that has no fields set. The
                    // same object is then filled in and reused for the insert below.
                    envelopeDeleteSiteObj.SetMaster(SiteDataObj);
                    result = Para_BL.DeleteSiteRecord(envelopeDeleteSiteObj);
                    if (result == 0) { bl = false; }

                    // A single site named "Site 1" at level "0" with zero packet counters is
                    // inserted, whatever number of sites was selected.
                    SiteDataObj.SI_DESC = "Site 1";
                    SiteDataObj.SI_LEVEL = "0";
                    SiteDataObj.SI_PACKETRECVD = 0;
                    SiteDataObj.SI_PACKETSENT = 0;
                    envelopeInsertObj.SetMaster(SiteDataObj);
                    result = Para_BL.SiteTableInsert(envelopeInsertObj);
                    if (result == 0) { bl = false; }

                    IEnvelope CurrRateEnvelope = new Envelope();
                    GL_CURRRATE currRateDataValueObj = new GL_CURRRATE();
                    // The base currency is stored with an exchange rate of 1 against itself, and
                    // with the fixed titles "Rupees" and "Paisas".
                    currRateDataValueObj.CR_CODE = BaseText.Text;
                    currRateDataValueObj.CR_TITLE = "Rupees";
                    currRateDataValueObj.CR_EXCH_RATE = 1;
                    // Formatting the current time as day/month-name/year and parsing it back keeps
                    // only today's date, at midnight. Both steps use the current culture.
                    currRateDataValueObj.CR_RATE_CHG_ON = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", System.DateTime.Now));
                    currRateDataValueObj.CR_FRAC_NAME = "Paisas";
                    CurrRateEnvelope.SetMaster(currRateDataValueObj);
                    result = Para_BL.CurrRateInsert(CurrRateEnvelope);
                    if (result == 0) { bl = false; }
                    }
            }

            catch (Exception ex)
            {
                // Failure path: the exception is logged, the result becomes false and its message
                // is shown with the error image.
                ErrorLogger.AddError(ex);
                bl = false;
                MessageType msgtypeEnum = new MessageType();
                Utilities.SetMessage(lblMessage, ex.Message, msgtypeEnum);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            // True only when every rule passed and no insert returned 0 or threw.
            return bl;
        }
        /// <summary>
        /// Event on click to Undo changes and get all the parameter's data.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            
            // The loaders run in tab order after DisableFields. The loaders shown in this class
            // catch their own exceptions, so a failure in one of them still lets the next run.
            try
            {
                DisableFields();
                GeneralTabOneVal();
                GLTabTwoVal();
                CCFTabThreeVal();
                AcCodeTabFourVal();
                FixedAssetTabFiveVal();
                AnalysisTabSixVal();
                AccountPayableTabValues();
                AccountReceivableTabValues();
                // Undo and Save are switched off after reloading, because the page now shows the
                // stored values.
                TopControl.TopUndoEnabled = false;
                TopControl.TopSaveEnabled = false;
                // The parameters are fetched again only to decide the Edit button. Edit is enabled
                // only when no parameter row exists yet; otherwise it stays disabled.
                DataSet parameterDS = (DataSet)_bl.GetParameters().GetMaster();
                if (parameterDS.Tables[0].Rows.Count == 0)
                {
                    TopControl.TopEditEnabled = true;
                }
                else
                {
                    TopControl.TopEditEnabled = false;
                }
            }

            catch (Exception ex)
            {
                // Only errors raised outside the loaders' own handlers land here, for example from
                // DisableFields or the parameter fetch.
                ErrorLogger.AddError(ex);
                MessageType msgtypeEnum = new MessageType();
                Utilities.SetMessage(lblMessage, ex.Message, msgtypeEnum);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// .............!General Tab's Controls' Values!...............
        /// Method to get all the data from the database & consolidate inside controls on General Tab.
        /// </summary>
        public void GeneralTabOneVal()
        {
            try
            {
                // The ?. operator gives null when the named connection string entry is absent.
                // Which entry is configured decides how the decimal-place values are formatted
                // below. SYVEVIAEntities wins when both are present, and the stored text is kept
                // when neither is.
                string syveviaCon = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string syveviaOCon = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                // All values below come from row 0 of the first table. With no rows, Rows[0]
                // throws and the catch shows the message, leaving the controls unchanged from that
                // point on.
                DataSet parameterMasterObj = (DataSet)_bl.GetParameters().GetMaster();

                string gen = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC"].ToString();
                // With the SYVEVIAEntities connection, the stored value is truncated to a whole
                // number so its text matches a dropdown item. For example, "2.00" becomes "2".
                // With the Oracle connection, the text is used as stored.
                if (syveviaCon != null)
                {
                    gen = Decimal.Truncate(Convert.ToDecimal(gen)).ToString();
                }

                else if (syveviaOCon != null)
                {
                    gen = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC"].ToString();
                }
                // The quantity decimals follow the same connection rule as the general decimals.
                // For example, "3.00" becomes "3" under SYVEVIAEntities.
                string qty = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_QTY"].ToString();
                if (syveviaCon != null)
                {
                    qty = Decimal.Truncate(Convert.ToDecimal(qty)).ToString();
                }
                else if (syveviaOCon != null)
                {
                    qty = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_QTY"].ToString();
                }
                // The product-rate decimals follow the same connection rule.
                string prodrate = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_RATE"].ToString();

                if (syveviaCon != null)
                {
                    prodrate = Decimal.Truncate(Convert.ToDecimal(prodrate)).ToString();
                }

                else if (syveviaOCon != null)
                {
                    prodrate = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_RATE"].ToString();
                }
                // The foreign-currency rate decimals follow the same connection rule.
                string fcrate = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_FC"].ToString();
                if (syveviaCon != null)
                {
                    fcrate = Decimal.Truncate(Convert.ToDecimal(fcrate)).ToString();
                }

                else if (syveviaOCon != null)
                {
                    fcrate = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_DEC_FC"].ToString();
                }
                // The four dropdowns are set by value, so the text prepared above has to equal one
                // of their item values. If any of them is a ListControl, a value missing from its
                // items throws, and the catch below handles it.
                GeneralDD.SelectedValue = gen;
                QuantityDD.SelectedValue = qty;
                ProductRateDD.SelectedValue = prodrate;
                FCRateDD.SelectedValue = fcrate;
                string CoName = parameterMasterObj.Tables[0].Rows[0]["PAR_CO_NAME"].ToString();
                string site = parameterMasterObj.Tables[0].Rows[0]["PAR_SITECODE"].ToString();
                string noOfUser = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_USERS"].ToString();
                string baseCurr = parameterMasterObj.Tables[0].Rows[0]["PAR_BASE_CURR_CODE"].ToString();
                string partyName = parameterMasterObj.Tables[0].Rows[0]["PAR_PARTYNAME"].ToString();
                string costcenter = parameterMasterObj.Tables[0].Rows[0]["PAR_COSTCNTR"].ToString();
                string passwordlength = parameterMasterObj.Tables[0].Rows[0]["PAR_PWDMIN_LEN"].ToString();
                string costCNTRName = parameterMasterObj.Tables[0].Rows[0]["PAR_COSTCNTNAME"].ToString();
                string noOfSites = parameterMasterObj.Tables[0].Rows[0]["PAR_NO_OF_SITES"].ToString();
                // The number of sites is selected by its stored text. Validations later parses
                // this same selected value as SiteNo.
                SiteDD.SelectedValue = noOfSites;

                UserNoText.Text = noOfUser;
                BaseText.Text = baseCurr;
                PartyNameText.Text = partyName;
                // The cost center control is set through SelectedValue here, while Validations
                // tests its Text for emptiness.
                Cstcntrtext.SelectedValue = costcenter;
                PwdMinTB.Text = passwordlength;
                CstcntrNameTB.Text = costCNTRName;


                string mulCurr = parameterMasterObj.Tables[0].Rows[0]["PAR_MULTI_CURR_TAG"].ToString();
                // Each of these flags is set only when the stored value is "1" and is
                // cleared otherwise.
                if (mulCurr == "1")
                {
                    MCurrcb.Checked = true;
                }
                else
                {
                    MCurrcb.Checked = false;
                }
                string transfer = parameterMasterObj.Tables[0].Rows[0]["PAR_ISDATATRANS"].ToString();
                if (transfer == "1")
                {
                    DataTransferCB.Checked = true;
                }
                else
                {
                    DataTransferCB.Checked = false;
                }
                string password = parameterMasterObj.Tables[0].Rows[0]["PAR_PWD"].ToString();
                if (password == "1")
                {
                    EncryptPswd.Checked = true;
                }
                else
                {
                    EncryptPswd.Checked = false;
                }
                string restricted = parameterMasterObj.Tables[0].Rows[0]["PAR_SHOWRESTRICTED"].ToString();
                // The restricted option uses index 1 for a stored "1" and index 0 for anything
                // else, including an empty value.
                if (restricted == "1")
                {
                    RestictedRB.SelectedIndex = 1;
                }
                else
                {
                    RestictedRB.SelectedIndex = 0;
                }
                // The column names and boxes pair up this way: PAR_ARINSTALLED and PAR_APINSTALLED
                // drive the Sales and Purchase boxes, while PAR_ACRINSTALLED and PAR_ACPINSTALLED
                // drive the receivable and payable boxes.
                string GLInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_GLINSTALLED"].ToString();
                string FAInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_FAINSTALLED"].ToString();
                string ROPS = parameterMasterObj.Tables[0].Rows[0]["PAR_ROPSINSTALLED"].ToString();
                string ARInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_ACRINSTALLED"].ToString();
                string APInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString();
                string SaleInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_ARINSTALLED"].ToString();
                string PurInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_APINSTALLED"].ToString();
                string InvInstalled = parameterMasterObj.Tables[0].Rows[0]["PAR_INVINSTALLED"].ToString();
                if (SaleInstalled == "1")
                {
                    SalesCB.Checked = true;
                }
                else
                {
                    SalesCB.Checked = false;
                }

                if (PurInstalled == "1")
                {
                    PurchaseCB.Checked = true;
                }
                else
                {
                    PurchaseCB.Checked = false;
                }

                if (InvInstalled == "1")
                {
                    InventoryCB.Checked = true;
                }
                else
                {
                    InventoryCB.Checked = false;
                }
                // The Ledger, Fixed Assets, ROPS, receivable and payable boxes set here are the
                // five systems that Validations requires at least one of.
                if (GLInstalled == "1")
                {
                    LedgerCB.Checked = true;
                }
                else
                {
                    LedgerCB.Checked = false;
                }
                if (FAInstalled == "1")
                {
                    FAssetsCB.Checked = true;
                }
                else
                {
                    FAssetsCB.Checked = false;
                }
                if (ROPS == "1")
                {
                    ROPSCB.Checked = true;
                }
                else
                {
                    ROPSCB.Checked = false;
                }
                if (ARInstalled == "1")
                {
                    ARecvCB.Checked = true;
                }
                else
                {
                    ARecvCB.Checked = false;
                }
                if (APInstalled == "1")
                {
                    APayableCB.Checked = true;
                }
                else
                {
                    APayableCB.Checked = false;
                }

            }

            catch (Exception ex)
            {
                // Any failure in this loader, such as a missing row or a decimal value that cannot
                // be converted, is logged and shown, and the later assignments are skipped.
                ErrorLogger.AddError(ex);
                MessageType msgtypeEnum = new MessageType();
                Utilities.SetMessage(lblMessage, ex.Message, msgtypeEnum);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// .............!Tab 2 Controls' Values!...............
        /// Method to get all the data from the database & consolidate inside controls on Tab 2.
        /// </summary>
        public void GLTabTwoVal()
        {
            try
            {
                // The parameters are fetched again rather than shared with the other loaders. An
                // empty table throws at Rows[0] and goes to the catch.
                DataSet ds = (DataSet)_bl.GetParameters().GetMaster();
                string CodeType = ds.Tables[0].Rows[0]["PAR_ACC_CODE_TYPE"].ToString();
                string level = ds.Tables[0].Rows[0]["PAR_NO_OF_LVL"].ToString();
                string codemask = ds.Tables[0].Rows[0]["PAR_ACC_EDIT_MASK"].ToString();
                string levelsepartator = ds.Tables[0].Rows[0]["PAR_LEVELSEPARATOR"].ToString();
                string budlvl = ds.Tables[0].Rows[0]["PAR_BGT_ENTRY_LVL"].ToString();
                string noofrepcurr = ds.Tables[0].Rows[0]["PAR_NO_OF_REP_CURR"].ToString();
                // Math.Round on a decimal with no digits argument gives a whole number and rounds
                // halves to even. For example, "2.00" becomes "2" and "2.5" becomes "2". The
                // resulting text is what selects the NoCurrDD item.
                decimal myshortvalue = Math.Round(Convert.ToDecimal(noofrepcurr));
                string noofcurr = myshortvalue.ToString();
                string allowpaybill = ds.Tables[0].Rows[0]["PAR_CPVAVAILABLE"].ToString();
                string calculation = ds.Tables[0].Rows[0]["PAR_CEDCALC"].ToString();
                string ref1 = ds.Tables[0].Rows[0]["PAR_REFNAME1"].ToString();
                string ref2 = ds.Tables[0].Rows[0]["PAR_REFNAME2"].ToString();
                string ref3 = ds.Tables[0].Rows[0]["PAR_REFNAME3"].ToString();

                // The stored code type and the dropdown value are inverted: a stored "1" selects
                // item "0", and any other value, including empty, selects item "1".
                if (CodeType == "1")
                {
                    CodeTypeDD.SelectedValue = "0";
                }
                else
                {
                    CodeTypeDD.SelectedValue = "1";
                }
                // Only the part before the first '.' is used to pick the level, so "5.00" selects
                // "5" and "5" selects "5". Text with no '.' is used whole.
                string[] values = level.Split(new char[] { '.' });
                LvlDD.SelectedValue = values[0];
                CodeMaskTB.SelectedValue = codemask;
                SeparatorTB.SelectedValue = levelsepartator;
                // The budget entry level is put into the box as stored, without rounding.
                // Validations reads this same text back with Convert.ToInt16.
                BudgetLvlDD.Text = budlvl;
                NoCurrDD.SelectedValue = noofcurr;
                // These text boxes take the stored values as they are, with no conversion.
                AllowPayBillTB.Text = allowpaybill;
                CalcTB.Text = calculation;
                Ref1TB.Text = ref1;
                Ref2TB.Text = ref2;
                Ref3TB.Text = ref3;
                // Each following flag ticks its box only when the stored value is exactly "1" and
                // clears it otherwise.
                string chqsys = ds.Tables[0].Rows[0]["PAR_CHQ_SYS_TAG"].ToString();
                if (chqsys == "1")
                {
                    ChqPayCB.Checked = true;
                }
                else
                {
                    ChqPayCB.Checked = false;
                }
                string payable = ds.Tables[0].Rows[0]["PAR_PYBL_SYS_TAG"].ToString();
                if (payable == "1")
                {
                    PaybleCB.Checked = true;
                }
                else
                {
                    PaybleCB.Checked = false;
                }
                string challan = ds.Tables[0].Rows[0]["PAR_PCHALAN_SYS_TAG"].ToString();
                if (challan == "1")
                {
                    ProChalanCB.Checked = true;
                }
                else
                {
                    ProChalanCB.Checked = false;
                }
                string receipts = ds.Tables[0].Rows[0]["PAR_REC_SYS_TAG"].ToString();
                if (receipts == "1")
                {
                    ReceiptCB.Checked = true;
                }
                else
                {
                    ReceiptCB.Checked = false;
                }
                string receivable = ds.Tables[0].Rows[0]["PAR_RECVB_SYS_TAG"].ToString();
                if (receivable == "1")
                {
                    ReceivableCB.Checked = true;
                }
                else
                {
                    ReceivableCB.Checked = false;
                }
                string finance = ds.Tables[0].Rows[0]["PAR_FINANRPTS"].ToString();
                if (finance == "1")
                {
                    FReportCB.Checked = true;
                }
                else
                {
                    FReportCB.Checked = false;
                }
                string wth = ds.Tables[0].Rows[0]["PAR_WH_TAX_TAG"].ToString();
                if (wth == "1")
                {
                    WTHcb.Checked = true;
                }
                else
                {
                    WTHcb.Checked = false;
                }
                string quant = ds.Tables[0].Rows[0]["PAR_QUANTITY"].ToString();
                if (quant == "1")
                {
                    QuantityCB.Checked = true;
                }
                else
                {
                    QuantityCB.Checked = false;
                }
                string print = ds.Tables[0].Rows[0]["PAR_VCHRPRN_CST"].ToString();
                if (print == "1")
                {
                    VchrPrintCB.Checked = true;
                }
                else
                {
                    VchrPrintCB.Checked = false;
                }
                string sysalert = ds.Tables[0].Rows[0]["PAR_SYS_ALERT"].ToString();
                if (sysalert == "1")
                {
                    SysAlrtCB.Checked = true;
                }
                else
                {
                    SysAlrtCB.Checked = false;
                }
                string PartyCode = ds.Tables[0].Rows[0]["PAR_PARTY"].ToString();
                if (PartyCode == "1")
                {
                    PartyCB.Checked = true;
                }
                else
                {
                    PartyCB.Checked = false;
                }
                string cstcntrtranses = ds.Tables[0].Rows[0]["PAR_GENCCTRANS"].ToString();
                if (cstcntrtranses == "1")
                {
                    CostWiseCB.Checked = true;
                }
                else
                {
                    CostWiseCB.Checked = false;
                }
                string sitevchrcode = ds.Tables[0].Rows[0]["PAR_VCHRTYPECODE"].ToString();
                if (sitevchrcode == "1")
                {
                    SiteVchrTypeCodeCB.Checked = true;
                }
                else
                {
                    SiteVchrTypeCodeCB.Checked = false;
                }
                string fccostcntr = ds.Tables[0].Rows[0]["PAR_CCW_FC"].ToString();
                if (fccostcntr == "1")
                {
                    FCVchrCB.Checked = true;
                }
                else
                {
                    FCVchrCB.Checked = false;
                }

                // PAR_REF1 to PAR_REF3 tick the reference boxes. When a box is ticked, Validations
                // requires the matching reference name loaded just above.
                string refcheck = ds.Tables[0].Rows[0]["PAR_REF1"].ToString();
                if (refcheck == "1")
                {
                    Ref1CB.Checked = true;
                }
                else
                {
                    Ref1CB.Checked = false;
                }
                string fccheck = ds.Tables[0].Rows[0]["PAR_REF2"].ToString();
                if (fccheck == "1")
                {
                    Ref2CB.Checked = true;
                }
                else
                {
                    Ref2CB.Checked = false;
                }
                string ccCheck = ds.Tables[0].Rows[0]["PAR_REF3"].ToString();
                if (ccCheck == "1")
                {
                    Ref3CB.Checked = true;
                }
                else
                {
                    Ref3CB.Checked = false;
                }
            }

            catch (Exception ex)
            {
                // A failure here is logged and shown, and the flags after the failing line keep
                // their previous state.
                ErrorLogger.AddError(ex);
                MessageType msgtypeEnum = new MessageType();
                Utilities.SetMessage(lblMessage, ex.Message, msgtypeEnum);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// .............!TAB 3 Controls' Values!...............
        /// Method to get all the data from the database & consolidate inside controls on Tab 3.
        /// </summary>
        public void CCFTabThreeVal()
        {
            try
            {
                // An empty table throws at Rows[0], which skips the whole tab and reaches the
                // catch.
                DataSet parametersDS = (DataSet)_bl.GetParameters().GetMaster();
                string nolevel = parametersDS.Tables[0].Rows[0]["PAR_CC_NOOFLVLS"].ToString();

                // The number of cost center levels is rounded to a whole number first. For
                // example, "4.00" becomes "4", and that text goes both to LevelTextboxSHow and to
                // the Leveldd selection.
                decimal totlvl = Math.Round(Convert.ToDecimal(nolevel));
                string nolevelshort = totlvl.ToString();
                LevelTextboxSHow(nolevelshort);

                string costcode = parametersDS.Tables[0].Rows[0]["PAR_CC_CODETYPE"].ToString();
                string mask = parametersDS.Tables[0].Rows[0]["PAR_CC_MASK"].ToString();
                string separator = parametersDS.Tables[0].Rows[0]["PAR_CC_LVLSEPAR"].ToString();
                // As with the account code type, a stored "1" selects item "0" and anything else
                // selects item "1".
                if (costcode == "1")
                {
                    CCTypedd.SelectedValue = "0";
                }
                else
                {
                    CCTypedd.SelectedValue = "1";
                }
                MaskTb.SelectedValue = mask;
                SeparTb.SelectedValue = separator;
                Leveldd.SelectedValue = nolevelshort;

                // All ten level sizes are read and shown as stored, whatever the number of levels
                // is. A null column gives empty text.
                string costcodeseg1 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL1SIZE"].ToString();
                string costcodeseg2 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL2SIZE"].ToString();
                string costcodeseg3 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL3SIZE"].ToString();
                string costcodeseg4 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL4SIZE"].ToString();
                string costcodeseg5 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL5SIZE"].ToString();
                string costcodeseg6 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL6SIZE"].ToString();
                string costcodeseg7 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL7SIZE"].ToString();
                string costcodeseg8 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL8SIZE"].ToString();
                string costcodeseg9 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL9SIZE"].ToString();
                string costcodeseg10 = parametersDS.Tables[0].Rows[0]["PAR_CC_LVL10SIZE"].ToString();

                s1Tb.Text = costcodeseg1;
                s2Tb.Text = costcodeseg2;
                s3Tb.Text = costcodeseg3;
                s4Tb.Text = costcodeseg4;
                s5Tb.Text = costcodeseg5;
                s6Tb.Text = costcodeseg6;
                s7Tb.Text = costcodeseg7;
                s8Tb.Text = costcodeseg8;
                s9Tb.Text = costcodeseg9;
                s10Tb.Text = costcodeseg10;
                // The ten level captions are fixed text, not stored values.
                Lvl1Tb.Text = "Level 1";
                Lvl2Tb.Text = "Level 2";
                Lvl3Tb.Text = "Level 3";
                Lvl4Tb.Text = "Level 4";
                Lvl5Tb.Text = "Level 5";
                Lvl6Tb.Text = "Level 6";
                Lvl7Tb.Text = "Level 7";
                Lvl8Tb.Text = "Level 8";
                Lvl9Tb.Text = "Level 9";
                Lvl10Tb.Text = "Level 10";
                // CCMaskCode runs only after every level and size box above has been set. The text
                // it returns is shown in CFormatTb.
                string CCMaskFormat = CCMaskCode();
                CFormatTb.Text = CCMaskFormat;
            }

            catch (Exception ex)
            {
                // A failure here is logged and shown, and the fields after the failing line are
                // not filled.
                ErrorLogger.AddError(ex);
                MessageType msgtypeEnum = new MessageType();
                Utilities.SetMessage(lblMessage, ex.Message, msgtypeEnum);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
    }
}
