/*
 * Wraps the RptCities report so that Crystal Reports caching can use it through ICachedReport. A
 * caller reads the three properties to learn whether to cache the report and for how long. It then
 * calls CreateReport whenever it needs a new document. Each property returns a fixed value, and
 * the class keeps no state between calls.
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
    public class CachedRptCities : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedRptCities()
        {
        }
        
        /// <summary>
        /// Always reports the document as cacheable, and the empty setter throws away any value
        /// assigned, so this cannot be turned off at runtime.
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
        /// Reads always give false, and assigned values are ignored.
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
        /// The timeout is always the library's default constant; the setter does nothing, so it
        /// cannot be changed.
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
            RptCities rptDocToReturn = new RptCities();
            // Passes this component's Site on to the new document, so it sits in the same
            // container as the wrapper.
            rptDocToReturn.Site =  Site;
            return rptDocToReturn;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null means no key is built from the request.
            string key = null;

            return key;
        }
    }
}

#pragma warning restore 1591
