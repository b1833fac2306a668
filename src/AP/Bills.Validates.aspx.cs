/*
 * Checks a bill before it is accepted and returns "0" when every check passes, or else the message
 * of the first check that fails. Header controls are checked first: number, voucher type,
 * supplier, cost center, sub ledger and exchange rates. The detail lines come from the DataTable
 * stored in ViewState under "CurrentTable". Per-column LINQ filters look for negative, "0" or
 * empty cells in those lines. A duplicate-invoice lookup, chosen by a stored preference, only
 * rejects bills flagged new in ViewState. Any exception is logged and shown in lblError. Because
 * each failure jumps straight to the return, the order of the checks decides which message the
 * user sees.
 */
#region Namespace
using System;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.ServiceModel;
#endregion
namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page

    {
        /// <summary>
        /// Validating Credentials of Bill
        /// </summary>
        /// <returns></returns>
        public string Validates()
        {
            // "0" is the pass value. Each failing check overwrites it with a message and jumps to
            // endLine, so no later check runs and only one message is ever returned.
            string strReturn = "0";
            // isNew is only used by the duplicate-invoice step further down: when it is false, a
            // duplicate invoice number does not stop the bill.
            bool isNew = (bool)ViewState["isNew"];
            // dt holds the bill's detail lines. Every line check below indexes its columns by name
            // (BD_FRGTCHRG, BD_DEBIT_ACC, BD_RATE and so on), so the table must carry all of them;
            // a missing column throws and ends up in the catch block.
            DataTable dt = (DataTable)ViewState["CurrentTable"];
            try
            {
                /* Validation No.1 */
                string No = txtbm_no.Text;
                // IsNullOrEmpty only rejects null or "", so a number made only of spaces passes
                // this check.
                if (string.IsNullOrEmpty(No))
                {
                    strReturn = "" + "You have not specified 'No.'." + "";
                    goto endLine;
                }
                //Validation No.2
                if (ddlVchType.SelectedItem.Text == "")
                {
                    // The voucher type is judged by the visible text of the selected dropdown
                    // item, not by its value.
                    strReturn = "" + "Error: Voucher Type Cannot be Empty" + "";
                    goto endLine;
                }
                // Every hyphen is removed before the test. For example, "01-002-0003" becomes
                // "010020003", and an entry of only hyphens such as "---" becomes empty and fails
                // here.
                string txtSupplierCode = Regex.Replace(SupplierCheckList.Text, "[-]", string.Empty);
                if (string.IsNullOrEmpty(txtSupplierCode))
                {
                    strReturn = "" + "You have not specified supplier code." + "";
                    goto endLine;
                }
                // The stripped code is passed to bil.ValidateInactiveAccCode together with
                // company. A result of exactly "0" is reported as an inactive supplier, and any
                // other result lets validation continue.
                string SupplierCode = bil.ValidateInactiveAccCode(company, txtSupplierCode);
                if (SupplierCode == "0")
                {
                    strReturn = "" + "You have specified an Inactive supplier." + "";
                    goto endLine;
                }
                // Hyphens are stripped the same way as for the supplier, so "--" counts as an
                // empty cost center and gets the invalid cost center message.
                string txtCostCenter = Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty);
                if (string.IsNullOrEmpty(txtCostCenter))
                {
                    strReturn = "" + "You have defined an invalid Cost Center" + "";
                    goto endLine;
                }

                // The sub ledger text is used as entered, with no hyphen stripping. The message
                // ends with lblSub.Text, so the user sees whatever caption that label currently
                // shows.
                string txtSubLedger = SubLedgerCheckList.Text;
                if (string.IsNullOrEmpty(txtSubLedger))
                {
                    strReturn = "" + "You have defined an invalid " + lblSub.Text + "";
                    goto endLine;
                }

                // An empty preference result is normalised to "0" by the next lines, so the
                // variable is never left null or empty.
                string negetivePref = vchr.GetPrefPerm("06", "AP10", "0000003100");
                if (string.IsNullOrEmpty(negetivePref))
                {
                    negetivePref = "0";
                }

                if (dt != null)
                {
                    // Only strictly negative freight charges fail: -5 is rejected, while 0 and
                    // 12.50 pass. Convert.ToDecimal throws on a DBNull or non-numeric cell, and
                    // that exception is handled by the catch block rather than producing this
                    // message.
                    DataTable dtFreightZero = null; int CountFreightZero = 0;
                    EnumerableRowCollection<DataRow> queryFreightZero = from a in dt.AsEnumerable()
                                                                        where Convert.ToDecimal(a["BD_FRGTCHRG"]) < 0
                                                                        select a;
                    // CopyToDataTable throws InvalidOperationException on an empty sequence, which
                    // is why the rows are copied only after Any() confirms there is at least one
                    // match.
                    if (queryFreightZero.Any())
                    {
                        dtFreightZero = queryFreightZero.CopyToDataTable();
                        CountFreightZero = dtFreightZero.Rows.Count;
                    }
                    // A count of one or more matching rows is enough to fail; the message does not
                    // say which line is wrong.
                    if (CountFreightZero > 0)
                    {
                        strReturn = "Error: You have specified invalid freight charges.";
                        goto endLine;
                    }
                }
                if (dt != null)
                {
                    // The loading-charge check works like the freight check, rejecting any line
                    // whose BD_LOADCHRG converts to a negative decimal.
                    DataTable dtLoadingZero = null; int CountLoadingZero = 0;
                    EnumerableRowCollection<DataRow> queryLoadingZero = from a in dt.AsEnumerable()
                                                                        where Convert.ToDecimal(a["BD_LOADCHRG"]) < 0
                                                                        select a;
                    if (queryLoadingZero.Any())
                    {
                        dtLoadingZero = queryLoadingZero.CopyToDataTable();
                        CountLoadingZero = dtLoadingZero.Rows.Count;
                    }
                    if (CountLoadingZero > 0)
                    {
                        strReturn = "Error: You have specified invalid loading charges.";
                        goto endLine;
                    }
                }
                if (dt != null)
                {
                    // The packing-charge check works the same way on BD_PACKCHRG.
                    DataTable dtPakingZero = null; int CountPackingZero = 0;
                    EnumerableRowCollection<DataRow> queryPackingZero = from a in dt.AsEnumerable()
                                                                        where Convert.ToDecimal(a["BD_PACKCHRG"]) < 0
                                                                        select a;
                    if (queryPackingZero.Any())
                    {
                        dtPakingZero = queryPackingZero.CopyToDataTable();
                        CountPackingZero = dtPakingZero.Rows.Count;
                    }
                    if (CountPackingZero > 0)
                    {
                        strReturn = "Error: You have specified invalid " + " packing charges.";
                        goto endLine;
                    }
                }
                if (dt != null)
                {
                    // The service-charge check works the same way on BD_SRVCCHRG.
                    DataTable dtServiceZero = null; int CountServiceZero = 0;
                    EnumerableRowCollection<DataRow> queryServiceZero = from a in dt.AsEnumerable()
                                                                        where Convert.ToDecimal(a["BD_SRVCCHRG"]) < 0
                                                                        select a;
                    if (queryServiceZero.Any())
                    {
                        dtServiceZero = queryServiceZero.CopyToDataTable();
                        CountServiceZero = dtServiceZero.Rows.Count;
                    }
                    if (CountServiceZero > 0)
                    {
                        strReturn = "Error: You have specified invalid " + " service charges.";
                        goto endLine;
                    }
                }
                /* BEGIN: For Validatin Currency */
                if (txtCurrency1.Text == "" || txtCurrency2.Text == "" || txtCurrency3.Text == "" || txtCurrency4.Text == "" || txtCurrency5.Text == "")
                {
                    // The test fails when any one of the five exchange-rate text boxes is empty.
                    // Only emptiness is tested here; the text is not parsed as a number.
                    strReturn = "Exchange rate for should be greater than or equal to 0.";
                    goto endLine;
                }
                // This is the first check that fails on a null table. The charge checks above
                // simply skip themselves when dt is null, so a missing table reaches this point
                // and gets this message.
                if (dt == null || dt.Rows.Count == 0)
                {
                    strReturn = "You have not entered any transaction";
                    goto endLine;
                }
                // The ageing basis index picks which date is required. Index 0 needs a value in
                // the dtDate picker, while indexes 1 and 2 both test txtAging but give different
                // messages. Any other index requires no date here.
                if (ddlAging.SelectedIndex == 0)
                {
                    if (!dtDate.SelectedDate.HasValue)
                    {
                        // HasValue is false when no date has been picked, so a blank picker fails
                        // under the first ageing basis.
                        strReturn = "You have not specified Document Date!";
                        goto endLine;
                    }
                }
                if (ddlAging.SelectedIndex == 1)
                {
                    if (string.IsNullOrEmpty(txtAging.Text))
                    {
                        strReturn = "You have not specified Supplier Invoice Date!";
                        goto endLine;
                    }
                }
                if (ddlAging.SelectedIndex == 2)
                {
                    if (string.IsNullOrEmpty(txtAging.Text))
                    {
                        strReturn = "You have not specified Delivery Date!";
                        goto endLine;
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // DBNull.ToString() returns "", so a debit account cell that is DBNull
                        // counts as empty here in the same way as a cell holding "".
                        DataTable dtDebitAccount = null; int CountDebitAccount = 0;
                        EnumerableRowCollection<DataRow> queryDebitAccount = from a in dt.AsEnumerable()
                                                                             where string.IsNullOrEmpty(a["BD_DEBIT_ACC"].ToString())
                                                                             select a;
                        if (queryDebitAccount.Any())
                        {
                            dtDebitAccount = queryDebitAccount.CopyToDataTable();
                            CountDebitAccount = dtDebitAccount.Rows.Count;
                        }
                        if (CountDebitAccount > 0)
                        {
                            strReturn = "Error: You have not specified Debit A/c";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtItem = null; int CountItem = 0;
                        EnumerableRowCollection<DataRow> queryItem = from a in dt.AsEnumerable()
                                                                     where string.IsNullOrEmpty(a["BD_PRD_CODE"].ToString())
                                                                     select a;
                        if (queryItem.Any())
                        {
                            dtItem = queryItem.CopyToDataTable();
                            CountItem = dtItem.Rows.Count;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Select())
                        {
                            if (!string.IsNullOrEmpty(item["BD_PRD_CODE"].ToString()))
                            {
                                if (string.IsNullOrEmpty(item["BD_UNIT_CODE"].ToString()))
                                {
                                    // The row number comes from the lblRowNumber column of the
                                    // detail table, not from the row's position in dt.
                                    strReturn = "You have not specified Unit at line " + item["lblRowNumber"].ToString();
                                    goto endLine;
                                }
                            }
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtQtyOrd = null; int CountQtyOrd = 0;
                        EnumerableRowCollection<DataRow> queryQtyOrd = from a in dt.AsEnumerable()
                                                                       where string.IsNullOrEmpty(a["BD_QTY_ORD"].ToString())
                                                                       select a;
                        if (queryQtyOrd.Any())
                        {
                            dtQtyOrd = queryQtyOrd.CopyToDataTable();
                            CountQtyOrd = dtQtyOrd.Rows.Count;
                        }
                        if (CountQtyOrd > 0)
                        {
                            strReturn = "Error: You have not specified Quantity Ordered";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtQtyOrdZero = null; int CountQtyOrdZero = 0;
                        EnumerableRowCollection<DataRow> queryQtyOrdZero = from a in dt.AsEnumerable()
                                                                           where a["BD_QTY_ORD"].ToString() == "0"
                                                                           select a;
                        if (queryQtyOrdZero.Any())
                        {
                            dtQtyOrdZero = queryQtyOrdZero.CopyToDataTable();
                            CountQtyOrdZero = dtQtyOrdZero.Rows.Count;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtQtyRec = null; int CountQtyRec = 0;
                        EnumerableRowCollection<DataRow> queryQtyRec = from a in dt.AsEnumerable()
                                                                       where string.IsNullOrEmpty(a["BD_QTY_RECVD"].ToString())
                                                                       select a;
                        if (queryQtyRec.Any())
                        {
                            dtQtyRec = queryQtyRec.CopyToDataTable();
                            CountQtyRec = dtQtyRec.Rows.Count;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtQtyRecZero = null; int CountQtyRecZero = 0;
                        EnumerableRowCollection<DataRow> queryQtyRecZero = from a in dt.AsEnumerable()
                                                                           where a["BD_QTY_RECVD"].ToString() == "0"
                                                                           select a;
                        if (queryQtyRecZero.Any())
                        {
                            dtQtyRecZero = queryQtyRecZero.CopyToDataTable();
                            CountQtyRecZero = dtQtyRecZero.Rows.Count;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtRateZero = null; int CountRateNoLong = 0; int CountRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryRateNoLong = from a in dt.AsEnumerable()
                                                                           where a["BD_RATE"].ToString() == "0"
                                                                           select a;
                        EnumerableRowCollection<DataRow> queryRateEmpty = from a in dt.AsEnumerable()
                                                                          where string.IsNullOrEmpty(a["BD_RATE"].ToString())
                                                                          select a;
                        if (queryRateNoLong.Any())
                        {
                            dtRateZero = queryRateNoLong.CopyToDataTable();
                            CountRateNoLong = dtRateZero.Rows.Count;
                        }
                        if (queryRateEmpty.Any())
                        {
                            dtRateZero = queryRateEmpty.CopyToDataTable();
                            CountRateEmpty = dtRateZero.Rows.Count;
                        }
                    }

                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtDiscRateZero = null; int CountDiscRateNoLong = 0; int CountDiscRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryDiscRateNoLong = from a in dt.AsEnumerable()
                                                                               where a["BD_DISC_RATE"].ToString() == "0"
                                                                               select a;
                        EnumerableRowCollection<DataRow> queryDiscRateEmpty = from a in dt.AsEnumerable()
                                                                              where string.IsNullOrEmpty(a["BD_DISC_RATE"].ToString())
                                                                              select a;
                        if (queryDiscRateNoLong.Any())
                        {
                            dtDiscRateZero = queryDiscRateNoLong.CopyToDataTable();
                            CountDiscRateNoLong = dtDiscRateZero.Rows.Count;
                        }
                        if (queryDiscRateEmpty.Any())
                        {
                            dtDiscRateZero = queryDiscRateEmpty.CopyToDataTable();
                            CountDiscRateEmpty = dtDiscRateZero.Rows.Count;
                        }
                    }

                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtSalesTaxZero = null; int CountTaxRateNoLong = 0; int CountTaxRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryTaxRateNoLong = from a in dt.AsEnumerable()
                                                                              where a["BD_SALESTAX_RATE"].ToString() == "0"
                                                                              select a;
                        EnumerableRowCollection<DataRow> queryTaxRateEmpty = from a in dt.AsEnumerable()
                                                                             where string.IsNullOrEmpty(a["BD_SALESTAX_RATE"].ToString())
                                                                             select a;
                        if (queryTaxRateNoLong.Any())
                        {
                            dtSalesTaxZero = queryTaxRateNoLong.CopyToDataTable();
                            CountTaxRateNoLong = dtSalesTaxZero.Rows.Count;
                        }
                        if (queryTaxRateEmpty.Any())
                        {
                            dtSalesTaxZero = queryTaxRateEmpty.CopyToDataTable();
                            CountTaxRateEmpty = dtSalesTaxZero.Rows.Count;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // A commission rate cell fails when its text is exactly "0" or empty. The
                        // zero test compares strings, so a stored 0 whose text is "0" fails, but a
                        // value whose text is "0.00" passes this filter.
                        DataTable dtConRateZero = null; int CountConRateNoLong = 0; int CountConRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryConRateNoLong = from a in dt.AsEnumerable()
                                                                              where a["BD_CED_UNITRATE"].ToString() == "0"
                                                                              select a;
                        EnumerableRowCollection<DataRow> queryConRateEmpty = from a in dt.AsEnumerable()
                                                                             where string.IsNullOrEmpty(a["BD_CED_UNITRATE"].ToString())
                                                                             select a;
                        if (queryConRateNoLong.Any())
                        {
                            dtConRateZero = queryConRateNoLong.CopyToDataTable();
                            CountConRateNoLong = dtConRateZero.Rows.Count;
                        }
                        if (queryConRateEmpty.Any())
                        {
                            dtConRateZero = queryConRateEmpty.CopyToDataTable();
                            CountConRateEmpty = dtConRateZero.Rows.Count;
                        }
                        // Both counts are combined, so even one zero line or one empty line is
                        // enough to reject the bill.
                        if (CountConRateNoLong > 0 || CountConRateEmpty > 0)
                        {
                            strReturn = "Error: You have not specified Commission Rate";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The same zero-or-empty string test is applied to BD_EXCSDUTY_RATE, and a
                        // failure is reported with the "Commission%" message.
                        DataTable dtCommisionZero = null; int CommisionNoLong = 0; int CountCommisionEmpty = 0;
                        EnumerableRowCollection<DataRow> queryCommisionNoLong = from a in dt.AsEnumerable()
                                                                                where a["BD_EXCSDUTY_RATE"].ToString() == "0"
                                                                                select a;
                        EnumerableRowCollection<DataRow> queryComissionEmpty = from a in dt.AsEnumerable()
                                                                               where string.IsNullOrEmpty(a["BD_EXCSDUTY_RATE"].ToString())
                                                                               select a;
                        if (queryCommisionNoLong.Any())
                        {
                            dtCommisionZero = queryCommisionNoLong.CopyToDataTable();
                            CommisionNoLong = dtCommisionZero.Rows.Count;
                        }
                        if (queryComissionEmpty.Any())
                        {
                            dtCommisionZero = queryComissionEmpty.CopyToDataTable();
                            CountCommisionEmpty = dtCommisionZero.Rows.Count;
                        }
                        if (CommisionNoLong > 0 || CountCommisionEmpty > 0)
                        {
                            strReturn = "Error: You have not specified Commission%";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // BD_CUSTOMDUTY_RATE must be neither "0" nor empty text on any line, using
                        // the same string comparison as the rate checks above.
                        DataTable dtDutyRateZero = null; int CountDutyRateNoLong = 0; int CountDutyRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryDutyRateNoLong = from a in dt.AsEnumerable()
                                                                               where a["BD_CUSTOMDUTY_RATE"].ToString() == "0"
                                                                               select a;
                        EnumerableRowCollection<DataRow> queryDutyRateEmpty = from a in dt.AsEnumerable()
                                                                              where string.IsNullOrEmpty(a["BD_CUSTOMDUTY_RATE"].ToString())
                                                                              select a;
                        if (queryDutyRateNoLong.Any())
                        {
                            dtDutyRateZero = queryDutyRateNoLong.CopyToDataTable();
                            CountDutyRateNoLong = dtDutyRateZero.Rows.Count;
                        }
                        if (queryDutyRateEmpty.Any())
                        {
                            dtDutyRateZero = queryDutyRateEmpty.CopyToDataTable();
                            CountDutyRateEmpty = dtDutyRateZero.Rows.Count;
                        }
                        if (CountDutyRateNoLong > 0 || CountDutyRateEmpty > 0)
                        {
                            strReturn = "Error: You have not specified Custom Duty Rate";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtDutyRateZero = null; int CountDutyRateNoLong = 0; int CountDutyRateEmpty = 0;
                        EnumerableRowCollection<DataRow> queryDutyRateNoLong = from a in dt.AsEnumerable()
                                                                               where a["BD_CUSTOMDUTY_RATE"].ToString() == "0"
                                                                               select a;
                        EnumerableRowCollection<DataRow> queryDutyRateEmpty = from a in dt.AsEnumerable()
                                                                              where string.IsNullOrEmpty(a["BD_CUSTOMDUTY_RATE"].ToString())
                                                                              select a;
                        if (queryDutyRateNoLong.Any())
                        {
                            dtDutyRateZero = queryDutyRateNoLong.CopyToDataTable();
                            CountDutyRateNoLong = dtDutyRateZero.Rows.Count;
                        }
                        if (queryDutyRateEmpty.Any())
                        {
                            dtDutyRateZero = queryDutyRateEmpty.CopyToDataTable();
                            CountDutyRateEmpty = dtDutyRateZero.Rows.Count;
                        }
                        if (CountDutyRateNoLong > 0 || CountDutyRateEmpty > 0)
                        {
                            strReturn = "Error: You have not specified Custom Duty Rate";
                            goto endLine;
                        }
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtNetAmountZero = null; int CountNetAmountNoLong = 0; int CountNetAmountEmpty = 0;
                        EnumerableRowCollection<DataRow> queryNetAmountNoLong = from a in dt.AsEnumerable()
                                                                                where a["BD_NET_AMT"].ToString() == "0"
                                                                                select a;
                        EnumerableRowCollection<DataRow> queryNetAmountEmpty = from a in dt.AsEnumerable()
                                                                               where string.IsNullOrEmpty(a["BD_NET_AMT"].ToString())
                                                                               select a;
                        if (queryNetAmountNoLong.Any())
                        {
                            dtNetAmountZero = queryNetAmountNoLong.CopyToDataTable();
                            CountNetAmountNoLong = dtNetAmountZero.Rows.Count;
                        }
                        if (queryNetAmountEmpty.Any())
                        {
                            dtNetAmountZero = queryNetAmountEmpty.CopyToDataTable();
                            CountNetAmountEmpty = dtNetAmountZero.Rows.Count;
                        }
                    }


                }
                if (dt.Rows.Count > 0)
                {
                    // Only a further account cell whose text is exactly "0" is rejected here; an
                    // empty BD_FUR_AC cell passes this check.
                    DataTable dtFurAcZero = null; int CountFurAcNoLong = 0;
                    EnumerableRowCollection<DataRow> queryFurAcNoLong = from a in dt.AsEnumerable()
                                                                        where a["BD_FUR_AC"].ToString() == "0"
                                                                        select a;
                    if (queryFurAcNoLong.Any())
                    {
                        dtFurAcZero = queryFurAcNoLong.CopyToDataTable();
                        CountFurAcNoLong = dtFurAcZero.Rows.Count;
                    }
                    if (CountFurAcNoLong > 0)
                    {
                        strReturn = "Error: You have specified an invalid Further A/c Code";
                        goto endLine;
                    }
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // A further tax rate that is "0" or empty on any line rejects the bill,
                        // using the same string comparison as the other rate checks.
                        DataTable dtFurTaxZero = null; int CountFurTaxNoLong = 0; int CountFurTaxEmpty = 0;
                        EnumerableRowCollection<DataRow> queryFurTaxNoLong = from a in dt.AsEnumerable()
                                                                             where a["BD_FURTAX_RATE"].ToString() == "0"
                                                                             select a;
                        EnumerableRowCollection<DataRow> queryFurTaxEmpty = from a in dt.AsEnumerable()
                                                                            where string.IsNullOrEmpty(a["BD_FURTAX_RATE"].ToString())
                                                                            select a;
                        if (queryFurTaxNoLong.Any())
                        {
                            dtFurTaxZero = queryFurTaxNoLong.CopyToDataTable();
                            CountFurTaxNoLong = dtFurTaxZero.Rows.Count;
                        }
                        if (queryFurTaxEmpty.Any())
                        {
                            dtFurTaxZero = queryFurTaxEmpty.CopyToDataTable();
                            CountFurTaxEmpty = dtFurTaxZero.Rows.Count;
                        }
                        if (CountFurTaxNoLong > 0 || CountFurTaxEmpty > 0)
                        {
                            strReturn = "Error: You have specified an invalid Further Tax Rate";
                            goto endLine;
                        }
                    }
                }
                string txtInvoice = txtSuppInv.Text;
                // The supplier code is stripped of hyphens again, in the same way as the supplier
                // check near the top, so the duplicate lookup gets the same code form that
                // bil.ValidateInactiveAccCode received.
                string txtSupplierCodeDup = Regex.Replace(SupplierCheckList.Text, "[-]", string.Empty);
                bool ExistsInvoiceNum = false;
                bool ExistsInvoiceName = false;
                // This preference decides how duplicates are searched. With "0", the invoice
                // number alone is looked up; with "1", the number is looked up for this supplier.
                // Any other value, or an empty invoice number, skips the lookup and leaves both
                // flags false.
                string prefInvoicePermission = vchr.GetPrefPerm("06", "APBL", "0000000200");
                // prefZeroBalance is read here alongside the invoice preference, under the same
                // first two arguments.
                string prefZeroBalance = vchr.GetPrefPerm("06", "APBL", "0000000300");

                if (prefInvoicePermission == "0" && !string.IsNullOrEmpty(txtInvoice))
                {
                    ExistsInvoiceNum = bil.CheckifDuplcateInvoiceByNumber(txtInvoice);
                }
                else if (prefInvoicePermission == "1" && !string.IsNullOrEmpty(txtInvoice))
                {
                    ExistsInvoiceName = bil.CheckifDuplcateInvoiceBySupplier(txtInvoice, txtSupplierCodeDup);
                }
                // When the bill is not new, both duplicate results are ignored and validation goes
                // on to the ageing check. Only a new bill is rejected for a duplicate.
                if (!isNew)
                {

                }
                else if (ExistsInvoiceNum)
                {
                    // The message quotes the entered invoice number. For example, txtSuppInv
                    // holding "INV-10" gives "Error: Invoice number INV-10 already exists."
                    // followed by the request for a new number.
                    strReturn = "Error: Invoice number " + txtInvoice + " already exists." + "~r~n Please specify a new invoice number";
                    goto endLine;
                }
                else if (ExistsInvoiceName)
                {
                    // This branch is only reachable when the supplier-scoped lookup was chosen by
                    // preference value "1" and reported a match.
                    strReturn = "Error: Invoice number " + txtInvoice + " already exists for this supplier." + "~r~n Please specify a new invoice number";
                    goto endLine;
                }

                if (string.IsNullOrEmpty(ddlAging.SelectedItem.Text))
                {
                    // The ageing basis is tested by the visible text of the selected item. The
                    // ageing index has already been used above to choose which date to require.
                    strReturn = "Error: Ageing basis can not be empty";
                    goto endLine;
                }
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataTable dtFurDiscAmtZero = null; int CountFurDiscAmtNoLong = 0; int CountFurDiscAmtEmpty = 0;
                        EnumerableRowCollection<DataRow> queryFurDiscAmtNoLong = from a in dt.AsEnumerable()
                                                                                 where a["BD_FURTAX_RATE"].ToString() == "0"
                                                                                 select a;
                        EnumerableRowCollection<DataRow> queryFurDiscAmtEmpty = from a in dt.AsEnumerable()
                                                                                where string.IsNullOrEmpty(a["BD_FURTAX_RATE"].ToString())
                                                                                select a;
                        if (queryFurDiscAmtNoLong.Any())
                        {
                            dtFurDiscAmtZero = queryFurDiscAmtNoLong.CopyToDataTable();
                            CountFurDiscAmtNoLong = dtFurDiscAmtZero.Rows.Count;
                        }
                        if (queryFurDiscAmtEmpty.Any())
                        {
                            dtFurDiscAmtZero = queryFurDiscAmtEmpty.CopyToDataTable();
                            CountFurDiscAmtEmpty = dtFurDiscAmtZero.Rows.Count;
                        }
                        if (CountFurDiscAmtNoLong > 0 || CountFurDiscAmtEmpty > 0)
                        {
                            strReturn = "Error: You have specified an invalid further discount amount";
                            goto endLine;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged through ErrorLogger, and its message is shown in red in
                // lblError. Execution then falls through to the return with strReturn unchanged,
                // because the catch block does not assign it.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            strReturn = strReturn;
        // Every failing check jumps here with its message already in strReturn, while the catch
        // path and the path where all checks pass reach this label by falling through.
        endLine:
            return strReturn;
        }

    }
}
