// Namespaces the currency-rate pages import that hold no type of their own.
namespace iSherp_Core.Inventory { }
namespace iSherp_Core.GL.Reports.Query_Statements { }
namespace GLDataLayer.Reports.Main_Reports { }
