/*
 * Loads a saved cash or bank payment into the page's fields and grids, and collects the payment
 * rows the user has selected in a list grid into a fresh DataSet. PopulateDetails reads five named
 * tables from the DataSet it is given (cheque header, advice references, supplier-side rows,
 * bank-side row, withholding) together with the page's preference table _dsPreference. It fills
 * header text boxes and rebuilds the reference and voucher grids from those tables. It keeps
 * copies in view state under "PopCheque", "Reference" and "CurrentTable". BindSCMGrid and
 * BindAP1Grid lay out string-column tables for gv_Cash and gv_AP1. Every method catches its own
 * exceptions, logs them through ErrorLogger and shows the message in lblError in red.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using alroRex.SlsMgmt.template;
using System.Data;
using System.Drawing;
using GO_GL;
using Telerik.Web.UI;


namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {

        //********************
        //POPULATE FIELDS
        //********************

        private void PopulateDetails(DataSet _dsPopulateFields)
        {
            // Sections run in a fixed order (cheque, advice, supplier, bank, withholding), and an
            // exception in any one skips the rest while leaving earlier fields already filled.
            // DataSet.Tables[name] returns null for a name that is absent, so every one of the
            // five table names must be present or the method stops at that section with a
            // NullReferenceException.
            try
            {
                // Only the first cheque row is read. An empty GL_CHEQUES table leaves the header
                // controls as they were.
                if (_dsPopulateFields.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    // Copy gives view state an independent table holding both schema and rows, so
                    // later changes to the incoming DataSet do not reach the stored cheque.
                    this.ViewState["PopCheque"] = _dsPopulateFields.Tables["GL_CHEQUES"].Copy();

                    // The same CHQ_GL_BANK_CODE goes to the cash account box when screenparameter
                    // is "1" and to the bank account box when it is "0". Any other value fills
                    // neither box.
                    if (screenparameter == "1")
                    { COAB_CODECASH.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString(); }

                    if (screenparameter == "0")
                    { COAB_CODEBANK.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString(); }

                    ddlVoucher.SelectedValue = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();

                    // A DBNull cheque date makes Convert.ToDateTime throw InvalidCastException.
                    // The catch then aborts the rest of the population.
                    dtDate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);

                    ddlCurrency.SelectedValue = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_CURR_CODE"].ToString();
                    // txtCurrency1 is written only when CHQ_ROUNDWHT reads exactly "1", compared
                    // as text. Rates 2 to 5 are copied unconditionally.
                    if (_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_ROUNDWHT"].ToString() == "1")
                        txtCurrency1.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR1"].ToString();
                    txtCurrency2.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR2"].ToString();
                    txtCurrency3.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR3"].ToString();
                    txtCurrency4.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR4"].ToString();
                    txtCurrency5.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_EXRT_REPCURR5"].ToString();


                    // Once an existing cheque is loaded, the type selector is locked so the loaded
                    // document's type cannot be switched on this page.
                    ddlType.Enabled = false;

                    // Cheque and voucher numbers come from the stored row and are shown in labels
                    // rather than text boxes, so the user cannot edit them here.
                    lblGenChequeno.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"].ToString();
                    lblGenVouchno.Text = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();

                }

                // GL_CHQADVICE is read even when GL_CHEQUES was empty. This section depends only
                // on its own table having rows.
                DataTable dt_ADVICE = _dsPopulateFields.Tables["GL_CHQADVICE"].Copy();
                DataRow dr2 = null;

                if (dt_ADVICE.Rows.Count > 0)
                {
                    // The grid table has only string columns, so every value below is stored as
                    // its ToString() text, and DBNull becomes an empty string.
                    DataTable sample_data1 = new DataTable();

                    sample_data1.Columns.Add(new DataColumn("RowNum", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                    sample_data1.Columns.Add(new DataColumn("MODE", typeof(string)));

                    // Select() with no filter returns every row in table order. IndexOf(drr) + 1
                    // then numbers them from 1; for example, the third advice row gets RowNum "3".
                    foreach (DataRow drr in dt_ADVICE.Select())
                    {
                        dr2 = sample_data1.NewRow();

                        // The int row number is converted to text when it is stored in the string
                        // RowNum column.
                        dr2["RowNum"] = dt_ADVICE.Rows.IndexOf(drr) + 1;
                        dr2["CAD_INVOICE_NO"] = drr["CAD_INVOICE_NO"].ToString();
                        dr2["CAD_INVOICE_DT"] = drr["CAD_INVOICE_DT"].ToString();
                        dr2["CAD_POREF"] = drr["CAD_POREF"].ToString();
                        dr2["CAD_GRNREF"] = drr["CAD_GRNREF"].ToString();
                        dr2["CAD_CONTRACTREF"] = drr["CAD_CONTRACTREF"].ToString();
                        dr2["MODE"] = "1";
                        
                        sample_data1.Rows.Add(dr2);
                    }

                    // The table stored in view state is the same object that is bound to gv_Ref,
                    // so for this request the grid and the stored table hold identical rows.
                    this.ViewState["Reference"] = sample_data1;
                    gv_Ref.DataSource = sample_data1;
                    gv_Ref.DataBind();



                }

                // The supplier block runs only when GL_CCSUP has rows. The header fields below
                // take their values from the first row, while the grid later in this block takes
                // every row.
                if (_dsPopulateFields.Tables["GL_CCSUP"].Rows.Count > 0)
                {

                    // Preference 0000004500 is looked up in the first table of _dsPreference,
                    // which must already be loaded. A missing preference, or the value "0", clears
                    // the payee. The value "1" leaves the payee as it is.
                    DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004500'"); ;
                    if (dr.Count() > 0)
                    {
                        string Opt = dr[0]["PD_USERVALUE"].ToString();
                        if (Opt == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        else if (Opt == "1")
                        {
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    //START - PICK SUPPLIER DESC AS PAYEE NAME
                    DataRow[] dr_CC = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001000'"); ;

                    // Preference 0000001000 picks the payee from the cost-centre description box.
                    // txtDesCCPayee is read here before the assignment further down refreshes it
                    // from GL_CCSUP, so it carries whatever the box held on entry.
                    if (dr_CC.Count() > 0)
                    {
                        string OptCC = dr_CC[0]["PD_USERVALUE"].ToString();
                        if (OptCC == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        else if (OptCC == "1")
                        {
                            txtPayee.Text = txtDesCCPayee.Text;
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    // Preference 0000001100 is applied after 0000001000. Where both exist, the
                    // supplier description rule decides the payee text left by this chain.
                    DataRow[] drSupp = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001100'"); ;
                    if (drSupp.Count() > 0)
                    {
                        string Opt = drSupp[0]["PD_USERVALUE"].ToString();
                        if (Opt == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        else if (Opt == "1")
                        {
                            txtPayee.Text = txtSubPDesc.Text;
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }

                    //END - PICK SUPPLIER DESC AS PAYEE NAME
                    SLP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_PARTY_CODE"].ToString();
                    // The supplier code and description, the cost centre and its description, and
                    // analysis codes 1 to 5 with their descriptions all come from the first
                    // GL_CCSUP row.
                    txtSubPDesc.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCCPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CC_DESC"].ToString();

                    //ANALYSIS CODE & DESCRIPTION STARTS HERE
                    ANAP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN1_DESC"].ToString();
                    ANAP2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN2_DESC"].ToString();
                    ANAP3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN3_DESC"].ToString();
                    ANAP4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN4_DESC"].ToString();
                    ANAP5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN5_DESC"].ToString();
                    // The payee is assigned from VM_DESC of the first row after the preference
                    // chain has run.
                    txtPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VM_DESC"].ToString();
                    //ANALYSIS CODE & DESCRIPTION ENDS HERE


                    DataTable dt = _dsPopulateFields.Tables["GL_CCSUP"].Copy();

                    // The supplier rows are rebuilt into the voucher grid's column layout. The row
                    // number is one-based, as in the advice grid.
                    if (dt.Rows.Count > 0)
                    {
                        DataTable sample_data1 = new DataTable();
                        DataRow dr1 = null;

                        sample_data1.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("DESC", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                        sample_data1.Columns.Add(new DataColumn("MODE", typeof(string)));

                        foreach (DataRow drr in dt.Select())
                        {
                            dr1 = sample_data1.NewRow();

                            // Column mapping: the account code comes from CHQ_PAID_TO, and the
                            // narration from VM_DESC. Only the first analysis code and its
                            // description go to the budget columns.
                            dr1["lblRowNumber"] = dt.Rows.IndexOf(drr) + 1;
                            dr1["CA_ACC_CODE"] = drr["CHQ_PAID_TO"].ToString();
                            dr1["CA_TITLE"] = drr["CA_TITLE"].ToString();
                            dr1["NARRATION"] = drr["VM_DESC"].ToString();
                            // Amounts are carried as text. A DBNull amount becomes "", which makes
                            // the Convert.ToDecimal totals below throw FormatException.
                            dr1["DEBIT"] = drr["VD_DR_AMT"].ToString();
                            dr1["CREDIT"] = drr["VD_CR_AMT"].ToString();
                            dr1["SUB_LEDGER"] = drr["VD_PARTY_CODE"].ToString();
                            dr1["DESC"] = drr["PS_PARTY_DESC"].ToString();
                            dr1["CC_COSTCNTR_CODE"] = drr["VD_COSTCNTR_CODE"].ToString();
                            dr1["CC_DESC"] = drr["CC_DESC"].ToString();
                            dr1["BGT_ANALYSIS"] = drr["VD_ANALYSIS1"].ToString();
                            dr1["BGT_DESC"] = drr["AN1_DESC"].ToString();
                            dr1["MODE"] = "1";

                            sample_data1.Rows.Add(dr1);
                        }

                        // The view-state table and the bound grid share the same object here, as
                        // with "Reference" above.
                        this.ViewState["CurrentTable"] = sample_data1;
                        gv_Cash.DataSource = sample_data1;
                        gv_Cash.DataBind();

                        // The totals re-parse the string DEBIT and CREDIT columns with the current
                        // culture. For example, debits "100.00" and "50.50" sum to 150.50. A
                        // non-numeric amount throws FormatException, which leaves the footer
                        // totals unset.
                        Decimal ToCredit = 0, ToDebit = 0;
                        foreach (DataRow drx in sample_data1.Select())
                        {
                            ToCredit = ToCredit + Convert.ToDecimal(drx["CREDIT"]);
                            ToDebit = ToDebit + Convert.ToDecimal(drx["DEBIT"]);
                        }

                        // DataBind must run first so the footer exists. GetItems returns an array,
                        // so a grid without a footer makes [0] throw. The lblCredit_tot and
                        // lblDebit_tot labels must be inside that footer, because FindControl
                        // returns null otherwise and the .Text writes throw.
                        GridFooterItem footeritem1 = gv_Cash.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                        Label txtCreditTot = (Label)footeritem1.FindControl("lblCredit_tot");
                        Label txtDebitTot = (Label)footeritem1.FindControl("lblDebit_tot");

                        // Convert.ToString on a decimal keeps its scale, so 150.50 is displayed as
                        // "150.50".
                        txtCreditTot.Text = Convert.ToString(ToCredit);
                        txtDebitTot.Text = Convert.ToString(ToDebit);

                    }

                }

                // GL_CCSUB fills the bank-side fields: the B-suffixed code boxes, the bank title
                // and analysis descriptions 1 to 5 from its first row. Its VM_DESC becomes the
                // voucher narration.
                if (_dsPopulateFields.Tables["GL_CCSUB"].Rows.Count > 0)
                {
                    _txtBnk_title.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CA_TITLE"].ToString();
                    SLB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtSubDesc.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCB_Code.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCC.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CC_DESC"].ToString();

                    //ANALYSIS CODE & DESCRIPTION STARTS HERE
                    ANAB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN1_DESC"].ToString();
                    ANAB2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN2_DESC"].ToString();
                    ANAB3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN3_DESC"].ToString();
                    ANAB4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN4_DESC"].ToString();
                    ANAB5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN5_DESC"].ToString();
                    txtVchrNarr.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VM_DESC"].ToString();

                }
                if (_dsPopulateFields.Tables["GL_CCWHT"].Rows.Count > 0)
                {
                }

            }

            catch (Exception ex)
            {
                // After the error is logged, the message is shown in red. Controls filled before
                // the failure keep their new values.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }


        //********************
        //GET LIST OF SELECTED PAYMENTS
        //********************

        public DataSet GetListSelectedRow()
        {
            // The DataSet starts with no tables. The payment table is attached only when the first
            // selected row is added, so with no selection callers receive a DataSet whose Tables
            // collection is empty.
            DataSet dsPayment = new DataSet();
            DataTable dtPayment = new DataTable();
            DataRow row = null;

            try
            {

                // All columns are strings and are filled from grid data keys. PAY_SUPPTITLE is
                // part of the layout.
                dtPayment.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_VERIFIED", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_POSTED", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_NO", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_DT", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_SUPPCODE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_SUPPTITLE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_CHEQUEAMT", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAYDTL_WHTAMT", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAYDTL_TXABLEAMT", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_NARRATION", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_COCODE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_SITECODE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_YEAR", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_PERIOD", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_CHQTYPE", typeof(string)));

                dtPayment.Columns.Add(new DataColumn("PAY_TYPE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_VCHRTYPE", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_VCHRNO", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_CHQNO", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_STATUS", typeof(string)));
                dtPayment.Columns.Add(new DataColumn("PAY_DOCTYPE", typeof(string)));


                // Each selected grid item is read through its data keys. Every key name used below
                // must be among the grid's data key names, and a key that yields null makes
                // ToString throw.
                foreach (GridDataItem gvr in gv_lstPayment.SelectedItems)
                {
                    // The row number is taken from the grid's key, so it is not renumbered here.
                    // Rows keep the numbers they had in gv_lstPayment.
                    String RowNumber = ((GridEditableItem)gvr).GetDataKeyValue("RowNumber").ToString();
                    String PAY_VERIFIED = ((GridEditableItem)gvr).GetDataKeyValue("PAY_VERIFIED").ToString();
                    String PAY_POSTED = ((GridEditableItem)gvr).GetDataKeyValue("PAY_POSTED").ToString();
                    String PAY_NO = ((GridEditableItem)gvr).GetDataKeyValue("PAY_NO").ToString();
                    String PAY_DT = ((GridEditableItem)gvr).GetDataKeyValue("PAY_DT").ToString();
                    String PAY_SUPPCODE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_SUPPCODE").ToString();
                    String PAY_CHEQUEAMT = ((GridEditableItem)gvr).GetDataKeyValue("PAY_CHEQUEAMT").ToString();
                    String PAYDTL_WHTAMT = ((GridEditableItem)gvr).GetDataKeyValue("PAYDTL_WHTAMT").ToString();
                    String PAYDTL_TXABLEAMT = ((GridEditableItem)gvr).GetDataKeyValue("PAYDTL_TXABLEAMT").ToString();
                    String PAY_NARRATION = ((GridEditableItem)gvr).GetDataKeyValue("PAY_NARRATION").ToString();
                    String PAY_COCODE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_COCODE").ToString();
                    String PAY_SITECODE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_SITECODE").ToString();
                    String PAY_YEAR = ((GridEditableItem)gvr).GetDataKeyValue("PAY_YEAR").ToString();
                    String PAY_PERIOD = ((GridEditableItem)gvr).GetDataKeyValue("PAY_PERIOD").ToString();
                    String PAY_CHQTYPE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_CHQTYPE").ToString();
                    String PAY_TYPE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_TYPE").ToString();
                    String PAY_VCHRTYPE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_VCHRTYPE").ToString();
                    String PAY_VCHRNO = ((GridEditableItem)gvr).GetDataKeyValue("PAY_VCHRNO").ToString();
                    String PAY_CHQNO = ((GridEditableItem)gvr).GetDataKeyValue("PAY_CHQNO").ToString();
                    String PAY_STATUS = ((GridEditableItem)gvr).GetDataKeyValue("PAY_STATUS").ToString();
                    String PAY_DOCTYPE = ((GridEditableItem)gvr).GetDataKeyValue("PAY_DOCTYPE").ToString();


                    row = dtPayment.NewRow();
                    row["RowNumber"] = RowNumber;
                    row["PAY_VERIFIED"] = PAY_VERIFIED;
                    row["PAY_POSTED"] = PAY_POSTED;
                    row["PAY_NO"] = PAY_NO;
                    row["PAY_DT"] = PAY_DT;
                    row["PAY_SUPPCODE"] = PAY_SUPPCODE;
                    row["PAY_CHEQUEAMT"] = PAY_CHEQUEAMT;
                    row["PAYDTL_WHTAMT"] = PAYDTL_WHTAMT;
                    row["PAYDTL_TXABLEAMT"] = PAYDTL_TXABLEAMT;
                    row["PAY_NARRATION"] = PAY_NARRATION;
                    row["PAY_COCODE"] = PAY_COCODE;
                    row["PAY_SITECODE"] = PAY_SITECODE;
                    row["PAY_YEAR"] = PAY_YEAR;
                    row["PAY_PERIOD"] = PAY_PERIOD;
                    row["PAY_CHQTYPE"] = PAY_CHQTYPE;
                    row["PAY_TYPE"] = PAY_TYPE;
                    row["PAY_VCHRTYPE"] = PAY_VCHRTYPE;
                    row["PAY_VCHRNO"] = PAY_VCHRNO;
                    row["PAY_CHQNO"] = PAY_CHQNO;
                    row["PAY_STATUS"] = PAY_STATUS;
                    row["PAY_DOCTYPE"] = PAY_DOCTYPE;
                    dtPayment.Rows.Add(row);

                    // DataSet is null only until the table joins dsPayment, so the table is added
                    // once, on the first selected row. Adding it a second time would throw,
                    // because a table can belong to only one DataSet.
                    if (dtPayment.DataSet == null)
                        dsPayment.Tables.Add(dtPayment);
                }
            }

            catch (Exception ex)
            {
                // If any key lookup fails, the catch still falls through to return dsPayment. It
                // then holds only the rows added before the failure, or no table if the first row
                // failed.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            return dsPayment;
        }
        //********************
        // BIND_SCMGRID
        //********************
        protected void BindSCMGrid()
        {
            try
            {
                // Builds the all-string column layout for the supplier bill grid. S_NO is a
                // running one-based counter, not a stored value.
                DataTable dtSCM = new DataTable();
                dtSCM.Columns.Add(new DataColumn("S_NO", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SUPP_INV", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SUPPINVC_DT", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SALES_TAX_PYBLE", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_SALES_TAX_SETOFF", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("KNOCK_OFF", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_PYBL", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_TAX_CHLN_RECVD", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_SETOFF", typeof(string)));
                dtSCM.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                DataSet _ds = new DataSet();

                int i = 0;
                DataRow row = null;

                foreach (DataRow drSCM in _ds.Tables[0].Select())
                {
                    string pp;
                    // An empty or DBNull invoice date becomes "". Otherwise the value is formatted
                    // as two-digit day, two-digit month and four-digit year. A value that is
                    // already a string does not implement IFormattable and passes through
                    // unchanged.
                    if (string.IsNullOrEmpty(drSCM["BM_SUPPINVC_DT"].ToString()))
                    { pp = ""; }
                    else
                    { pp = string.Format("{0:dd/MM/yyyy}", drSCM["BM_SUPPINVC_DT"]); }

                    row = dtSCM.NewRow();
                    // i starts at 0 and is incremented after each row, so the first row's S_NO is
                    // 1.
                    row["S_NO"] = i + 1;
                    row["BM_CO_CODE"] = drSCM["BM_CO_CODE"].ToString();
                    row["BM_SITE_CODE"] = drSCM["BM_SITE_CODE"].ToString();
                    row["BM_YEAR"] = drSCM["BM_YEAR"].ToString();
                    row["BM_PERIOD"] = drSCM["BM_PERIOD"].ToString();
                    row["BM_NO"] = drSCM["BM_NO"].ToString();
                    row["BM_SUPP_CODE"] = drSCM["BM_SUPP_CODE"].ToString();
                    row["BM_SUPP_INV"] = drSCM["BM_SUPP_INV"].ToString();
                    row["BM_SUPPINVC_DT"] = pp;
                    row["BM_SALES_TAX_PYBLE"] = drSCM["BM_SALES_TAX_PYBLE"].ToString();
                    row["BM_SALES_TAX_SETOFF"] = drSCM["BM_SALES_TAX_SETOFF"].ToString();
                    row["KNOCK_OFF"] = drSCM["KNOCK_OFF"].ToString();
                    row["BM_NARR"] = drSCM["BM_NARR"].ToString();
                    row["BM_EXCLSIV_TXAMT_PYBL"] = drSCM["BM_EXCLSIV_TXAMT_PYBL"].ToString();
                    row["BM_VCHR_NO"] = drSCM["BM_VCHR_NO"].ToString();
                    dtSCM.Rows.Add(row);
                    i++;
                }
                // The table is assigned to gv_Cash, the same grid PopulateDetails binds voucher
                // rows to, and it replaces that grid's data source.
                gv_Cash.DataSource = dtSCM;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        //********************
        // BIND_AP1GRID
        //********************
        protected void BindAP1Grid()
        {
            try
            {
                // Builds the all-string column layout for gv_AP1. RowS is a one-based running
                // counter that is filled the same way as S_NO in BindSCMGrid.
                DataTable dtAP1 = new DataTable();
                dtAP1.Columns.Add(new DataColumn("RowS", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_DT", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_COSTCNTR_DESC", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_STAX_INVC_NO", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_SUPP_INV", typeof(string)));
                dtAP1.Columns.Add(new DataColumn("BM_TAX_CHLN_RECVD", typeof(string)));

                DataSet _ds = new DataSet();

                int i = 0;
                DataRow row = null;
                foreach (DataRow drAP1 in _ds.Tables[0].Select())
                {
                    string pp;
                    if (string.IsNullOrEmpty(drAP1["BM_DT"].ToString()))
                    { pp = ""; }
                    else
                    { pp = string.Format("{0:dd/MM/yyyy}", drAP1["BM_DT"]); }

                    row = dtAP1.NewRow();
                    // i starts at 0, so the first row's RowS is 1. It goes up by one per source
                    // row.
                    row["RowS"] = i + 1;
                    row["BM_CO_CODE"] = drAP1["BM_CO_CODE"].ToString();
                    row["BM_SITE_CODE"] = drAP1["BM_SITE_CODE"].ToString();
                    row["BM_YEAR"] = drAP1["BM_YEAR"].ToString();
                    row["BM_PERIOD"] = drAP1["BM_PERIOD"].ToString();
                    row["BM_NO"] = drAP1["BM_NO"].ToString();
                    row["BM_DT"] = drAP1["BM_DT"].ToString();
                    row["BM_COSTCNTR_CODE"] = drAP1["BM_COSTCNTR_CODE"].ToString();
                    row["BM_COSTCNTR_DESC"] = drAP1["BM_COSTCNTR_DESC"].ToString();
                    row["BM_NARR"] = drAP1["BM_NARR"].ToString();
                    row["BM_STAX_INVC_NO"] = drAP1["BM_STAX_INVC_NO"].ToString();
                    row["BM_SUPP_INV"] = drAP1["BM_SUPP_INV"].ToString();
                    row["BM_TAX_CHLN_RECVD"] = drAP1["BM_TAX_CHLN_RECVD"].ToString();
                    dtAP1.Rows.Add(row);
                    i++;
                }
                // Failures are caught below, logged through ErrorLogger, and shown in red in
                // lblError, the same way as in the methods above.
                gv_AP1.DataSource = dtAP1;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
