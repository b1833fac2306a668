/*
 * Produces a Crystal Reports PDF of due challans, filtered by cheque due date and, optionally, by
 * a range of supplier accounts. A radio list switches the two chart-of-account pickers on or off,
 * and picking an account copies its title into the text box beside the picker. On the PDF button,
 * Validates checks the supplier codes and dates, and GetSetvalue builds a numbered-parameter
 * filter and runs it through the WHT report service. Each returned row then gets a masked
 * MAS_ACC_CODE derived from its CHQ_PAID_TO account. The data set, payment date heading, user,
 * footer, site and the two checkbox flags go to RptListofChallan.rpt, which is stored in session
 * under a new GUID for the client-side showAlert call.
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
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public partial class ListofChallan : System.Web.UI.Page
    {
        #region Variables Declaration
        /// <summary>
        /// One ReportDocument per page instance; a successful btnPdf_Click loads the .rpt into it
        /// and hands it to session.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Report service that runs the challan query in GetSetvalue.
        /// </summary>
        IBLRptWHTReport WH = new RptWHTReport();

        /// <summary>
        /// User, footer text and site code are read when the page is constructed and passed
        /// unchanged as report parameters.
        /// </summary>
        string user = UXUtilities.User;
        string rptfooter = UXUtilities.RptYearEndFooter;
        string sitecode = UXUtilities.SiteCode;
        
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();


        #endregion


        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "List of Challan (Due)";
            HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 17);
            UXUtilities.ShowGroups(Master, 0);

            // On first load no supplier range applies, so both pickers and their title boxes start
            // disabled until RBSupplier is switched to 1.
            if (!IsPostBack)
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOTo.Enabled = false;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached during init so each picker's setvalue event reaches this page
            // on postback.
            addEventHandlers();
        }
        private void addEventHandlers()
        {

            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);


        }
        #region Chart Of Account TextChanged
        /// <summary>
        /// Copies the selected account's title from the To picker into RBCOTo. The sender must be a
        /// ChartOfAccountCheckList; otherwise casenderddl is null and the assignment throws.
        /// </summary>
        private void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList casenderddl = sender as ChartOfAccountCheckList;
            RBCOTo.Text = casenderddl.Coa_title;
            RadTextBox foundCoaTo = (RadTextBox)this.FindControl("RBCOTo");
        }

        /// <summary>
        /// Works like the To handler, but fills RBCOAFrom from the From picker.
        /// </summary>
        private void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList casenderddl = sender as ChartOfAccountCheckList;
            RBCOAFrom.Text = casenderddl.Coa_title;
            RadTextBox foundCoaFrom = (RadTextBox)this.FindControl("RBCOAFrom");
        }

        #endregion
       
        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {
                DataSet ds = new DataSet();
                bool validate = Validates();
                // Checkbox states are passed to the report unchanged as the chqNo and vchrNo
                // flags.
                bool chequedata = CBCheque.Checked;
                bool voucherdata = CBVoucher.Checked;

                if (validate)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    ds = GetSetvalue();

                    // Here the row count is checked before the mask column is added. An empty
                    // table skips straight to the no-record message, while a data set with no
                    // tables makes Tables[0] throw into the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            var AccountCode = row["CHQ_PAID_TO"].ToString();
                            // Each row's CHQ_PAID_TO account is looked up separately, and the
                            // first row of the result supplies the CA_LVL used as the mask level.
                            DataSet acds = (DataSet)_bl.GetDataByCode(AccountCode).GetMaster();
                            string assignWidth = "";
                            //check DB = Sql
                            string sqlConstr = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                            string oraConstr = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



                            // With both connection strings configured, the Oracle read runs second
                            // and overrides; with neither, assignWidth stays empty and int.Parse
                            // throws.
                            if (sqlConstr != null)
                            {
                                assignWidth = Convert.ToInt32(acds.Tables[0].Rows[0]["CA_LVL"]).ToString();
                            }
                            //check DB = Oracle
                            if (oraConstr != null)
                            {
                                assignWidth = acds.Tables[0].Rows[0]["CA_LVL"].ToString();
                            }

                            // Level widths are read from session under LevelWidth; the as cast
                            // yields null when that entry is absent or is not an int array.
                            var generatedMask = Utilities.GenerateMask(AccountCode, int.Parse(assignWidth), Session["LevelWidth"] as Int32[]);

                            row["MAS_ACC_CODE"] = generatedMask;
                            // The column assignment had already marked the row Modified;
                            // AcceptChanges resets it to Unchanged, which SetModified requires.
                            ds.Tables[0].AcceptChanges();
                            row.SetModified();
                        }

                        string AbsFullpath = Server.MapPath("~/Reports/MainReports/RptListofChallan.rpt");
                        rd.Load(AbsFullpath);
                        rd.SetDataSource(ds);


                        // The payment date range is shown only when both dates are given;
                        // otherwise a blank heading is passed.
                        if (RDDateFrom.SelectedDate.HasValue && RDDateTo.SelectedDate.HasValue)
                        {
                            string fromdat = RDDateFrom.SelectedDate.Value.ToShortDateString();
                            string todat = RDDateTo.SelectedDate.Value.ToShortDateString();
                            string paydate = "( From Payment Date " + fromdat + "  To " + todat + ")";
                            rd.SetParameterValue("PaymentDate", paydate);

                        }
                        else if (!RDDateFrom.SelectedDate.HasValue || !RDDateTo.SelectedDate.HasValue)
                        {
                            string paydate = " ";
                            rd.SetParameterValue("PaymentDate", paydate);
                        }

                        rd.SetParameterValue("user", user);
                        rd.SetParameterValue("rptfooter", rptfooter);
                        rd.SetParameterValue("sitecode", sitecode);
                        rd.SetParameterValue("chqNo", chequedata);
                        rd.SetParameterValue("vchrNo", voucherdata);

                        // Each click stores its report under its own key, so earlier reports in
                        // the same session are not overwritten.
                        string guid = Guid.NewGuid().ToString();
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
                // Errors here are only logged, so the user sees no message for them.
                ErrorLogger.AddError(ex);

            }
        }

        /// <summary>
        /// Returns false when RBSupplier is 1 and both supplier codes are empty, when either date
        /// is missing, or when the From year is later than the To year. Only years are compared:
        /// From 10 Mar 2023 to 5 Jan 2023 passes, while From 2 Jan 2024 to 30 Dec 2023 fails.
        /// Several messages can be written in one call, and the label shows the last one.
        /// </summary>
        private bool Validates()
        {
            bool ret = true;

            try
            {
                {
                    if (RBSupplier.SelectedValue == "1") /*if radiobutton value is a specified supplier value,
                                                     *so the checklist will be enabled and manadatory fields
                                                     *  validation message will be displayed*/
                    {
                        // A single supplier code passes; only both empty is rejected.
                        if (ChartOfAccountCheckListFrom.Text == "" && ChartOfAccountCheckListTo.Text =="")
                        {
                            Utilities.SetMessage(lblMessage, " You have specified an invalid Supplier code ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            ret = false;
                        }

                    }
                }


          
                // Rejects a missing date at either end, because both dates are needed later.
                if (RDDateFrom.SelectedDate.HasValue == false || RDDateTo.SelectedDate.HasValue == false || RDDateFrom.SelectedDate.ToString() == "" || RDDateTo.SelectedDate.ToString() == "")
                {
                    Utilities.SetMessage(lblMessage, " Please Enter Date ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    ret = false;
                }


                // Nullable DateTime.ToString gives an empty string when there is no value, so
                // these string tests repeat the HasValue tests.
                if (RDDateFrom.SelectedDate.HasValue == true && RDDateTo.SelectedDate.HasValue == true && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {
                    string frmdate = RDDateFrom.SelectedDate.ToString();
                    DateTime fromDat = Convert.ToDateTime(frmdate);
                    int fromYear = fromDat.Year;

                    string todate = RDDateTo.SelectedDate.ToString();
                    DateTime toDat = Convert.ToDateTime(todate);
                    int toYear = toDat.Year;



                    if (fromYear > toYear)
                    {
                        Utilities.SetMessage(lblMessage, " Invalid Payment date range ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        ret = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and ret is returned as it stood when the error
                // occurred.
                ErrorLogger.AddError(ex);
            }
            return ret;
        }

        public DataSet GetSetvalue()
        {
            DataSet ds1 = new DataSet();
            try
            {
                string changesp = string.Empty;
                List<object> lstPrams = new List<object>();
                int index = 0;


                #region SupplierCode
                string from = ChartOfAccountCheckListFrom.Text;
                string to = ChartOfAccountCheckListTo.Text;
                // Dashes are removed before binding, so a picker value of 2-10-005 becomes 210005.
                string fromSupCode = from.Replace("-", string.Empty);
                string toSupCode = to.Replace("-", string.Empty);
                // Supplier codes are bound only when a specified supplier is chosen; otherwise no
                // CHQ_PAID_TO clause or parameter is added.
                if (RBSupplier.SelectedValue == "1")
                {
                    // Choosing between a leading "and" and a bare clause keeps the filter from
                    // starting with "and".
                    if (!string.IsNullOrEmpty(changesp))
                    {
                        changesp = changesp + " and (CHQ_PAID_TO >=@" + index++ + " and CHQ_PAID_TO <=@" + index++ + ")";
                        lstPrams.Add(fromSupCode.ToString());
                        lstPrams.Add(toSupCode.ToString());
                    }
                    else
                    {
                        changesp = changesp + "  (CHQ_PAID_TO >=@" + index++ + " and CHQ_PAID_TO <=@" + index++ + ")";
                        lstPrams.Add(fromSupCode.ToString());
                        lstPrams.Add(toSupCode.ToString());
                    }
                }
                #endregion

                #region date

                if (RDDateFrom.SelectedDate.HasValue == true && RDDateTo.SelectedDate.HasValue == true && RDDateFrom.SelectedDate.ToString() != "" && RDDateTo.SelectedDate.ToString() != "")
                {
                    if (!string.IsNullOrEmpty(changesp))
                    {
                        changesp = changesp + " and (CHQ_DUEDATE >=@" + index++ + " and CHQ_DUEDATE <=@" + index++ + ")";
                        #region taxexempt
                        changesp = changesp + " and (CWD_TAXEXMPTREASON =@" + index++ + ")";
                        #endregion
                        // The dd/MMM/yyyy format leaves a string argument unchanged, so the picker
                        // text is parsed back by Convert.ToDateTime using the current culture.
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (RDDateFrom.SelectedDate.ToString()))));
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                        // Null is bound to the CWD_TAXEXMPTREASON placeholder, added right after
                        // the two due dates to match its position in the filter.
                        lstPrams.Add(null);
                    }
                    else
                    {
                        changesp = changesp + "  (CHQ_DUEDATE >=@" + index++ + " and CHQ_DUEDATE <=@" + index++ + ")";
                        #region taxexempt
                        changesp = changesp + " and (CWD_TAXEXMPTREASON =@" + index++ + ")";
                        #endregion
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        lstPrams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                        lstPrams.Add(null);
                    }           
                }
                #endregion

                // If neither clause was added, an empty filter and an empty parameter array are
                // passed; Validates normally prevents that by requiring both dates.
                ds1 = (DataSet)WH.RptListofChallan(changesp, lstPrams.ToArray()).GetMaster();
                // The first table is renamed ListofChallan before btnPdf_Click binds the data set
                // to the report.
                if (ds1 != null && ds1.Tables.Count > 0)
                    ds1.Tables[0].TableName = "ListofChallan";
            }
            catch (Exception ex)
            {
                // On failure the empty data set created above is returned, with no tables.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return ds1;
        }
        /// <summary>
        /// Value 0 disables and clears both pickers and their title boxes, so no stale range or
        /// title remains. Value 1 only re-enables them, leaving them empty until the user picks
        /// again.
        /// </summary>
        protected void RBSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBSupplier.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                RBCOAFrom.Enabled = false;
                ChartOfAccountCheckListTo.modalEnabled(false);
                RBCOTo.Enabled = false;
                ChartOfAccountCheckListFrom.Text="";
                RBCOAFrom.Text="";
                ChartOfAccountCheckListTo.Text="";
                RBCOTo.Text = "";
            }
            else if (RBSupplier.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                RBCOAFrom.Enabled =true;
                ChartOfAccountCheckListTo.modalEnabled(true);
                RBCOTo.Enabled = true;
            }
        }
    }
}
