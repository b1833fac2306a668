using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the year end.
    /// </summary>
    public partial class TemporaryYearEnd_BL : IBLTemporaryYearEnd
    {
        #region Methods

        /// <summary>
        /// Every preference (GL_PREFDETAIL).
        /// </summary>
        public IEnvelope GetAllPreference()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_PREFDETAIL", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every installation parameter row (GL_PARAMETERS).
        /// </summary>
        public IEnvelope GetAllParameters()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_PARAMETERS", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every voucher the processes generated (GL_TRACKPROCESS).
        /// </summary>
        public IEnvelope GetAllTrackProcess()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_TRACKPROCESS", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every company (GL_COINFO).
        /// </summary>
        public IEnvelope GetAllCoInfo()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_COINFO", ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One company (GL_COINFO), with its default voucher type CI_VT_CODE.
        /// </summary>
        public IEnvelope GetAllCoInfo(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_COINFO", "CI_CODE = @0", companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One preference of a company and site (GL_PREFDETAIL).
        /// </summary>
        public IEnvelope GetPreference(string programCode, string propertyCode, string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_PREFDETAIL", "PD_PRGCODE = @0 AND PD_PROPERTYCODE = @1 AND PD_CO_CODE = @2 AND PD_SITE_CODE = @3", programCode, propertyCode, companyCode, siteCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The installation parameters of a site (GL_PARAMETERS).
        /// </summary>
        public IEnvelope GetParameters(string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_PARAMETERS", "PAR_SITECODE = @0", siteCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of a type the processes generated for a period (GL_TRACKPROCESS).
        /// </summary>
        public IEnvelope GetTrackProcess(string companyCode, string siteCode, string voucherType, string year, string period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_TRACKPROCESS", "TP_CO_CODE = @0 AND TP_SITE_CODE = @1 AND TP_VCHRTYPE = @2 AND TP_YEAR = @3 AND TP_PERIOD = @4", companyCode, siteCode, voucherType, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The year-end row (GL_YEAREND) of the current company and year.
        /// </summary>
        public IEnvelope GetYearEnd()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetRows("GL_YEAREND", "YR_CO_CODE = @0 AND YR_YEAR = @1", Utilities.CompanyCode, Utilities.Curr_Year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The year-end status of the current company's years the filter picks, for the report.
        /// </summary>
        public IEnvelope GetYearEndStatus(string user, string footer, string filters, object[] filterValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new YearEndDL().GetYearEndStatus(Utilities.CompanyCode, user, footer, filters, filterValues));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Marks the year end of the current year as run (YR_EXECUTED "1") and adds the
        /// year-end row of the year it opens (GL_YEAREND in the master): 1 when done.
        /// </summary>
        public int YearEndUpdate(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_YEAREND row = (GL_YEAREND)entity.GetMaster();
                YearEndDL dl = new YearEndDL();
                dl.SetExecuted(Utilities.CompanyCode, Utilities.Curr_Year, "1", row.YR_MODIFIEDBY);
                if (dl.GetRows("GL_YEAREND", "YR_CO_CODE = @0 AND YR_YEAR = @1", row.YR_CO_CODE, row.YR_YEAR).Tables[0].Rows.Count == 0)
                {
                    MasterTableDL.Insert("GL_YEAREND", row);
                }
                result = 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a year-end voucher header (GL_VCHRMASTER in the master) and records it as generated
        /// for its period: 1 when stored.
        /// </summary>
        public int CreateVoucherMaster(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_VCHRMASTER row = (GL_VCHRMASTER)entity.GetMaster();
                result = new VoucherEntryDL().Insert("GL_VCHRMASTER", row) > 0 ? 1 : 0;
                if (result == 1)
                {
                    new YearEndDL().InsertTrack(row.VM_CO_CODE, row.VM_SITE_CODE, row.VM_YEAR, Convert.ToString(row.VM_PER), row.VM_VCHR_TYPE, row.VM_NO, "YEAREND", row.VM_CREATEDBY);
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Stores a year-end voucher line (GL_VCHRDETAIL in the master): 1 when stored.
        /// </summary>
        public int CreateVoucher(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().Insert("GL_VCHRDETAIL", entity.GetMaster()) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The balance of each income and expense account (natures nature1 and nature2) of a year in a
        /// currency, which the year-end voucher reverses, and the closing line to the account the
        /// preference GLSY 0000001200 names, which takes their total.
        /// </summary>
        public IEnvelope YearlyVoucherSumReturn(string companyCode, string siteCode, string yearEndTag, string nature1, string nature2, string year, string currencyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                YearEndDL dl = new YearEndDL();
                DataSet ds = dl.GetBalances(companyCode, siteCode, yearEndTag, nature1, nature2, year, currencyCode);
                DataSet pref = dl.GetRows("GL_PREFDETAIL", "PD_PRGCODE = @0 AND PD_PROPERTYCODE = @1 AND PD_CO_CODE = @2 AND PD_SITE_CODE = @3", "GLSY", "0000001200", companyCode, siteCode);
                string closingAccount = pref.Tables[0].Rows.Count > 0 ? Convert.ToString(pref.Tables[0].Rows[0]["PD_USERVALUE"]) : "";
                DataTable lines = ds.Tables[0];
                if (lines.Rows.Count > 0 && closingAccount != "")
                {
                    DataRow closing = lines.NewRow();
                    closing["VD_ACC_CODE"] = closingAccount;
                    closing["VD_COSTCNTR_CODE"] = "";
                    foreach (string column in new string[] { "SUM", "SUM_VD_DR_REPCURR1", "SUM_VD_DR_REPCURR2", "SUM_VD_DR_REPCURR3", "SUM_VD_DR_REPCURR4", "SUM_VD_DR_REPCURR5" })
                    {
                        decimal total = 0;
                        foreach (DataRow dr in lines.Rows)
                        {
                            total += Convert.ToDecimal(dr[column]);
                        }
                        closing[column] = -total;
                    }
                    lines.Rows.Add(closing);
                }
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Removes a year-end voucher header that got no lines, and its generated-voucher row: 1 when
        /// removed.
        /// </summary>
        public int RemoveMaster(string voucherNo, string companyCode, string year, string voucherType, string period, string siteCode)
        {
            int result = 0;
            try
            {
                int per;
                int.TryParse(period, out per);
                PeriodEndDL dl = new PeriodEndDL();
                dl.DeleteVoucherRows("GL_TRACKPROCESS", companyCode, year, per, voucherType, voucherNo, siteCode);
                result = dl.DeleteVoucherRows("GL_VCHRMASTER", companyCode, year, per, voucherType, voucherNo, siteCode) > 0 ? 1 : 0;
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
