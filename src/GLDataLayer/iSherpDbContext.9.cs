using System;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    public static partial class iSherpDbContext
    {
        private static GL_VCHRMASTER _voucherMaster;
        private static GL_VCHRDETAIL _voucherDetail;
        private static GL_DFLTACCVCHR _defaultVoucher;
        private static GL_VCHRREFDOC _voucherDocument;

        /// <summary>
        /// The voucher header the voucher screens fill in before saving it.
        /// </summary>
        public static GL_VCHRMASTER GL_VCHRMASTER
        {
            get { return _voucherMaster ?? (_voucherMaster = new GL_VCHRMASTER()); }
            set { _voucherMaster = value; }
        }

        /// <summary>
        /// The voucher line the voucher screens fill in before saving it.
        /// </summary>
        public static GL_VCHRDETAIL GL_VCHRDETAIL
        {
            get { return _voucherDetail ?? (_voucherDetail = new GL_VCHRDETAIL()); }
            set { _voucherDetail = value; }
        }

        /// <summary>
        /// The default voucher line the voucher entry screen keeps for a voucher type.
        /// </summary>
        public static GL_DFLTACCVCHR GL_DFLTACCVCHR
        {
            get { return _defaultVoucher ?? (_defaultVoucher = new GL_DFLTACCVCHR()); }
            set { _defaultVoucher = value; }
        }

        /// <summary>
        /// The document attached to a voucher.
        /// </summary>
        public static GL_VCHRREFDOC GL_VCHRREFDOC
        {
            get { return _voucherDocument ?? (_voucherDocument = new GL_VCHRREFDOC()); }
            set { _voucherDocument = value; }
        }
    }
}
