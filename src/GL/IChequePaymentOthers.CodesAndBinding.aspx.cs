/*
 * Code-behind logic for a cheque payment page. When a lookup check-list control (chart of account,
 * sub ledger, cost centre or one of five analysis lists) changes, the page copies that control's
 * title into the matching description box. Several handlers also read a row from the preference
 * DataSet _dsPreference, chosen by PD_PROPERTYCODE. Its PD_USERVALUE decides whether the chosen
 * code and title are copied into the paired credit and statement controls or cleared. Handlers for
 * controls inside grid rows find their row through the control's containers and pass the row index
 * to the UpdateGridCheque* methods. Other methods compute a payee balance and fill the voucher
 * type and currency drop-downs. Each try block logs a failure and shows it in lblMessage, so
 * _dsPreference must be loaded before these handlers run.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using alroRex.SyveVia_BLL;
using alroRex.UserControls.Calendar;
using System.Data;
using Telerik.Web.UI;
using alroRex.REPORTS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text.RegularExpressions;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Subs&Functions

        /// <summary>
        /// Shows a payee balance for the account coa_code in txtPB, controlled by preference
        /// 0000002500. A user value of "0" shows zero. A value of "1" computes the balance. Any
        /// other value leaves txtPB unchanged. If no preference row exists, TxtBB is set to "0"
        /// instead.
        /// </summary>
        private void GetPayeeBalance(string coa_code)
        {

            try
            {
                // DataTable.Select returns every row whose property code matches; only the first
                // match is read below.
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002500'");
                if (_preference.Count() > 0)
                {
                    //Payee bank balance
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        txtPB.Text = "0";
                    }
                    if (_location == "1")
                    {
                        // Falls back to the current date and time when no date has been picked, so
                        // GetTotalDebitAmt always gets a value.
                        DateTime? _date1 = !dtDate.SelectedDate.HasValue ? new DateTime?(DateTime.Now) : dtDate.SelectedDate;
                        decimal _blackamt;
                        // The current period and year come from UXUtilities and go to the payee
                        // query, so it is scoped by period while the first query is scoped by
                        // date.
                        int p_month = UXUtilities.Curr_Per;
                        string p_year = UXUtilities.Curr_Year;
                        // Uses the visible text of the selected voucher type. After BindVoucher
                        // this can be the blank item at index 0, which passes " " as the type.
                        string vch_type = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "Empty" : ddlVchType.SelectedItem.Text;
                        // An empty voucher number goes to GetTotalDebitAmtPayee, so no single
                        // voucher is picked out.
                        string vch_num = "";

                        // Hyphens are removed from the account code before the lookup, so
                        // "01-02-003" is queried as "0102003". The same stripped code is passed to
                        // both queries.
                        decimal _TotalDebitAmt = vchr.GetTotalDebitAmt(Regex.Replace(coa_code, @"[-]", string.Empty), company, _date1, ddlCurrency.SelectedValue);
                        decimal _TotalDebitAmtPayee = vchr.GetTotalDebitAmtPayee(company, Regex.Replace(coa_code, @"[-]", string.Empty), p_month, p_year, vch_type, vch_num, ddlCurrency.SelectedValue);

                        // The amount typed in txtDbtAmt is the figure that adjusts the balance
                        // below.
                        string _debitamt = txtDbtAmt.Text.Equals(DBNull.Value) ? "0.00" : string.Format("{0:0.00}", txtDbtAmt.Text);
                        decimal _convertamt = 0;
                        // An empty box leaves _convertamt at 0. Text that is not a number makes
                        // Convert.ToDecimal throw, and the catch block reports it.
                        if (string.IsNullOrEmpty(_debitamt))
                            _debitamt = "0.00";
                        else
                            _convertamt = Convert.ToDecimal(_debitamt);

                        // The payee's debits are subtracted from the account's total debits. For
                        // example, 1000 - 400 gives 600.
                        decimal _SubRslt = (_TotalDebitAmt.Equals(DBNull.Value) ? 0 : _TotalDebitAmt) -
                                           (_TotalDebitAmtPayee.Equals(DBNull.Value)? 0 :_TotalDebitAmtPayee);
                        // The sign of the difference decides the direction of the adjustment, so
                        // the typed amount always moves the result toward zero.
                        if (_SubRslt < 0)
                        {
                            // Negative case: -200 with an entered amount of 150 gives -200 + 150 =
                            // -50.
                            _blackamt = (_SubRslt) + _convertamt;
                        }
                        else
                        {
                            // Zero or positive case: 600 with an entered amount of 150 gives 600 -
                            // 150 = 450.
                            _blackamt = (_SubRslt) - _convertamt;
                        }
                        // The decimal is written with Convert.ToString, so it keeps the scale the
                        // arithmetic produced and is not reformatted to two places.
                        txtPB.Text = Convert.ToString(_blackamt);
                    }
                }
                else
                {
                    TxtBB.Text = "0";
                }
            }
            catch (Exception ex)
            {
                // The same four steps close every catch block here. They log the exception, show
                // its message as an error, show the error image and hide the success image.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles a change of the sub ledger code SLB_CODE. It fills txtSubDesc with the selected
        /// title. Preference 0000000800 then decides whether the code and title are copied to
        /// SLP_CODE and txtSubPDesc.
        /// </summary>
        private void SLB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is cast with a direct cast, so any other control type throws
                // InvalidCastException, which the catch block reports.
                SubLedgerCheckList SLB_CODE = (SubLedgerCheckList)sender;
                txtSubDesc.Text = SLB_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000800'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    // A user value of "0" clears the paired fields. "1" copies them. Any other
                    // value leaves them as they were.
                    if (_location == "0")
                    {
                        SLP_CODE.Text = string.Empty;
                        txtSubPDesc.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        // Copying SLB_CODE.Text into SLP_CODE.Text sets that control's text from
                        // code; whether this raises SLP_CODE's own change handler depends on the
                        // control.
                        SLP_CODE.Text = SLB_CODE.Text;
                        txtSubPDesc.Text = txtSubDesc.Text;
                    }
                }
                else
                {
                    // With no matching preference row, the paired fields are cleared, just as for
                    // "0".
                    SLP_CODE.Text = string.Empty;
                    txtSubPDesc.Text = string.Empty;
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
        /// Handles a change of SLP_CODE. It shows the title in txtSubPDesc. Preference 0000001100
        /// then decides whether that title is also used as the payee name in txtPayee.
        /// </summary>
        private void SLP_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SubLedgerCheckList SLP_CODE = (SubLedgerCheckList)sender;
                // txtSubPDesc is filled before the preference check, so the "1" branch copies the
                // freshly selected title.
                txtSubPDesc.Text = SLP_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001100'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        txtPayee.Text = string.Empty;
                    }
                    if (_location == "1")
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
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }


        /// <summary>
        /// Handles an account code change inside a grid row. It writes the account title into that
        /// row's txtAccountTitle box and passes the code, title and row index to
        /// UpdateGridChequeCOA.
        /// </summary>
        private void txtAccountCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                 // Stores the sender in the page field uc, so other members can read the control
                 // that last changed. The `as` cast yields null for another control type, and the
                 // next line then throws into the catch block.
                 uc = sender as ChartOfAccountCheckList;
                string _code = uc.Coa_code;
                string _title = uc.Coa_title;
                // NamingContainer is the GridDataItem that holds the control, so FindControl
                // searches only that row's cells.
                GridDataItem _gridedititem = (GridDataItem)uc.NamingContainer;
                TextBox _textbox = (TextBox)_gridedititem.FindControl("txtAccountTitle");
                _textbox.Text = _title;
                // DataSetIndex is the Telerik row's position in the bound data source, not its
                // position on the visible page. It is what lets UpdateGridChequeCOA find the
                // matching source row.
                int Identify_Row = ((GridDataItem)uc.BindingContainer).DataSetIndex;
                UpdateGridChequeCOA(_code, _title, Identify_Row);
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
        /// Handles a sub ledger change inside a grid row, using the same pattern as
        /// txtAccountTitle. The title goes to txtSLedgerDesc and the values go to
        /// UpdateGridChequeSL.
        /// </summary>
        private void txtSubLedger_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the sender in the page field uc1.
                uc1 = sender as SubLedgerCheckList;
                string _code = uc1.Code;
                string _title = uc1.Title;
                GridDataItem _gridedititem = (GridDataItem)uc1.NamingContainer;
                TextBox _textbox = (TextBox)_gridedititem.FindControl("txtSLedgerDesc");
                _textbox.Text = _title;
                int Identify_Row = ((GridDataItem)uc1.BindingContainer).DataSetIndex;
                UpdateGridChequeSL(_code, _title, Identify_Row);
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
        /// Handles a cost centre change inside a grid row. The title goes to txtCCDesc and the
        /// values go to UpdateGridChequeCC. Cost centre controls expose Coa_code and Coa_title, not
        /// Code and Title.
        /// </summary>
        private void txtCostCentre_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the sender in the page field uc2.
                uc2 = sender as CostOfCenterCheckList;
                string _code = uc2.Coa_code;
                string _title = uc2.Coa_title;
                GridDataItem _gridedititem = (GridDataItem)uc2.NamingContainer;
                TextBox _textbox = (TextBox)_gridedititem.FindControl("txtCCDesc");
                _textbox.Text = _title;
                int Identify_Row = ((GridDataItem)uc2.BindingContainer).DataSetIndex;
                UpdateGridChequeCC(_code, _title, Identify_Row);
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
        /// Handles an analysis code change inside a grid row. The title goes to txtAnDesc and the
        /// values go to UpdateGridChequeAN.
        /// </summary>
        private void txtAnalysis_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the sender in the page field uc3.
                uc3 = sender as AnayalistCheckList;
                string _code = uc3.Code;
                string _title = uc3.Title;
                GridDataItem _gridedititem = (GridDataItem)uc3.NamingContainer;
                TextBox _textbox = (TextBox)_gridedititem.FindControl("txtAnDesc");
                _textbox.Text = _title;
                int Identify_Row = ((GridDataItem)uc3.BindingContainer).DataSetIndex;
                UpdateGridChequeAN(_code, _title, Identify_Row);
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
        /// Handles analysis list 1 on the main entry. It shows the title in txt1AD. Preference
        /// 0000001500 then decides whether the code and title go to both the credit fields
        /// (ANACR_CODE, txtcrAnaDesc1) and the statement fields (ANAst_CODE, txt_Anatitlest).
        /// </summary>
        private void ANAB_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                AnayalistCheckList ANAB_CODE = (AnayalistCheckList)sender;
                txt1AD.Text = ANAB_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001500'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    // A value of "0" clears all four targets. "1" fills them. Any other value
                    // leaves them unchanged.
                    if (_location == "0")
                    {
                        ANACR_CODE.Text = string.Empty;
                        txtcrAnaDesc1.Text = string.Empty;
                        ANAst_CODE.Text = string.Empty;
                        txt_Anatitlest.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        // Both pairs get the same code and title, so after a "1" copy the credit
                        // and statement analysis match the main entry until edited.
                        ANACR_CODE.Text = ANAB_CODE.Text;
                        txtcrAnaDesc1.Text = txt1AD.Text;
                        ANAst_CODE.Text = ANAB_CODE.Text;
                        txt_Anatitlest.Text = txt1AD.Text;
                    }
                }
                else
                {
                    // With no preference row, all four targets are cleared.
                    ANACR_CODE.Text = string.Empty;
                    txtcrAnaDesc1.Text = string.Empty;
                    ANAst_CODE.Text = string.Empty;
                    txt_Anatitlest.Text = string.Empty;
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
        /// Does the same for analysis list 2, using preference 0000001600 and the "2" credit and
        /// statement controls.
        /// </summary>
        private void ANAB2_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist2CheckList ANAB2_CODE = (Anayalist2CheckList)sender;
                txt2AD.Text = ANAB2_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001600'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        ANACR2_CODE.Text = string.Empty;
                        txtcrAnaDesc2.Text = string.Empty;
                        ANAst_CODE2.Text = string.Empty;
                        txt_Anatitlest2.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        ANACR2_CODE.Text = ANAB2_CODE.Text;
                        txtcrAnaDesc2.Text = txt2AD.Text;
                        ANAst_CODE2.Text = ANAB2_CODE.Text;
                        txt_Anatitlest2.Text = txt2AD.Text;
                    }
                }
                else
                {
                    ANACR2_CODE.Text = string.Empty;
                    txtcrAnaDesc2.Text = string.Empty;
                    ANAst_CODE2.Text = string.Empty;
                    txt_Anatitlest2.Text = string.Empty;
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
        /// Does the same for analysis list 3, using preference 0000001700.
        /// </summary>
        private void ANAB3_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist3CheckList ANAB3_CODE = (Anayalist3CheckList)sender;
                txt3AD.Text = ANAB3_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001700'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        ANACR3_CODE.Text = string.Empty;
                        txtcrAnaDesc3.Text = string.Empty;
                        ANAst_CODE3.Text = string.Empty;
                        txt_Anatitlest3.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        ANACR3_CODE.Text = ANAB3_CODE.Text;
                        txtcrAnaDesc3.Text = txt3AD.Text;
                        ANAst_CODE3.Text = ANAB3_CODE.Text;
                        txt_Anatitlest3.Text = txt3AD.Text;
                    }
                }
                else
                {
                    ANACR3_CODE.Text = string.Empty;
                    txtcrAnaDesc3.Text = string.Empty;
                    ANAst_CODE3.Text = string.Empty;
                    txt_Anatitlest3.Text = string.Empty;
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
        /// Does the same for analysis list 4, using preference 0000001800.
        /// </summary>
        private void ANAB4_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist4CheckList ANAB4_CODE = (Anayalist4CheckList)sender;
                txt4AD.Text = ANAB4_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001800'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        ANACR4_CODE.Text = string.Empty;
                        txtcrAnaDesc4.Text = string.Empty;
                        ANAst_CODE4.Text = string.Empty;
                        txt_Anatitlest4.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        ANACR4_CODE.Text = ANAB4_CODE.Text;
                        txtcrAnaDesc4.Text = txt4AD.Text;
                        ANAst_CODE4.Text = ANAB4_CODE.Text;
                        txt_Anatitlest4.Text = txt4AD.Text;
                    }
                }
                else
                {
                    ANACR4_CODE.Text = string.Empty;
                    txtcrAnaDesc4.Text = string.Empty;
                    ANAst_CODE4.Text = string.Empty;
                    txt_Anatitlest4.Text = string.Empty;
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
        /// Does the same for analysis list 5, using preference 0000001900.
        /// </summary>
        private void ANAB5_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Anayalist5CheckList ANAB5_CODE = (Anayalist5CheckList)sender;
                txt5AD.Text = ANAB5_CODE.Title;
                DataRow[] _preference = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001900'");
                if (_preference.Count() > 0)
                {
                    string _location = _preference[0]["PD_USERVALUE"].ToString();
                    if (_location == "0")
                    {
                        ANACR5_CODE.Text = string.Empty;
                        txtcrAnaDesc5.Text = string.Empty;
                        ANAst_CODE5.Text = string.Empty;
                        txt_Anatitlest5.Text = string.Empty;
                    }
                    if (_location == "1")
                    {
                        ANACR5_CODE.Text = ANAB5_CODE.Text;
                        txtcrAnaDesc5.Text = txt5AD.Text;
                        ANAst_CODE5.Text = ANAB5_CODE.Text;
                        txt_Anatitlest5.Text = txt5AD.Text;
                    }
                }
                else
                {
                    ANACR5_CODE.Text = string.Empty;
                    txtcrAnaDesc5.Text = string.Empty;
                    ANAst_CODE5.Text = string.Empty;
                    txt_Anatitlest5.Text = string.Empty;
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
        /// The ANAP handlers only mirror each analysis title into its txt#APD box. They read no
        /// preference, and having no try block, a bad cast here is not caught locally.
        /// </summary>
        private void ANAP_CODE_TextChanged(object sender, EventArgs e)
        {
            AnayalistCheckList ANAP_CODE = (AnayalistCheckList)sender;
            txt1APD.Text = ANAP_CODE.Title;
        }

        private void ANAP2_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist2CheckList ANAP2_CODE = (Anayalist2CheckList)sender;
            txt2APD.Text = ANAP2_CODE.Title;
        }

        private void ANAP3_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist3CheckList ANAP3_CODE = (Anayalist3CheckList)sender;
            txt3APD.Text = ANAP3_CODE.Title;
        }

        private void ANAP4_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist4CheckList ANAP4_CODE = (Anayalist4CheckList)sender;
            txt4APD.Text = ANAP4_CODE.Title;
        }

        private void ANAP5_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist5CheckList ANAP5_CODE = (Anayalist5CheckList)sender;
            txt5APD.Text = ANAP5_CODE.Title;
        }
        /// <summary>
        /// The credit side handlers copy each lookup's title into its txtcr* description box.
        /// </summary>
        private void COACR_CODE_TextChanged(object sender, EventArgs e)
        {
            ChartOfAccountCheckList COACR_CODE = (ChartOfAccountCheckList)sender;
            // Chart of account controls expose Coa_title, so this reads Coa_title rather than
            // Title.
            txtcrDesc.Text = COACR_CODE.Coa_title;
        }
        private void CCCR_CODE_TextChanged(object sender, EventArgs e)
        {
            CostOfCenterCheckList CCCR_CODE = (CostOfCenterCheckList)sender;
            txtcrCCDesc.Text = CCCR_CODE.Coa_title;
        }
        private void SLCR_CODE_TextChanged(object sender, EventArgs e)
        {
            SubLedgerCheckList SLCR_CODE = (SubLedgerCheckList)sender;
            txtcrSubDesc.Text = SLCR_CODE.Title;
        }
        /// <summary>
        /// This also runs on its own when ANACR_CODE is picked directly; ANAB_CODE_TextChanged
        /// writes txtcrAnaDesc1 itself when it copies.
        /// </summary>
        private void ANACR_CODE_TextChanged(object sender, EventArgs e)
        {
            AnayalistCheckList ANACR_CODE = (AnayalistCheckList)sender;
            txtcrAnaDesc1.Text = ANACR_CODE.Title;
        }
        private void ANACR2_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist2CheckList ANACR2_CODE = (Anayalist2CheckList)sender;
            txtcrAnaDesc2.Text = ANACR2_CODE.Title;
        }
        private void ANACR3_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist3CheckList ANACR3_CODE = (Anayalist3CheckList)sender;
            txtcrAnaDesc3.Text = ANACR3_CODE.Title;
        }
        private void ANACR4_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist4CheckList ANACR4_CODE = (Anayalist4CheckList)sender;
            txtcrAnaDesc4.Text = ANACR4_CODE.Title;
        }
        private void ANACR5_CODE_TextChanged(object sender, EventArgs e)
        {
            Anayalist5CheckList ANACR5_CODE = (Anayalist5CheckList)sender;
            txtcrAnaDesc5.Text = ANACR5_CODE.Title;
        }
        /// <summary>
        /// The statement handlers fill the *titlest boxes that sit beside the statement codes.
        /// </summary>
        private void COAST_CODE_TextChanged(object sender, EventArgs e)
        {
            ChartOfAccountCheckList COAST_CODE = (ChartOfAccountCheckList)sender;
            txt_acctitlest.Text = COAST_CODE.Coa_title;
        }
        private void CCst_CODE_TextChanged(object sender, EventArgs e)
        {
            CostOfCenterCheckList CCst_CODE = (CostOfCenterCheckList)sender;
            txt_cctitlest.Text = CCst_CODE.Coa_title;
        }
        private void SLst_CODE_TextChanged(object sender, EventArgs e)
        {
            SubLedgerCheckList SLst_CODE = (SubLedgerCheckList)sender;
            txt_SLtitlest.Text = SLst_CODE.Title;
        }
        /// <summary>
        /// Shows the title for analysis 1 on the statement side. ANAB_CODE_TextChanged may also
        /// have written this box already.
        /// </summary>
        private void ANAst_CODE_TextChanged(object sender, EventArgs e)
        {
            AnayalistCheckList ANAst_CODE = (AnayalistCheckList)sender;
            txt_Anatitlest.Text = ANAst_CODE.Title;
        }
        private void ANAst_CODE2_TextChanged(object sender, EventArgs e)
        {
            Anayalist2CheckList ANAst_CODE2 = (Anayalist2CheckList)sender;
            txt_Anatitlest2.Text = ANAst_CODE2.Title;
        }
        private void ANAst_CODE3_TextChanged(object sender, EventArgs e)
        {
            Anayalist3CheckList ANAst_CODE3 = (Anayalist3CheckList)sender;
            txt_Anatitlest3.Text = ANAst_CODE3.Title;
        }
        private void ANAst_CODE4_TextChanged(object sender, EventArgs e)
        {
            Anayalist4CheckList ANAst_CODE4 = (Anayalist4CheckList)sender;
            txt_Anatitlest4.Text = ANAst_CODE4.Title;
        }
        private void ANAst_CODE5_TextChanged(object sender, EventArgs e)
        {
            Anayalist5CheckList ANAst_CODE5 = (Anayalist5CheckList)sender;
            txt_Anatitlest5.Text = ANAst_CODE5.Title;
        }

        /// <summary>
        /// Loads every voucher type for the current user and company into ddlVchType. A blank item
        /// is placed first.
        /// </summary>
        private void BindVoucher()
        {
            try
            {
                string v_type = string.Empty;
                DataSet Rpt2 = new DataSet();
                // GetMaster is cast to DataSet, so it must return a DataSet or the cast throws
                // into the catch block.
                Rpt2 = (DataSet)_getvch.GetAllVoucherType(User, company).GetMaster();
                // The DataSet is stored in ViewState and read back. It therefore travels in the
                // page's view state across postbacks under the key "_dst".
                ViewState["_dst"] = Rpt2;
                DataSet _ds1 = (DataSet)ViewState["_dst"];
                if (_ds1.Tables[0] != null)
                {
                    if (_ds1.Tables[0].Rows.Count > 0)
                    {
                        ddlVchType.DataSource = _ds1.Tables[0];
                        // VT_CODE is used for both the shown text and the value. GetPayeeBalance
                        // reads the text, which is the code itself.
                        ddlVchType.DataTextField = _ds1.Tables[0].Columns["VT_CODE"].ToString();
                        ddlVchType.DataValueField = _ds1.Tables[0].Columns["VT_CODE"].ToString();
                        ddlVchType.DataBind();
                        // The blank item is inserted after DataBind. If inserted before, binding
                        // would replace the item list and drop it.
                        ddlVchType.Items.Insert(0, new ListItem(" "));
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

        /// <summary>
        /// Fills ddlCurrency from the first table of RptCurr. The title is shown and CR_CODE is the
        /// value that GetPayeeBalance passes as the currency.
        /// </summary>
        private void BindCurrency(DataSet RptCurr)
        {
            try
            {
                if (RptCurr.Tables[0] != null)
                {
                    // An empty table leaves the drop-down's items as they were instead of binding
                    // nothing.
                    if (RptCurr.Tables[0].Rows.Count > 0)
                    {
                        ddlCurrency.DataSource = RptCurr.Tables[0];
                        ddlCurrency.DataTextField = RptCurr.Tables[0].Columns["CR_TITLE"].ToString();
                        ddlCurrency.DataValueField = RptCurr.Tables[0].Columns["CR_CODE"].ToString();
                        ddlCurrency.DataBind();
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

        /// <summary>
        /// Builds a one-row table in the cheque grid's column layout. Its first row starts with row
        /// number 1, empty codes and texts, and debit and credit of "0.00".
        /// </summary>
        private void BindGridCheque()
        {
            try
            {
                DataTable myDataTable = new DataTable();
                DataRow myDataRow = null;
                myDataTable.Columns.Add(new DataColumn("lblrow", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("AccountCode", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("Title", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("Debit", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("Credit", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("CostCenter", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("Description", typeof(string)));
                myDataTable.Columns.Add(new DataColumn("ANALYSIS", typeof(string)));
                // Nine columns are defined, but only indexes 0 to 7 are set below, so "Descripton"
                // stays DBNull on the new row.
                myDataTable.Columns.Add(new DataColumn("Descripton", typeof(string)));

                myDataRow = myDataTable.NewRow();
                // The integer 1 is stored as the string "1", because the lblrow column is typed
                // string.
                myDataRow[0] = 1;
                myDataRow[1] = string.Empty;
                myDataRow[2] = string.Empty;
                myDataRow[3] = "0.00";
                myDataRow[4] = "0.00";
                myDataRow[5] = string.Empty;
                myDataRow[6] = string.Empty;
                myDataRow[7] = string.Empty;
                myDataTable.Rows.Add(myDataRow);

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

        #endregion
    } //class
} //namespace
