// Namespaces the old sign-in, test, budget and ledger enquiry pages import that hold no type of
// their own.
namespace GLSetup.ChildForms { }
namespace GLTableAdapters { }
namespace iSherp_Core.GL_DL { }
namespace iSherp_Core.GL.Transactions { }
namespace iSherp_Core.AP.Reports.MainReports { }
