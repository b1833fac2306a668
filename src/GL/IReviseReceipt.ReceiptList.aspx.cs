/*
 * Fills the receipt list grid on the receipt revision page and gathers the detail tables for one
 * selected receipt. ReBindGridList asks GridPopulationCustomPaging for a page of receipts and
 * reads the result back from ViewState. FillGridList does the same reshaping for a data set passed
 * in by its caller. Both copy each source row into a table of string columns that has a 1-based
 * row number, a dd/MM/yyyy date and a period whose form depends on which connection string is
 * configured. GetReceiptdetails takes the keys of the first selected row and builds a five-table
 * data set. Errors go to ErrorLogger, and FillGridList and GetReceiptdetails also show the message
 * in lblError.
 */
using iSherp_Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core.GL;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        #region[ReBindGridList]
        /// <summary>
        /// Rebuilds the grid source from the stored paging result, either as a reshaped table or as
        /// an empty source with a "No Record Found" message. It only assigns DataSource and makes
        /// no DataBind call. Any exception is logged without a message to the user.
        /// </summary>
        private void ReBindGridList()
        {

            try
            {
                string strToDate;
                DataSet _dsGetRecords = new DataSet();
                // The preference row with this property code supplies the upper date bound passed
                // to the paging call as strToDate. When no row matches, "0" is passed instead.
                DataRow[] dr4 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004000'");
                if (dr4.Count() > 0)
                {
                    strToDate = dr4[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    strToDate = "0";
                }

                string strFromSite, strToSite;
                // postingFromSite is set to 0 here, so the first branch runs and both ends of the
                // site range are the page's site.
                decimal? postingFromSite = 0;

                if (postingFromSite == 0 ? true : false)
                {
                    strFromSite = site;
                    strToSite = site;
                }
                else
                {
                    strFromSite = "";
                    strToSite = "";
                }

                // The eleven column names, the grid, vchr, the site range and the date bound all
                // go to the paging routine in this order.
                GridPopulationCustomPaging("RE_GL_DEBIT_TITLE", "RE_RECEIPT_NO", "RE_DT",
                    "RE_RECEIVED_FROM", "RE_AMOUNT", "RE_VCHR_TYPE", "RE_VCHR_PER", "RE_VCHR_NO", "RE_SITECODE", "RE_STATUS", "RE_WHT_TYPE", gv_lstReceipt, vchr, strFromSite, strToSite, strToDate);

                // The records are read back from ViewState under the key "_dsGetRecords". If
                // nothing is stored there, the cast gives null and the Tables access throws, which
                // ends in the catch with only a log entry.
                DataSet dsRecords = (DataSet)ViewState["_dsGetRecords"];
                if (dsRecords.Tables[0].Rows.Count > 0)
                {
                    // Every column is typed as string, so the grid shows text exactly as produced
                    // by ToString or the date format below.
                    DataTable dtReceipts = new DataTable();
                    dtReceipts.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_CO_CODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_YEAR", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_PERIOD", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_GL_DEBIT_CODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_SER_NO", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_RECEIPT_NO", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_DT", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_RECEIVED_FROM", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RECEIVEDFROM_CODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_VCHR_TYPE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_VCHR_PER", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_VCHR_NO", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_WHT_TYPE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_TAX_AMT", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_AMOUNT", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_PAYER", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_CURR_CODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_EXCH_RATE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_SITECODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_WHT_ACC_CODE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_CHQ_DT", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_STATUS", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_CANCEL_DATE", typeof(string)));
                    dtReceipts.Columns.Add(new DataColumn("RE_GL_DEBIT_TITLE", typeof(string)));
                    // c counts the rows added so far. lblRowNumber gets c + 1, so the first row
                    // shows 1.
                    int c = 0;
                    DataRow _drReceipt = null;
                    // The two connection strings are read once, before the loop. The
                    // null-conditional gives null when a name is absent, and that null decides how
                    // the period is shown.
                    string constring = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string oConstring = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                    foreach (DataRow dr in dsRecords.Tables[0].Select())
                    {
                        string DateDoc;
                        // A DBNull date gives an empty string from ToString, so the cell stays
                        // blank instead of being formatted.
                        if (string.IsNullOrEmpty(dr["RE_DT"].ToString()))
                            DateDoc = "";
                        else
                            DateDoc = string.Format("{0:dd/MM/yyyy}", dr["RE_DT"]);

                        _drReceipt = dtReceipts.NewRow();
                        _drReceipt["lblRowNumber"] = c + 1;
                        _drReceipt["RE_CO_CODE"] = dr["RE_CO_CODE"].ToString();
                        _drReceipt["RE_YEAR"] = dr["RE_YEAR"].ToString();

                        string Period = dr["RE_PERIOD"].ToString();

                        // When ISHERPEntities is configured, the period is parsed as a decimal and
                        // its fraction is dropped, so "3.00" becomes "3". A blank or non-numeric
                        // period throws FormatException and aborts the whole rebuild. With only
                        // the Oracle string set, or neither, the raw text is kept.
                        if (constring != null)
                        {
                            Period = decimal.Truncate(Convert.ToDecimal(Period)).ToString();
                        }
                        else if (oConstring != null)
                        {
                            Period = dr["RE_PERIOD"].ToString();
                        }

                        _drReceipt["RE_PERIOD"] = Period;
                        _drReceipt["RE_DT"] = DateDoc;
                        _drReceipt["RE_GL_DEBIT_CODE"] = dr["RE_GL_DEBIT_CODE"].ToString();
                        // The debit title and the received-from name come from the joined columns
                        // BA_TITLE and CA_TITLE. If the source table lacks either column, an
                        // exception is thrown.
                        _drReceipt["RE_GL_DEBIT_TITLE"] = dr["BA_TITLE"].ToString();
                        _drReceipt["RE_SER_NO"] = dr["RE_SER_NO"].ToString();
                        _drReceipt["RE_RECEIPT_NO"] = dr["RE_RECEIPT_NO"].ToString();
                        _drReceipt["RE_VCHR_TYPE"] = dr["RE_VCHR_TYPE"].ToString();
                        _drReceipt["RE_RECEIVED_FROM"] = dr["CA_TITLE"].ToString();
                        _drReceipt["RECEIVEDFROM_CODE"] = dr["RECEIVEDFROM_CODE"].ToString();
                        _drReceipt["RE_VCHR_PER"] = dr["RE_VCHR_PER"].ToString();
                        _drReceipt["RE_VCHR_NO"] = dr["RE_VCHR_NO"].ToString();
                        _drReceipt["RE_WHT_TYPE"] = dr["RE_WHT_TYPE"].ToString();
                        _drReceipt["RE_TAX_AMT"] = dr["RE_TAX_AMT"].ToString();
                        _drReceipt["RE_AMOUNT"] = dr["RE_AMOUNT"].ToString();
                        _drReceipt["RE_PAYER"] = dr["RE_PAYER"].ToString();
                        _drReceipt["RE_CURR_CODE"] = dr["RE_CURR_CODE"].ToString();
                        _drReceipt["RE_EXCH_RATE"] = dr["RE_EXCH_RATE"].ToString();
                        _drReceipt["RE_SITECODE"] = dr["RE_SITECODE"].ToString();
                        _drReceipt["RE_WHT_ACC_CODE"] = dr["RE_WHT_ACC_CODE"].ToString();
                        _drReceipt["RE_CHQ_DT"] = dr["RE_CHQ_DT"].ToString();
                        _drReceipt["RE_STATUS"] = dr["RE_STATUS"].ToString();
                        _drReceipt["RE_CANCEL_DATE"] = dr["RE_CANCEL_DATE"].ToString();
                        dtReceipts.Rows.Add(_drReceipt); c++;
                    }

                    gv_lstReceipt.DataSource = dtReceipts;
                }
                else
                {
                    // An empty string stands in as the data source when there are no rows, and the
                    // red label tells the user.
                    gv_lstReceipt.DataSource = string.Empty;
                    lblError.Visible = true; lblError.ForeColor = Color.Red;
                    lblError.Text = "No Record Found";
                }
            }
            catch (Exception ex)
            {ErrorLogger.AddError(ex);}
        }
        #endregion

        #region [FillGridList]
        /// <summary>
        /// Reshapes a caller-supplied data set into the same string table as ReBindGridList and
        /// assigns it to the grid. An empty first table gives an empty grid with no message. The
        /// connection strings are read again on every row instead of once before the loop.
        /// </summary>
        private void FillGridList(DataSet _dsGetRecords)
        {

            try
            {

                DataTable dtReceipts = new DataTable();
                dtReceipts.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_CO_CODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_YEAR", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_PERIOD", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_GL_DEBIT_CODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_SER_NO", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_RECEIPT_NO", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_DT", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_RECEIVED_FROM", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RECEIVEDFROM_CODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_VCHR_TYPE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_VCHR_PER", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_VCHR_NO", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_WHT_TYPE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_TAX_AMT", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_AMOUNT", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_PAYER", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_CURR_CODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_EXCH_RATE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_SITECODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_WHT_ACC_CODE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_CHQ_DT", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_STATUS", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_CANCEL_DATE", typeof(string)));
                dtReceipts.Columns.Add(new DataColumn("RE_GL_DEBIT_TITLE", typeof(string)));
                int c = 0; string DateDoc;
                DataRow _drReceipt = null;

                // Only Tables[0] of the argument is read. Select() with no filter returns all
                // rows.
                foreach (DataRow dr in _dsGetRecords.Tables[0].Select())
                {
                    if (string.IsNullOrEmpty(dr["RE_DT"].ToString()))
                        DateDoc = "";
                    else
                        DateDoc = string.Format("{0:dd/MM/yyyy}", dr["RE_DT"]);

                    _drReceipt = dtReceipts.NewRow();
                    string constring = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string oConstring = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                    _drReceipt["lblRowNumber"] = c + 1;
                    _drReceipt["RE_CO_CODE"] = dr["RE_CO_CODE"].ToString();
                    _drReceipt["RE_YEAR"] = dr["RE_YEAR"].ToString();
                    _drReceipt["RE_PERIOD"] = dr["RE_PERIOD"].ToString();

                    // The period is converted as in ReBindGridList: truncated when ISHERPEntities
                    // is set, and raw otherwise. Here the result fills RE_VCHR_PER, while
                    // RE_PERIOD keeps the raw text. For a period of "7.00" with ISHERPEntities
                    // set, RE_PERIOD shows "7.00" and RE_VCHR_PER shows "7".
                    string Period = dr["RE_PERIOD"].ToString();

                    if (constring != null)
                    {
                        Period = decimal.Truncate(Convert.ToDecimal(Period)).ToString();
                    }
                    else if (oConstring != null)
                    {
                        Period = dr["RE_PERIOD"].ToString();
                    }

                    _drReceipt["RE_CO_CODE"] = dr["RE_CO_CODE"].ToString();
                    _drReceipt["RE_YEAR"] = dr["RE_YEAR"].ToString();
                    _drReceipt["RE_PERIOD"] = dr["RE_PERIOD"].ToString();
                    _drReceipt["RE_DT"] = DateDoc;
                    _drReceipt["RE_GL_DEBIT_CODE"] = dr["RE_GL_DEBIT_CODE"].ToString();
                    _drReceipt["RE_GL_DEBIT_TITLE"] = dr["BA_TITLE"].ToString();
                    _drReceipt["RE_SER_NO"] = dr["RE_SER_NO"].ToString();
                    _drReceipt["RE_RECEIPT_NO"] = dr["RE_RECEIPT_NO"].ToString();
                    _drReceipt["RE_VCHR_TYPE"] = dr["RE_VCHR_TYPE"].ToString();
                    _drReceipt["RE_RECEIVED_FROM"] = dr["CA_TITLE"].ToString();
                    _drReceipt["RECEIVEDFROM_CODE"] = dr["RECEIVEDFROM_CODE"].ToString();
                    _drReceipt["RE_VCHR_PER"] = Period;
                    _drReceipt["RE_VCHR_NO"] = dr["RE_VCHR_NO"].ToString();
                    _drReceipt["RE_WHT_TYPE"] = dr["RE_WHT_TYPE"].ToString();
                    _drReceipt["RE_TAX_AMT"] = dr["RE_TAX_AMT"].ToString();
                    _drReceipt["RE_AMOUNT"] = dr["RE_AMOUNT"].ToString();
                    _drReceipt["RE_PAYER"] = dr["RE_PAYER"].ToString();
                    _drReceipt["RE_CURR_CODE"] = dr["RE_CURR_CODE"].ToString();
                    _drReceipt["RE_EXCH_RATE"] = dr["RE_EXCH_RATE"].ToString();
                    _drReceipt["RE_SITECODE"] = dr["RE_SITECODE"].ToString();
                    _drReceipt["RE_WHT_ACC_CODE"] = dr["RE_WHT_ACC_CODE"].ToString();
                    _drReceipt["RE_CHQ_DT"] = dr["RE_CHQ_DT"].ToString();
                    _drReceipt["RE_STATUS"] = dr["RE_STATUS"].ToString();
                    _drReceipt["RE_CANCEL_DATE"] = dr["RE_CANCEL_DATE"].ToString();
                    dtReceipts.Rows.Add(_drReceipt); c++;
                }

                gv_lstReceipt.DataSource = dtReceipts;
            }
            catch (Exception ex)
            {
                // Unlike ReBindGridList, the exception text is also shown to the user in red.
                ErrorLogger.AddError(ex);
                lblError.Visible = true; lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region[GetReceiptDetails]
        /// <summary>
        /// Returns a data set in a fixed order: index 0 is the selected grid row, then GL_RECEIPTS,
        /// GL_CCSUP, GL_CCSUB and GL_CCWHT. Callers get an empty data set when nothing is selected.
        /// If a step fails, they get a partly filled one.
        /// </summary>
        private DataSet GetReceiptdetails()
        {
            DataSet dsListdetails = new DataSet();
            try
            {
                DataSet ds = GetListSelectedRow();
                // A selection result with no tables means no row was chosen. The message goes to
                // lblMessage and the empty data set is returned at once.
                if (ds.Tables.Count == 0)
                {
                    lblMessage.Text = "Please Select Any Record";
                    lblMessage.ForeColor = Color.Red;
                    lblMessage.Visible = true;
                    return dsListdetails;
                }
                DataSet dt = new DataSet();
                DataSet ds1 = new DataSet();
                DataSet ds2 = new DataSet();
                DataSet ds3 = new DataSet();

                System.Data.DataTable datatable1 = new DataTable("GL_RECEIPTS");
                System.Data.DataTable datatable2 = new DataTable("GL_CCSUP");
                System.Data.DataTable datatable3 = new DataTable("GL_CCSUB");
                System.Data.DataTable datatable4 = new DataTable("GL_CCWHT");
                System.Data.DataTable datatable5 = new DataTable("GL_MASTERROW");

                // All keys come from row 0 of the first table, so only the first selected row is
                // used. If that table has no rows, Rows[0] throws and the catch reports it.
                string CompanyCode = ds.Tables[0].Rows[0]["RE_CO_CODE"].ToString();
                string Year = ds.Tables[0].Rows[0]["RE_YEAR"].ToString();
                // The period is parsed as a decimal because the vchr lookups take it in that form.
                // A blank value throws FormatException.
                decimal Period = Convert.ToDecimal(ds.Tables[0].Rows[0]["RE_PERIOD"]);
                string CashCode = ds.Tables[0].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                string SerialNo = ds.Tables[0].Rows[0]["RE_SER_NO"].ToString();
                string VoucherType = ds.Tables[0].Rows[0]["RE_VCHR_TYPE"].ToString();
                string VoucherNumber = ds.Tables[0].Rows[0]["RE_VCHR_NO"].ToString();

                // The receipt header is looked up by cash code and serial number. The three
                // allocation lookups that follow are keyed by voucher number instead. Each result
                // is unwrapped with GetMaster.
                dt = vchr.GetEditReceiptDetails(CompanyCode, Year, Period, CashCode, SerialNo, VoucherType).GetMaster();
                ds1 = vchr.GetEditPayeeCOA_CC_SUB_ANADetails(CompanyCode, Year, Period, VoucherNumber, VoucherType).GetMaster();
                ds2 = vchr.GetEditBankCOA_CC_SUB_ANADetails(CompanyCode, Year, Period, VoucherNumber, VoucherType).GetMaster();
                ds3 = vchr.GetEditWHTCOA_CC_SUB_ANADetails(CompanyCode, Year, Period, VoucherNumber, VoucherType).GetMaster();

                // Tables are picked by name. A missing name gives null, and the later Copy call
                // then throws, leaving only the tables already added.
                datatable1 = dt.Tables["GL_RECEIPTS"];
                datatable2 = ds1.Tables["GL_CCSUP"];
                datatable3 = ds2.Tables["GL_CCSUB"];
                datatable4 = ds3.Tables["GL_CCWHT"];
                datatable5 = ds.Tables[0];

                // Copy is needed because a DataTable can belong to only one DataSet. Adding the
                // original, which is still owned by its source set, would throw. The order of
                // these Add calls sets the index that each table has in the result.
                dsListdetails.Tables.Add(datatable5.Copy());
                dsListdetails.Tables.Add(datatable1.Copy());
                dsListdetails.Tables.Add(datatable2.Copy());
                dsListdetails.Tables.Add(datatable3.Copy());
                dsListdetails.Tables.Add(datatable4.Copy());
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true; lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
            return dsListdetails;
        }
        #endregion
    }
}
