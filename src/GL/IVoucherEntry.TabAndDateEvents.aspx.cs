/*
 * Two event handlers of the voucher entry page keep the detail grid glVchDetail and the
 * GL_VCHRDETAIL table in the shared dataset _dsData in step across postbacks. On a tab click, text
 * typed into the grid's cells is copied back into the table's rows and the grid is rebound. On a
 * date change with ViewState["baseRate"] equal to 2, the date-wise exchange rates for the chosen
 * date replace the GL_CURRDATEWISE table, which is padded with zero-rate rows until it matches
 * GL_CURRRATE in row count. Both handlers reset grid_row_count to 0 before calling DataBind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Script;
using System.Web.Services;
using System.Web.Caching;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml.Serialization;

using System.Web.UI.WebControls.Expressions;


using Telerik.Web.UI;

using iSHERP.ASP.App.Code;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core.SA;
using SASetups;
using WebConversions;
using OLMAConvertLib;
using OLMAConvertLib.OLMAReports;
using OLMAConvertLib.OLMALoanApplication;
using OLMAConvertLib.OLMALoanFile;
using OLMAConvertLib.OLMAPrinting;
using System.Transactions; 
using System.Net.Mail;


namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {

        #region TABSTRIP EVENTS 

        /// <summary>
        /// Stores the clicked tab's text and index in ViewState under "clickTab" and "count" so
        /// later postbacks can read them, then calls setgridclo before the grid values are read
        /// back.
        /// </summary>
        protected void RadTabStrip2_TabClick(object sender, RadTabStripEventArgs e)
        {
            string clickTab = "";
            clickTab = e.Tab.Text;
            int clickIndex = e.Tab.Index;

            ViewState["clickTab"] = clickTab;
            ViewState["count"] = clickIndex;


            setgridclo();



            // Grid row i is matched to view row i by position only, so the loop depends on the
            // grid and the unfiltered view listing rows in the same order, with the view holding
            // at least as many rows as the grid.
            for (int i = 0; i < glVchDetail.Rows.Count; i++)
            {

                // Clearing the filter on each pass makes DefaultView cover every row of the table,
                // so index i follows the table's own order rather than a filtered subset.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

                // When the table is empty, no row is copied, whatever the grid shows.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["acc_title"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["acc_title"].ToString();
                    // Blank or whitespace-only text is stored as an empty string, and any other
                    // text is stored as typed. The input is always taken as the second child
                    // control of a fixed cell index, so moving a template column or changing its
                    // markup changes which field is read.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["ccentredesc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[5].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DESC"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[23].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[23].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CURR_CODE"] = Convert.ToString(((DropDownList)glVchDetail.Rows[i].Cells[24].Controls[1]).SelectedValue);



                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CUSTSUPP_TYPE"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text.ToString() : "");

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis1_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[26].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis2_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[28].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis3_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[30].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[30].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis4_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[32].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[32].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["analysis5_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[34].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[34].Controls[1]).Text.ToString() : "");


                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[35].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[35].Controls[1]).Text.ToString() : "");

                    // Unlike the text fields, a blank quantity falls back to "0", so the column
                    // gets zero rather than an empty string.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_QUANTITY"] = (!string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[38].Controls[1]).Text) ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[38].Controls[1]).Text.ToString() : "0");

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CUSTSUPP_CODE"] = (!string.IsNullOrWhiteSpace(((RadNumericTextBox)glVchDetail.Rows[i].Cells[39].Controls[1]).Text) ? ((RadNumericTextBox)glVchDetail.Rows[i].Cells[39].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["vd_custsupp_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[40].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[40].Controls[1]).Text.ToString() : "");
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[i]["party_desc"] = (!string.IsNullOrWhiteSpace(((RadTextBox)glVchDetail.Rows[i].Cells[37].Controls[1]).Text) ? ((RadTextBox)glVchDetail.Rows[i].Cells[37].Controls[1]).Text.ToString() : "");



                }

                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            }

            // Rebinding from the updated table redraws the grid from the values just read back;
            // grid_row_count is reset first.
            glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
            grid_row_count = 0;
            glVchDetail.DataBind();
        }

        #endregion
        protected void rdpAddDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            string day11 = rdpAddDate.SelectedDate.ToString();
            IDBVoucherEntry objVoucherEntry = new VoucherEntry();
            IEnvelope objEnv = new Envelope();

            // Restores the dataset from ViewState["CurrentFormDataStore"]. The code below reads
            // GL_CURRRATE and GL_VCHRDETAIL from it, so the dataset must contain both tables.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            try
            {
                // Rates are reloaded only for base rate mode 2 and a chosen date; otherwise the
                // grid is simply rebound.
                if (Convert.ToInt32(ViewState["baseRate"]) == 2 && rdpAddDate.SelectedDate.HasValue)
                {
                    objEnv = objVoucherEntry.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year); _dscurrperiodWise = (DataSet)objEnv.GetMaster();

                    // Removing the old table first avoids a duplicate table name on Add. Copy
                    // gives a table that belongs to no DataSet, which Tables.Add requires.
                    if (_dsData.Tables.Contains("GL_CURRDATEWISE")) { _dsData.Tables.Remove("GL_CURRDATEWISE"); }
                    _dsData.Tables.Add(_dscurrperiodWise.Tables["GL_CURRDATEWISE"].Copy());

                    // Pads the date-wise table up to the size of the rate table. Example: 2
                    // date-wise rows and 5 rate rows make strt 3, so rows with codes "0003",
                    // "0004" and "0005" are added with all rates set to 0. If the date-wise table
                    // already has more rows, the loop adds nothing.
                    if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                    {
                        int strt = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                        int end = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                        int last = 0;
                        last = end - strt; strt = strt + 1;
                        DataRow CurrRow;
                        for (int i = strt; i <= end; i++)
                        {
                            CurrRow = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                            CurrRow[0] = UXUtilities.Curr_Year;
                            CurrRow[1] = rdpAddDate.SelectedDate.Value;
                            CurrRow[2] = "000" + i;
                            CurrRow[3] = 0.0;
                            CurrRow[4] = 0.0;
                            CurrRow[5] = 0.0;
                            CurrRow[6] = 0.0;
                            CurrRow[7] = 0.0;
                            CurrRow[8] = UXUtilities.CompanyCode;
                            CurrRow[9] = UXUtilities.SiteCode;
                            _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(CurrRow);
                        }

                        // Each of rows 0 to 4 gets a reporting rate of 1 in the column matching
                        // its position, so row 0 sets CD_EXCH_RATEREP1 and row 4 sets
                        // CD_EXCH_RATEREP5; rows past 4 are left unchanged. This runs only when
                        // the row counts differed.
                        for (int i = 0; i < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; i++)
                        {
                            if (i == 0) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP1"] = 1;
                            if (i == 1) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP2"] = 1;
                            if (i == 2) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP3"] = 1;
                            if (i == 3) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP4"] = 1;
                            if (i == 4) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP5"] = 1;
                        }
                        // AcceptChanges marks the padded and edited rows as unchanged, so anything
                        // that reads row state does not treat them as added or modified.
                        _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                    }
                    _dscurrperiodWise = null;
                }

            }
            finally
            {
                // The finally block clears the references even when the rate lookup throws. The
                // exception still propagates, and the rebind below is then skipped.
                objVoucherEntry = null;
                objEnv = null;
            }

            // The filter is cleared before rebinding so the grid shows every detail row, including
            // on the path where no rates were loaded.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
            grid_row_count = 0;
            glVchDetail.DataBind();
        }

    }



}
