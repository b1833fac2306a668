/*
 * Prepares the voucher entry page on its first request and refreshes the entered date and amounts
 * on each postback. On the first request it reads the voucher type, voucher number and mode from
 * the query string, decides between automatic and manual numbering, and builds one DataSet from
 * several business-layer calls: default and protected accounts, voucher master, detail and
 * document tables, currency rates and period-wise or date-wise exchange rates. That DataSet lives
 * in ViewState under "CurrentFormDataStore", and the helper methods called near the end read it
 * from there. The mode value then decides which controls are enabled, whether the previous voucher
 * number is shown, and how the currency tabs are labelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;





using System.Data;

using Telerik.Web.UI;

using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;

using System.Data.SqlClient;
using System.Data.OleDb;


using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Web.Script.Serialization;
using System.Web.Services;
using System.Data.Common;
using Telerik.Web.UI.GridExcelBuilder;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


using CrystalDecisions.Web;
using System.Transactions;
using System.ServiceModel;


namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Handles every request. The first-request branch builds the data store and sets up the
        /// controls. The postback branch only records the chosen date and calls Maintain_amount, so
        /// anything set up here must survive in ViewState or in control state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) // Page Start
        {
            // Everything in this branch runs once per page visit. ViewState written here is what
            // later postbacks and the helper methods read.
            if (!IsPostBack)
            {
                ((AlroRex)Master).populateCOAList = true;
                ((AlroRex)Master).populateCCList = true;
                ((AlroRex)Master).populateSUBList = true;


                ((AlroRex)Master).VEPOPANA1 = false;
                ((AlroRex)Master).VEPOPANA2 = false;
                ((AlroRex)Master).VEPOPANA3 = false;
                ((AlroRex)Master).VEPOPANA4 = false;
                ((AlroRex)Master).VEPOPANA5 = false;

                // Runs before any UXUtilities or Parameters values are read below, so its effects
                // are in place for the rest of the setup.
                UXUtilities.GLParameters();

                IDBVoucherEntry c = new VoucherEntry();
                // The ID returned for the voucher type, company and site decides the numbering
                // mode. "0" means the user types the number by hand; any other value means it is
                // filled in automatically. It is kept in ViewState so postbacks can reuse it.
                autono = (c.autonumber(Request.QueryString["VchrType"], UXUtilities.CompanyCode, UXUtilities.SiteCode)).ID.ToString();
                this.ViewState["autono"] = autono;

                if (autono == "0")
                {
                    vchr_id_mul.Enabled = true;
                    auto_genrated.Checked = false;
                    auto_genrated.Enabled = false;
                    txtVchrNo.Enabled = true;
                    munal = true;
                }
                else
                {
                    // Automatic numbering: the number box is locked, and the locked checkbox shows
                    // that the number is generated.
                    vchr_id_mul.Enabled = false;
                    auto_genrated.Checked = true;
                    auto_genrated.Enabled = false;
                    txtVchrNo.Enabled = false;
                }

                UXUtilities.COA_Screen_Status = true;


                // Only the typed text of the date picker is disabled.
                rdpAddDate.DateInput.Enabled = false;



                // Resets page state for a fresh visit. munal is derived from autono again here, so
                // it agrees with the branch above whichever way it went.
                ISGREATERDR = false;
                isimport = false;
                munal = (autono == "0");
                txtboxstatus = false;
                selectedcurrcode = "";
                istrue = 0;
                index = "";
                _balancepopup = "0";
                _isvoucherno = false;
                clearViewStates();
                // Whatever clearViewStates left in the data store is picked up here, before the
                // query string is checked.
                _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
                // The query-string values are copied into ViewState only when PCase is not already
                // there. All later code reads PTitle, PVchrno, PCase and PVchrType from ViewState,
                // not from the query string.
                if (this.ViewState["PCase"] == null)
                {
                    this.ViewState["CurrentFormDataStore"] = null;

                    this.ViewState["PTitle"] = Request.QueryString["title"];
                    this.ViewState["PVchrno"] = Request.QueryString["Vchrno"];
                    this.ViewState["PCase"] = Request.QueryString["case"];
                    this.ViewState["PVchrType"] = Request.QueryString["VchrType"];
                    setAddFields();

                }



                // The grid is hidden and the detail section shown. The row number, active tab,
                // exchange-rate base and last voucher number start at neutral values that later
                // steps overwrite.
                RadGrid1.Visible = false;

                DetailSection.Visible = true;
                this.ViewState["rowNo"] = null;
                this.ViewState["clickTab"] = "Items";
                this.ViewState["baseRate"] = 1;

                this.ViewState["lastVchrNo"] = 0;

                // The data store is built only when nothing is cached yet. If a store already
                // exists, this whole block is skipped and setVchrMasterData works from the cached
                // data.
                if (this.ViewState["CurrentFormDataStore"] == null)
                {
                    //set values
                    RadTabStrip1.SelectedIndex = 0;
                    RadMultiPage1.SelectedIndex = 0;


                    // _dsData is the single DataSet that collects every table below. Each table is
                    // added with Copy() because a DataTable can belong to only one DataSet, and
                    // adding the original would throw.
                    _dsData = new DataSet();
                    _envelope = new iSherp_Core.Envelope();

                    // Default accounts for the voucher type are loaded and stored. The same
                    // ViewState key is overwritten with _dsData a few lines later, so only _dsData
                    // carries forward.
                    _envelope = c.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, Request.QueryString["VchrType"]);
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    this.ViewState["CurrentFormDataStore"] = _dsDetail;


                    IDBVoucherEntry vouch = new VoucherEntry();
                    // The protected accounts are looked up with whatever Txt_VouchType holds at
                    // this point. Their first table becomes the first table of _dsData.
                    _envelope = vouch.GetProtecAccounts_All(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                    _dsData.Tables.Add(_InitialisationValue.Tables[0].Copy());
                    this.ViewState["CurrentFormDataStore"] = _dsData;

                    // Mode "N": the master, detail and document tables come from the parameterless
                    // calls, which supply the table shapes with no voucher loaded. The voucher
                    // number box is cleared.
                    if (this.ViewState["PCase"].ToString() == "N")
                    {
                        ChkActive.Checked = false;

                        setdate();
                        TopControl.TopRefreshVisible = true;

                        txtVchrNo.Text = ""; //auto generated from Logic

                        Txt_VouchType.Enabled = false;
                        Txt_VouchDesc.Enabled = false;


                        _envelope = c.GetVoucherMaster();
                        _dsMaster = (DataSet)_envelope.GetMaster();

                        _envelope = c.GetVoucherDetail();
                        _dsDetail = (DataSet)_envelope.GetMaster();

                        _envelope = c.GetVoucherDoc();
                        _dsDoc = (DataSet)_envelope.GetMaster();

                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDoc.Tables[0].Copy());

                        this.ViewState["CurrentFormDataStore"] = _dsData;
                        _dsMaster = null;
                        _dsDetail = null;
                    }
                    else if (this.ViewState["PCase"].ToString() == "E")
                    {

                        // Mode "E": the list of voucher types is bound only when the call returns
                        // rows. The selection is then set to the type taken from the query string.
                        DataSet vouch_types = (DataSet)c.GetVocuherForVerification().GetMaster();

                        if (vouch_types.Tables[0].Rows.Count > 0)
                        {
                            vchr_drop.DataSource = vouch_types;
                            vchr_drop.DataTextField = "VTU_CODE";
                            vchr_drop.DataValueField = "VTU_CODE";
                            vchr_drop.DataBind();
                            vchr_drop.SelectedValue = this.ViewState["PVchrType"].ToString();
                        }

                        iSherp_Core.GL.IBLChangeCompany Change_Company = new ChangeCompany_BL();
                    iSherp_Core.IEnvelope iEn4 = new Envelope();
                    // The company list is bound by column name. DataColumn.ToString gives the
                    // column name, so the text is CI_NAME and the value is CI_CODE.
                    DataSet ds_company = (DataSet)Change_Company.GetAllData().GetMaster();
                    if (ds_company != null)
                    {
                        company_drop.DataSource = ds_company.Tables[0];
                        company_drop.DataTextField = ds_company.Tables[0].Columns["CI_NAME"].ToString();
                        company_drop.DataValueField = ds_company.Tables[0].Columns["CI_CODE"].ToString();
                        company_drop.DataBind();
                    }



                    IBLVoucher per = new Voucher_BL();
                    DataSet periodds = (DataSet)per.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                    string dt1 = "";
                    // Each CL_PER value is rewritten through Conversion_DecimaltoString before
                    // binding. This keeps the list values in the same form as
                    // UXUtilities.Curr_Per, which is selected right after binding. AcceptChanges
                    // inside the loop commits each rewrite, so the edits do not show as pending
                    // changes.
                    for (int i = 0; i < periodds.Tables[0].Rows.Count; i++)
                    {
                        dt1 = UXUtilities.Conversion_DecimaltoString(periodds.Tables[0].Rows[i]["CL_PER"].ToString());
                        periodds.Tables[0].Rows[i]["CL_PER"] = dt1;
                        periodds.AcceptChanges();
                    }

                    period_drop.DataSource = periodds;
                    period_drop.DataValueField = periodds.Tables[0].Columns["CL_PER"].ToString();
                    period_drop.DataTextField = periodds.Tables[0].Columns["CL_TITLE"].ToString();
                    period_drop.DataBind();

                 

                    period_drop.SelectedValue = UXUtilities.Curr_Per.ToString();

                    // The copy-year box defaults to the current year. The copy buttons are
                    // enabled, while the number box and the last-number display are off in this
                    // mode.
                    txtyearforcopy.Text = UXUtilities.Curr_Year;

                        copy_vch.Enabled = true;
                        lblLastVchr.Visible = false;
                        txtLastVchrNo.Visible = false;
                        copy_row.Enabled = true;
                        txtVchrNo.Enabled = false;

                        TopControl.TopRefreshVisible = false;
                        Txt_VouchType.Enabled = false;
                        Txt_VouchDesc.Enabled = false;

                        txtVchrNo.Enabled = false;
                        btnUpload.Visible = false;

                        ////////Select Voucher Type////////////////////////////////
                        c = new VoucherEntry();
                        // The existing voucher is loaded by company, type, current year, current
                        // period and number. A voucher from another year or period is therefore
                        // not found by these calls.
                        _dsMaster = (DataSet)c.GetVoucherMaster(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();
                        _dsDetail = (DataSet)c.GetVoucherDetail(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();
                        DataSet _dsDoc = (DataSet)c.GetVoucherDoc(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();

                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDoc.Tables[0].Copy());
                        this.ViewState["CurrentFormDataStore"] = _dsData;


                        //Copy DataSet For roll back to original
                        DataSet dtset = new DataSet();
                        // Each table is copied separately into a new DataSet, so the "OLDDATA"
                        // snapshot keeps the loaded values when _dsData is edited later.
                        for (int i = 0; i < _dsData.Tables.Count; i++)
                        {
                            dtset.Tables.Add(_dsData.Tables[i].Copy());
                        }
                        this.ViewState["OLDDATA"] = dtset;

                        // Assumes the master table has at least one row. With an empty result,
                        // Rows[0] throws IndexOutOfRangeException.
                        txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();

                        _dsMaster = null;
                        _dsDetail = null;


                    }
                    else if (this.ViewState["PCase"].ToString() == "V")
                    {

                        // Mode "V": the same voucher is loaded as in "E", but nearly every input,
                        // button, grid and upload control is disabled. Saving is also hidden.
                        lblLastVchr.Visible = false;
                        txtLastVchrNo.Visible = false;
                        btnUpload.Visible = false;

                        txtVchrNo.Enabled = false;

                        TopControl.TopRefreshVisible = false;
                        txtNarration.Enabled = false;

                        Txt_VouchDesc.Enabled = false;
                        Txt_VouchType.Enabled = false;
                        txtVchrNo.Enabled = false;

                        glVchDetail.Enabled = false;
                        btnBV.Enabled = false;
                        btnDV.Enabled = false;
                        btnSAD.Enabled = false;
                        ChkActive.Enabled = false;
                        rdpAddDate.Enabled = false;

                        AccProtected2.Enabled = false;

                        TopControl.TopSaveVisible = false;
                        copy_row.Enabled = false;
                        GridView1.Enabled = false;
                        FileUpload2.Enabled = false;
                        Button1.Enabled = false;
                        ////////Select Voucher Type////////////////////////////////
                        c = new VoucherEntry();
                        _dsMaster = (DataSet)c.GetVoucherMaster(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();
                        _dsDetail = (DataSet)c.GetVoucherDetail(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();
                        DataSet _dsDoc = (DataSet)c.GetVoucherDoc(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, this.ViewState["PVchrno"].ToString()).GetMaster();


                        // The tables are added in a different order than in "E", which makes no
                        // difference because every later access looks tables up by name.
                        _dsData.Tables.Add(_dsDoc.Tables[0].Copy());
                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        this.ViewState["CurrentFormDataStore"] = _dsData;


                        txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();

                        _dsMaster = null;
                        _dsDetail = null;
                    }
                    else if (this.ViewState["PCase"].ToString() == "R")
                    {
                        // Mode "R": works like "N" with empty table shapes and today's date. The
                        // voucher number comes from the query string and is also kept as ViewState
                        // "Vchrno". If that parameter is missing, ToString throws
                        // NullReferenceException.
                        lblLastVchr.Visible = false;
                        txtLastVchrNo.Visible = false;

                        TopControl.TopRefreshVisible = false;

                        txtVchrNo.Enabled = false;
                        setdate();
                        txtVchrNo.Text = Request.QueryString["Vchrno"].ToString();
                        this.ViewState["Vchrno"] = Request.QueryString["Vchrno"].ToString();

                        Txt_VouchType.Enabled = false;
                        Txt_VouchDesc.Enabled = false;
                        copy_row.Enabled = true;




                        _envelope = c.GetVoucherMaster();
                        _dsMaster = (DataSet)_envelope.GetMaster();

                        _envelope = c.GetVoucherDetail();
                        _dsDetail = (DataSet)_envelope.GetMaster();

                        _envelope = c.GetVoucherDoc();
                        _dsDoc = (DataSet)_envelope.GetMaster();

                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDoc.Tables[0].Copy());
                        this.ViewState["CurrentFormDataStore"] = _dsData;
                        _dsMaster = null;
                        _dsDetail = null;
                    }



                    // This and the rest of the block run in every mode. The currency list table
                    // GL_CURRRATE is added here and later drives the tab labels.
                    _envelope = c.GetGLConfigureCurrencies();
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    _dsData.Tables.Add(_dsDetail.Tables["GL_CURRRATE"].Copy());
                    _dsDetail = null;
                    // The exchange-rate base from Parameters decides the source of rates: 1 loads
                    // rates per period and 2 loads rates per date. Any other value adds neither
                    // table.
                    this.ViewState["baseRate"] = iSherp_Core.Parameters.PAR_EXCH_RATE_BASE;

                    if (Convert.ToInt32(this.ViewState["baseRate"]) == 1)
                    {
                        _envelope = c.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        _dscurrperiodWise = (DataSet)_envelope.GetMaster();
                        // An existing GL_CURRPERIODWISE table is removed first, because adding a
                        // second table with the same name throws DuplicateNameException.
                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(_dscurrperiodWise.Tables["GL_CURRPERIODWISE"].Copy());
                        // When there are fewer period rates than currencies, the missing ones are
                        // added with zero rates so that every currency has a row.
                        if (_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count) //put exch rate 0
                        {
                            int count = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int currcount = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diffcount = currcount - count;
                            count++;
                            // Rows are appended for the positions after the last existing row. For
                            // example, with 2 period rows and 4 currencies, count becomes 3, and
                            // rows with codes "0003" and "0004" are added.
                            for (int i = count; i <= currcount; i++)
                            {
                                // Columns are set by position, so this depends on the column order
                                // the data call returns: year, period, code, five rate columns,
                                // company and site.
                                DataRow insrow = _dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                insrow[0] = UXUtilities.Curr_Year;
                                insrow[1] = UXUtilities.Curr_Per;
                                insrow[2] = "000" + i;
                                insrow[3] = 0d;
                                insrow[4] = 0d;
                                insrow[5] = 0d;
                                insrow[6] = 0d;
                                insrow[7] = 0d;
                                insrow[8] = UXUtilities.CompanyCode;
                                insrow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(insrow);
                            }


                            // After padding, the first five rows get 1 in the reporting-rate
                            // column that matches their position. Row 0 gets CP_EXCH_RATEREP1, row
                            // 1 gets CP_EXCH_RATEREP2, and so on up to row 4. Fetched rows are
                            // overwritten too, and rows from the sixth on are left unchanged.
                            for (int i = 0; i < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; i++)
                            {
                                if (i == 0)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP1"] = 1;
                                if (i == 1)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP2"] = 1;
                                if (i == 2)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP3"] = 1;
                                if (i == 3)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP4"] = 1;
                                if (i == 4)
                                    _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP5"] = 1;


                            }

                            // Accepting the changes makes the padded rows look unchanged rather
                            // than added.
                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();
                        }

                        _dscurrperiodWise = null;
                    }
                    else if (Convert.ToInt32(this.ViewState["baseRate"]) == 2)
                    {
                        // The date-wise path requires a date in rdpAddDate. SelectedDate.Value
                        // throws InvalidOperationException when none is set, and in the "E" and
                        // "V" modes setdate is not called above.
                        _envelope = c.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        _dscurrperiodWise = (DataSet)_envelope.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }
                        _dsData.Tables.Add(_dscurrperiodWise.Tables["GL_CURRDATEWISE"].Copy());
                        // The padding and the diagonal 1 values follow the period-wise path
                        // exactly. The only difference is that column 1 holds the selected date
                        // instead of the period.
                        if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count) //put exch rate 0
                        {
                            int count = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                            int currcount = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int diffcount = currcount - count;
                            count++;
                            for (int i = count; i <= currcount; i++)
                            {
                                DataRow insrow = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                insrow[0] = UXUtilities.Curr_Year;
                                insrow[1] = rdpAddDate.SelectedDate.Value;
                                insrow[2] = "000" + i;
                                insrow[3] = 0d;
                                insrow[4] = 0d;
                                insrow[5] = 0d;
                                insrow[6] = 0d;
                                insrow[7] = 0d;
                                insrow[8] = UXUtilities.CompanyCode;
                                insrow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(insrow);
                            }

                            for (int i = 0; i < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; i++)
                            {
                                if (i == 0)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP1"] = 1;
                                if (i == 1)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP2"] = 1;
                                if (i == 2)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP3"] = 1;
                                if (i == 3)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP4"] = 1;
                                if (i == 4)
                                    _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP5"] = 1;


                            }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                        }
                        _dscurrperiodWise = null;
                    }

                    if (this.ViewState["PCase"].ToString() == "N")
                    {
                        // The last voucher number is shown only for mode "N", and only when this
                        // setting is non-zero. A value of 0 hides the label and the box.
                        this.ViewState["ShowLastVchrNo"] = c.GetLastVchrConfigure("0000000100", "GLVE");

                        if (Convert.ToInt16(this.ViewState["ShowLastVchrNo"]) == 0)
                        {
                            lblLastVchr.Visible = false;
                            txtLastVchrNo.Visible = false;

                        }
                        else
                        {
                            //Show Last voucher number at the bottom of voucher page
                            try
                            {

                                _dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
                                // The voucher type settings are loaded only when GL_VCHRTYPE is
                                // not already in the store. Otherwise the number is computed from
                                // the existing ViewState value, and setVchrMasterData is called.
                                if (!_dsData.Tables.Contains("GL_VCHRTYPE"))
                                {

                                    try
                                    {
                                        _envelope = c.GetPeriodInitialisationValue(Txt_VouchType.Text.ToString());
                                        _InitialisationValue = (DataSet)_envelope.GetMaster();
                                        _dsData.Tables.Add(_InitialisationValue.Tables[0].Copy());


                                        // VT_INIT_AT_PER_END chooses how the maximum number is
                                        // looked up. An empty value or 0 means per year, 1 means
                                        // per period and 3 means per date. Any other value falls
                                        // back to GetMaximumVoucherNoAnyway.
                                        string X = _dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                                        if (string.IsNullOrEmpty(X))
                                        {
                                            // The shown number is the returned value minus one,
                                            // and a returned 1 is shown as "0". For example, a
                                            // result of 15 displays 14.
                                            this.ViewState["lastVchrNo"] = c.GetMaxVchrMasterYearWiseCode(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString(), UXUtilities.Curr_Year).ToString();

                                            if (Convert.ToInt32(this.ViewState["lastVchrNo"]) == 1)
                                            {
                                                txtLastVchrNo.Text = "0";
                                            }
                                            else
                                            {
                                                txtLastVchrNo.Text = (Convert.ToInt64(this.ViewState["lastVchrNo"]) - 1).ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Convert.ToInt32 throws on text that is not a number,
                                            // and the outer catch then redirects.
                                            if (Convert.ToInt32(_dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"]) == 1)
                                            {
                                                this.ViewState["lastVchrNo"] = c.GetMaxVchrMasterperiodWiseCode(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per).ToString();

                                                if (Convert.ToInt32(this.ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {
                                                    txtLastVchrNo.Text = (Convert.ToInt32(this.ViewState["lastVchrNo"]) - 1).ToString();
                                                }
                                            }
                                            else if (Convert.ToInt32(_dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"]) == 3)
                                            {
                                                // The date-wise lookup also requires a selected date
                                                // in rdpAddDate, for the same reason as the
                                                // date-wise rate load above.
                                                this.ViewState["lastVchrNo"] = c.GetMaxVchrMasterDateWiseCode(UXUtilities.CompanyCode, this.ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, rdpAddDate.SelectedDate.Value).ToString();

                                                if (Convert.ToInt64(this.ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {

                                                    txtLastVchrNo.Text = (Convert.ToInt64(this.ViewState["lastVchrNo"]) - 1).ToString();
                                                }
                                            }
                                            else if (Convert.ToInt32(_dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"]) == 0)
                                            {
                                                this.ViewState["lastVchrNo"] = c.GetMaxVchrMasterYearWiseCode(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString(), UXUtilities.Curr_Year).ToString();

                                                if (Convert.ToInt32(this.ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {
                                                    txtLastVchrNo.Text = (Convert.ToInt64(this.ViewState["lastVchrNo"]) - 1).ToString();
                                                }
                                            }
                                            else
                                            {
                                                // In this fallback the returned value is displayed
                                                // as it is, without subtracting one.
                                                this.ViewState["lastVchrNo"] = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode,Txt_VouchType.Text.ToString());
                                                txtLastVchrNo.Text = Convert.ToInt64(this.ViewState["lastVchrNo"]).ToString();
                                            }
                                        }
                                        // The store is written back so it keeps the added
                                        // GL_VCHRTYPE table.
                                        this.ViewState["CurrentFormDataStore"] = _dsData;
                                    }
                                    finally
                                    {
                                        // The envelope and the initialisation set are cleared
                                        // whether or not the lookup succeeded.
                                        _envelope = null;
                                        _InitialisationValue = null;
                                    }
                                }
                                else
                                {
                                    // In this case lastVchrNo still holds whatever ViewState
                                    // already contains. The display is that value minus one.
                                    txtLastVchrNo.Text = (Convert.ToInt64(this.ViewState["lastVchrNo"]) - 1).ToString();
                                    setVchrMasterData();
                                }
                            }
                            catch (Exception)
                            {
                                // Response.Redirect with a single argument ends the response, so
                                // none of the remaining setup runs after a failure.
                                Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&" + "istrue=" + 3 + " ");
                            }

                            // The number is read-only. Its text is kept in ViewState and
                            // _isvoucherno is set, for use later in the page.
                            txtLastVchrNo.Enabled = false;

                            this.ViewState["ShowLastVoucherNumber"] = txtLastVchrNo.Text;
                            _isvoucherno = true;
                        }
                    }

                    // When the attachment setting is above 0, tab 6 is shown as "Attachment". The
                    // currency tab loop further down may hide it again when fewer than six
                    // currencies exist.
                    this.ViewState["ShowAttachement"] = c.GetLastVchrConfigure("0000000300", "GLVE");
                    if (Convert.ToInt16(this.ViewState["ShowAttachement"]) > 0)
                    {
                        RadTabStrip2.Tabs[6].Visible = true;
                        RadTabStrip2.Tabs[6].Text = "Attachment";
                    }

                    // The auto-copy and duplicate settings are kept in ViewState for use later in
                    // the page.
                    this.ViewState["AutoCopyAccCode"] = c.GetLastVchrConfigure("0000000500", "GLVE");

                    this.ViewState["AutoCopyCostCenter"] = c.GetLastVchrConfigure("0000000100", "ACCC");

                    this.ViewState["AllowDuplicate"] = c.GetLastVchrConfigure("0000001100", "GLVE");

                    this.ViewState["AutoCopyRefCode"] = c.GetLastVchrConfigure("0000001300", "GLVE");


                    // For each analysis dimension enabled in Parameters, its auto-copy setting is
                    // loaded. The master page is also told to fill its list and turn on its
                    // VEPOPANA flag. All five flags were reset to false at the start, so disabled
                    // dimensions stay off.
                    if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS1) > 0)
                    {
                        this.ViewState["AutoCopyAnalysis1Code"] = c.GetLastVchrConfigure("0000000600", "GLVE");
                        ((AlroRex)Master).populateANA1List = true;
                        ((AlroRex)Master).VEPOPANA1 = true;
                    }

                    if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS2) > 0)
                    {
                        this.ViewState["AutoCopyAnalysis2Code"] = c.GetLastVchrConfigure("0000000700", "GLVE");
                        ((AlroRex)Master).populateANA2List = true;
                        ((AlroRex)Master).VEPOPANA2 = true;
                    }

                    if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS3) > 0)
                    {
                        this.ViewState["AutoCopyAnalysis3Code"] = c.GetLastVchrConfigure("0000000800", "GLVE");
                        ((AlroRex)Master).populateANA3List = true;
                        ((AlroRex)Master).VEPOPANA3 = true;
                    }

                    if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS4) > 0)
                    {
                        this.ViewState["AutoCopyAnalysis4Code"] = c.GetLastVchrConfigure("0000000900", "GLVE");
                        ((AlroRex)Master).populateANA4List = true;
                        ((AlroRex)Master).VEPOPANA4 = true;
                    }


                    if (Convert.ToInt32(iSherp_Core.Parameters.PAR_ISANALYSIS5) > 0)
                    {
                        this.ViewState["AutoCopyAnalysis5Code"] = c.GetLastVchrConfigure("0000000950", "GLVE");
                        ((AlroRex)Master).populateANA5List = true;
                        ((AlroRex)Master).VEPOPANA5 = true;
                    }

                    // The Track setting is kept in ViewState for use later in the page.
                    this.ViewState["Track"] = c.GetLastVchrConfigure("0000001400", "GLVE");


                    // Modes "N" and "R" start with one blank detail row for entry.
                    if (this.ViewState["PCase"].ToString() == "N")
                    {
                        addEmptyRow();
                    }
                    if (this.ViewState["PCase"].ToString() == "R")
                    {
                        addEmptyRow();
                    }
                    // For "E" and "V", existing detail rows are loaded into the screen through
                    // UpdateData("C"). Documents are loaded only when the attachment setting is
                    // exactly "1", which is stricter than the above-0 test used for showing the
                    // tab.
                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && this.ViewState["PCase"].ToString() == "E")
                    {
                        this.ViewState["CurrentFormDataStore"] = _dsData;
                        UpdateData("C");
                        if (this.ViewState["ShowAttachement"].ToString() == "1")
                        {
                            SetDocData();
                        }
                    }
                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && this.ViewState["PCase"].ToString() == "V")
                    {
                        this.ViewState["CurrentFormDataStore"] = _dsData;
                        UpdateData("C");
                        if (this.ViewState["ShowAttachement"].ToString() == "1")
                        {
                            SetDocData();
                        }
                    }
                    // Clearing the filter and sorting by CR_REP_CURRNO makes view position i - 1
                    // the currency for tab i. This lets Rows.Count below match the view count.
                    _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                    _dsData.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";
                    if (_dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0)
                    {
                        int tabCount = RadTabStrip2.Tabs.Count;
                        int currenncyCount = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                        // Tab 0 is never changed. Tabs 1 up to the currency count take the
                        // currency titles in order. The first tab beyond them becomes "Attachment"
                        // when that setting is above 0 and tab_tag is still false, and the rest
                        // are hidden. For example, with 3 currencies and 7 tabs, tabs 1 to 3 are
                        // currencies, tab 4 is the attachment, and tabs 5 and 6 are hidden.
                        for (int i = 0; i < RadTabStrip2.Tabs.Count; i++)
                        {
                            if (i > 0)
                                if (i > currenncyCount)
                                {
                                    RadTabStrip2.Tabs[i].Visible = false;
                                    int showAttachment = Convert.ToInt16(this.ViewState["ShowAttachement"]);
                                    if (showAttachment > 0)
                                    {
                                        if (tab_tag == false)
                                        {
                                            tab_tag = true;
                                            RadTabStrip2.Tabs[i].Text = "Attachment";
                                            RadTabStrip2.Tabs[i].Visible = true;
                                        }
                                    }
                                }
                                else
                                {
                                    RadTabStrip2.Tabs[i].Visible = true;
                                    RadTabStrip2.Tabs[i].Text = _dsData.Tables["GL_CURRRATE"].DefaultView[i - 1]["CR_TITLE"].ToString();
                                }
                        }
                    }

                    // The filter is cleared again, so later code sees every currency row.
                    _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";

                }


                // This runs even when the cached store made the block above skip. The master
                // fields are therefore always filled from the current store.
                setVchrMasterData();


                DetailSection.Visible = true;
                // Hides every toolbar action except Save and Undo, which are enabled for entry.
                setgridclo();
                #region TopControl
                TopControl.TopClearVisible = false;

                TopControl.TopSaveASVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopEditVisible = false;

                TopControl.TopSaveEnabled = true;
                TopControl.TopUndoEnabled = true;
                // The TopControl loads after this page and its rights check turns Save off again.
                TopControl.Load += delegate { TopControl.enableDetailMode(); };
                #endregion TopControl
            }//end of Ispostback
            else
            {
                // On postback, the selected date is stored as text only when one is chosen.
                // Maintain_amount is then called on every postback.
                if (rdpAddDate.SelectedDate.HasValue)
                {
                    this.ViewState["date"] = rdpAddDate.SelectedDate.ToString();
                }
                Maintain_amount();
            }
        }
    }
}
