/*
 * Exposes the RptCustomer report to the Crystal Reports cache as an ICachedReport component. The
 * cache settings are constants: caching on, no shared logon information, and the library's default
 * timeout. Because every setter is empty, assigned values are lost. CreateReport builds a new
 * report per call and copies this component's Site into it, and the cache key method always yields
 * null.
 */
namespace alroRex.Reports.SetupReports
{
    /// <summary>
    /// A class that provides metadata for the RptCustomer report.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptCustomer : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedRptCustomer()
        {
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Returns true no matter what was assigned.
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
                // Returns false even after an assignment of true, because the setter stores
                // nothing.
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
                // Delegates to the library's default timeout constant, since no custom value is
                // kept.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new report object every time instead of returning a stored one.
            RptCustomer rpt = new RptCustomer();
            // Hands the new report the same Site as this component, possibly null.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            // The request is ignored, and null is the only value returned.
            string key = null;
            return key;
        }
    }
}
