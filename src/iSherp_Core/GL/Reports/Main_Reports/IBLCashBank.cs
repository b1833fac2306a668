/*
 * Declares the cash/bank report calls: bank-code bounds for the selection, and three reports that
 * each take a main condition with its values and a separate opening condition with its own values.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cash/bank reports: position and book.
    /// </summary>
    public partial interface IBLCashBank
    {
        IEnvelope FromBankCode();
        IEnvelope ToBankCode();
        IEnvelope RptCashPosition(string whereCondition, object[] values, string openingCondition, object[] openingValues);
        IEnvelope RptCashBook(string whereCondition, object[] values, string openingCondition, object[] openingValues);
        /// <summary>
        /// Has the same arguments as RptCashBook; only the method called differs.
        /// </summary>
        IEnvelope RptCashBookWithoutActivity(string whereCondition, object[] values, string openingCondition, object[] openingValues);
    }
}
