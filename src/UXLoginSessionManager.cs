using System;
using System.Web;

namespace alroRex
{
    /// <summary>
    /// All members are static, so every caller in the process shares one set of values; the last
    /// assignment wins.
    /// </summary>
    public static class UXLoginSessionManager
    {
        public static string User_Name { get; set; }
        public static string User_CO_CODE { get; set; }
        public static string User_SITE_CODE { get; set; }
        public static string User_Current_Year { get; set; }
        public static string User_CompanyTitle { get; set; }
        public static string User_CurrMonthTitle { get; set; }
        public static string User_CurrPer { get; set; }
        /// <summary>
        /// Until assigned, both dates hold DateTime.MinValue and the strings hold null.
        /// </summary>
        public static DateTime StartDateActiveMonth { get; set; }
        public static DateTime EndDateActiveMonth { get; set; }
        
        public static string PeriodStatusTag { get; set; }
    }
}
