/*
 * Imports voucher detail lines from an uploaded Excel workbook and holds several smaller handlers
 * for the voucher entry page. btnUpload_Click reads the first sheet through ACE OLE DB and
 * replaces every row of GL_VCHRDETAIL in the data set kept in ViewState["CurrentFormDataStore"].
 * It takes exchange rates from the period-wise or date-wise rate table chosen by
 * ViewState["baseRate"], then calls UpdateData("C") and stores the set back. The narration handler
 * and Duplicate work on the same data set and on glVchDetail. Decrypt turns Base64 text back into
 * a UTF-8 string through DES.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AceOleDb;
using iSherp_Core;
using Data = System.Data;
namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        protected void btnUpload_Click(Object sender, EventArgs e)
        {
            // Nothing happens when the post carries no file, so no message tells the user that
            // nothing was chosen.
            if (FileUpload1.HasFile)
            {
                try
                {
                    // The file is saved under a new GUID name in the temp folder but keeps the
                    // uploaded extension. The OLE DB provider is then pointed at that exact path.
                    String csvPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(FileUpload1.FileName));
                    FileUpload1.PostedFile.SaveAs(csvPath);

                    // The connection string fixes the provider and Excel 12.0 format. The query
                    // always reads the sheet named Sheet1, so a workbook whose first sheet has
                    // another name fails and ends in the catch block below.
                    string conString = "Provider=Microsoft.Ace.OLEDB.12.0;Data Source=" + csvPath + ";Extended Properties=Excel 12.0;";
                    OleDbConnection excel_con = new OleDbConnection(conString);
                    string sheet1 = "SELECT * FROM [Sheet1$]";
                    OleDbCommand oconn = new OleDbCommand(sheet1, excel_con);
                    Data.DataSet ds = new Data.DataSet();
                    OleDbDataAdapter adp = new OleDbDataAdapter(oconn);
                    adp.Fill(ds);
                    // _dsData becomes the same object that ViewState holds. The Clear below and
                    // every row added after it change the stored set at once, even if a later step
                    // throws.
                    _dsData = (Data.DataSet)ViewState["CurrentFormDataStore"];
                    // Existing detail lines are dropped before the import, so the workbook
                    // replaces the voucher's lines rather than adding to them.
                    _dsData.Tables["GL_VCHRDETAIL"].Clear();
                    // Sheet columns are read by position: 0 transaction number, 1 account code, 2
                    // cost centre, 3 description, 4 currency, 5 to 9 analysis fields, 10 debit, 11
                    // credit, 12 reference, 13 party, 14 quantity, 15 to 17 extra references, 18
                    // customer or supplier code. Moving a column in the sheet shifts every field
                    // after it.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        Data.DataRow dr11 = _dsData.Tables["GL_VCHRDETAIL"].NewRow();
                        String st4 = ds.Tables[0].Rows[i][1].ToString();
                        // Every hyphen is removed from the account and cost-centre codes. For
                        // example, "10-200-3" is stored as "102003".
                        String result = st4.Replace("-", string.Empty);
                        String st6 =   ds.Tables[0].Rows[i][2].ToString();
                        String result2 = st6.Replace("-", string.Empty);
                        dr11["VD_ACC_CODE"] = result;
                        dr11["VD_COSTCNTR_CODE"] = result2;
                        // The first row with an empty column 0 ends the import. Rows below it are
                        // ignored even if they hold data. The row created for it is never added to
                        // the table.
                        if (!string.IsNullOrEmpty(ds.Tables[0].Rows[i][0].ToString()))
                        {
                            dr11["VD_TRANS_NO"] = ds.Tables[0].Rows[i][0].ToString();
                        }
                        else
                        {
                            break;
                        }
                        
                        dr11["VD_DESC"] = ds.Tables[0].Rows[i][3].ToString();
                        dr11["VD_CURR_CODE"] =   ds.Tables[0].Rows[i][4].ToString();
                        dr11["VD_ANALYSIS1"] =  ds.Tables[0].Rows[i][5].ToString();
                        dr11["VD_ANALYSIS2"] =  ds.Tables[0].Rows[i][6].ToString();
                        dr11["VD_ANALYSIS3"] =  ds.Tables[0].Rows[i][7].ToString();
                        dr11["VD_ANALYSIS4"] = ds.Tables[0].Rows[i][8].ToString();
                        dr11["VD_ANALYSIS5"] =  ds.Tables[0].Rows[i][9].ToString();
                        // An empty debit or credit cell is stored as "0". Any other text is passed
                        // to the column as it stands and converted by the column's type.
                        dr11["VD_DR_AMT"] = ds.Tables[0].Rows[i][10].ToString()!=""?ds.Tables[0].Rows[i][10].ToString():"0";
                        dr11["VD_CR_AMT"] =  ds.Tables[0].Rows[i][11].ToString()!=""?ds.Tables[0].Rows[i][11].ToString():"0";
                        dr11["VD_REF"] =  ds.Tables[0].Rows[i][12].ToString();
                        dr11["VD_PARTY_CODE"] =  ds.Tables[0].Rows[i][13].ToString();
                        // Quantity is parsed with Convert.ToDecimal under the current culture.
                        // Text that does not parse throws, and the whole import stops in the catch
                        // block.
                        dr11["VD_QUANTITY"] = !string.IsNullOrEmpty(ds.Tables[0].Rows[i][14].ToString()) ? Convert.ToDecimal(ds.Tables[0].Rows[i][14].ToString()) : 0 ;
                        dr11["VD_REF1"] = ds.Tables[0].Rows[i][15].ToString();
                        dr11["VD_REF2"] = ds.Tables[0].Rows[i][16].ToString();
                        dr11["VD_REF3"] = ds.Tables[0].Rows[i][17].ToString();
                        // VD_CUSTSUPP_CODE keeps column 18 only when checkingValue accepts every
                        // character. An empty cell, or a single rejected character, stores "". For
                        // example, if checkingValue rejects '-', then "12-5" becomes "".
                        char[] charArr = ds.Tables[0].Rows[i][18].ToString().ToCharArray();
                        bool isDigits = false;
                        foreach (char c in charArr)
                        {
                            if (!checkingValue(c))
                            {
                                isDigits = false;
                                break;
                            }
                            else
                                isDigits = true;
                        }
                        if(isDigits)
                        dr11["VD_CUSTSUPP_CODE"] = ds.Tables[0].Rows[i][18].ToString();
                        else
                            dr11["VD_CUSTSUPP_CODE"] = "";
                        // The voucher type comes from the query string, not the sheet, so every
                        // imported line gets the page's type. A missing parameter gives null here.
                        dr11["VD_VCHR_TYPE"] = Request.QueryString["VchrType"];
                        // A baseRate of 1 takes rates from GL_CURRPERIODWISE and 2 takes them from
                        // GL_CURRDATEWISE. Any other value, or an empty rate table, leaves the
                        // five exchrate columns unset.
                        if (Convert.ToInt32(ViewState["baseRate"]) == 1 && _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count > 0)
                        {
                            // Single quotes in the currency code are doubled so the code stays one
                            // literal inside the RowFilter expression.
                            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "CR_CODE='" + dr11["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                            // currSeq is CR_REP_CURRNO of the first matching currency row,
                            // rounded. When no rate row matches the currency, it is 0.
                            decimal currSeq = _dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0 ? Math.Round(Convert.ToDecimal(_dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_REP_CURRNO"].ToString())) : 0;
                            _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE='" + dr11["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                            // The five currSeq branches copy the same five rates. So any currSeq
                            // from 1 to 5 with a matching period-wise row gives the same result,
                            // and 0 or a value above 5 copies nothing.
                            if (currSeq == 1 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 2 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 3 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 4 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 5 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"].ToString());
                            }
                            // Only the GL_CURRRATE filter is cleared here. The CP_CURR_CODE filter
                            // stays on GL_CURRPERIODWISE's default view after this row.
                            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                        }
                        else if (Convert.ToInt32(ViewState["baseRate"]) == 2 && _dsData.Tables["GL_CURRDATEWISE"].Rows.Count > 0)
                        {
                            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "CR_CODE='" + dr11["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                            decimal currSeq = _dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0 ? Math.Round(Convert.ToDecimal(_dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_REP_CURRNO"].ToString())) : 0;
                            _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "CD_CURR_CODE='" + dr11["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                            // As in the period-wise branch, every currSeq from 1 to 5 copies
                            // CD_EXCH_RATEREP1 to 5 from the first matching date-wise row.
                            if (currSeq == 1 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 2 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 3 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 4 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString());
                            }
                            if (currSeq == 5 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                            {
                                dr11["exchrate_curr1"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"].ToString());
                                dr11["exchrate_curr2"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"].ToString());
                                dr11["exchrate_curr3"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"].ToString());
                                dr11["exchrate_curr4"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"].ToString());
                                dr11["exchrate_curr5"] = UXUtilities.Conversion_DecimaltoString(_dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"].ToString());
                            }
                            // The CD_CURR_CODE filter stays on GL_CURRDATEWISE's default view.
                            // Only the GL_CURRRATE filter is reset.
                            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                        }
                        // The ten reporting-currency amounts start at 0 on import. Until something
                        // fills them, the SUM(VD_DR_REPCURRn) totals in ENABLE_DISABLE_CR_DR show
                        // 0 for each imported line.
                        dr11["VD_DR_REPCURR1"] = 0;
                        dr11["VD_CR_REPCURR1"] = 0;
                        dr11["VD_DR_REPCURR2"] = 0;
                        dr11["VD_CR_REPCURR2"] = 0;
                        dr11["VD_DR_REPCURR3"] = 0;
                        dr11["VD_CR_REPCURR3"] = 0;
                        dr11["VD_DR_REPCURR4"] = 0;
                        dr11["VD_CR_REPCURR4"] = 0;
                        dr11["VD_DR_REPCURR5"] = 0;
                        dr11["VD_CR_REPCURR5"] = 0;
                        // RowState here is a column of the detail table set to 1. It is separate
                        // from the DataRow's own row state.
                        dr11["RowState"] = 1;
                        _dsData.Tables["GL_VCHRDETAIL"].Rows.Add(dr11);
                    }
                    // UpdateData("C") runs after all rows are added and before the set goes back
                    // to ViewState. The set written back is the one it has worked on.
                    UpdateData("C");
                    ViewState["CurrentFormDataStore"] = _dsData;
                    ViewState["Action"] = 0;
                    // Action is reset to 0 and isimport is raised only after the import and
                    // UpdateData both finish without an exception.
                    isimport = true;
                }
                catch (Exception ex)
                {
                    // The exception message is JavaScript-encoded before it goes between the
                    // single quotes of alert, so quotes or line breaks in it keep the script
                    // valid.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>", false);
                }
            }
        }
        /// <summary>
        /// Each tick hides the status label and the success image. The error image is left as it
        /// is.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
        }

        /// <summary>
        /// Decodes Base64 text, runs the bytes through a DES decryptor into a memory stream, and
        /// reads the result as UTF-8.
        /// </summary>
        private String Decrypt(String EncryptedText)
        {
            //Convert the text we are about to Decrypt into a byte array
            byte[] TestText = new byte[EncryptedText.Length + 1];
            // Key and Vector are passed to CreateDecryptor in the order shown below. Its first
            // parameter is the key and its second is the IV.
            byte[] Key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] Vector = new Byte[0];
            try
            {
                // Vector is reassigned inside the try, so a failure in GetBytes is caught like any
                // other failure.
                Vector = Encoding.UTF8.GetBytes("KEY_HERE");
                // Create the DES decryption object
                var crypto = new DESCryptoServiceProvider();

                //convert our encrypted string to a byte array
                TestText = Convert.FromBase64String(EncryptedText);

                //create our crypto streams
                var ms = new System.IO.MemoryStream();
                // The CryptoStream is in write mode: ciphertext goes in, and plaintext collects in
                // ms.
                var CStream = new CryptoStream(ms, crypto.CreateDecryptor(Vector, Key), CryptoStreamMode.Write);
                CStream.Write(TestText, 0, TestText.Length);
                // FlushFinalBlock processes the last block and removes the padding. ms.ToArray()
                // holds the full plaintext only after this call.
                CStream.FlushFinalBlock();

                Encoding encoding = Encoding.UTF8;

                //convert our byte array into a string
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                // On any failure, such as bad Base64 or bad padding, the exception message is
                // returned as if it were the plaintext. The return value alone does not show
                // whether decryption worked.
                return ex.Message;
            }
        }

        /// <summary>
        /// Copies the narration into the first detail line's description, but only while that
        /// description is empty and the grid shows exactly one row. The table must have at least
        /// one row, or Rows[0] throws.
        /// </summary>
        protected void txtNarration_TextChanged(object sender, EventArgs e)
        {
            _dsData = (Data.DataSet)ViewState["CurrentFormDataStore"];
            if (string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].Rows[0]["VD_DESC"].ToString()) && glVchDetail.Rows.Count == 1)
            {
                _dsData.Tables["GL_VCHRDETAIL"].Rows[0]["VD_DESC"] = txtNarration.Text;
                // AcceptChanges marks every row of every table as unchanged, not only the row
                // edited here.
                _dsData.AcceptChanges();
                ViewState["CurrentFormDataStore"] = _dsData;
                glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                // grid_row_count is reset to 0 before rebinding. ENABLE_DISABLE_CR_DR fills the
                // total boxes only when it is 1.
                grid_row_count = 0;
                glVchDetail.DataBind();
            }
        }

        /// <summary>
        /// Reads _dsData as it already stands; it does not reload it from ViewState, so _dsData
        /// must be set before the call. The result is true in every case. A duplicate shows up only
        /// through the alert and the error message.
        /// </summary>
        bool Duplicate(String EncryptedText)
        {
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            for (int i = 0; i < glVchDetail.Rows.Count; ++i)
            {
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                // The account code is read from the TextBox at Controls[1] of cell 2 of each grid
                // row. The filter then counts matching rows in the whole table.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_ACC_CODE = '" + ((TextBox)glVchDetail.Rows[i].Cells[2].Controls[1]).Text.ToString() + "'";
                // A count above 1 means the code appears on more than one detail line. For
                // example, two lines with code 1001 give a count of 2 for each of them, so the
                // alert is registered once per matching row.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Duplicate Account Code  Not Allowed');</script>", false);
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Duplicate Account Code  Not Allowed", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                
            }
            // The filter for the last grid row is left on the default view when the method
            // returns.
            return true;
        }

        protected void copy_row_Click(object sender, EventArgs e)
        {
            // indexxx carries the selected row's index as text. An empty value shows an alert.
            // Non-numeric text makes Convert.ToInt32 throw.
            string index = indexxx.Value.ToString();
            if (index != "") {
                copy_row_fun(Convert.ToInt32(index));
            } else
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Select row which you want to copy');</script>", false);
        }
        protected void copy_voucher_Click(object sender, EventArgs e)
        {

        }

        protected void rdoGeneric_DSA_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio handlers keep at most one of the pair checked. Checking one clears the
            // other, and unchecking one does not check the other.
            if (rdoGeneric.Checked)
            {
                rdoCurVchrType.Checked = false;
            }
        }

        protected void rdoCurVchrType_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCurVchrType.Checked)
            {
                rdoGeneric.Checked = false;
            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {

        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }
        protected void copy_vch_Click(object sender, EventArgs e)
        {

        }
    }
}
