using System;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    public static partial class iSherpDbContext
    {
        private static GL_COSTCNTR _costCenter;

        /// <summary>
        /// The cost-centre row the cost-centre detail screen fills in before saving it.
        /// </summary>
        public static GL_COSTCNTR GL_COSTCNTR
        {
            get { return _costCenter ?? (_costCenter = new GL_COSTCNTR()); }
            set { _costCenter = value; }
        }
    }
}
