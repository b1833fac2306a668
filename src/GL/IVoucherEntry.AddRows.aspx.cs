/*
 * Adds voucher detail lines for the voucher entry page and keeps the voucher header in step with
 * its form controls. Every method works on the DataSet held in ViewState under
 * "CurrentFormDataStore": it reads that DataSet and changes GL_VCHRDETAIL or GL_VCHRMASTER. The
 * two row-adding methods then store the DataSet back and rebind glVchDetail. The AddRow button
 * leads to addEmptyRow, which fills a blank line from the voucher's first line, the voucher type's
 * defaults and the currency rate tables, while copy_row_fun duplicates a chosen line and refreshes
 * the debit and credit totals.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Extensions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using iSherp_Core;
using iSherp_GL;
using Telerik.Web.UI;
using System.Linq;
using GLDataLayer;


namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Builds one blank GL_VCHRDETAIL line, fills it with defaults, appends it and rebinds the
        /// grid. It expects "CurrentFormDataStore" to hold a DataSet with GL_VCHRDETAIL,
        /// GL_CURRRATE, GL_CURRPERIODWISE and GL_CURRDATEWISE tables, and the voucher-type lookup
        /// to return a GL_VCHRTYPE table.
        /// </summary>
        void addEmptyRow()
        {
            // The DataSet is changed in place here and written back to ViewState near the end, so
            // the new line survives the postback.
            _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
            DataRow dr = _dsData.Tables["GL_VCHRDETAIL"].NewRow();
            dr["VD_CO_Code"] = UXUtilities.CompanyCode.ToString();
            dr["VD_VCHR_TYPE"] = this.Txt_VouchType.Text.ToString();
            dr["VD_YEAR"] = UXUtilities.Curr_Year.ToString();
            dr["VD_VCHR_PER"] = UXUtilities.Curr_Per.ToString();
            dr["VD_VCHR_NO"] = 0;
            dr["VD_QUANTITY"] = 0;

            // The type defaults come from the "VchrType" query string value, while the line's own
            // VD_VCHR_TYPE above comes from Txt_VouchType.
            DataSet dsWarning = (DataSet)_bls.GetAllVoucherTypeById((Request.QueryString["VchrType"])).GetMaster();

            // The type's default narration fills txtNarration only when the type row has one and
            // the box is still empty, so text the user typed is kept.
            if (dsWarning.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_DFLT_NARRATION"].ToString())) 
            {
                if (string.IsNullOrEmpty(txtNarration.Text))
                {
                    this.txtNarration.Text = dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_DFLT_NARRATION"].ToString();
                } 
            }
            
            
            // The description comes from row 0 of DefaultView, which follows any sort or filter on
            // that view. The currency below uses Rows[0] instead, which is in insertion order.
            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
            {
                dr["VD_DESC"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DESC"].ToString();
            }

            // Currency is chosen in this order: first existing line, then the voucher type's
            // VT_CURR_CODE, then the base currency parameter. For example, an empty voucher whose
            // type has no currency gets PAR_BASE_CURR_CODE.
            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
            {
                dr["VD_CURR_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].Rows[0]["VD_CURR_CODE"].ToString();
            }
            else if (dsWarning.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString()))
            {
                dr["VD_CURR_CODE"] = dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_CURR_CODE"].ToString();
            }
            else
            {
                dr["VD_CURR_CODE"] = iSherp_Core.Parameters.PAR_BASE_CURR_CODE;
            }

            // Each AutoCopy flag is read with Convert.ToInt16, so a missing ViewState entry
            // converts to 0 and turns the copy off. Copying also needs at least one existing line.
            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyAccCode"]) > 0)
            {
                dr["VD_ACC_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString();
                dr["acc_title"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["acc_title"].ToString();
            }
            else if (dsWarning.Tables["GL_VCHRTYPE"].Rows.Count > 0 && !string.IsNullOrEmpty(dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["VT_DFLT_ACCOUNT"].ToString()))
            {
                // This branch runs whenever the auto-copy branch does not, including non-empty
                // vouchers with the flag off. It is entered when VT_DFLT_ACCOUNT is filled, and it
                // takes the CA_ACC_CODE_MASK and CA_TITLE values of the same type row.
                dr["VD_ACC_CODE"] = dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["CA_ACC_CODE_MASK"].ToString();
                dr["acc_title"] = dsWarning.Tables["GL_VCHRTYPE"].DefaultView[0]["CA_TITLE"].ToString();
            }

            // The analysis, reference and cost-centre flags are independent of each other. Each
            // copies the code together with its description column, so the grid can show the text
            // straight away.
            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyAnalysis1Code"]) > 0)
            {
                dr["VD_ANALYSIS1"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS1"].ToString();
                dr["analysis1_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis1_desc"].ToString();
            }

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyAnalysis2Code"]) > 0)
            {
                dr["VD_ANALYSIS2"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS2"].ToString();
                dr["analysis2_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis2_desc"].ToString();
            }

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyAnalysis4Code"]) > 0)
            {
                dr["VD_ANALYSIS4"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS4"].ToString();
                dr["analysis4_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis4_desc"].ToString();
            }

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyAnalysis5Code"]) > 0)
            {
                dr["VD_ANALYSIS5"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS5"].ToString();
                dr["analysis5_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"].ToString();
            }

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyRefCode"]) > 0)
            {
                dr["VD_REF"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_REF"].ToString();
            }

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && Convert.ToInt16(this.ViewState["AutoCopyCostCenter"]) > 0)
            {
                dr["VD_COSTCNTR_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_COSTCNTR_CODE"].ToString();
                dr["ccentredesc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["ccentredesc"].ToString();
            }

            // A new line always starts with zero debit and credit, whatever else was copied.
            dr["VD_DR_AMT"] = 0.0;
            dr["VD_CR_AMT"] = 0.0;

            int maxIndex = 0;

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
                maxIndex = Convert.ToInt32(_dsData.Tables["GL_VCHRDETAIL"].Compute("max([VD_TRANS_NO])", string.Empty));

            if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0)
            {
                dr["VD_TRANS_NO"] = (maxIndex + 1);
               // rowNo is updated only when lines already exist. Three lines give rowNo 4, and the
               // very first line leaves rowNo as it was.
               this.ViewState["rowNo"] = (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count + 1);
            }
            else
            {
                dr["VD_TRANS_NO"] = 1;
            }
            // The line starts at rate 1. Rate mode 1 reads period-wise rates and mode 2 reads
            // date-wise rates. Any other mode, or an empty rate table, leaves the exchrate_curr
            // columns unset.
            dr["VD_EXCH_RATE"] = 1;
            if (Convert.ToInt32(this.ViewState["baseRate"]) == 1 && _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count > 0)
            {
                // The filter compares against the currency code as a quoted string literal.
                // With no GL_CURRRATE row for the currency, ll is 0 and no rates are copied.
                _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "CR_CODE='" + dr["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                // Math.Round on a decimal rounds half to even. CR_REP_CURRNO 2.4 or 2.5 gives 2,
                // and 5.5 gives 6, which matches none of the blocks below, so nothing is copied.
                decimal ll = _dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0 ? Math.Round(Convert.ToDecimal(_dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_REP_CURRNO"].ToString())) : 0;
                _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE='" + dr["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                // The five blocks copy the same five columns from the first matching period row.
                // Together they copy the rates only when ll is 1 to 5 and the currency has a
                // period row.
                if (ll == 1 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];

                }
                if (ll == 2 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];

                }
                if (ll == 3 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];

                }
                if (ll == 4 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];

                }

                if (ll == 5 && _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0]["CP_EXCH_RATEREP5"];

                }

                // Only the GL_CURRRATE filter is cleared here, so the GL_CURRPERIODWISE view stays
                // filtered to this line's currency after the method returns.
                _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
            }
            else if (Convert.ToInt32(this.ViewState["baseRate"]) == 2 && _dsData.Tables["GL_CURRDATEWISE"].Rows.Count > 0)
            {

                // Same lookup as the period-wise branch, but against date-wise rates. The same
                // quoted filter rules apply, and no rates are copied when no rate row matches.
                _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "CR_CODE='" + dr["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                decimal ll = _dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0 ? Math.Round(Convert.ToDecimal(_dsData.Tables["GL_CURRRATE"].DefaultView[0]["CR_REP_CURRNO"].ToString())) : 0;

                // The date-wise view is filtered the same way. It also stays filtered afterwards,
                // because only the GL_CURRRATE filter is reset below.
                _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "CD_CURR_CODE='" + dr["VD_CURR_CODE"].ToString().Replace("'", "''") + "'";
                // As in the period-wise branch, the five blocks copy the same columns, so rates
                // come over only for ll from 1 to 5 with a matching date row.
                if (ll == 1 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                }
                if (ll == 2 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                }
                if (ll == 3 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                }
                if (ll == 4 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                }

                if (ll == 5 && _dsData.Tables["GL_CURRDATEWISE"].DefaultView.Count > 0)
                {
                    dr["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP1"];
                    dr["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP2"];
                    dr["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP3"];
                    dr["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP4"];
                    dr["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0]["CD_EXCH_RATEREP5"];
                }

                _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
            }

            // Reporting-currency amounts start at zero to match the zero debit and credit.
            dr["VD_DR_REPCURR1"] = 0;
            dr["VD_CR_REPCURR1"] = 0;
            dr["VD_DR_REPCURR2"] = 0;
            dr["VD_CR_REPCURR2"] = 0;
            dr["VD_DR_REPCURR3"] = 0;
            dr["VD_CR_REPCURR3"] = 0;
            dr["VD_DR_REPCURR4"] = 0;
            dr["VD_CR_REPCURR4"] = 0;
            dr["VD_DR_REPCURR5"] = 0;
            dr["VD_CR_REPCURR5"] = 0;
            // RowState 1 is the same value copy_row_fun gives the lines it creates.
            dr["RowState"] = 1;
            _dsData.Tables["GL_VCHRDETAIL"].Rows.Add(dr);
            // The DataSet is stored back before binding, so the next postback sees the appended
            // line.
            this.ViewState["CurrentFormDataStore"] = _dsData;

            glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
            // grid_row_count is zeroed just before DataBind re-renders every line of the table.
            grid_row_count = 0;
            glVchDetail.DataBind();
        }

        /// <summary>
        /// Appends a copy of the line at DefaultView position rumb, gives it a new line number,
        /// recomputes the debit and credit totals and rebinds the grid.
        /// </summary>
        void copy_row_fun(int rumb)
        {
            _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
            // If rumb is not below the row count, nothing is added, no totals change and the grid
            // is not rebound.
            if (rumb < _dsData.Tables["GL_VCHRDETAIL"].Rows.Count)
            {
                DataRow dr = _dsData.Tables["GL_VCHRDETAIL"].NewRow();
                dr["VD_CO_Code"] = UXUtilities.CompanyCode.ToString();
                dr["VD_VCHR_TYPE"] = this.Txt_VouchType.Text.ToString();
                dr["VD_YEAR"] = UXUtilities.Curr_Year.ToString();
                dr["VD_VCHR_PER"] = UXUtilities.Curr_Per.ToString();
                dr["VD_VCHR_NO"] = 0;
                // Values pass through ToString, so typed columns receive strings and the DataRow
                // converts them back to each column's type.
                dr["VD_QUANTITY"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_QUANTITY"].ToString();
                dr["VD_DESC"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DESC"].ToString();
                // The currency comes from the voucher's first line in insertion order, not from
                // the line being copied.
                dr["VD_CURR_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].Rows[0]["VD_CURR_CODE"].ToString();
                dr["VD_ACC_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ACC_CODE"].ToString();
                dr["acc_title"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["acc_title"].ToString();
                dr["VD_ANALYSIS1"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ANALYSIS1"].ToString();
                dr["analysis1_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["analysis1_desc"].ToString();
                dr["VD_ANALYSIS2"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ANALYSIS2"].ToString();
                dr["analysis2_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["analysis2_desc"].ToString();
                dr["VD_ANALYSIS3"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ANALYSIS3"].ToString();
                dr["analysis3_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["analysis3_desc"].ToString();
                dr["VD_ANALYSIS4"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ANALYSIS4"].ToString();
                dr["analysis4_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["analysis4_desc"].ToString();
                dr["VD_ANALYSIS5"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_ANALYSIS5"].ToString();
                dr["analysis5_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["analysis5_desc"].ToString();
                dr["VD_REF"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_REF"].ToString();
                dr["VD_DR_AMT"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_AMT"].ToString();
                dr["VD_CR_AMT"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_AMT"].ToString();

                int maxIndex = 0;

                maxIndex = Convert.ToInt32(_dsData.Tables["GL_VCHRDETAIL"].Compute("max([VD_TRANS_NO])", string.Empty));
                dr["VD_TRANS_NO"] = (maxIndex + 1);

                // With four lines before the copy, rowNo becomes 5.
                this.ViewState["rowNo"] = (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count + 1);
                // Exchange rates and reporting-currency amounts are copied as they are, not
                // recalculated.
                dr["VD_EXCH_RATE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_EXCH_RATE"].ToString();
                dr["exchrate_curr1"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["exchrate_curr1"].ToString();
                dr["exchrate_curr2"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["exchrate_curr2"].ToString();
                dr["exchrate_curr3"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["exchrate_curr3"].ToString();
                dr["exchrate_curr4"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["exchrate_curr4"].ToString();
                dr["exchrate_curr5"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["exchrate_curr5"].ToString();
                dr["VD_DR_REPCURR1"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_REPCURR1"].ToString();
                dr["VD_CR_REPCURR1"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_REPCURR1"].ToString();
                dr["VD_DR_REPCURR2"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_REPCURR2"].ToString();
                dr["VD_CR_REPCURR2"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_REPCURR2"].ToString();
                dr["VD_DR_REPCURR3"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_REPCURR3"].ToString();
                dr["VD_CR_REPCURR3"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_REPCURR3"].ToString();
                dr["VD_DR_REPCURR4"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_REPCURR4"].ToString();
                dr["VD_CR_REPCURR4"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_REPCURR4"].ToString();
                dr["VD_DR_REPCURR5"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_DR_REPCURR5"].ToString();
                dr["VD_CR_REPCURR5"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_CR_REPCURR5"].ToString();
                dr["VD_PARTY_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_PARTY_CODE"].ToString();
                dr["party_desc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["party_desc"].ToString();
                dr["VD_COSTCNTR_CODE"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["VD_COSTCNTR_CODE"].ToString();
                dr["ccentredesc"] = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[rumb]["ccentredesc"].ToString();
                // RowState 1 matches the value addEmptyRow sets on new lines.
                dr["RowState"] = 1;

                _dsData.Tables["GL_VCHRDETAIL"].Rows.Add(dr);

                // The totals include the copied amounts. For example, a voucher at 100 debit and
                // 100 credit becomes 200 and 100 after copying a 100 debit line. The debit and
                // credit amount sums go into txtQtyDr and txtQtyCr.
                txtQtyDr.Text = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM([VD_DR_AMT])", string.Empty)).ToString();
                txtQtyCr.Text = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM([VD_CR_AMT])", string.Empty)).ToString();
                decimal s = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM([VD_DR_AMT])", string.Empty)) - Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM([VD_CR_AMT])", string.Empty));
                // The difference is shown without sign: debits 200 and credits 100 show 100, and
                // so do debits 100 and credits 200.
                txtQtyDiff.Text = Math.Abs(s).ToString();
                // The updated DataSet is stored back so the copy and the new totals survive the
                // postback.
                this.ViewState["CurrentFormDataStore"] = _dsData;

                glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                grid_row_count = 0;
                glVchDetail.DataBind();
            }
        }

        /// <summary>
        /// Handles a button click and adds a blank line through addEmptyRow. The sender is cast
        /// straight to Button, so a sender of another type throws.
        /// </summary>
        protected void btnSample_Click(object sender, System.EventArgs e)
        {
            System.Web.UI.WebControls.Button imgbtn = (System.Web.UI.WebControls.Button)sender;
            // Only a button whose text is exactly "AddRow" adds a line. Any other text does
            // nothing.
            if (imgbtn.Text == "AddRow")
            {
                this.addEmptyRow();
            }

        }

        /// <summary>
        /// Syncs the first GL_VCHRMASTER row with the form. The narration goes from the form into
        /// the data, while the accrual flag and the date go from the data onto the form.
        /// </summary>
        private void setVchrMasterData()
        {
            try
            {
                _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
                // With no master row, neither the form nor the data changes.
                if (_dsData.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                {
                    // The narration is written into the master row in memory. This method does not
                    // store the DataSet back into ViewState.
                    _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"] = this.txtNarration.Text.ToString();
                    // A VM_ACCRU_TAG of 0 clears ChkActive, and any other value ticks it.
                    if (Convert.ToInt16(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_ACCRU_TAG"]) == 0)
                        this.ChkActive.Checked = false;
                    else
                        this.ChkActive.Checked = true;

                    // A null VM_DT or one that cannot be converted throws here, which leads to the
                    // redirect below.
                    this.rdpAddDate.SelectedDate = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"]);
                }
            }
            catch (System.Exception)
            {
                // Any failure in the block, such as a missing ViewState DataSet, a missing table
                // or an unconvertible value, sends the user to IVoucherList.aspx. The redirect
                // carries the current MnuCode and istrue=3.
                Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + " ");
            }
        }

    }
}
