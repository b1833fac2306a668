/*
 * Lets Crystal Reports cache the RptCostCntr report through ICachedReport. A caller checks
 * IsCacheable, ShareDBLogonInfo and CacheTimeOut, then calls CreateReport each time it needs a
 * report document. All three properties are hard-wired: their setters are empty, so anything
 * assigned to them is lost. The only link between the wrapper and the document it builds is the
 * Site it passes on.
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
    public class CachedRptCostCntr : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedRptCostCntr()
        {
        }
        
        /// <summary>
        /// Fixed at true; writing to the property has no effect.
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
        /// Always false, whatever a caller assigns.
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
        /// Returns CachedReportConstants.DEFAULT_TIMEOUT on every read; assigning a different
        /// TimeSpan changes nothing.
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
            // Builds a new RptCostCntr on every call rather than reusing an earlier instance.
            RptCostCntr rptDocToReturn = new RptCostCntr();
            // Copies the wrapper's Site, which is null when the wrapper was never added to a
            // container.
            rptDocToReturn.Site =  Site;
            return rptDocToReturn;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // No request data is used, so the method supplies no custom cache key.
            string key = null;

            return key;
        }
    }
}

#pragma warning restore 1591
