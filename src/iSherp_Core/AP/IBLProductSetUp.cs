/*
 * Declares the product operations: a filtered paged read, the print and pick lists, writes by
 * envelope or code, and the next code below a parent at a level.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the products (AP_PRODUCT).
    /// </summary>
    public partial interface IBLProductSetUp
    {
        IEnvelope SelectAll(string codeFilter, string descFilter, int pageIndex, int pageSize);
        IEnvelope RptGetAll();
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);
        string GetNextCode(int level, string parentCode, string code);
        IEnvelope getProductPickList();
    }
}
