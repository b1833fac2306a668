/*
 * Reads and changes, per company, the voucher types (GL_VCHRTYPE) and the debit and credit note
 * types (AP_DRCRNOTE_TYPE), plus the protected accounts (GL_PROTECACC) and user authorities
 * (GL_VCHRTYPEUSER) of a voucher type. Each method hands MasterTableDL a statement whose values
 * bind to @0, @1 in argument order, returns its result, and rethrows what it catches. The
 * protected-account and authority lists have no per-row update here: they are removed for a whole
 * voucher type at once and inserted one row at a time.
 */
using System;
using System.Data;

namespace GLDataLayer.GL
{
    public partial class VoucherTypeDL
    {
        #region Voucher types

        /// <summary>
        /// Every voucher type of a company, in code order.
        /// </summary>
        public DataSet GetAllByCompany(string companyCode)
        {
            try
            {
                // @0 binds to companyCode, so only that company's types come back.
                return MasterTableDL.Select("SELECT * FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 ORDER BY VT_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One voucher type of a company by its code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                // The row and its columns come from a new VoucherEntryDL's GetVoucherType, not
                // from a SELECT in this class.
                return new VoucherEntryDL().GetVoucherType(companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of voucher types whose code and title contain the filter texts.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                // LIKE is never true on NULL, so IFNULL turns a null title into '' to keep such
                // rows in play. They still match only when the pattern built by MasterTableDL.Like
                // matches an empty string. VT_CODE is the page's sort column, and total receives
                // the count from MasterTableDL.Page.
                return MasterTableDL.Page("*", "FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 AND VT_CODE LIKE @1 AND IFNULL(VT_TITLE, '') LIKE @2",
                    "VT_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(object row)
        {
            try
            {
                return MasterTableDL.Insert("GL_VCHRTYPE", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Update(object row)
        {
            try
            {
                // VT_CO_CODE and VT_CODE pick the row to change, so a type's code cannot be
                // altered through this call.
                return MasterTableDL.Update("GL_VCHRTYPE", row, "VT_CO_CODE", "VT_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string code)
        {
            try
            {
                // Only GL_VCHRTYPE is touched. Rows of this type in GL_PROTECACC and
                // GL_VCHRTYPEUSER stay until DeleteProtectedAccounts and DeleteAuthorities are
                // called.
                return MasterTableDL.Execute("DELETE FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 AND VT_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many vouchers of a company are of a voucher type.
        /// </summary>
        public int CountVouchers(string companyCode, string code)
        {
            try
            {
                // Counts rows of GL_VCHRMASTER carrying this type, so a nonzero result means
                // vouchers still refer to it.
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many accounts of a company lie under an account (its children), so a count above
        /// zero marks a group account.
        /// </summary>
        public int CountChildAccounts(string companyCode, string accountCode)
        {
            try
            {
                // The match is by prefix. For accountCode "101", "10101" and "1015" are counted
                // but "101" itself is not. An empty accountCode makes the pattern '%' and counts
                // every account except an empty code. Any % or _ inside accountCode acts as a
                // wildcard.
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE LIKE CONCAT(@1, '%') AND CA_ACC_CODE <> @1", companyCode, accountCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Debit and credit note types

        /// <summary>
        /// The trailing space lets a WHERE clause be appended directly. The LEFT JOIN keeps note
        /// types whose account is absent from GL_CHARTOFACC, with a null mask and title.
        /// </summary>
        private const string SelectDrCr = "SELECT D.*, C.CA_ACC_CODE_MASK, C.CA_TITLE FROM AP_DRCRNOTE_TYPE D LEFT JOIN GL_CHARTOFACC C ON C.CA_CO_CODE = D.DCN_CO_CODE AND C.CA_ACC_CODE = D.DCN_GL_AC ";

        /// <summary>
        /// Debit and credit note types of a company, with the title of their account; all of them
        /// when code is null.
        /// </summary>
        public DataSet GetDrCr(string companyCode, string code)
        {
            try
            {
                // Only null selects every type. An empty string takes the single-code branch and
                // matches DCN_CODE = ''.
                if (code == null)
                {
                    return MasterTableDL.Select(SelectDrCr + "WHERE D.DCN_CO_CODE = @0 ORDER BY D.DCN_CODE", companyCode);
                }
                return MasterTableDL.Select(SelectDrCr + "WHERE D.DCN_CO_CODE = @0 AND D.DCN_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of debit and credit note types whose code and description contain the filter
        /// texts.
        /// </summary>
        public DataSet GetDrCrPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                // IFNULL keeps rows with a null description in play for the LIKE, as in GetPage.
                return MasterTableDL.Page("*", "FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = @0 AND DCN_CODE LIKE @1 AND IFNULL(DCN_DESC, '') LIKE @2",
                    "DCN_CODE", pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertDrCr(object row)
        {
            try
            {
                return MasterTableDL.Insert("AP_DRCRNOTE_TYPE", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateDrCr(object row)
        {
            try
            {
                // DCN_CO_CODE and DCN_CODE pick the row to change.
                return MasterTableDL.Update("AP_DRCRNOTE_TYPE", row, "DCN_CO_CODE", "DCN_CODE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteDrCr(string companyCode, string code)
        {
            try
            {
                // Removes only the note type row and returns the number of rows deleted, zero when
                // the code is absent.
                return MasterTableDL.Execute("DELETE FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = @0 AND DCN_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Protected accounts and user authorities

        public DataSet GetProtectedAccounts(string companyCode, string voucherType)
        {
            try
            {
                // Returns the voucher type's protected accounts in account-code order.
                return MasterTableDL.Select("SELECT * FROM GL_PROTECACC WHERE PA_CO_CODE = @0 AND PA_VCHR_TYPE = @1 ORDER BY PA_ACC_CODE", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteProtectedAccounts(string companyCode, string voucherType)
        {
            try
            {
                // Removes every protected account of the voucher type at once. Calling it before
                // InsertProtectedAccount for each row replaces the whole list.
                return MasterTableDL.Execute("DELETE FROM GL_PROTECACC WHERE PA_CO_CODE = @0 AND PA_VCHR_TYPE = @1", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertProtectedAccount(object row)
        {
            try
            {
                // Inserts one row; nothing here checks for an existing account of the same type.
                return MasterTableDL.Insert("GL_PROTECACC", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetAuthorities(string companyCode, string voucherType)
        {
            try
            {
                // VTU_CODE holds the voucher type code; rows come back in user-id order.
                return MasterTableDL.Select("SELECT * FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_CODE = @1 ORDER BY VTU_USRID", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteAuthorities(string companyCode, string voucherType)
        {
            try
            {
                // Removes every authority of the voucher type, ahead of re-inserting them one by
                // one with InsertAuthority.
                return MasterTableDL.Execute("DELETE FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_CODE = @1", companyCode, voucherType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertAuthority(object row)
        {
            try
            {
                // Inserts one authority row; duplicates are not checked here.
                return MasterTableDL.Insert("GL_VCHRTYPEUSER", row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The users an authority can be given to.
        /// </summary>
        public DataSet GetUsers()
        {
            try
            {
                // There is no company filter, so users of every company are returned.
                return MasterTableDL.Select("SELECT USR_ID, USR_NAME FROM GI_USERS ORDER BY USR_ID");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
