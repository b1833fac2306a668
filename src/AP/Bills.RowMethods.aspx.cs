/*
 * Keeps the row-level logic for the Bills page's grids, working on DataTables held in ViewState:
 * CurrentTable backs gv_Cheque and ReferenceTable backs gv_Vch. GetSelectedRow copies the data
 * keys of the rows selected in gv_Cheque into a new DataSet. DeleteRow takes such a set, removes
 * the matching 1-based row from the stored table, renumbers the remaining rows and rebinds the
 * grid. The text-changed handlers read a code and title from the check-list control that raised
 * the event and show the title in the same grid item. They then pass the item's DataSetIndex to an
 * update method, which edits the stored row whose row number is that index plus one. Every method
 * catches all exceptions, logs them and shows the message in lblError instead of rethrowing.
 */
using iSherp_Core;
using alroRex.DataGrids;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GLSetup;// General Configurations
using iSherp_Core.GL;
using iSherp_Core.SL;
using alroRex;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.UI.WebControls.Expressions;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Transactions;
using CrystalDecisions.ReportSource;
using System.Data.SqlClient;
using CrystalDecisions.Web;
using iSherp_Core.GL.Products;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region Row Methods

        /// <summary>
        /// Builds a DataSet from the items selected in gv_Cheque when index is 0. Any other index,
        /// including 3, returns an empty DataSet with no tables. The result carries lblRowNumber
        /// and MODE, the two values DeleteRow reads for index 0.
        /// </summary>
        public DataSet GetSelectedRow(int index)
        {
            DataSet dsSelectedRow = new DataSet();
            DataTable myTable = new DataTable();
            DataRow myRow = null;

            try
            {
                // Only index 0 fills the set; the index 3 branch further down adds nothing.
                if (index == 0)
                {
                    // The 67 column names match the data key names read below one for one. Each of
                    // these names must be available as a data key of gv_Cheque. Every column is
                    // typed string, so numeric and date values travel as their ToString text.
                    myTable.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRD_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("PROD_DESC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_DEBIT_ACC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_DEBIT_TITLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SUPP_INV", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SUPPINV_DT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_QTY_ORD", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_QTY_RECVD", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_WHT_TYPE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_WHTRATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_TAXEXMPTREASON", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_DISC_TYPE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_DISC_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_DISC_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SALESTAX_TYPE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SALESTAX_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STSP_TYPE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STSP_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STSP_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STSP_ACC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STSP_TITLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_CED_RULE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_CED_UNITRATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_EXCSDUTY_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_EXCSDUTY_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_CUSTOMDUTY_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PACKCHRG", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SRVCCHRG", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_FRGTCHRG", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_LOADCHRG", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_FUR_AC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_FURTAX_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_FURTAX_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_NET_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_TAXABLE_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_COSTCNTR_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_COSTCNTR_TITLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_NARR", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRODANALYSIS1", typeof(string)));
                    myTable.Columns.Add(new DataColumn("PRODANALYSIS1_DESC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PARTY_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PARTY_TITLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SALES_TAX_SETOFF", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_PYBL", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_EXCLSIV_TXAMT_SETOFF", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SALES_TAX_PYBLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("REG_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_ADV_RATE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_ADV_ACC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_ADV_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRT_TYPE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_STAXAPPLY", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRT_STSP_PERC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRT_STAX_AMT", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRT_STSP_ACC", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PRT_STSP_TITLE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_CO_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_SITE_CODE", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_YEAR", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_PERIOD", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_NO", typeof(string)));
                    myTable.Columns.Add(new DataColumn("BD_TRANSNO", typeof(string)));
                    myTable.Columns.Add(new DataColumn("MODE", typeof(string)));

                    // Adds one row per selected item, in SelectedItems order. A null key value
                    // makes ToString throw, which ends the copy, and the catch below leaves the
                    // rows already added in the result.
                    foreach (GridDataItem item in gv_Cheque.SelectedItems)
                    {
                        string lblRowNumber = item.GetDataKeyValue("lblRowNumber").ToString();
                        string BD_PRD_CODE = item.GetDataKeyValue("BD_PRD_CODE").ToString();
                        string PROD_DESC = item.GetDataKeyValue("PROD_DESC").ToString();
                        string BD_DEBIT_ACC = item.GetDataKeyValue("BD_DEBIT_ACC").ToString();
                        string BD_DEBIT_TITLE = item.GetDataKeyValue("BD_DEBIT_TITLE").ToString();
                        string BD_SUPP_INV = item.GetDataKeyValue("BD_SUPP_INV").ToString();
                        string BD_SUPPINV_DT = item.GetDataKeyValue("BD_SUPPINV_DT").ToString();
                        string BD_QTY_ORD = item.GetDataKeyValue("BD_QTY_ORD").ToString();
                        string BD_QTY_RECVD = item.GetDataKeyValue("BD_QTY_RECVD").ToString();
                        string BD_RATE = item.GetDataKeyValue("BD_RATE").ToString();
                        string BD_GROSS_AMT = item.GetDataKeyValue("BD_GROSS_AMT").ToString();
                        string BD_WHT_TYPE = item.GetDataKeyValue("BD_WHT_TYPE").ToString();
                        string BD_WHTRATE = item.GetDataKeyValue("BD_WHTRATE").ToString();
                        string BD_TAXEXMPTREASON = item.GetDataKeyValue("BD_TAXEXMPTREASON").ToString();
                        string BD_DISC_TYPE = item.GetDataKeyValue("BD_DISC_TYPE").ToString();
                        string BD_DISC_RATE = item.GetDataKeyValue("BD_DISC_RATE").ToString();
                        string BD_DISC_AMT = item.GetDataKeyValue("BD_DISC_AMT").ToString();
                        string BD_SALESTAX_TYPE = item.GetDataKeyValue("BD_SALESTAX_TYPE").ToString();
                        string BD_SALESTAX_RATE = item.GetDataKeyValue("BD_SALESTAX_RATE").ToString();
                        string BD_SALESTAX_AMT = item.GetDataKeyValue("BD_SALESTAX_AMT").ToString();
                        string BD_STSP_TYPE = item.GetDataKeyValue("BD_STSP_TYPE").ToString();
                        string BD_STSP_RATE = item.GetDataKeyValue("BD_STSP_RATE").ToString();
                        string BD_STSP_AMT = item.GetDataKeyValue("BD_STSP_AMT").ToString();
                        string BD_STSP_ACC = item.GetDataKeyValue("BD_STSP_ACC").ToString();
                        string BD_STSP_TITLE = item.GetDataKeyValue("BD_STSP_TITLE").ToString();
                        string BD_CED_RULE = item.GetDataKeyValue("BD_CED_RULE").ToString();
                        string BD_CED_UNITRATE = item.GetDataKeyValue("BD_CED_UNITRATE").ToString();
                        string BD_EXCSDUTY_RATE = item.GetDataKeyValue("BD_EXCSDUTY_RATE").ToString();
                        string BD_EXCSDUTY_AMT = item.GetDataKeyValue("BD_EXCSDUTY_AMT").ToString();
                        string BD_CUSTOMDUTY_RATE = item.GetDataKeyValue("BD_CUSTOMDUTY_RATE").ToString();
                        string BD_PACKCHRG = item.GetDataKeyValue("BD_PACKCHRG").ToString();
                        string BD_SRVCCHRG = item.GetDataKeyValue("BD_SRVCCHRG").ToString();
                        string BD_FRGTCHRG = item.GetDataKeyValue("BD_FRGTCHRG").ToString();
                        string BD_LOADCHRG = item.GetDataKeyValue("BD_LOADCHRG").ToString();
                        string BD_FUR_AC = item.GetDataKeyValue("BD_FUR_AC").ToString();
                        string BD_FURTAX_RATE = item.GetDataKeyValue("BD_FURTAX_RATE").ToString();
                        string BD_FURTAX_AMT = item.GetDataKeyValue("BD_FURTAX_AMT").ToString();
                        string BD_NET_AMT = item.GetDataKeyValue("BD_NET_AMT").ToString();
                        string BD_TAXABLE_AMT = item.GetDataKeyValue("BD_TAXABLE_AMT").ToString();
                        string BD_COSTCNTR_CODE = item.GetDataKeyValue("BD_COSTCNTR_CODE").ToString();
                        string BD_COSTCNTR_TITLE = item.GetDataKeyValue("BD_COSTCNTR_TITLE").ToString();
                        string BD_NARR = item.GetDataKeyValue("BD_NARR").ToString();
                        string BD_PRODANALYSIS1 = item.GetDataKeyValue("BD_PRODANALYSIS1").ToString();
                        string PRODANALYSIS1_DESC = item.GetDataKeyValue("PRODANALYSIS1_DESC").ToString();
                        string BD_PARTY_CODE = item.GetDataKeyValue("BD_PARTY_CODE").ToString();
                        string BD_PARTY_TITLE = item.GetDataKeyValue("BD_PARTY_TITLE").ToString();
                        string BD_SALES_TAX_SETOFF = item.GetDataKeyValue("BD_SALES_TAX_SETOFF").ToString();
                        string BD_EXCLSIV_TXAMT_PYBL = item.GetDataKeyValue("BD_EXCLSIV_TXAMT_PYBL").ToString();
                        string BD_EXCLSIV_TXAMT_SETOFF = item.GetDataKeyValue("BD_EXCLSIV_TXAMT_SETOFF").ToString();
                        string BD_SALES_TAX_PYBLE = item.GetDataKeyValue("BD_SALES_TAX_PYBLE").ToString();
                        string REG_CODE = item.GetDataKeyValue("REG_CODE").ToString();
                        string BD_ADV_RATE = item.GetDataKeyValue("BD_ADV_RATE").ToString();
                        string BD_ADV_ACC = item.GetDataKeyValue("BD_ADV_ACC").ToString();
                        string BD_ADV_AMT = item.GetDataKeyValue("BD_ADV_AMT").ToString();
                        string BD_PRT_TYPE = item.GetDataKeyValue("BD_PRT_TYPE").ToString();
                        string BD_STAXAPPLY = item.GetDataKeyValue("BD_STAXAPPLY").ToString();
                        string BD_PRT_STSP_PERC = item.GetDataKeyValue("BD_PRT_STSP_PERC").ToString();
                        string BD_PRT_STAX_AMT = item.GetDataKeyValue("BD_PRT_STAX_AMT").ToString();
                        string BD_PRT_STSP_ACC = item.GetDataKeyValue("BD_PRT_STSP_ACC").ToString();
                        string BD_PRT_STSP_TITLE = item.GetDataKeyValue("BD_PRT_STSP_TITLE").ToString();
                        string BD_CO_CODE = item.GetDataKeyValue("BD_CO_CODE").ToString();
                        string BD_SITE_CODE = item.GetDataKeyValue("BD_SITE_CODE").ToString();
                        string BD_YEAR = item.GetDataKeyValue("BD_YEAR").ToString();
                        string BD_PERIOD = item.GetDataKeyValue("BD_PERIOD").ToString();
                        string BD_NO = item.GetDataKeyValue("BD_NO").ToString();
                        string BD_TRANSNO = item.GetDataKeyValue("BD_TRANSNO").ToString();
                        string MODE = item.GetDataKeyValue("MODE").ToString();

                        // Each value is written back under the same name it was read with, so the
                        // row mirrors the item's data keys exactly.
                        myRow = myTable.NewRow();
                        myRow["lblRowNumber"] = lblRowNumber;
                        myRow["BD_PRD_CODE"] = BD_PRD_CODE;
                        myRow["PROD_DESC"] = PROD_DESC;
                        myRow["BD_DEBIT_ACC"] = BD_DEBIT_ACC;
                        myRow["BD_DEBIT_TITLE"] = BD_DEBIT_TITLE;
                        myRow["BD_SUPP_INV"] = BD_SUPP_INV;
                        myRow["BD_SUPPINV_DT"] = BD_SUPPINV_DT;
                        myRow["BD_QTY_ORD"] = BD_QTY_ORD;
                        myRow["BD_QTY_RECVD"] = BD_QTY_RECVD;
                        myRow["BD_RATE"] = BD_RATE;
                        myRow["BD_GROSS_AMT"] = BD_GROSS_AMT;
                        myRow["BD_WHT_TYPE"] = BD_WHT_TYPE;
                        myRow["BD_WHTRATE"] = BD_WHTRATE;
                        myRow["BD_TAXEXMPTREASON"] = BD_TAXEXMPTREASON;
                        myRow["BD_DISC_TYPE"] = BD_DISC_TYPE;
                        myRow["BD_DISC_RATE"] = BD_DISC_RATE;
                        myRow["BD_DISC_AMT"] = BD_DISC_AMT;
                        myRow["BD_SALESTAX_TYPE"] = BD_SALESTAX_TYPE;
                        myRow["BD_SALESTAX_RATE"] = BD_SALESTAX_RATE;
                        myRow["BD_SALESTAX_AMT"] = BD_SALESTAX_AMT;
                        myRow["BD_STSP_TYPE"] = BD_STSP_TYPE;
                        myRow["BD_STSP_RATE"] = BD_STSP_RATE;
                        myRow["BD_STSP_AMT"] = BD_STSP_AMT;
                        myRow["BD_STSP_ACC"] = BD_STSP_ACC;
                        myRow["BD_STSP_TITLE"] = BD_STSP_TITLE;
                        myRow["BD_CED_RULE"] = BD_CED_RULE;
                        myRow["BD_CED_UNITRATE"] = BD_CED_UNITRATE;
                        myRow["BD_EXCSDUTY_RATE"] = BD_EXCSDUTY_RATE;
                        myRow["BD_EXCSDUTY_AMT"] = BD_EXCSDUTY_AMT;
                        myRow["BD_CUSTOMDUTY_RATE"] = BD_CUSTOMDUTY_RATE;
                        myRow["BD_PACKCHRG"] = BD_PACKCHRG;
                        myRow["BD_SRVCCHRG"] = BD_SRVCCHRG;
                        myRow["BD_FRGTCHRG"] = BD_FRGTCHRG;
                        myRow["BD_LOADCHRG"] = BD_LOADCHRG;
                        myRow["BD_FUR_AC"] = BD_FUR_AC;
                        myRow["BD_FURTAX_RATE"] = BD_FURTAX_RATE;
                        myRow["BD_FURTAX_AMT"] = BD_FURTAX_AMT;
                        myRow["BD_NET_AMT"] = BD_NET_AMT;
                        myRow["BD_TAXABLE_AMT"] = BD_TAXABLE_AMT;
                        myRow["BD_COSTCNTR_CODE"] = BD_COSTCNTR_CODE;
                        myRow["BD_COSTCNTR_TITLE"] = BD_COSTCNTR_TITLE;
                        myRow["BD_NARR"] = BD_NARR;
                        myRow["BD_PRODANALYSIS1"] = BD_PRODANALYSIS1;
                        myRow["PRODANALYSIS1_DESC"] = PRODANALYSIS1_DESC;
                        myRow["BD_PARTY_CODE"] = BD_PARTY_CODE;
                        myRow["BD_PARTY_TITLE"] = BD_PARTY_TITLE;
                        myRow["BD_SALES_TAX_SETOFF"] = BD_SALES_TAX_SETOFF;
                        myRow["BD_EXCLSIV_TXAMT_PYBL"] = BD_EXCLSIV_TXAMT_PYBL;
                        myRow["BD_EXCLSIV_TXAMT_SETOFF"] = BD_EXCLSIV_TXAMT_SETOFF;
                        myRow["BD_SALES_TAX_PYBLE"] = BD_SALES_TAX_PYBLE;
                        myRow["REG_CODE"] = REG_CODE;
                        myRow["BD_ADV_RATE"] = BD_ADV_RATE;
                        myRow["BD_ADV_ACC"] = BD_ADV_ACC;
                        myRow["BD_ADV_AMT"] = BD_ADV_AMT;
                        myRow["BD_PRT_TYPE"] = BD_PRT_TYPE;
                        myRow["BD_STAXAPPLY"] = BD_STAXAPPLY;
                        myRow["BD_PRT_STSP_PERC"] = BD_PRT_STSP_PERC;
                        myRow["BD_PRT_STAX_AMT"] = BD_PRT_STAX_AMT;
                        myRow["BD_PRT_STSP_ACC"] = BD_PRT_STSP_ACC;
                        myRow["BD_PRT_STSP_TITLE"] = BD_PRT_STSP_TITLE;
                        myRow["BD_CO_CODE"] = BD_CO_CODE;
                        myRow["BD_SITE_CODE"] = BD_SITE_CODE;
                        myRow["BD_YEAR"] = BD_YEAR;
                        myRow["BD_PERIOD"] = BD_PERIOD;
                        myRow["BD_NO"] = BD_NO;
                        myRow["BD_TRANSNO"] = BD_TRANSNO;
                        myRow["MODE"] = MODE;
                        myTable.Rows.Add(myRow);
                        // The table is attached only on the first pass, because a DataTable can
                        // belong to one DataSet and adding it again would throw. With no selected
                        // items it is never attached, so the returned set has no tables.
                        if (myTable.DataSet == null) dsSelectedRow.Tables.Add(myTable);
                    }
                }

                if (index == 3)
                {
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in red in lblError rather than rethrown, so the
                // caller still gets whatever was built before the failure.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return dsSelectedRow;
        }
        /// <summary>
        /// Removes one row from the ViewState table of the grid chosen by index: 0 uses
        /// CurrentTable and gv_Cheque, and 3 uses ReferenceTable and gv_Vch. The row number comes
        /// only from the first row of dsSelectedRow's first table, so any further selected rows are
        /// ignored. For index 3 the caller's table must carry RowNumber and MODE columns.
        /// </summary>
        public void DeleteRow(DataSet dsSelectedRow, int index)
        {
            try
            {
                if (index == 0)
                {
                    // When the grid has no stored table, nothing is removed and nothing is
                    // rebound.
                    if (this.ViewState["CurrentTable"] != null)
                    {
                        DataTable myTable = (DataTable)this.ViewState["CurrentTable"];
                        DataRow myRow = null;
                        // Row numbers are 1-based, so a row number of 3 removes Rows[2]. An empty
                        // dsSelectedRow, with no tables, or a non-numeric value throws here and is
                        // reported by the catch.
                        int RowNumber = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["lblRowNumber"].ToString());
                        string Mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();

                        // With more than one row, the chosen row is removed; otherwise the whole
                        // stored table is dropped.
                        if (myTable.Rows.Count > 1)
                        {
                            myTable.Rows.Remove(myTable.Rows[RowNumber - 1]);
                            myRow = myTable.NewRow();
                            this.ViewState["CurrentTable"] = myTable;
                            // Binding first rebuilds the grid items, so Items[0] exists below
                            // whenever at least one row remains.
                            gv_Cheque.DataSource = myTable;
                            gv_Cheque.DataBind();

                            // The label of the first item only carries the text; the numbers that
                            // count are the ones written into the table, 1 to n in table order.
                            // For example, deleting row 2 of 3 leaves rows numbered 1 and 2.
                            // UpdateGridChequePC relies on these contiguous numbers when it
                            // filters on DataSetIndex plus one.
                            Label rowNumber = (Label)gv_Cheque.Items[0].FindControl("lblRowNumber");
                            for (int i = 0; i < myTable.Rows.Count; i++)
                            {
                                rowNumber.Text = Convert.ToString(i + 1);
                                myTable.Rows[i]["lblRowNumber"] = rowNumber.Text;
                            }
                            // The table is stored and bound a second time so that both ViewState
                            // and the grid show the new numbers.
                            this.ViewState["CurrentTable"] = myTable;
                            gv_Cheque.DataSource = myTable;
                            gv_Cheque.DataBind();
                        }
                        else
                        {
                            // Removing the only row sets the stored table to null rather than
                            // leaving an empty table, and the grid is rebound with an empty
                            // source.
                            this.ViewState["CurrentTable"] = null;
                            gv_Cheque.DataSource = string.Empty;
                            gv_Cheque.DataBind();
                        }
                    }
                }

                // Index 3 works on ReferenceTable, and the MODE value of the selected row decides
                // whether an external reference is also removed.
                if (index == 3)
                {
                    if (this.ViewState["ReferenceTable"] != null)
                    {
                        DataTable myTable = (DataTable)this.ViewState["ReferenceTable"];
                        DataRow myRow = null;
                        int RowNumber = Convert.ToInt32(dsSelectedRow.Tables[0].Rows[0]["RowNumber"].ToString());
                        string Mode = dsSelectedRow.Tables[0].Rows[0]["MODE"].ToString();

                        // Mode "0" removes the row from the grid table only, with the same
                        // renumbering and the same clearing of the last row as index 0.
                        if (Mode == "0")
                        {
                            if (myTable.Rows.Count > 1)
                            {
                                myTable.Rows.Remove(myTable.Rows[RowNumber - 1]);
                                myRow = myTable.NewRow();
                                this.ViewState["ReferenceTable"] = myTable;
                                gv_Vch.DataSource = myTable;
                                gv_Vch.DataBind();

                                Label rowNumber = (Label)gv_Vch.Items[0].FindControl("RowNumber");
                                for (int i = 0; i < myTable.Rows.Count; i++)
                                {
                                    rowNumber.Text = Convert.ToString(i + 1);
                                    myTable.Rows[i]["RowNumber"] = rowNumber.Text;
                                }
                                this.ViewState["ReferenceTable"] = myTable;
                                gv_Vch.DataSource = myTable;
                                gv_Vch.DataBind();
                            }
                            else
                            {
                                this.ViewState["ReferenceTable"] = null;
                                gv_Vch.DataSource = string.Empty;
                                gv_Vch.DataBind();
                            }
                        }
                        else if (Mode == "1")
                        {
                            // Mode "1" first reads the PopCheque table from ViewState. If it is
                            // missing, the cast yields null and Rows throws, so the catch reports
                            // the error and no grid row is removed.
                            DataTable tbl = (DataTable)this.ViewState["PopCheque"];

                            if (tbl.Rows.Count > 0)
                            {
                                // CompCode is read from CMP_RIGHTS and DeptCode from VM_VERIFIED.
                                // All values come from the first PopCheque row only.
                                string CompCode = tbl.Rows[0]["CMP_RIGHTS"].ToString();
                                string DeptCode = tbl.Rows[0]["VM_VERIFIED"].ToString();
                                string BankCode = tbl.Rows[0]["CHQ_GL_BANK_CODE"].ToString();

                                decimal ChequeNumber;
                                string VoucherType;
                                decimal Amount;

                                // Convert.ToDecimal throws on a DBNull cheque number, and the
                                // catch then stops the removal.
                                ChequeNumber = Convert.ToDecimal(tbl.Rows[0]["CHQ_NO"]);
                                VoucherType = tbl.Rows[0]["CHQ_VCHR_TYPE"].ToString();
                                Amount = Convert.ToDecimal(tbl.Rows[0]["CHQ_VHCR_PER"]);

                                // The call receives company, department, bank, voucher type and
                                // cheque number, in that order. Its returned count is not checked,
                                // so the grid row below is removed whatever it reports.
                                int results = vchr.DeleteReferenceForCancel(CompCode, DeptCode, BankCode, VoucherType, ChequeNumber);
                            }

                            // Unlike mode "0", there is no else branch, so a single remaining row
                            // stays in ReferenceTable and in gv_Vch.
                            if (myTable.Rows.Count > 1)
                            {
                                myTable.Rows.Remove(myTable.Rows[RowNumber - 1]);
                                myRow = myTable.NewRow();
                                this.ViewState["ReferenceTable"] = myTable;
                                gv_Vch.DataSource = myTable;
                                gv_Vch.DataBind();

                                // The renumbering is the same as above: RowNumber is rewritten to
                                // 1 to n before the final bind.
                                Label rowNumber = (Label)gv_Vch.Items[0].FindControl("RowNumber");
                                for (int i = 0; i < myTable.Rows.Count; i++)
                                {
                                    rowNumber.Text = Convert.ToString(i + 1);
                                    myTable.Rows[i]["RowNumber"] = rowNumber.Text;
                                }
                                this.ViewState["ReferenceTable"] = myTable;
                                gv_Vch.DataSource = myTable;
                                gv_Vch.DataBind();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from either grid branch end up here, logged and shown in red in lblError.
                // Any step already done, such as the DeleteReferenceForCancel call, is not rolled
                // back.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Text BoxChanged Events

        /// <summary>
        /// Handles a code change in a SubLedgerCheckList placed in a grid item. It stores the
        /// sender in sl1 and copies its Title into the txtPrtyTitle box of the same item. It then
        /// hands the code, the title and the item's DataSetIndex to UpdateGridChequeSL.
        /// </summary>
        private void SL_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The as-cast yields null for any other sender type, so reading Code throws and
                // the catch reports it.
                sl1 = sender as SubLedgerCheckList;
                string code = sl1.Code;
                string title = sl1.Title;
                // NamingContainer is the grid item that holds the control, so the title box found
                // here belongs to the row being edited.
                GridDataItem img = (GridDataItem)sl1.NamingContainer;
                TextBox titletxt = (TextBox)img.FindControl("txtPrtyTitle");
                titletxt.Text = title;
                // DataSetIndex is the zero-based position of the item's row in the bound source.
                int index = ((GridItem)sl1.BindingContainer).DataSetIndex;

                UpdateGridChequeSL(code, title, index);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Handles a code change in a ProductCheckList, using the same steps as the sub-ledger
        /// handler. It stores the sender in pc, fills txtProductTitle and passes the item's
        /// DataSetIndex to UpdateGridChequePC.
        /// </summary>
        private void PC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                pc = sender as ProductCheckList;
                string code = pc.Code;
                string title = pc.Title;
                GridDataItem img = (GridDataItem)pc.NamingContainer;
                TextBox titletxt = (TextBox)img.FindControl("txtProductTitle");
                titletxt.Text = title;
                int index = ((GridItem)pc.BindingContainer).DataSetIndex;

                // The last argument picks the columns UpdateGridChequePC writes; "txtProductTitle"
                // sets the product code and description.
                UpdateGridChequePC(code, title, index, "txtProductTitle");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Writes the product code and title into the CurrentTable row whose lblRowNumber equals
        /// rowindex + 1. It then stores the table back in ViewState, rebinds gv_Cheque and selects
        /// the edited item again. The method depends on lblRowNumber running 1 to n in table order,
        /// which DeleteRow's renumbering keeps.
        /// </summary>
        private void UpdateGridChequePC(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                // Converts the zero-based index to the 1-based row number. For example, the third
                // item has DataSetIndex 2, so the filter becomes lblRowNumber=3.
                int rowIndex = rowindex + 1;
                // With no stored table, or no row matching the filter, nothing changes and the
                // grid is not rebound.
                if (dtCurrentTable != null)
                {
                    foreach (DataRow dr in dtCurrentTable.Select("lblRowNumber=" + rowIndex))
                    {
                        // Any other textbx value leaves the row's values as they were, but the
                        // state change and the rebind below still run.
                        if (textbx == "txtProductTitle")
                        {
                            dr["BD_PRD_CODE"] = code;
                            dr["PROD_DESC"] = title;
                        }

                        // AcceptChanges first sets every row in the table to Unchanged. That makes
                        // the SetModified call legal, because SetModified only works on an
                        // Unchanged row. Afterwards only the edited row carries the Modified
                        // state.
                        dtCurrentTable.AcceptChanges();
                        dr.SetModified();

                        this.ViewState["CurrentTable"] = dtCurrentTable;
                        gv_Cheque.DataSource = dtCurrentTable;
                        gv_Cheque.DataBind();
                        // Selects the edited item again after the rebind, using the zero-based
                        // index. An index past the bound items throws after the table has already
                        // been saved.
                        gv_Cheque.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// Handles a code change in an Anayalist5CheckList, using the same steps as the other
        /// handlers. It stores the sender in ucp5, fills txtAna5Title and calls UpdateGridChequeAN
        /// with "5" as its last argument.
        /// </summary>
        private void ANACR5_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ucp5 = sender as Anayalist5CheckList;
                string code = ucp5.Code;
                string title = ucp5.Title;
                // The title box is looked up in the grid item that holds the control, as in the
                // sub-ledger and product handlers.
                GridDataItem img = (GridDataItem)ucp5.NamingContainer;
                TextBox titletxt = (TextBox)img.FindControl("txtAna5Title");
                titletxt.Text = title;
                int index = ((GridItem)ucp5.BindingContainer).DataSetIndex;

                UpdateGridChequeAN(code, title, index, "5");
            }
            catch (Exception ex)
            {
                // Failures, including a sender of another type, are logged and shown in red in
                // lblError, and the grid is left as it was.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
