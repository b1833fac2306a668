/*
 * Fills the bill entry page's controls and attaches its event handlers. LoadControls runs a fixed
 * sequence: voucher types, the starting date from a preference flag, the currency list, up to five
 * reporting-currency rate slots, and the party heading label. The rate slots read ddlCurrency and,
 * for type "2", dtDate, so the date and the currency list must be set before BindExchangeRateTab
 * runs. Each pick-list handler copies the picked entry's title into a text box. Most methods catch
 * their own exceptions, log them through ErrorLogger and show the message in red in lblError, so a
 * failure inside such a step does not stop the steps after it.
 */
using GL;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.AP
{
        public partial class Bills : System.Web.UI.Page
        {
                #region Methods
                /// <summary>
                /// Runs the page's initial binding in order. Each step reads what an earlier one
                /// set, so reordering the calls changes the values the later steps see.
                /// </summary>
                private void LoadControls()
                {
                    // This outer catch only receives failures that the called methods do not catch
                    // themselves, such as one from vchr.GetPartyHeading. When it fires, every step
                    // after the failing call is skipped for this request.
                    try
                    {
                        //binddropdowns
                        BindVoucher();
                        // This step must come before BindExchangeRateTab, which reads
                        // dtDate.SelectedDate when type is "2".
                        GetCurrencyDateOnLoad();
                        // The currency list has to be bound before the rate tab reads its
                        // SelectedValue and SelectedIndex.
                        BindCurrency(this._RptCurr);
                        // Both calls receive the same _RptCurr data set. BindCurrency reads its
                        // first table, and the rate tab reads the table named GL_CURRRATE.
                        BindExchangeRateTab(this.type, this._RptCurr);
                        SetDefaultValuesInNumericTextBox();
                        SetInitalRowToGridBillDetail();
                        // The heading text comes from vchr and is shown in lblSub.
                        string SupHeading = vchr.GetPartyHeading();
                        lblSub.Text = SupHeading;
                        HideShowEnableDisableOnPreference(this._dsPreference);
                    }
                    catch (Exception ex)
                    {
                             // This is the shared error pattern. The exception goes to
                             // ErrorLogger, only its message is shown in red in lblError, and the
                             // page keeps rendering.
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                private void SetDefaultValuesInNumericTextBox()
                {
                }
                private void HideShowEnableDisableOnPreference(DataSet _dsPreference)
                {
                    try
                    {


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
                /// Picks the starting value for dtDate from a preference flag and from whether vchr
                /// reports a current date. Trace: if the flag is "0" or has no row, the date is the
                /// current system time. If the flag is "1", the date comes from GetChequeDate.
                /// </summary>
                private void GetCurrencyDateOnLoad()
                {
                    try
                    {
                        // Looks up the preference row by its property code in the first table of
                        // _dsPreference. Only the first matching row is used. A null data set or
                        // an empty Tables collection throws here and lands in the catch.
                        DataRow[] res = this._dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004600'");
                        string currDate = vchr.f_ls_CurrentDate();
                        DateTime dtpDate = new DateTime();
                        string dateChange;
                        string voucherDateCode;
                        // A missing preference row is treated as flag "0".
                        if (res.Count() > 0)
                        {
                            dateChange = res[0]["PD_USERVALUE"].ToString();

                        }
                        else
                        {
                            dateChange = "0";
                        }


                        // An empty current date from vchr forces the code to "0" whatever the flag
                        // says. dateChange itself is kept and is still tested further down.
                        if (!string.IsNullOrEmpty(currDate))
                        {
                            voucherDateCode = dateChange;

                        }
                        else
                        {
                            voucherDateCode = "0";
                        }

                        // With code "0", dtpDate ends up holding DateTime.Now, including the time
                        // of day.
                        if (voucherDateCode == "0")
                        {
                            dtpDate = Convert.ToDateTime(vchr.GetChequeLastDate(company, year, period));                        
                            bool isGreater = false;
                            dtpDate = DateTime.Now;
                        }

                        // This tests dateChange, not voucherDateCode. So flag "1" chooses the
                        // cheque date even when currDate was empty and the block above already set
                        // DateTime.Now. Example: flag "1" and empty currDate give code "0", which
                        // sets Now, and then this branch replaces it with GetChequeDate. A flag
                        // other than "0" or "1" with a non-empty currDate leaves dtpDate at its
                        // default DateTime value.
                        if (dateChange == "1")
                        {

                            dtpDate = Convert.ToDateTime(vchr.GetChequeDate(company, year, period));       

                        }
                        // The date is assigned on every path that reaches this line, whichever
                        // branches ran above.
                        dtDate.SelectedDate = dtpDate;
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
                /// Subscribes the toolbar control's nine button events to the page's handlers.
                /// Handlers attached in code are not kept across postbacks, so this must run on
                /// every request before the events are raised. Running it twice in one request
                /// would make each handler fire twice.
                /// </summary>
                private void addEventHandlers()
                {
                    TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
                    TopControl.TopClearClicked += new EventHandler(TopClear_Click);
                    TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
                    TopControl.TopNewClicked += new EventHandler(TopNew_Click);
                    TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
                    TopControl.TopCancelClicked += new EventHandler(TopCancel_Click);
                    TopControl.TopCloseClicked += new EventHandler(TopClose_Click);
                    TopControl.TopPostClicked += new EventHandler(TopPost_Click);
                    TopControl.TopVerifyClicked += new EventHandler(TopVerify_Click);

                }
                /// <summary>
                /// Subscribes the setvalue events of the five analysis pickers and of the supplier,
                /// cost centre and sub-ledger pickers. The same once-per-request rule as the
                /// toolbar wiring applies.
                /// </summary>
                private void addEventHandlersPicklist()
                {
                    ANAS_CODE.setvalue += new EventHandler(ANAS_CODE_TextChanged);
                    ANAS2_CODE.setvalue += new EventHandler(ANAS2_CODE_TextChanged);
                    ANAS3_CODE.setvalue += new EventHandler(ANAS3_CODE_TextChanged);
                    ANAS4_CODE.setvalue += new EventHandler(ANAS4_CODE_TextChanged);
                    ANAS5_CODE.setvalue += new EventHandler(ANAS5_CODE_TextChanged);
                    //Supplier Controls
                    SupplierCheckList.setvalue += new EventHandler(SupplierCheckList_TextChanged);
                    CostOfCenterCheckList.setvalue += new EventHandler(CostOfCenterCheckList_TextChanged);
                    SubLedgerCheckList.setvalue += new EventHandler(CSubLedgerCheckList_TextChanged);

                }
                //Supplier/Customer Code
                private void CSubLedgerCheckList_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The as-cast gives null if the sender is some other type. The next line
                        // then throws, and the catch shows the message in lblError.
                        UserControls.CheckLists.SubLedgerCheckList txt = sender as UserControls.CheckLists.SubLedgerCheckList;
                        // The sub-ledger picker exposes Title, while the cost centre and supplier
                        // pickers expose Coa_title.
                        txtSub_Title.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }


                
                //Costs Of Centers and Payment To
                private void CostOfCenterCheckList_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // Only the cost centre's title is copied, into txtCC1. Its code stays in
                        // the picker.
                        UserControls.CheckLists.CostOfCenterCheckList txt = sender as UserControls.CheckLists.CostOfCenterCheckList;
                        txtCC1.Text = txt.Coa_title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }





                //Supplier Controls
                private void DepCheckList_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // This writes to txtSupp_Title, the same box the supplier picker fills, so
                        // whichever of the two events runs last decides the text shown.
                        UserControls.CheckLists.COA_BankCheckList txt = sender as UserControls.CheckLists.COA_BankCheckList;
                        txtSupp_Title.Text = txt.Coa_title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }

                private void SupplierCheckList_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The supplier's title is copied into txtSupp_Title next to the picker.
                        UserControls.CheckLists.SupplierCheckList txt = sender as UserControls.CheckLists.SupplierCheckList;
                        txtSupp_Title.Text = txt.Coa_title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }

                
                private void ANAS_CODE_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // All five analysis handlers follow one pattern: picker n writes its Title
                        // into txtnAD. Here picker 1 writes to txt1AD. The sender must be that
                        // picker's own class, or the cast yields null and the catch reports the
                        // error.
                        UserControls.CheckLists.AnayalistCheckList txt = sender as UserControls.CheckLists.AnayalistCheckList;
                        txt1AD.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                private void ANAS2_CODE_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The second analysis picker fills txt2AD.
                        UserControls.CheckLists.Anayalist2CheckList txt = sender as UserControls.CheckLists.Anayalist2CheckList;
                        txt2AD.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                private void ANAS3_CODE_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The third analysis picker fills txt3AD.
                        UserControls.CheckLists.Anayalist3CheckList txt = sender as UserControls.CheckLists.Anayalist3CheckList;
                        txt3AD.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                private void ANAS4_CODE_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The fourth analysis picker fills txt4AD.
                        UserControls.CheckLists.Anayalist4CheckList txt = sender as UserControls.CheckLists.Anayalist4CheckList;
                        txt4AD.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                private void ANAS5_CODE_TextChanged(object sender, EventArgs e)
                {
                    try
                    {
                        // The fifth analysis picker fills txt5AD.
                        UserControls.CheckLists.Anayalist5CheckList txt = sender as UserControls.CheckLists.Anayalist5CheckList;
                        txt5AD.Text = txt.Title;
                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                //Bind Level dropdown
                private void BindLevel()
                {
                    // Reads the verification levels for the fixed code 195 and lists DSV_VERLVL as
                    // both text and value. There is no try/catch here, so a failure propagates to
                    // the caller.
                    DataSet levelDs = (DataSet)bil.GetBillLvl(195).GetMaster();

                    ddlLevel.DataSource = levelDs;
                    ddlLevel.DataTextField = "DSV_VERLVL".ToString();
                    ddlLevel.DataValueField = "DSV_VERLVL";
                    ddlLevel.DataBind();
                    // "All" is inserted after DataBind, because binding replaces the items. A
                    // ListItem built from text alone also uses "All" as its value, and BindDocType
                    // passes that value on when no other level is chosen.
                    ddlLevel.Items.Insert(0, new ListItem("All"));
                }

                //Bind DocType  Dropdown
                private void BindDocType()
                {
                    // Depends on BindLevel having run. The selected level, "All" by default,
                    // filters the document types together with the company and the same code 195,
                    // passed here as a decimal. With no level items, SelectedValue is an empty
                    // string.
                    string level = ddlLevel.SelectedValue;
                    DataSet ddsDocType = (DataSet)bil.GetDocType(195m, level, company).GetMaster();

                    // Shows DSD_DOCNAME and keeps DSD_TYPE_CODE as the value, which is what
                    // BindVoucher later reads.
                    ddlDocType.DataSource = ddsDocType;
                    ddlDocType.DataTextField = "DSD_DOCNAME".ToString();
                    ddlDocType.DataValueField = "DSD_TYPE_CODE";
                    ddlDocType.DataBind();
                }

                //Bind  Aging Dropdown
                private void BindAging()
                {
                    // The three aging bases get the fixed values "0", "1" and "2", inserted at
                    // positions 0 to 2 in this order. Nothing clears the list first, so a second
                    // call on the same list leaves six items.
                    ddlAging.Items.Insert(0, new ListItem("Document Date", "0"));
                    ddlAging.Items.Insert(1, new ListItem("Invoice Date", "1"));
                    ddlAging.Items.Insert(2, new ListItem("Delivery Date", "2"));
                }
                //Voucher Dropdown
                private void BindVoucher()
                {
                    try
                    {
                        string Col = string.Empty;
                        // The selected document type decides which voucher types are offered. With
                        // an empty ddlDocType, an empty string is passed.
                        string Param3 = ddlDocType.SelectedValue;
                        DataSet ds = (DataSet)bil.GetVoucherDocWise(Param3, company).GetMaster();
                        // An empty result leaves ddlVchType as it was, including any items from an
                        // earlier bind. A result with no tables throws at Tables[0] and ends in
                        // the catch.
                        if (ds.Tables[0] != null)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                ddlVchType.DataSource = ds.Tables[0];
                                // Columns[...].ToString() yields the column name, so VT_CODE
                                // serves as both the text and the value.
                                ddlVchType.DataTextField = ds.Tables[0].Columns["VT_CODE"].ToString();
                                ddlVchType.DataValueField = ds.Tables[0].Columns["VT_CODE"].ToString();
                                ddlVchType.DataBind();
                                // A blank first item is added after binding so the list opens with
                                // no voucher type chosen. Its value is a single space, not an
                                // empty string.
                                ddlVchType.Items.Insert(0, new ListItem(" "));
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

                //Bind Curr Dropdown
                private void BindCurrency(DataSet RptCurr)
                {
                    try
                    {
                        // CR_TITLE is shown and CR_CODE is the value. The list's order matters,
                        // because BindExchangeRateTab compares ddlCurrency.SelectedIndex with slot
                        // positions 0 to 4.
                        if (RptCurr.Tables[0] != null)
                        {
                            if (RptCurr.Tables[0].Rows.Count > 0)
                            {
                                ddlCurrency.DataSource = RptCurr.Tables[0];
                                ddlCurrency.DataTextField = RptCurr.Tables[0].Columns["CR_TITLE"].ToString();
                                ddlCurrency.DataValueField = RptCurr.Tables[0].Columns["CR_CODE"].ToString();
                                ddlCurrency.DataBind();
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

                //Bind grid
                private void BindGridCheque()
                {
                    try
                    {
                        // Builds a one-row template table in memory: a row number, empty account,
                        // title, cost centre and description fields, and Debit and Credit as the
                        // strings "0.00".
                        DataTable table = new DataTable();
                        DataRow dr = null;
                        table.Columns.Add(new DataColumn("lblrow", typeof(string)));
                        table.Columns.Add(new DataColumn("AccountCode", typeof(string)));
                        table.Columns.Add(new DataColumn("Title", typeof(string)));
                        table.Columns.Add(new DataColumn("Debit", typeof(string)));
                        table.Columns.Add(new DataColumn("Credit", typeof(string)));
                        table.Columns.Add(new DataColumn("CostCenter", typeof(string)));
                        table.Columns.Add(new DataColumn("Description", typeof(string)));
                        table.Columns.Add(new DataColumn("ANALYSIS", typeof(string)));
                        table.Columns.Add(new DataColumn("Descripton", typeof(string)));

                        dr = table.NewRow();
                        // The integer 1 is stored as the string "1", because every column is typed
                        // string.
                        dr[0] = 1;
                        dr[1] = "";
                        dr[2] = "";
                        dr[3] = "0.00";
                        dr[4] = "0.00";
                        dr[5] = "";
                        dr[6] = "";
                        dr[7] = "";
                        table.Rows.Add(dr);

                    }
                    catch (Exception ex)
                    {
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
                //Bind Tab grid
                private void BindExchangeRateTab(string type, DataSet _dsReportingCurrency)
                {
                    try
                    { 
                        // Five fixed slots mirror the first five rows of GL_CURRRATE in order:
                        // slot n shows the CR_TITLE of row n-1. A missing GL_CURRRATE table makes
                        // this Rows access throw, and the catch leaves all slots untouched.
                        if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                        {
                            {
                                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                                {
                                    // A row with an empty CR_TITLE leaves that slot's label and
                                    // box as they were.
                                    if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString()))
                                    {
                                        lblCurrency1.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString();
                                        // Type "1" takes rates by period and year from _bpw, and
                                        // type "2" takes rates for dtDate's date from _bdw. Any
                                        // other type sets the label but leaves the box unchanged.
                                        if (type == "1")
                                        {
                                            // The lookup is for the currency chosen in
                                            // ddlCurrency, not for this slot's currency, and each
                                            // slot reads its own column, REP1 to REP5. Year,
                                            // period and company come from UXUtilities, not from
                                            // the page fields.
                                            DataSet dsFcRate = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                // The f2 format rounds to two decimals. For example,
                                                // 3.6725 becomes "3.67".
                                                txtCurrency1.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]);
                                            }
                                            else
                                            {
                                                // With no rate row, the slot gets "1" when the
                                                // selected currency is at this slot's position
                                                // (index 0 for slot one), and "0" otherwise.
                                                if (ddlCurrency.SelectedIndex == 0)
                                                {
                                                    txtCurrency1.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency1.Text = "0";
                                                }

                                            }
                                        }
                                        else if (type == "2")
                                        {
                                            // Same fallback rules as the period lookup, but keyed
                                            // by the date in dtDate and reading the CD_ columns
                                            // instead of the CP_ ones.
                                            DataSet dsFcRate = (DataSet)this._bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency1.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CD_EXCH_RATEREP1"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 0)
                                                {
                                                    txtCurrency1.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency1.Text = "0";
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    lblCurrency1.Text = "***Not Defined***";
                                    txtCurrency1.Text = "0.00";

                                }

                                // Slot two repeats the pattern with row 1, column REP2 and index
                                // 1.
                                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 1)
                                {
                                    if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString()))
                                    {
                                        lblCurrency2.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString();
                                        if (type == "1")
                                        {
                                            // Each slot repeats the full lookup for the same
                                            // selected currency, so the service is queried once
                                            // per defined slot.
                                            DataSet dsFcRate = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency2.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CP_EXCH_RATEREP2"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 1)
                                                {
                                                    txtCurrency2.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency2.Text = "0";
                                                }

                                            }
                                        }
                                        else if (type == "2")
                                        {
                                            DataSet dsFcRate = (DataSet)this._bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency2.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CD_EXCH_RATEREP2"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 1)
                                                {
                                                    txtCurrency2.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency2.Text = "0";
                                                }

                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    lblCurrency2.Text = "***Not Defined***";
                                    txtCurrency2.Text = "0.00";

                                }
                                // Slot three repeats the pattern with row 2, column REP3 and index
                                // 2.
                                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 2)
                                {
                                    if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString()))
                                    {
                                        lblCurrency3.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString();
                                        if (type == "1")
                                        {
                                            DataSet dsFcRate = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency3.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CP_EXCH_RATEREP3"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 2)
                                                {
                                                    txtCurrency3.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency3.Text = "0";
                                                }

                                            }
                                        }
                                        else if (type == "2")
                                        {
                                            DataSet dsFcRate = (DataSet)this._bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency3.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CD_EXCH_RATEREP3"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 2)
                                                {
                                                    txtCurrency3.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency3.Text = "0";
                                                }

                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // From slot three on, a missing row also disables the box, so
                                    // no rate can be typed into it.
                                    lblCurrency3.Text = "***Not Defined***";
                                    txtCurrency3.Text = "0.00";
                                    txtCurrency3.Enabled = false;
                                }
                                // Slot four repeats the pattern with row 3, column REP4 and index
                                // 3.
                                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 3)
                                {
                                    if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString()))
                                    {
                                        lblCurrency4.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString();
                                        if (type == "1")
                                        {
                                            DataSet dsFcRate = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency4.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CP_EXCH_RATEREP4"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 3)
                                                {
                                                    txtCurrency4.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency4.Text = "0";
                                                }

                                            }
                                        }

                                        else if (type == "2")
                                        {
                                            DataSet dsFcRate = (DataSet)this._bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency4.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CD_EXCH_RATEREP4"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 3)
                                                {
                                                    txtCurrency4.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency4.Text = "0";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    lblCurrency4.Text = "***Not Defined***";
                                    txtCurrency4.Text = "0.00";
                                    txtCurrency4.Enabled = false;
                                }
                                // Slot five repeats the pattern with row 4, column REP5 and index
                                // 4.
                                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 4)
                                {
                                    if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString()))
                                    {
                                        lblCurrency5.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString();
                                        if (type == "1")
                                        {
                                            DataSet dsFcRate = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency5.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CP_EXCH_RATEREP5"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 4)
                                                {
                                                    txtCurrency5.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency5.Text = "0";
                                                }
                                            }
                                        }
                                        else if (type == "2")
                                        {
                                            DataSet dsFcRate = (DataSet)this._bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                            if (dsFcRate.Tables[0].Rows.Count > 0)
                                            {
                                                txtCurrency5.Text = string.Format("{0:f2}", dsFcRate.Tables[0].Rows[0]["CD_EXCH_RATEREP5"]);
                                            }
                                            else
                                            {
                                                if (ddlCurrency.SelectedIndex == 4)
                                                {
                                                    txtCurrency5.Text = "1";
                                                }
                                                else
                                                {
                                                    txtCurrency5.Text = "0";
                                                }
                                            }

                                        }

                                    }
                                }
                                else
                                {
                                    lblCurrency5.Text = "***Not Defined***";
                                    txtCurrency5.Text = "0.00";
                                    txtCurrency5.Enabled = false;
                                }


                                // Runs after all lookups and overrides them: the slot at the
                                // selected currency's position always ends as "1", even when a
                                // rate was found. Example: with three rows and index 1 selected,
                                // txtCurrency2 becomes "1", while slots four and five show "***Not
                                // Defined***" and "0.00" and are disabled. An index above 4
                                // changes no slot.
                                if (ddlCurrency.SelectedIndex == 0)
                                {
                                    txtCurrency1.Text = "1";
                                }
                                else if (ddlCurrency.SelectedIndex == 1)
                                {
                                    txtCurrency2.Text = "1";
                                }
                                else if (ddlCurrency.SelectedIndex == 2)
                                {
                                    txtCurrency3.Text = "1";
                                }
                                else if (ddlCurrency.SelectedIndex == 3)
                                {
                                    txtCurrency4.Text = "1";
                                }
                                else if (ddlCurrency.SelectedIndex == 4)
                                {
                                    txtCurrency5.Text = "1";
                                }
                            }
                        }
                        else
                        {
                            // With no reporting-currency rows, every slot shows "***Not
                            // Defined***" with "0.00". Unlike the per-slot branches, nothing is
                            // disabled here.
                            lblCurrency1.Text = "***Not Defined***";
                            txtCurrency1.Text = "0.00";
                            lblCurrency2.Text = "***Not Defined***";
                            txtCurrency2.Text = "0.00";
                            lblCurrency3.Text = "***Not Defined***";
                            txtCurrency3.Text = "0.00";
                            lblCurrency4.Text = "***Not Defined***";
                            txtCurrency4.Text = "0.00";
                            lblCurrency5.Text = "***Not Defined***";
                            txtCurrency5.Text = "0.00";
                        }
                    }
                    catch (Exception ex)
                    {
                             // An exception part-way through leaves the slots filled before it as
                             // they are and the remaining ones unchanged.
                             ErrorLogger.AddError(ex);
                             lblError.Visible = true;
                             lblError.ForeColor = System.Drawing.Color.Red;
                             lblError.Text = ex.Message;
                    }
                }
               
                #endregion
        }
}
