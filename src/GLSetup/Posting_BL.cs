using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Posts the vouchers of the current year and period.
    /// </summary>
    public partial class Posting_BL : IBLPosting
    {
        #region Methods

        /// <summary>
        /// The voucher types of the current company.
        /// </summary>
        public IEnvelope GetAllVoucherType()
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

        /// <summary>
        /// The unposted vouchers of a type in the current year and period (GL_VCHRMASTER).
        /// </summary>
        public IEnvelope GetVoucherMaster(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherHeaders(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per, voucherType, null, true, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The unposted vouchers of every type in the current year and period (GL_VCHRMASTER).
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherHeaders(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per, null, null, true, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Posts the voucher in the master (GL_VCHRMASTER with its key, VM_PST_TAG, VM_POSTEDBY
        /// and VM_POSTEDWHEN) and its lines: 1 when posted, 0 when it was posted already.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRMASTER row = (GL_VCHRMASTER)entity.GetMaster();
                VoucherEntryDL dl = new VoucherEntryDL();
                DataSet ds = dl.GetMaster(row.VM_CO_CODE, row.VM_VCHR_TYPE, row.VM_YEAR, Convert.ToInt32(row.VM_PER), row.VM_NO);
                if (ds.Tables[0].Rows.Count > 0 && Convert.ToString(ds.Tables[0].Rows[0]["VM_PST_TAG"]) != "1")
                {
                    result = dl.SetStatus(row.VM_CO_CODE, row.VM_VCHR_TYPE, row.VM_YEAR, row.VM_PER ?? 0, row.VM_NO,
                        "VM_PST_TAG = @5, VM_POSTEDBY = @6, VM_POSTEDWHEN = @7, VM_MODIFIEDBY = @6, VM_MODIFIEDWHEN = @7", "VD_PST_TAG = @5",
                        row.VM_PST_TAG, row.VM_POSTEDBY, row.VM_POSTEDWHEN ?? DateTime.Now) > 0 ? 1 : 0;
                }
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
