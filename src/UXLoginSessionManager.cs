using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Web;

namespace alroRex
{
    public static class UXLoginSessionManager
    {
        public static string User_Name { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_CO_CODE { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_SITE_CODE { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_Current_Year { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_CompanyTitle { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_CurrMonthTitle { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static string User_CurrPer { get { return UserValue<string>(); } set { SetUserValue(value); } }
        public static DateTime StartDateActiveMonth { get { return UserValue<DateTime>(); } set { SetUserValue(value); } }
        public static DateTime EndDateActiveMonth { get { return UserValue<DateTime>(); } set { SetUserValue(value); } }
        
        public static string PeriodStatusTag { get { return UserValue<string>(); } set { SetUserValue(value); } }

        // Each sign-in's values are kept in its own session, so two users signing in at once do
        // not take each other's company, year or period. Without a session the last value set
        // is used, as when these were shared.
        private static readonly ConcurrentDictionary<string, object> lastUserValues = new ConcurrentDictionary<string, object>();

        private static T UserValue<T>([CallerMemberName] string name = null)
        {
            object value = null;
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
                value = HttpContext.Current.Session["UXLoginSessionManager." + name];
            else
                lastUserValues.TryGetValue(name, out value);
            return value == null ? default(T) : (T)value;
        }

        private static void SetUserValue(object value, [CallerMemberName] string name = null)
        {
            lastUserValues[name] = value;
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
                HttpContext.Current.Session["UXLoginSessionManager." + name] = value;
        }
    }
}
