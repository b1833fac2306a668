/*
 * Imports a chart of accounts from an uploaded Excel workbook into the GL business layer. On the
 * first load the page caches the account-code level widths in session and shows the existing
 * accounts in the grid. An upload saves the file, reads Sheet1 through the ACE OLE DB provider,
 * copies its first thirteen columns into a table bound to the grid, then calls ImportExcel.
 * ImportExcel reads each grid row's text boxes back and inserts one account per row. The level
 * widths must already be in session before any upload, because the insert step takes them from
 * there to work out each account's level.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using AceOleDb;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class ImportChartofAccount : System.Web.UI.Page
    {
        /// <summary>
        /// Business object used to read the level widths and list the existing accounts, and, cast
        /// to IBLOperations, to insert each imported row.
        /// </summary>
        private IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Filled only on the first load; each postback builds a new page instance in which this is
        /// a fresh array of 31 zeros, so ImportExcel reads the widths from session instead.
        /// </summary>
        private int[] levelWidth = new int[31];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears the message and hides both status images on every request, so the outcome of
            // an earlier upload does not carry over.
            Utilities.SetMessage(lblMessage, "", MessageType.info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            if (!IsPostBack)
            {
                levelWidth = COA_BL.GetCOALevelsWidth();
                // Kept in session for later postbacks, where ImportExcel needs the widths to
                // compute CA_LVL.
                Session["LevelWidth"] = levelWidth;
                DataSet ds = (DataSet)COA_BL.GetAll("", "").GetMaster();
                // The grid is bound only when at least one account exists; otherwise it stays
                // empty until an upload.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    grd_imprt_COA.DataSource = ds;
                    grd_imprt_COA.DataBind();
                }
            }
        }

        protected void RadGridDateWise_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }

        protected void grd_imprt_COA_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only postbacks are affected, and these include the rebinding done right after an
            // upload.
            if (IsPostBack)
            {
                if (e.Item is GridDataItem)
                {
                    string selected_values = (string)Session["cc_code"];
                    // When the session holds a cc_code value, every data row's account code box
                    // shows that value in place of the bound one, and ImportExcel later reads
                    // whatever that box holds.
                    if (selected_values != null)
                    {
                        GridDataItem item = e.Item as GridDataItem;
                        TextBox txt_accCode = item.FindControl("TXT_ACCCODE") as TextBox;
                        txt_accCode.Text = selected_values;
                    }
                }
            }
        }

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                // The extension is taken from the bare file name and lowered, so ".XLSX" passes
                // the check the same as ".xlsx".
                string ext = Path.GetExtension(Path.GetFileName(FileUpload1.FileName)).ToLowerInvariant();
                if (ext != ".xls" && ext != ".xlsx" && ext != ".xlsm" && ext != ".xlsb")
                {
                    Utilities.SetMessage(lblMessage, "Only Excel files can be imported", MessageType.error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                // A new GUID per upload gives each saved file its own name under
                // Documents/ChartofAccounts, while the original extension is kept.
                string MsgInfo = Server.MapPath("Documents/ChartofAccounts/" + Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUpload1.FileName)));
                FileUpload1.PostedFile.SaveAs(MsgInfo);
                // No HDR setting is given, so the provider takes the first sheet row as column
                // headers and the data starts on the second row.
                string excelConnectionString = "Provider=Microsoft.Ace.OLEDB.12.0;Data Source=" + MsgInfo + ";Extended Properties=Excel 12.0;";
                OleDbConnection excelConnection = new OleDbConnection(excelConnectionString);
                // Only a sheet named Sheet1 is read; a workbook without one makes Fill throw, and
                // nothing in this method catches that.
                string Query = "SELECT * FROM [Sheet1$]";
                OleDbCommand excelCommand = new OleDbCommand(Query, excelConnection);
                DataSet ds = new DataSet();
                OleDbDataAdapter excelDataAdapter = new OleDbDataAdapter(excelCommand);
                // Fill opens and closes the connection itself, since the connection is never
                // opened here.
                excelDataAdapter.Fill(ds);

                DataTable dt = new DataTable();
                DataRow dr = null;

                // An empty sheet leaves the grid as it was and starts no import.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dt.Columns.Add("CA_ACC_CODE", typeof(string));
                    dt.Columns.Add("CA_TITLE", typeof(string));
                    dt.Columns.Add("CA_NATURE", typeof(string));
                    dt.Columns.Add("CA_TYPE", typeof(string));
                    dt.Columns.Add("CA_ACCOUNT_TYPE", typeof(string));
                    dt.Columns.Add("CA_BGT_ENTRY_LVL", typeof(string));
                    dt.Columns.Add("CA_ACTIVE_TAG", typeof(string));
                    dt.Columns.Add("CA_IS_FC_TRANS", typeof(string));
                    dt.Columns.Add("CA_CO_CODE", typeof(string));
                    dt.Columns.Add("CA_CREDIT_PER", typeof(string));
                    dt.Columns.Add("CA_OPENITEM", typeof(string));
                    dt.Columns.Add("CA_ISNEGATIVE", typeof(string));
                    dt.Columns.Add("CA_FC_GL_TAG", typeof(string));

                    // Cells are read by position, so the sheet must list its columns in the same
                    // order as the table above and have at least thirteen of them, or the column
                    // indexer throws.
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        dr = dt.NewRow();
                        // A blank or whitespace cell becomes "0", so the later int.Parse calls on
                        // the budget level, FC GL tag and credit period turn an empty cell into 0.
                        if (dt.Columns.Contains("CA_ACC_CODE")) dr["CA_ACC_CODE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][0].ToString()) ? ds.Tables[0].Rows[i][0].ToString() : "0";
                        if (dt.Columns.Contains("CA_TITLE")) dr["CA_TITLE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][1].ToString()) ? ds.Tables[0].Rows[i][1].ToString() : "0";  
                        if (dt.Columns.Contains("CA_NATURE")) dr["CA_NATURE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][2].ToString()) ? ds.Tables[0].Rows[i][2].ToString() : "0";
                        if (dt.Columns.Contains("CA_TYPE")) dr["CA_TYPE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][3].ToString()) ? ds.Tables[0].Rows[i][3].ToString() : "0";
                        if (dt.Columns.Contains("CA_ACCOUNT_TYPE")) dr["CA_ACCOUNT_TYPE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][4].ToString()) ? ds.Tables[0].Rows[i][4].ToString() : "0";
                        if (dt.Columns.Contains("CA_BGT_ENTRY_LVL")) dr["CA_BGT_ENTRY_LVL"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][5].ToString()) ? ds.Tables[0].Rows[i][5].ToString() : "0";
                        if (dt.Columns.Contains("CA_ACTIVE_TAG")) dr["CA_ACTIVE_TAG"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][6].ToString()) ? ds.Tables[0].Rows[i][6].ToString() : "0";                        
                        if (dt.Columns.Contains("CA_IS_FC_TRANS")) dr["CA_IS_FC_TRANS"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][7].ToString()) ? ds.Tables[0].Rows[i][7].ToString() : "0";
                        if (dt.Columns.Contains("CA_CO_CODE")) dr["CA_CO_CODE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][8].ToString()) ? ds.Tables[0].Rows[i][8].ToString() : "0";
                        if (dt.Columns.Contains("CA_CREDIT_PER")) dr["CA_CREDIT_PER"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][9].ToString()) ? ds.Tables[0].Rows[i][9].ToString() : "0";
                        if (dt.Columns.Contains("CA_OPENITEM")) dr["CA_OPENITEM"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][10].ToString()) ? ds.Tables[0].Rows[i][10].ToString() : "0";                        
                        if (dt.Columns.Contains("CA_ISNEGATIVE")) dr["CA_ISNEGATIVE"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][11].ToString()) ? ds.Tables[0].Rows[i][11].ToString() : "0";
                        if (dt.Columns.Contains("CA_FC_GL_TAG")) dr["CA_FC_GL_TAG"] = !string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i][12].ToString()) ? ds.Tables[0].Rows[i][12].ToString() : "0";
                        dt.Rows.Add(dr);
                    }

                    // The import reads from the bound grid rather than from this table, so the
                    // values pass through the grid's templates and ItemDataBound first.
                    grd_imprt_COA.DataSource = dt;
                    grd_imprt_COA.DataBind();

                    ImportExcel();
                }
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No File Chosen", MessageType.error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void btnHidden_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Reads each grid row's text boxes, builds a GL_CHARTOFACC record and inserts it one row
        /// at a time. An insert returning 1 counts as a success, and any other result adds to the
        /// failure count.
        /// </summary>
        protected void ImportExcel()
        {
            IEnvelope addCbr = new Envelope();
            if (grd_imprt_COA.MasterTableView.Items.Count > 0)
            {
                try
                {
                    int failed = 0;
                    foreach (GridDataItem Gitem in grd_imprt_COA.MasterTableView.Items)
                    {
                        // Read from session because the field with this name holds only zeros on a
                        // postback.
                        int[] levelWidth = (int[])Session["LevelWidth"];
                        string CA_ACC_CODE = (Gitem.FindControl("TXT_ACCCODE") as TextBox).Text;
                        string CA_TITLE = (Gitem.FindControl("TXT_TITLE") as TextBox).Text;
                        string CA_NATURE = (Gitem.FindControl("TXT_NATURE") as TextBox).Text;
                        string CA_TYPE = (Gitem.FindControl("TXT_TYPE") as TextBox).Text;
                        string CA_ACCOUNT_TYPE = (Gitem.FindControl("TXT_CA_ACCOUNT_TYPE") as TextBox).Text;
                        string CA_BGT_ENTRY_LVL = (Gitem.FindControl("TXT_CA_BGT_ENTRY_LVL") as TextBox).Text;
                        string CA_ACTIVE_TAG = (Gitem.FindControl("TXT_CA_ACTIVE_TAG") as TextBox).Text;
                        string CA_IS_FC_TRANS = (Gitem.FindControl("TXT_CA_IS_FC_TRANS") as TextBox).Text;
                        string CA_CO_CODE = (Gitem.FindControl("TXT_CA_CO_CODE") as TextBox).Text;
                        string CA_CREDIT_PER = (Gitem.FindControl("TXT_CA_CREDIT_PER") as TextBox).Text;
                        string CA_OPENITEM = (Gitem.FindControl("TXT_CA_OPENITEM") as TextBox).Text;
                        string CA_ISNEGATIVE = (Gitem.FindControl("TXT_ISNEGATIVE") as TextBox).Text;
                        string CA_FC_GL_TAG = (Gitem.FindControl("TXT_CA_FC_GL_TAG") as TextBox).Text;
                        iSherp_Core.Schema_Classes.GL_CHARTOFACC m_GL_CHARTOFACC = new iSherp_Core.Schema_Classes.GL_CHARTOFACC();
                        // The site code comes from the current company rather than from the sheet.
                        m_GL_CHARTOFACC.CA_SITE_CODE = UXUtilities.CompanyCode.ToString();
                        m_GL_CHARTOFACC.CA_CO_CODE = CA_CO_CODE;
                        m_GL_CHARTOFACC.CA_ACC_CODE = CA_ACC_CODE;
                        // The level is worked out from the account code and the level widths, not
                        // taken from the sheet.
                        m_GL_CHARTOFACC.CA_LVL = UXUtilities.GetlevelAccordingtoWidth(CA_ACC_CODE, levelWidth);
                        m_GL_CHARTOFACC.CA_TITLE = CA_TITLE;
                        m_GL_CHARTOFACC.CA_NATURE = CA_NATURE;
                        m_GL_CHARTOFACC.CA_TYPE = CA_TYPE;
                        m_GL_CHARTOFACC.CA_ACCOUNT_TYPE = CA_ACCOUNT_TYPE;
                        // Non-numeric text here or in the other two int.Parse calls throws; the
                        // catch below turns that into an error message, no further rows are
                        // processed, and rows already inserted stay inserted.
                        m_GL_CHARTOFACC.CA_BGT_ENTRY_LVL = int.Parse(CA_BGT_ENTRY_LVL);
                        m_GL_CHARTOFACC.CA_ACTIVE_TAG = CA_ACTIVE_TAG;
                        m_GL_CHARTOFACC.CA_IS_FC_TRANS = CA_IS_FC_TRANS;
                        m_GL_CHARTOFACC.CA_FC_GL_TAG = int.Parse(CA_FC_GL_TAG);
                        m_GL_CHARTOFACC.CA_ISNEGATIVE = CA_ISNEGATIVE;
                        m_GL_CHARTOFACC.CA_OPENITEM = CA_OPENITEM;
                        m_GL_CHARTOFACC.CA_CREDIT_PER = int.Parse(CA_CREDIT_PER);
                        m_GL_CHARTOFACC.CA_LINKEDSPI = "0";
                        addCbr.SetMaster(m_GL_CHARTOFACC);
                        int result = ((IBLOperations)COA_BL).Insert(addCbr);
                        if (result == 1)
                        {
                            // Each success rewrites the same message, so it shows once however
                            // many rows succeed.
                            Utilities.SetMessage(lblMessage, "Accounts~Imported Successfully", iSherp_Core.MessageType.success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                        }
                        else
                        {
                            failed++;
                        }
                    }
                    // A failure count replaces the success message. For example, with 10 rows
                    // where 2 inserts return something other than 1, the label reads "2 account(s)
                    // could not be imported" and the success image is hidden.
                    if (failed > 0)
                    {
                        Utilities.SetMessage(lblMessage, failed + " account(s) could not be imported", MessageType.error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // Shows the exception's own text as the error message.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
    }
}
