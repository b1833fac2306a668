/*
 * Keeps accounts-receivable invoices for the current company, site, year and period, and writes a
 * general-ledger voucher with each saved invoice. The page's working state lives in the user's
 * session through GetPageState and SetPageState, so each postback handler can read what an earlier
 * request stored. That state is the DataSet _ds with its named tables, plus the selected
 * customer's account and tax settings. On first load the invoice list, the detail grid and the
 * lookup drop-downs are bound, and the toolbar then routes New, Edit, Delete, Save, Undo, Verify,
 * Unverify and Post to their handlers. On every postback Maintain_amount first copies the detail
 * grid back into _ds, and the save writes the master, the lines, the voucher entries and the
 * pending line deletes inside one TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using GLSetup.AP;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.AR;
using iSherp_Core.GL;
using Telerik.Web.UI;

namespace alroRex.AR
{
    public partial class Invoice : System.Web.UI.Page
    {
        /// <summary>
        /// Document-type code for invoices. On first load it selects the voucher types and the
        /// document types offered in the two drop-downs.
        /// </summary>
        private static decimal docType = UXUtilities.DocTypeCode_Invoice;
        /// <summary>
        /// Working DataSet of the page. The handlers find its tables by fixed names: the invoice
        /// list, the detail lines being edited, the voucher lines, the masking row and the
        /// pending-delete table. A name must be free before a table with that name is added, which
        /// is why the handlers remove before they add.
        /// </summary>
        private static DataSet _ds
        {
            get { return GetPageState<DataSet>("_ds", null); }
            set { SetPageState("_ds", value); }
        }
        /// <summary>
        /// Last invoice list fetched. The grid binds to it directly, and a copy goes into _ds as
        /// ARInvoices for NeedDataSource.
        /// </summary>
        private static DataTable invoices
        {
            get { return GetPageState<DataTable>("invoices", null); }
            set { SetPageState("invoices", value); }
        }
        /// <summary>
        /// Detail lines of the invoice last loaded. GridInvoiceDtl_RowDataBound reads this table to
        /// preset the combo boxes, so it has to be set before the grid binds.
        /// </summary>
        private static DataTable invoiceDtl
        {
            get { return GetPageState<DataTable>("invoiceDtl", null); }
            set { SetPageState("invoiceDtl", value); }
        }
        /// <summary>
        /// Master rows of the invoice opened by Edit or View. The header fields of the form are
        /// filled from its first row.
        /// </summary>
        private static DataTable invoiceMst
        {
            get { return GetPageState<DataTable>("invoiceMst", null); }
            set { SetPageState("invoiceMst", value); }
        }
        /// <summary>
        /// Voucher lines linked to the open invoice. They are shown in GridVchrDetail and summed
        /// into the debit and credit totals on Edit.
        /// </summary>
        private static DataTable voucherDtl
        {
            get { return GetPageState<DataTable>("voucherDtl", null); }
            set { SetPageState("voucherDtl", value); }
        }
        /// <summary>
        /// Voucher header linked to the open invoice. When it has a row, it fills the voucher type,
        /// title, number, narration and date fields.
        /// </summary>
        private static DataTable voucherMst
        {
            get { return GetPageState<DataTable>("voucherMst", null); }
            set { SetPageState("voucherMst", value); }
        }
        /// <summary>
        /// Detail lines removed from the grid but not yet removed from the database. The save
        /// deletes them by ID_NO and ID_TRANSNO and then clears the table, and New and Edit drop it
        /// from _ds so deletes from an earlier invoice are not applied.
        /// </summary>
        private static DataTable tblDelete
        {
            get { return GetPageState<DataTable>("tblDelete", null); }
            set { SetPageState("tblDelete", value); }
        }
        /// <summary>
        /// Source of the currency list bound to dropDown_Currency on first load.
        /// </summary>
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Ledger account of the selected customer. After the line loop the save debits the invoice
        /// total to it, once any '&amp;nbsp;' text is stripped, and an empty value stops the save.
        /// </summary>
        private static string custAccCode
        {
            get { return GetPageState<string>("custAccCode", ""); }
            set { SetPageState("custAccCode", value); }
        }
        /// <summary>
        /// Source of the voucher types and document types for the two drop-downs.
        /// </summary>
        private IBLDocumentSetup docSetup = new DocumentSetup_BL();
        /// <summary>
        /// Customer type taken from the customer checklist. It is stored on the invoice master and
        /// on every voucher line the save writes.
        /// </summary>
        private static string custType
        {
            get { return GetPageState<string>("custType", ""); }
            set { SetPageState("custType", value); }
        }
        /// <summary>
        /// STSP account of the customer. The save posts both STSP entries of a line to it when
        /// lb_DeductFullStax is 0.
        /// </summary>
        private static string custStspAcc
        {
            get { return GetPageState<string>("custStspAcc", ""); }
            set { SetPageState("custStspAcc", value); }
        }
        /// <summary>
        /// STSP rate of the customer, set from the checklist and from GetCustTaxInfo. It is
        /// protected, so the page's markup can reach it.
        /// </summary>
        protected static decimal custStspRate
        {
            get { return GetPageState<decimal>("custStspRate", 0); }
            set { SetPageState("custStspRate", value); }
        }
        /// <summary>
        /// Further-tax account of the customer. When a line carries further tax, an empty value
        /// (after '&amp;nbsp;' is stripped) stops the save.
        /// </summary>
        private static string custFurTaxAcc
        {
            get { return GetPageState<string>("custFurTaxAcc", ""); }
            set { SetPageState("custFurTaxAcc", value); }
        }
        /// <summary>
        /// Further-tax rate of the customer. When it is nonzero at save time it replaces each
        /// line's typed further-tax amount with rate × gross / 100.
        /// </summary>
        private static decimal custFurTaxRate
        {
            get { return GetPageState<decimal>("custFurTaxRate", 0); }
            set { SetPageState("custFurTaxRate", value); }
        }
        /// <summary>
        /// Set to 1 by GetCustTaxInfo when the customer row has no tax registration. At save time,
        /// 0 takes the STSP account from the customer and 1 takes it from the STSP account chosen
        /// on the line.
        /// </summary>
        protected static int lb_DeductFullStax
        {
            get { return GetPageState<int>("lb_DeductFullStax", 0); }
            set { SetPageState("lb_DeductFullStax", value); }
        }
        /// <summary>
        /// Sales-tax STSP rate of the customer, set from the checklist and overwritten by
        /// GetCustTaxInfo when the stored value is not empty.
        /// </summary>
        protected static decimal cstSalesTaxSTSPRate
        {
            get { return GetPageState<decimal>("cstSalesTaxSTSPRate", 0); }
            set { SetPageState("cstSalesTaxSTSPRate", value); }
        }

        /// <summary>
        /// Reads a page value from the session under the key "full type name.key", so this page's
        /// keys do not clash with other session entries. Without an HTTP context or session, or
        /// when nothing was stored, defaultValue is returned; custStspRate, for example, reads 0
        /// before any customer is chosen. The stored object is cast to T, so a key must be read
        /// back with the type it was stored with.
        /// </summary>
        private static T GetPageState<T>(string key, T defaultValue)
        {
            var session = HttpContext.Current == null ? null : HttpContext.Current.Session;
            object value = session == null ? null : session[typeof(Invoice).FullName + "." + key];
            return value == null ? defaultValue : (T)value;
        }

        /// <summary>
        /// Writes a page value into the session under the same key scheme GetPageState reads.
        /// Outside a request, or without a session, the value is dropped and later reads return the
        /// default.
        /// </summary>
        private static void SetPageState(string key, object value)
        {
            var session = HttpContext.Current == null ? null : HttpContext.Current.Session;
            if (session != null)
            {
                session[typeof(Invoice).FullName + "." + key] = value;
            }
        }
        /// <summary>
        /// Table name that storeGridRecord gives to the grid snapshot it adds to _ds.
        /// </summary>
        string tblGridData = "tblGridData";
        /// <summary>
        /// Checklist controls of a detail row. GridInvoiceDtl_RowCreated and the row handlers
        /// overwrite these on each use, so they hold only the control last seen.
        /// </summary>
        private alroRex.UserControls.CheckLists.CostOfCenterCheckList uc = null;
        private alroRex.UserControls.CheckLists.SubLedgerCheckList uc1 = null;
        private alroRex.UserControls.CheckLists.ProductCheckList uc2 = null;
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc3 = null;

        /// <summary>
        /// On first load this sets up the toolbar, the analysis checklists, both grids and the
        /// drop-downs. On a postback it only calls Maintain_amount. Load comes before control
        /// events in the page cycle, so the values typed in the grid are already in _ds when the
        /// add-row or delete-row handlers rebind the grid from it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                ((AlroRex)this.Master).populateMasterPageIsCustomer = true;
                pnl_invoice.Visible = true;
                pnl_invoiceDetail.Visible = false;
                // A fresh working DataSet for each first load, so no tables from an earlier visit
                // in this session remain in it.
                _ds = new DataSet();
                // Called before the analysis flags below are read.
                UXUtilities.GLParameters();
                // Each of the five analysis checklists keeps its modal only when its parameter
                // flag converts to 1. Any other value turns that checklist's modal off.
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) != 1)
                    AnayalistCheckList.modalEnabled(false);
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) != 1)
                    Anayalist2CheckList.modalEnabled(false);
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) != 1)
                    Anayalist3CheckList.modalEnabled(false);
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) != 1)
                    Anayalist4CheckList.modalEnabled(false);
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) != 1)
                    Anayalist5CheckList.modalEnabled(false);

                // Invoices of the current year and period. The empty table assigned first is
                // replaced at once by the table from getInvoices.
                invoices = new DataTable();
                invoices = getInvoices().Tables["ARInvoices"];
                RadGridInvoice.DataSource = invoices;
                RadGridInvoice.DataBind();
                // A copy is added because the fetched table still belongs to the DataSet that
                // getInvoices returned, and a DataTable can be in only one DataSet at a time.
                _ds.Tables.Add(invoices.Copy());

                // The first invoice is preselected, and the toolbar is set from its state the way
                // RadGridInvoice_SelectedIndexChanged does for a clicked row, with fewer checks.
                if (invoices.Rows.Count > 0)
                {
                    GridDataItem item = RadGridInvoice.MasterTableView.Items[0];
                    item.Selected = true;
                    string IM_NO = invoices.Rows[0].Field<string>("IM_NO");
                    DateTime gltrndateTime = invoices.Rows[0].Field<DateTime>("IM_DT");
                    // An invoice that is verified, posted, has a line with a set-off amount, or is
                    // dated in a closed GL period can only be viewed. For example, tags '0' and
                    // '0', no set-off lines and an open date leave Edit and Delete available.
                    if ((invoices.Rows[0].Field<string>("IM_VER_TAG").Equals("1") ||
                        invoices.Rows[0].Field<string>("IM_PST_TAG").Equals("1") ||
                        getKnockOffCount(IM_NO) > 0) || checkIfGlDateIsClosed(gltrndateTime))
                    {
                        TopControl.TopEditVisible = false;
                        TopControl.TopViewVisible = true;
                        TopControl.TopDeleteEnabled = false;
                    }
                    else
                    {
                        TopControl.TopEditVisible = true;
                        TopControl.TopViewVisible = false;
                        TopControl.TopDeleteEnabled = true;
                    }


                    // Verify stays available until the first invoice is verified, and Post until
                    // it is posted. These two follow their own tag only, separate from the edit
                    // lock above.
                    if (invoices.Rows[0].Field<string>("IM_VER_TAG").Equals("1"))
                    {
                        TopControl.TopVerifyEnabled = false;
                    }
                    else
                    {
                        TopControl.TopVerifyEnabled = true;
                    }

                    if (invoices.Rows[0].Field<string>("IM_PST_TAG").Equals("1"))
                    {
                        TopControl.TopPostEnabled = false;
                    }
                    else
                    {
                        TopControl.TopPostEnabled = true;
                    }
                }
                else
                {
                    // With no invoices in the period, nothing can be edited, viewed or deleted.
                    TopControl.TopEditVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopDeleteVisible = false;
                }

                // The lines of invoice number '0' are fetched. The copy of this table in _ds gives
                // addEmptyInvoiceDtl and Maintain_amount the ARInvoicesDetail columns to work on.
                invoiceDtl = new DataTable();
                invoiceDtl = getInvoiceDtl("0").Tables["ARInvoicesDetail"];
                GridInvoiceDtl.DataSource = invoiceDtl;
                GridInvoiceDtl.DataBind();
                _ds.Tables.Add(invoiceDtl.Copy());

                // The currency drop-down is bound only when the first table has rows.
                DataSet ds = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    dropDown_Currency.DataSource = ds;
                    dropDown_Currency.DataValueField = "CR_CODE";
                    dropDown_Currency.DataTextField = "CR_TITLE";
                    dropDown_Currency.DataBind();
                }
                // The placeholder is inserted at index 0 whether or not currencies were bound. The
                // save treats SelectedIndex 0 as no currency chosen and stops with a message.
                dropDown_Currency.Items.Insert(0, "--All Currencies--");

                // Voucher types for the invoice document type. The selected item's text becomes
                // the voucher type of the invoice master, the voucher master, the voucher track
                // and every voucher line.
                DataSet ds1 = (DataSet)this.docSetup.GetDocument(docType.ToString()).GetMaster();
                dropDown_VoucherType.DataSource = ds1;
                dropDown_VoucherType.DataTextField = "DSD_VCHRTYPE";
                dropDown_VoucherType.DataValueField = "DSD_VCHRTYPE";
                dropDown_VoucherType.DataBind();

                /////' drop down Doc Type
                dropdown_DocType.DataSource = ((DataSet)this.docSetup.GetDocType(docType, UXUtilities.CompanyCode, UXUtilities.SiteCode).GetMaster()).Tables[0];
                // DSD_TYPE_CODE is saved as IM_DOCTYPE. It also limits which invoices GetMaxInvNo
                // searches when it finds the highest number for a new one.
                dropdown_DocType.DataValueField = "DSD_TYPE_CODE";
                dropdown_DocType.DataTextField = "DSD_DOCNAME";
                dropdown_DocType.DataBind();
            }
            else
            {
                // Grid edits reach _ds here on every postback, before any event handler runs.
                Maintain_amount();
            }

        }
        protected void btn_Voucher_Click(object sender, EventArgs e)
        {
        }

        #region Top Control Action Events

        /// <summary>
        /// Switches to the detail panel for a new invoice dated now. It loads the numbering row
        /// into _ds once, fills the two reporting-currency rates for today and appends one blank
        /// detail line.
        /// </summary>
        protected void btn_New_Click(object sender, EventArgs e)
        {
            pnl_invoice.Visible = false;
            pnl_invoiceDetail.Visible = true;
            pg_Voucher.Visible = false;
            datePicker_DateMst.SelectedDate = DateTime.Now;
            // Lines deleted on an invoice opened before and not saved are no longer to be deleted.
            if (_ds.Tables.Contains("tblDelete")) _ds.Tables.Remove("tblDelete");
            // No invoice is opened: the number typed is checked against every stored one.
            this.ViewState["EditInvoiceNo"] = null;

            // The masking row is fetched once and then kept in _ds. btn_Save_Click reads the same
            // cached row for the prefix, mask and autogen flag.
            if (!_ds.Tables.Contains("MaskingDetail"))
            {
                _ds.Tables.Add(GetMakingDetail().Tables["MaskingDetail"].Copy());
            }

            // With DSD_AUTOGEN '1' the number box is disabled, because the save builds the number
            // from GetMaxInvNo and the mask. With any other value the box is left as it was.
            if ((_ds.Tables["MaskingDetail"].Rows[0]["DSD_AUTOGEN"]).ToString() == "1")
            {
                txt_No.Enabled = false;
            }

            IDBVoucherEntry voucherEntry = new VoucherEntry();
            // Exchange rates for today's date. Each box is filled only when its stored rate is not
            // empty, so a box keeps its earlier text otherwise.
            DataSet dsExchangeRate = (DataSet)voucherEntry.GetExchangeRateDateWise(DateTime.Now.Date, UXUtilities.Curr_Year).GetMaster();
            if (dsExchangeRate.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP2"].ToString()))
                {
                    txt_UsDollar.Text = dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                }

                if (!string.IsNullOrEmpty(dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP3"].ToString()))
                {
                    txt_SwissFranc.Text = dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP3"].ToString();
                }
            }

            // The blank line goes into the ARInvoicesDetail table that _ds holds at this point,
            // and the grid is rebound to it.
            addEmptyInvoiceDtl();
        }
        /// <summary>
        /// Opens the selected invoice for editing. Its lines replace the cached detail table, the
        /// header and voucher fields are filled, the customer's tax settings are reloaded and the
        /// voucher totals are shown. With no selection only an alert is written to the response.
        /// </summary>
        protected void btn_Edit_Click(object sender, EventArgs e)
        {
            if (RadGridInvoice.SelectedItems.Count > 0)
            {
                GridInvoiceDtl.Enabled = true;
                pg_Invoice.Enabled = true;
                pg_Voucher.Visible = true;
                pnl_invoice.Visible = false;
                pnl_invoiceDetail.Visible = true;
                // The row is taken from the master table's items by the selected item's index, and
                // its IM_No cell text is the invoice number.
                GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
                string id = item["IM_No"].Text;
                // Kept so that saving this invoice under its own number is not refused as a
                // number already used.
                this.ViewState["EditInvoiceNo"] = id;

                // The cached detail table is replaced by the selected invoice's lines. Its name
                // must be free in _ds before the new copy is added. Lines deleted on an invoice
                // opened before and not saved are no longer to be deleted.
                _ds.Tables.Remove("ARInvoicesDetail");
                if (_ds.Tables.Contains("tblDelete")) _ds.Tables.Remove("tblDelete");

                // Lines of the selected invoice. The grid binds to the session table, and a copy
                // goes into _ds for the same reason as on first load.
                invoiceDtl = new DataTable();
                invoiceDtl = getInvoiceDtl(id).Tables["ARInvoicesDetail"];
                GridInvoiceDtl.DataSource = invoiceDtl;
                GridInvoiceDtl.DataBind();
                _ds.Tables.Add(invoiceDtl.Copy());


                // The header fields of the form are filled from the first master row for this
                // invoice number.
                invoiceMst = new DataTable();
                invoiceMst = getInvoiceMst(id).Tables["ARInvoicesMaster"];

                DataRow row = invoiceMst.Rows[0];
                txt_No.Text = row["IM_NO"].ToString();
                txt_CreditDays.Text = row["IM_CREDITDAYS"].ToString();
                txt_SupplierCheckList.Text = row["IM_CUST_CODE"].ToString();
                dropDown_Currency.SelectedValue = row["IM_CURR_CODE"].ToString();
                dropDown_VoucherType.SelectedValue = row["IM_VCHR_TYPE"].ToString();
                datePicker_DateMst.SelectedDate = (DateTime)row["IM_DT"];
                txt_CostOfCenterCheckList.Text = row["IM_COSTCNTR_CODE"].ToString();
                txt_CostCentre.Text = row["COMP_COSTCNTR_DESC"].ToString();
                txt_PartyList.Text = row["IM_PARTY_CODE"].ToString();
                txt_Party.Text = row["COMP_PARTY_DESC"].ToString();
                txt_Narration.Text = row["IM_NARR"].ToString();
                txt_Customer.Text = row["COMP_CUST_DESC"].ToString();
                // The customer account is set here as well as by the customer checklist, because
                // the save debits the invoice total to it even when the customer is not picked
                // again.
                custAccCode = row["CUST_LINKCODE"].ToString();

                // Registers a call to the client function totalVal, which runs once the page
                // reaches the browser.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "", "totalVal();", true);
                // Reloads the stored customer's tax settings into session state. The save reads
                // the STSP account, the further-tax account and rate, and lb_DeductFullStax from
                // there.
                GetCustTaxInfo(row["IM_CUST_CODE"].ToString(), row["IM_CUST_TYPE"].ToString());

                voucherDtl = new DataTable();
                voucherDtl = getVchrDtl(id).Tables["ARVouchersDetail"];
                GridVchrDetail.DataSource = voucherDtl;
                GridVchrDetail.DataBind();

                // The debit and credit totals are sums over the voucher lines. The row-count guard
                // is needed because Compute returns DBNull over an empty table, which
                // Convert.ToDecimal rejects. For example, debits of 1053 and 100 show 1153, and
                // with no lines each total shows 0.
                decimal debitAmt = 0;
                debitAmt = debitAmt + (voucherDtl.Rows.Count > 0 ? Convert.ToDecimal(voucherDtl.Compute("sum(VD_DR_AMT)", "")) : 0);
                lblTotalDebit.Text = debitAmt.ToString();

                decimal creditAmt = 0;
                creditAmt = creditAmt + (voucherDtl.Rows.Count > 0 ? Convert.ToDecimal(voucherDtl.Compute("sum(VD_CR_AMT)", "")) : 0);
                lblTotalCredit.Text = creditAmt.ToString();

                // Any earlier voucher table is removed first, since _ds refuses a second table
                // with the same name.
                if (_ds.Tables.Contains("ARVouchersDetail"))
                {
                    _ds.Tables.Remove("ARVouchersDetail");
                }

                _ds.Tables.Add(voucherDtl.Copy());

                voucherMst = new DataTable();
                voucherMst = getVchrMst(id).Tables["ARVoucherMaster"];

                // The voucher header fields are filled only when a voucher master exists for this
                // invoice. Otherwise they keep what they held.
                if (voucherMst.Rows.Count > 0)
                {
                    row = voucherMst.Rows[0];
                    txt_VoucherType.Text = row["VM_VCHR_TYPE"].ToString();
                    txt_VoucherTitle.Text = row["VT_TITLE"].ToString();
                    txt_VoucherNo.Text = row["VM_NO"].ToString();
                    txt_NarrationVchr.Text = row["VM_DESC"].ToString();
                    dt_VoucherDate.SelectedDate = Convert.ToDateTime(row["VM_DT"]);
                }
            }
            else
            {
                Response.Write("<script>alert('No invoice selected.');</script>");
            }
        }
        /// <summary>
        /// Returns to the list panel. Only visibility changes; _ds keeps its tables.
        /// </summary>
        private void btn_Undo_Click(object sender, EventArgs e)
        {
            pnl_invoice.Visible = true;
            pnl_invoiceDetail.Visible = false;
            pg_Voucher.Visible = true;
        }
        /// <summary>
        /// Deletes the selected invoice's lines, then its master, then its voucher. Each step runs
        /// only when the one before it returned a value above zero. The TransactionScope is
        /// completed only when the voucher delete also returns above zero, so the three deletes are
        /// committed together or not at all.
        /// </summary>
        protected void btn_Delete_Click(object sender, EventArgs e)
        {
            if (RadGridInvoice.SelectedItems.Count > 0)
            {
                IDBVoucherEntry voucherentry = new VoucherEntry();
                GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
                string id = item["IM_No"].Text;

                int iresult = 0;
                using (TransactionScope scope = new TransactionScope())
                {
                    try
                    {
                        IBLInvoice iBL = new GLSetup.AR.Invoice();
                        iresult = iBL.DeleteInvoiceDetail(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        if (iresult > 0)
                        {
                            iresult = iBL.DeleteInvoiceMaster(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                            if (iresult > 0)
                            {
                                IEnvelope envRetVchrMs = new Envelope();

                                // The voucher number is looked up from the invoice number inside
                                // the same transaction, after the master delete.
                                string voucherNo = iBL.GetVoucherNo(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);

                                iresult = voucherentry.DeleteVocuher(voucherNo, dropDown_VoucherType.SelectedItem.Text, envRetVchrMs);

                            }
                        }

                        // On success the list is fetched again and the copy in _ds is replaced, so
                        // later NeedDataSource calls serve the list without the deleted invoice.
                        if (iresult > 0)
                        {
                            scope.Complete();
                            scope.Dispose();
                            invoices = new DataTable();
                            invoices = getInvoices().Tables["ARInvoices"];
                            RadGridInvoice.DataSource = invoices;
                            RadGridInvoice.DataBind();

                            _ds.Tables.Remove("ARInvoices");
                            _ds.Tables.Add(invoices.Copy());

                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myalert", "alert('Invoice deleted Successfully.');", true);
                        }
                        else
                        {
                            scope.Dispose();
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myalert", "alert('Invoice could not be deleted');", true);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception disposes the scope without Complete and shows no message.
                        scope.Dispose();
                    }

                }


            }
        }

        /// <summary>
        /// The grid raises this when it needs data again, for example on paging or sorting. It gets
        /// the list copy kept in _ds, not a fresh fetch.
        /// </summary>
        protected void RadGridInvoice_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (_ds != null)
            {
                RadGridInvoice.DataSource = _ds.Tables["ARInvoices"];
            }
        }

        protected void RadGridInvoice_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }

        /// <summary>
        /// Shows the selected invoice read-only. Save, the detail grid and the invoice pane are
        /// disabled first, and then the fields, lines and voucher are filled the way btn_Edit_Click
        /// fills them.
        /// </summary>
        protected void btn_View_Click(object sender, EventArgs e)
        {
            TopControl.TopSaveEnabled = false;
            GridInvoiceDtl.Enabled = false;
            pg_Invoice.Enabled = false;
            if (RadGridInvoice.SelectedItems.Count > 0)
            {
                pnl_invoice.Visible = false;
                pnl_invoiceDetail.Visible = true;
                GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
                string id = item["IM_No"].Text;

                // The name ARInvoicesDetail must be free in _ds before the new copy is added.
                _ds.Tables.Remove("ARInvoicesDetail");

                invoiceDtl = new DataTable();
                invoiceDtl = getInvoiceDtl(id).Tables["ARInvoicesDetail"];
                GridInvoiceDtl.DataSource = invoiceDtl;
                GridInvoiceDtl.DataBind();
                _ds.Tables.Add(invoiceDtl.Copy());

                invoiceMst = new DataTable();
                invoiceMst = getInvoiceMst(id).Tables["ARInvoicesMaster"];

                DataRow row = invoiceMst.Rows[0];
                txt_No.Text = row["IM_NO"].ToString();
                txt_CreditDays.Text = row["IM_CREDITDAYS"].ToString();
                txt_SupplierCheckList.Text = row["IM_CUST_CODE"].ToString();
                dropDown_Currency.SelectedValue = row["IM_CURR_CODE"].ToString();
                dropDown_VoucherType.SelectedValue = row["IM_VCHR_TYPE"].ToString();
                datePicker_DateMst.SelectedDate = (DateTime)row["IM_DT"];
                txt_CostOfCenterCheckList.Text = row["IM_COSTCNTR_CODE"].ToString();
                txt_CostCentre.Text = row["COMP_COSTCNTR_DESC"].ToString();
                txt_PartyList.Text = row["IM_PARTY_CODE"].ToString();
                txt_Party.Text = row["COMP_PARTY_DESC"].ToString();
                txt_Narration.Text = row["IM_NARR"].ToString();
                txt_Customer.Text = row["COMP_CUST_DESC"].ToString();
                custAccCode = row["CUST_LINKCODE"].ToString();

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "", "totalVal();", true);
                GetCustTaxInfo(row["IM_CUST_CODE"].ToString(), row["IM_CUST_TYPE"].ToString());

                voucherDtl = new DataTable();
                voucherDtl = getVchrDtl(id).Tables["ARVouchersDetail"];
                GridVchrDetail.DataSource = voucherDtl;
                GridVchrDetail.DataBind();

                if (_ds.Tables.Contains("ARVouchersDetail"))
                {
                    _ds.Tables.Remove("ARVouchersDetail");
                }

                _ds.Tables.Add(voucherDtl.Copy());

                voucherMst = new DataTable();
                voucherMst = getVchrMst(id).Tables["ARVoucherMaster"];

                if (voucherMst.Rows.Count > 0)
                {
                    row = voucherMst.Rows[0];
                    txt_VoucherType.Text = row["VM_VCHR_TYPE"].ToString();
                    txt_VoucherTitle.Text = row["VT_TITLE"].ToString();
                    txt_VoucherNo.Text = row["VM_NO"].ToString();
                    txt_NarrationVchr.Text = row["VM_DESC"].ToString();
                    dt_VoucherDate.SelectedDate = Convert.ToDateTime(row["VM_DT"]);
                }
            }
            else
            {
                Response.Write("<script>alert('No invoice selected.');</script>");
            }
        }


        #endregion

        #region New Implementation

        private DataSet getInvoices()
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int i = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            // The i++ yields the old value, so the first clause gets @0 and i is 1 afterwards;
            // each later clause takes the next number.
            aCond += "(IM_CO_CODE =@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (IM_SITE_CODE=@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (IM_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (IM_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);
            ds = (DataSet)iBL.getInvoices(aCond, aPara.ToArray()).GetMaster();
            return ds;
        }

        /// <summary>
        /// Sets the toolbar for the clicked invoice. Besides the checks made on first load, a
        /// posted voucher or a set-off amount above zero also makes the invoice view-only, and Save
        /// is enabled or disabled together with Edit.
        /// </summary>
        protected void RadGridInvoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            IBLInvoice iBL = new GLSetup.AR.Invoice();

            GridDataItem item = (GridDataItem)RadGridInvoice.SelectedItems[0];
            string id = item["IM_NO"].Text;
            string verTag = item["IM_VER_TAG"].Text;
            string pstTag = item["IM_PST_TAG"].Text;
            int count = getKnockOffCount(id);
            // The date comes back from the grid cell's text and is parsed with the current
            // culture.
            DateTime gltrndateTime = Convert.ToDateTime(item["IM_DT"].Text);
            if (pstTag == "1" || verTag == "1" || count > 0
                || checkIfGlDateIsClosed(gltrndateTime)
                || iBL.CheckIfVoucherPosted(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year,
                            UXUtilities.Curr_Per) || iBL.GetSetOffAmount(id, UXUtilities.CompanyCode, UXUtilities.SiteCode,
                                UXUtilities.Curr_Year, UXUtilities.Curr_Per) > 0)
            {
                TopControl.TopEditVisible = false;
                TopControl.TopViewVisible = true;
                TopControl.TopDeleteEnabled = false;
                TopControl.TopSaveEnabled = false;
            }
            else
            {
                TopControl.TopEditVisible = true;
                TopControl.TopViewVisible = false;
                TopControl.TopDeleteEnabled = true;
                TopControl.TopSaveEnabled = true;
            }



        }

        #endregion

        #region Check List Events
        /// <summary>
        /// Counts the invoice's detail rows in the current period whose ID_SETOFF_AMT is above
        /// zero. Any count above zero makes the invoice view-only in Page_Load and in
        /// RadGridInvoice_SelectedIndexChanged.
        /// </summary>
        private int getKnockOffCount(string id_no)
        {
            int ireturn = 0;
            IBLInvoice BL = new GLSetup.AR.Invoice();

            int i = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(ID_CO_CODE =@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (ID_SITE_CODE=@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (ID_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (ID_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (ID_NO=@" + i++; aCond += ")";
            aPara.Add(id_no);

            // The value 0 is bound to the last placeholder, so only lines with a positive set-off
            // amount are counted.
            aCond += " and (ID_SETOFF_AMT >@" + i++; aCond += ")";
            aPara.Add(0);

            // The business layer returns the count as the envelope's master object, which is
            // unboxed straight to int.
            ireturn = (int)BL.GetKnockedOffCount(aCond, aPara.ToArray()).GetMaster();

            return ireturn;
        }
        /// <summary>
        /// Wires the handlers during Init on every request, postbacks included, so the checklist
        /// and toolbar events raised later in the cycle find them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
        }
        /// <summary>
        /// Maps the three header checklists and eight toolbar events to their handlers.
        /// btn_Undo_Click is private, so this wiring is the only way it is reached.
        /// </summary>
        private void addEventHandlersCOA()
        {
            txt_CostOfCenterCheckList.setvalue += new EventHandler(CostCenterList_TextChanged);
            txt_SupplierCheckList.setvalue += new EventHandler(SupplierList_TextChanged);
            txt_PartyList.setvalue += new EventHandler(PartyList_TextChanged);

            TopControl.TopNewClicked += new EventHandler(btn_New_Click);
            TopControl.TopEditClicked += new EventHandler(btn_Edit_Click);
            TopControl.TopDeleteClicked += new EventHandler(btn_Delete_Click);
            TopControl.TopSaveClicked += new EventHandler(btn_Save_Click);
            TopControl.TopUndoClicked += new EventHandler(btn_Undo_Click);
            TopControl.TopVerifyClicked += new EventHandler(btn_Verify_Click);
            TopControl.TopUnVerifyClicked += new EventHandler(btn_Unverify_Click);
            TopControl.TopPostClicked += new EventHandler(btn_Post_Click);
        }
        /// <summary>
        /// Copies the chosen customer's name, ledger account, type and STSP and tax values into
        /// session state. GetCustTaxInfo then reads the customer row again and replaces each tax
        /// value whose stored text is not empty.
        /// </summary>
        protected void SupplierList_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SupplierCheckList _list = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            txt_Customer.Text = _list.Coa_title;
            custAccCode = _list.CST_LINK_CODE;
            custType = _list.CST_TYPE;
            custStspAcc = _list.CST_STSP_ACC_CODE;
            custStspRate = Convert.ToDecimal(_list.CST_STSP_RATE);
            custFurTaxAcc = _list.CST_FURTAX_ACC;
            cstSalesTaxSTSPRate = Convert.ToDecimal(_list.CST_STAX_STSP);
            GetCustTaxInfo(_list.Cstsup_code, _list.CST_TYPE);
        }
        /// <summary>
        /// Shows the chosen cost centre's title next to its code.
        /// </summary>
        protected void CostCenterList_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList _list = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            txt_CostCentre.Text = _list.Coa_title;
        }
        /// <summary>
        /// Shows the chosen party's title next to its code.
        /// </summary>
        protected void PartyList_TextChanged(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.SubLedgerCheckList _list = sender as alroRex.UserControls.CheckLists.SubLedgerCheckList;
            txt_Party.Text = _list.Title;
        }
        protected void gv_TermCond_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddNew")
            {
            }
        }
        #endregion

        #region Grid Functions
        /// <summary>
        /// Appends a blank line to the cached detail table and rebinds the grid to it. Numeric
        /// fields start at 0, text fields start empty, and the unit shows 'Unit', which
        /// RowDataBound also shows for a stored '001'.
        /// </summary>
        private void addEmptyInvoiceDtl()
        {
            DataRow dr = _ds.Tables["ARInvoicesDetail"].NewRow();
            dr["ID_PRD_CODE"] = "";
            dr["PRD_DESC"] = "";
            dr["ID_UNIT_CODE"] = "Unit";
            dr["ID_RATE"] = 0;
            dr["ID_GROSSAMT"] = 0;
            dr["ID_DISC_TYPE"] = "";
            dr["ID_DISC_RATE"] = 0;
            dr["ID_DISC_AMT"] = 0;
            dr["ID_SALESTAX_RATE"] = 0;
            dr["ID_FURTHERTAX_RATE"] = 0;
            dr["ID_FURTHERTAX_AMT"] = 0;
            dr["ID_CED_RULE"] = "";
            dr["ID_CED_UNITRATE"] = 0;
            dr["ID_EXCISEDUTYRATE"] = 0;
            dr["ID_EXCISEDUTYAMT"] = 0;
            dr["ID_WHTRATE"] = 0;
            dr["ID_WHTAMT"] = 0;
            dr["ID_CUSTOMDUTY_RATE"] = 0;
            dr["ID_SED_RULE"] = "";
            dr["ID_SED_UNITRATE"] = 0;
            dr["ID_SPEXCSDUTY_RATE"] = 0;
            dr["ID_SPEXCSDUTY_AMT"] = 0;
            dr["ID_FRGTCHRG"] = 0;
            dr["ID_LOADCHRG"] = 0;
            dr["ID_SRVCCHRG"] = 0;
            dr["ID_PACKCHRG"] = 0;
            dr["COMP_NETAMT"] = 0;
            dr["ID_COSTCNTR_CODE"] = "";
            dr["COSTCNTR_DESC"] = "";
            dr["ID_PARTY_CODE"] = "";
            dr["PARTY_DESC"] = "";
            dr["ID_STSP_TYPE"] = "";
            dr["ID_STSP_RATE"] = 0;
            dr["ID_STSP_AMT"] = 0;
            dr["ID_STSP_ACC"] = "";
            dr["STSP_ACC_DESC"] = "";
            dr["ID_NARR"] = "";
            dr["ID_TRANSNO"] = 0;
            int maxvalue = 0;
            if (_ds.Tables["ARInvoicesDetail"].Rows.Count > 0)
            {
                maxvalue = Convert.ToInt32(_ds.Tables["ARInvoicesDetail"].Compute("max([ID_TRANSNO])", string.Empty));
                dr["ID_TRANSNO"] = maxvalue + 1;
            }
            else
            {
                dr["ID_TRANSNO"] = 1;
            }

            _ds.Tables["ARInvoicesDetail"].Rows.Add(dr);
            GridInvoiceDtl.DataSource = _ds.Tables["ARInvoicesDetail"];
            GridInvoiceDtl.DataBind();
        }

        /// <summary>
        /// Removes the grid line at the command's row index from the cached table and keeps a copy
        /// in tblDelete, so the save can delete it from the database. With only one grid row
        /// nothing is removed and the table is just rebound, so the last line is never removed.
        /// </summary>
        protected void DeleteRow_Command(Object sender, CommandEventArgs e)
        {
            int result = 0;
            // CommandArgument carries the row index within the grid's current rows.
            int index = Convert.ToInt32(e.CommandArgument);

            // tblDelete is created, when missing, as an empty copy of the detail table's columns,
            // so imported rows keep the same schema.
            if (!_ds.Tables.Contains("tblDelete"))
            {
                tblDelete = new DataTable();
                tblDelete = _ds.Tables["ARInvoicesDetail"].Copy();
                tblDelete.Clear();
                tblDelete.TableName = "tblDelete";
                _ds.Tables.Add(tblDelete);
            }

            if (e.CommandName == "Delete")
            {
                if ((GridInvoiceDtl.Rows.Count) > 1)
                {
                    string prd_code = GridInvoiceDtl.Rows[index].Cells[0].Text;
                    GridViewRow row = GridInvoiceDtl.Rows[index];
                    Label lblTransNo = (Label)row.FindControl("lbl_TransNo");
                    string transno = lblTransNo.Text;
                    // The line is found by its transaction number from the row's lbl_TransNo
                    // label. The filter is cleared first and then set, so the view holds only that
                    // line; a label of '3' gives the filter ID_TRANSNO = '3'.
                    _ds.Tables["ARInvoicesDetail"].DefaultView.RowFilter = "";
                    _ds.Tables["ARInvoicesDetail"].DefaultView.RowFilter = "ID_TRANSNO = '" + transno + "'";

                    // Every row matching the filter is imported into tblDelete before the first
                    // one is deleted from the view.
                    for (int i = 0; i < _ds.Tables["ARInvoicesDetail"].DefaultView.Count; i++)
                    {
                        tblDelete.ImportRow(_ds.Tables["ARInvoicesDetail"].DefaultView[i].Row);
                    }

                    _ds.Tables["ARInvoicesDetail"].DefaultView[0].Delete();
                }
                // AcceptChanges removes the deleted row from Rows. Maintain_amount pairs grid row
                // i with Rows[i], and that pairing holds only once deleted rows are gone. The
                // filter is then cleared so the grid shows every line again.
                _ds.Tables["ARInvoicesDetail"].AcceptChanges();
                _ds.Tables["ARInvoicesDetail"].DefaultView.RowFilter = "";
                GridInvoiceDtl.DataSource = _ds.Tables["ARInvoicesDetail"].DefaultView;
                GridInvoiceDtl.DataBind();

                // A call to totalVal is registered to run once the page loads, as after Edit and
                // View.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "TotalValue",
                                "totalVal();", true);
            }
            else
            {
                // Any command other than Delete only shows an alert.
                ScriptManager.RegisterStartupScript(this.Page,
                  typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>",
                   false);
            }

        }

        protected void RadGridInvoiceDtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }

        private DataSet getInvoiceMst(string id)
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int i = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(IM_CO_CODE =@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (IM_SITE_CODE=@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (IM_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (IM_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (IM_NO=@" + i++; aCond += ")";
            aPara.Add(id);

            ds = (DataSet)iBL.GetInvoiceMaster(aCond, aPara.ToArray()).GetMaster();

            return ds;

        }
        private DataSet getInvoiceDtl(string id)
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int i = 0;
            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(ID_CO_CODE =@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (ID_SITE_CODE=@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (ID_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (ID_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (ID_NO=@" + i++; aCond += ")";
            aPara.Add(id);

            ds = (DataSet)iBL.GetInvoiceDetail(aCond, aPara.ToArray()).GetMaster();
            return ds;
        }
        /// <summary>
        /// Voucher lines linked to an invoice through the voucher track, matched on VT_DOC_NO. The
        /// save sets VT_DOC_NO to the invoice number when it writes the track.
        /// </summary>
        private DataSet getVchrDtl(string id)
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int i = 0;
            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(VT_COCODE =@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (VT_SITECODE=@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (VT_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (VT_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (VT_DOC_NO=@" + i++; aCond += ")";
            aPara.Add(id);

            ds = (DataSet)iBL.GetVouchersDetail(aCond, aPara.ToArray()).GetMaster();
            return ds;
        }
        /// <summary>
        /// Voucher master for an invoice, found through the same track condition as getVchrDtl.
        /// </summary>
        private DataSet getVchrMst(string id)
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int i = 0;
            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(VT_COCODE =@" + i++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (VT_SITECODE=@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (VT_YEAR =@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (VT_PERIOD=@" + i++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (VT_DOC_NO=@" + i++; aCond += ")";
            aPara.Add(id);

            ds = (DataSet)iBL.GetVouchersMaster(aCond, aPara.ToArray()).GetMaster();
            return ds;
        }

        protected void txt_Search_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Presets each data row's combo boxes from invoiceDtl and shows a stored unit code '001'
        /// as 'Unit'. Nothing is set while the session table invoiceDtl has no rows.
        /// </summary>
        protected void GridInvoiceDtl_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow && invoiceDtl.Rows.Count > 0)
            {
                RadComboBox comboDiscountType = e.Row.FindControl("comboDiscountType") as RadComboBox;
                comboDiscountType.SelectedValue = invoiceDtl.Rows[0]["ID_DISC_TYPE"].ToString();

                RadComboBox comboSalesTaxType = e.Row.FindControl("comboSalesTaxType") as RadComboBox;
                comboSalesTaxType.SelectedValue = invoiceDtl.Rows[0]["ID_SALESTAX_TYPE"].ToString();

                RadComboBox comboCEDExpenseRule = e.Row.FindControl("comboCEDExpenseRule") as RadComboBox;
                comboCEDExpenseRule.SelectedValue = invoiceDtl.Rows[0]["ID_CED_RULE"].ToString();

                RadComboBox comboSpecialExciseDutyRole = e.Row.FindControl("combo_specialExciseDutyRule") as RadComboBox;
                comboSpecialExciseDutyRole.SelectedValue = invoiceDtl.Rows[0]["ID_SED_RULE"].ToString();

                RadComboBox comboStspType = e.Row.FindControl("combo_stspType") as RadComboBox;
                comboStspType.SelectedValue = invoiceDtl.Rows[0]["ID_STSP_TYPE"].ToString();

                RadTextBox unitCode = e.Row.FindControl("txt_unitCode") as RadTextBox;
                // The save stores ID_UNIT_CODE as '001' for every line, so a saved line comes back
                // as '001' and is shown as 'Unit', like a new blank line.
                unitCode.Text = unitCode.Text == "001" ? "Unit" : unitCode.Text;
            }
        }
        /// <summary>
        /// The AddNew command appends a blank line. The typed values of the other lines are already
        /// in _ds from Maintain_amount during Load, so the rebind keeps them.
        /// </summary>
        protected void GridInvoiceDtl_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "AddNew")
            {
                addEmptyInvoiceDtl();
            }
        }
        #endregion
        #region Union Changed Event
        /// <summary>
        /// Hooks the four checklists of each data row to their handlers. RowCreated also runs when
        /// rows are rebuilt from view state on postback, so events from those rows still reach the
        /// handlers.
        /// </summary>
        protected void GridInvoiceDtl_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                uc = e.Row.FindControl("txt_costCentreList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                uc.setvalue += new EventHandler(txt_CostCentreList_TextChanged);

                uc1 = e.Row.FindControl("txt_PartyList") as alroRex.UserControls.CheckLists.SubLedgerCheckList;
                uc1.setvalue += new EventHandler(txt_PartyList_TextChanged);

                uc2 = e.Row.FindControl("txt_ProductList") as alroRex.UserControls.CheckLists.ProductCheckList;
                uc2.setvalue += new EventHandler(txt_ProductList_TextChanged);

                uc3 = e.Row.FindControl("txt_StspAccList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                uc3.setvalue += new EventHandler(txt_StspAccList_TextChanged);
            }
        }
        /// <summary>
        /// Finds the row through the checklist's NamingContainer and writes the chosen cost
        /// centre's title into that row's title box. The next three handlers do the same for party,
        /// product and STSP account.
        /// </summary>
        protected void txt_CostCentreList_TextChanged(object sender, EventArgs e)
        {
            uc = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            GridViewRow row = (GridViewRow)uc.NamingContainer;
            RadTextBox txt_CostCentreTitle = (RadTextBox)row.FindControl("txt_costCntrTitle");
            txt_CostCentreTitle.Text = uc.Coa_title;
        }
        protected void txt_PartyList_TextChanged(object sender, EventArgs e)
        {
            uc1 = sender as alroRex.UserControls.CheckLists.SubLedgerCheckList;
            GridViewRow row = (GridViewRow)uc1.NamingContainer;
            RadTextBox textbox = (RadTextBox)row.FindControl("txt_partyTitle");
            textbox.Text = uc1.Title;
        }
        /// <summary>
        /// The product's title goes into the description box of the same row.
        /// </summary>
        protected void txt_ProductList_TextChanged(object sender, EventArgs e)
        {
            uc2 = sender as alroRex.UserControls.CheckLists.ProductCheckList;
            GridViewRow row = (GridViewRow)uc2.NamingContainer;
            RadTextBox textbox = (RadTextBox)row.FindControl("txt_prodDesc");
            textbox.Text = uc2.Title;
        }
        protected void txt_StspAccList_TextChanged(object sender, EventArgs e)
        {
            uc3 = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            GridViewRow row = (GridViewRow)uc3.NamingContainer;
            RadTextBox txt_stspAccTitle = (RadTextBox)row.FindControl("txt_stspAccTitle");
            txt_stspAccTitle.Text = uc3.Coa_title;
        }

        #endregion
        #region Voucher Related Functions

        /// <summary>
        /// Turns the highest voucher number found into the next one as a string: '41' gives '42'. A
        /// number above 9999999999 gives null and an alert about the limit. Input that cannot be
        /// converted raises an alert with the exception message and returns the value held at that
        /// point.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string voucher = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    voucher = "0";
                }
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    voucher = null;
                    ScriptManager.RegisterStartupScript((Page)this,
                        typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>",
                         false);
                }
                else
                {
                    voucher = Convert.ToString(Convert.ToInt64(voucherno) + 1);

                }
            }
            catch (Exception exc)
            {
                ScriptManager.RegisterStartupScript((Page)this,
                        typeof(Page), "Alert", "<script>alert('" + exc.Message.ToString() + "');</script>",
                         false);

            }

            return voucher;
        }

        /// <summary>
        /// Reads the voucher type's VT_INIT_AT_PER_END to decide how far back the highest number is
        /// searched. '1' searches the current period, '0' the current year, and any other value
        /// searches without a year or period. ValidateVoucher then adds one, and any exception
        /// leaves the result empty.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string voucherNo = "";
            string vchrno = "0";
            try
            {
                string vchrType = dropDown_VoucherType.SelectedValue;
                IBLChequePaymentOthers iBl = new ChequePaymentOthers();
                DataSet vchrTypeDs = (DataSet)UXUtilities.GetVoucherTypeByCode(vchrType).GetMaster();
                string control = vchrTypeDs.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();

                if (control == "1")
                {
                    vchrno = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, vchrType, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                    voucherNo = ValidateVoucher(vchrno);
                }
                else if (control == "0")
                {
                    vchrno = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, vchrType, UXUtilities.Curr_Year);
                    voucherNo = ValidateVoucher(vchrno);
                }
                else
                {
                    vchrno = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, vchrType);
                    voucherNo = ValidateVoucher(vchrno);
                }


            }
            catch (Exception exc)
            {

            }

            return voucherNo;
        }

        #endregion
        #region Save And Tax Calclation Event
        /// <summary>
        /// Saves the open invoice and writes its voucher. It first checks for a duplicate number
        /// under manual numbering, then that the date is in the current year and period, then that
        /// the GL date is open. Inside a TransactionScope it requires a currency and a customer,
        /// writes the master, validates and writes each grid line with its voucher entries, debits
        /// the customer with the total and applies the pending line deletes. An exception shows its
        /// message in lblMessage and disposes the scope without Complete, which rolls back the
        /// ambient transaction.
        /// </summary>
        protected void btn_Save_Click(object sender, EventArgs e)
        {

            IBLInvoice iBl = new GLSetup.AR.Invoice();
            IEnvelope env = new iSherp_Core.Envelope();
            lblMessage.Visible = false;

            // The masking row is fetched here too when New did not load it, for example when Save
            // follows Edit.
            if (!_ds.Tables.Contains("MaskingDetail"))
            {
                if (!_ds.Tables.Contains("MaskingDetail"))
                {
                    _ds.Tables.Add(GetMakingDetail().Tables["MaskingDetail"].Copy());
                }
            }

            // With manual numbering ("0"), a number already used in this period by another invoice
            // than the one opened by Edit is rejected before any write.
            if ((_ds.Tables["MaskingDetail"].Rows[0]["DSD_AUTOGEN"]).ToString() == "0")
            {

                bool isInvoiceNoExists = iBl.CheckIfInvoceNoAlreadyExist(txt_No.Text, UXUtilities.CompanyCode, UXUtilities.SiteCode,
                            UXUtilities.Curr_Year, UXUtilities.Curr_Per);

                if (isInvoiceNoExists && txt_No.Text != (string)this.ViewState["EditInvoiceNo"])
                {
                    lblMessage.Text = "Invoice Number Already Exist.";
                    lblMessage.Visible = true;
                    return;
                }
            }
            // The invoice date is mapped to a fiscal year that starts in July: months 1 to 6 count
            // to the year before. For example, month 3 of year Y gives Y-1 and month 8 gives Y.
            // Both that year and the period from ChangePeriodbyMonthDate must match the current
            // ones.
            DateTime candt = (DateTime)datePicker_DateMst.SelectedDate;
            int canyear = candt.Year;
            int canmonth = candt.Month;
            if (canmonth < 7)
            {
                canyear = canyear - 1;
            }
            if ((UXUtilities.Curr_Per != UXUtilities.ChangePeriodbyMonthDate(datePicker_DateMst.SelectedDate.Value.Month)) || (UXUtilities.Curr_Year != canyear.ToString()))
            {
                lblMessage.Text = "Date should be in current year and period";
                lblMessage.Visible = true;
            }
            else if (checkIfGlDateIsClosed(datePicker_DateMst.SelectedDate.Value))
            {
                lblMessage.Text = "Invoice cannot be edit in closed date";
                lblMessage.Visible = true;
            }
            else
            {
                bool ibl_deductFullStax = false;
                iSherp_Core.Schema_Classes.ACR_INVMST acr_invMst = new iSherp_Core.Schema_Classes.ACR_INVMST();
                iSherp_Core.Schema_Classes.ACR_INVDTL acr_invDtl = new iSherp_Core.Schema_Classes.ACR_INVDTL();

                // masVal and detVal start at -1, which fails the success test until a master write
                // and a line write set them. iresult1 starts at 1, so the success test also passes
                // when there are no pending deletes.
                int masVal = -1;
                int detVal = -1;
                int iresult = 0;
                int iresult1 = 1;
                bool docPosted = false;

                string paymentMethod = dropDown_PaymentMethod.SelectedItem.Text;
                string salesTax = txt_salesTax.Text;
                string excisableTax = txt_exciseDuty.Text;
                string totalDiscount = txt_totalDiscount.Text;

                acr_invMst.IM_NO = txt_No.Text;
                acr_invMst.IM_CO_CODE = UXUtilities.CompanyCode;
                acr_invMst.IM_SITE_CODE = UXUtilities.SiteCode;
                acr_invMst.IM_YEAR = UXUtilities.Curr_Year;
                acr_invMst.IM_PERIOD = UXUtilities.Curr_Per;
                acr_invMst.IM_DT = (DateTime)datePicker_DateMst.SelectedDate;
                acr_invMst.IM_VCHR_TYPE = dropDown_VoucherType.SelectedItem.Text;
                // Empty codes are sent as null. Dashes are removed from the customer and
                // cost-centre codes, so a displayed 'A-B' is stored as 'AB'.
                acr_invMst.IM_CURR_CODE = string.IsNullOrEmpty(dropDown_Currency.SelectedValue) ? null : dropDown_Currency.SelectedValue;
                acr_invMst.IM_CREDITDAYS = string.IsNullOrEmpty(txt_CreditDays.Text) ? 0 : Convert.ToDecimal(txt_CreditDays.Text);
                acr_invMst.IM_CUST_CODE = string.IsNullOrEmpty(txt_SupplierCheckList.Text) ? null : txt_SupplierCheckList.Text.Replace("-", "");
                acr_invMst.IM_CUST_TYPE = string.IsNullOrEmpty(custType) ? null : custType;

                acr_invMst.IM_COSTCNTR_CODE = string.IsNullOrEmpty(txt_CostOfCenterCheckList.Text) ? null : txt_CostOfCenterCheckList.Text.Replace("-", "");
                acr_invMst.IM_PARTY_CODE = txt_PartyList.Text;

                acr_invMst.IM_NARR = txt_Narration.Text;
                acr_invMst.IM_CUSTORD_REF = txt_CustOrderRef.Text;
                acr_invMst.IM_CUSTORD_DT = datePicker_CustOrderDate.SelectedDate;

                // The four charges and the net total are converted without an empty check, so each
                // of those boxes must hold a number.
                acr_invMst.IM_FRGT_CHRG = Convert.ToDecimal(txt_freightCharges.Text);
                acr_invMst.IM_LOAD_CHRG = Convert.ToDecimal(txt_loadingCharges.Text);
                acr_invMst.IM_SRVC_CHRG = Convert.ToDecimal(txt_serviceCharges.Text);
                acr_invMst.IM_PACK_CHRG = Convert.ToDecimal(txt_packingCharges.Text);
                acr_invMst.IM_TOTAL_AMT = Convert.ToDecimal(txt_netTotal.Text);
                acr_invMst.IM_CREATEDBY = UXUtilities.User_ID;

                acr_invMst.IM_ANALYSIS1 = string.IsNullOrEmpty(AnayalistCheckList.Text) ? "" : AnayalistCheckList.Text;
                acr_invMst.IM_ANALYSIS2 = string.IsNullOrEmpty(Anayalist2CheckList.Text) ? "" : Anayalist2CheckList.Text;
                acr_invMst.IM_ANALYSIS3 = string.IsNullOrEmpty(Anayalist3CheckList.Text) ? "" : Anayalist3CheckList.Text;
                acr_invMst.IM_ANALYSIS4 = string.IsNullOrEmpty(Anayalist4CheckList.Text) ? "" : Anayalist4CheckList.Text;
                acr_invMst.IM_ANALYSIS5 = string.IsNullOrEmpty(Anayalist5CheckList.Text) ? "" : Anayalist5CheckList.Text;

                // A missing exchange rate is stored as 0.
                acr_invMst.IM_EXCHRT_REPCURR2 = string.IsNullOrEmpty(txt_UsDollar.Text) ? 0 : Convert.ToDecimal(txt_UsDollar.Text);
                acr_invMst.IM_EXCHRT_REPCURR3 = string.IsNullOrEmpty(txt_SwissFranc.Text) ? 0 : Convert.ToDecimal(txt_SwissFranc.Text);

                acr_invMst.IM_DOCTYPE = dropdown_DocType.SelectedValue;

                // The next voucher number is kept in ViewState, and InsertVoucherDetail reads it
                // for every voucher line. For an invoice already stored, the first stored line in
                // the loop replaces it with the number shown in txt_VoucherNo.
                this.ViewState["Vchrno"] = CreateVoucherNumber();


                #region Voucher Entry

                IDBVoucherEntry voucherEntry = new VoucherEntry();

                IEnvelope envRetVchrMs = new Envelope();
                // The voucher master is prepared on GL_VCHRMASTER and wrapped in envRetVchrMs. It
                // is written for a new invoice, or written again when an existing invoice's
                // voucher is deleted during the line loop.
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = dropDown_VoucherType.SelectedItem.Text;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = this.ViewState["Vchrno"].ToString();
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = txt_Narration.Text;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = System.DateTime.Now;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT = datePicker_DateMst.SelectedDate.Value;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = "0";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "0";
                envRetVchrMs.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                // The voucher-track row links the voucher to the invoice. Its VT_DOC_NO is filled
                // just before the track is inserted, once the invoice number is final.
                IEnvelope env2 = new Envelope();
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_COCODE = UXUtilities.CompanyCode;
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_SITECODE = UXUtilities.SiteCode;
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_YEAR = UXUtilities.Curr_Year;
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_PERIOD = UXUtilities.Curr_Per;
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_DS_DOCNO = UXUtilities.DocTypeCode_Invoice;
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_VCHR_NO = this.ViewState["Vchrno"].ToString();
                GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_VCHR_TYPE = dropDown_VoucherType.SelectedItem.Text;

                #endregion

                #region Transaction
                using (TransactionScope scope = new TransactionScope())
                {
                    try
                    {
                        // Index 0 is the '--All Currencies--' placeholder added on first load, so
                        // selecting it counts as no currency.
                        if (dropDown_Currency.SelectedIndex == 0)
                        {
                            throw new Exception("Please select currency.");
                        }

                        if (string.IsNullOrEmpty(txt_SupplierCheckList.Text))
                        {
                            throw new Exception("Please select customer.");
                        }

                        // An invoice number already stored in this period updates the master in
                        // place. Its voucher keeps its number: no new voucher master or voucher
                        // track row is written for it here.
                        if (iBl.CheckIfInvoiceMasterExists(txt_No.Text, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year,
                            UXUtilities.Curr_Per))
                        {
                            env.SetMaster(acr_invMst);
                            masVal = iBl.UpdateInvoiceMaster(env);
                        }
                        else
                        {
                            // A new invoice's number is built from the masking row. The digit
                            // count is the mask length minus the prefix length, and the number is
                            // one above the highest stored in this period for the chosen document
                            // type. For example, prefix 'AB', a 6-character mask and a highest
                            // number of 41 give 4 digits and 'AB0042'.
                            string docTypeId = dropdown_DocType.SelectedValue;
                            int prefLength = _ds.Tables["MaskingDetail"].Rows[0]["DSD_PREFIX"].ToString().Length;
                            int digitLength = _ds.Tables["MaskingDetail"].Rows[0]["DSD_MASK"].ToString().Length;
                            digitLength = digitLength - prefLength;
                            string zerosLen = digitLength.ToString();

                            int id = GetMaxInvNo(docTypeId) + 1;
                            string id2 = id.ToString("D" + zerosLen);

                            string curentPref = _ds.Tables["MaskingDetail"].Rows[0]["DSD_PREFIX"].ToString();

                            // With an empty prefix, the number is stored without zero padding, so
                            // id 42 stays "42". With manual numbering ("0"), a number typed by the
                            // user is kept.
                            if ((_ds.Tables["MaskingDetail"].Rows[0]["DSD_AUTOGEN"]).ToString() != "0" || txt_No.Text == "")
                                txt_No.Text = (curentPref == "") ? id.ToString() : curentPref + id2;

                            acr_invMst.IM_NO = txt_No.Text;
                            acr_invMst.IM_PST_TAG = "0";
                            acr_invMst.IM_VER_TAG = "0";
                            env.SetMaster(acr_invMst);
                            // The voucher master is written only after the invoice master insert
                            // returns 1, and the track only after the voucher master returns 1.
                            // masVal carries the result of the last step taken.
                            masVal = iBl.InsertInvoiceMaster(env);

                            if (masVal == 1)
                            {
                                masVal = ((ICRUDOperations)voucherEntry).Create(envRetVchrMs);

                                if (masVal == 1)
                                {
                                    GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_DOC_NO = txt_No.Text;
                                    env2.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRTRACK);
                                    masVal = iBl.InsertVchrTrack(env2);
                                }
                            }

                        }

                        // A master result of 0 or more lets the lines be written.
                        if (masVal >= 0 || masVal == 1)
                        {
                            // transnoVoucher numbers the voucher lines across the whole invoice. A
                            // first line with gross and sales tax takes 1 and 2, a second line
                            // with only gross takes 3, and the customer debit then takes 4.
                            decimal transnoVoucher = 0;
                            string productAccount = "";
                            string invoiceDesc = "";
                            decimal invoiceQty = 0;
                            string invoicePartyCode = "";
                            string invoiceCostCntrCode = "";
                            decimal invoiceCRAmt = 0;
                            decimal invoiceDRAmt = 0;

                            // Adds up each line's customer total; after the loop the customer
                            // account is debited with the sum.
                            decimal creditAmountDebitCustomer = 0;
                            bool customerEntry = false;

                            // The lines are read from the grid's controls, not from _ds, in grid
                            // order.
                            foreach (GridViewRow row in GridInvoiceDtl.Rows)
                            {
                                Label lblTransNo = row.FindControl("lbl_TransNo") as Label;
                                // The invoice number now in txt_No; for a new invoice this is the
                                // number generated above.
                                string id = txt_No.Text;
                                // The row's lbl_TransNo carries its transaction number, and
                                // together with the invoice number it decides between update and
                                // insert.
                                decimal transNo = decimal.Parse(lblTransNo.Text);
                                bool invoiceDtlExist = CheckIfInvoiceDetailExist(id, transNo);
                                string prodCode = (row.FindControl("txt_ProductList") as alroRex.UserControls.CheckLists.ProductCheckList).Text;
                                string rate = (row.FindControl("txt_rate") as RadNumericTextBox).Text;
                                string amt = (row.FindControl("txt_amt") as RadNumericTextBox).Text;
                                string discountType = (row.FindControl("comboDiscountType") as RadComboBox).SelectedValue;
                                string discountRate = (row.FindControl("txt_discountRate") as RadNumericTextBox).Text;
                                string qty = (row.FindControl("txt_qty") as RadNumericTextBox).Text;
                                string discountAmt = (row.FindControl("txt_discountAmt") as RadNumericTextBox).Text;
                                string salesTaxType = (row.FindControl("comboSalesTaxType") as RadComboBox).SelectedValue;
                                string salesTaxRate = (row.FindControl("txt_salesTaxRate") as RadNumericTextBox).Text;
                                string salesTaxAmt = (row.FindControl("txt_salesTaxAmt") as RadNumericTextBox).Text;
                                string furtherTaxRate = (row.FindControl("txt_furTaxRate") as RadNumericTextBox).Text;
                                string furtherTaxAmt = (row.FindControl("txt_futTaxAmt") as RadNumericTextBox).Text;
                                string cedRule = (row.FindControl("comboCEDExpenseRule") as RadComboBox).SelectedValue;
                                string cedUnitRate = (row.FindControl("txt_cedUnitRate") as RadNumericTextBox).Text;
                                string exciseDutyRate = (row.FindControl("txt_cedExpPer") as RadNumericTextBox).Text;
                                string exciseDutyAmt = (row.FindControl("txt_cedExpenseAmt") as RadNumericTextBox).Text;
                                string whtRate = (row.FindControl("txt_whtRate") as RadNumericTextBox).Text;
                                string whtAmt = (row.FindControl("txt_whtAmt") as RadNumericTextBox).Text;
                                string customDutyRate = (row.FindControl("txt_customDutyRate") as RadNumericTextBox).Text;
                                string specialExciseDutyRule = (row.FindControl("combo_specialExciseDutyRule") as RadComboBox).SelectedValue;
                                string specialExciseDutyUnitRate = (row.FindControl("txt_specialExciseDutyUnitRate") as RadNumericTextBox).Text;
                                string specialExciseDutyRate = (row.FindControl("txt_specialExciseDutyPer") as RadNumericTextBox).Text;
                                string specialExciseDutyAmt = (row.FindControl("txt_specialExciseDutyAmt") as RadNumericTextBox).Text;
                                string freightCharges = (row.FindControl("txt_freight") as RadNumericTextBox).Text;
                                string loadingCharges = (row.FindControl("txt_loadingCharges") as RadNumericTextBox).Text;
                                string serviceCharges = (row.FindControl("txt_serviceCharges") as RadNumericTextBox).Text;
                                string packingCharges = (row.FindControl("txt_packingCharges") as RadNumericTextBox).Text;
                                string netAmt = (row.FindControl("txt_netAmt") as RadNumericTextBox).Text;
                                string costCentreList = (row.FindControl("txt_costCentreList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList).Text;
                                string partyList = (row.FindControl("txt_PartyList") as alroRex.UserControls.CheckLists.SubLedgerCheckList).Text;
                                string stspType = (row.FindControl("combo_stspType") as RadComboBox).SelectedValue;
                                string stspRate = (row.FindControl("txt_stspRate") as RadNumericTextBox).Text;
                                string stspAmt = (row.FindControl("txt_stspAmt") as RadNumericTextBox).Text;
                                string stspAccCode = (row.FindControl("txt_StspAccList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList).Text.Replace("-", "");
                                string narration = (row.FindControl("txt_narration") as RadTextBox).Text;

                                // A line without a product, or with quantity or rate empty or the
                                // text '0', throws. That stops the save and rolls back everything
                                // written so far.
                                if (string.IsNullOrEmpty(prodCode))
                                {
                                    throw new Exception("Please select product.");
                                }

                                if (qty == "0" || string.IsNullOrEmpty(qty))
                                {
                                    throw new Exception("Please enter valid qty.");
                                }

                                if (rate == "0" || string.IsNullOrEmpty(rate))
                                {
                                    throw new Exception("Invalid product rate.");
                                }

                                // One ACR_INVDTL object is reused for all lines, and each of its
                                // fields is set again for every line before that line is written.
                                acr_invDtl.ID_NO = id.ToString();
                                acr_invDtl.ID_CO_CODE = UXUtilities.CompanyCode;
                                acr_invDtl.ID_SITE_CODE = UXUtilities.SiteCode;
                                acr_invDtl.ID_YEAR = UXUtilities.Curr_Year;
                                acr_invDtl.ID_PERIOD = UXUtilities.Curr_Per;
                                acr_invDtl.ID_TRANSNO = transNo;
                                acr_invDtl.ID_PRD_CODE = string.IsNullOrEmpty(prodCode) ? null : prodCode;
                                acr_invDtl.ID_RATE = Convert.ToDecimal(rate);
                                acr_invDtl.ID_QTY = Convert.ToDecimal(qty);
                                acr_invDtl.ID_GROSSAMT = Convert.ToDecimal(amt);
                                acr_invDtl.ID_DISC_TYPE = discountType;
                                acr_invDtl.ID_DISC_RATE = Convert.ToDecimal(discountRate);
                                acr_invDtl.ID_DISC_AMT = Convert.ToDecimal(discountAmt);
                                acr_invDtl.ID_SALESTAX_TYPE = salesTaxType;
                                acr_invDtl.ID_SALESTAX_RATE = Convert.ToDecimal(salesTaxRate);
                                acr_invDtl.ID_SALESTAX_AMT = Convert.ToDecimal(salesTaxAmt);
                                acr_invDtl.ID_FURTHERTAX_RATE = Convert.ToDecimal(furtherTaxRate);
                                acr_invDtl.ID_FURTHERTAX_AMT = Convert.ToDecimal(furtherTaxAmt);
                                acr_invDtl.ID_CED_RULE = cedRule;
                                acr_invDtl.ID_CED_UNITRATE = Convert.ToDecimal(cedUnitRate);
                                acr_invDtl.ID_EXCISEDUTYRATE = Convert.ToDecimal(exciseDutyRate);
                                acr_invDtl.ID_EXCISEDUTYAMT = Convert.ToDecimal(exciseDutyAmt);
                                acr_invDtl.ID_WHTRATE = Convert.ToDecimal(whtRate);
                                acr_invDtl.ID_WHTAMT = Convert.ToDecimal(whtAmt);
                                acr_invDtl.ID_CUSTOMDUTY_RATE = Convert.ToDecimal(customDutyRate);
                                acr_invDtl.ID_SED_RULE = specialExciseDutyRule;
                                acr_invDtl.ID_SED_UNITRATE = Convert.ToDecimal(specialExciseDutyUnitRate);
                                acr_invDtl.ID_SPEXCSDUTY_RATE = Convert.ToDecimal(specialExciseDutyRate);
                                acr_invDtl.ID_SPEXCSDUTY_AMT = Convert.ToDecimal(specialExciseDutyAmt);
                                acr_invDtl.ID_FRGTCHRG = Convert.ToDecimal(freightCharges);
                                acr_invDtl.ID_LOADCHRG = Convert.ToDecimal(loadingCharges);
                                acr_invDtl.ID_SRVCCHRG = Convert.ToDecimal(serviceCharges);
                                acr_invDtl.ID_PACKCHRG = Convert.ToDecimal(packingCharges);
                                acr_invDtl.ID_NETAMT = Convert.ToDecimal(netAmt);
                                acr_invDtl.ID_COSTCNTR_CODE = string.IsNullOrEmpty(costCentreList) ? null : costCentreList;
                                acr_invDtl.ID_PARTY_CODE = string.IsNullOrEmpty(partyList) ? null : partyList;
                                acr_invDtl.ID_STSP_TYPE = stspType;
                                acr_invDtl.ID_STSP_RATE = Convert.ToDecimal(stspRate);
                                acr_invDtl.ID_STSP_AMT = Convert.ToDecimal(stspAmt);
                                acr_invDtl.ID_STSP_ACC = stspAccCode;
                                acr_invDtl.ID_NARR = narration;
                                acr_invDtl.ID_ANALYSIS1 = string.IsNullOrEmpty(AnayalistCheckList.Text) ? null : AnayalistCheckList.Text;
                                acr_invDtl.ID_ANALYSIS1 = string.IsNullOrEmpty(Anayalist2CheckList.Text) ? null : Anayalist2CheckList.Text;
                                acr_invDtl.ID_ANALYSIS1 = string.IsNullOrEmpty(Anayalist3CheckList.Text) ? null : Anayalist3CheckList.Text;
                                acr_invDtl.ID_ANALYSIS1 = string.IsNullOrEmpty(Anayalist4CheckList.Text) ? null : Anayalist4CheckList.Text;
                                acr_invDtl.ID_ANALYSIS1 = string.IsNullOrEmpty(Anayalist5CheckList.Text) ? null : Anayalist5CheckList.Text;
                                // Every line is stored with unit code '001', whatever the unit box
                                // shows.
                                acr_invDtl.ID_UNIT_CODE = "001";
                                IEnvelope env1 = new Envelope();
                                env1.SetDetail(acr_invDtl);

                                invoiceDesc = narration;
                                invoiceQty = Convert.ToDecimal(qty);
                                invoicePartyCode = string.IsNullOrEmpty(partyList) ? null : partyList;
                                invoiceCostCntrCode = string.IsNullOrEmpty(costCentreList) ? null : costCentreList;
                                // Empty amounts count as 0 when the voucher figures are taken.
                                decimal vd_grossAmt = Convert.ToDecimal(string.IsNullOrEmpty(amt) ? "0" : amt);
                                decimal vd_discAmt = Convert.ToDecimal(string.IsNullOrEmpty(discountAmt) ? "0" : discountAmt);
                                decimal vd_salesTaxAmt = Convert.ToDecimal(string.IsNullOrEmpty(salesTaxAmt) ? "0" : salesTaxAmt);
                                decimal vd_furTaxAmt = 0;
                                // A nonzero customer further-tax rate replaces the amount typed in
                                // the line: rate 2 on a gross of 1000 gives 20. That amount and
                                // the rate are also written back into the line's boxes, and with
                                // rate 0 the typed amount is used.
                                if (custFurTaxRate == 0)
                                {
                                    vd_furTaxAmt = Convert.ToDecimal(string.IsNullOrEmpty(furtherTaxAmt) ? "0" : furtherTaxAmt);
                                }
                                else
                                {
                                    vd_furTaxAmt = custFurTaxRate * vd_grossAmt / 100;

                                    (row.FindControl("txt_furTaxRate") as RadNumericTextBox).Text = custFurTaxRate.ToString();
                                    (row.FindControl("txt_futTaxAmt") as RadNumericTextBox).Text = vd_furTaxAmt.ToString();
                                }
                                decimal vd_exciseTaxAmt = Convert.ToDecimal(string.IsNullOrEmpty(exciseDutyAmt) ? "0" : exciseDutyAmt);
                                decimal vd_whtAmt = Convert.ToDecimal(string.IsNullOrEmpty(whtAmt) ? "0" : whtAmt);
                                decimal vd_sepTaxAmt = Convert.ToDecimal(string.IsNullOrEmpty(specialExciseDutyAmt) ? "0" : specialExciseDutyAmt);
                                // Custom duty is computed from the line's rate and the gross
                                // before any discount: 5 on a gross of 1000 gives 50. An empty
                                // rate gives 0.
                                decimal vd_customdutyAmt = 0;
                                if (!string.IsNullOrEmpty(customDutyRate))
                                {
                                    vd_customdutyAmt = Convert.ToDecimal(customDutyRate) * vd_grossAmt / 100;
                                }
                                decimal vd_freightChrg = Convert.ToDecimal(string.IsNullOrEmpty(freightCharges) ? "0" : freightCharges);
                                decimal vd_loadingChrg = Convert.ToDecimal(string.IsNullOrEmpty(loadingCharges) ? "0" : loadingCharges);
                                decimal vd_serviceChrg = Convert.ToDecimal(string.IsNullOrEmpty(serviceCharges) ? "0" : serviceCharges);
                                decimal vd_packingChrg = Convert.ToDecimal(string.IsNullOrEmpty(packingCharges) ? "0" : packingCharges);
                                decimal vd_stsp_amt = Convert.ToDecimal(string.IsNullOrEmpty(stspAmt) ? "0" : stspAmt);


                                // A line already stored under this invoice number and transaction
                                // number is updated; any other line is inserted. For a stored line
                                // the voucher number switches to txt_VoucherNo, so later entries
                                // go into the invoice's own voucher, and docPosted limits the
                                // voucher reset to the first stored line of this save.
                                if (invoiceDtlExist)
                                {
                                    env.SetMaster(acr_invDtl);
                                    detVal = iBl.UpdateInvoiceDetail(env);
                                    this.ViewState["Vchrno"] = txt_VoucherNo.Text;
                                    if (docPosted == false)
                                    {
                                        IEnvelope envDelete = new Envelope();
                                        envDelete.SetMaster(new iSherp_Core.Schema_Classes.GL_DELVCHRMST { DVM_CO_CODE = UXUtilities.CompanyCode, DVM_YEAR = UXUtilities.Curr_Year, DVM_PER = UXUtilities.Curr_Per });
                                        int deleteVoucherMaster = voucherEntry.DeleteVocuher(txt_VoucherNo.Text, dropDown_VoucherType.SelectedItem.Text, envDelete);
                                        // The delete takes the voucher master too; it is written
                                        // again under the same number for the lines that follow.
                                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = txt_VoucherNo.Text;
                                        ((ICRUDOperations)voucherEntry).Create(envRetVchrMs);
                                        docPosted = true;
                                    }
                                }
                                else
                                {
                                    acr_invDtl.ID_NO = txt_No.Text;
                                    env.SetMaster(acr_invDtl);
                                    detVal = iBl.InsertInvoiceDetail(env);
                                }

                                // Each component above zero becomes its own voucher entry, posted
                                // to the account the product defines for it. A missing account
                                // throws and rolls back the save. vd_grossAmt becomes the line's
                                // customer total: gross minus discount plus every tax, duty and
                                // charge. For example, gross 1000, discount 100 and sales tax 153
                                // give credits of 1000 and 153, a debit of 100, and 1053 for the
                                // customer, so debits and credits both total 1153.
                                if (detVal >= 0 || detVal == 1)
                                {
                                    // The gross is credited to the product's PROD_INV_AC account.
                                    if (vd_grossAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_INV_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Sales account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_grossAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                    }


                                    // The discount is debited to the product's PROD_DISCDR_AC
                                    // account and lowers the customer total.
                                    if (vd_discAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_DISCDR_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Discount account does not exist for selected product");
                                        }
                                        invoiceCRAmt = 0;
                                        invoiceDRAmt = vd_discAmt;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt - vd_discAmt;


                                    }
                                    // Sales tax is credited to PROD_STPAY_ACC and raises the
                                    // customer total.
                                    if (vd_salesTaxAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_STPAY_ACC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Sales tax account does not exist for selected product");
                                        }

                                        invoiceCRAmt = vd_salesTaxAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_salesTaxAmt;


                                    }
                                    // Further tax is credited to the customer's further-tax
                                    // account, not to a product account, and raises the customer
                                    // total.
                                    if (vd_furTaxAmt > 0)
                                    {
                                        // Customer values taken from grid cells can carry "&nbsp;"
                                        // for an empty cell. That text is stripped so an empty
                                        // account is caught by the check below.
                                        productAccount = custFurTaxAcc.Replace("&nbsp;", "");
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Further tax account does not exist for selected customer");
                                        }
                                        invoiceCRAmt = vd_furTaxAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_furTaxAmt;


                                    }
                                    // Excise duty is credited to PROD_CEDADV_ACC and added to the
                                    // customer total.
                                    if (vd_exciseTaxAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_CEDADV_ACC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Excise duty account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_exciseTaxAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_exciseTaxAmt;

                                    }
                                    // Custom duty is credited to PROD_CSTOFGD_AC and added to the
                                    // customer total.
                                    if (vd_customdutyAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_CSTOFGD_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Custom Duty account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_customdutyAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_customdutyAmt;

                                    }

                                    // WHT is credited to PROD_WHT_AC and added to the customer
                                    // total in the same way as the taxes above.
                                    if (vd_whtAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_WHT_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("WHT account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_whtAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_whtAmt;

                                    }
                                    // Special excise duty is credited to PROD_SED_AC and added to
                                    // the customer total.
                                    if (vd_sepTaxAmt > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_SED_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Special excise duty account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_sepTaxAmt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);

                                        vd_grossAmt = vd_grossAmt + vd_sepTaxAmt;
                                    }
                                    // Freight is credited to PROD_SALES_AC and added to the
                                    // customer total.
                                    if (vd_freightChrg > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_SALES_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Freight account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_freightChrg;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_freightChrg;

                                    }
                                    // Loading charges are credited to PROD_STXPAYB_AC and added to
                                    // the customer total.
                                    if (vd_loadingChrg > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_STXPAYB_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Loading Charges account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_loadingChrg;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_loadingChrg;

                                    }
                                    // Service charges are credited to PROD_CEDADV_AC and added to
                                    // the customer total.
                                    if (vd_serviceChrg > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_CEDADV_AC"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Service charges account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_serviceChrg;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_serviceChrg;
                                    }
                                    // Packing charges are credited to PROD_DEFREF_VAL and added to
                                    // the customer total.
                                    if (vd_packingChrg > 0)
                                    {
                                        productAccount = ((DataTable)iBl.GetProductGLAcc(prodCode).GetMaster()).Rows[0]["PROD_DEFREF_VAL"].ToString();
                                        if (string.IsNullOrEmpty(productAccount))
                                        {
                                            throw new Exception("Packing charges account does not exist for selected product");
                                        }
                                        invoiceCRAmt = vd_packingChrg;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                        vd_grossAmt = vd_grossAmt + vd_packingChrg;
                                    }


                                    // The STSP amount is debited and credited to the same account,
                                    // so it leaves the customer total unchanged. With
                                    // lb_DeductFullStax 0 the account is the customer's STSP
                                    // account, which is also written into the line's STSP account
                                    // box. With 1 it is the account chosen on the line, with
                                    // dashes removed.
                                    if (vd_stsp_amt > 0)
                                    {
                                        if (lb_DeductFullStax == 0)
                                        {
                                            productAccount = custStspAcc;
                                            (row.FindControl("txt_StspAccList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList).Text = custStspAcc;

                                            if (string.IsNullOrEmpty(productAccount))
                                            {
                                                throw new Exception("STSP account does not exist for selected customer");
                                            }
                                        }
                                        else
                                        {
                                            productAccount = stspAccCode;
                                            if (string.IsNullOrEmpty(productAccount))
                                            {
                                                throw new Exception("Please select STSP account.");
                                            }
                                        }

                                        invoiceCRAmt = 0;
                                        invoiceDRAmt = vd_stsp_amt;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);

                                        invoiceCRAmt = vd_stsp_amt;
                                        invoiceDRAmt = 0;
                                        transnoVoucher++;
                                        detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                            productAccount);
                                    }
                                    // Every line adds its total here, even a line with no amount
                                    // above zero, which adds 0.
                                    creditAmountDebitCustomer = creditAmountDebitCustomer + vd_grossAmt;
                                }
                            }

                            // The customer debit is written only when the last write of the loop
                            // returned 1. Its description, quantity, party and cost centre are
                            // those of the last grid line.
                            if (detVal == 1)
                            {
                                productAccount = custAccCode.Replace("&nbsp;", "");
                                if (string.IsNullOrEmpty(productAccount))
                                {
                                    throw new Exception("Customer account does not exist.");
                                }

                                invoiceCRAmt = 0;
                                invoiceDRAmt = creditAmountDebitCustomer;
                                transnoVoucher++;
                                detVal = InsertVoucherDetail(transnoVoucher, invoiceDesc, invoiceQty, invoicePartyCode, invoiceCostCntrCode, invoiceCRAmt, invoiceDRAmt,
                                    productAccount);
                            }
                            // Pending deletes from DeleteRow_Command are applied in one call,
                            // keyed by invoice number and transaction number. tblDelete is then
                            // cleared so they are not sent again.
                            if ((masVal >= 0 || detVal == 1) && _ds.Tables.Contains("tblDelete"))
                            {
                                if (_ds.Tables["tblDelete"].Rows.Count > 0)
                                {
                                    List<string> id_noList = new List<string>();
                                    List<decimal> transnoList = new List<decimal>();

                                    for (int i = 0; i < _ds.Tables["tblDelete"].Rows.Count; i++)
                                    {
                                        id_noList.Add(_ds.Tables["tblDelete"].Rows[i]["ID_NO"].ToString());
                                        transnoList.Add(Convert.ToDecimal(_ds.Tables["tblDelete"].Rows[i]["ID_TRANSNO"].ToString()));
                                    }

                                    iresult1 = iBl.DeleteInvoiceDetail(id_noList, transnoList, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);

                                    tblDelete.Clear();

                                }
                            }
                        }

                        // Success needs the master result and the last line result to be 0 or
                        // more, and the delete result to be at least 1. Only then is the scope
                        // completed and the invoice list, voucher grid and voucher header reloaded
                        // from the database.
                        if (((masVal >= 0 && detVal >= 0) || (masVal == 1 && detVal == 1))
                            && iresult1 >= 1)
                        {
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myalert", "alert('Operation Performed Successfully');", true);
                            scope.Complete();
                            scope.Dispose();
                            // After the commit the voucher lines are fetched under the final
                            // invoice number, and the copy in _ds is replaced.
                            voucherDtl = new DataTable();
                            voucherDtl = getVchrDtl(txt_No.Text).Tables["ARVouchersDetail"];
                            GridVchrDetail.DataSource = voucherDtl;
                            GridVchrDetail.DataBind();
                            if (_ds.Tables.Contains("ARVouchersDetail")) _ds.Tables.Remove("ARVouchersDetail");
                            _ds.Tables.Add(voucherDtl.Copy());

                            voucherMst = new DataTable();
                            voucherMst = getVchrMst(txt_No.Text).Tables["ARVoucherMaster"];
                            if (voucherMst.Rows.Count > 0)
                            {
                                DataRow row = voucherMst.Rows[0];
                                txt_VoucherType.Text = row["VM_VCHR_TYPE"].ToString();
                                txt_VoucherTitle.Text = row["VT_TITLE"].ToString();
                                txt_VoucherNo.Text = row["VM_NO"].ToString();
                                txt_NarrationVchr.Text = row["VM_DESC"].ToString();
                                dt_VoucherDate.SelectedDate = Convert.ToDateTime(row["VM_DT"]);
                            }


                            invoices = new DataTable();
                            invoices = getInvoices().Tables["ARInvoices"];
                            RadGridInvoice.DataSource = invoices;
                            RadGridInvoice.DataBind();

                            if (_ds.Tables.Contains("ARInvoices")) _ds.Tables.Remove("ARInvoices");
                            _ds.Tables.Add(invoices.Copy());

                            // Returns to the list panel after a successful save.
                            pnl_invoice.Visible = true;
                            pnl_invoiceDetail.Visible = false;
                        }
                        else
                        {
                            // Otherwise the scope is disposed without Complete and an alert
                            // reports the failure.
                            scope.Dispose();
                            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "myalert", "alert('Records could not be updated.');", true);
                        }
                    }
                    catch (Exception ex)
                    {

                        // The checks thrown above, such as a missing currency, customer, product
                        // or account, land here and show their own message.
                        iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;

                        scope.Dispose();
                    }
                }
                #endregion
            }
        }

        #endregion

        #region Control Calculation Events
        /// <summary>
        /// Copies each grid row's inputs into the row at the same position of _ds's
        /// ARInvoicesDetail, so a rebind after adding or deleting a line shows what was typed.
        /// Empty numeric boxes are stored as '0'. The pairing is by position, grid row i to
        /// Rows[i], which holds while the grid is bound to that table in the same order.
        /// </summary>
        private void Maintain_amount()
        {
            // Position in the detail table; it advances once for each grid row.
            int i = 0;
            decimal sa_total = 0;
            decimal ste_total = 0;
            decimal excdty_Total = 0, tax_rate = 0, stspAmountTotal = 0, stspTotal = 0, telRate = 0;


            foreach (GridViewRow row in GridInvoiceDtl.Rows)
            {
                RadNumericTextBox qty = row.FindControl("txt_qty") as RadNumericTextBox;
                RadNumericTextBox rate = row.FindControl("txt_rate") as RadNumericTextBox;
                RadNumericTextBox amt = row.FindControl("txt_amt") as RadNumericTextBox;
                RadNumericTextBox discountRate = row.FindControl("txt_discountRate") as RadNumericTextBox;
                RadNumericTextBox discountAmt = row.FindControl("txt_discountAmt") as RadNumericTextBox;
                RadNumericTextBox salesTaxRate = row.FindControl("txt_salesTaxRate") as RadNumericTextBox;
                RadNumericTextBox salesTaxAmt = row.FindControl("txt_salesTaxAmt") as RadNumericTextBox;
                RadNumericTextBox furTaxRate = row.FindControl("txt_furTaxRate") as RadNumericTextBox;
                RadNumericTextBox futTaxAmt = row.FindControl("txt_futTaxAmt") as RadNumericTextBox;
                RadNumericTextBox cedUnitRate = row.FindControl("txt_cedUnitRate") as RadNumericTextBox;
                RadNumericTextBox cedExpPer = row.FindControl("txt_cedExpPer") as RadNumericTextBox;
                RadNumericTextBox cedExpenseAmt = row.FindControl("txt_cedExpenseAmt") as RadNumericTextBox;
                RadNumericTextBox whtRate = row.FindControl("txt_whtRate") as RadNumericTextBox;
                RadNumericTextBox whtAmt = row.FindControl("txt_whtAmt") as RadNumericTextBox;
                RadNumericTextBox customDutyRate = row.FindControl("txt_customDutyRate") as RadNumericTextBox;
                RadNumericTextBox specialExciseDuyUnitRate = row.FindControl("txt_specialExciseDutyUnitRate") as RadNumericTextBox;
                RadNumericTextBox specialExciseDutyAmt = row.FindControl("txt_specialExciseDutyAmt") as RadNumericTextBox;
                RadNumericTextBox specialExciseDutyRate = row.FindControl("txt_specialExciseDutyPer") as RadNumericTextBox;
                RadNumericTextBox freight = row.FindControl("txt_freight") as RadNumericTextBox;
                RadNumericTextBox loadingCharges = row.FindControl("txt_loadingCharges") as RadNumericTextBox;
                RadNumericTextBox serviceCharges = row.FindControl("txt_serviceCharges") as RadNumericTextBox;
                RadNumericTextBox packingCharges = row.FindControl("txt_packingCharges") as RadNumericTextBox;
                RadNumericTextBox netAmt = row.FindControl("txt_netAmt") as RadNumericTextBox;
                RadNumericTextBox stspRate = row.FindControl("txt_stspRate") as RadNumericTextBox;
                RadNumericTextBox stspAmt = row.FindControl("txt_stspAmt") as RadNumericTextBox;

                Label transno = row.FindControl("lbl_TransNo") as Label;

                string txt_qty = string.IsNullOrEmpty(qty.Text) ? "0" : qty.Text;
                string txt_rate = string.IsNullOrEmpty(rate.Text) ? "0" : rate.Text;
                string txt_amt = string.IsNullOrEmpty(amt.Text) ? "0" : amt.Text;
                string txt_discountRate = string.IsNullOrEmpty(discountRate.Text) ? "0" : discountRate.Text;
                string txt_discountAmt = string.IsNullOrEmpty(discountAmt.Text) ? "0" : discountAmt.Text;
                string txt_salesTaxRate = string.IsNullOrEmpty(salesTaxRate.Text) ? "0" : salesTaxRate.Text;
                string txt_salesTaxAmt = string.IsNullOrEmpty(salesTaxAmt.Text) ? "0" : salesTaxAmt.Text;
                string txt_furTaxRate = string.IsNullOrEmpty(furTaxRate.Text) ? "0" : furTaxRate.Text;
                string txt_futTaxAmt = string.IsNullOrEmpty(futTaxAmt.Text) ? "0" : futTaxAmt.Text;
                string txt_cedUnitRate = string.IsNullOrEmpty(cedUnitRate.Text) ? "0" : cedUnitRate.Text;
                string txt_cedExpPer = string.IsNullOrEmpty(cedExpPer.Text) ? "0" : cedExpPer.Text;
                string txt_cedExpenseAmt = string.IsNullOrEmpty(cedExpenseAmt.Text) ? "0" : cedExpenseAmt.Text;
                string txt_whtRate = string.IsNullOrEmpty(whtRate.Text) ? "0" : whtRate.Text;
                string txt_whtAmt = string.IsNullOrEmpty(whtAmt.Text) ? "0" : whtAmt.Text;
                string txt_customDutyRate = string.IsNullOrEmpty(customDutyRate.Text) ? "0" : customDutyRate.Text;
                string txt_specialExciseDutyUnitRate = string.IsNullOrEmpty(specialExciseDuyUnitRate.Text) ? "0" : specialExciseDuyUnitRate.Text;
                string txt_specialExciseDutyAmt = string.IsNullOrEmpty(specialExciseDutyAmt.Text) ? "0" : specialExciseDutyAmt.Text;
                string txt_specialExciseDutyRate = string.IsNullOrEmpty(specialExciseDutyRate.Text) ? "0" : specialExciseDutyRate.Text;
                string txt_freight = string.IsNullOrEmpty(freight.Text) ? "0" : freight.Text;
                string txt_loadingCharges = string.IsNullOrEmpty(loadingCharges.Text) ? "0" : loadingCharges.Text;
                string txt_serviceCharges = string.IsNullOrEmpty(serviceCharges.Text) ? "0" : serviceCharges.Text;
                string txt_packingCharges = string.IsNullOrEmpty(packingCharges.Text) ? "0" : packingCharges.Text;
                string txt_netAmt = string.IsNullOrEmpty(netAmt.Text) ? "0" : netAmt.Text;
                string txt_stspRate = string.IsNullOrEmpty(stspRate.Text) ? "0" : stspRate.Text;
                string txt_stspAmt = string.IsNullOrEmpty(stspAmt.Text) ? "0" : stspAmt.Text;
                string ARTransno = string.IsNullOrEmpty(transno.Text) ? "0" : transno.Text;

                // Nothing is copied while the table's default view is empty.
                if (_ds.Tables["ARInvoicesDetail"].DefaultView.Count > 0)
                {
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_PRD_CODE"] = (row.FindControl("txt_ProductList") as alroRex.UserControls.CheckLists.ProductCheckList).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["PRD_DESC"] = (row.FindControl("txt_prodDesc") as RadTextBox).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_UNIT_CODE"] = (row.FindControl("txt_unitCode") as RadTextBox).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_QTY"] = txt_qty;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_RATE"] = txt_rate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_GROSSAMT"] = txt_amt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_DISC_TYPE"] = (row.FindControl("comboDiscountType") as RadComboBox).SelectedValue;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_DISC_RATE"] = txt_discountRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_DISC_AMT"] = txt_discountAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SALESTAX_RATE"] = txt_salesTaxRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SALESTAX_AMT"] = txt_salesTaxAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_FURTHERTAX_RATE"] = txt_furTaxRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_FURTHERTAX_AMT"] = txt_futTaxAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_CED_RULE"] = (row.FindControl("comboCEDExpenseRule") as RadComboBox).SelectedValue;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_CED_UNITRATE"] = txt_cedUnitRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_EXCISEDUTYRATE"] = txt_cedExpPer;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_EXCISEDUTYAMT"] = txt_cedExpenseAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_WHTRATE"] = txt_whtRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_WHTAMT"] = txt_whtAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_CUSTOMDUTY_RATE"] = txt_customDutyRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SED_RULE"] = (row.FindControl("combo_specialExciseDutyRule") as RadComboBox).SelectedValue;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SED_UNITRATE"] = txt_specialExciseDutyUnitRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SPEXCSDUTY_AMT"] = txt_specialExciseDutyAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SPEXCSDUTY_RATE"] = txt_specialExciseDutyRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_FRGTCHRG"] = txt_freight;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_LOADCHRG"] = txt_loadingCharges;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_SRVCCHRG"] = txt_serviceCharges;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_PACKCHRG"] = txt_packingCharges;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_NETAMT"] = txt_netAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_COSTCNTR_CODE"] = (row.FindControl("txt_costCentreList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["COSTCNTR_DESC"] = (row.FindControl("txt_costCntrTitle") as RadTextBox).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_PARTY_CODE"] = (row.FindControl("txt_PartyList") as alroRex.UserControls.CheckLists.SubLedgerCheckList).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["PARTY_DESC"] = (row.FindControl("txt_partyTitle") as RadTextBox).Text;
                    // The STSP type is stored as the selected item's text, while the other combo
                    // boxes store their SelectedValue.
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_STSP_TYPE"] = (row.FindControl("combo_stspType") as RadComboBox).SelectedItem.Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_STSP_RATE"] = txt_stspRate;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_STSP_AMT"] = txt_stspAmt;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_STSP_ACC"] = (row.FindControl("txt_StspAccList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["STSP_ACC_DESC"] = (row.FindControl("txt_stspAccTitle") as RadTextBox).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_NARR"] = (row.FindControl("txt_narration") as RadTextBox).Text;
                    _ds.Tables["ARInvoicesDetail"].Rows[i]["ID_TRANSNO"] = ARTransno;
                }
                i = i + 1;
            }
            // AcceptChanges marks the copied values as unchanged in the table.
            if (_ds.Tables.Contains("ARInvoicesDetail"))
            {
                _ds.Tables["ARInvoicesDetail"].AcceptChanges();
            }
        }

        /// <summary>
        /// Builds a text snapshot of the detail grid, with one column per header text and one row
        /// per grid row taken from each cell's Text. The snapshot is added to _ds under the name
        /// held in tblGridData.
        /// </summary>
        private void storeGridRecord()
        {
            DataTable gridData = new DataTable();

            for (int col = 0; col < GridInvoiceDtl.Columns.Count; col++)
            {
                gridData.Columns.Add(GridInvoiceDtl.HeaderRow.Cells[col].Text);
            }
            foreach (GridViewRow row in GridInvoiceDtl.Rows)
            {
                DataRow dr = gridData.NewRow();

                for (int col = 0; col < GridInvoiceDtl.Columns.Count; col++)
                {
                    dr[GridInvoiceDtl.HeaderRow.Cells[col].Text] = row.Cells[col].Text;
                }
                gridData.Rows.Add(dr);
            }

            if (!_ds.Tables.Contains("gridData"))
            {
                gridData.TableName = tblGridData;
                _ds.Tables.Add(gridData);
            }
            else
            {
                _ds.Tables.Remove(tblGridData);
                gridData.TableName = tblGridData;
                _ds.Tables.Add(gridData);
            }
        }
        #endregion
        #region Detail Table Insert

        /// <summary>
        /// Asks the business layer whether a line with this invoice number and transaction number
        /// is stored in the current company, site, year and period. The save uses the answer to
        /// choose between update and insert.
        /// </summary>
        private bool CheckIfInvoiceDetailExist(string id, decimal transNo)
        {
            bool flag = false;

            IBLInvoice iBL = new GLSetup.AR.Invoice();

            int i = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            flag = iBL.CheckIfInvoiceDetailExists(id, transNo, _CompanyCode, _SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);

            return flag;
        }

        #endregion
        #region Post Verify and UnVerify Functions
        /// <summary>
        /// Marks the selected invoice posted, then fetches the list again and reselects the same
        /// row position so the selection survives the rebind. It needs a selected row, and the
        /// message label changes only on success.
        /// </summary>
        protected void btn_Post_Click(object sender, EventArgs e)
        {
            IBLInvoice ibl = new GLSetup.AR.Invoice();
            int iResult = 0;
            GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
            int index = RadGridInvoice.SelectedItems[0].ItemIndex;
            string id = item["IM_No"].Text;

            iResult = ibl.MarkInvoicePosted(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
            if (iResult == 1)
            {
                lblMessage.Text = "Invoice marked posted successfully.";
                lblMessage.Enabled = true;
                invoices = new DataTable();
                invoices = getInvoices().Tables["ARInvoices"];
                RadGridInvoice.DataSource = invoices;
                RadGridInvoice.DataBind();

                item = (GridDataItem)RadGridInvoice.MasterTableView.Items[index];
                item.Selected = true;
            }
        }

        /// <summary>
        /// After a successful verify, Verify, Delete and Edit are disabled at once. The list is
        /// then fetched again and the same position reselected.
        /// </summary>
        protected void btn_Verify_Click(object sender, EventArgs e)
        {
            IBLInvoice ibl = new GLSetup.AR.Invoice();
            int result = 0;
            GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
            int index = RadGridInvoice.SelectedItems[0].ItemIndex;
            string id = item["IM_No"].Text;
            result = ibl.MarkInvoiceVerify(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
            if (result == 1)
            {
                lblMessage.Text = "Invoice marked verified successfully.";
                lblMessage.Enabled = true;
                lblMessage.ForeColor = Color.Green;
                TopControl.TopVerifyEnabled = false;
                TopControl.TopDeleteEnabled = false;
                TopControl.TopEditEnabled = false;

                invoices = new DataTable();
                invoices = getInvoices().Tables["ARInvoices"];
                RadGridInvoice.DataSource = invoices;
                RadGridInvoice.DataBind();

                item = (GridDataItem)RadGridInvoice.MasterTableView.Items[index];
                item.Selected = true;
            }


        }

        /// <summary>
        /// After a successful unverify, Verify, Delete and Edit are enabled again, and the list is
        /// refreshed with the same position reselected.
        /// </summary>
        protected void btn_Unverify_Click(object sender, EventArgs e)
        {
            IBLInvoice ibl = new GLSetup.AR.Invoice();
            int result = 0;
            GridDataItem item = (GridDataItem)RadGridInvoice.MasterTableView.Items[RadGridInvoice.SelectedItems[0].ItemIndex];
            int index = RadGridInvoice.SelectedItems[0].ItemIndex;
            string id = item["IM_No"].Text;
            result = ibl.MarkInvoiceUnVerify(id, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
            if (result == 1)
            {
                lblMessage.Text = "Invoice marked Un-Verify successfully.";
                lblMessage.Enabled = true;
                lblMessage.ForeColor = Color.Green;
                TopControl.TopVerifyEnabled = true;
                TopControl.TopDeleteEnabled = true;
                TopControl.TopEditEnabled = true;

                invoices = new DataTable();
                invoices = getInvoices().Tables["ARInvoices"];
                RadGridInvoice.DataSource = invoices;
                RadGridInvoice.DataBind();

                item = (GridDataItem)RadGridInvoice.MasterTableView.Items[index];
                item.Selected = true;
            }
        }

        #endregion

        #region Get Number and Date

        /// <summary>
        /// Returns the highest invoice number stored in the current period for one document type,
        /// unboxed straight to int. The save adds one to it for a new invoice.
        /// </summary>
        private int GetMaxInvNo(string docTypeId)
        {
            int i = 0;
            int ireturn = 0;
            IBLInvoice iBL = new GLSetup.AR.Invoice();
            int j = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;

            aCond += "(IM_CO_CODE =@" + j++; aCond += ")";
            aPara.Add(_SiteCode);

            aCond += " and (IM_SITE_CODE=@" + j++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (IM_YEAR =@" + j++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Year);

            aCond += " and (IM_PERIOD=@" + j++; aCond += ")";
            aPara.Add(UXUtilities.Curr_Per);

            aCond += " and (IM_DOCTYPE=@" + j++; aCond += ")";
            aPara.Add(docTypeId);

            ireturn = (int)iBL.GetMaxInvNo(aCond, aPara.ToArray()).GetMaster();

            return ireturn;
        }
        #endregion
        #region Additional functionality
        /// <summary>
        /// Refreshes the two reporting-currency rates for the newly chosen date. A rate with no
        /// stored value leaves its box unchanged.
        /// </summary>
        protected void datePicker_DateMst_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            IDBVoucherEntry voucherEntry = new VoucherEntry();
            DataSet dsExchangeRate = (DataSet)voucherEntry.GetExchangeRateDateWise(datePicker_DateMst.SelectedDate.Value, UXUtilities.Curr_Year).GetMaster();
            if (dsExchangeRate.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP2"].ToString()))
                {
                    txt_UsDollar.Text = dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP2"].ToString();
                }

                if (!string.IsNullOrEmpty(dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP3"].ToString()))
                {
                    txt_SwissFranc.Text = dsExchangeRate.Tables[0].Rows[0]["CD_EXCH_RATEREP3"].ToString();
                }
            }

        }

        private DataSet GetMakingDetail()
        {
            DataSet ds = new DataSet();
            IBLInvoice iBL = new GLSetup.AR.Invoice();

            int i = 0;

            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _SiteCode = UXUtilities.SiteCode;
            string _CompanyCode = UXUtilities.CompanyCode;
            string _Period = UXUtilities.Curr_Per.ToString();

            aCond += "(DS_DOCNO =@" + i++; aCond += ")";
            aPara.Add(206);

            aCond += " and (DSD_TYPE_CODE=@" + i++; aCond += ")";
            aPara.Add("1");

            ds = (DataSet)iBL.GetMaskingDetail(aCond, aPara.ToArray()).GetMaster();
            return ds;
        }

        /// <summary>
        /// Loads the customer's tax row by company, code and type and copies its values into
        /// session state. Only nonempty values are written. An empty tax registration sets
        /// lb_DeductFullStax to 1, a nonempty one leaves it as it was, and any other empty field
        /// keeps its earlier session value. The first row is read directly, so the customer row
        /// must exist.
        /// </summary>
        private void GetCustTaxInfo(string customerCode, string customerType)
        {
            int i = 0;
            string aCond = string.Empty;

            List<object> aPara = new List<object>();

            string _CompanyCode = UXUtilities.CompanyCode;

            aCond += "(CST_CO_CODE =@" + i++; aCond += ")";
            aPara.Add(_CompanyCode);

            aCond += " and (CST_CODE=@" + i++; aCond += ")";
            aPara.Add(customerCode);

            aCond += " and (CST_TYPE =@" + i++; aCond += ")";
            aPara.Add(customerType);

            DataSet ds;
            ds = new DataSet();
            IBLInvoice iBl = new GLSetup.AR.Invoice();
            ds = (DataSet)iBl.GetCustomerTaxInfo(aCond, aPara.ToArray()).GetMaster();

            string taxReg = ds.Tables[0].Rows[0]["CST_TAXREGISTRATION"].ToString();
            if (string.IsNullOrEmpty(taxReg))
            {
                lb_DeductFullStax = 1;
            }
            string salesTaxSTSPRate = ds.Tables[0].Rows[0]["CST_STAX_STSP"].ToString();
            string cgstfutaxac = ds.Tables[0].Rows[0]["CST_FURTAX_ACC"].ToString();
            string cfutrate = ds.Tables[0].Rows[0]["CST_FURTHERTAX_RATE"].ToString();
            string cstAccCode = ds.Tables[0].Rows[0]["CST_STSP_ACCCODE"].ToString();
            string cstStspRate = ds.Tables[0].Rows[0]["CST_STSP_RATE"].ToString();

            if (!string.IsNullOrEmpty(cstAccCode))
            {
                custStspAcc = cstAccCode;
            }
            if (!string.IsNullOrEmpty(cstStspRate))
            {
                custStspRate = Convert.ToDecimal(cstStspRate);
            }
            if (!string.IsNullOrEmpty(salesTaxSTSPRate))
            {
                cstSalesTaxSTSPRate = Convert.ToDecimal(salesTaxSTSPRate);
            }
            if (!string.IsNullOrEmpty(cgstfutaxac))
            {
                custFurTaxAcc = cgstfutaxac;
            }
            if (!string.IsNullOrEmpty(cfutrate))
            {
                custFurTaxRate = Convert.ToDecimal(cfutrate);
            }
        }

        /// <summary>
        /// Writes one voucher line for the current invoice and returns the business layer's result,
        /// which the save tests for 1 after the line loop. The voucher number comes from
        /// ViewState['Vchrno'], so the save sets it first. The invoice number goes into VD_REF, and
        /// the customer code and type go into the customer fields.
        /// </summary>
        private int InsertVoucherDetail(decimal vd_trans_no, string vd_desc, decimal vd_quantity, string vd_party_code, string vd_costcntr_code,
            decimal vd_cr_amt, decimal vd_dr_amt, string vd_acc_code)
        {
            GLDataLayer.iSherpDbContext.GetSchemaObject("ACR_INDTL");
            IDBVoucherEntry voucherEntry = new VoucherEntry();
            IEnvelope env = new Envelope();

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = vd_trans_no;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = dropDown_VoucherType.SelectedItem.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = UXUtilities.Curr_Per;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = this.ViewState["Vchrno"].ToString();

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT_HIJ = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = vd_acc_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = vd_costcntr_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = vd_desc;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC_ARB = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = vd_cr_amt;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = vd_dr_amt;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = txt_No.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = vd_quantity;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = vd_party_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = System.Convert.ToDateTime(datePicker_DateMst.SelectedDate);
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = dropDown_Currency.SelectedValue;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = txt_SupplierCheckList.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = custType;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = txt_SupplierCheckList.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.GL_ANALYSIS1 = null;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.GL_SITES = null;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.GL_PARTYSTP = null;

            env.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
            return voucherEntry.CreateVoucher(env);
        }

        /// <summary>
        /// Fills the same voucher-line object for an update instead of an insert. Here the voucher
        /// number comes from txt_VoucherNo, the five pairs of reporting-currency amounts are set to
        /// 0 and the created-by fields are left alone.
        /// </summary>
        private int UpdateVoucherDetail(decimal vd_trans_no, string vd_desc, decimal vd_quantity, string vd_party_code, string vd_costcntr_code,
            decimal vd_cr_amt, decimal vd_dr_amt, string vd_acc_code)
        {
            GLDataLayer.iSherpDbContext.GetSchemaObject("ACR_INDTL");
            IDBVoucherEntry voucherEntry = new VoucherEntry();
            IEnvelope env = new Envelope();

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = vd_trans_no;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = dropDown_VoucherType.SelectedItem.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = UXUtilities.Curr_Per;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = txt_VoucherNo.Text;

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT_HIJ = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = vd_acc_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = vd_costcntr_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = vd_desc;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC_ARB = "";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = vd_dr_amt;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = vd_cr_amt;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = txt_No.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";

            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = vd_quantity;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = vd_party_code;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = System.Convert.ToDateTime(datePicker_DateMst.SelectedDate);
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = dropDown_Currency.SelectedValue;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
            GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = 0;
            env.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
            return voucherEntry.UpdateVchrDetail(env);
        }
        /// <summary>
        /// True when the GL has closed the given date. Page_Load,
        /// RadGridInvoice_SelectedIndexChanged and the save use it to block edits.
        /// </summary>
        private bool checkIfGlDateIsClosed(DateTime invoiceDate)
        {
            IDBVoucherEntry voucherEntry = new VoucherEntry();
            return voucherEntry.CheckClosedDate(invoiceDate);
        }
        #endregion
    }
}
