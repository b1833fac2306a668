// Stands in for the Crystal Reports table types (CrystalDecisions.CrystalReports.Engine.Tables and
// Table) that the pages name in using aliases only: nothing in them is called.
namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>The tables of a report.</summary>
    public class Tables { }

    /// <summary>A table of a report.</summary>
    public class Table { }
}
