/*
 * Lists bills in a Telerik grid. On the first request it fetches every bill that GetAll returns,
 * adds a per-bill difference to each row, rounds the amounts, cuts the dates to date-only strings
 * and binds the result. OnInit connects the toolbar's refresh event, and on every request the
 * toolbar is reduced to the Refresh button. Refresh turns the post and verify dropdowns into
 * from/to status ranges and passes them, with the two date pickers' values, to GetSelectRecord,
 * then rebinds the grid with what comes back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using iSherp_Core.GL;

namespace alroRex.AP
{
    public partial class enquiriesBills : System.Web.UI.Page
    {
        IBLBills bil = new GLSetup.Bills_BL();
        /// <summary>
        /// The four range strings start as null and are set only when a filter dropdown's value is
        /// "0", "1" or "2".
        /// </summary>
        string ls_FrPosted; 
        string ls_ToPosted;
        string ls_FrVerified;
        string ls_ToVerified;
        string dateFrom;
        /// <summary>
        /// dateTo starts as "0", and TopRefresh_Click overwrites it before using it.
        /// </summary>
        string dateTo = "0";
        DataSet ds = new DataSet();
        /// <summary>
        /// This envelope is passed to GetAll when the bills are first loaded.
        /// </summary>
        iSherp_Core.IEnvelope evn = new iSherp_Core.Envelope();

        #region "Init"
        /// <summary>
        /// set up all event handler for button.
        /// </summary>
        private void addEventHandlers()
        {
            // Wiring the handler during Init means it is attached before ASP.NET raises the
            // postback events, so the Refresh click reaches TopRefresh_Click.
            TopControl.TopRefreshClicked += new EventHandler(TopRefresh_Click);
        }

        /// <summary>
        /// Raises the System.Web.UI.Control.Init event.
        /// This method notifies the server control that it should perform 
        /// actions common to all requests for this page, such as setting
        /// up a database connection.
        /// </summary>
        /// <param name="e">An System.EventArgs object that contains 
        /// the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            //Set up event handler.
            addEventHandlers();
        }
        #endregion "Init"
        #region "Page Load"

        /// <summary>
        /// Raises the System.Web.UI.Control.Load event.
        /// This event occurs when the page loaded.
        /// </summary>
        /// <param name="sender">Object generate this event.</param>
        /// <param name="e">An System.EventArgs object that contains 
        /// the event data.</param>

        protected void Page_Load(object sender, EventArgs e)
        {
            // The fetch and the per-row loop run only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                int xno = 0;
                // The starting value 999 is overwritten by getbillinfo on every pass, so it never
                // reaches the grid.
                decimal diff = 999m;
                string xcompany, xsite, xyear, xbillno;
                ds = (DataSet)bil.GetAll(evn).GetMaster();

                // This runs before the loop, and the loop reads
                // iSherp_Core.Parameters.PAR_NO_OF_DEC for its rounding.
                UXUtilities.GLParameters();

                // The loop count comes from Tables[0], but the rows are read by position through
                // Tables["Bill"].DefaultView. The code relies on these being the same rows in the
                // same order.
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    xcompany = ds.Tables["Bill"].DefaultView[x]["BM_CO_CODE"].ToString();
                    xsite  = ds.Tables["Bill"].DefaultView[x]["BM_SITE_CODE"].ToString();
                    xyear  = ds.Tables["Bill"].DefaultView[x]["BM_YEAR"].ToString();
                    // The period text is converted with Conversion_DecimaltoString and then to an
                    // int, because getbillinfo takes the period as an integer.
                    xno    = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(ds.Tables["Bill"].DefaultView[x]["BM_PERIOD"].ToString()));
                    xbillno = ds.Tables["Bill"].DefaultView[x]["BM_NO"].ToString();
                    
                    diff = bil.getbillinfo(xcompany, xsite, xyear, xno, xbillno);
                    
                    // DIFF and PAYDTL_CHQAMT are rounded to PAR_NO_OF_DEC places. With 2 places,
                    // 15.678 becomes 15.68.
                    ds.Tables["Bill"].DefaultView[x]["DIFF"] = Math.Round(diff, Convert.ToInt32(iSherp_Core.Parameters.PAR_NO_OF_DEC));
                    ds.Tables["Bill"].DefaultView[x]["PAYDTL_CHQAMT"] = Math.Round(Convert.ToDecimal(ds.Tables["Bill"].DefaultView[x]["PAYDTL_CHQAMT"].ToString()), Convert.ToInt32(iSherp_Core.Parameters.PAR_NO_OF_DEC));
                    string pd;
                    // Parsing the value and calling ToShortDateString drops the time part. The
                    // result is written back as text in the current culture's short date format.
                    pd = Convert.ToDateTime(ds.Tables["Bill"].DefaultView[x]["PAY_DT"].ToString()).Date.ToShortDateString();
                    ds.Tables["Bill"].DefaultView[x]["PAY_DT"] = pd;
                    ds.Tables["Bill"].DefaultView[x]["BM_DT"] 
                        = Convert.ToDateTime(ds.Tables["Bill"].DefaultView[x]["BM_DT"].ToString()).Date.ToShortDateString();
                    // AcceptChanges runs on each pass and marks that row's edits as unchanged.
                    ds.AcceptChanges();
                }
                grd_listing.DataSource = ds.Tables[0];
                this.grd_listing.DataBind();
            }
            // These visibility settings run on every request, postbacks included, so Refresh is
            // the only toolbar button shown.
            TopControl.TopClearVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopViewVisible = false;
            TopControl.TopDeleteVisible = false;
            TopControl.TopNewVisible = false;
            TopControl.TopEditVisible = false;
            TopControl.TopSaveVisible = false;
            TopControl.TopUndoVisible = false;
            TopControl.TopRefreshVisible = true;
        }

        

        #endregion

        #region GL Bills Refresh
        private void TopRefresh_Click(object sender, EventArgs e)
        {
            // If no date is picked, SelectedDate has no value and ToString gives an empty string.
            dateFrom = rdpDateFrom.SelectedDate.ToString();
            dateTo = rdpDateTo.SelectedDate.ToString();
            // Post filter mapping: "2" gives the range 0 to 1, which covers both states; "1" gives
            // 1 to 1; and "0" gives 0 to 0. Any other value leaves the range as null.
            if (dropFilterPost.SelectedValue == "2")
            {
                ls_FrPosted = "0";
                ls_ToPosted = "1";
            }
            else if (dropFilterPost.SelectedValue == "1")
            {
                ls_FrPosted = "1";
                ls_ToPosted = "1";
            }
            else if (dropFilterPost.SelectedValue == "0")
            {
                ls_FrPosted = "0";
                ls_ToPosted = "0";
            }
            // Verify filter mapping: "2" gives 0 to 9, "1" gives 1 to 9, and "0" gives 0 to 0. Any
            // other value leaves the range as null.
            if (dropFilterVerifi.SelectedValue == "2")
            {
                ls_FrVerified = "0";
                ls_ToVerified = "9";
            }
            else if (dropFilterVerifi.SelectedValue == "1")
            {
                ls_FrVerified = "1";
                ls_ToVerified = "9";
            }
            else if (dropFilterVerifi.SelectedValue == "0")
            {
                ls_FrVerified = "0";
                ls_ToVerified = "0";
            }
            // dateTo is passed before dateFrom.
            ds = (DataSet)bil.GetSelectRecord(ls_FrVerified, ls_ToVerified, ls_FrPosted, ls_ToPosted, dateTo, dateFrom).GetMaster();
            // The refreshed rows are bound as GetSelectRecord returns them, without the rounding,
            // DIFF values or date trimming done on the first load.
            grd_listing.DataSource = ds.Tables[0];
            grd_listing.DataBind();

        }

        #endregion

        /// <summary>
        /// This handler is empty, so the grid is never rebound through NeedDataSource.
        /// </summary>
        protected void grd_listing_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        /// <summary>
        /// This handler is empty, so no per-item formatting is applied during binding.
        /// </summary>
        protected void grd_listing_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }
    }
}
