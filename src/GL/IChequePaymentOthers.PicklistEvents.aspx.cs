/*
 * Handles picklist selections on a cheque payment page. Each check-list control raises setvalue,
 * and the handlers wired in addEventHandlersPicklist copy the chosen title into a description box
 * and then fill or clear dependent fields according to rows of _dsPreference.Tables[0], found by
 * PD_PROPERTYCODE. For such a row, a PD_USERVALUE of "1" copies, "0" clears, a missing row clears,
 * and any other value leaves the fields as they were. Choosing a payee account runs
 * ValidateFillSupplierWise, which for a supplier loads the balance, withholding and STSP settings,
 * enables tabs, and rebinds the knockoff grids. Every method catches its own exceptions and shows
 * them in lblMessage, so a failure stops only the method it occurs in.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using _abl = GLDataLayer.AccountBL;
using Utilities = iSherp_Core.Utilities;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : Page
    {
        /// <summary>
        /// Subscribes each check-list control's setvalue event to its handler, covering the bank,
        /// payee, credit and STSP sides of the voucher. Event subscriptions on page controls last
        /// for one request only, so this has to run on every request before the controls raise
        /// setvalue; otherwise selections are silently ignored.
        /// </summary>
        private void addEventHandlersPicklist()
        {
            CCB_Code.setvalue += CCB_Code_TextChanged;
            COAB_CODE.setvalue += COAB_TexChanged;
            COAP_CODE.setvalue += COAP_TextChanged;
            CCP_CODE.setvalue += CCP_Code_TextChanged;
            SLB_CODE.setvalue += SLB_CODE_TextChanged;
            SLP_CODE.setvalue += SLP_CODE_TextChanged;
            ANAB_CODE.setvalue += ANAB_CODE_TextChanged;
            ANAB2_CODE.setvalue += ANAB2_CODE_TextChanged;
            ANAB3_CODE.setvalue += ANAB3_CODE_TextChanged;
            ANAB4_CODE.setvalue += ANAB4_CODE_TextChanged;
            ANAB5_CODE.setvalue += ANAB5_CODE_TextChanged;
            ANAP_CODE.setvalue += ANAP_CODE_TextChanged;
            ANAP2_CODE.setvalue += ANAP2_CODE_TextChanged;
            ANAP3_CODE.setvalue += ANAP3_CODE_TextChanged;
            ANAP4_CODE.setvalue += ANAP4_CODE_TextChanged;
            ANAP5_CODE.setvalue += ANAP5_CODE_TextChanged;
            COACR_CODE.setvalue += COACR_CODE_TextChanged;
            CCCR_CODE.setvalue += CCCR_CODE_TextChanged;
            SLCR_CODE.setvalue += SLCR_CODE_TextChanged;
            ANACR_CODE.setvalue += ANACR_CODE_TextChanged;
            ANACR2_CODE.setvalue += ANACR2_CODE_TextChanged;
            ANACR3_CODE.setvalue += ANACR3_CODE_TextChanged;
            ANACR4_CODE.setvalue += ANACR4_CODE_TextChanged;
            ANACR5_CODE.setvalue += ANACR5_CODE_TextChanged;
            COAST_CODE.setvalue += COAST_CODE_TextChanged;
            CCst_CODE.setvalue += CCst_CODE_TextChanged;
            SLst_CODE.setvalue += SLst_CODE_TextChanged;
            ANAst_CODE.setvalue += ANAst_CODE_TextChanged;
            ANAst_CODE2.setvalue += ANAst_CODE2_TextChanged;
            ANAst_CODE3.setvalue += ANAst_CODE3_TextChanged;
            ANAst_CODE4.setvalue += ANAst_CODE4_TextChanged;
            ANAst_CODE5.setvalue += ANAst_CODE5_TextChanged;
        }

        /// <summary>
        /// Runs when a bank account is picked. It shows the account title, loads the bank balance
        /// and the next cheque data, and sets the voucher narration from a preference.
        /// </summary>
        private void COAB_TexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is expected to be the bank check list. If it is another type, obj is
                // null and the resulting exception is caught below.
                COA_BankCheckList obj = sender as COA_BankCheckList;
                _txtBnk_title.Text = obj.Coa_title;
                // GetBankBalance catches its own errors, so a failed balance lookup still lets the
                // cheque lookup and narration steps below run.
                GetBankBalance(COAB_CODE.Text);
                // The textbox holds the masked code with dashes, while the lookup takes the bare
                // code; for example "01-02-0003" becomes "01020003".
                string strCode2 = Regex.Replace(COAB_CODE.Text, @"[-]", String.Empty);
                GetMaximumBankCheque(strCode2);

                // The narration uses _txtBnk_title, so the title has to be set above before this
                // runs. With the value "1" and a title of "Main Account", the narration becomes
                // "From : Main Account".
                DataRow[] rowscheque = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002700'");
                if (rowscheque.Count() > 0)
                {
                    var strflag = rowscheque[0]["PD_USERVALUE"].ToString();
                    if (strflag == "0")
                    {
                        txtVchrNarr.Text = string.Empty;
                    }
                    if (strflag == "1")
                    {
                        txtVchrNarr.Text = "From : " + _txtBnk_title.Text;
                    }
                }
                else
                {
                    txtVchrNarr.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Shared error pattern: log the exception, put its message in lblMessage, and show
                // the error image instead of the success image. The same steps close every method
                // in this file.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Writes the balance of the given account into TxtBB when the balance preference is "1",
        /// and writes "0" when it is "0" or when the preference row is missing.
        /// </summary>
        private void GetBankBalance(string coa_code)
        {
            try
            {
                // When no voucher date has been picked, the balance is taken as of the current
                // server time.
                DateTime? date = !dtDate.SelectedDate.HasValue ? DateTime.Now : dtDate.SelectedDate;
                DataRow[] rowscheque = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000500'");
                if (rowscheque.Count() > 0)
                {
                    var strflag = rowscheque[0]["PD_USERVALUE"].ToString();
                    if (strflag == "0")
                    {
                        TxtBB.Text = "0";
                    }
                    if (strflag == "1")
                    {
                        // The balance comes from GetTotalDebitAmt, called with the dash-free
                        // account code, the company, the chosen date and the selected currency,
                        // and is shown with the decimal's default string form.
                        decimal decbal = vchr.GetTotalDebitAmt(Regex.Replace(coa_code, @"[-]", string.Empty), company, date, ddlCurrency.SelectedValue);
                        TxtBB.Text = Convert.ToString(decbal);
                    }
                }
                else
                {
                    TxtBB.Text = "0";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Runs when the bank-side cost centre is picked. Depending on a preference, it copies that
        /// cost centre and its title to the payee, credit and STSP cost-centre fields, or clears
        /// them.
        /// </summary>
        private void CCB_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CostOfCenterCheckList obj = sender as CostOfCenterCheckList;
                txtDesCC.Text = obj.Coa_title;
                RadTextBox desCCControl = (RadTextBox)FindControl("txtDesCC");
                // With "1", picking a bank cost centre overwrites any cost centres already entered
                // on the other three sides. With "0" or a missing row, it blanks them.
                DataRow[] rowscheque = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000600'");
                if (rowscheque.Count() > 0)
                {
                    var strflag = rowscheque[0]["PD_USERVALUE"].ToString();
                    if (strflag == "0")
                    {
                        CCP_CODE.Text = string.Empty;
                        txtDesCCPayee.Text = string.Empty;
                        CCCR_CODE.Text = string.Empty;
                        txtcrCCDesc.Text = string.Empty;
                        CCst_CODE.Text = string.Empty;
                        txt_cctitlest.Text = string.Empty;
                    }
                    if (strflag == "1")
                    {
                        CCP_CODE.Text = CCB_Code.Text;
                        txtDesCCPayee.Text = txtDesCC.Text;
                        CCCR_CODE.Text = CCB_Code.Text;
                        txtcrCCDesc.Text = txtDesCC.Text;
                        CCst_CODE.Text = CCB_Code.Text;
                        txt_cctitlest.Text = txtDesCC.Text;
                    }
                }
                else
                {
                    // A missing preference row is handled the same way as "0".
                    CCP_CODE.Text = string.Empty;
                    txtDesCCPayee.Text = string.Empty;
                    CCCR_CODE.Text = string.Empty;
                    txtcrCCDesc.Text = string.Empty;
                    CCst_CODE.Text = string.Empty;
                    txt_cctitlest.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Runs when the payee cost centre is picked. It shows its title and, when the preference
        /// is "1", also uses that title as the payee name.
        /// </summary>
        private void CCP_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CostOfCenterCheckList obj = sender as CostOfCenterCheckList;
                txtDesCCPayee.Text = obj.Coa_title;
                // txtPayee is also written by ValidateFillSupplierWise under a different
                // preference, so the payee name reflects whichever of the two selections was made
                // last.
                DataRow[] rowscheque = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001000'");
                if (rowscheque.Count() > 0)
                {
                    var strflag = rowscheque[0]["PD_USERVALUE"].ToString();
                    if (strflag == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (strflag == "1")
                    {
                        txtPayee.Text = txtDesCCPayee.Text;
                    }
                }
                else
                {
                    txtPayee.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Runs when the payee account is picked. It clears any earlier validation error, then
        /// hands the selected check list to ValidateFillSupplierWise, which does all the work.
        /// </summary>
        private void COAP_TextChanged(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = string.Empty;
                lblError.Visible = false;
                ChartOfAccountCheckList obj = sender as ChartOfAccountCheckList;
                ValidateFillSupplierWise(obj);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Fills the payee side from the chosen account. It always sets the title, clears the NTN
        /// and sets the payee name and balance. Only when the account matches a supplier does it go
        /// on to knockoffs, withholding tax, the tax credit account, NTN and STSP; otherwise it
        /// disables the Withholding Tax and STSP tabs.
        /// </summary>
        private void ValidateFillSupplierWise(ChartOfAccountCheckList coap)
        {
            try
            {
                txtDebDesc.Text = coap.Coa_title;
                // The NTN is cleared first, so a value from a previously picked supplier never
                // stays when the new one has none.
                txtNTN.Text = string.Empty;
                DataRow[] rowscheque = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004500'");
                if (rowscheque.Count() > 0)
                {
                    var strflag = rowscheque[0]["PD_USERVALUE"].ToString();
                    if (strflag == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (strflag == "1")
                    {
                        txtPayee.Text = txtDebDesc.Text;
                    }
                }
                else
                {
                    txtPayee.Text = string.Empty;
                }
                // GetPayeeBalance is passed the masked code, while the supplier lookup below uses
                // the dash-free code in coaC.
                GetPayeeBalance(COAP_CODE.Text);
                string coaC = Regex.Replace(COAP_CODE.Text, @"[-]", String.Empty);
                // An empty result means the account is not a supplier, which sends control to the
                // else branch that disables both tax tabs.
                DataSet dscoa = (DataSet)vchr.GetSupplierbyCode(coaC).GetMaster();
                if (dscoa.Tables[0].Rows.Count > 0)
                {
                    SetCOAWHT(COAP_CODE.Text);
                    // The knockoff grids are rebuilt only while the Knockoff tab is enabled.
                    // FindTabByText needs a tab with exactly this text to exist, or the access to
                    // Enabled throws.
                    RadTab radTab = rdStrip.FindTabByText("Knockoff");
                    if (radTab.Enabled)
                    {
                        // ViewState["isNew"] must hold a bool before this point, because unboxing
                        // a missing value throws. When editing, ViewState["PopCheque"] must hold
                        // the loaded cheque table.
                        bool isNew = (bool)ViewState["isNew"];
                        if (!isNew)
                        {
                            DataTable dtcheque = (DataTable)ViewState["PopCheque"];
                            if (dtcheque.Rows.Count > 0)
                            {
                                var companyy = dtcheque.Rows[0]["CHQ_CO_CODE"].ToString();
                                var year = dtcheque.Rows[0]["CHQ_YEAR"].ToString();
                                var vouchertype = dtcheque.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                var glbnkcode = dtcheque.Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                                var numm = Convert.ToInt32(dtcheque.Rows[0]["CHQ_NO"]);
                                DataSet dscoa2 =
                                    (DataSet)vchr.GetEditTrackKnockoff(companyy, year, glbnkcode, vouchertype, numm, "1")
                                        .GetMaster();
                                if (dscoa2.Tables[0].Rows.Count > 0)
                                {
                                    // For each tracked knockoff of the cheque being edited, the
                                    // target-side keys and the source-side keys are each passed,
                                    // together with the tracked amount, to the two set-off update
                                    // calls. The tracking rows for this cheque are then deleted.
                                    foreach (DataRow dr in dscoa2.Tables[0].Select())
                                    {
                                        var tkyeartgt = dr["TK_YEAR_TGT"].ToString();
                                        var tkcocode = dr["TK_CO_CODE"].ToString();
                                        var tkvchrterype_tgt = dr["TK_VCHRTYPE_TGT"].ToString();
                                        var tkvchrno_tgt = dr["TK_VCHRNO_TGT"].ToString();
                                        var tktransno_tgt = Convert.ToDecimal(dr["TK_TRANSNO_TGT"]);
                                        var tkaccode_tgt = dr["TK_ACC_CODE"].ToString();
                                        var tkperiod_tgt = Convert.ToInt32(dr["TK_PERIOD_TGT"]);
                                        var tkamountsrc = Convert.ToDecimal(dr["TK_AMOUNT"]);
                                        var tkyearsrc = dr["TK_YEAR_SRC"].ToString();
                                        var tkvchrtypesrc = dr["TK_VCHRTYPE_SRC"].ToString();
                                        var tkvchrnosrc = dr["TK_VCHRNO_SRC"].ToString();
                                        var tktransnosrc = Convert.ToDecimal(dr["TK_TRANSNO_SRC"]);
                                        var tkaccosrc = dr["TK_ACC_CODE"].ToString();
                                        var tkperiodsrc = Convert.ToInt32(dr["TK_PERIOD_SRC"]);

                                        // Both calls pass TK_AMOUNT and TK_ACC_CODE. Only the
                                        // year, period, voucher type, voucher number and
                                        // transaction number differ between the target side and
                                        // the source side.
                                        vchr.UpdateCreditSetOffEdit(tkyeartgt, tkperiod_tgt, tkcocode, tkvchrterype_tgt,
                                            tkvchrno_tgt,
                                            tktransno_tgt, tkaccode_tgt, tkamountsrc);
                                        vchr.UpdateDebitSetOffEdit(tkyearsrc, tkperiodsrc, tkcocode, tkvchrtypesrc,
                                            tkvchrnosrc,
                                            tktransnosrc, tkaccosrc, tkamountsrc);
                                        vchr.DeleteTrackKnockoffEdit(year, companyy, glbnkcode, vouchertype, numm, "1");
                                    }
                                }
                            }
                        }
                        // The grids are bound after the edit-mode calls above, so they are loaded
                        // from the data as it stands after those updates.
                        BindKnockOffDbtGrid(coaC);
                        BindKnockOffCdtGrid(coaC);
                    }
                    // Any supplier enables the Withholding Tax tab and turns the tax checkbox on,
                    // whatever the WHT rate lookup below returns.
                    RadTab tab = rdStrip.FindTabByText("Withholding Tax");
                    tab.Enabled = true;
                    chkTax.Enabled = true;
                    chkTax.Checked = true;
                    // When this returns "1", the supplier's tax credit account (SUP_TAX_CR_ACC) is
                    // copied into the credit account fields, both here and in the STSP block
                    // further down.
                    var flag = vchr.GetWhtTaxCheck();
                    DataSet dscoa3 = (DataSet)vchr.GetCreditAccountWHT(coaC, company).GetMaster();
                    int[] Levels = new int[31];
                    // The level widths are kept in Session["LevelWidth1"] because GenerateMask
                    // reads them from there when masking the credit account code.
                    Levels = _bl1.GetCOALevelsWidth();
                    Session["LevelWidth1"] = Levels;
                    String COAmask = _bl1.GetMaskedString(Levels);
                    if (flag == "1")
                    {
                        string crfinale;
                        string crdesc;
                        if (dscoa3.Tables[0].Rows.Count > 0)
                        {
                            crfinale = dscoa3.Tables[0].Rows[0]["SUP_TAX_CR_ACC"].ToString();
                            // An empty or "*" account skips the level lookup and masking and is
                            // used as it stands.
                            if (!string.IsNullOrEmpty(crfinale) && crfinale != "*")
                            {
                                DataSet dscoal = (DataSet)_bl.GetDataByCode(crfinale).GetMaster();
                                string lvl = "";
                                // The CA_LVL column is read differently for each configured
                                // connection: converted through Int32 for SYVEVIAEntities, taken
                                // as text for syveViaOracleEntities. If both are configured, the
                                // second assignment wins.
                                string strCon = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                                string strConn = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                                if (strCon != null && dscoal.Tables[0].Rows.Count > 0)
                                {
                                    lvl = Convert.ToInt32(dscoal.Tables[0].Rows[0]["CA_LVL"]).ToString();
                                }

                                if (strConn != null && dscoal.Tables[0].Rows.Count > 0)
                                {
                                    lvl = dscoal.Tables[0].Rows[0]["CA_LVL"].ToString();
                                }
                                
                                if (dscoal.Tables[0].Rows.Count > 0)
                                {
                                    // GenerateMask turns the bare account code into its dashed
                                    // form using the account's level and the stored level widths,
                                    // so the textbox shows the same format as codes picked by
                                    // hand.
                                    var COA = Utilities.GenerateMask(crfinale, Int32.Parse(lvl), (Session["LevelWidth1"] as int[]));
                                    crfinale = COA;

                                }
                            }
                            
                            // The description lookup takes the bare code, so any dashes added by
                            // the masking are stripped again here.
                            crdesc = vchr.GetSpecificAccount(Regex.Replace(crfinale, @"[-]", string.Empty));
                        }
                        else
                        {
                            crfinale = string.Empty;
                            crdesc = string.Empty;
                        }
                        // An empty credit account leaves COACR_CODE and its description untouched
                        // rather than blanking them.
                        if (!string.IsNullOrEmpty(crfinale))
                        {
                            COACR_CODE.Text = crfinale;
                            txtcrDesc.Text = crdesc;
                        }
                    }
                    if (!string.IsNullOrEmpty(COAP_CODE.Text))
                    {
                        // The rate and type are applied only when the lookup returns rows;
                        // otherwise the existing WHT values stay.
                        DataSet dswht = GetWhtRateAndType(coaC);
                        if (dswht.Tables[0].Rows.Count > 0)
                        {
                            SetWhtRateAndType(dswht);
                        }
                    }

                    // This supplier row supplies the NTN, the sales-taxable flag and the STSP
                    // rates used in the two blocks below.
                    DataSet dsstap = (DataSet)vchr.IsSTSP(company, coaC).GetMaster();
                    if (dsstap.Tables[0].Rows.Count > 0)
                    {
                        var ntn = dsstap.Tables[0].Rows[0]["SUP_NTN"].ToString();
                        // With the preference at "1", an NTN is required. If it is missing, the
                        // page runs the client function showAlert(), which must exist in the page
                        // markup; otherwise the NTN is filled and locked. Any other value leaves
                        // the NTN blank and editable.
                        DataRow[] rows = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000003400'");
                        if (rows.Count() > 0)
                        {
                            var flag1 = rows[0]["PD_USERVALUE"].ToString();
                            if (flag1 == "1")
                            {
                                if (string.IsNullOrEmpty(ntn))
                                {
                                    lblAlert.Text = "Selected supplier does not have any NTN number";
                                    Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert();", true);
                                }
                                else
                                {
                                    txtNTN.Text = ntn;
                                    txtNTN.Enabled = false;
                                }
                            }
                        }
                        else
                        {
                            // With no preference row, the NTN is copied and the box locked even
                            // when the supplier's NTN is empty.
                            txtNTN.Text = ntn;
                            txtNTN.Enabled = false;
                        }
                    }

                    if (dsstap.Tables[0].Rows.Count > 0)
                    {
                        var taxable = dsstap.Tables[0].Rows[0]["SUP_SAL_TAXABLE"].ToString();
                        var taxratee = dsstap.Tables[0].Rows[0]["SUP_STSP_RATE"].ToString();
                        // A null SUP_STAX_STSP becomes 0, and the result is kept in
                        // stsp_saltaxrate.
                        stsp_saltaxrate =
                            Convert.ToDecimal(dsstap.Tables[0].Rows[0]["SUP_STAX_STSP"].Equals(DBNull.Value)
                                ? "0"
                                : dsstap.Tables[0].Rows[0]["SUP_STAX_STSP"]);
                        // Only a SUP_SAL_TAXABLE of exactly "1" enables the STSP tab. Any other
                        // value, including an empty one, disables it.
                        if (taxable == "1")
                        {
                            RadTab radTab1 = rdStrip.FindTabByText("STSP");
                            radTab1.Enabled = true;
                            // Same credit-account lookup as in the withholding block above, but
                            // the result goes into the STSP account fields.
                            if (flag == "1")
                            {
                                string crfinale;
                                string crdesc;
                                if (dscoa3.Tables[0].Rows.Count > 0)
                                {
                                    crfinale = dscoa3.Tables[0].Rows[0]["SUP_TAX_CR_ACC"].ToString();
                                    if (!string.IsNullOrEmpty(crfinale) && crfinale != "*")
                                    {
                                        DataSet dscoaf = (DataSet)_bl.GetDataByCode(crfinale).GetMaster();
                                        string lvl = "";
                                        string strCon = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                                        string strConn = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                                        // Unlike the withholding block, these reads do not check
                                        // the row count first.
                                        if (strCon != null)
                                        {
                                            lvl = Convert.ToInt32(dscoaf.Tables[0].Rows[0]["CA_LVL"]).ToString();
                                        }

                                        if (strConn != null)
                                        {
                                            lvl = dscoaf.Tables[0].Rows[0]["CA_LVL"].ToString();
                                        }
                                        if (dscoaf.Tables[0].Rows.Count > 0)
                                        {
                                            var COA = Utilities.GenerateMask(crfinale,Int32.Parse(lvl),
                                                (Session["LevelWidth1"] as int[]));
                                            crfinale = COA;
                                        }
                                    }
                                    crdesc = vchr.GetSpecificAccount(Regex.Replace(crfinale, @"[-]", string.Empty));
                                }
                                else
                                {
                                    crfinale = string.Empty;
                                    crdesc = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(crfinale))
                                {
                                    COAST_CODE.Text = crfinale;
                                    txt_acctitlest.Text = crdesc;
                                }
                            }
                            // Pushes the supplier's SUP_STSP_RATE text into every row of the STSP
                            // grid.
                            SetSTSPRate(taxratee);
                        }
                        else
                        {
                            RadTab radTab1 = rdStrip.FindTabByText("STSP");
                            radTab1.Enabled = false;
                        }
                    }
                }
                else
                {
                    // A non-supplier account disables both tax tabs. The Knockoff tab, the tax
                    // checkbox and the earlier WHT values are not changed here.
                    RadTab radTab = rdStrip.FindTabByText("Withholding Tax");
                    radTab.Enabled = false;
                    RadTab radTab1 = rdStrip.FindTabByText("STSP");
                    radTab1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Loads the supplier's debit-side knockoff records into gv_Knockdbt through a table of
        /// string columns. The table is kept in ViewState["KnockDbtTable"] so it is available on
        /// later postbacks.
        /// </summary>
        private void BindKnockOffDbtGrid(string supplier)
        {
            try
            {
                DataSet dsknockgrd = new DataSet();
                string currency = ddlCurrency.SelectedValue;
                string minsite, maxsite;
                // A null result compares unequal to 0, so it follows the multi-site path, just
                // like any non-zero value.
                decimal? ismulti = vchr.GetIsMultiSite(User);
                if (ismulti == 0)
                {
                    // For a single-site user, both bounds are the page's own site, which restricts
                    // the query to that site.
                    minsite = site;
                    maxsite = site;
                }
                else
                {
                    minsite = vchr.GetMinSite();
                    maxsite = vchr.GetMaxSite();
                }
                dsknockgrd =
                    (DataSet)
                        vchr.GetKnockOffDebitRecords(supplier, company, currency, minsite, maxsite)
                            .GetMaster();
                DataTable dtdbt = new DataTable();
                dtdbt.Columns.Add(new DataColumn("SNO", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_REF", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_DATE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_BALANCE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("KNOCK_OFF", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_NARR", typeof (string)));

                // SNO is a 1-based serial number in query order. For three records, the rows get
                // 1, 2 and 3.
                int iCount1 = 1;
                DataRow dr1 = null;
                foreach (DataRow r in dsknockgrd.Tables[0].Select())
                {
                    dr1 = dtdbt.NewRow();
                    dr1["SNO"] = iCount1;
                    dr1["VD_VCHR_TYPE"] = r["VD_VCHR_TYPE"].ToString();
                    dr1["VD_VCHR_NO"] = r["VD_VCHR_NO"].ToString();
                    dr1["VD_REF"] = r["VD_REF"].ToString();
                    // Dates are written as day/month/year text, so a date of 5 March shows as
                    // 05/03 followed by the year; a null date becomes an empty string.
                    dr1["VD_DATE"] = string.Format("{0:dd/MM/yyyy}", r["VD_DT"]);
                    // The debit grid's balance column is filled from VD_DR_AMT.
                    dr1["VD_BALANCE"] = r["VD_DR_AMT"].ToString();
                    dr1["KNOCK_OFF"] = r["Knockoff_amt"].ToString();
                    dr1["VD_NARR"] = r["VD_DESC"].ToString();
                    dtdbt.Rows.Add(dr1);
                    iCount1++;
                }
                // The table is stored before binding, so the ViewState copy matches what the grid
                // shows.
                ViewState["KnockDbtTable"] = dtdbt;
                gv_Knockdbt.DataSource = dtdbt;
                gv_Knockdbt.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Same as BindKnockOffDbtGrid but for credit-side records. It takes the balance from
        /// VD_CR_AMT and stores the table in ViewState["KnockCdtTable"].
        /// </summary>
        private void BindKnockOffCdtGrid(string supplier)
        {
            try
            {
                DataSet dsknockgrd = new DataSet();
                string currency = ddlCurrency.SelectedValue;
                string minsite, maxsite;
                decimal? ismulti = vchr.GetIsMultiSite(User);
                if (ismulti == 0)
                {
                    minsite = site;
                    maxsite = site;
                }
                else
                {
                    minsite = vchr.GetMinSite();
                    maxsite = vchr.GetMaxSite();
                }
                dsknockgrd =
                    (DataSet)
                        vchr.GetKnockOffCreditRecords(supplier, company, currency, minsite, maxsite)
                            .GetMaster();
                DataTable dtdbt = new DataTable();
                dtdbt.Columns.Add(new DataColumn("SNO", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_REF", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_DATE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_BALANCE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("KNOCK_OFF", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_NARR", typeof (string)));
                // Besides the display columns, each credit row carries the account, company, site,
                // currency, set-off amount, transaction number, year and period, so the ViewState
                // table identifies each voucher line.
                dtdbt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_CO_CODE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_ST_CODEFR", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_CR_CODE", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_AMT_SETOFF", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_TRANS_NO", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_YEAR", typeof (string)));
                dtdbt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof (string)));

                int iCount1 = 1;
                DataRow dr1 = null;
                foreach (DataRow r in dsknockgrd.Tables[0].Select())
                {
                    dr1 = dtdbt.NewRow();
                    dr1["SNO"] = iCount1;
                    dr1["VD_VCHR_TYPE"] = r["VD_VCHR_TYPE"].ToString();
                    dr1["VD_VCHR_NO"] = r["VD_VCHR_NO"].ToString();
                    dr1["VD_REF"] = r["VD_REF"].ToString();
                    dr1["VD_DATE"] = string.Format("{0:dd/MM/yyyy}", r["VD_DT"]);
                    dr1["VD_BALANCE"] = r["VD_CR_AMT"].ToString();
                    dr1["KNOCK_OFF"] = r["Knockoff_amt"].ToString();
                    dr1["VD_NARR"] = r["VD_DESC"].ToString();
                    // The account, company and currency come from the page rather than from the
                    // record, so all rows share the values that were current when the grid was
                    // bound.
                    dr1["VD_ACC_CODE"] = supplier;
                    dr1["VD_CO_CODE"] = company;
                    dr1["VD_ST_CODEFR"] = r["VD_SITE_CODE"].ToString();
                    dr1["VD_CR_CODE"] = ddlCurrency.SelectedValue;
                    dr1["VD_AMT_SETOFF"] = r["VD_AMT_SETOFF"];
                    dr1["VD_TRANS_NO"] = r["VD_TRANS_NO"];
                    dr1["VD_YEAR"] = r["VD_YEAR"];
                    dr1["VD_VCHR_PER"] = r["VD_VCHR_PER"];

                    dtdbt.Rows.Add(dr1);
                    iCount1++;
                }
                ViewState["KnockCdtTable"] = dtdbt;
                gv_Knockcdt.DataSource = dtdbt;
                gv_Knockcdt.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Sets the given STSP rate on every grid row and mirrors it into CST_STSP_RATE of the
        /// matching row in ViewState["STSPTable"]. It does nothing when that table is not in
        /// ViewState.
        /// </summary>
        private void SetSTSPRate(string rate)
        {
            try
            {
                DataTable dtstsp = (DataTable)ViewState["STSPTable"];
                if (dtstsp != null)
                {
                    int iCount = 1;
                    foreach (GridDataItem item in gv_STSP.MasterTableView.Items)
                    {
                        // Grid items are matched to table rows by position. The first item pairs
                        // with RowN=1, the second with RowN=2, and so on, so RowN must follow the
                        // grid's display order.
                        foreach (DataRow drterms in dtstsp.Select("RowN=" + iCount))
                        {
                            CustomNumericRateTxtBox txtstsprate =
                                (CustomNumericRateTxtBox)item.FindControl("txtStspRate");
                            txtstsprate.Text = rate;
                            drterms["CST_STSP_RATE"] = txtstsprate.Text;
                            // AcceptChanges first sets every row to Unchanged, which SetModified
                            // requires. Because this repeats for each row, only the last row
                            // updated keeps the Modified state after the loop.
                            dtstsp.AcceptChanges();
                            drterms.SetModified();
                            // The table is written back to ViewState so that later postbacks read
                            // the updated rates.
                            ViewState["STSPTable"] = dtstsp;
                        }
                        iCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
