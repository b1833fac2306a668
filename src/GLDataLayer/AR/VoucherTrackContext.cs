using System;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// The voucher track row the invoice screen fills in before saving it.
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
    }
}
