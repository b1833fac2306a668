using System;
using System.Data;
using System.Text;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cost centres of the current company. Codes are kept raw (digits
    /// only); their levels and widths come from the installation parameters.
    /// </summary>
    public partial class CostCenters : IBLCostOfCenters
    {
        #region Methods

        public IEnvelope GetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                _response.SetMaster(objCostCentersDl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetAll(IEnvelope envelope)
        {
            return GetAll();
        }

        /// <summary>
        /// The widths of the cost-centre code levels, indexed by level (index 0 is not used).
        /// </summary>
        public int[] GetCOCLevelsWidthCC()
        {
            int[] levelWidth = new int[20];
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                levelWidth = objCostCentersDl.GetLevelsWidthCC();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return levelWidth;
        }

        /// <summary>
        /// The input mask of a full cost-centre code, e.g. "##-###".
        /// </summary>
        public string GetMaskedStringCC(int[] levelWidth)
        {
            StringBuilder mask = new StringBuilder();
            for (int i = 1; levelWidth != null && i < levelWidth.Length && levelWidth[i] > 0; i++)
            {
                if (mask.Length > 0) mask.Append(Utilities.LevelSeparator);
                mask.Append('#', levelWidth[i]);
            }
            return mask.ToString();
        }

        /// <summary>
        /// One page of the cost centres whose code and description contain the filters. The master
        /// is the page's rows; the detail is the number of matching rows (int).
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDescription)
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                DataSet ds = objCostCentersDl.GetPage(Utilities.CompanyCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterCode, filterDescription);
                int count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
                _response.SetDetail(count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetDataByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                _response.SetMaster(objCostCentersDl.GetByCode(Utilities.CompanyCode, Utilities.GetRawCode(code)));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetByCode(string code)
        {
            return GetDataByCode(code);
        }

        /// <summary>
        /// The cost centre whose code is the envelope's ID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            return GetDataByCode(envelope.ID);
        }

        public IEnvelope GetCostOfCntr()
        {
            return GetAll();
        }

        public IEnvelope GetCurrate()
        {
            return new ChartOfAccount().GetCurrate();
        }

        /// <summary>
        /// The next free code at a level under the parent code (for level 1 the code is ignored):
        /// the highest code there plus one, padded to the level's width.
        /// </summary>
        public string GetNewCode(int level, string code)
        {
            string newCode = string.Empty;
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                int[] levelWidth = objCostCentersDl.GetLevelsWidthCC();
                string parent = level == 1 ? string.Empty : Utilities.GetRawCode(code);
                string maxCode = objCostCentersDl.GetMaxCode(Utilities.CompanyCode, parent, parent.Length + levelWidth[level]);
                long next = maxCode == null ? 1 : long.Parse(maxCode.Substring(parent.Length)) + 1;
                newCode = parent + next.ToString().PadLeft(levelWidth[level], '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return newCode;
        }

        public string GetNextCode(int level, string parentCode, string code)
        {
            return GetNewCode(level, parentCode);
        }

        public bool GetParentExist(string code)
        {
            bool exists = false;
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                exists = objCostCentersDl.GetByCode(Utilities.CompanyCode, Utilities.GetRawCode(code)).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        public bool CheckIfChildExist(string code)
        {
            bool exists = false;
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                exists = objCostCentersDl.CountChildren(Utilities.CompanyCode, Utilities.GetRawCode(code)) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        /// <summary>
        /// True when voucher lines carry the cost centre or one below it.
        /// </summary>
        public bool CheckVoucher(string code)
        {
            bool exists = false;
            try
            {
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                exists = objCostCentersDl.VoucherExists(Utilities.CompanyCode, Utilities.GetRawCode(code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return exists;
        }

        /// <summary>
        /// Adds the cost centre in the envelope's master (GL_COSTCNTR), its level taken from the
        /// code's length. Returns 1 when saved, 0 when refused: no description, a code already
        /// there, a length that fits no level, or a parent that is missing or of detail type.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_COSTCNTR costCenter = (GL_COSTCNTR)envelope.GetMaster();
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                int[] levelWidth = objCostCentersDl.GetLevelsWidthCC();
                costCenter.CC_CO_CODE = string.IsNullOrEmpty(costCenter.CC_CO_CODE) ? Utilities.CompanyCode : costCenter.CC_CO_CODE;
                costCenter.CC_COSTCNTR_CODE = Utilities.GetRawCode(costCenter.CC_COSTCNTR_CODE);
                string code = costCenter.CC_COSTCNTR_CODE ?? string.Empty;

                int level = 0, length = 0;
                for (int i = 1; i < levelWidth.Length && levelWidth[i] > 0; i++)
                {
                    length += levelWidth[i];
                    if (length == code.Length) level = i;
                }
                if (level == 0 || string.IsNullOrWhiteSpace(costCenter.CC_DESC))
                    return 0;
                if (objCostCentersDl.GetByCode(costCenter.CC_CO_CODE, code).Tables[0].Rows.Count > 0)
                    return 0;
                if (level > 1)
                {
                    DataTable parent = objCostCentersDl.GetByCode(costCenter.CC_CO_CODE, code.Substring(0, code.Length - levelWidth[level])).Tables[0];
                    if (parent.Rows.Count == 0 || parent.Rows[0]["CC_TYPE"].ToString() == "2")
                        return 0;
                }
                costCenter.CC_LVL = level;
                costCenter.CC_COSTCNTR_CODE_MASK = Utilities.GenerateMask(code, level, levelWidth);
                result = objCostCentersDl.Insert(costCenter);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GL_COSTCNTR costCenter = (GL_COSTCNTR)envelope.GetMaster();
                costCenter.CC_CO_CODE = string.IsNullOrEmpty(costCenter.CC_CO_CODE) ? Utilities.CompanyCode : costCenter.CC_CO_CODE;
                costCenter.CC_COSTCNTR_CODE = Utilities.GetRawCode(costCenter.CC_COSTCNTR_CODE);
                if (string.IsNullOrWhiteSpace(costCenter.CC_DESC))
                    return 0;
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                result = objCostCentersDl.Edit(costCenter);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a cost centre. Returns 1 when deleted, 0 when cost centres lie below it or
        /// voucher lines carry it.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                string rawCode = Utilities.GetRawCode(code);
                if (CheckIfChildExist(rawCode) || CheckVoucher(rawCode))
                    return 0;
                GLDataLayer.CostCenters objCostCentersDl = new GLDataLayer.CostCenters();
                result = objCostCentersDl.Delete(Utilities.CompanyCode, rawCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

        #region Reports

        /// <summary>
        /// One page of the cost centres of a status ("02": any) filtered on code and description;
        /// the detail is the number of all of them.
        /// </summary>
        public IEnvelope GridPopulationResultPaging(int pageIndex, int pageSize, string filterCode, string filterDescription, string status)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(MainReportsDL.GetCostCentrePage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDescription, status, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        #endregion
    
    }
}
