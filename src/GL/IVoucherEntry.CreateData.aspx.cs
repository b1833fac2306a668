/*
 * Validates the voucher detail lines typed into the glVchDetail grid and copies their values into
 * the GL_VCHRDETAIL table of the page's dataset, and loads the lookup datasets the grid's pick
 * lists use. CreateVchrsData reads the dataset that an earlier step put in
 * ViewState["CurrentFormDataStore"] into the _dsData field. It matches each grid row to a dataset
 * row by transaction number, checks the row against the chart of accounts, cost centers, currency
 * and account protection, and writes the cell values into that row. loadPickListsData fills
 * ViewState keys with chart-of-account, cost-center and analysis datasets. The remaining handlers
 * toggle toolbar buttons and guard row selection in the grid.
 */
using alroRex.UserControls;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using AjaxControlToolkit;
using System.ServiceModel;

using iSherp_Core.GL;
using iSherp_Core;
using static alroRex.UserControls.CustomDrivedControls.CustomAspTextbox;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using AjaxControlToolkit.HTMLEditor;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using iSherp_Core.Debug;
using alroRex.UserControls.CheckLists;
using System.Data.SqlTypes;
using System.Web.UI.HtmlControls;
using System.Net.NetworkInformation;
using GLDataLayer;

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true only when no check rejects the voucher. Most checks register an alert, call
        /// Enable_SaveTopControl and return false at once, so later rows are not examined. The
        /// GetVoucherDetail message branch returns without calling Enable_SaveTopControl. The
        /// protection checks at the end do not return early: a blocking level sets Savedata to
        /// false and the loop goes on to the next row.
        /// </summary>
        public bool CreateVchrsData()
        {

            //Function to Get Data from the screen in the dataset      
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            bool Savedata = true;
            // Set from each grid row inside the loop and used in the alert texts. The
            // duplicate-account alert runs before the loop, so there transNo is still empty and
            // nothing is appended to its text.
            string transNo = "";
            // Keeps the cleaned account code after accountCode is reused for the cost-center code,
            // so checking_type can still receive the account code.
            string acctitle = "";

            DataRow[] CheckFilterRows;


            // Convert.ToInt32 turns a missing (null) ViewState value into 0, so the duplicate
            // check also runs when the key was never set.
            if (Convert.ToInt32(ViewState["AllowDuplicate"]) == 0)
            {
                foreach (DataRow r in _dsData.Tables["GL_VCHRDETAIL"].Rows)
                {

                    // Counts dataset rows that share this row's VD_ACC_CODE. For example, two
                    // detail rows both holding 1001 make Select return 2 and reject the voucher.
                    // This reads the codes already stored in the dataset, which this method does
                    // not write.
                    CheckFilterRows = _dsData.Tables["GL_VCHRDETAIL"].Select("VD_ACC_CODE ='" + r["VD_ACC_CODE"].ToString() + "'");
                    if (CheckFilterRows.Length > 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Chart of Account can not be same" + transNo + "');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;

                    }

                }
            }




            for (int i = 0; i < glVchDetail.Rows.Count; i++)
            {
                // The transaction number in the label in cell 41 is the key that links this grid
                // row to its GL_VCHRDETAIL row.
                transNo = ((Label)glVchDetail.Rows[i].Cells[41].Controls[1]).Text;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                // After this filter, DefaultView[0] in the steps below is the first dataset row
                // with this transaction number.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";

                // This is an exact text comparison, so a blank box does not count as "0" here and
                // passes this check.
                if (((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text == "0"
                     && ((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text == "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Debit And Credit can not be 0 at row" + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    Savedata = false; return Savedata;
                }
                // Grid rows with no matching dataset row are not validated or copied. They are
                // also skipped by the protection check below.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {
                    // Removes every character that is neither a letter, a digit nor an underscore
                    // before the lookup. For example, "10-01-001" becomes "1001001".
                    string accountCode = Regex.Replace(((ChartOfAccountCheckList)glVchDetail.Rows[i].Cells[2].Controls[1]).Text.ToString(), @"[^\w\d]", "");
                    acctitle = accountCode; 
                    // Values are written into the dataset row as the checks proceed. A rejection
                    // later in this row, or in a later row, therefore leaves the fields already
                    // copied in place.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["acc_title"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[3].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[3].Controls[1]).Text.ToString() : "";
                    if (string.IsNullOrWhiteSpace(accountCode) || string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[3].Controls[1]).Text) == true)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('ChartOfAccount can not be empty at row" + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;
                    }
                    String _status = "0";
                    DataSet _dsACItem;
                    // This lookup on _bl_ runs once for every matched grid row.
                    _dsACItem =(DataSet)_bl_.GetAll("", "").GetMaster();
                    // A code that matches no row leaves the view empty, which the next check
                    // catches.
                    _dsACItem.Tables["GL_CHARTOFACC"].DefaultView.RowFilter = "CA_ACC_CODE = '" + accountCode + "'";
                    // An unknown code raises an alert before DefaultView[0] is read.
                    if (_dsACItem.Tables["GL_CHARTOFACC"].DefaultView.Count == 0)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Chart of Account does not exist at row" + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;
                    }
                    // CA_ISNEGATIVE decides whether the balance check below runs, and CA_NATURE is
                    // passed to it.
                    string _isnegative = _dsACItem.Tables["GL_CHARTOFACC"].DefaultView[0]["CA_ISNEGATIVE"].ToString();
                    String _nature;
                    _nature = _dsACItem.Tables["GL_CHARTOFACC"].DefaultView[0]["CA_NATURE"].ToString();
                    // A blank box becomes 0. Text that is not a number makes Convert.ToDecimal
                    // throw a FormatException.
                    decimal _debitAmount = Convert.ToDecimal(string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text.ToString() : "0");
                    decimal _creditAmount = Convert.ToDecimal(string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text.ToString() : "0");
                    decimal _oldcr_amount, _oldangle_amount;
                    _oldcr_amount = 0;
                    _oldangle_amount = 0;
                    // Only when PCase is "E" are the amounts already stored in OLDDATA for this
                    // transaction number read. In every other case both old amounts stay 0. A
                    // missing PCase value makes ToString throw.
                    if (this.ViewState["PCase"].ToString() == "E")
                    {
                        DataSet dsOLD = new DataSet();
                        dsOLD = (DataSet)this.ViewState["OLDDATA"];
                        dsOLD.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + transNo + "'";
                        if (dsOLD.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                        {
                            // The old debit and credit come from the first OLDDATA row with the
                            // same transaction number. If no such row exists, both stay 0.
                            _oldangle_amount = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(dsOLD.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"].ToString()));
                            _oldcr_amount = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(dsOLD.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"].ToString()));
                        }
                        else
                        {
                            _oldcr_amount = 0;
                            _oldangle_amount = 0;
                        }
                    } else
                    {
                        _oldcr_amount = 0;
                        _oldangle_amount = 0;
                    }
                    // The check runs only when CA_ISNEGATIVE is exactly "0". For any other value
                    // the amounts are not checked against the account here.
                    if (_isnegative == "0") {
                        GLSetup.VoucherEntry _bl_1 = new GLSetup.VoucherEntry();
                        // The arguments go in the order credit, then debit, then old credit, then
                        // old debit. This matches the order of the two pairs of variables declared
                        // above.
                        string msg = _bl_1.GetVoucherDetail(UXUtilities.CompanyCode, accountCode, _nature, _creditAmount, _debitAmount, _oldcr_amount, _oldangle_amount).Message;

                        // Any non-empty Message from GetVoucherDetail rejects the row, and that
                        // message is shown after the row number.
                        if (msg != "")
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('" + "At row # " + HttpUtility.JavaScriptStringEncode(transNo) + "  " + HttpUtility.JavaScriptStringEncode(msg) + "');</script>", false);
                            Savedata = false;
                            return Savedata;
                        }
                    }
                    

                    // From here on accountCode holds the cleaned cost-center code from cell 4, not
                    // the account code.
                    accountCode = Regex.Replace(((CostOfCenterCheckList)glVchDetail.Rows[i].Cells[4].Controls[1]).Text.ToString(), @"[^\w\d]", "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["ccentredesc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text.ToString() : "";

                    // When PAR_COSTCNTR is "2", both the cost-center code and its description are
                    // required. For "1", see below. For any other value no emptiness check runs,
                    // but the code still goes through AccountCode_Check.
                    if (iSherp_Core.Parameters.PAR_COSTCNTR == "2")
                    {
                        if (string.IsNullOrWhiteSpace(accountCode) || string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text) == true)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('CostCenter can not be empty at row: " + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            Savedata = false;
                            return Savedata;
                        }
                    }

                    else if (iSherp_Core.Parameters.PAR_COSTCNTR == "1")//this is from GEneral_Para
                    {
                        IBLChartOfAccount _bl_coaa = new GLSetup.ChartOfAccount();
                        // checking_type receives the account code kept in acctitle and decides
                        // whether this account needs a cost-center description.
                        bool _flag = _bl_coaa.checking_type(acctitle);

                        // The code is always required. A blank description rejects the row only
                        // when _flag is true. For example, code "CC01" with a blank description
                        // and _flag false passes.
                        if (string.IsNullOrWhiteSpace(accountCode) || (string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text) == true & _flag == true))
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('CostCenter can not be empty at row: " + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            Savedata = false;
                            return Savedata;
                        }
                    }

                    _status = "1";
                    // The cleaned cost-center code, which can be empty when PAR_COSTCNTR is
                    // neither "1" nor "2", must pass AccountCode_Check, which is given "1" in
                    // _status by reference.
                    if (!UXUtilities.AccountCode_Check(accountCode, ref _status))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Cost Center does not exist at row: " + HttpUtility.JavaScriptStringEncode(transNo) + " ');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;
                    }
                    // Every row must use the same currency as the first grid row. For example, row
                    // 0 in USD and this row in EUR rejects the voucher.
                    if (((DropDownList)glVchDetail.Rows[i].Cells[24].Controls[1]).SelectedValue != ((DropDownList)glVchDetail.Rows[0].Cells[24].Controls[1]).SelectedValue)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Currency Should be Same at row" + HttpUtility.JavaScriptStringEncode(transNo) + "');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;
                    }

                    // The description and currency code are copied only after all the checks above
                    // have passed for this row.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DESC"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[23].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[23].Controls[1]).Text.ToString() : "";

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CURR_CODE"]= Convert.ToString(((DropDownList)glVchDetail.Rows[i].Cells[24].Controls[1]).SelectedValue);
                    


                    if (((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text == "0"
                        && ((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text == "0")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert","<script>alert('Debit And Credit Shoud be Enter at row: " + HttpUtility.JavaScriptStringEncode(transNo) + " Item');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        Savedata = false;
                        return Savedata;
                    }
                    // Amounts are stored as the text of the boxes, with a blank box becoming "0".
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[11].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[12].Controls[1]).Text.ToString() : "0";
                    // The reporting-currency boxes come in debit/credit pairs. Cells 13 and 14
                    // feed REPCURR1, 15 and 16 feed REPCURR2, and so on, up to cells 21 and 22 for
                    // REPCURR5.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[13].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[13].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[14].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[14].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[15].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[15].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[16].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[16].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[17].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[17].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[18].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[18].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[19].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[19].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[20].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[20].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[21].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[21].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[22].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[22].Controls[1]).Text.ToString() : "0";
                    // The five analysis descriptions come from the even cells 26 through 34.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis1_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis2_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis3_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[30].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[30].Controls[1]).Text.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis4_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[32].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[32].Controls[1]).Text.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[34].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[34].Controls[1]).Text.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_REF"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[35].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[35].Controls[1]).Text.ToString() : "";
                    // The party code is copied as it is, with no default for blank text, unlike
                    // the fields around it.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_PARTY_CODE"]=((SubLedgerCheckList)glVchDetail.Rows[i].Cells[36].Controls[1]).Text.ToString();
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["party_desc"]=string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[37].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[37].Controls[1]).Text.ToString() : "";
                    // An empty quantity box leaves whatever VD_QUANTITY the row already held.
                    if (((RadNumericTextBox)glVchDetail.Rows[i].Cells[38].Controls[1]).Text != "")
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_QUANTITY"]=((RadNumericTextBox)glVchDetail.Rows[i].Cells[38].Controls[1]).Text;
                    // A blank customer/supplier code is stored as "0", while its description
                    // defaults to an empty string.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CUSTSUPP_CODE"]=string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[39].Controls[1]).Text) == false ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[39].Controls[1]).Text.ToString() : "0";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["vd_custsupp_desc"] = string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[40].Controls[1]).Text) == false ? ((RadTextBox)glVchDetail.Rows[i].Cells[40].Controls[1]).Text.ToString() : "";

                }

                // The filter is cleared before the protection check below.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                // Select ignores the DefaultView filter. An empty result, for example a grid row
                // with no dataset match, skips the protection check for this row.
                DataRow[] _vchrRows = _dsData.Tables["GL_VCHRDETAIL"].Select("VD_TRANS_NO = '" + transNo + "'");
                GLSetup.VoucherEntry _bl_2 = new GLSetup.VoucherEntry();

                //if its protection enable that combination should not addded/modified

                if (_dsData.Tables["GL_PROTECACC"].Rows.Count > 0 && _vchrRows.Length > 0)
                {
                    // Like the copy step above, this matches the row by transaction number.
                    string _ac = Regex.Replace(_vchrRows[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");

                    // The same cleaned code is passed as both account arguments, together with the
                    // voucher type from Txt_VouchType. The result is kept in the _envelope and
                    // _InitialisationValue fields, replacing what the previous row left there.
                    _envelope = _bl_2.GetProtecAccounts(UXUtilities.CompanyCode, _ac, _ac, Txt_VouchType.Text.ToString());

                    _InitialisationValue = (DataSet)_envelope.GetMaster();

                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // Only the first returned row is read. pa_protec_on 1 means debit, 2
                            // means credit and 3 means both. DBNull or any other value raises no
                            // message. When pa_protec_on matches, pa_protec_lvl must not be
                            // DBNull, because Convert.ToInt32 would throw.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1)
                            {
                                string msg = HttpUtility.JavaScriptStringEncode("Account code " + _vchrRows[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.");

                                // For debit protection, level 2 blocks the save with an alert. Any
                                // other level only opens a confirmation dialog and leaves Savedata
                                // true.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + msg + "');</script>", false);
                                    Savedata = false;
                                }
                                else
                                {
                                    // This script gets its script tags from addScriptTags and is
                                    // registered against this.GetType(), unlike the other messages.
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + msg + "');", true);
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string msg = HttpUtility.JavaScriptStringEncode("Account code " + _vchrRows[0]["VD_ACC_CODE"].ToString() + " is protected for debit and credit entry.");
                                // For debit-and-credit protection the levels work the other way
                                // round. For example, level 2 opens the confirmation dialog and
                                // keeps Savedata true, while level 1 shows an alert and sets it to
                                // false.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + msg + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + msg + "');</script>", false);
                                    Savedata = false;


                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2)
                            {
                                string msg = HttpUtility.JavaScriptStringEncode("Account code " + _vchrRows[0]["VD_ACC_CODE"].ToString() + " is protected for credit entry.");
                                // Credit protection uses the same level rule as the
                                // debit-and-credit case: level 2 asks for confirmation, and any
                                // other level blocks the save.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + msg + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + msg + "');</script>", false);
                                    Savedata = false;


                                }
                            }
                        }
                    }
                }
            }
            // True here means every matched row passed and no protection rule blocked the save,
            // though confirmation dialogs may still have been registered.
            return Savedata;
        }

        /// <summary>
        /// Stores each lookup dataset under its own ViewState key, so it goes out with the page's
        /// view state and can be read back on later postbacks.
        /// </summary>
        private void loadPickListsData()
        {

            IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
            IEnvelope _env = new Envelope();
            _env = _bl.GetAll("", "");
            // The level widths go into the levelWidth field and also into ViewState["LevelWidth"]
            // for later requests.
            levelWidth = _bl.GetCOALevelsWidth();
            ViewState["LevelWidth"] = levelWidth;
            String maskAC = _bl.GetMaskedString(levelWidth);
            // This local _dsData hides the page field of the same name, so CreateVchrsData's
            // dataset is not touched here.
            DataSet _dsData = (DataSet)_env.GetMaster();
            ViewState["mydataset"] = _dsData;

            // The cost-center, Analysis1 to Analysis5 datasets follow the same pattern: fetch
            // through the business layer, take GetMaster, and store under a "_PL" key.
            IBLCostOfCenters _bl_costs = new GLSetup.CostCenters();
            DataSet _dscost = (DataSet)_bl_costs.GetAll().GetMaster();
            ViewState["cst_cntr_PL"] = _dscost;

            IBLAnalysis1 _bl_analysis1 = new GLSetup.Analysis1_BL();
            DataSet _dsanalaysis1 = (DataSet)_bl_analysis1.GetallAnalysis1().GetMaster();
            ViewState["Ana1_PL"] = _dsanalaysis1;

            IBLAnalysis2 _bl_analysis2 = new GLSetup.Analysis2_BL();
            DataSet _dsanalaysis2 = (DataSet)_bl_analysis2.GetallAnalysis2().GetMaster();
            ViewState["Ana2_PL"] = _dsanalaysis2;

            IBLAnalysis3 _bl_analysis3 = new GLSetup.Analysis3_BL();
            DataSet _dsanalaysis3 = (DataSet)_bl_analysis3.GetallAnalysis3().GetMaster();
            ViewState["Ana3_PL"] = _dsanalaysis3;


            IBLAnalysis4 _bl_analysis4 = new GLSetup.Analysis4_BL();
            DataSet _dsanalaysis4 = (DataSet)_bl_analysis4.GetallAnalysis4().GetMaster();
            ViewState["Ana4_PL"] = _dsanalaysis4;

            IBLAnalysis5 _bl_analysis5 = new GLSetup.Analysis5_BL();
            DataSet _dsanalaysis5 = (DataSet)_bl_analysis5.GetallAnalysis5().GetMaster();
            ViewState["Ana5_PL"] = _dsanalaysis5;
        }
        /// <summary>
        /// Turns the Save and Undo buttons back on together.
        /// </summary>
        private void enableBts()
        {
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;

        }
        protected void DescriptionValue_ValueChanged(object sender, EventArgs e)
        {

        }
        protected void glVchDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow row = glVchDetail.SelectedRow;
            // Shows the text of cell 6 of the newly selected row in the AccProtected2 label.
            AccProtected2.Text = "You selected " + row.Cells[6].Text + ".";
        }

        protected void glVchDetail_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            GridViewRow row = glVchDetail.Rows[e.NewSelectedIndex];

            // Cancelling the selection leaves the selected index unchanged, so
            // SelectedIndexChanged is not raised for a row whose cell 1 text is exactly "ANATR".
            if (row.Cells[1].Text == "ANATR") {
                e.Cancel = true;
            }
        }
    }
}
