/*
 * Gives code typed access to the trial balance report layout, plus a caching wrapper that hands
 * out new instances of it. RptTrialBalance extends ReportClass and names the embedded .rpt
 * resource it is built from. It exposes each report section and parameter field through a property
 * that indexes the live ReportDefinition or DataDefinition collection at a fixed position.
 * CachedRptTrialBalance implements ICachedReport with fixed caching settings and creates a new
 * RptTrialBalance on each request. The positions hard-coded here must match the order in the .rpt
 * file, and the properties hold no state of their own: every access reads the collection again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace alroRex.Reports.MainReports {
    /// <summary>
    /// Strongly typed report whose layout comes from the embedded RptTrialBalance.rpt resource;
    /// apart from the resource names it adds only the indexed accessors below.
    /// </summary>
    public class RptTrialBalance : ReportClass {
        public RptTrialBalance() { }

        // Section properties
        public override string ResourceName
        {
            get
            {
                // Bare file name of the resource; FullResourceName below gives the same file
                // qualified by the namespace path, and the two must keep naming the same .rpt.
                return "RptTrialBalance.rpt";
            }
            // The setter is empty, so the resource name cannot be redirected at run time;
            // NewGenerator and FullResourceName ignore assignments in the same way.
            set
            {
                // Do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Namespace path plus file name; if the embedded resource name of the .rpt
                // changes, this string has to change with it.
                return "alroRex.Reports.MainReports.RptTrialBalance.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Section accessors map names to positions 0 through 8 of ReportDefinition.Sections, in
        /// the order the sections appear in the .rpt, so reordering or adding sections in the
        /// layout shifts which Section each property returns. Browsable(false) and hidden
        /// serialization keep these accessors out of the property grid and out of
        /// designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1 {
            // PageHeaderSection1 is index 2, after Section1 and Section2; if the page header moved
            // in the layout, this property would return whichever section now sits third.
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get { return ReportDefinition.Sections[5]; }
        }

        /// <summary>
        /// GroupFooterSection3 comes at index 6, right after GroupFooterSection1 at 5, and Section3
        /// sits at 4. The numbers in these names are not positions, so go by the index, not the
        /// name, to tell which section a property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3 {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            // Section5 reads index 8, the last one mapped, so the layout must have at least nine
            // sections for every accessor here to work.
            get { return ReportDefinition.Sections[8]; }
        }


        // Parameter/Value Mapping properties
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Currency {
            // Parameter accessors index DataDefinition.ParameterFields from 0 to 38;
            // Parameter_Currency is the first field, and each later property takes the next
            // position.
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Cummulative_Activity {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_report {
            get { return DataDefinition.ParameterFields[2]; }
        }

        /// <summary>
        /// Parameter_Footer at index 3 has no prefixed counterpart, so from Parameter_CurrencyTitle
        /// on the prefixed copy sits 20 places later instead of 21: CurrencyTitle is 4 here and 24
        /// there.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Footer {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CurrencyTitle {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Balance {
            get { return DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SuppressLines {
            get { return DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SpaceBetweenGroup {
            get { return DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_singlerecord {
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_OpeningBalance {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_detaillevel {
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_grouplevel {
            get { return DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ClosingBalance {
            get { return DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Activity {
            get { return DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CC {
            get { return DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SiteCode {
            get { return DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DisplayCurrency {
            get { return DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_OpnActCls {
            get { return DataDefinition.ParameterFields[17]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_TitleWidth {
            get { return DataDefinition.ParameterFields[18]; }
        }

        /// <summary>
        /// Parameter_WhichAcc and Parameter_CompanyName, indices 19 and 20, close the unprefixed
        /// block and are not repeated among the prefixed fields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_WhichAcc {
            get { return DataDefinition.ParameterFields[19]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CompanyName {
            get { return DataDefinition.ParameterFields[20]; }
        }

        /// <summary>
        /// Fields 21 to 38 carry the RptSubReportTrialBalrpt_ prefix and repeat 18 of the 21 names
        /// above, leaving out Footer, WhichAcc and CompanyName. This first one follows directly
        /// after CompanyName at 20 and is Parameter_Currency's 0 plus 21, an offset that holds for
        /// the next two fields as well.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_Currency {
            get { return DataDefinition.ParameterFields[21]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_Cummulative_Activity {
            get { return DataDefinition.ParameterFields[22]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_report {
            get { return DataDefinition.ParameterFields[23]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_CurrencyTitle {
            get { return DataDefinition.ParameterFields[24]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_Balance {
            get { return DataDefinition.ParameterFields[25]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_SuppressLines {
            get { return DataDefinition.ParameterFields[26]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_SpaceBetweenGroup {
            get { return DataDefinition.ParameterFields[27]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_singlerecord {
            get { return DataDefinition.ParameterFields[28]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_OpeningBalance {
            get { return DataDefinition.ParameterFields[29]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_detaillevel {
            // Index 30 is Parameter_detaillevel's 10 plus the offset of 20 that applies after
            // Footer.
            get { return DataDefinition.ParameterFields[30]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_grouplevel {
            get { return DataDefinition.ParameterFields[31]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_ClosingBalance {
            get { return DataDefinition.ParameterFields[32]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_Activity {
            get { return DataDefinition.ParameterFields[33]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_CC {
            get { return DataDefinition.ParameterFields[34]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_SiteCode {
            get { return DataDefinition.ParameterFields[35]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_DisplayCurrency {
            get { return DataDefinition.ParameterFields[36]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_OpnActCls {
            get { return DataDefinition.ParameterFields[37]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_RptSubReportTrialBalrpt_TitleWidth {
            // Index 38 is the highest position used, so the report must define at least 39
            // parameter fields for every accessor to resolve.
            get { return DataDefinition.ParameterFields[38]; }
        }
    }

    /// <summary>
    /// Same ToolboxBitmap as the cached WHT wrapper: the toolbox icon is the report.bmp resource
    /// looked up beside the ExportOptions type.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedRptTrialBalance : Component, ICachedReport {
        public CachedRptTrialBalance() { }

        /// <summary>
        /// Every setter in this class is empty: the report is always cacheable, never shares
        /// database logon info and always uses CachedReportConstants.DEFAULT_TIMEOUT, whatever a
        /// caller assigns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get { return true; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get { return false; }
            set { }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        /// <summary>
        /// Each call returns a new RptTrialBalance rather than a shared one, and passes on this
        /// component's Site so the report is sited in the same container as its wrapper.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            RptTrialBalance rpt = new RptTrialBalance();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // No customized key is built: the method returns null for every request, including a
            // null one, because the argument is never read.
            string key = null;

            return key;
        }
    }
}
