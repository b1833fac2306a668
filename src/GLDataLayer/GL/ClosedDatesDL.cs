using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the closed (locked) dates (GL_CLOSEDDT). Each method rethrows what it
    /// catches.
    /// </summary>
    public class ClosedDatesDL
    {
        private const string Columns = "SELECT CD_DATE, CD_APPCODE, IFNULL(CD_REMARKS, '') AS CD_REMARKS, IFNULL(CD_LOCK, '0') AS CD_LOCK, CD_CREATEDBY, CD_CREATEDWHEN, CD_MODIFIEDBY, CD_MODIFIEDWHEN FROM GL_CLOSEDDT";

        /// <summary>
        /// Every closed date, in date order.
        /// </summary>
        public DataSet GetAll()
        {
            try
            {
                return MasterTableDL.Select(Columns + " ORDER BY CD_DATE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The closed dates a WHERE fragment with values @0..@n picks (all when it is empty).
        /// </summary>
        public DataSet GetWhere(string where, object[] values)
        {
            try
            {
                return MasterTableDL.Select(Columns + (string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + where) + " ORDER BY CD_DATE", values ?? new object[0]);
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
                return MasterTableDL.Insert("GL_CLOSEDDT", row);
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
                return MasterTableDL.Update("GL_CLOSEDDT", row, "CD_DATE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(DateTime date)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM GL_CLOSEDDT WHERE CD_DATE = @0", date.Date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
