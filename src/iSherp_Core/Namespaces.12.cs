// Namespaces the enquiry and report pages import that hold no type of their own.
namespace iSherp_Core.CR { }
namespace alroRex.DALogics { }
namespace iSherp_Core.DBTools.ConnectionFactory { }
namespace iSherp_Core.GL.IControllers { }
namespace iSherp_Core.GL.Domain { }
namespace iSherp_Core.GL.Reports.Controllers { }
namespace iSherp_Core.GL.Reports.Main_Reports.Domain { }
namespace SNF { }
