/*
 * Produces a report of how primary chart-of-accounts codes relate to secondary codes, plus two
 * variants that list accounts on either side with no relation. Two radio lists choose between all
 * codes and a From/To range, and the picker controls raise setvalue events that copy the chosen
 * title into the text boxes beside them. On preview, Validations checks the ranges, then one of
 * three data builders turns them into a filter string with @0, @1 placeholders, fetches rows
 * through the business layer and adds formatted code columns. The dataset is bound to a Crystal
 * Reports document that is kept in Session under a new GUID, and that key is passed to the client
 * script showAlert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using UXUtilities = alroRex.UXUtilities;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core.Common;
using iSherp_Core.GL;
using iSherp_Core;
using GLSetup;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace alroRex.GL
{
    public partial class SecondaryCOARelation : Page
    {
        /// <summary>
        /// SecAcc runs the relation and no-relation queries used by the three builders, while _bl
        /// supplies level widths and the per-code account lookups used to format primary codes.
        /// </summary>
        IBLSecChartOfAccount SecAcc = new SecChartOfAccount_BL();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Reassigned on every GetSetvalue call, so it only holds the result built during the
        /// current request.
        /// </summary>
        DataSet GetData = new DataSet();
        /// <summary>
        /// Read when the page object is constructed; only NoRltnSecCOA passes it on, to
        /// NoRelSecCOA.
        /// </summary>
        string CompanyCode = UXUtilities.CompanyCode;
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contenttitle");
            div.InnerText = "Secondary COA Relation Report";

            HtmlGenericControl pnlctrl = (HtmlGenericControl)Master.FindControl("contentcolumn");
            pnlctrl.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 33);
            UXUtilities.ShowGroups(Master, 0);
            // The first-load reset matches the "0" (all codes) state of both radio lists, so the
            // pickers start disabled and empty. On postbacks the controls keep their own state, so
            // the choices made through the radio and checkbox handlers survive.
            if (!IsPostBack)
            {
                FromCOACode.modalEnabled(false);
                ToCOde.modalEnabled(false);
                ToCOATitle.Enabled = false;
                FromAccTitle.Enabled = false;
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                SecFrom.modalEnabled(false);
                SecTo.modalEnabled(false);
                SecFromCL.Enabled = false;
                titleToSecCL.Enabled = false;
                SecFromCL.Text = "";
                titleToSecCL.Text = "";
                SecFrom.Text = "";
                SecTo.Text = "";
                NoRelationSecCOA.Checked = false;
                NoRelationCOA.Checked = false;
            }
        }

        /// <summary>
        /// The picker events are wired here, on every request including postbacks, so the handlers
        /// are attached before the controls raise setvalue.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
            addEventHandlersSec();
        }
        private void addEventHandlersSec()
        {
            SecFrom.setvalue += new System.EventHandler(this.From_Sec_TextChangedFrom);
            SecTo.setvalue += new System.EventHandler(this.To_Sec_TextChangedFrom);
        }
        /// <summary>
        /// Copies the picked secondary title into its text box. The sender is cast with as, so a
        /// sender of another type gives null and Title then throws.
        /// </summary>
        protected void From_Sec_TextChangedFrom(object sender, System.EventArgs e)
        {
            alroRex.UserControls.CheckLists.ISecCOACheckList txt = sender as alroRex.UserControls.CheckLists.ISecCOACheckList;
            SecFromCL.Text = txt.Title;
            TextBox div = (TextBox)this.FindControl("SecFromCL");
        }
        protected void To_Sec_TextChangedFrom(object sender, System.EventArgs e)
        {
            alroRex.UserControls.CheckLists.ISecCOACheckList txt = sender as alroRex.UserControls.CheckLists.ISecCOACheckList;
            titleToSecCL.Text = txt.Title;
            TextBox div = (TextBox)this.FindControl("titleToSecCL");
        }
        private void addEventHandlersCOA()
        {
            FromCOACode.setvalue += new System.EventHandler(this.From_COA_TextChangedFrom);
            ToCOde.setvalue += new System.EventHandler(this.To_COA_TextChangedFrom);
        }

        /// <summary>
        /// Same pattern for the primary-account pickers, which expose the title as Coa_title
        /// instead of Title.
        /// </summary>
        protected void From_COA_TextChangedFrom(object sender, System.EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList txt = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            FromAccTitle.Text = txt.Coa_title; ;
            TextBox div = (TextBox)this.FindControl("FromAccTitle");
        }
        protected void To_COA_TextChangedFrom(object sender, System.EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList txt = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            ToCOATitle.Text = txt.Coa_title; ;
            TextBox div = (TextBox)this.FindControl("ToCOATitle");
        }
 
        /// <summary>
        /// "0" means all codes, so the pickers are disabled. "1" enables range picking. Titles are
        /// cleared in both branches, but the picker codes themselves are kept; while the list is at
        /// index 0 the builders and Validations ignore those codes.
        /// </summary>
        protected void RBAccCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAccCode.SelectedValue == "0")
            {
                FromCOACode.modalEnabled(false);
                ToCOde.modalEnabled(false);
                ToCOATitle.Enabled = false;
                FromAccTitle.Enabled = false;
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
            }
            else if (RBAccCode.SelectedValue == "1")
            {
                FromCOACode.modalEnabled(true);
                ToCOde.modalEnabled(true);
                ToCOATitle.Enabled = true;
                FromAccTitle.Enabled = true;
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
            }
        }
        /// <summary>
        /// Unlike the primary list, both branches here also clear the SecFrom and SecTo codes, so a
        /// newly enabled range always starts empty.
        /// </summary>
        protected void RBSec_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBSec.SelectedValue == "0")
            {
                SecFrom.modalEnabled(false);
                SecTo.modalEnabled(false);
                SecFromCL.Enabled = false;
                titleToSecCL.Enabled = false;
                SecFromCL.Text = "";
                titleToSecCL.Text = "";
                SecFrom.Text = "";
                SecTo.Text = "";
            }
            else if (RBSec.SelectedValue == "1")
            {
                SecFrom.modalEnabled(true);
                SecTo.modalEnabled(true);
                SecFromCL.Enabled = true;
                titleToSecCL.Enabled = true;
                SecFromCL.Text = "";
                titleToSecCL.Text = "";
                SecFrom.Text = "";
                SecTo.Text = "";
            }
        }

        /// <summary>
        /// Both range checks run, and each writes to lblMessage and shows imgerror. The method
        /// returns false if either range is incomplete, and PreviewBtn_Click then builds no report.
        /// </summary>
        public bool Validations()
        {
            lblMessage.Text = "";
            imgerror.Visible = false;

            bool IsValid = true;

            // This compares SelectedIndex, while the radio handlers compare SelectedValue. The two
            // agree only while the item at index 1 carries the value "1". With no item selected
            // the index is -1 and the check is skipped.
            if (RBAccCode.SelectedIndex.ToString() == "1")
            {
                if (FromCOACode.Text == "" || ToCOde.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Please select Account Code Range!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    IsValid = false;


                }

            }
            if (RBSec.SelectedIndex.ToString() == "1")
            {
                if (SecFrom.Text == "" || SecTo.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Please select Secondary Account Code Range!", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    IsValid = false;


                }

            }

            return IsValid;
        }

        public DataSet GetSetvalue()
        {
            List<object> myList = new List<object>();
            int j = 0;
            string cSearch = String.Empty;
            string CreditCoaFrom = FromCOACode.Text;
            string CreditCoaTo = ToCOde.Text;
            string SecCoaFrom = SecFrom.Text;
            string SecCoaTo = SecTo.Text;

            // The picker text carries dashes, and the ranges are compared in their dash-free form.
            // GenerateMask later builds the display form of each code from its level and widths.
            string FromCOACodeRep = System.Text.RegularExpressions.Regex.Replace(CreditCoaFrom, "-", String.Empty);
            string ToCOdeRep = System.Text.RegularExpressions.Regex.Replace(CreditCoaTo, "-", String.Empty);

            string SecCOACodeRep = System.Text.RegularExpressions.Regex.Replace(SecCoaFrom, "-", String.Empty);
            string SecToCOdeRep = System.Text.RegularExpressions.Regex.Replace(SecCoaTo, "-", String.Empty);

            // Each j++ returns the current number and then advances it, so the first clause uses
            // @0 and @1 and the next uses @2 and @3. Each @n must match the position of its value
            // in myList, so the two Add calls must stay in the same order as the placeholders.
            if (RBAccCode.SelectedIndex.ToString() == "1")
            {
                // The " and " prefix is used only when an earlier clause is already in cSearch.
                // Here the account clause is the first one built, so the else branch produces it.
                if (!String.IsNullOrEmpty(cSearch))
                {
                    cSearch += " and (CR_ACC_CODE  >=@" + j++.ToString() + " and CR_ACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(FromCOACodeRep);
                    myList.Add(ToCOdeRep);
                }
                else
                {
                    cSearch += " (CR_ACC_CODE  >=@" + j++.ToString() + " and CR_ACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(FromCOACodeRep);
                    myList.Add(ToCOdeRep);
                }
            }

            if (RBSec.SelectedIndex.ToString() == "1")
            {
                if (!String.IsNullOrEmpty(cSearch))
                {
                    cSearch += " and (SD_SECACC_CODE  >=@" + j++.ToString() + " and SD_SECACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(SecCOACodeRep);
                    myList.Add(SecToCOdeRep);
                }
                else
                {
                    cSearch += " (SD_SECACC_CODE  >=@" + j++.ToString() + " and SD_SECACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(SecCOACodeRep);
                    myList.Add(SecToCOdeRep);
                }
            }

            // The two added string columns receive the formatted secondary and primary codes for
            // each row before the dataset reaches the report.
            GetData = (DataSet)SecAcc.GetSecDetail(cSearch, myList.ToArray()).GetMaster();
            GetData.Tables[0].Columns.Add(new DataColumn("MAS_SECACC_CODE", typeof(string)));
            GetData.Tables[0].Columns.Add(new DataColumn("MAS_CRACC_CODE", typeof(string)));
            // The widths are stored in Session under LevelWidth_SCOA and read back for every row
            // when the secondary codes are formatted below.
            int[] SecLevelwidth = new int[31];
            SecLevelwidth = _bl.GetCOALevelsWidth();
            Session["LevelWidth_SCOA"] = SecLevelwidth;

            foreach (DataRow dr in GetData.Tables[0].Rows)
            {
                string cSecAccCode = dr["SD_LVL"].ToString();
                string cSecAccCode1 = dr["SD_SECACC_CODE"].ToString();
                // SD_LVL is rounded before the int conversion, so a stored level such as 2.0 still
                // gives 2. NoRltnCOA rounds the level in the same way.
                decimal ilevelSec = System.Math.Round(Convert.ToDecimal(dr["SD_LVL"].ToString()));
                string secLvl = dr["SD_TYPE"].ToString();
                string SecAccCode = Utilities.GenerateMask(cSecAccCode1, Convert.ToInt32(ilevelSec), Session["LevelWidth_SCOA"] as int[]);
                dr["MAS_SECACC_CODE"] = SecAccCode;

                string caAccCode = dr["CR_ACC_CODE"].ToString();
                // This makes one chart-of-accounts lookup per result row to get that account's
                // CA_LVL. If the code is not found, Rows[0] on the empty table throws.
                DataSet _rDs = (DataSet)_bl.GetDataByCode(caAccCode).GetMaster();
                string rStrlvl = _rDs.Tables[0].Rows[0]["CA_LVL"].ToString();
                // The level is taken from the GL_CHARTOFACC table's default view and rounded the
                // same way as SD_LVL before the int conversion.
                decimal ilevel = System.Math.Round(Convert.ToDecimal(_rDs.Tables["GL_CHARTOFACC"].DefaultView[0]["CA_LVL"].ToString()));
                // Primary codes are formatted with the widths stored under the Session key
                // LevelWidth, which this page only reads and never sets.
                string AccCode = Utilities.GenerateMask(caAccCode, Convert.ToInt32(ilevel), Session["LevelWidth"] as int[]);
                dr["MAS_CRACC_CODE"] = AccCode;
                // SetModified throws unless the row is Unchanged, and assigning the two columns
                // has already made it Modified. Accepting the table's changes first is what lets
                // SetModified succeed.
                GetData.Tables[0].AcceptChanges();
                dr.SetModified();

            }
            // This shows the message only when the dataset holds no tables. An empty first table
            // still goes on to the report.
            if (GetData != null && GetData.Tables.Count == 0)
            {
                Utilities.SetMessage(lblMessage, "No Record found!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return GetData;

        }

        /// <summary>
        /// Lists primary accounts with no secondary relation, filtered only by the optional primary
        /// range on CA_ACC_CODE and by company code. Each row gets MAS_ACC_CODE, formatted from its
        /// own CA_LVL.
        /// </summary>
        public DataSet NoRltnSecCOA()
        {
            List<object> myList = new List<object>();
            int j = 0;
            string cSearch = String.Empty;
            string CreditCoaFrom = FromCOACode.Text;
            string CreditCoaTo = ToCOde.Text;

            string FromCOACodeRep = System.Text.RegularExpressions.Regex.Replace(CreditCoaFrom, "-", String.Empty);
            string ToCOdeRep = System.Text.RegularExpressions.Regex.Replace(CreditCoaTo, "-", String.Empty);

            if (RBAccCode.SelectedIndex.ToString() == "1")
            {
                if (!String.IsNullOrEmpty(cSearch))
                {
                    cSearch += " and (CA_ACC_CODE  >=@" + j++.ToString() + " and CA_ACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(FromCOACodeRep);
                    myList.Add(ToCOdeRep);
                }
                else
                {
                    cSearch += " (CA_ACC_CODE  >=@" + j++.ToString() + " and CA_ACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(FromCOACodeRep);
                    myList.Add(ToCOdeRep);
                }
            }
            DataSet objDataset;

            objDataset = (DataSet)SecAcc.NoRelSecCOA(cSearch, myList.ToArray(), CompanyCode).GetMaster();
            objDataset.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
            foreach (DataRow rows in objDataset.Tables[0].Rows)
            {
                string caAccCode = rows["CA_ACC_CODE"].ToString();
                DataSet _rDs = (DataSet)_bl.GetDataByCode(caAccCode).GetMaster();
                string rStrlvl = _rDs.Tables[0].Rows[0]["CA_LVL"].ToString();
                // The level string is parsed as a decimal, rounded and converted to int, the same
                // as in GetSetvalue, before it goes to GenerateMask.
                string AccCode = Utilities.GenerateMask(caAccCode, Convert.ToInt32(System.Math.Round(Convert.ToDecimal(rStrlvl))), Session["LevelWidth"] as int[]);
                rows["MAS_ACC_CODE"] = AccCode;

            }
            if (objDataset != null && objDataset.Tables.Count == 0)
            {
                Utilities.SetMessage(lblMessage, "No Record found!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


            return objDataset;

        }
        /// <summary>
        /// Lists secondary codes with no primary relation, filtered only by the optional secondary
        /// range. The level widths are fetched and stored in Session before the loop, because every
        /// row is formatted with them.
        /// </summary>
        public DataSet NoRltnCOA()
        {
            List<object> myList = new List<object>();
            int j = 0;
            string cSearch = String.Empty;
            string SecCoaFrom = SecFrom.Text;
            string SecCoaTo = SecTo.Text;

            string SecCOACodeRep = System.Text.RegularExpressions.Regex.Replace(SecCoaFrom, "-", String.Empty);
            string SecToCOdeRep = System.Text.RegularExpressions.Regex.Replace(SecCoaTo, "-", String.Empty);


            if (RBSec.SelectedIndex.ToString() == "1")
            {
                if (!String.IsNullOrEmpty(cSearch))
                {
                    cSearch += " and (SD_SECACC_CODE  >=@" + j++.ToString() + " and SD_SECACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(SecCOACodeRep);
                    myList.Add(SecToCOdeRep);
                }
                else
                {
                    cSearch += " (SD_SECACC_CODE  >=@" + j++.ToString() + " and SD_SECACC_CODE <=@" + j++.ToString() + ")";
                    myList.Add(SecCOACodeRep);
                    myList.Add(SecToCOdeRep);
                }
            }
            DataSet objDataset;

            objDataset = (DataSet)SecAcc.NoRelCOA(cSearch, myList.ToArray()).GetMaster();
            objDataset.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
            int[] SecLevelwidth = new int[31];
            SecLevelwidth = _bl.GetCOALevelsWidth();
            Session["LevelWidth_SCOA"] = SecLevelwidth;

            foreach (DataRow rows in objDataset.Tables[0].Rows)
            {
                string Sec1 = rows["SD_LVL"].ToString();
                string Sec2 = rows["SD_SECACC_CODE"].ToString();
                string Sec3 = rows["SD_TYPE"].ToString();
                // The level comes from SD_LVL on the same row, so unlike the other builders no
                // extra lookup is needed per row.
                string SecAccCode = Utilities.GenerateMask(Sec2, Convert.ToInt32(System.Math.Round(Convert.ToDecimal(Sec1))), Session["LevelWidth_SCOA"] as int[]);
                rows["MAS_ACC_CODE"] = SecAccCode;

            }
            if (objDataset != null && objDataset.Tables.Count == 0)
            {
                Utilities.SetMessage(lblMessage, "No Record found!", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


            return objDataset;

        }

        /// <summary>
        /// NoRelationSecCOA is tested first, so it wins if both boxes are ever checked; the
        /// checkbox handlers untick the other box to avoid that. Only the relation report gets the
        /// CompanyName parameter, while RptFooter and User are set whichever report was loaded.
        /// </summary>
        protected void PreviewBtn_Click(object sender, EventArgs e)
        {
            System.Data.DataSet Ds = new System.Data.DataSet();
            ReportDocument Report = new ReportDocument();
            bool Isvalid = Validations();
            if (Isvalid)
            {
                if (NoRelationSecCOA.Checked)
                {
                    Ds = NoRltnSecCOA();
                    // The first table is renamed in each branch so its name matches the table the
                    // loaded .rpt file binds to.
                    if (Ds != null && Ds.Tables.Count > 0)
                        Ds.Tables[0].TableName = "NoSecData";

                    string ReportName = Server.MapPath("~/Reports/MainReports/RptNoRltnSecCOA.rpt");
                    Report.Load(ReportName);
                    Report.SetDataSource(Ds);
                }

                else if(NoRelationCOA.Checked)
                {
                    Ds = NoRltnCOA();
                    if (Ds != null && Ds.Tables.Count > 0)
                        Ds.Tables[0].TableName = "NoCOAData";

                    string ReportName1 = Server.MapPath("~/Reports/MainReports/NoRltnCOARpt.rpt");
                    Report.Load(ReportName1);
                    Report.SetDataSource(Ds);

                }
                else
                {
                    Ds = GetSetvalue();
                    if (Ds != null && Ds.Tables.Count > 0)
                        Ds.Tables[0].TableName = "SecRelData";
                    string ReportName = Server.MapPath("~/Reports/MainReports/SecCOAReltionRpt.rpt");
                    Report.Load(ReportName);
                    Report.SetDataSource(Ds);
                    string Companyname = UXUtilities.Company_Name;
                    Report.SetParameterValue("CompanyName", Companyname);
                }


                string footer = UXUtilities.RptYearEndFooter;
                footer += " Rel Build 0";
                string user = UXUtilities.User;
                Report.SetParameterValue("RptFooter", footer);
                Report.SetParameterValue("User", user);
                // A new GUID for each preview keeps earlier reports in the same session from being
                // overwritten. The client script receives only the key, not the report.
                string strkey = Guid.NewGuid().ToString();
                Session[strkey] = Report;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + strkey + "');", true);
            }
        }

        /// <summary>
        /// When checked, the secondary range is cleared and RBSec is locked at index 0, so
        /// Validations and the builders ignore that range. The primary range stays usable because
        /// NoRltnSecCOA filters on it. When unchecked, RBSec is reset to index 0, which leaves the
        /// secondary pickers disabled until "1" is chosen again.
        /// </summary>
        protected void NoRelationSecCOA_CheckedChanged(object sender, EventArgs e)
        {
            if (NoRelationSecCOA.Checked)
            {
                SecFrom.modalEnabled(false);
                SecTo.modalEnabled(false);
                SecFromCL.Enabled = false;
                titleToSecCL.Enabled = false;
                SecFromCL.Text = "";
                titleToSecCL.Text = "";
                SecFrom.Text = "";
                SecTo.Text = "";

                NoRelationCOA.Checked = false;
                RBSec.Enabled = false;
                RBSec.SelectedIndex = 0;
                RBAccCode.Enabled = true;
            }
            else
            {
                RBSec.Enabled = true;
                RBSec.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This mirrors the secondary checkbox. When checked, RBAccCode is locked at index 0, which
        /// makes the builders ignore the primary codes left in the pickers. RBSec stays enabled
        /// because NoRltnCOA filters on the secondary range.
        /// </summary>
        protected void NoRelationCOA_CheckedChanged(object sender, EventArgs e)
        {
            if (NoRelationCOA.Checked)
            {
                FromCOACode.modalEnabled(false);
                ToCOde.modalEnabled(false);
                ToCOATitle.Enabled = false;
                FromAccTitle.Enabled = false;
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                ToCOATitle.Text = "";
                FromAccTitle.Text = "";
                NoRelationSecCOA.Checked = false;
                RBSec.Enabled = true;
                RBSec.SelectedIndex = 0;
                RBAccCode.SelectedIndex = 0;
                RBAccCode.Enabled = false;
            }
            else
            {
                RBAccCode.Enabled = true;
                RBAccCode.SelectedIndex = 0;
            }
        }
    }


}
