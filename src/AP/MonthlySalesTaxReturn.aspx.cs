/*
 * Builds a monthly sales tax return report with Crystal Reports from payment data, optionally
 * limited to a range of supplier codes. The first load presets the date pickers to the active
 * month and locks the supplier range controls, which the Supplier radio list unlocks when "1" is
 * chosen. The button handler first runs Validates, then gets the master rows from GetFormatData
 * through PayObj. It then calls GetQueryForRpt three times, with kinds "1", "2" and "3", to get
 * decimal totals that become the report parameters query1 to query3. The loaded report is stored
 * in Session under a fresh GUID-based key, and a startup script passes that key to the client-side
 * showAlert function.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI.WebControls.Expressions;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using System.Text.RegularExpressions;
using System.Web.DynamicData;
using Microsoft.CSharp;
using iSherp_Core;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLSetup.AP.Reports.MainReports;
using iSherp_Core.AP.Reports.MainReports;

namespace alroRex.AP
{
    public partial class MonthlySalesTaxReturn : System.Web.UI.Page
    {
        /// <summary>
        /// One business-layer object serves both the filtered master query in GetFormatData and the
        /// three total queries in btnPdf_Click.
        /// </summary>
        IBLPayment PayObj = new Payment_BL();
        /// <summary>
        /// These are the values sent to the report as parameters; each stays 0 unless the matching
        /// count is positive. ASP.NET creates a new page instance for each request, so they start
        /// at 0 on every click.
        /// </summary>
        decimal query1 = 0;
        decimal query2 = 0;
        decimal query3 = 0;
        /// <summary>
        /// Raw totals from GetQueryForRpt; a null detail leaves a count at 0.
        /// </summary>
        decimal Count1 = 0;
        decimal Count2 = 0;
        decimal Count3 = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so postbacks keep the user's chosen dates and
            // supplier range.
            if (!IsPostBack)
            {
                FromCode.modalEnabled(false);
                ToCode.modalEnabled(false);
                FromTitle.Enabled = false;
                ToTitle.Enabled = false;
                FromTitle.Text = "";
                ToTitle.Text = "";
                FromDate.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                ToDate.DbSelectedDate = UXUtilities.ActiveMonthEndDate;

               
                    
            }
        }
       
        /// <summary>
        /// Value "0" locks the range controls and clears the titles; "1" unlocks them; any other
        /// value changes nothing. Under "0" the code boxes are not cleared, and their text is still
        /// passed to GetQueryForRpt.
        /// </summary>
        protected void Supplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Supplier.SelectedValue == "0")
            {
                FromCode.modalEnabled(false);
                ToCode.modalEnabled(false);
                FromTitle.Enabled = false;
                ToTitle.Enabled = false;
                FromTitle.Text = "";
                ToTitle.Text = "";
            }
            else if (Supplier.SelectedValue == "1")
            {
                FromCode.modalEnabled(true);
                ToCode.modalEnabled(true);
                FromTitle.Enabled = true;
                ToTitle.Enabled = true;
            }
        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
          

            DataSet FDS = new DataSet();
            ReportDocument _reportDoc = new ReportDocument();
           
                bool validation = Validates();
                string path = "";
                if (validation)
                {
                    
                    FDS = GetFormatData();
                    // When there are rows, the report is built; otherwise "No Record found" is
                    // shown with success styling rather than as an error.
                    if (FDS.Tables[0].Rows.Count > 0)
                    {
                        string stcode = FromCode.Text;
                        // Dashes are stripped, so "01-002" becomes "01002", which is the same form
                        // GetFormatData uses in its range filter.
                        stcode = System.Text.RegularExpressions.Regex.Replace(stcode, "-", string.Empty);
                        string enCode = ToCode.Text;
                        enCode = System.Text.RegularExpressions.Regex.Replace(enCode, "-", string.Empty);
                        IEnvelope env = new Envelope();
                        env = PayObj.GetQueryForRpt(Supplier.SelectedValue.ToString(),UXUtilities.CompanyCode, "1", Convert.ToDateTime(FromDate.SelectedDate), Convert.ToDateTime(ToDate.SelectedDate), stcode, enCode);

                        if (env.GetDetail() != null)
                        {
                            // The unboxing cast only works when the detail is a boxed decimal; any
                            // other type throws InvalidCastException.
                            Count1 = (decimal)env.GetDetail();
                        }

                        // A zero or negative total is not copied, so a result of -5 still sends 0
                        // as query1.
                        if (Count1 > 0)
                        {
                            query1 = Count1;
                        }

                        env = PayObj.GetQueryForRpt(Supplier.SelectedValue.ToString(), UXUtilities.CompanyCode, "2", Convert.ToDateTime(FromDate.SelectedDate), Convert.ToDateTime(ToDate.SelectedDate), stcode, enCode);

                        if (env.GetDetail() != null)
                        {
                            Count2 = (decimal)env.GetDetail();
                        }

                        if (Count2 > 0)
                        {
                            query2 = Count2;
                        }

                        env = PayObj.GetQueryForRpt(Supplier.SelectedValue.ToString(), UXUtilities.CompanyCode, "3", Convert.ToDateTime(FromDate.SelectedDate), Convert.ToDateTime(ToDate.SelectedDate), stcode, enCode);

                        if (env.GetDetail() != null)
                        {
                            Count3 = (decimal)env.GetDetail();
                        }

                        if (Count3 > 0)
                        {
                            query3 = Count3;
                        }

                        lblMessage.Visible = false;
                        imgsuccess.Visible = false;

                        // The whole dataset is handed to the report, with its first table under
                        // this name.
                        FDS.Tables[0].TableName = "MonthlyTaxReturn";
                        path = Server.MapPath("~/AP_REPORTS/MainReports/APMontlhySaleTaxReturn.rpt");
                        _reportDoc.Load(path);
                        _reportDoc.SetDataSource(FDS);

                        // The parameters are set after the data source has been attached to the
                        // loaded report.
                        _reportDoc.SetParameterValue("query1", query1);
                        _reportDoc.SetParameterValue("query2", query2);
                        _reportDoc.SetParameterValue("query3", query3);

                       




                        // The GUID prefix makes each key unique, so reports produced in the same
                        // session do not overwrite each other.
                        var key = Guid.NewGuid().ToString() + "-MonthlySalesTaxReturn";
                        Session[key] = _reportDoc;
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No Record found", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                }
           
           
        }

        /// <summary>
        /// Every check runs, and each failure overwrites lblMessage, so only the last failing
        /// message shows. For example, with both dates empty the user sees "Please Select To
        /// Date.". Any exception is swallowed, and the result reflects the checks done up to that
        /// point.
        /// </summary>
        private bool Validates()
        {
            bool isvalid = true;

            try
            {
                if (!FromDate.SelectedDate.HasValue)
                {
                    Utilities.SetMessage(lblMessage, "Please Select From Date.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    isvalid = false;
                }
                if (!ToDate.SelectedDate.HasValue)
                {
                    Utilities.SetMessage(lblMessage, "Please Select To Date.", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    isvalid = false;
                }
                // Supplier codes are required only in range mode "1".
                if (Supplier.SelectedValue == "1")
                {
                    if (FromCode.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, "Please Select Supplier.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        isvalid = false;
                    }

                    if (ToCode.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, "Please Select Supplier.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        isvalid = false;
                    }
                }

            }
            catch (Exception)
            {

            }
            return isvalid;
        }


        private DataSet GetFormatData()
        {
            string ls_WhereCond = string.Empty;
            List<object> listParameters = new List<object>();
            int par = 0;
            DataSet masterDS = new DataSet();

            if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                ls_WhereCond += " and (PAY_COCODE =@" + par++ + ")";
                listParameters.Add(UXUtilities.CompanyCode);
            }
            else
            {
                ls_WhereCond += " (PAY_COCODE =@" + par++ + ")";
                listParameters.Add(UXUtilities.CompanyCode);
            }

            
            if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                ls_WhereCond += " and (PAY_SITECODE  =@" + par++ + ")";
                listParameters.Add(UXUtilities.SiteCode);
            }
            else
            {
                ls_WhereCond += " (PAY_SITECODE =@" + par++ + ")";
                listParameters.Add(UXUtilities.SiteCode);
            }

            if (Supplier.SelectedValue == "1")
            {
                string stcode = FromCode.Text;
                stcode = System.Text.RegularExpressions.Regex.Replace(stcode, "-", string.Empty);
                string enCode = ToCode.Text;
                enCode = System.Text.RegularExpressions.Regex.Replace(enCode, "-", string.Empty);

                if (!string.IsNullOrEmpty(ls_WhereCond))
                {
                    // C# evaluates the concatenation left to right, so the lower bound gets the
                    // smaller index, matching the order of the two Add calls.
                    ls_WhereCond += " and (PAY_SUPPCODE  >=@" + par++ + " and PAY_SUPPCODE <=@" + par++ + ")";
                    listParameters.Add(stcode);
                    listParameters.Add(enCode);
                }
                else
                {
                    ls_WhereCond += "  (PAY_SUPPCODE  >=@" + par++ + " and PAY_SUPPCODE <=@" + par++ + ")";
                    listParameters.Add(stcode);
                    listParameters.Add(enCode );
                }
            }
             if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                ls_WhereCond += " and (PAY_YEAR =@" + par++ + ")";
                listParameters.Add(UXUtilities.Curr_Year);
            }
            else
            {
                ls_WhereCond += " (PAY_YEAR =@" + par++ + ")";
                listParameters.Add(UXUtilities.Curr_Year);
            }

            
             if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                ls_WhereCond += " and (USR_ID =@" + par++ + ")";
                listParameters.Add(UXUtilities.User_ID);
            }
            else
            {
                ls_WhereCond += " (USR_ID =@" + par++ + ")";
                listParameters.Add(UXUtilities.User_ID);
            }

            if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                ls_WhereCond += " and (PAY_DT >=@" + par++ + " and PAY_DT <=@" + par++ + ")";
                // The format is applied to an already-built string, so the text passes through
                // unchanged and Convert.ToDateTime parses it with the current culture.
                listParameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));
                listParameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));
            }
            else
            {
                ls_WhereCond += " (PAY_DT >=@" + par++ + " and PAY_DT <=@" + par++ + ")";
                listParameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", FromDate.SelectedDate.ToString())));
                listParameters.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", ToDate.SelectedDate.ToString())));
            }

            if (!string.IsNullOrEmpty(ls_WhereCond))
            {
                // Restricts the rows to those whose PAYDTL_STSP_AMT is greater than 0.
                ls_WhereCond += " and (PAYDTL_STSP_AMT >@" + par++ + ")";
                listParameters.Add(0);
            }
            else
            {
                ls_WhereCond += " (PAYDTL_STSP_AMT >@" + par++ + ")";
                listParameters.Add(0);
            }


            // The clause text and its parameter array are passed together, and the master result
            // is cast to a DataSet, which btnPdf_Click reads through Tables[0].
            masterDS = (DataSet)PayObj.GetQuery(ls_WhereCond, listParameters.ToArray()).GetMaster();

            return masterDS;
        }
        




    }

    
}
