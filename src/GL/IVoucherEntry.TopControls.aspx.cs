/*
 * Handles the voucher entry page's top toolbar and the commands of its voucher detail grid. The
 * save handler runs a chain of checks: generated data, current period, closed date, voucher
 * number, balance, date, row count and period validation. Only when all of them pass does it
 * branch on ViewState["PCase"] and write the voucher master, its detail lines and, when
 * ViewState["ShowAttachement"] is "1", its attached document rows through GLSetup.VoucherEntry
 * objects. Deletes and attachment writes copy values into shared objects on iSherpDbContext, wrap
 * them in an envelope and pass that envelope to a single entry call. The working DataSet _dsData
 * and ViewState keys such as PCase, PVchrType, Vchrno, date, autono and Track carry state between
 * postbacks, and save reads them expecting them to be present. Successful saves and caught errors
 * redirect to IVoucherList.aspx with an istrue code, while the grid helpers reset or page Telerik
 * grids and add or remove detail rows.
 */
namespace alroRex.GL
{
    using iSherp_Core;
    using iSherp_Core.Interface_IBLClasses;
    using GLDataLayer;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class IVoucherEntry : System.Web.UI.Page
    {        
        /// <summary>
        /// Returns a Telerik grid to a neutral view with no sorting, grouping, paging offset, open
        /// edit or insert row, or column filter, then rebinds it. Rebind asks the grid to bind
        /// again, so the next render shows page one with no filter applied.
        /// </summary>
        private void ResetGridState(Telerik.Web.UI.RadGrid grid)
        {
            //Reset filtering
            grid.MasterTableView.SortExpressions.Clear();
            grid.MasterTableView.GroupByExpressions.Clear();

            // Paging restarts at index 0, and open edit rows and the insert form are closed, so no
            // item state from the old view survives the rebind.
            grid.CurrentPageIndex = 0;
            grid.EditIndexes.Clear();
            grid.MasterTableView.IsItemInserted = false;

            // Both filter conditions of each rendered column are cleared, the main function and
            // value as well as the second "And" function and value, so a column that had a
            // two-part filter is fully open again.
            foreach (GridColumn gridColumn in grid.MasterTableView.RenderColumns)
            {
                gridColumn.CurrentFilterFunction = GridKnownFunction.NoFilter;
                gridColumn.CurrentFilterValue = string.Empty;
                gridColumn.AndCurrentFilterFunction = GridKnownFunction.NoFilter;
                gridColumn.AndCurrentFilterValue = string.Empty;
            }

            // The table-level FilterExpression is a separate string from the per-column settings
            // above, so it is emptied here too before the rebind.
            grid.MasterTableView.FilterExpression = string.Empty;
            grid.Rebind();
        }
        #region Top Control Handling
        /// <summary>
        /// Saves the voucher shown on the page. It does nothing unless CreateVchrsData returns
        /// true; after that, each failed check shows a browser alert and, in most cases, calls
        /// Enable_SaveTopControl before stopping. When all checks pass, ViewState["PCase"] picks
        /// the write path.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            if (CreateVchrsData())
            {
                DateTime dtVchrDate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);
                DateTime dttoDate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
                // The voucher date comes from ViewState["date"], not from the date picker, and a
                // missing key throws here, outside any try block. The test below takes the year
                // from ActiveMonthStartDate and the month from ActiveMonthEndDate. For example,
                // with active month 5 of year Y, a stored date in month 5 of Y passes, while month
                // 6 of Y or month 5 of Y+1 fails.
                DateTime date = default; date = Convert.ToDateTime(this.ViewState["date"].ToString());
                if (!(UXUtilities.ActiveMonthStartDate.Year == date.Year && UXUtilities.ActiveMonthEndDate.Month == date.Month))
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Date must be in current period ');</script>", false);
                    UXUtilities.Enable_SaveTopControl(this.TopControl);
                }

