/*
 * Fills the voucher-detail rows held in ViewState with account, cost-centre, party and analysis
 * descriptions and with derived exchange rates. It also deletes the selected customer debit or
 * credit note together with its general-ledger voucher, and checks the amounts entered in a detail
 * grid. The page keeps its working DataSet under ViewState["datacollection"] and in the _dsData
 * field. UpdateData reloads the field from ViewState and writes it back after the lookups, while
 * the delete handler assumes _dsData is already set and swaps tables in it. The delete handler
 * reuses the evn envelope for every business call and sets its master before each one, so the
 * order of calls matters. The amount check reports failure by throwing, not through its return
 * value.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Web.Configuration;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using iSherp_Core.AR;
using iSherp_Core.GL;
using GLDataLayer;
#endregion
namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// Only the case "C" does any work, and only when GL_VCHRDETAIL has rows; any other value
        /// leaves the grid and ViewState untouched. There is no catch here, so a failed lookup or a
        /// failed decimal conversion leaves the method with an exception after the finally has
        /// cleared the local references.
        /// </summary>
        private void UpdateData(string strCase)
        {
            DataSet dsAccounts;
            // If nothing is stored under this key, _dsData becomes null and the first table access
            // below throws.
            _dsData = (DataSet)ViewState["datacollection"];

            if (strCase == "C")
            {
                if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                {
                    GLSetup.ChartOfAccount ac;
                    GLSetup.CostCenters CC;
                    DataSet ds_CCData;
                    GLSetup.Analysis1_BL v1;
                    DataSet v1DataSet;
                    GLSetup.Analysis2_BL v2;
                    DataSet v2DataSet;
                    GLSetup.Analysis3_BL v3;
                    DataSet v3DataSet;
                    GLSetup.Analysis4_BL v4;
                    DataSet v4DataSet;
                    GLSetup.Analysis5_BL v5;
                    DataSet v5DataSet;

                    try
                    {
                        GLSetup.Parties p = new GLSetup.Parties();
                        DataSet PartyData;
                        // Parties, accounts and cost centres are each fetched once before the
                        // loop, and each row searches them by resetting a RowFilter on their
                        // default view; the analysis lists are fetched inside the loop instead.
                        PartyData = (DataSet)p.getpicklist().GetMaster();

                        ac = new GLSetup.ChartOfAccount();
                        iSherp_Core.IEnvelope master = new iSherp_Core.Envelope();
                        // GetAll is called with two empty arguments, and its whole master set is
                        // searched per row.
                        master = ac.GetAll("", "");

                        dsAccounts = (DataSet)master.GetMaster();
                        dsAccounts.Tables[0].DefaultView.RowFilter = "";

                        CC = new GLSetup.CostCenters();
                        ds_CCData = (DataSet)CC.GetAll().GetMaster();

                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; i++)
                        {
                            dsAccounts.Tables[0].DefaultView.RowFilter = "";
                            // The stored account code goes through GetRawCode before it is matched
                            // against CA_ACC_CODE. On a match the row gets the title, and its code
                            // is replaced by the masked form CA_ACC_CODE_MASK; with no match both
                            // fields stay as they were.
                            dsAccounts.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"].ToString()) + "'";

                            if (dsAccounts.Tables[0].DefaultView.Count > 0)
                            {
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["acc_title"] = dsAccounts.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                                _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"] = dsAccounts.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                            }
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString().Length > 0)
                            {
                                ds_CCData.Tables[0].DefaultView.RowFilter = "";
                                // Cost centres follow the same pattern, but only for rows with a
                                // non-empty code: the raw code is used to match, and the masked
                                // code and description are written back.
                                ds_CCData.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE = '" + iSherp_Core.Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString()) + "'";
                                if (ds_CCData.Tables[0].DefaultView.Count > 0)
                                {
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["ccentredesc"] = ds_CCData.Tables[0].DefaultView[0]["CC_DESC"].ToString();
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"] = ds_CCData.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                }
                            }
                            if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                            {
                               PartyData.Tables[0].DefaultView.RowFilter = "";
                               // Party codes are matched exactly as stored, without GetRawCode,
                               // and only the description is written; VD_PARTY_CODE itself is not
                               // changed.
                               PartyData.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] + "'";

                               if (PartyData.Tables[0].DefaultView.Count > 0)
                               {
                                   _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = PartyData.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();
                               }
                            }
                            // Each analysis block runs only when its parameter converts to 1 and
                            // the row carries a code; Convert.ToInt32 throws if the parameter text
                            // is not a number.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS1) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        // The full analysis list is fetched again for every row
                                        // that has a code, and the finally clears the references
                                        // whether or not a match was found.
                                        v1 = new GLSetup.Analysis1_BL();
                                        master = v1.GetallAnalysis1();
                                        v1DataSet = (DataSet)master.GetMaster();

                                        v1DataSet.Tables[0].DefaultView.RowFilter = "";
                                        v1DataSet.Tables[0].DefaultView.RowFilter = "AN1_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"] + "'";

                                        if (v1DataSet.Tables[0].DefaultView.Count > 0)
                                        {
                                            // Descriptions are written through DefaultView[i],
                                            // whereas the lookups above use Rows[i]; the two
                                            // address the same row only while the detail view has
                                            // no filter or sort.
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = v1DataSet.Tables[0].DefaultView[0]["AN1_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        v1 = null;
                                        v1DataSet = null;
                                    }
                                }
                            }
                            // Analysis levels 2 to 5 repeat the level 1 steps, each with its own
                            // parameter, code column and description column.
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS2) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        v2 = new GLSetup.Analysis2_BL();
                                        master = v2.GetallAnalysis2();

                                        v2DataSet = (DataSet)master.GetMaster();

                                        v2DataSet.Tables[0].DefaultView.RowFilter = "";
                                        v2DataSet.Tables[0].DefaultView.RowFilter = "AN2_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"] + "'";

                                        if (v2DataSet.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] = v2DataSet.Tables[0].DefaultView[0]["AN2_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        v2 = null;
                                        v2DataSet = null;
                                    }
                                }
                            }
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS3) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        v3 = new GLSetup.Analysis3_BL();
                                        master = v3.GetallAnalysis3();
                                        v3DataSet = (DataSet)master.GetMaster();

                                        v3DataSet.Tables[0].DefaultView.RowFilter = "";
                                        v3DataSet.Tables[0].DefaultView.RowFilter = "AN3_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"] + "'";

                                        if (v3DataSet.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] = v3DataSet.Tables[0].DefaultView[0]["AN3_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        v3 = null;
                                        v3DataSet = null;
                                    }
                                }
                            }
                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS4) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        v4 = new GLSetup.Analysis4_BL();
                                        master = v4.GetallAnalysis4();
                                        v4DataSet = (DataSet)master.GetMaster();

                                        v4DataSet.Tables[0].DefaultView.RowFilter = "";
                                        v4DataSet.Tables[0].DefaultView.RowFilter = "AN4_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"] + "'";

                                        if (v4DataSet.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] = v4DataSet.Tables[0].DefaultView[0]["AN4_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        v4 = null;
                                        v4DataSet = null;
                                    }
                                }
                            }

                            if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS5) == 1)
                            {
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"].ToString().Length > 0)
                                {
                                    try
                                    {
                                        v5 = new GLSetup.Analysis5_BL();
                                        master = v5.GetallAnalysis5();
                                        v5DataSet = (DataSet)master.GetMaster();

                                        v5DataSet.Tables[0].DefaultView.RowFilter = "";
                                        v5DataSet.Tables[0].DefaultView.RowFilter = "AN5_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"] + "'";

                                        if (v5DataSet.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] = v5DataSet.Tables[0].DefaultView[0]["AN5_DESC"].ToString();
                                        }
                                    }
                                    finally
                                    {
                                        v5 = null;
                                        v5DataSet = null;
                                    }
                                }
                            }

                            decimal cr1;
                            decimal cr2;
                            decimal cr3;
                            decimal cr4;
                            decimal cr5;
                            decimal dramt;

                            // For each reporting currency the credit amount is taken, unless
                            // UXUtilities.Conversion_DecimaltoString gives "0" for it, in which
                            // case the debit amount is used. Convert.ToDecimal throws on an empty
                            // text, such as one from a null column.
                            cr1 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"].ToString());
                            cr2 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"].ToString());
                            cr3 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"].ToString());
                            cr4 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"].ToString());

                            cr5 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"].ToString());

                            // The voucher amount is chosen the other way round: debit first, and
                            // credit when the debit text converts to "0". Example: VD_DR_AMT 0,
                            // VD_CR_AMT 500 and VD_CR_REPCURR1 250 give dramt 500 and cr1 250, so
                            // exchrate_curr1 becomes 0.5.
                            dramt = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) != "0" ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"].ToString());

                            // When the chosen amount is zero the rates are skipped, which avoids a
                            // division by zero; the rate columns then keep whatever they held.
                            if (dramt != 0)
                            {
                                // Clearing the filter makes DefaultView[i] below index the table
                                // in row order, so the rates land on the row read at Rows[i] as
                                // long as no sort is set.
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = cr1 / dramt;

                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = cr2 / dramt;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = cr3 / dramt;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = cr4 / dramt;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = cr5 / dramt;

                            }
                            // Commits every table of the DataSet on each pass, so the
                            // descriptions, masked codes and rates written here leave no row in
                            // the Modified state.
                            _dsData.AcceptChanges();
                        }
                        ViewState["datacollection"] = _dsData;
                        GridView1.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                        // grid_row_count is reset to zero before DataBind, so the binding starts
                        // from a fresh count.
                        grid_row_count = 0;
                        GridView1.DataBind();
                    }
                    finally
                    {
                        ac = null;
                        CC = null;
                        dsAccounts = null;
                        ds_CCData = null;
                    }
                }
            }
        }

        #region TopDelete_Click
        /// <summary>
        /// Deletes the note selected in grd_Vchrs. Posted, verified, closed-period and knocked-off
        /// notes are rejected. Otherwise, inside a TransactionScope, the handler removes the
        /// general-ledger voucher, then each detail line and then the master, and commits only when
        /// the final count is positive. Nothing happens when grd_Vchrs has no items.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            // Stays false until all four selected values are read. An exception from an empty
            // selection, such as ToString on a missing value, therefore shows the row-selection
            // message instead of the raw error.
            bool rowRead = false;
            TransactionScope scope = null;
            try
            {
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                    rowRead = true;
                    decimal KOchecking;
                    KOchecking = new decimal();

                    // A missing or empty DND_SUM counts as zero; any positive value marks the note
                    // as knocked off and blocks the delete.
                    if (grd_Vchrs.SelectedValues["DND_SUM"] == null || grd_Vchrs.SelectedValues["DND_SUM"].ToString() == "")
                        KOchecking = 0;
                    else
                        KOchecking = Convert.ToDecimal(grd_Vchrs.SelectedValues["DND_SUM"].ToString());

                    // The note can be removed only while it is unposted, its verify tag equals
                    // gs_NO and the current period is open; if any of these fails, the alert is
                    // shown and nothing is deleted.
                    if (ls_Posted == gs_POSTED || ls_Verified != gs_NO || gs_CurrentPeriodClosed == gs_YES)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot Edit this voucher.');</script>", false);
                    }
                    else if (KOchecking > 0)
                    {
                        // This is checked only after the posted and verified tests, so a note that
                        // is both posted and knocked off shows the posted message.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Editing is not allowed. Because the selected document is knocked off.');</script>", false);
                    }
                    else if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        DataSet ds_invview = new DataSet();
                        // The master is read with the selected document type and voucher number;
                        // the two later master reads use the same arguments.
                        ds_invview = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2",203).GetMaster();


                        if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                        }
                        // A copy is added because a DataTable can belong to only one DataSet, and
                        // the table of the same name is removed first so the add does not fail on
                        // a duplicate name. ViewState holds the same DataSet object as _dsData, so
                        // later table changes in this method also reach it.
                        _dsData.Tables.Add(ds_invview.Tables["AR_DRCRNOTE_MST"].Copy());
                        ViewState["datacollection"] = _dsData;
                        //********************** Deleate the voucher ************

                        ViewState["PRE_VCHR_NO"] = null;
                        // PRE_VCHR_NO and the envelope's GL_DELVCHRMST are set only when the
                        // master row exists; otherwise evn keeps whatever master it held before
                        // this click.
                        if (ds_invview.Tables[0].Rows.Count > 0)
                        {
                            // When the note has no master row, an empty number is passed.
                            // The note keeps its voucher number in its voucher track row, not in the
                            // master.
                            DataView track = ((DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2", 203).GetDetail()).Tables["GL_VCHRTRACK"].DefaultView;
                            ViewState["PRE_VCHR_NO"] = track.Count > 0 ? track[0]["VT_VCHR_NO"].ToString() : "";
                            // DeleteVocuher takes the voucher's company, year and period from the
                            // GL_DELVCHRMST in the envelope: the note's own.
                            evn.SetMaster(new iSherp_Core.Schema_Classes.GL_DELVCHRMST { DVM_CO_CODE = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString(),
                                DVM_YEAR = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString(), DVM_PER = Convert.ToDecimal(ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"]) });
                        }
                        // The general-ledger voucher is deleted before the note's own rows, in one
                        // transaction that is completed only when the master delete succeeds, so
                        // a failed removal leaves the voucher and the note as they were.
                        scope = new TransactionScope();
                        // evn carries the GL_DELVCHRMST here, and DeleteVocuher is the first call
                        // made after the scope is opened.
                        _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "", ls_VchrType, evn);

                        // Holds the affected-row count of the most recent Remove or Delete_MST,
                        // which decides whether the master is deleted and whether the transaction
                        // commits.
                        int vd1 = 0;
                        //  ********************** Deleate the voucher Documents  ************

                        DataSet dsDetailCrView = new DataSet();
                        // The detail lines are read by voucher number only, without the document
                        // type used for the master reads.
                        dsDetailCrView = (DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "2").GetMaster();

                        DataSet ds_pre = new DataSet();
                        // GetAll runs while evn still carries the GL_DELVCHRMST master, and its
                        // first table replaces AR_DRCRNOTE_DTL in _dsData.
                        ds_pre = (DataSet)_voucher.GetAll(evn).GetMaster();

                        if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                        }
                        _dsData.Tables.Add(ds_pre.Tables[0].Copy());

                        // If the detail read returns no tables, nothing below runs. The scope is
                        // then disposed in the finally without Complete, so the voucher delete is
                        // rolled back and no message is shown.
                        if (dsDetailCrView.Tables.Count > 0)
                        {
                            // Prepares iSherpDbContext before the loop; the same AR_DRCRNOTE_DTL
                            // object is refilled with each line's key fields and passed through
                            // evn to Remove.
                            iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");
                            // The loop counts the rows of the first table but reads from the table
                            // named AR_DRCRNOTE_DTL, so the two must be the same table.
                            for (int j = 0; j < dsDetailCrView.Tables[0].Rows.Count; j++)
                            {
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_CO_CODE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_SITE_CODE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_YEAR"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_PERIOD"].ToString());
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_NO"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_TYPE"].ToString();
                                // DND_TRANSNO passes through Conversion_DecimaltoString before
                                // Convert.ToDecimal, unlike DND_PERIOD above, which is converted
                                // from its raw text.
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(dsDetailCrView.Tables["AR_DRCRNOTE_DTL"].DefaultView[j]["DND_TRANSNO"].ToString()));

                                evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_DTL);

                                // Each call overwrites vd1, so only the last line's count reaches
                                // the check below.
                                vd1 = _voucher.Remove(evn);
                            }
                            // The master is deleted only if the last detail Remove reported
                            // affected rows, or if the note has no detail lines.
                            if (vd1 > 0 || dsDetailCrView.Tables[0].Rows.Count == 0)
                            {
                                // The master is read again inside the scope, after the lines are
                                // gone, to take its key fields for the delete.
                                ds_invview = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2",203).GetMaster();

                                // The master table is removed from _dsData and is not added back,
                                // so from here on the working set holds no AR_DRCRNOTE_MST.
                                if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                                {
                                    _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                                }

                                // With no master row, no delete is issued and vd1 keeps the count
                                // from the last detail Remove, which then decides the commit and
                                // the message.
                                if (ds_invview.Tables[0].Rows.Count > 0)
                                {
                                    iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST");

                                    // This loop runs once and uses master row 0, so the master is
                                    // deleted a single time.
                                    for (int i = 0; i < 1; i++)
                                    {
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_SITE_CODE"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"].ToString());
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_DOCTYPE"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_TYPE"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_PST_TAG"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_VER_TAG"].ToString();
                                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = ds_invview.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_TRANS_TAG"].ToString();

                                        evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_MST);

                                        // Delete_MST's affected-row count replaces the detail
                                        // count in vd1.
                                        vd1 = _voucher.Delete_MST(evn);

                                    }
                                }
                                // Without Complete, disposing the scope rolls back everything done
                                // inside it, including the voucher delete; with Complete, Dispose
                                // commits.
                                if (vd1 > 0) scope.Complete();
                                scope.Dispose();
                                // The success message and the grid refresh appear only for a
                                // committed delete; a zero count ends the click without any
                                // message.
                                if (vd1 > 0)
                                {
                                    iSherp_Core.Utilities.SetMessage(lblMessage, "Voucher Delete successfully", iSherp_Core.MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = false;
                                    imgsuccess.Visible = true;
                                    fnt_pnl.Visible = true;
                                    back_pnl.Visible = false;

                                    DataSet ds_de = new DataSet();

                                    ds_de = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "2").GetMaster();
                                    // Rebinds grd_Vchrs after the committed delete.
                                    grd_Vchrs.Rebind();
                                }
                            }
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
                // Failures while reading the selected row produce the row-selection message; later
                // failures, including database failures, show the exception message.
                if (!rowRead)
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please select row for performing selected oprations   ');</script>", false);
                else
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>", false);
            }
            finally
            {
                // Disposes the scope on paths that skip the dispose above, such as an exception or
                // an uncommitted branch, so an unfinished transaction is rolled back.
                if (scope != null) scope.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Checks the amount column of glVchDetail. It returns true when every row passes and
        /// throws on the first row whose amount text is exactly "0" or empty, so callers must catch
        /// the exception to learn of a failure.
        /// </summary>
        private bool chekcing()
        {
            bool ch = true;
            for(int i=0;i < glVchDetail.Rows.Count;i++)
            {
                // The amount is read from the second control of the eighth cell, which must be a
                // RadNumericTextBox or the cast throws. The test compares text exactly, so only
                // "0" and "" are rejected.
                if (((RadNumericTextBox)(glVchDetail.Rows[i].Cells[7].Controls[1])).Text == "0" || ((RadNumericTextBox)(glVchDetail.Rows[i].Cells[7].Controls[1])).Text=="")
                {
                    ch = false;
                    throw new Exception("You have specified an invalid amount. Must be greater than zero");
                }
            }
            return ch;
        }

    }
}
