/*
 * Wraps the RptDateWiseExchangeRate report for caching by Crystal Reports through ICachedReport.
 * The caching side reads the three fixed properties and then calls CreateReport to get a document
 * whenever one is needed. Values written to the properties are thrown away, so every instance
 * behaves the same way. Beyond that, the class only carries over its Site to each document it
 * creates.
 */
#pragma warning disable 1591

namespace alroRex.Reports.SetupReports
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
   
    
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptDateWiseExchangeRate : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedRptDateWiseExchangeRate()
        {
        }
        
        /// <summary>
        /// Returns true on every read; the setter body is empty, so the report can't be made
        /// non-cacheable here.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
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
        /// Hard-wired to false, and assignments are ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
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
        /// Taken from the library's default timeout constant, with no per-report override because
        /// the setter does nothing.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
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
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Every call gives a new, separate document.
            RptDateWiseExchangeRate rptDocToReturn = new RptDateWiseExchangeRate();
            // Gives the new report the same Site as this component, so both sit in one container.
            rptDocToReturn.Site =  Site;
            return rptDocToReturn;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null, so nothing from the RequestContext affects the cache key.
            string key = null;

            return key;
        }
    }
}

#pragma warning restore 1591
