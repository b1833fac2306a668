/*
 * Exposes a Crystal Reports typed report for the supplier ledger layout, built by
 * CachedRptSupplierLedger.CreateReport, which also hands over its Site. ReportClass loads the
 * embedded .rpt named by FullResourceName. The remaining members return sections and parameter
 * fields of that loaded definition by fixed position, reading the collections on each call. Eight
 * sections (indexes 0 to 7) and fourteen parameter fields (indexes 0 to 13) are covered. Because
 * nothing is looked up by name, the indexes must follow the order stored in the report file.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace alroRex.AP_REPORTS.MainReports
{
    /// <summary>
    /// Summary description for RptSupplierLedger.
    /// </summary>
   public class RptSupplierLedger : ReportClass
    {
        /// <summary>
        /// Adds nothing to the base constructor; the report is located by ReportClass through the
        /// resource names below.
        /// </summary>
        public RptSupplierLedger() : base()
        {
        }

        /// <summary>
        /// File name of the embedded report; assignments are dropped, so it cannot be redirected
        /// per instance.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "RptSupplierLedger.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Constant true; the empty setter keeps it from being changed.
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
		/// Must equal the resource name of the embedded .rpt (namespace plus ResourceName);
		/// otherwise the base class cannot locate the definition.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
			    return "alroRex.AP_REPORTS.MainReports.RptSupplierLedger.rpt";
			}
			set
			{
				// do nothing
			}
		}
        /// <summary>
        /// Like every accessor below, hidden from the property grid and from designer
        /// serialization, so a designer never shows or writes these computed values.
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
                // One group header sits at index 2, Section3 at 3, then two footers at 4 and 5;
                // GroupFooterSection3 is reached by index 5 alone, and the number in its name does
                // not pair with any header accessor in this class.
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Index 7 is the last section; inserting a section earlier in the designer moves
                // this accessor and every later one onto the wrong section.
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_yearPara
        {
            get
            {
                // Parameters are fetched by position in DataDefinition.ParameterFields, so the
                // order here must follow the report's parameter list exactly; renaming a parameter
                // in the report leaves these accessors working, but reordering the parameters does
                // not.
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_currpara
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Footer
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_TrnsctnType
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ValExTax
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SalesTax
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DocNo
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Dscnt
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Ref
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ShwSTSPAmnt
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_VchrTypeInfo
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CostDesc
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_TitleWidth
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Summary
        {
            get
            {
                // Index 13 is the fourteenth and last field exposed. Both report classes have a
                // Parameter_Summary, but at different positions (13 here, 18 in the age analysis),
                // so code shared between them cannot assume one index.
                return DataDefinition.ParameterFields[13];
            }
        }
    }
}
