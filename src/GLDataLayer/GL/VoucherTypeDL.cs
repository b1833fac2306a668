/*
 * Voucher-type lookups run stored procedures through SqlHelper and return the result as a DataSet:
 * one filtered by system code and user id, one returning all rows, and one by code and company
 * code. Each method catches an exception only to rethrow it to the business layer.
 */
using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    public partial class VoucherTypeDL
    {


        public DataSet GetCancelVchrType(string sys_code, string usr_id)
        {
            try
            {
                // Values are passed by position in this order, without parameter names, unlike
                // GetById.
                return SqlHelper.ExecuteDataset("GL_ACC_VCHRTYP_GET_CANCEL", sys_code, usr_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetAllVchTyp()
        {
            DataSet ds = new DataSet();
            try
            {

                return ds = SqlHelper.ExecuteDataset("GL_ACC_VCHRTYP_GET_ALL");

            }

            catch (Exception ex)
            {
                throw ex;

            }

        }

        public DataSet GetById(string _Code, string companycode)
        {
            DataSet ds = new DataSet();
            DbCommand dbCmd = null;
            try
            {
                // A blank or whitespace-only code is sent as "NA", so the procedure gets a
                // non-empty value. A null code fails at Trim and is rethrown.
                if (_Code.Trim() == "")
                {
                    _Code = "NA";
                }
                // Parameters are added by name to an explicit command here, so their order does
                // not matter.
                dbCmd = SqlHelper.GetStoredProcCommand("GL_VCHRTYP_GET_BY_ID");
                SqlHelper.AddInParameter(dbCmd, "VT_CODE", _Code);
                SqlHelper.AddInParameter(dbCmd, "VT_COM_CODE", companycode);
                return ds = SqlHelper.ExecuteDataset(dbCmd);
            }

            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                // dbCmd is still null if building the command threw. The finally block runs after
                // the DataSet has been produced for the return.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
        }
    }
}
