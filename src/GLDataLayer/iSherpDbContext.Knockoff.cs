using System;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// The knock-off the payables knock-off screen fills in before saving it.
    /// </summary>
    public static partial class iSherpDbContext
    {
        private static PKG_DOC_KNOCKOFF _docKnockOff;

        /// <summary>
        /// The knock-off of a document against another (PKG_DOC_KNOCKOFF) being filled in.
        /// </summary>
        public static PKG_DOC_KNOCKOFF PKG_DOC_KNOCKOFF
        {
            get { return _docKnockOff ?? (_docKnockOff = new PKG_DOC_KNOCKOFF()); }
            set { _docKnockOff = value; }
        }
    }
}
