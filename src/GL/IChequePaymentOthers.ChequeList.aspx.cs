/*
 * Handles edits to rows of a reference grid and to rate boxes by copying each entered value into
 * the matching row of a DataTable kept in ViewState. Rows are matched by a one-based row number
 * taken from the grid item's index. The cheque payment list grid uses custom paging: the user's
 * site range and a status preference are resolved, the column filter values are read from the
 * grid, and the server returns one page plus a total row count. ValidateonEdit runs ordered checks
 * on an existing cheque and returns "0" when it may be revised, otherwise the first failing
 * message. Exceptions are logged and shown in a message label with the error image.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using System.Data;
using System.Globalization;
using System.Configuration;
using iSherp_Core.GL;
using System.Data.SqlClient;
using alroRex.UserControls.ClientControls;
using System.Text.RegularExpressions;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;
using iSherp_App_Core;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Stores the typed invoice number in the ReferenceTable row that belongs to the edited
        /// grid item, then rebinds gv_Ref so the grid shows the table as stored.
        /// </summary>
        protected void txtInvoiceno_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender must be a TextBox placed inside an editable RadGrid item, because its
                // NamingContainer is cast to GridEditableItem; any other container makes the cast
                // throw into the catch below.
                TextBox txt = (TextBox)sender;
                DataTable reftable = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                // The class member index is overwritten by every handler here, so it holds only
                // the most recently edited item.
                index = gr_item.ItemIndex;
                // ItemIndex counts from zero while RowNumber counts from one; editing item 2
                // selects rows with RowNumber=3. If nothing matches, the loop body never runs and
                // neither ViewState nor the grid changes.
                foreach (DataRow dr in reftable.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_INVOICE_NO"] = txt.Text;
                    // AcceptChanges puts every row back to Unchanged, which SetModified needs;
                    // calling SetModified on an Added or already Modified row throws. It also
                    // clears pending states on all other rows, leaving only this row marked
                    // Modified.
                    reftable.AcceptChanges();
                    dr.SetModified();

                    // Writing the table back to ViewState keeps the edit across postbacks, since
                    // it is serialized with the page rather than held in memory.
                    ViewState["ReferenceTable"] = reftable;
                    gv_Ref.DataSource = reftable;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged, then shown in lblMessage with the error image on and
                // the success image off.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Does the same row update as the invoice number handler, but stores the picker's
        /// SelectedDate in CAD_INVOICE_DT; a cleared picker gives a null SelectedDate.
        /// </summary>
        protected void RadInvDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
                Telerik.Web.UI.RadDatePicker rd = (Telerik.Web.UI.RadDatePicker)sender;
                DataTable reftable = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem gr_item = (GridEditableItem)rd.NamingContainer;
                index = gr_item.ItemIndex;
                // Same one-based lookup: the picker in item 0 updates the row with RowNumber=1.
                foreach (DataRow dr in reftable.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_INVOICE_DT"] = rd.SelectedDate;
                    reftable.AcceptChanges();
                    dr.SetModified();

                    ViewState["ReferenceTable"] = reftable;
                    gv_Ref.DataSource = reftable;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Stores the purchase order reference text in CAD_POREF of the matching ReferenceTable row
        /// and rebinds gv_Ref, following the same steps as the invoice number handler.
        /// </summary>
        protected void txtPO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                DataTable reftable = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                index = gr_item.ItemIndex;
                foreach (DataRow dr in reftable.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_POREF"] = txt.Text;
                    reftable.AcceptChanges();
                    dr.SetModified();

                    ViewState["ReferenceTable"] = reftable;
                    gv_Ref.DataSource = reftable;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Stores the text in CAD_GRNREF of the matching ReferenceTable row, then saves the table
        /// to ViewState and rebinds gv_Ref.
        /// </summary>
        protected void txtGrn_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                DataTable reftable = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                index = gr_item.ItemIndex;
                foreach (DataRow dr in reftable.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_GRNREF"] = txt.Text;
                    reftable.AcceptChanges();
                    dr.SetModified();

                    ViewState["ReferenceTable"] = reftable;
                    gv_Ref.DataSource = reftable;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Stores the contract reference text in CAD_CONTRACTREF of the matching ReferenceTable row
        /// and rebinds gv_Ref.
        /// </summary>
        protected void txtCont_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                DataTable reftable = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                index = gr_item.ItemIndex;
                foreach (DataRow dr in reftable.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_CONTRACTREF"] = txt.Text;
                    reftable.AcceptChanges();
                    dr.SetModified();

                    ViewState["ReferenceTable"] = reftable;
                    gv_Ref.DataSource = reftable;
                    gv_Ref.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, the error text goes to lblError in red rather than
                // through Utilities.SetMessage on lblMessage.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Writes the entered rate into CST_STSP_RATE of the STSPTable row for the edited item and
        /// keeps the table in ViewState. The row key here is RowN, not RowNumber, and the grid is
        /// given the table as DataSource without a DataBind call in this method.
        /// </summary>
        protected void txtStspRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CustomNumericRateTxtBox txt = (CustomNumericRateTxtBox)sender;
                DataTable stsptable = (DataTable)ViewState["STSPTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                index = gr_item.ItemIndex;
                foreach (DataRow dr in stsptable.Select("RowN=" + (index + 1)))
                {
                    // The raw text is assigned, so the DataColumn's type decides how the value is
                    // converted when it is stored.
                    dr["CST_STSP_RATE"] = txt.Text;
                    stsptable.AcceptChanges();
                    dr.SetModified();
                    ViewState["STSPTable"] = stsptable;
                    gv_WHT.DataSource = stsptable;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }
        /// <summary>
        /// Same pattern as the STSP rate handler, but for WHTTable: the row is matched on RowNum
        /// and the text goes into ST_WHT_RATE.
        /// </summary>
        protected void txtWHTRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CustomNumericRateTxtBox txt = (CustomNumericRateTxtBox)sender;
                DataTable whttable = (DataTable)ViewState["WHTTable"];
                GridEditableItem gr_item = (GridEditableItem)txt.NamingContainer;
                index = gr_item.ItemIndex;
                // With item index 0 this selects RowNum=1; a table with no such row leaves
                // ViewState unchanged.
                foreach (DataRow dr in whttable.Select("RowNum=" + (index + 1)))
                {
                    dr["ST_WHT_RATE"] = txt.Text;
                    whttable.AcceptChanges();
                    dr.SetModified();
                    ViewState["WHTTable"] = whttable;
                    gv_WHT.DataSource = whttable;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// RadGrid raises NeedDataSource whenever it needs data, for example on paging, filtering
        /// or a rebind request; the handler only assigns the source and the grid then binds itself.
        /// </summary>
        protected void gv_lstPayment_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindGridList();
        }

        /// <summary>
        /// Returns "0" when the cheque may be revised, or a message naming the first check that
        /// failed. A new record (isNew true) skips every check and returns "0". The checks run in
        /// order: calendar lock, cancelled status, user authorization, later cheques of the same
        /// withholding type, closed date, reconciled entries and knock-off totals.
        /// </summary>
        private string ValidateonEdit(DataSet _dsPopulateFields)
        {
            try
            {
                // ViewState["isNew"] must be a boxed bool; a missing key gives null and the
                // unboxing cast throws into the catch, which returns the exception message rather
                // than "0".
                bool isnew = (bool)ViewState["isNew"];
                DataTable tbl_WHT = (DataTable)ViewState["WHTTable"];
                DataTable STSP_tbl = (DataTable)ViewState["STSPTable"];
                DataTable currenttable = (DataTable)ViewState["CurrentTable"];

                RadTab rWHTTab = rdStrip.FindTabByText("Withholding Tax");
                RadTab rKnockTab = rdStrip.FindTabByText("Knockoff");

                if (isnew == false)
                {
                    #region Validate Payment On Edit

                    // All cheque fields come from the first row of the GL_CHEQUES table, so the
                    // data set passed in must hold at least one such row.
                    string status = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                    decimal chqno = Convert.ToDecimal(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                    string banNo = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                    string vchtype = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                    string vcno = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                    string chqtype = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                    string chqco = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                    string chqyear = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                    int chqper = Convert.ToInt32(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                    DateTime chqdate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                    string chqWHTType = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_WHT_TYPE"].ToString();
                    //Knockoff Entries
                    string year = "";
                    string bank = "";
                    string vchrtype = "";
                    string srcyear = "";
                    string srcvchrtype = "";
                    string srcvchrno = "";
                    string type = "";
                    decimal chqno_ = 0;
                    int srcperiod = 0;
                    // Only the first row of the tracking result is read; any further rows are
                    // ignored.
                    DataSet dsTrackKnockEntries = (DataSet)vchr.GetEditTrackKnockoff(chqco, chqyear, banNo, vchtype, chqno, "1").GetMaster();
                    if (dsTrackKnockEntries.Tables[0].Rows.Count > 0)
                    {
                        year = dsTrackKnockEntries.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                        bank = dsTrackKnockEntries.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                        vchrtype = dsTrackKnockEntries.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                        chqno_ = Convert.ToDecimal(dsTrackKnockEntries.Tables[0].Rows[0]["TK_CHQ_NO"]);
                        srcyear = dsTrackKnockEntries.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                        srcperiod = Convert.ToInt32(dsTrackKnockEntries.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                        srcvchrtype = dsTrackKnockEntries.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                        srcvchrno = dsTrackKnockEntries.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                        type = dsTrackKnockEntries.Tables[0].Rows[0]["TK_TYPE"].ToString();
                    }
                    string Lock = UXUtilities.TagStatusCalendar;
                    #endregion 

                    #region Voucer Type Checking
                    string per = _dsPopulateFields.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"].ToString();
                    // Any lock status other than "0" blocks the edit, and this is checked before
                    // the cancelled status or user rights.
                    if (Lock != "0")
                    {
                        return "Payment cannot be edited on closed period";
                    }
                    if (status == "Cancelled")
                    {
                        return "This cheque has been cancelled and cannot be revised.";
                    }
                    // A result of "0" means the user has no edit rights for this voucher type.
                    string tag_ = vchr.CheckifUserEditAuthorize(vchtype, User);
                    if (tag_ == "0")
                    {
                        return "You are not authorize to revise this cheque.";
                    }

                    #endregion

                    #region Validate cheque number on edit if there is next record
                    // The later-cheque check runs only when the cheque has a withholding type;
                    // without one it is skipped.
                    if (!string.IsNullOrEmpty(chqWHTType))
                    {
                        // A negative result signals a lookup failure. Otherwise the highest cheque
                        // number for the same company, year, bank, voucher type, period and
                        // withholding type is compared: cheque 105 with a highest number of 107 is
                        // blocked, while 105 against 105 passes.
                        decimal maxCHequeNo = vchr.ValidateLastCheque(chqco, chqyear, banNo, vchtype, chqper, chqWHTType);
                        if (maxCHequeNo < 0)
                            return "Database has been corrupted";
                        if (maxCHequeNo > chqno)
                            return "You can not revise this cheque beacuse you have created cheque(s) after this.";
                    }
                    #endregion

                    #region
                    // Any count above zero means the cheque date falls in a closed range and the
                    // edit is refused.
                    int cEntries = vchr.CheckClosedDate(chqdate, "00");
                    if (cEntries > 0)
                    {
                        return "Cheque date" + chqdate.ToString() + "has been closed";
                    }

                    // Reads the preference row that switches the reconciliation check on; if no
                    // row matches, dr2[0] throws and the catch returns that exception's message.
                    DataRow[] dr2 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                    string payment_reconcile_check = dr2[0]["PD_USERVALUE"].ToString();
                    if (payment_reconcile_check == "1")
                    {
                        //Check if voucher has reconciled entries

                        int reconcount = vchr.GetReconciledEntriesCount(chqco, vchtype, chqyear, chqper, vcno);

                        // A negative count signals a lookup failure, zero lets validation
                        // continue, and a positive count means reconciled entries exist and blocks
                        // the edit.
                        if (reconcount < 0)
                        {
                            return "Unexpected error encountered while getting reconcile information from voucher detail.";
                        }
                        else if (reconcount > 0)
                        {
                            //Voucher has reconciled entries
                            return "Voucher has reconciled entries";
                        }
                    }

                    // The set-off comparison applies only to cheques whose type is "0".
                    if (chqtype == "0")
                    {
                        // A negative total signals a lookup failure and zero skips the knock-off
                        // comparison. Otherwise the knock-off total must equal it exactly: set-off
                        // 500 with knock-off 500 passes, while 500 with 300 returns the
                        // knocked-off message.
                        decimal rtotal = vchr.GetSetOffAmountonEdit(chqco, vchtype, chqyear, chqper, vcno);
                        if (rtotal < 0)
                            return "Data has been corrupted";
                        if (rtotal > 0)
                        {
                            decimal totalksamt = vchr.GetKnockoffAmountonEdit(chqco, year, bank, vchrtype, chqno_, type, srcyear, srcperiod, srcvchrtype, srcvchrno);
                            if (totalksamt != rtotal)
                                return "Voucher has been knocked off.";
                        }
                    }

                    #endregion

                }
            }
            catch (Exception ex)
            {
                // On failure the exception message itself is returned, so callers treat it like
                // any other validation message because it is not "0".
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return ex.Message;
            }
            return "0";
        }

        /// <summary>
        /// Loads the current page of the payment list into gv_lstPayment without calling DataBind,
        /// which suits its use from NeedDataSource, where the grid binds itself afterwards.
        /// </summary>
        private void BindGridList()
        {
            try
            {
                string PaymentStatus;
                // A missing preference row makes the status filter default to "0".
                var prefLoad = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004000'");
                if (prefLoad.Count() > 0)
                {
                    PaymentStatus = prefLoad[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    PaymentStatus = "0";
                }
                string maxsitefrom, maxsiteto;
                var isMultisite = vchr.GetIsMultiSite(User);
                // A result of 0 limits both ends of the range to this page's site; any other value
                // widens it to the lowest and highest site codes.
                if (isMultisite == 0)
                {
                    maxsitefrom = site;
                    maxsiteto = site;
                }
                else
                {
                    maxsitefrom = vchr.GetMinSite();
                    maxsiteto = vchr.GetMaxSite();
                }
                // Each string passed is a column UniqueName; GridPopulationCustomPaging swaps each
                // name for that column's current filter text before querying.
                this._dsGetRecords = GridPopulationCustomPaging("CHQ_DT", "CHQ_NO", "CHQ_VCHR_TYPE", "CHQ_VCHR_NO", "CHQ_BANKCHEQUENO", "CA_TITLE1", "CHQ_SITECODE", "CHQ_STATUS", "CA_TITLE"
                    , "CHQ_PAID_TO", "CHQ_TOTAL_COST", "CHQ_VHCR_PER",
                    this.gv_lstPayment, vchr, company, year, period, User, maxsitefrom, maxsiteto, PaymentStatus);


                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    FillGridList(_dsGetRecords);
                }
                else
                {
                    // An empty result replaces the data source with an empty string and shows "No
                    // Record Found" in red.
                    gv_lstPayment.DataSource = string.Empty;
                    this.lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Asks the server for one page of cheques that match the grid's column filters and sets
        /// the grid up for custom paging. The grid, vchr, year and the other arguments hide the
        /// page members of the same names inside this method.
        /// </summary>
        private DataSet GridPopulationCustomPaging(string dated, String ChqNum, String VchrType, String VchrNum, String BankChqNo, String CATitle1, String ChqSiteCode, String ChqStatus, String CATitle, String ChqPaidTo, String ChqTotalCost, String ChqVchrPer,
                RadGrid gv_lstPayment, IBLChequePaymentOthers vchr, string company, string year, int period, string User, string sitefrom, string siteto, string shpf_bb)
        {
            try
            {
                var objEnvelope = new Envelope();
                RadGrid cRGSrc = gv_lstPayment;
                // Each parameter arrives as a column UniqueName and is replaced by that column's
                // filter text; a name with no matching column makes FindByUniqueName return null
                // and throws into the catch.
                ChqNum = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqNum).CurrentFilterValue;
                VchrType = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(VchrType).CurrentFilterValue;
                VchrNum = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(VchrNum).CurrentFilterValue;
                BankChqNo = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(BankChqNo).CurrentFilterValue;
                CATitle1 = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(CATitle1).CurrentFilterValue;
                ChqSiteCode = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqSiteCode).CurrentFilterValue;
                CATitle = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(CATitle).CurrentFilterValue;
                ChqStatus = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqStatus).CurrentFilterValue;
                ChqPaidTo = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqPaidTo).CurrentFilterValue;
                ChqTotalCost = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqTotalCost).CurrentFilterValue;
                ChqVchrPer = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(ChqVchrPer).CurrentFilterValue;
                dated = (string)cRGSrc.MasterTableView.Columns.FindByUniqueName(dated).CurrentFilterValue;
                // Hyphens are removed from the paid-to filter before the query, so a filter of
                // "AB-12" is sent as "AB12".
                ChqPaidTo = Regex.Replace(ChqPaidTo, "-", string.Empty);
                // The grid's own page index and page size choose which slice the server returns,
                // so a page index of 2 with a page size of 10 asks for the third page of ten rows.
                int currentIndex = cRGSrc.CurrentPageIndex;
                int ps = cRGSrc.PageSize;
                // The returned data set comes from this call, while the grid's source and row
                // count come from the second call below, which uses the same arguments.
                _dsGetRecords = (DataSet)vchr
                    .GetReviseDetails(currentIndex, ps, dated, ChqNum, VchrType, VchrNum, BankChqNo, CATitle1, ChqSiteCode, ChqStatus, CATitle, ChqPaidTo, ChqTotalCost, ChqVchrPer, company, year, period, User, sitefrom, siteto, shpf_bb).GetMaster();
                var envlope = vchr.GetReviseDetails(currentIndex, ps, dated, ChqNum, VchrType, VchrNum, BankChqNo, CATitle1, ChqSiteCode, ChqStatus, CATitle, ChqPaidTo, ChqTotalCost, ChqVchrPer, company, year, period, User, sitefrom, siteto, shpf_bb);
                var ds = (DataSet)envlope.GetMaster();
                // The envelope's detail holds the total number of matching rows, not just those on
                // this page.
                var virtcount = (int)envlope.GetDetail();

                // VirtualItemCount with AllowCustomPaging makes the pager show every page even
                // though only one page of rows is fetched; 45 matches with a page size of 10 gives
                // five pages.
                cRGSrc.VirtualItemCount = virtcount;
                cRGSrc.AllowPaging = true;
                cRGSrc.AllowCustomPaging = true;
                cRGSrc.DataSource = ds;
                return _dsGetRecords;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // After an exception the method returns whatever _dsGetRecords held before the failed
            // call.
            return _dsGetRecords;
        }

        /// <summary>
        /// Reloads the list from the first page and binds it at once. Each server row is copied
        /// into a table of string columns before binding, with numeric fields trimmed of decimals
        /// when the SQL Server connection string is configured.
        /// </summary>
        private void ReBindGridList()
        {
            try
            {
                string PaymentStatus;
                DataSet _ds = new DataSet();
                var prefLoad = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004000'");
                if (prefLoad.Count() > 0)
                {
                    PaymentStatus = prefLoad[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    PaymentStatus = "0";
                }
                string maxsitefrom, maxsiteto;
                // Site range is chosen the same way as in BindGridList: a single site when the
                // result is 0, otherwise the lowest to highest site code.
                var isMultisite = vchr.GetIsMultiSite(User);
                if (isMultisite == 0)
                {
                    maxsitefrom = site;
                    maxsiteto = site;
                }
                else
                {
                    maxsitefrom = vchr.GetMinSite();
                    maxsiteto = vchr.GetMaxSite();
                }
                // The page index is reset before the query so the server returns the first page,
                // as needed after the filters or the data have changed.
                gv_lstPayment.CurrentPageIndex = 0;
                _ds = GridPopulationCustomPaging("CHQ_DT", "CHQ_NO", "CHQ_VCHR_TYPE", "CHQ_VCHR_NO", "CHQ_BANKCHEQUENO", "CA_TITLE1", "CHQ_SITECODE", "CHQ_STATUS", "CA_TITLE"
                   , "CHQ_PAID_TO", "CHQ_TOTAL_COST", "CHQ_VHCR_PER",  this.gv_lstPayment,
                   vchr, company, year, period, User, maxsitefrom, maxsiteto, PaymentStatus);
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    DataTable gridds = new DataTable();
                    // Every grid column is typed as string, so all values are bound as text,
                    // including numbers and the formatted date.
                    gridds.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_NO", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_DT", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_GL_BANK_CODE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_PAID_TO", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_VHCR_PER", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_VCHR_TYPE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_VCHR_NO", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_TOTAL_COST", typeof(string)));
                    gridds.Columns.Add(new DataColumn("VM_PST_TAG", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_WHT_TYPE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CA_TITLE1", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_BANKCHEQUENO", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_CURR_CODE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_SITECODE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_TRANSFERTAG", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_TYPE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_STATUS", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CMP_RIGHTS", typeof(string)));
                    gridds.Columns.Add(new DataColumn("VM_VERIFIED", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_WHT_ACC_CODE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("CHQ_STSP_ACCCODE", typeof(string)));
                    gridds.Columns.Add(new DataColumn("ACTUAL_VM_VERIFIED", typeof(string)));
                    int count = 0;
                    DataRow drnew = null;

                    // The null-conditional reads give null when a connection string name is
                    // missing from the configuration, and the loop below checks for that to pick
                    // its number handling.
                    string sqlcon = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string orcon = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                    foreach (DataRow dr in _ds.Tables[0].Select())
                    {
                        string date = "";
                        // An empty or DBNull date becomes an empty string; otherwise it is
                        // formatted day/month/year, with the slash replaced by the current
                        // culture's date separator.
                        if (string.IsNullOrEmpty(dr["CHQ_DT"].ToString()))
                        {
                            date = "";
                        }
                        else
                        {
                            date = string.Format("{0:dd/MM/yyyy}", dr["CHQ_DT"]);
                        }
                        string vhr = dr["CHQ_VCHR_PER"].ToString();
                        string vhr1 = dr["CHQ_VCHR_NO"].ToString();
                        string vhr2 = dr["CHQ_NO"].ToString();


                        // When the SQL Server connection string exists, period, voucher number and
                        // cheque number are parsed as decimals and truncated, so "12.00" is shown
                        // as "12"; an empty value makes Convert.ToDecimal throw and the whole
                        // rebind ends in the catch.
                        if (sqlcon != null)
                        {
                            vhr = Decimal.Truncate(Convert.ToDecimal(vhr)).ToString();
                            vhr1 = Decimal.Truncate(Convert.ToDecimal(vhr1)).ToString();
                            vhr2 = Decimal.Truncate(Convert.ToDecimal(vhr2)).ToString();
                        }
                        else if (orcon != null)
                        {
                            vhr = dr["CHQ_VCHR_PER"].ToString();
                            vhr1 = dr["CHQ_VCHR_NO"].ToString();
                            vhr2 = dr["CHQ_NO"].ToString();
                        }
                        drnew = gridds.NewRow();
                        // RowNumber counts from one in the order rows come back from the server.
                        drnew["RowNumber"] = count + 1;
                        // The grid's CA_TITLE1 and CHQ_BANKCHEQUENO columns are filled from the
                        // source columns BA_TITLE and CHQ_BANKCHQUENO.
                        drnew["CA_TITLE1"] = dr["BA_TITLE"].ToString();
                        drnew["CHQ_BANKCHEQUENO"] = dr["CHQ_BANKCHQUENO"].ToString();
                        drnew["CHQ_NO"] = vhr2;
                        drnew["CHQ_DT"] = date;
                        drnew["CHQ_PAID_TO"] = dr["CHQ_PAID_TO"].ToString();
                        drnew["CHQ_GL_BANK_CODE"] = dr["CHQ_GL_BANK_CODE"].ToString();

                        drnew["CHQ_VHCR_PER"] = vhr;
                        drnew["CHQ_VCHR_TYPE"] = dr["CHQ_VCHR_TYPE"].ToString();
                        drnew["CHQ_VCHR_NO"] = vhr1;
                        drnew["CA_TITLE"] = dr["CA_TITLE"].ToString();
                        drnew["CHQ_TOTAL_COST"] = dr["CHQ_TOTAL_COST"].ToString();
                        drnew["CHQ_STATUS"] = dr["CHQ_STATUS"].ToString();



                        drnew["CHQ_SITECODE"] = dr["CHQ_SITECODE"].ToString();
                        drnew["VM_PST_TAG"] = dr["VM_PST_TAG"].ToString();
                        drnew["CHQ_WHT_TYPE"] = dr["CHQ_WHT_TYPE"].ToString();
                        drnew["CHQ_CURR_CODE"] = dr["CHQ_CURR_CODE"].ToString();
                        drnew["CHQ_TRANSFERTAG"] = dr["CHQ_TRANSFERTAG"].ToString();
                        drnew["CHQ_TYPE"] = dr["CHQ_TYPE"].ToString();
                        // CMP_RIGHTS holds the company code and VM_VERIFIED holds the cheque year,
                        // while ACTUAL_VM_VERIFIED below carries the source VM_VERIFIED value.
                        drnew["CMP_RIGHTS"] = dr["CHQ_CO_CODE"].ToString();
                        drnew["VM_VERIFIED"] = dr["CHQ_YEAR"].ToString();
                        drnew["CHQ_WHT_ACC_CODE"] = dr["CHQ_WHT_ACC_CODE"].ToString();
                        drnew["CHQ_STSP_ACCCODE"] = dr["CHQ_STSP_ACCCODE"].ToString();
                        drnew["ACTUAL_VM_VERIFIED"] = dr["VM_VERIFIED"].ToString();
                        gridds.Rows.Add(drnew);
                        count++;
                    }
                    gv_lstPayment.DataSource = gridds;
                    // DataBind is called here because this method runs outside NeedDataSource, so
                    // the grid would not otherwise show the new rows.
                    gv_lstPayment.DataBind();
                }
                else
                {
                    // With no rows the grid gets an empty string as its data source and "No Record
                    // Found" is shown in red.
                    gv_lstPayment.DataSource = string.Empty;
                    this.lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found";
                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
