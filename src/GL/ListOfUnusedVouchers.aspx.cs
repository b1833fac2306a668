/*
 * Lists the voucher numbers in a typed From–To range that have no active voucher record for the
 * chosen voucher type and period, as a Crystal report. On first load the page fills a custom-paged
 * grid of voucher types and a period combo, then selects the first type. Changing the type or the
 * period pre-fills the From and To boxes from the vouchers that GetVchrs returns. The PDF button
 * validates the range and calls GetSetvalue, which expands every number in the range and keeps the
 * ones absent from the query result, marking deleted ones with "*". The loaded report is stored in
 * Session under a new GUID key, and only that key is handed to the client script.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;
using System.Collections.Generic;

namespace alroRex.GL
{
	public partial class ListOfUnusedVouchers : Page
	{
		#region  Variable Declaration 

		IBLVoucher vchr_BL =new Voucher_BL();
		/// <summary>
		/// VE serves the report query and the voucher lookups in the event handlers. Page_Load and
		/// NeedDataSource declare local variables with the same name that shadow this field.
		/// </summary>
		IBLVoucher VE =new Voucher_BL(); 
		/// <summary>
		/// Captured when the page instance is built and used only in the report caption.
		/// </summary>
		string currentyear = UXUtilities.Curr_Year;
		/// <summary>
		/// Result of GetSetvalue. Because it is a field, GetSetvalue returns whatever it holds even
		/// after an exception.
		/// </summary>
		DataSet dsNew = new DataSet();
		DataTable dtList = new DataTable();
		#endregion

		#region  Events 

		/// <summary>
		/// Runs on every request: it sets the master title and menus and clears the message. The
		/// grid and period combo are filled only on the first load.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			HtmlGenericControl heading = (HtmlGenericControl)Master.FindControl("contenttitle");
			heading.InnerText = "List Of Unused Vouchers";
			
			HtmlGenericControl contCol = (HtmlGenericControl)Master.FindControl("contentcolumn");
			contCol.Visible=true;

			UXUtilities.ShowMenus(Master, 0, 5, 4);
			UXUtilities.ShowGroups(Master, 0);
			Utilities.SetMessage(lblMessage, "", MessageType.Info);
			if (!IsPostBack)
			{
				IBLVoucher VE =new Voucher_BL(); 
				GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, VE);
				VchrTypeGrid.DataBind();				
				BindPeriod();
				// Selecting the first type gives GetSetvalue and the change handlers a voucher
				// type by default.
				if (VchrTypeGrid.MasterTableView.Items.Count > 0)
					VchrTypeGrid.MasterTableView.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Lists the periods of the current year. The value field CL_PER is later converted to
		/// decimal for the query and to int for GetVchrs.
		/// </summary>
		private void BindPeriod()
		{
			DataSet ds = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
			this.ddl_Period.DataSource=ds;					
			this.ddl_Period.DataValueField="CL_PER"; 
			this.ddl_Period.DataTextField="CL_TITLE"; 
			this.ddl_Period.DataBind();  
		} 

		/// <summary>
		/// The grid raises this when paging or filtering needs data. It reloads the current page
		/// through GridPopulationCustomPaging.
		/// </summary>
		protected void VouchrType_Discrete_NeedDataSource(object sender,GridNeedDataSourceEventArgs e)
		{ 
			IBLVoucher VE =new Voucher_BL();
			DataSet ds =(DataSet)VE.GetAllVoucherType("SUPER",UXUtilities.CompanyCode).GetMaster();
			GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, VE);
		}
		/// <summary>
		/// Sends the filter text of the code and title columns, the page index and the page size to
		/// the business layer. The envelope's master holds one page of rows, and its detail holds
		/// the total count as a boxed int. VirtualItemCount lets the pager show all pages: a count
		/// of 35 with a PageSize of 10 gives four pages.
		/// </summary>
		public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLVoucher _bls)
		{
			IEnvelope en = new Envelope();
			RadGrid RadGrid1 =  GridID;
			string ID_Column = FilterColumnCode;
			string Des_Column = FilterColumnDescri;
			string ID = RadGrid1.MasterTableView.Columns.FindByUniqueName(ID_Column).CurrentFilterValue;
			string Des = RadGrid1.MasterTableView.Columns.FindByUniqueName(Des_Column).CurrentFilterValue;
			int CurIn = RadGrid1.CurrentPageIndex;
			int Recd = RadGrid1.PageSize;
			string User_ID=UXUtilities.User_ID; 
			string CompanyCode=UXUtilities.CompanyCode; 
			en = _bls.GridPopulationResult(CurIn, Recd, ID, Des, User_ID, CompanyCode);
			DataSet ds = (DataSet)en.GetMaster();
			int count = (int)en.GetDetail() ;
			RadGrid1.VirtualItemCount=count;
			RadGrid1.AllowPaging = true;
			RadGrid1.AllowCustomPaging = true;
			RadGrid1.DataSource = ds;
		}
		#endregion

		#region  Validation Function 

		/// <summary>
		/// Checks only that both boxes are non-empty. Non-numeric text passes here and fails at
		/// Convert.ToInt32 in GetSetvalue, where it is caught and shown.
		/// </summary>
		public bool Validates()
		{
			bool valid = true;
			try
			{
				string stFrom=txtFrom.Text.ToString();
				string stTo =txtTo.Text.ToString();

				if (stFrom == "" || stTo == "")
				{
					Utilities.SetMessage(lblMessage," Invalid Voucher range has been specified" , MessageType.Error);
					lblMessage.Visible=true;
					imgerror.Visible=true;
					valid = false;
				}

			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
				lblMessage.Visible=true;
				imgerror.Visible=true;
			}
			return valid;
		}
		#endregion

		#region  Button Execution

		protected void btnPdf_Click(Object sender, EventArgs e)
		{
			try
			{
				ReportDocument myReport = new ReportDocument(); 
				DataSet dsTmp = new DataSet();
				bool val = Validates();
				if (val)
				{
					lblMessage.Text = "";
					lblMessage.Visible = false;
					imgerror.Visible = false;
					dsTmp = GetSetvalue();
					// If GetSetvalue failed before adding its table, Tables[0] throws here and the
					// outer catch shows the message.
					if (dsTmp.Tables[0].Rows.Count > 0)
					{
						string reportpath = Server.MapPath("~/Reports/MainReports/ListOfUnusedVchrs.rpt");
						myReport .Load(reportpath); 
						myReport .SetDataSource(dsTmp); 
						string report;
                        string vchrType ="";
                        string stFrom=txtFrom.Text.ToString();
                        string stTo =txtTo.Text.ToString();
                        string strYear = ddl_Period.Text;
                        string user = "SUPER"; 
                        string bld = "SHerp - Ver.13.02_010219";
                        string Footer = bld + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + user;
                        myReport.SetParameterValue("Footer", Footer);

						// Only the last selected row's VT_CODE is kept.
						foreach(GridDataItem item in VchrTypeGrid.SelectedItems)
						{
							vchrType=item.GetDataKeyValue("VT_CODE").ToString();
						
						}

						// With type A, range 1 to 5 and period title P, this gives "( Voucher Type
						// = A  ,   From Voucher  1  to  5 ,   For  P " followed by currentyear and
						// " )".
						report="( Voucher Type = " + vchrType + "  ,   From Voucher  " + stFrom +"  to  " + stTo  + " ,   For  " + strYear +" "+ currentyear+" )";
						myReport.SetParameterValue("report", report);

						// The report object itself stays in Session. A fresh GUID key keeps
						// reports from separate clicks in one session apart.
						string tmpstring = System.Guid.NewGuid().ToString();
                        Session[tmpstring] = myReport;
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + tmpstring + "');", true);						
						
					}
					else
					{
						Utilities.SetMessage(lblMessage, "No record Found for the given criteria " , MessageType.Error);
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
			DataSet dsResult = new DataSet();
			string qry=string.Empty;
			List<object> qryParam = new List<object>();
			int parCount=0;
			string vchrType="";			
			string stFrom =txtFrom.Text.ToString();
			string stTo =txtTo.Text.ToString();
			DataSet dsVchrType =new DataSet();
			try
			{
				foreach (GridDataItem  item in VchrTypeGrid.SelectedItems)
				{
					vchrType=item.GetDataKeyValue("VT_CODE").ToString();	
				}

				
				// qry is still empty here, so the else branch runs and yields " (VM_VCHR_TYPE
				// =@0)". The period then appends " and (VM_PER =@1)". The qryParam order must
				// match the @n numbers.
				if (!string.IsNullOrEmpty(qry))
				{
					qry +=  " and (VM_VCHR_TYPE =@" + (parCount++) + ")" ;
					qryParam.Add(vchrType );
				}

				else
				{
					qry += " (VM_VCHR_TYPE =@" + (parCount++) + ")"  ;
					qryParam.Add(vchrType );
				}

				if (ddl_Period.SelectedItem != null)
				{
					if (!string.IsNullOrEmpty(qry))
					{
						qry += " and (VM_PER =@" + (parCount++) + ")"  ;
						qryParam.Add(Convert.ToDecimal(ddl_Period.SelectedValue) ) ;
					}
					else
					{
						qry += " (VM_PER =@" + (parCount++) + ")"  ;
						qryParam.Add(Convert.ToDecimal(ddl_Period.SelectedValue));
					}
					 
				}
			  
				// The report reads this single VM_NUM column. Its table name is set at the end.
				dsNew.Tables.Add(new DataTable());
				dsNew.Tables[0].Columns.Add("VM_NUM", typeof(String));
				
				dtList.Columns.Add("DSLIST");

				DataSet dsVoucher = new DataSet();
				dsVoucher.Tables.Add(dtList);

				DataTable dt = new DataTable();
				dt.Columns.Add("VM_NUM");
				
				List<object> lt3 = new List<object>();
				// Each row returned carries VM_NO and a VM_DELETED flag for an existing voucher.
				dsResult = (DataSet)VE.rptListOfUnusedVchrs(qry, qryParam.ToArray()).GetMaster();

				// If From is greater than To, no numbers are generated, the result is empty, and
				// the caller shows "No record Found".
				int fromValue = Convert.ToInt32(txtFrom.Text);
				int toValue = Convert.ToInt32(txtTo.Text);

				// The counter is a long, so the loop still ends when toValue is int.MaxValue.
				for (long j = fromValue; j <= toValue; j++)
				{
					dsVoucher.Tables[0].Rows.Add(j.ToString());
				}

				// Walks backwards so that RemoveAt does not shift rows still to be checked.
				for (int i = dsVoucher.Tables[0].Rows.Count - 1; i >= 0; i--)
				{
					if (dsVoucher.Tables[0].Rows[i][0].ToString() == string.Empty)
					{
						dsVoucher.Tables[0].Rows.RemoveAt(i);
					}
				}

				// Matching is done by string, so VM_NO must have exactly the text of the generated
				// number ("7", not "07"). Rows whose VM_DELETED is neither "0" nor "1" are
				// ignored.
				HashSet<string> activeNumbers = new HashSet<string>();
				HashSet<string> deletedNumbers = new HashSet<string>();
				foreach (DataRow drResult in dsResult.Tables[0].Rows)
				{
					string DSR = drResult["VM_NO"].ToString();
					string deleted = drResult["VM_DELETED"].ToString();

					if (deleted == "0")
						activeNumbers.Add(DSR);
					else if (deleted == "1")
						deletedNumbers.Add(DSR);
				}

				// For range 1..5 with active {2} and deleted {4}, the output is 1, 3, *4, 5. A
				// number that appears in both sets is still listed with "*".
				foreach (DataRow dr in dsVoucher.Tables[0].Rows)
				{
					string DSV = dr["DSLIST"].ToString();
					bool unusedVoucher = activeNumbers.Contains(DSV);
					bool unusedVoucher1 = deletedNumbers.Contains(DSV);
                    if (unusedVoucher == false && unusedVoucher1==false)
                        dsNew.Tables[0].Rows.Add(DSV);
					 if (unusedVoucher1 == true)
							dsNew.Tables[0].Rows.Add("*"+DSV);
				}
				// Renames the table to RptListofunusedVouchers so the result matches the name the
				// report uses.
				if (dsNew != null && dsNew.Tables.Count > 0)
					dsNew.Tables[0].TableName = "RptListofunusedVouchers";
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
				lblMessage.Visible = true;
				imgerror.Visible = true;
			}

			return dsNew;
		}
#endregion
		#region  Grid Event
		
		/// <summary>
		/// Fills From from the first row's VM_NO and To from the last row's, in the order GetVchrs
		/// returns them. If no vouchers come back, both boxes are cleared.
		/// </summary>
		protected void VchrTypeGrid_SelectedIndexChanged(object sender, EventArgs e)
		{
			string VType = "";
			foreach (GridDataItem  dataItem in VchrTypeGrid.SelectedItems)
			{
				VType  = dataItem.GetDataKeyValue("VT_CODE").ToString();
				string  p_val = ((Telerik.Web.UI.ControlItem)(ddl_Period.SelectedItem)).Value;
				int Period = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(p_val));

				DataSet ds = (DataSet)VE.GetVchrs(VType, Period).GetMaster();
				if (ds.Tables[0].Rows.Count > 0)
				{
					string stFrom = ds.Tables[0].Rows[0]["VM_NO"].ToString();
					string stTo = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["VM_NO"].ToString();
					txtFrom.Text = stFrom;
					txtTo.Text = stTo;
				}
				else
				{
					txtFrom.Text = "";
					txtTo.Text = "";
				}
			}

		}
		
		#endregion

		#region  Combobox Event 
		
		/// <summary>
		/// Does the same as the grid handler, but is triggered by a period change, and only when
		/// the selected period has a value.
		/// </summary>
		protected void ddl_Period_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
		{
			string VType = "";
			
			  
			string p_val = ((Telerik.Web.UI.ControlItem)(ddl_Period.SelectedItem)).Value;
			if (p_val != null)
			{
				foreach (GridDataItem dataItem in VchrTypeGrid.SelectedItems)
				{
					VType = dataItem.GetDataKeyValue("VT_CODE").ToString();
					int Period = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(p_val));

					DataSet ds = (DataSet)VE.GetVchrs(VType, Period).GetMaster();
					if (ds.Tables[0].Rows.Count > 0)
					{
						string stFrom = ds.Tables[0].Rows[0]["VM_NO"].ToString();
						string stTo = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["VM_NO"].ToString();
						txtFrom.Text = stFrom;
						txtTo.Text = stTo;
					}
					else
					{
						txtFrom.Text = "";
						txtTo.Text = "";
					}
				}
			}
		}
		#endregion
	}

}
