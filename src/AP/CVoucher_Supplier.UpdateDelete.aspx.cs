/*
 * Rebuilds display columns on the voucher detail lines, deletes a selected note together with its
 * linked voucher, and validates the amounts typed into the detail grid. The page keeps one working
 * DataSet in ViewState["datacollection"]. UpdateData reads it, fills descriptions, masked codes
 * and exchange rates on GL_VCHRDETAIL, and stores it back before rebinding GridView1.
 * TopDelete_Click swaps the AP_DRCRNOTE_MST and AP_DRCRNOTE_DTL tables inside that same DataSet.
 * It also reuses the page-level envelope evn across its business calls, so each SetMaster decides
 * what the next call receives. chekcing is separate and reads only the live controls of
 * glVchDetail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using GLDataLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Resources;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Data;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        /// <summary>
        /// Only case "C" does anything: any other strCase, or a GL_VCHRDETAIL table with no rows,
        /// leaves the grid and ViewState as they were. The DataSet is read from ViewState and
        /// assigned to the _dsData field, so every later method sees the same object.
        /// </summary>
        private void UpdateData(string strCase)
        {
           
                // get datatbale

                _dsData = (DataSet)ViewState["datacollection"];
                // first grid
                if (strCase == "C")
                {

                    //iterate data 
                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                    {
                        // The finally block is empty and there is no catch, so any lookup or
                        // conversion exception goes straight to the caller and the grid is not
                        // rebound.
                        try
                        {

                            // The party, account and cost-centre lists are each loaded once,
                            // before the loop, and then searched row by row through their
                            // DefaultView filters.
                            IBLChartOfAccount _coa = new GLSetup.ChartOfAccount();
                            IBLCostOfCenters _cc = new GLSetup.CostCenters();
                            IBLParties _pt = new Parties();
                            // load master recordset
                            DataSet _ds_party;
                            ////// PARTIES PICK LIST

                             IEnvelope Evn = new Envelope();
                            Evn = _pt.getpicklist();
                            _ds_party = (System.Data.DataSet)Evn.GetMaster();

                            // ACCOUNT TITLE
                            DataSet _ds_coa;
                            IEnvelope evn1 = new Envelope();
                            evn1 = _coa.GetAll("", "");
                            _ds_coa = (DataSet)evn1.GetMaster();
                            // Every lookup clears its RowFilter before setting a new one, so a
                            // filter left over from an earlier row never narrows the next search.
                            _ds_coa.Tables[0].DefaultView.RowFilter = "";


                            // cost centers

                            DataSet _ds_ccenter;
                            IEnvelope evn2 = new Envelope();
                            evn2 = _cc.GetAll();
                            _ds_ccenter = (DataSet)evn2.GetMaster();

                            // Each detail row is handled in turn. Unmatched codes leave that row's
                            // existing title, description or code untouched.
                            for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; i++)
                            {
                                // dr filling for account title
                                _ds_coa.Tables[0].DefaultView.RowFilter = "";
                                // The match uses the unmasked form returned by
                                // Utilities.GetRawCode. The stored code can already be in masked
                                // form, because a match writes CA_ACC_CODE_MASK back into
                                // VD_ACC_CODE.
                                _ds_coa.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE = '" + Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"].ToString()) + "'";

                                if (_ds_coa.Tables[0].DefaultView.Count > 0)
                                {
                                    // On a match the account title is filled and the code is
                                    // replaced by its masked display form. The first matching view
                                    // row wins.
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["acc_title"] = _ds_coa.Tables[0].DefaultView[0]["CA_TITLE"].ToString();
                                    _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ACC_CODE"] = _ds_coa.Tables[0].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                                }
                                // fill the description and code
                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString().Length > 0)
                                {
                                    // Cost-centre lookup is skipped when the row has no
                                    // cost-centre code. Otherwise it mirrors the account lookup:
                                    // raw code in the filter, masked code and CC_DESC written
                                    // back.
                                    _ds_ccenter.Tables[0].DefaultView.RowFilter = "";
                                    _ds_ccenter.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE = '" + Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"].ToString()) + "'";

                                    if (_ds_ccenter.Tables[0].DefaultView.Count > 0)
                                    {
                                        _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["ccentredesc"] = _ds_ccenter.Tables[0].DefaultView[0]["CC_DESC"].ToString();
                                        _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_COSTCNTR_CODE"] = _ds_ccenter.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                    }
                                }

                                if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"].ToString().Length > 0)
                                {
                                    _ds_party.Tables[0].DefaultView.RowFilter = "";
                                    // Unlike the account and cost-centre lookups, the party code
                                    // is compared as stored, with no GetRawCode conversion, and
                                    // only the description is written back.
                                    _ds_party.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_PARTY_CODE"] + "'";

                                    if (_ds_party.Tables[0].DefaultView.Count > 0)
                                    {
                                        _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["party_desc"] = _ds_party.Tables[0].DefaultView[0]["PS_PARTY_DESC"].ToString();

                                    }
                                }

                                // anasysis1
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"].ToString().Length > 0)
                                    {
                                        // Each analysis list is fetched inside the loop, so a grid
                                        // of n rows with analysis 1 enabled and filled makes n
                                        // calls to GetallAnalysis1. The list is used only when
                                        // Parameters.PAR_ISANALYSIS1 converts to 1.
                                        IBLAnalysis1 _analysis1BL = new Analysis1_BL();
                                        DataSet _ds_Analysis1;
                                        _ds_Analysis1 = (DataSet)_analysis1BL.GetallAnalysis1().GetMaster();
                                        _ds_Analysis1.Tables[0].DefaultView.RowFilter = "";
                                        _ds_Analysis1.Tables[0].DefaultView.RowFilter = "AN1_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS1"] + "'";

                                        if (_ds_Analysis1.Tables[0].DefaultView.Count > 0)
                                        {
                                            // The analysis descriptions and exchange rates are
                                            // written through DefaultView[i], not Rows[i]. Both
                                            // address the same row only while the detail table's
                                            // view has no filter or sort.
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = _ds_Analysis1.Tables[0].DefaultView[0]["AN1_DESC"].ToString();
                                        }
                                    }
                                }
                                //analysis2
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"].ToString().Length > 0)
                                    {
                                        // Analysis 2 follows the same rule as analysis 1: flag
                                        // PAR_ISANALYSIS2 must be 1 and VD_ANALYSIS2 non-empty
                                        // before the list is loaded and AN2_DESC copied.
                                        IBLAnalysis2 _analysis2BL = new Analysis2_BL();
                                        DataSet _ds_Analysis2;
                                        _ds_Analysis2 = (DataSet)_analysis2BL.GetallAnalysis2().GetMaster();
                                        _ds_Analysis2.Tables[0].DefaultView.RowFilter = "";
                                        _ds_Analysis2.Tables[0].DefaultView.RowFilter = "AN2_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS2"] + "'";

                                        if (_ds_Analysis2.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] = _ds_Analysis2.Tables[0].DefaultView[0]["AN2_DESC"].ToString();
                                        }
                                    }
                                }

                                // analysis3
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"].ToString().Length > 0)
                                    {
                                        // Analysis 3 uses the same pattern, keyed on AN3_CODE and
                                        // copying AN3_DESC into analysis3_desc.
                                        IBLAnalysis3 _analysis3BL = new Analysis3_BL();
                                        DataSet _ds_Analysis3;
                                        _ds_Analysis3 = (DataSet)_analysis3BL.GetallAnalysis3().GetMaster();
                                        _ds_Analysis3.Tables[0].DefaultView.RowFilter = "";
                                        _ds_Analysis3.Tables[0].DefaultView.RowFilter = "AN3_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS3"] + "'";

                                        if (_ds_Analysis3.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] = _ds_Analysis3.Tables[0].DefaultView[0]["AN3_DESC"].ToString();
                                        }
                                    }
                                }

                                // analysis 4
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"].ToString().Length > 0)
                                    {
                                        // Analysis 4 uses the same pattern, keyed on AN4_CODE and
                                        // copying AN4_DESC.
                                        IBLAnalysis4 _analysis4BL = new Analysis4_BL();
                                        DataSet _ds_Analysis4;
                                        _ds_Analysis4 = (DataSet)_analysis4BL.GetallAnalysis4().GetMaster();
                                        _ds_Analysis4.Tables[0].DefaultView.RowFilter = "";
                                        _ds_Analysis4.Tables[0].DefaultView.RowFilter = "AN4_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS4"] + "'";

                                        if (_ds_Analysis4.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] = _ds_Analysis4.Tables[0].DefaultView[0]["AN4_DESC"].ToString();
                                        }
                                    }
                                }

                                // analysis 5
                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) == 1)
                                {
                                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"].ToString().Length > 0)
                                    {
                                        // Analysis 5 uses the same pattern, keyed on AN5_CODE and
                                        // copying AN5_DESC.
                                        IBLAnalysis5 _analysis5BL = new Analysis5_BL();
                                        DataSet _ds_Analysis5;
                                        _ds_Analysis5 = (DataSet)_analysis5BL.GetallAnalysis5().GetMaster();
                                        _ds_Analysis5.Tables[0].DefaultView.RowFilter = "";
                                        _ds_Analysis5.Tables[0].DefaultView.RowFilter = "AN5_CODE = '" + _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["VD_ANALYSIS5"] + "'";

                                        if (_ds_Analysis5.Tables[0].DefaultView.Count > 0)
                                        {
                                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] = _ds_Analysis5.Tables[0].DefaultView[0]["AN5_DESC"].ToString();
                                        }
                                    }
                                }


                                // exchange rate 1
                                // whichever col has value
                                // setting the rates accordingly
                                decimal amt_curr1 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) != "0" ?
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"].ToString());

                                // Like amt_curr1 above, each reporting-currency amount takes the
                                // credit column when its text, passed through
                                // Conversion_DecimaltoString, is not "0", and otherwise takes the
                                // debit column. Convert.ToDecimal throws a FormatException on an
                                // empty string, so both columns need a numeric value.
                                decimal amt_curr2 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) != "0" ?
                                                    Convert.ToDecimal( _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"].ToString());

                                decimal amt_curr3 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) != "0" ?
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"].ToString());

                                decimal amt_curr4 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) != "0" ?
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"].ToString());

                                decimal amt_curr5 = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) != "0" ?
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"].ToString());

                                // The local amount checks the debit column first and falls back to
                                // credit, the reverse order of the reporting-currency amounts. A
                                // line is either debit or credit, so either order finds the one
                                // non-zero side.
                                decimal amt_local = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) != "0" ?
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"].ToString()) :
                                                    Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"].ToString());

                                //calculate the exch rate
                                if (amt_local != 0)
                                {
                                    // This runs only when the local amount is non-zero, which
                                    // avoids a DivideByZeroException. For a zero line the exchange
                                    // rates keep whatever they held. The detail view's filter is
                                    // cleared first so DefaultView[i] counts over all rows.
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                                    // Each rate is the reporting amount divided by the local
                                    // amount. For example, VD_DR_AMT 1000 with VD_CR_REPCURR1 0
                                    // and VD_DR_REPCURR1 250 gives amt_local 1000, amt_curr1 250
                                    // and exchrate_curr1 0.25.
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr1"] = amt_curr1 / amt_local;
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr2"] = amt_curr2 / amt_local;
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr3"] = amt_curr3 / amt_local;
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr4"] = amt_curr4 / amt_local;
                                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["exchrate_curr5"] = amt_curr5 / amt_local;
                                }

                                // AcceptChanges is applied to the whole DataSet on every pass.
                                // Every row in every table ends in the Unchanged state, so the
                                // filled columns look like original data to anything that later
                                // reads RowState or GetChanges.
                                _dsData.AcceptChanges();

                            }

                            // update the fields with correct values
                            ViewState["datacollection"] = _dsData;
                            // first grid

                            GridView1.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                            grid_row_count = 0;
                            GridView1.DataBind();

                        }
                        finally
                        {
                        }
                    }
               
                }
        }

       
        // delete operation
        private void TopDelete_Click(object sender, EventArgs e)
        {
            // Deletion runs in a fixed order: checks on the selected grid row, the linked voucher
            // through DeleteVocuher, then every detail row, then the master row. Every thrown
            // Exception, including the rule messages, ends in the catch below and is shown to the
            // user.
            try
            {
               // With no rows in grd_Vchrs the outer else throws "There is no Vocuher to Delete".
               if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                // SelectedValues is keyed by the grid's data key names. If no row is selected the
                // lookup yields null and ToString throws, which the catch reports as an error.
                ls_VchrType = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_VCHR_TYPE"].ToString();
                ls_VchrNo = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_NO"].ToString();
                ls_Posted = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_PST_TAG"].ToString();
                ls_Verified = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_VER_TAG"].ToString();
                // Convert.ToString turns a missing or null DND_SUM into an empty string instead of
                // throwing, so a note with no knock-off sum counts as zero below.
                string ls_FullPaid = Convert.ToString(((Hashtable)grd_Vchrs.SelectedValues)["DND_SUM"]);

                decimal ls_FullPaidStatus;
                if(string.IsNullOrEmpty(ls_FullPaid))
                {
                    ls_FullPaidStatus = 0;
                }
                else
                {
                    // A non-empty sum is parsed as a decimal. For example "150.00" becomes 150,
                    // which the knock-off check then rejects.
                    ls_FullPaidStatus = Convert.ToDecimal(((Hashtable)grd_Vchrs.SelectedValues)["DND_SUM"].ToString());
                }
                    


                // if posted and verified then cant modify
                if (ls_Posted == gs_POSTED || ls_Verified != gs_NO || gs_CurrentPeriodClosed == gs_YES)
                {
                    // Deletion is refused when the posted tag equals gs_POSTED, when the verified
                    // tag is anything other than gs_NO, or when gs_CurrentPeriodClosed equals
                    // gs_YES.
                    throw new Exception("Voucher is posted or verified. You cannot Edit this voucher.");
                }

                // Only a positive knocked-off sum blocks deletion; zero or a negative sum passes.
                if (ls_FullPaidStatus > 0)
                {
                    throw new Exception("Editing is not allowed. Because the selected document is knocked off");
                }

                // This repeats the outer item-count check, which has already passed on this path.
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    DataSet _dsTemp = new DataSet();
                    _dsTemp = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2").GetMaster();

                    //// get the schema for rest of both mst and det   
                    if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                    {
                        // A DataSet rejects a second table with the same name, so the old master
                        // table is removed before the fresh one is added.
                        _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                    }

                    // Copy() is needed because a DataTable can belong to only one DataSet, and the
                    // original still belongs to _dsTemp.
                    _dsData.Tables.Add(_dsTemp.Tables["AP_DRCRNOTE_MST"].Copy());
                    ViewState["datacollection"] = _dsData;

                    //// SAVE OLD VOUCHER NO TO DELETE 
                    if (_dsTemp.Tables[0].Rows.Count > 0)
                    {
                        // DNM_VCHR_NO, the voucher linked to the note, is kept separately from the
                        // note number DNM_NO. It is the number handed to DeleteVocuher.
                        ViewState["PRE_VCHR_NO"] = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_NO"].ToString();
                        // DeleteVocuher takes the voucher's company, year and period from the
                        // GL_DELVCHRMST in the envelope: the note's own.
                        iSherp_Core.Schema_Classes.GL_DELVCHRMST delVchr = new iSherp_Core.Schema_Classes.GL_DELVCHRMST();
                        delVchr.DVM_CO_CODE = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                        delVchr.DVM_YEAR = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                        delVchr.DVM_PER = Convert.ToDecimal(_dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"]);
                        // evn now carries the GL_DELVCHRMST object, and the following
                        // DeleteVocuher and GetAll calls receive it.
                        evn.SetMaster(delVchr);
                    }

                    //// DELETE FIRST DATA FROM MAIN SITE
                    _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : ""
                                                            , ls_VchrType, evn);

                    // By this point the linked voucher has been deleted, before any note rows are
                    // touched. If no master row was found above, the voucher number passed comes
                    // from any earlier PRE_VCHR_NO in ViewState, or "" if there is none.
                    int iCnt = 0;
                    DataSet _dsTemp1 = new DataSet();
                    // The detail rows are read by note number only, with the same "2" argument as
                    // the master read.
                    _dsTemp1 = (DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "2").GetMaster();

                    DataSet _dsDetail = new DataSet();
                    // GetAll receives evn while it still holds the GL_DELVCHRMST object, and only
                    // its first table is kept.
                    _dsDetail = (DataSet)_voucher.GetAll(evn).GetMaster();

                    if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                    {
                        _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                    }

                    // The copy of that first table is added in place of the removed
                    // AP_DRCRNOTE_DTL. Its name comes from whatever GetAll returned.
                    _dsData.Tables.Add(_dsDetail.Tables[0].Copy());

                    if (_dsTemp1.Tables[0].Rows.Count > 0)
                    {

                        // GetSchemaObject prepares the single AP_DRCRNOTE_DTL object on
                        // iSherpDbContext, and every iteration overwrites and reuses it.
                        iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");

                        for (int i = 0; i < _dsTemp1.Tables[0].Rows.Count; i++)
                        {

                            // Only the fields needed to identify the row and its type are copied
                            // from each fetched detail row before it is sent to Remove.
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString());
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NO"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();

                            // DND_TRANSNO goes through Conversion_DecimaltoString before
                            // Convert.ToDecimal, the same conversion UpdateData uses for amounts.
                            iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(_dsTemp1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));

                            evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);

                            // delete data in Details             
                            iCnt = _voucher.Remove(evn);

                        }

                        // iCnt is assigned, not added to, inside the loop, so this test reflects
                        // only the last Remove call. When no detail rows were fetched, the method
                        // ends here with no message and no exception.
                        if (iCnt > 0)
                        {
                            // The master is read again after its details are gone, and the master
                            // table is then dropped from _dsData; it is not added back in this
                            // method.
                            _dsTemp = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo,"2").GetMaster();
                            if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                            {
                                _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                            }
                            if (_dsTemp.Tables[0].Rows.Count > 0)
                            {

                                // Both the counter and the AP_DRCRNOTE_MST schema object are reset
                                // before the master deletes.
                                iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");
                                iCnt = 0;

                                // The loop runs once per detail row fetched earlier, and each pass
                                // sends the same first master row's keys. For example, three
                                // detail rows give three Delete_MST calls with identical keys, and
                                // iCnt is their summed result.
                                for (int i = 0; i < _dsTemp1.Tables[0].Rows.Count; i++)
                                {
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_SITE_CODE"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(_dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"].ToString());
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DOCTYPE"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_TYPE"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PST_TAG"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VER_TAG"].ToString();
                                    iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = _dsTemp.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_TRANS_TAG"].ToString();

                                    evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_MST);

                                    // delete master   
                                    iCnt += _voucher.Delete_MST(evn);
                                }
                            }

                            // Success is reported only when the summed master results are
                            // positive. A zero sum ends quietly with no message.
                            if (iCnt > 0)
                            {
                                Utilities.SetMessage(lblMessage, "Vocuher Delete successfully", MessageType.Success);
                                lblMessage.Visible = true;
                                imgerror.Visible = false;
                                imgsuccess.Visible = true;

                                // The panel holding fnt_pnl is shown and back_pnl is hidden,
                                // returning the user to the listing.
                                fnt_pnl.Visible = true;
                                back_pnl.Visible = false;

                                DataSet _dsCR = new DataSet();
                                // The listing is reloaded from the data source for the selected
                                // document type, so the deleted note no longer appears.
                                _dsCR = (DataSet)_voucher.SelectAll_Listing_CR(doc_type.SelectedValue).GetMaster();
                                grd_Vchrs.DataSource = _dsCR.Tables["AP_DRCRNOTE_MST"];
                                grd_Vchrs.DataBind();
                            }
                        }
                        else
                        {
                            // Reached when the last detail Remove returned zero or less. By then
                            // the linked voucher and any earlier detail rows have already been
                            // removed.
                            throw new Exception("Error while deleting Vocuher");
                        }
                    }

                }
                else
                {
                    throw new Exception("There is no Vocuher to Delete");
                }



            }
                else
            {
                // Reached only when grd_Vchrs had no items at the start.
                throw new Exception("There is no Vocuher to Delete");
            }

            }
            catch (Exception ex)
            {
                // Each failure is logged and its message shown as it stands, so the validation
                // texts thrown above reach the user word for word.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                imgsuccess.Visible = false;
                // After any failure the save and undo actions on TopControl are disabled.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Callers get either true or an exception. The false assignment is followed at once by a
        /// throw, so false is never returned.
        /// </summary>
        private bool chekcing()
        {
            Boolean result = true;
            int i = 0;

            for (i = 0; i < glVchDetail.Rows.Count; i++)
            {
                // The amount is taken from the second control in the eighth cell of each grid row.
                // The cast throws an InvalidCastException if that control is not a
                // RadNumericTextBox.
                RadNumericTextBox _amt = (RadNumericTextBox)glVchDetail.Rows[i].Cells[7].Controls[1];
                // Only the exact texts "0" and "" are rejected. Other zero-valued text, such as
                // "0.00", passes this comparison.
                if (_amt.Text == "0" || _amt.Text == "")
                {
                    result = false;
                    throw new Exception("You have specified an invalid amount. Must be greater than zero");
                }
            }
            return result;
        }
    }
}
