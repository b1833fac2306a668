/*
 * Wraps Statement_233 as a toolbox component that implements ICachedReport. A report cache can
 * read its caching settings and get new report instances through CreateReport.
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
    public class CachedStatement_233 : Component, ICachedReport
    {
        public CachedStatement_233()
        {
        }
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
        /// <summary>
        /// Logon sharing is fixed off: the getter returns false whatever value is set.
        /// </summary>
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
        /// <summary>
        /// The timeout comes from CachedReportConstants.DEFAULT_TIMEOUT and assignments are
        /// ignored. Both attributes keep the property out of the designer.
        /// </summary>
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
        /// Each call returns a separate Statement_233 that carries the same Site as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            Statement_233 tempReport = new Statement_233();
            tempReport.Site = this.Site;
            return tempReport;
        }
        /// <summary>
        /// Returning null means the RequestContext plays no part in choosing a key here.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
