/*
 * Wraps the embedded Crystal layout rptSalesTaxCertificate.rpt as a typed report: ReportClass
 * loads the layout through the resource names given here, and the properties reach its seventeen
 * sections and seven parameter fields by fixed position. The section indexes follow the layout
 * order: two leading sections, six group headers, Section3, six group footers with the innermost
 * first, and two trailing sections. Because every accessor is positional, the indexes stay correct
 * only as long as the .rpt keeps that exact structure and parameter order.
 */
using System;
using System.ComponentModel;

using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace alroRex.AP_REPORTS.MainReports {
	/// <summary>
	/// Loading, data binding and export come from ReportClass; this subclass only adds the resource
	/// names and positional accessors.
	/// </summary>
	public class rptSalesTaxCertificate : ReportClass {
  
		/// <summary>
		/// Does no work of its own; loading the layout is left to the base class, which uses the
		/// resource names below.
		/// </summary>
		public rptSalesTaxCertificate() {
	}
	
		 public override String ResourceName {
			// Must match the file name of the .rpt embedded in the assembly, or the base class
			// cannot locate the layout.
			get { return "rptSalesTaxCertificate.rpt"; }
			set {  }
		}
	
		public override bool NewGenerator {
			// Fixed at true; the empty setter means callers cannot switch it.
			get { return true; }
			set {  }
		}
		
		 public override String FullResourceName {
			 // Namespace-qualified form of ResourceName, so it must be updated if either the
			 // namespace or the file name changes.
			 get { return "alroRex.AP_REPORTS.MainReports.rptSalesTaxCertificate.rpt"; }
			 set {  }
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section1 {
			get {
				// Index 0 of the report's section collection. Adding or removing a section in the
				// .rpt shifts this index and every index below it.
				return ReportDefinition.Sections[0];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get {
				return ReportDefinition.Sections[1];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1 {
			get {
				// GroupHeaderSection1 through GroupHeaderSection6 take indexes 2 to 7 in order.
				return ReportDefinition.Sections[2];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2 {
			get {
				return ReportDefinition.Sections[3];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3 {
			get {
				return ReportDefinition.Sections[4];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4 {
			get {
				return ReportDefinition.Sections[5];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection5 {
			get {
				return ReportDefinition.Sections[6];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection6 {
			get {
				return ReportDefinition.Sections[7];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section3 {
			get {
				// Index 8 sits between the last group header at 7 and the first group footer at 9.
				return ReportDefinition.Sections[8];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection6 {
			get {
				// Footers run in reverse: GroupFooterSection6 is at index 9 and
				// GroupFooterSection1 at 14. This mirrors the headers, so each group's footer
				// closes inside the group that encloses it.
				return ReportDefinition.Sections[9];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection5 {
			get {
				return ReportDefinition.Sections[10];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection4 {
			get {
				return ReportDefinition.Sections[11];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3 {
			get {
				return ReportDefinition.Sections[12];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection2 {
			get {
				return ReportDefinition.Sections[13];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1 {
			get {
				return ReportDefinition.Sections[14];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section4 {
			get {
				// Indexes 15 and 16 are the two sections after the footers.
				return ReportDefinition.Sections[15];
			}
		}
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Section Section5 {
			get {
				// Index 16 is the highest used, so the definition needs at least 17 sections for
				// this getter to resolve.
				return ReportDefinition.Sections[16];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_head {
			get{
				// Parameter fields are positional as well, running from index 0 here to 6 for
				// Parameter_str. Reordering the report's parameters makes these names point at
				// different parameters.
				return DataDefinition.ParameterFields[0];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_head1 {
			get{
				return DataDefinition.ParameterFields[1];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_down {
			get{
				return DataDefinition.ParameterFields[2];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Usr {
			get{
				// Index 3 in the report's parameter list, between Parameter_down at 2 and
				// Parameter_rptfooter at 4.
				return DataDefinition.ParameterFields[3];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_rptfooter {
			get{
				return DataDefinition.ParameterFields[4];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_down1 {
			get{
				return DataDefinition.ParameterFields[5];
			}
		}
		
		
		  [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_str {
			get{
				// Last parameter, at index 6; the report must declare seven parameters for every
				// accessor to resolve.
				return DataDefinition.ParameterFields[6];
			}
		}
	}
}
