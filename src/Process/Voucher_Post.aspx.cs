/*
 * Lets a user pick voucher types, list their general ledger voucher masters and mark chosen
 * vouchers as posted. On first load the voucher types from Posting_BL are bound to RadGrid3 and
 * cached in Session["DataSet"]. The View button and the view-all button fill Session["_DataSet"]
 * with voucher masters and bind them to RadGrid1, and the three radio buttons rebind RadGrid1 from
 * that cached set, filtered by VM_VERIFIED. The Post button reads the key columns of the rows
 * selected in RadGrid1 into Session["Table"], then for each stored row fills the shared
 * GL_VCHRMASTER object and calls Posting_BL.Insert, so vouchers must be listed before they can be
 * posted.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core;
using System.Data.SqlClient;
using GLDataLayer;

using System.Data.Entity;

namespace alroRex.Process
{
    public partial class Voucher_Post : System.Web.UI.Page
    {
        #region protected overrides void OnInit(EventArgs e)
        /// <summary>
        /// Each request gets a new page instance, so this envelope starts empty on every postback;
        /// the radio handlers write the hidden voucher type code and a mode of 0, 1 or 2 into it.
        /// </summary>
        IEnvelope evn = new Envelope();
        protected override void OnInit(EventArgs e)
        {
            // TopControl already exists as a child control at this point, so attaching its Post
            // and View events during init has them in place before postback events are raised.
            addEventHandlers();
            base.OnInit(e);
        }
        #endregion
        #region protected void Page_Load(object sender, System.EventArgs e)
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Voucher Posting";
            HtmlGenericControl contencolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contencolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 3, 3);
            UXUtilities.ShowGroups(Master, 0);
            // Only on the first request is the "all" radio set and the voucher type list fetched;
            // RadGrid3 is not rebound here on postbacks.
            if (!IsPostBack)
            {
                all_verifed_unverified_radio.Checked = true;
                IDBVoucherEntry dbvoucher = new VoucherEntry();
                IBLVoucher bls1 = new Voucher_BL();
                IBLPosting bls = new Posting_BL();
                // The envelope's master is cast to DataSet and its first table is taken as the
                // voucher type list.
                DataSet ds = (DataSet)(bls.GetAllVoucherType().GetMaster());
                Session["DataSet"] = ds;
                RadGrid3.DataSource = ds.Tables[0];
                RadGrid3.DataBind();
            }
            // The toolbar is reset on every request, and Post is the only button this code makes
            // visible; View is not set here.
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopClearVisible = false;
            TopControl.TopUndoVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            TopControl.TopSaveVisible = false;
            TopControl.TopNewVisible = false;
            TopControl.TopDeleteVisible = false;
            TopControl.TopEditVisible = false;
            TopControl.saveEnabled = false;
            TopControl.TopSaveVisible = false;
            TopControl.TopDeleteConfirmVisible = false;
            TopControl.TopPostVisible = true;
            TopControl.TopUndoEnabled = true;
        }
        #endregion
        #region private void EnableDisableTopControlAccToVchrTyp()
        private void EnableDisableTopControlAccToVchrTyp()
        {
        }
        #endregion
        #region public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
        /// <summary>
        /// Asks _bls for one page of rows, using the current filter text of the two named columns,
        /// the grid's page index and size, and the user and company codes. Setting VirtualItemCount
        /// lets the pager count every matching row, not just this page. A column name that is not
        /// found makes FindByUniqueName return null and the filter read throws. The method only
        /// sets DataSource, so the caller must bind the grid.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
        {
            string Filter1;
            IEnvelope env = new Envelope();
            RadGrid RadGrd = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;
            Filter1 = RadGrd.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string Filter2 = RadGrd.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int CurrentIndex = RadGrd.CurrentPageIndex;
            int PageSize = RadGrd.PageSize;
            string USER_ID = UXUtilities.User_ID;
            string CO_CODE = UXUtilities.CompanyCode;
            env = _bls.GridPopulationResult(CurrentIndex, PageSize, Filter1, Filter2, USER_ID, CO_CODE);
            DataSet _source1 = (DataSet)env.GetMaster();
            // The envelope detail must hold a boxed int, the total row count, or this cast throws.
            int VirtualCount = (int)env.GetDetail();
            RadGrd.VirtualItemCount = VirtualCount;
            RadGrd.AllowPaging = true;
            RadGrd.AllowCustomPaging = true;
            RadGrd.DataSource = _source1;
        }
        #endregion
        #region protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        { 

        }
        #endregion
        #region private void addEventHandlers()
        private void addEventHandlers()
        {
            TopControl.TopPostClicked += new EventHandler(TopPost_Click);
            TopControl.TopViewClicked += new EventHandler(TopView_Click);
        }
        #endregion
        #region private void TopView_Click(object sender, EventArgs e)
        private void TopView_Click(object sender, EventArgs e)
        {
            DataSet MergeSet = new DataSet();
            DataSet ds = new DataSet();
            // The cache is cleared first, so the view shows only the types selected on this click.
            Session["_DataSet"] = null;
            foreach (GridDataItem row in RadGrid3.MasterTableView.GetSelectedItems())
            {
                // Types are merged in selection order. The first type's masters are stored as they
                // come. Each later type is fetched fresh and the set built so far is merged into
                // it. If the stored first table is empty and has no GL_VCHRMASTER table, the
                // session set is left unchanged for that type.
                string VT_CODE = ((GridEditableItem)row).GetDataKeyValue("VT_CODE").ToString();
                IBLPosting post = new Posting_BL();
                ds = (DataSet)Session["_DataSet"];
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        MergeSet = (DataSet)post.GetVoucherMaster(VT_CODE).GetMaster();
                        MergeSet.Merge(ds);
                        Session["_DataSet"] = MergeSet;
                    }
                    else
                    {
                        if (ds.Tables.Contains("GL_VCHRMASTER"))
                        {
                            MergeSet = (DataSet)post.GetVoucherMaster(VT_CODE).GetMaster();
                            MergeSet.Merge(ds);
                            Session["_DataSet"] = MergeSet;
                        }
                    }
                }
                else
                {

                    MergeSet = (DataSet)post.GetVoucherMaster(VT_CODE).GetMaster();
                    Session["_DataSet"] = MergeSet;
                }
            }
            DataSet ds1 = new DataSet();
            ds1 = (DataSet)Session["_DataSet"];
            // RadGrid1 is rebound only when the merged first table has rows; otherwise it keeps
            // what it showed before.
            if (ds1 != null)
            {
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    RadGrid1.DataSource = ds1;
                    RadGrid1.DataBind();
                }
            }

        }
        #endregion
        #region private void TopPost_Click(object sender, EventArgs e)
        private void TopPost_Click(object sender, EventArgs e)
        {
            // The connection string is non-null only when an entry with this name is configured;
            // in that case VM_NO and VM_PER are rounded below.
            string MySite = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
            short _LastVcNo;
            IDBVoucherEntry LastVchrNo = new VoucherEntry();
            // One value is fetched per click and sent as env.ID with every insert in the loop.
            _LastVcNo = LastVchrNo.GetLastVchrConfigure("0000001300", "GLSY");
            // Starting from null means only rows selected on this click are collected.
            Session["Table"] = null;
            DataSet ds = null;

            if (RadGrid1.SelectedItems.Count > 0)
            {
                foreach (GridDataItem row in RadGrid1.MasterTableView.GetSelectedItems())
                {
                    string CO = ((GridEditableItem)row).GetDataKeyValue("VM_CO_CODE").ToString();
                    string Voucher_Type = ((GridEditableItem)row).GetDataKeyValue("VM_VCHR_TYPE").ToString();
                    string YR = ((GridEditableItem)row).GetDataKeyValue("VM_YEAR").ToString();
                    string Period = ((GridEditableItem)row).GetDataKeyValue("VM_PER").ToString();
                    string Voucher_no = ((GridEditableItem)row).GetDataKeyValue("VM_NO").ToString();
                    if (MySite != null)
                    {
                        Voucher_no = ((GridEditableItem)row).GetDataKeyValue("VM_NO").ToString();
                        // Decimal text is rounded half to even, so "7.6" becomes "8" and "2.5"
                        // becomes "2".
                        Voucher_no = Math.Round(Convert.ToDecimal(Voucher_no)).ToString();
                        Period = ((GridEditableItem)row).GetDataKeyValue("VM_PER").ToString();
                        Period = Math.Round(Convert.ToDecimal(Period)).ToString();
                    }
                    string Pane = ((GridEditableItem)row).GetDataKeyValue("VM_SITE_CODE").ToString();

                    // Integer division keys the row, e.g. RowIndex 6 or 7 both give index 3.
                    int index = row.RowIndex / 2;
                    ds = (DataSet)Session["Table"];
                    // The first selected row creates the one-table DataSet with untyped string
                    // columns.
                    if (ds == null)
                    {
                        DataTable Table1 = new DataTable("Rows");
                        Table1.Columns.Add("Index");
                        Table1.Columns.Add("VM_CO_CODE");
                        Table1.Columns.Add("VM_VCHR_TYPE");
                        Table1.Columns.Add("VM_YEAR");
                        Table1.Columns.Add("VM_PER");
                        Table1.Columns.Add("VM_NO");
                        Table1.Columns.Add("VM_SITE_CODE");
                        Table1.Rows.Add(index, CO, Voucher_Type, YR, Period, Voucher_no, Pane);
                        DataSet Table = new DataSet("Rows");
                        Table.Tables.Add(Table1);
                        Session["Table"] = Table;
                    }
                    else
                    {
                        // Later rows toggle by index: a row with the same index already stored is
                        // removed, and a new index is added. Once the table has become empty,
                        // later rows are not added.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Index is a string column, so it is compared against the index as
                            // quoted text.
                            ds.Tables[0].DefaultView.RowFilter = "Index = '" + index + "'";
                            if (ds.Tables[0].DefaultView.Count > 0)
                            {
                                // Deleting through the view and then accepting changes removes the
                                // row from the table.
                                ds.Tables[0].DefaultView[0].Delete();
                                ds.AcceptChanges();
                                Session["Table"] = ds;
                            }
                            else
                            {
                                DataRow dr = ds.Tables[0].NewRow();
                                dr["Index"] = index;
                                dr["VM_CO_CODE"] = CO;
                                dr["VM_VCHR_TYPE"] = Voucher_Type;
                                dr["VM_YEAR"] = YR;
                                dr["VM_PER"] = Period;
                                dr["VM_NO"] = Voucher_no;
                                dr["VM_SITE_CODE"] = Pane;
                                ds.Tables[0].Rows.Add(dr);
                                ds.AcceptChanges();
                                Session["Table"] = ds;
                            }
                        }
                    }
                }
                iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                DataSet ds1 = new DataSet();
                ds1 = (DataSet)Session["Table"];
                DataSet ds2 = new DataSet();
                IBLPosting post = new Posting_BL();
                IEnvelope env = new Envelope();
                IEnvelope env1 = new Envelope();
                int i = 0;
                // ds1 is not null here, since the first selected row always creates the table.
                if (ds1.Tables[0].Rows.Count > 0)
                {

                    // A single shared GL_VCHRMASTER object is overwritten for each stored row and
                    // passed in turn to Insert.
                    for (i = 0; i < ds1.Tables[0].Rows.Count; i++)
                    {
                        iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = ds1.Tables[0].Rows[i]["VM_CO_CODE"].ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = ds1.Tables[0].Rows[i]["VM_VCHR_TYPE"].ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_YEAR = ds1.Tables[0].Rows[i]["VM_YEAR"].ToString();
                        // VM_PER must be integer text; Convert.ToInt32 throws on text such as
                        // "3.0", which only the rounding step turns into "3".
                        iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToInt32(ds1.Tables[0].Rows[i]["VM_PER"].ToString());
                        iSherpDbContext.GL_VCHRMASTER.VM_NO = ds1.Tables[0].Rows[i]["VM_NO"].ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = ds1.Tables[0].Rows[i]["VM_SITE_CODE"].ToString();
                        // The row is flagged as posted, and the current user goes in as both
                        // modifier and poster, with today's date and no time.
                        iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "1";
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = Utilities.User;
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now.Date;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = Utilities.User;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now.Date;
                        env.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                        env.ID = _LastVcNo.ToString();
                        // Insert returning 1 means posted and 0 means already posted; any other
                        // value shows nothing. The same type and "Alert" key are registered each
                        // time, so with several rows only the first alert of the response is
                        // added.
                        int Resultset = post.Insert(env);
                        if (Resultset == 1)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record is posted sucessfully ');</script>", false);
                            string VT_CODE = VT_CODE_HIDDEN_FILED.Value;
                            IBLPosting post1 = new Posting_BL();
                            string _VT = VT_CODE_HIDDEN_FILED.Value;
                            // After a successful post RadGrid1 is reloaded with the voucher
                            // masters of the type code held in the hidden field, replacing the
                            // merged view.
                            DataSet _Post = (DataSet)post1.GetVoucherMaster(VT_CODE).GetMaster();
                            RadGrid1.DataSource = _Post;
                            RadGrid1.DataBind();
                        }
                        else if (Resultset == 0)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record is already posted ');</script>", false);
                        }
                    }
                }
                else
                {
                    // Reached when the stored table is empty, such as when toggling removed every
                    // collected row.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required');</script>", false);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required');</script>", false);

            }

           

        }
        #endregion
        #region protected void RadGrid3_SelectedIndexChanged(object sender, EventArgs e)
        /// <summary>
        /// Selecting in RadGrid3 lists the voucher masters for the type code held in the hidden
        /// field, not for a key read from the selected row.
        /// </summary>
        protected void RadGrid3_SelectedIndexChanged(object sender, EventArgs e)
        {
            string VT_CODE = VT_CODE_HIDDEN_FILED.Value;
            DataSet VT_DS = new DataSet();
            VT_DS = (DataSet)Session["DataSet"];
            IBLPosting post = new Posting_BL();
            string _VT = VT_CODE_HIDDEN_FILED.Value;
            DataSet _Post = (DataSet)post.GetVoucherMaster(VT_CODE).GetMaster();
            RadGrid1.DataSource = _Post;
            RadGrid1.DataBind();
        }
        #endregion
        #region protected void all_verifed_unverified_radio_CheckedChanged(object sender, EventArgs e)
        /// <summary>
        /// Each radio handler clears the other two radios, records its mode in evn and rebinds
        /// RadGrid1 from the cached Session["_DataSet"]; nothing is bound when that cache is null.
        /// This one binds the whole DataSet.
        /// </summary>
        protected void all_verifed_unverified_radio_CheckedChanged(object sender, EventArgs e)
        {
            DataSet source = new DataSet();
            if (all_verifed_unverified_radio.Checked)
            {
                verified_radio.Checked = false;
                unverified_radio.Checked = false;
                evn.ID = VT_CODE_HIDDEN_FILED.Value;
                evn._ID = 0;
                source = (DataSet)Session["_DataSet"];
                if (source != null)
                {
                    RadGrid1.DataSource = source;
                    RadGrid1.DataBind();
                }
            }
        }
        #endregion
        #region protected void verified_radio_CheckedChanged(object sender, EventArgs e)
        protected void verified_radio_CheckedChanged(object sender, EventArgs e)
        {
            DataSet source = new DataSet();
            if (verified_radio.Checked)
            {
                all_verifed_unverified_radio.Checked = false;
                unverified_radio.Checked = false;
                evn.ID = VT_CODE_HIDDEN_FILED.Value;
                evn._ID = 1;
                source = (DataSet)Session["_DataSet"];
                if (source != null)
                {
                    // The filter is set on the cached table's DefaultView, which belongs to the
                    // DataSet kept in session.
                    source.Tables[0].DefaultView.RowFilter = "VM_VERIFIED <> 0";
                    RadGrid1.DataSource = source.Tables[0].DefaultView;
                    RadGrid1.DataBind();
                }
            }
        }
        #endregion
        #region protected void unverified_radio_CheckedChanged(object sender, EventArgs e)
        protected void unverified_radio_CheckedChanged(object sender, EventArgs e)
        {
            DataSet source = new DataSet();
            if (unverified_radio.Checked)
            {
                verified_radio.Checked = false;
                all_verifed_unverified_radio.Checked = false;
                evn.ID = VT_CODE_HIDDEN_FILED.Value;
                evn._ID = 2;
                source = (DataSet)Session["_DataSet"];
                if (source != null)
                {
                    // Only rows with VM_VERIFIED equal to zero are shown.
                    source.Tables[0].DefaultView.RowFilter = "VM_VERIFIED = 0";
                    RadGrid1.DataSource = source.Tables[0].DefaultView;
                    RadGrid1.DataBind();
                }
            }
        }
        #endregion
        #region protected void viewall_Click(object sender, EventArgs e)
        /// <summary>
        /// Lists every voucher through GetAll with an empty envelope and replaces the session
        /// cache, so the radio filters then work on the full list.
        /// </summary>
        protected void viewall_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            IBLPosting post = new Posting_BL();
            IEnvelope evn1 = new Envelope();
            ds = (DataSet)post.GetAll(evn1).GetMaster();
            Session["_DataSet"] = ds;
            RadGrid1.DataSource = ds;
            RadGrid1.DataBind();
        }
        #endregion
    }
}
