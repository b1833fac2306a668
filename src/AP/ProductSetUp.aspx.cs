/*
 * Drives a product setup screen: a custom-paged grid lists products, the selected row is copied
 * into a read-only form, and the toolbar switches the form into new or edit mode before a save
 * inserts or updates one AP_PRODUCT. The hidden InsertOrUpdate text box carries the mode between
 * postbacks. New, Edit and GenNextBtn set it, and TopSave reads it. Product code levels come from
 * the hyphen-separated segments of the PAR_PRD_EDT_MSK_ACP parameter, which LevelWidthPro turns
 * into widths and GetlevelAccordingtoWidth matches against a code's length. Account codes are
 * stored with hyphens stripped and shown again through Masking, whose level source depends on
 * which connection string is configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLDataLayer;
using GLSetup.AP;
using alroRex.UserControls;
using alroRex.UserControls.CheckLists;
using System.Data;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core.AP;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using iSherp_Core.Schema_Classes;

namespace alroRex.AP
{
    public partial class ProductSetUp : System.Web.UI.Page
    {
        /// <summary>
        /// Business object behind every grid query, insert, edit, delete, next-code lookup and the
        /// PDF report data on this page.
        /// </summary>
        IBLProductSetUp ObjPro = new ProductSetUp_BL();
        /// <summary>
        /// Supplies the measurement units that Binddropdown binds to Unitddl.
        /// </summary>
        IBLMeasurmentUnits mu = new GLSetup.AP.Reports.Setup_Reports.MeasurmentUnits();
        /// <summary>
        /// Chart-of-accounts source used by Masking to fetch account level widths and the account
        /// row for a code.
        /// </summary>
        iSherp_Core.GL.IBLChartOfAccount CA = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Account level widths, refilled by Masking from the chart of accounts on each call; slot
        /// 0 is unused and levels 1 to 30 index the rest.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Each connection string is null when its entry is missing, because of the
        /// null-conditional access. Masking and GridPopulationCustomPaging test these for null to
        /// choose how a level is read, and when both are present the Oracle branch runs second and
        /// its value wins.
        /// </summary>
        readonly string SqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        readonly string OrclConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
        /// <summary>
        /// Product code level widths from LevelWidthPro, separate from levelWidth above; index i
        /// holds the width of segment i. It is refilled before each use because a new page instance
        /// is created for every request.
        /// </summary>
        int[] LevelWidth = new int[31];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set-up runs only on the first request, so the Typeddl items inserted below are not
            // added again on postbacks.
            if (!IsPostBack)
            {
                // The app key must be present, since a missing key gives null and ToString throws.
                // "AP" offers natures 1 and 3, "AR" offers 1 and 2, and any other value adds
                // nothing here; SetVal selects a stored nature only if its value is in the list.
                string appCode = Request.QueryString["app"].ToString();
                if (appCode == "AP")
                {
                    Typeddl.Items.Insert(0, new ListItem("Sales/Purchase ","1"));
                    Typeddl.Items.Insert(1, new ListItem("Purchase", "3"));

                    ac_lbl.Text = "";
                    ac_lbl.Text = "Debit / Purchase A/c";
                }
                else if (appCode == "AR")
                {
                    Typeddl.Items.Insert(0, new ListItem("Sales/Purchase ", "1"));
                    Typeddl.Items.Insert(1, new ListItem("Sales", "2"));
                    ac_lbl.Text = "";
                    ac_lbl.Text = "Sales A/c";
                }

                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                // GLParameters runs before every read of PAR_PRD_EDT_MSK_ACP in this class; the
                // mask given to CodeTb is the same string whose hyphen-separated segments
                // LevelWidthPro turns into level widths.
                UXUtilities.GLParameters();
                string fullCode = iSherp_Core.Parameters.PAR_PRD_EDT_MSK_ACP;
                LevelWidth = LevelWidthPro();
                CodeTb.Mask = fullCode;
               
                // Order matters: Disable sets up the toolbar, IsNotPostBack binds the grid and the
                // unit list and loads the first row, and DisableFields then leaves that row
                // read-only until New or Edit is clicked.
                Disable();
                IsNotPostBack();
                DisableFields();
            }
        }

        /// <summary>
        /// Handlers are attached in OnInit so the toolbar events are wired on every request before
        /// postback events are raised later in the page life cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            TopControl.TopNewClicked += TopNew_Click;
            TopControl.TopEditClicked += TopEdit_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopSaveClicked += TopSave_Click;
            TopControl.TopUndoClicked += TopUndo_Click;

        }

        /// <summary>
        /// New clears the text fields, account pickers and checkboxes after enabling them, so
        /// TopSave builds the product from what the user then enters; Unitddl, Typeddl and ProTypRb
        /// are not reset and keep their current selection.
        /// </summary>
        private void TopNew_Click(object sender, System.EventArgs e)
        {
            InsertOrUpdate.Text = "NEW";
            EnableFields();
            EmptyFields();
            UXUtilities.Enable_SaveTopControl(TopControl);
        }
        /// <summary>
        /// Edit keeps the values SetVal loaded from the selected grid row, so fields the user
        /// leaves alone are sent back unchanged when TopSave calls Edit.
        /// </summary>
        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            InsertOrUpdate.Text = "EDIT";
            EnableFields();
            UXUtilities.Enable_SaveTopControl(TopControl);
        }
        private void TopDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                string code ="";
                bool value = true;
                if (value)
                {
                    // The product code to delete is the selected row's PROD_CODE value; an empty
                    // code skips the delete without showing any message.
                    code = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CODE"].ToString();
                    if (!string.IsNullOrEmpty(code))
                    {
                        //Allow to delete the record
                        int result = ObjPro.DeleteByCode(code);
                        // Only a return of exactly 1 counts as a deletion; after it IsNotPostBack
                        // rebinds the grid and reloads the form from its first row. Any other
                        // value leaves the grid as is and shows the failure message.
                        if (result == 1)
                        {
                            IsNotPostBack();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                            imgsuccess.Visible = true;
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Record can not be deleted ", MessageType.Error);
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            lblMessage.Visible = true;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the selected row, is logged and its
                // message shown on the page instead of propagating.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Builds one AP_PRODUCT from the form and sends it wrapped in an envelope. The mode in
        /// InsertOrUpdate decides between Insert with created stamps and Edit with modified stamps.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            AP_PRODUCT MasterObj = new AP_PRODUCT();
            IEnvelope Env = new Envelope();
            
            // The level is derived from the code's length. For example, with segment widths 2, 3
            // and 4 a five-character code gets level 2, and a length that matches no running total
            // of widths gets level 0.
            LevelWidth = LevelWidthPro();
            MasterObj.PROD_LVL = GetlevelAccordingtoWidth(CodeTb.Text, LevelWidth);
            MasterObj.PROD_CODE = CodeTb.Text;
            MasterObj.PROD_DESC = DescTb.Text;
            MasterObj.PROD_CO_CODE = UXUtilities.CompanyCode;
            MasterObj.PROD_TYPE = ProTypRb.SelectedValue;
            // Blank boxes are saved as 0 instead of being parsed; non-numeric text in a plain text
            // box makes Convert.ToDecimal throw a FormatException.
            MasterObj.PROD_DEFPUR_RATE = !string.IsNullOrEmpty(PurRateTb.Text) ? Convert.ToDecimal(PurRateTb.Text) : 0;
            MasterObj.PROD_DEFSTX_RATE = Convert.ToDecimal(SaleTaxNumericTb.Value);
            MasterObj.PROD_DEFCED = !string.IsNullOrEmpty(ExDutyNTB.Text) ? Convert.ToDecimal(ExDutyNTB.Text) : 0;
            MasterObj.PROD_DEFDISC_RATE =  !string.IsNullOrEmpty(DiscountNTb.Text)? Convert.ToDecimal(DiscountNTb.Text):0;
            // Account codes are stored with hyphens removed, so a shown "01-002" is saved as
            // "01002"; SetVal restores the hyphens through Masking when the row is loaded again.
            MasterObj.PROD_DISCDR_AC = DebChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_SALES_AC = FreightChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_CSTOFGD_AC = CustomdutyChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_CEDEXP_AC = CEDEXpenseChcklst.Text.Replace("-", string.Empty);
            // PROD_CEDADV_AC is filled from the service charges checklist. CEDAdvanceChcklst
            // supplies PROD_CEDADV_ACC below.
            MasterObj.PROD_CEDADV_AC = ServiceChrgsChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_STAXEXP_AC = SalesTaxRecExpChklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_STXPAYB_AC = ChargesChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_STPAY_ACC = SalesTaxChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_REF_AC = TemporaryChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_DEFREF_VAL = PackingChargesChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_BUY_UNIT_CODE = Unitddl.SelectedValue;

            MasterObj.PROD_SED_AC = ExciseDutyChcklst.Text.Replace("-", string.Empty);
            // Flags are stored as "1" or "0" strings, which SetVal compares against "1" to restore
            // the checkboxes.
            MasterObj.PROD_ISSERVICE = ServiceTypCB.Checked ? "1" : "0";
            MasterObj.PROD_NATURE = Typeddl.SelectedValue;
            MasterObj.PROD_CEDADV_ACC = CEDAdvanceChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_STAX_INCL_CED = ExciseDutyCb.Checked ? "1" : "0";
            MasterObj.PROD_STAX_INCL_DISC = DiscountsSTCb.Checked ? "1" : "0";
            MasterObj.PROD_STAX_INCL_SED = SpecialDutyCb.Checked ? "1" : "0";
            MasterObj.PROD_DEFWHT = !string.IsNullOrEmpty(whtNTb.Text) ? Convert.ToDecimal(whtNTb.Text) : 0;
            MasterObj.PROD_WHT_AC = WHTChcklst.Text.Replace("-", string.Empty);
            // Unlike the other flags this one is stored as a decimal 1 or 0; SetVal still reads it
            // back through ToString and compares the result with "1".
            MasterObj.PROD_STAX_INCL_CHRGS = Convert.ToDecimal(ChargesSaleTaxCb.Checked ? "1" : "0");
            MasterObj.PROD_FUR_AC = FurtherTaxChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_HSCODE = HSCodeTb.Text.Replace("-", string.Empty);
            MasterObj.PROD_ADV_AC = AdvanceTaxChcklst.Text.Replace("-", string.Empty);

            MasterObj.PROD_INV_AC = DebPurChcklst.Text.Replace("-", string.Empty);
            MasterObj.PROD_SITE_CODE = UXUtilities.SiteCode;

            int result = 0;

            // A mode of neither NEW nor EDIT sends nothing, leaves result at 0 and falls through
            // to the error message.
            if (InsertOrUpdate.Text == "NEW")
            {
                MasterObj.PROD_CREATEDWHEN = DateTime.Now;
                MasterObj.PROD_CREATEDBY = UXUtilities.User_ID;
                Env.SetMaster(MasterObj);
                result = ObjPro.Insert(Env);
            }
            else if (InsertOrUpdate.Text == "EDIT")
            {
                MasterObj.PROD_MODIFIEDWHEN = DateTime.Now;
                MasterObj.PROD_MODIFIEDBY = UXUtilities.User_ID;
                Env.SetMaster(MasterObj);
                result = ObjPro.Edit(Env);

            }

            // On success the mode is cleared and the page returns to its read-only browse state
            // with a rebuilt grid. On failure the save and undo buttons are enabled so the user
            // can correct the form and retry.
            if (result == 1)
            {
                if (InsertOrUpdate.Text == "EDIT")
                    Utilities.SetMessage(lblMessage, "Product Edit Successfully ", MessageType.Success);
                else
                    Utilities.SetMessage(lblMessage, "Product Added Successfully ", MessageType.Success);

                lblMessage.Visible = true;
                imgsuccess.Visible = true;
                InsertOrUpdate.Text = "";
                Disable();
                IsNotPostBack();
                DisableFields();
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            else
            {
                Utilities.SetMessage(lblMessage, "Error while performing action on Product", MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Returns the level whose running total of segment widths equals the code's length. The
        /// segment count comes from PAR_PRD_EDT_MSK_ACP, while the widths come from the passed
        /// array, read from index 1. Widths 2, 3 and 4 give running totals 2, 5 and 9, so lengths
        /// 2, 5 and 9 map to levels 1, 2 and 3, and any other length returns 0.
        /// </summary>
        public decimal GetlevelAccordingtoWidth(string Code, int[] levelWidth)
        {
            IDBChartOfAccount CA = new GLDataLayer.ChartOfAccount();
            int CodeLength = Code.Length;
            int lvl = 0;
            int LevelCount = 0;
            string[] FullCode = null;

            UXUtilities.GLParameters();
            string _widthCode = iSherp_Core.Parameters.PAR_PRD_EDT_MSK_ACP;

            FullCode = _widthCode.Split('-');
            int SegCount = FullCode.Count();
            int x = 1;
            while (x <= SegCount)
            {
               // The loop does not stop at a match, so if a zero-width segment makes two running
               // totals equal, the later level wins. A mask with more than 30 segments runs past
               // the array and throws IndexOutOfRangeException.
               LevelCount += levelWidth[x];
                if (CodeLength == LevelCount)
                {
                    lvl = x;
                }
                x++;
            }
            return decimal.Parse(lvl.ToString());
        }
        
        /// <summary>
        /// Undo drops unsaved edits by reloading the grid's first row and returning to the
        /// read-only state; the mode is cleared so TopSave would neither insert nor edit.
        /// </summary>
        private void TopUndo_Click(object sender, System.EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Disable();
            IsNotPostBack();
            DisableFields();
            InsertOrUpdate.Text = "";
            UXUtilities.DisableSave_UndoTopControl(TopControl);
        }

        /// <summary>
        /// Hides toolbar buttons this page does not use and disables save and undo; the UXUtilities
        /// calls in New, Edit and a failed save enable them again.
        /// </summary>
        public void Disable()
        {
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopClearVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopViewVisible = false;
            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;
            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;

        }

        /// <summary>
        /// Refreshes the grid for its current filter and page, rebinds the unit list, and, when the
        /// page has rows, selects the first one and copies it into the form. With no rows the form
        /// keeps whatever it showed before.
        /// </summary>
        public void IsNotPostBack()
        {
            GridPopulationCustomPaging("PROD_CODE", "PROD_DESC", ProductSetUpGrid, ObjPro);
            ProductSetUpGrid.DataBind();
            // Unitddl is bound here, before SetVal selects the row's unit in it; a stored unit
            // code missing from this list would make that selection throw.
            Binddropdown();

            if (ProductSetUpGrid.MasterTableView.Items.Count > 0)
            {
                ProductSetUpGrid.MasterTableView.Items[0].Selected = true;
                SetVal();
            }

        }

        /// <summary>
        /// EnableFields and DisableFields toggle the same set of controls and must be kept in step
        /// when a field is added; account pickers are switched through modalEnabled, not Enabled.
        /// </summary>
        public void EnableFields()
        {
            DebPurChcklst.modalEnabled(true);
            CodeTb.Enabled = true;
            DescTb.Enabled = true;
            Unitddl.Enabled = true;
            HSCodeTb.Enabled = true;
            PurRateTb.Enabled = true;
            SaleTaxNumericTb.Enabled = true;
            ExDutyNTB.Enabled = true;
            DiscountNTb.Enabled = true;
            whtNTb.Enabled = true;
            Typeddl.Enabled = true;

            DebChcklst.modalEnabled(true);
            FreightChcklst.modalEnabled(true);
            CustomdutyChcklst.modalEnabled(true);
            CEDEXpenseChcklst.modalEnabled(true);
            CEDAdvanceChcklst.modalEnabled(true);
            ServiceChrgsChcklst.modalEnabled(true);
            SalesTaxRecExpChklst.modalEnabled(true);
            SalesTaxChcklst.modalEnabled(true);
            ChargesChcklst.modalEnabled(true);
            TemporaryChcklst.modalEnabled(true);
            PackingChargesChcklst.modalEnabled(true);
            ExciseDutyChcklst.modalEnabled(true);
            WHTChcklst.modalEnabled(true);
            FurtherTaxChcklst.modalEnabled(true);
            AdvanceTaxChcklst.modalEnabled(true);

            ExciseDutyCb.Enabled = true;
            SpecialDutyCb.Enabled = true;
            DiscountsSTCb.Enabled = true;
            ChargesSaleTaxCb.Enabled = true;
            ServiceTypCB.Enabled = true;
        }

        public void EmptyFields()
        {
            CodeTb.Text = "";
            DescTb.Text = "";
            HSCodeTb.Text = "";
            PurRateTb.Text = "";
            SaleTaxNumericTb.Text = "";
            ExDutyNTB.Text = "";
            DiscountNTb.Text = "";
            whtNTb.Text = "";
            DebChcklst.Text = "";
            FreightChcklst.Text = "";
            CustomdutyChcklst.Text = "";
            CEDEXpenseChcklst.Text = "";
            CEDAdvanceChcklst.Text = "";
            ServiceChrgsChcklst.Text = "";
            SalesTaxRecExpChklst.Text = "";
            SalesTaxChcklst.Text = "";
            ChargesChcklst.Text = "";
            TemporaryChcklst.Text = "";
            PackingChargesChcklst.Text = "";
            ExciseDutyChcklst.Text = "";
            WHTChcklst.Text = "";
            FurtherTaxChcklst.Text = "";
            AdvanceTaxChcklst.Text = "";
            ExciseDutyCb.Checked = false;
            SpecialDutyCb.Checked = false;
            DiscountsSTCb.Checked = false;
            ChargesSaleTaxCb.Checked = false;
            ServiceTypCB.Checked = false;
            DebPurChcklst.Text = "";
        }

        public void DisableFields()
        {
            
            CodeTb.Enabled = false;
            DescTb.Enabled = false;
            Unitddl.Enabled = false;
            HSCodeTb.Enabled = false;
            PurRateTb.Enabled = false;
            SaleTaxNumericTb.Enabled = false;
            ExDutyNTB.Enabled = false;
            DiscountNTb.Enabled = false;
            whtNTb.Enabled = false;
            Typeddl.Enabled = false;
            DebChcklst.modalEnabled(false);
            FreightChcklst.modalEnabled(false);
            CustomdutyChcklst.modalEnabled(false);
            CEDEXpenseChcklst.modalEnabled(false);
            CEDAdvanceChcklst.modalEnabled(false);
            ServiceChrgsChcklst.modalEnabled(false);
            SalesTaxRecExpChklst.modalEnabled(false);
            SalesTaxChcklst.modalEnabled(false);
            ChargesChcklst.modalEnabled(false);
            TemporaryChcklst.modalEnabled(false);
            PackingChargesChcklst.modalEnabled(false);
            ExciseDutyChcklst.modalEnabled(false);
            WHTChcklst.modalEnabled(false);
            FurtherTaxChcklst.modalEnabled(false);
            AdvanceTaxChcklst.modalEnabled(false);
            ExciseDutyCb.Enabled = false;
            SpecialDutyCb.Enabled = false;
            DiscountsSTCb.Enabled = false;
            ChargesSaleTaxCb.Enabled = false;
            ServiceTypCB.Enabled = false;
            DebPurChcklst.modalEnabled(false);
        }

        /// <summary>
        /// Copies the selected grid row into the form by reading each column from the grid's
        /// SelectedValues table. Every key read here must be present, since a missing key returns
        /// null and the ToString call throws NullReferenceException.
        /// </summary>
        public void SetVal()
        {
            string _Mask = "";
            CodeTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CODE"].ToString();
            DescTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DESC"].ToString();
            string UnitVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_BUY_UNIT_CODE"].ToString();
            string ProductTypVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_TYPE"].ToString();
            // Blank type or unit values skip the assignment and leave the previous selection in
            // place.
            if (!string.IsNullOrEmpty(ProductTypVal))
            {
                ProTypRb.SelectedValue = ProductTypVal;
            }
            if (!string.IsNullOrEmpty(UnitVal))
            {
                Unitddl.SelectedValue = UnitVal;
            }
            HSCodeTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_HSCODE"].ToString();
            PurRateTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFPUR_RATE"].ToString();
            SaleTaxNumericTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFSTX_RATE"].ToString();
            ExDutyNTB.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFCED"].ToString();
            DiscountNTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFDISC_RATE"].ToString();
            whtNTb.Text = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFWHT"].ToString();
            // The stored nature is selected only if it is among the items added for the current
            // app code.
            string NatureVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_NATURE"].ToString();
            if (Typeddl.Items.FindByValue(NatureVal) != null)
            {
                Typeddl.SelectedValue = NatureVal;
            }
            
            // Each account code goes through Masking, which queries the chart of accounts on every
            // call, so loading one row costs one lookup per account field.
            string DebVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DISCDR_AC"].ToString();
            _Mask = Masking(DebVal);
            DebChcklst.Text = _Mask;
            _Mask = "";
            string FreightVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_SALES_AC"].ToString();
            _Mask = Masking(FreightVal);
            FreightChcklst.Text = _Mask;
            _Mask = "";
            
            string CustomVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CSTOFGD_AC"].ToString();
            _Mask = Masking(CustomVal);
            CustomdutyChcklst.Text = _Mask;
            _Mask = "";

            string PurchaseVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_INV_AC"].ToString();
            _Mask= Masking(PurchaseVal);
            DebPurChcklst.Text = _Mask;
            _Mask = "";
            string ExpenseVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CEDEXP_AC"].ToString();
            _Mask = Masking(ExpenseVal);
            CEDEXpenseChcklst.Text = _Mask;
            _Mask = "";
            string AdvanceAccVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CEDADV_ACC"].ToString();
            _Mask = Masking(AdvanceAccVal);
            CEDAdvanceChcklst.Text = _Mask;
            _Mask = "";
            string AdvanceAccVal1 = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_CEDADV_AC"].ToString();
            _Mask = Masking(AdvanceAccVal1);
            ServiceChrgsChcklst.Text = _Mask;
            _Mask = "";
            string SalestaxExpenseVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STAXEXP_AC"].ToString();
            _Mask = Masking(SalestaxExpenseVal);
            SalesTaxRecExpChklst.Text = _Mask;
            _Mask = "";
            string Salestax = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STPAY_ACC"].ToString();
            _Mask = Masking(Salestax);
            SalesTaxChcklst.Text = _Mask;
            _Mask = "";
            
            string Charges = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STXPAYB_AC"].ToString();
            _Mask = Masking(Charges);
            ChargesChcklst.Text = _Mask;
            _Mask = "";
            
            string TempVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_REF_AC"].ToString();
            _Mask = Masking(TempVal);
            TemporaryChcklst.Text = _Mask;
            _Mask = "";
            
            string DefRefVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_DEFREF_VAL"].ToString();
            _Mask = Masking(DefRefVal);
            PackingChargesChcklst.Text = _Mask;
            _Mask = "";
            
            string ExDuty = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_SED_AC"].ToString();
            _Mask = Masking(ExDuty);
            ExciseDutyChcklst.Text = _Mask;
            _Mask = "";
            
            string WHTVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_WHT_AC"].ToString();
            _Mask = Masking(WHTVal);
            WHTChcklst.Text = _Mask;
            _Mask = "";
            
            string FurVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_FUR_AC"].ToString();
            _Mask = Masking(FurVal);
            FurtherTaxChcklst.Text = _Mask;
            _Mask = "";
            
            string AdvVal = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_ADV_AC"].ToString();
            _Mask = Masking(AdvVal);
            AdvanceTaxChcklst.Text = _Mask;
            _Mask = "";
            
            // The checkboxes are cleared first, then set from the selected row's flags.
            ExciseDutyCb.Checked = false;
            SpecialDutyCb.Checked = false;
            DiscountsSTCb.Checked = false;
            ChargesSaleTaxCb.Checked = false;
            ServiceTypCB.Checked = false;
            string exciseduty = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STAX_INCL_CED"].ToString();
            if (exciseduty == "1")
            {
                ExciseDutyCb.Checked = true;
            }
            
            string special = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STAX_INCL_SED"].ToString();
            if (special == "1")
            {
                SpecialDutyCb.Checked = true;
            }
            
            string DiscountSt = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STAX_INCL_DISC"].ToString();
            if (DiscountSt == "1")
            {
                DiscountsSTCb.Checked = true;
            }
            
            string chargesSt = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_STAX_INCL_CHRGS"].ToString();
            if (chargesSt == "1")
            {
                ChargesSaleTaxCb.Checked = true;
            }
            
            string Servicetyp = ((System.Collections.Hashtable)ProductSetUpGrid.SelectedValues)["PROD_ISSERVICE"].ToString();
            if (Servicetyp == "1")
            {
                ServiceTypCB.Checked = true;
            }
            
        }

        /// <summary>
        /// Returns an account code with the chart-of-accounts mask applied for its level. Level
        /// widths are fetched fresh on every call and stored in Session["LevelWidth"], and
        /// GenerateMask is given that session copy.
        /// </summary>
        public string Masking(string code)
        {
            levelWidth = CA.GetCOALevelsWidth();
            Session["LevelWidth"] = levelWidth;
            DataSet dt_detail = new DataSet();
            
            dt_detail = (DataSet)CA.GetDataByCode(code).GetMaster();
            string lvl = "";
            // With only SQL Server configured, the level is fixed at 2 and the looked-up row is
            // not read. With Oracle configured, the account's own CA_LVL is used, and a code with
            // no account row is returned unmasked.
            if ((object)SqlConnStr != null)
            {
                lvl = "2";               
            }
            if ((object)OrclConnStr != null)
            {
                 // If neither connection string is configured, lvl stays empty and int.Parse
                 // throws a FormatException.
                 if (dt_detail.Tables[0].Rows.Count == 0)
                     return code;
                 lvl = dt_detail.Tables[0].Rows[0]["CA_LVL"].ToString();
            }
            return iSherp_Core.Utilities.GenerateMask(code, int.Parse(lvl), (int[])Session["LevelWidth"]);
        }

        /// <summary>
        /// Fills Unitddl with MU_CODE as value and MU_DESC as text; PROD_BUY_UNIT_CODE values are
        /// matched against MU_CODE.
        /// </summary>
        public void Binddropdown()
        {
            DataSet _ds= new DataSet();
            _ds = (DataSet)mu.rptGet().GetMaster();
            Unitddl.DataSource = _ds;
            Unitddl.DataValueField = "MU_CODE";
            Unitddl.DataTextField = "MU_DESC";
            Unitddl.DataBind();
        }

        /// <summary>
        /// Gives the grid one page of products. The current filter texts of the code and
        /// description columns and the page index go to SelectAll with a page size of 200. Each
        /// returned code is replaced by its masked form, and the total count from GetDetail becomes
        /// VirtualItemCount so the grid can page through records it does not hold. It only sets
        /// DataSource: IsNotPostBack calls DataBind itself, while the NeedDataSource handler relies
        /// on the grid binding afterwards.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLProductSetUp ObjPro)
        {
            IEnvelope myenv = new Envelope();

            RadGrid _Gridname = GridID;
            string _FilterColumncode = FilterColumnCode;
            string _FilterColumnDesc = FilterColumnDescri;

            // FindByUniqueName returns null when no column has that unique name, so both filter
            // columns must exist in the grid.
            string CodeVal = _Gridname.MasterTableView.Columns.FindByUniqueName(_FilterColumncode).CurrentFilterValue;
            string DescVal = _Gridname.MasterTableView.Columns.FindByUniqueName(_FilterColumnDesc).CurrentFilterValue;
            int CurrentPageIndex = _Gridname.CurrentPageIndex;
            int PageSize = 200;

            myenv = ObjPro.SelectAll(CodeVal, DescVal, CurrentPageIndex, PageSize);

            DataSet ds_Pop = new DataSet();
            ds_Pop = (DataSet)myenv.GetMaster();

            foreach (DataRow datarow1 in ds_Pop.Tables[0].Rows)
            {
                string _MaskCode = "";
                string _CodeVal = datarow1["PROD_CODE"].ToString();
                string _lvl = "";
                // The SQL Server path converts PROD_LVL through Convert.ToInt32, so a decimal
                // level such as 2.0 becomes "2"; the Oracle path uses the value's string as it is.
                if ((object)SqlConnStr != null)
                {
                    _lvl = Convert.ToInt32(datarow1["PROD_LVL"]).ToString();
                }
                if ((object)OrclConnStr != null)
                {
                    _lvl = datarow1["PROD_LVL"].ToString();
                }
                // LevelWidthPro rereads the mask parameter for every row, although the widths do
                // not change within the loop.
                LevelWidth = LevelWidthPro();
                _MaskCode = iSherp_Core.Utilities.GenerateMask(_CodeVal,Convert.ToInt32(_lvl), LevelWidth);
                datarow1["PROD_CODE"] = _MaskCode;
                // AcceptChanges comes before SetModified because DataRow.SetModified accepts only
                // an Unchanged or Added row, and the edit above left this row Modified.
                // AcceptChanges covers the whole table, so when the loop ends only the last row is
                // marked Modified.
                ds_Pop.Tables[0].AcceptChanges();
                datarow1.SetModified();
            }

            // GetDetail must return a boxed int, because the unboxing cast throws
            // InvalidCastException for any other numeric type.
            int ds_Records = (int)myenv.GetDetail();
            _Gridname.VirtualItemCount = ds_Records;
            _Gridname.AllowPaging = true;
            _Gridname.AllowCustomPaging = true;
            _Gridname.DataSource = ds_Pop;
        }

        /// <summary>
        /// Splits the mask on hyphens and stores each segment's length at index 1, 2 and so on,
        /// leaving index 0 at 0. A mask with segments of lengths 2, 3 and 4 yields 0, 2, 3, 4
        /// followed by zeros. A null mask returns all zeros, and more than 30 segments throws at
        /// index 31.
        /// </summary>
        public int[] LevelWidthPro()
        {
            int[] LevelWidth = new int[31];
            UXUtilities.GLParameters();
            string fullCode = iSherp_Core.Parameters.PAR_PRD_EDT_MSK_ACP;
            if (fullCode != null)
            {
                string[] FullCode = null;

                FullCode = fullCode.Split('-');
                int SegCount = FullCode.Count();
                int i = 1; int StrLen;
                while (i <= SegCount)
                {
                    StrLen = FullCode[i - 1].Count();
                    LevelWidth[i] = StrLen;
                    i++;
                }
            }
            return LevelWidth;
        }

        /// <summary>
        /// The grid raises this whenever it needs data again, such as on paging or filtering, and
        /// the same query is rerun with the current filter and page index.
        /// </summary>
        protected void ProductSetUpGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("PROD_CODE", "PROD_DESC", ProductSetUpGrid, ObjPro);
        }

        /// <summary>
        /// Selecting another row copies it into the form but leaves the field enabled states and
        /// the mode untouched.
        /// </summary>
        protected void ProductSetUpGrid_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetVal();
        }

        /// <summary>
        /// Loads all products for the Crystal report, adds a PROD_CODE_MASKED string column that is
        /// not filled here, and names the table ProductSetUp before handing the set to the report.
        /// </summary>
        protected void btnPdf_Click(object sender, System.EventArgs e)
        {
            DataSet ds = new DataSet();
            CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            ds = (DataSet)ObjPro.RptGetAll().GetMaster();
            // ds.Tables[0] must exist whenever ds is non-null; an empty first table shows "No
            // record found." instead of a report.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Columns.Add(new DataColumn("PROD_CODE_MASKED", typeof(string)));
                ds.Tables[0].TableName = "ProductSetUp";
                string str = Server.MapPath("~/AP_REPORTS/SetUpReports/RptProductSetup.rpt");
                cryRpt.Load(str);
                cryRpt.SetDataSource(ds);
                string Version = UXUtilities.RptYearEndFooter;
                cryRpt.SetParameterValue("Version", Version);
                // The loaded report is kept in Session under a fresh GUID key, and only that key
                // is passed as a quoted string to the client-side showAlert function.
                string key = Guid.NewGuid().ToString();
                Session[key] = cryRpt;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + key + "');", true);
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No record found.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Proposes the next code under the typed code's parent and puts the form into NEW mode
        /// with it. Above level 1, the last segment is cut from the raw code to leave the parent
        /// prefix: with widths 2, 3 and 4, a level-2 raw code of five characters keeps its first
        /// two. GetNextCode receives the level, that prefix and the untrimmed raw code.
        /// </summary>
        protected void GenNextBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                LevelWidth = LevelWidthPro();
                int lvl = (int)GetlevelAccordingtoWidth(CodeTb.Text, LevelWidth);
                // Both calls read the same text; CodeRaw is shortened below, while
                // CodeRawWithZeros keeps the full raw code.
                string CodeRaw = iSherp_Core.Utilities.GetRawCode(CodeTb.Text);
                string CodeRawWithZeros = iSherp_Core.Utilities.GetRawCode(CodeTb.Text);
              
                if (!string.IsNullOrEmpty(lvl.ToString()) && !string.IsNullOrEmpty(CodeRaw))
                {
                  
                    if (lvl != 1)
                    {
                        CodeRaw = CodeRaw.Remove(CodeRaw.Length - LevelWidth[lvl]);
                    }
                    string nextCode = ObjPro.GetNextCode( lvl, CodeRaw, CodeRawWithZeros);
                    // The proposed code is checked with UXUtilities.GetlevelAccordingtoWidth; a
                    // result of 0 means its length fits no level, which is reported as the level
                    // being exhausted.
                    decimal MaxWidth = UXUtilities.GetlevelAccordingtoWidth(nextCode, LevelWidth);
                    if (MaxWidth == 0)
                        throw new Exception("maximum width of this level has already been generated");
                   
                    string Mask = "";
                    Mask = iSherp_Core.Utilities.GenerateMask(nextCode, lvl, LevelWidth);
                    InsertOrUpdate.Text = "NEW";
                    EnableFields();
                    EmptyFields();
                    CodeTb.Text = Mask;
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                // TopUndo runs first because it clears lblMessage; setting the message after it
                // keeps the error visible while the form returns to its read-only state.
                TopUndo_Click(sender, e);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
