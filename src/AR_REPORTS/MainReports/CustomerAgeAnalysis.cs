/*
 * Wraps the embedded Crystal Reports layout CustomerAgeAnalysis.rpt in a strongly typed report
 * class, and pairs it with a component that supplies that report through the Crystal cached-report
 * interface. CustomerAgeAnalysis names its embedded resource and exposes seven sections and
 * twenty-two parameter fields. Each of these is fetched by a fixed position in the base class's
 * collections, not by name. CachedCustomerAgeAnalysis builds a fresh CustomerAgeAnalysis on each
 * CreateReport call and reports fixed caching settings. The positions used here must therefore
 * stay in step with the section and parameter order inside the .rpt file.
 */
namespace alroRex.AR_REPORTS.MainReports {
    using System;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Derives from ReportClass, which works from the embedded resource named below; this class
    /// keeps no state of its own and only adds typed views onto the loaded definition.
    /// </summary>
    public class CustomerAgeAnalysis : ReportClass {

        /// <summary>
        /// Takes no arguments and sets nothing, so anything the report needs, such as parameter
        /// values, has to be applied to the instance after construction.
        /// </summary>
        public CustomerAgeAnalysis() {
        }

        public override string ResourceName {
            get {
                // Short file name of the layout; it has to match the name of the .rpt file
                // embedded in the assembly.
                return "CustomerAgeAnalysis.rpt";
            }
            // Assignments are accepted and discarded, so the getter always returns the same name.
            set {
                // do nothing, this is read-only property
            }
        }

         public override bool NewGenerator {
            get {
                // Constant true; as with the resource names, the setter below ignores any assigned
                // value.
                return true;
            }
            set {
                // do nothing, this is read-only property
            }
        }

        public override string FullResourceName {
            get {
                // Manifest name made of the namespace followed by the file name; if the .rpt file
                // or this namespace moves, this string has to change with it.
                return "alroRex.AR_REPORTS.MainReports.CustomerAgeAnalysis.rpt";
            }
            set {
                // do nothing, this is read-only property
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // Sections are fetched by zero-based position in ReportDefinition.Sections, so
                // this returns the first one; adding, removing or reordering sections in the .rpt
                // shifts every accessor after the change.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1 {
            get {
                // The group header sits at position 2, between Section2 and Section3. The digits
                // in the names do not track positions: Section4 maps to index 5 because the group
                // footer takes index 4.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                // The group footer at index 4 comes right after Section3 at index 3, closing the
                // group opened at index 2.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                // Index 6 is the last section this class exposes, so the report needs at least
                // seven sections for every accessor here to work.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter__CCStatus {
            get {
                // Parameters are also fetched by zero-based position in
                // DataDefinition.ParameterFields, so the property name is only a label. This
                // accessor returns whatever field sits first, and reordering the report's
                // parameters remaps every accessor without any compile error.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DetailDate {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_report {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DatePara {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp1 {
            get {
                // The Grp parameters run in one sequence, with Grp n at index n + 3: for example,
                // Grp1 is index 4 and Grp13, the last, is index 16.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp2 {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp3 {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp4 {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp5 {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp6 {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp7 {
            get {
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp8 {
            get {
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp9 {
            get {
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp10 {
            get {
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp11 {
            get {
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp12 {
            get {
                return this.DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Grp13 {
            get {
                return this.DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_chkbxDueAmnt {
            get {
                // The last five accessors take indexes 17 to 21, ending with Parameter_chkbxSum at
                // 21, so the report needs at least twenty-two parameters.
                return this.DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ShwNtDueAmnt {
            get {
                return this.DataDefinition.ParameterFields[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Summary {
            get {
                return this.DataDefinition.ParameterFields[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Footer {
            get {
                return this.DataDefinition.ParameterFields[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_chkbxSum {
            get {
                return this.DataDefinition.ParameterFields[21];
            }
        }
    }
    /// <summary>
    /// The toolbox icon is the report.bmp resource looked up beside the ExportOptions type in the
    /// Crystal shared assembly.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCustomerAgeAnalysis : Component, CrystalDecisions.ReportSource.ICachedReport {

        /// <summary>
        /// Holds no state; every setting below is a constant.
        /// </summary>
        public CachedCustomerAgeAnalysis() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Always true, and the empty setter drops assigned values, so caching cannot be
                // switched off through this property.
                return true;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false; assignments are ignored.
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // Returns the library's default timeout constant; assigned values are ignored.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        public virtual ReportDocument CreateReport() {
            // Builds a new report on every call instead of reusing one, then copies this
            // component's Site onto it so the report shares the component's container context.
            CustomerAgeAnalysis rpt = new CustomerAgeAnalysis();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // The request is never read, and the key stays null for every request.
            string key = null;
            // The key is used to look up the report in the cache report repository.
            // The URL Factory and ViewerStateManager can set this.
            return key;
        }
    }
}
