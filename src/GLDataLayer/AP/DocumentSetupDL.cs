using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the document setup of a company: documents (PKG_DOCSETUP), numbering
    /// types (PKG_DOCSETUP_DTL), verification levels (PKG_DOCSETUP_VER) and user authorities
    /// (PKG_DOCSETDTL_USR). Each method rethrows what it catches.
    /// </summary>
    public class DocumentSetupDL
    {
        #region Documents

        /// <summary>
        /// The documents of the company, in number order.
        /// </summary>
        public DataSet GetDocuments(string companyCode)
        {
            return SchemaSql.Select("SELECT * FROM PKG_DOCSETUP WHERE DS_CO_CODE = @0 ORDER BY DS_DOCNO", companyCode);
        }

        /// <summary>
        /// One page of the documents whose number and name contain the filters (first table)
        /// and the number of matching documents (second table).
        /// </summary>
        public DataSet GetDocumentPage(string companyCode, int pageIndex, int pageSize, string docNoFilter, string docNameFilter)
        {
            const string where = " FROM PKG_DOCSETUP WHERE DS_CO_CODE = @0 AND CAST(DS_DOCNO AS CHAR) LIKE @1 AND IFNULL(DS_DOCNAME, '') LIKE @2";
            return SchemaSql.Select("SELECT *" + where + " ORDER BY DS_DOCNO LIMIT @3, @4; SELECT COUNT(*)" + where,
                companyCode, "%" + docNoFilter + "%", "%" + docNameFilter + "%", pageIndex * pageSize, pageSize);
        }

        #endregion

        #region Numbering types

        /// <summary>
        /// The numbering types of a document, in type order.
        /// </summary>
        public DataSet GetTypes(string companyCode, decimal docId)
        {
            return SchemaSql.Select("SELECT * FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1 ORDER BY DSD_TYPE_CODE", companyCode, docId);
        }

        /// <summary>
        /// Deletes the numbering type of a document; returns the rows deleted.
        /// </summary>
        public int DeleteType(string companyCode, decimal docId, string typeCode)
        {
            return SchemaSql.Execute("DELETE FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID = @1 AND DSD_TYPE_CODE = @2", companyCode, docId, typeCode);
        }

        #endregion

        #region Verifications and authorities

        /// <summary>
        /// The verification levels of a document type, in level order.
        /// </summary>
        public DataSet GetVerifications(string companyCode, decimal docType)
        {
            return SchemaSql.Select("SELECT * FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 ORDER BY DSV_VERLVL", companyCode, docType);
        }

        /// <summary>
        /// Deletes a user's verification level of a document type; returns the rows deleted.
        /// </summary>
        public int DeleteVerification(string companyCode, decimal docType, string userId, string level)
        {
            return SchemaSql.Execute("DELETE FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 AND DSV_USERID = @2 AND DSV_VERLVL = @3", companyCode, docType, userId, level);
        }

        /// <summary>
        /// The user authorities of a document.
        /// </summary>
        public DataSet GetAuthorities(decimal docId)
        {
            return SchemaSql.Select("SELECT * FROM PKG_DOCSETDTL_USR WHERE DSU_DOCID = @0 ORDER BY DSU_TYPE_CODE, DSU_USERID", docId);
        }

        /// <summary>
        /// Deletes a user's authority on a numbering type of a document; returns the rows
        /// deleted.
        /// </summary>
        public int DeleteAuthority(decimal docId, string typeCode, string userId)
        {
            return SchemaSql.Execute("DELETE FROM PKG_DOCSETDTL_USR WHERE DSU_DOCID = @0 AND DSU_TYPE_CODE = @1 AND DSU_USERID = @2", docId, typeCode, userId);
        }

        #endregion
    }
}
