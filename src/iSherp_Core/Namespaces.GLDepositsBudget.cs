// Namespaces the knock-off tracking and budget variance reports import that hold no type of their
// own.
namespace iSherp_Core.PO { }
namespace iSherp_Core.Helpers { }
namespace iSherp_Core.GL.Reports.BalanceSheet { }
namespace alroRex.Extensions { }
