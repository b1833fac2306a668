/*
 * Lists preference programs in a paged Telerik grid and prints a Crystal preference report. The
 * report is filtered by the selected program and, optionally, by a modification date. The grid
 * gets each page from IBLPreference.GridPopulationResult through NeedDataSource, with an "All
 * Preferences" row with empty codes put first. btnPdf_Click runs Validates, then GetSetvalue turns
 * the selections into a parameterised where clause and fetches the report data. The loaded report
 * is kept in Session under a new GUID that is passed to the client showAlert script. RBDate
 * decides whether the date filter applies and enables Modifydate to match.
 */
using CrystalDecisions.CrystalReports.Engine;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.GL
{
    public partial class PreferenceReport : System.Web.UI.Page
    {
        IBLPreference Pref = new Preferences();
        /// <summary>
        /// This report object belongs to the page instance. btnPdf_Click loads and fills it, and
        /// Session keeps the reference after the request ends.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        string value = "";
        string getCode = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle;
            contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Preference Report";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 34);
            UXUtilities.ShowGroups(Master, 0);

            // Only the first request binds the grid here and selects its top row, the "All
            // Preferences" entry, so the report starts with no program filter. Postbacks keep the
            // grid's own state.
            if (!IsPostBack)
            {
                DataSet dsPref = (DataSet)Pref.GetGridPref().GetMaster();
                DataTable dt = dsPref.Tables["GL_PREFMASTER"];
                DataRow dr = dt.NewRow();
                dr["PF_APPCODE"] = string.Empty;
                dr["PF_PRGCODE"] = string.Empty;
                dr["PF_PRGDESC"] = "All Preferences";

                dt.Rows.InsertAt(dr, 0);

                this.Preference.DataSource = dt;
                this.Preference.DataBind();
                this.Preference.MasterTableView.Items[0].Selected = true;

                // Date filtering starts disabled until RBDate picks "1", and the picker is preset
                // to the active month's start date.
                this.Modifydate.Enabled = false;
                this.Modifydate.DbSelectedDate = UXUtilities.ActiveMonthStartDate;

            }

        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();          
                Boolean flag = Validates();
                if (flag)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;

                    ds = GetSetvalue();
                    // An empty result shows a message instead of opening a report with no rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {              
                        string path = Server.MapPath("~/Reports/MainReports/PreferenceReport.rpt");

                        rd.Load(path);
                        rd.SetDataSource(ds);

                        // The footer text and user name are passed in as report parameters, not as
                        // data columns.
                        rd.SetParameterValue("Footer", UXUtilities.RptYearEndFooter);
                        rd.SetParameterValue("User", UXUtilities.User);
                        string str_reportkey = Guid.NewGuid().ToString();
                        Session[str_reportkey] = rd;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + str_reportkey + "');", true);
                    }
                    else
                    {
                        Utilities.SetMessage(this.lblMessage, "No record Found for the given criteria ",MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        bool Validates()
        {
            bool flag = true;
            try
            {
                if (RBDate.SelectedValue == "1")
                {
                    // SelectedDate is a nullable DateTime, and its ToString gives an empty string
                    // when no date is picked, so this check catches a missing date.
                    if (Modifydate.SelectedDate.ToString() == null || Modifydate.SelectedDate.ToString() == "")
                    {
                        Utilities.SetMessage(this.lblMessage, " Please Enter Modify Date  ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        flag = false;
                    }


                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            // Exceptions are logged and shown but leave flag true, so only the missing-date check
            // blocks the report.
            return flag;
        }
        public DataSet GetSetvalue()
        {
            DataSet DS = new DataSet();
            try
            {
                string strwhere = string.Empty;
                List<object> values = new List<object>();
                int coquerycount = 0;
                // This reads the program code of the selected grid row. The "All Preferences" row
                // gives an empty code and so adds no program filter.
                string getCode = ((Hashtable)Preference.SelectedValues)["PF_PRGCODE"].ToString();
                if (getCode != "")
                {
                    // Placeholders are numbered from coquerycount in the same order values are
                    // added, so each list index matches its @n. With a program P1 and the date
                    // option, the clause is " (PD_PRGCODE =@0) and (PD_APPCODE =@1) and
                    // (PD_MODIFIEDWHEN >@2)" with the values P1, "00" and the date.
                    strwhere += " (PD_PRGCODE =@" + coquerycount++ + ")";
                    values.Add(getCode);
                }

                // The "and" joiner is needed only when a program clause came first. In both
                // branches PD_APPCODE is filtered to "00".
                if (!string.IsNullOrEmpty(strwhere))
                {
                    strwhere += " and (PD_APPCODE =@" + coquerycount++ + ")";
                    values.Add("00");
                }
                else
                {
                    strwhere += "  (PD_APPCODE =@" + coquerycount++ + ")";
                    values.Add("00");
                }
                if (RBDate.SelectedValue == "1")
                {
                    strwhere += " and (PD_MODIFIEDWHEN >@" + coquerycount++ + ")";

                    values.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", Modifydate.SelectedDate.ToString())));
                }

                DS = (DataSet)Pref.RptPreferenceReport(strwhere, values.ToArray()).GetMaster();

                // The first table is renamed so the report binds it as RptPreferenceReport.
                if (DS != null && DS.Tables.Count > 0)
                    DS.Tables[0].TableName = "RptPreferenceReport";
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return DS;
        }

        protected void RBDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBDate.SelectedValue == "1")
            {
                this.Modifydate.Enabled = true;
            }
            else
            {
                this.Modifydate.Enabled = false;
            }
        }

        /// <summary>
        /// RadGrid raises this event whenever it needs data, such as on paging or filtering, and it
        /// binds the DataSource set in the method below.
        /// </summary>
        protected void Preference_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("PF_PRGDESC", "PF_PRGCODE",Preference,Pref);
        }
        void GridPopulationCustomPaging(String v1, String v2, Telerik.Web.UI.RadGrid preference, IBLPreference pref)
        {

            IEnvelope DataEnvelope = new Envelope();

            Telerik.Web.UI.RadGrid GridView = preference;

            String Pref_Desc = v1;
            String Pref_Code = v2;

            // The current filter texts of the description and code columns are passed through, so
            // filtering happens in the business layer.
            string FilterPrefDesc = GridView.MasterTableView.Columns.FindByUniqueName(Pref_Desc).CurrentFilterValue;
            string FilterPrefCode = GridView.MasterTableView.Columns.FindByUniqueName(Pref_Code).CurrentFilterValue;

            int CurrentPage = GridView.CurrentPageIndex;
            int PageSize = GridView.PageSize;
            DataEnvelope = pref.GridPopulationResult(CurrentPage, PageSize, FilterPrefDesc, FilterPrefCode);
            DataSet ds = (DataSet)DataEnvelope.GetMaster();
            // The envelope's detail holds the total row count. VirtualItemCount uses it so the
            // pager shows all pages while only one page of rows is loaded.
            int _totalItemsCount = (int)DataEnvelope.GetDetail();
            DataTable dt = ds.Tables["GL_PREFMASTER"];
            // This is the same "All Preferences" row as in Page_Load, with the site and company
            // columns also blanked.
            DataRow dr = dt.NewRow();
            dr["PF_APPCODE"] = string.Empty;
            dr["PF_PRGCODE"] = string.Empty;
            dr["PF_PRGDESC"] = "All Preferences";
            dr["PF_CO_CODE"] = string.Empty;
            dr["PF_SITE_CODE"] = string.Empty;

            dt.Rows.InsertAt(dr, 0);
            GridView.VirtualItemCount = _totalItemsCount;
            GridView.AllowPaging = true;
            GridView.AllowCustomPaging = true;
            GridView.DataSource = dt;
        }



    }
}
