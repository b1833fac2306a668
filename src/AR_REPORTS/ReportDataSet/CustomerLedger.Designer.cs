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
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RptCusomerLedgerDataTable : global::System.Data.TypedTableBase<RptCusomerLedgerRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public RptCusomerLedgerRow AddRptCusomerLedgerRow(string CST_CODE, string Cst_active, System.DateTime INVCM_DATE, decimal INVCM_DOCNO, decimal INVCM_TOTALDISC, decimal INVCM_TOTALDISAMOUNT, decimal INVCM_TOTALSALESTAX, decimal INVCM_TOTALCHARGES6, decimal EXCISE_DUTY, decimal INVCM_RECEIVABLE, decimal FURTH_DISC_AMT, decimal INVCM_TOTALCHARGES1, decimal RD_AMT, string RM_NO, string RM_NARR, decimal RM_EXCHRT_REPCURR1, decimal RM_EXCHRT_REPCURR2, decimal RM_EXCHRT_REPCURR3, decimal RM_EXCHRT_REPCURR4, decimal RM_EXCHRT_REPCURR5, decimal RD_TAX_AMT, string RD_CO_CODE, string RM_CUST_CODE, string RD_SITE_CODE, System.DateTime RM_DT, string RM_COSTCNTR_CODE, string RM_CURR_CODE, string RM_ANALYSIS1_PAYEE, string RM_ANALYSIS2_PAYEE, string RM_ANALYSIS3_PAYEE, string RM_ANALYSIS4_PAYEE, string RM_ANALYSIS5_PAYEE, decimal ID_VAL_EXCLD_STCED, string INVCM_SITECODE, decimal INVCM_PERIOD, string INVCM_NARRATION, string TRUCK_NO, decimal SPEXCSDUTY_AMT, string INVCM_VCHRTYPE, string INVCM_VCHRNO, string INVCM_COCODE, string CST_LNKSCM, string CST_CO_CODE, string CST_COSTCNTR_CODE, string CST_BOTH, decimal DND_NET_AMT, string DNM_NO, string DND_DESC, decimal DNM_EXCHRT_REPCURR1, decimal DNM_EXCHRT_REPCURR2, decimal DNM_EXCHRT_REPCURR3, decimal DNM_EXCHRT_REPCURR4, decimal DNM_EXCHRT_REPCURR5, string DND_CO_CODE, string DND_CUST_CODE, string DND_SITE_CODE, System.DateTime DNM_DT, string DNM_CC_CODE, string DNM_CURR_CODE, string DND_ANALYSIS1, string DND_ANALYSIS2, string DND_ANALYSIS3, string DND_ANALYSIS4, string DND_ANALYSIS5, string IM_CUST_CODE, string CST_TITLE, System.DateTime IM_DT, string DOCTYPE, string IM_NO, string ID_PRD_CODE, string PROD_DESC, string ID_UNIT_CODE, decimal ID_QTY, decimal ID_RATE, decimal ID_VAL_EXCLUD_STAX, decimal ID_DISC_AMT, decimal ID_SALESTAX_AMT, decimal ID_FURTHERTAX_AMT, decimal ID_EXCISEDUTYAMT, decimal CSTM_DUTY, decimal ID_SPEXCSDUTY_AMT, decimal ID_NETAMT, string ID_FRGTCHRG, string IM_SITE_CODE, string IM_PERIOD, string ID_NARR, string IM_TRUCK_NO, decimal IM_EXCHRT_REPCURR1, decimal IM_EXCHRT_REPCURR2, decimal IM_EXCHRT_REPCURR3, decimal IM_EXCHRT_REPCURR4, decimal IM_EXCHRT_REPCURR5, decimal ID_WHTAMT, string CST_TYPE, string IM_CO_CODE, string IM_STORE_CODE, string IM_COSTCNTR_CODE, string IM_CURR_CODE, string IM_PARTY_CODE, string IM_ANALYSIS1, string IM_ANALYSIS2, string IM_ANALYSIS3, string IM_ANALYSIS4, string IM_ANALYSIS5, decimal Balance0, string DataColumn10, string DataColumn11) {
                RptCusomerLedgerRow rowRptCusomerLedgerRow = ((RptCusomerLedgerRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        CST_CODE,
                        Cst_active,
                        INVCM_DATE,
                        INVCM_DOCNO,
                        INVCM_TOTALDISC,
                        INVCM_TOTALDISAMOUNT,
                        INVCM_TOTALSALESTAX,
                        INVCM_TOTALCHARGES6,
                        EXCISE_DUTY,
                        INVCM_RECEIVABLE,
                        FURTH_DISC_AMT,
                        INVCM_TOTALCHARGES1,
                        RD_AMT,
                        RM_NO,
                        RM_NARR,
                        RM_EXCHRT_REPCURR1,
                        RM_EXCHRT_REPCURR2,
                        RM_EXCHRT_REPCURR3,
                        RM_EXCHRT_REPCURR4,
                        RM_EXCHRT_REPCURR5,
                        RD_TAX_AMT,
                        RD_CO_CODE,
                        RM_CUST_CODE,
                        RD_SITE_CODE,
                        RM_DT,
                        RM_COSTCNTR_CODE,
                        RM_CURR_CODE,
                        RM_ANALYSIS1_PAYEE,
                        RM_ANALYSIS2_PAYEE,
                        RM_ANALYSIS3_PAYEE,
                        RM_ANALYSIS4_PAYEE,
                        RM_ANALYSIS5_PAYEE,
                        ID_VAL_EXCLD_STCED,
                        INVCM_SITECODE,
                        INVCM_PERIOD,
                        INVCM_NARRATION,
                        TRUCK_NO,
                        SPEXCSDUTY_AMT,
                        INVCM_VCHRTYPE,
                        INVCM_VCHRNO,
                        INVCM_COCODE,
                        CST_LNKSCM,
                        CST_CO_CODE,
                        CST_COSTCNTR_CODE,
                        CST_BOTH,
                        DND_NET_AMT,
                        DNM_NO,
                        DND_DESC,
                        DNM_EXCHRT_REPCURR1,
                        DNM_EXCHRT_REPCURR2,
                        DNM_EXCHRT_REPCURR3,
                        DNM_EXCHRT_REPCURR4,
                        DNM_EXCHRT_REPCURR5,
                        DND_CO_CODE,
                        DND_CUST_CODE,
                        DND_SITE_CODE,
                        DNM_DT,
                        DNM_CC_CODE,
                        DNM_CURR_CODE,
                        DND_ANALYSIS1,
                        DND_ANALYSIS2,
                        DND_ANALYSIS3,
                        DND_ANALYSIS4,
                        DND_ANALYSIS5,
                        IM_CUST_CODE,
                        CST_TITLE,
                        IM_DT,
                        DOCTYPE,
                        IM_NO,
                        ID_PRD_CODE,
                        PROD_DESC,
                        ID_UNIT_CODE,
                        ID_QTY,
                        ID_RATE,
                        ID_VAL_EXCLUD_STAX,
                        ID_DISC_AMT,
                        ID_SALESTAX_AMT,
                        ID_FURTHERTAX_AMT,
                        ID_EXCISEDUTYAMT,
                        CSTM_DUTY,
                        ID_SPEXCSDUTY_AMT,
                        ID_NETAMT,
                        ID_FRGTCHRG,
                        IM_SITE_CODE,
                        IM_PERIOD,
                        ID_NARR,
                        IM_TRUCK_NO,
                        IM_EXCHRT_REPCURR1,
                        IM_EXCHRT_REPCURR2,
                        IM_EXCHRT_REPCURR3,
                        IM_EXCHRT_REPCURR4,
                        IM_EXCHRT_REPCURR5,
                        ID_WHTAMT,
                        CST_TYPE,
                        IM_CO_CODE,
                        IM_STORE_CODE,
                        IM_COSTCNTR_CODE,
                        IM_CURR_CODE,
                        IM_PARTY_CODE,
                        IM_ANALYSIS1,
                        IM_ANALYSIS2,
                        IM_ANALYSIS3,
                        IM_ANALYSIS4,
                        IM_ANALYSIS5,
                        Balance0,
                        DataColumn10,
                        DataColumn11};
                rowRptCusomerLedgerRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRptCusomerLedgerRow);
                return rowRptCusomerLedgerRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                RptCusomerLedgerDataTable cln = ((RptCusomerLedgerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RptCusomerLedgerDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnCST_CODE = base.Columns["CST_CODE"];
                this.columnCst_active = base.Columns["Cst_active"];
                this.columnINVCM_DATE = base.Columns["INVCM_DATE"];
                this.columnINVCM_DOCNO = base.Columns["INVCM_DOCNO"];
                this.columnINVCM_TOTALDISC = base.Columns["INVCM_TOTALDISC"];
                this.columnINVCM_TOTALDISAMOUNT = base.Columns["INVCM_TOTALDISAMOUNT"];
                this.columnINVCM_TOTALSALESTAX = base.Columns["INVCM_TOTALSALESTAX"];
                this.columnINVCM_TOTALCHARGES6 = base.Columns["INVCM_TOTALCHARGES6"];
                this.columnEXCISE_DUTY = base.Columns["EXCISE_DUTY"];
                this.columnINVCM_RECEIVABLE = base.Columns["INVCM_RECEIVABLE"];
                this.columnFURTH_DISC_AMT = base.Columns["FURTH_DISC_AMT"];
                this.columnINVCM_TOTALCHARGES1 = base.Columns["INVCM_TOTALCHARGES1"];
                this.columnRD_AMT = base.Columns["RD_AMT"];
                this.columnRM_NO = base.Columns["RM_NO"];
                this.columnRM_NARR = base.Columns["RM_NARR"];
                this.columnRM_EXCHRT_REPCURR1 = base.Columns["RM_EXCHRT_REPCURR1"];
                this.columnRM_EXCHRT_REPCURR2 = base.Columns["RM_EXCHRT_REPCURR2"];
                this.columnRM_EXCHRT_REPCURR3 = base.Columns["RM_EXCHRT_REPCURR3"];
                this.columnRM_EXCHRT_REPCURR4 = base.Columns["RM_EXCHRT_REPCURR4"];
                this.columnRM_EXCHRT_REPCURR5 = base.Columns["RM_EXCHRT_REPCURR5"];
                this.columnRD_TAX_AMT = base.Columns["RD_TAX_AMT"];
                this.columnRD_CO_CODE = base.Columns["RD_CO_CODE"];
                this.columnRM_CUST_CODE = base.Columns["RM_CUST_CODE"];
                this.columnRD_SITE_CODE = base.Columns["RD_SITE_CODE"];
                this.columnRM_DT = base.Columns["RM_DT"];
                this.columnRM_COSTCNTR_CODE = base.Columns["RM_COSTCNTR_CODE"];
                this.columnRM_CURR_CODE = base.Columns["RM_CURR_CODE"];
                this.columnRM_ANALYSIS1_PAYEE = base.Columns["RM_ANALYSIS1_PAYEE"];
                this.columnRM_ANALYSIS2_PAYEE = base.Columns["RM_ANALYSIS2_PAYEE"];
                this.columnRM_ANALYSIS3_PAYEE = base.Columns["RM_ANALYSIS3_PAYEE"];
                this.columnRM_ANALYSIS4_PAYEE = base.Columns["RM_ANALYSIS4_PAYEE"];
                this.columnRM_ANALYSIS5_PAYEE = base.Columns["RM_ANALYSIS5_PAYEE"];
                this.columnID_VAL_EXCLD_STCED = base.Columns["ID_VAL_EXCLD_STCED"];
                this.columnINVCM_SITECODE = base.Columns["INVCM_SITECODE"];
                this.columnINVCM_PERIOD = base.Columns["INVCM_PERIOD"];
                this.columnINVCM_NARRATION = base.Columns["INVCM_NARRATION"];
                this.columnTRUCK_NO = base.Columns["TRUCK_NO"];
                this.columnSPEXCSDUTY_AMT = base.Columns["SPEXCSDUTY_AMT"];
                this.columnINVCM_VCHRTYPE = base.Columns["INVCM_VCHRTYPE"];
                this.columnINVCM_VCHRNO = base.Columns["INVCM_VCHRNO"];
                this.columnINVCM_COCODE = base.Columns["INVCM_COCODE"];
                this.columnCST_LNKSCM = base.Columns["CST_LNKSCM"];
                this.columnCST_CO_CODE = base.Columns["CST_CO_CODE"];
                this.columnCST_COSTCNTR_CODE = base.Columns["CST_COSTCNTR_CODE"];
                this.columnCST_BOTH = base.Columns["CST_BOTH"];
                this.columnDND_NET_AMT = base.Columns["DND_NET_AMT"];
                this.columnDNM_NO = base.Columns["DNM_NO"];
                this.columnDND_DESC = base.Columns["DND_DESC"];
                this.columnDNM_EXCHRT_REPCURR1 = base.Columns["DNM_EXCHRT_REPCURR1"];
                this.columnDNM_EXCHRT_REPCURR2 = base.Columns["DNM_EXCHRT_REPCURR2"];
                this.columnDNM_EXCHRT_REPCURR3 = base.Columns["DNM_EXCHRT_REPCURR3"];
                this.columnDNM_EXCHRT_REPCURR4 = base.Columns["DNM_EXCHRT_REPCURR4"];
                this.columnDNM_EXCHRT_REPCURR5 = base.Columns["DNM_EXCHRT_REPCURR5"];
                this.columnDND_CO_CODE = base.Columns["DND_CO_CODE"];
                this.columnDND_CUST_CODE = base.Columns["DND_CUST_CODE"];
                this.columnDND_SITE_CODE = base.Columns["DND_SITE_CODE"];
                this.columnDNM_DT = base.Columns["DNM_DT"];
                this.columnDNM_CC_CODE = base.Columns["DNM_CC_CODE"];
                this.columnDNM_CURR_CODE = base.Columns["DNM_CURR_CODE"];
                this.columnDND_ANALYSIS1 = base.Columns["DND_ANALYSIS1"];
                this.columnDND_ANALYSIS2 = base.Columns["DND_ANALYSIS2"];
                this.columnDND_ANALYSIS3 = base.Columns["DND_ANALYSIS3"];
                this.columnDND_ANALYSIS4 = base.Columns["DND_ANALYSIS4"];
                this.columnDND_ANALYSIS5 = base.Columns["DND_ANALYSIS5"];
                this.columnIM_CUST_CODE = base.Columns["IM_CUST_CODE"];
                this.columnCST_TITLE = base.Columns["CST_TITLE"];
                this.columnIM_DT = base.Columns["IM_DT"];
                this.columnDOCTYPE = base.Columns["DOCTYPE"];
                this.columnIM_NO = base.Columns["IM_NO"];
                this.columnID_PRD_CODE = base.Columns["ID_PRD_CODE"];
                this.columnPROD_DESC = base.Columns["PROD_DESC"];
                this.columnID_UNIT_CODE = base.Columns["ID_UNIT_CODE"];
                this.columnID_QTY = base.Columns["ID_QTY"];
                this.columnID_RATE = base.Columns["ID_RATE"];
                this.columnID_VAL_EXCLUD_STAX = base.Columns["ID_VAL_EXCLUD_STAX"];
                this.columnID_DISC_AMT = base.Columns["ID_DISC_AMT"];
                this.columnID_SALESTAX_AMT = base.Columns["ID_SALESTAX_AMT"];
                this.columnID_FURTHERTAX_AMT = base.Columns["ID_FURTHERTAX_AMT"];
                this.columnID_EXCISEDUTYAMT = base.Columns["ID_EXCISEDUTYAMT"];
                this.columnCSTM_DUTY = base.Columns["CSTM_DUTY"];
                this.columnID_SPEXCSDUTY_AMT = base.Columns["ID_SPEXCSDUTY_AMT"];
                this.columnID_NETAMT = base.Columns["ID_NETAMT"];
                this.columnID_FRGTCHRG = base.Columns["ID_FRGTCHRG"];
                this.columnIM_SITE_CODE = base.Columns["IM_SITE_CODE"];
                this.columnIM_PERIOD = base.Columns["IM_PERIOD"];
                this.columnID_NARR = base.Columns["ID_NARR"];
                this.columnIM_TRUCK_NO = base.Columns["IM_TRUCK_NO"];
                this.columnIM_EXCHRT_REPCURR1 = base.Columns["IM_EXCHRT_REPCURR1"];
                this.columnIM_EXCHRT_REPCURR2 = base.Columns["IM_EXCHRT_REPCURR2"];
                this.columnIM_EXCHRT_REPCURR3 = base.Columns["IM_EXCHRT_REPCURR3"];
                this.columnIM_EXCHRT_REPCURR4 = base.Columns["IM_EXCHRT_REPCURR4"];
                this.columnIM_EXCHRT_REPCURR5 = base.Columns["IM_EXCHRT_REPCURR5"];
                this.columnID_WHTAMT = base.Columns["ID_WHTAMT"];
                this.columnCST_TYPE = base.Columns["CST_TYPE"];
                this.columnIM_CO_CODE = base.Columns["IM_CO_CODE"];
                this.columnIM_STORE_CODE = base.Columns["IM_STORE_CODE"];
                this.columnIM_COSTCNTR_CODE = base.Columns["IM_COSTCNTR_CODE"];
                this.columnIM_CURR_CODE = base.Columns["IM_CURR_CODE"];
                this.columnIM_PARTY_CODE = base.Columns["IM_PARTY_CODE"];
                this.columnIM_ANALYSIS1 = base.Columns["IM_ANALYSIS1"];
                this.columnIM_ANALYSIS2 = base.Columns["IM_ANALYSIS2"];
                this.columnIM_ANALYSIS3 = base.Columns["IM_ANALYSIS3"];
                this.columnIM_ANALYSIS4 = base.Columns["IM_ANALYSIS4"];
                this.columnIM_ANALYSIS5 = base.Columns["IM_ANALYSIS5"];
                this.columnBalance0 = base.Columns["Balance0"];
                this.columnDataColumn10 = base.Columns["DataColumn10"];
                this.columnDataColumn11 = base.Columns["DataColumn11"];
            }
        }
    }
}
