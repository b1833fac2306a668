/*
 * Builds the payment cheque list grid and gathers the full detail set for one selected cheque.
 * FillGridList copies rows from the first table of a fetched DataSet into a string-only table with
 * the grid's column names, formats dates and, when one connection string is configured, cuts
 * numeric keys to whole numbers, then sets that table as the grid's data source. GetChequedetails
 * reads the keys of the selected row, runs eight detail queries through vchr with them, and stacks
 * the selected row and the eight named result tables into one DataSet in a fixed order. Both
 * methods catch failures, log them and show them in lblMessage instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Transactions;
using System.Drawing;
using iSherp_Core.GL;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Each row of the first table in _dsGetRecords becomes one grid row. Every column is typed
        /// string, so each value is stored as its ToString() text. Some grid columns are filled
        /// from source columns with other names, as marked at the assignments below.
        /// </summary>
        private void FillGridList(DataSet _dsGetRecords)
        {
            try
            {
                DataTable table = new DataTable();
                table.Columns.Add(new System.Data.DataColumn("RowNumber", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_NO", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_DT", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_GL_BANK_CODE", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_PAID_TO", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_VHCR_PER", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_VCHR_TYPE", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_VCHR_NO", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CA_TITLE", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_TOTAL_COST", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("VM_PST_TAG", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_WHT_TYPE", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CA_TITLE1", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("CHQ_BANKCHEQUENO", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_CURR_CODE", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_SITECODE", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_TRANSFERTAG", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_TYPE", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_STATUS", typeof(string)));
                table.Columns.Add(new DataColumn("CMP_RIGHTS", typeof(string)));
                table.Columns.Add(new DataColumn("VM_VERIFIED", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_WHT_ACC_CODE", typeof(string)));
                table.Columns.Add(new DataColumn("CHQ_STSP_ACCCODE", typeof(string)));
                table.Columns.Add(new DataColumn("ACTUAL_VM_VERIFIED", typeof(string)));
                int RowNumber = 0;
                System.Data.DataRow dr = null;
                ////chk database connection
                string connectionString1 = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                // Both lookups use ?., so a missing entry gives null rather than an exception.
                // Neither string is used to connect here; the null checks below only choose how
                // the numbers are formatted.
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                // Select() with no filter returns all rows as an array, so the loop walks a
                // snapshot of the source table.
                foreach (DataRow dr1 in _dsGetRecords.Tables[0].Select())
                {
                    string CHQ_DT;                    
                    // A database null turns into an empty string through ToString(), so a missing
                    // date shows as a blank cell.
                    if (string.IsNullOrEmpty(dr1["CHQ_DT"].ToString()))
                    {
                        CHQ_DT = "";
                    }
                    else
                    {
                        // A DateTime value is written as a two-digit day, two-digit month and
                        // four-digit year, using the culture's date separator. A value that is
                        // already a string is not IFormattable, so it passes through unchanged.
                        CHQ_DT = String.Format("{0:dd/MM/yyyy}", dr1["CHQ_DT"]);

                    }
                    // These raw texts are kept as they are when neither connection string is
                    // configured.
                    string VCHR_PER = dr1["CHQ_VCHR_PER"].ToString();
                    string VCAR_NO = dr1["CHQ_VCHR_NO"].ToString();
                    string CHQ_NO = dr1["CHQ_NO"].ToString();
                    // The connection string "SYVEVIAEntities" takes precedence: if it is
                    // configured, period, voucher and cheque numbers are parsed as decimals and
                    // cut to whole numbers, so "125.00" shows as "125". Any value that cannot be
                    // parsed, including an empty one, throws and ends the whole fill.
                    if (connectionString1 != null)
                    {
                        VCHR_PER = Decimal.Truncate(Convert.ToDecimal(VCHR_PER)).ToString();
                        VCAR_NO = Decimal.Truncate(Convert.ToDecimal(VCAR_NO)).ToString();
                        CHQ_NO = Decimal.Truncate(Convert.ToDecimal(CHQ_NO)).ToString();
                    }
                    //select database
                    else if (connectionString != null)
                    {
                        // This branch reads the same texts again, so its result matches the values
                        // set before the if.
                        VCHR_PER = dr1["CHQ_VCHR_PER"].ToString();
                        VCAR_NO = dr1["CHQ_VCHR_NO"].ToString();
                        CHQ_NO = dr1["CHQ_NO"].ToString();
                    }
                    dr = table.NewRow();
                    // The counter is one-based, so the first row shows "1". It is stored as text
                    // because of the column type.
                    dr["RowNumber"] = RowNumber + 1;
                    // The bank title comes from BA_TITLE and goes into CA_TITLE1. CA_TITLE is
                    // filled separately below.
                    dr["CA_TITLE1"] = dr1["BA_TITLE"].ToString();
                    // The source column is spelled CHQ_BANKCHQUENO and is copied into the grid
                    // column CHQ_BANKCHEQUENO.
                    dr["CHQ_BANKCHEQUENO"] = dr1["CHQ_BANKCHQUENO"].ToString();
                    dr["CHQ_NO"] = CHQ_NO;
                    dr["CHQ_DT"] = CHQ_DT;
                    dr["CHQ_PAID_TO"] = dr1["CHQ_PAID_TO"].ToString();
                    dr["CHQ_GL_BANK_CODE"] = dr1["CHQ_GL_BANK_CODE"].ToString();
                    dr["CHQ_VHCR_PER"] = VCHR_PER;
                    dr["CHQ_VCHR_TYPE"] = dr1["CHQ_VCHR_TYPE"].ToString();
                    dr["CHQ_VCHR_NO"] = VCAR_NO;
                    dr["CA_TITLE"] = dr1["CA_TITLE"].ToString();
                    dr["CHQ_TOTAL_COST"] = dr1["CHQ_TOTAL_COST"].ToString();
                    dr["CHQ_STATUS"] = dr1["CHQ_STATUS"].ToString();
                    dr["CHQ_SITECODE"] = dr1["CHQ_SITECODE"].ToString();
                    dr["VM_PST_TAG"] = dr1["VM_PST_TAG"].ToString();
                    dr["CHQ_WHT_TYPE"] = dr1["CHQ_WHT_TYPE"].ToString();
                    dr["CHQ_CURR_CODE"] = dr1["CHQ_CURR_CODE"].ToString();
                    dr["CHQ_TRANSFERTAG"] = dr1["CHQ_TRANSFERTAG"].ToString();
                    dr["CHQ_TYPE"] = dr1["CHQ_TYPE"].ToString();
                    // CMP_RIGHTS holds the company code, and VM_VERIFIED on the next line holds
                    // CHQ_YEAR. The real verified flag goes into ACTUAL_VM_VERIFIED.
                    dr["CMP_RIGHTS"] = dr1["CHQ_CO_CODE"].ToString();
                    dr["VM_VERIFIED"] = dr1["CHQ_YEAR"].ToString();
                    dr["CHQ_WHT_ACC_CODE"] = dr1["CHQ_WHT_ACC_CODE"].ToString();
                    dr["CHQ_STSP_ACCCODE"] = dr1["CHQ_STSP_ACCCODE"].ToString();
                    dr["ACTUAL_VM_VERIFIED"] = dr1["VM_VERIFIED"].ToString();
                    table.Rows.Add(dr);
                    RowNumber = RowNumber + 1;
                }
                // Only DataSource is set here, and the grid shows no new rows until DataBind runs.
                // Because this assignment comes last, an exception inside the loop leaves the
                // previous data source in place.
                gv_lstPayment.DataSource = table;
            }
            catch (Exception ex)
            {
                // The error is logged and its message shown. The error image is shown and the
                // success image hidden.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
       

        /// <summary>
        /// Returns a DataSet with nine tables. Index 0 holds the selected row, then come
        /// GL_CHEQUES, GL_CHQWHTDETAIL, GL_CHQSTSP, GL_CHQADVICE, GL_CCSUP, GL_CCSUB, GL_CCWHT and
        /// GL_CCSTSP. When nothing is selected the DataSet has no tables, and after an exception it
        /// holds only the tables added before the failure.
        /// </summary>
        private DataSet GetChequedetails()
        {
            DataSet _dsGetRecords = new DataSet();
            try
            {


                DataSet _dsGetCheque = GetListSelectedRow();



                // A null or table-less result counts as no selection. The empty DataSet created
                // above is then returned, so callers need to check Tables.Count before reading by
                // index.
                if (_dsGetCheque == null || _dsGetCheque.Tables.Count == 0)
                {
                    lblMessage.Text = "Please Select Any Record";
                    lblMessage.ForeColor = Color.Red;
                    lblMessage.Visible = true;

                }
                else
                {
                    DataSet _dsGetChequeDetails = new DataSet();
                    DataSet _dsGetChequeWHTDetails = new DataSet();
                    DataSet _dsGetChequeStaffDetails = new DataSet();
                    DataSet _dsGetChegueReferenceDetails = new DataSet();
                    DataSet _dsGetChequePayeeCOASUB = new DataSet();
                    DataSet _dsGetChequeBankCOASUB = new DataSet();
                    DataSet _dsGetChequeWHTCOASUB = new DataSet();
                    DataSet _dsGetChequeStaffCOASUB = new DataSet();

                    DataTable _dtChequeMasterData = new DataTable("GL_CHEQUES");
                    DataTable _dtChequeWHTData = new DataTable("GL_CHQWHTDETAIL");
                    DataTable _dtChequeStaffData = new DataTable("GL_CHQSTSP");
                    DataTable _dtChequeReferenceData = new DataTable("GL_CHQADVICE");
                    DataTable _dtChequePayeeCOA_SUB = new DataTable("GL_CCSUP");
                    DataTable _dtChequeBankCOA_SUB = new DataTable("GL_CCSUB");
                    DataTable _dtChequeWHTCOA_SUB = new DataTable("GL_CCWHT");
                    DataTable _dtChequeStaffCOA_SUB = new DataTable("GL_CCSTSP");
                    DataTable _dtMasterRow = new DataTable("GL_MASTERROW");

                    // Only the first row is read; a table with no rows throws here and ends in the
                    // catch. These column names follow the layout FillGridList builds, where
                    // CMP_RIGHTS holds CHQ_CO_CODE and VM_VERIFIED holds CHQ_YEAR.
                    string compRights = _dsGetCheque.Tables[0].Rows[0]["CMP_RIGHTS"].ToString();
                    string verified = _dsGetCheque.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                    string bankCode = _dsGetCheque.Tables[0].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                    // Convert.ToDecimal parses the stored text, so "125" gives 125. An empty or
                    // non-numeric value throws into the catch.
                    decimal chqNo = Convert.ToDecimal(_dsGetCheque.Tables[0].Rows[0]["CHQ_NO"]);
                    // voucherNo holds the voucher type and voucherCode holds the voucher period.
                    // Both names are used as they stand in the calls below.
                    string voucherNo = _dsGetCheque.Tables[0].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                    decimal voucherCode = Convert.ToDecimal(_dsGetCheque.Tables[0].Rows[0]["CHQ_VHCR_PER"]);

                    // The first four queries are keyed by bankCode in the third argument.
                    _dsGetChequeDetails = (DataSet)vchr.GetEditChequeDetails(compRights, verified, bankCode, chqNo, voucherNo).GetMaster();
                    _dsGetChequeWHTDetails = (DataSet)vchr.GetEditWHTDetails(compRights, verified, bankCode, chqNo, voucherNo).GetMaster();
                    _dsGetChequeStaffDetails = (DataSet)vchr.GetEditSTSPDetails(compRights, verified, bankCode, chqNo, voucherNo).GetMaster();
                    _dsGetChegueReferenceDetails = (DataSet)vchr.GetEditReferenceDetails(compRights, verified, bankCode, chqNo, voucherNo).GetMaster();
                    // The four COA queries pass voucherCode, the period, in the third argument,
                    // where the first four pass bankCode.
                    _dsGetChequePayeeCOASUB = (DataSet)vchr.GetEditPayeeCOA_CC_SUB_ANADetails(compRights, verified, voucherCode, chqNo, voucherNo).GetMaster();
                    _dsGetChequeBankCOASUB = (DataSet)vchr.GetEditBankCOA_CC_SUB_ANADetails(compRights, verified, voucherCode, chqNo, voucherNo).GetMaster();
                    _dsGetChequeWHTCOASUB = (DataSet)vchr.GetEditWHTCOA_CC_SUB_ANADetails(compRights, verified, voucherCode, chqNo, voucherNo).GetMaster();
                    _dsGetChequeStaffCOASUB = (DataSet)vchr.GetEditStspCOA_CC_SUB_ANADetails(compRights, verified, voucherCode, chqNo, voucherNo).GetMaster();

                    // Tables["name"] returns null when a result lacks that table. The Copy() call
                    // below then throws, and the method goes to the catch.
                    _dtChequeMasterData = _dsGetChequeDetails.Tables["GL_CHEQUES"];
                    _dtChequeWHTData = _dsGetChequeWHTDetails.Tables["GL_CHQWHTDETAIL"];
                    _dtChequeStaffData = _dsGetChequeStaffDetails.Tables["GL_CHQSTSP"];
                    _dtChequeReferenceData = _dsGetChegueReferenceDetails.Tables["GL_CHQADVICE"];
                    _dtChequePayeeCOA_SUB = _dsGetChequePayeeCOASUB.Tables["GL_CCSUP"];
                    _dtChequeBankCOA_SUB = _dsGetChequeBankCOASUB.Tables["GL_CCSUB"];
                    _dtChequeWHTCOA_SUB = _dsGetChequeWHTCOASUB.Tables["GL_CCWHT"];
                    _dtChequeStaffCOA_SUB = _dsGetChequeStaffCOASUB.Tables["GL_CCSTSP"];
                    _dtMasterRow = _dsGetCheque.Tables[0];
                    // Each table is copied because a DataTable can belong to only one DataSet, and
                    // adding the original would throw ArgumentException. The order of these Add
                    // calls sets the indexes callers read. If a Copy fails partway, the tables
                    // already added stay in the returned set.
                    _dsGetRecords.Tables.Add(_dtMasterRow.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeMasterData.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeWHTData.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeStaffData.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeReferenceData.Copy());
                    _dsGetRecords.Tables.Add(_dtChequePayeeCOA_SUB.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeBankCOA_SUB.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeWHTCOA_SUB.Copy());
                    _dsGetRecords.Tables.Add(_dtChequeStaffCOA_SUB.Copy());

                }
            }
            catch (Exception ex)
            {
                // Control falls through to the return, so the caller gets a partial or empty
                // DataSet rather than an exception.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return _dsGetRecords;
        }

    }
}
