/*
 * Builds the chart-of-accounts report from the page's filter choices: account code range, nature,
 * creation date, level, status, type and cost-centre range. These are turned into a parameterised
 * WHERE clause, and the matching rows are loaded into a Crystal report. Lookup controls for
 * account and cost-centre codes are wired in OnInit, and radio lists enable or clear them as their
 * ranges are switched on or off. btnPdf_Click checks the account range, calls GetSetvalue for the
 * data, and fills report parameters with the selected indexes and a readable summary. It then
 * keeps the report in Session under a fresh GUID and passes that key to a client script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using alroRex;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Data;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;
using AjaxControlToolkit;
using CrystalDecisions.CrystalReports.Engine;


namespace alroRex.GL.MainReports
{
    public partial class ChartOfAccount : System.Web.UI.Page
    {
        private IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();

       private int[] levelWidth = new int[31];

       /// <summary>
       /// Handlers are attached on every request during Init so the lookups' setvalue events,
       /// raised later in a postback, reach this page; event subscriptions are not kept between
       /// requests.
       /// </summary>
       protected override void OnInit(EventArgs e)
       {
           addEventHandlers();

           addEventHandlersCC();

       }

       /// <summary>
       /// Subscribes the two cost-centre lookups so a picked centre's title is copied into the
       /// matching title box.
       /// </summary>
       private void addEventHandlersCC()
       {
           CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
           CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
       }

       protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
       {
           
               // The sender must be a CostOfCenterCheckList; any other sender makes child null and
               // the next line throws.
               CostOfCenterCheckList child = sender as CostOfCenterCheckList;

               this.txt_From_CC_Title.Text = child.Coa_title;
               

               
               RadTextBox txt1 = (RadTextBox)this.FindControl("txt_From_CC_Title");

           
       }

       protected void VD_CC_TextChangedTo(object sender, EventArgs e)
       {
           
               CostOfCenterCheckList child = sender as CostOfCenterCheckList;

               // Same as the From handler, for the To end of the cost-centre range.
               this.txt_To_CC_Title.Text = child.Coa_title;
               

               
               RadTextBox txt1 = (RadTextBox)this.FindControl("txt_To_CC_Title");

           
       }

       /// <summary>
       /// Subscribes the From and To account-code lookups to their setvalue handlers.
       /// </summary>
       private void addEventHandlers()
       {

           ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
           ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);
       }

       protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
       {
           ChartOfAccountCheckList child = sender as ChartOfAccountCheckList;

           

       }

       protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
       {
           ChartOfAccountCheckList child = sender as ChartOfAccountCheckList;

             
       }

        //Executes when the form is initially loaded.
        protected void Page_Load(object sender, EventArgs e)
        {
            // First-load defaults: the date box, both cost-centre title boxes and all four lookup
            // dialogs start disabled, and the master page is told to populate its account list.
            if (!IsPostBack)
            {
                txtCal.Enabled = false;
                this.txt_From_CC_Title.Enabled = false;
                this.txt_To_CC_Title.Enabled = false;

                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);

                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);

                ((AlroRex)Master).populateCOAList = true;
            }

            //  Title-work and PlaceHolder Controls visiblity 
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");

            // Runs on every request, postbacks included, so the master page's title, content
            // column, menus and group are set again each time.
            contenttitle.InnerText = "ChartOfAccount";


            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

		UXUtilities.ShowMenus(Master, (int)Menu.Options, (int)Menu.Edit, (int)Menu.Options);
            UXUtilities.ShowGroups(Master, (int)Menu.GL);

            // Clears any earlier message and hides both status images; click handlers run after
            // Page_Load and set them again when needed.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            IBLChartOfAccount busLayer = new GLSetup.ChartOfAccount();
              
            try
            {
                ReportDocument report = new ReportDocument();

                string s_FromCode = this.ChartOfAccountCheckListFrom.Text;
                
                string s_ToCode  = this.ChartOfAccountCheckListTo.Text;

                // string.Compare is positive when the From code sorts after the To code, e.g. From
                // "02" and To "01" gives 1 and the range is rejected; equal or empty codes give 0
                // and pass.
                int result = string.Compare(s_FromCode,s_ToCode);

                if (result >= 1)
                {
                    Utilities.SetMessage(lblMessage, "You have inserted wrong range of chart of account" , MessageType.Error);
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    // GetSetvalue handles its own errors and then returns a DataSet with no
                    // tables, so Tables[0] here throws and the outer catch reports that error
                    // instead.
                    DataSet dt = GetSetvalue();
                    if (dt.Tables[0].Rows.Count > 0)
                    {

                        // The .rpt file is loaded from the site's Reports folder and bound to the
                        // filtered rows.
                        string rpath = Server.MapPath("~/Reports/SetupReports/RptChartOfAccount.rpt");
                        report.Load(rpath);
                        report.SetDataSource(dt);
                        //  get parameters
                        string report_param;
                        // The radio lists' selected indexes go to the report as strings; the same
                        // indexes drive the filters in GetSetvalue.
                        string rptNatureOfAccount = Rb1NatureOfAccount.SelectedIndex.ToString();
                        string rptSortBy = RBSortBy.SelectedIndex.ToString();
                        string rptStatus = RBStatus.SelectedIndex.ToString();
                        string rptType = RbType.SelectedIndex.ToString();
                        string rptAccountCode = RBAccountCode.SelectedIndex.ToString();
                        string rLevle = Txt_Numeric.Text;

                        string natureOfAc = ""; 
                        string status = "";
                        string type = "";
                      

                        string Company = UXUtilities.Company_Name;


                        // Maps selections to labels for the summary line: nature by index (3 gives
                        // Income), status by value ("00" All, "1" Active, "0" InActive) and type
                        // by index (1 Group, 2 Detail); an unmatched selection leaves its label
                        // empty.
                        if (rptNatureOfAccount == "0")
                            natureOfAc = "All";
                        else if (rptNatureOfAccount == "1")
                            natureOfAc = "Asset";
                        else if (rptNatureOfAccount == "2")
                            natureOfAc = "Liability";
                        else if (rptNatureOfAccount == "3")
                            natureOfAc = "Income";
                        else if (rptNatureOfAccount == "4")
                            natureOfAc = "Expense";
                        else if (rptNatureOfAccount == "5")
                            natureOfAc = "Equity";
                       


                        // status 

                        if (RBStatus.SelectedValue == "00")
                           status = "All";
                        else if (RBStatus.SelectedValue == "1")
                            status = "Active";
                        else if (RBStatus.SelectedValue == "0")
                            status = "InActive";



                        //Type
                        if (rptType == "0")
                            type = "All";
                        else if (rptType == "1")
                            type = "Group";
                        else if (rptType == "2")
                            type = "Detail";

                        report.SetParameterValue("Type",rptType);
                        report.SetParameterValue("Sort", rptSortBy);
                        report.SetParameterValue("Nature", rptNatureOfAccount);
                        report.SetParameterValue("AccountType", rptAccountCode);
                        report.SetParameterValue("CompanyName", Company);
                       
                        // Example: level 3, Active, Detail and Asset give " ( Upto Level =3 ,
                        // Status = Active ,  Type = Detail , Nature Of account = Asset ) ".
                        report_param = " ( Upto Level =" + rLevle + " ,   Status = " + status + " ,  Type = " + type + " , Nature Of account = " + natureOfAc + " ) ";

                        report.SetParameterValue("report", report_param);

                        // A new GUID gives each request its own Session key for the finished
                        // report, and the key is passed to the client function showAlert through a
                        // startup script.
                        string guid = Guid.NewGuid().ToString();
                        Session[guid] = report;
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found on this criteria " , MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                   
            }
            catch (Exception exp)
            {
                // Any failure is logged, and its message is shown in the page label with the error
                // image.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
           
        /// <summary>
        /// Turns the page's filter controls into a WHERE clause with numbered parameters and asks
        /// the report business layer for matching chart-of-accounts rows. On any exception it logs,
        /// shows the message and returns an empty DataSet with no tables.
        /// </summary>
        public DataSet GetSetvalue()
        {
            DataSet dt = new DataSet();
            RptIBLChartOfAccount busLayer = new RptChartOfAccount();

           

              

            try
            {
                // Indexes are read as strings and compared with "0", the first item, which these
                // filters treat as no filter.
                string rcheckAccountList = this.RBAccountCode.SelectedIndex.ToString();
                string rcheckNatuarOfAccount = this.Rb1NatureOfAccount.SelectedIndex.ToString();
                string rcheckSortBy = this.RBSortBy.SelectedIndex.ToString();
                string rcheckStatus = this.RBStatus.SelectedIndex.ToString();
                string rcheckType = this.RbType.SelectedIndex.ToString();
                string rcheckCostCentre = this.RBCostCentre.SelectedIndex.ToString();

                string dt1 = txtCal.Text;

                string txt_fromChartofAccount = this.ChartOfAccountCheckListFrom.Text;
                string txt_toCahrtOfAccounts = this.ChartOfAccountCheckListTo.Text;
                string txt_fromCoa_code = this.CostOfCenterCheckListFrom.Text;
                string txt_toCoa_code = this.CostOfCenterCheckListTo.Text;

                // Dashes are stripped before the codes are used as range bounds, e.g. "01-002"
                // becomes "01002".
                string rAccFrom = txt_fromChartofAccount.Replace("-", string.Empty);
                string rAccTo = txt_toCahrtOfAccounts.Replace("-", string.Empty);
                string rccFrom = txt_fromCoa_code.Replace("-", string.Empty);
                string rccTo = txt_toCoa_code.Replace("-", string.Empty);

                DateTime rDate;

                // An entered date is parsed with DateTime.Parse, so text it cannot read throws and
                // lands in the catch; an empty box falls back to a fixed date.
                if (!String.IsNullOrEmpty(dt1))
                {
                    rDate = DateTime.Parse(string.Format("{0:dd-MM-yyyy}", dt1));
                }
                else
                {
                    string s_date = "26-JAN-13";
                    rDate = DateTime.Parse(string.Format(s_date, "0:dd-MM-yyyy"));
                }
                        

                string rLevle = Txt_Numeric.Text;


                 // Each filter appends its condition, prefixed by " and " once qry is non-empty,
                 // and adds its values to sqlParameters in the same order as the @0, @1
                 // placeholders, so the list must stay in step with sqlParameter_index. Example:
                 // account range on, nature index 2 and level 3 give "(CA_ACC_CODE >=@0 and
                 // CA_ACC_CODE <=@1) and (CA_NATURE =@2) and (CA_CREATE_DT >=@3) and (CA_LVL
                 // <=@4)" with values From, To, "2", the date and 3.
                 string qry = string.Empty;
                   List<object> sqlParameters = new List<object>();
                   int sqlParameter_index = 0;
                   // Selection "1" turns on the From/To code range; >= and <= include both ends.
                   if (rcheckAccountList == "1")
                   {
                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_ACC_CODE  >=@" + sqlParameter_index++ + " and CA_ACC_CODE <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rAccFrom);
                           sqlParameters.Add(rAccTo);
                       }
                       else
                       {
                           qry = qry + "  (CA_ACC_CODE  >=@" + sqlParameter_index++ + " and CA_ACC_CODE <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rAccFrom);
                           sqlParameters.Add(rAccTo);
                       }

                      
                   }


                   // Nature is filtered by its index as a string, so index 2 matches CA_NATURE =
                   // "2".
                   if (rcheckNatuarOfAccount != "0")
                   {

                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_NATURE =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rcheckNatuarOfAccount.ToString());
                       }
                       else
                       {
                           qry = qry + " (CA_NATURE =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rcheckNatuarOfAccount.ToString());
                       }
                   }

                   // The creation-date condition is added on every call, so qry is never empty
                   // after this block and later filters always take the " and " branch.
                   bool chkdate = true;
                   if (chkdate == true)
                   {

                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_CREATE_DT >=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rDate);
                       }
                       else
                       {
                           qry = qry + " (CA_CREATE_DT >=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rDate);
                       }
                   }

                   // A level of "0" means no level limit; other text is converted to decimal, so
                   // an empty box throws here and is handled by the catch.
                   if (rLevle != "0")
                   {

                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_LVL <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(Convert.ToDecimal(rLevle.ToString()));
                       }
                       else
                       {
                           qry = qry + " (CA_LVL <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(Convert.ToDecimal(rLevle.ToString()));
                       }
                   }

                   // Status "00" means all; otherwise CA_ACTIVE_TAG is compared with the selected
                   // value, "1" or "0".
                   if (RBStatus.SelectedValue != "00")
                   {
                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_ACTIVE_TAG =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(RBStatus.SelectedValue.ToString());
                       }
                       else
                       {
                           qry = qry + " (CA_ACTIVE_TAG =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rcheckStatus.ToString());
                       }

                     
                 
                   }

                   // Type is filtered by index, 1 or 2, matching the Group and Detail labels in
                   // btnPdf_Click.
                   if (rcheckType != "0")
                   {
                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CA_TYPE =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rcheckType.ToString());
                       }
                       else
                       {
                           qry = qry + "  (CA_TYPE =@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rcheckType.ToString());
                       }

                   }

                   // The cost-centre range includes both ends, like the account range, and uses
                   // the dash-free codes.
                   if (rcheckCostCentre != "0")
                   {
                       if (!String.IsNullOrEmpty(qry))
                       {
                           qry = qry + " and (CC_COSTCNTR_CODE >=@" + sqlParameter_index++ + " and CC_COSTCNTR_CODE <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rccFrom);
                           sqlParameters.Add(rccTo);
                       }
                       else
                       {
                           qry = qry + "  (CC_COSTCNTR_CODE >=@" + sqlParameter_index++ + " and CC_COSTCNTR_CODE <=@" + sqlParameter_index++ + ")";
                           sqlParameters.Add(rccFrom);
                           sqlParameters.Add(rccTo);
                       }
                   }



                   
                   // The business layer runs the clause with the values; the first returned table
                   // is renamed dtChartofAccount before it reaches the report.
                   dt = (DataSet) busLayer.rptChartOfAccount(qry, sqlParameters.ToArray()).GetMaster();
                   if (dt != null && dt.Tables.Count > 0)
                       dt.Tables[0].TableName = "dtChartofAccount";
                
                
                   

                
            }
            catch (Exception exp)
            {
                // Errors are logged and shown here, and dt stays the empty DataSet created above.
                ErrorLogger.AddError(exp);
                Utilities.SetMessage(lblMessage, exp.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return dt;
        }

        /// <summary>
        /// Choosing "0" disables the cost-centre lookups and clears their codes and titles, so
        /// earlier picks are not left in the boxes; "1" enables them for a range.
        /// </summary>
        protected void RBCostCentre_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCostCentre.SelectedValue == "0")
            {
                this.txt_From_CC_Title.Enabled = false;
                this.txt_To_CC_Title.Enabled = false;
               
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                this.txt_From_CC_Title.Text = "";
                this.txt_To_CC_Title.Text = "";
            }
            else if (RBCostCentre.SelectedValue == "1")
            {
                this.txt_From_CC_Title.Enabled = true;
                this.txt_To_CC_Title.Enabled = true;

                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same switch for the account-code lookups; clearing them also makes the range check in
        /// btnPdf_Click compare two empty strings, which passes.
        /// </summary>
        protected void RBAccountCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBAccountCode.SelectedValue == "0")
            {

                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
               
            }
            else if (RBAccountCode.SelectedValue == "1")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
            }
        }

       
        /// <summary>
        /// Enables the date box only while the checkbox is ticked; unticking clears it so
        /// GetSetvalue uses its fallback date.
        /// </summary>
        protected void isChkAccCr_CheckedChanged(object sender, EventArgs e)
        {
            if (isChkAccCr.Checked)
            {
                txtCal.Enabled = true;
            }
            else
            {
                txtCal.Enabled = false;
                txtCal.Text = "";
            }
        }
        

       

    }
}
