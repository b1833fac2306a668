/*
 * Lets a user pick a bank or cash record from a Telerik grid and puts the chosen code into
 * TextBox1. On the first request, and whenever the grid asks for data, GridPopulationCustomPaging
 * fetches the matching records from the cash-bank layer using the grid's code and name column
 * filters, then narrows them to the type held in BankCash. A DoubleClick row command copies the
 * row's code, name and account code into fields and TextBox1 and raises setvalue. Any other grid
 * command shows ModalPopupExtenderAllocate. Hosts set properties such as BankCashType before the
 * grid is populated.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.Reports.CrmReports;
using System.Data.SqlClient;
using System.Configuration;
using GLDataLayer.Reports;
using GLDataLayer;
using iSherp_Core;
using Telerik.Web.UI;
using alroRex;
using CrystalDecisions.CrystalReports.Engine;
using alroRex.UserControls.CheckLists;
using CrystalDecisions.Shared;
using GLDataLayer.Models;
using System.Data;
using iSherp_Core.GL;
using AjaxControlToolkit;
using GLSetup;
using GLSetup.AP;
using iSherp_Core.AP;

namespace alroRex.UserControls.CheckLists
{
    public partial class BankCheckList : System.Web.UI.UserControl
    {
        protected string uniqueKey;
        private string Type_Filter = string.Empty;
        private string cshbnk_code;
        private string cshbnk_title;
        private string cshbnk_accode;
        public string cshbnk_cstCntrCode;
        /// <summary>
        /// Shared by the Group and CshBnk_type properties; the double-click handler compares it
        /// with "1".
        /// </summary>
        private string cshbnk_type;
        private string cshbnk_actv;
        private string cshbnk_maskfree;
        private string lvl;
        private string strt_code;
        private string strt_title;
        private string end_code;
        private string end_title;
        private string group;
        private string bankaccode;
        private string suptype;
        protected bool istrue = false;
        /// <summary>
        /// When false, neither Page_Load nor RadGrid1_NeedDataSource fills the grid, so it stays
        /// empty.
        /// </summary>
        protected bool initflag = true;
        protected bool bank_filter = false;
        protected string BankCash = "0";
        public string checklsit = "";
        public string cstsup_selectd_row = "-1";
        private int[] levelWidth = new int[31];
        private DataTable dt;
        private IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        private IBLCashBank CshBnk_BL = new CashBank_BL();
        private IEnvelope _Envelope = new Envelope();

        /// <summary>
        /// Raised after a double-click writes the row's code into TextBox1, with this control as
        /// sender and the grid command args as the event args.
        /// </summary>
        public event EventHandler setvalue;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the grid here; on postbacks the grid asks for data
            // through RadGrid1_NeedDataSource.
            if (!IsPostBack)
            {
                if (this.initflag)
                {
                    this.Visible = true;
                    try
                    {
                        this.GridPopulationCustomPaging("BNK_CODE", "BNK_NAME", RadGrid1, CshBnk_BL);
                        RadGrid1.DataBind();
                        // BankCash "1" titles the list Cash; any other value, including the
                        // default "0", titles it Banks.
                        if (this.BankCash == "1")
                        {
                            coa.Text = "Cash";
                        }
                        else
                        {
                            coa.Text = "Banks";
                        }
                        if (RadGrid1.Items.Count > 0)
                        {
                            // Preselects the first row so a loaded, non-empty list always shows a
                            // selection.
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while loading, such as a backend or row-filter error, hides
                        // and disables the grid instead of failing the page; nothing is logged in
                        // this path.
                        RadGrid1.Enabled = false;
                        RadGrid1.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// The getter casts the Unit's numeric value to int whatever its unit type; the setter's
        /// int converts to a pixel Unit, so setting 150 renders a 150px box.
        /// </summary>
        public int Width { get { return (int)TextBox1.Width.Value; }
            set
            { 
                TextBox1.Width = value;
            }
        }

        /// <summary>
        /// Runs for each bound grid item; only data items are read, and any exception is passed to
        /// ErrorLogger so binding carries on.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                String ISHERPConnectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"] == null ? null : ConfigurationManager.ConnectionStrings["ISHERPEntities"].ConnectionString;
                String iSherpOraConnectionString = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"] == null ? null : ConfigurationManager.ConnectionStrings["iSherpOracleEntities"].ConnectionString;

                if (e.Item is GridDataItem)
                {
                    var item = (GridDataItem)e.Item;
                    var code = item["BNK_CODE"].Text;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex); 
            }
        }

        /// <summary>
        /// Telerik calls this whenever the grid needs data again, for example on paging or
        /// filtering postbacks, so the type filter is reapplied on each rebind.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
          

            if (this.initflag)
            {
                GridPopulationCustomPaging("BNK_CODE", "BNK_NAME", RadGrid1, CshBnk_BL);
                if (RadGrid1.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                }
            }
        }

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCashBank _bls)
        {
            IEnvelope envelope = new Envelope();
            RadGrid gridID = GridID;
            string strColumncode = FilterColumnCode;
            string strColumnDesc = FilterColumnDescri;
            // The text in each column's filter box goes to the backend unchanged, so typing B01 in
            // the code filter passes "B01" as the code argument; both columns are found by unique
            // name.
            string code = gridID.MasterTableView.Columns.FindByUniqueName(strColumncode).CurrentFilterValue;
            string desc = gridID.MasterTableView.Columns.FindByUniqueName(strColumnDesc).CurrentFilterValue;
            var CurrIdx = gridID.CurrentPageIndex;
            var PageSize = gridID.PageSize;
            // The filter values go to the backend, which returns every matching record; the grid
            // pages them after the type filter below.
            envelope = _bls.GridPopulationResult(0, int.MaxValue, code, desc);

            DataSet ds = (DataSet)envelope.GetMaster();
            // The count comes from the backend and covers the code and name filters only, since
            // the type filter is applied afterwards.
            var _ItemCountId = (int)envelope.GetDetail();
            //Grid Population
            gridID.VirtualItemCount = _ItemCountId;
            gridID.AllowPaging = true;
            // With custom paging off, the grid splits the whole bound view into pages itself.
            gridID.AllowCustomPaging = false;
            // The row filter keeps the records of the type, which the grid then pages and counts.
            // BankCash is joined into the filter text, so it must hold a plain value such as "0"
            // or "1".
            ds.Tables[0].DefaultView.RowFilter = "BNK_CSHBANKTYPE = '" + BankCash + "'";
            // Binding the view rather than the table means only rows that pass the row filter
            // reach the grid.
            gridID.DataSource = ds.Tables[0].DefaultView;
        }

        protected void RadGrid1_ItemCommand(Object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                var item = (GridDataItem)e.Item;

                // ASP.NET rebuilds the control on each request, so these fields, read through
                // CshBnk_title and CshBnk_accode, hold this row's values only during this
                // postback, such as inside a setvalue handler.
                cshbnk_code = item["BNK_CODE"].Text;
                cshbnk_title = item["BNK_NAME"].Text;
                cshbnk_accode = item["BNK_ACCODE"].Text;
                String ISHERPConnectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"] == null ? null : ConfigurationManager.ConnectionStrings["ISHERPEntities"].ConnectionString;
                String iSherpOraConnectionString = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"] == null ? null : ConfigurationManager.ConnectionStrings["iSherpOracleEntities"].ConnectionString;

                // When UXUtilities.COA_Screen_Status is set and the type is "1", the double-click
                // changes nothing: TextBox1 keeps its text and setvalue is not raised.
                if (UXUtilities.COA_Screen_Status && cshbnk_type == "1")
                {
                    ;
                }
                else
                {
                    this.TextBox1.Text = cshbnk_code;
                    // Skips the raise when no handler is attached.
                    if (setvalue != null)
                    {
                        setvalue(this, e);
                    }
                }
            }
            else
            {
                // Commands other than DoubleClick, such as paging, sorting or filtering, end here
                // and show the popup during this request.
                this.ModalPopupExtenderAllocate.Show();
            }
        }

        public string Start_code
        {
            get
            {
                return strt_code;
            }
            set
            {
                strt_code = value;
            }
        }

        public string Start_title
        {
            get
            {
                return strt_title;
            }
            set
            {
                strt_title = value;
            }
        }

        public string End_code
        {
            get
            {
                return end_code;
            }
            set
            {
                end_code = value;
            }
        }

        /// <summary>
        /// Supplies the BankCash value joined into the grid's row filter and used for the heading
        /// label; it must be set before Page_Load or NeedDataSource populate the grid, and a later
        /// change applies only at the next population.
        /// </summary>
        public string BankCashType
        {
            get
            {
                return this.BankCash;
            }
            set
            {
                BankCash = value;
            }
        }

        public string End_title
        {
            get
            {
                return end_title;
            }
            set
            {
                end_title = value;
            }
        }

        /// <summary>
        /// Reads and writes TextBox1 directly, as Text does, so it returns whatever is in the box,
        /// not the cshbnk_code field set on double-click.
        /// </summary>
        public string CshBnk_code
        {
            get
            {
                return this.TextBox1.Text;
            }
            set
            {
                this.TextBox1.Text = value;
            }
        }

        /// <summary>
        /// Enables or disables only the text box; the grid and the popup are not affected.
        /// </summary>
        public void modalEnabled(bool value)
        {
            this.TextBox1.Enabled = value;
        }

        /// <summary>
        /// Shows or hides only the text box, not the whole control.
        /// </summary>
        public void modalVisible(bool value)
        {
            this.TextBox1.Visible = value;
        }

        /// <summary>
        /// Shares cshbnk_type with CshBnk_type, so setting either property changes the value the
        /// double-click check compares with "1".
        /// </summary>
        public string Group
        {
            get
            {
                return cshbnk_type;
            }
            set
            {
                cshbnk_type = value;
            }
        }

        public string Text
        {
            get
            {
                return this.TextBox1.Text;
            }
            set
            {
                this.TextBox1.Text = value;
            }
        }

        public string CshBnk_title
        {
            get
            {
                return cshbnk_title;
            }
            set
            {
                cshbnk_title = value;
            }
        }

        public string CshBnk_accode
        {
            get
            {
                return cshbnk_accode;
            }
            set
            {
                cshbnk_accode = value;
            }
        }

        public string CshBnk_Maskfree
        {
            get
            {
                return cshbnk_maskfree;
            }
            set
            {
                cshbnk_maskfree = value;
            }
        }

        public string CshBnk_type
        {
            get
            {
                return cshbnk_type;
            }
            set
            {
                cshbnk_type = value;
            }
        }

        public string CshBnk_actv
        {
            get
            {
                return cshbnk_actv;
            }
            set
            {
                cshbnk_actv = value;
            }
        }


        public string Lvl
        {
            get
            {
                return lvl;
            }
            set
            {
                lvl = value;
            }
        }

        public string BankAcCode
        {
            get
            {
                return bankaccode;
            }
            set
            {
                bankaccode = value;
            }
        }

        public string SupType
        {
            get
            {
                return suptype;
            }
            set
            {
                suptype = value;
            }
        }
    }
}
