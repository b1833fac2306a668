namespace alroRex.Reports.SetupReports {
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using System.ComponentModel;

    /// <summary>
    /// Summary description for RptChartOfAccount.
    /// </summary>
    public class RptChartOfAccount : ReportClass {
        
        /// <summary>
        /// The report layout and parameters come from the embedded .rpt resource named below, so
        /// the constructor has nothing to set up.
        /// </summary>
        public RptChartOfAccount() {
        }
        
        /// <summary>
        /// Gets or sets the ResourceName property value
        /// </summary>
        public override string ResourceName {
            get {
                // Must match the name of the .rpt file compiled into this assembly; renaming the
                // file without changing this breaks loading.
                return "RptChartOfAccount.rpt";
            }
            // The resource name is fixed by the getter, so any assigned value is discarded.
            set {
                // should be a no-op
            }
        }
        
        /// <summary>
        /// Gets or sets the NewGenerator property value
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // should be a no-op
            }
        }
        
        /// <summary>
        /// Gets or sets the FullResourceName property value
        /// </summary>
        public override string FullResourceName {
            get {
                // Namespace plus file name of the embedded resource; it must follow the project's
                // folder path or the report cannot be found at run time.
                return "alroRex.Reports.SetupReports.RptChartOfAccount.rpt";
            }
            set {
                // should be a no-op
            }
        }
        
        /// <summary>
        /// Gets the Section1 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Section accessors rely on the section order in the .rpt file; adding or moving a
                // section in the designer shifts every index after it.
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection1 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1 {
            get {
                // Index 1 is only the page header while the designer keeps that order.
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Gets the Section2 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets the Section3 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets the Section4 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Gets the Section5 section.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_report parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_report {
            get {
                // Parameter accessors are positional; reordering or inserting a parameter in the
                // report changes which field each property returns.
                return DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_Nature parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_Nature {
            get {
                // Position 1 in the report's parameter list; callers set nature through this
                // property, not by name.
                return DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_Type parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_Type {
            get {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_Sort parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_Sort {
            get {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_AccountType parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_AccountType {
            get {
                // Index 4 assumes account type stays fifth in the parameter list.
                return DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_ChkAccCreated parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_ChkAccCreated {
            get {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        /// <summary>
        /// Gets the Parameter_CompanyName parameter field definition.
        /// </summary>
        [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]public CrystalDecisions.Shared.IParameterField Parameter_CompanyName {
            get {
                // Company name is the last of the seven parameters; a new parameter added before
                // it would change this index.
                return DataDefinition.ParameterFields[6];
            }
        }
    }
}
