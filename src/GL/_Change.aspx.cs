/*
 * Lets a user switch the current company and, when needed, create the calendar for a chosen year.
 * On the first load, Page_Load binds the company list and keeps the company table in ViewState.
 * TopSave_Click is raised by the TopControl toolbar. It checks the chosen company's CI_INACTIVE
 * flag against that table, saves the choice through change.Edit, reloads the user's login record
 * into session, and rebinds the company and year lists. When the calendar detail for the company
 * has no rows, the CreateYear panel appears, and changeYear_Click calls CreatePeriod for the
 * selected year. btn_oky_Click then sends the parent window back to the GL main page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.Login;
using iSherp_Core.GL.ReportBusinessDataLayer;
using GLSetup;
using iSherp_Core.GL;
using alroRex.UserControls;
using System.Transactions;
using Telerik.Web.UI;

using GLDataLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Security.Cryptography;
using System.Globalization;
using CrystalDecisions.Web;

namespace alroRex.GL
{
    public partial class _Change : System.Web.UI.Page
    {
        IBLChangeCompany change = new ChangeCompany_BL();
        /// <summary>
        /// Shared by TopSave_Click, which reads the calendar for the chosen company, and by
        /// changeYear_Click, which creates periods through it.
        /// </summary>
        IBLCalendar CLAN = new GLSetup.Calendar();
        /// <summary>
        /// Must run from OnInit on every request; without it the toolbar's save click on a postback
        /// would have no handler.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        private void TopSave_Click(object sender, EventArgs e)
        {
            IBLLogin LBL = new Login_BL();
            IBLCalendar CAL = new GLSetup.Calendar();
            IEnvelope CompanyObj = new Envelope();

            if (!string.IsNullOrEmpty(colist.SelectedValue.ToString()))
            {
                // Relies on the table that Page_Load stored on the first, non-postback request.
                DataSet CompanyData = (DataSet)ViewState["CompanyData"];

                // Single quotes in the code are doubled so the value stays one quoted literal in
                // the RowFilter expression. The first filtered row is then read, so the selected
                // code must be present in the stored table.
                CompanyData.Tables[0].DefaultView.RowFilter = "CI_CODE = '" + colist.SelectedValue.ToString().Replace("'", "''") + "'";
                string Isactive = CompanyData.Tables[0].DefaultView[0]["CI_INACTIVE"].ToString();
                // Any CI_INACTIVE value other than "1" stops the save here with an error, before
                // the company code, database or session are touched.
                if (Isactive != "1")
                {
                    Utilities.SetMessage(lblMessage, "User can not select inactive company ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    return;
                }
            }
            string comp = colist.SelectedValue.ToString();
            CompanyObj.ID = comp;
            // The session-level company code and name are set before the edit. They are read again
            // below to reselect the list entry and to fill coinfo.
            UXUtilities.CompanyCode = comp;
            UXUtilities.Company_Name = colist.SelectedItem.ToString();

            change.Edit(CompanyObj);

            // for chnaging the module again clear Login User'S Session data..

            DataSet UserData = new DataSet();
            // The user record is reloaded after the edit. Its current company, site, year and
            // period fields are copied into the login session so that later pages see the new
            // company.
            UserData = (DataSet)LBL.GetDataByCode(UXUtilities.User_ID).GetMaster();
            Session["LoginUserData"] = null;
            Session["LoginUserData"] = UserData;
            if (Session["LoginUserData"] != null)
            {
                UXLoginSessionManager.User_Name = UserData.Tables[0].Rows[0]["USR_NAME"].ToString();
                UXLoginSessionManager.User_CO_CODE = UserData.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString();
                UXLoginSessionManager.User_SITE_CODE = UserData.Tables[0].Rows[0]["USR_DBSITE"].ToString();
                UXLoginSessionManager.User_Current_Year = UserData.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                // The period goes through Convert.ToInt32 so the session holds plain integer text;
                // for example, a stored numeric 3 becomes "3".
                UXLoginSessionManager.User_CurrPer = Convert.ToInt32(UserData.Tables[0].Rows[0]["USR_CRNT_PER"]).ToString();
            }
            coinfo.Text = UXUtilities.Company_Name;

            // Rebinding uses fresh data from GetAllData. Setting SelectedValue to a code that is
            // not in the bound list makes the list control throw.
            DataSet Companydata = (DataSet)change.GetAllData().GetDetail();
            if (Companydata != null)
            {
                colist.DataSource = Companydata.Tables[0];
                colist.DataTextField = Companydata.Tables[0].Columns["CI_NAME"].ToString();
                colist.DataValueField = Companydata.Tables[0].Columns["CI_CODE"].ToString();
                colist.DataBind();
                colist.SelectedValue = UXUtilities.CompanyCode;

                CompanyObj.ID = comp;
                // GetByID is called twice. Its detail table decides which panel appears below, and
                // its master table's CL_YEAR column fills the year list that changeYear_Click
                // reads.
                DataSet CLANdata = (DataSet)CLAN.GetByID(CompanyObj).GetDetail();

                DataSet GLCclass = (DataSet)CLAN.GetByID(CompanyObj).GetMaster();

                currentYeardrp.DataSource = GLCclass.Tables[0];
                currentYeardrp.DataTextField = GLCclass.Tables[0].Columns["CL_YEAR"].ToString();
                currentYeardrp.DataValueField = GLCclass.Tables[0].Columns["CL_YEAR"].ToString();
                currentYeardrp.DataBind();
                currentYeardrp.SelectedValue = UXUtilities.Curr_Year;

                // No detail rows shows CreateYear so the user can pick a year. Otherwise the save
                // is reported as done and PanelCancel is shown.
                if (CLANdata.Tables[0].Rows.Count == 0)
                {
                    CreateYear.Visible = true;
                }
                else
                {
                    PanelCancel.Visible = true;
                    Utilities.SetMessage(lblMessage, "Changes Saved Successfully ", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                }
                
            }
            else
            {
                
                // Without company data the list is disabled, and no success message is shown for
                // the saved change.
                colist.Enabled = false;
            }

        }
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Clears the message and icons on every request. The company list is bound only on the
        /// first load, so a postback keeps the user's selection.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            if (!IsPostBack)
            {
                IEnvelope CompanyObj = new Envelope();
                CompanyObj = change.GetAllData();
                coinfo.Text = UXUtilities.Company_Name;
                DataSet Companydata = (DataSet)CompanyObj.GetDetail();
                ViewState["CompanyData"] = Companydata;
                
                if (Companydata != null)
                {
                    colist.DataSource = Companydata.Tables[0];
                    colist.DataTextField = Companydata.Tables[0].Columns["CI_NAME"].ToString();
                    colist.DataValueField = Companydata.Tables[0].Columns["CI_CODE"].ToString();
                    colist.DataBind();
                    colist.SelectedValue = UXUtilities.CompanyCode;
                }
                else
                {
                    colist.Enabled = false;
                }


            }
            // Runs on every request, hiding all other toolbar buttons and leaving only Save
            // active.
            TopControl.TopClearVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopViewVisible = false;
            TopControl.TopDeleteVisible = false;
            TopControl.TopNewVisible = false;
            TopControl.TopEditVisible = false;
            TopControl.TopUndoVisible = false;
            TopControl.TopRefreshVisible = false;
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveEnabled = true;
           
            UXUtilities.EnableSave_UndoTopControl(TopControl);
        }

        protected void colist_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            TopControl.TopSaveEnabled = true;
           
            UXUtilities.EnableSave_UndoTopControl(TopControl);
        }

        /// <summary>
        /// The script targets window.parent, so it redirects the enclosing page, not just this one,
        /// to the GL main page.
        /// </summary>
        protected void btn_oky_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
            PanelCancel.Visible = false;
        }
        /// <summary>
        /// CreateYear is hidden first, so it stays hidden even when CreatePeriod does not return 1.
        /// Only a return of 1 refreshes the login session and reports success.
        /// </summary>
        protected void changeYear_Click(object sender, EventArgs e)
        {
            
            IBLLogin LBL = new Login_BL();
            CreateYear.Visible = false;
            int CreatePeriod = CLAN.CreatePeriod(currentYeardrp.SelectedItem.Value.ToString(), UXUtilities.CompanyCode);
            // for chnaging the module again clear Login User'S Session data..
            if (CreatePeriod == 1) 
            {

                DataSet UserData = new DataSet();
                UserData = (DataSet)LBL.GetDataByCode(UXUtilities.User_ID).GetMaster();
                Session["LoginUserData"] = null;
                Session["LoginUserData"] = UserData;
                if (Session["LoginUserData"] != null)
                {
                    UXLoginSessionManager.User_Name = UserData.Tables[0].Rows[0]["USR_NAME"].ToString();
                    UXLoginSessionManager.User_CO_CODE = UserData.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString();
                    UXLoginSessionManager.User_SITE_CODE = UserData.Tables[0].Rows[0]["USR_DBSITE"].ToString();
                    UXLoginSessionManager.User_Current_Year = UserData.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                    UXLoginSessionManager.User_CurrPer = Convert.ToInt32(UserData.Tables[0].Rows[0]["USR_CRNT_PER"]).ToString();
                }
                Utilities.SetMessage(lblMessage, "Changes Saved Successfully ", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;
                PanelCancel.Visible = true;
            }

        }
    
    }


}
