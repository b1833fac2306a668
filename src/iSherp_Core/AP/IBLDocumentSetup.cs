/*
 * Declares the document setup operations, grouped by the four tables. Reads return an IEnvelope
 * and writes take one and return an int. Documents are keyed by a decimal docId, while
 * verifications and authorities are read by company, site and a decimal document type.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the document setup: documents (PKG_DOCSETUP), their numbering types
    /// (PKG_DOCSETUP_DTL), verification levels (PKG_DOCSETUP_VER) and user authorities
    /// (PKG_DOCSETDTL_USR).
    /// </summary>
    public partial interface IBLDocumentSetup
    {
        IEnvelope GetallDocuments(string appCode);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string docNoFilter, string docNameFilter);
        IEnvelope GetSpecificDocument(string companyCode, decimal docId, string docTitle);
        IEnvelope GetDocType(decimal docId, string companyCode, string siteCode);
        IEnvelope GetVoucherType(string sysType);
        IEnvelope GetCompanyInfo();
        IEnvelope GetUsers();
        IEnvelope GetVerifications(string companyCode, string siteCode, decimal docType);
        IEnvelope GetAuthorities(string companyCode, string siteCode, decimal docType);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteDocument(decimal docId, string docName, string typeCode, string vchrType);
        int CreateVerifications(IEnvelope envelope);
        int UpdateVerifications(IEnvelope envelope);
        /// <summary>
        /// DeleteVerfication picks a row by document type, user, level, company and site.
        /// DeleteAuthorities instead takes a document id, type code, user and access, and has no
        /// company or site.
        /// </summary>
        int DeleteVerfication(decimal docType, string userId, string level, string companyCode, string siteCode);
        int CreateAuthorities(IEnvelope envelope);
        int UpdateAuthorities(IEnvelope envelope);
        int DeleteAuthorities(decimal docId, string typeCode, string userId, string access);
        IEnvelope GetDocument(string docId);
    }
}
