/*
 * Builds the supplier age analysis report page. The user limits the report by supplier, by cost
 * centre and by up to five analysis codes, each either as a From/To range or by ticking rows in a
 * paged grid, and sets twelve day bands, a cut-off date and options. Page_Load sets defaults and
 * turns off panels that the GL parameters disable, and the radio-list handlers switch each filter
 * between its range pickers and its grid tab. btnPdf_Click validates the input and calls
 * SearchExp, which turns the selections into a numbered-placeholder filter string with a value
 * list. It then loads the Crystal report with the returned rows and parameters and keeps it in
 * Session under a new GUID for the client script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using GLDataLayer;
using iSherp_Core.AP;

namespace alroRex.AP
{
    /// <summary>
    /// ASP.NET creates a new instance of this page for every request, so the plain fields below
    /// last only for one request. The check-list handlers fill them during the postback that raised
    /// the event. Values that must survive across postbacks go through ViewState instead, as
    /// _dsCurr does.
    /// </summary>
    public class SupplierAgeAnalysis : System.Web.UI.Page
    {
        /// <summary>
        /// Supplier business layer. RadgridsupplierGrid_NeedDataSource passes it to the
        /// IBLSupplier_Setup overload of GridPopulationCustomPaging, which is the only overload
        /// that takes this interface.
        /// </summary>
        IBLSupplier_Setup _bls = new GLSetup.AP.SupplierSetup_BL();
        /// <summary>
        /// SupCheckListFrom and SupCheckListTo write the supplier From/To codes here. SearchExp and
        /// the report headings read the supplier range from the check-list Text properties, not
        /// from these fields.
        /// </summary>
        string acc_code = "";
        string acc_code1 = "";
        /// <summary>
        /// CC_CODE_TextChangedFrom and CC_CODE_TextChangedTo write the cost-centre From/To codes
        /// here, using the Coa_code of the cost-centre check list that raised the event.
        /// </summary>
        string cc_code = "";
        string cc_code1 = "";

        /// <summary>
        /// The five analysis business layers each feed the grid with the same number. Each field's
        /// declared interface decides, at compile time, which GridPopulationCustomPaging overload
        /// its NeedDataSource handler calls.
        /// </summary>
        IBLAnalysis1 analy1_BL = new GLSetup.Analysis1_BL();
        /// <summary>
        /// The AN1 handlers fill this From code and its To partner below. The analysis pairs for 2
        /// to 5 follow the same pattern with their own handlers.
        /// </summary>
        string an1_code = "";
        string an1_code1 = "";

        IBLAnalysis2 analy2_BL = new GLSetup.Analysis2_BL();
        string an2_code = "";
        string an2_code1 = "";

        IBLAnalysis3 analy3_BL = new GLSetup.Analysis3_BL();
        string an3_code = "";
        string an3_code1 = "";


        IBLAnalysis4 analy4_BL = new GLSetup.Analysis4_BL();
        string an4_code = "";
        string an4_code1 = "";


        IBLAnalysis5 analy5_BL = new GLSetup.Analysis5_BL();
        string an5_code = "";
        string an5_code1 = "";
        private string currencycode;

        /// <summary>
        /// ASP.NET binds these protected fields to the controls with the same IDs in the page
        /// markup. A field renamed here without the matching markup ID stays null and fails on
        /// first use.
        /// </summary>
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected RadTabStrip RadTabStrip1;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView RadPageViewGeneral;
        protected Panel Sup;
        protected RadioButtonList SupRadioButtonList;
        protected Label __lblFrom;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl;
        protected Label lbl_To;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckListTo;
        protected RadTextBox RadTxt__To;
        protected Panel CstCntr;
        protected RadioButtonList CstCntr_Btn;
        protected Label _lblFrom;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected RadTextBox txt_From_CC_Title;
        protected Label Label2;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected RadTextBox txt_To_CC_Title;
        protected Panel Analy1;
        protected RadioButtonList Ana1RadioButtonList;
        protected Label Label1;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListFrom;
        protected RadTextBox RadTxtBtn_TtlFrm;
        protected Label Label3;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListTo;
        protected RadTextBox RadTxt_TtlTo;
        protected Panel Analy2;
        protected RadioButtonList Ana2RadioButtonList;
        protected Label __lblFrom2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl2;
        protected Label lbl_From2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListTo;
        protected RadTextBox RadTxt_TtlTo2;
        protected Panel Analy3;
        protected RadioButtonList Ana3RadioButtonList;
        protected Label __lblFrom3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl3;
        protected Label lbl_From3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListTo;
        protected RadTextBox RadTxt_TtlTo3;
        protected Panel Analy4;
        protected RadioButtonList Ana4RadioButtonList;
        protected Label __lblFrom4;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl4;
        protected Label lbl_From4;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListTo;
        protected RadTextBox RadTxt_TtlTo4;
        protected Panel Analy5;
        protected RadioButtonList Ana5RadioButtonList;
        protected Label __lblFrom5;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListFrom;
        protected RadTextBox RadTxtBtn_Ttl5;
        protected Label lbl_From5;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListTo;
        protected RadTextBox RadTxt_TtlTo5;
        /// <summary>
        /// The twelve numeric boxes hold the day-band boundaries passed to the report as Grp1 to
        /// Grp12. Page_Load fills them with 30 to 360 and leaves only the first one editable.
        /// pnlDays_OnTextChanged derives the other eleven from the first.
        /// </summary>
        protected Panel pnlDays;
        protected Label lblGrp1;
        protected RadNumericTextBox RadTxtGrp1;
        protected Label lblGrp2;
        protected RadNumericTextBox RadTxtGrp2;
        protected Label lblGrp3;
        protected RadNumericTextBox RadTxtGrp3;
        protected Label lblGrp4;
        protected RadNumericTextBox RadTxtGrp4;
        protected Label lblGrp5;
        protected RadNumericTextBox RadTxtGrp5;
        protected Label lblGrp6;
        protected RadNumericTextBox RadTxtGrp6;
        protected Label lblGrp7;
        protected RadNumericTextBox RadTxtGrp7;
        protected Label lblGrp8;
        protected RadNumericTextBox RadTxtGrp8;
        protected Label lblGrp9;
        protected RadNumericTextBox RadTxtGrp9;
        protected Label lblGrp10;
        protected RadNumericTextBox RadTxtGrp10;
        protected Label lblGrp11;
        protected RadNumericTextBox RadTxtGrp11;
        protected Label lblGrp12;
        protected RadNumericTextBox RadTxtGrp12;
        protected Panel pnlTransactions;
        /// <summary>
        /// The selected value of this list becomes the first AGINGTAG filter value in SearchExp
        /// through Convert.ToDecimal. It must therefore hold a number whenever a report is run, or
        /// the filter build throws and the report shows no records.
        /// </summary>
        protected RadioButtonList rdoClcBasis;
        /// <summary>
        /// These three boxes reach the report only as boolean parameters: ShwNtDueAmnt,
        /// chkbxDueAmnt and chkbxSum. chkbxSum also chooses between the detail and the summary
        /// heading text.
        /// </summary>
        protected CheckBox chkbxNtDueAmnt;
        protected CheckBox chkbxDueAmnt;
        protected CheckBox chkbxSum;
        protected Panel pnlDate;
        /// <summary>
        /// The cut-off date. It sets the DOC_DATE upper bound in SearchExp, the DatePara report
        /// parameter and the heading date. btnPdf_Click refuses to run while it is empty.
        /// </summary>
        protected RadDatePicker Date;
        protected RadPageView RadPageViewSupplier;
        /// <summary>
        /// In list mode SearchExp builds the supplier filter from the ticked SupchkH boxes of this
        /// grid's loaded rows, so only selections on the page being shown take part.
        /// </summary>
        protected RadGrid RadgridsupplierGrid;
        protected RadPageView RadPageViewCostCentre;
        protected RadGrid RadGridDscrtCstCntr;
        protected RadPageView RadPageViewAnalysis1;
        protected RadAjaxPanel pnlList;
        protected RadGrid grd_analy1;
        protected RadPageView RadPageViewAnalysis2;
        protected RadAjaxPanel RadAjaxPanel1;
        protected RadGrid grd_analy2;
        protected RadPageView RadPageViewAnalysis3;
        protected RadAjaxPanel RadAjaxPanel2;
        protected RadGrid grd_analy3;
        protected RadPageView RadPageViewAnalysis4;
        protected RadAjaxPanel RadAjaxPanel3;
        protected RadGrid grd_analy4;
        protected RadPageView RadPageViewAnalysis5;
        protected RadAjaxPanel RadAjaxPanel4;
        protected RadGrid grd_analy5;

        /// <summary>
        /// The setvalue handlers are attached here, early in the page life cycle, so they are
        /// already in place when the check lists raise their events while a postback is processed.
        /// They are attached again on every request because handlers do not persist between
        /// requests.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            // Each filter has a From and a To check list, and each list gets its own handler. The
            // From handler fills the From title box and the To handler fills the To title box.
            SupplierCheckListFrom.setvalue += new EventHandler(SupCheckListFrom);
            SupplierCheckListTo.setvalue += new EventHandler(SupCheckListTo);

            CostOfCenterCheckListFrom.setvalue += new EventHandler(CC_CODE_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(CC_CODE_TextChangedTo);

            AnayalistCheckListFrom.setvalue += new EventHandler(AN1_CODE_TextChangedFrom);
            AnayalistCheckListTo.setvalue += new EventHandler(AN1_CODE_TextChangedTo);

            Anayalist2CheckListFrom.setvalue += new EventHandler(AN2_CODE_TextChangedFrom);
            Anayalist2CheckListTo.setvalue += new EventHandler(AN2_CODE_TextChangedTo);

            Anayalist3CheckListFrom.setvalue += new EventHandler(AN3_CODE_TextChangedFrom);
            Anayalist3CheckListTo.setvalue += new EventHandler(AN3_CODE_TextChangedTo);

            Anayalist4CheckListFrom.setvalue += new EventHandler(AN4_CODE_TextChangedFrom);
            Anayalist4CheckListTo.setvalue += new EventHandler(AN4_CODE_TextChangedTo);

            Anayalist5CheckListFrom.setvalue += new EventHandler(AN5_CODE_TextChangedFrom);
            Anayalist5CheckListTo.setvalue += new EventHandler(AN5_CODE_TextChangedTo);

        }

        /// <summary>
        /// Runs when the Analysis 1 From check list reports a picked code. It keeps the code and
        /// shows its title next to the picker. The sender must be that check list; the as-cast
        /// gives null for any other sender, and reading Code would then throw.
        /// </summary>
        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            an1_code = txt.Code;
            RadTxtBtn_TtlFrm.Text = txt.Title;
        }

        /// <summary>
        /// This is the To side of Analysis 1. It writes an1_code1 and the To title box
        /// RadTxt_TtlTo.
        /// </summary>
        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            an1_code1 = txt.Code;
            RadTxt_TtlTo.Text = txt.Title;
        }

        /// <summary>
        /// Analysis 2 uses the same From/To pattern as Analysis 1, with its own check-list type and
        /// title boxes.
        /// </summary>
        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            an2_code = txt.Code;
            RadTxtBtn_Ttl2.Text = txt.Title;
        }

        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            an2_code1 = txt.Code;
            RadTxt_TtlTo2.Text = txt.Title;
        }


        /// <summary>
        /// Analysis 3 uses the same From/To pattern, casting the sender to Anayalist3CheckList.
        /// </summary>
        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            an3_code = txt.Code;
            RadTxtBtn_Ttl3.Text = txt.Title;
        }

        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            an3_code1 = txt.Code;
            RadTxt_TtlTo3.Text = txt.Title;
        }

        /// <summary>
        /// Analysis 4 uses the same From/To pattern, casting the sender to Anayalist4CheckList.
        /// </summary>
        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            an4_code = txt.Code;
            RadTxtBtn_Ttl4.Text = txt.Title;
        }

        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            an4_code1 = txt.Code;
            RadTxt_TtlTo4.Text = txt.Title;
        }

        /// <summary>
        /// Analysis 5 uses the same From/To pattern, casting the sender to Anayalist5CheckList.
        /// </summary>
        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            an5_code = txt.Code;
            RadTxtBtn_Ttl5.Text = txt.Title;
        }

        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            an5_code1 = txt.Code;
            RadTxt_TtlTo5.Text = txt.Title;
        }


        /// <summary>
        /// The supplier check list exposes Cstsup_code and Coa_title instead of Code and Title.
        /// btnPdf_Click treats a supplier range as chosen only when RadTxtBtn_Ttl, filled here, is
        /// non-empty.
        /// </summary>
        protected void SupCheckListFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            acc_code = txt.Cstsup_code;
            RadTxtBtn_Ttl.Text = txt.Coa_title;
        }

        /// <summary>
        /// This is the To side. btnPdf_Click checks RadTxt__To in range mode, so the To pick must
        /// have raised this handler before a report can run.
        /// </summary>
        protected void SupCheckListTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.SupplierCheckList;
            acc_code1 = txt.Cstsup_code;
            RadTxt__To.Text = txt.Coa_title;
        }

        /// <summary>
        /// The cost-centre check list exposes Coa_code. btnPdf_Click checks the title box
        /// txt_From_CC_Title, filled here, when cost centres are in range mode.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            cc_code = txt.Coa_code;
            txt_From_CC_Title.Text = txt.Coa_title;
        }

        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            var txt = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            cc_code1 = txt.Coa_code;
            txt_To_CC_Title.Text = txt.Coa_title;
        }

        /// <summary>
        /// This property is backed by ViewState, so its value survives postbacks. It returns null
        /// until something has been assigned. A DataSet stored here is serialised into the page's
        /// view state on every round trip.
        /// </summary>
        public DataSet _dsCurr
        {
            get { if (ViewState["_dsCurr"] != null) return (DataSet)ViewState["_dsCurr"]; else return null; }
            set { ViewState["_dsCurr"] = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {

            // The page title lives in the master page. FindControl returns null if the master has
            // no control with that ID, and setting InnerText would then throw.
            HtmlGenericControl master1 = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            master1.InnerText = "Supplier Age Analysis";

            HtmlGenericControl lblpmsg = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            lblpmsg.Visible = true;

            // The message label and both status images are reset on every request. A message from
            // an earlier postback therefore disappears unless a handler later in this request sets
            // it again.
            Utilities.SetMessage(lblMessage, "", MessageType.Info); imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
                // Defaults are applied only on the first load. On postbacks the controls keep
                // their posted and view-state values, so the user's changes are not overwritten.
                if (!IsPostBack)
                {
                    // Starts the cut-off date at the server's current date, without the time part.
                    Date.SelectedDate = DateTime.Now.Date;
                    // Tab 1 is the supplier grid, tab 2 the cost-centre grid and tabs 3 to 7 the
                    // Analysis 1 to 5 grids. They stay disabled until the matching radio list
                    // switches to list mode. Tab 0 is not touched.
                    RadTabStrip1.Tabs[1].Enabled = false; RadTabStrip1.Tabs[2].Enabled = false; RadTabStrip1.Tabs[3].Enabled = false; RadTabStrip1.Tabs[4].Enabled = false; RadTabStrip1.Tabs[5].Enabled = false; RadTabStrip1.Tabs[6].Enabled = false; RadTabStrip1.Tabs[7].Enabled = false;


                    // All filter panels are enabled first, and then each one whose GL parameter
                    // flag is "0" is disabled.
                    Analy1.Enabled = true;
                    Analy2.Enabled = true;
                    Analy3.Enabled = true;
                    Analy4.Enabled = true;
                    Analy5.Enabled = true;
                    CstCntr.Enabled = true;


                    // Called before the flag checks below, which read values from Parameters.
                    UXUtilities.GLParameters();
                    // Only the exact string "0" disables a panel. Any other value, including null,
                    // leaves it enabled.
                    if (Parameters.PAR_ISANALYSIS1 == "0")
                    {
                        Analy1.Enabled = false;
                    }

                    if (Parameters.PAR_ISANALYSIS2 == "0")
                    {
                        Analy2.Enabled = false;
                    }

                    if (Parameters.PAR_ISANALYSIS3 == "0")
                    {
                        Analy3.Enabled = false;
                    }

                    if (Parameters.PAR_ISANALYSIS4 == "0")
                    {
                        Analy4.Enabled = false;
                    }

                    if (Parameters.PAR_ISANALYSIS5 == "0")
                    {
                        Analy5.Enabled = false;
                    }
                    // The cost-centre panel follows the same rule through PAR_COSTCNTR.
                    if (Parameters.PAR_COSTCNTR == "0")
                    {
                        CstCntr.Enabled = false;
                    }

                    // Each box is filled only while empty, with steps of 30 days: 30, 60, 90 and
                    // so on up to 360. Box 1 is the only one left enabled.
                    if (string.IsNullOrEmpty(RadTxtGrp1.Text))
                    {
                        RadTxtGrp1.Text = "30";
                    }
                    // Boxes 2 to 12 are disabled, so the user cannot type into them. Their values
                    // change only through pnlDays_OnTextChanged, which recalculates them from box
                    // 1.
                    if (string.IsNullOrEmpty(RadTxtGrp2.Text))
                    {
                        RadTxtGrp2.Text = "60";
                        RadTxtGrp2.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(RadTxtGrp3.Text))
                    {
                        RadTxtGrp3.Text = "90";
                        RadTxtGrp3.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(RadTxtGrp4.Text))
                    {
                        RadTxtGrp4.Text = "120";
                        RadTxtGrp4.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(RadTxtGrp5.Text))
                    {
                        RadTxtGrp5.Text = "150";
                        RadTxtGrp5.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(RadTxtGrp6.Text))
                    {
                        RadTxtGrp6.Text = "180";
                        RadTxtGrp6.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(RadTxtGrp7.Text))
                {
                    RadTxtGrp7.Text = "210";
                    RadTxtGrp7.Enabled = false;
                }

                if (string.IsNullOrEmpty(RadTxtGrp8.Text))
                {
                    RadTxtGrp8.Text = "240";
                    RadTxtGrp8.Enabled = false;
                }

                if (string.IsNullOrEmpty(RadTxtGrp9.Text))
                {
                    RadTxtGrp9.Text = "270";
                    RadTxtGrp9.Enabled = false;
                }

                if (string.IsNullOrEmpty(RadTxtGrp10.Text))
                {
                    RadTxtGrp10.Text = "300";
                    RadTxtGrp10.Enabled = false;
                }

                if (string.IsNullOrEmpty(RadTxtGrp11.Text))
                {
                    RadTxtGrp11.Text = "330";
                    RadTxtGrp11.Enabled = false;
                }

                if (string.IsNullOrEmpty(RadTxtGrp12.Text))
                {
                    RadTxtGrp12.Text = "360";
                    RadTxtGrp12.Enabled = false;
                }
            }
           

        }

        /// <summary>
        /// The value "0" is range mode, which uses the From/To supplier pickers. Any other value is
        /// list mode, which uses the ticked rows in the supplier grid on tab 1.
        /// </summary>
        protected void Sup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SupRadioButtonList.SelectedValue == "0")
            {
                RadPageViewSupplier.Enabled = false;
                // In range mode both pickers get modalEnabled(true), and the grid view and its tab
                // are turned off. List mode passes false to the pickers.
                SupplierCheckListFrom.modalEnabled(true);
                SupplierCheckListTo.modalEnabled(true);
                RadTabStrip1.Tabs[1].Enabled = false;
            }
            else
            {
                RadTabStrip1.Tabs[1].Enabled = true;
                RadPageViewSupplier.Enabled = true;
                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);
                // Clearing the picker texts and titles keeps an old range out of the report
                // heading, which is built from SupplierCheckListFrom.Text and
                // SupplierCheckListTo.Text. It also means the range-mode validation starts from
                // empty if the user switches back.
                SupplierCheckListFrom.Text = "";
                SupplierCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";
            }
        }

        /// <summary>
        /// Only the values "0" and "1" are handled. Any other selected value leaves the tab, the
        /// grid view and the pickers as they were.
        /// </summary>
        protected void CstCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CstCntr_Btn.SelectedValue == "0")
            {
                RadPageViewCostCentre.Enabled = false;
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
                RadTabStrip1.Tabs[2].Enabled = false;
            }
            else if (CstCntr_Btn.SelectedValue == "1")
            {
                
                RadTabStrip1.Tabs[2].Enabled = true;
                RadPageViewCostCentre.Enabled = true;
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                // This clears both picker texts and both title boxes. The CCStatus heading built
                // in btnPdf_Click then shows an empty range in list mode.
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";
            }
        }

        #region Supplier
        /// <summary>
        /// The grid raises NeedDataSource whenever it needs rows, for example on the first bind, on
        /// paging or on filtering. Each call loads only the current page.
        /// </summary>
        protected void RadgridsupplierGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
        }

        /// <summary>
        /// Fills the supplier grid one page at a time from the business layer. VirtualItemCount
        /// comes from the envelope detail, so the pager shows the full count while only the current
        /// page is loaded. The last argument "2" lists the suppliers.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid supplierGrid, IBLSupplier_Setup _bls)
        {
            IEnvelope _envelope = new Envelope();
            RadGrid grid = supplierGrid;
            string FilterColumnCode = v1;
            string FilterColumnDescri = v2;

            // FindByUniqueName must find columns with these unique names in the grid markup. If it
            // returns null, reading CurrentFilterValue throws, and this overload has no try block,
            // so the exception escapes NeedDataSource.
            string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
            string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
            // The zero-based page index and the page size go to the business layer unchanged.
            // Because of this, the envelope master holds only one page of rows.
            int PageIndex = grid.CurrentPageIndex;
            int PageSize = grid.PageSize;
            string Creby = UXUtilities.User_ID;

            // Creby is read but not passed on.
            _envelope = _bls.GetGridPopulationResult(PageIndex, PageSize, Code, Description, "2");
            DataSet ds1 = (DataSet)_envelope.GetMaster();
            // The envelope detail must be a boxed int, or this cast throws. The value is the total
            // row count, so the pager can show page links for rows that have not been loaded.
            int VirtualCount = (int)_envelope.GetDetail();
            grid.VirtualItemCount = VirtualCount;
            grid.AllowPaging = true;
            // With custom paging the grid does not cut its data source into pages itself. Whatever
            // DataSource holds is shown as the current page.
            grid.AllowCustomPaging = true;
            grid.DataSource = ds1;
        }

        /// <summary>
        /// Called when a row's checkbox changes. It selects or unselects the row that contains the
        /// box to match its Checked state, then ticks the header checkbox.
        /// </summary>
        protected void RadgridsupplierGridToggleRowSelection(object sender, EventArgs e)
        {

            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            // This grid's header checkbox has the ID "headerChkbox", while the cost-centre and
            // analysis grids use "headerChckbox". FindControl returns null if the ID does not
            // match the markup, and setting Checked then throws.
            GridHeaderItem headerItem = RadgridsupplierGrid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;

        }

        /// <summary>
        /// Called when the header checkbox changes. It copies that state to every row's SupchkH box
        /// and to the row's Selected flag.
        /// </summary>
        protected void RadgridsupplierGridToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            // MasterTableView.Items holds only the rows bound for the current page. Rows on other
            // pages are not changed, and SearchExp does not see them.
            foreach (GridDataItem dataItem in RadgridsupplierGrid.MasterTableView.Items)
            {
                (dataItem.FindControl("SupchkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }


        }
        #endregion

        #region Description Wise Cost Of Center


        /// <summary>
        /// Works like the supplier row handler, for the cost-centre grid. The header checkbox ID
        /// here is "headerChckbox".
        /// </summary>
        protected void RadGridDscrtCstCntrToggleRowSelection(object sender, EventArgs e)
        {

            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = RadGridDscrtCstCntr.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }

        /// <summary>
        /// Works like the supplier header handler, for the cost-centre grid. It ticks the CCchkH
        /// box in each loaded row.
        /// </summary>
        protected void RadGridDscrtCstCntrToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in RadGridDscrtCstCntr.MasterTableView.Items)
            {
                (dataItem.FindControl("CCchkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }


        }
        #endregion

        #region Analysis Grid Selection

        /// <summary>
        /// The five analysis grids use the same row-toggle pattern. The row box IDs are Ana1chkH to
        /// Ana5chkH, and each grid's header box is "headerChckbox".
        /// </summary>
        protected void RadGridgrd_analy1ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = grd_analy1.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;
        }

        /// <summary>
        /// Ticks or clears Ana1chkH in each loaded row of grd_analy1 to match the header box.
        /// SearchExp reads these boxes in Analysis 1 list mode.
        /// </summary>
        protected void RadGridgrd_analy1ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in grd_analy1.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana1chkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }
        }

        protected void RadGridgrd_analy2ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = grd_analy2.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;
        }

        protected void RadGridgrd_analy2ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in grd_analy2.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana2chkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }
        }

        protected void RadGridgrd_analy3ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = grd_analy3.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;
        }

        protected void RadGridgrd_analy3ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in grd_analy3.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana3chkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }
        }

        protected void RadGridgrd_analy4ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = grd_analy4.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;
        }

        protected void RadGridgrd_analy4ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in grd_analy4.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana4chkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }
        }

        protected void RadGridgrd_analy5ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = grd_analy5.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;
        }

        protected void RadGridgrd_analy5ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox HeaderCheckBox = (sender as CheckBox);

            foreach (GridDataItem dataItem in grd_analy5.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana5chkH") as CheckBox).Checked = HeaderCheckBox.Checked;
                dataItem.Selected = HeaderCheckBox.Checked;
            }
        }
        #endregion

        #region Cost Of Center Grid

        /// <summary>
        /// A new cost-centre business object is created on each call. Its IBLCostOfCenters type
        /// selects the matching GridPopulationCustomPaging overload.
        /// </summary>
        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLCostOfCenters _blcc = new GLSetup.CostCenters();
            GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGridDscrtCstCntr, _blcc);
        }

        /// <summary>
        /// Runs the same paging steps as the supplier overload. It calls GridPopulationResult with
        /// four arguments and no list-type argument, and it has no try block of its own.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCostOfCenters _blcc)
        {
            IEnvelope _envelope = new Envelope();
            RadGrid grid = GridID;


            string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
            string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
            int PageIndex = grid.CurrentPageIndex;
            int PageSize = grid.PageSize;

            _envelope = _blcc.GridPopulationResult(PageIndex, PageSize, Code, Description);
            DataSet ds = (DataSet)_envelope.GetMaster();
            // The envelope detail must again be a boxed int total count, or this cast throws.
            int VirtualCount = (int)_envelope.GetDetail();
            grid.VirtualItemCount = VirtualCount;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = ds;
        }

        /// <summary>
        /// Styles cost-centre rows as they are bound. Rows whose CC_TYPE cell text is exactly "1"
        /// get a heavier font on the description and the masked code.
        /// </summary>
        protected void DscrtCstCntr_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {

                string oradb = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string maindb = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // A cell is read by its column's unique name, and Text is the cell's rendered
                    // text. A missing column name throws, and the catch below handles it.
                    string cctypelevel = item["CC_LVL"].Text;
                    string cctype = item["CC_TYPE"].Text;
                    string ccCode = item["CC_COSTCNTR_CODE"].Text;
                    if (cctype == "1")
                    {
                        item["CC_DESC"].Style["font-family"] = "Poppins-ExtraBold";
                        item["CC_COSTCNTR_CODE_MASK"].Style["font-family"] = "Poppins-ExtraBold";
                    }
                }


            }
            catch (Exception ex)
            {
                // An exception while styling a row is logged and does not stop the grid from
                // binding the rest of its rows. No message is shown to the user.
                ErrorLogger.AddError(ex);
            }
        }
        #endregion

        #region Analysis 1
        /// <summary>
        /// The overload called here catches its own errors. This outer catch therefore handles only
        /// failures thrown before or outside that inner try.
        /// </summary>
        protected void grd_analy1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, analy1_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Runs the same paging steps as the cost-centre overload. Any failure is logged and shown
        /// in lblMessage with the error image, and the grid is then left without a new data source.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis1 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grid = GridID;


                string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                int PageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                // The filter texts from the AN1_CODE and AN1_DESC columns go to the business layer
                // together with the page position.
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, Code, Description);
                DataSet ds = (DataSet)_envelope.GetMaster();
                // The total count in the envelope detail drives the pager, while the master
                // DataSet holds only the current page.
                int VirtualCount = (int)_envelope.GetDetail();
                grid.VirtualItemCount = VirtualCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Analysis 2
        protected void grd_analy2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Same steps and error handling as the Analysis 1 overload, using an IBLAnalysis2 object
        /// and the AN2 column names.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis2 _bls)
        {
            try
            {

                IEnvelope _envelope = new Envelope();
                RadGrid grid = GridID;


                string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                int PageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, Code, Description);
                DataSet ds = (DataSet)_envelope.GetMaster();
                int VirtualCount = (int)_envelope.GetDetail();
                grid.VirtualItemCount = VirtualCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Analysis 3
        protected void grd_analy3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Same steps and error handling, using an IBLAnalysis3 object and the AN3 column names.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis3 _bls)
        {
            try
            {

                IEnvelope _envelope = new Envelope();
                RadGrid grid = GridID;


                string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                int PageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, Code, Description);
                DataSet ds = (DataSet)_envelope.GetMaster();
                int VirtualCount = (int)_envelope.GetDetail();
                grid.VirtualItemCount = VirtualCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Analysis 4
        protected void grd_analy4_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Same steps and error handling, using an IBLAnalysis4 object and the AN4 column names.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis4 _bls)
        {
            try
            {

                IEnvelope _envelope = new Envelope();
                RadGrid grid = GridID;


                string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                int PageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, Code, Description);
                DataSet ds = (DataSet)_envelope.GetMaster();
                int VirtualCount = (int)_envelope.GetDetail();
                grid.VirtualItemCount = VirtualCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Analysis 5

        protected void grd_analy5_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN5_CODE", "AN5_DESC", grd_analy5, analy5_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Same steps and error handling, using an IBLAnalysis5 object and the AN5 column names.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis5 _bls)
        {
            try
            {

                IEnvelope _envelope = new Envelope();
                RadGrid grid = GridID;


                string Code = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Description = grid.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                int PageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, Code, Description);
                DataSet ds = (DataSet)_envelope.GetMaster();
                int VirtualCount = (int)_envelope.GetDetail();
                grid.VirtualItemCount = VirtualCount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Analysis

        /// <summary>
        /// "0" is range mode and "1" is list mode; other values change nothing. pnlList is the AJAX
        /// panel enabled and disabled here together with tab 3.
        /// </summary>
        protected void Ana1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana1RadioButtonList.SelectedValue == "0")
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
                pnlList.Enabled = false;
                RadTabStrip1.Tabs[3].Enabled = false;
            }
            else if (Ana1RadioButtonList.SelectedValue == "1")
            {
                RadTabStrip1.Tabs[3].Enabled = true;
                pnlList.Enabled = true;
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                // Clears the Analysis 1 pickers and their titles. In range mode, SearchExp adds
                // the Analysis 1 range only when both pickers hold text again.
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                RadTxtBtn_TtlFrm.Text = "";
                RadTxt_TtlTo.Text = "";
            }
        }

        /// <summary>
        /// Works like the Analysis 1 handler, using RadAjaxPanel1 and tab 4.
        /// </summary>
        protected void Ana2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana2RadioButtonList.SelectedValue == "0")
            {
                Anayalist2CheckListFrom.modalEnabled(true);
                Anayalist2CheckListTo.modalEnabled(true);
                RadAjaxPanel1.Enabled = false;
                RadTabStrip1.Tabs[4].Enabled = false;
            }
            else if (Ana2RadioButtonList.SelectedValue == "1")
            {
                RadAjaxPanel1.Enabled = true;
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.Text = "";
                Anayalist2CheckListTo.Text = "";
                RadTxtBtn_Ttl2.Text = "";
                RadTxt_TtlTo2.Text = "";
                RadTabStrip1.Tabs[4].Enabled = true;
            }
        }
       

        /// <summary>
        /// Works like the Analysis 1 handler, using RadAjaxPanel2 and tab 5.
        /// </summary>
        protected void Ana3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana3RadioButtonList.SelectedValue == "0")
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
                RadAjaxPanel2.Enabled = false;
                RadTabStrip1.Tabs[5].Enabled = false;
            }
            else if (Ana3RadioButtonList.SelectedValue == "1")
            {
                RadAjaxPanel2.Enabled = true;
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                RadTxtBtn_Ttl3.Text = "";
                RadTxt_TtlTo3.Text = "";
                RadTabStrip1.Tabs[5].Enabled = true;
            }
        }

        /// <summary>
        /// Works like the Analysis 1 handler, using RadAjaxPanel3 and tab 6.
        /// </summary>
        protected void Ana4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana4RadioButtonList.SelectedValue == "0")
            {
                Anayalist4CheckListFrom.modalEnabled(true);
                Anayalist4CheckListTo.modalEnabled(true);
                RadAjaxPanel3.Enabled = false;
                RadTabStrip1.Tabs[6].Enabled = false;
            }
            else if (Ana4RadioButtonList.SelectedValue == "1")
            {
                RadAjaxPanel3.Enabled = true;
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.Text = "";
                Anayalist4CheckListTo.Text = "";
                RadTxtBtn_Ttl4.Text = "";
                RadTxt_TtlTo4.Text = "";
                RadTabStrip1.Tabs[6].Enabled = true;
            }
        }

        /// <summary>
        /// Works like the other analysis handlers, except that it enables or disables grd_analy5
        /// itself, not an AJAX panel, together with tab 7.
        /// </summary>
        protected void Ana5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana5RadioButtonList.SelectedValue == "0")
            {
                Anayalist5CheckListFrom.modalEnabled(true);
                Anayalist5CheckListTo.modalEnabled(true);
                grd_analy5.Enabled = false;
                RadTabStrip1.Tabs[7].Enabled = false;
            }
            else if (Ana5RadioButtonList.SelectedValue == "1")
            {
                grd_analy5.Enabled = true;
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.Text = "";
                Anayalist5CheckListTo.Text = "";
                RadTxtBtn_Ttl5.Text = "";
                RadTxt_TtlTo5.Text = "";
                RadTabStrip1.Tabs[7].Enabled = true;
            }
        }
        #endregion


        /// <summary>
        /// Recalculates the day bands from box 1. Box n becomes n times the value of box 1, so 30
        /// gives 60, 90 and so on up to 360, and 45 gives 90, 135 and so on up to 540.
        /// </summary>
        protected void pnlDays_OnTextChanged(object sender, EventArgs args)
        {

            // An empty box 1 clears all eleven other boxes. btnPdf_Click then stops at its group
            // check until box 1 is filled again.
            if (RadTxtGrp1.Text == "")
            {
                RadTxtGrp2.Text = "";
                RadTxtGrp3.Text = "";
                RadTxtGrp4.Text = "";
                RadTxtGrp5.Text = "";
                RadTxtGrp6.Text = "";
                RadTxtGrp7.Text = "";
                RadTxtGrp8.Text = "";
                RadTxtGrp9.Text = "";
                RadTxtGrp10.Text = "";
                RadTxtGrp11.Text = "";
                RadTxtGrp12.Text = "";
            }
            else if(RadTxtGrp1.Text!="" || RadTxtGrp2.Text != "" || RadTxtGrp3.Text != "" || RadTxtGrp4.Text != "" || RadTxtGrp5.Text != "" || RadTxtGrp6.Text != "" || RadTxtGrp7.Text != ""
                    || RadTxtGrp8.Text != "" || RadTxtGrp9.Text != "" || RadTxtGrp10.Text != "" || RadTxtGrp11.Text != "" || RadTxtGrp12.Text != "")
            {
                // Convert.ToInt32 throws on text that is not a whole number. This handler has no
                // catch, so such text ends the postback with an exception.
                int Group1 = Convert.ToInt32(RadTxtGrp1.Text);
                int Group2 = Group1 + Group1;
                // Each box is set through Value so that it holds a number. Every step adds Group1
                // to the previous total, for example 30 + 60 = 90 for box 3.
                RadTxtGrp2.Value = Group2;
                int Group3 = Group1 + Group2;
                RadTxtGrp3.Value = Group3;
                int Group4 = Group1 + Group3;
                RadTxtGrp4.Value = Group4;
                int Group5 = Group1 + Group4;
                RadTxtGrp5.Value = Group5;
                int Group6 = Group1 + Group5;
                RadTxtGrp6.Value = Group6;
                int Group7 = Group1 + Group6;
                RadTxtGrp7.Value = Group7;
                int Group8 = Group1 + Group7;
                RadTxtGrp8.Value = Group8;
                int Group9 = Group1 + Group8;
                RadTxtGrp9.Value = Group9;
                int Group10 = Group1 + Group9;
                RadTxtGrp10.Value = Group10;
                int Group11 = Group1 + Group10;
                RadTxtGrp11.Value = Group11;
                int Group12 = Group1 + Group11;
                RadTxtGrp12.Value = Group12;

            }
            else
            {
                Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void Clc_SelectedIndexChanged(object sender, EventArgs args)
        {

        }

        

        /// <summary>
        /// Validates the input in a fixed order and shows the first failure only. When everything
        /// passes, it fetches the rows, fills the Crystal report and hands it to the browser
        /// through a session key. Any exception ends in the "No record found" message.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {

                // SelectedDate is nullable. ToString gives an empty string when no date is picked,
                // which the first check relies on.
                string date = Date.SelectedDate.ToString();

                if (date == "")
                {
                    {
                        Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (SupRadioButtonList.SelectedValue == "0" && RadTxtBtn_Ttl.Text == "")
                {

                    {
                        Utilities.SetMessage(lblMessage, " Supplier field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }

                else if (SupRadioButtonList.SelectedValue == "0" && RadTxt__To.Text == "")
                {
                    {
                        Utilities.SetMessage(lblMessage, " Supplier field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (CstCntr_Btn.SelectedValue == "0" && txt_From_CC_Title.Text == "")
                {
                    {
                        Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                
                else if (CstCntr_Btn.SelectedValue == "0" && txt_To_CC_Title.Text == "")
                {
                    {
                        Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp1.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp2.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp3.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp4.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp5.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp6.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp7.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp8.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp9.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp10.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp11.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else if (string.IsNullOrEmpty(RadTxtGrp12.Text))
                {
                    {
                        Utilities.SetMessage(lblMessage, " Group can not be empty", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }


                else
                {
               
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;



                    // If SearchExp fails, it returns a DataSet with no tables. Tables[0] then
                    // throws, and the outer catch shows "No record found".
                    DataSet ds = SearchExp();
                    ReportDocument dt = new ReportDocument();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds != null && ds.Tables.Count > 0)
                            ds.Tables[0].TableName = "SupplierAgeAnalysis";

                        // Server.MapPath resolves the application-relative path to a file path.
                        // Load throws if the file is missing, and the outer catch then reports it
                        // as no records.
                        string RPTpath = Server.MapPath("~/Reports/MainReports/RptSupplierAgeAnalysis.rpt");
                        dt.Load(RPTpath);
                        dt.SetDataSource(ds);


                        string report;
                        // Value is safe to read here, because the first validation branch has
                        // already stopped any request without a date.
                        string reportDate = this.Date.SelectedDate.Value.ToShortDateString();

                        bool chk = chkbxNtDueAmnt.Checked;
                        string str = Convert.ToString(RadTxtGrp1.Text);
                        // Each group text is turned into an int for the Grp parameters. Text that
                        // is not a whole number throws, and the outer catch reports it as no
                        // records.
                        int grp1 = Convert.ToInt32(str);

                        string str2 = Convert.ToString(RadTxtGrp2.Text);
                        int grp2 = Convert.ToInt32(str2);

                        string str3 = Convert.ToString(RadTxtGrp3.Text);
                        int grp3 = Convert.ToInt32(str3);

                        string str4 = Convert.ToString(RadTxtGrp4.Text);
                        int grp4 = Convert.ToInt32(str4);

                        string str5 = Convert.ToString(RadTxtGrp5.Text);
                        int grp5 = Convert.ToInt32(str5);

                        string str6 = Convert.ToString(RadTxtGrp6.Text);
                        int grp6 = Convert.ToInt32(str6);

                        string str7 = Convert.ToString(RadTxtGrp7.Text);
                        int grp7 = Convert.ToInt32(str7);

                        string str8 = Convert.ToString(RadTxtGrp8.Text);
                        int grp8 = Convert.ToInt32(str8);

                        string str9 = Convert.ToString(RadTxtGrp9.Text);
                        int grp9 = Convert.ToInt32(str9);

                        string str10 = Convert.ToString(RadTxtGrp10.Text);
                        int grp10 = Convert.ToInt32(str10);

                        string str11 = Convert.ToString(RadTxtGrp11.Text);
                        int grp11 = Convert.ToInt32(str11);

                        string str12 = Convert.ToString(RadTxtGrp12.Text);
                        int grp12 = Convert.ToInt32(str12);

                        bool dueAmnt = chkbxDueAmnt.Checked;

                        bool sum = chkbxSum.Checked;


                        // The date is never empty here because of the first validation branch. The
                        // heading parameters DetailDate, report and _CCStatus are therefore always
                        // set.
                        if (date!="")
                        {
                            string subhead = Date.SelectedDate.Value.ToShortDateString();
                            string str_Detail = "";
                            // The heading reads "Detail" when chkbxSum is clear and "Summary" when
                            // it is ticked, followed by the cut-off date in short date format.
                            if (!chkbxSum.Checked)
                            {
                                if (subhead == null)
                                {
                                    str_Detail = "";
                                }
                                else
                                {
                                    str_Detail = " Age Analysis Detail As At  " + subhead.ToString();
                                }
                            }
                            if (chkbxSum.Checked)
                            {
                                if (subhead == null)
                                {
                                    str_Detail = "";
                                }
                                else
                                {
                                    str_Detail = " Age Analysis Summary As At  " + subhead.ToString();
                                }
                            }

                            var acfrom = SupplierCheckListFrom.Text;
                            var acto = SupplierCheckListTo.Text;
                            var ccfrom = CostOfCenterCheckListFrom.Text;
                            var ccto = CostOfCenterCheckListTo.Text;
                            // The range headings use the raw picker texts, hyphens included. In
                            // list mode the pickers were cleared, so the headings show empty From
                            // and To values.
                            report = "( A/c Code From : " + acfrom + "  to  " + acto + ")";
                            string CCStatus = "(A / c Code From: " + ccfrom + "  to  " + ccto + ")";

                            dt.SetParameterValue("_CCStatus", CCStatus);
                            dt.SetParameterValue("report", report);
                            dt.SetParameterValue("DetailDate", str_Detail);
                            
                        }
                        string user = UXUtilities.User;
                        string ver = UXUtilities.version;
                        // The footer joins the version, the server's current date and time, and
                        // the current user.
                        string txtfotter = ver + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + user;
                        dt.SetParameterValue("Footer", txtfotter);
                        dt.SetParameterValue("DatePara", reportDate.ToString());
                        // Most of the parameters below are passed straight from the inputs. The
                        // names must match the report's parameter names, or SetParameterValue
                        // throws.
                        dt.SetParameterValue("ShwNtDueAmnt", chk);
                        dt.SetParameterValue("Grp1", grp1);
                        dt.SetParameterValue("Grp2", grp2);
                        dt.SetParameterValue("Grp3", grp3);
                        dt.SetParameterValue("Grp4", grp4);
                        dt.SetParameterValue("Grp5", grp5);
                        dt.SetParameterValue("Grp6", grp6);
                        dt.SetParameterValue("Grp7", grp7);
                        dt.SetParameterValue("Grp8", grp8);
                        dt.SetParameterValue("Grp9", grp9);
                        dt.SetParameterValue("Grp10", grp10);
                        dt.SetParameterValue("Grp11", grp11);
                        dt.SetParameterValue("Grp12", grp12);
                        dt.SetParameterValue("chkbxDueAmnt", dueAmnt);
                        dt.SetParameterValue("chkbxSum", sum);
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        lblMessage.Visible = false;

                        // The finished ReportDocument is kept in Session under a new GUID, so each
                        // request gets its own key in the user's session.
                        String _reportKey = Guid.NewGuid().ToString();
                        Session[_reportKey] = dt;
                        // Passes the key to the client-side showAlert function when the page
                        // loads. The code that displays the report must read it back from Session
                        // under that key.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + _reportKey + "');", true);
                    }
                    else
                    {
                        // Shown when the query succeeds but returns no rows.
                        Utilities.SetMessage(lblMessage, "No record found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch
            {
                // Every exception in this handler, from parsing to report loading, ends here with
                // the same no-records message, and no details are logged.
                Utilities.SetMessage(lblMessage, "No record found for the given criteria ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        public DataSet SearchExp()
        {
            DataSet ds = new DataSet();
            // The business object is created as its concrete class and cast to its interface, so
            // only the interface's Supplier_AgeAnalysis method is used below.
            iSherp_Core.AP.Reports.MainReports.IBLSupplierAgeAnalysis BLObj =
                (iSherp_Core.AP.Reports.MainReports.IBLSupplierAgeAnalysis)new GLSetup.AP.Reports.MainReports.SupplierAgeAnalysis_BL();
            try
            {

                string AccountCodeFrom = SupplierCheckListFrom.Text;
                // Hyphens are removed from the supplier and cost-centre range codes before
                // filtering, so "12-3-45" becomes "12345". The analysis codes below are used
                // exactly as typed.
                string AccountCodeFrom2 = AccountCodeFrom.Replace("-", string.Empty);
                string AccountCodeTo = SupplierCheckListTo.Text;
                string AccountCodeTo2 = AccountCodeTo.Replace("-", string.Empty);


                string CostOfCentreFrom = CostOfCenterCheckListFrom.Text;
                string CostOfCentreFrom2 = CostOfCentreFrom.Replace("-", string.Empty);
                string CostOfCentreTo = CostOfCenterCheckListTo.Text;
                string CostOfCentreTo2 = CostOfCentreTo.Replace("-", string.Empty);

                string Analysis1From = AnayalistCheckListFrom.Text;
                string Analysis1To = AnayalistCheckListTo.Text;

                string Analysis2From = Anayalist2CheckListFrom.Text;
                string Analysis2To = Anayalist2CheckListTo.Text;

                string Analysis3From = Anayalist3CheckListFrom.Text;
                string Analysis3To = Anayalist3CheckListTo.Text;

                string Analysis4From = Anayalist4CheckListFrom.Text;
                string Analysis4To = Anayalist4CheckListTo.Text;

                string Analysis5From = Anayalist5CheckListFrom.Text;
                string Analysis5To = Anayalist5CheckListTo.Text;

                // Each filter section below tests one of these radio values: "0" adds a range
                // clause and "1" adds an OR list of ticked grid rows.
                string SupplierRadioButton = SupRadioButtonList.SelectedValue;
                string CostOfCenterRadioButton = CstCntr_Btn.SelectedValue;
                string Analysis1RadioButton = Ana1RadioButtonList.SelectedValue;
                string Analysis2RadioButton = Ana2RadioButtonList.SelectedValue;
                string Analysis3RadioButton = Ana3RadioButtonList.SelectedValue;
                string Analysis4RadioButton = Ana4RadioButtonList.SelectedValue;
                string Analysis5RadioButton = Ana5RadioButtonList.SelectedValue;


                // This text is passed to the business layer as the third argument, separate from
                // the DOC_DATE filter value.
                string strdate = Date.SelectedDate.ToString();
                // This counter numbers the placeholders. Each branch adds exactly one value to
                // filterList for every rbNull++ it writes, so @n always matches filterList[n].
                int rbNull = 0;
                string strquery = string.Empty;
                List<object> filterList = new List<object>();
                List<object> filterCCList = new List<object>();
                string CCcode = string.Empty;
                string Curryearfilter = UXUtilities.Curr_Year;

                #region Supplier
                // For example, From "S-001" and To "S-050" give "(SUP_CODE >=@0 and SUP_CODE
                // <=@1)" with the values "S001" and "S050". The post-increment writes 0 and then
                // 1.
                if (SupplierRadioButton == "0")
                {
                    // As the first section, this always meets an empty strquery, so the else
                    // branch runs. The "and" form matters only if sections are reordered.
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (SUP_CODE >=@" + (rbNull++) + " and SUP_CODE <=@" + (rbNull++) + ")";
                        filterList.Add(AccountCodeFrom2.ToString());
                        filterList.Add(AccountCodeTo2.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + " (SUP_CODE >=@" + (rbNull++) + " and SUP_CODE <=@" + (rbNull++) + ")";
                        filterList.Add(AccountCodeFrom2.ToString());
                        filterList.Add(AccountCodeTo2.ToString());
                    }
                }
                #endregion

                #region SUPPLIER PARTICULAR CHECKLIST
                // In list mode, each ticked supplier row adds one equality term, and the terms are
                // joined by OR inside one bracket.
                if (SupplierRadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in RadgridsupplierGrid.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("SupchkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            // CST_CODE_MASK must be one of the grid's data key names. If
                            // GetDataKeyValue returns null, ToString throws and the whole search
                            // returns an empty DataSet.
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("CST_CODE_MASK")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            // Every ticked row adds "  (SUP_CODE =@n)OR". The empty Trim adds
                            // nothing. The OR left after the last term is cut off below.
                            strCode = strCode + " " + " (SUP_CODE =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            // This is recomputed on every pass so that it always holds the joined
                            // codes without the trailing comma. It is not used to build the
                            // filter values.
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    // The list holds the codes in the same order as the placeholders were
                    // numbered, so AddRange below lines each code up with its @n. If no row is
                    // ticked, the list is empty.
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    // Removes the final two characters, which are the "OR" left by the last term.
                    // When nothing is ticked, SgCode is empty and no clause is added.
                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        // The codes go into filterList in the order their placeholders were
                        // numbered, so @n still lines up with filterList[n].
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region CostCenter
                // The cost-centre range is written as two separate bracketed clauses, both joined
                // with "and". The result has the same effect as a single bracketed range.
                if (CostOfCenterRadioButton == "0")
                {
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        // For example, with two supplier placeholders already used, this adds "and
                        // (COSTCENTER_CODE >=@2) and (COSTCENTER_CODE <=@3)" and the two values
                        // without hyphens.
                        strquery = strquery + " " + " and (COSTCENTER_CODE >=@" + (rbNull++) + ")"; strquery = strquery + " " + " and (COSTCENTER_CODE <=@" + (rbNull++) + ")";
                        filterList.Add(Convert.ToString(CostOfCentreFrom2.ToString())); filterList.Add(Convert.ToString(CostOfCentreTo2.ToString()));
                    }
                    else
                    {
                        strquery = strquery + " " + "  (COSTCENTER_CODE >=@" + (rbNull++) + ")"; strquery = strquery + " " + " and (COSTCENTER_CODE <=@" + (rbNull++) + ")";
                        filterList.Add(Convert.ToString(CostOfCentreFrom2.ToString())); filterList.Add(Convert.ToString(CostOfCentreTo2.ToString()));
                    }
                }
                #endregion

                #region Description Wise Cost Center Check List
                // Cost-centre list mode reads CCchkH boxes and the CC_COSTCNTR_CODE_MASK data
                // keys. It builds an OR bracket in the same way as the supplier list.
                if (CostOfCenterRadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in RadGridDscrtCstCntr.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("CCchkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("CC_COSTCNTR_CODE_MASK")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (COSTCENTER_CODE =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    // Removing the last two characters cuts off the final "OR", so "
                    // (COSTCENTER_CODE =@2)OR  (COSTCENTER_CODE =@3)OR" ends at "@3)". With
                    // nothing ticked, no clause and no values are added.
                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region Analysis1
                // As for Analysis 2 to 5, this range clause is added only when both the From and
                // To codes are set.
                if (Analysis1RadioButton == "0" && !string.IsNullOrEmpty(Analysis1From) && !string.IsNullOrEmpty(Analysis1To))
                {
                    // Unlike the supplier and cost-centre ranges, an analysis range is skipped
                    // when either picker is empty. An unused analysis filter in range mode
                    // therefore adds nothing.
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (ANALYSIS1 >=@" + (rbNull++) + " and ANALYSIS1 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis1From.ToString());
                        filterList.Add(Analysis1To.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + " (ANALYSIS1 >=@" + (rbNull++) + " and ANALYSIS1 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis1From.ToString());
                        filterList.Add(Analysis1To.ToString());
                    }

                }
                #endregion

                #region Analysis1 ParticularCheckList
                // Analysis 1 list mode reads the Ana1chkH boxes and the AN1_CODE data keys,
                // joining the ticked codes as OR terms on ANALYSIS1.
                if (Analysis1RadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in grd_analy1.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("Ana1chkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("AN1_CODE")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (ANALYSIS1 =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region Analysis2
                // Analysis 2 follows the Analysis 1 rules on the ANALYSIS2 column.
                if (Analysis2RadioButton == "0" && !string.IsNullOrEmpty(Analysis2From) && !string.IsNullOrEmpty(Analysis2To))
                {
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (ANALYSIS2 >=@" + (rbNull++) + " and ANALYSIS2 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis2From.ToString());
                        filterList.Add(Analysis2To.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + " (ANALYSIS2 >=@" + (rbNull++) + " and ANALYSIS2 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis2From.ToString());
                        filterList.Add(Analysis2To.ToString());
                    }

                }
                #endregion
                #region Analysis2 ParticularCheckList
                // Analysis 2 list mode reads the Ana2chkH boxes and the AN2_CODE keys.
                if (Analysis2RadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in grd_analy2.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("Ana2chkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("AN2_CODE")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (ANALYSIS2 =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region Analysis3
                // Analysis 3 follows the Analysis 1 rules on the ANALYSIS3 column.
                if (Analysis3RadioButton == "0" && !string.IsNullOrEmpty(Analysis3From) && !string.IsNullOrEmpty(Analysis3To))
                {
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (ANALYSIS3 >=@" + (rbNull++) + " and ANALYSIS3 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis3From.ToString());
                        filterList.Add(Analysis3To.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + " (ANALYSIS3 >=@" + (rbNull++) + " and ANALYSIS3 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis3From.ToString());
                        filterList.Add(Analysis3To.ToString());
                    }

                }
                #endregion
                #region Analysis3 ParticularCheckList
                // Analysis 3 list mode reads the Ana3chkH boxes and the AN3_CODE keys.
                if (Analysis3RadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in grd_analy3.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("Ana3chkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("AN3_CODE")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (ANALYSIS3 =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region Analysis4
                // Analysis 4 follows the Analysis 1 rules on the ANALYSIS4 column.
                if (Analysis4RadioButton == "0" && !string.IsNullOrEmpty(Analysis4From) && !string.IsNullOrEmpty(Analysis4To))
                {
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (ANALYSIS4 >=@" + (rbNull++) + " and ANALYSIS4 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis4From.ToString());
                        filterList.Add(Analysis4To.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + " (ANALYSIS4 >=@" + (rbNull++) + " and ANALYSIS4 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis4From.ToString());
                        filterList.Add(Analysis4To.ToString());
                    }
                }
                #endregion
                #region Analysis4 ParticularCheckList
                // Analysis 4 list mode reads the Ana4chkH boxes and the AN4_CODE keys.
                if (Analysis4RadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in grd_analy4.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("Ana4chkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("AN4_CODE")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (ANALYSIS4 =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                #region Analysis5
                // Analysis 5 follows the Analysis 1 rules on the ANALYSIS5 column.
                if (Analysis5RadioButton == "0" && !string.IsNullOrEmpty(Analysis5From) && !string.IsNullOrEmpty(Analysis5To))
                {
                    if (!string.IsNullOrEmpty(strquery))
                    {
                        strquery = strquery + " " + " and (ANALYSIS5 >=@" + (rbNull++) + " and ANALYSIS5 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis5From.ToString());
                        filterList.Add(Analysis5To.ToString());
                    }
                    else
                    {
                        strquery = strquery + " " + "  (ANALYSIS5 >=@" + (rbNull++) + " and ANALYSIS5 <=@" + (rbNull++) + ")";
                        filterList.Add(Analysis5From.ToString());
                        filterList.Add(Analysis5To.ToString());
                    }
                }
                #endregion
                #region Analysis5 ParticularCheckList
                // Analysis 5 list mode reads the Ana5chkH boxes and the AN5_CODE keys.
                if (Analysis5RadioButton == "1")
                {
                    string SgCode = "";
                    String strCode = "";
                    string CCOSTCENTERCodes = "";
                    string CCOSTCENTERCodes1 = "";
                    string allCCOSTCENTERCodes = "";
                    List<string> pickedCodes = new List<string>();
                    foreach (GridDataItem dataItem in grd_analy5.MasterTableView.Items)
                    {
                        CheckBox chk = (dataItem.FindControl("Ana5chkH") as CheckBox);
                        if (chk != null && chk.Checked == true)
                        {
                            CCOSTCENTERCodes1 = (dataItem.GetDataKeyValue("AN5_CODE")).ToString();
                            pickedCodes.Add(CCOSTCENTERCodes1);

                            strCode = strCode + " " + " (ANALYSIS5 =@" + (rbNull++) + ")" + "".Trim() + "OR";
                            CCOSTCENTERCodes = CCOSTCENTERCodes + CCOSTCENTERCodes1 + ",";
                            allCCOSTCENTERCodes = CCOSTCENTERCodes.Length > 0 ? CCOSTCENTERCodes.Remove(CCOSTCENTERCodes.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] CCOSTCENTERCode = pickedCodes.ToArray();

                    SgCode = strCode.Length > 0 ? strCode.Remove(strCode.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(strquery) && !string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "and(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                    else if (!string.IsNullOrEmpty(SgCode))
                    {
                        strquery = strquery + "(" + SgCode + ")";
                        filterList.AddRange(CCOSTCENTERCode);
                    }
                }
                #endregion

                // The fixed clauses from here on are added only when some filter already exists.
                // If every section added nothing, such as list mode with no rows ticked, an empty
                // string and an empty value list go to the business layer.
                if (!string.IsNullOrEmpty(strquery))
                {
                    // DOC_TYPE is filtered with the literal value passed here, which goes into
                    // filterList like any other value.
                    strquery = strquery + " " + " and (DOC_TYPE !=@" + (rbNull++) + ")";
                    filterList.Add(Convert.ToString("SCM BILL"));
                }

                if (!string.IsNullOrEmpty(strquery))
                {
                    // SUPP_TYPE must equal "2". The value is passed as a string.
                    strquery = strquery + " " + " and (SUPP_TYPE =@" + (rbNull++) + ")";
                    filterList.Add(Convert.ToString("2"));
                }

                if (!string.IsNullOrEmpty(strquery))
                {
                    strquery = strquery + " " + " and (VCHR_SYS_TYPE !=@" + (rbNull++) + ")";
                    filterList.Add(Convert.ToString("13"));
                }

                if (!string.IsNullOrEmpty(strquery))
                {
                    // AGINGTAG may equal either the selected basis or 9, and both are passed as
                    // decimals. A non-numeric or empty selection makes Convert.ToDecimal throw,
                    // and the search then returns an empty DataSet.
                    strquery = strquery + " " + " and ((AGINGTAG =@" + (rbNull++) + ") or AGINGTAG = @" + (rbNull++) + ")";
                    filterList.Add((Convert.ToDecimal(rdoClcBasis.SelectedValue)));
                    filterList.Add((Convert.ToDecimal(9)));
                }

                
                if (!string.IsNullOrEmpty(strquery))
                {
                    strquery = strquery + " " + " and (DOC_DATE <=@" + (rbNull++) + ")";
                    // The format specifier has no effect on a string argument. The date text from
                    // SelectedDate.ToString is therefore parsed back by Convert.ToDateTime using
                    // the current culture, and the upper bound keeps the picked date's time part.
                    filterList.Add((Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", Date.SelectedDate.ToString()))));

                }

                if (!string.IsNullOrEmpty(strquery))
                {
                    // The last clause limits the rows to the current user's ID. For example,
                    // supplier range mode with two ticked cost centres numbers this placeholder
                    // @10, with the user ID as the eleventh value.
                    strquery = strquery + " " + " and (USR_ID =@" + (rbNull++) + ")";
                    filterList.Add(UXUtilities.User_ID);
                }
                
                // The filter string, the values as an array in placeholder order and the date text
                // go to the business layer. The master of the returned envelope is cast to a
                // DataSet.
                ds = (DataSet)BLObj.Supplier_AgeAnalysis(strquery, filterList.ToArray(), strdate).GetMaster(); 
            }
            catch
            { }
            // After a failure this is the empty DataSet created at the start, with no tables. The
            // caller's Tables[0] access then throws.
            return ds;
        }

    }
}
