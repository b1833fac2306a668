/*
 * Holds the cash payment page's business-layer objects and its working context as fields, builds a
 * string-typed table for the AP2 grid, and handles the cheque tab's add, delete and copy toolbar
 * buttons. The company, year, period, site, user and active-month dates are read from UXUtilities
 * once, when each page instance is created. The cheque handlers first clear lblMessage, lblError
 * and imgerror, then pass the index value to the row helpers. Copying reads the first selected row
 * and appends a duplicate to the table kept in ViewState["CurrentTable"], which is then rebound to
 * gv_Cash. The delete, copy and grid-building methods catch any exception, log it through
 * ErrorLogger and show its message in red in lblError.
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
using Telerik.Web.UI;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using GLDataLayer;
using System.Data.SqlClient;
using iSherp_Core.GL.Processes;
using iSherp_Core.AP;
using iSherp_Core;
using System.Data.OracleClient;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        #region GL Voucher
        /// <summary>
        /// Each business-layer field gets its own object when the page instance is built. Some
        /// classes appear twice under different names, such as Voucher_BL in vchr_BL and _getvch,
        /// and the two fields do not share an object.
        /// </summary>
        iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        iSherp_Core.GL.IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

        private iSherp_Core.IEnvelope _Envelope = new Envelope();
        /// <summary>
        /// All these strings start as "" rather than null, so code that reads one before it is
        /// assigned sees an empty string.
        /// </summary>
        string acc_code = "", custsup = "", stsprate = "", staxstsp = "", csttaxregistraion = "", cstwhttype = "", cstlnkcode = "", bnkaccode = "", suptype = "", cshbnk_accode = "", cashaccode = "", cashtype = "";
        iSherp_Core.GL.IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        iSherp_Core.GL.IBLBankAccounts bnk = new GLSetup.BankAccounts_BL();
        iSherp_Core.GL.IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        iSherp_Core.GL.IBLPeriodWise _bpw = new GLSetup.BLForeignCurrRatePeriodWise();
        iSherp_Core.GL.IBLDateWise _bdw = new GLSetup.BLForeignCurrRateDateWise();
        iSherp_Core.GL.IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        iSherp_Core.GL.IBLCostOfCenters _bl2 = new GLSetup.CostCenters();
        iSherp_Core.GL.IBLVoucher _getvch = new GLSetup.Voucher_BL();
        iSherp_Core.AP.IBLCashPayment _blCP = new GLSetup.AP.CashPayment_BL();
        iSherp_Core.GL.Processes.IBLReplace_Activity_Accounts _RAA = new GLSetup.Processes.Replace_Acitivty_Account_BL();
        iSherp_Core.GL.IBLBills bil = new GLSetup.Bills_BL();
        iSherp_Core.AP.IBLCashPayment _cp = new GLSetup.AP.CashPayment_BL();
        /// <summary>
        /// These context values are copied from UXUtilities when the page instance is constructed.
        /// A change to UXUtilities later in the same request is not seen here.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
        /// <summary>
        /// Cash holds "1" and Bank holds "0" as strings, so any test against them must compare
        /// strings, not numbers.
        /// </summary>
        string Cash = "1", Bank = "0";


        int grid_row_count = 0;
        /// <summary>
        /// The active month's start and end are captured when the page instance is built, in the
        /// same way as the context fields above.
        /// </summary>
        DateTime activeStartDate = UXUtilities.ActiveMonthStartDate;
        DateTime activeEndDate = UXUtilities.ActiveMonthEndDate;
        DataSet _dsGetRecords = new DataSet();

        /// <summary>
        /// Both arrays have 31 slots, indexed 0 to 30, and every slot starts at zero.
        /// </summary>
        private int[] levelWidth1 = new int[31];
        private int[] levelWidth2 = new int[31];


        /// <summary>
        /// TransNo and NewTransNo both start at 1 on every new page instance.
        /// </summary>
        int TransNo = 1, NewTransNo = 1;
        string User = UXUtilities.User_ID;
        #endregion
        #region User Controls
        /// <summary>
        /// The check-list user controls start as null and must be assigned before any member is
        /// used.
        /// </summary>
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc = null;
        private alroRex.UserControls.CheckLists.SubLedgerCheckList uc1 = null;
        private alroRex.UserControls.CheckLists.CostOfCenterCheckList uc2 = null;
        private alroRex.UserControls.CheckLists.AnayalistCheckList uc3 = null;
        private alroRex.UserControls.CheckLists.BankCheckList uc4 = null;
        #endregion

        /// <summary>
        /// Builds a table with 16 string columns: a 1-based RowSS counter plus 15 columns copied by
        /// name from the source rows, with each value turned into text by ToString. The table is
        /// assigned to gv_AP2.DataSource, but DataBind is not called here.
        /// </summary>
        protected void BindAP2Grid()
        {

            try
            {

                // The amount columns are typed as string too, so they hold the text form of the
                // source values, not numbers.
                DataTable dtblST = new DataTable();
                dtblST.Columns.Add(new DataColumn("RowSS", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_CO_CODE", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_SITE_CODE", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_YEAR", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_PERIOD", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_NO", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_TRANSNO", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_PRD_CODE", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_UNIT_CODE", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_NET_AMT", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_WHT_TYPE", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_TAXABLE_AMT", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));
                dtblST.Columns.Add(new DataColumn("KNOCKOFF", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_PYBL", typeof(string)));
                dtblST.Columns.Add(new DataColumn("BD_SALES_TAX_PYBLE", typeof(string)));
                DataSet dsApTransaction = new DataSet();

                int l = 0;
                DataRow myNewRow = null;
                foreach (System.Data.DataRow dtrw in dsApTransaction.Tables[0].Select())
                {
                    myNewRow = dtblST.NewRow();
                    // RowSS numbers the copied rows from 1, so the third row read gets "3".
                    myNewRow["RowSS"] = (l + 1).ToString();
                    myNewRow["BD_CO_CODE"] = dtrw["BD_CO_CODE"].ToString();
                    myNewRow["BD_SITE_CODE"] = dtrw["BD_SITE_CODE"].ToString();
                    myNewRow["BD_YEAR"] = dtrw["BD_YEAR"].ToString();
                    myNewRow["BD_PERIOD"] = dtrw["BD_PERIOD"].ToString();
                    myNewRow["BD_NO"] = dtrw["BD_NO"].ToString();
                    myNewRow["BD_TRANSNO"] = dtrw["BD_TRANSNO"].ToString();
                    myNewRow["BD_PRD_CODE"] = dtrw["BD_PRD_CODE"].ToString();
                    myNewRow["BD_UNIT_CODE"] = dtrw["BD_UNIT_CODE"].ToString();
                    myNewRow["BD_NET_AMT"] = dtrw["BD_NET_AMT"].ToString();
                    myNewRow["BD_WHT_TYPE"] = dtrw["BD_WHT_TYPE"].ToString();
                    myNewRow["BD_TAXABLE_AMT"] = dtrw["BD_TAXABLE_AMT"].ToString();
                    myNewRow["BD_GROSS_AMT"] = dtrw["BD_GROSS_AMT"].ToString();
                    myNewRow["KNOCKOFF"] = dtrw["KNOCKOFF"].ToString();
                    myNewRow["BD_EXCLSIV_TXAMT_PYBL"] = dtrw["BD_EXCLSIV_TXAMT_PYBL"].ToString();
                    myNewRow["BD_SALES_TAX_PYBLE"] = dtrw["BD_SALES_TAX_PYBLE"].ToString();

                    dtblST.Rows.Add(myNewRow);
                    l++;
                }

                // Only the data source is set here, so the grid shows the new rows only after a
                // bind.
                this.gv_AP2.DataSource = dtblST;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

        }
        #region Cheque Tab Functionality

        /// <summary>
        /// Unlike the delete and copy handlers, this one has no try/catch, so an exception from
        /// AddNewRowToGridCheque is not logged or shown in lblError.
        /// </summary>
        protected void TopAddNewCheque_Click(object sender, EventArgs e)
        {
            lblMessage.Text = string.Empty;
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            AddNewRowToGridCheque(index);
        }
        protected void TopDeleteCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                // GetSelectedRow gives three outcomes. A null result shows "Record Deleted
                // Unsuccessful", an empty first table shows "No Row Selected", and only a
                // non-empty selection reaches DeleteRow.
                DataSet dsSelected = GetSelectedRow(index);
                if (dsSelected != null)
                {
                    if (dsSelected.Tables[0].Rows.Count > 0)
                    {
                        DeleteRow(dsSelected, index);
                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = Color.Red;
                        lblError.Text = "No Row Selected";
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "Record Deleted Unsuccessful";
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        protected void TopCopyCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                DataSet dsSelected = GetSelectedRow(index);
                // There is no null check here, unlike the delete handler. A null result throws on
                // the property access, and the catch block then shows that exception's message.
                if (dsSelected.Tables[0].Rows.Count > 0)
                {
                    CopyNewRowToGridCheque(dsSelected);
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "No Row Selected";
                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #region Cheque Related Functions
        /// <summary>
        /// Copies only the first row of the selected set, even when more rows are selected. The
        /// copy is appended to the ViewState table with the next row number and is then rebound to
        /// gv_Cash.
        /// </summary>
        private void CopyNewRowToGridCheque(DataSet _dsSelectedRow)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                // The cast needs a DataTable to have been stored earlier under "CurrentTable".
                // Without one, dtCurrentTable is null and the Rows access throws into the catch
                // block.
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                DataRow drCurrentRow = null;
                if (dtCurrentTable.Rows.Count > 0)
                {
                    // The new row number is the current count plus one. A table with 4 rows gives
                    // the copy lblRowNumber 5.
                    int index = (dtCurrentTable.Rows.Count);

                    drCurrentRow = dtCurrentTable.NewRow();
                    drCurrentRow["lblRowNumber"] = index + 1;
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
                    // MODE is not copied from the source row. It is always set to "0" on the copy.
                    drCurrentRow["MODE"] = "0";
                }
                dtCurrentTable.Rows.Add(drCurrentRow);
                // The table is written back to ViewState so that the appended row is still there
                // on the next postback.
                ViewState["CurrentTable"] = dtCurrentTable;

                gv_Cash.DataSource = dtCurrentTable;
                gv_Cash.DataBind();
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #endregion

        #region Cheques Window CheckListFunctions

        /// <summary>
        /// This handler is empty, so clicking search only causes a postback.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {

        }

        #endregion



    }
}
