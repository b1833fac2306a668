// Stands in for the Crystal Reports namespaces the pages name in using lines only
// (CrystalDecisions.ReportSource, CrystalDecisions.Web): nothing in them is called.
namespace CrystalDecisions.ReportSource
{
    internal static class NamespaceMarker { }
}

namespace CrystalDecisions.Web
{
    internal static class NamespaceMarker { }
}
