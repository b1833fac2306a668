// Stands in for the Crystal Reports export options (CrystalDecisions.Shared), written from the calls
// in this program.
using System;

namespace CrystalDecisions.Shared
{
    /// <summary>Forms a report can be exported in.</summary>
    public enum ExportFormatType { NoFormat, HTML40, Excel, ExcelRecord, Text }

    /// <summary>Page range of an Excel export.</summary>
    [Serializable]
    public class ExcelFormatOptions
    {
        public bool UsePageRange { get; set; }
        public int FirstPageNumber { get; set; }
        public int LastPageNumber { get; set; }
    }

    /// <summary>Form and options of an export.</summary>
    [Serializable]
    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public object ExportFormatOptions { get; set; }

        public static ExcelFormatOptions CreateExcelFormatOptions()
        {
            return new ExcelFormatOptions();
        }
    }
}
