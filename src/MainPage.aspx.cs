/*
 * Home page for a logged-in user. On first load it sends anyone without a UserLogin session to the
 * login page. Otherwise it initialises the shared UXUtilities values, shows the user, company,
 * active month, and the close status of the current period, and replaces the year with the fiscal
 * span from the calendar. Sign-out clears the session and stops the browser from caching the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

namespace alroRex
{
	public partial class MainPage : Page
	{
		#region  Variable Declaration 

		IBLCalendar cl_bl = new GLSetup.Calendar();
		IBLChangeYear chng_yr = new ChangeYear();
		#endregion
		#region  Button Events 

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				try
				{
					// Response.Redirect with true ends the request by throwing
					// ThreadAbortException. The catch below rethrows it so it does not turn into a
					// second redirect.
					if (HttpContext.Current.Session["UserLogin"] == null)
					{ 
						Response.Redirect("~/Login.aspx", true);
					}
					else
					{
						
						UXUtilities.SetinitialValues();
						lblActiveMonth.Text =UXUtilities.Curr_MonthTitle.ToString()+"-" +UXUtilities.Curr_Year.ToString();
						 
						lblUser.Text= UXUtilities.User.ToString(); 													
						Label1.Text=UXUtilities.Company_Name ;					
						IBLPeriodEnd IBLclose = new PeriodEnd();
						DataSet dsClose = (DataSet)IBLclose.CheckProcess(UXUtilities.Curr_Year , UXUtilities.Curr_Per , UXUtilities.SiteCode , UXUtilities.CompanyCode).GetMaster();
 
						// CL_CLOSED is "1" for permanent, "2" for temporary and "0" for open. Any
						// other value leaves the label unchanged.
						if (dsClose.Tables[0].Rows.Count > 0)
						{
							string stCl = dsClose.Tables[0].Rows[0]["CL_CLOSED"].ToString();
							
							if  (stCl == "1")
							{
								this.lblstatus.Text = "Permanently closed";
							} 
 
							if  (stCl == "2")
							{
								this.lblstatus.Text = "Temporary closed";
							} 

							if  (stCl == "0")
							{
								this.lblstatus.Text = "Open";
							} 
						}


						DataSet ds=(DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year).GetMaster();
						
						if (ds.Tables[0].Rows.Count > 0)
						{
							PopulateDetail(ds);
						}
						
					}
					
				}
				catch (System.Threading.ThreadAbortException) { throw; }
				catch (Exception)
				{					
					Response.Redirect("~/Login.aspx", true);
				}
				
			}
		}

		/// <summary>
		/// Takes the start date from row 0 and the end date from row 11, so it expects twelve
		/// period rows. Start year N and end year N+1 give "N-N+1". With fewer rows the lookup
		/// throws, the error is logged, and the label keeps the text set in Page_Load.
		/// </summary>
		protected void PopulateDetail(DataSet _dsData)
		{
            try
            {
                DateTime startDate = Convert.ToDateTime(_dsData.Tables[0].Rows[0]["CL_ST_DT"].ToString());
                DateTime endDate = Convert.ToDateTime(_dsData.Tables[0].Rows[11]["CL_END_DT"].ToString());

                string finYear = startDate.Year.ToString() + "-" + endDate.Year.ToString();
                this.lblActiveMonth.Text = UXUtilities.Curr_MonthTitle.ToString() + "-" + finYear;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
		}

		protected void lnkSignOut_Click(object sender, EventArgs e)
		{
			UXUtilities.LogOut();

			Session.Abandon();
			// No-cache headers, an expiry one hour in the past, and blocking history keep the back
			// button from showing a page that was signed out.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
			Response.Cache.SetLastModified(DateTime.Now);
			Response.Cache.SetAllowResponseInBrowserHistory(false);
			Session["LoginUserData"] = null;
			Session["LoginUserTitles"] = null;
			Response.Redirect("Login.aspx");
		}

		protected void lnkChangePassword_Click(object sender, EventArgs e)
		{
			Response.Redirect("~/ChangePassword.aspx");
		}
		#endregion
	}
}
