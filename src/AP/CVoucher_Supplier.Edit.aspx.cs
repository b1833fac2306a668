/*
 * Loads a supplier debit/credit note picked in the voucher grid into the page for editing, after
 * refusing notes that are posted, verified, knocked off or in a closed period. The grid selection
 * supplies the note number. The number fetches the note master, which fills the header controls.
 * It also fetches the detail rows, which are copied column by column into a detail table and bound
 * to the line grid. Last, the GL voucher linked through the master's stored voucher number is
 * loaded. All of this shares one DataSet, _dsData, kept in ViewState["datacollection"], whose
 * tables are swapped by name. Every failure, including each refusal, is raised as an Exception and
 * ends in the single catch that logs it and shows its text.
 */
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.GL;
using iSherp_Core.Inventory_Transactions;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core.HR;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GL_OPERATIONS = GLSetup;

namespace alroRex.AP
{
    public partial class CVoucher_Supplier : System.Web.UI.Page
    {
        /// <summary>
        /// Each refusal is a thrown Exception whose text is meant for the user, so the catch block
        /// is also the path for validation messages; nothing is returned.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid the else branch throws the "no voucher" message; otherwise
                // the selected row's data keys are read from SelectedValues.
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    ls_VchrType = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_VCHR_TYPE"].ToString();
                    // ls_VchrNo keys both the master and the detail lookups below.
                    ls_VchrNo = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_NO"].ToString();
                    ls_Posted = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_PST_TAG"].ToString();
                    ls_Verified = ((Hashtable)grd_Vchrs.SelectedValues)["DNM_VER_TAG"].ToString();
                    decimal amt;
                    // Convert.ToString turns a null or DBNull sum into "", which is treated as 0;
                    // a sum of "1500.00" becomes 1500 and is refused below as knocked off.
                    if (string.IsNullOrEmpty(Convert.ToString(((Hashtable)grd_Vchrs.SelectedValues)["DND_SUM"])))
                    {
                        amt = 0;
                    }
                    else
                    {
                        amt = Convert.ToDecimal(((Hashtable)grd_Vchrs.SelectedValues)["DND_SUM"].ToString());
                    }
                    // Refuses when the note is posted, when its verified tag is anything other
                    // than gs_NO, or when the current period is closed; these checks run before
                    // clear_controls, so a refused note leaves the form untouched apart from the
                    // error message.
                    if ((ls_Posted == gs_POSTED || ls_Verified != gs_NO) || (gs_CurrentPeriodClosed == gs_YES))
                    {
                        throw new Exception("Voucher is posted or verified. You cannot Edit this voucher.");
                    }
                    // Any positive knocked-off sum blocks editing; 0 or a negative sum passes.
                    if (amt > 0)
                    {
                        throw new Exception("Editing is not allowed. Because the selected document is knocked off");
                    }

                    if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        clear_controls();
                        // Only single tables inside this DataSet are replaced below, so any other
                        // tables it already holds from earlier postbacks stay in place.
                        _dsData = (DataSet)ViewState["datacollection"];

                        fnt_pnl.Visible = false;
                        back_pnl.Visible = true;
                        RadPageView4.Visible = true;
                        // Edit mode is kept in ViewState so that it survives postbacks.
                        ViewState["action"] = "E";

