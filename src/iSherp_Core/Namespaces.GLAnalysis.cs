// Namespaces the cost-centre and analysis-wise report pages import that hold no type of their own.
namespace GlobalReport { }
namespace iSherp_Core.BL { }
