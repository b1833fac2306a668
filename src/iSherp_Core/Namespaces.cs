// Namespaces the currency-rate pages and the analysis pick and check lists import that hold no
// type of their own.
namespace iSherp_Core.Inventory { }
namespace iSherp_Core.CA { }
namespace iSherp_Core.Framework { }
namespace iSherp_Core.GL.Reports.Query_Statements { }
namespace GLDataLayer.Reports.Main_Reports { }
namespace alroRex.Classes { }

// Namespaces the payables setup pages import that hold no type of their own.
namespace iSherp_Core.DataSetup { }
namespace iSherp_Core.Sys { }
namespace iSherp_Core.RLD.CashReceipt { }
namespace iSherp_Core.RLD.CashReceiptQuery { }
namespace alroRex.Misc { }

// Namespaces of the core library that the cost-centre pick list imports; they hold no types.
namespace iSherp_Core.Customer
{
}

namespace iSherp_Core.Sales.SAP
{
}

// Namespaces the old sign-in, test, budget and ledger enquiry pages import that hold no type of
// their own.
namespace GLSetup.ChildForms { }
namespace GLTableAdapters { }
namespace iSherp_Core.GL_DL { }
namespace iSherp_Core.GL.Transactions { }
namespace iSherp_Core.AP.Reports.MainReports { }

// Namespaces the enquiry and report pages import that hold no type of their own.
namespace iSherp_Core.CR { }
namespace alroRex.DALogics { }
namespace iSherp_Core.DBTools.ConnectionFactory { }
namespace iSherp_Core.GL.IControllers { }
namespace iSherp_Core.GL.Domain { }
namespace iSherp_Core.GL.Reports.Controllers { }
namespace iSherp_Core.GL.Reports.Main_Reports.Domain { }
namespace SNF { }

// Namespaces the voucher pages import that hold no type of their own.
namespace iSherp_Core.Interface_IBLClasses { }
namespace iSherp_Core.Web { }
namespace iSherp_Core.CustomMasters { }
namespace iSherp_Core.Data { }
namespace iSherp_Core.Debug { }
namespace iSherp_Core.Exceptions { }
namespace iSherp_Core.GL.Common { }
namespace iSherp_Core.GL.GL_Configuration_Forms { }
namespace iSherp_Core.GL.GL_Tran_Forms { }
namespace iSherp_Core.GL.Gl_Acc_Forms { }
namespace iSherp_Core.Logs { }
namespace iSherp_Core.Reports.CrmReports { }
namespace iSherp_Core.SA { }
namespace iSherp_Core.Security { }
namespace iSherp_Core.Utility { }
namespace iSherp_Core.WorkControl { }
namespace iSHERP.ASP.App.Code { }
namespace iSherp_GL { }
namespace GLDataLayer.Models { }
namespace GLDataLayer.syveViaDataSqlTableAdapters { }
namespace GLSetup.AllReports.ClientReports { }
namespace GLSetup.CrystalReports { }
namespace GLSetup.GL.SetupGL { }
namespace alroRex.CrystalDesigner { }
namespace alroRex.DBOperation { }
namespace alroRex.Dao.Gl { }
namespace alroRex.Domain.Gl { }
namespace alroRex.Gl { }
namespace alroRex.GuiConfig { }
namespace alroRex.TaxonomyTagStore { }
namespace alroRex.Utility.Classes { }
namespace alroRex.Vch { }
namespace Common { }
namespace EntxEngine { }
namespace GL { }
namespace Herp_Library { }
namespace SASetups { }
namespace UIFramework { }
namespace UXMaster { }
namespace UserMasterSetup { }
namespace WebConversions { }
namespace gloDataAccessObj { }
namespace OLMAConvertLib.OLMALoanApplication { }
namespace OLMAConvertLib.OLMALoanFile { }
namespace OLMAConvertLib.OLMAPrinting { }
namespace OLMAConvertLib.OLMAReports { }
namespace System.Web.Extensions { }
namespace Microsoft.Practices.EnterpriseLibrary.Common { }

// Namespaces the cheque payment, receipt and bank reconciliation pages import that hold no type
// of their own.
namespace iSherp_Core.CrystalReport { }
namespace iSherp_Core.GL.BLObject { }
namespace iSherp_Core.GL.Phase2.DTO { }
namespace iSherp_Core.GL.Processes.Order { }
namespace iSherp_Core.GLReports { }
namespace iSherp_Core.Administration { }
namespace iSherp_Core.BusinessClasses { }
namespace iSherp_Core.DataBaseUtilities { }
namespace iSherp_Core.ERP_BLL { }
namespace iSherp_Core.ErrorLog { }
namespace iSherp_Core.MasterClasses { }
namespace iSherp_Core.Merchandizing { }
namespace iSherp_Core.Procurement { }
namespace iSherp_Core.ScreenClass { }
namespace iSherp_Core.Sql { }
namespace iSherp_Core.SystemSetup { }
namespace iSherp_Core.UserClass { }
namespace GL_BusinessLayer.BusinessLayer.GetExchangeRateBasedOnPeriodAndYear.Entity { }
namespace GL_BusinessLayer.BusinessLayer.RecPayJournals.Entity { }
namespace GL_BusinessLayer.DataAccessLayer { }
namespace GLDataLayer.DBHandler { }
namespace GLDataLayer.AccountBL { }
namespace GLSetup.ERP_DataClasses { }
namespace Utility { }
namespace alroRex.CurrencyService { }
namespace alroRex.REPORTS { }
namespace alroRex.SyveVia_BLL { }
namespace alroRex.UserControls.Calendar { }
namespace alroRex.UserControls.ClientControls { }
namespace alroRex.WebServices.GL { }
namespace iSHERP.SessionState { }
namespace iSHERP_FIN { }
namespace iSHERP_Reports { }
namespace iSHERP_SETUP { }
namespace iSHerp_DataService { }
namespace iSherpAsp.MasterPages.Form { }
namespace iSherp_App_Core { }
namespace syveVia_Reports { }
namespace GLDataLayer.BLL { }
namespace GLDataLayer.DAL { }
namespace MyAccounts.DataLayer.DAL { }
namespace alroRex.UserControls.SearchBoxes { }
namespace alroRex.BaseClasses { }
namespace alroRex.GL.BaseClasses { }
namespace GLSetup.PersistenceLayer.DTO { }

// Namespaces the voucher type page imports that hold no type of its own.
namespace iSherp_Core.UtilCls { }

// Namespace the secondary-COA relation report imports that holds no type of its own.
namespace iSherp_Core.Common { }

// Namespace the payables list of cancelled cheques imports that holds no type of its own.
namespace iSherp_Core.DataLayer { }

// Namespace the sales-tax certificate and withholding prints import that holds no type of its own.
namespace GLSetup.Master_Pages { }

// Namespaces the customer receipt page imports that hold no type of their own.
namespace alroRex._Controls { }
namespace alroRex._Controls.AjaxPopup { }
namespace iSherp_Core.Reporting { }
