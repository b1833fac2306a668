/*
 * Fills the voucher-detail grid with lookup descriptions and exchange rates, deletes a selected
 * customer debit or credit note together with its general-ledger voucher, and checks the amounts
 * in a detail grid. UpdateData reads the DataSet kept in ViewState under "datacollection". It adds
 * text from the chart of accounts, cost centers, parties and enabled analysis lists, works out the
 * rates per row, then stores the set back and rebinds GridView1. TopDelete_Click reads the row
 * selected in grd_Vchrs, refuses notes that are blocked, and deletes the GL voucher, the detail
 * rows and the master row inside one TransactionScope. chekcing walks glVchDetail and throws on a
 * zero or blank amount.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GLSetup;
using iSherp_Core;
using alroRex;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI.GridExcelBuilder;
namespace alroRex.AR
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {

        /// <summary>
        /// Only strCase "C" does any work; any other value returns without touching the data or the
        /// grid. The GL_VCHRDETAIL rows must already have the acc_title, ccentredesc, party_desc,
        /// analysis1_desc to analysis5_desc and exchrate_curr1 to exchrate_curr5 columns, because a
        /// missing column makes the DataRow indexer throw.
        /// </summary>
        private void UpdateData(string strCase)
        {
            // The ViewState copy is the working set for the whole method and is written back to
            // ViewState only after every row has been processed.
            _dsData = (DataSet)ViewState["datacollection"];
            if (strCase == "C")
            {
                // An empty detail table skips all lookups, so neither ViewState nor GridView1 is
                // touched.
                if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                {
                    iSherp_Core.GL.IBLChartOfAccount objAcc = null;
                    iSherp_Core.GL.IBLCostOfCenters objCostCntr = null;
                    iSherp_Core.GL.IBLParties objParty = null;
                    DataSet ds_ChartAcct = null;
                    DataSet ds_Costcenters = null;

                    try
                    {
                        DataSet ds_parties;

                        // The party, account and cost-center lists are each fetched once before
                        // the loop. Each row then looks up its values by changing the RowFilter on
                        // those same DataViews.
                        objParty = new Parties();

                        IEnvelope eParties = new Envelope();

                        eParties = objParty.getpicklist();

                        ds_parties = (DataSet)eParties.GetMaster();

                        IEnvelope eCAcct = new Envelope();

                        objAcc = new ChartOfAccount();

                        eCAcct = objAcc.GetAll("", "");

                        ds_ChartAcct = new DataSet();

                        ds_ChartAcct = (DataSet)eCAcct.GetMaster();

                        // The filter is cleared here and again at the top of every pass, so a row
                        // never sees the match left by the previous row.
                        ds_ChartAcct.Tables[0].DefaultView.RowFilter = "";

                        IEnvelope eCC = new Envelope();

                        objCostCntr = new CostCenters();

                        ds_Costcenters = new DataSet();

                        eCC = objCostCntr.GetAll();

                        ds_Costcenters = (DataSet)eCC.GetMaster();



                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; i++)
                        {
                            // Account lookup: the row's code is passed through GetRawCode before
                            // the comparison with CA_ACC_CODE.
                            ds_ChartAcct.Tables[0].DefaultView.RowFilter = "";

                            ds_ChartAcct.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"].ToString()) + "'";

                            // On a match, CA_TITLE and the CA_ACC_CODE_MASK form of the code
                            // replace the row's values. With no match, both columns keep what they
                            // held.
                            if (ds_ChartAcct.Tables[0].DefaultView.Count > 0)
                            {
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["acc_title"] = ds_ChartAcct.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"] = ds_ChartAcct.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            }


                            // A blank cost-center code skips the lookup, leaving ccentredesc and
                            // VD_COSTCNTR_CODE unchanged.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString().Length > 0)
                            {
                                ds_Costcenters.Tables[0].DefaultView.RowFilter = "";

                                // As with accounts, the stored code goes through GetRawCode for
                                // the match, and a hit writes the CC_COSTCNTR_CODE_MASK form back
                                // into the row.
                                ds_Costcenters.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString()) + "'";

                                if (ds_Costcenters.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["ccentredesc"] = ds_Costcenters.Tables[0].DefaultView[0]["CC_DESC"].ToString();
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"] = ds_Costcenters.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                
                                }
                            }

                            // Party codes are matched exactly as stored, with no GetRawCode step.
                            // Only party_desc is written, so VD_PARTY_CODE itself is never
                            // rewritten.
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                            {
                                ds_parties.Tables[0].DefaultView.RowFilter = "";

                                ds_parties.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] + "'";

                                if (ds_parties.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = ds_parties.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();
                                }
                            }

                                // Each of the five analysis blocks runs only when its
                                // PAR_ISANALYSISn parameter converts to 1 and the row has a
                                // non-blank code for that dimension.
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"].ToString().Length > 0)
                                    {
                                        GLSetup.Analysis1_BL objAna1 = null;
                                        DataSet ds_Anal1 = new DataSet();
                                        try
                                        {
                                            objAna1 = new Analysis1_BL();

                                            // Unlike the lists loaded before the loop, the
                                            // analysis list is fetched again for every row that
                                            // has an analysis code.
                                            ds_Anal1 = (DataSet)objAna1.GetallAnalysis1().GetMaster();
                                            ds_Anal1.Tables[0].DefaultView.RowFilter = "";
                                            ds_Anal1.Tables[0].DefaultView.RowFilter = "AN1_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"] + "'";

                                            if (ds_Anal1.Tables[0].DefaultView.Count > 0)
                                            {
                                                // The description is written through DefaultView[i],
                                                // not Rows[i]. The two index the same row only while
                                                // the detail view has no filter or sort.
                                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] =
                                                  ds_Anal1.Tables[0].DefaultView[0]["AN1_DESC"].ToString();
                                            }
                                        }
                                        finally
                                        {
                                            // The finally block only drops references; nothing is
                                            // disposed, and any exception still reaches the
                                            // caller.
                                            objAna1 = null;
                                            ds_Anal1 = null;
                                        }
                                    }
                                }


                                // The same lookup as analysis 1, here keyed on AN2_CODE and
                                // writing analysis2_desc.
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"].ToString().Length > 0)
                                    {
                                        GLSetup.Analysis2_BL objAna2 = null;
                                        DataSet ds_Anal2 = new DataSet();

                                        try
                                        {
                                            objAna2 = new Analysis2_BL();

                                            ds_Anal2 = (DataSet)objAna2.GetallAnalysis2().GetMaster();
                                            ds_Anal2.Tables[0].DefaultView.RowFilter = "";
                                            ds_Anal2.Tables[0].DefaultView.RowFilter = "AN2_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"] + "'";

                                            if (ds_Anal2.Tables[0].DefaultView.Count > 0)
                                            {
                                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] =
                                                  ds_Anal2.Tables[0].DefaultView[0]["AN2_DESC"].ToString();
                                            }
                                        }
                                        finally
                                        {
                                            objAna2 = null;
                                            ds_Anal2 = null;

                                        }

                                    }
                                }

                                // The same lookup keyed on AN3_CODE and writing analysis3_desc.
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"].ToString().Length > 0)
                                    {
                                        Analysis3_BL objAna3 = null;
                                        DataSet ds_Anal3 = new DataSet();
                                        try
                                        {

                                            objAna3 = new Analysis3_BL();

                                            ds_Anal3 = (DataSet)objAna3.GetallAnalysis3().GetMaster();

                                            ds_Anal3.Tables[0].DefaultView.RowFilter = "";
                                            ds_Anal3.Tables[0].DefaultView.RowFilter = "AN3_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"] + "'";

                                            if (ds_Anal3.Tables[0].DefaultView.Count > 0)
                                            {
                                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] =
                                                  ds_Anal3.Tables[0].DefaultView[0]["AN3_DESC"].ToString();
                                            }


                                        }
                                        finally
                                        {
                                            objAna3 = null;
                                            ds_Anal3 = null;
                                        }
                                    }
                                }

                                // The same lookup keyed on AN4_CODE and writing analysis4_desc.
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"].ToString().Length > 0)
                                    {
                                        GLSetup.Analysis4_BL objAna4 = null;
                                        DataSet ds_Anal4 = new DataSet();

                                        try
                                        {

                                            objAna4 = new Analysis4_BL();



                                            ds_Anal4 = (DataSet)objAna4.GetallAnalysis4().GetMaster();
                                            ds_Anal4.Tables[0].DefaultView.RowFilter = "";
                                            ds_Anal4.Tables[0].DefaultView.RowFilter = "AN4_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"] + "'";

                                            if (ds_Anal4.Tables[0].DefaultView.Count > 0)
                                            {
                                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] =
                                                  ds_Anal4.Tables[0].DefaultView[0]["AN4_DESC"].ToString();
                                            }
                                        }
                                        finally
                                        {
                                            objAna4 = null;
                                            ds_Anal4 = null;
                                        }
                                    }
                                }

                                // The same lookup keyed on AN5_CODE and writing analysis5_desc.
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"].ToString().Length > 0)
                                    {
                                        GLSetup.Analysis5_BL objAna5 = null;
                                        DataSet ds_Anal5 = new DataSet();
                                        try
                                        {
                                            objAna5 = new Analysis5_BL();

                                            ds_Anal5 = (DataSet)objAna5.GetallAnalysis5().GetMaster();
                                            ds_Anal5.Tables[0].DefaultView.RowFilter = "";
                                            ds_Anal5.Tables[0].DefaultView.RowFilter = "AN5_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"] + "'";

                                            if (ds_Anal5.Tables[0].DefaultView.Count > 0)
                                            {
                                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] =
                                                  ds_Anal5.Tables[0].DefaultView[0]["AN5_DESC"].ToString();
                                            }
                                        }
                                        finally
                                        {
                                            objAna5 = null;
                                            ds_Anal5 = null;
                                        }
                                    }
                                }

                                //Calculate Exchange Rates



                                decimal amt1 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"].ToString());

                                // amt1 on the line above and amt2 to amt5 here each take the
                                // reporting-currency credit amount, unless
                                // Conversion_DecimaltoString formats it as "0"; in that case they
                                // take the debit amount. If the chosen column is blank,
                                // Convert.ToDecimal throws.
                                decimal amt2 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"].ToString());

                                decimal amt3 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"].ToString());

                                decimal amt4 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"].ToString());

                                decimal amt5 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"].ToString());

                                // The base amount prefers the debit side and falls back to the
                                // credit side, the reverse order of the reporting amounts.
                                decimal amt6 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"].ToString());

                                // A zero base amount skips the division, so it cannot raise
                                // DivideByZeroException. In that case the exchrate columns keep
                                // their earlier values.
                                if (amt6 != 0)
                                {
                                    // Clearing the detail view's filter keeps DefaultView[i]
                                    // aligned with Rows[i] for the rate writes below.
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

                                    // Each rate is the reporting amount divided by the base
                                    // amount. For example, debit 200 and reporting debit 50, with
                                    // the credit columns formatting as "0", give amt6 = 200, amt1
                                    // = 50 and exchrate_curr1 = 0.25.
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = Convert.ToDecimal(amt1 / amt6);
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = Convert.ToDecimal(amt2 / amt6);
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = Convert.ToDecimal(amt3 / amt6);
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = Convert.ToDecimal(amt4 / amt6);
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = Convert.ToDecimal(amt5 / amt6);
                                }
                                // AcceptChanges commits the whole DataSet on every pass, so
                                // afterwards every row's RowState is Unchanged and nothing is left
                                // marked as modified.
                                _dsData.AcceptChanges();
                        }

                        // The filled set replaces the ViewState copy before binding, so later
                        // postbacks read the descriptions and rates.
                        ViewState["datacollection"] = _dsData;
                        GridView1.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                        // grid_row_count is set to 0 before GridView1.DataBind runs.
                        grid_row_count = 0;
                        GridView1.DataBind();
                    }

                    finally
                    {
                        // Only references are cleared here; a lookup failure still propagates out
                        // of UpdateData.
                        objAcc = null;
                        objCostCntr = null;
                        ds_ChartAcct = null;
                        ds_Costcenters = null;
                    }
                }
            }
        }



        /// <summary>
        /// This deletes the selected note. The order is: check the note can be deleted, remove its
        /// GL voucher, remove each detail line, then remove the master row. Having no row selected
        /// shows the "select row" alert; a later failure shows its own message.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            // rowRead becomes true only after all four selected values are read. An exception
            // before that point shows the select-row alert, while any later one shows its own
            // message.
            bool rowRead = false;
            // scope stays null until the voucher deletion starts. Disposing a TransactionScope
            // that was never completed rolls back the work enlisted in it.
            System.Transactions.TransactionScope scope = null;
            try
            {
            // With an empty grid nothing happens and no alert is shown.
            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                rowRead = true;
                decimal amt;

                // A missing or blank DND_SUM counts as 0. Only a positive sum blocks the delete as
                // knocked off; zero or negative sums go on.
                if (grd_Vchrs.SelectedValues["DND_SUM"] == null || grd_Vchrs.SelectedValues["DND_SUM"].ToString().Trim() == "")
                    amt = 0;
                else
                    amt = Convert.ToDecimal(grd_Vchrs.SelectedValues["DND_SUM"].ToString());

                    // The delete is refused when the note is posted, when its verified tag is
                    // anything other than gs_NO, or when gs_CurrentPeriodClosed is gs_YES.
                    if ((ls_Posted == gs_POSTED) || (ls_Verified != gs_NO) || gs_CurrentPeriodClosed == gs_YES)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot Edit this voucher.');</script>", false);
                    }
                    else if (amt > 0)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Editing is not allowed. Because the selected document is knocked off.');</script>", false);
                    }
                    else if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        //deleting mst table
                        DataSet dsSet0 = new System.Data.DataSet();

                        // The master is fetched fresh rather than taken from the grid. Copy is
                        // needed because a DataTable can belong to only one DataSet, and Add would
                        // otherwise throw.
                        dsSet0 = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1", 202).GetMaster();
                        if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                        }
                        _dsData.Tables.Add(dsSet0.Tables["AR_DRCRNOTE_MST"].Copy());

                        // PRE_VCHR_NO is cleared so a number left by an earlier postback is never
                        // used for this note.
                        ViewState["datacollection"] = _dsData;
                        ViewState["PRE_VCHR_NO"] = null;
                        // Tables[0] is taken to be AR_DRCRNOTE_MST here, since the row count is
                        // read by index but the values below are read by name.
                        if (dsSet0.Tables[0].Rows.Count > 0)
                        {
                            // When no master row is found, an empty voucher number is passed.
                            // The note keeps its voucher number in its voucher track row, not in the
                            // master.
                            DataView track = ((DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1", 202).GetDetail()).Tables["GL_VCHRTRACK"].DefaultView;
                            // A note with no voucher track row also yields an empty voucher
                            // number.
                            ViewState["PRE_VCHR_NO"] = track.Count > 0 ? track[0]["VT_VCHR_NO"].ToString() : "";
                            // DeleteVocuher takes the voucher's company, year and period from the
                            // GL_DELVCHRMST in the envelope: the note's own.
                            evn.SetMaster(new iSherp_Core.Schema_Classes.GL_DELVCHRMST { DVM_CO_CODE = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString(),
                                DVM_YEAR = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString(), DVM_PER = Convert.ToDecimal(dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"]) });
                        }

                        // The general-ledger voucher is deleted before any note rows, in one
                        // transaction that is completed only when the master delete succeeds, so
                        // a failure later in this method leaves the voucher and the note as they
                        // were.
                        scope = new System.Transactions.TransactionScope();
                        // A null PRE_VCHR_NO is passed as an empty string. The deletion runs
                        // inside scope, so it is undone unless scope.Complete is reached.
                        this._VoucherEntry.DeleteVocuher((ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : ""), ls_VchrType, evn);



                        // recAffected stays 0 unless a detail removal or the master delete returns
                        // a count.
                        int recAffected = 0;
                        //deleteing dtl table
                        DataSet dsSet = new System.Data.DataSet();
                        // These are the note's detail rows; their keys feed the removal loop
                        // below.
                        dsSet = (DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "1").GetMaster();


                        DataSet dsSet1 = new System.Data.DataSet();

                        // GetAll is called with evn as it stands at this point, and its first
                        // table replaces AR_DRCRNOTE_DTL in _dsData.
                        dsSet1 = (DataSet)_voucher.GetAll(evn).GetMaster();

                        if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                        }
                        _dsData.Tables.Add(dsSet1.Tables[0].Copy());


                        // If GET_DOC_DTL returns no tables, nothing more happens. scope is then
                        // disposed in finally without Complete, so the voucher deletion is rolled
                        // back and no message is shown.
                        if (dsSet.Tables.Count > 0)
                        {
                            // The same iSherpDbContext.AR_DRCRNOTE_DTL object is refilled on each
                            // pass and set as evn's master before Remove.
                            GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");

                            // The loop counts Tables[0] rows but reads the AR_DRCRNOTE_DTL view by
                            // name. This needs that table to be first and its view to be
                            // unfiltered.
                            for (int i = 0; i < dsSet.Tables[0].Rows.Count; i++)
                            {
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString());
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NO"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                // DND_TRANSNO goes through Conversion_DecimaltoString before
                                // Convert.ToDecimal, like the amounts in UpdateData.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(dsSet.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));
                                evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL);
                                // recAffected holds only the result of the last detail removal.
                                // That value decides whether the master row is deleted, unless
                                // the note has no detail lines.
                                recAffected = _voucher.Remove(evn);
                            }

                            // When the last removal returned 0, nothing further runs: scope is
                            // disposed in finally without Complete and no message is shown.
                            if (recAffected > 0 || dsSet.Tables[0].Rows.Count == 0)
                            {

                                // The master is read again after the detail removals, inside the
                                // same scope. _dsData is left without an AR_DRCRNOTE_MST table
                                // from here on.
                                dsSet0 = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1", 202).GetMaster();
                                if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                                {
                                    _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                                }

                                // When no master row is found, recAffected keeps the last detail
                                // result. A positive value then completes scope without any master
                                // delete.
                                if (dsSet0.Tables[0].Rows.Count > 0)
                                {
                                    GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST");
                                    // The loop body runs exactly once, always reading row 0 of the
                                    // master view.
                                    for (int i = 0; i < 1; i++)
                                    {
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_SITE_CODE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"].ToString());
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_DOCTYPE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_TYPE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PST_TAG"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_VER_TAG"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = dsSet0.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_TRANS_TAG"].ToString();
                                        evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST);
                                        // The master delete's count replaces the detail count, so
                                        // success now depends only on this call.
                                        recAffected = _voucher.Delete_MST(evn);
                                    }
                                }
                                // Complete is called only for a positive count. Dispose then
                                // commits or rolls back the voucher deletion, the detail removals
                                // and the master delete together.
                                if (recAffected > 0) scope.Complete();
                                scope.Dispose();

                                // The success panel is shown and the error image hidden only when
                                // the master delete, or the fallback detail count, was positive.
                                if (recAffected > 0)
                                {
                                    Utilities.SetMessage(lblMessage, "Voucher Delete successfully", MessageType.Success);

                                    lblMessage.Visible = true;
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    fnt_pnl.Visible = true;
                                    back_pnl.Visible = false;

                                    DataSet dsSet3 = new System.Data.DataSet();
                                    // The listing is fetched, but only grd_Vchrs.Rebind below
                                    // refreshes the grid, which makes it fetch its data again.
                                    dsSet3 = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "1").GetMaster();

                                    grd_Vchrs.Rebind();
                                }

                            } // if statment for record afftected in dtl
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher to Edit');</script>", false);
                    }
                }
        }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the exception text so
                // the alert script stays valid.
                if (!rowRead)
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please select row for performing selected oprations   ');</script>", false);
                else
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>", false);
            }
            finally
            {
                // This second Dispose covers every exit, so an exception after the scope was
                // created rolls back the voucher deletion and any detail removals.
                if (scope != null) scope.Dispose();
            }

        }

        /// <summary>
        /// Walks every row of glVchDetail and reads the Text of the RadNumericTextBox at
        /// Cells[7].Controls[1]. The cast throws if that control is of another type.
        /// </summary>
        private bool chekcing()
        {
            bool ret = true;
            // Only the exact texts "0" and "" fail. Any other text, such as "0.00" or a negative
            // number, passes.
            for (int i = 0; i < glVchDetail.Rows.Count; i++)
            {
                // check for correct amount
                if (((RadNumericTextBox)this.glVchDetail.Rows[i].Cells[7].Controls[1]).Text == "0" || ((RadNumericTextBox)this.glVchDetail.Rows[i].Cells[7].Controls[1]).Text == "")
                {
                    ret = false;
                    // The first failing row throws, so the caller must catch this to show the
                    // message; rows after it are not checked.
                    throw new Exception("You have specified an invalid amount. Must be greater than zero");
                }

            }

            // ret is only ever true here, because a failing row throws instead of returning false.
            return ret;
        }
    }
}
