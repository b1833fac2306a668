/*
 * Declares the chart-of-accounts report call and filtered reads by type, status, nature, account
 * type and open item.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the chart-of-accounts report.
    /// </summary>
    public partial interface RptIBLChartOfAccount
    {
        IEnvelope rptChartOfAccount(string whereCondition, object[] values);
        /// <summary>
        /// GetdataByAccountTypeCOA and GetdataByTypeCOA each have two overloads. All their
        /// arguments are strings, so the argument count alone picks the overload.
        /// </summary>
        IEnvelope GetdataByAccountTypeCOA(string type, string status, string accountType);
        IEnvelope GetdataByNatureTypStatuseCOA(string type, string status, string nature);
        /// <summary>
        /// Takes two nature codes, whereas GetdataByNatureTypStatuseCOA takes one.
        /// </summary>
        IEnvelope GetIncomeExpeseByAccountTypeCOA(string type, string status, string nature1, string nature2);
        IEnvelope GetdataByStatusCOA(string status);
        IEnvelope GetdataByTypeCOA(string type);
        IEnvelope GetdataByTypeCOA(string type, string status);
        IEnvelope GetdataByNatureCOA(string nature);
        IEnvelope GetdataByAccountTypeCOA(string accountType);
        IEnvelope GetdataByOpenItemCOA(string openItem);
    }
}
