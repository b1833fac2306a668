// Namespaces the currency-rate pages and the analysis pick and check lists import that hold no
// type of their own.
namespace iSherp_Core.Inventory { }
namespace iSherp_Core.CA { }
namespace iSherp_Core.Framework { }
namespace iSherp_Core.GL.Reports.Query_Statements { }
namespace GLDataLayer.Reports.Main_Reports { }
namespace alroRex.Classes { }
