// Namespaces of the core library that the cost-centre pick list imports; they hold no types.
namespace iSherp_Core.Customer
{
}

namespace iSherp_Core.Sales.SAP
{
}