                else
                {
                    // This entry object serves the period lookup and the closed-date check and is
                    // then released in the finally block; the later writes use their own
                    // VoucherEntry instances.
                    iSherp_Core.GL.IDBVoucherEntry _dbBlPeriodInitialisation = new GLSetup.VoucherEntry();
                    try
                    {
                        _envelope = _dbBlPeriodInitialisation.GetPeriodInitialisationValue(this.Txt_VouchType.Text.ToString());
                        _InitialisationValue = (DataSet)_envelope.GetMaster();
                    }
                    finally
                    {
                        _envelope = null;
                        _InitialisationValue = null;
                    }

                    try
                    {
                        // SelectedDate.Value is read only when a date is picked, so an empty date
                        // reaches the "Please Select Voucher Date" check further down.
                        if (this.rdpAddDate.SelectedDate.HasValue && _dbBlPeriodInitialisation.CheckClosedDate(this.rdpAddDate.SelectedDate.Value))
                        {
                            // A closed date ends the handler at once with return, so none of the
                            // checks below run.
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Can not create voucher on closed Date');</script>", false);
                            UXUtilities.Enable_SaveTopControl(this.TopControl);
                            return;
                        }
                    }
                    finally
                    {
                        _dbBlPeriodInitialisation = null;
                    }
                    string afhhvh = "";

                    decimal totalBaseAmount = default; 
                    decimal totalTransAmount = default;

                    // The remaining checks run in this order, and only the first failure is
                    // reported. The voucher number is required only when munal is true. The
                    // difference box must hold exactly the text "0", so any other text, including
                    // an empty box, is reported as unbalanced.
                    if (string.IsNullOrWhiteSpace(this.txtVchrNo.Text) && this.munal == true)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Enter Vocuher Number !');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                    }
                    else if (this.txtQtyDiff.Text != "0")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Balance Voucher Amount !');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                    }
                    else if (string.IsNullOrWhiteSpace(this.rdpAddDate.SelectedDate.ToString()))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select Voucher Date!');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                    }
                    else if (glVchDetail.Rows.Count < 2)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert( 'Insert anther Row to save this Voucher! ');</script>", false);
                        UXUtilities.Enable_SaveTopControl(this.TopControl);
                    }
                    else
                    {
                        // The detail schema, envelopes and entry object created here are shared by
                        // the branches below. The edit branch reuses _detailsENVP for its deletes
                        // and updates, and each branch swaps in fresh instances before it creates
                        // rows.
                        DataTable _dt = new DataTable();
                        _dt.TableName = "GL_VCHRDETAIL";

                        IEnvelope _envelop = new Envelope();
                        DataTable _vouchDetails = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                        iSherp_Core.GL.IDBVoucherEntry _voucherEntry = new GLSetup.VoucherEntry();
                        IEnvelope _detailsENVP = new Envelope();

                        // status receives the result of each detail or document write, so after a
                        // loop it holds only the last call's result.
                        int status = 0;

                        // A non-empty message from Period_Validation blocks every write path and
                        // is shown to the user as the alert text itself.
                        string chkClosedDate = _voucherEntry.Period_Validation().Message;
                        if (!string.IsNullOrEmpty(chkClosedDate))
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + chkClosedDate + "');</script>", false);
                            UXUtilities.Enable_SaveTopControl(this.TopControl);
                        }
                        else
                        {
                            // The "E" path updates the existing master, deletes removed detail
                            // rows, updates or adds each detail line according to its RowState
                            // text, and then syncs attachments.
                            if (this.ViewState["PCase"].ToString() == "E")
                            {
                                try
                                {
                                    DataTable _vchrMaster = iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                                    iSherp_Core.GL.IDBVoucherEntry _vvMaster = new GLSetup.VoucherEntry();
                                    IEnvelope _vvEnvp = new Envelope();

                                    // Vchrno is taken from the typed voucher number, and it is
                                    // read again below for attachment rows and in the redirect
                                    // query.
                                    this.ViewState["Vchrno"] = this.txtVchrNo.Text;
                                    setValuesMaster(_vvEnvp);
                                    _vvEnvp.SetMaster(iSherpDbContext.GL_VCHRMASTER);

                                    // When tracking is on, a log row is attached to the envelope
                                    // as its detail, and the master update below writes it too.
                                    if (this.ViewState["Track"].ToString() == "1")  //Track the changes
                                    {
                                        _TrackMain = (DataSet)this.ViewState["OLDDATA"];

                                        iSherp_Core.Schema_Classes.GL_TRACK_LOG _Track = new iSherp_Core.Schema_Classes.GL_TRACK_LOG();
                                        // The log sequence number comes from GetMaxLog(1, "")
                                        // converted to decimal, and the log is stamped with the
                                        // current company, site, year, period and today's date.
                                        _Track.TL_SEQNO = Convert.ToDecimal(_vvMaster.GetMaxLog(1, ""));
                                        _Track.TL_DOCTYPE = Request.QueryString["VchrType"];
                                        _Track.TL_DATE = DateTime.Now.Date;
                                        _Track.TL_CO_CODE = UXUtilities.CompanyCode;
                                        _Track.TL_SITE_CODE = UXUtilities.SiteCode;
                                        _Track.TL_YEAR = UXUtilities.Curr_Year;
                                        _Track.TL_PERIOD = UXUtilities.Curr_Per;
                                        // The logged voucher number and document type come from
                                        // the query string rather than from the text box that
                                        // filled Vchrno above, so they follow the page URL.
                                        _Track.TL_NO = Request.QueryString["Vchrno"];
                                        _vvEnvp.SetDetail(_Track);
                                    }
                                    int mstatus = _vvMaster.updateVchrMaster(_vvEnvp);
                                    // Rows the user removed are expected in an optional table
                                    // named tblDelete. Only rows whose RowState is "0" get a
                                    // Delete call, and other rows are passed over.
                                    if (_dsData.Tables.Contains("tblDelete") && _dsData.Tables["tblDelete"].Rows.Count > 0)
                                    {
                                        DataTable _voucDeatil = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                                        for (int i = 0; i < _dsData.Tables["tblDelete"].Rows.Count; i++)
                                        {
                                            if (_dsData.Tables["tblDelete"].Rows[i]["RowState"].ToString() == "0")
                                            {
                                                // Each delete writes its key fields into the one
                                                // GL_VCHRDETAIL object on iSherpDbContext and sets
                                                // that object as the master of the shared
                                                // _detailsENVP, so every iteration overwrites the
                                                // values sent by the previous one.
                                                iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["tblDelete"].Rows[i]["VD_CO_CODE"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = _dsData.Tables["tblDelete"].Rows[i]["VD_VCHR_TYPE"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["tblDelete"].Rows[i]["VD_YEAR"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["VD_VCHR_PER"]);
                                                iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = _dsData.Tables["tblDelete"].Rows[i]["VD_VCHR_NO"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["VD_TRANS_NO"]);
                                                iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = _dsData.Tables["tblDelete"].Rows[i]["VD_ACC_CODE"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = _dsData.Tables["tblDelete"].Rows[i]["VD_PST_TAG"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = _dsData.Tables["tblDelete"].Rows[i]["VD_VERIFIED"].ToString();
                                                iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = _dsData.Tables["tblDelete"].Rows[i]["VD_FCTRANS_TAG"].ToString();

                                                _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                                int deleteStatus = _voucherEntry.Delete(_detailsENVP);
                                            }
                                        }
                                    }

                                    // Each detail row is handled by its RowState text: "0" rows
                                    // are updated, "1" rows are created, and rows with any other
                                    // value are not written. For example, rows flagged 0, 1, 0
                                    // produce update, create, update, and status ends with the
                                    // second update's result.
                                    for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count; i++)
                                    {
                                        string rowChecker = _dsData.Tables["GL_VCHRDETAIL"].Rows[i]["RowState"].ToString();
                                        if (rowChecker == "0")
                                        {
                                            // An updated row sets Vchrno from its own voucher
                                            // number, while a created row below uses the typed
                                            // number, so after the loop Vchrno is whatever the
                                            // last handled row set.
                                            this.ViewState["Vchrno"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_VCHR_NO"].ToString();
                                            setValueDetails(_detailsENVP, _dsData.Tables["GL_VCHRDETAIL"], i, "e");
                                            _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                            status = _voucherEntry.UpdateVchrDetail(_detailsENVP);
                                        }
                                        else if (rowChecker == "1")
                                        {
                                            // A new row gets a fresh envelope and entry object
                                            // with status reset to 0, so nothing set on
                                            // _detailsENVP for an earlier row travels with the
                                            // create.
                                            _envelop = new Envelope();
                                            _vouchDetails = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                                            _voucherEntry = new GLSetup.VoucherEntry();
                                            _detailsENVP = new Envelope();
                                            status = 0;

                                            this.ViewState["Vchrno"] = this.txtVchrNo.Text;
                                            setValueDetails(_detailsENVP, _dsData.Tables["GL_VCHRDETAIL"], i, "en");
                                            _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                            status = _voucherEntry.CreateVoucher(_detailsENVP);
                                        }
                                    }

                                    // Attachments are synced only when
                                    // ViewState["ShowAttachement"] is "1". Removed attachment rows
                                    // are kept in a table named _tblDelete, which is separate from
                                    // the tblDelete used for detail lines.
                                    if (this.ViewState["ShowAttachement"].ToString() == "1")
                                    {
                                        int results = 0;
                                        // As with detail lines, only _tblDelete rows whose
                                        // RowState is "0" are sent to Delete_Doc.
                                        if (_dsData.Tables.Contains("_tblDelete") && _dsData.Tables["_tblDelete"].Rows.Count > 0)
                                        {
                                            DataTable _tblVRD = iSherpDbContext.GetSchemaObject("GL_VCHRREFDOC");
                                            for (int i = 0; i < _dsData.Tables["_tblDelete"].Rows.Count; i++)
                                            {
                                                if (_dsData.Tables["_tblDelete"].Rows[i]["RowState"].ToString() == "0")
                                                {
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_CO_CODE = _dsData.Tables["_tblDelete"].Rows[i]["VRD_CO_CODE"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_VCHR_TYPE = _dsData.Tables["_tblDelete"].Rows[i]["VRD_VCHR_TYPE"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_YEAR = _dsData.Tables["_tblDelete"].Rows[i]["VRD_YEAR"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_PER = Convert.ToDecimal(_dsData.Tables["_tblDelete"].Rows[i]["VRD_PER"]);
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_VCHRNO = _dsData.Tables["_tblDelete"].Rows[i]["VRD_VCHRNO"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_SER_NO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["_tblDelete"].Rows[i]["VRD_SER_NO"].ToString()));
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_DOCNAME = _dsData.Tables["_tblDelete"].Rows[i]["VRD_DOCNAME"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_FILENAME = _dsData.Tables["_tblDelete"].Rows[i]["VRD_FILENAME"].ToString();

                                                    _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRREFDOC);
                                                    int findResult = _voucherEntry.Delete_Doc(_detailsENVP);
                                                }
                                            }
                                        }

                                        // Unlike the detail loop, any RowState other than "0"
                                        // creates a document row, so a row with any other value is
                                        // inserted rather than skipped.
                                        for (int i = 0; i < _dsData.Tables["GL_VCHRREFDOC"].Rows.Count; i++)
                                        {
                                            string rowChecker = _dsData.Tables["GL_VCHRREFDOC"].Rows[i]["RowState"].ToString();
                                            if (rowChecker == "0")
                                            {
                                                // Updated attachment rows are keyed to the current
                                                // company, voucher type, year and period and to the
                                                // stored Vchrno, not to the key values held in the
                                                // row.
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_CO_CODE = UXUtilities.CompanyCode;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_VCHR_TYPE = this.Txt_VouchType.Text;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_YEAR = UXUtilities.Curr_Year;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_PER = UXUtilities.Curr_Per;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_VCHRNO = UXUtilities.Conversion_DecimaltoString(this.ViewState["Vchrno"].ToString());
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_SER_NO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_VCHRREFDOC"].DefaultView[i]["VRD_SER_NO"].ToString()));
                                                // The document name is read from the text box in the
                                                // first cell of GridView1 row i, so GridView1 must
                                                // list the rows in the same order and number as this
                                                // table. A shorter GridView1 makes this index throw,
                                                // and the general handler below then redirects.
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_DOCNAME = ((Telerik.Web.UI.RadInputControl)((Telerik.Web.UI.RadTextBox)(GridView1.Rows[i].Cells[0].Controls[1]))).Text;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_FILENAME = _dsData.Tables["GL_VCHRREFDOC"].DefaultView[i]["VRD_FILENAME"].ToString();

                                                _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRREFDOC);
                                                results = _voucherEntry.Update(_detailsENVP);
                                            }
                                            else
                                            {
                                                int VRD_SER_NO = Convert.ToInt32(_dsData.Tables["GL_VCHRREFDOC"].Compute("max([VRD_SER_NO])", string.Empty));
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_CO_CODE = UXUtilities.CompanyCode;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_VCHR_TYPE = this.Txt_VouchType.Text;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_YEAR = UXUtilities.Curr_Year;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_PER = UXUtilities.Curr_Per;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_VCHRNO = this.ViewState["Vchrno"].ToString();
                                                // A created attachment row keeps the serial number
                                                // already stored in its VRD_SER_NO column.
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_SER_NO = Convert.ToDecimal(_dsData.Tables["GL_VCHRREFDOC"].DefaultView[i]["VRD_SER_NO"].ToString());
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_DOCNAME = ((Telerik.Web.UI.RadInputControl)((Telerik.Web.UI.RadTextBox)(GridView1.Rows[i].Cells[0].Controls[1]))).Text;
                                                iSherpDbContext.GL_VCHRREFDOC.VRD_FILENAME = _dsData.Tables["GL_VCHRREFDOC"].DefaultView[i]["VRD_FILENAME"].ToString();

                                                _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRREFDOC);
                                                results = _voucherEntry.CreateDoc(_detailsENVP);
                                            }
                                        }

                                    }

                                    if (status > 0)
                                    {
                                        // Response.Redirect ends the request by raising
                                        // ThreadAbortException, so clearViewStates after it does
                                        // not run. The catch below passes this abort on so that it
                                        // does not fall into the general handler.
                                        Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "&voucherno=" + this.ViewState["Vchrno"].ToString() + "");
                                         clearViewStates();
                                    }
                                    else
                                    {
                                        Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "&voucherno=" + this.ViewState["Vchrno"].ToString() + "");
                                         clearViewStates();
                                    }
                                }
                                catch (System.Threading.ThreadAbortException TAE) { throw; }
                                catch (Exception ex)
                                {
                                    
                                  // Any other error sends the user to the list without a voucher
                                  // number. This path still passes istrue 1, whereas the other two
                                  // save paths pass 3 on error.
                                  Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
                                }
                            }
                            else if (this.ViewState["PCase"].ToString() == "R")
                            {
                                // The "R" path rewrites the master with updateVchrMaster and then
                                // creates every detail line in the table's default view with mode
                                // "n". It has no update or delete step for existing lines.
                                int Status = 0;
                                try
                                {
                                    DataTable _vchrMaster = iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                                    iSherp_Core.GL.IDBVoucherEntry _v2Master = new GLSetup.VoucherEntry();
                                    IEnvelope _v3Envp = new Envelope();

                                    setValuesMaster(_v3Envp);
                                    _v3Envp.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                                    Status = _v2Master.updateVchrMaster(_v3Envp);

                                    _envelop = new Envelope();
                                    _vouchDetails = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                                    _voucherEntry = new GLSetup.VoucherEntry();
                                    _detailsENVP = new Envelope();
                                    status = 0;
                                    // Detail lines are written only when the master update
                                    // returned exactly 1; any other value ends the handler with no
                                    // alert and no redirect.
                                    if (Status == 1)
                                    {


                                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                                        {

                                            setValueDetails(_detailsENVP, _dsData.Tables["GL_VCHRDETAIL"], i, "n");
                                            _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                            // The loop stops at the first line that fails, so
                                            // the redirect happens only when every line was written.
                                            Status = _voucherEntry.CreateVoucher(_detailsENVP);
                                            if (Status != 1)
                                                break;
                                        }

                                        // When the default view holds no detail lines, Status
                                        // keeps the master update's 1 and the page still
                                        // redirects.
                                        if (Status > 0)
                                        {
                                            // The voucher number in this redirect comes from the
                                            // query string rather than from ViewState["Vchrno"].
                                            Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "&voucherno=" + Request.QueryString["Vchrno"] + "");
                                             clearViewStates();
                                        }
                                    }



                                }
                                catch (System.Threading.ThreadAbortException TAE) { throw; }
                                catch (Exception ex)
                                {
                                    Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
                                }

                            }
                            else if (this.ViewState["PCase"].ToString() == "N")
                            {
                                try
                                {
                                    // With autono equal to "0", an empty result from
                                    // CreateVoucherNumber is reported as a duplicate number and
                                    // stops the save; otherwise the typed text becomes Vchrno. Any
                                    // other autono value, including null from a missing key, takes
                                    // the returned string itself as the voucher number.
                                    autono = (string)this.ViewState["autono"];
                                    if (autono == "0")
                                    {
                                        string autoGenrvm = CreateVoucherNumber();
                                        if (autoGenrvm == "")
                                        {
                                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                                            return;
                                        }
                                        this.ViewState["Vchrno"] = this.txtVchrNo.Text;
                                    }
                                    else
                                    {
                                        this.ViewState["Vchrno"] = CreateVoucherNumber();
                                    }
                                    DataTable _vchrMaster = iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                                    iSherp_Core.GL.IDBVoucherEntry _v1Master = new GLSetup.VoucherEntry();
                                    IEnvelope _v1Envp = new Envelope();

                                    setValuesMaster(_v1Envp);
                                    // Create must return exactly 1 for the detail lines to be
                                    // written; a failing master leaves the page with no alert and
                                    // no redirect.
                                    status = _v1Master.Create(_v1Envp);

                                    _envelop = new Envelope();
                                    _vouchDetails = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                                    _voucherEntry = new GLSetup.VoucherEntry();
                                    _detailsENVP = new Envelope();
                                    if (status == 1)
                                    {
                                        // Each line in the default view is created in turn with
                                        // mode "n", and the loop stops at the first result other
                                        // than 1, leaving that value in status.
                                        for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                                        {
                                            setValueDetails(_detailsENVP, _dsData.Tables["GL_VCHRDETAIL"], i, "n");
                                            status = _voucherEntry.CreateVoucher(_detailsENVP);
                                            if (status != 1)
                                                break;
                                        }

                                        if (status == 1)
                                        {
                                            if (this.ViewState["ShowAttachement"].ToString() == "1")
                                            {
                                                // Serial numbers for new attachments are counted
                                                // from 1 in table order, so three rows get 1, 2 and
                                                // 3 whatever VRD_SER_NO they held.
                                                int yy = 1;
                                                DataTable _tblVRD = iSherpDbContext.GetSchemaObject("GL_VCHRREFDOC");
                                                for (int i = 0; i < _dsData.Tables["GL_VCHRREFDOC"].Rows.Count; i++)
                                                {
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_CO_CODE = UXUtilities.CompanyCode;
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_VCHR_TYPE = this.Txt_VouchType.Text;
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_YEAR = UXUtilities.Curr_Year;
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_PER = UXUtilities.Curr_Per;
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_VCHRNO = this.ViewState["Vchrno"].ToString();
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_SER_NO = Convert.ToDecimal(yy);
                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_DOCNAME = ((Telerik.Web.UI.RadInputControl)((Telerik.Web.UI.RadTextBox)(GridView1.Rows[i].Cells[0].Controls[1]))).Text;



                                                    iSherpDbContext.GL_VCHRREFDOC.VRD_FILENAME = _dsData.Tables["GL_VCHRREFDOC"].DefaultView[i]["VRD_FILENAME"].ToString();
                                                    _detailsENVP.SetMaster(iSherpDbContext.GL_VCHRREFDOC);
                                                    // Each CreateDoc overwrites status, so only the last
                                                    // document's result decides the redirect below. With
                                                    // no attachment rows, status keeps the detail loop's
                                                    // 1 and the redirect still happens.
                                                    status = _voucherEntry.CreateDoc(_detailsENVP);
                                                    yy++;
                                                }

                                                if (status == 1)
                                                {
                                                    Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "&voucherno=" + this.ViewState["Vchrno"].ToString() + "");
                                                     clearViewStates();
                                                }
                                            }
                                            else
                                            {
                                                Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 1 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "&voucherno=" + this.ViewState["Vchrno"].ToString() + "");
                                                 clearViewStates();
                                            }
                                        }
                                    }
                                   
                                }
                                catch (System.Threading.ThreadAbortException TAE) { throw; }
                                catch (Exception ex)
                                {
                                    Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
                                }
                            }
                            else
                            {
                                // Any PCase value other than the three handled above, including an
                                // empty string, only shows a generic alert; a missing key throws
                                // on ToString instead.
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error!');</script>", false);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only reveals the detail section; no data is cleared or loaded.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            DetailSection.Visible = true;
        }
        /// <summary>
        /// Leaves the page for the voucher list with istrue 4. Because Redirect ends the request,
        /// the field and ViewState resets below do not run during this click.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 4 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
            ClearFields();
            this.ViewState["Action"] = -1;
            this.ViewState["PCase"] = null;
            this.ViewState["PTitle"] = null;
            this.ViewState["PVchrno"] = null;
            this.ViewState["PCase"] = null;
            this.ViewState["PVchrType"] = null;
            this.ViewState["UpdateAction"] = null;
            clearViewStates();
        }
        

        /// <summary>
        /// Edit clicks are wired to this handler, but it does nothing.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region methods
     
        /// <summary>
        /// Fills a Telerik grid one page at a time. It reads the current filter text of the code
        /// and description columns named by the two field arguments, takes the grid's page index
        /// and page size, and asks _bls for that page. The envelope's master is the DataSet, and
        /// its detail must be a boxed int total, or the cast throws. That total becomes
        /// VirtualItemCount, so 95 rows with a page size of 10 give a 10-page pager. DataSource is
        /// set here, but DataBind is not called.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            IEnvelope _bla = new Envelope();
            RadGrid _grid = GridID;
            string _codeFld = FilterColumnCode;
            string _descriFld = FilterColumnDescri;
            string _codeValue = _grid.MasterTableView.Columns.FindByUniqueName(_codeFld).CurrentFilterValue;
            string _descriValue = _grid.MasterTableView.Columns.FindByUniqueName(_descriFld).CurrentFilterValue;
            int pageIndex = _grid.CurrentPageIndex;
            int pageSize = _grid.PageSize;
            _bla = _bls.GridPopulationResult(pageIndex, pageSize, _codeValue, _descriValue);
            DataSet datasourceResult = (DataSet)_bla.GetMaster();
            int virtualCount = (int)_bla.GetDetail();
            _grid.VirtualItemCount = virtualCount;
            _grid.AllowPaging = true;
            _grid.AllowCustomPaging = true;
            _grid.DataSource = datasourceResult;
        }
        #endregion

        /// <summary>
        /// Handles commands from the glVchDetail grid: "AddNew" appends an empty row through
        /// addEmptyRow, and "Delete" removes one line from the stored data set and rebinds.
        /// ENABLE_DISABLE_CR_DR runs after every command, including names not handled here.
        /// </summary>
        protected void glVchDetail_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            
            if (e.CommandName == "AddNew")
            {
                string retVal = "";

                decimal totalBaseAmount = 0;
                decimal totalTransAmount = 0;

                addEmptyRow();

            }
            else if (e.CommandName == "Delete")

            {


                // The working data set is reloaded from ViewState["CurrentFormDataStore"], so the
                // delete acts on the data kept with the page rather than on the rendered cells.
                _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];

                // The last remaining row cannot be deleted; when only one row is left, the user
                // gets an alert instead.
                if (glVchDetail.Rows.Count > 1)
                {

                    // The command argument is taken as the row's index within the grid's current
                    // rows.
                    int rIndex = Convert.ToInt32(e.CommandArgument);
                    GridViewRow row = glVchDetail.Rows[rIndex];

                    // The transaction number that picks the line to delete is read from the label
                    // at Controls[1] of cell 41. That index must keep pointing at the same column,
                    // or a different value is matched.
                    string acc_sub_no = ((Label)glVchDetail.Rows[rIndex].Cells[41].Controls[1]).Text.ToString();
                    string vch_no = ((Label)glVchDetail.Rows[rIndex].Cells[42].Controls[1]).Text.ToString();

                    acc_sub_no = ((Label)row.Cells[41].Controls[1]).Text.ToString();
                    vch_no = ((Label)row.Cells[42].Controls[1]).Text.ToString();

                    // Clearing the filter and then filtering by transaction number leaves only
                    // matching lines in the view. Only the first match is deleted, so when lines
                    // share a transaction number, one of them goes per click.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + acc_sub_no + "'";

                    if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                    {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0].Delete();
                    }

                    // AcceptChanges removes the deleted row from the table for good, so no row in
                    // Deleted state is left in _dsData.
                    _dsData.AcceptChanges();
                    glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                    grid_row_count = 0;

                    glVchDetail.DataBind();


                }

                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }
            }
            ENABLE_DISABLE_CR_DR();
        }
    }
}
