namespace alroRex.Reports.SetupReports {
    using System;
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptSupplier : Component, ICachedReport {
        
        /// <summary>
        /// Holds no state; each report job is built fresh in CreateReport.
        /// </summary>
        public CachedRptSupplier() {
        }
        
        /// <summary>
        /// Gets a value indicating whether the report source is cacheable.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool IsCacheable {
            get {
                // Always reports cacheable; the setter ignores assigned values, so caching cannot
                // be switched off per instance.
                return true;
            }
            set {
                ;
            }
        }
        
        /// <summary>
        /// Gets shared database logon information that is used by subreports.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual bool ShareDBLogonInfo {
            get {
                // Subreports do not share the main report's database logon, so each needs its own
                // logon set.
                return false;
            }
            set {
                ;
            }
        }
        
        /// <summary>
        /// Gets the amount of time in minutes that the report job is cached by the server.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public virtual System.TimeSpan CacheTimeOut {
            get {
                // Every instance uses the library's default timeout; an assigned value is dropped.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                ;
            }
        }
        
        /// <summary>
        /// Creates a new report job.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            RptSupplier rpt = new RptSupplier();
            // Passes this component's designer site on to the new report.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Gets a customized cache key to use for the report job.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // A null key leaves the library to build the cache key itself, so request data has no
            // say here.
            string key = null;
            // The 'key' value will be the key used server-side for caching. 
            return key;
        }
    }
}
