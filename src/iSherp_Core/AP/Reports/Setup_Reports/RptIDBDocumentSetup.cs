using System;

using iSherp_Core;

namespace iSherp_Core.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed document setup: numbering types, verification levels and user authorities.
    /// </summary>
    public partial interface RptIDBDocumentSetup
    {
        IEnvelope GetDocument(decimal docId);
        IEnvelope GetVerifications(string companyCode, string siteCode, decimal docType);
        IEnvelope GetAuthorities(string companyCode, string siteCode, decimal docType);
    }
}
