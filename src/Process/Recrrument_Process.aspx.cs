/*
 * Copies each stored recurring entry's voucher into a new voucher in the active period. The
 * process click handler reads every recurring entry and stores the voucher type's auto/manual flag
 * in the autono field. CreateVoucherNumber then either derives the next number from the highest
 * existing one, through ValidateVoucher, or checks that the manual number is unused. SaveVoucher
 * writes the header and lines, and FromRow maps DataRow columns onto the voucher objects, swapping
 * debit and credit for reversals. Messages reach the user as startup alert scripts, and Page_Load
 * only sets up the title, menus, grid and toolbar.
 */
using alroRex.DBOperation;
using iSherp_Core.GL.Processes;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Reflection;
using iSherp_Core.Schema_Classes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using GLSetup.Processes;
using GLSetup;

namespace alroRex.Process
{
    public partial class Recrrument_Process : System.Web.UI.Page
    {
        /// <summary>
        /// Auto/manual flag of the voucher type being processed. TopProcess_Click sets it for each
        /// entry before calling CreateVoucherNumber, which reads it; if it is null there, the
        /// ToString call throws, the catch swallows it and no number is produced.
        /// </summary>
        string autono;
        IDBVoucherEntry vocuherentry = new VoucherEntry();
        IBL_Recurring_Entry recurement = new Recurring_Entry_BL();
        IEnvelope envelope = new Envelope();
        /// <summary>
        /// Replaced by the list of recurring entries on each process click.
        /// </summary>
        DataSet ds = new DataSet();
        protected override void OnInit(EventArgs e)
        {
            this.addEventHandlers();
        }
        private void addEventHandlers()
        {
            this.TopControl.TopProcessClicked += new EventHandler(this.TopProcess_Click);         
        }
        /// <summary>
        /// Returns the number for the new voucher, or "" when none can be given: a manual number
        /// that already exists, an autono that is neither "1" nor "0", or any exception, which is
        /// swallowed. SaveVoucher treats "" as nothing to save. The VT_INIT_AT_PER_END value of the
        /// voucher type chooses the scope of the lookup (period, year or the whole company) in both
        /// branches.
        /// </summary>
        private string CreateVoucherNumber(string vouchertype, string vocuherno)
        {
            string autovocrno_ = "";
            string maxno_ = "0";
            try
            {
                string vouchercode = vouchertype;
                string autono = this.autono.ToString();
                //Check Auto/Manual Generation                
                IBLChequePaymentOthers vou = new ChequePaymentOthers();
                DataSet ds = (DataSet)UXUtilities.GetVoucherTypeByCode(vouchercode).GetMaster();
                // Auto numbering: the scoped maximum plus one. For example, a maximum of "0041"
                // yields "42", because ValidateVoucher converts through Int64.
                if (autono == "1")
                {
                    //Voucher number generation based on period wise reset     
                    string autovalue = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (autovalue == "1")
                    {
                        maxno_ = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        autovocrno_ = ValidateVoucher(maxno_);
                    }
                    else if (autovalue == "0")
                    {
                        //Voucher number generation based on Year wise reset    

                        maxno_ = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year);
                        autovocrno_ = ValidateVoucher(maxno_);
                    }
                    else
                    {
                        //Normal Voucher number generation, Not reset anywhere   
                        maxno_ = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, vouchercode);
                        autovocrno_ = ValidateVoucher(maxno_);
                    }




                }
                else if (autono == "0")
                {
                    //Manual
                    string vno = vocuherno;
                    string autovalue = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();//Period end decides the reset for everyperiod,everyyear & for noyear
                    if (autovalue == "1")
                    {
                        //Period wise checking
                        bool voucherno = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, vno);
                        // On a duplicate, autovocrno_ stays "", so this entry's voucher is skipped
                        // without a save attempt.
                        if (voucherno == true)
                        {
                            maxno_ = null;

                            ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherno == false)
                        {
                            maxno_ = vno;
                            autovocrno_ = maxno_;
                        }
                    }
                    else if (autovalue == "0")
                    {
                        //Year wise checking // per=null
                        bool voucherno = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, vouchercode, UXUtilities.Curr_Year, vno);
                        if (voucherno == true)
                        {
                            maxno_ = null;

                            ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherno == false)
                        {
                            maxno_ = vno;
                            autovocrno_ = maxno_;
                        }
                    }
                    else
                    {
                        //Anyway checking // year,per=null
                        bool voucherno = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, vouchercode, vno);
                        if (voucherno == true)
                        {
                            maxno_ = null;

                            ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherno == false)
                        {
                            maxno_ = vno;
                            autovocrno_ = maxno_;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return autovocrno_;
        }
        /// <summary>
        /// Adds one to the given maximum voucher number. Above 9999999999 it returns null with a
        /// limit alert. A string that cannot be parsed raises an exception whose message is
        /// alerted, and "0" is returned.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string sampleOutput_ = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    sampleOutput_ = "0";
                }

                // Convert.ToDecimal of a null string gives 0, so a missing maximum yields "1". An
                // empty string throws instead and ends in the catch.
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    sampleOutput_ = null;
                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    sampleOutput_ = Convert.ToString((Convert.ToInt64(voucherno) + 1));
                }

            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }
            return sampleOutput_;
        }

        /// <summary>
        /// Writes the voucher read into entry as voucher vochernumber of the active period, dated
        /// vchrdate, unposted and unverified, through the voucher entry business layer; reverse
        /// takes each debit from the line's credit and each credit from its debit. Returns 1 when
        /// the header and every line are written, 0 when the number is empty or nothing is read.
        /// </summary>
        private int SaveVoucher(IEnvelope entry, string vochernumber, DateTime vchrdate, bool reverse)
        {
            int result = 0;
            try
            {
                if (string.IsNullOrEmpty(vochernumber))
                {
                    return 0;
                }
                // One envelope is reused: first it carries the header, then each line replaces its
                // master in turn.
                IEnvelope env = new Envelope();
                // Only the first master row is used. If there is none, the indexing throws, the
                // error is logged and 0 is returned.
                GL_VCHRMASTER master = (GL_VCHRMASTER)FromRow(((DataSet)entry.GetMaster()).Tables[0].Rows[0], new GL_VCHRMASTER(), false);
                master.VM_YEAR = UXUtilities.Curr_Year;
                master.VM_PER = UXUtilities.Curr_Per;
                master.VM_NO = vochernumber;
                master.VM_DT = vchrdate;
                master.VM_PST_TAG = "0";
                master.VM_VERIFIED = "0";
                master.VM_DELETED = "0";
                master.VM_POSTEDBY = null;
                master.VM_POSTEDWHEN = null;
                master.VM_VERUSR_HIST = "";
                master.VM_CREATEDBY = UXUtilities.User_ID;
                master.VM_MODIFIEDBY = UXUtilities.User_ID;
                master.VM_CREATEDWHEN = DateTime.Now;
                master.VM_MODIFIEDWHEN = DateTime.Now;
                env.SetMaster(master);
                result = vocuherentry.Create(env);
                foreach (DataRow row in ((DataSet)entry.GetDetail()).Tables[0].Rows)
                {
                    GL_VCHRDETAIL line = (GL_VCHRDETAIL)FromRow(row, new GL_VCHRDETAIL(), reverse);
                    line.VD_YEAR = UXUtilities.Curr_Year;
                    line.VD_VCHR_PER = UXUtilities.Curr_Per;
                    line.VD_VCHR_NO = vochernumber;
                    line.VD_DT = vchrdate;
                    line.VD_PST_TAG = "0";
                    line.VD_VERIFIED = "0";
                    line.VD_RECON_TAG = "0";
                    line.VD_CREATEDBY = UXUtilities.User_ID;
                    line.VD_MODIFIEDBY = UXUtilities.User_ID;
                    line.VD_CREATEDWHEN = DateTime.Now;
                    line.VD_MODIFIEDWHEN = DateTime.Now;
                    env.SetMaster(line);
                    // Once the header or any line returns something other than 1, the remaining
                    // lines are not sent to CreateVoucher at all. With no detail rows, the result
                    // is the header's.
                    result = result == 1 ? vocuherentry.CreateVoucher(env) : 0;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Fills the properties of a voucher row object from the columns of the same name; with
        /// reverse, a _DR_ property takes the _CR_ column and a _CR_ property the _DR_ column.
        /// </summary>
        private object FromRow(DataRow row, object item, bool reverse)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties())
            {
                // The temporary _XX_ step stops the second replacement from undoing the first. For
                // example, a property A_DR_B reads column A_CR_B and A_CR_B reads A_DR_B. Names
                // without either part map to themselves.
                string column = reverse ? property.Name.Replace("_DR_", "_XX_").Replace("_CR_", "_DR_").Replace("_XX_", "_CR_") : property.Name;
                // Missing columns and DBNull values leave the property at the value the new object
                // already had.
                if (row.Table.Columns.Contains(column) && row[column] != DBNull.Value)
                {
                    // ChangeType cannot target Nullable<T> directly, so nullable properties are
                    // converted to their underlying type.
                    property.SetValue(item, Convert.ChangeType(row[column], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                }
            }
            return item;
        }

        /// <summary>
        /// Runs on every request; the grid binding and toolbar setup happen only on the first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Title
            HtmlGenericControl contenttitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            contenttitle.InnerText = "Recurring Entry Process";

            HtmlGenericControl contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            //End

            UXUtilities.ShowMenus(Master, 0, 3, 12);
            UXUtilities.ShowGroups(Master, 0);

            if (!IsPostBack)
            {
                // The empty envelope field is passed as the query argument, so the grid lists all
                // recurring entries.
                grd.DataSource = ((IBLOperations)recurement).GetAll(envelope).GetMaster();
                grd.DataBind();

                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopEditVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopSaveVisible = false;
                // Process is the only toolbar action left visible on this page.
                TopControl.TopProcessVisible = true;



            }
        }
        private void TopProcess_Click(object sender, EventArgs e)
        {
            // The entries are read again on each click, so the grid shown earlier does not decide
            // what is processed.
            ds = (DataSet)((IBLOperations)recurement).GetAll(envelope).GetMaster();
            if (ds.Tables[0].Rows.Count>0)
            {
                int count = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string rev=ds.Tables[0].Rows[i]["REC_REVERSE"].ToString();
                    string year = ds.Tables[0].Rows[i]["REC_YEAR"].ToString();
                    string period = ds.Tables[0].Rows[i]["REC_PERIOD"].ToString();
                    string vouchertype = ds.Tables[0].Rows[i]["REC_VCHR_TYPE"].ToString();
                    string vouchunumber= ds.Tables[0].Rows[i]["REC_VCHRNO"].ToString();
                    string recper = ds.Tables[0].Rows[i]["REC_PERIOD_DAY"].ToString();

                    #region vocuhert
                    // Sets the field that CreateVoucherNumber reads on the next line, so this
                    // order is required.
                    autono = vocuherentry.autonumber(vouchertype, UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;
                    string vochernumber = CreateVoucherNumber(vouchertype, vouchunumber);
                    DateTime stardate = UXUtilities.ActiveMonthStartDate;
                    DateTime enddate = UXUtilities.ActiveMonthEndDate;
                    // Manual numbering needs the number stored on the entry. Returning here stops
                    // the loop, so earlier entries stay saved and the completion alert is not
                    // shown.
                    if (autono == "0" && vouchunumber == "")
                    {
                        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('Voucher number is not mentioned');</script>", false);
                        return;
                    }
                    #endregion

                    // The entry's voucher, as stored in the entry's year and period, gives the new
                    // voucher its header and lines; it falls on the entry's day of the active period.
                    IEnvelope entry = vocuherentry.GetDetailsAndMaster(vouchertype, vouchunumber, UXUtilities.CompanyCode, UXUtilities.SiteCode, year, Convert.ToInt32(Convert.ToDecimal(period)));
                    // The entry's day counts from the period start and is capped at the period
                    // end. In a 28-day period, day 5 gives the 5th. Day 31 would pass the end, so
                    // it gives the 28th.
                    DateTime vchrdate = stardate.AddDays(Convert.ToDouble(recper) - 1) > enddate ? enddate : stardate.AddDays(Convert.ToDouble(recper) - 1);
                    if (rev=="1")
                    {//reversal: the lines are written with their debit and credit swapped
                        count = SaveVoucher(entry, vochernumber, vchrdate, true);
                    }
                    else
                    {
                        //Normal process
                        count = SaveVoucher(entry, vochernumber, vchrdate, false);
                    }



                }

                // The completion alert appears when the voucher of the last entry was written.
                if (count == 1)
                {
                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('Recurring Process Completed');</script>", false);
                }
                else
                {

                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>alert('There is no record for process');</script>", false);
            }
        }
    }
}
