using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the supplier debit and credit vouchers of the current company and year.
    /// </summary>
    public partial class Vocuher_Supplier_BL : IBLVoucher
    {
        #region Documents

        /// <summary>
        /// The numbering of the supplier debit (204) and credit (205) vouchers (table
        /// "PKG_DOCSETUP_DTL").
        /// </summary>
        public IEnvelope GET_DOC()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetDocuments(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The debit / credit note types (table "AP_DRCRNOTE_TYPE").
        /// </summary>
        public IEnvelope GET_TYPE()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The next number of the document type: the prefix and one more than the highest number
        /// used after it in the year (in the period when numbering starts again each period),
        /// padded with zeros to the mask's length.
        /// </summary>
        public object Gen_no_D(string docType, string prefix, string initAtPeriod, int maskLength)
        {
            return NextNumber(prefix, initAtPeriod, maskLength);
        }

        /// <summary>
        /// The next credit voucher number, as Gen_no_D.
        /// </summary>
        public object Gen_no_C(string docType, string prefix, string initAtPeriod, short maskLength)
        {
            return NextNumber(prefix, initAtPeriod, maskLength);
        }

        /// <summary>
        /// Empty when the number typed is free in the year (in the period when numbering starts
        /// again each period), else the message saying it is used.
        /// </summary>
        public string Gen_no_Validation_D(string initAtPeriod, string noteNo)
        {
            return NumberUsed(initAtPeriod, noteNo);
        }

        /// <summary>
        /// As Gen_no_Validation_D, for a credit voucher.
        /// </summary>
        public string Gen_no_Validation_C(string initAtPeriod, string noteNo)
        {
            return NumberUsed(initAtPeriod, noteNo);
        }

        #endregion

        #region Notes

        /// <summary>
        /// The note of the current year (table "AP_DRCRNOTE_MST") with the titles of its codes.
        /// </summary>
        public IEnvelope GET_DOC_MST(string docType, string noteNo, string noteType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetNote(Utilities.CompanyCode, Utilities.Curr_Year, docType, noteNo, noteType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of the note of the current year (table "AP_DRCRNOTE_DTL").
        /// </summary>
        public IEnvelope GET_DOC_DTL(string noteNo, string noteType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetLines(Utilities.CompanyCode, Utilities.Curr_Year, noteNo, noteType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines' table (AP_DRCRNOTE_DTL with the titles of the codes) without lines, for a
        /// new note.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetLines(Utilities.CompanyCode, Utilities.Curr_Year, null, ""));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The note (AP_DRCRNOTE_MST row in the envelope) as stored.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            AP_DRCRNOTE_MST note = (AP_DRCRNOTE_MST)envelope.GetMaster();
            return GET_DOC_MST(note.DNM_DOCTYPE, note.DNM_NO, note.DNM_TYPE);
        }

        /// <summary>
        /// The debit vouchers of the current year of the document type.
        /// </summary>
        public IEnvelope SelectAll_Listing(string docType)
        {
            return Listing(docType, "1");
        }

        /// <summary>
        /// The credit vouchers of the current year of the document type.
        /// </summary>
        public IEnvelope SelectAll_Listing_CR(string docType)
        {
            return Listing(docType, "2");
        }

        /// <summary>
        /// One page of the notes of the type, filtered on number and supplier title; the detail
        /// holds the total count.
        /// </summary>
        public IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string noFilter, string titleFilter, string docType, string noteType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new SupplierNoteDL().GetPage(Utilities.CompanyCode, Utilities.Curr_Year, docType, noteType, noFilter, titleFilter, pageIndex, pageSize, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the note (AP_DRCRNOTE_MST row in the envelope).
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            return Write(() => new SupplierNoteDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes the note (AP_DRCRNOTE_MST row in the envelope) over the stored one.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            return Write(() => new SupplierNoteDL().Update(envelope.GetMaster(), "DNM_CO_CODE", "DNM_YEAR", "DNM_NO", "DNM_TYPE"));
        }

        /// <summary>
        /// Inserts a line of the note (AP_DRCRNOTE_DTL row in the envelope).
        /// </summary>
        public int Create_details(IEnvelope envelope)
        {
            return Write(() => new SupplierNoteDL().Insert(envelope.GetMaster()));
        }

        /// <summary>
        /// Writes a line of the note (AP_DRCRNOTE_DTL row in the envelope) over the stored one.
        /// </summary>
        public int UpdateVchrDetail(IEnvelope envelope)
        {
            return Write(() => new SupplierNoteDL().Update(envelope.GetMaster(), "DND_CO_CODE", "DND_YEAR", "DND_NO", "DND_TYPE", "DND_TRANSNO"));
        }

        /// <summary>
        /// Deletes the line of the note (AP_DRCRNOTE_DTL row in the envelope, found by its
        /// number and line number).
        /// </summary>
        public int Remove(IEnvelope envelope)
        {
            AP_DRCRNOTE_DTL line = (AP_DRCRNOTE_DTL)envelope.GetMaster();
            return Write(() => new SupplierNoteDL().DeleteLines(line.DND_CO_CODE ?? Utilities.CompanyCode, line.DND_YEAR ?? Utilities.Curr_Year, line.DND_NO, line.DND_TYPE, line.DND_TRANSNO));
        }

        /// <summary>
        /// Deletes the note (AP_DRCRNOTE_MST row in the envelope) and its lines.
        /// </summary>
        public int Delete_MST(IEnvelope envelope)
        {
            AP_DRCRNOTE_MST note = (AP_DRCRNOTE_MST)envelope.GetMaster();
            return Write(() =>
            {
                new SupplierNoteDL().DeleteLines(note.DNM_CO_CODE, note.DNM_YEAR, note.DNM_NO, note.DNM_TYPE, null);
                return new SupplierNoteDL().DeleteNote(note.DNM_CO_CODE, note.DNM_YEAR, note.DNM_NO, note.DNM_TYPE);
            });
        }

        #endregion

        #region Helpers

        private IEnvelope Listing(string docType, string noteType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SupplierNoteDL().GetList(Utilities.CompanyCode, Utilities.Curr_Year, docType, noteType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private string NextNumber(string prefix, string initAtPeriod, int maskLength)
        {
            string result = "";
            try
            {
                string max = new BillsDL().GetMaximumNo(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, initAtPeriod == "1" ? (int?)Utilities.Curr_Per : null, prefix);
                long next = (string.IsNullOrEmpty(max) ? 0 : Convert.ToInt64(max)) + 1;
                result = prefix + next.ToString().PadLeft(maskLength, '0');
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private string NumberUsed(string initAtPeriod, string noteNo)
        {
            string result = "";
            try
            {
                if (new SupplierNoteDL().CountNotes(Utilities.CompanyCode, Utilities.Curr_Year, initAtPeriod == "1" ? (int?)Utilities.Curr_Per : null, noteNo) > 0)
                    result = "Voucher number " + noteNo + " already exists";
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Write(Func<int> write)
        {
            int result = 0;
            try
            {
                result = write();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
