using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP.Reports.Setup_Reports;
using GLDataLayer.AP;

namespace GLSetup.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed document setup of the current company.
    /// </summary>
    public partial class RptDocumentSetup : RptIDBDocumentSetup
    {
        #region Methods

        /// <summary>
        /// The numbering types of a document.
        /// </summary>
        public IEnvelope GetDocument(decimal docId)
        {
            return new DocumentSetup_BL().GetDocType(docId, Utilities.CompanyCode, Utilities.SiteCode);
        }

        /// <summary>
        /// The verification levels of a document type.
        /// </summary>
        public IEnvelope GetVerifications(string companyCode, string siteCode, decimal docType)
        {
            return new DocumentSetup_BL().GetVerifications(companyCode, siteCode, docType);
        }

        /// <summary>
        /// The user authorities of a document.
        /// </summary>
        public IEnvelope GetAuthorities(string companyCode, string siteCode, decimal docType)
        {
            return new DocumentSetup_BL().GetAuthorities(companyCode, siteCode, docType);
        }

        #endregion
    }
}
