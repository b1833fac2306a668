using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using syveVia_Sys.Accounts.BO.CoreClasses;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class VoucherType
    {
        #region Voucher types

        /// <summary>
        /// Every voucher type of the current company.
        /// </summary>
        public SysLibDBResult GetAllVoucherType()
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One voucher type of the current company by its code.
        /// </summary>
        public SysLibDBResult GetAllVoucherTypeById(string code)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One voucher type of the current company by its code: the rows in the master, their count in
        /// the detail.
        /// </summary>
        public SysLibDBResult Vchrtype(string code)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetDetail(0);
                DataSet ds = new VoucherTypeDL().GetByCode(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the current company's voucher types for a grid with custom paging: the page in
        /// the master, the count of all rows in the detail.
        /// </summary>
        public SysLibDBResult GridPopulation(int pageIndex, int pageSize, string filterCode, string filterDesc, string userId)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                int total;
                _response.SetMaster(new VoucherTypeDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the current company's voucher types, as GridPopulation.
        /// </summary>
        public SysLibDBResult GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            return GridPopulation(pageIndex, pageSize, filterCode, filterDesc, null);
        }

        /// <summary>
        /// Adds the GL_VCHRTYPE in the master: 1 when added.
        /// </summary>
        public int CreateVoucher(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRTYPE row = (GL_VCHRTYPE)entity.GetMaster();
                row.VT_CO_CODE = row.VT_CO_CODE ?? Utilities.CompanyCode;
                row.VT_CREATEDWHEN = row.VT_CREATEDWHEN ?? DateTime.Now;
                result = new VoucherTypeDL().Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the GL_VCHRTYPE in the master: 1 when updated.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRTYPE row = (GL_VCHRTYPE)entity.GetMaster();
                row.VT_CO_CODE = row.VT_CO_CODE ?? Utilities.CompanyCode;
                result = new VoucherTypeDL().Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a voucher type of the current company: 1 when deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().Delete(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when vouchers of the type exist, so the type must stay.
        /// </summary>
        public bool CheckVoucher(string code)
        {
            bool result = false;
            try
            {
                result = new VoucherTypeDL().CountVouchers(Utilities.CompanyCode, code) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// How many accounts lie under an account (raw code): above zero for a group account, 0 for a
        /// posting account or no account.
        /// </summary>
        public int GetGroupAccCount(string accountCode)
        {
            int result = 0;
            try
            {
                if (!string.IsNullOrWhiteSpace(accountCode))
                {
                    result = new VoucherTypeDL().CountChildAccounts(Utilities.CompanyCode, accountCode.Trim());
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Every debit and credit note type of the current company, for its print.
        /// </summary>
        public SysLibDBResult rptGet()
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetDrCr(Utilities.CompanyCode, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Debit and credit note types

        /// <summary>
        /// One debit or credit note type by its code: the rows in the master, their count in the
        /// detail.
        /// </summary>
        public SysLibDBResult SearchbyCode(string code)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetDetail(0);
                DataSet ds = new VoucherTypeDL().GetDrCr(Utilities.CompanyCode, (code ?? "").Trim());
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One debit or credit note type with the code and title of its account.
        /// </summary>
        public SysLibDBResult VTSelectAll(string code)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetDrCr(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of debit and credit note types for a grid with custom paging: the page in the
        /// master, the count of all rows in the detail.
        /// </summary>
        public SysLibDBResult GridPopulationResultVoucherType(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            SysLibDBResult _response = new SysLibDBResult();
            try
            {
                int total;
                _response.SetMaster(new VoucherTypeDL().GetDrCrPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the AP_DRCRNOTE_TYPE in the master: 1 when added.
        /// </summary>
        public int CreateDRCR(IEnvelope entity)
        {
            int result = 0;
            try
            {
                AP_DRCRNOTE_TYPE row = (AP_DRCRNOTE_TYPE)entity.GetMaster();
                row.DCN_CO_CODE = row.DCN_CO_CODE ?? Utilities.CompanyCode;
                result = new VoucherTypeDL().InsertDrCr(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the AP_DRCRNOTE_TYPE in the master: 1 when updated.
        /// </summary>
        public int SaveDRCR(IEnvelope entity)
        {
            int result = 0;
            try
            {
                AP_DRCRNOTE_TYPE row = (AP_DRCRNOTE_TYPE)entity.GetMaster();
                row.DCN_CO_CODE = row.DCN_CO_CODE ?? Utilities.CompanyCode;
                row.DCN_CREATEDBY = null;
                row.DCN_CREATEDWHEN = null;
                result = new VoucherTypeDL().UpdateDrCr(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a debit or credit note type: 1 when deleted.
        /// </summary>
        public int Deleterecord(string code)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().DeleteDrCr(Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Business layer of the protected accounts and the user authorities of the voucher types of
    /// the current company.
    /// </summary>
    public partial class ProtectAcc : IBLProtecacc
    {
        #region Methods

        /// <summary>
        /// The protected account ranges of a voucher type.
        /// </summary>
        public IEnvelope GetProtecAccountsByVchrTyp(string voucherType, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetProtectedAccounts(companyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The user authorities of a voucher type of the current company.
        /// </summary>
        public IEnvelope GetAllProtecAccUserUserById(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAuthorities(Utilities.CompanyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The users (USR_ID, USR_NAME) an authority can be given to.
        /// </summary>
        public IEnvelope GetAllAuthorityUser()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetUsers());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the GL_PROTECACC in the master: 1 when added.
        /// </summary>
        public int CreatePotectAccount(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().InsertProtectedAccount(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds the GL_VCHRTYPEUSER in the master: 1 when added.
        /// </summary>
        public int CreateUserAuthorities(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().InsertAuthority(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the protected account ranges of a voucher type before they are written again: the
        /// number removed.
        /// </summary>
        public int DeleteThenInsert(string voucherType, string companyCode)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().DeleteProtectedAccounts(companyCode, voucherType);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the user authorities of a voucher type before they are written again: the number
        /// removed.
        /// </summary>
        public int DltThnInsrtAuthorities(string voucherType, string companyCode)
        {
            int result = 0;
            try
            {
                result = new VoucherTypeDL().DeleteAuthorities(companyCode, voucherType);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the voucher type of the current company has protected account ranges.
        /// </summary>
        public bool CheckIfVoucherExist(string voucherType)
        {
            bool result = false;
            try
            {
                result = new VoucherTypeDL().GetProtectedAccounts(Utilities.CompanyCode, voucherType).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when the voucher type of the current company has user authorities.
        /// </summary>
        public bool IfVchrtypUserExist(string voucherType)
        {
            bool result = false;
            try
            {
                result = new VoucherTypeDL().GetAuthorities(Utilities.CompanyCode, voucherType).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the protected account ranges of a voucher type of the current company: 1 when
        /// any were deleted.
        /// </summary>
        public int DeleteByCode(string voucherType)
        {
            int result = 0;
            try
            {
                result = Math.Min(new VoucherTypeDL().DeleteProtectedAccounts(Utilities.CompanyCode, voucherType), 1);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the user authorities of a voucher type of the current company: 1 when any were
        /// deleted.
        /// </summary>
        public int DeleteByVTUCode(string voucherType)
        {
            int result = 0;
            try
            {
                result = Math.Min(new VoucherTypeDL().DeleteAuthorities(Utilities.CompanyCode, voucherType), 1);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Data of the voucher types print.
    /// </summary>
    public partial class RptVchrType : RptIBLVchrType
    {

        /// <summary>
        /// Every voucher type of the current company.
        /// </summary>
        public IEnvelope rptGetAll(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}
