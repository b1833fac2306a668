/*
 * Supplies rptListOfCancelledCheques to the Crystal Reports cache: the engine reads three constant
 * settings, calls CreateReport to build a new report that takes over this component's Site, and
 * uses GetCustomizedCacheKey to decide the cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace alroRex.AP_REPORTS.MainReports {
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedrptListOfCancelledCheques : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	 public virtual bool IsCacheable {
	   get {
	     return true;
	   }
	   // Ignores assigned values, so the report is always reported as cacheable.
	   set {}
	 }

		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	 public virtual bool ShareDBLogonInfo {
	   get {
	     return false;
	   }
	   set {}
	 }
		 
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	 public virtual TimeSpan CacheTimeOut {
	   get {
	     // Shared default timeout, identical for every instance; the setter ignores assignments.
	     return CachedReportConstants.DEFAULT_TIMEOUT;
	   }
	   set {}
	 }
	 public virtual ReportDocument CreateReport() {
	     rptListOfCancelledCheques rpt = new rptListOfCancelledCheques();
	     // Site is copied so the report and this wrapper share one component container.
	     rpt.Site = this.Site;
	     return rpt;
	 }
	 public virtual string GetCustomizedCacheKey(RequestContext request) {
	     // In this example, do not perform any customization and
	     // just return a null string which assumes the default cache key.
	     string key = null;
	     return key;
	 }
	}
}
