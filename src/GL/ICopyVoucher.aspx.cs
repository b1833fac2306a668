/*
 * Lets a user pick a voucher type in grd_vchrLst, lists that type's vouchers for the session's
 * company, year, period and site in grd_Vchrs, and copies selected vouchers into a target voucher
 * type through the mp1 modal popup. Page_Load selects the first type and calls BindVoucherGrid.
 * btn_copy_Click fills the popup's company, period and target-type lists and records the
 * autonumber flag in ViewState. btnOkay_Click copies each selected voucher under its own number,
 * or copies a single voucher under a number built by CreateVoucherNumber_Copy and ValidateVoucher.
 * State carries across postbacks only through the Vchr_code hidden field, ViewState, Session and
 * control state, because the instance fields are rebuilt on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Data.SqlClient;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class ICopyVoucher : System.Web.UI.Page
    {
        /// <summary>
        /// Code last passed to BindVoucherGrid; like every field here it lasts only for the current
        /// request.
        /// </summary>
        string vouchercode = "";
        string autono = "";
        /// <summary>
        /// Value of VT_SYSTYPE that a target voucher type must have before btnOkay_Click copies
        /// anything into it.
        /// </summary>
        int gi_Normal = 1;
        string CurrDt;
        /// <summary>
        /// Start date of the chosen period. btnOkay_Click assigns it before it calls
        /// CreateVoucherNumber_Copy and the single-copy methods, which read it in the same request.
        /// </summary>
        DateTime _CurrDt;
        int ii_systm = 0;
        /// <summary>
        /// Selected period from ddl_Period, converted to int where it is passed to the business
        /// layer.
        /// </summary>
        Decimal period = 0;

        
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl Ctrl = (HtmlGenericControl)Master.FindControl("contenttitle");
            Ctrl.InnerText = "Copy Voucher";
            HtmlGenericControl Ctrl_Ctrl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Ctrl_Ctrl.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 2, 1);
            UXUtilities.ShowGroups(Master, 0);
            // Runs only on the first request; later rebinds of the grids go through the
            // NeedDataSource handlers.
            if (!Page.IsPostBack)
            {

                IBLVoucher bls = new GLSetup.Voucher_BL();
                DataSet MDs_Grid = (DataSet)bls.GetAllVoucherType(UXUtilities.User_ID, UXUtilities.CompanyCode).GetMaster();
                grd_vchrLst.DataSource = MDs_Grid;
                grd_vchrLst.DataBind();

                // When at least one type exists, the first row is selected and the text of its
                // cell at index 2 becomes the type code in Vchr_code, which later handlers read.
                // With no rows, grd_Vchrs is left unbound.
                if (grd_vchrLst.MasterTableView.Items.Count > 0)
                {
                    grd_vchrLst.MasterTableView.Items[0].Selected = true;
                    Vchr_code.Value = grd_vchrLst.MasterTableView.Items[0].Cells[2].Text.ToString();
                    this.BindVoucherGrid(Vchr_code.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Telerik raises this when the grid needs data again, for example on paging or filtering.
        /// The full data set assigned here is then replaced by GridPopulationCustomPaging with a
        /// single page.
        /// </summary>
        protected void grd_vchrLst_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLVoucher bls = new GLSetup.Voucher_BL();
            DataSet MDs_Grid = (DataSet)bls.GetAllVoucherType(UXUtilities.User_ID, UXUtilities.CompanyCode).GetMaster();
            grd_vchrLst.DataSource = MDs_Grid;
            this.GridPopulationCustomPaging("VT_CODE", "VT_TITLE", grd_vchrLst, bls, UXUtilities.User_ID, UXUtilities.CompanyCode);
        }

        /// <summary>
        /// Reads the current filter text of the code and title columns and the grid's page index
        /// and size, then asks the business layer for that page only. The envelope's master is the
        /// page's DataSet and its detail is the total match count. The count becomes
        /// VirtualItemCount so the pager is sized to all matches: for example, 45 matches with page
        /// size 10 gives 5 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls, string user, string companycode)
        {
            IEnvelope en = new Envelope();
            RadGrid rgid = GridID;
            string coy_CodeFilter = FilterColumnCode;
            string coy_NameFilter = FilterColumnDescri;
            string str_CodeFilter = rgid.MasterTableView.Columns.FindByUniqueName(coy_CodeFilter).CurrentFilterValue;
            string str_NameFilter = rgid.MasterTableView.Columns.FindByUniqueName(coy_NameFilter).CurrentFilterValue;
            int ipgindx = rgid.CurrentPageIndex;
            int ipgSz = rgid.PageSize;
            en = _bls.GridPopulationResult(ipgindx, ipgSz, str_CodeFilter, str_NameFilter, user, companycode);
            DataSet Ds_Empls = (DataSet)en.GetMaster();
            // Unboxing cast; it throws if the business layer returns anything other than a boxed
            // int.
            int Count = (int)en.GetDetail();
            rgid.VirtualItemCount = Count;
            rgid.AllowPaging = true;
            rgid.AllowCustomPaging = true;
            rgid.DataSource = Ds_Empls;
        }

        protected void grd_vchrLst_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataSet MDs_Details = new DataSet();

            // SelectedValues reads the grid's data keys, so VT_CODE must be a data key of
            // grd_vchrLst.
            Vchr_code.Value = this.grd_vchrLst.SelectedValues["VT_CODE"].ToString();
            this.BindVoucherGrid(Vchr_code.Value);
            // Both update panels are refreshed explicitly so the partial postback redraws the
            // voucher list and the buttons.
            vchr_updt.Update();
            UpdatePanel1.Update();

        }

        /// <summary>
        /// Re-queries the autonumber flag for the newly chosen target type and stores it under
        /// Vchrno_copy, the key CreateVoucherNumber_Copy reads. "0" enables the number box for a
        /// hand-typed number. Any other value disables it. The box is cleared in both cases.
        /// </summary>
        protected void ddlVchr_typ_OnSelectedIndexChanged(object sender, EventArgs e)
        {

            string value = this.ddlVchr_typ.SelectedValue;
            IDBVoucherEntry day = new VoucherEntry();

            string VoucherNo_Copy = day.autonumber(this.ddlVchr_typ.SelectedValue, UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;
            this.ViewState["Vchrno_copy"] = VoucherNo_Copy;
           
            if (VoucherNo_Copy == "0")
            {
                txt_vchrnumb.Enabled = true;
                txt_vchrnumb.Text = "";
            }
                
            else
            {
                txt_vchrnumb.Enabled = false;
                txt_vchrnumb.Text = "";
            }

        }

        /// <summary>
        /// Rebinds the voucher list with GetVouchers for the type held in Vchr_code. The site code
        /// is passed for both site arguments.
        /// </summary>
        protected void grd_Vchrs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            IBLVoucher bls = new GLSetup.Voucher_BL();
            DataSet MDs_Grid = (DataSet)bls.GetVouchers(Vchr_code.Value.ToString(), UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();
            grd_Vchrs.DataSource = MDs_Grid;
        }

        protected void grd_Vchrs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void voucher_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Shows a tick or a cross for each row from the hidden lblVerified and lblPosted labels.
        /// Only "1" counts as set, and any other text shows the cross. Any exception is swallowed,
        /// so a row that lacks one of these controls keeps its images as the markup left them.
        /// </summary>
        protected void grd_Vchrs_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    string Verified = (item.FindControl("lblVerified") as Label).Text;
                    string Posted = (item.FindControl("lblPosted") as Label).Text;
                    if (Verified == "1")
                    {
                        Image Ver_tick = item.FindControl("ver_tick") as Image;
                        Ver_tick.Visible = true;
                    }
                    else
                    {
                        Image Ver_cross = item.FindControl("ver_cross") as Image;
                        Ver_cross.Visible = true;
                    }

                    if (Posted == "1")
                    {
                        Image img_tick = item.FindControl("img_tick") as Image;
                        img_tick.Visible = true;
                    }
                    else
                    {
                        Image img_cross = item.FindControl("img_cross") as Image;
                        img_cross.Visible = true;
                    }
                }
            }
            catch (Exception theErr)
            {
            }
        }     

        /// <summary>
        /// Stores the type code in the field and in Session["vchrcode"], then binds
        /// GetNotDltdVouchers for it. Earlier selected indexes are cleared first so they do not
        /// carry over to another type's rows. When at least one voucher is listed, the copy button
        /// is enabled and the company list is refilled.
        /// </summary>
        private void BindVoucherGrid(string vchrCode)
        {
            vouchercode = vchrCode;
            Session["vchrcode"] = vchrCode;
            IBLVoucher Bvl = new GLSetup.Voucher_BL();
            DataSet MDs_Grid = (DataSet)Bvl.GetNotDltdVouchers(vchrCode, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.SiteCode).GetMaster();
            grd_Vchrs.DataSource = MDs_Grid;
            grd_Vchrs.SelectedIndexes.Clear();
            grd_Vchrs.DataBind();

            if (grd_Vchrs.MasterTableView.Items.Count > 0)
            {
                btn_copy.Enabled = true;

                DataSet MDs_Company = (DataSet)Bvl.GetAllCompanies().GetMaster();

                ddl_Company.DataSource = MDs_Company;
                ddl_Company.DataValueField = "CI_CODE";
                ddl_Company.DataTextField = "CI_NAME";
                ddl_Company.DataBind();
                // The placeholder at index 0 has a single space as its value.
                ddl_Company.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Please Select Company", " "));
                Updt_btns.Update();
            }
            else
            {
                Updt_btns.Update();
            }
        }
        /// <summary>
        /// Prepares and opens the copy popup, and needs at least one selected voucher.
        /// </summary>
        protected void btn_copy_Click(object sender, EventArgs e)
        {
            txt_vchrnumb.Text = "";
            
            if (grd_Vchrs.SelectedItems.Count > 0)
            {
                IBLVoucher Bvl = new GLSetup.Voucher_BL();
                DataSet MDs_Company = (DataSet)Bvl.GetAllCompanies().GetMaster();

                ddl_Company.DataSource = MDs_Company;
                ddl_Company.DataValueField = "CI_CODE";
                ddl_Company.DataTextField = "CI_NAME";
                ddl_Company.DataBind();
                // The current company is selected before the blank item is inserted at index 0, so
                // the selection stays on the company item.
                ddl_Company.SelectedValue = UXUtilities.CompanyCode.ToString();
                ddl_Company.Items.Insert(0, new System.Web.UI.WebControls.ListItem("", " "));


                DataSet MDs_Period = (DataSet)Bvl.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();


                string _Value = "";
                // Each CL_PER is rewritten through Conversion_DecimaltoString so the list values
                // have the same text as Curr_Per.ToString(). Setting SelectedValue to text that
                // matches no item throws.
                for (int k = 0; k < MDs_Period.Tables[0].Rows.Count; k++)
                {
                    _Value = UXUtilities.Conversion_DecimaltoString(MDs_Period.Tables[0].Rows[k]["CL_PER"].ToString());
                    MDs_Period.Tables[0].Rows[k]["CL_PER"] = _Value;
                    MDs_Period.AcceptChanges();
                }

                ddl_Period.DataSource = MDs_Period;
                ddl_Period.DataValueField = MDs_Period.Tables[0].Columns["CL_PER"].ToString();
                ddl_Period.DataTextField = MDs_Period.Tables[0].Columns["CL_TITLE"].ToString();
                ddl_Period.DataBind();
                ddl_Period.SelectedValue = UXUtilities.Curr_Per.ToString();
                // Provisional date taken from the first period row; btnOkay_Click replaces it with
                // the start date of the row that is actually selected.
                CurrDt = MDs_Period.Tables[0].Rows[0]["CL_ST_DT"].ToString();
                _CurrDt = Convert.ToDateTime(CurrDt);

                // This preselects the source type as the target, so the autonumber flag read next
                // matches the target shown in the popup.
                this.BindVchrTypCmbobx();

                IDBVoucherEntry day = new VoucherEntry();
                // The flag is stored under both keys. "0" prefills the number box with the
                // selected voucher's VM_NO and lets the user edit it. Any other value disables the
                // box.
                autono = day.autonumber(this.Vchr_code.Value, UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;
                this.ViewState["autono"] = autono;
                this.ViewState["Vchrno_copy"] = autono;
                if (autono == "0")
                {
                    txt_vchrnumb.Text = this.grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    txt_vchrnumb.Enabled = true;
                }
                else
                {
                    txt_vchrnumb.Enabled = false;
                }

                mp1.Show();

            }
            else
            {

                Utilities.SetMessage(this.lblMessage, "No Voucher Selected For Copying", MessageType.Success);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.btn_copy.Enabled = true;

            }
        }
        /// <summary>
        /// Runs the copy when the popup is confirmed. Periods are reloaded and normalised the same
        /// way as in btn_copy_Click so their rows line up with ddl_Period's items.
        /// </summary>
        protected void btnOkay_Click(object sender, EventArgs e)
        {
            IBLVoucher Bvl = new GLSetup.Voucher_BL();
            DataSet MDs_Period = (DataSet)Bvl.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
            string _Value = "";
            for (int k = 0; k < MDs_Period.Tables[0].Rows.Count; k++)
            {
                _Value = UXUtilities.Conversion_DecimaltoString(MDs_Period.Tables[0].Rows[k]["CL_PER"].ToString());
                MDs_Period.Tables[0].Rows[k]["CL_PER"] = _Value;
                MDs_Period.AcceptChanges();
            }
            // SelectedIndex is used as a row index. For example, selecting the third period gives
            // index 2 and reads Rows[2]["CL_ST_DT"]. This depends on ddl_Period having no inserted
            // items and on GetPeriod returning rows in the same order.
            CurrDt = MDs_Period.Tables[0].Rows[this.ddl_Period.SelectedIndex]["CL_ST_DT"].ToString();
            _CurrDt = Convert.ToDateTime(CurrDt);

            string vchr = this.ddlVchr_typ.SelectedValue;
            string posted = this.ddl_Posted.SelectedValue;
            string verified = this.ddl_verified.SelectedValue;
            period = Convert.ToDecimal(this.ddl_Period.SelectedValue);
            string per = this.ddl_Period.SelectedItem.Text;
            // The source type comes from the selected grd_vchrLst row, not from the Vchr_code
            // hidden field.
            string fromVchr = this.grd_vchrLst.SelectedValues["VT_CODE"].ToString();
            DataSet ds = (DataSet)Bvl.GetVoucherType(UXUtilities.User_ID, UXUtilities.CompanyCode, vchr).GetMaster();
            // Reads VT_SYSTYPE of the target type from the first returned row. Only a value equal
            // to gi_Normal (1) lets the copy go ahead.
            ii_systm = int.Parse(ds.Tables[0].Rows[0]["VT_SYSTYPE"].ToString());
            if (ii_systm != gi_Normal)
            {
                Utilities.SetMessage(this.lblMessage, "<span style='color:green'> You Cannot Copy Voucher(s) to system generated voucher type </span>", MessageType.Success);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
            else
            {
                // With more than one voucher selected, each is copied into the target type under
                // its own VM_NO, with the session's current period. A voucher that already exists
                // there is skipped with a message, and the loop goes on. Because the label is
                // overwritten on each pass, it ends up showing the outcome for the last voucher.
                if (this.grd_Vchrs.SelectedItems.Count > 1)
                {
                    foreach (GridDataItem row in this.grd_Vchrs.SelectedItems)
                    {
                        string selected = row["VM_NO"].Text.ToString();
                        bool value = Bvl.CheckIfVoucherExist(fromVchr, vchr, selected, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode);
                        if (!value)
                        {
                            try
                            {
                                // The header copy runs first and the detail copy second for the
                                // same voucher number. Only the detail call's result decides
                                // whether the success message is shown.
                                int getPropertyIndex = Bvl.CopyVouchers(fromVchr, vchr, selected, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, posted, verified);
                                int getPropertyIndexs = Bvl.CopyVouchersDetail(fromVchr, vchr, selected, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, posted, verified);
                                // The popup is closed after each copy attempt that does not throw,
                                // whatever the returned result.
                                this.mp1.Hide();
                                if (getPropertyIndexs == 1)
                                {
                                    Utilities.SetMessage(this.lblMessage, " <span style='color:green'> Vouchers Copied Successfully</span>", MessageType.Success);
                                    this.lblMessage.Visible = true;
                                    this.imgsuccess.Visible = true;
                                    this.imgerror.Visible = false;
                                }
                            }
                            catch (Exception err)
                            {
                                Utilities.SetMessage(this.lblMessage, err.Message, MessageType.Success);
                                this.lblMessage.Visible = true;
                                this.imgerror.Visible = true;
                            }

                        }
                        else
                        {
                            // The voucher number is HTML-encoded because the message is rendered
                            // as HTML.
                            Utilities.SetMessage(this.lblMessage, "<span style='color:green'> You Cannot Copy Voucher    " + HttpUtility.HtmlEncode(selected) + "  Already Exist In Selected Period Select Unique Voucher No </span>", MessageType.Success);
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;

                        }
                    }
                }
                else
                {
                    // The single-voucher path. The new number comes from CreateVoucherNumber_Copy,
                    // which returns an empty string when a hand-typed number already exists or the
                    // flag is neither "1" nor "0". Existence is checked in the chosen period, not
                    // the session period.
                    string selected = this.grd_Vchrs.SelectedValues["VM_NO"].ToString();
                    string toVchr = this.CreateVoucherNumber_Copy();
                    bool value = Bvl.CheckIfVoucherExist(fromVchr, vchr, toVchr, UXUtilities.CompanyCode, UXUtilities.Curr_Year, Convert.ToInt32(period), UXUtilities.SiteCode);
                    if (!value)
                    {
                        try
                        {
                            // The copy receives the session period, the chosen period and _CurrDt,
                            // which is the start date of the chosen period.
                            int getPropertyIndex = Bvl.CopySingleVoucher(fromVchr, vchr, selected, toVchr, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, Convert.ToInt32(period), _CurrDt , UXUtilities.SiteCode, posted, verified);
                            int GETINDEX = Bvl.CopySingleVoucherDetail(fromVchr, vchr, selected, toVchr, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, Convert.ToInt32(period), _CurrDt, UXUtilities.SiteCode, posted, verified);
                            this.mp1.Hide();
                            if (GETINDEX == 1)
                            {
                                Utilities.SetMessage(this.lblMessage, "<span style='color:green'> Voucher Copied Successfully </span>", MessageType.Success);
                                this.lblMessage.Visible = true;
                                this.imgsuccess.Visible = true;
                                this.imgerror.Visible = false;
                                // After a successful copy, the source type is re-read and the
                                // voucher list is rebound so the new state shows.
                                this.Vchr_code.Value = this.grd_vchrLst.SelectedValues["VT_CODE"].ToString();
                                BindVoucherGrid(Vchr_code.Value);

                            }
                        }
                        catch (Exception errr)
                        {
                            Utilities.SetMessage(this.lblMessage, errr.Message, MessageType.Success);
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(this.lblMessage, "<span style='color:red'> You Cannot Copy Voucher  " + HttpUtility.HtmlEncode(toVchr) + " Already Exist In Selected Period Select Unique Voucher No </span>", MessageType.Success);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        this.imgsuccess.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Fills the target-type list with VT_CODE as both text and value, then preselects the
        /// source type from Vchr_code. Setting SelectedValue throws if that code is not in the
        /// list.
        /// </summary>
        private void BindVchrTypCmbobx()
        {
            IBLVoucher Bvl = new GLSetup.Voucher_BL();
            DataSet MDs_Vouchers = (DataSet)Bvl.GetAllVoucherType(UXUtilities.User_ID, UXUtilities.CompanyCode).GetMaster();

            ddlVchr_typ.DataSource = MDs_Vouchers;
            ddlVchr_typ.DataValueField = "VT_CODE";
            ddlVchr_typ.DataTextField = "VT_CODE";
            ddlVchr_typ.DataBind();

            ddlVchr_typ.SelectedValue = Vchr_code.Value;
        }

        /// <summary>
        /// Builds the number for a single copied voucher. The ViewState flag Vchrno_copy chooses
        /// the mode: "1" derives the number from the highest existing one, and "0" takes the typed
        /// number after an existence check. The target type's VT_INIT_AT_PER_END sets the scope:
        /// "1" per period, "0" per year, "3" per date, and anything else with no scope. Any
        /// exception is swallowed, and the method returns whatever VchrNo held at that point.
        /// </summary>
        private string CreateVoucherNumber_Copy()
        {
            string VchrNo = "";
            string autonumber = "0";
            // This local shadows the period field and comes from the same ddl_Period selection.
            decimal period = Convert.ToDecimal(this.ddl_Period.SelectedValue);
                
            try
            {
                string Tovchr = (string)this.ViewState["Tovchr"];
                string Vchrno_copy = (string)this.ViewState["Vchrno_copy"];

                IBLChequePaymentOthers Bvl = new ChequePaymentOthers();
                // The type row is read for the selected target type. Bvl is used only by the
                // date-scoped branch.
                DataSet ds = (DataSet)UXUtilities.GetVoucherTypeByCode(ddlVchr_typ.SelectedValue).GetMaster();

                // "1" and "0" come from the autonumber ID of the target type, stored when the popup
                // opens (btn_copy_Click) and again in ddlVchr_typ_OnSelectedIndexChanged.
                if (Vchrno_copy == "1")
                {
                    string yearlyOrperiodic = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (yearlyOrperiodic == "1")
                    {
                        autonumber = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, ddlVchr_typ.SelectedValue, UXUtilities.Curr_Year, Convert.ToInt32(period));
                        VchrNo = ValidateVoucher(autonumber);
                    }
                    else if (yearlyOrperiodic == "0")
                    {
                        autonumber = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, ddlVchr_typ.SelectedValue, UXUtilities.Curr_Year);
                        VchrNo = ValidateVoucher(autonumber);
                    }
                    else if (yearlyOrperiodic == "3")
                    {
                        // voucherDate takes the value of _CurrDt, which btnOkay_Click set to the
                        // chosen period's start date.
                        DateTime? voucherDate = _CurrDt.Equals(DBNull.Value) ? DateTime.Now : _CurrDt;
                        autonumber = Bvl.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, ddlVchr_typ.SelectedValue, UXUtilities.Curr_Year, Convert.ToInt32(period), voucherDate);
                        VchrNo = ValidateVoucher(autonumber);
                        string day = "";
                        string mont = "";
                        // Day and month are padded to two digits. For example, 5 March gives mont
                        // "03" and day "05".
                        if (voucherDate.Value.Day > 9)
                        {
                            day = voucherDate.Value.Day.ToString();
                        }
                        else
                        {
                            day = "0" + voucherDate.Value.Day.ToString();
                        }
                        if (voucherDate.Value.Month > 9)
                        {
                            mont = voucherDate.Value.Month.ToString();
                        }
                        else
                        {
                            mont = "0" + voucherDate.Value.Month.ToString();
                        }

                        // A number that is not 9 or 10 characters long gets month, day and five
                        // zeros in front: "7" on 5 March becomes "0305000007". Otherwise its last
                        // six characters are kept behind the new month and day, so "0304000012"
                        // becomes "0305000012".
                        if (VchrNo.Length != 10 && VchrNo.Length != 9)
                        {
                            VchrNo = mont + day + "00000" + VchrNo;
                        }
                        else
                        {
                            string pdate = VchrNo.Substring(VchrNo.Length - 6);
                            VchrNo = mont + day + pdate;
                        }
                    }
                    else
                    {
                        // The unscoped case takes the highest number for the type across all years
                        // and periods.
                        autonumber = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, ddlVchr_typ.SelectedValue);
                        VchrNo = ValidateVoucher(autonumber);
                    }

                }
                else if (Vchrno_copy == "0")
                {
                    // Manual mode uses the typed number. The existence check runs against the type
                    // code kept in ViewState["Tovchr"] in the scope that matches
                    // VT_INIT_AT_PER_END.
                    string vchrNo = txt_vchrnumb.Text;
                    string YearPeriodDayly = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (YearPeriodDayly == "1")
                    {
                        bool ifVoucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, Tovchr, UXUtilities.Curr_Year, Convert.ToInt32(period), vchrNo);
                        if (ifVoucherExist == true)
                        {
                            // Only autonumber is cleared here, and VchrNo is still "", so the
                            // caller receives an empty string along with the client alert.
                            autonumber = null;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (ifVoucherExist == false)
                        {
                            autonumber = vchrNo;
                            VchrNo = autonumber;
                        }
                    }
                    else if (YearPeriodDayly == "0")
                    {
                        bool ifVoucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, Tovchr, UXUtilities.Curr_Year, vchrNo);
                        if (ifVoucherExist == true)
                        {
                            autonumber = null;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (ifVoucherExist == false)
                        {
                            autonumber = vchrNo;
                            VchrNo = autonumber;
                        }
                    }
                    else if (YearPeriodDayly == "3")
                    {
                        DateTime? voucherDate = _CurrDt.Equals(DBNull.Value) ? DateTime.Now : _CurrDt;
                        bool ifVoucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, Tovchr, UXUtilities.Curr_Year, Convert.ToInt32(period), voucherDate, vchrNo);
                        if (ifVoucherExist == true)
                        {
                            autonumber = null;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (ifVoucherExist == false)
                        {
                            autonumber = vchrNo;
                            VchrNo = autonumber;
                        }
                    }
                    else
                    {
                        bool ifVoucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, Tovchr, vchrNo);
                        if (ifVoucherExist == true)
                        {
                            autonumber = null;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (ifVoucherExist == false)
                        {
                            autonumber = vchrNo;
                            VchrNo = autonumber;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return VchrNo;
        }

        /// <summary>
        /// Turns the highest existing voucher number into the number to use. When the target type's
        /// VT_AUTO_NO is "0" the value is returned unchanged, and otherwise it is incremented. Both
        /// paths go through Convert.ToInt32, so leading zeros are dropped: "000041" with VT_AUTO_NO
        /// "1" gives "42". Any exception is logged and shown, and the method then returns what
        /// valid_Voucher held before the throw.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string valid_Voucher = "0";
            string vchrType = ddlVchr_typ.SelectedValue.Equals(DBNull.Value) ? "" : ddlVchr_typ.SelectedValue;
            IBLChequePaymentOthers Bvl = new ChequePaymentOthers();
            DataSet ds = (DataSet)Bvl.GetVoucherTypeByCode(vchrType).GetMaster();
            string VT_AUTO_NO = ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();

            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    valid_Voucher = null;
                }
                // Above this limit the result is set to null and an alert is raised. The
                // Convert.ToInt32 that follows then overflows, so null is returned. Values between
                // Int32.MaxValue and this limit overflow with valid_Voucher still "0".
                if (Convert.ToDouble(voucherno) > 9999999999)
                {
                    valid_Voucher = null;
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                
                if (VT_AUTO_NO == "0")
                {
                    valid_Voucher = Convert.ToString(Convert.ToInt32(voucherno));
                }
                else
                {
                    valid_Voucher = Convert.ToString(Convert.ToInt32(voucherno) + 1);
                }

            }
            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(this.lblMessage, e.Message, MessageType.Success);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
            return valid_Voucher;
        }
    }
}
