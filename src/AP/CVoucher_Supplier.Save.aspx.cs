/*
 * Saves a supplier credit voucher from the page's header fields and the detail grid kept in
 * ViewState. It writes a general ledger voucher and a debit/credit note. TopSave_Click first
 * checks the date and the two totals, settles the note number, and runs chekcing(). It then
 * branches on ViewState["action"]. For "N", it inserts the ledger master, one credit line to the
 * supplier's linked account and up to three debit lines per grid row, then the note header and its
 * lines. For "E", it deletes the earlier ledger voucher and rebuilds its lines under PRE_VCHR_NO,
 * then updates the note header, removes the lines listed in tblDelete, and inserts or updates the
 * rest. The same entity objects on iSherpDbContext are refilled for every record and handed over
 * through the page's evn envelope. Failures outside the inner delete try are logged and shown by
 * the single catch at the end.
 */
using GLSetup;
using GLDataLayer;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web.UI;
using iSherp_Core;
using iSherp_Core.GL.Common;
using Telerik.Web.UI;
using RO;

namespace alroRex.AP
{
	public partial class CVoucher_Supplier : System.Web.UI.Page
	{
		/// <summary>
		/// Doubles every single quote so a code can sit inside a quoted DataView RowFilter literal;
		/// O'Brien becomes O''Brien. Null comes back as null.
		/// </summary>
		private static string EscapeFilterLiteral(string value)
		{
			// Replace doubles each quote it finds, so a code holding two quotes gains two more.
			// The result is a valid literal only because the caller wraps it in single quotes, as
			// the CST_CODE filter below does. A code without quotes comes back unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Saves the credit voucher. A new voucher ("N") creates the ledger voucher and then the
		/// note header and lines. An edit ("E") deletes the earlier ledger lines, rewrites them and
		/// then updates the note. Any exception is caught at the end, logged and shown in
		/// lblMessage.
		/// </summary>
		private void TopSave_Click(object sender, EventArgs e)
		{
			// The outer try covers both the new and the edit paths. Any throw inside skips the
			// rest of the save and goes straight to the catch at the end. That includes a
			// validation message, a missing ViewState entry and a Convert call on a text box that
			// does not parse.
			try
			{
				// fromdate and todate cover the whole current period. Period 2 of a leap year
				// gives days 1 to 29.
				DateTime fromdate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 01);
				// DaysInMonth supplies the last day of the period. Period 4 gives days 1 to 30,
				// and period 12 gives days 1 to 31.
				DateTime todate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
				// A DateTime built with new is DateTime.MinValue. It keeps that value only until
				// the picker date is read in the next statement, so nothing below ever sees it.
				DateTime creationDate = new DateTime();

				// SelectedDate.Value throws when no date is picked; the outer catch reports that
				// like any other error.
				creationDate = rdpAddDate.SelectedDate.Value;
				// The year is compared with the active month start and the month with the active
				// month end, so any day inside that month passes.
				if(UXUtilities.ActiveMonthStartDate.Year != creationDate.Year || !(UXUtilities.ActiveMonthEndDate.Month == creationDate.Month))
				{
					// Suppose the active month is June. A date of 30 June passes, 1 July fails the
					// month test, and a June date in another year fails the year test. Each
					// failure throws before any number is generated or any record is written.
					throw new Exception("Date must be in current period ");
				}
				// The amounts are compared as text, so "100" and "100.00" count as different and
				// are rejected.
				if (txtQtyCr.Text != AMOUNT_TXT.Text) throw new Exception("Credit Voucher (Supplier)', 'You have specified different amount in debit and credit");

				string _vchrno = "";
				long _len = 0;
				long _len_prefix = 0;
				long _initof_prefix = 0;
				long _balofmask = 0;

				// A number is produced only for a new voucher. Flag "1" lets Gen_no_C generate it
				// from the prefix and mask length; flag "0" takes the typed number once
				// Gen_no_Validation_C returns no message.
				if (ViewState["DSD_AUTOGEN"].ToString() == "1" && ViewState["action"].ToString() == "N")
				{
					// The prefix and mask lengths are worked out here, but the call below reads
					// the mask length again itself.
					if (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) _len_prefix = ViewState["DSD_PREFIX"].ToString().Length;
					_len = ViewState["DSD_MASK"].ToString().Length;
					if (ViewState["DSD_INITLZONPER"].ToString() == "1")
					{
						// Both branches pass the same arguments; DSD_INITLZONPER travels as an
						// argument, so Gen_no_C sees the flag either way.
						ViewState["vchrno"] = _voucher.Gen_no_C(doc_type.SelectedValue.ToString(), (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), Convert.ToInt16((ViewState["DSD_MASK"].ToString().Length)));
					}
					else
					{
						ViewState["vchrno"] = _voucher.Gen_no_C(doc_type.SelectedValue.ToString(), (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), Convert.ToInt16((ViewState["DSD_MASK"].ToString().Length)));
					}
				}
				else if (ViewState["DSD_AUTOGEN"].ToString() == "0" && ViewState["action"].ToString() == "N")
				{
					// A non-empty message means the typed number was refused, and it becomes the
					// error text.
					string msg = _voucher.Gen_no_Validation_C(ViewState["DSD_INITLZONPER"].ToString(), NO_TXT.Text);
					// The save stops here, before anything is written.
					if (!string.IsNullOrEmpty(msg)) throw new Exception(msg);
					// The typed number goes under the same lower-case "vchrno" key as a generated
					// one, so the note header and its lines read one key whichever numbering mode
					// ran. Neither branch runs during an edit, which takes the note number from
					// NO_TXT further down instead.
					ViewState["vchrno"] = NO_TXT.Text;
				}
				// Nothing is written unless chekcing() passes.
				if (chekcing())
				{
					// The new and edit blocks are two separate if statements. An action value
					// other than "N" or "E" runs neither block: nothing is written and no message
					// is shown, because the success and failure messages are set only inside the
					// blocks or in the catch.
					if (ViewState["action"].ToString() == "N")
					{
						// The grid lines live in ViewState between postbacks; every detail loop
						// below reads this copy.
						_dsData = (DataSet)ViewState["datacollection"];
						// The empty DataSet created here is replaced on the next line by the
						// supplier master set. Only its first table is read, for the supplier's
						// linked ledger account.
						DataSet ds = new DataSet();
						// The whole supplier list is loaded and narrowed in memory with a
						// RowFilter, rather than fetched by code. The cast to DataSet assumes
						// GetMaster returns one, and any other type throws InvalidCastException
						// into the outer catch.
						ds = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
						// The view starts with no filter, so the CST_CODE filter set next is the
						// only one in force when DefaultView[0] is read.
						ds.Tables[0].DefaultView.RowFilter = "";
						// Picks the supplier's row so its linked ledger account can be read.
						ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + EscapeFilterLiteral(Utilities.GetRawCode(SupplierCheckList.Text)) + "'";	
						// DefaultView[0] throws when no supplier matches the filter, which stops
						// the save before anything is written.
						string lnkcode = ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
						// The supplier's linked account takes the credit side, so without it no
						// balanced voucher can be posted.
						if (string.IsNullOrEmpty(lnkcode)) throw new Exception("Chart of account is not map on selected supplier");
						// Validates every line before any insert, so a missing account aborts with
						// nothing written. A zero or empty amount or rate needs no account. The
						// row number in the message counts from 0.
						for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
						{
							// ToString turns a DBNull cell into an empty string, so a row whose
							// gross amount is null skips this check just as a row with an empty
							// amount does. Such a row also gets no amount line in the posting
							// loop.
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
							{
								// Convert.ToDecimal parses with the current culture. A cell
								// holding text that is not a number throws FormatException here,
								// which stops the save before the ledger master is created.
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
								{
									// Only emptiness is tested. Whether the account exists in the
									// chart of accounts is not checked by this method, so any
									// non-empty text passes and goes on to the posting loop.
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
									{
										// For the third row in the view, the message reads ACCOUTN
										// CODE IS MISSING ON '2'  ROW, with two spaces before ROW.
										// The outer catch shows it as the failure message.
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
							// A positive tax rate needs a tax account on the same row.
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
							{
								// The test is strictly greater than 0, so a zero or negative tax
								// rate requires no tax account. Only a blank cell keeps the
								// posting loop from writing a tax line for the row.
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
								{
									// The tax account is read from the same view row i, so every
									// row with a positive rate must carry its own tax account. One
									// row's account does not cover another.
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
									{
										// All three checks throw the same text. The message names
										// the row, but not whether the gross, tax or SED account
										// is the one that is missing.
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
							// A positive SED rate needs an SED account on the same row.
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
							{
								// The SED rate is read through ToString before parsing, so a
								// numeric cell round-trips through the current culture's number
								// format, just as the gross amount and tax rate do above.
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
								{
									// The first failing row ends the loop with its throw, so later
									// rows with missing accounts are not reported in the same
									// message. The user fixes and resubmits one row at a time.
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
									{
										// The save stops here with nothing inserted.
										// ViewState["vchrno"] still holds the number chosen in the
										// numbering step above.
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
						}
						// GetSchemaObject is called before each record type is filled:
						// GL_VCHRMASTER here, then GL_VCHRDETAIL, AP_DRCRNOTE_MST and
						// AP_DRCRNOTE_DTL. The field values themselves are set on the matching
						// iSherpDbContext property.
						var _entity = iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
						// The ledger voucher takes its number from CreateVoucherNumber under
						// "Vchrno", while the note header and lines below use "vchrno" from the
						// numbering step above.
						ViewState["Vchrno"] = CreateVoucherNumber();
						// The master goes through a fresh VoucherEntry, the ledger lines through
						// the page's _VoucherEntry, and the note records through _voucher. Three
						// data objects therefore take part in one save, each through its own
						// method.
						IDBVoucherEntry _dboperation = new VoucherEntry();
						// _entityops carries only the ledger master. The page's evn envelope is
						// used for every record written after it, from the credit line to the last
						// note line.
						IEnvelope _entityops = new Envelope();
						// The master entity is attached to the envelope before its fields are
						// filled, so Create sees the values set below.
						_entityops.SetMaster(iSherpDbContext.GL_VCHRMASTER);
						// Company, year and period come from the UXUtilities session values rather
						// than from the grid, so the master always belongs to the session's
						// company and period.
						iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
						iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
						iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
						// Curr_Per goes through ToString and back to decimal, so period 7 is
						// stored as 7. The note header later assigns Curr_Per directly to
						// DNM_PERIOD.
						iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
						// This number is the key that every ledger line repeats in VD_VCHR_NO, so
						// it must be set in ViewState before the first CreateVoucher call below
						// reads it.
						iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["Vchrno"].ToString();
						// Fields this page does not use are written as empty strings or zeros
						// instead of being left unset.
						iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
						// The same narration is copied into the master's VM_DESC, every ledger
						// line's VD_DESC and the note header's DNM_DESC. Changing it in one place
						// here leaves the others as they are.
						iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
						// VM_DESC_ARB and VM_DT_HIJ are written as empty strings because the page
						// has no input for either. They are set only so the record has a value in
						// them.
						iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
						// The voucher is created unposted and unverified.
						iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
						// Created-by, modified-by and posted-by on the master all take the
						// signed-in user from UXUtilities.User_ID.
						iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
						// CREATEDWHEN and MODIFIEDWHEN each read DateTime.Now separately, so the
						// two stamps on one master can differ by a few ticks.
						iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now;
						// VM_DT is the user's date, which has passed the month check above. The
						// other date stamps on the master come from the server clock.
						iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;
						iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
						iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
						iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
						iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
						// The payee reads as supplier title followed by the raw code in brackets.
						iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
						// VM_POSTDCHQ_DATE gets the current time alongside VM_POSTDCHQ "0", so the
						// column is filled even though the page does no post-dated cheque entry.
						iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
						iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
						iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
						// Posted-by and posted-when are stamped with the current user and time,
						// while VM_PST_TAG above stays "0".
						iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now;
						// This result is overwritten by the first detail insert below and is never
						// checked on its own.
						int sucess = _dboperation.Create(_entityops);

						// From here on, every ledger line is built on the single GL_VCHRDETAIL
						// object and handed over through evn. _entityops still holds the master.
						_entity = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
						// The supplier credit line is always transaction 1. Each debit line below
						// adds 1, so one row with both an amount and a tax rate gives transactions
						// 1, 2 and 3.
						int trans = 1;
						iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
						// VD_YEAR is the session year, while VD_VCHR_PER on the next line is the
						// first grid row's period. On the credit line the two therefore come from
						// different sources.
						iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
						// The period comes from the first grid row; with no rows this index
						// throws.
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
						// The credit line carries the ledger number stored under "Vchrno".
						// Together with VD_TRANS_NO, that sets it apart from the debit lines of
						// the same voucher.
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
						iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
						// The whole voucher amount is credited to the supplier's linked account.
						iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = lnkcode;
						// An empty amount text makes Convert.ToDecimal throw, which ends the save
						// here.
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
						// Each ledger line fills one side and sets the other to 0. One amount in
						// each reporting-currency pair computed below therefore always works out
						// to 0.
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
						// The same reference text goes on the credit line, every debit line and
						// the note header's DNM_REF.
						iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
						iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
						// VD_RECON_DT_HIJ is the text "0" rather than an empty string, while
						// VD_RECON_DT below gets the current time.
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
						// An empty picker gives null, so the column receives NULL rather than an
						// empty string. GetRawCode runs only on non-empty text.
						iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
						// The sub-ledger picker fills VD_PARTY_CODE on the credit line and
						// DNM_PARTY_CODE on the note header, with the same rule of null for an
						// empty box.
						iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
						// Convert.ToDateTime turns a null nullable date into DateTime.MinValue. A
						// missing date has already thrown at the SelectedDate.Value read near the
						// top, though, so this line always gets the picked date.
						iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
						// VD_RECON_DT is stamped with the current time even though VD_RECON_TAG is
						// "0".
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
						// Every ledger line takes its currency code from the header dropdown,
						// including the debit lines built from the grid.
						iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
						// The supplier code passes through GetRawCode before it is stored, the
						// same form used for the CST_CODE filter above.
						iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
						// Falls back to "0" when no supplier type was stored.
						iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
						// VD_EXCH_RATE is 0 on every ledger line this method writes. On these
						// lines, foreign values sit in the reporting-currency columns computed
						// from CURR1_TXT to CURR5_TXT.
						iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
						// Each reporting-currency amount is the line amount times that currency's
						// rate; a credit of 500 at rate 2 gives 1000. An empty rate box throws a
						// FormatException.
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
						// For example, a credit of 500 with CURR1_TXT at 3.5 gives VD_CR_REPCURR1
						// = 500 × 3.5 = 1750 and VD_DR_REPCURR1 = 0 × 3.5 = 0.
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
						// The same multiplication runs for each of the five boxes. A box holding
						// "0" gives zero amounts in that currency without raising an error; only a
						// blank or non-numeric box throws.
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
						// VD_REF1 to VD_REF3 and VD_REF_11 to VD_REF_13 are written empty, and
						// VD_REF_14 as 0, on every ledger line this method builds.
						iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
						// Both packet counters start at 0 on the master and on each ledger line.
						iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
						// On the credit line, the five analysis codes come from the header pickers
						// through GetRawCode. The debit lines instead copy the grid's analysis
						// cells as they stand.
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
						// VD_FIN_EFFECT is "1" on every ledger line, while the master's
						// VM_FIN_EFFECT is written as an empty string.
						iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
						// The issued date and issued-when both take the current time, and
						// issued-by takes the current user, while VD_ISSUED stays "0".
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
						// VD_YEAREND_TAG is empty and VD_TEMP_SETOFF is 0 on each ledger line
						// built in this method.
						iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
						// The same detail entity is reused for every line. All fields are set
						// again before each insert so no value carries over from the previous
						// line.
						evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
						// The debit lines are written only when this credit line returns 1.
						sucess = _VoucherEntry.CreateVoucher(evn);
						//Debit Value and related acocunt
						if (sucess == 1)
						{
							// Each grid row adds up to three debit lines: amount, tax and SED.
							// Each one is written only when its column is not empty.
							for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
							{
								// The test is for emptiness only, so a zero amount still posts a
								// zero line.
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
								{
									// The counter moves before the insert so each ledger line gets
									// its own number.
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									// Every line takes its voucher type from the header dropdown,
									// so all lines share the master's type whatever the grid rows
									// hold.
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									// Year, period and company come from the grid row, not from
									// the current session values used on the credit line.
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									// Each row's own period is used here. Rows with different
									// periods therefore give lines with different VD_VCHR_PER
									// under one voucher number.
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									// Every debit line repeats the number stored under "Vchrno",
									// which ties it to the master inserted above.
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
									// Suppose two rows have amounts only: they give transactions 2
									// and 3. If the first row also has a tax rate, the lines
									// become 2 for its amount, 3 for its tax and 4 for the second
									// row's amount.
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									// GetRawCode strips the display text down to the account code
									// stored in the row.
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									// The cell object is converted directly, so a DBNull there
									// would throw InvalidCastException. The emptiness test above
									// keeps such rows out of this branch.
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									// An empty cost-centre cell leaves VD_COSTCNTR_CODE null. A
									// non-empty one is reduced with GetRawCode before it is
									// stored.
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									// The party code is stored as the row holds it, without
									// GetRawCode.
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									// Created-by and modified-by are copied from the grid row,
									// while the issued-by fields use the current user.
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									// Both audit names come from the grid row, so a row with an
									// empty DND_CREATEDBY produces an empty created-by on its
									// ledger line.
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									// Every debit line takes the header date, not a date from the
									// grid row, so all lines of the voucher share one VD_DT.
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									// When the row has a customer code, it becomes
									// VD_CUSTSUPP_CODE. When the cell is empty, the line carries
									// null there rather than the header supplier.
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									// DND_CUST_TYPE is copied as text, with no "0" fallback like
									// the credit line's supplier type. A DBNull cell therefore
									// gives an empty string.
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									// The reporting amounts use the debit just set. A gross amount
									// of 200 with CURR1_TXT at 1.5 gives VD_DR_REPCURR1 = 300 and
									// VD_CR_REPCURR1 = 0.
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									// Every debit line takes the session site code, while the note
									// detail lines later take DND_SITE_CODE from each grid row.
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									// Here the analysis cells are copied as the row holds them,
									// while the note detail insert further down passes the same
									// cells through GetRawCode.
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									// SetMaster is called again for each line, so the envelope
									// hands CreateVoucher the values just assigned rather than the
									// previous line's.
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									// Each CreateVoucher call overwrites sucess, so after the loop
									// it holds only the last ledger line's result.
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
								// The second line for a row posts to the row's tax account.
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
								{
									// The tax line takes the next transaction number. That follows
									// the row's amount line, or the previous row's last line when
									// this row's amount cell was empty.
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									// The tax account was checked above only when the rate is
									// positive.
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									// Tax lines are converted with the same five header rates as
									// the amount lines.
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									// A failed tax insert does not stop the loop: the row's SED
									// line and the following rows are still written.
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
								// The third line for a row posts to the row's SED account.
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
								{
									// The SED line is numbered after any amount and tax lines of
									// the same row. One row with all three therefore gets three
									// consecutive numbers, such as 2, 3 and 4.
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									// The SED account passes through GetRawCode for the ledger
									// line, while the note detail insert stores the same cell
									// without it.
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									// Every SED line also uses the header date, so all lines of
									// the voucher share one VD_DT.
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									// The last SetMaster of the loop leaves evn holding the final
									// ledger line until the note header replaces it below.
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									// The result of the last ledger insert is overwritten by the
									// note header insert that follows, so a failed ledger line
									// does not by itself stop the header from being written.
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
							}
						}
						// The note header is written after the ledger lines and carries the same
						// voucher type and ledger number, which links the two.
						_entity = iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");
						// The note header is filled on iSherpDbContext.AP_DRCRNOTE_MST and passed
						// to _voucher.Insert, a different data object from the one used for the
						// ledger calls.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
						// DNM_YEAR and DNM_PERIOD take the session year and period, not the values
						// held by the grid rows.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_NO = ViewState["Vchrno"].ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
						// The header's analysis codes come from the same pickers, through
						// GetRawCode, as the credit line's analysis codes.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
						// DNM_CC_CODE stores the header cost-centre picker, the same value the
						// credit line stored in VD_COSTCNTR_CODE.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CC_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
						// AMOUNT_TXT has already parsed for the credit line, so DNM_AMOUNT equals
						// that line's VD_CR_AMT.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_AMOUNT = (!string.IsNullOrEmpty(AMOUNT_TXT.Text)) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
						// Now.Date drops the time, so the header's created and modified stamps
						// hold midnight of today, unlike the ledger stamps, which keep the time.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDWHEN = System.DateTime.Now.Date;
						// Credit days are stored as a decimal, and an empty box gives 0. Text that
						// is not a number throws FormatException into the outer catch.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREDIT_DAYS = (!string.IsNullOrEmpty(CREDIT_TXT.Text)) ? Convert.ToDecimal(CREDIT_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
						// The supplier code is taken without an empty check here, while the edit
						// path stores null for an empty code.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_CODE = Utilities.GetRawCode(SupplierCheckList.Text);
						// CST_TYPE must be in ViewState here; unlike the ledger line above, a
						// missing value throws.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_TYPE = (!string.IsNullOrEmpty(ViewState["CST_TYPE"].ToString())) ? ViewState["CST_TYPE"].ToString() : "";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
						// The document type also drives the number generation above and the list
						// reload after success, so all three use the same dropdown value.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
						// The header keeps the five rates themselves. Each ledger line's reporting
						// amount can therefore be traced as its amount times the matching
						// DNM_EXCHRT_REPCURRn.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = (!string.IsNullOrEmpty(CURR1_TXT.Text)) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = (!string.IsNullOrEmpty(CURR2_TXT.Text)) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = (!string.IsNullOrEmpty(CURR3_TXT.Text)) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = (!string.IsNullOrEmpty(CURR4_TXT.Text)) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = (!string.IsNullOrEmpty(CURR5_TXT.Text)) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
						// A new header has an empty modified-by, while its modified date is still
						// set to today.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDBY = "";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDWHEN = System.DateTime.Now.Date;
						// The note number comes from the auto or manual numbering step, which is
						// separate from the ledger number.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO = ViewState["vchrno"].ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
						// The header starts unposted, with the same "0" as the master's
						// VM_PST_TAG.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
						// Set-off amount, set-off tag and adjusted tax all start at 0 on a new
						// note.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_STAX_ADJUSTED = 0;
						// New notes get transfer tag "1"; edited notes are written with "0".
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = "1";
						// DNM_TYPE is "2" on both new and edited headers.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = "2";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_USR_HIST = "";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
						// This later assignment wins, so DNM_SALMAN_CODE goes in as null rather
						// than the empty string set a few lines above.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
						// evn now carries the header instead of the last ledger line.
						evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_MST);
						// The note lines are inserted only when the header insert returns 1.
						sucess = _voucher.Insert(evn);
						// A header result other than 1 skips every line insert and leaves sucess
						// at that value. The check further down then takes its else branch and
						// raises the failure message.
						if (sucess == 1)
						{
							_entity = iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
							int _trans = 1;
							// Lines are inserted in grid order, and each keeps the DND_TRANSNO it
							// already holds.
							for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; ++i)
							{
								_trans = ++_trans;
								// Each analysis cell passes through GetRawCode when present and is
								// stored as null when empty.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
								// The company code comes from the row as text, and a DBNull cell
								// becomes an empty string.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
								// The account cell is reduced with GetRawCode here as well, so the
								// note line and its ledger line store the same code.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
								// Empty numeric cells are stored as 0, while empty codes are
								// stored as null.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
								// Net amount is stored as entered in the grid and is not
								// recomputed here from gross, tax and SED.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
								// Every line carries the header's note number.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = ViewState["vchrno"].ToString();
								// On the note line, the party code does pass through GetRawCode,
								// whereas the ledger lines stored the cell as it stands.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) : null;
								// An empty period cell is stored as 0 on the note line.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
								// The SED account is stored as the row holds it, without
								// GetRawCode.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString() : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
								// DND_SETOFF_TAG is copied from the row as text, unlike the
								// header's DNM_SETOFF_TAG, which is the number 0.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
								// The site code comes from the row, not from the session site used
								// on the header.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
								// Taxable amount and value excluding tax are stored as entered,
								// with 0 for empty cells.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
								// DND_TRANSNO must hold a number; an empty cell throws.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
								// The year is the row's own text value, while the header used the
								// session year.
								iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
								evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);
								// Each line is inserted with its own call. A failed row in the
								// middle does not stop the later rows from being inserted.
								sucess = _voucher.Create_details(evn);
							}
						}

						// Only the result of the last line insert is checked. With no lines, it is
						// the header insert's result.
						if (sucess == 1)
						{
							// SetMessage shows this text with the success style, and the next
							// lines make the label and success image visible.
							Utilities.SetMessage(lblMessage, "Vocuher Save successfully", MessageType.Success);
							lblMessage.Visible = true;
							// Only the success image is shown. The catch swaps the two images back
							// when an error occurs.
							imgerror.Visible = false;
							imgsuccess.Visible = true;
							fnt_pnl.Visible = true;
							// fnt_pnl is shown and back_pnl is hidden only on success; the catch
							// leaves both panels as they were.
							back_pnl.Visible = false;
							// Save and undo are disabled after success, so a second click cannot
							// insert the voucher again.
							UXUtilities.DisableSave_UndoTopControl(TopControl);
							// The empty DataSet created here is replaced in the next statement by
							// the listing result.
							DataSet GL_VCHRMASTER = new DataSet();
							// The list grid is reloaded for this document type so the new note
							// appears in it.
							GL_VCHRMASTER = (DataSet)_voucher.SelectAll_Listing_CR(doc_type.SelectedValue).GetMaster();
							// The grid binds the AP_DRCRNOTE_MST table by name. If the returned
							// set has no such table, Tables returns null and the grid binds no
							// rows.
							grd_Vchrs.DataSource = GL_VCHRMASTER.Tables["AP_DRCRNOTE_MST"];
							grd_Vchrs.DataBind();
						}
						else
						{
							// The outer catch turns this into the failure message.
							throw new Exception("Error While saving Vocuher");
						}
					}

					//Edit Page
					if (ViewState["action"].ToString() == "E")
					{
						// Edit keeps the note and ledger numbers and replaces the ledger lines.
						_dsData = (DataSet)ViewState["datacollection"];


						// _deleteResult receives the delete call's result and stays 0 when that
						// call throws.
						int _deleteResult = 0;
						// sucess starts at 0, which already counts as success for the >= 0 checks
						// further down.
						int sucess = 0;
						// The inner try keeps a failed delete of the earlier ledger voucher from
						// reaching the outer catch.
						try
						{
							// The earlier ledger voucher is deleted first so the lines rebuilt
							// below do not sit beside the old ones.
							_deleteResult = _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"].ToString(), VCHR_DROP.SelectedValue, evn);
						}
						catch (Exception ex)
						{
							// A failed delete is reported in an alert, and the save goes on.
							System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('" + ex.ToString() + "');</script>", false);
						}

						// The supplier lookup is the same as for a new voucher: the whole list,
						// one filter, then the first match.
						DataSet ds = new DataSet();
						ds = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
						ds.Tables[0].DefaultView.RowFilter = "";
						// The same supplier and account checks as for a new voucher run again,
						// after the delete.
						ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + EscapeFilterLiteral(Utilities.GetRawCode(SupplierCheckList.Text)) + "'";
						// When no supplier matches, DefaultView[0] throws. By then the earlier
						// ledger voucher has already been deleted above.
						string lnkcode = ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
						if (string.IsNullOrEmpty(lnkcode)) throw new Exception("Chart of account is not map on selected supplier");
						// The edit path runs the same three account checks per row over the grid
						// as it now stands, including rows added during this edit.
						for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
						{
							// Empty and DBNull cells skip the test here, as they do in the new
							// path.
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
							{
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
								{
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
									{
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
							{
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
								{
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
									{
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
							if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
							{
								if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
								{
									if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
									{
										throw new Exception("ACCOUTN CODE IS MISSING ON " + "'" + i + "'" + "  ROW");
									}
								}
							}
						}
						// The ledger master is updated in place under the earlier number.
						var _entity = iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
						// A new VoucherEntry handles the master update, just as one handled the
						// insert for a new voucher.
						IDBVoucherEntry _dboperation = new VoucherEntry();
						IEnvelope _entityops = new Envelope();
						// The master is attached to _entityops before its fields are set, the same
						// order the insert uses.
						_entityops.SetMaster(iSherpDbContext.GL_VCHRMASTER);
						iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
						iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
						iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
						iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
						// The number is kept from PRE_VCHR_NO, which holds the number of the
						// voucher being edited.
						iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["PRE_VCHR_NO"].ToString();
						iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
						iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
						iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
						iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
						// VM_CREATEDBY and VM_CREATEDWHEN are rewritten with the current user and
						// time on each edit.
						iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;
						iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
						iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
						iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
						iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
						iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
						iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
						// The payee is rebuilt from the current supplier title and code, so
						// changing the supplier during an edit changes it.
						iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
						iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
						iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
						iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
						iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now;
						// The envelope passed to updateVchrMaster is _entityops, which already
						// holds the master; evn is reset for the detail lines.
						evn.SetMaster(iSherpDbContext.GL_VCHRMASTER);
						// The update's result is overwritten by the credit line insert below
						// before anything reads it.
						sucess = _dboperation.updateVchrMaster(_entityops);

						_entity = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
						// The credit line is again transaction 1, and the rebuilt lines are
						// numbered from it as for a new voucher.
						int trans = 1;
						// The rebuilt credit line takes company and year from the session, the
						// same as for a new voucher.
						iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
						iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
						// With an empty grid, DefaultView[0] throws here. By then the old ledger
						// voucher has been deleted and the master updated.
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
						// The credit line is written under the earlier voucher number.
						iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
						iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
						iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = lnkcode;
						// The amount box has already been compared with txtQtyCr as text, so here
						// it only has to parse as a decimal.
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
						iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
						iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
						iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
						iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
						// The reporting amounts are recomputed from the current rate boxes, so
						// changed rates apply to every rebuilt line.
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
						iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
						iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
						iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
						iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
						iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
						iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
						// evn is switched to the detail entity here, after the master was attached
						// to it before the update above.
						evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
						// The debit lines follow only when this credit line returns 1.
						sucess = _VoucherEntry.CreateVoucher(evn);
						//Debit Value and related acocunt
						if (sucess == 1)
						{
							// The rebuild loop is the same as for a new voucher, except that every
							// line carries PRE_VCHR_NO.
							for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
							{
								// The debit lines are rebuilt from the full grid, whether rows are
								// new or existing.
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
								{
									// Numbering restarts from 2 for the first debit line, so the
									// rebuilt lines reuse the numbers 2, 3 and onward.
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									// These lines take their number from "PRE_VCHR_NO",
									// as the credit line does.
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									// The debit is the row's current gross amount, so an edited
									// amount replaces the old one through the delete and rebuild.
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									// The loop continues after a failed line insert. Only sucess
									// records the failure, and later inserts overwrite it.
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
								// The tax line follows the same emptiness rule as in the new path.
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
								{
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									// Tax lines also go under PRE_VCHR_NO.
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
								if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
								{
									trans++;
									iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = trans;
									// The SED account is reduced with GetRawCode, as in the new
									// path.
									iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]);
									iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
									iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
									iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
									iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
									iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
									iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
									iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
									iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
									evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
									// After the last rebuilt line, sucess is overwritten by the
									// header update below.
									sucess = _VoucherEntry.CreateVoucher(evn);
								}
							}
						}
						// The edit path updates the note header through _voucher.Edit instead of
						// inserting it.
						_entity = iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
						// The verification tag is reset to "0" on every edit.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
						// The header is written with "0" as its ledger number.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_NO = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CC_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
						// An empty amount box falls back to 0 here, although the credit line above
						// has already parsed the same box.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_AMOUNT = (!string.IsNullOrEmpty(AMOUNT_TXT.Text)) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
						// Created-by and created-when are overwritten with the editing user and
						// today's date on each edit.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDWHEN = System.DateTime.Now.Date;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREDIT_DAYS = (!string.IsNullOrEmpty(CREDIT_TXT.Text)) ? Convert.ToDecimal(CREDIT_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
						// An empty supplier code is stored as null.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_CODE = (!string.IsNullOrEmpty(Utilities.GetRawCode(SupplierCheckList.Text))) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
						// A missing supplier type falls back to "0", as on the credit line.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
						// The header date is the re-picked date, which has passed the same month
						// check as a new voucher.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = (!string.IsNullOrEmpty(CURR1_TXT.Text)) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = (!string.IsNullOrEmpty(CURR2_TXT.Text)) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = (!string.IsNullOrEmpty(CURR3_TXT.Text)) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = (!string.IsNullOrEmpty(CURR4_TXT.Text)) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = (!string.IsNullOrEmpty(CURR5_TXT.Text)) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
						// Modified-by comes from Utilities.User; created-by comes from
						// UXUtilities.User_ID.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDBY = Utilities.User;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDWHEN = System.DateTime.Now.Date;
						// The note number is read from the number box, which stays fixed during an
						// edit.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO =NO_TXT.Text;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
						// DNM_PERIOD is set to the session period on every edit.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_STAX_ADJUSTED = 0;
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = "0";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = "2";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_USR_HIST = "";
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
						// As on a new note, this null assignment overrides the empty string set a
						// few lines above.
						iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
						// evn now carries the header for the Edit call.
						evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_MST);


						// The header update result decides whether the lines are saved. Any
						// non-negative value is accepted, because an update can affect zero rows.
						sucess = _voucher.Edit(evn);
						// Lines the user removed wait in tblDelete and are deleted by key. The key
						// is company, site, year, period, note number and transaction number.
						if (_dsData.Tables.Contains("tblDelete") && _dsData.Tables["tblDelete"].Rows.Count>0) {
							// Reached only when tblDelete exists with at least one row, so an edit
							// with no removed lines skips the deletes.
							_entity = iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
							// Removed rows are deleted before the remaining lines are inserted or
							// updated.
							for (int i = 0; i < _dsData.Tables["tblDelete"].Rows.Count; ++i)
							{
								// Only rows marked "0" in tblDelete are deleted; others are
								// skipped.
								if (_dsData.Tables["tblDelete"].Rows[i]["RowState"].ToString() == "0")
								{
									// The key comes from the tblDelete row itself, not from the
									// header fields on the page.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_SITE_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["tblDelete"].Rows[i]["DND_YEAR"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_PERIOD"]);
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = _dsData.Tables["tblDelete"].Rows[i]["DND_NO"].ToString();
									// The period and transaction cells are converted as objects,
									// so a DBNull in either throws InvalidCastException.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_TRANSNO"]);
									evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);
									// The delete result is not checked.
									int val = _voucher.Remove(evn);
								}
							}
						}
						// Unlike a new voucher, any result of zero or more counts as success.
						if (sucess >= 0)
						{
							_entity = iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
							int _trans = 0;
							// Each view row takes exactly one of two calls: Create_details for a
							// new row or UpdateVchrDetail for the rest.
							for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; ++i)
							{
								// RowState "0" marks a line added during this edit, which is
								// inserted; every other line is updated in place.
								if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["RowState"].ToString() == "0")
								{
									// The insert branch fills the same fields, with the same null
									// and 0 rules, as a line of a new note.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
									// Lines take the note number from the box so they stay under
									// the same header.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = NO_TXT.Text ;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
									// The SED account is stored as the cell holds it here too,
									// while the tax account goes through GetRawCode.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString() : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
									// The new line's transaction number must be a whole number; a
									// decimal or empty cell throws.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);
									// Create_details is the same call used for the lines of a new
									// note.
									sucess = _voucher.Create_details(evn);
								}
								else
								{
									// The update branch sets every field again, so the row's
									// current values replace the stored ones in full.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
									// Updated lines, like new ones, take the note number from
									// NO_TXT.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString() : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
									// Existing transaction numbers may come back in decimal form.
									// Conversion_DecimaltoString prepares them before the
									// conversion to an integer.
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
									iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
									// evn carries each line to UpdateVchrDetail in turn.
									evn.SetMaster(iSherpDbContext.AP_DRCRNOTE_DTL);
									// Only the last line's result reaches the check below.
									sucess = _voucher.UpdateVchrDetail(evn);
								}
							}
						}
						// Only a negative result from the last call reports failure. A result of 0
						// is shown as a successful edit.
						if (sucess >= 0)
						{
							Utilities.SetMessage(lblMessage, "Vocuher Edit successfully", MessageType.Success);
							lblMessage.Visible = true;
							imgerror.Visible = false;
							imgsuccess.Visible = true;
							fnt_pnl.Visible = true;
							back_pnl.Visible = false;
							// Save is disabled after a successful edit, as after a new save.
							UXUtilities.DisableSave_UndoTopControl(TopControl);
						}
						else
						{
							// The outer catch shows this text with the error image and enables
							// save again.
							throw new Exception("Error While saving Vocuher");
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error is logged before it is shown.
				iSherp_Core.ErrorLogger.AddError(ex);
				// The text shown is ex.Message. Messages thrown above appear as written, while a
				// missing ViewState entry or a box that does not parse shows the framework's own
				// exception message.
				Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
				lblMessage.Visible = true;
				// The error image replaces the success image, undoing what an earlier successful
				// save on the page showed.
				imgerror.Visible = true;
				imgsuccess.Visible = false;
				// Save is enabled again after an error so the user can correct the entry and
				// retry.
				UXUtilities.EnableSave_UndoTopControl(TopControl);
			}
		}
	}
}
