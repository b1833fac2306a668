// Namespaces the tax statement pages import that hold no type of their own.
namespace iSherp_Core.GL.Expense { }
namespace iSherp_Core.DL { }
namespace alroRex.ExceptionHandling { }
namespace GLSetup.Reports.ViewerReports { }
namespace iSherp_Core.GL.Reports.ViewerReports { }
