/*
 * Handles the bill page's toolbar actions (verify, post, clear and cancel) and works out bill
 * numbers. Verify and post each set a ViewState flag, load the bill through GetBilldetails and
 * call wf_Verify_Post_Records, which reads both flags back to choose between updating the verify
 * tags and stamping a post date; isPosted is tested first, so it wins when both flags are set.
 * Cancel passes the loaded cheque data to ValidateOnCancel, a chain of vchr checks where the first
 * failure returns its message; only on "0" does CancelCheque remove the cheque's dependent records
 * and cancel its voucher. CreateBillNumber reads the auto-generation settings and either asks
 * wf_GetNewNo for the next number after the stored maximum or pads the typed number and checks it
 * with ValidateBillno. Errors are logged and shown in lblError or lblMessage instead of being
 * rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Telerik.Web.UI;

using alroRex.UserControls;
using iSherp_Core.GL;
using iSherp_Core;
using iSherp_Core.Services;
using GLSetup;
using alroRex.UserControls.CheckLists;


namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Verify toolbar action: marks the request as a verify, loads the bill and reports success
        /// or the returned message in the page labels.
        /// </summary>
        private void TopVerify_Click(object sender, EventArgs e)
        {
            try
            {
                // wf_Verify_Post_Records reads this flag from ViewState rather than taking a
                // parameter, so it must be set before that call.
                ViewState["isVerify"] = true;

                bool isVerifyClicked = Convert.ToBoolean(ViewState["isVerify"]);

                DataSet _dsGetRecordsForPosting = GetBilldetails();

                // The second table of the loaded data set must have at least one row; otherwise
                // nothing is verified and "No Record Found!" is shown.
                if (_dsGetRecordsForPosting.Tables[1].Rows.Count > 0)
                {
                    // A result of "0" counts as success; any other string is treated as a message
                    // to display.
                    string result = wf_Verify_Post_Records(_dsGetRecordsForPosting);

                    if (result == "0")
                    {
                        // The bill number for the message comes from the first row of the first
                        // table, so that table is assumed to have a row here.
                        string vch = _dsGetRecordsForPosting.Tables[0].Rows[0]["BM_NO"].ToString();
                        lblMessage.Text = "Bill " + vch + " Verified Successfully";
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        lblMessage.Visible = true;
                        lblError.Visible = false;
                    }
                    else
                    {
                        // A null result leaves whatever message text was already on the label,
                        // while still switching the error image on.
                        if (result != null) lblMessage.Text = result;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {

                // Exceptions from loading or verifying are logged and their message shown in
                // lblError; nothing is rethrown to the page.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Post toolbar action, the same flow as TopVerify_Click except that it sets isPosted and
        /// reports "Posted Successfully".
        /// </summary>
        private void TopPost_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting isPosted makes wf_Verify_Post_Records take its post branch even if
                // isVerify is also set from an earlier verify.
                ViewState["isPosted"] = true;

                bool isPosted = Convert.ToBoolean(ViewState["isPosted"]);

                DataSet _dsGetRecordsForPosting = GetBilldetails();

                // As with verify, an empty second table stops the post with "No Record Found!".
                if (_dsGetRecordsForPosting.Tables[1].Rows.Count > 0)
                {
                    string result = wf_Verify_Post_Records(_dsGetRecordsForPosting);

                    // Only the exact string "0" shows the success image and hides lblError.
                    if (result == "0")
                    {
                        string vch = _dsGetRecordsForPosting.Tables[0].Rows[0]["BM_NO"].ToString();
                        lblMessage.Text = "Bill " + vch + " Posted Successfully";
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        lblMessage.Visible = true;
                        lblError.Visible = false;
                    }
                    else
                    {
                        if (result != null) lblMessage.Text = result;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Applies a verify, unverify or post to the bill selected in the list, driven by the
        /// ViewState flags, the PKCP preference, the bill menu's GL integration setting and the
        /// user's verification level. The result starts at "0"; an empty selection or an exception
        /// is reported through the labels directly instead.
        /// </summary>
        private string wf_Verify_Post_Records(DataSet _dsGetRecordsForPosting)
        {
            string result = "0";

            try
            {
                // Convert.ToBoolean on a missing ViewState entry gives false, so an action that
                // never set its flag reads as false here.
                bool isPosted = Convert.ToBoolean(ViewState["isPosted"]);
                bool isVerified = Convert.ToBoolean(ViewState["isVerify"]);
                // These dates and numbers stay empty in the verify branch; only pstdt is filled,
                // and only when posting.
                string verdt = string.Empty, verno = string.Empty;
                string pstdt = string.Empty;

                // Preference PKCP (0000001300) must be "1" for the verify or post tags to be
                // updated below.
                string rPmsPCP = vchr.GetPrefPerm("03", "PKCP", "0000001300");

                // A null data set and a selection with no rows both end in the same "You have not
                // selected any record" message.
                DataSet _dsGetSelectedRow = GetListSelectedRow();
                if (_dsGetSelectedRow != null)
                {
                    if (_dsGetSelectedRow.Tables[0].Rows.Count == 0)
                    {
                        lblMessage.Text = "You have not selected any record";
                        lblMessage.ForeColor = System.Drawing.Color.Red;
                        lblMessage.Visible = true;
                    }
                    else
                    {
                        // The current time is taken once and used as the post date when posting.
                        DateTime sysDate = DateTime.Now;
                        string GLInteg = bil.GetGLInteg(195);//195 bill menu code

                        string lsOption, verpstTag = "false";

                        // With no verification level for this user on the bill menu, no tags or
                        // history are updated at all.
                        string lsVerifLvlMIA = bil.GetVerificationLvl(195, User);

                        if (!string.IsNullOrEmpty(lsVerifLvlMIA))
                        {
                            // Option text passed to the history step; for example, verifying with
                            // level "2" gives "Verify - level 2", and with both flags false it
                            // becomes "UnVerify - level 2".
                            if (isPosted)
                                lsOption = "Post";
                            else
                            {
                                if (isVerified == true) { lsOption = "Verify - level " + lsVerifLvlMIA; }
                                else
                                {
                                    lsOption = "UnVerify - level " + lsVerifLvlMIA;
                                }
                            }

                            // Every key comes from the first selected row only; further selected
                            // rows are not processed by this method.
                            string lscompcode = _dsGetSelectedRow.Tables[0].Rows[0]["BM_CO_CODE"].ToString();
                            string lssitecode = _dsGetSelectedRow.Tables[0].Rows[0]["BM_SITE_CODE"].ToString();
                            string lsyear = _dsGetSelectedRow.Tables[0].Rows[0]["BM_YEAR"].ToString();
                            // The period is converted to int; a non-numeric or null value throws
                            // and lands in the catch below.
                            int lsper = Convert.ToInt32(_dsGetSelectedRow.Tables[0].Rows[0]["BM_PERIOD"]);
                            string lsno = _dsGetSelectedRow.Tables[0].Rows[0]["BM_NO"].ToString();
                            string lsVchrType = _dsGetSelectedRow.Tables[0].Rows[0]["BM_VCHR_TYPE"].ToString();
                            string lsVchrNo = _dsGetSelectedRow.Tables[0].Rows[0]["BM_VCHR_NO"].ToString();


                            // Posting sets the tag to "1"; otherwise it stays "false" and is
                            // passed with the option text to the history step.
                            if (isPosted)
                                verpstTag = "1";
                            else
                            {
                                // The history step runs only for non-post actions and runs before
                                // the tag updates below.
                                string rr = wf_UpdateVerTagHist(lsOption, _dsGetSelectedRow, verpstTag);//Update History record for unverify and unposted only
                            }


                            // Both branches below also require GLInteg to be "0"; any other PKCP
                            // value or GL setting leaves the bill's tags untouched.
                            if (rPmsPCP == "1")
                            {
                                if (!isPosted)
                                {
                                    // The master and detail verify tags are updated only when not
                                    // posting and when the bill is not integrated with GL ("0").
                                    if (GLInteg == "0")
                                    {
                                        // The master tag is updated with empty verify date and
                                        // number, and the detail tag with the still-empty pstdt,
                                        // which separates this call from the posting call below.
                                        int rslt = bil.UpdateMasterVerifyTag(lscompcode, lssitecode, lsyear, lsper, lsVchrType, lsno, verdt, verno, User);
                                        int rslt1 = bil.UpdateDetailVerifyTag(lscompcode, lssitecode, lsyear, lsper, lsVchrType, lsno, pstdt, User);
                                    }
                                }
                                else if (GLInteg == "0")
                                {
                                    // With a post date given, the bill's posted tag is set.
                                    pstdt = sysDate.ToString();
                                    // The post date is sysDate formatted with the server culture's
                                    // default DateTime.ToString format before it is passed on.
                                    int rslt1 = bil.UpdateDetailVerifyTag(lscompcode, lssitecode, lsyear, lsper, lsVchrType, lsno, pstdt, User);
                                }
                            }
                        }
                    }
                }
                else
                {
                    lblMessage.Text = "You have not selected any record";
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    lblMessage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are logged and shown, but the method still returns its result as
                // it stands.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            // The caller treats "0" as success and builds its success message from it.
            return result;
        }

        /// <summary>
        /// Receives the option text, the selected row set and the verify/post tag from
        /// wf_Verify_Post_Records, which calls it for verify and unverify only; its result is "0"
        /// unless the body changes it.
        /// </summary>
        private string wf_UpdateVerTagHist(string ls_Option, DataSet _dsGetSelectedRow, string ls_VerPstTag)
        {
            string lsresult = "0";
            try
            {
                DateTime sysDate = System.DateTime.Now;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return lsresult;
        }

        /// <summary>
        /// Works out the bill number for menu "195.000000" and the current company from the first
        /// row of the auto-generation settings. With auto-generation on, it returns the next
        /// generated number; otherwise it pads the typed number to the mask and returns it,
        /// "Duplicate" if it already exists, or "0".
        /// </summary>
        private string CreateBillNumber()
        {
            string value = "0";
            string actvalue = "0";
            try
            {
                var obj = bil.GetBillAutoGen("195.000000", company);
                DataSet ds = (DataSet)obj.GetMaster();

                // All settings come from the first row of the first table; an empty result throws
                // and is caught, giving "0".
                string _DS_AUTOGEN = ds.Tables[0].Rows[0]["DS_AUTOGEN"].ToString();
                string _DSD_MASK = ds.Tables[0].Rows[0]["DSD_MASK"].ToString();
                string _DSD_PREFIX = ds.Tables[0].Rows[0]["DSD_PREFIX"].ToString();
                string _DS_INITLZONPER = ds.Tables[0].Rows[0]["DS_INITLZONPER"].ToString();
                string DSD_TYPE_CODE = ds.Tables[0].Rows[0]["DSD_TYPE_CODE"].ToString();

                // Prefix and mask lengths drive the padding; the mask length is the total width of
                // the number including the prefix.
                int ll_prefix = _DSD_PREFIX.Length;
                int ll_mask = _DSD_MASK.Length;
                int j = 0;

                // Only "1" turns on auto-generation; any other value, including empty, takes the
                // typed-number path.
                if (_DS_AUTOGEN == "1")
                {
                    value = wf_GetNewNo(_DS_AUTOGEN, _DSD_MASK, _DSD_PREFIX, _DS_INITLZONPER, ll_prefix, ll_mask, DSD_TYPE_CODE);
                    actvalue = value;
                }

                else
                {
                    // Without a prefix the typed number is not read at all, so value and actvalue
                    // stay "0" and "0" is what gets validated.
                    if (ll_prefix > 0)
                    {
                        // Substring throws when the typed text is shorter than the prefix; the
                        // catch then returns "0".
                        string str = txtbm_no.Text.Substring(0, ll_prefix);
                        if (str == _DSD_PREFIX)
                        {
                            value = txtbm_no.Text.Substring(txtbm_no.Text.Length - ll_prefix, ll_prefix);
                        }
                        // Zeros needed to reach the mask width. Example: mask length 10, prefix
                        // "BL", typed "BL45": value is "45", j = 10 - 2 - 2 = 6, giving "00000045"
                        // and then "BL00000045". A typed number without the prefix keeps value "0"
                        // and becomes "BL00000000".
                        j = ll_mask - value.Length - ll_prefix;
                        for (int i = 1; i <= j; i++)
                        {
                            value = "0" + value;
                        }

                        value = _DSD_PREFIX + value;
                        actvalue = value;
                    }

                    // The duplicate check uses the period or the whole year, depending on the
                    // initialise-on-period setting.
                    string billnoCheck = ValidateBillno(actvalue, _DS_INITLZONPER);
                    if (billnoCheck == "0")
                    {
                        actvalue = value;
                    }
                    else if (billnoCheck == "1")
                    {
                        // The caller receives the literal "Duplicate" instead of a number when the
                        // check finds an existing bill.
                        actvalue = "Duplicate";
                    }

                }


            }
            catch (Exception ex)
            {
                // On an exception actvalue keeps whatever it held so far, "0" at the start.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return actvalue;
        }

        /// <summary>
        /// Builds the next number after the stored maximum. The lookup is scoped by company, site,
        /// year and document type, plus the period when isperiodwise is "1", and by prefix when one
        /// is configured. The maximum is written into txtbm_no, incremented by one, zero-padded and
        /// prefixed. The textbox is changed as a side effect.
        /// </summary>
        private string wf_GetNewNo(string isAuto, string mask, string prefix, string isperiodwise, int ll_prefix, int ll_mask, string DocType)
        {
            string vchno = string.Empty;
            int i = 0;

            try
            {
                // "1" scopes the maximum to the current period; any other value scopes it to the
                // whole year.
                if (isperiodwise == "1")
                {
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        string maxval = bil.GetMaximumDoc(company, site, year, period, DocType, prefix);
                        if (!string.IsNullOrEmpty(maxval))
                        {
                            // The maximum is echoed into txtbm_no, and the empty-check below reads
                            // the textbox rather than vchno.
                            txtbm_no.Text = maxval;
                            vchno = txtbm_no.Text;
                        }
                        else
                        {
                            txtbm_no.Text = "";
                            vchno = txtbm_no.Text;
                        }
                    }
                    else
                    {
                        // In the no-prefix branches an empty maximum leaves txtbm_no and vchno
                        // unchanged.
                        string maxval = bil.GetMaximumDocNoPrefix(company, site, year, period, DocType);
                        if (!string.IsNullOrEmpty(maxval))
                        {
                            if (!string.IsNullOrEmpty(maxval))
                            {
                                txtbm_no.Text = maxval;
                                vchno = txtbm_no.Text;
                            }
                            else
                            {
                                txtbm_no.Text = "";
                                vchno = txtbm_no.Text;
                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        string maxval = bil.GetMaximumDoc(company, site, year, DocType, prefix);
                        if (!string.IsNullOrEmpty(maxval))
                        {
                            txtbm_no.Text = maxval;
                            vchno = txtbm_no.Text;
                        }
                        else
                        {
                            txtbm_no.Text = "";
                            vchno = txtbm_no.Text;
                        }
                    }
                    else
                    {
                        string maxval = bil.GetMaximumDocNoPrefix(company, site, year, DocType);
                        if (!string.IsNullOrEmpty(maxval))
                        {
                            if (!string.IsNullOrEmpty(maxval))
                            {
                                txtbm_no.Text = maxval;
                                vchno = txtbm_no.Text;
                            }
                            else
                            {
                                txtbm_no.Text = "";
                                vchno = txtbm_no.Text;
                            }
                        }
                    }
                }

                // With no stored maximum the counter starts from "0", so the first number
                // generated is 1.
                if (string.IsNullOrEmpty(txtbm_no.Text))
                {

                    vchno = "0";
                    txtbm_no.Text = "0";
                }

                // The counter is parsed as a double and incremented; for example, a maximum of
                // "45" becomes "46".
                vchno = Convert.ToString((Convert.ToDouble(vchno) + 1));

                // Padding is added only when a prefix exists, and i stays 0 otherwise.
                if (!string.IsNullOrEmpty(prefix))
                    i = ll_mask - ll_prefix;

                // Example with mask length 10 and prefix "BL": i is 8, so "46" becomes
                // "0000000046".
                for (int k = 1; k <= i; k++)
                {
                    vchno = "0" + vchno;
                }


                // The Substring keeps the rightmost (mask - prefix) digits of the padded counter.
                int l_pos = vchno.Length - ll_mask - ll_prefix;
                // Digits kept after the prefix: 10 - 2 = 8 in the example.
                int l_len = ll_mask - ll_prefix;

                // Keeps the rightmost l_len characters, so "0000000046" gives "00000046" and the
                // result is "BL00000046".
                string l_no = vchno.Substring(vchno.Length - l_len, l_len);
                vchno = prefix + l_no;
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; the partly built vchno is returned.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return vchno;
        }
        /// <summary>
        /// Returns "1" when the bill data layer's count check reports the number as existing for
        /// this company, site and year (and period when isPeriodwise is "1"), and "0" otherwise. It
        /// also returns "0" after an exception, which CreateBillNumber then treats as not a
        /// duplicate.
        /// </summary>
        private string ValidateBillno(string billno, string isPeriodwise)
        {
            string value = "0";

            bool result = false;
            try
            {
                if (isPeriodwise == "1")
                {
                    result = bil.CountMasterBillPeriod(company, site, year, period, billno);
                }
                else
                {
                    result = bil.CountMasterBillYear(company, site, year, billno);
                }
                if (result == false)
                {
                    value = "0";
                }
                else
                {
                    value = "1";
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return value;
        }

        /// <summary>
        /// Clear toolbar action; all the resetting happens in ClearControls.
        /// </summary>
        private void TopClear_Click(object sender, EventArgs e)
        {
            ClearControls();
        }

        /// <summary>
        /// Returns the entry form to a blank new-bill state: drop-downs go to their first item,
        /// analysis, supplier, cost-centre and narration fields are emptied, and the date is set to
        /// now. Messages and images are hidden, and the grids are rebuilt from empty data.
        /// </summary>
        private void ClearControls()
        {
            ddlCurrency.SelectedIndex = 0;
            ddlVchType.SelectedIndex = 0;
            ANAS_CODE.Text = string.Empty;
            txt1AD.Text = string.Empty;
            ANAS2_CODE.Text = string.Empty;
            txt2AD.Text = string.Empty;
            ANAS3_CODE.Text = string.Empty;
            txt3AD.Text = string.Empty;
            ANAS4_CODE.Text = string.Empty;
            txt4AD.Text = string.Empty;
            ANAS5_CODE.Text = string.Empty;
            txt5AD.Text = string.Empty;
            SupplierCheckList.Text = string.Empty;
            txtSupp_Title.Text = string.Empty;
            CostOfCenterCheckList.Text = string.Empty;
            txtCC1.Text = string.Empty;
            SubLedgerCheckList.Text = string.Empty;
            txtSub_Title.Text = string.Empty;
            txtSuppInv.Text = string.Empty;
            lblSuppDate.Text = string.Empty;
            txtCredit_days.Text = string.Empty;
            txtSTNo.Text = string.Empty;
            ddlAging.SelectedIndex = 0;
            txtAging.Text = string.Empty;
            txtVchrNarr.Text = string.Empty;
            // The exchange-rate tab is rebound with the current rate type and _RptCurr instead of
            // just being cleared.
            string CurrType = vchr.GetExchangeRateType();
            BindExchangeRateTab(CurrType, _RptCurr);
            dtDate.SelectedDate = DateTime.Now;
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            lblMessage.Text = string.Empty;
            imgsuccess.Visible = false;

            // Dropping these cached ViewState tables makes the withholding-tax, reference, STSP
            // and knock-off grids start empty on the next bind.
            ViewState["WHTTable"] = null;
            ViewState["ReferenceTable"] = null;
            ViewState["STSPTable"] = null;
            ViewState["KnockCdtTable"] = null;
            ViewState["KnockDbtTable"] = null;
            // The bill detail grid is seeded with its initial row after the cached tables are
            // cleared.
            SetInitalRowToGridBillDetail();
            // An empty array clears the attachment grid without a database call.
            gv_attach.DataSource = new string[] { };
            gv_attach.DataBind();

        }

        /// <summary>
        /// Cancel toolbar action for the cheque in the loaded data set: it runs the validation
        /// chain and cancels only when every check passes.
        /// </summary>
        protected void TopCancel_Click(object sender, EventArgs e)
        {
            try
            {
                ViewState["isCancel"] = true;

                DataSet _dsGetRecordsForCancel = GetBilldetails();

                // Unlike verify and post, this checks the first table of the loaded data set for
                // rows.
                if (_dsGetRecordsForCancel.Tables[0].Rows.Count > 0)
                {
                    // ValidateOnCancel returns "0" when every check passes, or otherwise the
                    // message of the first one that fails.
                    string result = ValidateOnCancel(_dsGetRecordsForCancel);

                    if (result == "0")
                    {
                        CancelCheque(_dsGetRecordsForCancel);
                    }
                    else
                    {
                        // A non-null failure message is shown in lblMessage with the error image.
                        if (result != null) lblMessage.Text = result;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {

                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Checks in order whether the first GL_CHEQUES row may be cancelled: later cheques,
        /// cancelled status, closed date, the user's edit rights, reconciled entries when
        /// preference 0000000700 is "1", and for type "0" cheques a knock-off mismatch. Each
        /// failure returns its message at once, so later checks run only if earlier ones pass.
        /// </summary>
        private string ValidateOnCancel(DataSet _dsGetRecordsForCancel)
        {
            try
            {
                // Every cheque value comes from the first row of the GL_CHEQUES table; a missing
                // table or row throws into the catch.
                string CHQ_STATUS = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal CHQ_NO = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string CHQ_GL_BANK_CODE = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string CHQ_VCHR_TYPE = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string CHQ_VCHR_NO = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string CHQ_TYPE = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string CHQ_CO_CODE = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string CHQ_YEAR = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int CHQ_VCHR_PER = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime CHQ_DT = Convert.ToDateTime(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);

                string TK_CHQ_YEAR = ""; string TK_BANK_CODE = ""; string TK_CHQ_VCHR_TYPE = "";
                decimal TK_CHQ_NO = 0;
                string TK_YEAR_SRC = ""; int TK_PERIOD_SRC = 0; string TK_VCHRTYPE_SRC = "";
                string TK_VCHRNO_SRC = ""; string TK_TYPE = "";


                // Track knock-off data for this cheque; with no row the TK values keep their empty
                // or zero defaults for the knock-off query below.
                DataSet dsTK = (DataSet)vchr.GetEditTrackKnockoff(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO, "1").GetMaster();

                if (dsTK.Tables[0].Rows.Count > 0)
                {
                    TK_CHQ_YEAR = dsTK.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    TK_BANK_CODE = dsTK.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    TK_CHQ_VCHR_TYPE = dsTK.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    TK_CHQ_NO = Convert.ToDecimal(dsTK.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    TK_YEAR_SRC = dsTK.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    TK_PERIOD_SRC = Convert.ToInt32(dsTK.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    TK_VCHRTYPE_SRC = dsTK.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    TK_VCHRNO_SRC = dsTK.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    TK_TYPE = dsTK.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }

                // A negative result is treated as corrupt data; a last cheque number above this
                // one blocks the cancel. For example, cheque 105 with a last cheque of 107 is
                // refused.
                decimal chqno = vchr.ValidateLastCheque(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_VCHR_PER, CHQ_VCHR_NO);
                if (chqno < 0)
                {
                    return "Database has been corrupted";
                }
                else if (chqno > CHQ_NO)
                {
                    return "You can not revise this cheque beacuse you have created cheque(s) after this.";
                }

                // The status is compared with "Cancelled" exactly, so a different spelling or case
                // passes this check.
                if (CHQ_STATUS == "Cancelled")
                {
                    return "This cheque has been cancelled and cannot be revised.";
                }

                // Any positive result means the cheque date falls in a closed period.
                int clsdate = vchr.CheckClosedDate(CHQ_DT, "00");
                if (clsdate > 0)
                {
                    return "Cheque date" + CHQ_DT.ToString() + "has been closed";
                }

                // "0" means the user has no edit right for this voucher type; any other value
                // passes.
                string val = vchr.CheckifUserEditAuthorize(CHQ_VCHR_TYPE, User);
                if (val == "0")
                {
                    return ("You are not authorize to revise this cheque.");
                }



                // The preference row is looked up in the cached _dsPreference table; with no
                // matching row, drow[0] throws and the catch returns that message.
                DataRow[] drow = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                string pcp_value = drow[0]["PD_USERVALUE"].ToString();


                if (pcp_value == "1")
                {
                    // A negative count is an error and any positive count blocks the cancel; zero
                    // passes.
                    int chqrecon = vchr.GetReconciledEntriesCount(CHQ_CO_CODE, CHQ_VCHR_TYPE, CHQ_YEAR, CHQ_VCHR_PER, CHQ_VCHR_NO);
                    if (chqrecon < 0)
                    {
                        return ("Unexpected error encountered while getting reconcile information from voucher detail.");
                    }
                    else if (chqrecon > 0)
                    {
                        return ("Voucher has reconciled entries");

                    }
                }

                // The set-off and knock-off comparison applies only to cheques of type "0".
                if (CHQ_TYPE == "0")
                {
                    decimal setoffamt = vchr.GetSetOffAmountonEdit(CHQ_CO_CODE, CHQ_VCHR_TYPE, CHQ_YEAR, CHQ_VCHR_PER, CHQ_VCHR_NO);                    
                    if (setoffamt < 0)
                    {
                        return ("Data has been corrupted");
                    }
                    else if (setoffamt > 0)
                    {
                        // If the knock-off amount differs from the set-off amount, the cancel is
                        // refused. For example, a set-off of 500 with a knock-off of 300 is
                        // refused, while 500 and 500 passes.
                        decimal knockamt = vchr.GetKnockoffAmountonEdit(CHQ_CO_CODE, TK_CHQ_YEAR, TK_BANK_CODE, TK_CHQ_VCHR_TYPE, TK_CHQ_NO, TK_TYPE, TK_YEAR_SRC, TK_PERIOD_SRC, TK_VCHRTYPE_SRC, TK_VCHRNO_SRC);

                        if (knockamt != setoffamt)
                        {
                            return ("Voucher has been knocked off.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the return value, which the caller shows because
                // it is not "0".
                string message = ex.Message;
                if (message != null)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = message;
                    imgerror.Visible = true;
                    ErrorLogger.AddError(ex);
                }
                return message;
            }
            // Reached only when no check returned a message.
            return "0";
        }

        /// <summary>
        /// Undoes the cheque in a fixed order: it totals withholding tax from the loaded rows,
        /// deletes references, reverses the supplier's withholding tax, deletes withholding-tax,
        /// STSP and cheque details, and marks the cheque cancelled. It then cancels the voucher and
        /// deletes the voucher master when the VDEL preference is "1". Each step runs only when its
        /// table in the data set has rows.
        /// </summary>
        private void CancelCheque(DataSet _dsRecords)
        {
            try
            {
                string CHQ_STATUS = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal CHQ_NO = Convert.ToDecimal(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string CHQ_GL_BANK_CODE = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string CHQ_VCHR_TYPE = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string CHQ_VCHR_NO = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string CHQ_TYPE = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string CHQ_CO_CODE = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string CHQ_YEAR = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int CHQ_VCHR_PER = Convert.ToInt32(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime CHQ_DT = Convert.ToDateTime(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);

                // The payee comes from the first table of the data set and is used when reversing
                // the supplier's withholding tax.
                string paidto = _dsRecords.Tables[0].Rows[0]["CHQ_PAID_TO"].ToString();

                decimal amt;
                amt = 0;
                string suptype = "";
                // The tax amounts of all rows are summed, but the tax type is taken from the first
                // row only. For example, rows of 150 and 50 give an amount of 200 under the first
                // row's type.
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    foreach (DataRow whtRow in _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows)
                        amt = amt + Convert.ToDecimal(whtRow["CWD_WHT_AMT"]);
                    suptype = _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows[0]["CWD_WHT_TYPE"].ToString();
                }

                //Delete Reference Details

                if (_dsRecords.Tables["GL_CHQADVICE"].Rows.Count > 0)
                {
                    // References are deleted only when the data set holds advice rows; the call's
                    // result is not used in deciding the outcome.
                    int resultWhtDeleted = vchr.DeleteReferenceForCancel(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO);
                }

                //Cancel Supplier to Withholding Tax

                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // The reversal uses the total and type computed above from the in-memory rows,
                    // not from the database.
                    int removeWhtResult = vchr.RemoveSuppWHT(amt, CHQ_CO_CODE, suptype, paidto, CHQ_YEAR);
                }

                //Delete WHT Details

                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    int resultWhtDeleted = vchr.DeleteWhtDetailForCancel(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO);
                }

                //Delete STSP Details

                if (_dsRecords.Tables["GL_CHQSTSP"].Rows.Count > 0)
                {
                    int resultSTSPDeleted = vchr.DeleteSTSPForCancel(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO);
                }

                //Delete Cheque Details
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    // Cheque details are deleted before the status update below, and both use the
                    // same cheque key.
                    int resultChqDetailDeleted = vchr.DeleteChequeDetailForCancel(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO);
                }

                // Update Cheque Status
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    int resultChqDeleted = vchr.UpdateChequeStatusForCancel(CHQ_CO_CODE, CHQ_YEAR, CHQ_GL_BANK_CODE, CHQ_VCHR_TYPE, CHQ_NO);
                }


                // The voucher is cancelled with the cheque's key values; the branches below treat
                // a return of 1 as success.
                int retstatus = f_CancelVoucher(CHQ_CO_CODE, CHQ_YEAR, CHQ_VCHR_PER, CHQ_VCHR_TYPE, CHQ_VCHR_NO, "0", CHQ_GL_BANK_CODE, CHQ_NO);

                // delete voucher if preference is set = 1
                string retResult = _RAA.GetReplacePreferences("VDEL", "0000000100");

                // A missing or empty preference counts as "0", so the voucher master is kept.
                if (retResult == null || retResult == "")
                {
                    retResult = "0";
                }

                if (retResult == "1" && retstatus == 1)
                {
                    // The voucher master is deleted only when f_CancelVoucher has cancelled the
                    // voucher.
                    int retlt = vchr.DeleteVoucherMaster(CHQ_CO_CODE, CHQ_YEAR, CHQ_VCHR_PER, CHQ_VCHR_TYPE, CHQ_VCHR_NO);
                }


                // The outcome message depends only on the voucher cancellation; the list grid is
                // rebound only on success.
                if (retstatus == 1)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + CHQ_NO + " has been cancelled.!";
                    imgsuccess.Visible = true;
                    ReBindGridList();
                }
                else
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + CHQ_NO + " cannot be cancelled due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                // This method itself does not undo earlier steps when a later one throws; the
                // exception is logged and shown in lblError.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }


    }
}
