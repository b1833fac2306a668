/*
 * Withholding-tax report contract: each of its three methods takes a where condition with its
 * parameter values and returns an envelope.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the withholding-tax reports.
    /// </summary>
    public partial interface IBLRptWHTReport
    {
        IEnvelope RptWHT(string whereCondition, object[] values);
        IEnvelope RptListofChallan(string whereCondition, object[] values);
        IEnvelope RptListofChallanDue(string whereCondition, object[] values);
    }
}
