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
