/*
 * Code-behind for one chart-of-accounts record. On first load it fills the cost-center and
 * currency-rate lists, hides most toolbar buttons, and uses the ID query value to choose new (0),
 * read-only view (1) or edit (2). View and edit load the record through bindControls, which then
 * calls Validation to decide whether the nature choices stay editable. The save and edit toolbar
 * events, wired in OnInit, copy every form field into a GL_CHARTOFACC record and send it to the
 * business layer; Save_Click inserts when the AccCodeMaster hidden field is empty and edits
 * otherwise. btnGenNext_Click asks GetNewCode for a code under the current parent and clears
 * AccCodeMaster so the next save inserts. Level widths come from the session, where the pick-list
 * page stores them.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.GL
{
    public partial class ChartOfAccountDtl : System.Web.UI.Page
    {
        #region Define Variables
        /// <summary>
        /// Segment width per account level, replaced on first load by the session copy; a new page
        /// object is built for each request, so on postbacks this is back to 31 zeros, which is why
        /// btnGenNext_Click reads the session itself.
        /// </summary>
        private int[] levelWidth = new int[31];
        #endregion

        #region Define Events
        /// <summary>
        /// Handlers must be attached on every request, postbacks included, or the toolbar's click
        /// events would have no listener; init runs before those events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // All setup runs only on first load; on postback the bound lists and loaded fields
                // are not rebuilt here.
                if (!IsPostBack)
                {

                    // The as-cast gives null instead of throwing when the session value is missing
                    // or not an int array.
                    levelWidth = Session["LevelWidth"] as int[];
                    IBLChartOfAccount chartOfAccount = new GLSetup.ChartOfAccount();
                    DataSet ds = (DataSet)chartOfAccount.GetCostOfCntr().GetMaster();
                    ddlCostCenter.DataSource = ds;
                    ddlCostCenter.DataValueField = "CC_LVL";
                    ddlCostCenter.DataTextField = "CC_DESC";
                    ddlCostCenter.DataBind();

                    DataSet dscurrate = (DataSet)chartOfAccount.GetCurrate().GetMaster();
                    ddlRateFcType.DataSource = dscurrate;
                    ddlRateFcType.DataValueField = "CR_CODE";
                    ddlRateFcType.DataTextField = "CR_TITLE";
                    ddlRateFcType.DataBind();

                    TopControl.TopClearVisible = false;
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopEditVisible = false;
                    TopControl.TopNewVisible = false;
                    TopControl.TopDeleteVisible = false;                    
                    // ID picks the mode: 0 new, 1 read-only view of Code, 2 edit of Code; any
                    // other value sets up no mode.
                    if (Request.QueryString["ID"].ToString() != null && !string.IsNullOrEmpty(Request.QueryString["ID"].ToString()))
                    {
                        if (Request.QueryString["ID"].ToString() == "0")
                        {
                            // With a level, it is kept in the hidden field for Save_Click and
                            // btnGenNext_Click and the mask is built for that level; without one,
                            // the overload taking only the widths is used and level is not set.
                            if (!string.IsNullOrEmpty(Request.QueryString["level"].ToString()))
                            {
                                level.Value = Request.QueryString["level"].ToString();
                                string Mask = chartOfAccount.GetMaskedString(levelWidth, Convert.ToInt32(level.Value));
                                mskd.Mask = Mask;                                
                                btnGenNext.Enabled = false;
                            }
                            else
                            {
                                string Mask = chartOfAccount.GetMaskedString(levelWidth);
                                mskd.Mask = Mask;                                
                                btnGenNext.Enabled = false;
                            }
                        }
                        else if (Request.QueryString["ID"].ToString() == "1")
                        {
                            bindControls();
                            // A non-empty AccCodeMaster makes Save_Click call Edit instead of
                            // Insert.
                            AccCodeMaster.Value = Request.QueryString["Code"].ToString();
                            // View mode disables the detail panel, code, title and save, so the
                            // loaded record can't be changed from this page.
                            pnlDetail.Enabled = false;
                            txtAccCode.Enabled = false;
                            TopControl.TopSaveEnabled = false;
                            txtTitle.Enabled = false;
                        }
                        else if (Request.QueryString["ID"].ToString() == "2")
                        {
                            bindControls();
                            AccCodeMaster.Value = Request.QueryString["Code"].ToString();                            
                            btnGenNext.Enabled = false;
                            // The code stays fixed in edit mode because Edit is sent the code read
                            // back from this box.
                            txtAccCode.Enabled = false;
                        }
                    }                    
                    // Runs for every mode, so the generate-next button starts disabled whatever ID
                    // was given.
                    btnGenNext.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += Save_Click;
            TopControl.TopEditClicked += TopEditClicked;
            TopControl.TopUndoClicked += TopUndoClicked;
        }
        
        /// <summary>
        /// Undo drops any unsaved input by leaving for the account list page.
        /// </summary>
        private void TopUndoClicked(object sender, EventArgs e)
        {
            Response.Redirect("ChartOfAccount.aspx");
        }

        /// <summary>
        /// Builds the record the same way as Save_Click but always calls Edit, whatever
        /// AccCodeMaster holds, and parse errors here are not caught inside the handler.
        /// </summary>
        private void TopEditClicked(object sender, EventArgs e)
        {
            iSherp_Core.Schema_Classes.GL_CHARTOFACC gL_CHARTOFACC = new iSherp_Core.Schema_Classes.GL_CHARTOFACC();
            IBLChartOfAccount chartACC = new GLSetup.ChartOfAccount();
            gL_CHARTOFACC.CA_SITE_CODE = UXUtilities.SiteCode;
            gL_CHARTOFACC.CA_CO_CODE = UXUtilities.CompanyCode;
            gL_CHARTOFACC.CA_ACC_CODE = Utilities.GetRawCode(txtAccCode.Text);
            gL_CHARTOFACC.CA_TITLE = txtTitle.Text;
            // Group is stored as type 1 and anything else as 2; bindControls maps them back the
            // same way and the pick list bolds type 1 rows.
            gL_CHARTOFACC.CA_TYPE = rdoGroup.Checked == true ? "1" : "2";
            gL_CHARTOFACC.CA_TITLE_ARB = null;
            gL_CHARTOFACC.CA_LVL = decimal.Parse(level.Value);
            // Nature codes: asset 1, liability 2, income 3, expense 4, equity 5, none 6, empty if
            // nothing is checked.
            gL_CHARTOFACC.CA_NATURE = rdoAsset.Checked == true ? "1" : rdoExpense.Checked == true ? "4" : rdoIncome.Checked == true ? "3" : rdoLiability.Checked == true ? "2" : rdoEquity.Checked == true ? "5" : rdoNone.Checked == true ? "6" : ""; ;
            // Account type codes: receivable 1, payable 2, bank 3, normal 0, empty if nothing is
            // checked.
            gL_CHARTOFACC.CA_ACCOUNT_TYPE = rdoAcReceivable.Checked == true ? "1" : rdoAcPayable.Checked == true ? "2" : rdoBankAc.Checked == true ? "3" : rdoNormal.Checked == true ? "0" : "";
            // Columns without a control on this form get fixed values; the cost-center and rate
            // lists bound in Page_Load are not read, so CA_COSTCNTR is always empty and
            // CA_FC_RATE_TYPE null.
            gL_CHARTOFACC.CA_CREATE_DT = System.DateTime.Now;
            gL_CHARTOFACC.CA_CREATE_DT_HIJ = null;
            gL_CHARTOFACC.CA_BGT_ENTRY_LVL = 1;
            gL_CHARTOFACC.CA_COSTCNTR = "";
            gL_CHARTOFACC.CA_LS_TRANS_DT = System.DateTime.Now;
            gL_CHARTOFACC.CA_LS_TRANS_DT_HIJ = null;
            gL_CHARTOFACC.CA_ACTIVE_TAG = ChkActiveItem.Checked == true ? "1" : "0";
            gL_CHARTOFACC.CA_AC_LVL1 = null;
            gL_CHARTOFACC.CA_AC_LVL2 = null;
            gL_CHARTOFACC.CA_AC_LVL3 = null;
            gL_CHARTOFACC.CA_AC_LVL4 = null;
            gL_CHARTOFACC.CA_ISQUANTITY = "0";
            gL_CHARTOFACC.CA_SEC_ACC_CODE = null;
            gL_CHARTOFACC.CA_CREATEDWHEN = System.DateTime.Now;
            gL_CHARTOFACC.CA_MODIFIEDBY = "User";
            gL_CHARTOFACC.CA_MODIFIEDWHEN = System.DateTime.Now;
            gL_CHARTOFACC.CA_OPENITEM = ChkOpenItem.Checked == true ? "1" : "0";
            gL_CHARTOFACC.CA_LINKEDSPI = "0";
            gL_CHARTOFACC.CA_ISNEGATIVE = ChkAllowNegBalance.Checked == true ? "1" : "0";
            gL_CHARTOFACC.CA_FC_RATE_TYPE = null;
            gL_CHARTOFACC.CA_FC_GL_TAG = ChkCalGainLoss.Checked == true ? 1 : 0;
            // Blank credit days become null; text that isn't an integer makes int.Parse throw
            // FormatException.
            gL_CHARTOFACC.CA_CREDIT_PER = string.IsNullOrWhiteSpace(txtCreditDays.Text) ? (int?)null : int.Parse(txtCreditDays.Text);
            IEnvelope env = new Envelope();
            env.SetMaster(gL_CHARTOFACC);
            int result = chartACC.Edit(env);
            // Only a result of 1 shows a message; any other result leaves the page as it was.
            if (result == 1)
            {
                Message.Text = "Record Updated Successfully";
                Message.Visible = true;                
            }
        }

        /// <summary>
        /// Saves the form: insert when AccCodeMaster is empty (new mode or after generating a
        /// code), edit when it still holds the code loaded in view or edit mode. Any exception,
        /// such as a failed parse of level or credit days, is absorbed by the empty catch, so
        /// nothing is saved and no message appears.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
           try
                {   IBLChartOfAccount chartACC = new GLSetup.ChartOfAccount();
                        iSherp_Core.Schema_Classes.GL_CHARTOFACC gL_CHARTOFACC = new iSherp_Core.Schema_Classes.GL_CHARTOFACC();
                        gL_CHARTOFACC.CA_SITE_CODE = Utilities.SiteCode;                        
                        gL_CHARTOFACC.CA_CO_CODE = UXUtilities.CompanyCode;
                        gL_CHARTOFACC.CA_ACC_CODE = Utilities.GetRawCode(txtAccCode.Text);
                        gL_CHARTOFACC.CA_TITLE = txtTitle.Text;
                        gL_CHARTOFACC.CA_LVL = int.Parse(level.Value);
                        gL_CHARTOFACC.CA_TYPE = rdoGroup.Checked == true ? "1" : "2";
                        gL_CHARTOFACC.CA_TITLE_ARB = null;                        
                        gL_CHARTOFACC.CA_NATURE = rdoAsset.Checked == true ? "1" : rdoExpense.Checked == true ? "4" : rdoIncome.Checked == true ? "3" : rdoLiability.Checked == true ? "2" : rdoEquity.Checked == true ? "5" : rdoNone.Checked == true ? "6" : "";
                        gL_CHARTOFACC.CA_ACCOUNT_TYPE = rdoAcReceivable.Checked == true ? "1" : rdoAcPayable.Checked == true ? "2" : rdoBankAc.Checked == true ? "3" : rdoNormal.Checked == true ? "0" : "";
                        gL_CHARTOFACC.CA_CREATE_DT = System.DateTime.Now;
                        gL_CHARTOFACC.CA_CREATE_DT_HIJ = null;
                        gL_CHARTOFACC.CA_BGT_ENTRY_LVL = 1;
                        gL_CHARTOFACC.CA_COSTCNTR = "";
                        gL_CHARTOFACC.CA_LS_TRANS_DT = System.DateTime.Now;
                        gL_CHARTOFACC.CA_LS_TRANS_DT_HIJ = null;
                        gL_CHARTOFACC.CA_ACTIVE_TAG = ChkActiveItem.Checked == true ? "1" : "0";
                        gL_CHARTOFACC.CA_AC_LVL1 = null;
                        gL_CHARTOFACC.CA_AC_LVL2 = null;
                        gL_CHARTOFACC.CA_AC_LVL3 = null;
                        gL_CHARTOFACC.CA_AC_LVL4 = null;
                        gL_CHARTOFACC.CA_ISQUANTITY = "0";
                        gL_CHARTOFACC.CA_SEC_ACC_CODE = null;
                        gL_CHARTOFACC.CA_CREATEDWHEN = System.DateTime.Now;
                        gL_CHARTOFACC.CA_MODIFIEDBY = "User";
                        gL_CHARTOFACC.CA_MODIFIEDWHEN = System.DateTime.Now;
                        gL_CHARTOFACC.CA_OPENITEM = ChkOpenItem.Checked == true ? "1" : "0";
                        gL_CHARTOFACC.CA_LINKEDSPI = "0";
                        gL_CHARTOFACC.CA_ISNEGATIVE = ChkAllowNegBalance.Checked == true ? "1" : "0";
                        gL_CHARTOFACC.CA_FC_RATE_TYPE = null;
                        gL_CHARTOFACC.CA_FC_GL_TAG = ChkCalGainLoss.Checked == true ? 1 : 0;
                        gL_CHARTOFACC.CA_CREDIT_PER = string.IsNullOrWhiteSpace(txtCreditDays.Text) ? (int?)null : int.Parse(txtCreditDays.Text);
                        IEnvelope env = new Envelope();
                        if (string.IsNullOrEmpty(AccCodeMaster.Value))
                        {     
                            env.SetMaster(gL_CHARTOFACC);
                            int result = chartACC.Insert(env);
                            if (result == 1)
                            {
                                Message.Visible = true;
                                Message.Text = "Record Saved Successfully";
                            } 
                        }
                        else
                        {
                            IEnvelope env1 = new Envelope();
                            env1.SetMaster(gL_CHARTOFACC);                           
                            int result = chartACC.Edit(env1);
                            if (result == 1)
                            {
                                Message.Visible = true;
                                Message.Text = "Record Updated Successfully";
                            }
                        }
                       
                    
                }
            catch (Exception)
            {             
            }
        }

        /// <summary>
        /// Fills the code box with the code GetNewCode returns for this level under the current
        /// parent. Example: widths 2 for level 1 and 3 for level 2, code 01005 at level 2; the last
        /// 3 characters are cut, leaving parent 01, and GetNewCode(2, "01") is called.
        /// </summary>
        protected void btnGenNext_Click(object sender, EventArgs e)
        {
            try
            {
                int[] LevelWidth = (int[])Session["LevelWidth"];


                mskd.ClearMaskOnLostFocus = true;
                // level.Value goes through decimal so a stored value such as "2.0" still yields 2.
                var level1 = decimal.ToInt32(Convert.ToDecimal(level.Value.ToString()));
                var accCode = Utilities.GetRawCode(txtAccCode.Text);
                // level1.ToString() is never empty, so only an empty raw code leads to the message
                // below.
                if (!string.IsNullOrEmpty(level1.ToString()) && !string.IsNullOrEmpty(accCode))
                {
                 
                   // Level 1 codes have no parent segment to strip, so they are passed whole;
                   // LevelWidth[n] is used as the width of level n's own segment.
                   if (level1 != 1)
                        accCode = accCode.Remove(accCode.Length - LevelWidth[level1]);

                    IBLChartOfAccount chartOfAccount = new GLSetup.ChartOfAccount();
                    string NextCode = chartOfAccount.GetNewCode(level1, accCode);
                    // The form now describes a new record: title cleared, group/detail choosable
                    // again, and AccCodeMaster cleared so Save_Click inserts rather than edits.
                    txtAccCode.Enabled = true;
                    txtAccCode.Text = Convert.ToString(NextCode);                   
                    txtTitle.Text = "";
                    txtTitle.Enabled = true;
                    rdoGroup.Enabled = true;
                    rdoDetail.Enabled = true;
                    AccCodeMaster.Value = null;
                    TopControl.TopSaveEnabled = true;
                }
                else
                {
                    Message.Text = "Please select any group";
                    Message.Visible = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the account named by the Code query value into the form, reading every field from
        /// the first row of the first table; an empty Code leaves the form untouched.
        /// </summary>
        private void bindControls()
        {
            string code = Request.QueryString["Code"].ToString();
            if (!string.IsNullOrEmpty(code))
            {
                IBLChartOfAccount chartOfAccount = new GLSetup.ChartOfAccount();
                DataSet ds = (DataSet)chartOfAccount.GetByCode(code).GetMaster();
                // The record's level overrides the hidden field; if CA_LVL is empty the level
                // already in the hidden field is used for the mask.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["CA_LVL"].ToString()))
                {
                    level.Value = ds.Tables[0].Rows[0]["CA_LVL"].ToString();
                }
                string Mask = chartOfAccount.GetMaskedString(levelWidth, Convert.ToInt32(level.Value));
                mskd.Mask = Mask;
                txtAccCode.Text = ds.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                // bindControls sets this to false and btnGenNext_Click sets it back to true before
                // it writes a new code.
                mskd.ClearMaskOnLostFocus = false;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    txtTitle.Text = ds.Tables[0].Rows[0]["CA_TITLE"].ToString();
                    if (ds.Tables[0].Rows[0]["CA_TYPE"].ToString() == "1")
                    {
                        rdoGroup.Checked = true;
                        rdoDetail.Checked = false;
                    }
                    else
                    {
                        rdoGroup.Checked = false;
                        rdoDetail.Checked = true;
                    }
                }
                // The codes are the ones Save writes; 6 (none) leaves the previous state.
                switch (ds.Tables[0].Rows[0]["CA_NATURE"].ToString())
                {
                    case "1":
                        rdoAsset.Checked = true;
                        rdoExpense.Checked = false;
                        rdoLiability.Checked = false;
                        rdoEquity.Checked = false;
                        rdoIncome.Checked = false;
                        rdoNone.Checked = false;
                        break;
                    case "4":
                        rdoAsset.Checked = false;
                        rdoExpense.Checked = true;
                        rdoLiability.Checked = false;
                        rdoEquity.Checked = false;
                        rdoIncome.Checked = false;
                        rdoNone.Checked = false;
                        break;
                    case "2":
                        rdoAsset.Checked = false;
                        rdoExpense.Checked = false;
                        rdoLiability.Checked = true;
                        rdoEquity.Checked = false;
                        rdoIncome.Checked = false;
                        rdoNone.Checked = false;
                        break;
                    case "5":
                        rdoAsset.Checked = false;
                        rdoExpense.Checked = false;
                        rdoLiability.Checked = false;
                        rdoEquity.Checked = true;
                        rdoIncome.Checked = false;
                        rdoNone.Checked = false;
                        break;
                    case "3":
                        rdoAsset.Checked = false;
                        rdoExpense.Checked = false;
                        rdoLiability.Checked = false;
                        rdoEquity.Checked = false;
                        rdoIncome.Checked = true;
                        rdoNone.Checked = false;
                        break;
                }
                // Values other than 0 to 3 leave the four account-type buttons as they were.
                switch (ds.Tables[0].Rows[0]["CA_ACCOUNT_TYPE"].ToString())
                {
                    case "0":
                        rdoNormal.Checked = true;
                        rdoAcReceivable.Checked = false;
                        rdoAcPayable.Checked = false;
                        rdoBankAc.Checked = false;
                        break;
                    case "1":
                        rdoNormal.Checked = false;
                        rdoAcReceivable.Checked = true;
                        rdoAcPayable.Checked = false;
                        rdoBankAc.Checked = false;
                        break;
                    case "2":
                        rdoNormal.Checked = false;
                        rdoAcReceivable.Checked = false;
                        rdoAcPayable.Checked = true;
                        rdoBankAc.Checked = false;
                        break;
                    case "3":
                        rdoNormal.Checked = false;
                        rdoAcReceivable.Checked = false;
                        rdoAcPayable.Checked = false;
                        rdoBankAc.Checked = true;
                        break;
                }
                // Flags are stored as "1" or "0"; anything other than "1", including a null
                // column, which ToString turns into an empty string, unchecks the box.
                if (ds.Tables[0].Rows[0]["CA_ACTIVE_TAG"].ToString() == "1")
                    ChkActiveItem.Checked = true;
                else
                    ChkActiveItem.Checked = false;
                if (ds.Tables[0].Rows[0]["CA_OPENITEM"].ToString() == "1")
                    ChkOpenItem.Checked = true;
                else
                    ChkOpenItem.Checked = false;
                if (ds.Tables[0].Rows[0]["CA_ISNEGATIVE"].ToString() == "1")
                    ChkAllowNegBalance.Checked = true;
                else
                    ChkAllowNegBalance.Checked = false;
                // A null credit period shows as an empty box, which Save_Click turns back into
                // null.
                txtCreditDays.Text = ds.Tables[0].Rows[0]["CA_CREDIT_PER"].ToString();
                if (ds.Tables[0].Rows[0]["CA_FC_GL_TAG"].ToString() == "1")
                    ChkCalGainLoss.Checked = true;
                else
                    ChkCalGainLoss.Checked = false;
                // Code and group/detail type can't change for an existing record; btnGenNext_Click
                // enables them again for a new one.
                txtAccCode.Enabled = false;
                rdoGroup.Enabled = false;
                rdoDetail.Enabled = false;
                Message.Text = "";
                Message.Visible = true;
                // Decides from the account's children whether the nature buttons stay editable.
                Validation(code);
            }
        }

        /// <summary>
        /// Nature buttons are disabled only when ChildExist and CheckVoucher both return true; with
        /// children but no voucher they are enabled, and with no children their enabled state is
        /// left unchanged.
        /// </summary>
        private void Validation(string Code)
        {
            IBLChartOfAccount chartOfAccount = new GLSetup.ChartOfAccount();
            bool bolchildExist = chartOfAccount.ChildExist(Code);
            if (bolchildExist)
            {
                bool boolChildVoucher = chartOfAccount.CheckVoucher(Code);
                if (boolChildVoucher)
                {
                    Nature(false);
                }
                else
                {
                    Nature(true);
                }
            }
        }

        /// <summary>
        /// Enables or disables the six nature radio buttons together; the account-type buttons are
        /// not affected.
        /// </summary>
        private void Nature(bool GetState)
        {
            rdoAsset.Enabled = GetState;
            rdoExpense.Enabled = GetState;
            rdoLiability.Enabled = GetState;
            rdoEquity.Enabled = GetState;
            rdoIncome.Enabled = GetState;
            rdoNone.Enabled = GetState;

        }

    }
}
