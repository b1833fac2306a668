/*
 * Wraps RptWHTReport in a component that implements ICachedReport, so callers can ask it for
 * caching settings and for a new report instance. Its settings are fixed: cacheable, no shared
 * database logon, the shared default timeout and no custom cache key.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace alroRex.Reports.MainReports {
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptWHTReport : Component, ICachedReport {
        public CachedRptWHTReport() { }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get { return true; }
            // Assignments are discarded, so every caller reads true whatever it sets; the same
            // holds for the two properties below.
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport() {
            RptWHTReport rpt = new RptWHTReport();
            // Each call builds a new report and gives it this component's Site, so the report sits
            // in the same container as its wrapper.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;

            return key;
        }
    }
}
