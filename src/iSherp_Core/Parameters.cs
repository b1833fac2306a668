/*
 * Holds the company's GL parameters as static properties: decimal places, analysis labels, masks,
 * account-level sizes and base currency. Static state is shared by every caller in the process, so
 * a value set once stays in force for all screens until it is set again.
 */
namespace iSherp_Core
{
    /// <summary>
    /// Installation parameters of the current company (GL_PARAMETERS), filled by
    /// UXUtilities.GLParameters() and read by the screens.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Decimal-place counts are typed decimal, not int, so a caller needing an int, as
        /// Math.Round(decimal, int) does, must convert.
        /// </summary>
        public static decimal PAR_NO_OF_DEC { get; set; }
        public static string PAR_ISANALYSIS1 { get; set; }
        public static string PAR_ISANALYSIS2 { get; set; }
        public static string PAR_ISANALYSIS3 { get; set; }
        public static string PAR_ISANALYSIS4 { get; set; }
        public static string PAR_ISANALYSIS5 { get; set; }
        public static string PAR_EXCH_RATE_BASE { get; set; }
        public static decimal PAR_NO_OF_DEC_FC { get; set; }
        public static string PAR_YEARFORMAT { get; set; }
        public static string PAR_ANALYSIS1 { get; set; }
        public static string PAR_ANALYSIS2 { get; set; }
        public static string PAR_ANALYSIS3 { get; set; }
        public static string PAR_ANALYSIS4 { get; set; }
        public static string PAR_ANALYSIS5 { get; set; }
        public static string PAR_COSTCNTNAME { get; set; }
        public static string PAR_PARTYNAME { get; set; }
        public static string PAR_COSTCNTR { get; set; }
        public static decimal PAR_NO_OF_DEC_QTY { get; set; }
        public static string PAR_PRD_EDT_MSK_ACP { get; set; }
        public static string PAR_CC_MASK { get; set; }
        /// <summary>
        /// PAR_CC_NOOFLVLS and PAR_NO_OF_LVL are decimal, while the twenty level sizes are int.
        /// </summary>
        public static decimal PAR_CC_NOOFLVLS { get; set; }
        public static string PAR_CUSTSUP_MSK_ACP { get; set; }
        public static string PAR_REF1 { get; set; }
        public static string PAR_REF2 { get; set; }
        public static string PAR_REF3 { get; set; }
        public static decimal PAR_NO_OF_DEC_RATE { get; set; }
        public static decimal PAR_NO_OF_DEC_RATE_FA { get; set; }
        public static string PAR_QUANTITY { get; set; }
        public static string PAR_BASE_CURR_CODE { get; set; }
        public static string PAR_CCW_FC { get; set; }
        public static string PAR_BANK_INFO { get; set; }
        public static decimal PAR_NO_OF_LVL { get; set; }
        /// <summary>
        /// Twenty level sizes run from PAR_LVL1_SIZE to PAR_LVL20_SIZE. Any not assigned stay at
        /// the int default of 0, just as unassigned string properties stay null.
        /// </summary>
        public static int PAR_LVL1_SIZE { get; set; }
        public static int PAR_LVL2_SIZE { get; set; }
        public static int PAR_LVL3_SIZE { get; set; }
        public static int PAR_LVL4_SIZE { get; set; }
        public static int PAR_LVL5_SIZE { get; set; }
        public static int PAR_LVL6_SIZE { get; set; }
        public static int PAR_LVL7_SIZE { get; set; }
        public static int PAR_LVL8_SIZE { get; set; }
        public static int PAR_LVL9_SIZE { get; set; }
        public static int PAR_LVL10_SIZE { get; set; }
        public static int PAR_LVL11_SIZE { get; set; }
        public static int PAR_LVL12_SIZE { get; set; }
        public static int PAR_LVL13_SIZE { get; set; }
        public static int PAR_LVL14_SIZE { get; set; }
        public static int PAR_LVL15_SIZE { get; set; }
        public static int PAR_LVL16_SIZE { get; set; }
        public static int PAR_LVL17_SIZE { get; set; }
        public static int PAR_LVL18_SIZE { get; set; }
        public static int PAR_LVL19_SIZE { get; set; }
        public static int PAR_LVL20_SIZE { get; set; }
        public static string PAR_LEVELSEPARATOR { get; set; }
        public static string PAR_ACC_EDIT_MASK { get; set; }
        public static string PAR_LINKWITH_ACP { get; set; }
        /// <summary>
        /// The only int property outside the level sizes.
        /// </summary>
        public static int PAR_KNOCKOFF_VOUCHER { get; set; }
        public static string PAR_CC_LVLSEPAR { get; set; }
    }
}
