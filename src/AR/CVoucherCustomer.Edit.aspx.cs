/*
 * Opens an existing credit voucher for editing from the voucher list and loads it into the form.
 * It first checks the row selected in grd_Vchrs. A posted and verified voucher is refused, as is
 * any voucher while the current period is closed, and so is one with a knocked-off sum. Otherwise
 * it loads the note's master, its detail lines and the linked GL voucher into the working DataSet
 * `_dsData`. That DataSet is read from ViewState["datacollection"] and written back after each
 * part, so the other handlers of this page see the same tables on later postbacks. Any exception
 * is logged and shown in lblMessage instead of being thrown.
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
using System.Xml.Linq;
using iSherp_Core;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core.GL;
using iSherp_Core.AR;
using Telerik.Web.UI;
using GLSetup;
using GLDataLayer;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {

        /// <summary>
        /// Switches the page from the voucher list into edit mode for the credit voucher selected
        /// in grd_Vchrs: its master, its lines and its GL voucher are loaded into the form. A
        /// posted or verified voucher, one in a closed period and one knocked off are refused.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an empty grid is caught here; the values below are then read from the
                // grid's selected row.
                if (grd_Vchrs.MasterTableView.Items.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher to Edit');</script>", false);
                    return;
                }
                ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                // What is knocked off the voucher; none when it has no sum.
                string ls_sum = grd_Vchrs.SelectedValues["DND_SUM"].ToString();
                // A database null reaches here as an empty string and counts as zero. For example,
                // "0" passes the check below, while "150.00" gives 150 and the edit is refused.
                Decimal ln_sumAmt = string.IsNullOrEmpty(ls_sum) ? 0 : Convert.ToDecimal(ls_sum);

                // The first part needs both tags: the posted tag must equal gs_POSTED and the
                // verified tag must differ from gs_NO. A posted voucher whose verified tag equals
                // gs_NO is let through. The period test applies to any voucher.
                if ((ls_Posted == gs_POSTED && ls_Verified != gs_NO) || gs_CurrentPeriodClosed == gs_YES)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot Edit this voucher.');</script>", false);
                    return;
                }
                // Only a positive knocked-off sum blocks the edit; zero or a negative sum is
                // allowed.
                if (ln_sumAmt > 0)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Editing is not allowed. Because the selected document is knocked off.');</script>", false);
                    return;
                }

                // The form is cleared before loading, so fields left empty by this voucher don't
                // keep values from an earlier one.
                clear_controls();
                // This assumes an earlier request stored the DataSet under "datacollection"; if it
                // is missing, the later Tables calls throw and the catch reports it.
                _dsData = (DataSet)ViewState["datacollection"];
                fnt_pnl.Visible = false;
                back_pnl.Visible = true;
                RadPageView4.Visible = true;
                // The edit-mode flag is kept in ViewState so that it outlasts this postback.
                ViewState["action"] = "E";

                #region Master
                IEnvelope _doc = _voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "2", 203);
                DataSet ds = (DataSet)_doc.GetMaster();
                // A DataSet cannot hold two tables of the same name, so tables from an earlier
                // load are removed before the fresh ones are added.
                if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                {
                    _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                }
                if (_dsData.Tables.Contains("GL_VCHRTRACK"))
                {
                    _dsData.Tables.Remove("GL_VCHRTRACK");
                }
                // Copy is needed because a DataTable that already belongs to one DataSet cannot be
                // added to another.
                _dsData.Tables.Add(ds.Tables["AR_DRCRNOTE_MST"].Copy());
                _dsData.Tables.Add(((DataSet)_doc.GetDetail()).Tables["GL_VCHRTRACK"].Copy());
                ViewState["datacollection"] = _dsData;

                // The form fields are filled only when the master query returns a row; otherwise
                // they stay as clear_controls left them.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRowView mst = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0];
                    NO_TXT.Text = mst["DNM_NO"].ToString();
                    SupplierCheckList.Text = mst["CST_CODE_MASK"].ToString();
                    SUPTITLE_TXT.Text = mst["CST_TITLE"].ToString();
                    AMOUNT_TXT.Text = mst["DNM_AMOUNT"].ToString();
                    REF_TXT.Text = mst["DNM_REF"].ToString();
                    CostOfCenterCheckList.Text = mst["CC_COSTCNTR_CODE_MASK"].ToString();
                    CC_TITLE.Text = mst["CC_DESC"].ToString();
                    NARATION_TXT.InnerText = mst["DNM_DESC"].ToString();
                    // An empty or unparsable date throws a FormatException here, which ends the
                    // load through the catch.
                    rdpAddDate.SelectedDate = Convert.ToDateTime(mst["DNM_DT"].ToString());
                    CURR_DROP.SelectedValue = mst["DNM_CURR_CODE"].ToString();
                    VCHR_DROP.SelectedValue = mst["DNM_VCHR_TYPE"].ToString();
                    // The customer type has no control on the form, so it is kept in ViewState for
                    // later postbacks.
                    ViewState["CST_TYPE"] = mst["DNM_CUST_TYPE"].ToString();
                    AnayalistCheckList.Text = mst["DNM_ANALYSIS1"].ToString();
                    Anayalist2CheckList.Text = mst["DNM_ANALYSIS2"].ToString();
                    Anayalist3CheckList.Text = mst["DNM_ANALYSIS3"].ToString();
                    Anayalist4CheckList.Text = mst["DNM_ANALYSIS4"].ToString();
                    Anayalist5CheckList.Text = mst["DNM_ANALYSIS5"].ToString();
                    ANA1_TXT.Text = mst["AN1_DESC"].ToString();
                    ANA2_TXT.Text = mst["AN2_DESC"].ToString();
                    ANA3_TXT.Text = mst["AN3_DESC"].ToString();
                    ANA4_TXT.Text = mst["AN4_DESC"].ToString();
                    ANA5_TXT.Text = mst["AN5_DESC"].ToString();
                    CURR1_TXT.Text = mst["DNM_EXCHRT_REPCURR1"].ToString();
                    CURR2_TXT.Text = mst["DNM_EXCHRT_REPCURR2"].ToString();
                    CURR3_TXT.Text = mst["DNM_EXCHRT_REPCURR3"].ToString();
                    CURR4_TXT.Text = mst["DNM_EXCHRT_REPCURR4"].ToString();
                    CURR5_TXT.Text = mst["DNM_EXCHRT_REPCURR5"].ToString();
                }
                #endregion

                #region Lines
                // The grid's table (the schema GetAll gives) takes each stored line: the columns of
                // the same name, and the masked codes and titles the grid shows under its own names.
                DataView dtl = ((DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "2").GetMaster()).Tables["AR_DRCRNOTE_DTL"].DefaultView;
                if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                {
                    _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                }
                // A copy of an empty-schema table takes the place of any earlier lines, so the
                // loop below fills it from scratch.
                _dsData.Tables.Add(((DataSet)_voucher.GetAll(evn).GetMaster()).Tables[0].Copy());
                string[] sameNames = { "DND_CO_CODE", "DND_SITE_CODE", "DND_YEAR", "DND_PERIOD", "DND_NO", "DND_TYPE", "DND_DESC", "DND_DRCRNT_TYPE",
                    "DND_GROSSAMT", "DND_CUST_TYPE", "DND_STAX_RATE", "DND_STAX_AMT", "DND_VAL_EXCLUD_STAX", "DND_TAXABLE_AMT", "DND_STAX_SETOFF",
                    "DND_SED_TYPE", "DND_SED_RATE", "DND_SED_AMT", "DND_NET_AMT", "DND_SETOFF_AMT", "DND_SETOFF_TAG", "DND_ANALYSIS1", "DND_ANALYSIS2",
                    "DND_ANALYSIS3", "DND_ANALYSIS4", "DND_ANALYSIS5", "DND_PARTY_CODE", "DND_TRANSNO" };
                // Each pair maps a grid column to the stored column it is filled from. For
                // example, DND_CC_CODE takes the value of CC_COSTCNTR_CODE_MASK.
                string[,] gridNames = { { "DND_DCN_GL_ACC_CODE", "CA_ACC_CODE_MASK" }, { "DND_CC_CODE", "CC_COSTCNTR_CODE_MASK" }, { "DND_CUST_CODE", "CST_CODE_MASK" },
                    { "DND_STAX_ACC", "DND_STAX_ACC_CODE" }, { "DND_SED_ACC", "DND_SED_ACC_CODE" }, { "SUPPLIER_DES", "CST_TITLE" }, { "GL_AC_DESC", "CA_TITLE" },
                    { "STAX_DESC", "DND_STAX_ACC_TITLE" }, { "SED_DESC", "DND_SED_ACC_TITLE" }, { "CC_DESC", "CC_DESC" }, { "PART_DESC", "PS_PARTY_DESC" },
                    { "ANA1_DESC", "AN1_DESC" }, { "ANA2_DESC", "AN2_DESC" }, { "ANA3_DESC", "AN3_DESC" }, { "ANA4_DESC", "AN4_DESC" }, { "ANA5_DESC", "AN5_DESC" } };
                for (int i = 0; i < dtl.Count; i++)
                {
                    DataRow _drNew = _dsData.Tables["AR_DRCRNOTE_DTL"].NewRow();
                    foreach (string name in sameNames)
                    {
                        // Every value passes through ToString, so a database null becomes an empty
                        // string in the grid's table.
                        _drNew[name] = dtl[i][name].ToString();
                    }
                    for (int n = 0; n < gridNames.GetLength(0); n++)
                    {
                        _drNew[gridNames[n, 0]] = dtl[i][gridNames[n, 1]].ToString();
                    }
                    // "1" marks a line loaded from the database, apart from lines added in this edit.
                    _drNew["RowState"] = "1";
                    _dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Add(_drNew);
                }
                ViewState["datacollection"] = _dsData;
                // The grid is bound only when the voucher has lines; with none, glVchDetail keeps
                // whatever it showed before.
                if (dtl.Count > 0)
                {
                    // The totals boxes show the net and gross amounts of the first line only, not
                    // a sum over all lines.
                    txtQtyCr.Text = dtl[0]["DND_NET_AMT"].ToString();
                    txtQtyDr.Text = dtl[0]["DND_GROSSAMT"].ToString();
                    // glVchDetail_RowDataBound uses this counter as the row index into the detail
                    // view. It must restart at zero before DataBind, or the rows would line up
                    // with the wrong lines.
                    grid_row_count = 0;
                    glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
                    glVchDetail.DataBind();
                }
                #endregion

                #region GL voucher
                // The GL voucher the note made, by its track row, in the current period.
                _VoucherEntry = new VoucherEntry();
                // The first track row gives the GL voucher number. With no track row, indexing
                // throws, and the catch runs after the lines are already shown.
                ViewState["PRE_VCHR_NO"] = _dsData.Tables["GL_VCHRTRACK"].DefaultView[0]["VT_VCHR_NO"].ToString();
                // The lookup uses the current year and period, and the voucher type already set in
                // VCHR_DROP from the master, not the note's own date.
                DataSet ds1m = (DataSet)_VoucherEntry.GetVoucherMaster(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PRE_VCHR_NO"].ToString()).GetMaster();
                DataSet ds2m = (DataSet)_VoucherEntry.GetVoucherDetail(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PRE_VCHR_NO"].ToString()).GetMaster();
                // The GL voucher tables and fields are loaded only when that voucher has detail
                // rows; otherwise the GL part of the form stays cleared.
                if (ds2m.Tables[0].Rows.Count > 0)
                {
                    // The voucher tables of an earlier edit are replaced.
                    if (_dsData.Tables.Contains("GL_VCHRMASTER")) _dsData.Tables.Remove("GL_VCHRMASTER");
                    if (_dsData.Tables.Contains("GL_VCHRDETAIL")) _dsData.Tables.Remove("GL_VCHRDETAIL");
                    // The tables are copied in the same way and for the same reason as the master
                    // above.
                    _dsData.Tables.Add(ds1m.Tables[0].Copy());
                    _dsData.Tables.Add(ds2m.Tables[0].Copy());
                    ViewState["datacollection"] = _dsData;
                    DataSet ds5m = (DataSet)_VocuherType.SearchbyCode(Txt_VouchType.Text).GetMaster();
                    txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();
                    Txt_VouchType.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString();
                    if (ds5m.Tables[0].Rows.Count > 1) Txt_VouchDesc.Text = ds5m.Tables[0].DefaultView[0]["DCN_DESC"].ToString();
                    txtVchrNo.Text = ViewState["PRE_VCHR_NO"].ToString();
                    // The voucher date goes through a string, so an empty VM_DT throws and the
                    // catch reports it.
                    RadDatePicker1.SelectedDate = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"].ToString());
                    UpdateData("C");
                    RadPageView4.Visible = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure is logged and then shown to the user. The success image is hidden so
                // that only the error state is visible.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
