using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.AP;

namespace GLSetup
{
    public partial class ChartOfAccount
    {
        #region Methods

        /// <summary>
        /// The widths of the levels of the supplier and customer codes, read from the code mask of
        /// the parameters (PAR_CUSTSUP_MSK_ACP): one level per run of mask characters between the
        /// separators, widths indexed by level (index 0 unused).
        /// </summary>
        public int[] GetSUPLevelsWidth()
        {
            int[] levelWidth = new int[31];
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PAR_CUSTSUP_MSK_ACP FROM GL_PARAMETERS LIMIT 1");
                string mask = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : "";
                string[] levels = mask.Split(new[] { Utilities.LevelSeparator }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < levels.Length && i < 30; i++)
                {
                    levelWidth[i + 1] = levels[i].Length;
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return levelWidth;
        }

        #endregion
    }
}
