using System;
using System.Data;
using GLDataLayer.GL;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier debit and credit vouchers (notes): AP_DRCRNOTE_MST, its lines
    /// AP_DRCRNOTE_DTL, the note types and the document setup that numbers them. A note's
    /// DNM_TYPE is "1" for a debit voucher and "2" for a credit voucher.
    /// </summary>
    public class SupplierNoteDL
    {
        private const string Lines = "SELECT d.*, COALESCE(s.CST_TITLE, '') AS SUPPLIER_DES, COALESCE(a.CA_TITLE, '') AS GL_AC_DESC, COALESCE(t.CA_TITLE, '') AS STAX_DESC," +
            " COALESCE(e.CA_TITLE, '') AS SED_DESC, COALESCE(c.CC_DESC, '') AS CC_DESC, COALESCE(p.PS_PARTY_DESC, '') AS PART_DESC, COALESCE(n1.AN1_DESC, '') AS ANA1_DESC," +
            " COALESCE(n2.AN2_DESC, '') AS ANA2_DESC, COALESCE(n3.AN3_DESC, '') AS ANA3_DESC, COALESCE(n4.AN4_DESC, '') AS ANA4_DESC, COALESCE(n5.AN5_DESC, '') AS ANA5_DESC, 1 AS RowState," +
            " a.CA_ACC_CODE_MASK, c.CC_COSTCNTR_CODE_MASK, s.CST_CODE_MASK, s.CST_TITLE, a.CA_TITLE, p.PS_PARTY_DESC, d.DND_STAX_ACC AS DND_STAX_ACC_CODE," +
            " d.DND_SED_ACC AS DND_SED_ACC_CODE, t.CA_TITLE AS DND_STAX_ACC_TITLE, e.CA_TITLE AS DND_SED_ACC_TITLE, n1.AN1_DESC, n2.AN2_DESC, n3.AN3_DESC, n4.AN4_DESC, n5.AN5_DESC" +
            " FROM AP_DRCRNOTE_DTL d" +
            " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = d.DND_CO_CODE AND s.CST_CODE = d.DND_CUST_CODE" +
            " LEFT JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.DND_CO_CODE AND a.CA_ACC_CODE = d.DND_DCN_GL_ACC_CODE" +
            " LEFT JOIN GL_CHARTOFACC t ON t.CA_CO_CODE = d.DND_CO_CODE AND t.CA_ACC_CODE = d.DND_STAX_ACC" +
            " LEFT JOIN GL_CHARTOFACC e ON e.CA_CO_CODE = d.DND_CO_CODE AND e.CA_ACC_CODE = d.DND_SED_ACC" +
            " LEFT JOIN GL_COSTCNTR c ON c.CC_CO_CODE = d.DND_CO_CODE AND c.CC_COSTCNTR_CODE = d.DND_COSTCNTR_CODE" +
            " LEFT JOIN GL_PARTYSTP p ON p.PS_CO_CODE = d.DND_CO_CODE AND p.PS_PARTY_CODE = d.DND_PARTY_CODE" +
            " LEFT JOIN GL_ANALYSIS1 n1 ON n1.AN1_CO_CODE = d.DND_CO_CODE AND n1.AN1_CODE = d.DND_ANALYSIS1" +
            " LEFT JOIN GL_ANALYSIS2 n2 ON n2.AN2_CO_CODE = d.DND_CO_CODE AND n2.AN2_CODE = d.DND_ANALYSIS2" +
            " LEFT JOIN GL_ANALYSIS3 n3 ON n3.AN3_CO_CODE = d.DND_CO_CODE AND n3.AN3_CODE = d.DND_ANALYSIS3" +
            " LEFT JOIN GL_ANALYSIS4 n4 ON n4.AN4_CO_CODE = d.DND_CO_CODE AND n4.AN4_CODE = d.DND_ANALYSIS4" +
            " LEFT JOIN GL_ANALYSIS5 n5 ON n5.AN5_CO_CODE = d.DND_CO_CODE AND n5.AN5_CODE = d.DND_ANALYSIS5";

        private const string Notes = " FROM AP_DRCRNOTE_MST m" +
            " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.DNM_CO_CODE AND s.CST_CODE = m.DNM_CUST_CODE" +
            " LEFT JOIN (SELECT DND_CO_CODE, DND_YEAR, DND_NO, DND_TYPE, SUM(DND_SETOFF_AMT) AS DND_SUM FROM AP_DRCRNOTE_DTL GROUP BY DND_CO_CODE, DND_YEAR, DND_NO, DND_TYPE) k" +
            " ON k.DND_CO_CODE = m.DNM_CO_CODE AND k.DND_YEAR = m.DNM_YEAR AND k.DND_NO = m.DNM_NO AND k.DND_TYPE = m.DNM_TYPE" +
            " WHERE m.DNM_CO_CODE = @0 AND m.DNM_YEAR = @1 AND m.DNM_DOCTYPE = @2 AND m.DNM_TYPE = @3 AND COALESCE(m.DNM_OPNBAL_TAG, 0) = 0";

        private const string NoteColumns = "m.*, s.CST_TITLE AS DNM_TITLE, COALESCE(k.DND_SUM, 0) AS DND_SUM";

        /// <summary>
        /// The numbering (PKG_DOCSETUP_DTL) of the supplier debit (204) and credit (205) vouchers.
        /// </summary>
        public DataSet GetDocuments(string companyCode)
        {
            try
            {
                return Named(MasterTableDL.Select("SELECT * FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 AND DSD_DOCID IN (204, 205) ORDER BY DSD_DOCID, DSD_TYPE_CODE", companyCode), "PKG_DOCSETUP_DTL");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The debit / credit note types of the company.
        /// </summary>
        public DataSet GetTypes(string companyCode)
        {
            try
            {
                return Named(MasterTableDL.Select("SELECT * FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = @0 ORDER BY DCN_CODE", companyCode), "AP_DRCRNOTE_TYPE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The note of the year with its supplier, cost centre, party and analysis titles.
        /// </summary>
        public DataSet GetNote(string companyCode, string year, string docType, string noteNo, string noteType)
        {
            try
            {
                return Named(MasterTableDL.Select("SELECT m.*, s.CST_CODE_MASK, s.CST_TITLE, c.CC_COSTCNTR_CODE_MASK, c.CC_DESC, p.PS_PARTY_DESC, n1.AN1_DESC, n2.AN2_DESC, n3.AN3_DESC, n4.AN4_DESC, n5.AN5_DESC" +
                    " FROM AP_DRCRNOTE_MST m" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.DNM_CO_CODE AND s.CST_CODE = m.DNM_CUST_CODE" +
                    " LEFT JOIN GL_COSTCNTR c ON c.CC_CO_CODE = m.DNM_CO_CODE AND c.CC_COSTCNTR_CODE = m.DNM_CC_CODE" +
                    " LEFT JOIN GL_PARTYSTP p ON p.PS_CO_CODE = m.DNM_CO_CODE AND p.PS_PARTY_CODE = m.DNM_PARTY_CODE" +
                    " LEFT JOIN GL_ANALYSIS1 n1 ON n1.AN1_CO_CODE = m.DNM_CO_CODE AND n1.AN1_CODE = m.DNM_ANALYSIS1" +
                    " LEFT JOIN GL_ANALYSIS2 n2 ON n2.AN2_CO_CODE = m.DNM_CO_CODE AND n2.AN2_CODE = m.DNM_ANALYSIS2" +
                    " LEFT JOIN GL_ANALYSIS3 n3 ON n3.AN3_CO_CODE = m.DNM_CO_CODE AND n3.AN3_CODE = m.DNM_ANALYSIS3" +
                    " LEFT JOIN GL_ANALYSIS4 n4 ON n4.AN4_CO_CODE = m.DNM_CO_CODE AND n4.AN4_CODE = m.DNM_ANALYSIS4" +
                    " LEFT JOIN GL_ANALYSIS5 n5 ON n5.AN5_CO_CODE = m.DNM_CO_CODE AND n5.AN5_CODE = m.DNM_ANALYSIS5" +
                    " WHERE m.DNM_CO_CODE = @0 AND m.DNM_YEAR = @1 AND m.DNM_DOCTYPE = @2 AND m.DNM_NO = @3 AND m.DNM_TYPE = @4",
                    companyCode, year, docType, noteNo, noteType), "AP_DRCRNOTE_MST");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of the note of the year, each with the titles of its codes (table
        /// "AP_DRCRNOTE_DTL"); with no number, no line but the table's columns.
        /// </summary>
        public DataSet GetLines(string companyCode, string year, string noteNo, string noteType)
        {
            try
            {
                DataSet ds = Named(MasterTableDL.Select(Lines + " WHERE d.DND_CO_CODE = @0 AND d.DND_YEAR = @1 AND d.DND_NO = @2 AND d.DND_TYPE = @3 ORDER BY d.DND_TRANSNO",
                    companyCode, year, noteNo ?? "", noteType), "AP_DRCRNOTE_DTL");
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    column.ReadOnly = false;
                    column.AllowDBNull = true;
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The notes of the year of the document type (table "AP_DRCRNOTE_MST"), each with its
        /// supplier's title and the amount its lines have set off; opening notes are left out.
        /// </summary>
        public DataSet GetList(string companyCode, string year, string docType, string noteType)
        {
            try
            {
                return Named(MasterTableDL.Select("SELECT " + NoteColumns + Notes + " ORDER BY m.DNM_NO", companyCode, year, docType ?? "", noteType), "AP_DRCRNOTE_MST");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the notes of the year of the document type whose number and supplier title
        /// contain the filters; the total count goes in total.
        /// </summary>
        public DataSet GetPage(string companyCode, string year, string docType, string noteType, string noFilter, string titleFilter, int pageIndex, int pageSize, out int total)
        {
            try
            {
                return Named(MasterTableDL.Page(NoteColumns, Notes + " AND m.DNM_NO LIKE @4 AND COALESCE(s.CST_TITLE, '') LIKE @5", "m.DNM_NO", pageIndex, pageSize, out total,
                    companyCode, year, docType ?? "", noteType, MasterTableDL.Like(noFilter), MasterTableDL.Like(titleFilter)), "AP_DRCRNOTE_MST");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many notes of the year (and of the period when one is given) carry the number.
        /// </summary>
        public int CountNotes(string companyCode, string year, int? period, string noteNo)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM AP_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_YEAR = @1 AND DNM_NO = @2" + (period.HasValue ? " AND DNM_PERIOD = @3" : ""),
                    companyCode, year, noteNo, period ?? 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the note or note line.
        /// </summary>
        public int Insert(object row)
        {
            try
            {
                return SchemaSql.Insert(row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the row over the stored one found by the key columns.
        /// </summary>
        public int Update(object row, params string[] keys)
        {
            try
            {
                return SchemaSql.Update(row, keys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the note's line with the number, or all its lines when transNo is null.
        /// </summary>
        public int DeleteLines(string companyCode, string year, string noteNo, string noteType, decimal? transNo)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM AP_DRCRNOTE_DTL WHERE DND_CO_CODE = @0 AND DND_YEAR = @1 AND DND_NO = @2 AND DND_TYPE = @3" +
                    (transNo.HasValue ? " AND DND_TRANSNO = @4" : ""), companyCode, year, noteNo, noteType, transNo ?? 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the note.
        /// </summary>
        public int DeleteNote(string companyCode, string year, string noteNo, string noteType)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM AP_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_YEAR = @1 AND DNM_NO = @2 AND DNM_TYPE = @3", companyCode, year, noteNo, noteType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static DataSet Named(DataSet ds, string table)
        {
            ds.Tables[0].TableName = table;
            return ds;
        }
    }
}
