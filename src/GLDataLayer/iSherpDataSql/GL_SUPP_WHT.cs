using System;

namespace GLDataLayer.iSherpDataSql
{
    /// <summary>
    /// The GL_SUPP_WHT entity of the ISHERPEntities context: a party's withholding tax of a year.
    /// </summary>
    [Serializable]
    public class GL_SUPP_WHT : iSherp_Core.Schema_Classes.GL_SUPP_WHT
    {
    }
}
