/*
 * Connects the RptListOfCurrency report to Crystal Reports caching through ICachedReport. Callers
 * read the properties for the cache settings and call CreateReport to get a new document. Each
 * property returns a constant, and its setter is empty, so assignments never change what later
 * reads return. CreateReport copies this component's Site onto the document it builds.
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
    public class CachedRptListOfCurrency : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedRptListOfCurrency()
        {
        }
        
        /// <summary>
        /// Always true; an assigned false is discarded.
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
        /// Always false; the setter ignores its value.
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
        /// Gives CachedReportConstants.DEFAULT_TIMEOUT; a value assigned here is not stored.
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
            // Creates a separate RptListOfCurrency instance per call, so callers never share a
            // document object through this method.
            RptListOfCurrency rptDocToReturn = new RptListOfCurrency();
            // Site is assigned before the document is returned, so the caller gets it already
            // placed in this component's container.
            rptDocToReturn.Site =  Site;
            return rptDocToReturn;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request is not read, and null is returned as the cache key.
            string key = null;

            return key;
        }
    }
}

#pragma warning restore 1591
