/*
 * Copies the rows currently selected in one of three Telerik grids on the cash payment page into a
 * new DataSet whose columns all hold text. GetSelectedRow chooses the grid from its index
 * argument: 0 reads gv_Cash, 2 reads gv_Vch, and 4 reads gv_Ref. Any other value matches no branch
 * and returns an empty DataSet. Each value is taken from the selected item's data keys rather than
 * its cells, so every column name used here must also be declared as a data key on the matching
 * grid. Failures are logged and shown in lblError, and whatever was built before the failure is
 * still returned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using GLDataLayer;
using System.Data;
using System.Data.SqlClient;
using Telerik.Web.UI;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Builds one row per selected item and returns ds with at most one table. The table is
        /// attached only when its first row is added, so an empty selection gives a DataSet with
        /// zero tables rather than one empty table. Example: index 4 with three selected gv_Ref
        /// items gives ds.Tables.Count == 1, with 3 rows of 7 string columns. Index 4 with nothing
        /// selected gives ds.Tables.Count == 0.
        /// </summary>
        public DataSet GetSelectedRow(int index)
        {
            // ds is returned on every path, including after an exception, so the result is never
            // null.
            DataSet ds = new DataSet();
            // dt is filled by whichever branch matches index; the second index 2 branch points it
            // at a new instance before filling it.
            DataTable dt = new DataTable();
            // dr is reused across iterations, but each NewRow call yields a fresh row, so no
            // values carry over from the previous item.
            DataRow dr = null;
            try
            {
                // Cash detail branch for gv_Cash. The column list must match the names assigned
                // through dr[...] below one for one, because the DataRow string indexer throws
                // ArgumentException for a column the table does not have.
                if (index == 0)
                {
                    // Every column is typed string, so amounts, rates and dates are stored as the
                    // text ToString produced. Numeric and date values are formatted by the current
                    // culture, and anything reading this table must parse them back.
                    dt.Columns.Add(new DataColumn("lblRowNumber", typeof(String)));

                    dt.Columns.Add(new DataColumn("PAYDTL_CHQAMT", typeof(string)));
                    // The 49 columns added here cover amounts, withholding and sales tax details,
                    // analysis code and description pairs, party and registration data, and
                    // posting keys.
                    dt.Columns.Add(new DataColumn("PAYDTL_TXABLEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTRATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPREASON", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPDATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_EXEMPISSUEAUTH", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_RATE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STAX_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_STSP_ACC", typeof(string)));
                    dt.Columns.Add(new DataColumn("STSP_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CONTNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTACC", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTCSTCNTR", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_CCDESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS1", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC1", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS2", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC2", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS3", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC3", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS4", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC4", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_WHTANLYS5", typeof(string)));
                    dt.Columns.Add(new DataColumn("WHT_ADESC5", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_NARRATION", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_PARTY_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PARTY_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("REG_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("REG_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("CNT_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHEQUEAMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHALANNO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_GAINLOSS", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_PD_STSP_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CO_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_SITE_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CD_PERIOD", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_CHQTYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("PAYDTL_TRANNO", typeof(string)));
                    // MODE carries no PAYDTL_ prefix, matching the data key name the grid
                    // supplies.
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));
                    // Visits only the items currently selected in gv_Cash, in the order
                    // SelectedItems yields them, and each becomes one row. The foreach casts every
                    // element to GridDataItem, so an element of another type would throw
                    // InvalidCastException and end in the catch block.
                    foreach (GridDataItem item in gv_Cash.SelectedItems)
                    {
                        // Values come from the item's data keys, not its displayed cells.
                        // GridDataItem derives from GridEditableItem, so this cast always
                        // succeeds. A database null arrives as DBNull and becomes an empty string
                        // through ToString, while a null return would throw NullReferenceException
                        // and end the method through the catch block.
                        string RowNumber = ((GridEditableItem)item).GetDataKeyValue("lblRowNumber").ToString();
                        string CHQAMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CHQAMT").ToString();
                        string TXABLEAMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_TXABLEAMT").ToString();
                        string WHTTYPE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTTYPE").ToString();
                        string WHTRATE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTRATE").ToString();
                        string WHTAMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTAMT").ToString();
                        string EXEMPREASON = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_EXEMPREASON").ToString();
                        string EXEMPNO = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_EXEMPNO").ToString();
                        string EXEMPDATE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_EXEMPDATE").ToString();
                        string EXEMPISSUEAUTH = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_EXEMPISSUEAUTH").ToString();
                        string STSP_TYPE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_STSP_TYPE").ToString();
                        string STSP_RATE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_STSP_RATE").ToString();
                        string STSP_AMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_STSP_AMT").ToString();
                        string STAX_AMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_STAX_AMT").ToString();
                        string STSP_ACC = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_STSP_ACC").ToString();
                        string STSP_DESC = ((GridEditableItem)item).GetDataKeyValue("STSP_DESC").ToString();
                        string CONTNO = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CONTNO").ToString();
                        string WHTACC = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTACC").ToString();
                        string WHT_DESC = ((GridEditableItem)item).GetDataKeyValue("WHT_DESC").ToString();
                        string WHTCSTCNTR = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTCSTCNTR").ToString();
                        string WHT_CCDESC = ((GridEditableItem)item).GetDataKeyValue("WHT_CCDESC").ToString();
                        string WHTANLYS1 = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTANLYS1").ToString();
                        string WHT_ADESC1 = ((GridEditableItem)item).GetDataKeyValue("WHT_ADESC1").ToString();
                        string WHTANLYS2 = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTANLYS2").ToString();
                        string WHT_ADESC2 = ((GridEditableItem)item).GetDataKeyValue("WHT_ADESC2").ToString();
                        string WHTANLYS3 = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTANLYS3").ToString();
                        string WHT_ADESC3 = ((GridEditableItem)item).GetDataKeyValue("WHT_ADESC3").ToString();
                        string WHTANLYS4 = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTANLYS4").ToString();
                        string WHT_ADESC4 = ((GridEditableItem)item).GetDataKeyValue("WHT_ADESC4").ToString();
                        string WHTANLYS5 = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_WHTANLYS5").ToString();
                        string WHT_ADESC5 = ((GridEditableItem)item).GetDataKeyValue("WHT_ADESC5").ToString();
                        string NARRATION = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_NARRATION").ToString();
                        string PARTY_CODE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_PARTY_CODE").ToString();
                        string PARTY_DESC = ((GridEditableItem)item).GetDataKeyValue("PARTY_DESC").ToString();
                        // The REG_CODE key is held in a local named REGNO, but it is written back
                        // under the REG_CODE column. Only the string keys decide the output, not
                        // the names of the locals.
                        string REGNO = ((GridEditableItem)item).GetDataKeyValue("REG_CODE").ToString();
                        string REG_DESC = ((GridEditableItem)item).GetDataKeyValue("REG_DESC").ToString();
                        string CNT_CODE = ((GridEditableItem)item).GetDataKeyValue("CNT_CODE").ToString();
                        string PAYDTL_CHEQUEAMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CHEQUEAMT").ToString();
                        string PAYDTL_CHALANNO = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CHALANNO").ToString();
                        // The gain or loss and paid tax amounts follow the same text rule, so a
                        // decimal key yields culture-formatted text rather than a number.
                        string PAYDTL_GAINLOSS = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_GAINLOSS").ToString();
                        string PAYDTL_PD_STSP_AMT = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_PD_STSP_AMT").ToString();
                        string PAYDTL_CO_CODE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CO_CODE").ToString();
                        string PAYDTL_SITE_CODE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_SITE_CODE").ToString();
                        string PAYDTL_YEAR = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_YEAR").ToString();
                        string PAYDTL_CD_PERIOD = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CD_PERIOD").ToString();
                        string PAYDTL_NO = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_NO").ToString();
                        string PAYDTL_CHQTYPE = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_CHQTYPE").ToString();
                        string PAYDTL_TRANNO = ((GridEditableItem)item).GetDataKeyValue("PAYDTL_TRANNO").ToString();
                        string PAYDTL_MODE = ((GridEditableItem)item).GetDataKeyValue("MODE").ToString();

                        // NewRow gives a row with dt's schema but does not attach it; the row
                        // joins the table only at Rows.Add.
                        dr = dt.NewRow();
                        dr["lblRowNumber"] = RowNumber;

                        dr["PAYDTL_CHQAMT"] = CHQAMT;
                        dr["PAYDTL_TXABLEAMT"] = TXABLEAMT;
                        dr["PAYDTL_WHTTYPE"] = WHTTYPE;
                        dr["PAYDTL_WHTRATE"] = WHTRATE;
                        dr["PAYDTL_WHTAMT"] = WHTAMT;
                        dr["PAYDTL_EXEMPREASON"] = EXEMPREASON;
                        dr["PAYDTL_EXEMPNO"] = EXEMPNO;
                        dr["PAYDTL_EXEMPDATE"] = EXEMPDATE;
                        dr["PAYDTL_EXEMPISSUEAUTH"] = EXEMPISSUEAUTH;
                        dr["PAYDTL_STSP_TYPE"] = STSP_TYPE;
                        dr["PAYDTL_STSP_RATE"] = STSP_RATE;
                        dr["PAYDTL_STSP_AMT"] = STSP_AMT;
                        dr["PAYDTL_STAX_AMT"] = STAX_AMT;
                        dr["PAYDTL_STSP_ACC"] = STSP_ACC;
                        dr["STSP_DESC"] = STSP_DESC;
                        dr["PAYDTL_CONTNO"] = CONTNO;
                        dr["PAYDTL_WHTACC"] = WHTACC;
                        dr["WHT_DESC"] = WHT_DESC;
                        dr["PAYDTL_WHTCSTCNTR"] = WHTCSTCNTR;
                        dr["WHT_CCDESC"] = WHT_CCDESC;
                        dr["PAYDTL_WHTANLYS1"] = WHTANLYS1;
                        dr["WHT_ADESC1"] = WHT_ADESC1;
                        dr["PAYDTL_WHTANLYS2"] = WHTANLYS2;
                        dr["WHT_ADESC2"] = WHT_ADESC2;
                        dr["PAYDTL_WHTANLYS3"] = WHTANLYS3;
                        dr["WHT_ADESC3"] = WHT_ADESC3;
                        dr["PAYDTL_WHTANLYS4"] = WHTANLYS4;
                        dr["WHT_ADESC4"] = WHT_ADESC4;
                        dr["PAYDTL_WHTANLYS5"] = WHTANLYS5;
                        dr["WHT_ADESC5"] = WHT_ADESC5;
                        dr["PAYDTL_NARRATION"] = NARRATION;
                        dr["PAYDTL_PARTY_CODE"] = PARTY_CODE;
                        dr["PARTY_DESC"] = PARTY_DESC;
                        // The column name matches the key name REG_CODE, so code reading this
                        // table by grid key names finds the value under the same name.
                        dr["REG_CODE"] = REGNO;
                        dr["REG_DESC"] = REG_DESC;
                        dr["CNT_CODE"] = CNT_CODE;
                        dr["PAYDTL_CHEQUEAMT"] = PAYDTL_CHEQUEAMT;
                        dr["PAYDTL_CHALANNO"] = PAYDTL_CHALANNO;
                        dr["PAYDTL_GAINLOSS"] = PAYDTL_GAINLOSS;
                        dr["PAYDTL_PD_STSP_AMT"] = PAYDTL_PD_STSP_AMT;
                        dr["PAYDTL_CO_CODE"] = PAYDTL_CO_CODE;
                        dr["PAYDTL_SITE_CODE"] = PAYDTL_SITE_CODE;
                        dr["PAYDTL_YEAR"] = PAYDTL_YEAR;
                        dr["PAYDTL_CD_PERIOD"] = PAYDTL_CD_PERIOD;
                        dr["PAYDTL_NO"] = PAYDTL_NO;
                        dr["PAYDTL_CHQTYPE"] = PAYDTL_CHQTYPE;
                        dr["PAYDTL_TRANNO"] = PAYDTL_TRANNO;
                        dr["MODE"] = PAYDTL_MODE;

                        // After Rows.Add the row's RowState is Added, which affects GetChanges or
                        // any data adapter later used on this table.
                        dt.Rows.Add(dr);
                        // Attaches dt to ds on the first pass only. Once added, dt.DataSet points
                        // at ds, and adding the same table to the same DataSet again would throw
                        // ArgumentException. Because the attach sits inside the loop, an empty
                        // selection leaves ds with no tables.
                        if (dt.DataSet == null)
                            ds.Tables.Add(dt);
                    }
                }
                // Voucher branch for gv_Vch, with 21 string columns, each filled from the gv_Vch
                // data key of the same name.
                if (index == 2)
                {
                    dt.Columns.Add(new DataColumn("RowNumber", typeof(String)));

                    dt.Columns.Add(new DataColumn("VD_CO_CODE", typeof(String)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS1", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC1", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CURR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_REF", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_QUANTITY", typeof(string)));

                    // As with gv_Cash, only the selected items are read, one row each.
                    foreach (GridDataItem item in gv_Vch.SelectedItems)
                    {
                        string RowNumber = ((GridEditableItem)item).GetDataKeyValue("RowNumber").ToString();

                        // Company, voucher type, year, period and number are read one after
                        // another, each as its own key.
                        string VD_CO_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_CO_CODE").ToString();
                        string VD_VCHR_TYPE = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_TYPE").ToString();
                        string VD_YEAR = ((GridEditableItem)item).GetDataKeyValue("VD_YEAR").ToString();
                        string VD_VCHR_PER = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_PER").ToString();
                        string VD_VCHR_NO = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_NO").ToString();
                        string VD_DT = ((GridEditableItem)item).GetDataKeyValue("VD_DT").ToString();
                        string VD_ACC_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_ACC_CODE").ToString();
                        string VD_ACC_TITLE = ((GridEditableItem)item).GetDataKeyValue("VD_ACC_TITLE").ToString();
                        // The GridDataItem cast reaches the same GetDataKeyValue as the
                        // GridEditableItem casts around it, since the foreach already typed item
                        // as GridDataItem.
                        string VD_DR_AMT = ((GridDataItem)item).GetDataKeyValue("VD_DR_AMT").ToString();
                        string VD_CR_AMT = ((GridDataItem)item).GetDataKeyValue("VD_CR_AMT").ToString();
                        string VD_COSTCNTR_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_COSTCNTR_CODE").ToString();
                        string VD_COSTCNTR_TITLE = ((GridDataItem)item).GetDataKeyValue("VD_COSTCNTR_TITLE").ToString();
                        string VD_PARTY_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_PARTY_CODE").ToString();
                        string VD_PARTY_DESC = ((GridEditableItem)item).GetDataKeyValue("VD_PARTY_DESC").ToString();
                        string VD_DESC = ((GridEditableItem)item).GetDataKeyValue("VD_DESC").ToString();
                        string VD_ANALYSIS1 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS1").ToString();
                        string VD_DESC1 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC1").ToString();
                        string VD_CURR_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_CURR_CODE").ToString();
                        string VD_REF = ((GridEditableItem)item).GetDataKeyValue("VD_REF").ToString();
                        string VD_QUANTITY = ((GridEditableItem)item).GetDataKeyValue("VD_QUANTITY").ToString();

                        // A fresh row per selected voucher item, filled column by column below.
                        dr = dt.NewRow();
                        dr["RowNumber"] = RowNumber;

                        dr["VD_CO_CODE"] = VD_CO_CODE;
                        dr["VD_VCHR_TYPE"] = VD_VCHR_TYPE;
                        dr["VD_YEAR"] = VD_YEAR;
                        dr["VD_VCHR_PER"] = VD_VCHR_PER;
                        dr["VD_VCHR_NO"] = VD_VCHR_NO;
                        dr["VD_DT"] = VD_DT;
                        dr["VD_ACC_CODE"] = VD_ACC_CODE;
                        dr["VD_ACC_TITLE"] = VD_ACC_TITLE;
                        dr["VD_DR_AMT"] = VD_DR_AMT;
                        dr["VD_CR_AMT"] = VD_CR_AMT;
                        dr["VD_COSTCNTR_CODE"] = VD_COSTCNTR_CODE;
                        dr["VD_COSTCNTR_TITLE"] = VD_COSTCNTR_TITLE;
                        dr["VD_PARTY_CODE"] = VD_PARTY_CODE;
                        dr["VD_PARTY_DESC"] = VD_PARTY_DESC;
                        dr["VD_DESC"] = VD_DESC;
                        dr["VD_ANALYSIS1"] = VD_ANALYSIS1;
                        dr["VD_DESC1"] = VD_DESC1;
                        dr["VD_CURR_CODE"] = VD_CURR_CODE;
                        dr["VD_REF"] = VD_REF;
                        dr["VD_QUANTITY"] = VD_QUANTITY;

                        // The row count grows by one for each selected gv_Vch item.
                        dt.Rows.Add(dr);
                        // Same first-row attach as the cash branch: the table joins ds only once,
                        // when its first row is added.
                        if (dt.DataSet == null)
                            ds.Tables.Add(dt);
                    }
                }
                // Runs for index 2 directly after the branch above. It builds a wider voucher
                // table that adds the analysis and description pairs 2 to 5 and MODE, for 27
                // columns in all.
                if (index == 2)
                {
                    // Empties ds so that the DataSet returned for index 2 holds only the table
                    // built in this block. dt is then pointed at a new DataTable, so the DataSet
                    // == null test below attaches it on its first row.
                    ds.Tables.Clear();
                    dt = new DataTable();
                    dt.Columns.Add(new DataColumn("RowNumber", typeof(String)));

                    dt.Columns.Add(new DataColumn("VD_CO_CODE", typeof(String)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_TYPE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_YEAR", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_PER", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_VCHR_NO", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ACC_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_CR_AMT", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_COSTCNTR_TITLE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_CODE", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_PARTY_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS1", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC1", typeof(string)));
                    // Analysis codes 2 to 5 each sit beside their description column, continuing
                    // the pattern of VD_ANALYSIS1 and VD_DESC1.
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS2", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC2", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS3", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC3", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS4", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC4", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_ANALYSIS5", typeof(string)));
                    dt.Columns.Add(new DataColumn("VD_DESC5", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));

                    // Every selected gv_Vch item must expose all 27 keys read below, including
                    // VD_ANALYSIS5 and MODE. A missing key ends the method with an exception
                    // through the catch block.
                    foreach (GridDataItem item in gv_Vch.SelectedItems)
                    {
                        string RowNumber = ((GridEditableItem)item).GetDataKeyValue("RowNumber").ToString();

                        // Each key name below is written back under a column of the identical
                        // name.
                        string VD_CO_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_CO_CODE").ToString();
                        string VD_VCHR_TYPE = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_TYPE").ToString();
                        string VD_YEAR = ((GridEditableItem)item).GetDataKeyValue("VD_YEAR").ToString();
                        string VD_VCHR_PER = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_PER").ToString();
                        string VD_VCHR_NO = ((GridEditableItem)item).GetDataKeyValue("VD_VCHR_NO").ToString();
                        string VD_DT = ((GridEditableItem)item).GetDataKeyValue("VD_DT").ToString();
                        string VD_ACC_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_ACC_CODE").ToString();
                        string VD_ACC_TITLE = ((GridEditableItem)item).GetDataKeyValue("VD_ACC_TITLE").ToString();
                        string VD_DR_AMT = ((GridDataItem)item).GetDataKeyValue("VD_DR_AMT").ToString();
                        string VD_CR_AMT = ((GridDataItem)item).GetDataKeyValue("VD_CR_AMT").ToString();
                        string VD_COSTCNTR_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_COSTCNTR_CODE").ToString();
                        string VD_COSTCNTR_TITLE = ((GridDataItem)item).GetDataKeyValue("VD_COSTCNTR_TITLE").ToString();
                        string VD_PARTY_CODE = ((GridEditableItem)item).GetDataKeyValue("VD_PARTY_CODE").ToString();
                        string VD_PARTY_DESC = ((GridEditableItem)item).GetDataKeyValue("VD_PARTY_DESC").ToString();
                        string VD_DESC = ((GridEditableItem)item).GetDataKeyValue("VD_DESC").ToString();
                        string VD_ANALYSIS1 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS1").ToString();
                        string VD_DESC1 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC1").ToString();
                        string VD_ANALYSIS2 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS2").ToString();
                        string VD_DESC2 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC2").ToString();
                        string VD_ANALYSIS3 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS3").ToString();
                        string VD_DESC3 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC3").ToString();
                        string VD_ANALYSIS4 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS4").ToString();
                        string VD_DESC4 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC4").ToString();
                        string VD_ANALYSIS5 = ((GridEditableItem)item).GetDataKeyValue("VD_ANALYSIS5").ToString();
                        string VD_DESC5 = ((GridEditableItem)item).GetDataKeyValue("VD_DESC5").ToString();
                        // MODE is read from gv_Vch's own keys, just as the other branches read it
                        // from theirs.
                        string MODE = ((GridEditableItem)item).GetDataKeyValue("MODE").ToString();

                        // A new row of the 27-column schema for this selected item.
                        dr = dt.NewRow();
                        dr["RowNumber"] = RowNumber;

                        dr["VD_CO_CODE"] = VD_CO_CODE;
                        dr["VD_VCHR_TYPE"] = VD_VCHR_TYPE;
                        dr["VD_YEAR"] = VD_YEAR;
                        dr["VD_VCHR_PER"] = VD_VCHR_PER;
                        dr["VD_VCHR_NO"] = VD_VCHR_NO;
                        dr["VD_DT"] = VD_DT;
                        dr["VD_ACC_CODE"] = VD_ACC_CODE;
                        dr["VD_ACC_TITLE"] = VD_ACC_TITLE;
                        dr["VD_DR_AMT"] = VD_DR_AMT;
                        dr["VD_CR_AMT"] = VD_CR_AMT;
                        dr["VD_COSTCNTR_CODE"] = VD_COSTCNTR_CODE;
                        dr["VD_COSTCNTR_TITLE"] = VD_COSTCNTR_TITLE;
                        dr["VD_PARTY_CODE"] = VD_PARTY_CODE;
                        dr["VD_PARTY_DESC"] = VD_PARTY_DESC;
                        dr["VD_DESC"] = VD_DESC;
                        dr["VD_ANALYSIS1"] = VD_ANALYSIS1;
                        dr["VD_DESC1"] = VD_DESC1;
                        dr["VD_ANALYSIS2"] = VD_ANALYSIS2;
                        dr["VD_DESC2"] = VD_DESC2;
                        dr["VD_ANALYSIS3"] = VD_ANALYSIS3;
                        dr["VD_DESC3"] = VD_DESC3;
                        dr["VD_ANALYSIS4"] = VD_ANALYSIS4;
                        dr["VD_DESC4"] = VD_DESC4;
                        dr["VD_ANALYSIS5"] = VD_ANALYSIS5;
                        dr["VD_DESC5"] = VD_DESC5;
                        dr["MODE"] = MODE;

                        // One row is added per selected item. If SelectedItems is empty, this line
                        // never runs and ds stays empty.
                        dt.Rows.Add(dr);
                        // The first added row attaches the new table to the DataSet that was just
                        // cleared.
                        if (dt.DataSet == null)
                            ds.Tables.Add(dt);
                    }
                }
                // Reference branch for gv_Ref: a row number plus six keys, giving seven string
                // columns.
                if (index == 4)
                {
                    // This grid's row number key is RowNum, unlike lblRowNumber in gv_Cash and
                    // RowNumber in gv_Vch, and the column keeps the grid's own key name.
                    dt.Columns.Add(new DataColumn("RowNum", typeof(String)));

                    // Invoice number and date, then order, goods receipt and contract references,
                    // each stored as text.
                    dt.Columns.Add(new DataColumn("CAD_INVOICE_NO", typeof(String)));
                    dt.Columns.Add(new DataColumn("CAD_INVOICE_DT", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_POREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_GRNREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("CAD_CONTRACTREF", typeof(string)));
                    dt.Columns.Add(new DataColumn("MODE", typeof(string)));

                    // Only the selected gv_Ref items are copied, one row each.
                    foreach (GridDataItem item in gv_Ref.SelectedItems)
                    {
                        // The value is held in a local named RowNumber but stored under the RowNum
                        // column, which is the name that matters in the output.
                        string RowNumber = ((GridEditableItem)item).GetDataKeyValue("RowNum").ToString();

                        string CAD_INVOICE_NO = ((GridEditableItem)item).GetDataKeyValue("CAD_INVOICE_NO").ToString();
                        // The invoice date is stored as its ToString text. If the key holds a
                        // DateTime, that text follows the current culture and includes the time
                        // part.
                        string CAD_INVOICE_DT = ((GridEditableItem)item).GetDataKeyValue("CAD_INVOICE_DT").ToString();
                        string CAD_POREF = ((GridEditableItem)item).GetDataKeyValue("CAD_POREF").ToString();
                        string CAD_GRNREF = ((GridEditableItem)item).GetDataKeyValue("CAD_GRNREF").ToString();
                        string CAD_CONTRACTREF = ((GridEditableItem)item).GetDataKeyValue("CAD_CONTRACTREF").ToString();
                        string MODE = ((GridEditableItem)item).GetDataKeyValue("MODE").ToString();

                        // A fresh row of the seven-column reference schema.
                        dr = dt.NewRow();
                        dr["RowNum"] = RowNumber;

                        dr["CAD_INVOICE_NO"] = CAD_INVOICE_NO;
                        dr["CAD_INVOICE_DT"] = CAD_INVOICE_DT;
                        dr["CAD_POREF"] = CAD_POREF;
                        dr["CAD_GRNREF"] = CAD_GRNREF;
                        dr["CAD_CONTRACTREF"] = CAD_CONTRACTREF;
                        // MODE completes the row before it is added to the table.
                        dr["MODE"] = MODE;

                        dt.Rows.Add(dr);
                        // Same first-row attach, so with no selected gv_Ref items ds has zero
                        // tables.
                        if (dt.DataSet == null)
                            ds.Tables.Add(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the branches lands here. It is logged and its message is
                // shown in red in lblError. Rows added before the failure stay in ds. For example,
                // if the second of three selected items throws, the returned table holds one row.
                // If the first item throws, dt was never attached and ds has no tables.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                // The message replaces any earlier text in lblError. This method never hides the
                // label, so on success it keeps whatever visibility it already had.
                lblError.Text = ex.Message;
            }
            // Returned even after a failure, so the result holds zero tables, one complete table,
            // or one partly filled table. A partly filled table cannot be told apart from a
            // complete one by the return value alone.
            return ds;
        }
    }
}
