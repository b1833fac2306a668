using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the closed (locked) dates.
    /// </summary>
    public partial class ClosedDates_BL : IBLClosedDates
    {
        #region Methods

        /// <summary>
        /// Every closed date.
        /// </summary>
        public IEnvelope LockedDates()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ClosedDatesDL().GetAll());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The closed dates of the print: a WHERE fragment on CD_DATE and CD_LOCK with its values.
        /// </summary>
        public IEnvelope RptLockedDates(string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new ClosedDatesDL().GetWhere(where, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds the GL_CLOSEDDT in the master: 1 when added. A date that is already closed is
        /// refused with a message for the user.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            GL_CLOSEDDT row = (GL_CLOSEDDT)entity.GetMaster();
            ClosedDatesDL dl = new ClosedDatesDL();
            if (dl.GetWhere("CD_DATE = @0", new object[] { row.CD_DATE.Value.Date }).Tables[0].Rows.Count > 0)
            {
                throw new Exception("Date " + row.CD_DATE.Value.ToString("dd-MMM-yyyy") + " is already closed");
            }
            int result = 0;
            try
            {
                result = dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Updates the remarks and lock of the GL_CLOSEDDT in the master: 1 when updated.
        /// </summary>
        public int Update(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new ClosedDatesDL().Update(entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a closed date that is not locked: 1 when deleted, 0 for a locked date, which
        /// stays.
        /// </summary>
        public int DeleteLockDaterecord(DateTime date)
        {
            int result = 0;
            try
            {
                ClosedDatesDL dl = new ClosedDatesDL();
                DataSet ds = dl.GetWhere("CD_DATE = @0 AND CD_LOCK = '1'", new object[] { date.Date });
                if (ds.Tables[0].Rows.Count == 0)
                {
                    result = dl.Delete(date);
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
