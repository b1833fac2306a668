using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the opening outstanding bills (record type "1") and cheques (record
    /// type "2") of the current company.
    /// </summary>
    public partial class OutstandingBills : IBLOutstandingBills
    {
        #region Methods

        /// <summary>
        /// The items of the current year of the record type in the entity's ID.
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            return GetallBills(Utilities.Curr_Year, Utilities.Curr_Per, Utilities.CompanyCode, entity.ID);
        }

        /// <summary>
        /// The items of a record type of a year.
        /// </summary>
        public IEnvelope GetallBills(string year, int period, string companyCode, string recType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new OutstandingBillsDL().GetByYear(companyCode, year, recType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the items of a record type (bills when blank) for a grid with custom
        /// paging: the page in the master, the count of all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterType, string recType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new OutstandingBillsDL().GetPage(Utilities.CompanyCode, string.IsNullOrEmpty(recType) ? "1" : recType, pageIndex, pageSize, filterType, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// "0" when the voucher number is free for the voucher type in the year, otherwise the
        /// number of items that carry it.
        /// </summary>
        public string CheckIfVoucherExist(string companyCode, string siteCode, string year, int period, string voucherType, string voucherNo, string recType)
        {
            string result = "0";
            try
            {
                result = new OutstandingBillsDL().Count(companyCode, year, voucherType, voucherNo, recType).ToString();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds the GL_KNOCKOFFOPEN in the master: 1 when added.
        /// </summary>
        public int InsertVchrMaster(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new OutstandingBillsDL().Insert(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the GL_KNOCKOFFOPEN in the master: 1 when updated.
        /// </summary>
        public int UpdateBills(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new OutstandingBillsDL().Update(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes one item: the number of rows deleted.
        /// </summary>
        public int DeleteBills(string recType, string companyCode, string voucherType, string year, decimal period, string voucherNo)
        {
            int result = 0;
            try
            {
                result = new OutstandingBillsDL().Delete(recType, companyCode, voucherType, year, voucherNo);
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
