using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;


namespace alroRex.AP_REPORTS.MainReports
{
    /// <summary>
    /// Summary description for CachedRptSupplierAgeAnalysis.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedRptSupplierAgeAnalysis : Component, ICachedReport
    {
        /// <summary>
        /// Holds no state; the report source configures it only through the members below.
        /// </summary>
        public CachedRptSupplierAgeAnalysis()
        {
        }

        ///<summary>
        ///This method tells the report source if the report is cached.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true, so the viewer keeps the created report in its cache instead of
                // rebuilding it on each request.
                return true;
            }
            // Assignments are ignored; the value stays fixed at true.
            set
            {
            }
        }

        ///<summary>
        ///This method indicates if the information about the logon to the database to be used on each table location.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, so database logon details are not shared across table locations.
                return false;
            }
            set
            {
            }
        }

        ///<summary>
        ///This method tells the report source how long to cache the report for.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Every cached wrapper returns this same shared timeout, so changing the constant
                // changes all of them together.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        ///<summary>
        ///This method will create the report object
        ///</summary>
		public virtual ReportDocument CreateReport()
        {
            RptSupplierAgeAnalysis rptDoc = new RptSupplierAgeAnalysis();
            // Passes this component's site on to the report document.
            rptDoc.Site = this.Site;
            return rptDoc;
        }

        ///<summary>
        ///This method provides a customized string fragment that is combined with various session ids to
        ///form a key in referring to a report in cache of the Crystal Reports Page Viewer.
        ///</summary>
        ///<param name="request">the RequestContext object the viewer passed in at runtime.
        ///The RequestContext class is defined in the CrystalDecisions.Shared namespace and contains
        ///information about a request </param>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null is returned whatever the request holds.
            string key = null;
            //The key string fragment by default is the request url (without query strings)
            //
            //Important: the final key used by ReportSource will be obtained by appending 
            //various session ids to this custom key string fragment. 
            //The intent is to ensure uniqueness of keys to prevent
            //users from getting back the wrong reports in their HTTP session. 
            return key;
        }
    }
}
