using System;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// The rows the receivables screens fill in before saving them: the voucher track row and
    /// the customer debit or credit voucher with its line.
    /// </summary>
    public static partial class iSherpDbContext
    {
        private static GL_VCHRTRACK _voucherTrack;

        /// <summary>
        /// The voucher track row linking a document to its voucher.
        /// </summary>
        public static GL_VCHRTRACK GL_VCHRTRACK
        {
            get { return _voucherTrack ?? (_voucherTrack = new GL_VCHRTRACK()); }
            set { _voucherTrack = value; }
        }

        private static AR_DRCRNOTE_MST _customerNote;
        private static AR_DRCRNOTE_DTL _customerNoteLine;

        /// <summary>
        /// The customer debit or credit voucher header.
        /// </summary>
        public static AR_DRCRNOTE_MST AR_DRCRNOTE_MST
        {
            get { return _customerNote ?? (_customerNote = new AR_DRCRNOTE_MST()); }
            set { _customerNote = value; }
        }

        /// <summary>
        /// The customer debit or credit voucher line.
        /// </summary>
        public static AR_DRCRNOTE_DTL AR_DRCRNOTE_DTL
        {
            get { return _customerNoteLine ?? (_customerNoteLine = new AR_DRCRNOTE_DTL()); }
            set { _customerNoteLine = value; }
        }
    }
}
