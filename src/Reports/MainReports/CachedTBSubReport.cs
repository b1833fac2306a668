/*
 * Wraps the TBSubReport Crystal Reports document as a component that the Crystal Reports cache can
 * use through ICachedReport. Each property returns a fixed value and ignores any assignment, and
 * CreateReport builds a new report each time it is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Xml.Serialization;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace alroRex.Reports.MainReports
{
    /// <summary>
    /// Summary description for CachedReport.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedTBSubReport : Component, ICachedReport
    {
        public CachedTBSubReport()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // The setter is empty, so caching stays on no matter what a designer or caller
            // assigns.
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Database logon information is never shared.
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // The timeout always comes from CachedReportConstants.DEFAULT_TIMEOUT.
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            TBSubReport rpt = new TBSubReport();
            // Giving the report this component's Site places it in the same design-time container.
            rpt.Site = Site;


            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null, so no custom cache key is supplied for the request.
            string key = null;
            return key;
        }
    }

}
