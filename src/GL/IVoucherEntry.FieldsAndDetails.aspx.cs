/*
 * Partial code-behind for the voucher entry page. It holds per-page and process-wide state and the
 * routine that turns one line of the voucher-detail table into a GL_VCHRDETAIL record.
 * setValueDetails reads the row at a given position of the table's DefaultView, fills in fixed
 * defaults and audit stamps, and copies the line amount into the reporting-currency pair picked by
 * the last character of its currency code. It then passes the record to the supplied IEnvelope.
 * Each call works on the current values of isimport, the "Vchrno" ViewState entry, rdpAddDate and
 * Txt_VouchType, so these must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Web.Services;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Timers;

using System.Web.UI.WebControls.Expressions;
using alroRex.UserControls.CheckLists;
using alroRex.Utility.Classes;
using Telerik.Web.UI.GridExcelBuilder;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Utility;
using GLSetup;
using System.Data.Entity;
using GLSetup.CrystalReports;
using GLSetup.AllReports.ClientReports;
using GLDataLayer;
using GLDataLayer.syveViaDataSqlTableAdapters;
using CrystalDecisions.Shared;
using System.Data.Entity.Core.Objects;
using System.Data.SqlTypes;
using System.Linq;
using System.ServiceModel.Channels;
using iSherp_Core.WorkControl;
using GLSetup.GL.SetupGL;
using static GLDataLayer.iSherpDbContext;


namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Instance counter that starts at 0 on every request, because ASP.NET builds a new page
        /// object for each request.
        /// </summary>
        private int grid_row_count = 0;

        /// <summary>
        /// to stor the temporary index
        /// </summary>
        private string indexrow = "";

        /// <summary>
        /// Static, so one value is shared by every request and user in the application domain,
        /// unlike the ViewState-backed properties below.
        /// </summary>
        private static string strTitle = "";

        private static int iCode = 0;

        /// <summary>
        /// Static like the other public flags here: a value set by one page instance is seen by
        /// every other instance until it is changed again.
        /// </summary>
        public static Boolean _isvoucherno = false;

        public static Boolean ISGREATERDR = false;
        
        public static Boolean _iscurrcodechange = false;
        
        // Set once lines are imported from a workbook, kept in ViewState so that each page keeps
        // its own value and one user's import does not change how another user's lines are saved.
        public Boolean isimport
        {
            // Convert.ToBoolean(null) returns false, so the flag reads false until it is first set
            // on this page.
            get { return Convert.ToBoolean(ViewState["isimport"]); }
            set { ViewState["isimport"] = value; }
        }
        
        // Manual numbering flag of this page's voucher type, kept in ViewState so that each
        // page keeps its own value across postbacks.
        public Boolean munal
        {
            // Reads false on a first visit, when ViewState holds no "munal" entry yet.
            get { return Convert.ToBoolean(ViewState["munal"]); }
            set { ViewState["munal"] = value; }
        }
        
        /// <summary>
        /// Static, so it is shared process-wide like _isvoucherno.
        /// </summary>
        public static Boolean txtboxstatus = false;
        
        public static string selectedcurrcode = "";

        /// <summary>
        /// Static integer that starts at 0 and is shared by all page instances.
        /// </summary>
        public static int istrue = 0;

        /// <summary>
        /// To store the index
        /// </summary>
        public static string index = "";

        /// <summary>
        /// store the balance
        /// </summary>
        public static string _balancepopup = "0";

        /// <summary>
        /// COA tree to store all the checked data
        /// </summary>
        ChartOfAccountCheckList uc = null;

        /// <summary>
        /// Created empty on every request, because page instances are not reused between requests.
        /// </summary>
        Dictionary<string, string> chartofAcc = new Dictionary<string, string>();

        Dictionary<string, string> costcenter = new Dictionary<string, string>();    
        
        /// <summary>
        /// The three setup objects are created when each page instance is built and are used
        /// through their interfaces only.
        /// </summary>
        IBLCostOfCenters _bl = new GLSetup.CostCenters();
        IBLChartOfAccount _bl_ = new GLSetup.ChartOfAccount();
        IBLVoucherType _bls = new GLSetup.VoucherType();

        /// <summary>
        /// Instance fields reset on each request: tab_tag starts false and count starts at 0.
        /// </summary>
        bool tab_tag = false;
        private int count = 0;
        /// <summary>
        /// Two 31-element arrays whose entries all start at 0, one for accounts and one for cost
        /// centres. They are indexed by level, so valid indexes are 0 to 30.
        /// </summary>
        private int[] levelWidth = new int[31];
        private int[] levelWidthcc = new int[31];

        private string lvl = "";

        private string lvl2 = "";

        #region " Event Handler "

        /// <summary>
        /// 
        /// </summary>
        /// <param name="env"></param>
        /// <param name="ds"></param>
        /// <param name="iCount"></param>
        private void setValueDetails(IEnvelope env, DataTable ds, int iCount, 
                                string actionCase = "n")
        {
            // Imported lines get the page date, company, year, period and site written into the
            // row before it is read. Later reads in this method therefore take those values from
            // the row, not from the workbook.
            if (isimport)
            {
                // iCount is a position in the DefaultView, so it follows the view's current sort
                // and filter order, not the table's raw row order.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[iCount]["VD_DT"] = rdpAddDate.SelectedDate;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[iCount]["VD_CO_CODE"] =
                       UXUtilities.CompanyCode;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[iCount]["VD_YEAR"] = UXUtilities.Curr_Year;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[iCount]["VD_VCHR_PER"] = UXUtilities.Curr_Per;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[iCount]["VD_SITE_CODE"] = UXUtilities.SiteCode;
                // AcceptChanges on the whole DataSet marks every pending change in all of its
                // tables as Unchanged, not only the row just stamped.
                _dsData.AcceptChanges();
            }

            // Needs a row at position iCount; a position past the view's last row throws.
            GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CO_CODE"].ToString();
            GL_VCHRDETAIL.VD_VCHR_TYPE = Txt_VouchType.Text.ToString();
            GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_YEAR"].ToString();
            GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_VCHR_PER"]);
            // Needs the "Vchrno" ViewState entry to be set first; when it is missing, ToString on
            // null throws.
            GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
            // "e" and "en" keep the transaction number already stored on the row, which must hold
            // a numeric value. Any other case, including the default "n", numbers lines by
            // position: iCount 0 gives VD_TRANS_NO 1, and iCount 4 gives 5.
            if (actionCase == "e")
                GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_TRANS_NO"].ToString());
            else if (actionCase == "en")
                GL_VCHRDETAIL.VD_TRANS_NO = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_TRANS_NO"].ToString());
            else
                GL_VCHRDETAIL.VD_TRANS_NO = (iCount + 1);
            // Account and cost-centre codes are run through Utilities.GetRawCode before they are
            // stored.
            GL_VCHRDETAIL.VD_ACC_CODE =
                   Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ACC_CODE"].ToString());
            GL_VCHRDETAIL.VD_DT_HIJ = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DT_HIJ"].ToString();
            GL_VCHRDETAIL.VD_DESC = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DESC"].ToString();
            GL_VCHRDETAIL.VD_DESC_ARB = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DESC_ARB"].ToString();
            // Convert.ToDecimal throws on a DBNull cell, so both amount columns must hold values.
            // Set-off, quantity, exchange rate and the reporting-currency columns below are
            // guarded and default to 0.
            GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
            GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);
            GL_VCHRDETAIL.VD_REF = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_REF"].ToString();
            // A DBNull set-off amount is stored as 0 rather than failing the conversion.
            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_AMT_SETOFF"] == System.DBNull.Value))
            {
                GL_VCHRDETAIL.VD_AMT_SETOFF = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_AMT_SETOFF"]);
            }
            else
            {
                GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
            }
            GL_VCHRDETAIL.VD_RECON_TAG = "0";
            GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
            GL_VCHRDETAIL.VD_PST_TAG = "0";
            GL_VCHRDETAIL.VD_BANK_STNO = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_BANK_STNO"].ToString();

            GL_VCHRDETAIL.VD_COSTCNTR_CODE =
              Utilities.GetRawCode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_COSTCNTR_CODE"].ToString()); 
            
            // A missing quantity becomes 0 on the record, while the dataset cell stays DBNull.
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_QUANTITY"] == System.DBNull.Value)
            {
                GL_VCHRDETAIL.VD_QUANTITY = 0;
            }
            else
            {
                GL_VCHRDETAIL.VD_QUANTITY = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_QUANTITY"]);
            }


            // DBNull.ToString() is an empty string, so a blank or missing party code is stored as
            // null, not as "". The five analysis codes below follow the same rule.
            GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_PARTY_CODE"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_PARTY_CODE"].ToString() : null;

            GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CREATEDBY"].ToString();
            GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_MODIFIEDBY"].ToString();
            GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
            GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
            // Convert.ToDateTime on a null SelectedDate gives DateTime.MinValue, so the line date
            // relies on rdpAddDate having a date.
            GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
            GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
            GL_VCHRDETAIL.VD_VERIFIED = "0";
            GL_VCHRDETAIL.VD_CURR_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CURR_CODE"].ToString();
            GL_VCHRDETAIL.VD_CUSTSUPP_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CUSTSUPP_CODE"].ToString();
            // The customer/supplier type is taken from the vd_custsupp_desc column of the row.
            GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["vd_custsupp_desc"].ToString();

            // A missing exchange rate is stored as 0.
            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_EXCH_RATE"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_EXCH_RATE = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_EXCH_RATE"]);
            else
                GL_VCHRDETAIL.VD_EXCH_RATE = 0;
            GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
            // Each reporting-currency amount becomes 0 on the record when its dataset cell is
            // DBNull. For DR_REPCURR1 and DR_REPCURR2 the 0 is also written into the dataset
            // cell.
            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR1"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR1"]);
            else
            {
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR1"]=0;
                GL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
            }


            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR1"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR1"]);
            else
                GL_VCHRDETAIL.VD_CR_REPCURR1 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR2"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR2"]);
            else
            {
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR2"]=0;
                GL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
            }

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR2"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR2"]);
            else
                GL_VCHRDETAIL.VD_CR_REPCURR2 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR3"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR3"]);
            else
                GL_VCHRDETAIL.VD_DR_REPCURR3 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR3"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR3"]);
            else
                GL_VCHRDETAIL.VD_CR_REPCURR3 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR4"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR4"]);
            else
                GL_VCHRDETAIL.VD_DR_REPCURR4 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR4"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR4"]);
            else
                GL_VCHRDETAIL.VD_CR_REPCURR4 = 0;


            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR5"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_REPCURR5"]);
            else
                GL_VCHRDETAIL.VD_DR_REPCURR5 = 0;

            if (!(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR5"] == System.DBNull.Value))
                GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_REPCURR5"]);
            else
                GL_VCHRDETAIL.VD_CR_REPCURR5 = 0;


            // Last() throws on an empty currency code. Endings '1' to '5' overwrite the matching
            // reporting-currency pair with the line's own DR and CR amounts. For example, a code
            // ending in '3' with DR 150 and CR 0 sets VD_DR_REPCURR3 to 150 and VD_CR_REPCURR3 to
            // 0, whatever was read from those cells above. Any other last character keeps the
            // values read from the row.
            switch (GL_VCHRDETAIL.VD_CURR_CODE.Last())
            {
                case '1':

                    GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
                    GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);
                    break;
                case '2':
                        GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
                        GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);
                    break;
                case '3':
                        GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
                        GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);
                    break;
                case '4':
                    GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
                    GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);

                    break;
                case '5':
                    GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_DR_AMT"]);
                    GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CR_AMT"]);
                    break;
            }

            // The reference, packet, issue and year-end fields are always set to fixed empty or
            // zero values, whatever the row holds.
            GL_VCHRDETAIL.VD_REF1 = "";
            GL_VCHRDETAIL.VD_REF2 = "";
            GL_VCHRDETAIL.VD_REF3 = "";
            // The site comes from UXUtilities, not from the row, even when the row was not stamped
            // as an import.
            GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
            GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
            GL_VCHRDETAIL.VD_PACKET_SENT = 0;

            GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS1"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS1"].ToString() : null;
            GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS2"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS2"].ToString() : null;
            GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS3"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS3"].ToString() : null;
            GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS4"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS4"].ToString() : null;
            GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS5"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_ANALYSIS5"].ToString() : null;
            GL_VCHRDETAIL.VD_CUSTSUPP_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[(iCount)]["VD_CUSTSUPP_CODE"].ToString();
            GL_VCHRDETAIL.VD_REF_11 = "";
            GL_VCHRDETAIL.VD_REF_12 = "";
            GL_VCHRDETAIL.VD_REF_13 = "";
            GL_VCHRDETAIL.VD_REF_14 = 0;
            // Every record is built with a financial-effect flag of "1" and an issued flag of "0",
            // stamped as issued by the current user at the current time.
            GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
            GL_VCHRDETAIL.VD_ISSUED = "0";
            GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
            GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
            GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
            GL_VCHRDETAIL.VD_YEAREND_TAG = "";
            GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

            // The three related-object references are left null, so the record carries only the
            // code fields set above for analysis, site and party.
            GL_VCHRDETAIL.GL_ANALYSIS1 = null;
            GL_VCHRDETAIL.GL_SITES = null;

            GL_VCHRDETAIL.GL_PARTYSTP = null;

         
            // The envelope receives the record only after every field has been set, so any new
            // field assignment has to go before this call.
            env.SetMaster(GL_VCHRDETAIL);

        }
    
        #endregion
        /// <summary>
        /// Has no body; the field initialisers above run when each page instance is created.
        /// </summary>
        public IVoucherEntry()
        {

        }
    }
}
