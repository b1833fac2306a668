using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the data-access ranges of the user groups. Each range of a save comes
    /// with its row position in _ID; the first row replaces the group's earlier ranges.
    /// </summary>
    public partial class UserSetup : IBLUserSetup
    {
        #region User groups

        /// <summary>
        /// A page of the user groups filtered by code and description; the detail holds the count of all matches.
        /// </summary>
        public IEnvelope GIGroupGetGridPopulationResult(int pageIndex, int pageSize, string filter, string filter1)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                int totalCount;
                _response.SetMaster(objPrivilegeDl.GetUserGroupsPage(pageIndex, pageSize, filter, filter1, out totalCount));
                _response.SetDetail(totalCount);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The secondary charts of the current company (GL_SECMASTER).
        /// </summary>
        public IEnvelope GET_SEC_MASTER()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetSecMasters(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Ranges of a group

        /// <summary>
        /// The secondary account ranges (GL_SECCOAPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetSECCOA_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetSecCOARanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The account ranges (GL_COAPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetCOA_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetCOARanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cost centre ranges (GL_CCPRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetCC_Code(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetCCRanges(groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 1 ranges (GL_ANA1PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA1_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(1, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 2 ranges (GL_ANA2PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA2_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(2, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 3 ranges (GL_ANA3PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA3_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(3, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 4 ranges (GL_ANA4PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA4_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(4, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The analysis 5 ranges (GL_ANA5PRIVILEGE) of a group in the current company.
        /// </summary>
        public IEnvelope Record_GetANA5_CODE(string groupCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _response.SetMaster(objPrivilegeDl.GetAnalysisRanges(5, groupCode, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Saving a range

        /// <summary>
        /// Stores an account range; its ends are stored as raw codes. Returns the rows inserted.
        /// </summary>
        public int Create_COA(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_COAPRIVILEGE _range = (GL_COAPRIVILEGE)envelope.GetMaster();
                _range.CP_ACC_CODE_FR = Utilities.GetRawCode(_range.CP_ACC_CODE_FR);
                _range.CP_ACC_CODE_TO = Utilities.GetRawCode(_range.CP_ACC_CODE_TO);
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveCOARange(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an cost centre range; its ends are stored as raw codes. Returns the rows inserted.
        /// </summary>
        public int Create_CC(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_CCPRIVILEGE _range = (GL_CCPRIVILEGE)envelope.GetMaster();
                _range.CCP_CC_CODE_FR = Utilities.GetRawCode(_range.CCP_CC_CODE_FR);
                _range.CCP_CC_CODE_TO = Utilities.GetRawCode(_range.CCP_CC_CODE_TO);
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveCCRange(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 1 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana1(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA1PRIVILEGE _range = (GL_ANA1PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna1Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 2 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana2(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA2PRIVILEGE _range = (GL_ANA2PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna2Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 3 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana3(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA3PRIVILEGE _range = (GL_ANA3PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna3Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 4 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana4(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA4PRIVILEGE _range = (GL_ANA4PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna4Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Stores an analysis 5 range. Returns the rows inserted.
        /// </summary>
        public int Create_Ana5(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_ANA5PRIVILEGE _range = (GL_ANA5PRIVILEGE)envelope.GetMaster();
                UserPrivilegeDL objPrivilegeDl = new UserPrivilegeDL();
                _result = objPrivilegeDl.SaveAna5Range(_range, envelope._ID == 0);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        #endregion
    }
}
