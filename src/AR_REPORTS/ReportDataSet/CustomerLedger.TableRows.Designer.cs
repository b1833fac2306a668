namespace alroRex.AR_REPORTS.ReportDataSet {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("CustomerLedger")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class CustomerLedger : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RptCusomerLedgerDataTable : global::System.Data.TypedTableBase<RptCusomerLedgerRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnCST_CODE = new global::System.Data.DataColumn("CST_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_CODE);
                this.columnCst_active = new global::System.Data.DataColumn("Cst_active", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCst_active);
                this.columnINVCM_DATE = new global::System.Data.DataColumn("INVCM_DATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_DATE);
                this.columnINVCM_DOCNO = new global::System.Data.DataColumn("INVCM_DOCNO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_DOCNO);
                this.columnINVCM_TOTALDISC = new global::System.Data.DataColumn("INVCM_TOTALDISC", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_TOTALDISC);
                this.columnINVCM_TOTALDISAMOUNT = new global::System.Data.DataColumn("INVCM_TOTALDISAMOUNT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_TOTALDISAMOUNT);
                this.columnINVCM_TOTALSALESTAX = new global::System.Data.DataColumn("INVCM_TOTALSALESTAX", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_TOTALSALESTAX);
                this.columnINVCM_TOTALCHARGES6 = new global::System.Data.DataColumn("INVCM_TOTALCHARGES6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_TOTALCHARGES6);
                this.columnEXCISE_DUTY = new global::System.Data.DataColumn("EXCISE_DUTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEXCISE_DUTY);
                this.columnINVCM_RECEIVABLE = new global::System.Data.DataColumn("INVCM_RECEIVABLE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_RECEIVABLE);
                this.columnFURTH_DISC_AMT = new global::System.Data.DataColumn("FURTH_DISC_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFURTH_DISC_AMT);
                this.columnINVCM_TOTALCHARGES1 = new global::System.Data.DataColumn("INVCM_TOTALCHARGES1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_TOTALCHARGES1);
                this.columnRD_AMT = new global::System.Data.DataColumn("RD_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRD_AMT);
                this.columnRM_NO = new global::System.Data.DataColumn("RM_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_NO);
                this.columnRM_NARR = new global::System.Data.DataColumn("RM_NARR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_NARR);
                this.columnRM_EXCHRT_REPCURR1 = new global::System.Data.DataColumn("RM_EXCHRT_REPCURR1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_EXCHRT_REPCURR1);
                this.columnRM_EXCHRT_REPCURR2 = new global::System.Data.DataColumn("RM_EXCHRT_REPCURR2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_EXCHRT_REPCURR2);
                this.columnRM_EXCHRT_REPCURR3 = new global::System.Data.DataColumn("RM_EXCHRT_REPCURR3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_EXCHRT_REPCURR3);
                this.columnRM_EXCHRT_REPCURR4 = new global::System.Data.DataColumn("RM_EXCHRT_REPCURR4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_EXCHRT_REPCURR4);
                this.columnRM_EXCHRT_REPCURR5 = new global::System.Data.DataColumn("RM_EXCHRT_REPCURR5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_EXCHRT_REPCURR5);
                this.columnRD_TAX_AMT = new global::System.Data.DataColumn("RD_TAX_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRD_TAX_AMT);
                this.columnRD_CO_CODE = new global::System.Data.DataColumn("RD_CO_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRD_CO_CODE);
                this.columnRM_CUST_CODE = new global::System.Data.DataColumn("RM_CUST_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_CUST_CODE);
                this.columnRD_SITE_CODE = new global::System.Data.DataColumn("RD_SITE_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRD_SITE_CODE);
                this.columnRM_DT = new global::System.Data.DataColumn("RM_DT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_DT);
                this.columnRM_COSTCNTR_CODE = new global::System.Data.DataColumn("RM_COSTCNTR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_COSTCNTR_CODE);
                this.columnRM_CURR_CODE = new global::System.Data.DataColumn("RM_CURR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_CURR_CODE);
                this.columnRM_ANALYSIS1_PAYEE = new global::System.Data.DataColumn("RM_ANALYSIS1_PAYEE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_ANALYSIS1_PAYEE);
                this.columnRM_ANALYSIS2_PAYEE = new global::System.Data.DataColumn("RM_ANALYSIS2_PAYEE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_ANALYSIS2_PAYEE);
                this.columnRM_ANALYSIS3_PAYEE = new global::System.Data.DataColumn("RM_ANALYSIS3_PAYEE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_ANALYSIS3_PAYEE);
                this.columnRM_ANALYSIS4_PAYEE = new global::System.Data.DataColumn("RM_ANALYSIS4_PAYEE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_ANALYSIS4_PAYEE);
                this.columnRM_ANALYSIS5_PAYEE = new global::System.Data.DataColumn("RM_ANALYSIS5_PAYEE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRM_ANALYSIS5_PAYEE);
                this.columnID_VAL_EXCLD_STCED = new global::System.Data.DataColumn("ID_VAL_EXCLD_STCED", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_VAL_EXCLD_STCED);
                this.columnINVCM_SITECODE = new global::System.Data.DataColumn("INVCM_SITECODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_SITECODE);
                this.columnINVCM_PERIOD = new global::System.Data.DataColumn("INVCM_PERIOD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_PERIOD);
                this.columnINVCM_NARRATION = new global::System.Data.DataColumn("INVCM_NARRATION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_NARRATION);
                this.columnTRUCK_NO = new global::System.Data.DataColumn("TRUCK_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRUCK_NO);
                this.columnSPEXCSDUTY_AMT = new global::System.Data.DataColumn("SPEXCSDUTY_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEXCSDUTY_AMT);
                this.columnINVCM_VCHRTYPE = new global::System.Data.DataColumn("INVCM_VCHRTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_VCHRTYPE);
                this.columnINVCM_VCHRNO = new global::System.Data.DataColumn("INVCM_VCHRNO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_VCHRNO);
                this.columnINVCM_COCODE = new global::System.Data.DataColumn("INVCM_COCODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVCM_COCODE);
                this.columnCST_LNKSCM = new global::System.Data.DataColumn("CST_LNKSCM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_LNKSCM);
                this.columnCST_CO_CODE = new global::System.Data.DataColumn("CST_CO_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_CO_CODE);
                this.columnCST_COSTCNTR_CODE = new global::System.Data.DataColumn("CST_COSTCNTR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_COSTCNTR_CODE);
                this.columnCST_BOTH = new global::System.Data.DataColumn("CST_BOTH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_BOTH);
                this.columnDND_NET_AMT = new global::System.Data.DataColumn("DND_NET_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_NET_AMT);
                this.columnDNM_NO = new global::System.Data.DataColumn("DNM_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_NO);
                this.columnDND_DESC = new global::System.Data.DataColumn("DND_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_DESC);
                this.columnDNM_EXCHRT_REPCURR1 = new global::System.Data.DataColumn("DNM_EXCHRT_REPCURR1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_EXCHRT_REPCURR1);
                this.columnDNM_EXCHRT_REPCURR2 = new global::System.Data.DataColumn("DNM_EXCHRT_REPCURR2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_EXCHRT_REPCURR2);
                this.columnDNM_EXCHRT_REPCURR3 = new global::System.Data.DataColumn("DNM_EXCHRT_REPCURR3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_EXCHRT_REPCURR3);
                this.columnDNM_EXCHRT_REPCURR4 = new global::System.Data.DataColumn("DNM_EXCHRT_REPCURR4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_EXCHRT_REPCURR4);
                this.columnDNM_EXCHRT_REPCURR5 = new global::System.Data.DataColumn("DNM_EXCHRT_REPCURR5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_EXCHRT_REPCURR5);
                this.columnDND_CO_CODE = new global::System.Data.DataColumn("DND_CO_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_CO_CODE);
                this.columnDND_CUST_CODE = new global::System.Data.DataColumn("DND_CUST_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_CUST_CODE);
                this.columnDND_SITE_CODE = new global::System.Data.DataColumn("DND_SITE_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_SITE_CODE);
                this.columnDNM_DT = new global::System.Data.DataColumn("DNM_DT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_DT);
                this.columnDNM_CC_CODE = new global::System.Data.DataColumn("DNM_CC_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_CC_CODE);
                this.columnDNM_CURR_CODE = new global::System.Data.DataColumn("DNM_CURR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDNM_CURR_CODE);
                this.columnDND_ANALYSIS1 = new global::System.Data.DataColumn("DND_ANALYSIS1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_ANALYSIS1);
                this.columnDND_ANALYSIS2 = new global::System.Data.DataColumn("DND_ANALYSIS2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_ANALYSIS2);
                this.columnDND_ANALYSIS3 = new global::System.Data.DataColumn("DND_ANALYSIS3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_ANALYSIS3);
                this.columnDND_ANALYSIS4 = new global::System.Data.DataColumn("DND_ANALYSIS4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_ANALYSIS4);
                this.columnDND_ANALYSIS5 = new global::System.Data.DataColumn("DND_ANALYSIS5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDND_ANALYSIS5);
                this.columnIM_CUST_CODE = new global::System.Data.DataColumn("IM_CUST_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_CUST_CODE);
                this.columnCST_TITLE = new global::System.Data.DataColumn("CST_TITLE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_TITLE);
                this.columnIM_DT = new global::System.Data.DataColumn("IM_DT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_DT);
                this.columnDOCTYPE = new global::System.Data.DataColumn("DOCTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOCTYPE);
                this.columnIM_NO = new global::System.Data.DataColumn("IM_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_NO);
                this.columnID_PRD_CODE = new global::System.Data.DataColumn("ID_PRD_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_PRD_CODE);
                this.columnPROD_DESC = new global::System.Data.DataColumn("PROD_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROD_DESC);
                this.columnID_UNIT_CODE = new global::System.Data.DataColumn("ID_UNIT_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_UNIT_CODE);
                this.columnID_QTY = new global::System.Data.DataColumn("ID_QTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_QTY);
                this.columnID_RATE = new global::System.Data.DataColumn("ID_RATE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_RATE);
                this.columnID_VAL_EXCLUD_STAX = new global::System.Data.DataColumn("ID_VAL_EXCLUD_STAX", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_VAL_EXCLUD_STAX);
                this.columnID_DISC_AMT = new global::System.Data.DataColumn("ID_DISC_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_DISC_AMT);
                this.columnID_SALESTAX_AMT = new global::System.Data.DataColumn("ID_SALESTAX_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_SALESTAX_AMT);
                this.columnID_FURTHERTAX_AMT = new global::System.Data.DataColumn("ID_FURTHERTAX_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_FURTHERTAX_AMT);
                this.columnID_EXCISEDUTYAMT = new global::System.Data.DataColumn("ID_EXCISEDUTYAMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_EXCISEDUTYAMT);
                this.columnCSTM_DUTY = new global::System.Data.DataColumn("CSTM_DUTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCSTM_DUTY);
                this.columnID_SPEXCSDUTY_AMT = new global::System.Data.DataColumn("ID_SPEXCSDUTY_AMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_SPEXCSDUTY_AMT);
                this.columnID_NETAMT = new global::System.Data.DataColumn("ID_NETAMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_NETAMT);
                this.columnID_FRGTCHRG = new global::System.Data.DataColumn("ID_FRGTCHRG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_FRGTCHRG);
                this.columnIM_SITE_CODE = new global::System.Data.DataColumn("IM_SITE_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_SITE_CODE);
                this.columnIM_PERIOD = new global::System.Data.DataColumn("IM_PERIOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_PERIOD);
                this.columnID_NARR = new global::System.Data.DataColumn("ID_NARR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_NARR);
                this.columnIM_TRUCK_NO = new global::System.Data.DataColumn("IM_TRUCK_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_TRUCK_NO);
                this.columnIM_EXCHRT_REPCURR1 = new global::System.Data.DataColumn("IM_EXCHRT_REPCURR1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_EXCHRT_REPCURR1);
                this.columnIM_EXCHRT_REPCURR2 = new global::System.Data.DataColumn("IM_EXCHRT_REPCURR2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_EXCHRT_REPCURR2);
                this.columnIM_EXCHRT_REPCURR3 = new global::System.Data.DataColumn("IM_EXCHRT_REPCURR3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_EXCHRT_REPCURR3);
                this.columnIM_EXCHRT_REPCURR4 = new global::System.Data.DataColumn("IM_EXCHRT_REPCURR4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_EXCHRT_REPCURR4);
                this.columnIM_EXCHRT_REPCURR5 = new global::System.Data.DataColumn("IM_EXCHRT_REPCURR5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_EXCHRT_REPCURR5);
                this.columnID_WHTAMT = new global::System.Data.DataColumn("ID_WHTAMT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_WHTAMT);
                this.columnCST_TYPE = new global::System.Data.DataColumn("CST_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCST_TYPE);
                this.columnIM_CO_CODE = new global::System.Data.DataColumn("IM_CO_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_CO_CODE);
                this.columnIM_STORE_CODE = new global::System.Data.DataColumn("IM_STORE_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_STORE_CODE);
                this.columnIM_COSTCNTR_CODE = new global::System.Data.DataColumn("IM_COSTCNTR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_COSTCNTR_CODE);
                this.columnIM_CURR_CODE = new global::System.Data.DataColumn("IM_CURR_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_CURR_CODE);
                this.columnIM_PARTY_CODE = new global::System.Data.DataColumn("IM_PARTY_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_PARTY_CODE);
                this.columnIM_ANALYSIS1 = new global::System.Data.DataColumn("IM_ANALYSIS1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_ANALYSIS1);
                this.columnIM_ANALYSIS2 = new global::System.Data.DataColumn("IM_ANALYSIS2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_ANALYSIS2);
                this.columnIM_ANALYSIS3 = new global::System.Data.DataColumn("IM_ANALYSIS3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_ANALYSIS3);
                this.columnIM_ANALYSIS4 = new global::System.Data.DataColumn("IM_ANALYSIS4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_ANALYSIS4);
                this.columnIM_ANALYSIS5 = new global::System.Data.DataColumn("IM_ANALYSIS5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIM_ANALYSIS5);
                this.columnBalance0 = new global::System.Data.DataColumn("Balance0", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBalance0);
                this.columnDataColumn10 = new global::System.Data.DataColumn("DataColumn10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataColumn10);
                this.columnDataColumn11 = new global::System.Data.DataColumn("DataColumn11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataColumn11);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public RptCusomerLedgerRow NewRptCusomerLedgerRow() {
                return ((RptCusomerLedgerRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RptCusomerLedgerRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RptCusomerLedgerRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RptCusomerLedgerRowChanged != null)) {
                    this.RptCusomerLedgerRowChanged(this, new RptCusomerLedgerRowChangeEvent(((RptCusomerLedgerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RptCusomerLedgerRowChanging != null)) {
                    this.RptCusomerLedgerRowChanging(this, new RptCusomerLedgerRowChangeEvent(((RptCusomerLedgerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RptCusomerLedgerRowDeleted != null)) {
                    this.RptCusomerLedgerRowDeleted(this, new RptCusomerLedgerRowChangeEvent(((RptCusomerLedgerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RptCusomerLedgerRowDeleting != null)) {
                    this.RptCusomerLedgerRowDeleting(this, new RptCusomerLedgerRowChangeEvent(((RptCusomerLedgerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemoveRptCusomerLedgerRow(RptCusomerLedgerRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CustomerLedger ds = new CustomerLedger();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RptCusomerLedgerDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RptCusomerLedgerRow : global::System.Data.DataRow {
            
            private RptCusomerLedgerDataTable tableRptCusomerLedger;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal RptCusomerLedgerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRptCusomerLedger = ((RptCusomerLedgerDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
