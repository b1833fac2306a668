/*
 * Enriches and deletes supplier debit and credit notes on this page. UpdateData takes the voucher
 * detail dataset from ViewState["datacollection"]. It fills each line's account, cost-centre,
 * party and analysis descriptions, computes per-currency exchange rates, stores the dataset back
 * and rebinds GridView1. TopDelete_Click handles the selected note in grd_Vchrs. It deletes the
 * linked GL voucher first, then each AP detail row, then the AP master row, and finally reloads
 * the listing. Its failures arrive as thrown exceptions, which a single catch turns into a logged
 * error and a failure message. chekcing walks glVchDetail and throws on a zero or blank amount.
 * The methods share the _dsData field, the evn envelope and the _voucher object.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using alroRex;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.AP;
using GLDataLayer;
using GLSetup;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {
        #region Methods
        /// <summary>
        /// Only strCase "C" does anything; any other value returns with the dataset and grid
        /// untouched. Lookup tables for accounts, cost centres and parties are fetched once and
        /// re-filtered for each detail row. Rows with no match keep their stored codes and
        /// descriptions.
        /// </summary>
        private void UpdateData(string strCase)
        {
            // Precondition: ViewState must already hold a DataSet with a GL_VCHRDETAIL table. The
            // cast gives null when the key is absent, and the Rows access below then throws.
            _dsData = (DataSet)ViewState["datacollection"];
            if (strCase == "C")
            {
                // An empty detail table skips every lookup, and GridView1 is not rebound either.
                if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                {
                    IBLChartOfAccount _blChartOfAccount;
                    IBLCostOfCenters _blCostCenter;
                    try
                    {
                        DataSet _dsPicklist, _dsAccounts;
                        _blChartOfAccount = new GLSetup.ChartOfAccount();
                        IBLParties _blParties = new Parties();
                        IEnvelope _evnParties = new Envelope();
                        _evnParties = _blParties.getpicklist(); _dsPicklist = (DataSet)_evnParties.GetMaster();
                        IEnvelope _envAccountsList = new Envelope();
                        // The chart of accounts is read once. Its DefaultView is then narrowed to
                        // one account code per detail row.
                        _envAccountsList = _blChartOfAccount.GetAll("", ""); _dsAccounts = (DataSet)_envAccountsList.GetMaster();
                        _dsAccounts.Tables[0].DefaultView.RowFilter = "";
                        DataSet _dsCostCenter;

                        // The cost-centre list is loaded once, before the loop, like the accounts.
                        _blCostCenter = new GLSetup.CostCenters(); _dsCostCenter = (DataSet)_blCostCenter.GetAll().GetMaster();
                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; ++i)
                        {
                            // Clearing the filter first means each row's lookup starts from the
                            // full, unfiltered account list.
                            _dsAccounts.Tables[0].DefaultView.RowFilter = "";
                            _dsAccounts.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE = '" + Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"]
                                .ToString()) + "'";
                            if (_dsAccounts.Tables[0].DefaultView.Count > 0)
                            {
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["acc_title"] = _dsAccounts.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"] = _dsAccounts.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            }
                            // Cost centres are optional per line. An empty code skips the lookup
                            // and leaves ccentredesc as it was.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString().Length > 0)
                            {
                                _dsCostCenter.Tables[0].DefaultView.RowFilter = "";
                                _dsCostCenter.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE = '" + Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"]
                                    .ToString()) + "'";
                                if (_dsCostCenter.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["ccentredesc"] = _dsCostCenter.Tables[0].DefaultView[0]["CC_DESC"].ToString();
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"] = _dsCostCenter.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                }
                            }
                            // Only party_desc is filled; VD_PARTY_CODE is matched as stored, with
                            // no GetRawCode step, and is not rewritten.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                            {
                                _dsPicklist.Tables[0].DefaultView.RowFilter = "";
                                _dsPicklist.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] +
                                                                              "'";
                                if (_dsPicklist.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = _dsPicklist.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();
                                }
                            }
                            //For Analysis Capture
                            if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) == 1)
                            {
                                // Each analysis dimension (1 to 5) is handled only when its
                                // PAR_ISANALYSISn parameter converts to 1 and the line has a code.
                                // Unlike accounts, the full analysis list is fetched inside the
                                // row loop, once for every qualifying line.
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"].ToString().Length > 0)
                                {
                                    IBLAnalysis1 _blAnalysis1;
                                    DataSet _dsAnalysis1;
                                    try
                                    {
                                        _blAnalysis1 = new Analysis1_BL();
                                        _dsAnalysis1 = (DataSet)_blAnalysis1.GetallAnalysis1().GetMaster();
                                        _dsAnalysis1.Tables[0].DefaultView.RowFilter = "";
                                        _dsAnalysis1.Tables[0].DefaultView.RowFilter = "AN1_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"] + "'";
                                        if (_dsAnalysis1.Tables[0].DefaultView.Count > 0)
                                        {
                                            // The description is written through DefaultView[i],
                                            // not Rows[i]. The two address the same row only while
                                            // GL_VCHRDETAIL's default view has no filter or sort
                                            // applied.
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = _dsAnalysis1.Tables[0].DefaultView[0]["AN1_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        _blAnalysis1 = null;
                                        _dsAnalysis1 = null;
                                    }
                                }
                            }
                            // The same pattern as analysis 1, using AN2_CODE and AN2_DESC.
                            if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"].ToString().Length > 0)
                                {
                                    IBLAnalysis2 _blAnalysis2;
                                    DataSet _dsAnalysis2;
                                    try
                                    {
                                        _blAnalysis2 = new Analysis2_BL();
                                        _dsAnalysis2 = (DataSet)_blAnalysis2.GetallAnalysis2().GetMaster();
                                        _dsAnalysis2.Tables[0].DefaultView.RowFilter = "";
                                        _dsAnalysis2.Tables[0].DefaultView.RowFilter = "AN2_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"] + "'";
                                        if (_dsAnalysis2.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] = _dsAnalysis2.Tables[0].DefaultView[0]["AN2_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        _blAnalysis2 = null;
                                        _dsAnalysis2 = null;
                                    }
                                }
                            }
                            // The same pattern as analysis 1, using AN3_CODE and AN3_DESC.
                            if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"].ToString().Length > 0)
                                {
                                    IBLAnalysis3 _blAnalysis3;
                                    DataSet _dsAnalysis3;
                                    try
                                    {
                                        _blAnalysis3 = new Analysis3_BL();
                                        _dsAnalysis3 = (DataSet)_blAnalysis3.GetallAnalysis3().GetMaster();
                                        _dsAnalysis3.Tables[0].DefaultView.RowFilter = "";
                                        _dsAnalysis3.Tables[0].DefaultView.RowFilter = "AN3_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"] +
                                                                                       "'";
                                        if (_dsAnalysis3.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] = _dsAnalysis3.Tables[0].DefaultView[0]["AN3_DESC"].ToString
                                                ();
                                        }
                                    }
                                    finally
                                    {
                                        _blAnalysis3 = null;
                                        _dsAnalysis3 = null;
                                    }
                                }
                            }
                            // The same pattern as analysis 1, using AN4_CODE and AN4_DESC.
                            if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"].ToString().Length > 0)
                                {
                                    IBLAnalysis4 _blAnalysis4;
                                    DataSet _dsAnalysis4;
                                    try
                                    {
                                        _blAnalysis4 = new Analysis4_BL();
                                        _dsAnalysis4 = (DataSet)_blAnalysis4.GetallAnalysis4().GetMaster();
                                        _dsAnalysis4.Tables[0].DefaultView.RowFilter = "";
                                        _dsAnalysis4.Tables[0].DefaultView.RowFilter = "AN4_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"] + "'";
                                        if (_dsAnalysis4.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] = _dsAnalysis4.Tables[0].DefaultView[0]["AN4_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        _blAnalysis4 = null;
                                        _dsAnalysis4 = null;
                                    }
                                }
                            }
                            // The same pattern as analysis 1, using AN5_CODE and AN5_DESC.
                            if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"].ToString().Length > 0)
                                {
                                    IBLAnalysis5 _blAnalysis5;
                                    DataSet _dsAnalysis5;
                                    try
                                    {
                                        _blAnalysis5 = new Analysis5_BL();
                                        _dsAnalysis5 = (DataSet)_blAnalysis5.GetallAnalysis5().GetMaster();
                                        _dsAnalysis5.Tables[0].DefaultView.RowFilter = "";
                                        _dsAnalysis5.Tables[0].DefaultView.RowFilter = "AN5_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"] + "'";
                                        if (_dsAnalysis5.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] = _dsAnalysis5.Tables[0].DefaultView[0]["AN5_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        _blAnalysis5 = null;
                                        _dsAnalysis5 = null;
                                    }
                                }
                            }

                            //Calc Exch Rate
                            decimal ld_Currency1 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"].ToString());
                            // Each reporting-currency amount takes the credit column unless it
                            // converts to the string "0", and otherwise falls back to the debit
                            // column. An empty value in the chosen column makes Convert.ToDecimal
                            // throw a FormatException.
                            decimal ld_Currency2 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"].ToString());
                            decimal ld_Currency3 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"].ToString());
                            decimal ld_Currency4 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"].ToString());
                            decimal ld_Currency5 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"].ToString());
                            decimal ld_BaseCurrency = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString())
                                != "0"
                                            ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString())
                                            : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"].ToString());

                            // A zero base amount would make the decimal divisions throw
                            // DivideByZeroException. For such lines the exchrate_curr columns keep
                            // whatever values they already had.
                            if (ld_BaseCurrency != 0)
                            {
                                // The filter is cleared so that DefaultView[i] lines up with the
                                // loop index for the rate writes.
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = ld_Currency1 / ld_BaseCurrency;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = ld_Currency2 / ld_BaseCurrency;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = ld_Currency3 / ld_BaseCurrency;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = ld_Currency4 / ld_BaseCurrency;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = ld_Currency5 / ld_BaseCurrency;

                            }
                            // Commits this row's edits, so the rows are stored with an Unchanged
                            // RowState.
                            _dsData.AcceptChanges();
                        }
                        // Storing the enriched dataset back lets the next postback start from the
                        // filled descriptions, masked codes and rates.
                        ViewState["datacollection"] = _dsData;
                        GridView1.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                        grid_row_count = 0;
                        GridView1.DataBind();
                    }
                    finally
                    {
                        // Only the local references are dropped here; nothing is disposed.
                        _blChartOfAccount = null;
                        _blCostCenter = null;
                    }
                }
            }
        }

        #endregion Methods
        #region Events
        /// <summary>
        /// Deletes the note selected in grd_Vchrs. It first checks that the note is not posted, not
        /// verified, not knocked off and not in a closed period. The order is then: GL voucher via
        /// DeleteVocuher, each AP_DRCRNOTE_DTL row via Remove, then the AP_DRCRNOTE_MST row via
        /// Delete_MST. Any exception, including the guard messages thrown here, ends in the catch
        /// block.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {

                    // Voucher type, number and tags come from the grid's selected row and are kept
                    // in page fields for the calls below.
                    ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                    decimal ln_Knocked_Off;
                    // A blank DND_SUM counts as nothing knocked off. Example: "" gives 0, which
                    // passes the check at 273, while 150.00 is refused.
                    if (string.IsNullOrEmpty(Convert.ToString(grd_Vchrs.SelectedValues["DND_SUM"]))) ln_Knocked_Off = 0;
                    else ln_Knocked_Off = Convert.ToDecimal(grd_Vchrs.SelectedValues["DND_SUM"].ToString());
                    // The note is refused if it is posted, if its verify tag differs from gs_NO,
                    // or if the current period is flagged closed. Any one of the three is enough.
                    if (ls_Posted == gs_POSTED || ls_Verified != gs_NO || gs_CurrentPeriodClosed == gs_YES)
                    {
                        throw new Exception("'Voucher is posted or verified. You cannot Edit this voucher.");
                    }
                    // Only a positive knocked-off sum blocks the delete.
                    if (ln_Knocked_Off > 0)
                    {
                        throw new Exception("Editing is not allowed. Because the selected document is knocked off.");
                    }
                    if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        DataSet _dsResult = new DataSet();
                        // The master row is read for the selected document type and voucher
                        // number.
                        _dsResult = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1").GetMaster();
                        if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                        {
                            _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                        }
                        // A copy is added because a DataTable can belong to only one DataSet.
                        // Adding _dsResult's own table would throw. The old table is removed first
                        // so the name stays unique.
                        _dsData.Tables.Add(_dsResult.Tables["AP_DRCRNOTE_MST"].Copy());
                        ViewState["datacollection"] = _dsData;
                        if (_dsResult.Tables[0].Rows.Count > 0)
                        {
                            ViewState["PRE_VCHR_NO"] = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_NO"].ToString();
                            // DeleteVocuher takes the voucher's company, year and period from the
                            // GL_DELVCHRMST in the envelope: the note's own.
                            iSherp_Core.Schema_Classes.GL_DELVCHRMST delVchr = new iSherp_Core.Schema_Classes.GL_DELVCHRMST();
                            delVchr.DVM_CO_CODE = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                            delVchr.DVM_YEAR = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                            delVchr.DVM_PER = Convert.ToDecimal(_dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"]);
                            evn.SetMaster(delVchr);
                        }
                        // The GL voucher is deleted before any AP rows. If this call throws, none
                        // of the AP deletes below run and the catch reports the failure.
                        _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "", ls_VchrType, evn);
                        int r = 0;
                        DataSet _dsResult1 = new DataSet();
                        // Detail rows are fetched by voucher number alone; the document type is
                        // not passed here.
                        _dsResult1 = (DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "1").GetMaster();

                        #region ------------------detail--------------

                        DataSet _dsResult2 = new DataSet();
                        // GetAll is called with evn as it stands, holding the GL_DELVCHRMST set
                        // above. Its first table replaces any AP_DRCRNOTE_DTL table in _dsData.
                        _dsResult2 = (DataSet)_voucher.GetAll(evn).GetMaster();
                        if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                        {
                            _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                        }
                        _dsData.Tables.Add(_dsResult2.Tables[0].Copy());

                        // The removals proceed when either detail or master rows were found.
                        if (_dsResult1.Tables[0].Rows.Count > 0 || _dsResult.Tables[0].Rows.Count > 0)
                        {
                            // Prepares the shared AP_DRCRNOTE_DTL schema object. Every loop pass
                            // overwrites its key fields and sends it in evn, so one object serves
                            // all detail rows.
                            iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
                            for (int i = 0; i < _dsResult1.Tables[0].Rows.Count; ++i)
                            {
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString());
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NO"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                // The transaction number goes through Conversion_DecimaltoString
                                // before decimal conversion, like the other numeric keys.
                                iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(_dsResult1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"]
                                        .ToString()));
                                evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);

                                // r is overwritten on each pass, so only the last Remove result
                                // reaches the check at 337. Example: three rows returning 1, 0, 1
                                // leave r = 1.
                                r = _voucher.Remove(evn);

                            }


                            // When the note had no detail lines, the master is still deleted.
                            if (r > 0 || _dsResult1.Tables[0].Rows.Count == 0)
                            {
                                // The master is re-read after the detail removals. The
                                // AP_DRCRNOTE_MST table is then removed from _dsData and not added
                                // back.
                                _dsResult = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1").GetMaster();
                                if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                                {
                                    _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                                }

                                // With no master row found, r still holds the last detail Remove
                                // result, and that alone decides the success branch at 365.
                                if (_dsResult.Tables[0].Rows.Count > 0)
                                {
                                    iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");
                                    // The loop runs once and reads master row 0, sending its
                                    // key to Delete_MST.
                                    for (int i = 0; i < 1; ++i)
                                    {
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_SITE_CODE"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(_dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"].ToString());
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DOCTYPE"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_TYPE"].ToString();
                                        // The posted, verified and transfer tags are sent with the
                                        // key fields, as read from the master row.
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PST_TAG"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VER_TAG"].ToString();
                                        iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = _dsResult.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_TRANS_TAG"].ToString();
                                        evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_MST);
                                        r = _voucher.Delete_MST(evn);
                                    }
                                }
                                // A zero result shows no message and leaves the listing grid
                                // unchanged.
                                if (r > 0)
                                {
                                    Utilities.SetMessage(lblMessage, "Voucher Delete successfully", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    // On success fnt_pnl is shown and back_pnl hidden.
                                    fnt_pnl.Visible = true;
                                    back_pnl.Visible = false;
                                    #region "Bind Grid"
                                    // This local DataSet hides the _dsData field within this
                                    // block. The refreshed listing is bound to grd_Vchrs, while
                                    // the field and ViewState["datacollection"] keep their earlier
                                    // contents.
                                    DataSet _dsData = new DataSet();
                                    _dsData = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue).GetMaster();
                                    grd_Vchrs.DataSource = _dsData.Tables["AP_DRCRNOTE_MST"];
                                    grd_Vchrs.DataBind();
                                    #endregion
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Both empty-grid branches throw the same message, which the catch shows
                        // as a failure.
                        throw new Exception("There is no Voucher to Delete");
                    }
                }
                else
                {
                    throw new Exception("There is no Voucher to Delete");
                }
            }
            catch (Exception ex)
            {
                // Each failure, whether a guard message or an error from a data call, is logged
                // and shown in lblMessage. DisableSave_UndoTopControl is then called on
                // TopControl.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        #endregion Events

        #region validation
        /// <summary>
        /// Returns true or throws; it never returns false, since the only false assignment is
        /// followed by a throw. An empty glVchDetail grid returns true.
        /// </summary>
        bool chekcing()
        {
            bool lb_return;
            lb_return = true;

            int ii_i = 0;

            for (ii_i = 0; ii_i < glVchDetail.Rows.Count; ii_i++)
            {
                // The amount is read as the control at index 1 in cell 7, cast to
                // RadNumericTextBox; any other control type there throws InvalidCastException.
                // Only the exact texts "0" and "" are rejected. Example: "0" throws, while "0.00"
                // or "25" passes.
                if (((RadNumericTextBox)glVchDetail.Rows[ii_i].Cells[7].Controls[1]).Text == "0" ||
                    ((RadNumericTextBox)glVchDetail.Rows[ii_i].Cells[7].Controls[1]).Text == "")
                {
                    lb_return = false;
                    throw new Exception("You have specified an invalid amount. Must be greater than zero");
                }
            }
            return lb_return;


        }
        #endregion
    }
}
