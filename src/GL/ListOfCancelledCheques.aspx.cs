/*
 * Builds a Crystal Reports PDF of cancelled cheques for a range of bank account codes and a cheque
 * date range. On the PDF button, btnPdf_Click loads the chart-of-account level widths into
 * session, runs Validates, then calls GetSetvalue, which builds a numbered-parameter filter and
 * fetches rows through RptCancelledCheq. Each returned row gets a MAS_ACC_CODE column holding its
 * bank code masked by Utilities.GenerateMask, using that account's level from the chart of
 * accounts. The data set is bound to ListOfCancelledCheques.rpt with footer, site and heading
 * parameters, then stored in session under a new GUID that a startup script passes to the
 * client-side showAlert function. Errors are logged and written to lblMessage with imgerror shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using System.Configuration;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup.Reports.Main_Reports;
using CrystalDecisions.CrystalReports.Engine;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public partial class ListOfCancelledCheques : System.Web.UI.Page
    {
        #region Variables Declaration

        /// <summary>
        /// Read once when the page object is constructed, so each request uses the site code
        /// current at that moment; it is later passed to the report as the siteCode parameter.
        /// </summary>
        string siteCode = UXUtilities.SiteCode;
        /// <summary>
        /// Chart-of-account service used twice: once for the per-level code widths, and once per
        /// report row for the account record whose CA_LVL drives the mask.
        /// </summary>
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

        /// <summary>
        /// Placeholder array; btnPdf_Click replaces it with the widths returned by
        /// GetCOALevelsWidth before anything reads it.
        /// </summary>
        int[] levelWidth = new int[31];


        #endregion



        #region Events
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Dates default to today only on the first load, so a range the user has chosen
            // survives postbacks.
            if (!IsPostBack)
            {
                fromDate.SelectedDate = DateTime.Now;
                ToDate.SelectedDate = DateTime.Now;
            }
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "List Of Cancelled Cheque";
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 5);
            UXUtilities.ShowGroups(Master, 0);

            // Clears any message left from the previous request; handlers that fail or reject
            // input set it again later in the same request.
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Subscribing during init means the pickers' setvalue handlers are already attached
            // when postback events are raised.
            addEventHandlers();
        }
        private void addEventHandlers()
        {
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);
        }
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList casenderddl = sender as ChartOfAccountCheckList;
        }


        /// <summary>
        /// Method for Master code TextChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList casenderddl = sender as ChartOfAccountCheckList;
        }


        #endregion


        /// <summary>
        /// Returns false when both bank codes are empty or when both date strings are empty; a
        /// nullable DateTime with no value converts to an empty string, which is what the date test
        /// relies on. A single empty code still passes, for example From set and To blank. If
        /// anything throws, the error is logged and shown, and the method returns whatever ret held
        /// at that point.
        /// </summary>
        public bool Validates()
        {
            bool ret = true;

            try
            {
                //if there is not From and To Date
                string fromDate1 = fromDate.SelectedDate.ToString();
                string toDate = ToDate.SelectedDate.ToString();
                string codeFrom;
                string codeTo;

                if ((fromDate1 == "") && (toDate == ""))
                {
                    Utilities.SetMessage(lblMessage, " Please enter a valid date", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ret = false;

                    if (fromDate1 != "" && toDate != "")
                    {
                        string frmdate = fromDate.SelectedDate.ToString();
                        DateTime fromDat = Convert.ToDateTime(frmdate);
                        int fromYear = fromDat.Year;

                        string todate = ToDate.SelectedDate.ToString();
                        DateTime toDat = Convert.ToDateTime(todate);
                        int toYear = toDat.Year;



                        if (fromYear > toYear)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid date range ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                        ret = false;
                    }
                }
                codeFrom = ChartOfAccountCheckListFrom.Text;
                codeTo = ChartOfAccountCheckListTo.Text;
                if ((codeFrom == "") && (codeTo == ""))
                {
                    Utilities.SetMessage(lblMessage, " You have specified an invalid 'From' bank code", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ret = false;
                }

            }




            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return ret;
        }



        /// <summary>
        /// PDF Reports
        /// </summary>

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                //Parameter variables

                ReportDocument rd = new ReportDocument();
                DataSet ds = new DataSet();
                // The widths go into session because GenerateMask below reads them from there, not
                // from the field.
                levelWidth = _bl.GetCOALevelsWidth();

                Session["LevelWidth"] = levelWidth;
                bool validate = Validates();
                if (validate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    // If GetSetvalue hit an error it returns a data set with no tables, so the
                    // Tables[0] access below throws and the catch block reports it.
                    ds = GetSetvalue();


                    // The mask column is added before the row count check, so it exists even when
                    // the query returned no rows.
                    ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var AccountCode = row["CHQ_GL_BANK_CODE"].ToString();
                        // One chart-of-account lookup per row; the first row of the result
                        // supplies CA_LVL, and a code with no account row makes Rows[0] throw into
                        // the catch block.
                        DataSet acds = (DataSet)_bl.GetDataByCode(AccountCode).GetMaster();
                        string assignWidth = "";
                        //check DB = Sql
                        string sqlConstr = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                        string oraConstr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



                        // When both connection strings are configured, the Oracle branch runs last
                        // and its value wins; when neither is, assignWidth stays empty and
                        // int.Parse throws.
                        if (sqlConstr != null)
                        {
                            assignWidth = Convert.ToInt32(acds.Tables[0].Rows[0]["CA_LVL"]).ToString();
                        }
                        //check DB = Oracle
                        if (oraConstr != null)
                        {
                            assignWidth = acds.Tables[0].Rows[0]["CA_LVL"].ToString();
                        }

                        // The account's level and the session level widths together decide how
                        // GenerateMask formats the code.
                        var generatedMask = Utilities.GenerateMask(AccountCode, int.Parse(assignWidth), Session["LevelWidth"] as Int32[]);

                        row["MAS_ACC_CODE"] = generatedMask;
                        // Assigning MAS_ACC_CODE marked the row Modified, and SetModified only
                        // accepts an Unchanged row, so the table's changes are accepted first;
                        // after the loop only the last row is left Modified.
                        ds.Tables[0].AcceptChanges();
                        row.SetModified();
                    }

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string AbsFullpath = Server.MapPath("~/Reports/MainReports/ListOfCancelledCheques.rpt");
                        rd.Load(AbsFullpath);
                        rd.SetDataSource(ds);

                        string codeFrom = ChartOfAccountCheckListFrom.Text;
                        string codeTo = ChartOfAccountCheckListTo.Text;
                        string fromDate1 = fromDate.SelectedDate.Value.ToShortDateString();
                        string toDate = ToDate.SelectedDate.Value.ToShortDateString();
                        string user = "SUPER";
                        string versionNo = "SHerp - Ver.13.02_010219";

                        string footer;

                        // Footer text joins the fixed version label, the current date and time,
                        // and the fixed user name SUPER.
                        string Footer1 = versionNo + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + user;
                        {
                            rd.SetParameterValue("Footer", Footer1);

                        }
                        rd.SetParameterValue("siteCode", siteCode);
                        {
                            // The report heading shows the raw picker codes with their dashes,
                            // plus both dates in short date form.
                            footer = "( From Bank :" + codeFrom + "  To " + codeTo + " ,  From " + fromDate1 + "   To " + toDate + ")";
                            rd.SetParameterValue("report", footer);
                        }

                        //To Dispaly the report
                        string guid = Guid.NewGuid().ToString();
                        // The GUID is new for each click, so reports produced in one session do
                        // not overwrite each other's session entry.
                        Session[guid] = rd;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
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

        public DataSet GetSetvalue()
        {
            DataSet ds1 = new DataSet();
            try
            {
                string codeFrom = ChartOfAccountCheckListFrom.Text;
                string codeTo = ChartOfAccountCheckListTo.Text;

                // Dashes are stripped before the codes become parameters, for example 1-01-002
                // becomes 101002.
                string codeFromStr = codeFrom.Replace("-", string.Empty);
                string codeToStr = codeTo.Replace("-", string.Empty);


                string fromDate1 = fromDate.SelectedDate.Value.ToShortDateString();
                string toDate = ToDate.SelectedDate.Value.ToShortDateString();
                string changesp = string.Empty;

                List<object> lstPrams = new List<object>();
                int index = 0;

                string chequestatus = "Cancelled";
                RptIBLCancelledCheq GetVoucherDetail = new RptCancelledCheq();


                #region  code details properties set
                // Placeholders are numbered by post-incrementing index from left to right. After
                // the three clauses the filter reads CHQ_GL_BANK_CODE >=@0 and <=@1,
                // CHQ_STATUS=@2, CD_VCHR_TYPE=@3, so lstPrams must be filled in that same order.
                changesp = changesp + "  (CHQ_GL_BANK_CODE  >=@" + index++ + " and CHQ_GL_BANK_CODE <=@" + index++ + ")";
                #endregion

                #region cheque details code
                changesp = changesp + " and (CHQ_STATUS=@" + index++ + ")";
                #endregion
                #region cheque details code
                changesp = changesp + " and (CD_VCHR_TYPE=@" + index++ + ")";
                #endregion

                lstPrams.Add(codeFromStr.ToString());
                lstPrams.Add(codeToStr.ToString());
                lstPrams.Add(chequestatus);
                // Null fills the @3 slot for CD_VCHR_TYPE, so the date parameters that may follow
                // keep positions 4 and 5.
                lstPrams.Add(null);

                #region date
                // The CHQ_DT range, as @4 and @5, is added only when both dates are chosen.
                if (fromDate.SelectedDate.HasValue && ToDate.SelectedDate.HasValue)
                {
                    if (!string.IsNullOrEmpty(changesp))
                    {
                        changesp = changesp + " and (CHQ_DT >=@" + index++ + " and CHQ_DT <=@" + index++ + ")";

                        // The dd/MMM/yyyy format has no effect on a string argument, so the
                        // picker's text passes through unchanged and Convert.ToDateTime parses it
                        // with the current culture.
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (fromDate.SelectedDate.ToString()))));
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));
                    }
                }
                #endregion

                // The first returned table is renamed RptCancelledCheq before the caller binds the
                // data set to the report.
                ds1 = (DataSet)GetVoucherDetail.RptGetCancelledCheq(changesp, lstPrams.ToArray()).GetMaster();
                if (ds1 != null && ds1.Tables.Count > 0)
                    ds1.Tables[0].TableName = "RptCancelledCheq";
            }
            catch (Exception ex)
            {
                // On failure ds1 is still the empty data set created above, with no tables.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds1;
        }
    }
}
