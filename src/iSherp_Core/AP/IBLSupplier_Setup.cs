/*
 * Declares the supplier and customer operations: reads, lookups of cities, natures, types and
 * withholding tax, writes, and the next code by level, parent and type.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the AP suppliers and customers (AP_CUSTSUPPLIER).
    /// </summary>
    public partial interface IBLSupplier_Setup
    {
        /// <summary>
        /// SupplierCheckList passes an envelope whose ID is "1" on a customer master and "2"
        /// otherwise, and reads the master as a DataSet.
        /// </summary>
        IEnvelope GetAll(IEnvelope envelope);

        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string titleFilter, string cstType);
        IEnvelope GetByID(IEnvelope envelope);
        IEnvelope Fetch_City();
        IEnvelope Fetch_Supplier_Nature();
        IEnvelope Fetch_Supplier_Type();
        IEnvelope Fetch_With_Holding_tax();
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code, string type, int level);
        string GetNextCode(int level, string parentCode, string rowCode, string type);
    
    }
}
