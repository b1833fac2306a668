/*
 * Backs the cost-center detail page, which adds, edits or adds a sibling to a record in a
 * hierarchical cost-center code tree. On first load Page_Load reads the level-width array from
 * session, hides most toolbar buttons and picks a mode from the ID query value: 0 for new, 1 for
 * new sibling, 2 for edit. The hidden fields level and AccCodeMaster carry state across postbacks.
 * level holds the node depth used by code generation and saving. AccCodeMaster decides whether
 * TopSave_Click inserts (empty) or edits (set). btnGenNext builds the next code and clears
 * AccCodeMaster, so the following save inserts.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using iSherp_Core;
using iSherp_Core.GL;

using System.Data;
using GLSetup;
using GLDataLayer;
using System.ServiceModel;

using Telerik.Web.UI;

namespace alroRex
{
    public partial class CostCenterdtl : System.Web.UI.Page
    {

        #region Variables
        /// <summary>
        /// Width of each code segment, indexed by level; a new page instance starts with seven
        /// zeros, and Page_Load replaces it with the session array only on first load.
        /// </summary>
        int[] levelWidth = new int[7];
        #endregion

        #region Events
        /// <summary>
        /// Handlers are wired here, before postback events are raised, so toolbar clicks reach
        /// TopSave_Click, TopEdit_Click and TopUndo_Click.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The as-cast yields null when the session key is missing or holds another type.
                levelWidth = Session["LevelWidth"] as int[];
                IBLChartOfAccount BlkBtm = new GLSetup.ChartOfAccount();
                DataSet ccResult = (DataSet)BlkBtm.GetCostOfCntr().GetMaster();
                DataSet cuRateResult = (DataSet)BlkBtm.GetCurrate().GetMaster();

                TopControl.TopClearVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopEditVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopDeleteVisible = false;

                // Without a non-empty ID no mode applies, and the form stays blank with no mask
                // set.
                if (Request.QueryString["ID"] != null && String.IsNullOrEmpty(Request.QueryString["ID"].ToString()) == false)
                {
                    if (Request.QueryString["ID"].ToString() == "0") // New Sub Group
                    {
                        // A level passed in the query string is kept in the hidden field so later
                        // postbacks know the depth, and the mask is built from the widths and that
                        // level; Generate is disabled because there is no existing code to derive
                        // from.
                        if (!String.IsNullOrEmpty(Request.QueryString["level"]))
                        {
                            level.Value = Request.QueryString["level"].ToString();
                            string NewParent = BlkBtm.GetMaskedString(levelWidth, Convert.ToInt32(level.Value));
                            mskd.Mask = NewParent;
                            btnGenNext.Enabled = false;
                        }
                        else if (Request.QueryString["level"] == "0")
                        {
                            level.Value = Request.QueryString["level"].ToString();
                            string NewParent = BlkBtm.GetMaskedString(levelWidth, Convert.ToInt32(level.Value));
                            mskd.Mask = NewParent;
                            btnGenNext.Enabled = false;
                        }
                        else
                        {
                            string NewParent = BlkBtm.GetMaskedString(levelWidth);
                            mskd.Mask = NewParent;
                            btnGenNext.Enabled = false;
                        }
                    }
                    else if (Request.QueryString["ID"].ToString() == "1")//New Sibling
                    {
                        // bindControls fills the form from the record named by Code and sets level
                        // from its CC_LVL; AccCodeMaster then holds that code, so it stays set
                        // until btnGenNext clears it.
                        bindControls();
                        AccCodeMaster.Value = Request.QueryString["Code"].ToString();
                        // In sibling mode the code, title and Save are locked; the only path
                        // forward is generating the next code.
                        txtAccCode.Enabled = false;
                        TopControl.TopSaveEnabled = false;
                        txtTitle.Enabled = false;
                        string CtrlDeck = BlkBtm.GetMaskedString(levelWidth);
                        mskd.Mask = CtrlDeck;
                    }
                    else if (Request.QueryString["ID"].ToString() == "2") // Edit Group
                    {
                        // Storing the code in AccCodeMaster sends TopSave_Click down the Edit
                        // branch, and the locked code box keeps the updated key equal to the one
                        // loaded.
                        bindControls();
                        AccCodeMaster.Value = Request.QueryString["Code"].ToString();
                        btnGenNext.Enabled = false;
                        txtAccCode.Enabled = false;
                        string CtrlDeck = BlkBtm.GetMaskedString(levelWidth);
                        mskd.Mask = CtrlDeck;
                    }

                }
            }
        }

        /// <summary>
        /// Builds the next code at the current level from the code shown in the box and opens the
        /// form for saving it as a new record.
        /// </summary>
        protected void btnGenNext_Click(object sender, EventArgs e)
        {
            int lvl;
            // Read from session directly because the levelWidth field is only filled on first
            // load, not on this postback.
            int[] widths = (int[])Session["LevelWidth"];
            mskd.ClearMaskOnLostFocus = true;
            if (level.Value != null)
            {
                lvl = Convert.ToInt32(level.Value.ToString());
                string strCode = Utilities.GetRawCode(txtAccCode.Text);

                if (!String.IsNullOrEmpty(lvl.ToString()) && !String.IsNullOrEmpty(strCode))
                {
                    IBLCostOfCenters _iCC = new GLSetup.CostCenters();
                    // Above level 1 the last segment is cut off to get the parent prefix: raw code
                    // 0102 at level 2 with widths[2] = 2 becomes 01, and GetNewCode receives 2 and
                    // 01. At level 1 the whole raw code is passed. A level past the end of widths
                    // throws.
                    if (lvl != 1)
                    {
                        strCode = strCode.Remove(strCode.Length - widths[lvl]);

                    }
                    string newCode = _iCC.GetNewCode(lvl, strCode);
                    // Unlocks code, title and Save, clears the title and empties AccCodeMaster, so
                    // the following TopSave_Click inserts a new record instead of editing the
                    // loaded one.
                    txtAccCode.Enabled = true;
                    txtAccCode.Text = Convert.ToString(newCode);
                    txtTitle.Enabled = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    TopControl.TopSaveEnabled = true;
                    txtTitle.Text = "";
                    AccCodeMaster.Value = null;
                }
                else
                {
                    // Reached when the code box yields an empty raw code.
                    Message.Text = "Please select any group";
                    Message.Visible = true;
                }
            }

        }

        protected void Search(object sender, EventArgs e)
        {

        }

        private void TopUndo_Click(object sender, EventArgs e)
        {
            // Discards the form and returns to CostCenter.aspx.
            Response.Redirect("CostCenter.aspx");
        }

        /// <summary>
        /// Fills the shared iSherpDbContext GL_COSTCNTR object from the form and sends it through
        /// Edit; created and modified fields both get the current user and time, and CC_TYPE is 1
        /// when RadioButton1 is checked, otherwise empty.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            IBLCostOfCenters _iCC = new GLSetup.CostCenters();

            iSherpDbContext.GetSchemaObject("GL_COSTCNTR");
            iSherpDbContext.GetSchemaObject("GL_COSTCNTR");


            iSherpDbContext.GL_COSTCNTR.CC_ACTIVE_TAG = CustomAspCheckBox1.Checked ? "1" : "0";
            iSherpDbContext.GL_COSTCNTR.CC_COSTCNTR_CODE = Utilities.GetRawCode(txtAccCode.Text);
            iSherpDbContext.GL_COSTCNTR.CC_CO_CODE = UXUtilities.CompanyCode;
            iSherpDbContext.GL_COSTCNTR.CC_CREATEDBY = UXUtilities.User_ID;
            iSherpDbContext.GL_COSTCNTR.CC_CREATEDWHEN = DateTime.Now;
            iSherpDbContext.GL_COSTCNTR.CC_CRM_PPAFUNIT = "";
            iSherpDbContext.GL_COSTCNTR.CC_DESC = txtTitle.Text;
            iSherpDbContext.GL_COSTCNTR.CC_DESC_ARB = "";
            // level must hold a number here; decimal.Parse throws on an empty value.
            iSherpDbContext.GL_COSTCNTR.CC_LVL = decimal.Parse(level.Value);
            iSherpDbContext.GL_COSTCNTR.CC_MODIFIEDBY = UXUtilities.User_ID;
            iSherpDbContext.GL_COSTCNTR.CC_MODIFIEDWHEN = DateTime.Now;
            iSherpDbContext.GL_COSTCNTR.CC_TRANSFERTAG = "";
            iSherpDbContext.GL_COSTCNTR.CC_TYPE = RadioButton1.Checked ? "1" : "";

            IEnvelope iEnv = new Envelope();
            iEnv.SetMaster(iSherpDbContext.GL_COSTCNTR);
            // Only a return of 1 reports success; any other value leaves the message as it was.
            int i = _iCC.Edit(iEnv);
            if (i == 1)
            {

                Message.Text = "Record Updated Successfully";
                Message.Visible = true;
            }

        }
        /// <summary>
        /// Fills the row much as TopEdit_Click does, but with UXUtilities.User and int.Parse for
        /// the level, then inserts or edits depending on AccCodeMaster.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            IBLCostOfCenters _iCC = new GLSetup.CostCenters();

            iSherpDbContext.GetSchemaObject("GL_COSTCNTR");
            iSherpDbContext.GL_COSTCNTR.CC_ACTIVE_TAG = CustomAspCheckBox1.Checked ? "1" : "0";
            iSherpDbContext.GL_COSTCNTR.CC_COSTCNTR_CODE = Utilities.GetRawCode(txtAccCode.Text);
            iSherpDbContext.GL_COSTCNTR.CC_CO_CODE = UXUtilities.CompanyCode;
            iSherpDbContext.GL_COSTCNTR.CC_CREATEDBY = UXUtilities.User;
            iSherpDbContext.GL_COSTCNTR.CC_CREATEDWHEN = DateTime.Now;
            iSherpDbContext.GL_COSTCNTR.CC_CRM_PPAFUNIT = "";
            iSherpDbContext.GL_COSTCNTR.CC_DESC = txtTitle.Text;
            iSherpDbContext.GL_COSTCNTR.CC_DESC_ARB = "";
            iSherpDbContext.GL_COSTCNTR.CC_LVL = int.Parse(level.Value);
            iSherpDbContext.GL_COSTCNTR.CC_MODIFIEDBY = UXUtilities.User;
            iSherpDbContext.GL_COSTCNTR.CC_MODIFIEDWHEN = DateTime.Now;
            iSherpDbContext.GL_COSTCNTR.CC_TRANSFERTAG = "";
            iSherpDbContext.GL_COSTCNTR.CC_TYPE = RadioButton2.Checked ? "" : "";

            // CC_TYPE ends as 1 for RadioButton1, 2 for RadioButton2, and empty when neither is
            // checked.
            if (RadioButton1.Checked)
                iSherpDbContext.GL_COSTCNTR.CC_TYPE = RadioButton1.Checked ? "1" : "";
            if (RadioButton2.Checked)
                iSherpDbContext.GL_COSTCNTR.CC_TYPE = RadioButton2.Checked ? "2" : "";


            IEnvelope iEnv = new Envelope();
            // An empty AccCodeMaster means new mode or a freshly generated code, so the row is
            // inserted; otherwise the loaded record is updated.
            if (String.IsNullOrEmpty((AccCodeMaster.Value)))
            {
                iEnv.SetMaster(iSherpDbContext.GL_COSTCNTR);
                int i = _iCC.Insert(iEnv);
                if (i == 1)
                {

                    Message.Text = "Record Saved Successfully";
                    Message.Visible = true;
                }
            }
            else
            {
                IEnvelope iEnv1 = new Envelope();
                iEnv1.SetMaster(iSherpDbContext.GL_COSTCNTR);
                int i = _iCC.Edit(iEnv1);
                if (i == 1)
                {

                    Message.Text = "Record Updated Successfully";
                    Message.Visible = true;
                }

            }
        }

        private void Verify_Click(object sender, EventArgs e)
        {

        }

        private void UnVerify_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Called from OnInit on each request, since event subscriptions do not persist between
        /// requests.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);

        }
        #endregion
        #region Methods

        string GenerateMask(string code, int Group)
        {
            string mask = "";

            return mask;

        }

        /// <summary>
        /// Loads the record named by the Code query value into the form; the level stored in the
        /// hidden field is what btnGenNext and both save handlers later parse.
        /// </summary>
        private void bindControls()
        {
            string strCode = Request.QueryString["Code"].ToString();
            if (!String.IsNullOrEmpty(strCode))
            {
                IBLCostOfCenters _ICOSTCNTR = new GLSetup.CostCenters();
                DataSet ds = (DataSet)_ICOSTCNTR.GetByCode(strCode).GetMaster();

                txtAccCode.Text = ds.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString();
                // Keeps the mask's literal characters in the loaded code when the box loses focus;
                // btnGenNext turns clearing back on.
                mskd.ClearMaskOnLostFocus = false;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    txtTitle.Text = ds.Tables[0].Rows[0]["CC_DESC"].ToString();

                    if (ds.Tables[0].Rows[0]["CC_TYPE"].ToString() == "1") { }
                    else { }

                    // The checkbox is only ever set to checked here; an inactive record leaves it
                    // at its markup default.
                    if (ds.Tables[0].Rows[0]["CC_ACTIVE_TAG"].ToString() == "1")
                    {
                        CustomAspCheckBox1.Checked = true;
                    }
                    // CC_TYPE 1 and 2 map to the two radio buttons; any other value checks
                    // neither.
                    switch (ds.Tables[0].Rows[0]["CC_TYPE"].ToString())
                    {
                        case "1":
                            RadioButton1.Checked = true;
                            break;
                        case "2":
                            RadioButton2.Checked = true;
                            break;
                        default:
                            break;
                    }
                }


                // When the record has no level, the hidden field is left unchanged, the type and
                // code inputs are locked and the message is hidden.
                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0]["CC_LVL"].ToString()))
                {
                    level.Value = ds.Tables[0].Rows[0]["CC_LVL"].ToString();
                }
                else
                {
                    RadioButton1.Enabled = false;
                    RadioButton2.Enabled = false;
                    txtAccCode.Enabled = false;
                    Message.Text = "";
                    Message.Visible = false;
                }
            }
        }
        #endregion
    }


}
