/*
 * Exposes Statement_155 to the Crystal Reports cache as a design-time component. The cache reads
 * its fixed cacheability, logon-sharing and timeout settings, then calls CreateReport to get a
 * fresh report instance.
 */
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
namespace alroRex.Reports.MainReports
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStatement_155 : Component, ICachedReport
    {
        public CachedStatement_155()
        {
        }
        /// <summary>
        /// These attributes hide the property from the property grid and from designer-generated
        /// code. The getter always returns true and the setter discards any value, so caching
        /// cannot be switched off here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {

            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {

            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {

            }
        }
        /// <summary>
        /// Builds a new Statement_155 on each call and gives it this component's Site, which is
        /// null when the component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            Statement_155 tempReport = new Statement_155();
            tempReport.Site = this.Site;
            return tempReport;
        }
        /// <summary>
        /// Always returns null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
