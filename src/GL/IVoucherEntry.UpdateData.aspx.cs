/*
 * Reads the voucher DataSet kept in ViewState under "CurrentFormDataStore" and uses it to refresh
 * two grids: the voucher detail grid glVchDetail and the reference document grid GridView1.
 * ClearFields resets the entry text boxes and removes two ViewState values. For case "C",
 * UpdateData loads the chart of accounts, the cost centers and the party picklist once. It then
 * walks every detail row, filling in description columns, turning codes into their masked form,
 * checking enabled analysis codes and working out exchange rates per row, before storing the
 * DataSet back and rebinding. UpdateData and SetDocData both need the DataSet to be in ViewState
 * before they are called.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Configuration;
using iSherp_Core;
using iSherp_Core.Exceptions;
using iSherp_Core.GL;
namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        #region Clear Form Fields
        /// <summary>
        /// ClearFields :: Clear All Entry Fields on New or Delete Records
        /// </summary>
        private void ClearFields()
        {
            // CLEAR TEXT BOXES
            txtQtyCr.Text = "0";
            // The two quantity totals and their difference are reset to the text "0", not left
            // empty, so the boxes show zero for a new voucher.
            txtQtyDr.Text = "0";
            txtQtyDiff.Text = "0";
            txtVchrNo.Text = "";
            txtNarration.Text = "";
            txtDefVchrType.Text = "";
            Txt_VouchType.Text = "";
            Txt_VouchDesc.Text = "";
            // After these two entries are set to null, any later read of them gets null until the
            // page stores new values.
            ViewState["PCase"] = null;
            ViewState["PVchrType"] = null;

        }
        #endregion
        #region UpdateData :: to Update Data Grids
        /// <summary>
        /// Only strCase "C" does any work. Any other value, null included, returns after reloading
        /// _dsData and changes nothing and rebinds nothing.
        /// </summary>
        private void UpdateData(string strCase)
        {
            // This overwrites the page-level _dsData field with the stored DataSet, which
            // SetDocData also does, so whichever ran last decides what the field holds.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            if (strCase == "C")
            {
                // With an empty detail table no lookup lists are loaded and glVchDetail is not
                // rebound, so the grid keeps whatever it showed before.
                if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                {
                    IBLChartOfAccount objCOA;
                    IBLCostOfCenters objCostCenters;
                    DataSet oAccount;
                    DataSet oCost;
                    try
                    {
                        // The party, account and cost center lists are each fetched once before
                        // the row loop, so every row's lookup only changes a RowFilter on an
                        // in-memory view instead of calling the business layer again.
                        IBLParties objParties;
                        objParties = new GLSetup.Parties();
                        IEnvelope objEnv;
                        objEnv = new iSherp_Core.Envelope();
                        objEnv = objParties.getpicklist();
                        DataSet orec;
                        orec = (DataSet)objEnv.GetMaster();
                        objCOA = new GLSetup.ChartOfAccount();
                        objEnv = new iSherp_Core.Envelope();
                        // Empty arguments are passed to GetAll, and the resulting table is used as
                        // the full list of accounts to match detail rows against.
                        objEnv = objCOA.GetAll("", "");
                        oAccount = (DataSet)objEnv.GetMaster();
                        oAccount.Tables[0].DefaultView.RowFilter = "";
                        objCostCenters = new GLSetup.CostCenters();
                        IEnvelope objEnv1;
                        objEnv1 = new iSherp_Core.Envelope();
                        objEnv1 = objCostCenters.GetAll();
                        oCost = (DataSet)objEnv1.GetMaster();
                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; i++)
                        {
                            oAccount.Tables[0].DefaultView.RowFilter = "";
                            // The row's account code is passed through GetRawCode before it is
                            // matched to CA_ACC_CODE. On a match the row takes CA_ACC_CODE_MASK,
                            // so after this step the row holds the masked form of the code.
                            oAccount.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"].ToString()) + "'";
                            if (oAccount.Tables[0].DefaultView.Count > 0)
                            {
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["acc_title"] = oAccount.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"] = oAccount.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            }
                            else
                            {
                                // An unknown account ends the method here, before the DataSet is
                                // written back to ViewState and before the grid is rebound. The
                                // finally block below only clears local references, and the
                                // exception still reaches the caller.
                                throw new Exception("Invalid Account Code");
                            }

                            // A cost center is optional: a row with an empty VD_COSTCNTR_CODE
                            // skips this lookup and its ccentredesc is left as it was.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString().Length > 0)
                            {
                                oCost.Tables[0].DefaultView.RowFilter = "";
                                // As with accounts, the code goes through GetRawCode for matching
                                // and is then replaced with CC_COSTCNTR_CODE_MASK, so the row ends
                                // up with the masked form.
                                oCost.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString()) + "'";
                                if (oCost.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["ccentredesc"] = oCost.Tables[0].DefaultView[0]["CC_DESC"].ToString();
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"] = oCost.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                }
                                else
                                {
                                    throw new Exception("Invalid Cost Center Code");
                                }
                            }

                            // Party codes are matched as stored, without GetRawCode, and only the
                            // description is copied. VD_PARTY_CODE itself is not rewritten.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                            {
                                orec.Tables[0].DefaultView.RowFilter = "";
                                orec.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] + "'";
                                if (orec.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = orec.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();
                                }
                                else
                                {
                                    throw new Exception("Invalid Party Code");
                                }
                            }
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                            {
                                orec.Tables[0].DefaultView.RowFilter = "";
                                orec.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] + "'";
                                if (orec.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = orec.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();
                                }
                                else
                                {
                                    throw new Exception("Invalid Party Code");
                                }
                            }
                            // Each analysis dimension is checked only when its PAR_ISANALYSISn
                            // parameter converts to 1. When it is off, the row's analysis code is
                            // not looked up and is not rejected.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS1) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"].ToString().Length > 0)
                                {
                                    IBLAnalysis1 objAnalysis;
                                    DataSet OAccount;
                                    try
                                    {
                                        objAnalysis = new GLSetup.Analysis1_BL();
                                        // Unlike the lists loaded before the loop, the analysis
                                        // list is fetched again for every row that has an analysis
                                        // code.
                                        OAccount = (DataSet)objAnalysis.GetallAnalysis1().GetMaster();
                                        OAccount.Tables[0].DefaultView.RowFilter = "";
                                        OAccount.Tables[0].DefaultView.RowFilter = "AN1_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"] + "'";
                                        if (OAccount.Tables[0].DefaultView.Count > 0)
                                        {
                                            // This write goes through DefaultView[i] while the
                                            // lookup read Rows[i]. Both refer to the same row only
                                            // while the detail view has no filter or sort that
                                            // reorders its rows.
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = OAccount.Tables[0].DefaultView[0]["AN1_DESC"].ToString();
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid Analysis Code");
                                        }
                                    }
                                    finally
                                    {
                                        // Clearing these locals has no effect on an exception
                                        // raised above: an unknown analysis code still leaves
                                        // UpdateData without saving or rebinding.
                                        objAnalysis = null;
                                        OAccount = null;
                                    }
                                }
                            }

                            // The second analysis dimension follows the same rule as the first:
                            // checked only when enabled and when the row has a code, using
                            // AN2_CODE and AN2_DESC.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS2) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"].ToString().Length > 0)
                                {
                                    IBLAnalysis2 objAnalysis;
                                    DataSet OAccount;
                                    try
                                    {
                                        objAnalysis = new GLSetup.Analysis2_BL();
                                        OAccount = (DataSet)objAnalysis.GetallAnalysis2().GetMaster();
                                        OAccount.Tables[0].DefaultView.RowFilter = "";
                                        OAccount.Tables[0].DefaultView.RowFilter = "AN2_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"] + "'";
                                        if (OAccount.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] = OAccount.Tables[0].DefaultView[0]["AN2_DESC"].ToString();
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid Analysis2 Code");
                                        }
                                    }
                                    finally
                                    {
                                        objAnalysis = null;
                                        OAccount = null;
                                    }
                                }
                            }
                            // The third dimension repeats the pattern, using AN3_CODE and AN3_DESC
                            // and writing analysis3_desc.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS3) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"].ToString().Length > 0)
                                {
                                    IBLAnalysis3 objAnalysis;
                                    DataSet OAccount;
                                    try
                                    {
                                        objAnalysis = new GLSetup.Analysis3_BL();
                                        OAccount = (DataSet)objAnalysis.GetallAnalysis3().GetMaster();
                                        OAccount.Tables[0].DefaultView.RowFilter = "";
                                        OAccount.Tables[0].DefaultView.RowFilter = "AN3_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"] + "'";
                                        if (OAccount.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] = OAccount.Tables[0].DefaultView[0]["AN3_DESC"].ToString();
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid Analysis3 Code");
                                        }
                                    }
                                    finally
                                    {
                                        objAnalysis = null;
                                        OAccount = null;
                                    }
                                }
                            }
                            // The fourth dimension repeats the pattern, using AN4_CODE and
                            // AN4_DESC.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS4) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"].ToString().Length > 0)
                                {
                                    IBLAnalysis4 objAnalysis;
                                    DataSet OAccount;
                                    try
                                    {
                                        objAnalysis = new GLSetup.Analysis4_BL();
                                        OAccount = (DataSet)objAnalysis.GetallAnalysis4().GetMaster();
                                        OAccount.Tables[0].DefaultView.RowFilter = "";
                                        OAccount.Tables[0].DefaultView.RowFilter = "AN4_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"] + "'";
                                        if (OAccount.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] = OAccount.Tables[0].DefaultView[0]["AN4_DESC"].ToString();
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid Analysis4 Code");
                                        }
                                    }
                                    finally
                                    {
                                        objAnalysis = null;
                                        OAccount = null;
                                    }
                                }
                            }
                            // The fifth dimension repeats the pattern, using AN5_CODE and
                            // AN5_DESC.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS5) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"].ToString().Length > 0)
                                {
                                    IBLAnalysis5 objAnalysis;
                                    DataSet OAccount;
                                    try
                                    {
                                        objAnalysis = new GLSetup.Analysis5_BL();
                                        OAccount = (DataSet)objAnalysis.GetallAnalysis5().GetMaster();
                                        OAccount.Tables[0].DefaultView.RowFilter = "";
                                        OAccount.Tables[0].DefaultView.RowFilter = "AN5_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"] + "'";
                                        if (OAccount.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] = OAccount.Tables[0].DefaultView[0]["AN5_DESC"].ToString();
                                        }
                                        else
                                        {
                                            throw new Exception("Invalid Analysis5 Code");
                                        }
                                    }
                                    finally
                                    {
                                        objAnalysis = null;
                                        OAccount = null;
                                    }
                                }
                            }
                            // For each reporting currency the credit amount is used unless its
                            // converted string is exactly "0", and otherwise the debit amount. d6
                            // picks in the opposite order, debit first. For example, with
                            // VD_DR_AMT 200, VD_CR_AMT 0, VD_CR_REPCURR1 0 and VD_DR_REPCURR1 50,
                            // d1 is 50 and d6 is 200. A DBNull column gives an empty string, which
                            // Convert.ToDecimal rejects with a FormatException.
                            decimal d1 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"].ToString());
                            decimal d2 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"].ToString());
                            decimal d3 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"].ToString());
                            decimal d4 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"].ToString());
                            decimal d5 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"].ToString());
                            // d6 is the row's base amount and divides every reporting-currency
                            // amount below, so a line's credit and debit reporting amounts are
                            // compared against the same side's base amount.
                            decimal d6 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) != "0" ? System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) : System.Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"].ToString());
                            // A row whose base amount is zero keeps its previous exchrate_curr
                            // values, which also avoids the DivideByZeroException that a decimal
                            // divide by zero would throw.
                            if (d6 != 0)
                            {
                                // The detail view's filter is cleared before the rate writes, so
                                // DefaultView[i] indexes the whole table rather than a filtered
                                // subset.
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                                // Continuing the example, exchrate_curr1 becomes 50 / 200 = 0.25,
                                // the reporting-currency amount per unit of base amount.
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = (d1 / d6);
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = (d2 / d6);
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = (d3 / d6);
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = (d4 / d6);
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = (d5 / d6);
                            }
                            // AcceptChanges runs for each row, so the filled-in descriptions,
                            // masked codes and rates are committed and the rows carry no pending
                            // edits. Anything that later checks RowState will not see them as user
                            // changes.
                            _dsData.AcceptChanges();
                        }
                        // The enriched DataSet is stored back so the next postback reads the
                        // masked codes and descriptions, not the values from before this call.
                        ViewState["CurrentFormDataStore"] = _dsData;
                        // "oldValues" is given the detail table itself as it stands after the
                        // refresh.
                        ViewState["oldValues"] = _dsData.Tables["GL_VCHRDETAIL"];
                        glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                        // grid_row_count is reset just before DataBind, so binding the detail rows
                        // starts with the counter at zero.
                        grid_row_count = 0;
                        glVchDetail.DataBind();
                        // The filters on the lookup lists are cleared after binding, leaving their
                        // views unfiltered before the references are dropped in the finally block.
                        oAccount.Tables[0].DefaultView.RowFilter = "";
                        orec.Tables[0].DefaultView.RowFilter = "";
                        oCost.Tables[0].DefaultView.RowFilter = "";
                    }
                    finally
                    {
                        // These locals are cleared whether the loop finished or an invalid code
                        // was thrown. The exception is not caught here and still reaches the
                        // caller.
                        objCOA = null;
                        objCostCenters = null;
                        oAccount = null;
                        oCost = null;
                    }
                }
            }

        }
        #endregion
        #region Setting Reference Documents Grid
        /// <summary>
        /// The reference document grid is bound to the GL_VCHRREFDOC table of the same stored
        /// DataSet that UpdateData uses, with no lookups or changes made to its rows.
        /// </summary>
        private void SetDocData()
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            GridView1.DataSource = _dsData.Tables["GL_VCHRREFDOC"];
            GridView1.DataBind();
        }
        #endregion
    }
}
