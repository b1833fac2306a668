using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the chart of accounts (GL_CHARTOFACC).
    /// </summary>
    public partial interface IBLChartOfAccount
    {
        IEnvelope GetAll(string whereCondition, string orderBy);
        IEnvelope GetallRecords_Expression(string whereCondition, string orderBy);
    }
}
