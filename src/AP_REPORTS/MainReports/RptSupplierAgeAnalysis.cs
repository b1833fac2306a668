/*
 * Exposes a Crystal Reports typed report for the supplier age analysis layout. The ReportClass
 * base loads the embedded definition named by FullResourceName, and every other member is a
 * read-only shortcut into that loaded definition by fixed position.
 * CachedRptSupplierAgeAnalysis.CreateReport constructs one and copies its own Site onto it, so the
 * viewer reaches this class through that cache wrapper. Nine sections and nineteen parameter
 * fields are exposed, and each is read afresh from ReportDefinition or DataDefinition on every
 * access rather than stored. The positions must match the order inside the .rpt file; if the
 * layout is edited without updating these indexes, properties return the wrong section or
 * parameter.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace alroRex.AP_REPORTS.MainReports
{
    /// <summary>
    /// Summary description for RptSupplierAgeAnalysis.
    /// </summary>
   public class RptSupplierAgeAnalysis : ReportClass
    {
        /// <summary>
        /// Does no setup of its own; only the base ReportClass constructor runs, and the report is
        /// located through the resource names below rather than here.
        /// </summary>
        public RptSupplierAgeAnalysis() : base()
        {
        }

        /// <summary>
        /// Bare file name of the embedded report; the setter discards any value, so the name is the
        /// same for every instance.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "RptSupplierAgeAnalysis.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Constant true; assignments are ignored, so no caller can switch this flag for a single
        /// instance.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
		/// <summary>
		/// Namespace-qualified resource name, made of the class namespace plus ResourceName; it
		/// must equal the name under which the .rpt is embedded in the assembly, or the base class
		/// cannot find the report definition.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
			    return "alroRex.AP_REPORTS.MainReports.RptSupplierAgeAnalysis.rpt";
			}
			set
			{
				// do nothing
			}
		}
        /// <summary>
        /// Hidden from the property grid and from designer code serialization, like every section
        /// and parameter accessor below, so a form designer neither shows nor writes these computed
        /// values. Index 0 is the first section stored in the report file.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                // The group headers sit at 2 and 3 and their footers at 5 and 6 in reverse order
                // (footer 2 before footer 1), so the inner group closes before the outer one;
                // Section3 at index 4 lies between them.
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                // Sections 7 and 8 close the list; with nine sections the last valid index is 8,
                // and adding or removing a section in the designer shifts these numbers.
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Parameter accessors index DataDefinition.ParameterFields by position, not by name;
        /// Parameter_Grp1 through Parameter_Grp12 take indexes 0 to 11 in sequence.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp1
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp2
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp3
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp4
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp5
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp6
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp7
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp8
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp9
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp10
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp11
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Grp12
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DatePara
        {
            get
            {
                // Index 12 comes straight after the twelve Grp fields, and each later parameter
                // takes the next position in turn.
                return DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_chkbxDueAmnt
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ShwNtDueAmnt
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_report
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DetailDate
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter__CCStatus
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Summary
        {
            get
            {
                // Index 18 is the nineteenth and final parameter field; a parameter added to the
                // report after this one has no accessor in this class.
                return DataDefinition.ParameterFields[18];
            }
        }
    }
}
