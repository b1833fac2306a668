/*
 * Saves a new general-ledger voucher and then resets the page so the next voucher can be entered.
 * The voucher is saved only after a series of checks passes: CreateVchrsData, voucher date in the
 * active period, closed date, voucher number, balance, picked date, row count and period
 * validation. A master record is created first, and the detail rows are then written one at a time
 * through GLSetup.VoucherEntry. When every write returns 1, the reset block reloads default
 * accounts, protected accounts, blank or stored voucher tables, currency rates, the last voucher
 * number, configuration flags and tab titles. It stores all of these in the DataSet kept in
 * ViewState["CurrentFormDataStore"] and mirrored in _dsData. Page fields such as _envelope,
 * _dsMaster, _dsDetail and _InitialisationValue are reused as scratch holders between steps and
 * set back to null after use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using Telerik.Web.UI;
using UserMasterSetup;
using System.Data.OleDb;
using iSherp_Core;
using iSherp_Core.GL;
using UXMaster;
using GL;
using GLDataLayer;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI.Upload;


namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        #region Functions
        /// <summary>
        /// Handles the save-and-new click. Every check that fails stops the method before anything
        /// is written. The reset half runs only when the save half has set istures.
        /// </summary>
        private void saveandNew_Click(object sender, EventArgs e)
        {
            // Set to true only after the master and every detail row return 1. It is the only gate
            // into the reset block, so a rejected or failed save leaves the form as the user
            // filled it.
            bool istures = false;

            // When CreateVchrsData returns false the whole save is skipped, and istures stays
            // false, so the reset is skipped too and the click does nothing further.
            if (CreateVchrsData())
            {
                // Curr_Per must be 1 to 12 and Curr_Year must convert to an integer, or these
                // DateTime constructors throw. DaysInMonth picks the last day, for example 30 for
                // period 4.
                DateTime frstdate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);
                DateTime lastdate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
                DateTime Vchrdate = new DateTime();

                // The voucher date is taken from ViewState["date"], not from the date picker. It
                // is parsed with the current culture, and a missing entry throws on ToString.
                Vchrdate = Convert.ToDateTime(ViewState["date"].ToString());

                // Only the year and month are compared, the year against ActiveMonthStartDate and
                // the month against ActiveMonthEndDate, so the day is ignored. For example, with
                // an active month 3, a voucher in month 4 of the same year is refused, and so is
                // one in month 3 of another year.
                if (UXUtilities.ActiveMonthStartDate.Year != Vchrdate.Year || UXUtilities.ActiveMonthEndDate.Month != Vchrdate.Month)
                {
                    // Each refusal follows the same pattern: register a one-off alert script, call
                    // Enable_SaveTopControl so the user can press save again, and return.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Date must be in current period ');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }

                GLSetup.VoucherEntry vch13 = new GLSetup.VoucherEntry();


                try
                {
                    // The finally block clears _envelope and _InitialisationValue whether or not
                    // the lookup succeeds, so nothing from it stays on the page fields. With no
                    // catch here, an exception from the lookup still leaves the method.
                    _envelope = vch13.GetPeriodInitialisationValue(Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                }
                finally
                {
                    _envelope = null;
                    _InitialisationValue = null;
                }

                try
                {
                    // SelectedDate.Value is read only when a date is picked, so the empty-date
                    // check further down can report a missing date.
                    if (rdpAddDate.SelectedDate.HasValue && vch13.CheckClosedDate(rdpAddDate.SelectedDate.Value))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Can not create voucher on closed Date');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        return;
                    }
                }

                finally
                {
                    // Runs even on the early return above, so vch13 is dropped on every path out
                    // of this block.
                    vch13 = null;
                }

                string msg = "";
                decimal Lval = 0;
                decimal Vval = 0;

                // The voucher number is required only while munal is true. The reset block sets
                // munal to true when the voucher type's autonumber ID is "0".
                if (string.IsNullOrWhiteSpace(txtVchrNo.Text) && munal == true)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Enter Vocuher Number !');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                // The difference box is compared as text to exactly "0", so any other text,
                // including "0.00" or an empty box, blocks the save.
                if (txtQtyDiff.Text != "0")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Balance Voucher Amount !');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                // SelectedDate is a nullable DateTime whose ToString gives an empty string when no
                // date is picked, so this test catches a missing date.
                if (string.IsNullOrWhiteSpace(rdpAddDate.SelectedDate.ToString()))
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select Voucher Date!');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                // Counts grid rows, so a voucher needs at least two lines, for example one debit
                // and one credit, before it can be saved.
                if (glVchDetail.Rows.Count < 2)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert( 'Insert anther Row to save this Voucher! ');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }

                DataTable dt = new DataTable();
                dt.TableName = "GL_VCHRDETAIL";


                IEnvelope VchrsDetails = new Envelope();

                // Prepares the GL_VCHRDETAIL schema object on iSherpDbContext. It is prepared
                // again before the detail loop reads iSherpDbContext.GL_VCHRDETAIL.
                iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                GLSetup.VoucherEntry vch = new GLSetup.VoucherEntry();
                IEnvelope env = new Envelope();

                int tdetSave = 0;
                // Any non-empty message from Period_Validation blocks the save and is shown word
                // for word in the alert.
                string msgVal = vch.Period_Validation().Message;

                if (!string.IsNullOrEmpty(msgVal))
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + msgVal + "');</script>", false);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                // Only the new-voucher case "N" writes anything. Every other PCase value ends in
                // the plain error alert below.
                if (ViewState["PCase"].ToString() == "N")
                {


                    try
                    {




                        // autono holds the autonumber ID stored by the reset block. "0" means the
                        // number typed in txtVchrNo is used.
                        autono = (string)ViewState["autono"];

                        // When numbering is typed in, CreateVoucherNumber returning an empty
                        // string means the typed number is already taken. Otherwise the typed text
                        // becomes ViewState["Vchrno"]. For auto-numbered types the returned number
                        // itself is stored.
                        if (autono == "0")
                        {
                            string no = CreateVoucherNumber();
                            if (no == "")
                            { ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false); return; }
                            ViewState["Vchrno"] = txtVchrNo.Text;
                        }
                        else
                        {
                            ViewState["Vchrno"] = CreateVoucherNumber();
                        }
                        iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                        GLSetup.VoucherEntry vchMaster = new GLSetup.VoucherEntry();
                        IEnvelope _VoucherEntryMaster = new Envelope();
                        // The master envelope wraps the GL_VCHRMASTER schema object, and
                        // setValuesMaster fills it from the form before Create is called. Only a
                        // return of 1 counts as success.
                        _VoucherEntryMaster.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                        setValuesMaster(_VoucherEntryMaster);
                        int msg1 = vchMaster.Create(_VoucherEntryMaster);

                        // Fresh envelope, schema object and VoucherEntry instance are made for the
                        // detail loop, so nothing left from the master call carries over.
                        VchrsDetails = new Envelope();

                        iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                        vch = new GLSetup.VoucherEntry();
                        env = new Envelope();

                        tdetSave = 0;
                        // When the master create returns anything but 1, no detail row is written
                        // and no message is shown from this block.
                        if (msg1 == 1)
                        {
                            // Detail rows are written one by one from the default view, so any
                            // active filter or sort on it decides which rows are saved and in what
                            // order. The loop stops at the first row that fails, so msg1 is 1
                            // only when every row was written.
                            for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                            {
                                // setValueDetails receives the envelope, the detail table, row
                                // index i and mode "n". The schema object is set as the envelope's
                                // master only after that call, and then CreateVoucher writes the
                                // row.
                                setValueDetails(env, _dsData.Tables["GL_VCHRDETAIL"], i, "n");
                                env.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                msg1 = vch.CreateVoucher(env);
                                if (msg1 != 1)
                                    break;

                            }

                            if (msg1 == 1)
                            {
                                istures = true;
                                // The alert shows the number stored in ViewState["Vchrno"], which
                                // is the typed number or the generated one chosen above.
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher Saved Successfully Vocuher# is " + ViewState["Vchrno"].ToString() + " ');</script>", false);
                            }
                        }
                    }

                    catch (System.Threading.ThreadAbortException threadEx)
                    { throw; }
                    catch (Exception ex)
                    {
                        // Any other exception during the save sends the user to the voucher list
                        // with istrue=3, the menu code passed through and the voucher type from
                        // PVchrType.
                        Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error!');</script>", false);
                }

            }
            // Reset for the next voucher. It reloads data and controls much as a first page load
            // would, using the query-string voucher type.
            if (istures)
            {
                istures = false;
                txtNarration.Text = "";

                UXUtilities.GLParameters();

                GLSetup.VoucherEntry vch1 = new GLSetup.VoucherEntry();
                // The autonumber ID for the voucher type, company and site decides numbering. "0"
                // enables the typed number box and the vchr_id_mul control. Any other value
                // disables them and checks auto_genrated. auto_genrated ends up disabled in both
                // branches.
                autono = vch1.autonumber(Request.QueryString["VchrType"], UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;
                ViewState["autono"] = autono;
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
                    vchr_id_mul.Enabled = false;
                    auto_genrated.Checked = true;
                    auto_genrated.Enabled = false;
                    txtVchrNo.Enabled = false;
                }
                UXUtilities.COA_Screen_Status = true;

                rdpAddDate.DateInput.Enabled = false;

                ISGREATERDR = false;
                isimport = false;
                // Recomputed from autono for both branches, so a true value left from a
                // typed-number voucher is cleared when the type numbers itself.
                munal = (autono == "0");
                txtboxstatus = false;
                selectedcurrcode = "";
                istrue = 0;
                index = "";
                _balancepopup = "0";
                _isvoucherno = false;
                // Whether the reload below runs depends on CurrentFormDataStore being null after
                // clearViewStates. If it is still set, only the steps from setVchrMasterData
                // onward run.
                clearViewStates();
                


                _dsData = (DataSet)ViewState["CurrentFormDataStore"];

                // PCase, PVchrno, PVchrType and PTitle are refilled from the query-string keys
                // case, Vchrno, VchrType and title only when clearViewStates has left PCase null.
                if (ViewState["PCase"] == null)
                {
                    ViewState["CurrentFormDataStore"] = null;
                    ViewState["PTitle"] = Request.QueryString["title"];
                    ViewState["PVchrno"] = Request.QueryString["Vchrno"];
                    ViewState["PCase"] = Request.QueryString["case"];
                    ViewState["PVchrType"] = Request.QueryString["VchrType"];

                    setAddFields();
                }
                
                

                RadGrid1.Visible = false;
                DetailSection.Visible = true;
                ViewState["rowNo"] = null;
                ViewState["clickTab"] = "Items";
                // Defaults that the currency and last-number steps below read and may overwrite:
                // rate base 1 and last voucher number 0.
                ViewState["baseRate"] = 1;
                ViewState["lastVchrNo"] = 0;

                if (ViewState["CurrentFormDataStore"] == null)
                {
                    RadTabStrip1.SelectedIndex = 0;
                    RadMultiPage1.SelectedIndex = 0;

                    _dsData = new DataSet();
                    _envelope = new Envelope();
                    try
                    {

                        // The default-accounts table becomes the first table in the new DataSet.
                        // Copy is needed because a DataTable can belong to only one DataSet, and
                        // adding the original would throw.
                        _envelope = vch1.GetGL_DfltAccVchrs(UXUtilities.CompanyCode, Request.QueryString["VchrType"]);
                        _dsDetail = (DataSet)_envelope.GetMaster();
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        ViewState["CurrentFormDataStore"] = _dsData;
                    }
                    finally
                    {

                    }
                    GLSetup.VoucherEntry vchru = new GLSetup.VoucherEntry();
                    // Protected accounts are looked up by the voucher type text in Txt_VouchType,
                    // not by the query-string type.
                    _envelope = vchru.GetProtecAccounts_All(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                    _dsData.Tables.Add(_InitialisationValue.Tables[0].Copy());
                    ViewState["CurrentFormDataStore"] = _dsData;

                    // New voucher: master, detail and document tables come from the parameterless
                    // getters, unlike the "E" and "V" branches, which pass company, type, year,
                    // period and voucher number.
                    if (ViewState["PCase"].ToString() == "N")
                    {
                        setdate();
                        TopControl.TopRefreshVisible = true;
                        txtVchrNo.Text = "";
                        Txt_VouchType.Enabled = false;
                        Txt_VouchDesc.Enabled = false;

                        _envelope = vch1.GetVoucherMaster();
                        _dsMaster = (DataSet)_envelope.GetMaster();
                        _envelope = vch1.GetVoucherDetail();
                        _dsDetail = (DataSet)_envelope.GetMaster();
                        _envelope = vch1.GetVoucherDoc();
                        _dsDoc = (DataSet)_envelope.GetMaster();

                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDoc.Tables[0].Copy());

                        ViewState["CurrentFormDataStore"] = _dsData;

                        _dsMaster = null;
                        _dsDetail = null;
                    }
                    else if (ViewState["PCase"].ToString() == "E")
                    {
                        DataSet verify = (DataSet)vch1.GetVocuherForVerification().GetMaster();
                        // The verification list is bound to vchr_drop only when it has rows. With
                        // none, the drop-down keeps whatever items it already held.
                        if (verify.Tables[0].Rows.Count > 0)
                        {
                            vchr_drop.DataSource = verify;
                            vchr_drop.DataTextField = "VTU_CODE";
                            vchr_drop.DataValueField = "VTU_CODE";
                            vchr_drop.DataBind();

                        }


                        IBLChangeCompany comp = new GLSetup.ChangeCompany_BL();
                        IEnvelope env1 = new Envelope();

                        DataSet compdData = (DataSet)comp.GetAllData().GetMaster();
                        if (compdData != null)
                        {
                            company_drop.DataSource = compdData.Tables[0];
                            company_drop.DataTextField = compdData.Tables[0].Columns["CI_NAME"].ToString();
                            company_drop.DataValueField = compdData.Tables[0].Columns["CI_CODE"].ToString();

                            company_drop.DataBind();
                        }


                        IBLVoucher voucher = new GLSetup.Voucher_BL();

                        // Periods of the current year fill period_drop, with CL_PER as value and
                        // CL_TITLE as text, and the current period is preselected.
                        DataSet perioddata = (DataSet)voucher.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                        period_drop.DataSource = perioddata;
                        period_drop.DataValueField = "CL_PER";
                        period_drop.DataTextField = "CL_TITLE";

                        period_drop.DataBind();
                        period_drop.SelectedValue = UXUtilities.Curr_Per.ToString();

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
                        vch1 = new GLSetup.VoucherEntry();

                        // Edit mode loads the stored master and detail of PVchrno for the current
                        // company, year and period.
                        _dsMaster = (DataSet)vch1.GetVoucherMaster(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PVchrno"].ToString()).GetMaster();


                       


                        vch1 = new GLSetup.VoucherEntry();
                        _dsDetail = (DataSet)vch1.GetVoucherDetail(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PVchrno"].ToString()).GetMaster();

                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());

                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());

                        ViewState["CurrentFormDataStore"] = _dsData;
                        // Each table is deep-copied into a separate DataSet kept as OLDDATA, so
                        // later edits to _dsData or CurrentFormDataStore do not change this
                        // snapshot.
                        DataSet dsChange = new DataSet();
                        for (int i = 0; i < _dsData.Tables.Count; i++)
                        {
                            dsChange.Tables.Add(_dsData.Tables[i].Copy());
                        }
                        ViewState["OLDDATA"] = dsChange;
                        // Reads the first master row, so a voucher number with no stored master
                        // row throws here.
                        txtNarration.Text = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC"].ToString();

                        _dsMaster = null;
                        _dsDetail = null;
                    }
                    else if (ViewState["PCase"].ToString() == "V")
                    {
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
                        vch1 = new GLSetup.VoucherEntry();
                        _dsMaster = (DataSet)vch1.GetVoucherMaster(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PVchrno"].ToString()).GetMaster();
                        vch1 = new GLSetup.VoucherEntry();
                        _dsDetail = (DataSet)vch1.GetVoucherDetail(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, ViewState["PVchrno"].ToString()).GetMaster();
                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());
                        ViewState["CurrentFormDataStore"] = _dsData;
                        _dsMaster = null;
                        _dsDetail = null;
                    }
                    else if (ViewState["PCase"].ToString() == "R")
                    {
                        lblLastVchr.Visible = false;
                        txtLastVchrNo.Visible = false;
                        TopControl.TopRefreshVisible = false;
                        setdate();
                        txtVchrNo.Text = "";
                        Txt_VouchType.Enabled = false;
                        Txt_VouchDesc.Enabled = false;

                        _envelope = vch1.GetVoucherMaster();
                        _dsMaster = (DataSet)_envelope.GetMaster();

                        copy_row.Enabled = true;
                        _envelope = vch1.GetVoucherDetail();
                        _dsDetail = (DataSet)_envelope.GetMaster();
                      
                        _dsData.Tables.Add(_dsMaster.Tables[0].Copy());
                        _dsData.Tables.Add(_dsDetail.Tables[0].Copy());

                        ViewState["CurrentFormDataStore"] = _dsData;

                        _dsMaster = null;
                        _dsDetail = null;
                    }

                    _envelope = vch1.GetGLConfigureCurrencies();
                    _dsDetail = (DataSet)_envelope.GetMaster();
                    // GL_CURRRATE lists the configured currencies. Its row count drives both the
                    // padding of the rate table below and how many currency tabs are shown.
                    _dsData.Tables.Add(_dsDetail.Tables["GL_CURRRATE"].Copy());
                    _dsDetail = null;

                    ViewState["baseRate"] = (Parameters.PAR_EXCH_RATE_BASE);
                    // PAR_EXCH_RATE_BASE 1 loads period-wise rates and 2 loads date-wise rates.
                    // Any other value loads neither table.
                    if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                    {
                        _envelope = vch1.GetExchangeRatePerWise(UXUtilities.Curr_Per, UXUtilities.Curr_Year);
                        _dscurrperiodWise = (DataSet)_envelope.GetMaster();
                        // An existing table of the same name is removed first, because adding a
                        // second table with that name to a DataSet throws DuplicateNameException.
                        if (_dsData.Tables.Contains("GL_CURRPERIODWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRPERIODWISE");
                        }
                        _dsData.Tables.Add(_dscurrperiodWise.Tables["GL_CURRPERIODWISE"].Copy());


                        //CALCULATING NEW ROWS TO ADD
                        if (_dsData.Tables["GL_CURRPERIODWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            int rowCountCURRPERIODWISE = _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count;
                            int rowCountCURRRATE = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            // Worked example: 3 period-wise rows and 5 currencies make the loop
                            // run for i = 4 and 5, adding currency codes "0004" and "0005". When
                            // there are already more period-wise rows than currencies, the loop
                            // does not run, but the rate loop below still does.
                            int rowAddCount = rowCountCURRRATE - rowCountCURRPERIODWISE;
                            rowCountCURRPERIODWISE = rowCountCURRPERIODWISE + 1;

                            //ADDING NEW ROWS WITH THE RIGHT INFORMATION
                            DataRow newRow;
                            for (int i = rowCountCURRPERIODWISE; i <= rowCountCURRRATE; i++)
                            {
                                newRow = _dsData.Tables["GL_CURRPERIODWISE"].NewRow();
                                // Columns are written by position: year, period, code, five zero
                                // rates, company and site. This relies on the column order of the
                                // table from GetExchangeRatePerWise.
                                newRow[0] = UXUtilities.Curr_Year;
                                newRow[1] = UXUtilities.Curr_Per;
                                // The code is "000" followed by i with no fixed width, so i = 10
                                // gives "00010".
                                newRow[2] = "000" + i;
                                newRow[3] = 0.0;
                                newRow[4] = 0.0;
                                newRow[5] = 0.0;
                                newRow[6] = 0.0;
                                newRow[7] = 0.0;
                                newRow[8] = UXUtilities.CompanyCode;
                                newRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRPERIODWISE"].Rows.Add(newRow);
                            }

                            //Update Currno 1 to 5 only with 1
                            for (int i = 0; i < _dsData.Tables["GL_CURRPERIODWISE"].Rows.Count; i++)
                            {
                                if (i == 0) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP1"] = 1;
                                if (i == 1) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP2"] = 1;
                                if (i == 2) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP3"] = 1;
                                if (i == 3) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP4"] = 1;
                                if (i == 4) _dsData.Tables["GL_CURRPERIODWISE"].Rows[i]["CP_EXCH_RATEREP5"] = 1;
                            }
                            // AcceptChanges marks the added and changed rows as unchanged, so
                            // anything that reads RowState sees them as loaded rows.
                            _dsData.Tables["GL_CURRPERIODWISE"].AcceptChanges();
                        }
                        _dscurrperiodWise = null;
                    }
                    else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                    {
                        // Date-wise rates need a picked date. SelectedDate.Value throws
                        // InvalidOperationException when the picker is empty.
                        _envelope = vch1.GetExchangeRateDateWise(rdpAddDate.SelectedDate.Value, UXUtilities.Curr_Year);
                        _dscurrperiodWise = (DataSet)_envelope.GetMaster();
                        if (_dsData.Tables.Contains("GL_CURRDATEWISE"))
                        {
                            _dsData.Tables.Remove("GL_CURRDATEWISE");
                        }
                        _dsData.Tables.Add(_dscurrperiodWise.Tables["GL_CURRDATEWISE"].Copy());

                        //CALCULATING NEW ROWS TO ADD
                        if (_dsData.Tables["GL_CURRDATEWISE"].Rows.Count != _dsData.Tables["GL_CURRRATE"].Rows.Count)
                        {
                            int rowCountCURRDATEWISE = _dsData.Tables["GL_CURRDATEWISE"].Rows.Count;
                            int rowCountCURRRATE = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                            int rowAddCount = rowCountCURRRATE - rowCountCURRDATEWISE;
                            rowCountCURRDATEWISE = rowCountCURRDATEWISE + 1;

                            //ADDING NEW ROWS WITH THE RIGHT INFORMATION
                            DataRow newRow;
                            for (int i = rowCountCURRDATEWISE; i <= rowCountCURRRATE; i++)
                            {
                                newRow = _dsData.Tables["GL_CURRDATEWISE"].NewRow();
                                newRow[0] = UXUtilities.Curr_Year;
                                // Same padding as the period-wise table, but the second column
                                // holds the picked voucher date instead of the period.
                                newRow[1] = rdpAddDate.SelectedDate.Value;
                                newRow[2] = "000" + i;
                                newRow[3] = 0.0;
                                newRow[4] = 0.0;
                                newRow[5] = 0.0;
                                newRow[6] = 0.0;
                                newRow[7] = 0.0;
                                newRow[8] = UXUtilities.CompanyCode;
                                newRow[9] = UXUtilities.SiteCode;
                                _dsData.Tables["GL_CURRDATEWISE"].Rows.Add(newRow);
                            }


                            for (int i = 0; i < _dsData.Tables["GL_CURRDATEWISE"].Rows.Count; i++)
                            {
                                if (i == 0) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP1"] = 1;
                                if (i == 1) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP2"] = 1;
                                if (i == 2) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP3"] = 1;
                                if (i == 3) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP4"] = 1;
                                if (i == 4) _dsData.Tables["GL_CURRDATEWISE"].Rows[i]["CD_EXCH_RATEREP5"] = 1;
                            }
                            _dsData.Tables["GL_CURRDATEWISE"].AcceptChanges();
                        }
                        _dscurrperiodWise = null;
                    }
                    if (ViewState["PCase"].ToString() == "N")
                    {
                        // The last-number box appears only for new vouchers, and only when this
                        // configuration lookup returns a non-zero value.
                        ViewState["ShowLastVchrNo"] = vch1.GetLastVchrConfigure("0000000100", "GLVE");
                        if (Convert.ToInt16(ViewState["ShowLastVchrNo"]) == 0)
                        {
                            lblLastVchr.Visible = false;
                            txtLastVchrNo.Visible = false;

                        }
                        else
                        {
                            try
                            {
                                _dsData = (DataSet)ViewState["CurrentFormDataStore"];

                                // The last number is worked out only when GL_VCHRTYPE is not yet
                                // in the DataSet. Otherwise the stored lastVchrNo minus 1 is shown
                                // and setVchrMasterData runs.
                                if (!_dsData.Tables.Contains("GL_VCHRTYPE"))
                                {
                                    try
                                    {
                                        _envelope = vch1.GetPeriodInitialisationValue(Txt_VouchType.Text.ToString());
                                        _InitialisationValue = (DataSet)_envelope.GetMaster();
                                        _dsData.Tables.Add(_InitialisationValue.Tables[0].Copy());
                                      
                                        // VT_INIT_AT_PER_END picks the numbering scope. Empty or
                                        // any value other than 1 and 2 means year-wise, 1 means
                                        // period-wise and 2 means date-wise. Rows[0] throws if the
                                        // type table is empty.
                                        string VT_INIT_AT_PER_END = _dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                                        if (string.IsNullOrEmpty(VT_INIT_AT_PER_END))
                                        {

                                            // The shown number is the returned value minus 1, for
                                            // example 15 shows 14. The == 1 branches give the same
                                            // "0" the subtraction would.
                                            ViewState["lastVchrNo"] = (vch1.GetMaxVchrMasterYearWiseCode(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString(), UXUtilities.Curr_Year).ToString());
                                            if (Convert.ToInt32(ViewState["lastVchrNo"]) == 1)
                                            {
                                                txtLastVchrNo.Text = "0";
                                            }
                                            else
                                            {
                                                txtLastVchrNo.Text = (Convert.ToInt64(ViewState["lastVchrNo"]) - 1).ToString();

                                            }

                                        }
                                        else
                                        {
                                            // A non-numeric VT_INIT_AT_PER_END makes
                                            // Convert.ToInt32 throw, which the outer catch turns
                                            // into a redirect to the list.
                                            if (Convert.ToInt32(_dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"]) == 1)
                                            {
                                                ViewState["lastVchrNo"] = (vch1.GetMaxVchrMasterperiodWiseCode(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per).ToString());
                                                if (Convert.ToInt32(ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {
                                                    txtLastVchrNo.Text = (Convert.ToInt32(ViewState["lastVchrNo"]) - 1).ToString();

                                                }



                                            }
                                            else if (Convert.ToInt32(_dsData.Tables["GL_VCHRTYPE"].Rows[0]["VT_INIT_AT_PER_END"]) == 2)
                                            {
                                                // The date-wise maximum also needs a picked date,
                                                // for the same reason as the date-wise rates.
                                                ViewState["lastVchrNo"] = vch1.GetMaxVchrMasterDateWiseCode(UXUtilities.CompanyCode, ViewState["PVchrType"].ToString(), UXUtilities.Curr_Year, UXUtilities.Curr_Per, rdpAddDate.SelectedDate.Value).ToString();
                                                if (Convert.ToInt64(ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {
                                                    txtLastVchrNo.Text = (Convert.ToInt64(ViewState["lastVchrNo"]) - 1).ToString();

                                                }
                                            }
                                            else
                                            {
                                                ViewState["lastVchrNo"] = (vch1.GetMaxVchrMasterYearWiseCode(UXUtilities.CompanyCode, Txt_VouchType.Text.ToString(), UXUtilities.Curr_Year).ToString());
                                                if (Convert.ToInt32(ViewState["lastVchrNo"]) == 1)
                                                {
                                                    txtLastVchrNo.Text = "0";
                                                }
                                                else
                                                {
                                                    txtLastVchrNo.Text = (Convert.ToInt64(ViewState["lastVchrNo"]) - 1).ToString();

                                                }
                                            }
                                        }
                                        ViewState["CurrentFormDataStore"] = _dsData;
                                    }
                                    finally
                                    {
                                        _envelope = null;
                                        _InitialisationValue = null;
                                    }

                                }
                                else
                                {
                                    txtLastVchrNo.Text = (Convert.ToInt64(ViewState["lastVchrNo"]) - 1).ToString();

                                    setVchrMasterData();

                                }




                            }
                            catch (Exception ex)
                            {
                                // Any failure while working out the last number sends the user to
                                // the voucher list with istrue=3.
                                Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + " ");
                            }

                            txtLastVchrNo.Enabled = false;
                            // The number shown is kept in ShowLastVoucherNumber, and _isvoucherno
                            // marks that it was set.
                            ViewState["ShowLastVoucherNumber"] = txtLastVchrNo.Text;
                            _isvoucherno = true;

                        }
                    }


                    ViewState["ShowAttachement"] = vch1.GetLastVchrConfigure("0000000300", "GLVE");
                    if (Convert.ToInt16(ViewState["ShowAttachement"]) > 0)
                    {
                        // Tab index 6 is relabelled Attachment when the configuration value is
                        // positive. The tab loop below can hide it again.
                        RadTabStrip2.Tabs[6].Visible = true;
                        RadTabStrip2.Tabs[6].Text = "Attachment";
                    }


                    // These configuration values are kept in ViewState for other handlers on this
                    // page. Each analysis key is filled only when its PAR_ISANALYSIS parameter is
                    // above zero.
                    ViewState["AutoCopyAccCode"] = vch1.GetLastVchrConfigure("0000000500", "GLVE");
                    ViewState["AutoCopyCostCenter"] = vch1.GetLastVchrConfigure("0000000100", "ACCC");
                    ViewState["AllowDuplicate"] = vch1.GetLastVchrConfigure("0000001100", "GLVE");
                    ViewState["AutoCopyRefCode"] = vch1.GetLastVchrConfigure("0000001300", "GLVE");

                    if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) > 0)
                    {
                        ViewState["AutoCopyAnalysis1Code"] = vch1.GetLastVchrConfigure("0000000600", "GLVE");

                    }
                    if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) > 0)
                    {
                        ViewState["AutoCopyAnalysis2Code"] = vch1.GetLastVchrConfigure("0000000700", "GLVE");

                    }
                    if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) > 0)
                    {
                        ViewState["AutoCopyAnalysis3Code"] = vch1.GetLastVchrConfigure("0000000800", "GLVE");
                    }
                    if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) > 0)
                    {
                        ViewState["AutoCopyAnalysis4Code"] = vch1.GetLastVchrConfigure("0000000900", "GLVE");
                    }
                    if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) > 0)
                    {
                        ViewState["AutoCopyAnalysis5Code"] = vch1.GetLastVchrConfigure("0000000950", "GLVE");
                    }
                    ViewState["Track"] = vch1.GetLastVchrConfigure("0000001400", "GLVE");

                    if (ViewState["PCase"].ToString() == "N")
                    {
                        // New and "R" vouchers start with one blank detail row.
                        addEmptyRow();
                    }

                    if (ViewState["PCase"].ToString() == "R")
                    {
                        addEmptyRow();

                    }

                    // Edit and view with stored detail rows save the DataSet to ViewState first
                    // and then call UpdateData("C").
                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && ViewState["PCase"].ToString() == "E")
                    {
                        ViewState["CurrentFormDataStore"] = _dsData;
                        UpdateData("C");
                    }
                    if (_dsData.Tables["GL_VCHRDETAIL"].Rows.Count > 0 && ViewState["PCase"].ToString() == "V")
                    {
                        ViewState["CurrentFormDataStore"] = _dsData;
                        UpdateData("C");
                    }
                    _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";
                    // Sorting by CR_REP_CURRNO makes tab i show the title of the i-th currency in
                    // that order. Tab 0 is skipped.
                    _dsData.Tables["GL_CURRRATE"].DefaultView.Sort = "CR_REP_CURRNO ASC";
                    if (_dsData.Tables["GL_CURRRATE"].DefaultView.Count > 0)
                    {
                        int tabsCount = RadTabStrip2.Tabs.Count;
                        int tabshow = _dsData.Tables["GL_CURRRATE"].Rows.Count;
                        for (int i = 0; i < RadTabStrip2.Tabs.Count; i++)
                        {

                            if (i > 0)
                            {
                                // Worked example with 7 tabs, 3 currencies and attachments on:
                                // tabs 1 to 3 get currency titles, tab 4 becomes the visible
                                // Attachment tab and sets tab_tag, and tabs 5 and 6 are hidden. If
                                // tab_tag is already true, no tab is relabelled.
                                if (i > tabshow)
                                {
                                    RadTabStrip2.Tabs[i].Visible = false;
                                    int att = Convert.ToInt16(ViewState["ShowAttachement"]);
                                    if (att > 0)
                                    {
                                        if (!tab_tag)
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
                    }
                    // Only the row filter is cleared. The sort on CR_REP_CURRNO stays on the
                    // default view.
                    _dsData.Tables["GL_CURRRATE"].DefaultView.RowFilter = "";

                }


                // Runs whether or not the reload above ran. It refreshes the master fields and
                // grid columns and leaves only save and undo enabled on the toolbar.
                setVchrMasterData();
                DetailSection.Visible = true;
                setgridclo();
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
                // Resets the default-voucher grid and unchecks both default-source options, so the
                // next voucher starts with neither chosen.
                ResetGridState(RGDefVchr);
                rdodfGeneric.Checked = false;
                rdodefVchrs.Checked = false;
            }
        }
        #endregion
    }
}
