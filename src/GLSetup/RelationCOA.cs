using System;
using System.Collections.Generic;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the secondary account codes related to an account.
    /// </summary>
    public partial class RelationCOA : IBLRelationCOA
    {
        #region Methods

        /// <summary>
        /// The relations of the account whose code is the envelope's master.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                RelationCOADL objRelationDl = new RelationCOADL();
                _response.SetMaster(objRelationDl.GetByAccount(Utilities.CompanyCode, Utilities.GetRawCode(Convert.ToString(envelope.GetMaster()))));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Saves the changes to an account's relations: the envelope's master lists the secondary
        /// codes added and its detail those removed, its ID the account; the table holds the
        /// relations now shown.
        /// Returns 1 when saved.
        /// </summary>
        public int SaveOperation(Envelope envelope, DataTable relations)
        {
            int result = 0;
            try
            {
                RelationCOADL objRelationDl = new RelationCOADL();
                List<string> added = envelope.GetMaster() as List<string> ?? new List<string>();
                List<string> removed = envelope.GetDetail() as List<string> ?? new List<string>();
                string accountCode = Utilities.GetRawCode(Convert.ToString(envelope.ID));
                foreach (string code in removed)
                {
                    if (!string.IsNullOrEmpty(accountCode))
                        objRelationDl.Delete(Utilities.CompanyCode, accountCode, code);
                }
                foreach (DataRow row in relations.Rows)
                {
                    if (added.Contains(row["SECDTL_CODE"].ToString()))
                        objRelationDl.Insert(Utilities.CompanyCode, Utilities.GetRawCode(row["COA_CODE"].ToString()), row["SEC_CODE"].ToString(), row["SECDTL_CODE"].ToString());
                }
                result = 1;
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
