/*
 * Saves the voucher-type form of an ASP.NET Web Forms page built on Telerik grids. TopSave_Click
 * checks the header controls, the default account, the AuthorityTable rows and every row of the
 * authority and protected-account grids before anything is written. A blank CodeValue hidden field
 * leads to the create path. That path refuses a code already in use, creates the type, its
 * protected-account rows and its user rows, and adds a SUPER row when the grid names none.
 * Otherwise the update path edits the type, calls DeleteThenInsert and DltThnInsrtAuthorities,
 * then writes both row sets again. Both paths then switch the form off, rebind the list through
 * VchrtypGrid and select the saved row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.UtilCls;
using Telerik.Web.UI;
namespace alroRex.GL
{
    public partial class IVoucherType : System.Web.UI.Page
    {
        /// <summary>
        /// All checks run before any write, so a refused entry leaves stored data as it was. Each
        /// check reports by throwing an Exception whose message the matching catch shows in
        /// lblMessage. The order inside each save path matters: the header is written first, then
        /// protected accounts, then user authorities. If a throw comes partway through, the steps
        /// before it have already been written.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            // Exceptions from validation and from the update path land in the catch at the end of
            // the method; the create path catches its own.
            try
            {
                // Only an exactly empty code is refused here; a code made of spaces passes and is
                // stored as typed.
                if (txtID.Text.ToString() == "")
                    throw (new Exception("Please Enter Voucher type."));
                // These three lists are judged by their shown text, upper-cased, so "Please
                // Select" in any letter case counts as no choice; the currency list below is
                // judged by its value "0" instead.
                if (ddlSystem.SelectedItem.Text.ToUpper() == "PLEASE SELECT")
                    throw (new Exception("Please Select System."));
                if (ddlPrintSystem.SelectedItem.Text.ToUpper() == "PLEASE SELECT")
                    throw (new Exception("Please Select Print System."));
                if (ddlCompany.SelectedItem.Text.ToUpper() == "PLEASE SELECT")
                    throw (new Exception("Please Select Company."));
                if (ddlCurrency.SelectedItem.Value.ToString() == "0")
                    throw (new Exception("Please Select Currency."));

                // The hyphens are stripped so a formatted code such as "1-01-001" reaches
                // GetGroupAccCount as "101001".
                string AccountCode = ChartOfAccountCheckList.Text.Replace("-", String.Empty);

                int GrpCount = _bls.GetGroupAccCount(AccountCode);
                // A positive count marks the chosen default account as a group account, which
                // cannot be the default; a count of zero lets the save go on.
                if (GrpCount > 0)
                {
                    throw (new Exception("Can not save Group A/c as default Account."));
                }


                //Verify duplicate.
                if (AuthorityTable != null)
                {
                    var duplicates = AuthorityTable.AsEnumerable().GroupBy(
                   r => r["VTU_USRID"]).Where(gr => gr.Count() > 1);
                    int DuplicateCount = 0;

                    if (duplicates.Any())
                    {
                        DuplicateCount = duplicates.Count();
                    }

                    if (DuplicateCount > 0)
                    {
                        throw (new Exception("Can not save duplicate records. Please try save again."));

                    }
                }

                // Every authority row is checked before the first write. The first failing row
                // throws and later rows are not looked at. Each control is found by its ID in the
                // row template, and both save loops look the same IDs up again. Renaming one in
                // the markup therefore means changing it in three places.
                foreach (GridDataItem grdRows in RadGridAuthority.MasterTableView.Items)
                {
                    // Save is switched on for each row checked, so a throw from this loop or the
                    // next one leaves it enabled; only the step after a finished save turns it
                    // off.
                    this.TopControl.TopSaveEnabled = true;
                    RadComboBox rdpUserID = grdRows.FindControl("rdpVTU_USRID") as RadComboBox;

                    CheckBox CHKModify = grdRows.FindControl("CHKModify") as CheckBox;

                    CheckBox CHKVerify = grdRows.FindControl("CHKVerify") as CheckBox;
                    TextBox TXT_VERLVL_DESC = grdRows.FindControl("TXT_VERLVL_DESC") as TextBox;
                    TextBox TXT_VERLVL = grdRows.FindControl("TXT_VERLVL") as TextBox;
                    CheckBox CHKPRINT_FOOTER = grdRows.FindControl("CHKPRINT_FOOTER") as CheckBox;

                    TextBox TXT_VTU_PICT_PATH = grdRows.FindControl("TXT_VTU_PICT_PATH") as TextBox;
                    string VTU_PICT_PATH = TXT_VTU_PICT_PATH.Text;

                    RadComboBox rdpVTU_FTRPRNLOC = grdRows.FindControl("rdpVTU_FTRPRNLOC") as RadComboBox;
                    string VTU_FTRPRNLOC = rdpVTU_FTRPRNLOC.SelectedValue.ToString();

                    CheckBox CHKVTU_ENTLIMIT_TAG = grdRows.FindControl("CHKVTU_ENTLIMIT_TAG") as CheckBox;
                    TextBox TXT_VTU_ENTLIMIT_AMT = grdRows.FindControl("TXT_VTU_ENTLIMIT_AMT") as TextBox;
                    string VTU_ENTLIMIT_AMT = TXT_VTU_ENTLIMIT_AMT.Text;


                    CheckBox CHKVTU_VERLIMIT_TAG = grdRows.FindControl("CHKVTU_VERLIMIT_TAG") as CheckBox;
                    // The verification limit box is looked up under the ID
                    // TXT_CHKVTU_VERLIMIT_AMT, unlike the entry limit box, and both save loops use
                    // that same ID.
                    TextBox TXT_VTU_VERLIMIT_AMT = grdRows.FindControl("TXT_CHKVTU_VERLIMIT_AMT") as TextBox;
                    string VTU_VERLIMIT_AMT = TXT_VTU_VERLIMIT_AMT.Text;

                    // The user is judged by the combo box's shown text, compared without case,
                    // while the row that gets saved takes the combo box's SelectedValue.
                    if (rdpUserID.SelectedItem.Text.ToLower() == "Please Select".ToLower())
                    {
                        throw new Exception("Select User");
                    }
                    // With verify ticked, a level of exactly "0" or an empty box is refused. Other
                    // text such as "00" passes this check and is stored as text in VTU_VERLVL.
                    if (CHKVerify.Checked)
                    {
                        if (TXT_VERLVL.Text == "0" || TXT_VERLVL.Text == "")
                        {
                            throw new Exception("Level can not be left blank, and  Should be Greater then 0");
                        }

                        if (TXT_VERLVL_DESC.Text == "")
                        {
                            throw new Exception("Level decription can not be left blank");
                        }
                    }
                    // The entry and verification limits are required only when their own box is
                    // ticked; an unticked limit may stay empty, and the save loops then store it
                    // as 0.
                    if (CHKVTU_ENTLIMIT_TAG.Checked)
                    {
                        if (VTU_ENTLIMIT_AMT.ToString() == "")
                        {
                            throw new Exception("Enter entry limit.");
                        }

                    }
                    if (CHKVTU_VERLIMIT_TAG.Checked)
                    {
                        if (VTU_VERLIMIT_AMT.ToString() == "")
                        {
                            throw new Exception("Enter verification limit.");
                        }
                    }
                    // A filled limit box must hold a number, ticked or not, since both save paths
                    // read it as one only after the type or its stored users have been written.
                    decimal limit;
                    // decimal.TryParse and the later decimal.Parse both read the text under the
                    // server's current culture. Any amount that passes here therefore also parses
                    // when the row is saved.
                    if (VTU_ENTLIMIT_AMT != "" && !decimal.TryParse(VTU_ENTLIMIT_AMT, out limit))
                    {
                        throw new Exception("Entry limit should be a number.");
                    }
                    if (VTU_VERLIMIT_AMT != "" && !decimal.TryParse(VTU_VERLIMIT_AMT, out limit))
                    {
                        throw new Exception("Verification limit should be a number.");
                    }
                }
                // Each protected-account row needs an action, a type and both account codes, and
                // its from code must not be above its to code. The two combo boxes sit inside the
                // PA_PROTEC_LVL cell, so they are found through that cell and not through the row.
                foreach (Telerik.Web.UI.GridDataItem item in grd_ProtectdAcc.MasterTableView.Items)
                {
                    Telerik.Web.UI.RadComboBox rdpPA_PROTEC_ON = (Telerik.Web.UI.RadComboBox)item["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_ON");
                    Telerik.Web.UI.RadComboBox rdpPA_PROTEC_LVL1 = (Telerik.Web.UI.RadComboBox)item["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_LVL");

                    // ChartOfAccountCheckList1 holds the from account and ChartOfAccountCheckList3
                    // holds the to account; both save loops read the same two controls.
                    string txtPA_ACC_CODE = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList1")).Text;
                    string txtPA_ACC_CODE_TO = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList3")).Text;

                    string pa = txtPA_ACC_CODE.Replace("-", String.Empty);
                    string paa = txtPA_ACC_CODE_TO.Replace("-", String.Empty);

                    // The action list's placeholder text is "Select Action" and the type list's is
                    // "Please Type"; both are matched on shown text without case.
                    if (rdpPA_PROTEC_LVL1.SelectedItem.Text.ToLower() == "Select Action".ToLower())
                    {
                        throw new Exception("Select Protect Level/Action..");
                    }
                    if (rdpPA_PROTEC_ON.SelectedItem.Text.ToLower() == "Please Type".ToLower())
                    {
                        throw new Exception("Select Protect On/Type.");
                    }
                    // The emptiness checks look at the text as shown, before its hyphens are
                    // stripped.
                    if (txtPA_ACC_CODE.ToString() == "")
                    {
                        throw new Exception("Select  Protect Account from");
                    }
                    if (txtPA_ACC_CODE_TO.ToString() == "")
                    {
                        throw new Exception("Select  Protect Account To");
                    }

                    // The codes are compared as whole numbers once their hyphens are gone:
                    // "1-01-001" to "1-02-000" gives 101001 and 102000, which passes. A code
                    // holding characters other than digits and hyphens makes Convert.ToInt64 throw
                    // a FormatException, and a code too long for Int64 throws an
                    // OverflowException. The outer catch shows either message.
                    Int64 pa_acc = Convert.ToInt64(pa);
                    Int64 paa_acc = Convert.ToInt64(paa);

                    if (pa_acc > paa_acc)
                    {
                        throw new Exception("Protected 'Account from' should be less than or equal to 'Account to'");
                    }
                }


                // The message and success image left from an earlier save are hidden before
                // writing starts; each outcome below shows what it needs.
                lblMessage.Visible = false; imgsuccess.Visible = false;
                string VT_CODE_filter = RadGrid1.MasterTableView.Columns.FindByUniqueName("VT_CODE").CurrentFilterFunction.ToString();
                string VT_TITLE_filter = RadGrid1.MasterTableView.Columns.FindByUniqueName("VT_TITLE").CurrentFilterValue;

                Panel pnlDetail = (Panel)this.FindControl("pnlDetail");
                iSherp_Core.Schema_Classes.GL_VCHRTYPE objSchVoucher = new iSherp_Core.Schema_Classes.GL_VCHRTYPE();
                IEnvelope objEnvelope = new iSherp_Core.Envelope();
                bool IsSave = false;
                // A non-blank CodeValue takes the update path. A blank one takes the create path,
                // which sets CodeValue itself once the new code is found to be free.
                if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                {
                    IEnvelope objEnvelope1 = new iSherp_Core.Envelope();
                    // The header takes its code from txtID, while the protected-account and user
                    // rows below are keyed by CodeValue.
                    objSchVoucher.VT_CODE = txtID.Text.ToString();
                    objSchVoucher.VT_SHORT_NAME = txtCode.Text.ToString();
                    objSchVoucher.VT_ACTIVE = chkActive.Checked ? "1" : "0";
                    objSchVoucher.VT_TITLE = txtDescription.Text.ToString();
                    objSchVoucher.VT_SYSTYPE = ddlSystem.SelectedItem.Value.ToString();
                    objSchVoucher.VT_SYSTYPE_PRN = ddlPrintSystem.SelectedItem.Value.ToString();
                    objSchVoucher.VT_CO_CODE = ddlCompany.SelectedItem.Value.ToString();
                    objSchVoucher.VT_SHOWDRCR_TAG = chkDC.Checked ? "1" : "0";
                    objSchVoucher.VT_FININFO_TAG = chkDeleteVoucher.Checked ? "1" : "0";
                    objSchVoucher.VT_DFLT_NARRATION = txtNarration.Text.ToString();
                    // The default account is stored as GetRawCode returns it from the check list
                    // text, not as the hyphen-stripped string used for the group check.
                    objSchVoucher.VT_DFLT_ACCOUNT = iSherp_Core.Utilities.GetRawCode(ChartOfAccountCheckList.Text);
                    objSchVoucher.VT_CURR_CODE = ddlCurrency.SelectedItem.Value.ToString();

                    objSchVoucher.VT_AUTO_NO = chkAutoGen.Checked ? "1" : "0";
                    objSchVoucher.VT_SHOW_VCHRNUMBER = chkDisplayNum.Checked ? "1" : "0";

                    objSchVoucher.VT_AUTO_SYSNO = chkAutoGen_PV_Recp.Checked ? "1" : "0";
                    objSchVoucher.VT_SHOW_SYSVCHRNO = chkDisplayNum_PV_Recp.Checked ? "1" : "0";
                    objSchVoucher.VT_INIT_AT_PER_SYS = chkPreiodEnd_PV_Recp.Checked ? "1" : "0";

                    // The chosen radio button maps to a code: year end "0", period end "1", never
                    // "2", daily "3". The order of the conditional decides when more than one is
                    // checked, with year end first. With none checked the property is not assigned
                    // and keeps whatever the new GL_VCHRTYPE holds.
                    if (rdoDailyBasis.Checked || rdoNever.Checked || rdoPeriodEnd.Checked || rdoYearEnd.Checked)
                    {
                        objSchVoucher.VT_INIT_AT_PER_END = rdoYearEnd.Checked ? "0" : rdoPeriodEnd.Checked ? "1" : rdoDailyBasis.Checked ? "3" : rdoNever.Checked ? "2" : "";
                    }

                    objSchVoucher.VT_SITE_CODE = UXUtilities.SiteCode;
                    objSchVoucher.VT_MEMO = txtMemo.InnerText;

                    // Each print option below is stored as "1" when its box is ticked and "0"
                    // otherwise, and VT_SHOW_TRANSNARR is written as an empty string.
                    objSchVoucher.VT_DATETIME_TAG = _ChkCurrDateTime.Checked ? "1" : "0";  //Current date time printing-Vt_datetime_tag
                    objSchVoucher.VT_COSTCNTR_TAG = _Chkcostcenter.Checked ? "1" : "0";   // Cost Center printing vt_costcntr_tag
                    objSchVoucher.VT_REF_TAG = _ChkRefChequeno.Checked ? "1" : "0";     //vt_ref_tag
                    objSchVoucher.VT_PARTY_PRN = _ChksubLgr.Checked ? "1" : "0";  //Party_prn SL-Yes/No
                    objSchVoucher.VT_CC_TITLE_TAG = _ChkcostcntrTitle.Checked ? "1" : "0";   //Vt_cc_title_tag
                    objSchVoucher.VT_LOGO_TAG = _Chklogo.Checked ? "1" : "0";   //Vt_logo_tag
                    objSchVoucher.VT_ANALYSIS1_TAG = _ChkAnalysis.Checked ? "1" : "0";  //Analysis1
                    objSchVoucher.VT_QTY_TAG = _ChkQuantity.Checked ? "1" : "0";  //Quantity printing Yes-No
                    objSchVoucher.VT_ANALYSIS3_TAG = _ChkAnl3.Checked ? "1" : "0";  //Analysis3 Yes-No
                    objSchVoucher.VT_ANALYSIS4_TAG = _ChkAnl4.Checked ? "1" : "0";  //Anl4 Printing
                    objSchVoucher.VT_ANALYSIS2_TAG = _ChkAnl2.Checked ? "1" : "0";   //Anl2 Printing
                    objSchVoucher.VT_ACC_CODE_TAG = _ChkCode.Checked ? "1" : "0";   //Code Printing for Title Yes/No
                    objSchVoucher.VT_TRANSNARR_TAG = _ChkTranNarr.Checked ? "1" : "0";  //Tran Narrtion
                    objSchVoucher.VT_ANALYSIS5_TAG = _ChkAnl5.Checked ? "1" : "0"; //Analysis 5
                    objSchVoucher.VT_ACCTITLE_TAG = _ChkCodetitle.Checked ? "1" : "0"; //Code Title Print or Not
                    objSchVoucher.VT_PRN_AMTWORDS = _ChkAmtinwords.Checked ? "1" : "0";
                    objSchVoucher.VT_SORTVCHR_ACCCODE = _ChkSortVoucher.Checked ? "1" : "0";   //Voucher Sorting by account code-->Varchar
                    objSchVoucher.VT_CUSTSUPP_TAG = _ChkCustSupp.Checked ? "1" : "0";   //Cust/Supp Tag--->Varchar
                    objSchVoucher.VT_SHOW_TRANSNARR = "";
                    objSchVoucher.VT_PREPAREDBY_TAG = _ChkPreparedBy.Checked ? "1" : "0";  //PreparedBy-Tag
                    objSchVoucher.VT_PREPAREDBY_DESC = TxtPreparedBy.Text.ToString();         ///PreparedBy Desc
                    objSchVoucher.VT_PAYEE_NARR = _Chkshownarr.Checked ? "1" : "0";   //Show Transaction Narration in payee
                    objSchVoucher.VT_VERIFIEDBY_TAG = _ChkVerifiedBy.Checked ? "1" : "0";   //VerifiedBy Tag
                    objSchVoucher.VT_VERIFIEDBY_DESC = TXTVrf.Text.ToString();         //Verified Desc
                    objSchVoucher.VT_PREPAREDBY_UID = _ChkPepayedby.Checked ? "1" : "0";   //Include Prepared By UID                    
                    objSchVoucher.VT_APPROVEDBY_TAG = _ChkApprovedBy.Checked ? "1" : "0";   //Approved-By Tag
                    objSchVoucher.VT_APPROVEDBY_DESC = TXTApprov.Text.ToString();               // Approved- Desc
                    objSchVoucher.VT_VERIFIEDBY_UID = _ChkVerifiedbyUID.Checked ? "1" : "0";   //Include Verified BY with UID
                    objSchVoucher.VT_RECEIVEDBY_TAG = _ChkReceivedBy.Checked ? "1" : "0";  //Received-By Tag
                    objSchVoucher.VT_RECEIVEDBY_DESC = TXTRec.Text.ToString();               //Received Desc
                    objSchVoucher.VT_ACKNOWLEDGE_TAG = _ChkAcknowledge.Checked ? "1" : "0";   //Acknowledge Tag
                    objSchVoucher.VT_ACKNOWLEDGE_DESC = TXTAcknowledge.Text.ToString();               //Acknowledge Desc
                    objSchVoucher.VT_VERIFIED1_TAG = _ChkVerified1By.Checked ? "1" : "0";   //Verified 1 Tag
                    objSchVoucher.VT_VERIFIED1 = TXTVrf1.Text.ToString();                     ///Verified 1 Desc
                    objSchVoucher.VT_AUDITEDBY_TAG = _ChkAuditedBy.Checked ? "1" : "0";       // Audited-by Tag
                    objSchVoucher.VT_AUDITEDBY_DESC = TXTAudited.Text.ToString();                  //Audited-By Desc
                    objSchVoucher.VT_VERIFIED3_TAG = _ChkVerified3By.Checked ? "1" : "0";       //Verified 3 Tag
                    objSchVoucher.VT_VERIFIED3 = TXTVrf3.Text.ToString();                      ///Verified 3 Desc
                    objSchVoucher.VT_VERIFIED2_TAG = _ChkVerified2.Checked ? "1" : "0";       //Verified 2 Tag
                    objSchVoucher.VT_VERIFIED2 = TXTVrf2.Text.ToString();                      ///Verified 2 Desc
                    objSchVoucher.VT_VERIFIED5_TAG = _ChkVerified5By.Checked ? "1" : "0";       //Verified 5 Tag
                    objSchVoucher.VT_VERIFIED5 = TXTVrf5.Text.ToString();                      ///Verified 5 Desc
                    objSchVoucher.VT_VERIFIED4_TAG = _ChkVerified4By.Checked ? "1" : "0";       //Verified 4 Tag
                    objSchVoucher.VT_VERIFIED4 = TXTVrf4.Text.ToString();                      ///Verified 4 Desc
                    objSchVoucher.VT_ISOTEXT_TAG = _ChkISO.Checked ? "1" : "0";                    //ISO Tag
                    objSchVoucher.VT_ISOTEXT = TXTISO.Text.ToString();                             ///ISO Desc
                    objSchVoucher.VT_VERIFIED6_TAG = _ChkVerified6By.Checked ? "1" : "0";       //Verifioed 6 Tag
                    objSchVoucher.VT_VERIFIED6 = TXTVrf6.Text.ToString();                      ///Verifioed 6 Desc
                    objSchVoucher.VT_POST_STATUS = _ChkPostedstatus.Checked ? "1" : "0";       //Posted Status----Vt_post_status Char
                    objSchVoucher.VT_UNAPPROVE_TAG = _ChkShowUnApprvTxt.Checked ? "1" : "0";   //Show unapproved tag-- Char
                    // The footer-line and logo-version fields are decimals, so the "1" or "0" text
                    // is converted: ticked gives 1, unticked gives 0.
                    objSchVoucher.VT_FOOTER_LINE = Convert.ToDecimal(_ChkShowFTLine.Checked ? "1" : "0");     //Show footer Line- VT_FOOTER_LINE tag=1/0
                    objSchVoucher.VT_LOGO_VERSION = Convert.ToDecimal(_ChkShowlogo.Checked ? "1" : "0");
                    // int.Parse needs a selected level. An empty SelectedValue throws a
                    // FormatException before Edit runs, and the outer handler shows it. The create
                    // path instead turns an empty value into 0.
                    objSchVoucher.VT_FINALAPP_LVL = int.Parse(txtLevelRdd.SelectedValue);
                    objSchVoucher.VT_CANCEL_VCHRTYPE = ddlVoucherType.SelectedValue;

                    objSchVoucher.VT_VERSEQ = SequenceRdBtnLst.SelectedValue;

                    // Only the modified time is stamped on this path; the created fields of the
                    // header object are not set.
                    objSchVoucher.VT_MODIFIEDWHEN = DateTime.Now;
                    objEnvelope1.SetMaster(objSchVoucher);
                    // Edit writes the header before any child row, and its return value is not
                    // used afterwards. A throw in the loops below therefore leaves the header
                    // already changed.
                    int voucherTypeID = _bls.Edit(objEnvelope1);

                    // One GL_PROTECACC object and one envelope serve every row. Each row
                    // overwrites the same fields before SetMaster and CreatePotectAccount, so
                    // nothing from an earlier row survives into a later one.
                    iSherp_Core.Schema_Classes.GL_PROTECACC objProtect = new iSherp_Core.Schema_Classes.GL_PROTECACC();

                    IEnvelope objEnvProtect = new Envelope();

                    int insertCountProtect = 0;
                    // DeleteThenInsert is called with the stored code and the session company
                    // before any protected-account row is created; the count it returns is not
                    // used afterwards.
                    insertCountProtect = _blprAcc.DeleteThenInsert(CodeValue.Value.ToString(), UXUtilities.CompanyCode.ToString());

                    foreach (GridDataItem dataItem in grd_ProtectdAcc.MasterTableView.Items)
                    {
                        Telerik.Web.UI.RadComboBox rdpPA_PROTEC_ON = (Telerik.Web.UI.RadComboBox)dataItem["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_ON");
                        Telerik.Web.UI.RadComboBox rdpPA_PROTEC_LVL1 = (Telerik.Web.UI.RadComboBox)dataItem["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_LVL");

                        string txtPA_ACC_CODE = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)dataItem.FindControl("ChartOfAccountCheckList1")).Text;
                        string txtPA_ACC_CODE_TO = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)dataItem.FindControl("ChartOfAccountCheckList3")).Text;

                        string Protect_Grid_PA_PROTEC_ON = ((Label)dataItem.FindControl("lblPA_PROTEC_ON")).Text;
                        string Protect_Grid_PA_PROTEC_LVL = ((Label)dataItem.FindControl("lblPA_PROTEC_LVL")).Text;


                        string pa = txtPA_ACC_CODE.Replace("-", String.Empty);
                        string paa = txtPA_ACC_CODE_TO.Replace("-", String.Empty);

                        objProtect.PA_VCHR_TYPE = CodeValue.Value.ToString();
                        objProtect.PA_CO_CODE = UXUtilities.CompanyCode.ToString();
                        objProtect.PA_SITE_CODE = UXUtilities.SiteCode.ToString();
                        objProtect.PA_ACC_CODE = pa;
                        objProtect.PA_ACC_CODE_TO = paa;
                        // The level is parsed from SelectedValue. Validation only checked the
                        // shown text, so the value must be an integer or int.Parse throws into the
                        // outer handler.
                        objProtect.PA_PROTEC_LVL = int.Parse(rdpPA_PROTEC_LVL1.SelectedValue.ToString());
                        objProtect.PA_PROTEC_ON = rdpPA_PROTEC_ON.SelectedValue.ToString();
                        objEnvProtect.SetMaster(objProtect);
                        int epf = _blprAcc.CreatePotectAccount(objEnvProtect);

                        rdpPA_PROTEC_LVL1.Dispose();
                        rdpPA_PROTEC_ON.Dispose();

                    }

                    // CurrentTable is cleared once all protected-account rows have been sent.
                    CurrentTable = null;


                    iSherp_Core.Schema_Classes.GL_VCHRTYPEUSER objUsrSchVoucher = new iSherp_Core.Schema_Classes.GL_VCHRTYPEUSER();



                    int insertCount = 0;
                    // DltThnInsrtAuthorities is called with the stored code and the session
                    // company before any user row is created; its count is not used afterwards.
                    insertCount = _blprAcc.DltThnInsrtAuthorities(CodeValue.Value.ToString(), UXUtilities.CompanyCode.ToString());

                    foreach (GridDataItem grdRows in RadGridAuthority.MasterTableView.Items)
                    {
                        RadComboBox rdpUserID = grdRows.FindControl("rdpVTU_USRID") as RadComboBox;
                        //Modify
                        CheckBox CHKModify = grdRows.FindControl("CHKModify") as CheckBox;

                        CheckBox CHKVerify = grdRows.FindControl("CHKVerify") as CheckBox;
                        TextBox TXT_VERLVL = grdRows.FindControl("TXT_VERLVL") as TextBox;
                        if (CHKVerify.Checked && TXT_VERLVL.Text == "0")
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Level Should be Greater then 0 ", iSherp_Core.MessageType.Error);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                        }
                        else
                        {
                            TextBox TXT_VERLVL_DESC = grdRows.FindControl("TXT_VERLVL_DESC") as TextBox;
                            String VERLVL_DESC = TXT_VERLVL_DESC.Text;

                            CheckBox CHKPRINT_FOOTER = grdRows.FindControl("CHKPRINT_FOOTER") as CheckBox;

                            TextBox TXT_VTU_PICT_PATH = grdRows.FindControl("TXT_VTU_PICT_PATH") as TextBox;
                            String VTU_PICT_PATH = TXT_VTU_PICT_PATH.Text;

                            //Entry limit
                            CheckBox CHKVTU_ENTLIMIT_TAG = grdRows.FindControl("CHKVTU_ENTLIMIT_TAG") as CheckBox;
                            TextBox TXT_VTU_ENTLIMIT_AMT = grdRows.FindControl("TXT_VTU_ENTLIMIT_AMT") as TextBox;
                            String VTU_ENTLIMIT_AMT = TXT_VTU_ENTLIMIT_AMT.Text;

                            //Verify Limit
                            CheckBox CHKVTU_VERLIMIT_TAG = grdRows.FindControl("CHKVTU_VERLIMIT_TAG") as CheckBox;
                            TextBox TXT_VTU_VERLIMIT_AMT = grdRows.FindControl("TXT_CHKVTU_VERLIMIT_AMT") as TextBox;
                            String VTU_VERLIMIT_AMT = TXT_VTU_VERLIMIT_AMT.Text;

                            RadComboBox rdpVTU_CURRCODE = grdRows.FindControl("rdpVTU_CURRCODE") as RadComboBox;
                            string VTU_CURRCODE = rdpVTU_CURRCODE.SelectedValue.ToString();

                            RadComboBox rdpVTU_FTRPRNLOC = grdRows.FindControl("rdpVTU_FTRPRNLOC") as RadComboBox;
                            string VTU_FTRPRNLOC = rdpVTU_FTRPRNLOC.SelectedValue.ToString();

                            // Company and site come from UXUtilities and the code from CodeValue,
                            // not from the row, so every user row is filed under the type being
                            // edited.
                            objUsrSchVoucher.VTU_CO_CODE = UXUtilities.CompanyCode.ToString();
                            objUsrSchVoucher.VTU_SITE_CODE = UXUtilities.SiteCode.ToString();
                            objUsrSchVoucher.VTU_CODE = CodeValue.Value.ToString();
                            // The stored user ID is the combo box value, while validation looked
                            // at its text.
                            objUsrSchVoucher.VTU_USRID = rdpUserID.SelectedValue.ToString();
                            objUsrSchVoucher.VTU_ALLOWMODIFY = CHKModify.Checked ? "1" : "0";
                            objUsrSchVoucher.VTU_ALLOWVERIFY = CHKVerify.Checked ? "1" : "0";
                            objUsrSchVoucher.VTU_VERLVL = TXT_VERLVL.Text.ToString();
                            objUsrSchVoucher.VTU_VERLVL_DESC = VERLVL_DESC.ToString();
                            objUsrSchVoucher.VTU_PRINT_FOOTER = CHKPRINT_FOOTER.Checked ? "1" : "0";
                            objUsrSchVoucher.VTU_PICT_PATH = VTU_PICT_PATH.ToString();
                            objUsrSchVoucher.VTU_FTRPRNLOC = VTU_FTRPRNLOC.ToString();
                            //Entry Limit Tag
                            objUsrSchVoucher.VTU_ENTLIMIT_TAG = CHKVTU_ENTLIMIT_TAG.Checked ? "1" : "0";
                            // An empty box, which validation accepts for an unticked limit, is
                            // stored as 0. A box that is not a number was refused by validation.
                            objUsrSchVoucher.VTU_ENTLIMIT_AMT = decimal.Parse(VTU_ENTLIMIT_AMT == "" ? "0" : VTU_ENTLIMIT_AMT);
                            //Verify Limit Tag
                            objUsrSchVoucher.VTU_VERLIMIT_TAG = CHKVTU_VERLIMIT_TAG.Checked ? "1" : "0";
                            objUsrSchVoucher.VTU_VERLIMIT_AMT = decimal.Parse(VTU_VERLIMIT_AMT == "" ? "0" : VTU_VERLIMIT_AMT);

                            objUsrSchVoucher.VTU_CURRCODE = VTU_CURRCODE.ToString();

                            // Created and modified fields are both stamped with the current user
                            // and time for each row passed to CreateUserAuthorities.
                            objUsrSchVoucher.VTU_CREATEDBY = UXUtilities.User_ID.ToString();
                            objUsrSchVoucher.VTU_CREATEDWHEN = DateTime.Now;
                            objUsrSchVoucher.VTU_MODIFIEDBY = UXUtilities.User_ID.ToString();
                            objUsrSchVoucher.VTU_MODIFIEDWHEN = DateTime.Now;

                            // The envelope used for protected accounts is reused and handed the
                            // user row before each CreateUserAuthorities call.
                            objEnvProtect.SetMaster(objUsrSchVoucher);
                            int vrp = _blprAcc.CreateUserAuthorities(objEnvProtect);
                        }
                    }


                    ViewState["AuthorityTable"] = null;
                    // EnableDisableFields is called with false for the header text boxes, memo,
                    // combo boxes and check boxes. The lines below switch off the level list and
                    // both grids directly, so no part of the form stays editable after the save.
                    UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID, txtDescription, txtNarration,
                        TxtPreparedBy,TXTVrf,TXTVrf1,TXTVrf2,TXTVrf3,TXTVrf4,TXTVrf5,TXTVrf6,
                        TXTApprov,TXTRec,TXTAudited ,TXTISO,TXTAcknowledge},
                        new HtmlTextArea[] { txtMemo }, new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency,ddlVoucherType }, null, null, new CheckBox[] { chkAutoGen,
                        chkDC,chkAutoGen_PV_Recp,chkDisplayNum_PV_Recp,chkPreiodEnd_PV_Recp,
                        _ChkCurrDateTime,_Chkcostcenter,_ChkRefChequeno,
                        _ChksubLgr,_ChkcostcntrTitle,_Chklogo,_ChkAnalysis
                        ,_ChkQuantity,_ChkAnl3,_ChkAnl4,_ChkAnl2,_ChkCode,_ChkTranNarr,
                        _ChkAnl5,_ChkCodetitle,_ChkAmtinwords,_ChkSortVoucher,
                        _ChkCustSupp,_ChkPreparedBy,_Chkshownarr,_ChkVerifiedBy,
                        _ChkPepayedby,_ChkApprovedBy,_ChkVerifiedbyUID,_ChkReceivedBy,
                        _ChkAcknowledge,_ChkVerified1By,_ChkAuditedBy,_ChkVerified3By,
                        _ChkVerified2,_ChkVerified5By,_ChkVerified4By,_ChkISO,_ChkVerified6By,
                        _ChkPostedstatus,_ChkShowUnApprvTxt,_ChkShowFTLine,_ChkShowlogo,chkActive,chkDeleteVoucher,chkAutoGen }, false);

                    txtLevelRdd.Enabled = false;
                    RadGridAuthority.Enabled = false;
                    grd_ProtectdAcc.Enabled = false;

                    // The success message and image are shown before the list is rebound.
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Updated Successfully ", iSherp_Core.MessageType.Success);
                    lblMessage.Visible = true; imgsuccess.Visible = true;

                    // AuthorityTable is cleared as well as its ViewState entry before VchrtypGrid
                    // rebinds the list grid, so the row lookup below sees the rebound list.
                    AuthorityTable = null;
                    VchrtypGrid();
                    UXUtilities.DisableSave_UndoTopControl(TopControl);

                    if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                    {
                        // The list panel replaces the detail section and the saved type's row is
                        // selected. FindItemByKeyValue looks only at the grid's current items, so
                        // a row on another page or filtered out gives null and nothing is
                        // selected. The same step runs again after the branch.
                        pnlList.Visible = true;
                        DetailSection.Visible = false;

                        // Find the data item corresponding to the saved voucher type
                        GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("VT_CODE", CodeValue.Value.ToString());
                        //If the item is found, mark it as "selected"
                        if (item != null)
                        {
                            item.Selected = true;
                        }

                    }
                }
                else
                {
                    // The create path has its own catch, so create failures show their message and
                    // Save is re-enabled without reaching the outer handler; the form stays open
                    // for the user to correct.
                    try
                    {
                        IEnvelope objEnvVal = new iSherp_Core.Envelope();

                        string vCode = txtID.Text;
                        // Vchrtype returns an envelope whose detail holds the number of types
                        // stored with this code; any count above zero refuses the new code before
                        // anything is written.
                        objEnvVal = _bls.Vchrtype(vCode);
                        DataSet dsMaster = (DataSet)objEnvVal.GetMaster();
                        int dsCount = (int)objEnvVal.GetDetail();

                        if (dsCount > 0)
                        {
                            throw (new Exception("Voucher type already exists, Please Select a different voucher type."));
                        }
                        else
                        {
                            IEnvelope objEnvelope1 = new iSherp_Core.Envelope();
                            // CodeValue takes the new code before any insert. That is what lets
                            // the step at the end of the method select the new row after a
                            // successful create.
                            CodeValue.Value = txtID.Text.ToString();
                            objSchVoucher.VT_CODE = txtID.Text.ToString();

                            objSchVoucher.VT_SHORT_NAME = txtCode.Text.ToString();
                            objSchVoucher.VT_ACTIVE = chkActive.Checked ? "1" : "0";
                            objSchVoucher.VT_TITLE = txtDescription.Text.ToString();
                            objSchVoucher.VT_SYSTYPE = ddlSystem.SelectedItem.Value.ToString();
                            objSchVoucher.VT_SYSTYPE_PRN = ddlPrintSystem.SelectedItem.Value.ToString();
                            objSchVoucher.VT_CO_CODE = ddlCompany.SelectedItem.Value.ToString();
                            objSchVoucher.VT_SHOWDRCR_TAG = chkDC.Checked ? "1" : "0";
                            objSchVoucher.VT_FININFO_TAG = chkDeleteVoucher.Checked ? "1" : "0";
                            objSchVoucher.VT_DFLT_NARRATION = txtNarration.Text.ToString();
                            // VT_DFLT_ACCOUNT is set here to the check list text as shown and set
                            // again further down through GetRawCode; the later value is the one
                            // that gets stored.
                            objSchVoucher.VT_DFLT_ACCOUNT = ChartOfAccountCheckList.Text;
                            objSchVoucher.VT_CURR_CODE = ddlCurrency.SelectedItem.Value.ToString();
                            objSchVoucher.VT_AUTO_NO = chkAutoGen.Checked ? "1" : "0";
                            objSchVoucher.VT_SHOW_VCHRNUMBER = chkDisplayNum.Checked ? "1" : "0";
                            objSchVoucher.VT_AUTO_SYSNO = chkAutoGen_PV_Recp.Checked ? "1" : "0";

                            objSchVoucher.VT_SHOW_SYSVCHRNO = chkDisplayNum_PV_Recp.Checked ? "1" : "0";
                            objSchVoucher.VT_INIT_AT_PER_SYS = chkPreiodEnd_PV_Recp.Checked ? "1" : "0";

                            if (rdoDailyBasis.Checked || rdoNever.Checked || rdoPeriodEnd.Checked || rdoYearEnd.Checked)
                            {
                                objSchVoucher.VT_INIT_AT_PER_END = rdoYearEnd.Checked ? "0" : rdoPeriodEnd.Checked ? "1" : rdoDailyBasis.Checked ? "3" : rdoNever.Checked ? "2" : "";
                            }
                            objSchVoucher.VT_SITE_CODE = UXUtilities.SiteCode.ToString();
                            objSchVoucher.VT_MEMO = txtMemo.InnerText;

                            objSchVoucher.VT_DATETIME_TAG = _ChkCurrDateTime.Checked ? "1" : "0";  //Current date time printing-Vt_datetime_tag
                            objSchVoucher.VT_COSTCNTR_TAG = _Chkcostcenter.Checked ? "1" : "0";   // Cost Center printing vt_costcntr_tag
                            objSchVoucher.VT_REF_TAG = _ChkRefChequeno.Checked ? "1" : "0";     //vt_ref_tag
                            objSchVoucher.VT_PARTY_PRN = _ChksubLgr.Checked ? "1" : "0";  //Party_prn SL-Yes/No
                            objSchVoucher.VT_CC_TITLE_TAG = _ChkcostcntrTitle.Checked ? "1" : "0";   //Vt_cc_title_tag
                            objSchVoucher.VT_LOGO_TAG = _Chklogo.Checked ? "1" : "0";   //Vt_logo_tag
                            objSchVoucher.VT_ANALYSIS1_TAG = _ChkAnalysis.Checked ? "1" : "0";  //Analysis1
                            objSchVoucher.VT_QTY_TAG = _ChkQuantity.Checked ? "1" : "0";  //Quantity printing Yes-No
                            objSchVoucher.VT_ANALYSIS3_TAG = _ChkAnl3.Checked ? "1" : "0";  //Analysis3 Yes-No
                            objSchVoucher.VT_ANALYSIS4_TAG = _ChkAnl4.Checked ? "1" : "0";  //Anl4 Printing
                            objSchVoucher.VT_ANALYSIS2_TAG = _ChkAnl2.Checked ? "1" : "0";   //Anl2 Printing
                            objSchVoucher.VT_ACC_CODE_TAG = _ChkCode.Checked ? "1" : "0";   //Code Printing for Title Yes/No
                            objSchVoucher.VT_TRANSNARR_TAG = _ChkTranNarr.Checked ? "1" : "0";  //Tran Narrtion
                            objSchVoucher.VT_ANALYSIS5_TAG = _ChkAnl5.Checked ? "1" : "0"; //Analysis 5
                            objSchVoucher.VT_ACCTITLE_TAG = _ChkCodetitle.Checked ? "1" : "0"; //Code Title Print or Not
                            objSchVoucher.VT_PRN_AMTWORDS = _ChkAmtinwords.Checked ? "1" : "0";
                            objSchVoucher.VT_SORTVCHR_ACCCODE = _ChkSortVoucher.Checked ? "1" : "0";   //Voucher Sorting by account code-->Varchar
                            objSchVoucher.VT_CUSTSUPP_TAG = _ChkCustSupp.Checked ? "1" : "0";   //Cust/Supp Tag--->Varchar
                            objSchVoucher.VT_SHOW_TRANSNARR = "";
                            objSchVoucher.VT_PREPAREDBY_TAG = _ChkPreparedBy.Checked ? "1" : "0";  //PreparedBy-Tag
                            objSchVoucher.VT_PREPAREDBY_DESC = TxtPreparedBy.Text.ToString();         ///PreparedBy Desc
                            objSchVoucher.VT_PAYEE_NARR = _Chkshownarr.Checked ? "1" : "0";   //Show Transaction Narration in payee
                            objSchVoucher.VT_VERIFIEDBY_TAG = _ChkVerifiedBy.Checked ? "1" : "0";   //VerifiedBy Tag
                            objSchVoucher.VT_VERIFIEDBY_DESC = TXTVrf.Text.ToString();         //Verified Desc
                            objSchVoucher.VT_PREPAREDBY_UID = _ChkPepayedby.Checked ? "1" : "0";   //Include Prepared By UID                    
                            objSchVoucher.VT_APPROVEDBY_TAG = _ChkApprovedBy.Checked ? "1" : "0";   //Approved-By Tag
                            objSchVoucher.VT_APPROVEDBY_DESC = TXTApprov.Text.ToString();               // Approved- Desc
                            objSchVoucher.VT_VERIFIEDBY_UID = _ChkVerifiedbyUID.Checked ? "1" : "0";   //Include Verified BY with UID
                            objSchVoucher.VT_RECEIVEDBY_TAG = _ChkReceivedBy.Checked ? "1" : "0";  //Received-By Tag
                            objSchVoucher.VT_RECEIVEDBY_DESC = TXTRec.Text.ToString();               //Received Desc
                            objSchVoucher.VT_ACKNOWLEDGE_TAG = _ChkAcknowledge.Checked ? "1" : "0";   //Acknowledge Tag
                            objSchVoucher.VT_ACKNOWLEDGE_DESC = TXTAcknowledge.Text.ToString();               //Acknowledge Desc
                            objSchVoucher.VT_VERIFIED1_TAG = _ChkVerified1By.Checked ? "1" : "0";   //Verified 1 Tag
                            objSchVoucher.VT_VERIFIED1 = TXTVrf1.Text.ToString();                     ///Verified 1 Desc
                            objSchVoucher.VT_AUDITEDBY_TAG = _ChkAuditedBy.Checked ? "1" : "0";       // Audited-by Tag
                            objSchVoucher.VT_AUDITEDBY_DESC = TXTAudited.Text.ToString();                  //Audited-By Desc
                            objSchVoucher.VT_VERIFIED3_TAG = _ChkVerified3By.Checked ? "1" : "0";       //Verified 3 Tag
                            objSchVoucher.VT_VERIFIED3 = TXTVrf3.Text.ToString();                      ///Verified 3 Desc
                            objSchVoucher.VT_VERIFIED2_TAG = _ChkVerified2.Checked ? "1" : "0";       //Verified 2 Tag
                            objSchVoucher.VT_VERIFIED2 = TXTVrf2.Text.ToString();                      ///Verified 2 Desc
                            objSchVoucher.VT_VERIFIED5_TAG = _ChkVerified5By.Checked ? "1" : "0";       //Verified 5 Tag
                            objSchVoucher.VT_VERIFIED5 = TXTVrf5.Text.ToString();                      ///Verified 5 Desc
                            objSchVoucher.VT_VERIFIED4_TAG = _ChkVerified4By.Checked ? "1" : "0";       //Verified 4 Tag
                            objSchVoucher.VT_VERIFIED4 = TXTVrf4.Text.ToString();                      ///Verified 4 Desc
                            objSchVoucher.VT_ISOTEXT_TAG = _ChkISO.Checked ? "1" : "0";                    //ISO Tag
                            objSchVoucher.VT_ISOTEXT = TXTISO.Text.ToString();                             ///ISO Desc
                            objSchVoucher.VT_VERIFIED6_TAG = _ChkVerified6By.Checked ? "1" : "0";       //Verifioed 6 Tag
                            objSchVoucher.VT_VERIFIED6 = TXTVrf6.Text.ToString();                      ///Verifioed 6 Desc
                            objSchVoucher.VT_POST_STATUS = _ChkPostedstatus.Checked ? "1" : "0";       //Posted Status----Vt_post_status Char
                            objSchVoucher.VT_UNAPPROVE_TAG = _ChkShowUnApprvTxt.Checked ? "1" : "0";   //Show unapproved tag-- Char
                            objSchVoucher.VT_FOOTER_LINE = Convert.ToDecimal(_ChkShowFTLine.Checked ? "1" : "0");     //Show footer Line- VT_FOOTER_LINE tag=1/0
                            objSchVoucher.VT_LOGO_VERSION = Convert.ToDecimal(_ChkShowlogo.Checked ? "1" : "0");
                            // An empty final level becomes 0 here: "" is turned into "0" and then
                            // 0, while "3" gives 3.
                            objSchVoucher.VT_FINALAPP_LVL = Convert.ToDecimal(txtLevelRdd.SelectedValue == "" ? "0" : txtLevelRdd.SelectedValue);
                            objSchVoucher.VT_CANCEL_VCHRTYPE = ddlVoucherType.SelectedValue;

                            objSchVoucher.VT_VERSEQ = SequenceRdBtnLst.SelectedValue;
                            objSchVoucher.VT_DFLT_ACCOUNT = iSherp_Core.Utilities.GetRawCode(ChartOfAccountCheckList.Text);

                            // The cheque-number assignment flag comes from ChqNoAsgn and is set
                            // when the type is created.
                            objSchVoucher.VT_ASSIGNCHQNO = ChqNoAsgn.Checked ? "1" : "0";
                            objSchVoucher.VT_CREATEDBY = UXUtilities.User_ID;
                            objSchVoucher.VT_CREATEDWHEN = DateTime.Now;
                            // The format text has no placeholder, so DateTime.Now is ignored and
                            // the fixed text is parsed by Convert.ToDateTime under the current
                            // culture.
                            objSchVoucher.VT_MODIFIEDWHEN = Convert.ToDateTime(string.Format("02-Sep-0001", DateTime.Now));
                            objEnvelope1.SetMaster(objSchVoucher);
                            // CreateVoucher stores the header before any child row, so a throw
                            // from the loops below reaches the inner catch with the header already
                            // stored.
                            int voucherTypeID = _bls.CreateVoucher(objEnvelope1);

                            #region Save data to Protect Account Table
                            iSherp_Core.Schema_Classes.GL_PROTECACC objProtect = new iSherp_Core.Schema_Classes.GL_PROTECACC();

                            IEnvelope objEnvProtect = new Envelope();


                            // Protected-account rows are keyed by txtID. No DeleteThenInsert call
                            // comes first here, since the existence check above found no type with
                            // this code.
                            foreach (GridDataItem dataItem in grd_ProtectdAcc.MasterTableView.Items)
                            {
                                Telerik.Web.UI.RadComboBox rdpPA_PROTEC_ON = (Telerik.Web.UI.RadComboBox)dataItem["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_ON");
                                Telerik.Web.UI.RadComboBox rdpPA_PROTEC_LVL1 = (Telerik.Web.UI.RadComboBox)dataItem["PA_PROTEC_LVL"].FindControl("rdpPA_PROTEC_LVL");
                                string txtPA_ACC_CODE = ((Label)dataItem.FindControl("lblPA_ACC_CODE")).Text;
                                string txtPA_ACC_CODE_TO = ((Label)dataItem.FindControl("lblPA_ACC_CODE_TO")).Text;

                                string txtPA_ACC_CODE1 = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)dataItem.FindControl("ChartOfAccountCheckList1")).Text;
                                string txtPA_ACC_CODE_TO1 = ((alroRex.UserControls.CheckLists.ChartOfAccountCheckList)dataItem.FindControl("ChartOfAccountCheckList3")).Text;


                                string pa = txtPA_ACC_CODE1.Replace("-", String.Empty);
                                string paa = txtPA_ACC_CODE_TO1.Replace("-", String.Empty);

                                objProtect.PA_VCHR_TYPE = txtID.Text.ToString();
                                objProtect.PA_CO_CODE = UXUtilities.CompanyCode.ToString();
                                objProtect.PA_SITE_CODE = UXUtilities.SiteCode.ToString();
                                objProtect.PA_ACC_CODE = pa;
                                objProtect.PA_ACC_CODE_TO = paa;
                                objProtect.PA_PROTEC_LVL = int.Parse(rdpPA_PROTEC_LVL1.SelectedValue.ToString());
                                objProtect.PA_PROTEC_ON = rdpPA_PROTEC_ON.SelectedValue.ToString();
                                // Unlike the update path, each protected row also carries its
                                // created and modified user and time.
                                objProtect.PA_CREATEDBY = UXUtilities.User_ID.ToString();
                                objProtect.PA_CREATEDWHEN = DateTime.Now;
                                objProtect.PA_MODIFIEDBY = UXUtilities.User_ID.ToString();
                                objProtect.PA_MODIFIEDWHEN = DateTime.Now;
                                objEnvProtect.SetMaster(objProtect);
                                int epf = _blprAcc.CreatePotectAccount(objEnvProtect);

                                rdpPA_PROTEC_LVL1.Dispose();
                                rdpPA_PROTEC_ON.Dispose();


                                CurrentTable = null;
                            }

                            #endregion Save data to Protect Account Table

                            #region Voucher AuthorityTable

                            iSherp_Core.Schema_Classes.GL_VCHRTYPEUSER objUsrSchVoucher = new iSherp_Core.Schema_Classes.GL_VCHRTYPEUSER();

                            // superCheck records whether any grid row names the user SUPER; it
                            // decides below whether a default SUPER row is added.
                            bool superCheck = false;
                            DataTable dtAuthorityTable = (DataTable)ViewState["AuthorityTable"];
                            foreach (GridDataItem grdRows in RadGridAuthority.MasterTableView.Items)
                            {
                                RadComboBox rdpUserID = grdRows.FindControl("rdpVTU_USRID") as RadComboBox;
                                //Modify
                                CheckBox CHKModify = grdRows.FindControl("CHKModify") as CheckBox;

                                CheckBox CHKVerify = grdRows.FindControl("CHKVerify") as CheckBox;
                                TextBox TXT_VERLVL = grdRows.FindControl("TXT_VERLVL") as TextBox;
                                TextBox TXT_VERLVL_DESC = grdRows.FindControl("TXT_VERLVL_DESC") as TextBox;
                                String VERLVL_DESC = TXT_VERLVL_DESC.Text;

                                CheckBox CHKPRINT_FOOTER = grdRows.FindControl("CHKPRINT_FOOTER") as CheckBox;

                                TextBox TXT_VTU_PICT_PATH = grdRows.FindControl("TXT_VTU_PICT_PATH") as TextBox;
                                String VTU_PICT_PATH = TXT_VTU_PICT_PATH.Text;

                                //Entry limit
                                CheckBox CHKVTU_ENTLIMIT_TAG = grdRows.FindControl("CHKVTU_ENTLIMIT_TAG") as CheckBox;
                                TextBox TXT_VTU_ENTLIMIT_AMT = grdRows.FindControl("TXT_VTU_ENTLIMIT_AMT") as TextBox;
                                String VTU_ENTLIMIT_AMT = TXT_VTU_ENTLIMIT_AMT.Text;

                                //Verify Limit
                                CheckBox CHKVTU_VERLIMIT_TAG = grdRows.FindControl("CHKVTU_VERLIMIT_TAG") as CheckBox;
                                TextBox TXT_VTU_VERLIMIT_AMT = grdRows.FindControl("TXT_CHKVTU_VERLIMIT_AMT") as TextBox;
                                String VTU_VERLIMIT_AMT = TXT_VTU_VERLIMIT_AMT.Text;

                                RadComboBox rdpVTU_CURRCODE = grdRows.FindControl("rdpVTU_CURRCODE") as RadComboBox;
                                string VTU_CURRCODE = rdpVTU_CURRCODE.SelectedValue.ToString();

                                RadComboBox rdpVTU_FTRPRNLOC = grdRows.FindControl("rdpVTU_FTRPRNLOC") as RadComboBox;
                                string VTU_FTRPRNLOC = rdpVTU_FTRPRNLOC.SelectedValue.ToString();

                                // The match is on shown text, upper-cased, so "super" or "Super"
                                // counts as well.
                                if (rdpUserID.SelectedItem.Text.ToUpper() == "SUPER")
                                {
                                    superCheck = true;
                                }

                                objUsrSchVoucher.VTU_CO_CODE = UXUtilities.CompanyCode.ToString();
                                objUsrSchVoucher.VTU_SITE_CODE = UXUtilities.SiteCode.ToString();
                                objUsrSchVoucher.VTU_CODE = txtID.Text.ToString();
                                objUsrSchVoucher.VTU_USRID = rdpUserID.SelectedValue.ToString();
                                objUsrSchVoucher.VTU_ALLOWMODIFY = CHKModify.Checked ? "1" : "0";
                                objUsrSchVoucher.VTU_ALLOWVERIFY = CHKVerify.Checked ? "1" : "0";
                                objUsrSchVoucher.VTU_VERLVL = TXT_VERLVL.Text.ToString();
                                objUsrSchVoucher.VTU_VERLVL_DESC = VERLVL_DESC.ToString();
                                objUsrSchVoucher.VTU_PRINT_FOOTER = CHKPRINT_FOOTER.Checked ? "1" : "0";
                                objUsrSchVoucher.VTU_PICT_PATH = VTU_PICT_PATH.ToString();
                                objUsrSchVoucher.VTU_FTRPRNLOC = VTU_FTRPRNLOC.ToString();

                                //Entry Limit Tag
                                objUsrSchVoucher.VTU_ENTLIMIT_TAG = CHKVTU_ENTLIMIT_TAG.Checked ? "1" : "0";
                                // As on the update path, an empty limit box is stored as 0.
                                objUsrSchVoucher.VTU_ENTLIMIT_AMT = decimal.Parse(VTU_ENTLIMIT_AMT == "" ? "0" : VTU_ENTLIMIT_AMT);

                                //Verify Limit Tag
                                objUsrSchVoucher.VTU_VERLIMIT_TAG = CHKVTU_VERLIMIT_TAG.Checked ? "1" : "0";
                                objUsrSchVoucher.VTU_VERLIMIT_AMT = decimal.Parse(VTU_VERLIMIT_AMT == "" ? "0" : VTU_VERLIMIT_AMT);
                                objUsrSchVoucher.VTU_CURRCODE = VTU_CURRCODE.ToString();

                                objUsrSchVoucher.VTU_CREATEDBY = UXUtilities.User_ID.ToString();
                                objUsrSchVoucher.VTU_CREATEDWHEN = DateTime.Now;
                                objUsrSchVoucher.VTU_MODIFIEDBY = UXUtilities.User_ID.ToString();
                                objUsrSchVoucher.VTU_MODIFIEDWHEN = DateTime.Now;

                                objEnvProtect.SetMaster(objUsrSchVoucher);
                                int vrp = _blprAcc.CreateUserAuthorities(objEnvProtect);
                            }
                            // With no SUPER row in the grid, one is added for the new type: modify
                            // allowed, verify off, level "1", placeholder descriptions, footer and
                            // limits off at 0, currency "0". For example, rows for two users give
                            // three stored rows, the last for SUPER. A grid that already holds
                            // SUPER gives only its own rows, written as entered.
                            if (!superCheck)
                            {
                                // The same objUsrSchVoucher is reused, so every field the loop
                                // sets is set again here rather than left over from the last grid
                                // row.
                                objUsrSchVoucher.VTU_CO_CODE = UXUtilities.CompanyCode.ToString();
                                objUsrSchVoucher.VTU_SITE_CODE = UXUtilities.SiteCode.ToString();
                                objUsrSchVoucher.VTU_CODE = txtID.Text.ToString();
                                // The literal "SUPER" is stored as the user ID, while grid rows
                                // store the combo box value.
                                objUsrSchVoucher.VTU_USRID = "SUPER";
                                objUsrSchVoucher.VTU_ALLOWMODIFY = "1";
                                objUsrSchVoucher.VTU_ALLOWVERIFY = "0";
                                objUsrSchVoucher.VTU_VERLVL = "1";
                                objUsrSchVoucher.VTU_VERLVL_DESC = "Not defined";
                                objUsrSchVoucher.VTU_PRINT_FOOTER = "0";
                                objUsrSchVoucher.VTU_PICT_PATH = "Not defined";
                                objUsrSchVoucher.VTU_FTRPRNLOC = "0";

                                //Entry Limit Tag
                                objUsrSchVoucher.VTU_ENTLIMIT_TAG = "0";
                                // int.Parse("0") yields 0, which is widened to the decimal amount.
                                objUsrSchVoucher.VTU_ENTLIMIT_AMT = (int.Parse("0"));

                                //Verify Limit Tag
                                objUsrSchVoucher.VTU_VERLIMIT_TAG = "0";
                                objUsrSchVoucher.VTU_VERLIMIT_AMT = (int.Parse("0"));
                                objUsrSchVoucher.VTU_CURRCODE = ("0");

                                objUsrSchVoucher.VTU_CREATEDBY = UXUtilities.User_ID.ToString();
                                objUsrSchVoucher.VTU_CREATEDWHEN = DateTime.Now;
                                objUsrSchVoucher.VTU_MODIFIEDBY = UXUtilities.User_ID.ToString();
                                objUsrSchVoucher.VTU_MODIFIEDWHEN = DateTime.Now;
                                objEnvProtect.SetMaster(objUsrSchVoucher);
                                int vrp = _blprAcc.CreateUserAuthorities(objEnvProtect);
                            }

                            #endregion

                            ViewState["AuthorityTable"] = null;
                            // The same field list and false flag are used as on the update path,
                            // and the three lines below again switch off the level list and both
                            // grids.
                            UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtID, txtDescription, txtNarration,TxtPreparedBy,TXTVrf,TXTVrf1,TXTVrf2,TXTVrf3,TXTVrf4,TXTVrf5,TXTVrf6,TXTApprov,TXTRec,TXTAudited ,TXTISO,TXTAcknowledge}, new HtmlTextArea[] { txtMemo }, new RadComboBox[] { ddlSystem, ddlPrintSystem, ddlCompany, ddlCurrency,ddlVoucherType }, null, null, new CheckBox[] { chkAutoGen,chkDC,chkAutoGen_PV_Recp,chkDisplayNum_PV_Recp,chkPreiodEnd_PV_Recp,
                        _ChkCurrDateTime,_Chkcostcenter,_ChkRefChequeno,
                        _ChksubLgr,_ChkcostcntrTitle,_Chklogo,_ChkAnalysis
                        ,_ChkQuantity,_ChkAnl3,_ChkAnl4,_ChkAnl2,_ChkCode,_ChkTranNarr,
                        _ChkAnl5,_ChkCodetitle,_ChkAmtinwords,_ChkSortVoucher,
                        _ChkCustSupp,_ChkPreparedBy,_Chkshownarr,_ChkVerifiedBy,
                        _ChkPepayedby,_ChkApprovedBy,_ChkVerifiedbyUID,_ChkReceivedBy,
                        _ChkAcknowledge,_ChkVerified1By,_ChkAuditedBy,_ChkVerified3By,
                        _ChkVerified2,_ChkVerified5By,_ChkVerified4By,_ChkISO,_ChkVerified6By,
                        _ChkPostedstatus,_ChkShowUnApprvTxt,_ChkShowFTLine,_ChkShowlogo,chkActive,chkDeleteVoucher,chkAutoGen }, false);

                            txtLevelRdd.Enabled = false;
                            RadGridAuthority.Enabled = false;
                            grd_ProtectdAcc.Enabled = false;

                            iSherp_Core.Utilities.SetMessage(lblMessage, "Voucher-Type Created Successfully ", iSherp_Core.MessageType.Success);
                            lblMessage.Visible = true; imgsuccess.Visible = true;

                            // VchrtypGrid rebinds the list before the row lookup at the end of the
                            // method.
                            VchrtypGrid();
                            UXUtilities.DisableSave_UndoTopControl(TopControl);

                        }

                    }

                    catch (Exception ex)
                    {
                        // The message and error image come first, the success image is hidden,
                        // Save is turned back on and the error is logged last. The return skips
                        // switching Save off, showing the list and enabling the PDF button.
                        iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true; imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        iSherp_Core.ErrorLogger.AddError(ex);
                        return;
                    }

                }
                // This is reached only when a save path finished. Create failures return from
                // their catch, and validation or update failures jump to the outer catch.
                this.TopControl.TopSaveEnabled = false;
                // CodeValue is non-blank after both paths, because the create path sets it, so the
                // list is shown and the saved row selected. On the update path this repeats the
                // selection made inside the branch.
                if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                {
                    pnlList.Visible = true;
                    DetailSection.Visible = false;

                    // Find the data item corresponding to the saved voucher type
                    GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("VT_CODE", CodeValue.Value.ToString());
                    //If the item is found, mark it as "selected"
                    if (item != null)
                    {
                        item.Selected = true;
                    }

                }
                 // The PDF button is enabled only after a finished save.
                 btnPdf.Enabled = true;
            }


            catch (Exception ex)
            {
                // The exception is logged before its message is shown with the error image, and
                // Save is turned back on so the user can correct and retry. Nothing written before
                // the throw is undone here.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true; imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
           
        }
    }
}
