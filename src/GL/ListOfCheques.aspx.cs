/*
 * Builds a printable list of cheques for a chosen range of bank account codes and cheque dates,
 * filtered by approval state, withholding-tax amount and cancelled status. On the first request,
 * Page_Load fills both date pickers with today and fills the bank range with the first and last
 * bank accounts from the chart of accounts. When the PDF button is pressed, Validates checks the
 * inputs and GetSetvalue builds a parameterised filter and fetches the rows. Each row then gets a
 * masked account code. The Crystal Reports document is stored in session under a new GUID, and a
 * client script receives that key.
 */
using GLSetup;
using GLSetup.Reports.Main_Reports;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core.GL.Reports.Main_Reports;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public partial class ListOfCheques : Page
    {

        #region Variables

        /// <summary>
        /// Read once per page instance and passed to the report as its siteCode parameter.
        /// </summary>
        private string siteCode = UXUtilities.SiteCode;
        /// <summary>
        /// The chart-of-accounts business object gives the bank list, the level widths and the
        /// per-code account lookups; GetSetvalue declares its own local _bl of a different type
        /// that hides this one.
        /// </summary>
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Replaced in btnPdf_Click by GetCOALevelsWidth, which is also copied to session; the
        /// 31-slot array only holds until then.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// One report document per page instance; after loading it is handed to session, so it
        /// outlives the request.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Both setvalue handlers write the Coa_code of the check list that raised the event here.
        /// </summary>
        string acc_code = "";
        string acc_code1 = "";
        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Default both dates to today on the first request only, so that later postbacks keep
            // the user's picks.
            if (!IsPostBack)
            {
                fromDate.SelectedDate = DateTime.Now;
                ToDate.SelectedDate = DateTime.Now;
            }
            // Everything below runs only on the first GET, because the menus, title and default
            // bank range need setting once and later come back with posted state.
            if (Page.IsPostBack)
                return;
            HtmlGenericControl ctitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            ctitle.InnerText = "List Of Cheques";
            HtmlGenericControl contentColumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentColumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 6);
            UXUtilities.ShowGroups(Master, 0);
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            IEnvelope envelp = new Envelope();
            DataSet ds = new DataSet();
            // The bank accounts come back as rows; the first row's CA_ACC_CODE_MASK seeds the From
            // box and the last row's seeds the To box, so the default range spans the whole list
            // in the order returned.
            envelp = _bl.GetResultBank();
            ds = (DataSet)envelp.GetMaster();
            // With no bank rows, both range boxes stay as they are, and Validates then rejects the
            // pair only if both are empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                //for getting the first account code i.e from code 
                string strFromAccCode = ds.Tables[0].Rows[0]["CA_ACC_CODE_MASK"].ToString();
                //for getting the last account code i.e to code
                string strToAccCode;
                int intcount = ds.Tables[0].Rows.Count;
                strToAccCode = ds.Tables[0].Rows[intcount - 1]["CA_ACC_CODE_MASK"].ToString();
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListFrom.Text = strFromAccCode;

                ChartOfAccountCheckListTo.Text = "";
                ChartOfAccountCheckListTo.Text = strToAccCode;

            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Used to add event handlers for various controls
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Attaching here, on every request, ensures the handlers exist before postback events
            // from the check-list controls are raised.
            addEventHandlers();
        }
        /// <summary>
        /// Used to setup code changed event listeners for controls
        /// </summary>
        private void addEventHandlers()
        {

            this.ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            this.ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);

        }
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            // The sender is expected to be a COA_BankCheckList; its Coa_code is the value kept.
            COA_BankCheckList tb = sender as COA_BankCheckList;
            acc_code = tb.Coa_code;
        }
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            COA_BankCheckList tb = sender as COA_BankCheckList;
            acc_code = tb.Coa_code;
        }

        #endregion

        #region User defined Events


        /// <summary>
        /// Used to check validity of data on the page
        /// </summary>
        public bool Validates()
        {
            // Starts true, and each failed check sets it to false and overwrites the message
            // label, so the last failing check's text is what shows; for example, empty bank codes
            // plus no checkbox leaves the payee/title message.
            bool returnvalue = true;
            try
            {
                string str_fromdate = fromDate.SelectedDate.ToString();
                string str_toDate = ToDate.SelectedDate.ToString();
                // A nullable DateTime with no value gives empty text, so this fires only when both
                // pickers are blank.
                if (str_fromdate == "" && str_toDate == "")
                {

                    Utilities.SetMessage(lblMessage, " Please enter a valid date", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    returnvalue = false;
                    if (str_fromdate != "" && str_toDate != "")
                    {
                        string str_CurrentDateFD = fromDate.SelectedDate.ToString();
                        DateTime CurrentFD = Convert.ToDateTime(str_CurrentDateFD);
                        int YearFD = CurrentFD.Year;

                        string str_CurrentDateTD = ToDate.SelectedDate.ToString();
                        DateTime CurrentTD = Convert.ToDateTime(str_CurrentDateTD);
                        int YearTD = CurrentTD.Year;

                        if (YearFD > YearTD)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid date range ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;

                        }
                        returnvalue = false;
                    }
                }
                string str_from_bankcode = ChartOfAccountCheckListFrom.Text;
                string str_to_bankcode = ChartOfAccountCheckListTo.Text;
                // Rejects only when both bank codes are blank; one blank side passes.
                if (str_from_bankcode == "" && str_to_bankcode == "")
                {
                    Utilities.SetMessage(lblMessage, " You have specified an invalid 'From' bank code", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    returnvalue = false;

                }

                // At least one of Payee or Account Title must be ticked, because the report
                // receives both flags to choose what to print.
                if (!(CBPayee.Checked == true || CBACTitle.Checked == true))
                {
                    Utilities.SetMessage(lblMessage, " You have not selected any option( Payee/ Account Title) for printing", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    returnvalue = false;
                }
            }
            catch (Exception ex)
            {
                // The result is not changed here, so it reflects only the checks made before the
                // exception.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return returnvalue;

        }

        #endregion

        #region Button Click Events
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {

                DataSet ds = new DataSet();

                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                bool retval = Validates();
                if (retval)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    ds = GetSetvalue();
                    // The extra column has to exist before the loop fills MAS_ACC_CODE for each
                    // cheque row.
                    ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));

                    foreach (DataRow drow in ds.Tables[0].Rows)
                    {
                        string str_code = drow["CHQ_GL_BANK_CODE"].ToString();

                        // Looks up the bank account by its code; only the first returned row's
                        // CA_LVL is used.
                        DataSet ds1 = (DataSet)_bl.GetDataByCode(str_code).GetMaster();
                        string levelvalue = "";
                        // The configured connection string decides how CA_LVL is read; if both are
                        // present the second branch runs last and its value wins, and if neither
                        // is present levelvalue stays empty so int.Parse throws and the catch
                        // below reports it.
                        string dbEntity_RegisteredUsers = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string dbEntity_RegisteredUsers2 = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                        if (dbEntity_RegisteredUsers != null)
                        {
                            levelvalue = Convert.ToInt32(ds1.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        }
                        if (dbEntity_RegisteredUsers2 != null)
                        {
                            levelvalue = ds1.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }

                        // Builds the display mask from the raw bank code, its level and the
                        // per-level widths.
                        string strMaskedParentAcc = Utilities.GenerateMask(str_code, int.Parse(levelvalue), Session["LevelWidth"] as int[]);
                        drow["MAS_ACC_CODE"] = strMaskedParentAcc;
                        // Accepting changes and then calling SetModified leaves every row in the
                        // Modified state after the loop.
                        ds.Tables[0].AcceptChanges();

                        drow.SetModified();
                    }

                    // An empty result shows a "no record" message instead of loading the report.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string path = Server.MapPath("~/Reports/MainReports/ListOfCheques.rpt");
                        // The report definition is read from the site's Reports folder and bound
                        // to the whole DataSet, whose table GetSetvalue renamed.
                        rd.Load(path);
                        rd.SetDataSource(ds);

                        bool chckpayee = CBPayee.Checked;
                        bool chkAC = CBACTitle.Checked;
                        string pFrom = ChartOfAccountCheckListFrom.Text;
                        string pTo = ChartOfAccountCheckListTo.Text;
                        string pFrm = fromDate.SelectedDate.Value.ToShortDateString();
                        string pdTO = ToDate.SelectedDate.Value.ToShortDateString();
                        string userlogin = "SUPER";


                        const string ver = "SHerp - Ver.13.02_010219";
                        string Footer;
                        // The footer joins the fixed label, the current date and time, and the
                        // user name into one string parameter.
                        Footer = ver + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + userlogin;
                        rd.SetParameterValue("Footer", Footer);
                        rd.SetParameterValue("siteCode", siteCode);
                        string report;
                        // The heading text echoes the criteria, for example "( From Bank :A  To B
                        // ,  From d1   To d2)" with the masked codes as typed.
                        report = "( From Bank :" + pFrom + "  To " + pTo + " ,  From " + pFrm + "   To " + pdTO + ")";
                        rd.SetParameterValue("report", report);

                        rd.SetParameterValue("chckPayee", chckpayee);
                        rd.SetParameterValue("chckAC", chkAC);


                        // Every click stores another report under a fresh GUID key in session, and
                        // the startup script passes that key to showAlert on the client.
                        string guid = System.Guid.NewGuid().ToString();
                        Session[guid] = rd;
                        Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + guid + "');", true);

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;


            }
        }

        #endregion

        #region SQL
        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                string str_from_bankcode = ChartOfAccountCheckListFrom.Text;
                string str_to_bankcode = ChartOfAccountCheckListTo.Text;
                // The masked codes are compared without hyphens; for example, "01-02-003" becomes
                // "0102003".
                string from_bankcode = str_from_bankcode.Replace("-", string.Empty);
                string to_bankcode = str_to_bankcode.Replace("-", string.Empty);


                string str_fromdate = fromDate.SelectedDate.Value.ToShortDateString();
                string str_toDate = ToDate.SelectedDate.Value.ToShortDateString();
                string strAnd = string.Empty;
                List<object> pList = new List<object>();
                int pIndx = 0;
                string str_Cancel = "Cancelled";


                string str_appcheq = RBAppCheq.SelectedValue.ToString();
                RptIBLCancelledCheq _bl;
                _bl = new RptCancelledCheq();
                // The bank range always comes first, taking @0 and @1, so strAnd is non-empty for
                // every later condition.
                strAnd = strAnd + "  (CHQ_GL_BANK_CODE  >=@" + pIndx++ + " and CHQ_GL_BANK_CODE <=@" + pIndx++ + ")";
                pList.Add(from_bankcode.ToString());
                pList.Add(to_bankcode.ToString());



                // With both dates set, CHQ_DT takes @2 and @3, filled with DateTime values parsed
                // from the pickers' text.
                if (fromDate.SelectedDate != null && ToDate.SelectedDate != null)
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and (CHQ_DT >=@" + pIndx++ + " and CHQ_DT <=@" + pIndx++ + ")";

                        pList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        pList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));
                    }

                }

                // Option "1" adds three placeholders, which take @4, @5 and @6 when dates are
                // present, bound to "1", "0" and "0". It keeps rows with VT_ASSIGNCHQNO 1 and
                // VM_VERIFIED at or above VT_FINALAPP_LVL, or VT_ASSIGNCHQNO 0 and VM_VERIFIED
                // above 0.
                if (RBAppCheq.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and ((VT_ASSIGNCHQNO =@" + pIndx++ + " and Convert.ToInt32(VM_VERIFIED) >= VT_FINALAPP_LVL ) or (VT_ASSIGNCHQNO =@" + pIndx++ + " and VM_VERIFIED >@" + pIndx++ + "))";

                        pList.Add("1");
                        pList.Add("0");
                        pList.Add("0");

                    }
                    else
                    {

                        strAnd = strAnd + "  ((VT_ASSIGNCHQNO =@" + pIndx++ + " and Convert.ToInt32(VM_VERIFIED) >= VT_FINALAPP_LVL ) or (VT_ASSIGNCHQNO =@" + pIndx++ + " and VM_VERIFIED >@" + pIndx++ + "))";

                        pList.Add("1");
                        pList.Add("0");
                        pList.Add("0");
                    }
                }

                // Option "2" uses the same three values with the comparisons reversed: below the
                // final approval level, or verified equal to 0.
                if (RBAppCheq.SelectedValue == "2")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and ((VT_ASSIGNCHQNO =@" + pIndx++ + " and Convert.ToInt32(VM_VERIFIED) < VT_FINALAPP_LVL ) or (VT_ASSIGNCHQNO =@" + pIndx++ + " and VM_VERIFIED =@" + pIndx++ + "))";

                        pList.Add("1");
                        pList.Add("0");
                        pList.Add("0");

                    }
                    else
                    {

                        strAnd = strAnd + "  ((VT_ASSIGNCHQNO =@" + pIndx++ + " and Convert.ToInt32(VM_VERIFIED) < VT_FINALAPP_LVL ) or (VT_ASSIGNCHQNO =@" + pIndx++ + " and VM_VERIFIED =@" + pIndx++ + "))";

                        pList.Add("1");
                        pList.Add("0");
                        pList.Add("0");
                    }
                }

                // WHT option "1" keeps rows whose CD_WHT_AMOUNT equals the integer 0, and option
                // "2" keeps rows where it is greater than 0; any other value adds no WHT
                // condition.
                if (RBWHTAmnt.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and (CD_WHT_AMOUNT =@" + pIndx++ + ")";
                        pList.Add(0);
                    }
                    else
                    {

                        strAnd = strAnd + "  (CD_WHT_AMOUNT =@" + pIndx++ + ")";
                        pList.Add(0);
                    }
                }

                if (RBWHTAmnt.SelectedValue == "2")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and (CD_WHT_AMOUNT >@" + pIndx++ + ")";
                        pList.Add(0);
                    }
                    else
                    {

                        strAnd = strAnd + "  (CD_WHT_AMOUNT >@" + pIndx++ + ")";
                        pList.Add(0);

                    }
                }

                // Cheque option "0" binds "Cancelled" and null to two placeholders in a
                // status-not-cancelled-or-null test.
                if (RBCHeque.SelectedValue == "0")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and (CHQ_STATUS !=@" + pIndx++ + " or CHQ_STATUS =@" + pIndx++ + ")";
                        pList.Add(str_Cancel);
                        pList.Add(null);
                    }
                    else
                    {

                        strAnd = strAnd + "  (CHQ_STATUS !=@" + pIndx++ + " or CHQ_STATUS =@" + pIndx++ + ")";
                        pList.Add(str_Cancel);
                        pList.Add(null);
                    }
                }

                // Cheque option "1" keeps only rows whose status is "Cancelled".
                if (RBCHeque.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(strAnd))
                    {

                        strAnd = strAnd + " and (CHQ_STATUS =@" + pIndx++ + ")";
                        pList.Add(str_Cancel);
                    }
                    else
                    {

                        strAnd = strAnd + "  (CHQ_STATUS =@" + pIndx++ + ")";
                        pList.Add(str_Cancel);
                    }
                }

                // The approval option is also passed separately to RptGetCheq, together with the
                // fragment and the ordered parameter values.
                ds = (DataSet)_bl.RptGetCheq(strAnd, pList.ToArray(), str_appcheq).GetMaster();
                // The first table is renamed RptCheq before the DataSet is bound to the report.
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "RptCheq";


            }
            catch (Exception ex)
            {
                // On failure the method returns the new, table-less DataSet, so btnPdf_Click's
                // access to Tables[0] throws and its own catch reports it.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


            return ds;

        }

        #endregion
    }
}
