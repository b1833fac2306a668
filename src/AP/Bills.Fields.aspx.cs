/*
 * Holds the per-request state of the Bills page: business-logic objects for chart of accounts,
 * cost centers, bills, banks, currencies, vouchers, suppliers and activity-account replacement,
 * context values read from UXUtilities, two DataSets and slots for checklist user controls.
 * ASP.NET builds a new page instance for each request, so every initializer here runs again on
 * each request and postback, and nothing stored in these fields carries over on its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using alroRex.Handler;
using alroRex.Utility;
using iSherp_Core;
using iSherp_Core.GL;
using CrystalDecisions.Shared;
using System.Data;

using System.Windows.Forms;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Both arrays hold 31 zero-filled elements, so valid indexes run from 0 to 30.
        /// </summary>
        int[] levelWidth1 = new int[31];
        int[] levelWidth2 = new int[31];
        IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IEnvelope _Envelope = new Envelope();

        iSherp_Core.GL.IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        iSherp_Core.GL.IBLBills bil = new GLSetup.Bills_BL();
        iSherp_Core.GL.IBLBankAccounts bnk = new GLSetup.BankAccounts_BL();
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLPeriodWise _bpw = new GLSetup.BLForeignCurrRatePeriodWise();
        IBLDateWise _bdw = new GLSetup.BLForeignCurrRateDateWise();
        IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        IBLCostOfCenters _bl2 = new GLSetup.CostCenters();

        IBLVoucher _getvch = new GLSetup.Voucher_BL();
        iSherp_Core.AP.IBLSupplier Supp = new GLSetup.AP.Supplier();
        IBLForeignCurrencyType Currencies = new GLSetup.ForeginCurrencyType();
        iSherp_Core.GL.Processes.IBLReplace_Activity_Accounts _RAA = new GLSetup.Processes.Replace_Acitivty_Account_BL();
        /// <summary>
        /// These values are copied once when the page object is built, so a later change in
        /// UXUtilities within the same request does not reach these fields.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
        System.Data.DataSet _dsData = new System.Data.DataSet();
        DateTime activeStartDate = UXUtilities.ActiveMonthStartDate;
        DateTime activeEndDate = UXUtilities.ActiveMonthEndDate;
        System.Data.DataSet _dsGetRecords = new System.Data.DataSet();
        /// <summary>
        /// Both transaction counters start at 1 on every new page instance.
        /// </summary>
        int TransNo = 1;
        int NewTransNo = 1;
        string User = UXUtilities.User_ID;
        /// <summary>
        /// These checklist control references start as null and hold nothing until some code
        /// assigns them.
        /// </summary>
        UserControls.CheckLists.ChartOfAccountCheckList uca5 = null;
        UserControls.CheckLists.SupplierCheckList uc6 = null;
        UserControls.CheckLists.SubLedgerCheckList sl1 = null;
        UserControls.CheckLists.CostOfCenterCheckList ucc1 = null;
        UserControls.CheckLists.AnayalistCheckList ucp1 = null;
        UserControls.CheckLists.Anayalist2CheckList ucp2 = null;
        UserControls.CheckLists.Anayalist3CheckList ucp3 = null;
        UserControls.CheckLists.Anayalist4CheckList ucp4 = null;
        UserControls.CheckLists.Anayalist5CheckList ucp5 = null;

        UserControls.CheckLists.ProductCheckList pc = null;
    }
}
