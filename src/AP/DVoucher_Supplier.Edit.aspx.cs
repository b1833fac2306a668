/*
 * Opens an accounts-payable debit or credit note picked in grd_Vchrs for editing, but only after
 * the selected row passes the posted, verified, closed-period and knock-off checks. The note's
 * master row fills the header controls. Its detail rows are rebuilt into an AP_DRCRNOTE_DTL table
 * that is bound to glVchDetail. The linked GL voucher master and detail are then found by the
 * voucher number stored on the note. All these tables sit in one DataSet, _dsData, which is
 * written back to ViewState["datacollection"] so later postbacks see the same edit state. Every
 * failure, including the deliberate blocking ones, is thrown and ends in the single catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core.AP;
using iSherp_Core;
using iSherp_Core.Inventory;
using iSherp_Core.Corporation;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Telerik.Web.UI;
using BusinessLogics.IN;
namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {
        // For Editing
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid goes to the else branch and its "no voucher" message. Any row
                // count above zero lets the selected row's key values be read.
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    // Type, number, posted tag and verified tag come from the grid's selected row.
                    // The number later keys both the master and detail lookups.
                    ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                    decimal DoucInKnockOff;
                    // Convert.ToString turns both null and DBNull into an empty string, so a row
                    // with no DND_SUM counts as zero knocked-off. For example, DBNull gives 0 and
                    // passes the check, while "250.00" gives 250 and blocks the edit.
                    if (string.IsNullOrEmpty(Convert.ToString(grd_Vchrs.SelectedValues["DND_SUM"])))
                        DoucInKnockOff = 0;
                    else
                       DoucInKnockOff = Convert.ToDecimal(grd_Vchrs.SelectedValues["DND_SUM"].ToString());

                    // Any one of three conditions blocks editing: the posted tag equals gs_POSTED,
                    // the verified tag is anything other than gs_NO (including an empty value), or
                    // the current period is closed.
                    if (ls_Posted == gs_POSTED || ls_Verified != gs_NO || gs_CurrentPeriodClosed == gs_YES)
                    {
                        throw new Exception("Voucher is posted or verified. You cannot Edit this voucher");
                    }
                    else if (DoucInKnockOff > 0)
                    {
                        // This branch is reached only when the posting checks pass. Any
                        // knocked-off amount above zero stops the edit, while zero or a missing
                        // sum lets it through.
                        throw new Exception("Editing is not allowed. Because the selected document is knocked off.");
                    }
                    else
                    {
                        if (grd_Vchrs.MasterTableView.Items.Count > 0)
                        {
                            clear_controls();
                            // _dsData comes back from ViewState. If that entry were missing, the
                            // Tables access below would raise a NullReferenceException, and the
                            // catch would report it.
                            _dsData = (DataSet)ViewState["datacollection"];
                            //enable
                            fnt_pnl.Visible = false;
                            back_pnl.Visible = true;
                            RadPageView4.Visible = true;

                            // The edit mode is kept in ViewState so it survives to later postbacks
                            // of this page.
                            ViewState["action"] = "E";
                            DataSet Ds = new DataSet();
                            // The @ prefix is only C#'s verbatim-identifier syntax, so this is the
                            // same ls_VchrNo variable.
                            Ds = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, @ls_VchrNo, "1").GetMaster();

                            // Tables.Add throws when a table of the same name is already in the
                            // set, so the master from an earlier load is removed first.
                            if (_dsData.Tables.Contains("AP_DRCRNOTE_MST"))
                            {
                                _dsData.Tables.Remove("AP_DRCRNOTE_MST");
                            }
                            // A copy is added because a DataTable can belong to only one DataSet,
                            // and adding Ds's own table would throw.
                            _dsData.Tables.Add(Ds.Tables["AP_DRCRNOTE_MST"].Copy());
                            ViewState["datacollection"] = _dsData;
                            // Every field below is read from DefaultView[0], so the header is
                            // filled only when the lookup returned at least one row. With no row,
                            // the controls stay as clear_controls left them.
                            if (Ds.Tables[0].Rows.Count > 0)
                            {
                                NO_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();

                                SupplierCheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CST_CODE_MASK"].ToString();
                                SUPTITLE_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CST_TITLE"].ToString();
                                AMOUNT_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_AMOUNT"].ToString();
                                CREDIT_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CREDIT_DAYS"].ToString();

                                REF_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_REF"].ToString();

                                CostOfCenterCheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                                CC_TITLE.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["CC_DESC"].ToString();
                                PARTY_TITLE.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["PS_PARTY_DESC"].ToString();
                                NARATION_TXT.InnerText = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DESC"].ToString();
                                // DNM_DT goes through its string form; a null date becomes an
                                // empty string, which makes Convert.ToDateTime throw a
                                // FormatException that the catch reports.
                                rdpAddDate.SelectedDate = Convert.ToDateTime(Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_DT"].ToString());
                                CURR_DROP.SelectedValue = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CURR_CODE"].ToString();
                                VCHR_DROP.SelectedValue = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_TYPE"].ToString();
                                // CST_TYPE and PRE_VCHR_NO are kept in ViewState. PRE_VCHR_NO is
                                // what locates the linked GL voucher further down and fills
                                // txtVchrNo.
                                ViewState["CST_TYPE"] = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CUST_TYPE"].ToString();
                                ViewState["PRE_VCHR_NO"] = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_NO"].ToString();


                                AnayalistCheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS1"].ToString();
                                Anayalist2CheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS2"].ToString();
                                Anayalist3CheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS3"].ToString();
                                Anayalist4CheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS4"].ToString();
                                Anayalist5CheckList.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS5"].ToString();

                                ANA1_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN1_DESC"].ToString();
                                ANA2_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN2_DESC"].ToString();
                                ANA3_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN3_DESC"].ToString();
                                ANA4_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN4_DESC"].ToString();
                                ANA5_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["AN5_DESC"].ToString();


                                CURR1_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR1"].ToString();
                                CURR2_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR2"].ToString();
                                CURR3_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR3"].ToString();
                                CURR4_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR4"].ToString();
                                CURR5_TXT.Text = Ds.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR5"].ToString();

                            }
                            DataSet Ds1 = new DataSet();
                            // Ds1 holds the note's saved detail rows. Ds2, from GetAll(evn),
                            // supplies the table that receives them.
                            Ds1 = (DataSet)_voucher.GET_DOC_DTL(@ls_VchrNo, "1").GetMaster();

                            DataSet Ds2 = new DataSet();
                            Ds2 = (DataSet)_voucher.GetAll(evn).GetMaster();
                            if (_dsData.Tables.Contains("AP_DRCRNOTE_DTL"))
                            {
                                _dsData.Tables.Remove("AP_DRCRNOTE_DTL");
                            }
                            // Ds2's first table is copied in as the detail table, and the loop
                            // finds it under the name AP_DRCRNOTE_DTL, so that first table must
                            // carry that name. The copy also brings along whatever rows Ds2
                            // already holds.
                            _dsData.Tables.Add(Ds2.Tables[0].Copy());
                            // The copied detail table is replaced even when the note has no detail
                            // rows. In that case the grid is not rebound and the amount boxes keep
                            // their cleared values.
                            if (Ds1.Tables[0].Rows.Count > 0)
                            {


                                // Each saved detail row becomes a new row in the working table.
                                // Several columns take the masked form of a code rather than the
                                // stored code: the GL account from CA_ACC_CODE_MASK, the supplier
                                // from CST_CODE_MASK, and the cost centre from
                                // CC_COSTCNTR_CODE_MASK. Values are assigned as strings, and the
                                // DataTable converts them to each column's type.
                                for (int i = 0; i < Ds1.Tables[0].Rows.Count; i++)
                                {

                                    DataRow dr_copy = _dsData.Tables["AP_DRCRNOTE_DTL"].NewRow();

                                    dr_copy["DND_CO_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    dr_copy["DND_SITE_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    dr_copy["DND_YEAR"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    dr_copy["DND_PERIOD"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString();
                                    dr_copy["DND_NO"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NO"].ToString();
                                    dr_copy["DND_TYPE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    dr_copy["DND_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    dr_copy["DND_DRCRNT_TYPE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    dr_copy["DND_GROSSAMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString();

                                    dr_copy["DND_DCN_GL_ACC_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CA_ACC_CODE_MASK"].ToString();
                                    dr_copy["DND_CC_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString();
                                    dr_copy["DND_CUST_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CST_CODE_MASK"].ToString();
                                    dr_copy["DND_CUST_TYPE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    // The source column names differ here: DND_STAX_ACC is filled
                                    // from DND_STAX_ACC_CODE, and DND_SED_ACC below from
                                    // DND_SED_ACC_CODE.
                                    dr_copy["DND_STAX_ACC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC_CODE"].ToString();
                                    dr_copy["DND_CUST_TYPE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    dr_copy["DND_STAX_RATE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString();
                                    dr_copy["DND_STAX_AMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString();
                                    dr_copy["DND_VAL_EXCLUD_STAX"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString();
                                    dr_copy["DND_TAXABLE_AMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString();
                                    dr_copy["DND_STAX_SETOFF"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString();
                                    dr_copy["DND_SED_ACC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC_CODE"].ToString();

                                    dr_copy["DND_SED_TYPE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    dr_copy["DND_SED_RATE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString();
                                    dr_copy["DND_SED_AMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString();
                                    dr_copy["DND_NET_AMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString();
                                    dr_copy["DND_SETOFF_AMT"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString();
                                    dr_copy["DND_SETOFF_TAG"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    dr_copy["DND_ANALYSIS1"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString();
                                    dr_copy["DND_ANALYSIS2"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString();
                                    dr_copy["DND_ANALYSIS3"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString();
                                    dr_copy["DND_ANALYSIS4"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString();
                                    dr_copy["DND_ANALYSIS5"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString();
                                    dr_copy["DND_PARTY_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString();
                                    dr_copy["DND_COSTCNTR_CODE"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CC_COSTCNTR_CODE_MASK"].ToString();
                                    // RowState here is a data column of the table, set to "1" on
                                    // every loaded row. It is separate from the DataRow.RowState
                                    // property.
                                    dr_copy["RowState"] = "1";

                                    // The title and description columns exist so the grid can show
                                    // names next to the codes without further lookups.
                                    dr_copy["SUPPLIER_DES"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CST_TITLE"].ToString();
                                    dr_copy["GL_AC_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CA_TITLE"].ToString();
                                    dr_copy["STAX_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC_TITLE"].ToString();
                                    dr_copy["SED_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC_TITLE"].ToString();
                                    dr_copy["CC_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["CC_DESC"].ToString();
                                    dr_copy["PART_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["PS_PARTY_DESC"].ToString();
                                    dr_copy["ANA1_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["AN1_DESC"].ToString();
                                    dr_copy["ANA2_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["AN2_DESC"].ToString();
                                    dr_copy["ANA3_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["AN3_DESC"].ToString();
                                    dr_copy["ANA4_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["AN4_DESC"].ToString();
                                    dr_copy["ANA5_DESC"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["AN5_DESC"].ToString();
                                    dr_copy["DND_TRANSNO"] = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString();

                                    _dsData.Tables["AP_DRCRNOTE_DTL"].Rows.Add(dr_copy);

                                }
                                // The DataSet is saved again after all rows are added, so the next
                                // postback sees the rebuilt detail table.
                                ViewState["datacollection"] = _dsData;
                                // Only the first detail row's net and gross amounts fill these two
                                // boxes. For example, a note with two lines of net 100 and 40
                                // shows 100.
                                txtQtyCr.Text = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_NET_AMT"].ToString();
                                txtQtyDr.Text = Ds1.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_GROSSAMT"].ToString();
                                // The counter is reset before the grid is bound to the new detail
                                // table.
                                grid_row_count = 0;
                                glVchDetail.DataSource = _dsData.Tables["AP_DRCRNOTE_DTL"];
                                glVchDetail.DataBind();
                            }

                            _VoucherEntry = new VoucherEntry();
                            DataSet Ds4 = new DataSet();
                            DataSet Ds_Dtl = new DataSet();


                            // The GL voucher is looked up by company, the voucher type just set in
                            // VCHR_DROP, the current year and period, and the stored voucher
                            // number. An empty string is passed when no number was stored.
                            Ds4 = (DataSet)_VoucherEntry.GetVoucherMaster(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue,
                            UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PRE_VCHR_NO"] != null ? this.ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster();

                            Ds_Dtl = (DataSet)_VoucherEntry.GetVoucherDetail(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue,
                            UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PRE_VCHR_NO"] != null ? this.ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster();


                            // The GL tables are swapped only when the voucher has detail rows.
                            // Otherwise any GL tables already in _dsData stay as they were.
                            if (Ds_Dtl.Tables[0].Rows.Count > 0)
                            {
                                // The tables of a note opened before on this page are replaced.
                                if (_dsData.Tables.Contains("GL_VCHRMASTER")) _dsData.Tables.Remove("GL_VCHRMASTER");
                                if (_dsData.Tables.Contains("GL_VCHRDETAIL")) _dsData.Tables.Remove("GL_VCHRDETAIL");
                                // Master and detail are added as copies for the same single-owner
                                // reason as the note's tables. ViewState is then updated before
                                // the fields are read from them.
                                _dsData.Tables.Add(Ds4.Tables[0].Copy());
                                _dsData.Tables.Add(Ds_Dtl.Tables[0].Copy());
                                ViewState["datacollection"] = _dsData;

                                DataSet Ds_VocTyp = new DataSet();
                                // The type is looked up by the voucher type of the loaded GL master;
                                // the description is read at [0] only when it matches a type.
                                Ds_VocTyp = (DataSet)_VocuherType.SearchbyCode(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString()).GetMaster();

                                // Rows[0] of the GL master is read without a count check. An empty
                                // master with a non-empty detail raises an
                                // IndexOutOfRangeException, which the catch reports.
                                txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();
                                Txt_VouchType.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString();
                                // When the type search finds nothing, Txt_VouchDesc keeps whatever
                                // value it already had.
                                if (Ds_VocTyp.Tables[0].Rows.Count > 0) Txt_VouchDesc.Text = Ds_VocTyp.Tables[0].DefaultView[0]["DCN_DESC"].ToString();
                                txtVchrNo.Text = this.ViewState["PRE_VCHR_NO"] != null ? this.ViewState["PRE_VCHR_NO"].ToString() : "";

                                // The GL voucher date also goes through its string form, so a null
                                // date throws as it does for the note date.
                                RadDatePicker1.SelectedDate = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"].ToString());


                                // UpdateData runs only after the GL tables are in _dsData and
                                // ViewState.
                                UpdateData("C");


                                Ds4 = null;
                                Ds_Dtl = null;
                            }

                        }
                    }
                    // Both blocking branches throw, so this line is reached only on success. That
                    // holds even when the GL voucher was not found.
                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
                else
                {
                    // This branch runs when the grid has no items at all.
                    throw new Exception("There is no Voucher to Edit");
                }
            }
            catch (Exception ex)
            {
                // Each thrown message, the blocking ones included, is logged and shown in
                // lblMessage with the error image. Save and Undo are disabled. Changes already
                // made before the failure are not undone, for example the hidden front panel or
                // ViewState["action"] being set to "E".
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }

        }

    }
}
