using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the document setup of the current company: documents, their numbering
    /// types, verification levels and user authorities.
    /// </summary>
    public partial class DocumentSetup_BL : IBLDocumentSetup
    {
        #region Lists

        /// <summary>
        /// The documents of the company, in number order.
        /// </summary>
        public IEnvelope GetallDocuments(string appCode)
        {
            return Fetch(() => new DocumentSetupDL().GetDocuments(Utilities.CompanyCode));
        }

        /// <summary>
        /// One page of the documents; the detail holds the number of matching documents.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string docNoFilter, string docNameFilter)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new DocumentSetupDL().GetDocumentPage(Utilities.CompanyCode, pageIndex, pageSize, docNoFilter ?? "", docNameFilter ?? "");
                _response.SetDetail(Convert.ToInt32(ds.Tables[1].Rows[0][0]));
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The numbering types of a document.
        /// </summary>
        public IEnvelope GetSpecificDocument(string companyCode, decimal docId, string docTitle)
        {
            return Fetch(() => new DocumentSetupDL().GetTypes(Utilities.CompanyCode, docId));
        }

        /// <summary>
        /// The numbering types of a document.
        /// </summary>
        public IEnvelope GetDocType(decimal docId, string companyCode, string siteCode)
        {
            return Fetch(() => new DocumentSetupDL().GetTypes(Utilities.CompanyCode, docId));
        }

        /// <summary>
        /// The numbering types of a document, with the voucher type each makes.
        /// </summary>
        public IEnvelope GetDocument(string docId)
        {
            return Fetch(() => new DocumentSetupDL().GetTypes(Utilities.CompanyCode, Convert.ToDecimal(docId)));
        }

        /// <summary>
        /// The voucher types of the company of a system type (3 payables, 2 receivables).
        /// </summary>
        public IEnvelope GetVoucherType(string sysType)
        {
            return Fetch(() => SchemaSql.Select("SELECT VT_CODE, VT_TITLE FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 AND VT_SYSTYPE = @1 ORDER BY VT_CODE", Utilities.CompanyCode, sysType));
        }

        /// <summary>
        /// The companies.
        /// </summary>
        public IEnvelope GetCompanyInfo()
        {
            return Fetch(() => SchemaSql.Select("SELECT CI_CODE, CI_NAME FROM GL_COINFO ORDER BY CI_CODE"));
        }

        /// <summary>
        /// The users.
        /// </summary>
        public IEnvelope GetUsers()
        {
            return Fetch(() => SchemaSql.Select("SELECT USR_ID, USR_NAME FROM GI_USERS ORDER BY USR_ID"));
        }

        /// <summary>
        /// The verification levels of a document type.
        /// </summary>
        public IEnvelope GetVerifications(string companyCode, string siteCode, decimal docType)
        {
            return Fetch(() => new DocumentSetupDL().GetVerifications(Utilities.CompanyCode, docType));
        }

        /// <summary>
        /// The user authorities of a document.
        /// </summary>
        public IEnvelope GetAuthorities(string companyCode, string siteCode, decimal docType)
        {
            return Fetch(() => new DocumentSetupDL().GetAuthorities(docType));
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the numbering type (PKG_DOCSETUP_DTL) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Insert((PKG_DOCSETUP_DTL)envelope.GetMaster()));
        }

        /// <summary>
        /// Saves the numbering type the envelope holds; returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Update((PKG_DOCSETUP_DTL)envelope.GetMaster(), new[] { "DSD_CO_CODE", "DSD_DOCID", "DSD_TYPE_CODE" }, "DSD_SITE_CODE"));
        }

        /// <summary>
        /// Deletes the numbering type of the document; returns 1 when it was deleted.
        /// </summary>
        public int DeleteDocument(decimal docId, string docName, string typeCode, string vchrType)
        {
            return Change(() => new DocumentSetupDL().DeleteType(Utilities.CompanyCode, docId, typeCode) > 0 ? 1 : 0);
        }

        /// <summary>
        /// Inserts the verification level (PKG_DOCSETUP_VER) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int CreateVerifications(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Insert((PKG_DOCSETUP_VER)envelope.GetMaster()));
        }

        /// <summary>
        /// Saves the user's verification level the envelope holds; returns the rows updated.
        /// </summary>
        public int UpdateVerifications(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Update((PKG_DOCSETUP_VER)envelope.GetMaster(), new[] { "DSV_CO_CODE", "DSV_PRGID", "DSV_USERID" }, "DSV_SITE_CODE"));
        }

        /// <summary>
        /// Deletes a user's verification level of a document type; returns the rows deleted.
        /// </summary>
        public int DeleteVerfication(decimal docType, string userId, string level, string companyCode, string siteCode)
        {
            return Change(() => new DocumentSetupDL().DeleteVerification(Utilities.CompanyCode, docType, userId, level));
        }

        /// <summary>
        /// Inserts the user authority (PKG_DOCSETDTL_USR) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int CreateAuthorities(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Insert((PKG_DOCSETDTL_USR)envelope.GetMaster()));
        }

        /// <summary>
        /// Saves the user authority the envelope holds; returns the rows updated.
        /// </summary>
        public int UpdateAuthorities(IEnvelope envelope)
        {
            return Change(() => SchemaSql.Update((PKG_DOCSETDTL_USR)envelope.GetMaster(), new[] { "DSU_DOCID", "DSU_TYPE_CODE", "DSU_USERID" }, "DSU_CREATEDBY", "DSU_CREATEDWHEN"));
        }

        /// <summary>
        /// Deletes a user's authority on a numbering type of a document; returns the rows deleted.
        /// </summary>
        public int DeleteAuthorities(decimal docId, string typeCode, string userId, string access)
        {
            return Change(() => new DocumentSetupDL().DeleteAuthority(docId, typeCode, userId));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The data set a query returns, in an envelope; errors are logged.
        /// </summary>
        private static IEnvelope Fetch(Func<DataSet> query)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(query());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The rows a change affects, 0 when it fails; errors are logged.
        /// </summary>
        private static int Change(Func<int> change)
        {
            int result = 0;
            try
            {
                result = change();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
