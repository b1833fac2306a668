/*
 * Opens a customer debit or credit note for editing when the user asks to edit the row selected in
 * the voucher grid. It reads the row's voucher type, number, posted and verified tags and
 * knock-off sum. It refuses the edit with a browser alert when the note is posted and its verified
 * tag is not gs_NO, when the current period is closed, or when the knock-off sum is above zero.
 * Otherwise it switches to the edit panel and loads the note's master, track and detail rows into
 * the DataSet kept in ViewState under "datacollection". It then fills the form and binds the
 * detail grid. Last, it loads the linked GL voucher named in the track table and calls
 * UpdateData("C"), and any exception is logged and shown in lblMessage.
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
    public partial class DVoucherCustomer : System.Web.UI.Page
    {

            /// <summary>
            /// The order of the checks matters: the posted or closed-period test runs first, so a
            /// posted note that is also knocked off shows the posted message. Only when both tests
            /// pass does the page change to edit mode.
            /// </summary>
            private void TopEdit_Click(object sender, EventArgs e)
        {

            try
            {
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    // These values go into page fields. ls_VchrNo is the key for both GET_DOC_MST
                    // and GET_DOC_DTL further down.
                    ls_VchrType = grd_Vchrs.SelectedValues["DNM_VCHR_TYPE"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["DNM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["DNM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["DNM_VER_TAG"].ToString();
                    Decimal ln_sumAmt;

                    // A missing or blank sum counts as zero, so the note can still be edited. For
                    // example, "" gives 0 and "150.00" gives 150, which the knock-off test below
                    // rejects.
                    if (grd_Vchrs.SelectedValues["DND_SUM"] == null || grd_Vchrs.SelectedValues["DND_SUM"].ToString().Trim() == "")
                        ln_sumAmt = 0;
                    else
                        ln_sumAmt = Convert.ToDecimal(grd_Vchrs.SelectedValues["DND_SUM"].ToString());

                    // A posted note whose verified tag equals gs_NO fails the first half of this
                    // test and goes on to the knock-off check, unless the period is closed.
                    if ((ls_Posted == gs_POSTED && ls_Verified != gs_NO) || gs_CurrentPeriodClosed == gs_YES)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot Edit this voucher.');</script>", false);
                    }

                    else if (ln_sumAmt > 0)
                    {
                        // Any positive sum blocks editing. Zero, or a negative value, lets the
                        // edit go ahead.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Editing is not allowed. Because the selected document is knocked off.');</script>", false);
                    }


                    else if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {


                        // The controls are cleared before they are refilled, so a control not set
                        // below does not keep a value from the previously opened voucher.
                        clear_controls();



                        // The tables below are added to this ViewState copy, which is then stored
                        // back, so the next postback sees the loaded note. If nothing is stored
                        // under "datacollection", _dsData is null, the Tables access throws, and
                        // the catch block reports it.
                        _dsData = (DataSet)ViewState["datacollection"];

                        fnt_pnl.Visible = false;
                        back_pnl.Visible = true;
                        RadPageView4.Visible = true;
                        // Records edit mode in ViewState so that it survives the postback.
                        ViewState["action"] = "E";


                        DataSet ds = new DataSet();
                        DataSet ds1 = new DataSet();
                        // Both calls use the document type chosen in doc_type and the selected
                        // voucher number. The master table is taken from GetMaster, and the
                        // GL_VCHRTRACK table from GetDetail.
                        ds = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1", 202).GetMaster();
                        ds1 = (DataSet)_voucher.GET_DOC_MST(doc_type.SelectedValue, ls_VchrNo, "1", 202).GetDetail();

                        // An earlier edit in the same session may have left a master table and a
                        // track table in the collection. They are removed first because
                        // DataSet.Tables.Add throws on a duplicate table name.
                        if (_dsData.Tables.Contains("AR_DRCRNOTE_MST"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                        }
                        if (_dsData.Tables.Contains("GL_VCHRTRACK"))
                        {
                            _dsData.Tables.Remove("GL_VCHRTRACK");
                        }
                        // Copy is needed because a DataTable can belong to only one DataSet.
                        // Adding the fetched table itself would throw.
                        _dsData.Tables.Add(ds.Tables["AR_DRCRNOTE_MST"].Copy());
                        _dsData.Tables.Add(ds1.Tables["GL_VCHRTRACK"].Copy());
                        ViewState["datacollection"] = _dsData;

                        // The form is filled from the first row of the master table's default
                        // view. When the note has no master row, the controls stay cleared.
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            NO_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_NO"].ToString();
                            SupplierCheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["CST_CODE_MASK"].ToString();
                            SUPTITLE_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["CST_TITLE"].ToString();
                            AMOUNT_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_AMOUNT"].ToString();
                            REF_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_REF"].ToString();
                            CostOfCenterCheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["CC_COSTCNTR_CODE_MASK"].ToString();
                            CC_TITLE.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["CC_DESC"].ToString();
                            NARATION_TXT.InnerText = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_DESC"].ToString();
                            // The date goes through its string form, so its parsing follows the
                            // server's current culture.
                            rdpAddDate.SelectedDate = Convert.ToDateTime(ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_DT"].ToString());
                            CURR_DROP.SelectedValue = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CURR_CODE"].ToString();

                            VCHR_DROP.SelectedValue = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_VCHR_TYPE"].ToString();
                            // The customer type has no control of its own and is kept in ViewState
                            // instead.
                            ViewState["CST_TYPE"] = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_CUST_TYPE"].ToString();
                            AnayalistCheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS1"].ToString();
                            Anayalist2CheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS2"].ToString();
                            Anayalist3CheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS3"].ToString();
                            Anayalist4CheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS4"].ToString();
                            Anayalist5CheckList.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_ANALYSIS5"].ToString();
                            ANA1_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["AN1_DESC"].ToString();
                            ANA2_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["AN2_DESC"].ToString();
                            ANA3_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["AN3_DESC"].ToString();
                            ANA4_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["AN4_DESC"].ToString();
                            ANA5_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["AN5_DESC"].ToString();
                            // These are the note's exchange rates for reporting currencies one to
                            // five.
                            CURR1_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR1"].ToString();
                            CURR2_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR2"].ToString();
                            CURR3_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR3"].ToString();
                            CURR4_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR4"].ToString();
                            CURR5_TXT.Text = ds.Tables["AR_DRCRNOTE_MST"].DefaultView[0]["DNM_EXCHRT_REPCURR5"].ToString();

                        }


                        DataSet ds3 = new DataSet();
                        // ds3 holds the note's stored detail lines. The first table of ds4 is
                        // copied into _dsData and is looked up afterwards as AR_DRCRNOTE_DTL, so
                        // GetAll must return it under that name.
                        ds3 = (DataSet)_voucher.GET_DOC_DTL(ls_VchrNo, "1").GetMaster();
                        DataSet ds4 = new DataSet();
                        ds4 = (DataSet)_voucher.GetAll(evn).GetMaster();

                        if (_dsData.Tables.Contains("AR_DRCRNOTE_DTL"))
                        {
                            _dsData.Tables.Remove("AR_DRCRNOTE_DTL");
                        }
                        // The loop below appends the note's lines to whatever rows GetAll returned
                        // in this table.
                        _dsData.Tables.Add(ds4.Tables[0].Copy());

                        if (ds3.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds3.Tables[0].Rows.Count; i++)
                            {
                                // Each stored line is copied column by column into a new row of
                                // the collection's detail table. Mask and title columns such as
                                // CA_ACC_CODE_MASK and CST_CODE_MASK are mapped onto the
                                // destination's own column names.
                                DataRow _drNew = _dsData.Tables["AR_DRCRNOTE_DTL"].NewRow();

                                _drNew["DND_CO_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                _drNew["DND_SITE_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                _drNew["DND_YEAR"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                _drNew["DND_PERIOD"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString();
                                _drNew["DND_NO"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NO"].ToString();
                                _drNew["DND_TYPE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                _drNew["DND_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                _drNew["DND_DRCRNT_TYPE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                _drNew["DND_GROSSAMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString();
                                _drNew["DND_DCN_GL_ACC_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CA_ACC_CODE_MASK"].ToString();
                                _drNew["DND_CC_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CC_COSTCNTR_CODE_MASK"].ToString();
                                _drNew["DND_CUST_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CST_CODE_MASK"].ToString();
                                _drNew["DND_CUST_TYPE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                _drNew["DND_STAX_ACC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC_CODE"].ToString();
                                _drNew["DND_CUST_TYPE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                _drNew["DND_STAX_RATE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString();
                                _drNew["DND_STAX_AMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString();
                                _drNew["DND_VAL_EXCLUD_STAX"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString();
                                _drNew["DND_TAXABLE_AMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString();
                                _drNew["DND_STAX_SETOFF"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString();
                                _drNew["DND_SED_ACC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC_CODE"].ToString();
                                _drNew["DND_SED_TYPE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                _drNew["DND_SED_RATE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString();
                                _drNew["DND_SED_AMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString();

                                _drNew["DND_NET_AMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString();
                                _drNew["DND_SETOFF_AMT"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString();
                                _drNew["DND_SETOFF_TAG"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                _drNew["DND_ANALYSIS1"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString();
                                _drNew["DND_ANALYSIS2"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString();
                                _drNew["DND_ANALYSIS3"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString();
                                _drNew["DND_ANALYSIS4"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString();
                                _drNew["DND_ANALYSIS5"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString();
                                _drNew["DND_PARTY_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString();
                                _drNew["DND_CC_CODE"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CC_COSTCNTR_CODE_MASK"].ToString();
                                // This sets the table's own RowState column to "1" on every loaded
                                // line. It is a data column and separate from the DataRow.RowState
                                // property.
                                _drNew["RowState"] = "1";
                                // These title and description columns give each line its display
                                // text in the detail grid.
                                _drNew["SUPPLIER_DES"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CST_TITLE"].ToString();
                                _drNew["GL_AC_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CA_TITLE"].ToString();
                                _drNew["STAX_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC_TITLE"].ToString();
                                _drNew["SED_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC_TITLE"].ToString();
                                _drNew["CC_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["CC_DESC"].ToString();
                                _drNew["PART_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["PS_PARTY_DESC"].ToString();
                                _drNew["ANA1_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["AN1_DESC"].ToString();
                                _drNew["ANA2_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["AN2_DESC"].ToString();
                                _drNew["ANA3_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["AN3_DESC"].ToString();
                                _drNew["ANA4_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["AN4_DESC"].ToString();
                                _drNew["ANA5_DESC"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["AN5_DESC"].ToString();
                                _drNew["DND_TRANSNO"] = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString();
                                _dsData.Tables["AR_DRCRNOTE_DTL"].Rows.Add(_drNew);

                            }



                            // The collection is stored again only after every line has been added,
                            // so ViewState holds the complete set.
                            ViewState["datacollection"] = _dsData;
                            // Both boxes take their values from the first detail line only:
                            // txtQtyCr gets its net amount and txtQtyDr its gross amount. Other
                            // lines are not summed here.
                            txtQtyCr.Text = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_NET_AMT"].ToString();
                            txtQtyDr.Text = ds3.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_GROSSAMT"].ToString();
                            grid_row_count = 0;




                            // The grid is bound to the whole collection table, including any rows
                            // that came from GetAll.
                            glVchDetail.DataSource = _dsData.Tables["AR_DRCRNOTE_DTL"];
                            glVchDetail.DataBind();


                        }


                        // From here on the code loads the GL voucher behind the note, using the
                        // number kept in the track table.
                        _VoucherEntry = new VoucherEntry();

                        DataSet ds1m;
                        DataSet ds2m;

                        ds1m = new DataSet();
                        ds2m = new DataSet();
                        // The first track row gives the GL voucher number. If the track table is
                        // empty, DefaultView[0] throws and the catch block reports the error.
                        ViewState["PRE_VCHR_NO"] = _dsData.Tables["GL_VCHRTRACK"].DefaultView[0]["VT_VCHR_NO"].ToString();
                        // The lookup key is the company, the voucher type that was just set into
                        // VCHR_DROP, and the current year and period. A voucher from another
                        // period is therefore not found by these calls.
                        ds1m = (DataSet)_VoucherEntry.GetVoucherMaster(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster();
                        ds2m = (DataSet)_VoucherEntry.GetVoucherDetail(UXUtilities.CompanyCode, VCHR_DROP.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "").GetMaster();
                        // The GL tables are replaced and UpdateData is called only when the
                        // voucher has detail rows. Without them, the edit panel still shows the
                        // note data loaded above.
                        if (ds2m.Tables[0].Rows.Count > 0)
                        {

                            // The voucher tables of an earlier edit are replaced, as the master
                            // and track tables are above.
                            if (_dsData.Tables.Contains("GL_VCHRMASTER")) _dsData.Tables.Remove("GL_VCHRMASTER");
                            // Like the note tables, these two must be gone before Tables.Add,
                            // because a duplicate name throws.
                            if (_dsData.Tables.Contains("GL_VCHRDETAIL")) _dsData.Tables.Remove("GL_VCHRDETAIL");
                            _dsData.Tables.Add(ds1m.Tables[0].Copy());
                            _dsData.Tables.Add(ds2m.Tables[0].Copy());
                            ViewState["datacollection"] = _dsData;



                            DataSet ds5m;
                            ds5m = new DataSet();
                            // The type description is searched with the text already in
                            // Txt_VouchType, which is read before the next lines overwrite it.
                            ds5m = (DataSet)_VocuherType.SearchbyCode(Txt_VouchType.Text).GetMaster();
                            txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();
                            Txt_VouchType.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString();
                            // Txt_VouchDesc is set only when the search returns more than one row.
                            // With one row or none, it keeps the value it already had.
                            if (ds5m.Tables[0].Rows.Count > 1) Txt_VouchDesc.Text = ds5m.Tables[0].DefaultView[0]["DCN_DESC"].ToString();
                            txtVchrNo.Text = ViewState["PRE_VCHR_NO"] != null ? ViewState["PRE_VCHR_NO"].ToString() : "";
                            // The voucher date comes from the first GL master row and is parsed
                            // through its string form, like the note date above.
                            RadDatePicker1.SelectedDate = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"].ToString());


                            // This runs after the GL master and detail tables are in the
                            // collection and the voucher fields are filled.
                            UpdateData("C");

                            // Dropping the local references leaves the copies stored in _dsData as
                            // the only holders of this data.
                            ds1m = null;
                            ds2m = null;





                            // The edit page view is made visible again once the voucher data has
                            // been loaded.
                            RadPageView4.Visible = true;
                        }








                    }




                }
                else
                {
                    // This alert is reached only when the voucher grid has no items at all.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher to Edit');</script>", false);
                }
            }

        catch (Exception ex)
        {
            // The exception is logged before it is shown. The error image is displayed and the
            // success image is hidden, so the message appears as an error.
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
            imgsuccess.Visible = false;
        }
     }

    }
}
