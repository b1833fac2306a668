using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the tax challans' receiving status of the bills.
    /// </summary>
    public class TaxChallanReceiving_BL : IBLTaxChallanReceiving
    {
        #region Methods

        /// <summary>
        /// One page of the company's bills with their tax and challan receiving status, filtered on
        /// the bill number and supplier code; the master is the page's rows, the detail the count of
        /// all the bills filtered (an int).
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterBillNo, string filterSupplier)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(TaxChallanReceivingDL.GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterBillNo, filterSupplier, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetMaster(new DataSet());
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// Writes the bill's challan receiving status (AP_BILLMST in the master): 1 when the bill
        /// is marked received, 0 when its mark is taken off or the bill is not found.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                AP_BILLMST bill = (AP_BILLMST)entity.GetMaster();
                int rows = TaxChallanReceivingDL.SetReceived(bill);
                result = rows > 0 && bill.BM_TAX_CHLN_RECVD == 1 ? 1 : 0;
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
