// Namespaces the enquiry and report pages import that hold no type of their own.
namespace iSherp_Core.CR { }
namespace alroRex.DALogics { }
namespace iSherp_Core.DBTools.ConnectionFactory { }
