using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the vouchers (GL_VCHRMASTER), the recurring entries (GL_RECURRINGENT) and
    /// the deleted vouchers (GL_DELVCHRMST, GL_DELVCHRDTL) of a company. Each method rethrows what it catches.
    /// </summary>
    public class VoucherDL
    {
        /// <summary>
        /// The vouchers of a type in a period, for the sites from siteFrom to siteTo.
        /// </summary>
        public DataSet GetVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT M.*, IFNULL(M.VM_VERIFIED, '0') AS VERIFIED, IFNULL(M.VM_PST_TAG, '0') AS POSTED FROM GL_VCHRMASTER M " +
                    "WHERE M.VM_VCHR_TYPE = @0 AND M.VM_CO_CODE = @1 AND M.VM_YEAR = @2 AND M.VM_PER = @3 AND M.VM_SITE_CODE BETWEEN @4 AND @5 " +
                    "AND IFNULL(M.VM_DELETED, '0') <> '1' ORDER BY M.VM_NO", voucherType, companyCode, year, period, siteFrom, siteTo);
                ds.Tables[0].TableName = "GL_VCHRMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private const string SelectRecurring = "SELECT REC_CO_CODE, REC_SITE_CODE, REC_VCHR_TYPE, REC_YEAR, REC_PERIOD, REC_VCHRNO, REC_STARTYEAR, REC_STARTPERIOD, " +
            "REC_PERIOD_DAY, REC_REVERSE, REC_RECURRENCE, REC_PROCESSED, REC_ACTIVE, REC_CANCEL_TAG, REC_CREATEDBY, REC_NVCHRNO, REC_CREATEDWHEN, " +
            "REC_MODIFIEDBY, REC_MODIFIEDWHEN FROM GL_RECURRINGENT ";

        /// <summary>
        /// The recurring entries of a voucher type. Column 15 is REC_NVCHRNO, the number of the
        /// voucher last generated ("0" while none is).
        /// </summary>
        public DataSet GetRecurring(string voucherType, string companyCode)
        {
            try
            {
                return MasterTableDL.Select(SelectRecurring + "WHERE REC_VCHR_TYPE = @0 AND REC_CO_CODE = @1 ORDER BY REC_YEAR, REC_VCHRNO", voucherType, companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The recurring entry of one voucher of a year.
        /// </summary>
        public DataSet GetRecurring(string voucherType, string companyCode, string year, string voucherNo)
        {
            try
            {
                return MasterTableDL.Select(SelectRecurring + "WHERE REC_VCHR_TYPE = @0 AND REC_CO_CODE = @1 AND REC_YEAR = @2 AND REC_VCHRNO = @3",
                    voucherType, companyCode, year, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteRecurring(string voucherType, string companyCode, string year, string voucherNo)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_RECURRINGENT WHERE REC_VCHR_TYPE = @0 AND REC_CO_CODE = @1 AND REC_YEAR = @2 AND REC_VCHRNO = @3",
                    voucherType, companyCode, year, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertRecurring(object row)
        {
            try
            {
                return MasterTableDL.Insert("GL_RECURRINGENT", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The years of a company's calendar.
        /// </summary>
        public DataSet GetYears(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT DISTINCT CL_YEAR FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The periods of a company's year, or the one period asked for.
        /// </summary>
        public DataSet GetPeriods(string companyCode, string year, int? period)
        {
            try
            {
                if (period == null)
                {
                    return MasterTableDL.Select("SELECT CL_PER, CL_TITLE FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 ORDER BY CL_PER", companyCode, year);
                }
                return MasterTableDL.Select("SELECT CL_PER, CL_TITLE FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2", companyCode, year, period.Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The verification levels the users of a voucher type are given.
        /// </summary>
        public DataSet GetVerifyLevels(string voucherType, string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT DISTINCT VTU_VERLVL, VTU_VERLVL_DESC FROM GL_VCHRTYPEUSER WHERE VTU_CODE = @0 AND VTU_CO_CODE = @1 " +
                    "AND VTU_VERLVL IS NOT NULL ORDER BY VTU_VERLVL", voucherType, companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The vouchers of a type in a period, deleted ones too, for the sites from siteFrom to
        /// siteTo, that meet the further condition whose values are @0, @1, ...
        /// </summary>
        public DataSet GetVouchers(string where, object[] values, string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            try
            {
                int n = values.Length;
                object[] all = new object[n + 6];
                Array.Copy(values, all, n);
                all[n] = voucherType; all[n + 1] = companyCode; all[n + 2] = year; all[n + 3] = period; all[n + 4] = siteFrom; all[n + 5] = siteTo;
                DataSet ds = MasterTableDL.Select("SELECT M.*, IFNULL(M.VM_VERIFIED, '0') AS VERIFIED, IFNULL(M.VM_PST_TAG, '0') AS POSTED FROM GL_VCHRMASTER M " +
                    "WHERE M.VM_VCHR_TYPE = @" + n + " AND M.VM_CO_CODE = @" + (n + 1) + " AND M.VM_YEAR = @" + (n + 2) + " AND M.VM_PER = @" + (n + 3) +
                    " AND M.VM_SITE_CODE BETWEEN @" + (n + 4) + " AND @" + (n + 5) + (string.IsNullOrWhiteSpace(where) ? "" : " AND " + where) + " ORDER BY M.VM_NO", all);
                ds.Tables[0].TableName = "GL_VCHRMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The recurring entries of a company.
        /// </summary>
        public DataSet GetRecurring(string companyCode)
        {
            try
            {
                return MasterTableDL.Select(SelectRecurring + "WHERE REC_CO_CODE = @0 ORDER BY REC_VCHR_TYPE, REC_YEAR, REC_VCHRNO", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of the deleted vouchers of a company (GL_DELVCHRDTL with the header of their
        /// deletion, GL_DELVCHRMST) meeting the condition, whose values are @0..@n; an empty
        /// condition gives them all.
        /// </summary>
        public DataSet GetDeletedVouchers(string companyCode, string condition, object[] values)
        {
            try
            {
                return MasterTableDL.Select("SELECT M.DVM_SERNO, M.DVM_VCHR_TYPE, M.DVM_YEAR, M.DVM_PER, M.DVM_NO, M.DVM_DT, M.DVM_DESC, M.DVM_PST_TAG, M.DVM_VERIFIED, " +
                    "M.DVM_CREATEDBY, M.DVM_CREATEDWHEN, M.DVM_MODIFIEDBY, M.DVM_MODIFIEDWHEN, D.DVD_VCHR_TYPE, D.DVD_VCHR_NO, D.DVD_VCHR_PER, D.DVD_TRANS_NO, D.DVD_ACC_CODE, " +
                    "A.CA_TITLE, D.DVD_COSTCNTR_CODE, C.CC_DESC, D.DVD_DESC, D.DVD_REF, D.DVD_CURR_CODE, D.DVD_DR_AMT, D.DVD_CR_AMT, D.DVD_DR_REPCURR1, D.DVD_CR_REPCURR1, " +
                    "D.DVD_DR_REPCURR2, D.DVD_CR_REPCURR2, D.DVD_DR_REPCURR3, D.DVD_CR_REPCURR3, D.DVD_DR_REPCURR4, D.DVD_CR_REPCURR4, D.DVD_DR_REPCURR5, D.DVD_CR_REPCURR5, " +
                    "D.DVD_QUANTITY, D.DVD_ANALYSIS1, D.DVD_ANALYSIS2, D.DVD_ANALYSIS3, D.DVD_ANALYSIS4, D.DVD_ANALYSIS5, D.DVD_PARTY_CODE, D.DVD_CUSTSUPP_CODE " +
                    "FROM GL_DELVCHRMST M JOIN GL_DELVCHRDTL D ON D.DVD_CO_CODE = M.DVM_CO_CODE AND D.DVD_SERNO = M.DVM_SERNO " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.DVD_CO_CODE AND A.CA_ACC_CODE = D.DVD_ACC_CODE " +
                    "LEFT JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.DVD_CO_CODE AND C.CC_COSTCNTR_CODE = D.DVD_COSTCNTR_CODE " +
                    "WHERE M.DVM_CO_CODE = @" + values.Length + VoucherEnquiryDL.And(condition) +
                    " ORDER BY M.DVM_VCHR_TYPE, M.DVM_YEAR, M.DVM_PER, M.DVM_NO, M.DVM_SERNO, D.DVD_TRANS_NO", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