                        DataSet ds = new DataSet();
                        // The master lookup uses the document type chosen in doc_type together
                        // with the note number and "2"; the detail lookup below passes the same
                        // "2".
                        ds = ((DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2").GetMaster());

                        // DataSet.Tables.Add throws DuplicateNameException when a table of that
                        // name is present, so the old copy is removed first.
                        if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                        {
                            _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                        }
                        // A DataTable can belong to only one DataSet, so a copy is added instead
                        // of ds's own table.
                        _dsData.Tables.Add(ds.Tables["AP_DRCRNOTE_MST"].Copy());
                        ViewState["datacollection"] = _dsData;

                        // The header controls are filled from the first master row.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            NO_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                            SupplierCheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CST_CODE_MASK"].ToString();
                            SUPTITLE_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CST_TITLE"].ToString();
                            AMOUNT_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_AMOUNT"].ToString();
                            CREDIT_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CREDIT_DAYS"].ToString();
                            REF_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_REF"].ToString();

                            CostOfCenterCheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();

                            CC_TITLE.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CC_DESC"].ToString();

                            PARTY_TITLE.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["PS_PARTY_DESC"].ToString();

                            NARATION_TXT.InnerText = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DESC"].ToString();

                            // The date goes through its string form and Convert.ToDateTime, which
                            // parses with the current culture; an empty value throws
                            // FormatException and stops here with the earlier controls already
                            // filled.
                            rdpAddDate.SelectedDate = Convert.ToDateTime(ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DT"].ToString());

                            CURR_DROP.SelectedValue = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CURR_CODE"].ToString();
                            // The GL voucher lookups further down read VCHR_DROP.SelectedValue, so
                            // this assignment has to come before them.
                            VCHR_DROP.SelectedValue = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_TYPE"].ToString(); //SET VOUCHER TYPE

                            ViewState["CST_TYPE"] = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CUST_TYPE"].ToString();

                            // This stored voucher number links the note to its GL voucher and keys
                            // both GL lookups; when the master has no rows, whatever value
                            // ViewState already held is used.
                            ViewState["PRE_VCHR_NO"] = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_NO"].ToString();

                            // The five analysis codes go to the check lists and their descriptions
                            // to ANA1_TXT to ANA5_TXT, in pairs of the same number.
                            AnayalistCheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS1"].ToString();
                            Anayalist2CheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS2"].ToString();
                            Anayalist3CheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS3"].ToString();
                            Anayalist4CheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS4"].ToString();
                            Anayalist5CheckList.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS5"].ToString();

                            ANA1_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN1_DESC"].ToString();
                            ANA2_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN2_DESC"].ToString();
                            ANA3_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN3_DESC"].ToString();
                            ANA4_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN4_DESC"].ToString();
                            ANA5_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN5_DESC"].ToString();

                            // The five reporting-currency exchange rates are shown exactly as
                            // ToString renders them, with no formatting.
                            CURR1_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR1"].ToString();
                            CURR2_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR2"].ToString();
                            CURR3_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR3"].ToString();
                            CURR4_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR4"].ToString();
                            CURR5_TXT.Text = ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR5"].ToString();
                        }

                        DataSet DS1 = new DataSet();
                        // Unlike the master lookup, the detail lookup takes only the note number,
                        // without the doc_type selection.
                        DS1 = ((DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "2").GetMaster());

                        DataSet Det = new DataSet();

                        // The first table of Det becomes the detail table; the loop and the grid
                        // then find it by the name "AP_DRCRNOTE_DTL", so Det's first table must
                        // carry that name.
                        Det = (DataSet)_voucher.GetAll(evn).GetMaster();

                        if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                        {
                            _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                        }

                        _dsData.Tables.Add(Det.Tables[0].Copy());

                        if (DS1.Tables[0].Rows.Count > 0)
                        {
                            // Each fetched detail row becomes a new row of the detail table, with
                            // values copied as strings field by field because the source and
                            // target column names differ in places.
                            for (int code1 = 0; code1 < DS1.Tables[0].Rows.Count; code1++)
                            {
                                DataRow vchrdetail = _dsData.Tables["AP_DRCRNOTE_DTL"].NewRow();

                                vchrdetail["DND_CO_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_CO_CODE"].ToString();
                                vchrdetail["DND_SITE_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SITE_CODE"].ToString();
                                vchrdetail["DND_YEAR"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_YEAR"].ToString();
                                vchrdetail["DND_PERIOD"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_PERIOD"].ToString();
                                vchrdetail["DND_NO"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_NO"].ToString();
                                vchrdetail["DND_TYPE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_TYPE"].ToString();
                                vchrdetail["DND_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_DESC"].ToString();
                                vchrdetail["DND_DRCRNT_TYPE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_DRCRNT_TYPE"].ToString();
                                vchrdetail["DND_GROSSAMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_GROSSAMT"].ToString();
                                // The GL account takes the masked code CA_ACC_CODE_MASK rather
                                // than a raw code; the customer and cost-centre codes below are
                                // likewise taken from CST_CODE_MASK and CC_COSTCNTR_CODE_MASK.
                                vchrdetail["DND_DCN_GL_ACC_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CA_ACC_CODE_MASK"].ToString();
                                vchrdetail["DND_CC_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_CC_CODE"].ToString();

                                vchrdetail["DND_CUST_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CST_CODE_MASK"].ToString();
                                vchrdetail["DND_CUST_TYPE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_CUST_TYPE"].ToString();

                                // The tax and SED account columns take the fetched *_ACC_CODE
                                // fields under shorter target names.
                                vchrdetail["DND_STAX_ACC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_STAX_ACC_CODE"].ToString();
                                vchrdetail["DND_CUST_TYPE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_CUST_TYPE"].ToString();

                                vchrdetail["DND_STAX_RATE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_STAX_RATE"].ToString();
                                vchrdetail["DND_STAX_AMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_STAX_AMT"].ToString();
                                vchrdetail["DND_VAL_EXCLUD_STAX"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_VAL_EXCLUD_STAX"].ToString();
                                vchrdetail["DND_TAXABLE_AMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_TAXABLE_AMT"].ToString();
                                vchrdetail["DND_STAX_SETOFF"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_STAX_SETOFF"].ToString();
                                vchrdetail["DND_SED_ACC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SED_ACC_CODE"].ToString();
                                vchrdetail["DND_SED_TYPE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SED_TYPE"].ToString();
                                vchrdetail["DND_SED_RATE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SED_RATE"].ToString();
                                vchrdetail["DND_SED_AMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SED_AMT"].ToString();
                                vchrdetail["DND_NET_AMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_NET_AMT"].ToString();
                                vchrdetail["DND_SETOFF_AMT"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SETOFF_AMT"].ToString();
                                vchrdetail["DND_SETOFF_TAG"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SETOFF_TAG"].ToString();
                                vchrdetail["DND_ANALYSIS1"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_ANALYSIS1"].ToString();
                                vchrdetail["DND_ANALYSIS2"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_ANALYSIS2"].ToString();
                                vchrdetail["DND_ANALYSIS3"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_ANALYSIS3"].ToString();
                                vchrdetail["DND_ANALYSIS4"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_ANALYSIS4"].ToString();
                                vchrdetail["DND_ANALYSIS5"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_ANALYSIS5"].ToString();
                                vchrdetail["DND_PARTY_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_PARTY_CODE"].ToString();

                                vchrdetail["DND_COSTCNTR_CODE"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CC_COSTCNTR_CODE_MASK"].ToString();

                                // "RowState" here is a data column of the table, not
                                // DataRow.RowState; every row loaded for editing is stamped "1".
                                vchrdetail["RowState"] = "1";


                                // These description columns are filled from the joined titles so
                                // the grid can show names beside the codes.
                                vchrdetail["SUPPLIER_DES"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CST_TITLE"].ToString();
                                vchrdetail["GL_AC_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CA_TITLE"].ToString();
                                vchrdetail["STAX_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_STAX_ACC_TITLE"].ToString();
                                vchrdetail["SED_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_SED_ACC_TITLE"].ToString();
                                vchrdetail["CC_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["CC_DESC"].ToString();
                                vchrdetail["PART_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["PS_PARTY_DESC"].ToString();
                                vchrdetail["ANA1_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["AN1_DESC"].ToString();
                                vchrdetail["ANA2_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["AN2_DESC"].ToString();
                                vchrdetail["ANA3_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["AN3_DESC"].ToString();
                                vchrdetail["ANA4_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["AN4_DESC"].ToString();
                                vchrdetail["ANA5_DESC"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["AN5_DESC"].ToString();
                                vchrdetail["DND_TRANSNO"] = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[code1]["DND_TRANSNO"].ToString();

                                _dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Add(vchrdetail);
                            }

                            // ViewState is assigned again only when detail rows were found.
                            ViewState["datacollection"] = _dsData;

                            //SET TOTAL NET_AMT AND GROSSS_AMT
                            txtQtyCr.Text = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_NET_AMT"].ToString();
                            // Only the first detail row is read: txtQtyCr gets its net amount and
                            // txtQtyDr its gross amount. For example, a single line with a gross
                            // of 1000 and a net of 1170 shows 1170 and 1000.
                            txtQtyDr.Text = DS1.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_GROSSAMT"].ToString();

                            // The counter is reset to 0 before the line grid is rebound.
                            grid_row_count = 0;
                            glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                            glVchDetail.DataBind();
                        }

                        _VoucherEntry = new GL_OPERATIONS.VoucherEntry();
                        DataSet glVchMast = new DataSet();
                        DataSet glVchDtl = new DataSet();

                        // The GL voucher is looked up by company, the voucher type set from the
                        // note, the current year and period from UXUtilities (not the note's own
                        // DND_YEAR or DND_PERIOD), and the stored voucher number, or "" when there
                        // is none.
                        glVchMast = ((DataSet)_VoucherEntry.GetVoucherMaster(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per,
                             ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster());

                        glVchDtl = ((DataSet)_VoucherEntry.GetVoucherDetail(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per,
                                     ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster());

                        // The GL tables and controls are loaded only when the GL voucher has
                        // detail rows; otherwise any GL tables already in _dsData stay, and no GL
                        // control is set here.
                        if (glVchDtl.Tables[0].Rows.Count > 0)
                        {
                            // The tables of a note opened before on this page are replaced.
                            if (_dsData.Tables.Contains("GL_VCHRMASTER")) _dsData.Tables.Remove("GL_VCHRMASTER");
                            if (_dsData.Tables.Contains("GL_VCHRDETAIL")) _dsData.Tables.Remove("GL_VCHRDETAIL");
                            // The code below reads Rows[0] of this master copy, so a GL master
                            // with no rows throws IndexOutOfRangeException, which lands in the
                            // catch.
                            _dsData.Tables.Add(glVchMast.Tables[0].Copy());

                            _dsData.Tables.Add(glVchDtl.Tables[0].Copy());

                            ViewState["datacollection"] = _dsData;

                            DataSet dsvouchertype = new DataSet();

                            // The type is looked up by the voucher type of the loaded GL master.
                            dsvouchertype = ((DataSet)_VocuherType.SearchbyCode(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString()).GetMaster());

                            txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();

                            Txt_VouchType.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString();
                            // When no voucher type description is found, Txt_VouchDesc keeps its
                            // previous text.
                            if (dsvouchertype.Tables[0].Rows.Count > 0) Txt_VouchDesc.Text = dsvouchertype.Tables[0].DefaultView[0]["DCN_DESC"].ToString();

                            txtVchrNo.Text = ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "";
                            // The GL date goes through the same string-then-parse conversion as
                            // the note date above.
                            RadDatePicker1.SelectedDate = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"].ToString());


                            // UpdateData("C") runs only after both GL tables and the GL controls
                            // are in place, and only on this branch.
                            UpdateData("C");
                            glVchMast = null;
                            glVchDtl = null;

                        }

                    }
                }
                else
                {
                    throw new Exception("There is no Vocuher to Edit");
                }
            }
            catch (Exception ex)
            {
                // Every exception raised above, whether a refusal or a lookup error, is logged and
                // then shown in lblMessage with the error icon.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                imgsuccess.Visible = false;
                // The Save and Undo controls of the top bar are disabled on every failure through
                // UXUtilities.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
    }
}
