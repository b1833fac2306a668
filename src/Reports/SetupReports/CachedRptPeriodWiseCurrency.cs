/*
 * Exposes the RptPeriodWiseCurrency report to Crystal Reports caching through ICachedReport.
 * Caching code queries the fixed properties, then calls CreateReport whenever it needs a document.
 * None of the setters store anything, so the settings stay the same for the life of the object.
 * Each new document gets this component's Site before it is returned.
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
    public class CachedRptPeriodWiseCurrency : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedRptPeriodWiseCurrency()
        {
        }
        
        /// <summary>
        /// Reports true on every read, even after false has been assigned.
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
        /// Fixed at false; setting it has no effect.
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
        /// Always the library's DEFAULT_TIMEOUT constant, because assigned TimeSpan values are
        /// dropped.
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
            // Each call builds a new report document; nothing is cached inside this wrapper.
            RptPeriodWiseCurrency rptDocToReturn = new RptPeriodWiseCurrency();
            // Passes the wrapper's Site on, which stays null if the component has no container.
            rptDocToReturn.Site =  Site;
            return rptDocToReturn;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // No key is derived from the request, so null is returned.
            string key = null;

            return key;
        }
    }
}

#pragma warning restore 1591
