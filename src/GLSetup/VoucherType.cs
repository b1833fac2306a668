/*
 * Business-layer voucher-type queries each create a fresh VoucherTypeDL, fetch a DataSet and store
 * it in a new SysLibDBResult through SetMaster. An exception from the data layer, including one
 * rethrown by it, is logged with ErrorLogger.AddError and not passed on. The caller then gets a
 * response on which SetMaster was never called, so failure shows only in that response and the
 * error log.
 */
using System;
using System.Web;
using System.Data;
using iSherp_Core;
using syveVia_Sys.Accounts.BO.CoreClasses;
using iSherp_Core.GL;
using GLDataLayer.GL;
using syveVia_Sys.Accounts.BL.CoreClasses;
namespace GLSetup
{
    public partial class VoucherType : SysLibBL, IBLVoucherType
    {

        #region DropDowns

        public SysLibDBResult GetCancelVchrType(string sys_code, string usr_id)
        {
            SysLibDBResult _response = new SysLibDBResult();

            try
            {
                VoucherTypeDL objVchrTypDl = new VoucherTypeDL();
                DataSet _data = new DataSet();
                // The system code and user id are passed through unchanged to filter voucher types
                // for cancellation.
                _data = objVchrTypDl.GetCancelVchrType(sys_code, usr_id);
                _response.SetMaster(_data);

            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed, so the method still returns a response.
                ErrorLogger.AddError(exc);

            }
            finally
            {

            }
            // This return is reached both on success and after a logged failure.
            return _response;
        }

        #endregion DropDowns

        #region Methods

        public SysLibDBResult GetVoucherTypebyID(string _Code, string companycode)
        {
            SysLibDBResult _response = new SysLibDBResult();

            try
            {
                VoucherTypeDL objVchrTypDl = new VoucherTypeDL();
                DataSet _data = new DataSet();
                // A blank code is sent to the procedure as "NA" by GetById.
                _data = objVchrTypDl.GetById(_Code, companycode);
                _response.SetMaster(_data);

            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);

            }
            finally
            {

            }
            return _response;
        }
        public SysLibDBResult GetVoucherTypeAll()
        {
            SysLibDBResult _response = new SysLibDBResult();

            try
            {
                VoucherTypeDL objVchrTypDl = new VoucherTypeDL();
                DataSet _data = new DataSet();
                // This call takes no filter and returns every voucher type the procedure yields.
                _data = objVchrTypDl.GetAllVchTyp();
                _response.SetMaster(_data);

            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);

            }
            finally
            {

            }
            return _response;
        }

        #endregion methods
    }
}
