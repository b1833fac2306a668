using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class Analysis3PickList : Page
    {
        /// <summary>
        /// The pick list fills itself from a DataSet that the opening page has put in
        /// Session["Ana3_PL"]. The grid then pages and filters through NeedDataSource.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                try
                {
                    // Without a session entry the codes come from the business layer.
                    DataSet Analysis3 = (DataSet)(Session["Ana3_PL"] ?? new GLSetup.Analysis3_BL().GetallAnalysis3().GetMaster());
                    if (Analysis3.Tables[0].Rows.Count > 0)
                    {
                        grd_analy3.DataSource = Analysis3.Tables[0];
                        grd_analy3.DataBind();
                        // The first row starts selected so the pop-up always opens with a current
                        // row.
                        grd_analy3.MasterTableView.Items[0].Selected = true;
                    }
                }
                catch(Exception ex)
                {
                    grd_analy3.Enabled = false;
                    grd_analy3.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        protected void grd_analy3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis3 analy3_BL = new Analysis3_BL();
            GridPopulationCustomPaging("AN3_CODE", "AN3_DESC",grd_analy3, analy3_BL);
        }
        /// <summary>
        /// Custom paging: the business layer returns one page of rows plus the total count, so the
        /// grid never holds the full table.
        /// </summary>
        public void GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLAnalysis3 _bls)
        {
            IEnvelope _enve = new Envelope();
            //XXXXXXXXXXXXXXXX FOR FOR COLUMNS FILTERING--------------------------------
            RadGrid gr = GridID;
            //FIRST TIME THE FILTER SHOW THE COLUMN NAME ONLY AFTER FILTERING THE STRING VALUE WILL BE PASSED
            String FieldCode = FilterColumnCode; //column1 name
            String FieldDescri = FilterColumnDescri; //column2 name
            // CurrentFilterValue is whatever the user typed in the column filter, or empty before
            // any filtering. Both values go straight to the query.
            String filterValueCode = gr.MasterTableView.Columns.FindByUniqueName(FieldCode).CurrentFilterValue; //column 1 value passed by user to filter it from db
            String filterValueDescri = gr.MasterTableView.Columns.FindByUniqueName(FieldDescri).CurrentFilterValue; //column 2 value passed by user to filter it from db
                                                                                                                    //XXXXXXXXXXXXXXXX FOR FOR COLUMNS FILTERING--------------------------------

            int pageIndex = gr.CurrentPageIndex;  //current index of page
            int pageSize = gr.PageSize;           //total number of records to return

            _enve = _bls.GridPopulationResult(pageIndex, pageSize, filterValueCode, filterValueDescri);

            DataSet ds = (DataSet)_enve.GetMaster();
            // The envelope detail carries the total number of matching rows. VirtualItemCount uses
            // it so the pager shows every page, e.g. 95 rows with a page size of 10 gives 10
            // pages.
            int vCount = (int)_enve.GetDetail();
            gr.VirtualItemCount = vCount;  //give the value of the number it will come from database which is the virutal number of count
            gr.AllowPaging = true;
            gr.AllowCustomPaging = true;

            gr.DataSource = ds;
        }
        protected void grd_analy3_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // The caller has to pass ana_grid and ana3_selectd_row in the query string. If
                // either is missing, ToString throws on null.
                string ana = Request.QueryString["ana_grid"].ToString();
                if(ana=="1")
                {
                    // The three session keys are cleared first so an earlier selection can't
                    // survive if reading the row fails part way.
                    Session["Ana3_code"] = string.Empty;
                    Session["Ana3_title"] = string.Empty;
                    Session["Ana3_selectd_row"] = "";
                    GridDataItem item = (GridDataItem)e.Item;
                    string code = item["AN3_CODE"].Text;
                    string desc = item["AN3_DESC"].Text;
                    Session["Ana3_code"] = code;
                    Session["Ana3_title"] = desc;
                    string row= Request.QueryString["ana3_selectd_row"].ToString();
                    // The row index is passed back unchanged so the opener knows which of its rows
                    // gets the picked code.
                    Session["Ana3_selectd_row"] = row;

                }
               

            }
           
        }

    }
}
