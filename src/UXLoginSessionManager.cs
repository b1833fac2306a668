/*
 * Holds the signed-in user's name, company, site, year, period titles and active-month dates as
 * static properties backed by iSherp_Core.Utilities. Each getter calls UserValue<T> and each
 * setter calls SetUserValue, all with the key string "UXLoginSessionManager", so nothing is cached
 * in this class and every read goes back through that store.
 */
using System;
using System.Web;

namespace alroRex
{
    /// <summary>
    /// Static, so it has no instances; all state lives in the store behind iSherp_Core.Utilities.
    /// </summary>
    public static class UXLoginSessionManager
    {
        /// <summary>
        /// Getters return whatever UserValue&lt;string&gt; gives for the key, with no default or
        /// null check here, so callers must handle a value that was never set.
        /// </summary>
        public static string User_Name { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_CO_CODE { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_SITE_CODE { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_Current_Year { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_CompanyTitle { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_CurrMonthTitle { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static string User_CurrPer { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        /// <summary>
        /// The active-month bounds go through the same calls with DateTime; nothing here ties start
        /// to end, so callers set both.
        /// </summary>
        public static DateTime StartDateActiveMonth { get { return iSherp_Core.Utilities.UserValue<DateTime>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        public static DateTime EndDateActiveMonth { get { return iSherp_Core.Utilities.UserValue<DateTime>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }
        
        public static string PeriodStatusTag { get { return iSherp_Core.Utilities.UserValue<string>("UXLoginSessionManager"); } set { iSherp_Core.Utilities.SetUserValue("UXLoginSessionManager", value); } }

        // Each sign-in's values are kept in its own session (iSherp_Core.Utilities.UserValue), so
        // two users signing in at once do not take each other's company, year or period. Without a
        // session the last value set is used, as when these were shared.
    }
}
