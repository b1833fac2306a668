/*
 * Code-behind for a cheque payment page, holding business-layer objects plus company, year,
 * period, site and active-month values read from UXUtilities, and handling clicks on the cheque
 * entry grid's add, delete and copy buttons. GetListSelectedRow turns the selected rows of the
 * payment list grid into a one-table DataSet of string columns. The add, delete and copy handlers
 * first clear the message labels and icons, then act on gv_Cheque through helpers that take the
 * shared index member. Copying reads the selected row with GetSelectedRow and appends a duplicate
 * to the DataTable kept in ViewState under "CurrentTable". Except for the add handler, each method
 * catches exceptions, logs them and shows their text in lblMessage with the error icon.
 */
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.ErrorLog;
using syveVia_Reports;
using System;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using iSherp_Core.GL;
using GLSetup;
using GLSetup.Processes;
using iSherp_Core.GL.Processes;
using System.Data;
using System.Web.UI;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core.Merchandizing;
using System.Transactions;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {

        private int[] levelWidth1 = new int[31];
        private int[] levelWidth2 = new int[31];

        /// <summary>
        /// Business objects created as field initializers, so each new page instance, and so each
        /// request, gets fresh ones.
        /// </summary>
        IBLVoucher vchr_BL = new Voucher_BL();
        IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IEnvelope _Envelope = new Envelope();
        IBLChequePaymentOthers vchr = new ChequePaymentOthers();
        IBLBankAccounts bnk = new BankAccounts_BL();



        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        IBLPeriodWise _bpw = new BLForeignCurrRatePeriodWise();
        IBLDateWise _bdw = new BLForeignCurrRateDateWise();
        IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        IBLCostOfCenters _bl2 = new GLSetup.CostCenters();
        IBLVoucher _getvch = new Voucher_BL();
        private iSherp_Core.GL.IBLForeignCurrencyType Currencies = new GLSetup.ForeginCurrencyType();
        IBLReplace_Activity_Accounts _RAA = new Replace_Acitivty_Account_BL();
        /// <summary>
        /// Read once when the page instance is built, so they hold the UXUtilities values as they
        /// stood at the start of the request; later changes in the same request are not picked up
        /// here.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;

        int period = UXUtilities.Curr_Per;

        string site = UXUtilities.SiteCode;
        DateTime activeStartDate = UXUtilities.ActiveMonthStartDate;
        DateTime activeEndDate = UXUtilities.ActiveMonthEndDate;
        DataSet _dsGetRecords = new DataSet();

        int TransNo = 1;
        int NewTransNo = 1;
        decimal stsp_transno = 0;
        decimal newstsp_transno = 0;

        decimal stsp_saltaxrate = 0;
        
        string User = UXUtilities.User_ID;

        UserControls.CheckLists.ChartOfAccountCheckList uc = null;
        UserControls.CheckLists.SubLedgerCheckList uc1 = null;
        UserControls.CheckLists.CostOfCenterCheckList uc2 = null;
        UserControls.CheckLists.AnayalistCheckList uc3 = null;
        UserControls.CheckLists.COA_BankCheckList uc4 = null;



        #region Other Functions

        /// <summary>
        /// Copies each selected item of gv_lstPayment into a new row of a single DataTable and
        /// returns it inside a DataSet. The table is attached to the DataSet only when the first
        /// row is added, so with nothing selected the result holds zero tables rather than an empty
        /// table, and callers must check Tables.Count before reading Tables[0]. On an exception the
        /// error is logged and shown, and whatever had been built so far is returned.
        /// </summary>
        public DataSet GetListSelectedRow()
        {
            DataSet _DS = new DataSet();
            DataTable dtbl = new DataTable();
            DataRow row = null;
            try
            {
                #region DataColumns
                // All 22 columns are typed string, so amounts such as CHQ_TOTAL_COST and dates
                // such as CHQ_DT come back as their ToString text, not as numbers or DateTime
                // values.
                dtbl.Columns.Add(new DataColumn("RowNumber", typeof(string)));

                dtbl.Columns.Add(new DataColumn("CHQ_NO", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_DT", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_GL_BANK_CODE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_PAID_TO", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_VHCR_PER", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_VCHR_TYPE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_VCHR_NO", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_TOTAL_COST", typeof(string)));
                dtbl.Columns.Add(new DataColumn("VM_PST_TAG", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_WHT_TYPE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CA_TITLE1", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_BANKCHEQUENO", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_CURR_CODE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_SITECODE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_TRANSFERTAG", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_TYPE", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CHQ_STATUS", typeof(string)));
                dtbl.Columns.Add(new DataColumn("CMP_RIGHTS", typeof(string)));
                dtbl.Columns.Add(new DataColumn("VM_VERIFIED", typeof(string)));
                dtbl.Columns.Add(new DataColumn("ACTUAL_VM_VERIFIED", typeof(string)));

                #endregion
                // One output row is produced per selected item, so a multi-row selection yields
                // several rows in the same table.
                foreach (GridDataItem item in gv_lstPayment.SelectedItems)
                {

                    // ToString is called directly on each data key value: a DBNull value becomes
                    // an empty string, but a null value throws here and is reported by the catch
                    // below. Each name read must be one of the grid's data keys.
                    string sRowNumber = (item.GetDataKeyValue("RowNumber")).ToString();

                    string _CHQ_NO = (item.GetDataKeyValue("CHQ_NO")).ToString();
                    string _CHQ_DT = (item.GetDataKeyValue("CHQ_DT")).ToString();
                    string _CHQ_GL_BANK_CODE = (item.GetDataKeyValue("CHQ_GL_BANK_CODE")).ToString();
                    string _CHQ_PAID_TO = (item.GetDataKeyValue("CHQ_PAID_TO")).ToString();
                    string _CHQ_VHCR_PER = (item.GetDataKeyValue("CHQ_VHCR_PER")).ToString();
                    string _CHQ_VCHR_TYPE = (item.GetDataKeyValue("CHQ_VCHR_TYPE")).ToString();
                    string _CHQ_VCHR_NO = (item.GetDataKeyValue("CHQ_VCHR_NO")).ToString();
                    string _CA_TITLE = (item.GetDataKeyValue("CA_TITLE")).ToString();
                    string _CHQ_TOTAL_COST = (item.GetDataKeyValue("CHQ_TOTAL_COST")).ToString();
                    string _VM_PST_TAG = (item.GetDataKeyValue("VM_PST_TAG")).ToString();
                    string _CHQ_WHT_TYPE = (item.GetDataKeyValue("CHQ_WHT_TYPE")).ToString();
                    string _CA_TITLE1 = (item.GetDataKeyValue("CA_TITLE1")).ToString();
                    string _CHQ_BANKCHEQUENO = (item.GetDataKeyValue("CHQ_BANKCHEQUENO")).ToString();
                    string _CHQ_CURR_CODE = (item.GetDataKeyValue("CHQ_CURR_CODE")).ToString();
                    string _CHQ_SITECODE = (item.GetDataKeyValue("CHQ_SITECODE")).ToString();
                    string _CHQ_TRANSFERTAG = (item.GetDataKeyValue("CHQ_TRANSFERTAG")).ToString();
                    string _CHQ_TYPE = (item.GetDataKeyValue("CHQ_TYPE")).ToString();
                    string _CHQ_STATUS = (item.GetDataKeyValue("CHQ_STATUS")).ToString();
                    string _CMP_RIGHTS = (item.GetDataKeyValue("CMP_RIGHTS")).ToString();
                    string _VM_VERIFIED = (item.GetDataKeyValue("VM_VERIFIED")).ToString();
                    string _ACTUAL_VM_VERIFIED = (item.GetDataKeyValue("ACTUAL_VM_VERIFIED")).ToString();

                    row = dtbl.NewRow();


                    // Values are assigned by column name, so the order of these assignments need
                    // not match the column order above.
                    row["RowNumber"] = sRowNumber;
                    row["CA_TITLE1"] = _CA_TITLE1;
                    row["CHQ_BANKCHEQUENO"] = _CHQ_BANKCHEQUENO;
                    row["CHQ_NO"] = _CHQ_NO;
                    row["CHQ_DT"] = _CHQ_DT;
                    row["CHQ_PAID_TO"] = _CHQ_PAID_TO;
                    row["CHQ_GL_BANK_CODE"] = _CHQ_GL_BANK_CODE;
                    row["CHQ_VHCR_PER"] = _CHQ_VHCR_PER;
                    row["CHQ_VCHR_TYPE"] = _CHQ_VCHR_TYPE;
                    row["CHQ_VCHR_NO"] = _CHQ_VCHR_NO;
                    row["CA_TITLE"] = _CA_TITLE;
                    row["CHQ_TOTAL_COST"] = _CHQ_TOTAL_COST;
                    row["CHQ_STATUS"] = _CHQ_STATUS;
                    row["CHQ_SITECODE"] = _CHQ_SITECODE;
                    row["VM_PST_TAG"] = _VM_PST_TAG;
                    row["CHQ_WHT_TYPE"] = _CHQ_WHT_TYPE;
                    row["CHQ_CURR_CODE"] = _CHQ_CURR_CODE;
                    row["CHQ_TRANSFERTAG"] = _CHQ_TRANSFERTAG;
                    row["CHQ_TYPE"] = _CHQ_TYPE;
                    row["CMP_RIGHTS"] = _CMP_RIGHTS;
                    row["VM_VERIFIED"] = _VM_VERIFIED;
                    row["ACTUAL_VM_VERIFIED"] = _ACTUAL_VM_VERIFIED;

                    dtbl.Rows.Add(row);
                    // Only the first pass finds dtbl without a DataSet; adding it again would
                    // throw, because a DataTable can belong to only one DataSet.
                    if (dtbl.DataSet == null)
                        _DS.Tables.Add(dtbl);
                }
            }
            catch (Exception exp)
            {
                // This reporting block recurs across the file: log the exception, write its
                // message into lblMessage as an error, show the error icon and hide the success
                // icon.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return _DS;
        }
        #endregion



        #region Navigational Events

        /// <summary>
        /// Clears both labels and both icons, then hands off to AddNewRowToGridCheque with the
        /// index member. This handler has no try/catch, so an exception from the helper propagates
        /// out of the handler instead of being shown in lblMessage.
        /// </summary>
        protected void TopAddNewCheque_Click(object sender, EventArgs e)
        {
            lblMessage.Text = string.Empty;
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            AddNewRowToGridCheque(index);
            return;
        }

        /// <summary>
        /// Fetches the selected cheque row with GetSelectedRow(index) and calls DeleteRow only when
        /// the result has a table with at least one row. A null result shows "Record Deleted
        /// Unsuccessful", a DataSet with no tables shows "No Row Selected", and a table with zero
        /// rows returns without any message.
        /// </summary>
        protected void TopDeleteCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                DataSet _dsSelectedRow = new DataSet();
                _dsSelectedRow = GetSelectedRow(index);

                if (_dsSelectedRow != null)
                {

                    if (_dsSelectedRow.Tables.Count > 0)
                    {
                        if (_dsSelectedRow.Tables[0].Rows.Count > 0)
                        {

                            // DeleteRow receives the whole DataSet together with index, not a
                            // single extracted row.
                            DeleteRow(_dsSelectedRow, index);

                        }
                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "No Row Selected";
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "Record Deleted Unsuccessful";
                }
                return;

            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Duplicates the selected cheque row through CopyNewRowToGridCheque. Only an existing
        /// table with zero rows gives "No Row Selected"; a null result or a DataSet without tables
        /// throws when Tables[0] is read and is reported through the catch block instead.
        /// </summary>
        protected void TopCopyCheque_Click(object sender, EventArgs e)
        {

            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                DataSet _dsSelectedRow = GetSelectedRow(index);
                if (_dsSelectedRow.Tables[0].Rows.Count > 0)
                {
                    CopyNewRowToGridCheque(_dsSelectedRow);
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Row Selected";
                }
            }
            catch (Exception exp)
            {
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

            return;
        }

        /// <summary>
        /// Appends a duplicate of the first row of _dsSelectedRow to the cheque grid's DataTable
        /// held in ViewState under "CurrentTable", stores the table back and rebinds gv_Cheque.
        /// Only Rows[0] is copied, so any further selected rows are ignored. The DataTable must
        /// already be in ViewState, and both it and the selected table must contain every column
        /// named below.
        /// </summary>
        private void CopyNewRowToGridCheque(DataSet _dsSelectedRow)
        {

            try
            {

                lblMessage.Text = string.Empty;
                imgerror.Visible = false;

                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                DataRow drCurrentRow = null;
                // A copy row is built only when the grid table already has at least one row.
                if (dtCurrentTable.Rows.Count > 0)
                {
                    // The new row number is the current count plus one: with 3 rows in the table
                    // the copy gets lblRowNumber 4, whatever numbers the existing rows carry.
                    int sRowNumber = dtCurrentTable.Rows.Count;
                    drCurrentRow = dtCurrentTable.NewRow();
                    drCurrentRow["lblRowNumber"] = sRowNumber + 1;
                    // Each value is copied as its ToString text, so DEBIT and CREDIT pass through
                    // as strings and the target column types decide how they are stored. A column
                    // name missing from the selected table makes the indexer throw
                    // ArgumentException.
                    drCurrentRow["CA_ACC_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                    drCurrentRow["CA_TITLE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_TITLE"].ToString();
                    drCurrentRow["NARRATION"] = _dsSelectedRow.Tables[0].Rows[0]["NARRATION"].ToString();
                    drCurrentRow["DEBIT"] = _dsSelectedRow.Tables[0].Rows[0]["DEBIT"].ToString();
                    drCurrentRow["CREDIT"] = _dsSelectedRow.Tables[0].Rows[0]["CREDIT"].ToString();
                    drCurrentRow["SUB_LEDGER"] = _dsSelectedRow.Tables[0].Rows[0]["SUB_LEDGER"].ToString();
                    drCurrentRow["DESC"] = _dsSelectedRow.Tables[0].Rows[0]["DESC"].ToString();
                    drCurrentRow["CC_COSTCNTR_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString();
                    drCurrentRow["CC_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["CC_DESC"].ToString();
                    drCurrentRow["BGT_ANALYSIS"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_ANALYSIS"].ToString();
                    drCurrentRow["BGT_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_DESC"].ToString();
                    // MODE is set to "0" for the copy rather than taken from the source row.
                    drCurrentRow["MODE"] = "0";
                }



                //add new row to DataTable
                dtCurrentTable.Rows.Add(drCurrentRow);
                //Store the current data to ViewState for future reference
                ViewState["CurrentTable"] = dtCurrentTable;

                // Rebinding from the updated table redraws gv_Cheque with the copied row at the
                // end, since Rows.Add appends.
                gv_Cheque.DataSource = dtCurrentTable;
                gv_Cheque.DataBind();
            }
            catch (Exception exp)
            {
                // A failure at any step, including the rebind, is logged and shown here; the
                // ViewState table may already hold the new row if the failure came after it was
                // stored.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

        }

        #endregion

    }
}
