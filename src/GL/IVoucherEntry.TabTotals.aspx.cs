/*
 * Sets up the voucher-detail grid, the attachment panel and the debit/credit footer boxes for
 * whichever tab is stored in ViewState["clickTab"]. setgridclo first matches the tab text against
 * CR_TITLE in the GL_CURRRATE table to get a title (strTitle) and a slot number (iCode) from 1 to
 * 5. It then sums the debit and credit columns of GL_VCHRDETAIL and runs two matching if/else
 * chains: one sets which columns show, the other fills the footer with the totals for the chosen
 * slot. State is shared through view-state keys (clickTab, count, CurrentFormDataStore,
 * ShowLastVoucherNumber) and the page fields _dsData, strTitle, iCode and _isvoucherno. strTitle
 * and iCode must be resolved before both chains run, because every slot branch compares against
 * them.
 */
using iSherp_Core;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IVoucherEntry : Page
    {
        #region custom methods
        /// <summary>
        /// Rebuilds column visibility and footer totals from the cached DataSet, so it can run on
        /// any postback that changes the tab or the detail rows. The grid must already be bound,
        /// because the code indexes glVchDetail.HeaderRow directly and a GridView with no header
        /// row has a null HeaderRow.
        /// </summary>
        void setgridclo()
        {
            // The clickTab and count defaults are boxed integers, so ToString gives "0" for both.
            // That value matches no named branch below unless a rate row has a CR_TITLE of "0".
            if (ViewState["clickTab"] == null)
            {
                ViewState["clickTab"] = 0;
            }
            // count is read only when the tab text has no matching rate row. It then supplies
            // iCode for that tab.
            if (ViewState["count"] == null)
            {
                ViewState["count"] = 0;
            }
            // Twelve running totals: one debit/credit pair for the base amount columns and one
            // pair for each of the five REPCURR slots. They stay zero when the detail table has no
            // rows, so the footer then shows 0, 0 and a difference of 0.
            Decimal gldrparam1Amttotal = 0;
            Decimal glcrparam1Amttotal = 0;
            Decimal gldrparam1totalcurr1 = 0;
            Decimal glcrparam1totalcurr1 = 0;
            Decimal gldrparam1totalcurr2 = 0;
            Decimal glcrparam1totalcurr2 = 0;
            Decimal gldrparam1totalcurr3 = 0;
            Decimal glcrparam1totalcurr3 = 0;
            Decimal gldrparam1totalcurr4 = 0;
            Decimal glcrparam1totalcurr4 = 0;
            Decimal gldrparam1totalcurr5 = 0;
            Decimal glcrparam1totalcurr5 = 0;
            // The whole voucher is worked on from the DataSet kept in view state, so the
            // GL_CURRRATE and GL_VCHRDETAIL tables must both be present in it. _dsData is pointed
            // at that object before any filtering.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            // The filter is cleared first and then replaced, so no filter left from an earlier
            // call can narrow the lookup.
            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
            // Single quotes in the tab text are doubled, as DataView filter syntax requires inside
            // a quoted literal. A title such as O'Brien becomes CR_TITLE = 'O''Brien'.
            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "CR_TITLE = '" + ViewState["clickTab"].ToString().Replace("'", "''") + "'";
            // When more than one rate row shares the title, only the first row in the view's order
            // decides strTitle and iCode.
            if (_dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0)
            {
                strTitle = _dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_TITLE"].ToString();
                // CR_REP_CURRNO picks the slot. For example, a row with CR_REP_CURRNO 3 gives
                // iCode 3, which later shows columns 8, 17 and 18 and reads the
                // VD_DR_REPCURR3/VD_CR_REPCURR3 sums. A null value here cannot be converted to an
                // integer.
                iCode = Convert.ToInt32(_dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_REP_CURRNO"]);
            }
            else if (ViewState["clickTab"].ToString() != "Items")
            {
                // With no matching rate row and a tab other than Items, the tab text becomes
                // strTitle, so the comparison clickTab == strTitle below is always true. For
                // "Attachment" this does not matter, because the Attachment test comes before the
                // slot tests.
                strTitle = ViewState["clickTab"].ToString();
                // The fallback slot comes from view state. With the default count of 0, no slot
                // branch (1 to 5) matches, and the grid and footer keep the state they had before
                // this call. On the Items tab neither field is set, so strTitle and iCode keep
                // whatever values they held earlier.
                iCode = Convert.ToInt32(ViewState["count"].ToString());
            }
            // The rate view is left unfiltered for setMasterValues and any later reader of
            // GL_CURRRATE.
            _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
            // Called after strTitle and iCode are set and before the totals are summed. Code that
            // depends on those fields inside setMasterValues relies on this order.
            setMasterValues();

            // DataTable.Compute on an empty table would give DBNull, not zero. Checking the row
            // count keeps the totals at their zero start values in that case.
            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
            {
                // Each Compute call sums one column over every row of the detail table, because
                // the filter argument is empty. The base amount pair feeds only the Items footer.
                gldrparam1Amttotal = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_AMT)", string.Empty));
                glcrparam1Amttotal = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_AMT)", string.Empty));
                // The five REPCURR pairs follow one naming pattern, VD_DR_REPCURRn and
                // VD_CR_REPCURRn. The pair whose n equals iCode supplies the footer on that slot's
                // tab.
                gldrparam1totalcurr1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR1)", string.Empty));
                glcrparam1totalcurr1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR1)", string.Empty));
                gldrparam1totalcurr2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR2)", string.Empty));
                glcrparam1totalcurr2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR2)", string.Empty));
                gldrparam1totalcurr3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR3)", string.Empty));
                glcrparam1totalcurr3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR3)", string.Empty));
                gldrparam1totalcurr4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR4)", string.Empty));
                glcrparam1totalcurr4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR4)", string.Empty));
                gldrparam1totalcurr5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR5)", string.Empty));
                glcrparam1totalcurr5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR5)", string.Empty));
                // This clears the rate view's filter again, leaving GL_CURRRATE unfiltered whether
                // or not detail rows exist. The detail table itself is never filtered here.
                _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
            }
            // The visibility chain is an if/else-if series with Items first, then Attachment, then
            // slots 1 to 5. Only the first matching branch runs. A tab that matches none of them
            // changes no visibility.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                footer.Visible = true;
                // The optional columns are governed by parameter flags, and they are set only on
                // the Items tab. On slot tabs these columns are not touched here. A flag equal to
                // 1 shows the column; any other value hides it.
                if (Convert.ToInt32(Parameters.PAR_QUANTITY) == 1)
                {
                    // Both the live header cell and the column definition are switched. The header
                    // row already built for this request follows the change, and the column
                    // setting applies when rows are rendered.
                    glVchDetail.HeaderRow.Cells[37].Visible = true;
                    glVchDetail.Columns[37].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[37].Visible = false;
                    glVchDetail.Columns[37].Visible = false;
                }
                // Each analysis flag controls a pair of adjacent columns: flag 1 controls 25/26,
                // flag 2 controls 27/28, and so on up to flag 5, which controls 33/34. The index
                // is 23 + 2n for the first column and 24 + 2n for the second.
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) == 1)
                {
                    glVchDetail.HeaderRow.Cells[25].Visible = true;
                    glVchDetail.Columns[25].Visible = true;
                    glVchDetail.HeaderRow.Cells[26].Visible = true;
                    glVchDetail.Columns[26].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[25].Visible = false;
                    glVchDetail.Columns[25].Visible = false;
                    glVchDetail.HeaderRow.Cells[26].Visible = false;
                    glVchDetail.Columns[26].Visible = false;
                }
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) == 1)
                {
                    glVchDetail.HeaderRow.Cells[27].Visible = true;
                    glVchDetail.Columns[27].Visible = true;
                    glVchDetail.HeaderRow.Cells[28].Visible = true;
                    glVchDetail.Columns[28].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[27].Visible = false;
                    glVchDetail.Columns[27].Visible = false;
                    glVchDetail.HeaderRow.Cells[28].Visible = false;
                    glVchDetail.Columns[28].Visible = false;
                }
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) == 1)
                {
                    glVchDetail.HeaderRow.Cells[29].Visible = true;
                    glVchDetail.Columns[29].Visible = true;
                    glVchDetail.HeaderRow.Cells[30].Visible = true;
                    glVchDetail.Columns[30].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[29].Visible = false;
                    glVchDetail.Columns[29].Visible = false;
                    glVchDetail.HeaderRow.Cells[30].Visible = false;
                    glVchDetail.Columns[30].Visible = false;
                }
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) == 1)
                {
                    glVchDetail.HeaderRow.Cells[31].Visible = true;
                    glVchDetail.Columns[31].Visible = true;
                    glVchDetail.HeaderRow.Cells[32].Visible = true;
                    glVchDetail.Columns[32].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[31].Visible = false;
                    glVchDetail.Columns[31].Visible = false;
                    glVchDetail.HeaderRow.Cells[32].Visible = false;
                    glVchDetail.Columns[32].Visible = false;
                }
                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) == 1)
                {
                    glVchDetail.HeaderRow.Cells[33].Visible = true;
                    glVchDetail.Columns[33].Visible = true;
                    glVchDetail.HeaderRow.Cells[34].Visible = true;
                    glVchDetail.Columns[34].Visible = true;
                }
                else
                {
                    glVchDetail.HeaderRow.Cells[33].Visible = false;
                    glVchDetail.Columns[33].Visible = false;
                    glVchDetail.HeaderRow.Cells[34].Visible = false;
                    glVchDetail.Columns[34].Visible = false;
                }
                // Columns 6 through 22 form the block that changes per tab. The Items tab hides
                // all of it except the pair 11/12.
                glVchDetail.HeaderRow.Cells[6].Visible = false;
                glVchDetail.Columns[6].Visible = false;
                glVchDetail.HeaderRow.Cells[7].Visible = false;
                glVchDetail.Columns[7].Visible = false;
                glVchDetail.HeaderRow.Cells[8].Visible = false;
                glVchDetail.Columns[8].Visible = false;
                glVchDetail.HeaderRow.Cells[9].Visible = false;
                glVchDetail.Columns[9].Visible = false;
                glVchDetail.HeaderRow.Cells[10].Visible = false;
                glVchDetail.Columns[10].Visible = false;
                // Columns 11 and 12 are the pair kept visible for Items. Each slot n instead shows
                // columns 11 + 2n and 12 + 2n.
                glVchDetail.HeaderRow.Cells[11].Visible = true;
                glVchDetail.Columns[11].Visible = true;
                glVchDetail.HeaderRow.Cells[12].Visible = true;
                glVchDetail.Columns[12].Visible = true;
                glVchDetail.HeaderRow.Cells[13].Visible = false;
                glVchDetail.Columns[13].Visible = false;
                glVchDetail.HeaderRow.Cells[14].Visible = false;
                glVchDetail.Columns[14].Visible = false;
                glVchDetail.HeaderRow.Cells[15].Visible = false;
                glVchDetail.Columns[15].Visible = false;
                glVchDetail.HeaderRow.Cells[16].Visible = false;
                glVchDetail.Columns[16].Visible = false;
                glVchDetail.HeaderRow.Cells[17].Visible = false;
                glVchDetail.Columns[17].Visible = false;
                glVchDetail.HeaderRow.Cells[18].Visible = false;
                glVchDetail.Columns[18].Visible = false;
                glVchDetail.HeaderRow.Cells[19].Visible = false;
                glVchDetail.Columns[19].Visible = false;
                glVchDetail.HeaderRow.Cells[20].Visible = false;
                glVchDetail.Columns[20].Visible = false;
                glVchDetail.HeaderRow.Cells[21].Visible = false;
                glVchDetail.Columns[21].Visible = false;
                glVchDetail.HeaderRow.Cells[22].Visible = false;
                glVchDetail.Columns[22].Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == "Attachment")
            {
                // The Attachment tab swaps the grid and footer for the attachment panel. Column
                // settings stay as they were, so returning to a grid tab resets them through its
                // own branch.
                attachmnet_pnl.Visible = true;
                glVchDetail.Visible = false;
                footer.Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                // Slot 1: the grid and footer are shown and the attachment panel hidden. Of the
                // columns from 6 to 22, only 6, 13 and 14 are shown.
                footer.Visible = true;
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                // Each slot branch shows exactly one of columns 6 to 10 (column 5 + n) and one
                // pair from 13 to 22. Every other column in the 6–22 block is hidden so that no
                // earlier tab's columns remain.
                glVchDetail.HeaderRow.Cells[6].Visible = true;
                glVchDetail.Columns[6].Visible = true;
                glVchDetail.HeaderRow.Cells[7].Visible = false;
                glVchDetail.Columns[7].Visible = false;
                glVchDetail.HeaderRow.Cells[8].Visible = false;
                glVchDetail.Columns[8].Visible = false;
                glVchDetail.HeaderRow.Cells[9].Visible = false;
                glVchDetail.Columns[9].Visible = false;
                glVchDetail.HeaderRow.Cells[10].Visible = false;
                glVchDetail.Columns[10].Visible = false;
                glVchDetail.HeaderRow.Cells[11].Visible = false;
                glVchDetail.Columns[11].Visible = false;
                glVchDetail.HeaderRow.Cells[12].Visible = false;
                glVchDetail.Columns[12].Visible = false;
                // For slot 1 the pair is 13/14, which is 11 + 2×1 and 12 + 2×1.
                glVchDetail.HeaderRow.Cells[13].Visible = true;
                glVchDetail.Columns[13].Visible = true;
                glVchDetail.HeaderRow.Cells[14].Visible = true;
                glVchDetail.Columns[14].Visible = true;
                glVchDetail.HeaderRow.Cells[15].Visible = false;
                glVchDetail.Columns[15].Visible = false;
                glVchDetail.HeaderRow.Cells[16].Visible = false;
                glVchDetail.Columns[16].Visible = false;
                glVchDetail.HeaderRow.Cells[17].Visible = false;
                glVchDetail.Columns[17].Visible = false;
                glVchDetail.HeaderRow.Cells[18].Visible = false;
                glVchDetail.Columns[18].Visible = false;
                glVchDetail.HeaderRow.Cells[19].Visible = false;
                glVchDetail.Columns[19].Visible = false;
                glVchDetail.HeaderRow.Cells[20].Visible = false;
                glVchDetail.Columns[20].Visible = false;
                glVchDetail.HeaderRow.Cells[21].Visible = false;
                glVchDetail.Columns[21].Visible = false;
                glVchDetail.HeaderRow.Cells[22].Visible = false;
                glVchDetail.Columns[22].Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                // Slot 2 follows the same layout: column 7 and the pair 15/16.
                footer.Visible = true;
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                glVchDetail.HeaderRow.Cells[6].Visible = false;
                glVchDetail.Columns[6].Visible = false;
                glVchDetail.HeaderRow.Cells[7].Visible = true;
                glVchDetail.Columns[7].Visible = true;
                glVchDetail.HeaderRow.Cells[8].Visible = false;
                glVchDetail.Columns[8].Visible = false;
                glVchDetail.HeaderRow.Cells[9].Visible = false;
                glVchDetail.Columns[9].Visible = false;
                glVchDetail.HeaderRow.Cells[10].Visible = false;
                glVchDetail.Columns[10].Visible = false;
                glVchDetail.HeaderRow.Cells[11].Visible = false;
                glVchDetail.Columns[11].Visible = false;
                glVchDetail.HeaderRow.Cells[12].Visible = false;
                glVchDetail.Columns[12].Visible = false;
                glVchDetail.HeaderRow.Cells[13].Visible = false;
                glVchDetail.Columns[13].Visible = false;
                glVchDetail.HeaderRow.Cells[14].Visible = false;
                glVchDetail.Columns[14].Visible = false;
                // 15/16 is the pair for n = 2, which is 11 + 4 and 12 + 4.
                glVchDetail.HeaderRow.Cells[15].Visible = true;
                glVchDetail.Columns[15].Visible = true;
                glVchDetail.HeaderRow.Cells[16].Visible = true;
                glVchDetail.Columns[16].Visible = true;
                glVchDetail.HeaderRow.Cells[17].Visible = false;
                glVchDetail.Columns[17].Visible = false;
                glVchDetail.HeaderRow.Cells[18].Visible = false;
                glVchDetail.Columns[18].Visible = false;
                glVchDetail.HeaderRow.Cells[19].Visible = false;
                glVchDetail.Columns[19].Visible = false;
                glVchDetail.HeaderRow.Cells[20].Visible = false;
                glVchDetail.Columns[20].Visible = false;
                glVchDetail.HeaderRow.Cells[21].Visible = false;
                glVchDetail.Columns[21].Visible = false;
                glVchDetail.HeaderRow.Cells[22].Visible = false;
                glVchDetail.Columns[22].Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                // Slot 3: column 8 and the pair 17/18.
                footer.Visible = true;
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                glVchDetail.HeaderRow.Cells[6].Visible = false;
                glVchDetail.Columns[6].Visible = false;
                glVchDetail.HeaderRow.Cells[7].Visible = false;
                glVchDetail.Columns[7].Visible = false;
                glVchDetail.HeaderRow.Cells[8].Visible = true;
                glVchDetail.Columns[8].Visible = true;
                glVchDetail.HeaderRow.Cells[9].Visible = false;
                glVchDetail.Columns[9].Visible = false;
                glVchDetail.HeaderRow.Cells[10].Visible = false;
                glVchDetail.Columns[10].Visible = false;
                glVchDetail.HeaderRow.Cells[11].Visible = false;
                glVchDetail.Columns[11].Visible = false;
                glVchDetail.HeaderRow.Cells[12].Visible = false;
                glVchDetail.Columns[12].Visible = false;
                glVchDetail.HeaderRow.Cells[13].Visible = false;
                glVchDetail.Columns[13].Visible = false;
                glVchDetail.HeaderRow.Cells[14].Visible = false;
                glVchDetail.Columns[14].Visible = false;
                glVchDetail.HeaderRow.Cells[15].Visible = false;
                glVchDetail.Columns[15].Visible = false;
                glVchDetail.HeaderRow.Cells[16].Visible = false;
                glVchDetail.Columns[16].Visible = false;
                glVchDetail.HeaderRow.Cells[17].Visible = true;
                glVchDetail.Columns[17].Visible = true;
                glVchDetail.HeaderRow.Cells[18].Visible = true;
                glVchDetail.Columns[18].Visible = true;
                glVchDetail.HeaderRow.Cells[19].Visible = false;
                glVchDetail.Columns[19].Visible = false;
                glVchDetail.HeaderRow.Cells[20].Visible = false;
                glVchDetail.Columns[20].Visible = false;
                glVchDetail.HeaderRow.Cells[21].Visible = false;
                glVchDetail.Columns[21].Visible = false;
                glVchDetail.HeaderRow.Cells[22].Visible = false;
                glVchDetail.Columns[22].Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                // Slot 4: column 9 and the pair 19/20.
                footer.Visible = true;
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                glVchDetail.HeaderRow.Cells[6].Visible = false;
                glVchDetail.Columns[6].Visible = false;
                glVchDetail.HeaderRow.Cells[7].Visible = false;
                glVchDetail.Columns[7].Visible = false;
                glVchDetail.HeaderRow.Cells[8].Visible = false;
                glVchDetail.Columns[8].Visible = false;
                glVchDetail.HeaderRow.Cells[9].Visible = true;
                glVchDetail.Columns[9].Visible = true;
                glVchDetail.HeaderRow.Cells[10].Visible = false;
                glVchDetail.Columns[10].Visible = false;
                glVchDetail.HeaderRow.Cells[11].Visible = false;
                glVchDetail.Columns[11].Visible = false;
                glVchDetail.HeaderRow.Cells[12].Visible = false;
                glVchDetail.Columns[12].Visible = false;
                glVchDetail.HeaderRow.Cells[13].Visible = false;
                glVchDetail.Columns[13].Visible = false;
                glVchDetail.HeaderRow.Cells[14].Visible = false;
                glVchDetail.Columns[14].Visible = false;
                glVchDetail.HeaderRow.Cells[15].Visible = false;
                glVchDetail.Columns[15].Visible = false;
                glVchDetail.HeaderRow.Cells[16].Visible = false;
                glVchDetail.Columns[16].Visible = false;
                glVchDetail.HeaderRow.Cells[17].Visible = false;
                glVchDetail.Columns[17].Visible = false;
                glVchDetail.HeaderRow.Cells[18].Visible = false;
                glVchDetail.Columns[18].Visible = false;
                glVchDetail.HeaderRow.Cells[19].Visible = true;
                glVchDetail.Columns[19].Visible = true;
                glVchDetail.HeaderRow.Cells[20].Visible = true;
                glVchDetail.Columns[20].Visible = true;
                glVchDetail.HeaderRow.Cells[21].Visible = false;
                glVchDetail.Columns[21].Visible = false;
                glVchDetail.HeaderRow.Cells[22].Visible = false;
                glVchDetail.Columns[22].Visible = false;
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                // Slot 5: column 10 and the pair 21/22, the last columns in the block.
                footer.Visible = true;
                attachmnet_pnl.Visible = false;
                glVchDetail.Visible = true;
                glVchDetail.HeaderRow.Cells[6].Visible = false;
                glVchDetail.Columns[6].Visible = false;
                glVchDetail.HeaderRow.Cells[7].Visible = false;
                glVchDetail.Columns[7].Visible = false;
                glVchDetail.HeaderRow.Cells[8].Visible = false;
                glVchDetail.Columns[8].Visible = false;
                glVchDetail.HeaderRow.Cells[9].Visible = false;
                glVchDetail.Columns[9].Visible = false;
                glVchDetail.HeaderRow.Cells[10].Visible = true;
                glVchDetail.Columns[10].Visible = true;
                glVchDetail.HeaderRow.Cells[11].Visible = false;
                glVchDetail.Columns[11].Visible = false;
                glVchDetail.HeaderRow.Cells[12].Visible = false;
                glVchDetail.Columns[12].Visible = false;
                glVchDetail.HeaderRow.Cells[13].Visible = false;
                glVchDetail.Columns[13].Visible = false;
                glVchDetail.HeaderRow.Cells[14].Visible = false;
                glVchDetail.Columns[14].Visible = false;
                glVchDetail.HeaderRow.Cells[15].Visible = false;
                glVchDetail.Columns[15].Visible = false;
                glVchDetail.HeaderRow.Cells[16].Visible = false;
                glVchDetail.Columns[16].Visible = false;
                glVchDetail.HeaderRow.Cells[17].Visible = false;
                glVchDetail.Columns[17].Visible = false;
                glVchDetail.HeaderRow.Cells[18].Visible = false;
                glVchDetail.Columns[18].Visible = false;
                glVchDetail.HeaderRow.Cells[19].Visible = false;
                glVchDetail.Columns[19].Visible = false;
                glVchDetail.HeaderRow.Cells[20].Visible = false;
                glVchDetail.Columns[20].Visible = false;
                // Columns 21 and 22 are the highest indexes touched in the slot branches, so the
                // grid needs at least 23 columns here. The Items branch goes up to index 37.
                glVchDetail.HeaderRow.Cells[21].Visible = true;
                glVchDetail.Columns[21].Visible = true;
                glVchDetail.HeaderRow.Cells[22].Visible = true;
                glVchDetail.Columns[22].Visible = true;
            }
            // The footer chain uses the same branch order as the visibility chain, so the numbers
            // shown always belong to the columns just made visible. Attachment has no footer
            // branch, because its footer is hidden.
            if (ViewState["clickTab"].ToString() == "Items")
            {
                // Whichever side is larger, the difference comes out non-negative. With debit 150
                // and credit 100 the first branch gives 50; with debit 80 and credit 100 the
                // second gives 20; with equal totals the second branch gives 0.
                if (gldrparam1Amttotal > glcrparam1Amttotal)
                {
                    // The debit and credit boxes always get the debit and credit totals in that
                    // order. Only the subtraction swaps between the two branches.
                    txtQtyDr.Text = gldrparam1Amttotal.ToString();
                    txtQtyCr.Text = glcrparam1Amttotal.ToString();
                    // The difference is worked out from the text just written, parsed back with
                    // Convert.ToDecimal. It uses the same culture as the ToString calls, so it
                    // matches the displayed values exactly.
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    // This branch also covers equal totals, so a balanced voucher shows a
                    // difference of 0.
                    txtQtyDr.Text = gldrparam1Amttotal.ToString();
                    txtQtyCr.Text = glcrparam1Amttotal.ToString();
                    // The credit total minus the debit total, which is at least zero because debit
                    // is not greater here.
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 1)
            {
                // Slot tabs use the sums from their own REPCURR column pair, not the base amounts.
                // Slot 1 reads the VD_DR_REPCURR1 and VD_CR_REPCURR1 totals, with the same
                // larger-minus-smaller rule as the Items footer.
                if (gldrparam1totalcurr1 > glcrparam1totalcurr1)
                {
                    txtQtyDr.Text = gldrparam1totalcurr1.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr1.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    txtQtyDr.Text = gldrparam1totalcurr1.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr1.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 2)
            {
                if (gldrparam1totalcurr2 > glcrparam1totalcurr2)
                {
                    txtQtyDr.Text = gldrparam1totalcurr2.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr2.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    txtQtyDr.Text = gldrparam1totalcurr2.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr2.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 3)
            {
                if (gldrparam1totalcurr3 > glcrparam1totalcurr3)
                {
                    txtQtyDr.Text = gldrparam1totalcurr3.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr3.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    txtQtyDr.Text = gldrparam1totalcurr3.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr3.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 4)
            {
                if (gldrparam1totalcurr4 > glcrparam1totalcurr4)
                {
                    txtQtyDr.Text = gldrparam1totalcurr4.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr4.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    txtQtyDr.Text = gldrparam1totalcurr4.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr4.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            else if (ViewState["clickTab"].ToString() == strTitle && iCode == 5)
            {
                // Slot 5 is the last branch. A tab whose iCode falls outside 1 to 5 leaves the
                // footer boxes holding their earlier text.
                if (gldrparam1totalcurr5 > glcrparam1totalcurr5)
                {
                    txtQtyDr.Text = gldrparam1totalcurr5.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr5.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyDr.Text) - Convert.ToDecimal(txtQtyCr.Text)).ToString();
                }
                else
                {
                    txtQtyDr.Text = gldrparam1totalcurr5.ToString();
                    txtQtyCr.Text = glcrparam1totalcurr5.ToString();
                    txtQtyDiff.Text = (Convert.ToDecimal(txtQtyCr.Text) - Convert.ToDecimal(txtQtyDr.Text)).ToString();
                }
            }
            // When the _isvoucherno flag is set, ShowLastVoucherNumber must already be in view
            // state, because calling ToString on a missing entry throws a NullReferenceException.
            if (_isvoucherno)
            {
                // The last voucher number is refreshed on every call, whichever tab is active,
                // including Attachment.
                txtLastVchrNo.Text = ViewState["ShowLastVoucherNumber"].ToString();
            }
        }
        #endregion
    }
}
