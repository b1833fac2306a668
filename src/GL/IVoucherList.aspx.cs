/*
 * Runs a general-ledger voucher list page with two Telerik grids: grd_vchrLst lists voucher types,
 * and grd_Vchrs lists the vouchers of the selected type for the current company, site, year and
 * period. Choosing a type calls BindVoucherGrid, which loads that type's vouchers, selects the
 * first one, and stores the loaded data set in Session["VoucherList"]. The verify and unverify
 * handlers later filter that stored data set. Toolbar events from TopControl are wired in OnInit.
 * Each handler reads the selected voucher's key and status columns into the ls_/is_ fields, then
 * either redirects to IVoucherEntry.aspx with a case letter or calls the voucher data layer to
 * post, verify, unverify or delete. The page object is rebuilt on every request, so these fields
 * only carry values within a single postback; anything that must persist goes through ViewState,
 * Session, hidden fields or the grids' own state.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using alroRex.UserControls;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup.Reports.Main_Reports;
using Telerik.Web.UI;
using iSherp_Core.Schema_Classes;
using System.Text.RegularExpressions;

namespace alroRex.GL
{
    public partial class IVoucherList : System.Web.UI.Page
    {
        /// <summary>
        /// Type code of the selected voucher, copied from grd_Vchrs' VM_VCHR_TYPE by each toolbar
        /// handler before use; it is empty again at the start of every request.
        /// </summary>
        string ls_VchrType;
        /// <summary>
        /// Number of the selected voucher (VM_NO), filled the same way as ls_VchrType and combined
        /// with it to identify the voucher in data-layer calls and row filters.
        /// </summary>
        string ls_VchrNo;
        /// <summary>
        /// Posting tag of the selected voucher as text; the handlers treat "1" (gs_POSTED) as
        /// posted.
        /// </summary>
        string ls_Posted;
        /// <summary>
        /// Verification tag as text; "0" (gs_NO) means unverified, and any other value blocks
        /// editing and deleting.
        /// </summary>
        string ls_Verified;
        /// <summary>
        /// Deletion flag parsed with int.Parse from VM_DELETED, so an empty or non-numeric cell
        /// throws before any check runs; 1 means deleted.
        /// </summary>
        int is_Deleted;
        int count;
        // variable to hold current calendar period status whether closed or open
        string gs_CurrentPeriodClosed = "0";       //0 = open, 1 = Temporarily close, 2 = permanent	
        /// <summary>
        /// The tags compared against these constants are strings read from grid cells, so the
        /// comparisons are exact string matches: "1" matches, but "1.0" or " 1" do not.
        /// </summary>
        string gs_POSTED = "1";
        string gs_NO = "0";
        string gs_YES = "1";
        /// <summary>
        /// VT_SYSTYPE value of an ordinary voucher type; any other system type makes New, Edit and
        /// Delete refuse with an alert.
        /// </summary>
        int gi_Normal = 1;
        /// <summary>
        /// System type of the selected voucher type, parsed from VT_SYSTYPE with int.Parse, which
        /// throws on an empty value.
        /// </summary>
        int ii_systm = 0;
        /// <summary>
        /// Set only while Page_Load handles the istrue query string; it tells
        /// GridPopulationCustomPaging to force the type filter. On later postbacks it starts as
        /// false again.
        /// </summary>
        private bool _istrue = false;
        /// <summary>
        /// Result of the last posting() call; it stays false unless the data layer returned 1.
        /// </summary>
        private bool _isposted = false;

        /// <summary>
        /// Event handlers are attached here, before Load and before postback events are raised, so
        /// the toolbar clicks of this request reach their handlers. Subscriptions are not
        /// persisted, so they must be attached again on every request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
            TopControl.TopViewClicked += new EventHandler(this.TopView_Click);
            TopControl.TopNewClicked += new EventHandler(this.TopNew_Click);
            TopControl.TopDeleteClicked += new EventHandler(this.TopDelete_Click);
            TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
            TopControl.TopPostClicked += new EventHandler(this.TopPost_Click);
            TopControl.TopDeleteConfirmClicked += new EventHandler(this.TopDeleteConfirm_Click);
            TopControl.TopVerifyClicked += new EventHandler(this.TopVerify_Click);
            TopControl.TopUnVerifyClicked += new EventHandler(this.TopUnVerify_Click);
            // The report explorer user control raises closeModalPopup when it is done; hiding the
            // extender closes the popup that hosts it.
            RptVoucherExplorer.closeModalPopup += new EventHandler(this.CloseModelPopup);
        }

        private void CloseModelPopup(object sender, EventArgs e)
        {
            ModalPopupExtender.Hide();
        }

        private string Encrypt(string stringToEncrypt)
        {
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
            byte[] IV = { 0x21, 0x43, 0x56, 0x87, 0x10, 0xfd, 0xea, 0x1c };
            byte[] key = new byte[] { };
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes("CHANGEME");
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(key, IV), System.Security.Cryptography.CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
        }

        /// <summary>
        /// On every request, resets the message area and hides the success and error images, so a
        /// message only appears on the request that sets it. On the first request only, it
        /// configures the toolbar, reads the posting setting, and fills the type grid and then the
        /// voucher grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.MaintainScrollPositionOnPostBack = true;
            // Business object handed to GridPopulationCustomPaging for the paged voucher-type
            // query.
            iSherp_Core.GL.IBLVoucher voch_BL = new GLSetup.Voucher_BL();

            UXUtilities.ShowMenus(Master, 0, 2, 0);
            UXUtilities.ShowGroups(Master, 0);

            // Clearing the label at the start of each request keeps an earlier request's message
            // from showing again after a postback.
            iSherp_Core.Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            // Toolbar setup and the first grid fill run only on the initial GET. Postbacks rely on
            // the grids' ViewState and their NeedDataSource handlers instead.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopAddNewVisible = false;
                #region TopRelatedEnabledproperties
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewEnabled = true;
                TopControl.TopDeleteEnabled = false;
                TopControl.TopEditEnabled = true;
                TopControl.saveEnabled = false;
                #endregion
                TopControl.TopSaveVisible = false;

                TopControl.TopDeleteConfirmVisible = true;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;

                iSherp_Core.GL.IDBVoucherEntry voch = new GLSetup.VoucherEntry();

                // The posting setting is kept in ViewState so it survives postbacks. Further down
                // it is parsed as an integer, where 0 hides the Post button and any other number
                // shows it.
                this.ViewState["Posting"] = voch.GetLastVchrConfigure("0000001900", "GLVE");

                // These parameters come back when the entry page redirects here. istrue is a
                // result code, vouchertype narrows the type grid, and voucherno is shown in the
                // success alert.
                string _strue = Request.QueryString["istrue"];
                string _vouchertype = Request.QueryString["vouchertype"];
                string _voucherno = Request.QueryString["voucherno"];
                // Every istrue value reloads the type grid filtered to the returned voucher type
                // and then selects its first row. They differ only in the alert: "1" reports the
                // saved number, "2" reports no change, "3" reports a failure, and "4" shows
                // nothing.
                if (_strue != null)
                {
                    if (_strue == "1")
                    {
                        // The voucher number comes from the query string, so it is
                        // JavaScript-encoded before being placed inside the alert's quoted
                        // literal.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Saved Successfully Vocuher# is " + HttpUtility.JavaScriptStringEncode(_voucherno) + " ');</script>", false);
                        _strue = "";
                        _istrue = true;
                        // Passing true makes GridPopulationCustomPaging write _vouchertype into
                        // the VT_CODE column's filter value. The query then returns only that
                        // type, so row 0 becomes the type just saved.
                        GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, voch_BL, _istrue, _vouchertype);
                        grd_vchrLst.DataBind();
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {
                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            // Code and title are read by cell position, so the order of the grid's
                            // columns decides which values land in these hidden fields. Both
                            // fields then feed BindVoucherGrid and the redirect URLs.
                            Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                            Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                            // Loads the vouchers of that type into grd_Vchrs, selects the first
                            // voucher and refreshes the status line.
                            BindVoucherGrid(Vchr_code.Value.ToString());
                            this.EnableDisableTopControlAccToVchrTyp();
                        }
                    }
                    else if (_strue == "2")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert(' No change, Voucher Saved Successfully');</script>", false);
                        _strue = "";
                        _istrue = true;
                        GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, voch_BL, _istrue, _vouchertype);
                        grd_vchrLst.DataBind();

                        grd_vchrLst.MasterTableView.Items[0].Selected = true;
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {

                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                            Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                            BindVoucherGrid(Vchr_code.Value.ToString());
                            this.EnableDisableTopControlAccToVchrTyp();
                        }

                    }
                    else if (_strue == "3")
                    {
                        // For result code "3", _strue is not reset before the grid reload, unlike
                        // the other branches. This has no effect because _strue is a local
                        // variable and is not read again.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('OPPs Some thing went wrong');</script>", false);
                        _istrue = true;
                        GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, voch_BL, _istrue, _vouchertype);
                        grd_vchrLst.DataBind();
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {
                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                            Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                            BindVoucherGrid(Vchr_code.Value.ToString());
                            this.EnableDisableTopControlAccToVchrTyp();
                        }

                    }
                    else if (_strue == "4")
                    {
                        _strue = "";
                        _istrue = true;
                        GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, voch_BL, _istrue, _vouchertype);
                        grd_vchrLst.DataBind();
                        if (grd_vchrLst.MasterTableView.Items.Count > 0)
                        {
                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            grd_vchrLst.MasterTableView.Items[0].Selected = true;
                            Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                            Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                            BindVoucherGrid(Vchr_code.Value.ToString());
                            this.EnableDisableTopControlAccToVchrTyp();
                        }
                    }
                }
                else
                {
                    // Without a result code, false keeps the grid's current filter values and
                    // ignores the type argument. On a first load those filters are normally empty,
                    // so the first page of all visible types is returned.
                    GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, voch_BL, false, "");
                    grd_vchrLst.DataBind();
                    if (grd_vchrLst.MasterTableView.Items.Count > 0)
                    {
                        grd_vchrLst.MasterTableView.Items[0].Selected = true;
                        Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                        Vchr_title.Value = grd_vchrLst.MasterTableView.Items[0].Cells[3].Text.ToString();
                        BindVoucherGrid(Vchr_code.Value.ToString());
                        this.EnableDisableTopControlAccToVchrTyp();
                    }
                    // Copies the status constants into hidden fields, which are rendered to the
                    // browser where the page's client-side code can read them.
                    gs_CurrentPeriodClosed_hdn.Value = gs_CurrentPeriodClosed.ToString();
                    gs_POSTED_hdn.Value = gs_POSTED.ToString();
                    gi_Normal_hdn.Value = gi_Normal.ToString();
                }
                // Convert.ToInt32 throws if the stored setting is not an integer string. For
                // example, "0" hides Post and "1" shows it.
                if (Convert.ToInt32(this.ViewState["Posting"].ToString()) == 0)
                {
                    TopControl.TopPostVisible = false;
                }
                else
                {
                    TopControl.TopPostVisible = true;
                }
            }

        }

        private void TopSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Posts the voucher selected in grd_Vchrs. It copies the voucher's key columns into the
        /// shared GL_VCHRMASTER object of GLDataLayer.iSherpDbContext and, if the voucher is
        /// neither deleted nor posted, stamps it as posted by the current user today. The object is
        /// wrapped in an Envelope and passed to IDBVoucherEntry.Posting. Only a return value of 1
        /// counts as success. For example, VM_DELETED "0" and VM_PST_TAG "0" lead to the Posting
        /// call, and a result of 1 returns true. If the voucher grid has no rows, the field is
        /// returned unchanged, which is false on a fresh request.
        /// </summary>
        public bool posting()
        {
            iSherp_Core.GL.IDBVoucherEntry voucherDB = new GLSetup.VoucherEntry();

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {

                // SelectedValues reads data-key values of the selected row, so these columns must
                // be among the grid's data keys; a missing key or no selected row throws here.
                ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                string info_year = (grd_Vchrs.SelectedValues["VM_YEAR"]).ToString();
                string info_period = (grd_Vchrs.SelectedValues["VM_PER"]).ToString();
                string info_co = (grd_Vchrs.SelectedValues["VM_CO_CODE"]).ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());

                // These five values form the voucher's key (company, type, year, period, number)
                // and are set on the shared object before the posting fields.
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = info_co;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = ls_VchrType;
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = info_year;
                // The period is converted through UXUtilities.Conversion_DecimaltoString and then
                // parsed with Convert.ToInt32, which throws FormatException if the result is not
                // an integer string.
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(info_period));
                GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ls_VchrNo;

                // A voucher flagged deleted or already tagged "1" is not sent to the data layer,
                // and the method reports false.
                if (is_Deleted != 1 && ls_Posted != "1")
                {

                    GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "1";
                    GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                    // Only the date part is stored, so modified and posted timestamps carry
                    // midnight rather than the actual time of posting.
                    GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now.Date;
                    GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now.Date;
                    GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;

                    IEnvelope vchrEnv = new Envelope();
                    vchrEnv.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                    int result = voucherDB.Posting(vchrEnv);

                    if (result == 1)
                    {
                        _isposted = true;
                    }
                    else
                    {
                        _isposted = false;
                    }

                }
                else
                {
                    _isposted = false;
                }


            }
            return _isposted;

        }

        private void TopDeleteConfirm_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Verifies the voucher selected in grd_Vchrs, after refusing posted or deleted vouchers
        /// with an alert. It builds a one-row GL_VCHRMASTER table from the matching row of
        /// Session["VoucherList"], keeps it in Session["Selected"], and sends it to
        /// IDBVoucherEntry.Verification with the type as the envelope ID. It then clears the
        /// session entry, rebinds the voucher grid so the tick and cross icons reflect the new
        /// state, and shows the returned message.
        /// </summary>
        private void TopVerify_Click(object sender, EventArgs e)
        {
            iSherp_Core.GL.IDBVoucherEntry voucherDB = new GLSetup.VoucherEntry();


            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());

                // Posted vouchers are checked before the deleted flag, so a voucher that is both
                // posted and deleted gets the "already posted" alert.
                if (ls_Posted == gs_POSTED)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is already posted ');</script>", false);
                }
                else if (is_Deleted == 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is Deleted ');</script>", false);
                }
                else
                {
                    DataSet selectedDs = new DataSet();

                    // The loop runs once for each selected row of the type grid, not the voucher
                    // grid. With no type selected it never runs, Session["Selected"] stays null,
                    // and the "First select voucher" alert appears below.
                    foreach (Telerik.Web.UI.GridDataItem voucher in this.grd_vchrLst.MasterTableView.GetSelectedItems())
                    {
                        string voucherNo = ls_VchrNo;
                        string vouchertype = ls_VchrType;
                        // Because Session["Selected"] is cleared at the top of each pass, the
                        // check just below is true and a fresh one-row table is built on every
                        // pass.
                        Session["Selected"] = null;

                        DataSet VMdata = new DataSet();
                        // Depends on BindVoucherGrid or BindVoucherGrid_Showbtn having stored this
                        // type's data set earlier in the session; if the entry is missing, the
                        // next line throws NullReferenceException.
                        VMdata = (DataSet)Session["VoucherList"];
                        // The filter is reset and then set to the current voucher number and type.
                        // DefaultView[0] below is therefore the first row matching both values,
                        // and it throws if no row matches.
                        VMdata.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                        VMdata.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + voucherNo + "' AND VM_VCHR_TYPE = '" + vouchertype + "' ";
                        if (Session["Selected"] == null)
                        {
                            // The table is named GL_VCHRMASTER and its type column is VM_VCHRTYPE,
                            // not VM_VCHR_TYPE as in the source data. Whatever consumes this data
                            // set reads these exact names.
                            DataTable lTbl = new DataTable("GL_VCHRMASTER");
                            lTbl.Columns.Add("VM_NO");
                            lTbl.Columns.Add("VM_VCHRTYPE");
                            lTbl.Columns.Add("VM_CO_CODE");
                            lTbl.Columns.Add("VM_SITE_CODE");
                            lTbl.Columns.Add("VM_YEAR");
                            lTbl.Columns.Add("VM_PER");

                            // Values are added positionally, so their order must match the columns
                            // above: number, type, company, site, year, period.
                            lTbl.Rows.Add(new object[] { VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString()
                                                        });

                            selectedDs.Tables.Add(lTbl);
                            Session["Selected"] = selectedDs;
                        }
                        else
                        {
                            // The flag becomes true if the stored data set's first table has at
                            // least one row; only then is a copy of the current voucher appended
                            // to it.
                            bool f = false;
                            selectedDs = (DataSet)Session["Selected"];
                            foreach (DataRow row in selectedDs.Tables[0].Rows)
                            {
                                f = true;
                            }
                            if (f)
                            {
                                DataRow dRow = selectedDs.Tables["GL_VCHRMASTER"].NewRow();
                                dRow["VM_NO"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                dRow["VM_VCHRTYPE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                dRow["VM_CO_CODE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                dRow["VM_SITE_CODE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                dRow["VM_YEAR"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                dRow["VM_PER"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                                selectedDs.Tables["GL_VCHRMASTER"].Rows.Add(dRow);
                                Session["Selected"] = selectedDs;
                            }
                        }

                    }

                    IEnvelope vchrEnv = new Envelope();
                    // The envelope carries the voucher type as its ID alongside the data set of
                    // voucher keys built above.
                    vchrEnv.ID = ls_VchrType;
                    DataSet vchrDS = new DataSet();

                    vchrDS = (DataSet)Session["Selected"];
                    if (vchrDS == null)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to verify');</script>", false);
                    }
                    else
                    {
                        if (vchrDS.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                        {
                            vchrEnv.SetMaster(vchrDS);
                            // Only the Message of the data-layer result is used, and it is shown
                            // in the alert at the end of this branch.
                            string res = voucherDB.Verification(vchrEnv).Message;

                            // Clearing the selection after the call keeps this voucher from being
                            // sent again by a later verify or unverify.
                            Session["Selected"] = null;
                            DataSet vchr_code = new DataSet();
                            // Reads the type from the type grid's selection rather than the hidden
                            // field, so the rebind uses the type highlighted now.
                            Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                            Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();

                            // Rebinding reloads vouchers from the data layer, refreshes
                            // Session["VoucherList"], reselects the first voucher and updates the
                            // status line.
                            BindVoucherGrid(Vchr_code.Value);
                            EnableDisableTopControlAccToVchrTyp();
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);
                        }
                    }
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This  type does not contain any voucher');</script>", false);
            }

        }

        /// <summary>
        /// Unverifies the voucher selected in grd_Vchrs, with the same guards and data set
        /// construction as verification. The entry is not cleared at the start of each loop pass,
        /// so a selection left in Session["Selected"] sends this voucher through the append branch.
        /// The data layer's message is shown only when it is non-empty, and the voucher grid is
        /// rebound afterwards.
        /// </summary>
        private void TopUnVerify_Click(object sender, EventArgs e)
        {

            iSherp_Core.GL.IDBVoucherEntry voucherDB = new GLSetup.VoucherEntry();

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());

                if (ls_Posted == gs_POSTED)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is already posted ');</script>", false);
                }
                else if (is_Deleted == 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is Deleted ');</script>", false);
                }
                else
                {
                    DataSet selectedDs = new DataSet();

                    foreach (Telerik.Web.UI.GridDataItem voucher in this.grd_vchrLst.MasterTableView.GetSelectedItems())
                    {
                        string voucherNo = ls_VchrNo;
                        string vouchertype = ls_VchrType;

                        DataSet VMdata = new DataSet();
                        // Session["VoucherList"] is filled by BindVoucherGrid or
                        // BindVoucherGrid_Showbtn; a missing entry makes the next line throw.
                        VMdata = (DataSet)Session["VoucherList"];
                        VMdata.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "";
                        // DefaultView[0] below assumes at least one row with this number and type
                        // exists in the stored data set.
                        VMdata.Tables["GL_VCHRMASTER"].DefaultView.RowFilter = "VM_NO = '" + voucherNo + "' AND VM_VCHR_TYPE = '" + vouchertype + "' ";
                        if (Session["Selected"] == null)
                        {
                            DataTable lTbl = new DataTable("GL_VCHRMASTER");
                            lTbl.Columns.Add("VM_NO");
                            lTbl.Columns.Add("VM_VCHRTYPE");
                            lTbl.Columns.Add("VM_CO_CODE");
                            lTbl.Columns.Add("VM_SITE_CODE");
                            lTbl.Columns.Add("VM_YEAR");
                            lTbl.Columns.Add("VM_PER");

                            lTbl.Rows.Add(new object[] { VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString(),
                                                         VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString()
                                                        });

                            selectedDs.Tables.Add(lTbl);
                            Session["Selected"] = selectedDs;
                        }
                        else
                        {
                            // When a selection is already stored, the current voucher is appended
                            // as a new row only if the first table already has at least one row.
                            bool f = false;
                            selectedDs = (DataSet)Session["Selected"];
                            foreach (DataRow row in selectedDs.Tables[0].Rows)
                            {
                                f = true;
                            }
                            if (f)
                            {
                                DataRow dRow = selectedDs.Tables["GL_VCHRMASTER"].NewRow();
                                dRow["VM_NO"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_NO"].ToString();
                                dRow["VM_VCHRTYPE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_VCHR_TYPE"].ToString();
                                dRow["VM_CO_CODE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_CO_CODE"].ToString();
                                dRow["VM_SITE_CODE"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_SITE_CODE"].ToString();
                                dRow["VM_YEAR"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_YEAR"].ToString();
                                dRow["VM_PER"] = VMdata.Tables["GL_VCHRMASTER"].DefaultView[0]["VM_PER"].ToString();
                                selectedDs.Tables["GL_VCHRMASTER"].Rows.Add(dRow);
                                Session["Selected"] = selectedDs;
                            }
                        }
                    }




                    IEnvelope vchrEnv = new Envelope();
                    vchrEnv.ID = ls_VchrType;
                    DataSet vchrDS = new DataSet();

                    vchrDS = (DataSet)Session["Selected"];
                    if (vchrDS == null)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('First select voucher to unverify');</script>", false);
                    }
                    else
                    {
                        if (vchrDS.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                        {
                            vchrEnv.SetMaster(vchrDS);
                            string res = voucherDB.UnVerification(vchrEnv).Message;

                            // Cleared after the call so a later unverify starts empty.
                            Session["Selected"] = null;
                            // An empty message produces no alert, so the user sees only the
                            // refreshed grid.
                            if (res != "")
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + res + "');</script>", false);
                            }

                            DataSet vchr_code = new DataSet();
                            Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                            Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
                            BindVoucherGrid(Vchr_code.Value);
                            EnableDisableTopControlAccToVchrTyp();
                        }
                    }
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This  type does not contain any voucher');</script>", false);
            }

        }

        /// <summary>
        /// Posts the voucher selected in grd_Vchrs. Posted or deleted vouchers get an alert
        /// instead. Otherwise posting() re-reads the same selection and calls the data layer, and
        /// "Voucher has been Posted" appears only when posting() returns true; a failed post shows
        /// no message.
        /// </summary>
        private void TopPost_Click(object sender, EventArgs e)
        {

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());

                // Keeps the hidden type code and title in step with the type grid before any
                // checks run.
                Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();

                if (ls_Posted == gs_POSTED)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is already posted ');</script>", false);
                }
                else if (is_Deleted == 1)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is Deleted ');</script>", false);
                }
                else
                {

                    if ((ls_Posted != gs_POSTED) && (is_Deleted != 1))
                    {
                        if (posting() == true)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher has been Posted');</script>", false);

                        }
                    }

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This  type does not contain any voucher');</script>", false);
            }

        }

        /// <summary>
        /// Deletes the voucher selected in grd_Vchrs after a series of checks, each ending in its
        /// own alert: system-generated type, posted or verified, period permanently closed, period
        /// temporarily closed. A deletable voucher's master row is copied to GL_DELVCHRMST and each
        /// detail row to GL_DELVCHRDTL, all with the same serial number. Only then is the voucher
        /// deleted and the grid rebound. A positive result from DeleteVocuher triggers the success
        /// alert.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            iSherp_Core.GL.IDBVoucherEntry voucherDB = new GLSetup.VoucherEntry();

            IEnvelope deletingEnv = new Envelope();

            // Stays empty when the period-end query returns no rows, which makes both
            // period-closed checks false.
            string _period_status = "";

            decimal id_ledger = voucherDB.GetDetailsAndMaster(ls_VchrType, ls_VchrNo, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per)._ID;
            decimal ledgerno = id_ledger + 1;

            //period end process over or not?

            iSherp_Core.GL.Reports.Main_Reports.IBLPeriodEnd ObjCtl_BL = new GLSetup.Reports.Main_Reports.PeriodEnd();
            // CL_CLOSED of the current year, period, site and company's period-end record; "2"
            // means permanently closed and "1" temporarily closed, going by the alerts below.
            DataSet DsPeridEnd = (DataSet)ObjCtl_BL.CheckProcess(UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.CompanyCode).GetMaster();
            if (DsPeridEnd.Tables[0].Rows.Count > 0)
            {
                _period_status = DsPeridEnd.Tables[0].Rows[0]["CL_CLOSED"].ToString();
            }

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                // A null type key means no voucher row is selected, which leads to the "No Voucher
                // Exist For Deletion" alert.
                if (grd_Vchrs.SelectedValues["VM_VCHR_TYPE"] != null)
                {

                    ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                    Vchr_No.Value = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());
                    ii_systm = int.Parse(grd_vchrLst.SelectedValues["VT_SYSTYPE"].ToString());

                    // The serial number stamped on the deletion copies is the _ID returned for
                    // this voucher plus one. For example, an _ID of 41 gives 42 for the master
                    // copy and for every detail copy.
                    id_ledger = voucherDB.GetDetailsAndMaster(ls_VchrType, ls_VchrNo, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per)._ID;
                    ledgerno = id_ledger + 1;
                    Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                    Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
                    // A type whose VT_SYSTYPE differs from gi_Normal (1), or a period-closed flag
                    // equal to "1", blocks deletion before any other check.
                    if (((ii_systm != gi_Normal) || gs_CurrentPeriodClosed == gs_POSTED))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sytem genrated voucher cannot delete or Edit');</script>", false);

                    }
                    else if ((ls_Posted == gs_POSTED || ls_Verified != gs_NO) || (gs_CurrentPeriodClosed == gs_YES && grd_Vchrs.MasterTableView.Items.Count > 0))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot delete this voucher.');</script>", false);
                    }
                    else if (_period_status == "2")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Period is Permanently closed. You cannot delete this voucher.');</script>", false);
                    }
                    else if (_period_status == "1")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Period is Temporary closed. You cannot delete this voucher.');</script>", false);
                    }
                    else if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {
                        int rr = 0;
                        // The master and the detail data are fetched with separate calls using the
                        // same keys, so each result is read from a fresh envelope.
                        DataSet dsMaster = (DataSet)voucherDB.GetDetailsAndMaster(ls_VchrType, ls_VchrNo, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
                        DataSet ldsDetl = (DataSet)voucherDB.GetDetailsAndMaster(ls_VchrType, ls_VchrNo, UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetDetail();

                        // Both tags must be exactly "0". Any other posting value, such as an empty
                        // one, leads to the alert in the else branch.
                        if (ls_Posted == "0" && ls_Verified == "0")
                        {
                            if (is_Deleted == 0)
                            {
                                // Any exception while building or saving the copies or deleting is
                                // caught below, and its full text is shown JavaScript-encoded in
                                // an alert.
                                try
                                {
                                    GL_DELVCHRMST delvchrmst = new GL_DELVCHRMST();


                                    delvchrmst.DVM_CO_CODE = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_CO_CODE"].ToString();
                                    delvchrmst.DVM_VCHR_TYPE = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_VCHR_TYPE"].ToString();
                                    delvchrmst.DVM_YEAR = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_YEAR"].ToString();
                                    // The period and dates are converted from the row's text; a
                                    // null VM_DT or VM_CREATEDWHEN makes these conversions throw.
                                    delvchrmst.DVM_PER = Convert.ToDecimal(dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_PER"].ToString());
                                    delvchrmst.DVM_NO = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_NO"].ToString();
                                    delvchrmst.DVM_DT_HIJ = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT_HIJ"].ToString();
                                    delvchrmst.DVM_DESC = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();
                                    delvchrmst.DVM_DESC_ARB = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC_ARB"].ToString();
                                    delvchrmst.DVM_PST_TAG = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_PST_TAG"].ToString();
                                    delvchrmst.DVM_DELETED = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DELETED"].ToString();
                                    delvchrmst.DVM_CREATEDBY = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_CREATEDBY"].ToString();
                                    delvchrmst.DVM_MODIFIEDBY = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_MODIFIEDBY"].ToString();
                                    delvchrmst.DVM_CREATEDWHEN = Convert.ToDateTime(dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_CREATEDWHEN"]);
                                    // A DBNull modification date becomes a null DateTime? instead
                                    // of throwing.
                                    delvchrmst.DVM_MODIFIEDWHEN = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_MODIFIEDWHEN"] != DBNull.Value ? Convert.ToDateTime(dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_MODIFIEDWHEN"]) : (DateTime?)null;
                                    delvchrmst.DVM_DT = Convert.ToDateTime(dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT"].ToString());
                                    delvchrmst.DVM_VERIFIED = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_VERIFIED"].ToString();
                                    delvchrmst.DVM_DUALCURR_TAG = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_DUALCURR_TAG"].ToString();
                                    delvchrmst.DVM_TRANSFERTAG = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_TRANSFERTAG"].ToString();


                                    delvchrmst.DVM_SITE_CODE = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_SITE_CODE"].ToString();
                                    delvchrmst.DVM_ACCRU_TAG = dsMaster.Tables["GL_VCHRMASTER"].Rows[0]["VM_ACCRU_TAG"].ToString();
                                    delvchrmst.DVM_SERNO = ledgerno;

                                    // The master copy is saved first; the detail copies below are
                                    // saved through the same envelope.
                                    deletingEnv.SetMaster(delvchrmst);

                                    int delMaster = voucherDB.SaveMaster_Del(ls_VchrNo, ls_VchrType, deletingEnv);

                                    // A single detail object is reused for every row. Each row
                                    // overwrites all of its fields before SetDetail and
                                    // SaveDetils_Del, so every save sees only the current row's
                                    // values.
                                    GL_DELVCHRDTL vchrDet = new GL_DELVCHRDTL();

                                    for (int i = 0; i < ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                                    {
                                        vchrDet.DVD_CO_CODE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CO_CODE"].ToString();
                                        vchrDet.DVD_VCHR_TYPE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_VCHR_TYPE"].ToString();
                                        vchrDet.DVD_YEAR = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_YEAR"].ToString();
                                        vchrDet.DVD_VCHR_PER = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_VCHR_PER"]);
                                        vchrDet.DVD_VCHR_NO = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_VCHR_NO"].ToString();
                                        vchrDet.DVD_TRANS_NO = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_TRANS_NO"]);
                                        // The regex removes every character that is neither a
                                        // letter, a digit nor an underscore, since \w already
                                        // covers digits. For example, an account code "1-01-002"
                                        // is stored as "101002"; cost-center codes are treated the
                                        // same way.
                                        string srr = Regex.Replace(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ACC_CODE"].ToString(), "[^\\w\\d]", "");
                                        vchrDet.DVD_ACC_CODE = srr;

                                        vchrDet.DVD_DT_HIJ = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DT_HIJ"].ToString();
                                        vchrDet.DVD_DESC = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DESC"].ToString();
                                        vchrDet.DVD_DESC_ARB = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DESC_ARB"].ToString();
                                        vchrDet.DVD_DR_AMT = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_AMT"]);
                                        vchrDet.DVD_CR_AMT = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_AMT"]);
                                        vchrDet.DVD_REF = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF"].ToString();
                                        // Nullable numeric columns are stored as 0 when DBNull,
                                        // while non-null values go through Convert.ToDecimal.
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_AMT_SETOFF"] != DBNull.Value)
                                            vchrDet.DVD_AMT_SETOFF = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_AMT_SETOFF"]);

                                        else
                                            vchrDet.DVD_AMT_SETOFF = 0;
                                        vchrDet.DVD_RECON_TAG = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_RECON_TAG"].ToString();
                                        vchrDet.DVD_RECON_DT_HIJ = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_RECON_DT_HIJ"].ToString();
                                        vchrDet.DVD_PST_TAG = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PST_TAG"].ToString();
                                        vchrDet.DVD_BANK_STNO = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_BANK_STNO"].ToString();
                                        srr = Regex.Replace(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_COSTCNTR_CODE"].ToString(), "[^\\w\\d]", "");
                                        vchrDet.DVD_COSTCNTR_CODE = srr;

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_QUANTITY"] == DBNull.Value)
                                            vchrDet.DVD_QUANTITY = 0;
                                        else
                                            vchrDet.DVD_QUANTITY = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_QUANTITY"]);

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PARTY_CODE"] != DBNull.Value)
                                            vchrDet.DVD_PARTY_CODE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PARTY_CODE"].ToString();
                                        else
                                            vchrDet.DVD_PARTY_CODE = null;
                                        vchrDet.DVD_CREATEDBY = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CREATEDBY"].ToString();
                                        vchrDet.DVD_MODIFIEDBY = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_MODIFIEDBY"].ToString();
                                        // Creation and modification times of the detail copies are
                                        // set to the moment of deletion, not copied from the
                                        // source row.
                                        vchrDet.DVD_CREATEDWHEN = System.DateTime.Now;
                                        vchrDet.DVD_MODIFIEDWHEN = System.DateTime.Now;
                                        vchrDet.DVD_DT = Convert.ToDateTime(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DT"]);
                                        vchrDet.DVD_RECON_DT = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_RECON_DT"] != DBNull.Value ? Convert.ToDateTime(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_RECON_DT"]) : (DateTime?)null;
                                        vchrDet.DVD_VERIFIED = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_VERIFIED"].ToString();
                                        vchrDet.DVD_CURR_CODE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CURR_CODE"].ToString();
                                        vchrDet.DVD_CUSTSUPP_CODE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CUSTSUPP_CODE"].ToString();
                                        // This value is overwritten further down by
                                        // VD_CUSTSUPP_TYPE, but the column vd_custsupp_desc must
                                        // still exist in the detail table or this line throws.
                                        vchrDet.DVD_CUSTSUPP_TYPE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["vd_custsupp_desc"].ToString();
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_EXCH_RATE"] != DBNull.Value)
                                            vchrDet.DVD_EXCH_RATE = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_EXCH_RATE"]);
                                        else
                                            vchrDet.DVD_EXCH_RATE = 0;
                                        vchrDet.DVD_FCTRANS_TAG = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_FCTRANS_TAG"].ToString();

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"] != DBNull.Value)
                                            vchrDet.DVD_DR_REPCURR1 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR1"]);
                                        else
                                            vchrDet.DVD_DR_REPCURR1 = 0;
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"] != DBNull.Value)
                                            vchrDet.DVD_CR_REPCURR1 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR1"]);
                                        else
                                            vchrDet.DVD_CR_REPCURR1 = 0;

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"] != DBNull.Value)
                                            vchrDet.DVD_DR_REPCURR2 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR2"]);
                                        else
                                            vchrDet.DVD_DR_REPCURR2 = 0;
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"] != DBNull.Value)
                                            vchrDet.DVD_CR_REPCURR2 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR2"]);
                                        else
                                            vchrDet.DVD_CR_REPCURR2 = 0;

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"] != DBNull.Value)
                                            vchrDet.DVD_DR_REPCURR3 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR3"]);
                                        else
                                            vchrDet.DVD_DR_REPCURR3 = 0;
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"] != DBNull.Value)
                                            vchrDet.DVD_CR_REPCURR3 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR3"]);
                                        else
                                            vchrDet.DVD_CR_REPCURR3 = 0;

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"] != DBNull.Value)
                                            vchrDet.DVD_DR_REPCURR4 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR4"]);
                                        else
                                            vchrDet.DVD_DR_REPCURR4 = 0;
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"] != DBNull.Value)
                                            vchrDet.DVD_CR_REPCURR4 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR4"]);
                                        else
                                            vchrDet.DVD_CR_REPCURR4 = 0;

                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"] != DBNull.Value)
                                            vchrDet.DVD_DR_REPCURR5 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_DR_REPCURR5"]);
                                        else
                                            vchrDet.DVD_DR_REPCURR5 = 0;
                                        if (ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"] != DBNull.Value)
                                            vchrDet.DVD_CR_REPCURR5 = Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CR_REPCURR5"]);
                                        else
                                            vchrDet.DVD_CR_REPCURR5 = 0;

                                        vchrDet.DVD_REF1 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF1"].ToString();
                                        vchrDet.DVD_REF2 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF2"].ToString();
                                        vchrDet.DVD_REF3 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF3"].ToString();

                                        // The site code comes from UXUtilities.SiteCode, not from
                                        // the detail row.
                                        vchrDet.DVD_SITE_CODE = UXUtilities.SiteCode;
                                        vchrDet.DVD_PACKET_RECVD = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PACKET_RECVD"] != DBNull.Value ? Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PACKET_RECVD"]) : 0;
                                        vchrDet.DVD_PACKET_SENT = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PACKET_SENT"] != DBNull.Value ? Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_PACKET_SENT"]) : 0;
                                        vchrDet.DVD_ANALYSIS1 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ANALYSIS1"].ToString();
                                        vchrDet.DVD_ANALYSIS2 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ANALYSIS2"].ToString();
                                        vchrDet.DVD_ANALYSIS3 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ANALYSIS3"].ToString();
                                        vchrDet.DVD_ANALYSIS4 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ANALYSIS4"].ToString();
                                        vchrDet.DVD_ANALYSIS5 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_ANALYSIS5"].ToString();
                                        // Customer/supplier code and type are assigned again here;
                                        // these later assignments are the values that get saved.
                                        vchrDet.DVD_CUSTSUPP_CODE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CUSTSUPP_CODE"].ToString();
                                        vchrDet.DVD_CUSTSUPP_TYPE = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_CUSTSUPP_TYPE"].ToString();
                                        vchrDet.DVD_REF_11 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF_11"].ToString();
                                        vchrDet.DVD_REF_12 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF_12"].ToString();
                                        vchrDet.DVD_REF_13 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF_13"].ToString();
                                        vchrDet.DVD_REF_14 = ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF_14"] != DBNull.Value ? Convert.ToDecimal(ldsDetl.Tables["GL_VCHRDETAIL"].DefaultView[i]["VD_REF_14"]) : 0;
                                        vchrDet.DVD_SERNO = ledgerno;

                                        deletingEnv.SetDetail(vchrDet);
                                        int ds = voucherDB.SaveDetils_Del(ls_VchrNo, ls_VchrType, deletingEnv);
                                    }

                                    // The voucher itself is deleted only after the master and all
                                    // detail copies have been saved; its return value decides
                                    // whether the success alert is shown.
                                    rr = voucherDB.DeleteVocuher(ls_VchrNo, ls_VchrType, deletingEnv);

                                    // Rebind raises grd_Vchrs_NeedDataSource, which reloads
                                    // vouchers of the selected type; the first remaining row is
                                    // then selected.
                                    grd_Vchrs.Rebind();
                                    grd_Vchrs.MasterTableView.Items[0].Selected = true;
                                }
                                catch (Exception ex)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(ex.ToString()) + "');</script>", false);

                                }
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This voucher is already deleted');</script>", false);
                            }
                        }
                        else
                        {

                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This voucher is system genrated can not delete');</script>", false);
                        }

                        // rr stays 0 when any check or the try block stops before DeleteVocuher
                        // returns, so no success alert appears in those cases.
                        if (rr > 0)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Delete Successfully');</script>", false);
                        }
                    }
                }
                else
                {

                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('No Voucher Exist For Deletion');</script>", false);
                }
            }

        }

        /// <summary>
        /// Opens the entry page in new-voucher mode (case=N) for the selected voucher type. It
        /// copies the selected type's code and title, and also the selected voucher's fields when
        /// the type has vouchers. A system-generated type, or a period-closed flag of "1", gets an
        /// alert instead. Otherwise the redirect happens unless UXUtilities.TagStatusCalendar is
        /// "1", in which case the user is told the period is closed.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {

            try
            {
                if (grd_vchrLst.SelectedItems.Count > 0)
                {
                    // Enumerates the selected data-key pairs and copies VT_CODE and VT_TITLE;
                    // other keys in the dictionary are ignored.
                    foreach (DictionaryEntry myDE in grd_vchrLst.SelectedValues)
                    {
                        if (myDE.Key.ToString() == "VT_CODE") Vchr_code.Value = myDE.Value.ToString();
                        if (myDE.Key.ToString() == "VT_TITLE") Vchr_title.Value = myDE.Value.ToString();
                    }
                }



                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                    Vchr_No.Value = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());
                    Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                    Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
                }



                string vchrtype = _vchrtype.Value.ToString();
                // Throws NullReferenceException when no type row is selected; the general catch
                // turns this into the "select row" alert.
                ii_systm = int.Parse(grd_vchrLst.SelectedValues["VT_SYSTYPE"].ToString());
                if (((ii_systm != gi_Normal) || gs_CurrentPeriodClosed == gs_POSTED))
                {
                    // These toolbar flags are changed only in the system-generated branch, before
                    // the alert.
                    TopControl.newEnabled = true;
                    TopControl.TopVerifyEnabled = true;
                    TopControl.TopUnVerifyEnabled = true;
                    TopControl.TopEditEnabled = true;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('sytem genrated voucher cannot Create ');</script>", false);

                }
                else if (gs_CurrentPeriodClosed != gs_POSTED)
                {

                    if (UXUtilities.TagStatusCalendar != "1")
                    {
                        // Query string values are concatenated without URL encoding, so a title
                        // containing & or # would split or cut off the parameters.
                        Response.Redirect("IVoucherEntry.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&VchrType=" + Vchr_code.Value.ToString() + "&title=" + Vchr_title.Value.ToString() + "&case=N" + "&Vchrno=" + Vchr_No.Value.ToString());
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This Period is already closed ');</script>", false);
                    }
                }


            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please select row for performing selected oprations   ');</script>", false);

            }
        }

        /// <summary>
        /// Opens the selected voucher on the entry page in view mode (case=V). Deleted vouchers get
        /// an alert instead, and an empty voucher grid gets a "no voucher" alert. Other failures,
        /// such as a missing selection, fall into the general catch.
        /// </summary>
        private void TopView_Click(object sender, EventArgs e)
        {
            iSherp_Core.GL.IDBVoucherEntry voucherDB = new GLSetup.VoucherEntry();
            IEnvelope envellopePrimaryKey = new Envelope();
            try
            {
                #region testrst
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                    Vchr_No.Value = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());
                    Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                    Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
                }

                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    // is_Deleted was filled just above in the same request, so the check reflects
                    // the row selected now.
                    if (is_Deleted == 1)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('This voucher is  deleted');</script>", false);

                    }
                    else
                    {
                        Response.Redirect("IVoucherEntry.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&VchrType=" + Vchr_code.Value.ToString() + "&title=" + Vchr_title.Value.ToString() + "&Vchrno=" + Vchr_No.Value.ToString() + "&case=V");
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert(' It has no Voucher select other  ');</script>", false);

                }
                #endregion
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please select row for performing selected oprations   ');</script>", false);

            }
        }

        /// <summary>
        /// Opens the selected voucher on the entry page for editing. The checks run in this order:
        /// system type or period-closed flag, posted or verified, and the VTU_ALLOWMODIFY right of
        /// the selected type. A deleted voucher then goes to case=R and any other to case=E. For
        /// example, PST_TAG "0", VERIFIED "0", allow "1" and VM_DELETED 1 leads to case=R.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {

                #region testrst
                if (grd_Vchrs.MasterTableView.Items.Count > 0)
                {
                    ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                    Vchr_No.Value = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                    ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                    is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());
                    ii_systm = int.Parse(grd_vchrLst.SelectedValues["VT_SYSTYPE"].ToString());
                    Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                    Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
                    // An empty value or "0" denies editing; any other value allows it.
                    string allow = grd_vchrLst.SelectedValues["VTU_ALLOWMODIFY"].ToString();



                    if (((ii_systm != gi_Normal) || gs_CurrentPeriodClosed == gs_POSTED))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sytem genrated voucher cannot delete or Edit ');</script>", false);

                    }
                    else if ((ls_Posted == gs_POSTED || ls_Verified != gs_NO) || (gs_CurrentPeriodClosed == gs_YES))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher is posted or verified. You cannot Edit this voucher.');</script>", false);

                    }
                    else if (String.IsNullOrEmpty(allow) || allow == "0")
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Current user does not have right to edit selected vocuher type.');</script>", false);

                    }
                    else if (is_Deleted == 1)
                    {
                        Response.Redirect("IVoucherEntry.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&VchrType=" + Vchr_code.Value.ToString() + "&title=" + Vchr_title.Value.ToString() + "&Vchrno=" + Vchr_No.Value.ToString() + "&case=R");
                    }
                    else if (grd_Vchrs.MasterTableView.Items.Count > 0)
                    {

                        Response.Redirect("IVoucherEntry.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&VchrType=" + Vchr_code.Value.ToString() + "&title=" + Vchr_title.Value.ToString() + "&Vchrno=" + Vchr_No.Value.ToString() + "&case=E");


                    }

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('There is no Vocuher to Edit');</script>", false);
                }

                #endregion
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please select row for performing selected oprations   ');</script>", false);

            }


        }

        /// <summary>
        /// Telerik raises this when grd_vchrLst needs data, for example on paging, filtering or
        /// Rebind. It refills the type grid through GridPopulationCustomPaging with _istrue, which
        /// is false here unless Page_Load set it earlier in the same request. In that case the
        /// voucherno argument is ignored and the grid's current filters apply.
        /// </summary>
        protected void grd_vchrLst_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
            DataSet dsVouchers = ((DataSet)vchr_BL.GetAllVoucherType("SUPER", UXUtilities.CompanyCode).GetMaster());
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, vchr_BL, _istrue, Request.QueryString["voucherno"]);

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                grd_vchrLst.MasterTableView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Changing the voucher type reloads grd_Vchrs for that type, selects its first voucher and
        /// refreshes the status line.
        /// </summary>
        protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
            Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
            BindVoucherGrid(Vchr_code.Value);
            EnableDisableTopControlAccToVchrTyp();
        }

        /// <summary>
        /// Telerik raises this when grd_Vchrs needs data, such as after Rebind in the delete
        /// handler. It fetches vouchers of the selected type for the current company, year, period
        /// and site; with no type selected the grid gets no new source.
        /// </summary>
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (grd_vchrLst.SelectedValues != null)
            {
                Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();

                DataSet dvch = ((DataSet)vchr_BL.GetVouchers((Vchr_code.Value.ToString()), UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster());

                grd_Vchrs.DataSource = dvch;
            }
        }

        /// <summary>
        /// Shows a tick or a cross for each voucher row. Any non-empty verified text other than "0"
        /// shows the verified tick, and only a posted text of exactly "1" shows the posted tick.
        /// Exceptions are swallowed, so a row lacking one of the labels or images is left without
        /// icons instead of failing the whole bind.
        /// </summary>
        protected void grd_Vchrs_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;

                    string verified = (dataItem.FindControl("lblVerified") as System.Web.UI.WebControls.Label).Text;
                    string posted = (dataItem.FindControl("lblPosted") as System.Web.UI.WebControls.Label).Text;
                    if (!string.IsNullOrEmpty(verified) && verified != "0")
                    {
                        System.Web.UI.WebControls.Image img = (dataItem.FindControl("ver_tick") as System.Web.UI.WebControls.Image);
                        img.Visible = true;
                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img = (dataItem.FindControl("ver_cross") as System.Web.UI.WebControls.Image);
                        img.Visible = true;
                    }
                    if (posted == "1")
                    {
                        System.Web.UI.WebControls.Image img = (dataItem.FindControl("img_tick") as System.Web.UI.WebControls.Image);
                        img.Visible = true;
                    }
                    else
                    {
                        System.Web.UI.WebControls.Image img = (dataItem.FindControl("img_cross") as System.Web.UI.WebControls.Image);
                        img.Visible = true;
                    }

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Loads the vouchers of type vchrCode, binds grd_Vchrs, selects the first voucher and
        /// fills the status label from it. The data set is also stored in Session["VoucherList"],
        /// which verification and unverification filter later. The type's verification tag decides
        /// whether the Verify and Unverify buttons are shown.
        /// </summary>
        private void BindVoucherGrid(string vchrCode)
        {

            iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
            iSherp_Core.GL.IDBVoucherEntry vchrEntry_BL = new GLSetup.VoucherEntry();

            // The site code is passed twice, as both of the last two arguments of GetVouchers.
            DataSet dvch = ((DataSet)vchr_BL.GetVouchers(vchrCode, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster());

            grd_Vchrs.DataSource = dvch;
            // Stores the same data set the grid shows, so the row filters in the verify handlers
            // see exactly what the user sees.
            Session["VoucherList"] = dvch;

            IEnvelope vchrEnv = new Envelope();
            vchrEnv.ID = vchrCode;

            // A tag result of "1" shows the Verify and Unverify buttons and enables them through
            // UXUtilities with 1; any other value hides them and passes 0.
            string tagR = vchrEntry_BL.tag(vchrEnv);
            if (tagR == "1")
            {
                TopControl.TopVerifyVisible = true;
                TopControl.TopUnverifyVisible = true;
                UXUtilities.EnableDisableTopControl_Verification(this.TopControl, 1);
            }
            else
            {
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                UXUtilities.EnableDisableTopControl_Verification(this.TopControl, 0);
            }

            // DataBind must run before the items are read below; until then MasterTableView.Items
            // holds no rows from the new source.
            grd_Vchrs.DataBind();
            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                grd_Vchrs.MasterTableView.Items[0].Selected = true;
                // The voucher number and the status fields below are read by cell position, so
                // they depend on the order of the grid's columns.
                Vchr_No.Value = grd_Vchrs.MasterTableView.Items[0].Cells[4].Text.ToString();


                string created = grd_Vchrs.MasterTableView.Items[0].Cells[8].Text.ToString();
                string createdOn = grd_Vchrs.MasterTableView.Items[0].Cells[9].Text.ToString();

                string lastmod = grd_Vchrs.MasterTableView.Items[0].Cells[10].Text.ToString();
                string user = grd_Vchrs.MasterTableView.Items[0].Cells[3].Text.ToString();
                string userlastmod = grd_Vchrs.MasterTableView.Items[0].Cells[3].Text.ToString();

                // SelectedValues refers to the row selected just above, so the verifier data
                // belongs to the first voucher.
                string verifier = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                // Keeps only the text after the last '[' and removes ']' characters. For example,
                // "[U1][U2]" splits into "", "U1]" and "U2]", and the result is "U2"; a value
                // without brackets is kept except for any ']'.
                string verifierlasmod = grd_Vchrs.SelectedValues["VM_VERUSR_HIST"].ToString();
                if (!string.IsNullOrEmpty(verifierlasmod))
                {
                    string[] gg = verifierlasmod.Split('[');
                    verifierlasmod = "";
                    string ff = gg.Last();

                    for (int i = 0; i < ff.Length; i++)
                    {
                        char ss = ff[i];
                        verifierlasmod += ss.ToString().Replace("]", "");
                    }
                }

                if (!string.IsNullOrEmpty(verifier))
                    if (verifier == "0")
                        userlastmod = lastmod;
                // Cell 3 holds the posting tag; "1" is shown as "Yes" and anything else as "No".
                if (user == "1")
                {
                    user = "Yes";
                }
                else
                {
                    user = "No";
                }
                lblstatus.Visible = true;
                lblstatus.Text = "Created By:" + created + " Created When:" + createdOn + " Last Modified By:" + lastmod + "Verified By:" + verifierlasmod + "Posted:" + user;
                // Refreshes the panel holding the status label during an asynchronous postback,
                // since the label lives in messageUpdatePanel.
                messageUpdatePanel.Update();
            }
        }

        /// <summary>
        /// Works like BindVoucherGrid but does not call DataBind and does not select row 0, so the
        /// voucher the user just clicked stays selected. Vchr_No and the created and modified
        /// fields still come from the first item, while the verifier comes from the selected row.
        /// It also passes the selected voucher's number, the hidden year and type, and the current
        /// period to RptVoucherExplorer for the print popup.
        /// </summary>
        private void BindVoucherGrid_Showbtn(string vchrCode)
        {

            iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
            iSherp_Core.GL.IDBVoucherEntry vchrEntry_BL = new GLSetup.VoucherEntry();

            DataSet dvch = ((DataSet)vchr_BL.GetVouchers(vchrCode, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster());

            grd_Vchrs.DataSource = dvch;
            Session["VoucherList"] = dvch;

            IEnvelope vchrEnv = new Envelope();
            vchrEnv.ID = vchrCode;

            string tagR = vchrEntry_BL.tag(vchrEnv);
            if (tagR == "1")
            {
                TopControl.TopVerifyVisible = true;
                TopControl.TopUnverifyVisible = true;
                UXUtilities.EnableDisableTopControl_Verification(this.TopControl, 1);
            }
            else
            {
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                UXUtilities.EnableDisableTopControl_Verification(this.TopControl, 0);
            }

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                Vchr_No.Value = grd_Vchrs.MasterTableView.Items[0].Cells[4].Text.ToString();


                string created = grd_Vchrs.MasterTableView.Items[0].Cells[8].Text.ToString();
                string createdOn = grd_Vchrs.MasterTableView.Items[0].Cells[9].Text.ToString();

                string lastmod = grd_Vchrs.MasterTableView.Items[0].Cells[10].Text.ToString();
                string user = grd_Vchrs.MasterTableView.Items[0].Cells[3].Text.ToString();
                string userlastmod = grd_Vchrs.MasterTableView.Items[0].Cells[3].Text.ToString();

                string verifier = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                string verifierlasmod = grd_Vchrs.SelectedValues["VM_VERUSR_HIST"].ToString();
                if (!string.IsNullOrEmpty(verifierlasmod))
                {
                    string[] gg = verifierlasmod.Split('[');
                    verifierlasmod = "";
                    string ff = gg.Last();

                    for (int i = 0; i < ff.Length; i++)
                    {
                        char ss = ff[i];
                        verifierlasmod += ss.ToString().Replace("]", "");
                    }
                }

                if (!string.IsNullOrEmpty(verifier))
                    if (verifier == "0")
                        userlastmod = lastmod;
                if (user == "1")
                {
                    user = "Yes";
                }
                else
                {
                    user = "No";
                }
                lblstatus.Visible = true;
                lblstatus.Text = "Created By:" + created + " Created When:" + createdOn + " Last Modified By:" + lastmod + " Verified By:" + verifierlasmod + " Posted:" + user;

                lblstatus.Visible = true;
                messageUpdatePanel.Update();

                // Each selected voucher overwrites the explorer's properties, so with several
                // selected rows the last one wins.
                foreach (Telerik.Web.UI.GridDataItem voucher in this.grd_Vchrs.SelectedItems)
                {

                    RptVoucherExplorer.VoucherNo = ((Telerik.Web.UI.GridEditableItem)voucher)["VM_NO"].Text;
                    RptVoucherExplorer.YearValue = _year.Value;
                    RptVoucherExplorer.Vouchertype = _vchrtype.Value;
                    RptVoucherExplorer.periodval = UXUtilities.Curr_Per.ToString();
                }

            }


        }

        /// <summary>
        /// Stores the selected type's VT_SYSTYPE in ii_systm. The value lasts only for this
        /// request, so the handlers parse it again themselves when they need it.
        /// </summary>
        private void EnableDisableTopControlAccToVchrTyp()
        {

            ii_systm = int.Parse(grd_vchrLst.SelectedValues["VT_SYSTYPE"].ToString());
        }

        protected void grd_vchrLst_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }

        /// <summary>
        /// On any command from the voucher grid, sets Edit and Delete for the selected voucher.
        /// Posted or verified vouchers, or a period-closed flag of "1", keep only View available.
        /// The local variables shadow the class fields, so the fields are left untouched.
        /// </summary>
        protected void grd_Vchrs_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                string ls_VchrType = grd_Vchrs.SelectedValues["VM_VCHR_TYPE"].ToString();
                Vchr_No.Value = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                string ls_VchrNo = grd_Vchrs.SelectedValues["VM_NO"].ToString();
                string ls_Posted = grd_Vchrs.SelectedValues["VM_PST_TAG"].ToString();
                string ls_Verified = grd_Vchrs.SelectedValues["VM_VERIFIED"].ToString();
                int is_Deleted = int.Parse(grd_Vchrs.SelectedValues["VM_DELETED"].ToString());

                if ((ls_Posted == gs_POSTED || ls_Verified != gs_NO) || (gs_CurrentPeriodClosed == gs_YES))
                {
                    TopControl.TopEditVisible = false;
                    TopControl.TopEditEnabled = false;
                    TopControl.TopViewVisible = true;
                    TopControl.TopViewEnabled = true;
                    TopControl.TopDeleteEnabled = false;
                }
                else
                {
                    TopControl.TopEditVisible = true;
                    TopControl.TopEditEnabled = true;
                    TopControl.TopViewVisible = true;
                    TopControl.TopViewEnabled = true;
                    TopControl.TopDeleteEnabled = true;
                }
            }
        }



        /// <summary>
        /// Fills a RadGrid with one page of voucher types filtered on the server. The code filter
        /// is either forced to type (when istrue) or taken from the grid's current filter value,
        /// and the title filter always comes from the grid. GridPopulationResult returns the page
        /// rows as the envelope master and the total count as the detail. The count becomes
        /// VirtualItemCount, so the pager covers the whole result. For example, a total of 45 with
        /// PageSize 10 shows five pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID,
            iSherp_Core.GL.IBLVoucher _bls, bool istrue, string type)
        {
            string filterData;
            IEnvelope env = new Envelope();

            RadGrid rg = GridID;
            string FilterCode = FilterColumnCode;
            string FilterValue = FilterColumnDescri;
            // Assigning CurrentFilterValue stores the forced type in the column itself, so the
            // grid's filter box shows it and later NeedDataSource calls reuse it.
            if (istrue)
                filterData = rg.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue = type;
            else
                filterData = rg.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

            string FilterValueData = rg.MasterTableView.Columns.FindByUniqueName(FilterValue).CurrentFilterValue;

            // Holds the zero-based page index, not a row offset; page three is sent as 2.
            int startRowIndex = rg.CurrentPageIndex;
            int pageSize = rg.PageSize;
            string users = UXUtilities.User_ID;

            string companycode = UXUtilities.CompanyCode;
            env = _bls.GridPopulationResult(startRowIndex, pageSize,
            filterData, FilterValueData, users, companycode);
            DataSet dataset = (DataSet)env.GetMaster();
            // The detail must be a boxed int; any other type makes this cast throw
            // InvalidCastException.
            int nCount = (int)env.GetDetail();
            rg.VirtualItemCount = nCount;
            rg.AllowPaging = true;
            rg.AllowCustomPaging = true;
            rg.DataSource = dataset;
        }

        /// <summary>
        /// Like GridPopulationCustomPaging with istrue set: it always writes type into the code
        /// column's filter before querying one page and setting the virtual item count.
        /// </summary>
        public void CallBack(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID,
                                         iSherp_Core.GL.IBLVoucher _bls, string type)
        {
            IEnvelope env = new Envelope();
            RadGrid rg = GridID;
            string FilterCode = FilterColumnCode;
            string FilterValue = FilterColumnDescri;
            string filterData = rg.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue = type;

            string FilterValueData = rg.MasterTableView.Columns.FindByUniqueName(FilterValue).CurrentFilterValue;
            int startRowIndex = rg.CurrentPageIndex;
            int pageSize = rg.PageSize;
            string users = UXUtilities.User_ID;
            string companycode = UXUtilities.CompanyCode;

            env = _bls.GridPopulationResult(startRowIndex, pageSize,
             filterData, FilterValueData, users, companycode);
            DataSet dataset = (DataSet)env.GetMaster();
            int nCount = (int)env.GetDetail();
            rg.VirtualItemCount = nCount;
            rg.AllowPaging = true;
            rg.AllowCustomPaging = true;
            rg.DataSource = dataset;

        }

        /// <summary>
        /// Runs when the user selects another voucher. It resets the toolbar much like the first
        /// load but enables Delete and hides Verify and Unverify. It then calls
        /// BindVoucherGrid_Showbtn, which shows those two buttons again when the type requires
        /// verification, so the reset must come first.
        /// </summary>
        protected void grd_Vchrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopClearVisible = false;
            TopControl.TopUndoVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            #region TopRelatedEnabledproperties
            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;
            TopControl.TopNewEnabled = true;
            TopControl.TopDeleteEnabled = true;
            TopControl.TopEditEnabled = true;
            TopControl.saveEnabled = false;
            #endregion
            TopControl.TopSaveVisible = false;

            DataSet ds = new DataSet();
            // The type is read again from the type grid so the status line and the report explorer
            // use the currently highlighted type.
            Vchr_code.Value = grd_vchrLst.SelectedValues["VT_CODE"].ToString();
            Vchr_title.Value = grd_vchrLst.SelectedValues["VT_TITLE"].ToString();
            BindVoucherGrid_Showbtn(Vchr_code.Value);
            EnableDisableTopControlAccToVchrTyp();



        }

        protected void voucher_Click(object sender, EventArgs e)
        {
        }
    }
}
