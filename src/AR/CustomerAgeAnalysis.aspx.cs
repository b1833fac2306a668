/*
 * Collects filter choices for an age analysis report, turns them into a parameterized condition,
 * runs that through a business-layer call and hands the resulting Crystal Reports document to the
 * browser. There are seven filter dimensions: account code, cost centre and five analysis codes.
 * For each one, a radio list chooses between two modes. Value "0" uses a From/To range picked in
 * checklist controls. Value "1" uses the checked rows of a paged RadGrid shown on its own tab.
 * Twelve ageing bucket boundaries are derived from the first one. btnPdf_Click validates the
 * inputs, calls SearchExp to fetch the data, sets the report parameters, then stores the report in
 * Session under a fresh GUID and passes that key to a client script.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GLSetup;
using iSherp_Core.GL;
using iSherp_Core.AP;
using GLSetup.AP;
using System.Data.SqlClient;
using GLDataLayer.EDMX;
using alroRex.UserControls.CheckLists;

namespace alroRex.AR
{
    public partial class CustomerAgeAnalysis : System.Web.UI.Page
    {
        public CustomerAgeAnalysis()
        {

        }
        #region Global Variables Declaration
        private string currencycode;
        /// <summary>
        /// Code from the From supplier checklist, written by SupCheckListFrom. Like every instance
        /// field here, it lives only for the current request, because ASP.NET builds a new page
        /// object on each postback.
        /// </summary>
        private string acc_code = "";
        /// <summary>
        /// Code from the To supplier checklist, written by SupCheckListTo.
        /// </summary>
        private string acc_code1 = "";
        /// <summary>
        /// Cost centre code pair: cc_code holds the From pick and cc_code1 the To pick, set by the
        /// CC_CODE_TextChanged handlers.
        /// </summary>
        private string cc_code = "";
        private string cc_code1 = "";
        /// <summary>
        /// From/To pairs for the five analysis dimensions. The field without a suffix holds the
        /// From pick and the field ending in 1 holds the To pick, each written by the matching
        /// AN*_CODE_TextChanged handler.
        /// </summary>
        private string an1_code = "";
        private string an1_code1 = "";
        private string an2_code = "";
        private string an2_code1 = "";
        private string an3_code = "";
        private string an3_code1 = "";
        private string an4_code = "";
        private string an4_code1 = "";
        private string an5_code = "";
        private string an5_code1 = "";
        /// <summary>
        /// Supplier business object. RadgridsupplierGrid_NeedDataSource passes it to the
        /// GridPopulationCustomPaging overload that takes IBLSupplier_Setup.
        /// </summary>
        private IBLSupplier_Setup _bls = new SupplierSetup_BL();

        /// <summary>
        /// One business object per analysis dimension. The declared interface type of each field
        /// decides which GridPopulationCustomPaging overload the compiler picks for the matching
        /// grid.
        /// </summary>
        private IBLAnalysis1 analy1_BL = new Analysis1_BL();
        private IBLAnalysis2 analy2_BL = new Analysis2_BL();
        private IBLAnalysis3 analy3_BL = new Analysis3_BL();
        private IBLAnalysis4 analy4_BL = new Analysis4_BL();
        private IBLAnalysis5 analy5_BL = new Analysis5_BL();

        private static string cst_type = "";
        private static bool AP_SCREEN = false;
        #endregion Global Variables declaration
        #region Eventhandlers

        /// <summary>
        /// Subscribes to the setvalue event of all fourteen checklist controls: two for suppliers,
        /// two for cost centres and ten for the analysis dimensions. Each handler copies the chosen
        /// code and title into this page.
        /// </summary>
        private void addEventHandlers()
        {
            SupplierCheckListFrom.setvalue+= new EventHandler(SupCheckListFrom);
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
        /// Handlers are attached here rather than in Page_Load because OnInit runs on every request
        /// before postback events are raised. Without this, a checklist's setvalue raised on a
        /// postback would find no subscriber.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }
 
        #region Analysis
        /// <summary>
        /// The sender is cast with as, so an event from a control of another type gives null and
        /// the next line throws. The code goes to an1_code and the title is shown in the From title
        /// box.
        /// </summary>
        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            AnayalistCheckList obj = sender as AnayalistCheckList;
            an1_code = obj.Code;
            RadTxtBtn_TtlFrm.Text = obj.Title;

        }
        /// <summary>
        /// Mirror of the From handler for the upper end of the first analysis range; it fills
        /// an1_code1 and the To title box.
        /// </summary>
        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            AnayalistCheckList obj = sender as AnayalistCheckList;
            an1_code1 = obj.Code;
            RadTxt_TtlTo.Text = obj.Title;

        }
        /// <summary>
        /// Same pattern for the second analysis dimension, whose checklist has its own type
        /// Anayalist2CheckList.
        /// </summary>
        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist2CheckList obj = sender as Anayalist2CheckList;
            an2_code = obj.Code;
            RadTxtBtn_Ttl2.Text = obj.Title;

        }
        /// <summary>
        /// To end of the second analysis range; fills an2_code1 and RadTxt_TtlTo2.
        /// </summary>
        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist2CheckList obj = sender as Anayalist2CheckList;
            an2_code1 = obj.Code;
            RadTxt_TtlTo2.Text = obj.Title;

        }
        /// <summary>
        /// From end of the third analysis range, using Anayalist3CheckList.
        /// </summary>
        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist3CheckList obj = sender as Anayalist3CheckList;
            an3_code = obj.Code;
            RadTxtBtn_Ttl3.Text = obj.Title;

        }
        /// <summary>
        /// To end of the third analysis range.
        /// </summary>
        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist3CheckList obj = sender as Anayalist3CheckList;
            an3_code1 = obj.Code;
            RadTxt_TtlTo3.Text = obj.Title;

        }
        /// <summary>
        /// From end of the fourth analysis range, using Anayalist4CheckList.
        /// </summary>
        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist4CheckList obj = sender as Anayalist4CheckList;
            an4_code = obj.Code;
            RadTxtBtn_Ttl4.Text = obj.Title;

        }
        /// <summary>
        /// To end of the fourth analysis range.
        /// </summary>
        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist4CheckList obj = sender as Anayalist4CheckList;
            an4_code1 = obj.Code;
            RadTxt_TtlTo4.Text = obj.Title;

        }
        /// <summary>
        /// From end of the fifth analysis range, using Anayalist5CheckList.
        /// </summary>
        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist5CheckList obj = sender as Anayalist5CheckList;
            an5_code = obj.Code;
            RadTxtBtn_Ttl5.Text = obj.Title;

        }
        /// <summary>
        /// To end of the fifth analysis range.
        /// </summary>
        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist5CheckList obj = sender as Anayalist5CheckList;
            an5_code1 = obj.Code;
            RadTxt_TtlTo5.Text = obj.Title;

        }
        #endregion
        #region Suppliers
        /// <summary>
        /// The title written to RadTxtBtn_Ttl matters beyond display. When supplier range mode is
        /// on, btnPdf_Click treats an empty RadTxtBtn_Ttl as "no From supplier chosen" and stops.
        /// </summary>
        protected void SupCheckListFrom(object sender, EventArgs e)
        {
            SupplierCheckList obj = sender as SupplierCheckList;
            acc_code = obj.Cstsup_code;
            RadTxtBtn_Ttl.Text = obj.Coa_title;

        }
        /// <summary>
        /// Fills RadTxt__To, which btnPdf_Click checks in range mode the same way it checks the
        /// From title.
        /// </summary>
        protected void SupCheckListTo(object sender, EventArgs e)
        {
            SupplierCheckList obj = sender as SupplierCheckList;
            acc_code1 = obj.Cstsup_code;
            RadTxt__To.Text = obj.Coa_title;

        }

        #endregion


        #region CostOfCenters
        /// <summary>
        /// txt_From_CC_Title is the box btnPdf_Click checks when cost centre range mode ("0") is
        /// selected.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList obj = sender as CostOfCenterCheckList;
            cc_code = obj.Coa_code;
            txt_From_CC_Title.Text = obj.Coa_title;

        }
        /// <summary>
        /// Fills the To title box that btnPdf_Click checks for the upper cost centre bound.
        /// </summary>
        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList obj = sender as CostOfCenterCheckList;
            cc_code1 = obj.Coa_code;
            txt_To_CC_Title.Text = obj.Coa_title;

        }
        #endregion

        #endregion

 
        /// <summary>
        /// Keeps a DataSet in ViewState, so it is serialized into the page and returned on each
        /// postback. The getter returns null until something has been assigned.
        /// </summary>
        public DataSet _dsCurr
        {
            get
            {
                if (ViewState["_dsCurr"] != null)
                    return (DataSet)this.ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsCurr"] = value;
            }
        }

        /// <summary>
        /// Runs on every request. Title and message resets happen each time, while control defaults
        /// are set only on the first load so that posted values survive postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both FindControl casts assume the master page contains controls with these IDs of
            // type HtmlGenericControl. If they are missing, the property access throws.
            HtmlGenericControl myLable = (HtmlGenericControl)Master.FindControl("contenttitle");
            myLable.InnerText = "Customer Age Analysis";
            //Set Master Page Title
            HtmlGenericControl myDiv = (HtmlGenericControl)Master.FindControl("contentcolumn");
            {
                myDiv.Visible = true;
            }
            // Clears any message and icon left from the previous round-trip, so only errors raised
            // in this request are shown.
            Utilities.SetMessage(this.lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            // Defaults are applied only on the first GET. On postbacks the user's date, tab and
            // group values come back from view state instead.
            if (!IsPostBack)
            {
                ((AlroRex)this.Master).populateMasterPageIsCustomer = true;
                Date.SelectedDate = DateTime.Now.Date;//to set the default date as current date
                // Tabs 1 to 7 host the discrete-selection grids: 1 is suppliers, 2 is cost centres
                // and 3 to 7 are the five analysis dimensions. Each tab is enabled only when its
                // radio list switches to "1".
                RadTabStrip1.Tabs[1].Enabled = false;
                RadTabStrip1.Tabs[2].Enabled = false;
                RadTabStrip1.Tabs[3].Enabled = false;
                RadTabStrip1.Tabs[4].Enabled = false;
                RadTabStrip1.Tabs[5].Enabled = false;
                RadTabStrip1.Tabs[6].Enabled = false;
                RadTabStrip1.Tabs[7].Enabled = false;
                // All dimension controls start enabled and are then switched off below where the
                // GL parameters mark the feature as off with "0".
                Analy1.Enabled = true;
                
                Analy2.Enabled = true;
                Analy3.Enabled = true;
                Analy4.Enabled = true;
                Analy5.Enabled = true;
                CstCntr.Enabled = true;
                //from parameters if its off enabled false for both controls
                UXUtilities.GLParameters();

                // The Parameters values are read after UXUtilities.GLParameters() has run, so that
                // call has to stay ahead of these checks.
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
                if (Parameters.PAR_COSTCNTR == "0")
                {
                    CstCntr.Enabled = false;
                }

                //Group boxes by default wlll be set to the following values
                if ( string.IsNullOrEmpty(RadTxtGrp1.Text) )
                {
                    // Defaults follow the same rule pnlDays_OnTextChanged applies: bucket n is n
                    // times the first width, so 30 gives 60, 90 and so on up to 360.
                    RadTxtGrp1.Text = "30";
                }
                if (string.IsNullOrEmpty(RadTxtGrp2.Text))
                {
                    RadTxtGrp2.Text = "60";
                    // Boxes 2 to 12 are disabled once defaulted. Only the first width is edited,
                    // and pnlDays_OnTextChanged recomputes the rest from it.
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

        #region SuppliersMethods

        /// <summary>
        /// Switches supplier filtering between range mode ("0") and discrete grid selection (any
        /// other value). Range mode re-enables the checklist pop-ups and hides the supplier tab.
        /// </summary>
        protected void Sup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SupRadioButtonList.SelectedValue == "0")
            {

                // In range mode the grid page view is disabled, so any rows checked there are not
                // edited further. SearchExp reads the grid only when the value is "1".
                RadPageViewSupplier.Enabled = false;
                SupplierCheckListFrom.modalEnabled(true);
                SupplierCheckListTo.modalEnabled(true);

                RadTabStrip1.Tabs[1].Enabled = false;

            }
            else
            {                 
                // Discrete mode clears the checklist texts and title boxes, so a leftover range is
                // neither shown nor sent in the report heading built from
                // SupplierCheckListFrom/To.Text.
                RadTabStrip1.Tabs[1].Enabled = true;
                RadPageViewSupplier.Enabled = true;
                SupplierCheckListFrom.modalEnabled(false);
                SupplierCheckListTo.modalEnabled(false);
                SupplierCheckListFrom.Text = "";
                SupplierCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";

            }        

        }

        /// <summary>
        /// Same switch for cost centres. Unlike the supplier handler, it acts only on exactly "0"
        /// or "1" and does nothing for any other value.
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
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";

            }
        }

        /// <summary>
        /// RadGrid raises NeedDataSource whenever it needs rows, such as on first bind, paging,
        /// filtering or Rebind. The code and title column names passed here must match the grid's
        /// column UniqueNames.
        /// </summary>
        protected void RadgridsupplierGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {                       
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);


        }
        
        /// <summary>
        /// Loads one page of suppliers. It reads the code and title filter texts and the current
        /// page from the grid, asks the business object for that page, then sets up custom paging.
        /// It has no try/catch, so failures propagate to the grid event.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid supplierGrid, IBLSupplier_Setup _bls)
        {           
            IEnvelope _envelope = new Envelope();
            RadGrid grdView = (RadGrid)supplierGrid;
            string FilterColumnCode = v1;
            string FilterColumnDescri = v2;
            // CurrentFilterValue is whatever the user typed in that column's filter box, which is
            // empty when no filter is set. Both texts go to the business call as filters.
            string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;

            string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
            int PageIndex = grdView.CurrentPageIndex;
            int PageSize = grdView.PageSize;
            string _User_ID = UXUtilities.User_ID;
            // The business call receives the zero-based page index, page size, both filter texts
            // and the constant "1".
            _envelope = _bls.GetGridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri, "1");
            DataSet _dataSet = (DataSet)_envelope.GetMaster();
            // GetDetail is unboxed straight to int, so it must hold a boxed int. Any other type,
            // including long, throws InvalidCastException.
            int _rows = (int)_envelope.GetDetail();
            // With AllowCustomPaging the grid treats the bound DataSet as a single page and builds
            // its pager from VirtualItemCount. For example, 95 total rows with PageSize 10 show 10
            // pages.
            grdView.VirtualItemCount = _rows;
            grdView.AllowPaging = true;
            grdView.AllowCustomPaging = true;
            grdView.DataSource = _dataSet;
        }

        /// <summary>
        /// Mirrors a row checkbox onto the row's selected state. The checkbox's NamingContainer is
        /// its grid row. Afterwards the header checkbox is set to checked.
        /// </summary>
        protected void RadgridsupplierGridToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            bool checkHeader = true;

            // Takes the first header item of the supplier grid. The header checkbox ID here is
            // "headerChkbox", while the other grids use "headerChckbox", so each must match its
            // own markup.
            GridHeaderItem headerItem = RadgridsupplierGrid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// The header checkbox sets every row's "SupchkH" checkbox and its selection to its own
        /// state. MasterTableView.Items holds only the rows bound for the current page, so this
        /// select-all covers that page.
        /// </summary>
        protected void RadgridsupplierGridToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            // A row without a "SupchkH" control makes FindControl return null, and the property
            // access then throws.
            foreach (GridDataItem dataItem in RadgridsupplierGrid.MasterTableView.Items)
            {

                (dataItem.FindControl("SupchkH") as CheckBox).Checked = headerCheckBox.Checked;
               
                dataItem.Selected = headerCheckBox.Checked;

            }

        }
        #endregion

        #region CstcenterMethods
        /// <summary>
        /// Row toggle for the cost centre grid. It works like the supplier version but looks for
        /// the header checkbox "headerChckbox".
        /// </summary>
        protected void RadGridDscrtCstCntrToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            bool checkHeader = true;

            GridHeaderItem headerItem = RadGridDscrtCstCntr.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }

        /// <summary>
        /// Select-all for the cost centre grid over the rows currently bound. It drives the
        /// "CCchkH" checkboxes, which SearchExp later reads.
        /// </summary>
        protected void RadGridDscrtCstCntrToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in RadGridDscrtCstCntr.MasterTableView.Items)
            {
                (dataItem.FindControl("CCchkH") as CheckBox).Checked = headerCheckBox.Checked;

               

                dataItem.Selected = headerCheckBox.Checked;
            }

        }

        //Analysis1
        protected void RadGridgrd_analy1ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            // Row toggle for the first analysis grid. The row's selection follows its checkbox,
            // then the header checkbox is set to checked.
            bool checkHeader = true;

            GridHeaderItem headerItem = grd_analy1.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// Select-all for the first analysis grid, driving the "Ana1chkH" checkboxes that SearchExp
        /// reads when Ana1 is "1".
        /// </summary>
        protected void RadGridgrd_analy1ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in grd_analy1.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana1chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;

            }

        }

        //Analysis2
        protected void RadGridgrd_analy2ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            // Row toggle for the second analysis grid.
            bool checkHeader = true;

            GridHeaderItem headerItem = grd_analy2.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// Select-all for the second analysis grid via "Ana2chkH".
        /// </summary>
        protected void RadGridgrd_analy2ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in grd_analy2.MasterTableView.Items)
            {
                (dataItem.FindControl("Ana2chkH") as CheckBox).Checked = headerCheckBox.Checked;

                dataItem.Selected = headerCheckBox.Checked;
            }
        }
        //Analysis3
        protected void RadGridgrd_analy3ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            // Row toggle for the third analysis grid.
            bool checkHeader = true;

            GridHeaderItem headerItem = grd_analy3.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// Select-all for the third analysis grid via "Ana3chkH".
        /// </summary>
        protected void RadGridgrd_analy3ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in grd_analy3.MasterTableView.Items)
            {
              
                (dataItem.FindControl("Ana3chkH") as CheckBox).Checked = headerCheckBox.Checked;

                dataItem.Selected = headerCheckBox.Checked;
            }

        }
        //Analysis4
        protected void RadGridgrd_analy4ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            // Row toggle for the fourth analysis grid.
            bool checkHeader = true;

            GridHeaderItem headerItem = grd_analy4.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// Select-all for the fourth analysis grid via "Ana4chkH".
        /// </summary>
        protected void RadGridgrd_analy4ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in grd_analy4.MasterTableView.Items)
            {              
                (dataItem.FindControl("Ana4chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }

        }

        //Analysis5
        protected void RadGridgrd_analy5ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;

            // Row toggle for the fifth analysis grid.
            bool checkHeader = true;

            GridHeaderItem headerItem = grd_analy5.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChckbox") as CheckBox).Checked = checkHeader;

        }
        /// <summary>
        /// Select-all for the fifth analysis grid via "Ana5chkH".
        /// </summary>
        protected void RadGridgrd_analy5ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in grd_analy5.MasterTableView.Items)
            {
                
                (dataItem.FindControl("Ana5chkH") as CheckBox).Checked = headerCheckBox.Checked;

                dataItem.Selected = headerCheckBox.Checked;
            }

        }

        #endregion

        #region cost of Centre
        /// <summary>
        /// A new CostCenters object is created on each data request. Because it is typed
        /// IBLCostOfCenters, the call binds to the cost centre overload of
        /// GridPopulationCustomPaging.
        /// </summary>
        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLCostOfCenters _blcc = new CostCenters();
            
                GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGridDscrtCstCntr, _blcc);
            
         
        }

        /// <summary>
        /// Same custom-paging flow as the supplier overload, but it calls GridPopulationResult with
        /// four arguments. It has no error handling, so exceptions reach the grid event.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCostOfCenters _blcc)
        {
            IEnvelope _envelope = new Envelope();
            RadGrid grdView = (RadGrid)GridID;
            string FilterCode = FilterColumnCode;
            string FilterDescri = FilterColumnDescri;
            string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            int PageIndex = grdView.CurrentPageIndex;
            int PageSize = grdView.PageSize;
            _envelope = _blcc.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
            DataSet _dataSet = (DataSet)_envelope.GetMaster();
            int _rows = (int)_envelope.GetDetail();
            grdView.VirtualItemCount = _rows;
            grdView.AllowPaging = true;
            grdView.AllowCustomPaging = true;
            grdView.DataSource = _dataSet;
        }

        /// <summary>
        /// Styles cost centre rows as they bind. Rows whose CC_TYPE cell reads "1" get a heavier
        /// font on their description and masked code cells.
        /// </summary>
        protected void DscrtCstCntr_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                string connString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string connStringg = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

                // Only data rows have the named column cells. Header, footer and pager items are
                // skipped by this type test.
                if (e.Item is GridDataItem)
                    {
                        GridDataItem item = (GridDataItem)e.Item;
                        string cc_lvl = item["CC_LVL"].Text;
                        string cc_type = item["CC_TYPE"].Text;
                        // This local cc_code hides the page field of the same name inside this
                        // block. The field keeps the value from the checklist handler.
                        string cc_code = item["CC_COSTCNTR_CODE"].Text;
                    // The comparison uses the cell's rendered text, so the value must arrive as
                    // exactly "1" with no padding.
                    if (cc_type == "1")
                    {
                        TableCell item__1 = item["CC_DESC"];
                        item__1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell item__2 = item["CC_COSTCNTR_CODE_MASK"];
                        item__2.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";


                    }
                }
            }
            catch (Exception ex)
            {

                // Styling errors are only logged. The row still renders, just without the font
                // change.
                ErrorLogger.AddError(ex);
            }
        }
        #endregion

        #region Analysis

        #region Analysis and Analysis 1 Binding
        #region Grid Methods
        /// <summary>
        /// Loads a page of the first analysis grid. The outer catch handles anything thrown before
        /// the overload's own try block begins.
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
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Analysis 1 overload. It follows the same custom-paging steps as the others, but catches
        /// its own errors, logs them and shows the message. When that happens the grid gets no
        /// DataSource for this bind.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis1 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grdView = (RadGrid)GridID;
                string FilterCode = FilterColumnCode;
                string FilterDescri = FilterColumnDescri;
                string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

                string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
                int PageIndex = grdView.CurrentPageIndex;
                int PageSize = grdView.PageSize;
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
                DataSet _dataSet = (DataSet)_envelope.GetMaster();
                int _rows = (int)_envelope.GetDetail();
                grdView.VirtualItemCount = _rows;
                grdView.AllowPaging = true;
                grdView.AllowCustomPaging = true;
                grdView.DataSource = _dataSet;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Data request for the second analysis grid, filtered on AN2_CODE and AN2_DESC.
        /// </summary>
        protected void grd_analy2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Analysis 2 overload, selected by the IBLAnalysis2 type of analy2_BL. Error handling is
        /// the same as for analysis 1.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis2 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grdView = (RadGrid)GridID;
                string FilterCode = FilterColumnCode;
                string FilterDescri = FilterColumnDescri;
                string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

                string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
                int PageIndex = grdView.CurrentPageIndex;
                int PageSize = grdView.PageSize;
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
                DataSet _dataSet = (DataSet)_envelope.GetMaster();
                int _rows = (int)_envelope.GetDetail();
                grdView.VirtualItemCount = _rows;
                grdView.AllowPaging = true;
                grdView.AllowCustomPaging = true;
                grdView.DataSource = _dataSet;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Data request for the third analysis grid.
        /// </summary>
        protected void grd_analy3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Analysis 3 overload, selected by IBLAnalysis3.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis3 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grdView = (RadGrid)GridID;
                string FilterCode = FilterColumnCode;
                string FilterDescri = FilterColumnDescri;
                string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

                string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
                int PageIndex = grdView.CurrentPageIndex;
                int PageSize = grdView.PageSize;
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
                DataSet _dataSet = (DataSet)_envelope.GetMaster();
                int _rows = (int)_envelope.GetDetail();
                grdView.VirtualItemCount = _rows;
                grdView.AllowPaging = true;
                grdView.AllowCustomPaging = true;
                grdView.DataSource = _dataSet;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Data request for the fourth analysis grid.
        /// </summary>
        protected void grd_analy4_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Analysis 4 overload, selected by IBLAnalysis4.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis4 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grdView = (RadGrid)GridID;
                string FilterCode = FilterColumnCode;
                string FilterDescri = FilterColumnDescri;
                string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

                string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
                int PageIndex = grdView.CurrentPageIndex;
                int PageSize = grdView.PageSize;
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
                DataSet _dataSet = (DataSet)_envelope.GetMaster();
                int _rows = (int)_envelope.GetDetail();
                grdView.VirtualItemCount = _rows;
                grdView.AllowPaging = true;
                grdView.AllowCustomPaging = true;
                grdView.DataSource = _dataSet;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Data request for the fifth analysis grid.
        /// </summary>
        protected void grd_analy5_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("AN5_CODE", "AN5_DESC", grd_analy5, analy5_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Analysis 5 overload, selected by IBLAnalysis5.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis5 _bls)
        {
            try
            {
                IEnvelope _envelope = new Envelope();
                RadGrid grdView = (RadGrid)GridID;
                string FilterCode = FilterColumnCode;
                string FilterDescri = FilterColumnDescri;
                string FilterTextCode = grdView.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;

                string FilterTextDescri = grdView.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
                int PageIndex = grdView.CurrentPageIndex;
                int PageSize = grdView.PageSize;
                _envelope = _bls.GridPopulationResult(PageIndex, PageSize, FilterTextCode, FilterTextDescri);
                DataSet _dataSet = (DataSet)_envelope.GetMaster();
                int _rows = (int)_envelope.GetDetail();
                grdView.VirtualItemCount = _rows;
                grdView.AllowPaging = true;
                grdView.AllowCustomPaging = true;
                grdView.DataSource = _dataSet;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

        }

            #endregion
       #endregion

        /// <summary>
        /// Switches the first analysis dimension between range mode ("0", with the checklist
        /// pop-ups active) and grid mode ("1", where pnlList and tab 3 are enabled).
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
                // Entering grid mode clears the range pickers and title boxes, so SearchExp's
                // range branch has nothing left over if the user switches back.
                RadTabStrip1.Tabs[3].Enabled = true;
                pnlList.Enabled = true;
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                RadTxtBtn_TtlFrm.Text = "";
                RadTxt_TtlTo.Text = "";

            }
        }
        /// <summary>
        /// Second analysis dimension. It toggles RadAjaxPanel1 and tab 4, and clears the range
        /// controls when grid mode is chosen.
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
        /// Third analysis dimension. It toggles RadAjaxPanel2 and tab 5.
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
        /// Fourth analysis dimension. It toggles RadAjaxPanel3 and tab 6.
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
        /// Fifth analysis dimension. This one enables or disables grd_analy5 itself rather than a
        /// panel, together with tab 7.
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
        #region GroupByMethods

        /// <summary>
        /// Rebuilds the ageing buckets from the first width whenever it changes. Each bucket n
        /// becomes n times the first, so the twelve boundaries stay evenly spaced.
        /// </summary>
        protected void pnlDays_OnTextChanged(object sender, EventArgs args)
        {
            // Emptying the first width empties every later box. btnPdf_Click then refuses to run
            // until a width is entered again.
            if (this.RadTxtGrp1.Text == "")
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
            else if (RadTxtGrp1.Text != "" || RadTxtGrp2.Text != "" || RadTxtGrp3.Text != "" || RadTxtGrp4.Text != ""
                || RadTxtGrp5.Text != "" || RadTxtGrp6.Text != "" || RadTxtGrp7.Text != "" || RadTxtGrp8.Text != ""
                || RadTxtGrp9.Text != "" || RadTxtGrp10.Text != "" || RadTxtGrp11.Text != "" || RadTxtGrp12.Text != "")
            {
                // Example: a first width of 45 gives 90, 135, 180 and so on up to 540 for the
                // twelfth box. Non-numeric text makes Convert.ToInt32 throw FormatException, and
                // this handler has no catch.
                int Grp1 = Convert.ToInt32(RadTxtGrp1.Text);
                int Grp2 = Grp1 + Grp1;
                RadTxtGrp2.Value = Grp2;
                int Grp3 = Grp1 + Grp2;
                RadTxtGrp3.Value = Grp3;
                int Grp4 = Grp1 + Grp3;
                RadTxtGrp4.Value = Grp4;
                int Grp5 = Grp1 + Grp4;
                RadTxtGrp5.Value = Grp5;
                int Grp6 = Grp1 + Grp5;
                RadTxtGrp6.Value = Grp6;
                int Grp7 = Grp1 + Grp6;
                RadTxtGrp7.Value = Grp7;
                int Grp8 = Grp1 + Grp7;
                RadTxtGrp8.Value = Grp8;
                int Grp9 = Grp1 + Grp8;
                RadTxtGrp9.Value = Grp9;
                int Grp10 = Grp1 + Grp9;
                RadTxtGrp10.Value = Grp10;
                int Grp11 = Grp1 + Grp10;
                RadTxtGrp11.Value = Grp11;
                int Grp12 = Grp1 + Grp11;
                RadTxtGrp12.Value = Grp12;
             
            }
            else
            {
                Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }
        }
        #endregion
          
        protected void Clc_SelectedIndexChanged(object sender, EventArgs args)
        {
            
        }

        #region Printmethod
        /// <summary>
        /// Validates the form, fetches the data, fills a Crystal report and opens it via client
        /// script. Each failed check shows a message and returns before any data access.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)

        {
            try
            {            
                // SelectedDate is nullable. Its ToString gives an empty string when no date is
                // picked, which is what this check detects.
                string frmDate = Date.SelectedDate.ToString();
                if (frmDate == "")
                {
                    Utilities.SetMessage(this.lblMessage, " Date field can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (SupRadioButtonList.SelectedValue == "0" && RadTxtBtn_Ttl.Text == "")
                {
                    Utilities.SetMessage(this.lblMessage, " Supplier field can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (SupRadioButtonList.SelectedValue == "0" && RadTxt__To.Text == "")
                {
                    Utilities.SetMessage(this.lblMessage, " Supplier field can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (CstCntr_Btn.SelectedValue == "0" && txt_From_CC_Title.Text == "")
                {
                    // Cost centre range mode needs both title boxes filled by the checklist
                    // handlers.
                    Utilities.SetMessage(this.lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (CstCntr_Btn.SelectedValue == "0" && txt_To_CC_Title.Text == "")
                {
                    Utilities.SetMessage(this.lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp1.Text))
                {
                    // All twelve group boxes must be non-empty. Their contents are parsed as
                    // integers further down.
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp2.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp3.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp4.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp5.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp6.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp7.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp8.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp9.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp10.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp11.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else if (string.IsNullOrEmpty(RadTxtGrp12.Text))
                {
                    Utilities.SetMessage(this.lblMessage, " Group can not be empty", MessageType.Error);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;
                    return;
                }
                else
                {

                    imgsuccess.Visible = false;
                    imgerror.Visible = false;

                    // SearchExp returns an empty DataSet with no tables when its query fails.
                    // Tables[0] then throws, and the outer catch reports "No record found".
                    DataSet ds = SearchExp();
                   
                    ReportDocument reportDocument = new ReportDocument();

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The table is renamed before SetDataSource so that its name matches the
                        // table name the report binds to.
                        if (ds != null && ds.Tables.Count > 0)
                            ds.Tables[0].TableName = "CustomerAgeAnalysis";

                        string reportPath = Server.MapPath("~/AR_REPORTS/MainReports/CustomerAgeAnalysis.rpt");


                        reportDocument.Load(reportPath);
                        reportDocument.SetDataSource(ds);
                        string report;
                        // .Value is safe here because the empty-date check above has already
                        // returned when no date was chosen.
                        string DatePara = Date.SelectedDate.Value.ToShortDateString();
                        bool ShwNtDueAmnt = chkbxNtDueAmnt.Checked;


                        // Each box is parsed with Convert.ToInt32. Text that is not a whole number
                        // throws FormatException, which lands in the outer catch with the generic
                        // message.
                        string txt = Convert.ToString(RadTxtGrp1.Text);
                        int Grp1 = Convert.ToInt32(txt);

                       string txt1 = Convert.ToString(RadTxtGrp2.Text);
                      int Grp2 = Convert.ToInt32(txt1);

                        string txt2 = Convert.ToString(RadTxtGrp3.Text);
                int Grp3 = Convert.ToInt32(txt2);


                        string txt3 = Convert.ToString(RadTxtGrp4.Text);
                int Grp4 = Convert.ToInt32(txt3);


                        string txt4 = Convert.ToString(RadTxtGrp5.Text);
                         int Grp5 = Convert.ToInt32(txt4);


                        string txt5 = Convert.ToString(RadTxtGrp6.Text);
                      int Grp6 = Convert.ToInt32(txt5);


                        string txt6 = Convert.ToString(RadTxtGrp7.Text);
                  int Grp7 = Convert.ToInt32(txt6);

                        string txt7 = Convert.ToString(RadTxtGrp8.Text);
                       int Grp8 = Convert.ToInt32(txt7);

                        string txt8 = Convert.ToString(RadTxtGrp9.Text);
                       int Grp9 = Convert.ToInt32(txt8);

                        string txt9 = Convert.ToString(RadTxtGrp10.Text);
                          int Grp10 = Convert.ToInt32(txt9);

                        string txt10 = Convert.ToString(RadTxtGrp11.Text);
                       int Grp11 = Convert.ToInt32(txt10);

                        string txt11 = Convert.ToString(RadTxtGrp12.Text);
                        int Grp12 = Convert.ToInt32(txt11);

                        bool chkDueAmnt = chkbxDueAmnt.Checked;
                   
                        bool chkSum = chkbxSum.Checked;

                        //this labbel holds the date for which we need age analysis as at
                        if (frmDate != "")
                        {
                            // The heading text depends on the summary checkbox: unticked gives the
                            // "Detail" wording and ticked gives the "Summary" wording, each
                            // followed by the short-date string.
                            string Detaildate = Date.SelectedDate.Value.ToShortDateString();
                            string DetailDate = "";

                            if (chkbxSum.Checked == false)
                        { 
                            if (Detaildate == null)
                            {
                                DetailDate = "";
                            }
                            else
                            {
                                DetailDate = " Age Analysis Detail As At  " + Detaildate;
                            }
                        }

                        if (chkbxSum.Checked == true)
                        {
                            if (Detaildate == null)
                            {
                                DetailDate = "";
                            }
                            else
                            {
                                DetailDate = " Age Analysis Summary As At  " + Detaildate;
                            }
                        }

                            // The heading shows the raw checklist texts, hyphens included.
                            // SearchExp strips hyphens from the supplier and cost centre bounds
                            // before filtering.
                            string codeFrom = SupplierCheckListFrom.Text;
                            string codeTo = SupplierCheckListTo.Text;
                            string costCentreFrom = CostOfCenterCheckListFrom.Text;
                            string costCentreTo = CostOfCenterCheckListTo.Text;
                            //report parameters
                            report = "( A/c Code From : " + codeFrom + "  to  " + codeTo + ")"; ;
                        // Cost centre heading, built the same way from the cost centre checklist
                        // texts. In grid mode both texts are empty.
                        string CC_CONTEXT = "(A / c Code From: " + costCentreFrom + "  to  " + costCentreTo + ")";

                        // Each parameter name must exist in the .rpt. SetParameterValue throws for
                        // an unknown name, which ends in the outer catch.
                        reportDocument.SetParameterValue("_CCStatus", CC_CONTEXT);
                        reportDocument.SetParameterValue("report", report);
                            reportDocument.SetParameterValue("DetailDate", DetailDate);
                        }

                        //Footer
                        string puser = UXUtilities.User;
                        // The footer joins the version, the current date as dd/MM/yyyy, the time
                        // as HH: mm:ss (with a space after the first colon) and the user name.
                        string version = UXUtilities.version;
                        string footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + puser;
                        reportDocument.SetParameterValue("Footer", footer);

                        //report parameters
                        reportDocument.SetParameterValue("DatePara", DatePara.ToString());
                        // Passes the not-due checkbox state so the report can use it.
                        reportDocument.SetParameterValue("ShwNtDueAmnt", ShwNtDueAmnt);

                        // The twelve bucket boundaries are passed as integers, in order, for the
                        // report's ageing columns.
                        reportDocument.SetParameterValue("Grp1", Grp1);
                        reportDocument.SetParameterValue("Grp2", Grp2);
                        reportDocument.SetParameterValue("Grp3", Grp3);
                        reportDocument.SetParameterValue("Grp4", Grp4);
                        reportDocument.SetParameterValue("Grp5", Grp5);
                        reportDocument.SetParameterValue("Grp6", Grp6);
                        reportDocument.SetParameterValue("Grp7", Grp7);
                        reportDocument.SetParameterValue("Grp8", Grp8);
                        reportDocument.SetParameterValue("Grp9", Grp9);
                        reportDocument.SetParameterValue("Grp10", Grp10);
                        reportDocument.SetParameterValue("Grp11", Grp11);
                        reportDocument.SetParameterValue("Grp12", Grp12);


                        // Flags for due amounts and for summary mode go to the report as booleans.
                        reportDocument.SetParameterValue("chkbxDueAmnt", chkDueAmnt);
                     
                        reportDocument.SetParameterValue("chkbxSum", chkSum);

                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        lblMessage.Visible = false;                        
                        // A fresh GUID is the Session key for the filled report. The startup
                        // script passes the same key to showAlert, so the client side can ask for
                        // this exact report. Nothing here removes the entry.
                        string crr = Guid.NewGuid().ToString();
                        Session[crr] = reportDocument;
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + crr + "');", true);

                    }
                    else
                    {
                        // The query ran but returned no rows for the chosen filters.
                        Utilities.SetMessage(this.lblMessage, "No record found for the given criteria ", MessageType.Error);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;

                    }



                }


            }
            catch (Exception ex)
            {
                // Every exception in this handler is logged and shown to the user as "No record
                // found". The real cause appears only in the error log.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, "No record found for the given criteria ", MessageType.Error);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;

            }
        }
        //Search Functions
        public DataSet SearchExp()
        {
            // Builds a WHERE condition with numbered placeholders (@0, @1, …) plus a value list in
            // the same order, then asks the business layer for the data. On any error it returns
            // an empty DataSet with no tables.
            DataSet ds = new DataSet();
            iSherp_Core.AR.Reports.MainReports.IBLCustomerAgeAnalysis _custAgeAnalysis = new GLSetup.AR.Reports.MainReports.CustomerAgeAnalysis_BL();
            try
            {
                string SuppliersFrm = SupplierCheckListFrom.Text;
                // Hyphens are removed from the supplier and cost centre range bounds before they
                // are compared with CST_CODE and IM_COSTCNTR_CODE. Analysis bounds are used as
                // typed.
                string SuppliersFrm1 = SuppliersFrm.Replace("-", string.Empty);

                string SuppliersTo = SupplierCheckListTo.Text;
                string SuppliersTo1 = SuppliersTo.Replace("-", string.Empty);


                string CostCntrFrm = CostOfCenterCheckListFrom.Text;
                string CostCntrFrm1 = CostCntrFrm.Replace("-", string.Empty);

                string CostCntrTo = CostOfCenterCheckListTo.Text;
                string CostCntrTo1 = CostCntrTo.Replace("-", string.Empty);


                string AnalysisFrm = AnayalistCheckListFrom.Text;
                string AnalysisTo = AnayalistCheckListTo.Text;

                string AnalysisFrm1 = Anayalist2CheckListFrom.Text;
                string AnalysisTo1 = Anayalist2CheckListTo.Text;

                string AnalysisFrm2 = Anayalist3CheckListFrom.Text;
                string AnalysisTo2 = Anayalist3CheckListTo.Text;

                string AnalysisFrm3 = Anayalist4CheckListFrom.Text;
                string AnalysisTo3 = Anayalist4CheckListTo.Text;


                string AnalysisFrm4 = Anayalist5CheckListFrom.Text;
                string AnalysisTo4 = Anayalist5CheckListTo.Text;

                // Each radio value picks a mode for its dimension: "0" adds a >= / <= range and
                // "1" adds an OR list of checked grid rows. Any other value adds nothing.
                string Sup = SupRadioButtonList.SelectedValue;
                string CstCntr = CstCntr_Btn.SelectedValue;
                string Ana1 = Ana1RadioButtonList.SelectedValue;
                string Ana2 = Ana2RadioButtonList.SelectedValue;
                string Ana3 = Ana3RadioButtonList.SelectedValue;
                string Ana4 = Ana4RadioButtonList.SelectedValue;
                string Ana5 = Ana5RadioButtonList.SelectedValue;

                string frmDate = Date.SelectedDate.ToString();
              
                // _id numbers the placeholders and _valueList holds their values. Every @n
                // appended must have exactly one value added in the same order. Otherwise the
                // values bind to the wrong placeholders.
                int _id = 0;
                string Condition = string.Empty;

                List<object> _valueList = new List<object>();
                List<object> _valueListSO = new List<object>();

                string _Consolndicator = string.Empty;

                string _CURR_YEAR = UXUtilities.Curr_Year;

                // Condition is still empty at this point, so the second branch is the one taken.
                // With "C-001" and "C-050" it adds " (CST_CODE >=@0 and CST_CODE <=@1)" and the
                // values "C001" and "C050".
                if (Sup == "0")
                {
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (CST_CODE >=@" + _id++ + " and CST_CODE <=@" + _id++ + ")";
                        _valueList.Add(SuppliersFrm1.ToString());
                        _valueList.Add(SuppliersTo1.ToString());
                    }
                    else
                    {
                        Condition += " (CST_CODE >=@" + _id++ + " and CST_CODE <=@" + _id++ + ")";
                        _valueList.Add(SuppliersFrm1.ToString());
                        _valueList.Add(SuppliersTo1.ToString());
                    }
                }

                // Grid mode: each checked supplier row adds " (CST_CODE =@n)OR" and its
                // CST_CODE_MASK key. The keys are joined with commas and later split back into one
                // value per placeholder, which holds as long as no key contains a comma.
                if (Sup == "1")
                {

                    string CST_CODE = "";
                    string _role = "";
                    string _role1 = "";
                    string _role11 = "";
                    string Msg2 = "";
                    foreach (GridDataItem item in RadgridsupplierGrid.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("SupchkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            CST_CODE = item.GetDataKeyValue("CST_CODE_MASK").ToString();
                            _role += " (CST_CODE =@" + _id++ + ")" + "OR";
                            _role1 += CST_CODE + ",";
                            // The trailing comma is dropped on every pass, so after the loop
                            // _role11 lists the checked keys without a final comma.
                            _role11 = _role1.Length > 0 ? _role1.Remove(_role1.Length - 1, 1) : string.Empty;
                        }
                    }
                    // With nothing checked, _role11 is empty and Split returns one empty string.
                    // That value is never added, because Msg2 is empty too.
                    string[] _role2 = _role11.Split(',');
                    // Removes the final "OR". For example, " (CST_CODE =@0)OR (CST_CODE =@1)OR"
                    // becomes " (CST_CODE =@0)OR (CST_CODE =@1)".
                    Msg2 = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;

                    // When an earlier filter exists, the OR list is joined with "and(" … ")".
                    // Otherwise it is just wrapped in brackets.
                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2))
                    {
                        Condition = Condition + "and(" + Msg2 + ")";
                        _valueList.AddRange(_role2);
                    }
                    else if (!string.IsNullOrEmpty(Msg2))
                    {
                        Condition = Condition + "(" + Msg2 + ")";
                        _valueList.AddRange(_role2);
                    }

                }

                // Cost centre range on IM_COSTCNTR_CODE. Example: after a supplier range it adds "
                // and (IM_COSTCNTR_CODE >=@2 and IM_COSTCNTR_CODE <=@3)" with the hyphen-stripped
                // bounds.
                if (CstCntr == "0")
                {
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_COSTCNTR_CODE >=@" + _id++ + " and IM_COSTCNTR_CODE <=@" + _id++ + ")";
                        _valueList.Add(CostCntrFrm1.ToString());
                        _valueList.Add(CostCntrTo1.ToString());

                    }
                    else
                    {
                        Condition += " (IM_COSTCNTR_CODE >=@" + _id++ + " and IM_COSTCNTR_CODE <=@" + _id++ + ")";
                        _valueList.Add(CostCntrFrm1.ToString());
                        _valueList.Add(CostCntrTo1.ToString());
                    }
                }

                // Cost centre grid mode. It uses the CC_COSTCNTR_CODE_MASK data key and the
                // "CCchkH" checkboxes, then builds the same OR list as the supplier branch.
                // Example with rows A1 and B2 checked after a supplier range: "and(
                // (IM_COSTCNTR_CODE =@2)OR (IM_COSTCNTR_CODE =@3))" with the values "A1" and "B2".
                if (CstCntr == "1")
                {

                    string CST_CODE_CC = "";
                    string _role = "";
                    string _role_CC = "";
                    string _role11_CC = "";
                    string Msg2_CC = "";
                    foreach (GridDataItem item in RadGridDscrtCstCntr.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("CCchkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            CST_CODE_CC = item.GetDataKeyValue("CC_COSTCNTR_CODE_MASK").ToString();

                            _role += " (IM_COSTCNTR_CODE =@" + _id++ + ")" + "OR";
                            _role_CC += CST_CODE_CC + ",";
                            _role11_CC = _role_CC.Length > 0 ? _role_CC.Remove(_role_CC.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_CC = _role11_CC.Split(',');
                    Msg2_CC = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_CC))
                    {
                        Condition = Condition + "and(" + Msg2_CC + ")";
                        _valueList.AddRange(_role2_CC);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_CC))
                    {
                        Condition = Condition + "(" + Msg2_CC + ")";
                        _valueList.AddRange(_role2_CC);
                    }

                }

                //Analysis
                if (Ana1 == "0" && !string.IsNullOrEmpty(AnalysisFrm) )
                {
                    // The first analysis range is added whenever the From text is non-empty, even
                    // if the To text is empty. The other four dimensions require both bounds.
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_ANALYSIS1 >=@" + _id++ + " and IM_ANALYSIS1 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm.ToString());
                        _valueList.Add(AnalysisTo.ToString());

                    }
                    else
                    {
                        Condition += " (IM_ANALYSIS1 >=@" + _id++ + " and IM_ANALYSIS1 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm.ToString());
                        _valueList.Add(AnalysisTo.ToString());
                    }
                }

                // First analysis grid mode. It reads "Ana1chkH" and the AN1_CODE key, and compares
                // against IM_ANALYSIS1.
                if (Ana1 == "1")
                {

                    string Analysis_CODE = "";
                    string _role = "";
                    string _role_Analysis = "";
                    string _role11_Analysis = "";
                    string Msg2_Analysis = "";
                    foreach (GridDataItem item in grd_analy1.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("Ana1chkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            Analysis_CODE = item.GetDataKeyValue("AN1_CODE").ToString();
                            _role += " (IM_ANALYSIS1 =@" + _id++ + ")" + "OR";
                            _role_Analysis += Analysis_CODE + ",";
                            _role11_Analysis = _role_Analysis.Length > 0 ? _role_Analysis.Remove(_role_Analysis.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_Analysis = _role11_Analysis.Split(',');
                    Msg2_Analysis = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "and(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }

                }
                //Analysis 2
                if (Ana2 == "0" && !string.IsNullOrEmpty(AnalysisFrm1) && !string.IsNullOrEmpty(AnalysisTo1))
                {
                    // The second analysis range is added only when both From and To are filled.
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_ANALYSIS2 >=@" + _id++ + " and IM_ANALYSIS2 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm1.ToString());
                        _valueList.Add(AnalysisTo1.ToString());

                    }
                    else
                    {
                        Condition += " (IM_ANALYSIS2 >=@" + _id++ + " and IM_ANALYSIS2 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm1.ToString());
                        _valueList.Add(AnalysisTo1.ToString());
                    }
                }

                // Second analysis grid mode, using "Ana2chkH", the AN2_CODE key and IM_ANALYSIS2.
                if (Ana2 == "1")
                {

                    string Analysis_CODE = "";
                    string _role = "";
                    string _role_Analysis = "";
                    string _role11_Analysis = "";
                    string Msg2_Analysis = "";

                    foreach (GridDataItem item in grd_analy2.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("Ana2chkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            Analysis_CODE = item.GetDataKeyValue("AN2_CODE").ToString();
                            _role += " (IM_ANALYSIS2 =@" + _id++ + ")" + "OR";
                            _role_Analysis += Analysis_CODE + ",";
                            _role11_Analysis = _role_Analysis.Length > 0 ? _role_Analysis.Remove(_role_Analysis.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_Analysis = _role11_Analysis.Split(',');
                    Msg2_Analysis = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "and(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }

                }
                //Analysis 3
                if (Ana3 == "0" && !string.IsNullOrEmpty(AnalysisFrm2) && !string.IsNullOrEmpty(AnalysisTo2))
                {
                    // Third analysis range, added only when both bounds are filled.
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_ANALYSIS3 >=@" + _id++ + " and IM_ANALYSIS3 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm2.ToString());
                        _valueList.Add(AnalysisTo2.ToString());

                    }
                    else
                    {
                        Condition += " (IM_ANALYSIS3 >=@" + _id++ + " and IM_ANALYSIS3 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm2.ToString());
                        _valueList.Add(AnalysisTo2.ToString());
                    }
                }

                // Third analysis grid mode, using "Ana3chkH", AN3_CODE and IM_ANALYSIS3.
                if (Ana3 == "1")
                {

                    string Analysis_CODE = "";
                    string _role = "";
                    string _role_Analysis = "";
                    string _role11_Analysis = "";
                    string Msg2_Analysis = "";

                    foreach (GridDataItem item in grd_analy3.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("Ana3chkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            Analysis_CODE = item.GetDataKeyValue("AN3_CODE").ToString();
                            _role += " (IM_ANALYSIS3 =@" + _id++ + ")" + "OR";
                            _role_Analysis += Analysis_CODE + ",";
                            _role11_Analysis = _role_Analysis.Length > 0 ? _role_Analysis.Remove(_role_Analysis.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_Analysis = _role11_Analysis.Split(',');
                    Msg2_Analysis = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;


                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "and(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }

                }
                //Analysis 4
                if (Ana4 == "0" && !string.IsNullOrEmpty(AnalysisFrm3) && !string.IsNullOrEmpty(AnalysisTo3))
                {
                    // Fourth analysis range, added only when both bounds are filled.
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_ANALYSIS4 >=@" + _id++ + " and IM_ANALYSIS4 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm3.ToString());
                        _valueList.Add(AnalysisTo3.ToString());

                    }
                    else
                    {
                        Condition += " (IM_ANALYSIS4 >=@" + _id++ + " and IM_ANALYSIS4 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm3.ToString());
                        _valueList.Add(AnalysisTo3.ToString());
                    }
                }

                // Fourth analysis grid mode, using "Ana4chkH", AN4_CODE and IM_ANALYSIS4.
                if (Ana4 == "1")
                {

                    string Analysis_CODE = "";
                    string _role = "";
                    string _role_Analysis = "";
                    string _role11_Analysis = "";
                    string Msg2_Analysis = "";

                    foreach (GridDataItem item in grd_analy4.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("Ana4chkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            Analysis_CODE = item.GetDataKeyValue("AN4_CODE").ToString();
                            _role += " (IM_ANALYSIS4 =@" + _id++ + ")" + "OR";
                            _role_Analysis += Analysis_CODE + ",";
                            _role11_Analysis = _role_Analysis.Length > 0 ? _role_Analysis.Remove(_role_Analysis.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_Analysis = _role11_Analysis.Split(',');
                    Msg2_Analysis = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "and(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }

                }
                //Analysis 5
                if (Ana5 == "0" && !string.IsNullOrEmpty(AnalysisFrm4) && !string.IsNullOrEmpty(AnalysisTo4))
                {
                    // Fifth analysis range, added only when both bounds are filled.
                    if (!string.IsNullOrEmpty(Condition))
                    {
                        Condition += " and (IM_ANALYSIS5 >=@" + _id++ + " and IM_ANALYSIS5 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm4.ToString());
                        _valueList.Add(AnalysisTo4.ToString());

                    }
                    else
                    {
                        Condition += "  (IM_ANALYSIS5 >=@" + _id++ + " and IM_ANALYSIS5 <=@" + _id++ + ")";
                        _valueList.Add(AnalysisFrm4.ToString());
                        _valueList.Add(AnalysisTo4.ToString());
                    }
                }

                // Fifth analysis grid mode, using "Ana5chkH", AN5_CODE and IM_ANALYSIS5.
                if (Ana5 == "1")
                {

                    string Analysis_CODE = "";
                    string _role = "";
                    string _role_Analysis = "";
                    string _role11_Analysis = "";
                    string Msg2_Analysis = "";

                    foreach (GridDataItem item in grd_analy5.MasterTableView.Items)
                    {
                        CheckBox result = item.FindControl("Ana5chkH") as CheckBox;
                        if (result != null && result.Checked)
                        {
                            Analysis_CODE = item.GetDataKeyValue("AN5_CODE").ToString();
                            _role += " (IM_ANALYSIS5 =@" + _id++ + ")" + "OR";
                            _role_Analysis += Analysis_CODE + ",";
                            _role11_Analysis = _role_Analysis.Length > 0 ? _role_Analysis.Remove(_role_Analysis.Length - 1, 1) : string.Empty;
                        }
                    }
                    string[] _role2_Analysis = _role11_Analysis.Split(',');
                    Msg2_Analysis = _role.Length > 0 ? _role.Remove(_role.Length - 2, 2) : string.Empty;


                    if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "and(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }
                    else if (!string.IsNullOrEmpty(Msg2_Analysis))
                    {
                        Condition = Condition + "(" + Msg2_Analysis + ")";
                        _valueList.AddRange(_role2_Analysis);
                    }

                }

                // The DOC_DATE upper bound is appended only when some other filter was added. With
                // an empty Condition the date reaches the business layer only through the frmDate
                // argument.
                if(!string.IsNullOrEmpty(Condition))
                {
                    Condition += " and (DOC_DATE <=@"+ _id++ +")";
                    // The picker's string form is parsed back into a DateTime under the current
                    // culture and bound as the last placeholder value.
                    _valueList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", Date.SelectedDate.ToString())));
                }


               // Passes the condition text, the values in placeholder order and the picker's date
               // string to the business call, and takes the master part of the returned envelope
               // as the DataSet.
               ds = (DataSet)_custAgeAnalysis.Customer_AgeAnalysis(Condition, _valueList.ToArray(), frmDate).GetMaster();

            }
            catch (Exception ex)
            {
                // The error is logged and ds stays the empty DataSet created at the start, which
                // btnPdf_Click ends up reporting as "No record found".
                ErrorLogger.AddError(ex);
            }
            
            return ds;
        }
        #endregion
    }
}
