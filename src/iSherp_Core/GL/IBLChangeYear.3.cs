using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLChangeYear
    {
        IEnvelope GetCalendarYear();
        IEnvelope GetCalPerByUsrID(string userId);
        IEnvelope GetUsers();
    }
}
