/*
 * Page event handlers for a cash or bank payment voucher: checklist user controls raise
 * TextChanged, and the handlers here copy the chosen code and title into page text boxes and the
 * payment grid. Most header handlers then look up one row in the first table of _dsPreference by
 * PD_PROPERTYCODE and read PD_USERVALUE; "1" copies the value on to a payee or narration field,
 * while "0" or a missing row clears it. The bank, cash and supplier handlers also save the
 * selection as a one-row DataTable in ViewState, so it survives postbacks. Grid-row handlers find
 * their row's data-source index and pass code and title to the matching UpdateGridCash method.
 * BindVoucher fills the voucher-type dropdowns, and GetCurrencyDateOnLoad sets the date picker.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Services;
using GLSetup;
using Telerik.Web.UI;
namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Chooses the starting value of dtDate from preference 0000004600 and the current date
        /// returned by vchr. Cases traced: preference "1" always ends with GetChequeDate(company,
        /// year, period). Preference "0", a missing row, or an empty current date with any
        /// preference sets Prprty to "0", and the picker shows DateTime.Now unless preference "1"
        /// then overrides it. A value other than "0" or "1" with a non-empty current date leaves dt
        /// at its initial value, default(DateTime).
        /// </summary>
        private void GetCurrencyDateOnLoad()
        {
            string strProperty;
            string Prprty;
            bool visible;
            try
            {
                DataRow[] foundRow;
                // Select returns an empty array when no row has this property code, and the code
                // then falls back to "0" below; a missing first table throws, and the catch block
                // handles it.
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004600'");
                string CrntDate = vchr.f_ls_CurrentDate();
                DateTime dt = new DateTime();
                if (foundRow.Count() > 0)
                {
                    strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    strProperty = "0";
                }
                // An empty current date forces the "0" path whatever the preference says, but
                // strProperty keeps the raw preference value for the "1" check that follows.
                if (!String.IsNullOrEmpty(CrntDate))
                {
                    Prprty = strProperty;
                }
                else
                {
                    Prprty = "0";
                }

                // GetChequeLastDate is still called and converted here, so a value that
                // Convert.ToDateTime cannot parse throws into the catch block before DateTime.Now
                // is assigned.
                if (Prprty == "0")
                {
                    dt = Convert.ToDateTime(vchr.GetChequeLastDate(company, year, period));
                    visible = false;
                    dt = DateTime.Now;

                }
                // This test is on strProperty, not Prprty, so it runs even after the "0" branch
                // has set DateTime.Now, and its cheque date takes precedence.
                if (strProperty == "1")
                {
                    dt = Convert.ToDateTime(vchr.GetChequeDate(company, year, period));
                }
                // Assignment happens only after every branch has succeeded; if any call or
                // conversion throws, the picker keeps its previous date and the error appears in
                // lblError.
                dtDate.SelectedDate = dt;
            }
            catch (Exception ex)
            {
                // Every handler here that has a catch block logs the exception and shows its
                // message in red in lblError, except the supplier handler, which only logs.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #region -Event
        /// <summary>
        /// Handles a bank selection only when screenparameter is "0"; on the cash screen the event
        /// is ignored. If sender is not a BankCheckList, coap is null and the first property access
        /// throws, which the catch block reports.
        /// </summary>
        private void COAB_TexChangedBank(object sender, EventArgs e)
        {
            try
            {
                if (screenparameter == "0") // Bank
                {
                    UserControls.CheckLists.BankCheckList coap = sender as UserControls.CheckLists.BankCheckList;
                    // BankCashType is set on the control before any of its values are read.
                    coap.BankCashType = Bank;
                    // acc_code is a page field shared with the cash handler, so it holds whichever
                    // of the two selections ran last.
                    acc_code = coap.CshBnk_code;
                    _txtBnk_title.Text = coap.CshBnk_title;
                    DataSet Master = new DataSet();
                    DataTable dt = new DataTable();
                    DataRow dr = null;
                    suptype = coap.SupType;
                    bnkaccode = coap.BankAcCode;
                    cshbnk_accode = coap.CshBnk_accode;
                    // Rows are filled by position, so the order of these five columns must match
                    // the dr[0]..dr[4] assignments below.
                    dt.Columns.Add(new DataColumn("BankCode", typeof(string)));
                    dt.Columns.Add(new DataColumn("BankTitle", typeof(string)));
                    dt.Columns.Add(new DataColumn("SupType", typeof(string)));
                    dt.Columns.Add(new DataColumn("BankAcCode", typeof(string)));
                    dt.Columns.Add(new DataColumn("AccCode", typeof(string)));
                    dr = dt.NewRow();
                    dr[0] = acc_code;
                    dr[1] = _txtBnk_title.Text;
                    dr[2] = suptype;
                    dr[3] = bnkaccode;
                    dr[4] = cshbnk_accode;
                    dt.Rows.Add(dr);
                    // Each selection replaces the whole table, so ViewState["_dsBank"] never holds
                    // more than one bank row.
                    ViewState["_dsBank"] = dt;
                    string analysis = System.Text.RegularExpressions.Regex.Replace(this.COAB_CODECASH.Text, "[-]", String.Empty);
                    DataRow[] foundRow;
                    // Preference 0000002700 controls the voucher narration: "1" writes "From : "
                    // followed by the bank title, for example "From : Main Account"; "0" or a
                    // missing row clears it.
                    foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002700'");
                    if (foundRow.Count() > 0)
                    {
                        string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                        if (strProperty == "0")
                        {
                            txtVchrNarr.Text = string.Empty;
                        }
                        // A preference value other than "0" or "1" matches neither branch and
                        // leaves the existing narration untouched.
                        if (strProperty == "1")
                        {
                            txtVchrNarr.Text = "From : " + _txtBnk_title.Text;
                        }
                    }
                    else
                    {
                        txtVchrNarr.Text = string.Empty;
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
        /// Mirrors the bank handler for the cash screen (screenparameter "1"). It stores code,
        /// title, type and account code in a four-column table under ViewState["_dsCash"], and has
        /// no BankAcCode column.
        /// </summary>
        private void COAB_TexChangedCash(object sender, EventArgs e)
        {
            try
            {
                if (screenparameter == "1")  // cash
                {
                    UserControls.CheckLists.BankCheckList coap = sender as UserControls.CheckLists.BankCheckList;
                    // this.Cash is written to the control before its values are read, as Bank is
                    // in the bank handler.
                    coap.BankCashType = this.Cash;
                    acc_code = coap.CshBnk_code;
                    _txtCash_title.Text = coap.CshBnk_title;
                    DataSet Master = new DataSet();
                    DataTable dt = new DataTable();
                    DataRow dr = null;
                    cashtype = coap.SupType;
                    cashaccode = coap.CshBnk_accode;
                    // Column order must match the positional dr[0]..dr[3] assignments below.
                    dt.Columns.Add(new DataColumn("CashCode", typeof(string)));
                    dt.Columns.Add(new DataColumn("CashTitle", typeof(string)));
                    dt.Columns.Add(new DataColumn("CashType", typeof(string)));
                    dt.Columns.Add(new DataColumn("CashAcCode", typeof(string)));
                    dr = dt.NewRow();
                    dr[0] = acc_code;
                    dr[1] = _txtCash_title.Text;
                    dr[2] = cashtype;
                    dr[3] = cashaccode;
                    dt.Rows.Add(dr);
                    ViewState["_dsCash"] = dt;
                    string analysis = System.Text.RegularExpressions.Regex.Replace(this.COAB_CODECASH.Text, "[-]", String.Empty);
                    DataRow[] foundRow;
                    // Narration follows the same rule as preference 0000002700 in the bank
                    // handler, and the text is built from _txtCash_title.
                    foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002700'");
                    // When no preference row exists, the narration is cleared, as it is when the
                    // value is "0".
                    if (foundRow.Count() > 0)
                    {
                        string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                        if (strProperty == "0")
                        {
                            txtVchrNarr.Text = string.Empty;
                        }
                        if (strProperty == "1")
                        {
                            txtVchrNarr.Text = "From : " + _txtCash_title.Text;
                        }
                    }
                    else
                    {
                        txtVchrNarr.Text = string.Empty;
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
        /// Shows the selected cost centre's title, then applies preference 0000000600: "1" copies
        /// the cost-centre code and description into the payee cost-centre fields CCP_CODE and
        /// txtDesCCPayee, and "0" or a missing row clears both.
        /// </summary>
        private void CCB_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.CostOfCenterCheckList ca = sender as UserControls.CheckLists.CostOfCenterCheckList;
                this.txtDesCC.Text = ca.Coa_title;
                RadTextBox txt = (RadTextBox)this.FindControl("txtDesCC");
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000600'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    // The "0" and "1" checks are separate ifs, so any other value leaves the payee
                    // cost-centre fields as they were.
                    if (strProperty == "0")
                    {
                        CCP_CODE.Text = string.Empty;
                        txtDesCCPayee.Text = string.Empty;
                    }
                    if (strProperty == "1")
                    {
                        // The description comes from txtDesCC, which was set from ca.Coa_title
                        // just above, so the payee side receives the same title.
                        CCP_CODE.Text = this.CCB_Code.Text;
                        txtDesCCPayee.Text = txtDesCC.Text;
                    }
                }
                else
                {
                    CCP_CODE.Text = string.Empty;
                    txtDesCCPayee.Text = string.Empty;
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
        /// Shows the payee cost centre's title and, under preference 0000001000, copies it into
        /// txtPayee when the value is "1". A value of "0" or a missing row empties txtPayee, and
        /// any other value leaves it unchanged.
        /// </summary>
        private void CCP_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.CostOfCenterCheckList ca = sender as UserControls.CheckLists.CostOfCenterCheckList;
                this.txtDesCCPayee.Text = ca.Coa_title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001000'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (strProperty == "1")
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
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        private void ValidateFillSupplierWise(UserControls.CheckLists.ChartOfAccountCheckList coap)
        {
        }
        /// <summary>
        /// Shows the selected sub-ledger's title and applies preference 0000000800: "1" copies the
        /// sub-ledger code and description into the payee sub-ledger fields SLP_CODE and
        /// txtSubPDesc, and "0" or a missing row clears them.
        /// </summary>
        private void SLB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.SubLedgerCheckList sla = sender as UserControls.CheckLists.SubLedgerCheckList;
                this.txtSubDesc.Text = sla.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000800'");
                if (foundRow.Count() > 0)
                {

                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                        SLP_CODE.Text = string.Empty;
                        txtSubPDesc.Text = string.Empty;
                    }
                    if (strProperty == "1")
                    {
                        // The code is read back from the SLB_CODE control rather than from sla,
                        // and the description from txtSubDesc, which was set just above.
                        SLP_CODE.Text = this.SLB_CODE.Text;
                        txtSubPDesc.Text = txtSubDesc.Text;
                    }
                }
                else
                {
                    SLP_CODE.Text = string.Empty;
                    txtSubPDesc.Text = string.Empty;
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
        /// Captures the selected supplier and its tax attributes in page fields and in a one-row
        /// table under ViewState["_dsSupplier"]. Each selection replaces the previous table.
        /// </summary>
        private void COA_AccCheckList1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataSet Master = new DataSet();
                DataTable dt = new DataTable();
                DataRow dr = null;
                UserControls.CheckLists.SupplierCheckList supp = sender as UserControls.CheckLists.SupplierCheckList;
                // Hyphens are removed from the supplier code before it is stored, so "01-0005"
                // becomes "010005". A null code throws, and the catch block handles it.
                custsup = supp.Cstsup_code.Replace("-", string.Empty);
                txtSupp_Title.Text = supp.Coa_title;

                stsprate = supp.CST_STSP_RATE;
                staxstsp = supp.CST_STAX_STSP;
                csttaxregistraion = supp.CST_TAX_REGISTRATION;
                cstwhttype = supp.CST_WHT_TYPE;
                cstlnkcode = supp.CST_LINK_CODE;

                // Seven string columns, filled by position through dr[0]..dr[6] below.
                dt.Columns.Add(new DataColumn("SupCode", typeof(string)));
                dt.Columns.Add(new DataColumn("SupTitle", typeof(string)));
                dt.Columns.Add(new DataColumn("Stsp", typeof(string)));
                dt.Columns.Add(new DataColumn("StaxStsp", typeof(string)));
                dt.Columns.Add(new DataColumn("CstTaxRegistration", typeof(string)));
                dt.Columns.Add(new DataColumn("CstWhttype", typeof(string)));
                dt.Columns.Add(new DataColumn("CstLnkCode", typeof(string)));

                dr = dt.NewRow();
                dr[0] = custsup;
                dr[1] = txtSupp_Title.Text;
                // A grid cell with no value arrives as the HTML text "&nbsp;", so it is stored as
                // "0.00". Any other text is stored as given.
                dr[2] = stsprate == "&nbsp;" ? "0.00" : stsprate;
                dr[3] = staxstsp == "&nbsp;" ? "0.00" : staxstsp;
                // The flag is inverted against the registration text: a non-empty registration
                // number stores false, and null or empty stores true, in a column typed as string.
                if (!string.IsNullOrEmpty(csttaxregistraion))
                {
                    dr[4] = false;
                }
                else
                {
                    dr[4] = true;
                }
                dr[5] = cstwhttype;
                dr[6] = cstlnkcode;

                dt.Rows.Add(dr);
                ViewState["_dsSupplier"] = dt;


            }
            catch (Exception ex)
            {
                // Unlike the other handlers, a failure here is only logged; lblError is not shown,
                // so the page gives no visible sign that the supplier data was not saved.
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the payee sub-ledger title and applies preference 0000001100 to txtPayee: "1"
        /// copies the title, "0" or a missing row clears it, and other values leave it as it is.
        /// </summary>
        private void SLP_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.SubLedgerCheckList sla = sender as UserControls.CheckLists.SubLedgerCheckList;
                this.txtSubPDesc.Text = sla.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001100'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (strProperty == "1")
                    {
                        txtPayee.Text = txtSubPDesc.Text;
                    }
                }
                else
                {
                    txtPayee.Text = string.Empty;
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
        /// Runs for the account checklist inside a grid row. The row is the control's
        /// NamingContainer, whose txtStspTitle box receives the title, and DataSetIndex gives the
        /// row's position in the grid's data source for UpdateGridCashstsp.
        /// </summary>
        private void txtAccountCodestsp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // uc is a page field, so it keeps referring to the last account control that
                // raised this event or the wht handler.
                uc = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                string code = uc.Coa_code;
                string title = uc.Coa_title;
                // The hard casts throw InvalidCastException if the control is not hosted in a grid
                // data item, and the catch block reports it.
                GridDataItem itm = (GridDataItem)uc.NamingContainer;
                TextBox txtStspTitle = (TextBox)itm.FindControl("txtStspTitle");
                txtStspTitle.Text = title;
                // DataSetIndex, not the visible item index, is passed so that the update targets
                // the matching row in the bound data even when the grid is paged.
                int rowIndex = ((GridItem)uc.BindingContainer).DataSetIndex;
                UpdateGridCashstsp(code, title, rowIndex);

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
        /// Same lookup as the stsp handler, but no title text box is updated here; code and title
        /// go straight to UpdateGridCashwht.
        /// </summary>
        private void txtAccountCodewht_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc = sender as UserControls.CheckLists.ChartOfAccountCheckList;
                string code = uc.Coa_code;
                string title = uc.Coa_title;
                GridDataItem itm = (GridDataItem)uc.NamingContainer;
                int rowIndex = ((GridItem)uc.BindingContainer).DataSetIndex;
                UpdateGridCashwht(code, title, rowIndex);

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
        /// Grid-row sub-ledger selection: writes the title into the row's txtSLedgerDesc box and
        /// passes code, title and data-source row index to UpdateGridCashSL.
        /// </summary>
        private void SL_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc1 = sender as UserControls.CheckLists.SubLedgerCheckList;
                string code = uc1.Code;
                string title = uc1.Title;
                GridDataItem itm = (GridDataItem)uc1.NamingContainer;
                TextBox txtSLedgerDesc = (TextBox)itm.FindControl("txtSLedgerDesc");
                txtSLedgerDesc.Text = title;
                int rowIndex = ((GridItem)uc1.BindingContainer).DataSetIndex;
                UpdateGridCashSL(code, title, rowIndex);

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
        /// Grid-row cost-centre selection: writes the title into the row's txtCCDesc box and hands
        /// code, title and row index to UpdateGridCashCC.
        /// </summary>
        private void txtCostCentre_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc2 = sender as UserControls.CheckLists.CostOfCenterCheckList;
                string code = uc2.Coa_code;
                string title = uc2.Coa_title;
                GridDataItem itm = (GridDataItem)uc2.NamingContainer;
                TextBox txtCCDesc = (TextBox)itm.FindControl("txtCCDesc");
                txtCCDesc.Text = title;
                int rowIndex = ((GridItem)uc2.BindingContainer).DataSetIndex;
                UpdateGridCashCC(code, title, rowIndex);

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
        /// First of five analysis handlers that differ only in the UpdateGridCashAN method they
        /// call. All five share the uc3 field and write the title into the same txtAnDesc box of
        /// the row.
        /// </summary>
        private void txtAnalysis_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = uc3.Code;
                string title = uc3.Title;
                GridDataItem itm = (GridDataItem)uc3.NamingContainer;
                TextBox txtAnDesc = (TextBox)itm.FindControl("txtAnDesc");
                txtAnDesc.Text = title;
                int rowIndex = ((GridItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridCashAN1(code, title, rowIndex);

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
        /// Same as the first analysis handler, but sends the row's values to UpdateGridCashAN2.
        /// </summary>
        private void txtAnalysis2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = uc3.Code;
                string title = uc3.Title;
                GridDataItem itm = (GridDataItem)uc3.NamingContainer;
                TextBox txtAnDesc = (TextBox)itm.FindControl("txtAnDesc");
                txtAnDesc.Text = title;
                int rowIndex = ((GridItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridCashAN2(code, title, rowIndex);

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
        /// Same pattern, sending the row's values to UpdateGridCashAN3.
        /// </summary>
        private void txtAnalysis3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = uc3.Code;
                string title = uc3.Title;
                GridDataItem itm = (GridDataItem)uc3.NamingContainer;
                TextBox txtAnDesc = (TextBox)itm.FindControl("txtAnDesc");
                txtAnDesc.Text = title;
                int rowIndex = ((GridItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridCashAN3(code, title, rowIndex);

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
        /// Same pattern, sending the row's values to UpdateGridCashAN4.
        /// </summary>
        private void txtAnalysis4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = uc3.Code;
                string title = uc3.Title;
                GridDataItem itm = (GridDataItem)uc3.NamingContainer;
                TextBox txtAnDesc = (TextBox)itm.FindControl("txtAnDesc");
                txtAnDesc.Text = title;
                int rowIndex = ((GridItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridCashAN4(code, title, rowIndex);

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
        /// Same pattern, sending the row's values to UpdateGridCashAN5.
        /// </summary>
        private void txtAnalysis5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                uc3 = sender as UserControls.CheckLists.AnayalistCheckList;
                string code = uc3.Code;
                string title = uc3.Title;
                GridDataItem itm = (GridDataItem)uc3.NamingContainer;
                TextBox txtAnDesc = (TextBox)itm.FindControl("txtAnDesc");
                txtAnDesc.Text = title;
                int rowIndex = ((GridItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridCashAN5(code, title, rowIndex);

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
        /// Copies the analysis title into txt1AD, cast to RadInputControl so that its Text can be
        /// set. The lookup of preference 0000001500 that follows changes nothing on the page,
        /// whatever its value.
        /// </summary>
        private void ANAB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // sender must be an AnayalistCheckList; anything else makes san null, the next
                // line throws, and the catch block reports it.
                UserControls.CheckLists.AnayalistCheckList san = sender as UserControls.CheckLists.AnayalistCheckList;
                ((RadInputControl)this.txt1AD).Text = san.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001500'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                    }
                    if (strProperty == "1")
                    {
                    }
                }
                else
                {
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
        /// Same as the first analysis header handler, for analysis 2: the title goes to txt2AD and
        /// preference 0000001600 is read.
        /// </summary>
        private void ANAB2_CODE_TextChanged(object sender, EventArgs e)
        {

            try
            {
                UserControls.CheckLists.Anayalist2CheckList san = sender as UserControls.CheckLists.Anayalist2CheckList;
                ((RadInputControl)this.txt2AD).Text = san.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001600'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                    }
                    if (strProperty == "1")
                    {
                    }
                }
                else
                {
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
        /// Analysis 3 header handler: the title goes to txt3AD and preference 0000001700 is read.
        /// </summary>
        private void ANAB3_CODE_TextChanged(object sender, EventArgs e)
        {

            try
            {
                UserControls.CheckLists.Anayalist3CheckList san = sender as UserControls.CheckLists.Anayalist3CheckList;
                ((RadInputControl)this.txt3AD).Text = san.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001700'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                    }
                    if (strProperty == "1")
                    {
                    }
                }
                else
                {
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
        /// Analysis 4 header handler: the title goes to txt4AD and preference 0000001800 is read.
        /// </summary>
        private void ANAB4_CODE_TextChanged(object sender, EventArgs e)
        {


            try
            {
                UserControls.CheckLists.Anayalist4CheckList san = sender as UserControls.CheckLists.Anayalist4CheckList;
                ((RadInputControl)this.txt4AD).Text = san.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001800'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                    }
                    if (strProperty == "1")
                    {
                    }
                }
                else
                {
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
        /// Analysis 5 header handler: the title goes to txt5AD and preference 0000001900 is read.
        /// </summary>
        private void ANAB5_CODE_TextChanged(object sender, EventArgs e)
        {

            try
            {
                UserControls.CheckLists.Anayalist5CheckList san = sender as UserControls.CheckLists.Anayalist5CheckList;
                ((RadInputControl)this.txt5AD).Text = san.Title;
                DataRow[] foundRow;
                foundRow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001900'");
                if (foundRow.Count() > 0)
                {
                    string strProperty = foundRow[0]["PD_USERVALUE"].ToString();
                    if (strProperty == "0")
                    {
                    }
                    if (strProperty == "1")
                    {
                    }
                }
                else
                {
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
        /// Payee-side analysis handler that copies the title into txt1APD. It has no try/catch, so
        /// a sender of another type makes san null and the exception leaves the handler unlogged.
        /// </summary>
        private void ANAP_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.AnayalistCheckList san = sender as UserControls.CheckLists.AnayalistCheckList;
            ((RadInputControl)this.txt1APD).Text = san.Title;
        }
        /// <summary>
        /// Copies the analysis 2 title into txt2APD; as with the other payee-side handlers, errors
        /// are not caught here.
        /// </summary>
        private void ANAP2_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.Anayalist2CheckList san = sender as UserControls.CheckLists.Anayalist2CheckList;
            ((RadInputControl)this.txt2APD).Text = san.Title;

        }
        /// <summary>
        /// Copies the analysis 3 title into txt3APD, with no error handling.
        /// </summary>
        private void ANAP3_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.Anayalist3CheckList san = sender as UserControls.CheckLists.Anayalist3CheckList;
            ((RadInputControl)this.txt3APD).Text = san.Title;
        }

        /// <summary>
        /// Copies the analysis 4 title into txt4APD, with no error handling.
        /// </summary>
        private void ANAP4_CODE_TextChanged(object sender, EventArgs e)
        {

            UserControls.CheckLists.Anayalist4CheckList san = sender as UserControls.CheckLists.Anayalist4CheckList;
            ((RadInputControl)this.txt4APD).Text = san.Title;
        }
        /// <summary>
        /// Copies the analysis 5 title into txt5APD, with no error handling.
        /// </summary>
        private void ANAP5_CODE_TextChanged(object sender, EventArgs e)
        {

            UserControls.CheckLists.Anayalist5CheckList san = sender as UserControls.CheckLists.Anayalist5CheckList;
            ((RadInputControl)this.txt5APD).Text = san.Title;
        }
        private void COACR_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList coap = sender as UserControls.CheckLists.ChartOfAccountCheckList;
        }
        private void CCCR_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList ca = sender as UserControls.CheckLists.CostOfCenterCheckList;
        }
        private void SLCR_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.SubLedgerCheckList sla = sender as UserControls.CheckLists.SubLedgerCheckList;
        }
        private void ANACR_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.AnayalistCheckList ana = sender as UserControls.CheckLists.AnayalistCheckList;
        }
        private void ANACR2_CODE_TextChanged(object sender, EventArgs e)
        {

            UserControls.CheckLists.Anayalist2CheckList ana = sender as UserControls.CheckLists.Anayalist2CheckList;

        }
        private void ANACR3_CODE_TextChanged(object sender, EventArgs e)
        {

            UserControls.CheckLists.Anayalist3CheckList ana = sender as UserControls.CheckLists.Anayalist3CheckList;

        }
        private void ANACR4_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.Anayalist4CheckList ana = sender as UserControls.CheckLists.Anayalist4CheckList;
        }
        private void ANACR5_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.Anayalist5CheckList ana = sender as UserControls.CheckLists.Anayalist5CheckList;
        }


        #endregion Event
        #region -Voucher
        /// <summary>
        /// Loads the voucher types available to User for company and binds the first table to three
        /// dropdowns. ddlVoucher shows and returns VT_CODE, ddlVoucherType shows the code but
        /// returns VT_TITLE as its value, and ddlVchrTypeTitle shows and returns the title.
        /// </summary>
        private void BindVoucher()
        {
            try
            {
                string value = string.Empty;
                DataSet ds = (DataSet)vchr.GetVoucherTypeUserWise(User, company).GetMaster();
                // When the first table has no rows, none of the dropdowns is bound, so each keeps
                // the items it already had.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    ddlVoucher.DataSource = ds.Tables[0];
                    // Columns[...].ToString() returns the column name, so this is the same as
                    // passing "VT_CODE" directly; a missing column makes the indexer return null
                    // and the ToString call throw.
                    ddlVoucher.DataTextField = ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVoucher.DataValueField = ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVoucher.DataBind();

                    // Binding code as text and title as value makes ddlVoucherType map a selected
                    // code to its title, row for row with ddlVoucher.
                    ddlVoucherType.DataSource = ds.Tables[0];
                    ddlVoucherType.DataTextField = ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVoucherType.DataValueField = ds.Tables[0].Columns["VT_TITLE"].ToString();
                    ddlVoucherType.DataBind();

                    ddlVchrTypeTitle.DataSource = ds.Tables[0];
                    ddlVchrTypeTitle.DataTextField = ds.Tables[0].Columns["VT_TITLE"].ToString();
                    ddlVchrTypeTitle.DataValueField = ds.Tables[0].Columns["VT_TITLE"].ToString();
                    ddlVchrTypeTitle.DataBind();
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




        #endregion
    }
}
