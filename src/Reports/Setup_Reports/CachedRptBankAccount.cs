/*
 * Provides the ICachedReport component for RptBankAccount in the Setup_Reports namespace, separate
 * from the class with the same name under SetupReports. It answers cache queries with fixed values
 * and builds the report in CreateReport, passing on this component's Site. Setters exist only to
 * satisfy the property shape: they are empty, so assignments leave every getter's result
 * unchanged.
 */
namespace alroRex.Reports.Setup_Reports
{
    /// <summary>
    /// A class that provides metadata for the RptBankAccount report.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptBankAccount : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedRptBankAccount()
        {
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Cacheable is hard-wired to true and cannot be turned off through the setter.
                return true;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Hard-wired to false, and the setter below cannot change it.
                return false;
            }
            set
            {
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // The library's default timeout is returned whatever is assigned.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Constructs a new document on each call, with no caching inside this method.
            RptBankAccount rpt = new RptBankAccount();
            // Shares this component's Site, or null, with the created report.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null for any request, and the request contents are not used.
            string key = null;
            return key;
        }
    }
}
