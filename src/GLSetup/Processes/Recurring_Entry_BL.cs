using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the recurring entries the recurring process reads.
    /// </summary>
    public partial class Recurring_Entry_BL : IBL_Recurring_Entry, IBLOperations
    {
        #region Methods

        /// <summary>
        /// Every recurring entry of the company.
        /// </summary>
        public IEnvelope GetAll(IEnvelope item)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The recurring entries of the voucher type in the ID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope item)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(item.ID, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the GL_RECURRINGENT in the master: 1 when added.
        /// </summary>
        public int Insert(IEnvelope item)
        {
            int result = 0;
            try
            {
                result = new VoucherDL().InsertRecurring((GL_RECURRINGENT)item.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores the GL_RECURRINGENT in the master in place of the one kept for the same
        /// voucher: 1 when stored.
        /// </summary>
        public int Edit(IEnvelope item)
        {
            return new Voucher_BL().ReInsert(item);
        }

        /// <summary>
        /// Removes the recurring entry of the voucher of the GL_RECURRINGENT in the master.
        /// </summary>
        public int Remove(IEnvelope item)
        {
            int result = 0;
            try
            {
                GL_RECURRINGENT row = (GL_RECURRINGENT)item.GetMaster();
                result = new VoucherDL().DeleteRecurring(row.REC_VCHR_TYPE, row.REC_CO_CODE, row.REC_YEAR, row.REC_VCHRNO);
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
