/*
 * Runs a web page for viewing and editing one application user's settings and the accounting
 * periods that user may post to. Page_Load fills the user grid GiUser, loads the first user into
 * the form and fills the lookup drop-downs. From there, edit, save and undo run through BindData,
 * GLEditGrid, TopSave_Click and TopUndo_Click; save and undo end with the form back in read-only
 * mode. All data comes from and goes to the IBLUserSetup service held in us, wrapped in IEnvelope
 * objects. GLEditGrid, AllowedGLPeriod and GiUser_SelectedIndexChanged1 bind the period grid
 * RadGLPeriod from the DataSet that GetAllowdDataSet leaves in ViewState["RadGlGrid"], while
 * RadGLPeriod_NeedDataSource binds it from the paging service.
 */
using alroRex.UserControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using GLSetup;
using Telerik.Web.UI;
using System.IO;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace alroRex.GL
{
    public partial class UserSetup : System.Web.UI.Page
    {
        #region <-- Variables -->

        /// <summary>
        /// Service behind every read and write on this page. The grid population helpers receive it
        /// as a parameter, and Export_Click creates its own instance.
        /// </summary>
        IBLUserSetup us = new GLSetup.UserSetup();
        /// <summary>
        /// TopSave_Click fills this record field by field from the form and hands it to us.Update.
        /// Validates reads USR_ACTIVE_TAG from it, so it must be filled before Validates runs. Each
        /// request gets a new page object and so a new, empty record.
        /// </summary>
        GI_USERS GI_USERS = new GI_USERS();
        /// <summary>
        /// User list. Page_Load and TopSave_Click refill it and bind it to GiUser, and GetGridValue
        /// reads the first row's USR_ID from it.
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Full detail of one user from UserSetupSelectAll, set by GetGridValue and BindData.
        /// TopEdit_Click and TopSave_Click read USR_CRNT_PER from it later in the same request. On
        /// each request it starts as an empty DataSet with no tables.
        /// </summary>
        System.Data.DataSet _dsdept = new System.Data.DataSet();
        /// <summary>
        /// Period list with the added SERIAL and Allowed columns. It is fetched again from
        /// us.GLPeriod before each rebuild, because adding those columns to a table that already
        /// has them throws.
        /// </summary>
        DataSet ds1 = new DataSet();
        /// <summary>
        /// Years offered for the selected user, filled only on the first request.
        /// </summary>
        DataSet _dsYr = new DataSet();
        /// <summary>
        /// Hold the bank-reconciliation and language selections between reading the drop-downs and
        /// converting them in TopSave_Click.
        /// </summary>
        string recon = "";
        string lang = "";
        /// <summary>
        /// Connection strings are read only to test which named entry exists. The null-conditional
        /// yields null instead of throwing when an entry is missing, and TopSave_Click branches on
        /// that.
        /// </summary>
        readonly string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        readonly string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

        #region << Subscribe - unsubscribe event handler for Top Control >>

        /// <summary>
        /// Wires the top toolbar's Edit, Undo and Save buttons to this page. It is called from
        /// OnInit so the handlers exist before postback events are raised. Any exception while
        /// wiring is swallowed, and the buttons would then do nothing on this page.
        /// </summary>
        private void addEventHandlers()
        {
            try
            {
                this.TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
                this.TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
                this.TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            }
            catch (Exception) { }
        }

        #endregion

        #endregion

        #region << Events >>

        #region << User Setup >>

        /// <summary>
        /// Saves the edited user. It copies the form into GI_USERS, validates, updates, then
        /// rewrites the user's stored period rows from RadGLPeriod's checkboxes, rebinds GiUser and
        /// returns the page to read-only mode. The rewrite first deletes all of the user's period
        /// rows with UserDelete, then inserts one row per chosen grid line through ReInsert. Any
        /// exception is logged and Save and Undo are re-enabled so the user can try again.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The same envelope carries GI_USERS to Update and is then reused for each period
                // row sent to ReInsert.
                IEnvelope Objenvelope = new Envelope();

                // ID of the signed-in user, recorded as the row's creator.
                string Usr_Code = UXUtilities.User_ID;

                string Pr = "";

                GI_USERS.USR_ID = TitleUSR_ID.Text;
                GI_USERS.USR_NAME = titlename.Text;
                GI_USERS.USR_WIN_ID = titleWindow.Text;
                GI_USERS.USR_EMAIL = titleEmail.Text;
                GI_USERS.USR_MOBLE_NO = titleMobileNo.Text;
                GI_USERS.USR_DOCNO_PREFIX = titlePrefix.Text;
                GI_USERS.USR_CREATEDBY = Usr_Code;
                // All four timestamps take the server's local time at the moment of saving.
                GI_USERS.USR_CREATEDWHEN = DateTime.Now;
                GI_USERS.USR_LS_LOG_DT = DateTime.Now;
                GI_USERS.USR_MODIFIEDWHEN = DateTime.Now;
                GI_USERS.USR_PW_CHANGEDATE = DateTime.Now;
                GI_USERS.USR_REPORT_ID = txtRptUser1.Text;

                string Ntemp = "";

                if (NumericLockoutTime.Text == "")
                {
                    Ntemp = null;
                }
                else
                {
                    Ntemp = NumericLockoutTime.Text;
                }


                // A blank or whitespace field passes a null string to Convert, which yields 0, so
                // an empty lockout time is stored as 0, not null; "15" becomes 15. Text that is
                // not a number throws, and control goes to the catch below with nothing saved. The
                // next two lines follow the same rule.
                GI_USERS.USR_LOCKOUTTIME = Convert.ToDecimal(!string.IsNullOrWhiteSpace(NumericLockoutTime.Text) ? NumericLockoutTime.Text : null);
                GI_USERS.USR_HR_BACKDATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(TxtLockDate.Text) ? TxtLockDate.Text : null);
                GI_USERS.USR_SYS_ALERT = Convert.ToInt32(!string.IsNullOrWhiteSpace(txtAlerttime.Text) ? txtAlerttime.Text : null);

                // Each checkbox becomes "1" or "0". This one stays a string, while the ones below
                // become decimal 1 or 0. Validates reads this value to stop users deactivating
                // their own account.
                GI_USERS.USR_ACTIVE_TAG = this.CBActive.Checked ? "1" : "0";
                GI_USERS.USR_ALLOW_GL_IMP = Convert.ToDecimal(this.CBGLImport.Checked ? "1" : "0");
                GI_USERS.USR_WIN_ID_TAG = Convert.ToDecimal(this.CBLinkUser.Checked ? "1" : "0");
                GI_USERS.USR_ALLOW_ITEM_GL = Convert.ToDecimal(this.CBGlCode.Checked ? "1" : "0");
                GI_USERS.USR_OVERWRITE_AUTO = Convert.ToDecimal(this.CBCodeGeneration.Checked ? "1" : "0");
                GI_USERS.USR_ALLOW_DTR = Convert.ToDecimal(this.CBDataTransfer.Checked ? "1" : "0");
                GI_USERS.USR_OVERWRITE_AUTO_CUST = Convert.ToDecimal(CBCustomerSetup.Checked ? "1" : "0");
                GI_USERS.USR_OVERWRITE_AUTO_SUP = Convert.ToDecimal(CBSupplierSetup.Checked ? "1" : "0");
                GI_USERS.USR_SITE_ADMIN = Convert.ToDecimal(this.CBSitEAdmin.Checked ? "1" : "0");
                GI_USERS.USR_PSTDT_CHQ = Convert.ToDecimal(this.CBDateCheq.Checked ? "1" : "0");
                GI_USERS.USR_CONNDB_TAG = Convert.ToDecimal(this.CBDBUser.Checked ? "1" : "0");
                GI_USERS.USR_TMPCLOSPER_TAG = Convert.ToDecimal(CBClosedPer.Checked ? "1" : "0");
                GI_USERS.USR_BYPASS_AUTOCLOSEDAY = Convert.ToDecimal(this.CBClosDate.Checked ? "1" : "0");
                GI_USERS.USR_OPB_UNALWD_YRS = Convert.ToDecimal(this.CBOpenBal.Checked ? "1" : "0");
                GI_USERS.URS_ALLOW_MAX_RATE = Convert.ToDecimal(this.CBMinMax.Checked ? "1" : "0");
                GI_USERS.USR_POSTDATE_CHQ = Convert.ToDecimal(this.chkPOSTDATE_CHQ.Checked ? "1" : "0");
                GI_USERS.USR_CROSS_CHQ = Convert.ToDecimal(this.chkCROSS_CHQ.Checked ? "1" : "0");
                GI_USERS.USR_SCMBILL_PAYTYPE = Convert.ToDecimal(this.chkSCMBILL_PAYTYPE.Checked ? "1" : "0");
                GI_USERS.USR_ACPBILL_PAYTYPE = Convert.ToDecimal(this.chkACPBILL_PAYTYPE.Checked ? "1" : "0");
                GI_USERS.USR_VENDOR_PAYTYPE = Convert.ToDecimal(this.chkVENDOR_PAYTYPE.Checked ? "1" : "0");
                GI_USERS.USR_OTHER_PAYTYPE = Convert.ToDecimal(this.chkOTHER_PAYTYPE.Checked ? "1" : "0");
                // Year and period come from the drop-downs, so ddPer must already hold items for
                // the chosen year.
                GI_USERS.USR_CRNT_YEAR = ddYear.SelectedValue;
                string p = "";
                // Which connection string is configured decides where p is read from. When both
                // exist, the Oracle branch runs last and its value stands.
                if (SqlConnStr != null)
                {
                    p = Convert.ToDecimal(ddPer.SelectedValue).ToString();
                }
                if (OrclConnStr != null)
                {
                    p = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_PER"].ToString();
                }

                // The stored period is always taken from ddPer. An empty selection gives "",
                // Convert.ToDecimal throws, and control goes to the catch.
                GI_USERS.USR_CRNT_PER = Convert.ToDecimal(ddPer.SelectedValue);
                string Dept = "";
                string Desig = "";
                string emp = "";

                // Each lookup's "0" placeholder, inserted in Page_Load, is saved as an empty
                // string.
                if (this.ddDepartment.SelectedValue == "0")
                {
                    Dept = "";
                }
                else
                {
                    Dept = ddDepartment.SelectedValue;
                }

                if (this.ddDesignation.SelectedValue == "0")
                {
                    Desig = "";
                }
                else
                {
                    Desig = ddDesignation.SelectedValue;
                }

                if (this.ddEmployee.SelectedValue == "0")
                {
                    emp = "";
                }
                else
                {
                    emp = ddEmployee.SelectedValue;
                }


                GI_USERS.USR_DEPTCODE = Dept;
                // For the group, the "0" placeholder is not blank and passes here; Validates
                // rejects it before anything is written.
                GI_USERS.USR_GRP = !string.IsNullOrWhiteSpace(ddUserGrp.SelectedValue) ? ddUserGrp.SelectedValue : "";
                GI_USERS.USR_DESIGCODE = Desig;
                GI_USERS.USR_EMP_CODE = emp;
                // Only a blank value becomes null; the "0" placeholder inserted in Page_Load is
                // stored as "0".
                GI_USERS.USR_REPORT_ID_GL = !string.IsNullOrWhiteSpace(ddGLReportUser.SelectedValue) ? ddGLReportUser.SelectedValue : null;


                // The "00" choice stores a null reconciliation tag. Any other value is parsed as
                // an integer, so "2" is stored as 2.
                if (ddBankRecon.SelectedValue == "00")
                {
                    decimal? temp = new decimal?();
                    int? dt = new int?();
                    int? gr = new int?();
                    GI_USERS.USR_ALLOW_RECON_TAG = temp;
                }
                else
                {
                    this.recon = ddBankRecon.SelectedValue;
                    
                    GI_USERS.USR_ALLOW_RECON_TAG = Convert.ToInt32(recon);
                }

                // For language, "00" sets lang to null, and Convert.ToInt32 turns a null string
                // into 0. So "no language" is stored as 0, not null.
                if (ddLanguage.SelectedValue == "00")
                {
                    this.lang = null;
                }
                else
                {
                    this.lang = ddLanguage.SelectedValue;

                }

                GI_USERS.USR_LANGUAGE = Convert.ToInt32(lang);


                // Validation runs after GI_USERS is filled because it checks
                // GI_USERS.USR_ACTIVE_TAG. When it fails, nothing is written and the form stays
                // editable.
                bool B = Validates();

                int Count = 0;

                if (B == true)
                {
                    Objenvelope.SetMaster(GI_USERS);
                    // Count is what the service's Update returns. The branches below treat exactly
                    // 1 differently from any other result, including 0.
                    Count = us.Update(Objenvelope);
                    

                    // Used to normalise period titles in the first branch: ToLower then
                    // ToTitleCase turns "JULY" or "july" into "July" before the comparison.
                    TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;

                    if (Count == 1)
                    {
                        // One object is reused for every insert, and each field is assigned again
                        // before each ReInsert.
                        SI_ALLOW_PERIOD_USER_SYVEVIA _objchk = new SI_ALLOW_PERIOD_USER_SYVEVIA();
                        // The code comes from the row selected in GiUser. TopEdit_Click locked row
                        // selection, so this is the user being edited.
                        string code = GiUser.SelectedValues["USR_ID"].ToString();

                        // All of the user's stored period rows are removed first, so the loop
                        // below rebuilds the whole set instead of adding to it.
                        int deleterecord = us.UserDelete(code);
                        foreach (GridDataItem _item in RadGLPeriod.MasterTableView.Items)
                        {
                            // Maps the title to a period number counted from July: July gives "1",
                            // January "7", June "12". Pr is not reset per row, so a title matching
                            // no month keeps the previous row's number. On the first row such a
                            // title leaves "", which Convert.ToDecimal cannot parse.
                            string checktitle = textInfo.ToTitleCase(_item.GetDataKeyValue("CL_TITLE").ToString().ToLower());
                            if (checktitle == "July")
                            {
                                Pr = "1";
                            }
                            if (checktitle == "August")
                            {
                                Pr = "2";
                            }
                            if (checktitle == "September")
                            {
                                Pr = "3";
                            }
                            if (checktitle == "October")
                            {
                                Pr = "4";
                            }
                            if (checktitle == "November")
                            {
                                Pr = "5";
                            }
                            if (checktitle == "December")
                            {
                                Pr = "6";
                            }
                            if (checktitle == "January")
                            {
                                Pr = "7";
                            }
                            if (checktitle == "February")
                            {
                                Pr = "8";
                            }
                            if (checktitle == "March")
                            {
                                Pr = "9";
                            }
                            if (checktitle == "April")
                            {
                                Pr = "10";
                            }
                            if (checktitle == "May")
                            {
                                Pr = "11";
                            }
                            if (checktitle == "June")
                            {
                                Pr = "12";
                            }


                            // CheckBox1 is the template checkbox in each period row.
                            var currentcheckBox = _item.FindControl("CheckBox1") as CheckBox;
                            // In this branch a row is stored for each unchecked period.
                            // GetAllowdDataSet later shows every period that has a stored row as
                            // unchecked, so the stored rows are the periods the user is not
                            // allowed.
                            if (currentcheckBox != null && currentcheckBox.Checked == false)
                            {
                                _objchk.USR_ID = code;
                                _objchk.CL_YEAR = _item.GetDataKeyValue("CL_YEAR").ToString();
                                _objchk.CL_PER = Convert.ToDecimal(Pr);
                                // Convert.ToDecimal(null) yields 0, so the packet number is stored
                                // as 0.
                                _objchk.DTR_PACKETNO = Convert.ToDecimal(null);
                                _objchk.DTR_TAG = null;
                                // This branch also stamps each row with the session's company and
                                // site codes.
                                _objchk.CL_CO_CODE = UXUtilities.CompanyCode;
                                _objchk.CL_SITE_CODE = UXUtilities.SiteCode;
                                Objenvelope.SetMaster(_objchk);

                                int _Ienum = us.ReInsert(Objenvelope);
                            }



                        }


                        // Shows the success message, then unlocks the list grid again, because
                        // TopEdit_Click turned off row selection, resizing and keyboard navigation
                        // while editing.
                        Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);
                        this.lblMessage.Visible = true;
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;

                        this.GiUser.ClientSettings.Resizing.AllowColumnResize = true;
                        this.GiUser.ClientSettings.Selecting.AllowRowSelect = true;
                        this.GiUser.ClientSettings.AllowKeyboardNavigation = true;

                        DisableFields();

                        // GiUser is rebound from a fresh list and its first row is selected; the
                        // block after both branches then reselects the edited user. Items[0] needs
                        // at least one user in the list.
                        this.ds = us.UserSetupSelect().GetMaster() as DataSet;

                        this.GiUser.DataSource = this.ds;

                        this.GiUser.DataBind();

                        this.GiUser.MasterTableView.Items[0].Selected = true;

                        // Surrounding spaces are trimmed before the ID is stored and used to
                        // reload the form.
                        User_ID.Value = HiddenUserId.Value.Trim();

                        BindData(User_ID.Value.ToString());
                    }
                    else
                    {
                        // For any Update result other than 1, the same rebuild runs with
                        // SI_ALLOW_PERIOD_USER. It leaves out the company and site codes and the
                        // title-casing, and it stores a row for each checked period instead of
                        // each unchecked one. No success message is shown on this path.
                        SI_ALLOW_PERIOD_USER _objchk = new SI_ALLOW_PERIOD_USER();
                        string code = GiUser.SelectedValues["USR_ID"].ToString();
                        int deleterecord = us.UserDelete(code);
                        foreach (GridDataItem _item in RadGLPeriod.MasterTableView.Items)
                        {
                            // Titles are compared exactly as stored on this path, so "JULY"
                            // matches no month.
                            string checktitle = _item.GetDataKeyValue("CL_TITLE").ToString();
                            if (checktitle == "July")
                            {
                                Pr = "1";
                            }
                            if (checktitle == "August")
                            {
                                Pr = "2";
                            }
                            if (checktitle == "September")
                            {
                                Pr = "3";
                            }
                            if (checktitle == "October")
                            {
                                Pr = "4";
                            }
                            if (checktitle == "November")
                            {
                                Pr = "5";
                            }
                            if (checktitle == "December")
                            {
                                Pr = "6";
                            }
                            if (checktitle == "January")
                            {
                                Pr = "7";
                            }
                            if (checktitle == "February")
                            {
                                Pr = "8";
                            }
                            if (checktitle == "March")
                            {
                                Pr = "9";
                            }
                            if (checktitle == "April")
                            {
                                Pr = "10";
                            }
                            if (checktitle == "May")
                            {
                                Pr = "11";
                            }
                            if (checktitle == "June")
                            {
                                Pr = "12";
                            }

                            var currentcheckBox = _item.FindControl("CheckBox1") as CheckBox;
                            if (currentcheckBox != null && currentcheckBox.Checked == true)
                            {
                                _objchk.USR_ID = code;
                                _objchk.CL_YEAR = _item.GetDataKeyValue("CL_YEAR").ToString();
                                _objchk.CL_PER = Convert.ToDecimal(Pr);
                                _objchk.DTR_PACKETNO = Convert.ToDecimal(null);
                                _objchk.DTR_TAG = null;
                                Objenvelope.SetMaster(_objchk);

                                int _Ienum = us.ReInsert(Objenvelope);
                            }



                        }


                        DisableFields();

                        this.ds = us.UserSetupSelect().GetMaster() as DataSet;

                        this.GiUser.DataSource = this.ds;

                        this.GiUser.DataBind();

                        this.GiUser.MasterTableView.Items[0].Selected = true;

                        BindData(User_ID.Value);
                    }

                    // The saved user is looked up by key and selected so GiUser's selection
                    // matches the form. If that user is not on the current grid page, the first
                    // row stays selected.
                    if (GiUser.MasterTableView.Items.Count > 0)
                    {
                        GridDataItem _selectedItem = GiUser.MasterTableView.FindItemByKeyValue("USR_ID", HiddenUserId.Value.Trim());
                        if (_selectedItem != null)
                            _selectedItem.Selected = true;

                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }

                    // AllowedGLPeriod builds the read-only period grid for the selected user.
                    // GiUser_SelectedIndexChanged1 then rebuilds and binds it again through
                    // BindGridUserWise, and that second binding is what the page shows.
                    AllowedGLPeriod();
                    GiUser_SelectedIndexChanged1(null, null);
                    // Save and Undo are turned off once the save has gone through, which puts the
                    // toolbar back in view mode.
                    UXUtilities.DisableSave_UndoTopControl(TopControl);

                }
            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Checks the form before a save and returns false if any check fails. Every check runs,
        /// and each failure overwrites lblMessage, so only the last failure's text is shown; a
        /// missing user ID together with a "0" group shows only the group message. Each failure
        /// re-enables Save so the user can correct the form and retry. An exception is logged, and
        /// the method then returns whatever B held when the exception was thrown.
        /// </summary>
        public bool Validates()
        {
            bool B = true;
            int Count = 0;

            try
            {
                if (string.IsNullOrWhiteSpace(TitleUSR_ID.Text))
                {
                    Utilities.SetMessage(this.lblMessage, "User Id Entry is missing", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    B = false;
                }

                if (string.IsNullOrWhiteSpace(titlename.Text))
                {
                    Utilities.SetMessage(this.lblMessage, "User Name Entry is missing", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    B = false;
                }


                // "0" is the "Select User Group" placeholder inserted in Page_Load.
                string s = ddUserGrp.SelectedValue.ToString();

                if (s == "0")
                {
                    Utilities.SetMessage(this.lblMessage, " User Group Entry is missing ", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    B = false;
                }

                // The remaining checks apply only when the user being saved is the signed-in user.
                if (TitleUSR_ID.Text == UXUtilities.User)
                {

                    // Reads the value TopSave_Click copied from CBActive, not the checkbox itself.
                    if (this.GI_USERS.USR_ACTIVE_TAG == "0")
                    {
                        Utilities.SetMessage(this.lblMessage, " User cannot mark inactive by himself/herself", MessageType.Error);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        B = false;
                    }
                    // With the Windows link ticked, a Windows ID must be given.
                    if (CBLinkUser.Checked)
                    {
                        if (string.IsNullOrEmpty(titleWindow.Text))
                        {
                            Utilities.SetMessage(this.lblMessage, " Windows User ID Entry is missing", MessageType.Error);
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            B = false;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(titleWindow.Text))
                            {
                                // Any positive count from the service for this Windows ID rejects
                                // the save.
                                int cnt = us.CountWindow(titleWindow.Text);

                                if (cnt > 0)
                                {
                                    Utilities.SetMessage(this.lblMessage, " Windows ID Entry already exist for multiple users", MessageType.Error);
                                    this.lblMessage.Visible = true;
                                    this.imgerror.Visible = true;
                                    UXUtilities.Enable_SaveTopControl(TopControl);
                                    B = false;
                                }

                                else if (cnt == 1)
                                {
                                    DataSet dswinid = us.GetWindowId(titleWindow.Text).GetMaster() as DataSet;
                                    Utilities.SetMessage(this.lblMessage, " Windows ID Entry already exist for User", MessageType.Error);
                                    this.lblMessage.Visible = true;
                                    this.imgerror.Visible = true;
                                    UXUtilities.Enable_SaveTopControl(TopControl);
                                    B = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }

            return B;
        }

        /// <summary>
        /// Throws away unsaved edits. It clears the messages, takes the ID from the selected GiUser
        /// row and unlocks that grid, then reloads the form and the read-only period grid from the
        /// service. If no row is selected, User_ID keeps its earlier value, and BindData does
        /// nothing for a blank ID.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            this.lblMessage.Visible = false;
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;

            foreach (GridDataItem item in GiUser.SelectedItems)
            {
                User_ID.Value = item["USR_ID"].Text;
                GiUser.ClientSettings.Resizing.AllowColumnResize = true;
                GiUser.ClientSettings.Selecting.AllowRowSelect = true;
                GiUser.ClientSettings.AllowKeyboardNavigation = true;
            }

            DisableFields();

            BindData(User_ID.Value);
            AllowedGLPeriod();
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        /// <summary>
        /// Puts every input into read-only mode; called after save and undo, and at the end of the
        /// first load. A new form control must be added here and to EnableControl.
        /// </summary>
        private void DisableFields()
        {
            TitleUSR_ID.Enabled = false;
            titlename.Enabled = false;
            txtRptUser1.Enabled = false;
            txtRptUser2.Enabled = false;
            titleWindow.Enabled = false;
            titleEmail.Enabled = false;
            titleMobileNo.Enabled = false;
            ddUserGrp.Enabled = false;
            CBActive.Enabled = false;
            titlePrefix.Enabled = false;
            NumericLockoutTime.Enabled = false;
            CBLinkUser.Enabled = false;
            CBMinMax.Enabled = false;

            ddGLReportUser.Enabled = false;

            CBGLImport.Enabled = false;
            CBGlCode.Enabled = false;
            CBCodeGeneration.Enabled = false;
            CBDataTransfer.Enabled = false;
            CBCustomerSetup.Enabled = false;
            CBSupplierSetup.Enabled = false;

            TxtLockDate.Enabled = false;
            txtAlerttime.Enabled = false;
            CBSitEAdmin.Enabled = false;
            CBDateCheq.Enabled = false;
            CBDBUser.Enabled = false;

            CBClosedPer.Enabled = false;
            CBClosDate.Enabled = false;
            CBOpenBal.Enabled = false;

            txtCurYr.Enabled = false;
            ddYear.Enabled = false;
            txtCurPer.Enabled = false;
            ddPer.Enabled = false;

            ddDepartment.Enabled = false;

            ddDesignation.Enabled = false;
            ddEmployee.Enabled = false;

            ddBankRecon.Enabled = false;
            ddLanguage.Enabled = false;

            chkPOSTDATE_CHQ.Enabled = false;
            chkCROSS_CHQ.Enabled = false;
            chkSCMBILL_PAYTYPE.Enabled = false;
            chkACPBILL_PAYTYPE.Enabled = false;
            chkVENDOR_PAYTYPE.Enabled = false;
            chkOTHER_PAYTYPE.Enabled = false;
        }

        /// <summary>
        /// Switches to edit mode for the selected GiUser row. It enables the inputs, locks GiUser
        /// so the selection cannot change during the edit, reloads the form, and rebuilds the
        /// period grid with editable checkboxes. Order matters: BindData fills _dsdept, which the
        /// period re-selection at the end reads. On error the toolbar goes back to view mode.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                EnableControl();
                User_ID.Value = GiUser.SelectedValues["USR_ID"].ToString();
                GiUser.ClientSettings.Resizing.AllowColumnResize = false;
                GiUser.ClientSettings.Selecting.AllowRowSelect = false;
                GiUser.ClientSettings.AllowKeyboardNavigation = false;

                BindData(User_ID.Value.ToString());

                // The Windows ID box is editable only while the link checkbox is ticked, the same
                // rule as CBLinkUser_CheckedChanged.
                if (CBLinkUser.Checked)
                    titleWindow.Enabled = true;
                else
                    titleWindow.Enabled = false;

                GLEditGrid(User_ID.Value.ToString());

                if (GiUser.MasterTableView.Items.Count > 0)
                {
                    var _selectedItem = GiUser.MasterTableView.FindItemByKeyValue("USR_ID", User_ID.Value.ToString());
                    if (_selectedItem != null)
                        _selectedItem.Selected = true;

                    // The enable call just below undoes this, so the toolbar ends with Save and
                    // Undo on.
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }

                UXUtilities.EnableSave_UndoTopControl(TopControl);

                // Rebuilds ddPer for the selected year, then selects the stored period again.
                ddYear_SelectedIndexChanged(null, null);
                // USR_CRNT_PER is rounded to a whole number before it is matched against ddPer
                // values, so a stored 3.00 selects the item with value "3". Math.Round rounds
                // halves to even, so 2.5 becomes 2. A value missing from the rebuilt list throws
                // and is caught below.
                ddPer.SelectedValue = Math.Round(Convert.ToDecimal(_dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString())).ToString();
                ddUserGrp.Focus();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Builds the period grid for the given user with checkboxes left enabled for editing.
        /// GetAllowdDataSet pairs the full period list with the user's stored rows, and the grid is
        /// bound from the result in ViewState. Each checkbox is then set from its row's Allowed
        /// value, and UpdatePanel1 is refreshed so the partial postback shows the change.
        /// </summary>
        private void GLEditGrid(string Giuser)
        {
            DataSet dsAllwedUser = us.GetFilterGLPer(Giuser).GetMaster() as DataSet;
            this.ds1 = us.GLPeriod().GetMaster() as DataSet;

            // SERIAL is a 1-based row number, and Allowed starts at "0" for every period.
            // GetAllowdDataSet replaces both when the user has stored rows, and with none it
            // allows every period.
            this.ds1.Tables[0].Columns.Add(new DataColumn("SERIAL", typeof(String)));
            this.ds1.Tables[0].Columns.Add(new DataColumn("Allowed", typeof(String)));
            for (int i = 0; i < ds1.Tables[0].Rows.Count; ++i)
            {
                ds1.Tables[0].Rows[i]["SERIAL"] = (i + 1);
                ds1.Tables[0].Rows[i]["Allowed"] = ("0");
            }

            GetAllowdDataSet(ds1, dsAllwedUser);

            // Binding reads ViewState rather than ds1 because GetAllowdDataSet may have built a
            // new DataSet there.
            DataSet dsview = ViewState["RadGlGrid"] as DataSet;
            this.RadGLPeriod.DataSource = dsview;
            this.RadGLPeriod.DataBind();


            foreach (GridDataItem item in RadGLPeriod.MasterTableView.Items)
            {

                CheckBox currentcheckBox = item.FindControl("CheckBox1") as CheckBox;
                // Allowed must be one of RadGLPeriod's data keys for GetDataKeyValue to return it.
                // "0" unticks the box and anything else ticks it.
                if (item.GetDataKeyValue("Allowed").ToString() == "0")
                {
                    currentcheckBox.Checked = false;
                    currentcheckBox.Enabled = true;
                }
                else
                {
                    currentcheckBox.Checked = true;
                    currentcheckBox.Enabled = true;
                }
            }
            UpdatePanel1.Update();
        }

        /// <summary>
        /// Opens the form for editing. User ID, name, the active flag and the second report ID stay
        /// disabled, so they cannot be changed from this screen. The Windows ID box is enabled
        /// here, but TopEdit_Click then sets it from CBLinkUser.
        /// </summary>
        private void EnableControl()
        {
            txtRptUser1.Enabled = true;
            txtRptUser2.Enabled = false;
            TitleUSR_ID.Enabled = false;
            titlename.Enabled = false;
            titleWindow.Enabled = true;
            titleEmail.Enabled = true;
            titleMobileNo.Enabled = true;
            ddUserGrp.Enabled = true;
            CBActive.Enabled = false;
            titlePrefix.Enabled = true;
            NumericLockoutTime.Enabled = true;
            CBLinkUser.Enabled = true;
            CBMinMax.Enabled = true;

            ddGLReportUser.Enabled = true;

            CBGLImport.Enabled = true; ;
            CBGlCode.Enabled = true; ;
            CBCodeGeneration.Enabled = true; ;
            CBDataTransfer.Enabled = true; ;
            CBCustomerSetup.Enabled = true;
            CBSupplierSetup.Enabled = true;

            TxtLockDate.Enabled = true;
            txtAlerttime.Enabled = true;
            CBSitEAdmin.Enabled = true;
            CBDateCheq.Enabled = true;
            CBDBUser.Enabled = true;

            CBClosedPer.Enabled = true;
            CBClosDate.Enabled = true;
            CBOpenBal.Enabled = true;

            txtCurYr.Enabled = true;
            ddYear.Enabled = true;
            txtCurPer.Enabled = true;
            ddPer.Enabled = true;

            ddDepartment.Enabled = true;

            ddDesignation.Enabled = true;
            ddEmployee.Enabled = true;

            ddBankRecon.Enabled = true;
            ddLanguage.Enabled = true;

            chkPOSTDATE_CHQ.Enabled = true;
            chkCROSS_CHQ.Enabled = true;
            chkSCMBILL_PAYTYPE.Enabled = true;
            chkACPBILL_PAYTYPE.Enabled = true;
            chkVENDOR_PAYTYPE.Enabled = true;
            chkOTHER_PAYTYPE.Enabled = true;
        }

        #endregion

        #region << Page Events >>

        /// <summary>
        /// Hooks the toolbar events during Init so they are in place before Load and before
        /// postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            try
            {

                addEventHandlers();

            }
            catch (Exception) { }

        }
        /// <summary>
        /// Sets the page title and menus on every request. On the first request only, it loads the
        /// user list and first user, the read-only period grid, the visible toolbar buttons and the
        /// lookup drop-downs. On postbacks the bound controls keep their state through view state,
        /// and the event handlers reload data as needed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Page Header
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "User Setup";

            HtmlGenericControl Contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            Contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 0, 3);
            UXUtilities.ShowGroups(Master, 0);

            // These view-state entries are cleared on every request. Load runs before the
            // drop-down change handlers that set them, so they hold only values set during the
            // current postback.
            ViewState["USR_DEPARTMENT"] = "";
            ViewState["USR_EMPLOYEE"] = "";
            ViewState["USR_BANKRECON"] = "";
            ViewState["USR_LANGUAGE"] = "";
            ViewState["USR_GROUP"] = "";
            if (!IsPostBack)
            {
                this.ds = us.UserSetupSelect().GetMaster() as DataSet;
                // The form and period grid are filled only when at least one user exists. The
                // first row is selected so that GetGridValue, which reads that row, matches the
                // grid.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    GiUser.DataSource = ds;
                    GiUser.DataBind();
                    GiUser.MasterTableView.Items[0].Selected = true;
                    GetGridValue();
                }
                else
                {

                }

                // Reads GiUser's selected row, so it relies on the selection made above.
                AllowedGLPeriod();

                // On this page only Edit, Undo and Save are used; the other toolbar buttons are
                // hidden.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopDeleteVisible = false;

                DataSet dsUserGrp = us.GetUserGroup().GetMaster() as DataSet;
                ddUserGrp.Items.Clear();
                ddUserGrp.DataSource = dsUserGrp;
                ddUserGrp.DataValueField = "UG_CODE";
                ddUserGrp.DataTextField = "UG_DESC";
                ddUserGrp.DataBind();
                // Each lookup gets a placeholder at index 0 with value "0". TopSave_Click and
                // Validates treat "0" as no selection.
                ddUserGrp.Items.Insert(0, new ListItem("Select User Group", "0"));

                ddGLReportUser.Items.Clear();
                ddGLReportUser.SelectedIndex = -1;
                ddGLReportUser.SelectedValue = null;
                ddGLReportUser.ClearSelection();
                DataSet dsGLReportUser = us.GetGLReportUsert().GetMaster() as DataSet;
                ddGLReportUser.DataSource = dsGLReportUser;
                ddGLReportUser.DataValueField = "USR_ID";
                ddGLReportUser.DataTextField = "USR_ID";
                ddGLReportUser.DataBind();
                ddGLReportUser.Items.Insert(0, new ListItem("Select GL Report User ", "0"));

                // Department, designation and employee lists use the description as the item
                // value. So the value saved as USR_DEPTCODE, USR_DESIGCODE or USR_EMP_CODE is the
                // description text, and reselecting on reload matches on that text.
                DataSet dsDept = us.GetDepartment(User_ID.Value.ToString()).GetMaster() as DataSet;
                ddDepartment.Items.Clear();
                ddDepartment.DataSource = dsDept;
                ddDepartment.DataValueField = "DEP_DESC";
                ddDepartment.DataTextField = "DEP_DESC";
                ddDepartment.DataBind();
                ddDepartment.Items.Insert(0, new ListItem("Select Department", "0"));


                ddDesignation.Items.Clear();
                ddDesignation.SelectedIndex = -1;
                ddDesignation.SelectedValue = null;
                ddDesignation.ClearSelection();
                DataSet dsDesig = us.GetDesignation(User_ID.Value.ToString()).GetMaster() as DataSet;
                ddDesignation.DataSource = dsDesig;
                ddDesignation.DataValueField = "DG_DESC";
                ddDesignation.DataTextField = "DG_DESC";
                ddDesignation.DataBind();
                ddDesignation.Items.Insert(0, new ListItem("Select Designation", "0"));

                ddEmployee.Items.Clear();
                ddEmployee.SelectedIndex = -1;
                ddEmployee.SelectedValue = null;
                ddEmployee.ClearSelection();
                DataSet dsEmp = us.GetEmployee(User_ID.Value.ToString()).GetMaster() as DataSet;
                ddEmployee.DataSource = dsEmp;
                ddEmployee.DataValueField = "PR_DESC";
                ddEmployee.DataTextField = "PR_DESC";
                ddEmployee.DataBind();
                ddEmployee.Items.Insert(0, new ListItem("Select Employee", "0"));

                ddYear.Items.Clear();
                ddYear.SelectedIndex = -1;
                ddYear.SelectedValue = null;
                ddYear.ClearSelection();

                // Years are fetched for the selected user, then the session's current year is
                // preselected; that year must be in the list.
                _dsYr = us.GetYear(GiUser.SelectedValues["USR_ID"].ToString()).GetMaster() as DataSet;

                if (_dsYr.Tables[0].Rows.Count > 0)
                {
                    ddYear.Items.Clear();
                    ddYear.DataSource = _dsYr;
                    ddYear.DataValueField = "CL_YEAR";
                    ddYear.DataTextField = "CL_YEAR";
                    ddYear.DataBind();
                    ddYear.SelectedValue = UXUtilities.Curr_Year;
                }

                ddPer.Items.Clear();
                ddPer.SelectedIndex = -1;
                ddPer.SelectedValue = null;
                ddPer.ClearSelection();

                // Periods for the selected user and year fill ddPer, sorted by cl_per. Binding a
                // DataSet uses its first table's DefaultView, so the sort applies. With no rows,
                // ddPer stays empty.
                DataSet dsPeriod = us.GetPeriod(GiUser.SelectedValues["USR_ID"].ToString(), ddYear.SelectedValue.ToString()).GetMaster() as DataSet;

                if (dsPeriod.Tables[0].Rows.Count > 0)
                {
                    dsPeriod.Tables[0].DefaultView.Sort = "cl_per";
                    ddPer.DataSource = dsPeriod;
                    ddPer.DataValueField = "CL_PER";
                    ddPer.DataTextField = "CL_TITLE";
                    ddPer.DataBind();

                }

                // The first request ends in read-only mode.
                DisableFields();

            }
        }

        /// <summary>
        /// Builds the period grid for the user selected in GiUser in read-only form, with every
        /// checkbox disabled and showing whether that period is allowed. The table from GLPeriod
        /// gets a 1-based SERIAL and an Allowed flag of "0" on each row, and then GetAllowdDataSet
        /// decides the flags.
        /// </summary>
        private void AllowedGLPeriod()
        {
            this.ds1 = us.GLPeriod().GetMaster() as DataSet;

            this.ds1.Tables[0].Columns.Add(new DataColumn("SERIAL", typeof(String)));
            this.ds1.Tables[0].Columns.Add(new DataColumn("Allowed", typeof(String)));
            for (int i = 0; i < this.ds1.Tables[0].Rows.Count; ++i)
            {
                this.ds1.Tables[0].Rows[i]["SERIAL"] = (i + 1);
                this.ds1.Tables[0].Rows[i]["Allowed"] = ("0");
            }

            string _giuser = GiUser.SelectedValues["USR_ID"].ToString();
            DataSet dsAllwedUser = us.GetFilterGLPer(_giuser).GetMaster() as DataSet;
            GetAllowdDataSet(this.ds1, dsAllwedUser);

            DataSet dsview = ViewState["RadGlGrid"] as DataSet;
            this.RadGLPeriod.DataSource = dsview;
            this.RadGLPeriod.DataBind();


            foreach (GridDataItem item in RadGLPeriod.MasterTableView.Items)
            {

                CheckBox currentcheckBox = item.FindControl("CheckBox1") as CheckBox;
                if (item.GetDataKeyValue("Allowed").ToString() == "0")
                {
                    currentcheckBox.Checked = false;
                    currentcheckBox.Enabled = false;
                }
                else
                {
                    currentcheckBox.Checked = true;
                    currentcheckBox.Enabled = false;
                }

            }

        }

        /// <summary>
        /// Loads the first user into the form on the first request. It reads details from
        /// UserSetupSelectAll for the GiUser selection into _dsdept and maps the stored period to a
        /// month name. Each "1" flag becomes a ticked box, and each drop-down is set to its stored
        /// value, or to the placeholder at index 0 when that value is empty.
        /// </summary>
        private void GetGridValue()
        {
            string code = GiUser.SelectedValues["USR_ID"].ToString();
            _dsdept = us.UserSetupSelectAll(code).GetMaster() as DataSet;
            // The user ID comes from the first row of the list in ds, and the other fields from
            // _dsdept. Both describe the first user because Page_Load selected that row.
            TitleUSR_ID.Text = ds.Tables[0].Rows[0]["USR_ID"].ToString();
            titlename.Text = _dsdept.Tables[0].Rows[0]["USR_NAME"].ToString();
            titleWindow.Text = _dsdept.Tables[0].Rows[0]["USR_WIN_ID"].ToString();
            titleEmail.Text = _dsdept.Tables[0].Rows[0]["USR_EMAIL"].ToString();
            titleMobileNo.Text = _dsdept.Tables[0].Rows[0]["USR_MOBLE_NO"].ToString();
            TxtLockDate.Text = _dsdept.Tables[0].Rows[0]["USR_HR_BACKDATE"].ToString();
            txtAlerttime.Text = _dsdept.Tables[0].Rows[0]["USR_SYS_ALERT"].ToString();
            NumericLockoutTime.Text = _dsdept.Tables[0].Rows[0]["USR_LOCKOUTTIME"].ToString();
            titlePrefix.Text = _dsdept.Tables[0].Rows[0]["USR_DOCNO_PREFIX"].ToString();
            txtRptUser1.Text = _dsdept.Tables[0].Rows[0]["USR_REPORT_ID"].ToString();
            txtRptUser2.Text = _dsdept.Tables[0].Rows[0]["USR_REPORT_ID"].ToString();

            txtCurYr.Text = _dsdept.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
            // txtCurPer first gets the year text and keeps it when the period is not 1 through 12;
            // otherwise the month mapping below replaces it.
            txtCurPer.Text = _dsdept.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();

            string temp = _dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString();

            // USR_CRNT_PER must hold a number: an empty value makes Convert.ToDecimal throw, and
            // this method has no catch. Example: "7.00" rounds to 7, which shows January.
            decimal cl_PerDec = Math.Round(Convert.ToDecimal(_dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()));

            if (cl_PerDec == 1)
            {
                txtCurPer.Text = "July";
            }
            if (cl_PerDec == 2)
            {
                txtCurPer.Text = "August";
            }
            if (cl_PerDec == 3)
            {
                txtCurPer.Text = "September";
            }
            if (cl_PerDec == 4)
            {
                txtCurPer.Text = "October";
            }
            if (cl_PerDec == 5)
            {
                txtCurPer.Text = "November";
            }
            if (cl_PerDec == 6)
            {
                txtCurPer.Text = "December";
            }
            if (cl_PerDec == 7)
            {
                txtCurPer.Text = "january";
            }
            if (cl_PerDec == 8)
            {
                txtCurPer.Text = "Febrary";
            }
            if (cl_PerDec == 9)
            {
                txtCurPer.Text = "March";
            }
            if (cl_PerDec == 10)
            {
                txtCurPer.Text = "April";
            }
            if (cl_PerDec == 11)
            {
                txtCurPer.Text = "May";
            }
            if (cl_PerDec == 12)
            {
                txtCurPer.Text = "June";
            }

            // Each flag column ticks its box only for the exact text "1". Null, "0" or any other
            // text leaves the box unticked.
            if (_dsdept.Tables[0].Rows[0]["USR_ACTIVE_TAG"].ToString() == "1")
                CBActive.Checked = true;
            else
                CBActive.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_GL_IMP"].ToString() == "1")
                CBGLImport.Checked = true;
            else
                CBGLImport.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_WIN_ID_TAG"].ToString() == "1")
                CBLinkUser.Checked = true;
            else
                CBLinkUser.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_ITEM_GL"].ToString() == "1")
                CBGlCode.Checked = true;
            else
                CBGlCode.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO"].ToString() == "1")
                CBCodeGeneration.Checked = true;
            else
                CBCodeGeneration.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_DTR"].ToString() == "1")
                CBDataTransfer.Checked = true;
            else
                CBDataTransfer.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO_CUST"].ToString() == "1")
                CBCustomerSetup.Checked = true;
            else
                CBCustomerSetup.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO_SUP"].ToString() == "1")
                CBSupplierSetup.Checked = true;
            else
                CBSupplierSetup.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_SITE_ADMIN"].ToString() == "1")
                CBSitEAdmin.Checked = true;
            else
                CBSitEAdmin.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_PSTDT_CHQ"].ToString() == "1")
                CBDateCheq.Checked = true;
            else
                CBDateCheq.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_CONNDB_TAG"].ToString() == "1")
                CBDBUser.Checked = true;
            else
                CBDBUser.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_TMPCLOSPER_TAG"].ToString() == "1")
                CBClosedPer.Checked = true;
            else
                CBClosedPer.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_BYPASS_AUTOCLOSEDAY"].ToString() == "1")
                CBClosDate.Checked = true;
            else
                CBClosDate.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_OPB_UNALWD_YRS"].ToString() == "1")
                CBOpenBal.Checked = true;
            else
                CBOpenBal.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["URS_ALLOW_MAX_RATE"].ToString() == "1")
                CBMinMax.Checked = true;
            else
                CBMinMax.Checked = false;


            if (_dsdept.Tables[0].Rows[0]["USR_POSTDATE_CHQ"].ToString() == "1")
                chkPOSTDATE_CHQ.Checked = true;
            else
                chkPOSTDATE_CHQ.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_CROSS_CHQ"].ToString() == "1")
                chkCROSS_CHQ.Checked = true;
            else
                chkCROSS_CHQ.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_SCMBILL_PAYTYPE"].ToString() == "1")
                chkSCMBILL_PAYTYPE.Checked = true;
            else
                chkSCMBILL_PAYTYPE.Checked = false;

            if (_dsdept.Tables[0].Rows[0]["USR_ACPBILL_PAYTYPE"].ToString() == "1")
                chkACPBILL_PAYTYPE.Checked = true;
            else
                chkACPBILL_PAYTYPE.Checked = false;
            if (_dsdept.Tables[0].Rows[0]["USR_VENDOR_PAYTYPE"].ToString() == "1")
                chkVENDOR_PAYTYPE.Checked = true;
            else
                chkVENDOR_PAYTYPE.Checked = false;
            if (_dsdept.Tables[0].Rows[0]["USR_OTHER_PAYTYPE"].ToString() == "1")
                chkOTHER_PAYTYPE.Checked = true;
            else
                chkOTHER_PAYTYPE.Checked = false;

            // DefaultView[0] is the same first row as Rows[0] while the view has no sort or filter
            // set.
            string cur_year = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_YEAR"].ToString();
            string cur_Per = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_PER"].ToString();
            string Dept = _dsdept.Tables[0].DefaultView[0]["USR_DEPTCODE"].ToString();
            string Ug = _dsdept.Tables[0].DefaultView[0]["USR_GRP"].ToString();
            string Desg = _dsdept.Tables[0].DefaultView[0]["USR_DESIGCODE"].ToString();
            string Emp = _dsdept.Tables[0].DefaultView[0]["USR_EMP_CODE"].ToString();
            string Recon = _dsdept.Tables[0].DefaultView[0]["USR_ALLOW_RECON_TAG"].ToString();
            string Lang = _dsdept.Tables[0].DefaultView[0]["USR_LANGUAGE"].ToString();

            string glRptUser = _dsdept.Tables[0].DefaultView[0]["USR_REPORT_ID_GL"].ToString();
            // Each drop-down is set to the stored value, or to index 0 when the column is empty.
            // Setting a value that is not in the list throws.
            if (!string.IsNullOrEmpty(glRptUser))
            {
                ddGLReportUser.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_REPORT_ID_GL"].ToString();
            }
            else
            {
                ddGLReportUser.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(cur_year))
            {
                ddYear.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_YEAR"].ToString();
            }
            else
            {
                ddYear.SelectedIndex = 0;
            }


            // The period is matched by its rounded value, so a stored 4.00 selects the item whose
            // value is "4".
            if (!string.IsNullOrEmpty(cur_Per))
            {
                decimal temp1 = Math.Round(Convert.ToDecimal(_dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()));
                ddPer.SelectedValue = temp1.ToString();
            }
            else
            {
                ddPer.SelectedIndex = 0;
            }



            if (!string.IsNullOrEmpty(Dept))
            {
                ddDepartment.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_DEPTCODE"].ToString();
            }
            else
            {
                ddDepartment.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(Ug))
            {
                ddUserGrp.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_GRP"].ToString();
            }
            else
            {
                ddUserGrp.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(Desg))
            {
                ddDesignation.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_DESIGCODE"].ToString();
            }
            else
            {
                ddDesignation.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(Emp))
            {
                ddEmployee.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_EMP_CODE"].ToString();
            }
            else
            {
                ddEmployee.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(Recon))
            {
                ddBankRecon.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_ALLOW_RECON_TAG"].ToString();
            }
            else
            {
                ddBankRecon.SelectedIndex = 0;
            }


            if (!string.IsNullOrEmpty(Lang))
            {
                ddLanguage.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_LANGUAGE"].ToString();
            }
            else
            {
                ddLanguage.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Reloads the form for the given user ID; a blank ID, a null result or no rows leave the
        /// form unchanged. It works like GetGridValue, but takes the ID from the row returned for
        /// Code, selects the year only when ddYear has items, and handles the period differently.
        /// TopEdit_Click, TopUndo_Click and TopSave_Click call it, and _dsdept stays filled for
        /// later reads in the same request.
        /// </summary>
        private void BindData(string Code)
        {
            if (!string.IsNullOrWhiteSpace(Code))
            {
                _dsdept = us.UserSetupSelectAll(Code).GetMaster() as DataSet;
                if (_dsdept != null)
                    if (_dsdept.Tables[0].Rows.Count > 0)
                    {
                        TitleUSR_ID.Text = _dsdept.Tables[0].Rows[0]["USR_ID"].ToString();
                        titlename.Text = _dsdept.Tables[0].Rows[0]["USR_NAME"].ToString();
                        titleWindow.Text = _dsdept.Tables[0].Rows[0]["USR_WIN_ID"].ToString();
                        titleEmail.Text = _dsdept.Tables[0].Rows[0]["USR_EMAIL"].ToString();
                        titleMobileNo.Text = _dsdept.Tables[0].Rows[0]["USR_MOBLE_NO"].ToString();
                        TxtLockDate.Text = _dsdept.Tables[0].Rows[0]["USR_HR_BACKDATE"].ToString();
                        txtAlerttime.Text = _dsdept.Tables[0].Rows[0]["USR_SYS_ALERT"].ToString();
                        NumericLockoutTime.Text = _dsdept.Tables[0].Rows[0]["USR_LOCKOUTTIME"].ToString();
                        titlePrefix.Text = _dsdept.Tables[0].Rows[0]["USR_DOCNO_PREFIX"].ToString();
                        txtRptUser1.Text = _dsdept.Tables[0].Rows[0]["USR_REPORT_ID"].ToString();
                        txtRptUser2.Text = _dsdept.Tables[0].Rows[0]["USR_REPORT_ID"].ToString();
                        txtCurYr.Text = _dsdept.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                        string temp = _dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString();
                        // Same rounding as GetGridValue. The rounded value also picks the month
                        // name used for ddPer below.
                        decimal cl_PerDec = Math.Round(Convert.ToDecimal(_dsdept.Tables[0].Rows[0]["USR_CRNT_PER"].ToString()));

                        if (cl_PerDec == 1)
                        {
                            txtCurPer.Text = "July";
                        }
                        if (cl_PerDec == 2)
                        {
                            txtCurPer.Text = "August";
                        }
                        if (cl_PerDec == 3)
                        {
                            txtCurPer.Text = "September";
                        }
                        if (cl_PerDec == 4)
                        {
                            txtCurPer.Text = "October";
                        }
                        if (cl_PerDec == 5)
                        {
                            txtCurPer.Text = "November";
                        }
                        if (cl_PerDec == 6)
                        {
                            txtCurPer.Text = "December";
                        }
                        if (cl_PerDec == 7)
                        {
                            txtCurPer.Text = "january";
                        }
                        if (cl_PerDec == 8)
                        {
                            txtCurPer.Text = "Febrary";
                        }
                        if (cl_PerDec == 9)
                        {
                            txtCurPer.Text = "March";
                        }
                        if (cl_PerDec == 10)
                        {
                            txtCurPer.Text = "April";
                        }
                        if (cl_PerDec == 11)
                        {
                            txtCurPer.Text = "May";
                        }
                        if (cl_PerDec == 12)
                        {
                            txtCurPer.Text = "June";
                        }

                        if (_dsdept.Tables[0].Rows[0]["USR_ACTIVE_TAG"].ToString() == "1")
                            CBActive.Checked = true;
                        else
                            CBActive.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_GL_IMP"].ToString() == "1")
                            CBGLImport.Checked = true;
                        else
                            CBGLImport.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_WIN_ID_TAG"].ToString() == "1")
                            CBLinkUser.Checked = true;
                        else
                            CBLinkUser.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_ITEM_GL"].ToString() == "1")
                            CBGlCode.Checked = true;
                        else
                            CBGlCode.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO"].ToString() == "1")
                            CBCodeGeneration.Checked = true;
                        else
                            CBCodeGeneration.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_ALLOW_DTR"].ToString() == "1")
                            CBDataTransfer.Checked = true;
                        else
                            CBDataTransfer.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO_CUST"].ToString() == "1")
                            CBCustomerSetup.Checked = true;
                        else
                            CBCustomerSetup.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_OVERWRITE_AUTO_SUP"].ToString() == "1")
                            CBSupplierSetup.Checked = true;
                        else
                            CBSupplierSetup.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_SITE_ADMIN"].ToString() == "1")
                            CBSitEAdmin.Checked = true;
                        else
                            CBSitEAdmin.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_PSTDT_CHQ"].ToString() == "1")
                            CBDateCheq.Checked = true;
                        else
                            CBDateCheq.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_CONNDB_TAG"].ToString() == "1")
                            CBDBUser.Checked = true;
                        else
                            CBDBUser.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_TMPCLOSPER_TAG"].ToString() == "1")
                            CBClosedPer.Checked = true;
                        else
                            CBClosedPer.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_BYPASS_AUTOCLOSEDAY"].ToString() == "1")
                            CBClosDate.Checked = true;
                        else
                            CBClosDate.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_OPB_UNALWD_YRS"].ToString() == "1")
                            CBOpenBal.Checked = true;
                        else
                            CBOpenBal.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["URS_ALLOW_MAX_RATE"].ToString() == "1")
                            CBMinMax.Checked = true;
                        else
                            CBMinMax.Checked = false;



                        if (_dsdept.Tables[0].Rows[0]["USR_POSTDATE_CHQ"].ToString() == "1")
                            chkPOSTDATE_CHQ.Checked = true;
                        else
                            chkPOSTDATE_CHQ.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_CROSS_CHQ"].ToString() == "1")
                            chkCROSS_CHQ.Checked = true;
                        else
                            chkCROSS_CHQ.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_SCMBILL_PAYTYPE"].ToString() == "1")
                            chkSCMBILL_PAYTYPE.Checked = true;
                        else
                            chkSCMBILL_PAYTYPE.Checked = false;

                        if (_dsdept.Tables[0].Rows[0]["USR_ACPBILL_PAYTYPE"].ToString() == "1")
                            chkACPBILL_PAYTYPE.Checked = true;
                        else
                            chkACPBILL_PAYTYPE.Checked = false;
                        if (_dsdept.Tables[0].Rows[0]["USR_VENDOR_PAYTYPE"].ToString() == "1")
                            chkVENDOR_PAYTYPE.Checked = true;
                        else
                            chkVENDOR_PAYTYPE.Checked = false;
                        if (_dsdept.Tables[0].Rows[0]["USR_OTHER_PAYTYPE"].ToString() == "1")
                            chkOTHER_PAYTYPE.Checked = true;
                        else
                            chkOTHER_PAYTYPE.Checked = false;

                        string cur_year = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_YEAR"].ToString();
                        string cur_Per = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_PER"].ToString();
                        string Dept = _dsdept.Tables[0].DefaultView[0]["USR_DEPTCODE"].ToString();
                        string Ug = _dsdept.Tables[0].DefaultView[0]["USR_GRP"].ToString();
                        string Desg = _dsdept.Tables[0].DefaultView[0]["USR_DESIGCODE"].ToString();
                        string Emp = _dsdept.Tables[0].DefaultView[0]["USR_EMP_CODE"].ToString();
                        string Recon = _dsdept.Tables[0].DefaultView[0]["USR_ALLOW_RECON_TAG"].ToString();
                        string Lang = _dsdept.Tables[0].DefaultView[0]["USR_LANGUAGE"].ToString();

                        string glRptUser = _dsdept.Tables[0].DefaultView[0]["USR_REPORT_ID_GL"].ToString();
                        if (!string.IsNullOrEmpty(glRptUser))
                        {
                            ddGLReportUser.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_REPORT_ID_GL"].ToString();
                        }
                        else
                        {
                            ddGLReportUser.SelectedIndex = 0;
                        }

                        // The year is set only when ddYear has items, and the stored year must be
                        // one of them.
                        if (ddYear.Items.Count > 0)
                        {
                            ddYear.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_CRNT_YEAR"].ToString();
                        }
                        else
                        {
                            ddYear.SelectedIndex = 0;
                        }

                        // The selection is not changed here. The selected ddPer item gets the
                        // month name for the stored period as its text, and its value stays as it
                        // was.
                        if (!string.IsNullOrEmpty(cur_Per))
                        {
                            string perod = "";
                            if (cl_PerDec == 1)
                            {
                                perod = "July";
                            }
                            if (cl_PerDec == 2)
                            {
                                perod = "August";
                            }
                            if (cl_PerDec == 3)
                            {
                                perod = "September";
                            }
                            if (cl_PerDec == 4)
                            {
                                perod = "October";
                            }
                            if (cl_PerDec == 5)
                            {
                                perod = "November";
                            }
                            if (cl_PerDec == 6)
                            {
                                perod = "December";
                            }
                            if (cl_PerDec == 7)
                            {
                                perod = "january";
                            }
                            if (cl_PerDec == 8)
                            {
                                perod = "Febrary";
                            }
                            if (cl_PerDec == 9)
                            {
                                perod = "March";
                            }
                            if (cl_PerDec == 10)
                            {
                                perod = "April";
                            }
                            if (cl_PerDec == 11)
                            {
                                perod = "May";
                            }
                            if (cl_PerDec == 12)
                            {
                                perod = "June";
                            }

                            // Guarded because SelectedItem is null when the list is empty.
                            if (ddPer.Items.Count > 0)
                                ddPer.SelectedItem.Text = perod;
                        }
                        else
                        {
                            ddPer.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Dept))
                        {
                            ddDepartment.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_DEPTCODE"].ToString();
                        }
                        else
                        {
                            ddDepartment.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Ug))
                        {
                            ddUserGrp.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_GRP"].ToString();
                        }
                        else
                        {
                            ddUserGrp.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Desg))
                        {
                            ddDesignation.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_DESIGCODE"].ToString();
                        }
                        else
                        {
                            ddDesignation.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Emp))
                        {
                            ddEmployee.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_EMP_CODE"].ToString();
                        }
                        else
                        {
                            ddEmployee.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Recon))
                        {
                            ddBankRecon.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_ALLOW_RECON_TAG"].ToString();
                        }
                        else
                        {
                            ddBankRecon.SelectedIndex = 0;
                        }


                        if (!string.IsNullOrEmpty(Lang))
                        {
                            ddLanguage.SelectedValue = _dsdept.Tables[0].DefaultView[0]["USR_LANGUAGE"].ToString();
                        }
                        else
                        {
                            ddLanguage.SelectedIndex = 0;
                        }
                    }
            }
        }

        /// <summary>
        /// Recomputes ViewState["RadGlGrid"] for the selected user from the ds1 already in memory,
        /// and only when that user has stored period rows. It neither adds SERIAL or Allowed nor
        /// binds the grid.
        /// </summary>
        private void BindGrid()
        {


            string _giuser = GiUser.SelectedValues["USR_ID"].ToString();
            DataSet dsAllwedUser = us.GetFilterGLPer(_giuser).GetMaster() as DataSet;
            string temp = "";


            if (dsAllwedUser.Tables[0].Rows.Count > 0)
            {
                GetAllowdDataSet(ds1, dsAllwedUser);
            }
            else
            {

            }

        }

        /// <summary>
        /// Fetches a fresh period list into ds1, adds SERIAL and the "0" Allowed flag, and lets
        /// GetAllowdDataSet put the result for the selected user into ViewState. It does not bind
        /// the grid; the caller does. Errors are logged and the toolbar goes back to view mode.
        /// </summary>
        private void BindGridUserWise()
        {
            try
            {
                string _giuser = GiUser.SelectedValues["USR_ID"].ToString();
                DataSet dsAllwedUser = us.GetFilterGLPer(_giuser).GetMaster() as DataSet;
                DataSet dsfilterUser = us.GLPeriod().GetMaster() as DataSet;
                // A fresh DataSet is needed every time because adding SERIAL or Allowed to a table
                // that already has them throws DuplicateNameException.
                this.ds1 = us.GLPeriod().GetMaster() as DataSet;


                string temp = "";

                this.ds1.Tables[0].Columns.Add(new DataColumn("SERIAL", typeof(String)));
                this.ds1.Tables[0].Columns.Add(new DataColumn("Allowed", typeof(String)));
                for (int i = 0; i < this.ds1.Tables[0].Rows.Count; ++i)
                {
                    this.ds1.Tables[0].Rows[i]["SERIAL"] = (i + 1);
                    this.ds1.Tables[0].Rows[i]["Allowed"] = ("0");
                }
                GetAllowdDataSet(this.ds1, dsAllwedUser);

            }
            catch (Exception ex)
            {
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Marks each period as allowed or not. A period that has a row in dsAllwedUser is shown as
        /// not allowed ("0"), and every other period is shown as allowed ("1"). With no stored
        /// rows, ds1 is used with every period allowed.
        /// </summary>
        private void GetAllowdDataSet(DataSet ds1, DataSet dsAllwedUser)
        {
            // When the user has stored rows, a new five-column table is built instead of changing
            // ds1, so ds1 keeps its original rows and flags.
            DataSet dsfilterUser = new DataSet();


            dsfilterUser.Tables.Add(new System.Data.DataTable());
            dsfilterUser.Tables[0].Columns.Add("CL_YEAR");
            dsfilterUser.Tables[0].Columns.Add("CL_PER");
            dsfilterUser.Tables[0].Columns.Add("CL_TITLE");
            dsfilterUser.Tables[0].Columns.Add("Allowed");
            dsfilterUser.Tables[0].Columns.Add("SERIAL");

            DataRow[] dfilterUser = null;

            if (dsAllwedUser.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    string Cl_Year = Convert.ToString(ds1.Tables[0].Rows[i]["CL_YEAR"]);
                    // The period is suffixed with "00" before matching, so a CL_PER that converts
                    // to "3" is looked up as '300' in the stored rows. The new row keeps the
                    // suffixed value.
                    string Cl_Per = Convert.ToString(ds1.Tables[0].Rows[i]["CL_PER"]) + "00";
                    string Cl_Title = Convert.ToString(ds1.Tables[0].Rows[i]["CL_TITLE"]);
                    dfilterUser = dsAllwedUser.Tables[0].Select(string.Format(" CL_YEAR = '{0}' AND CL_PER = '{1}'", Cl_Year, Cl_Per));

                    // Any match, even several, marks the period "0". Example: if a year's stored
                    // row has CL_PER '300', that period is added with Allowed "0", and each period
                    // with no match gets "1".
                    if (dfilterUser.Count() > 0)
                    {
                        dsfilterUser.Tables[0].Rows.Add(new String[] { Cl_Year, Cl_Per, Cl_Title, "0" });
                    }
                    else
                    {
                        dsfilterUser.Tables[0].Rows.Add(new String[] { Cl_Year, Cl_Per, Cl_Title, "1" });
                    }
                }

                // SERIAL is numbered 1, 2, 3 and so on, in the order the periods came from ds1.
                for (int i = 0; i < dsfilterUser.Tables[0].Rows.Count; i++)
                {
                    dsfilterUser.Tables[0].Rows[i]["SERIAL"] = (i + 1);
                }
                // The grid binders read this entry next. It is kept in view state, so it also
                // survives the round trip to the browser.
                ViewState["RadGlGrid"] = dsfilterUser;
            }
            else
            {
                // With no stored rows, every period is marked allowed, and ds1 itself, with its
                // SERIAL values, goes into ViewState. This branch needs the Allowed column already
                // added, which each caller that can reach it does.
                foreach (DataRow row in ds1.Tables[0].Rows)
                    row["Allowed"] = "1";
                ViewState["RadGlGrid"] = ds1;
            }
        }

        #endregion

        #region << Rad Grid >>

        /// <summary>
        /// Telerik raises this event whenever RadGLPeriod needs data, such as on paging or
        /// filtering. The page fetched by the service replaces the ViewState-based binding used
        /// elsewhere.
        /// </summary>
        protected void RadGLPeriod_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GLPeriodGridPopulationCustomPaging("CL_YEAR", "CL_TITLE", RadGLPeriod, us);
            UpdatePanel1.Update();
        }

        /// <summary>
        /// Custom paging. The current filters on the CL_YEAR and CL_TITLE columns, the zero-based
        /// page index and the page size go to the service. It returns one page as the master part
        /// and the total row count as the detail part, which must be a boxed int for the cast.
        /// Example: index 2, size 10 and a total of 35 show rows 21 to 30 of four pages.
        /// </summary>
        private void GLPeriodGridPopulationCustomPaging(string v1, string v2, RadGrid radGLPeriod, IBLUserSetup us)
        {
            IEnvelope Objenvelope = new Envelope();
            RadGrid grdReceivable = radGLPeriod;
            string column = v1;
            string column1 = v2;
            // The unique names passed in must match the grid's column definitions.
            string filter = grdReceivable.MasterTableView.Columns.FindByUniqueName(column).CurrentFilterValue;
            string filter1 = grdReceivable.MasterTableView.Columns.FindByUniqueName(column1).CurrentFilterValue;
            int page = grdReceivable.CurrentPageIndex;
            int pageSize = grdReceivable.PageSize;
            Objenvelope = us.GetGridPopulationResult(page, pageSize, filter
                , filter1);
            DataSet ds = Objenvelope.GetMaster() as DataSet;
            int totalCount = (int)Objenvelope.GetDetail();
            grdReceivable.VirtualItemCount = totalCount;
            grdReceivable.AllowPaging = true;
            grdReceivable.AllowCustomPaging = true;
            grdReceivable.DataSource = ds;
            UpdatePanel1.Update();
        }

        /// <summary>
        /// Same custom paging for the user list, filtered on USR_ID and USR_NAME.
        /// </summary>
        protected void GiUser_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GIUserGridPopulationCustomPaging("USR_ID", "USR_NAME", GiUser, us);
        }

        private void GIUserGridPopulationCustomPaging(string v1, string v2, RadGrid giUser, IBLUserSetup us)
        {
            IEnvelope Objenvelope = new Envelope();
            RadGrid grdReceivable = giUser;
            string column = v1;
            string column1 = v2;
            string filter = grdReceivable.MasterTableView.Columns.FindByUniqueName(column).CurrentFilterValue;
            string filter1 = grdReceivable.MasterTableView.Columns.FindByUniqueName(column1).CurrentFilterValue;
            int page = grdReceivable.CurrentPageIndex;
            int pageSize = grdReceivable.PageSize;
            Objenvelope = us.GIUserGetGridPopulationResult(page, pageSize, filter, filter1);
            DataSet ds = Objenvelope.GetMaster() as DataSet;
            int totalCount = (int)Objenvelope.GetDetail();
            grdReceivable.VirtualItemCount = totalCount;
            grdReceivable.AllowPaging = true;
            grdReceivable.AllowCustomPaging = true;
            grdReceivable.DataSource = ds;
        }
        
        /// <summary>
        /// Runs when another GiUser row is selected, and at the end of a save. It rebuilds the
        /// selected user's period flags, binds them to RadGLPeriod and shows them as disabled
        /// checkboxes.
        /// </summary>
        protected void GiUser_SelectedIndexChanged1(object sender, EventArgs e)
        {
            try
            {
                BindGridUserWise();

                DataSet dtfilster = ViewState["RadGlGrid"] as DataSet;

                this.RadGLPeriod.DataSource = dtfilster;
                this.RadGLPeriod.DataBind();

                // CopyToDataTable throws when no row has Allowed '1'. Control then goes to the
                // catch before the checkbox loop, so the checkboxes are not set from the flags.
                var YearPeriodGrouping = System.Data.DataTableExtensions.CopyToDataTable(dtfilster.Tables[0].Select("Allowed = '1'")).DefaultView.ToTable(true, "CL_YEAR", "CL_PER", "CL_TITLE");

                foreach (GridDataItem item in RadGLPeriod.MasterTableView.Items)
                {

                    CheckBox currentcheckBox = item.FindControl("CheckBox1") as CheckBox;
                    if (item.GetDataKeyValue("Allowed").ToString() == "1")
                    {
                        currentcheckBox.Checked = true;
                        currentcheckBox.Enabled = false;
                    }
                    else
                    {
                        currentcheckBox.Checked = false;
                        currentcheckBox.Enabled = false;
                    }

                }

                UpdatePanel1.Update();

            }
            catch (Exception ex)
            {
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                ErrorLogger.AddError(ex);
            }
        }

        #endregion


        /// <summary>
        /// These drop-down handlers only record the new selection in view state. Page_Load clears
        /// each of these entries except USR_DESIGNATION on every request, before the handlers run.
        /// </summary>
        protected void ddDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_DEPARTMENT"] = ddDepartment.SelectedValue.ToString();

        }

        protected void ddDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_DESIGNATION"] = ddDesignation.SelectedValue.ToString();
        }

        protected void ddEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_EMPLOYEE"] = ddEmployee.SelectedValue.ToString();
        }

        protected void ddBankRecon_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_BANKRECON"] = ddBankRecon.SelectedValue.ToString();
        }

        protected void ddLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_LANGUAGE"] = ddLanguage.SelectedValue.ToString();
        }

        protected void ddUserGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["USR_GROUP"] = ddUserGrp.SelectedValue.ToString();
        }

        /// <summary>
        /// Keeps the Windows ID box editable only while the link option is ticked. Validates
        /// requires an ID in that case when the saved user is the signed-in one.
        /// </summary>
        protected void CBLinkUser_CheckedChanged(object sender, EventArgs e)
        {
            if (CBLinkUser.Checked)
                titleWindow.Enabled = true;
            else
                titleWindow.Enabled = false;



        }

        /// <summary>
        /// Exports every user to a text file through UserSelectAll and UXUtilities.Export.
        /// Environment.GetFolderPath resolves the path on the machine running the page, so the file
        /// goes to the Downloads folder of that process's account, not the browser's.
        /// File.WriteAllText replaces any existing file with the same name. Errors, such as a
        /// missing folder, are only logged.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                IBLUserSetup objuser = new GLSetup.UserSetup();
                IEnvelope objenv = new Envelope();

                objenv = objuser.UserSelectAll(objenv);

                DataSet ds = objenv.GetMaster() as DataSet;

                string str = UXUtilities.Export(ds);
                
                string filename = "UserSetup.txt";

                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads\\" + filename;

                System.IO.File.WriteAllText(filepath, str);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        protected void UploadButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds ddPer for the selected user and the year in ddYear, sorted by cl_per; with no
        /// periods the list stays empty. The previous period selection is lost, so callers must
        /// select a period again, as TopEdit_Click does.
        /// </summary>
        protected void ddYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddPer.Items.Clear();
            ddPer.SelectedIndex = -1;
            ddPer.SelectedValue = null;
            ddPer.ClearSelection();

            DataSet dsPeriod = us.GetPeriod(GiUser.SelectedValues["USR_ID"].ToString(), ddYear.SelectedValue.ToString()).GetMaster() as DataSet;

            if (dsPeriod.Tables[0].Rows.Count > 0)
            {
                dsPeriod.Tables[0].DefaultView.Sort = "cl_per";
                ddPer.DataSource = dsPeriod;
                ddPer.DataValueField = "CL_PER";
                ddPer.DataTextField = "CL_TITLE";
                ddPer.DataBind();

            }
            
       
        }
    }
    #endregion
}
