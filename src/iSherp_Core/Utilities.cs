using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace iSherp_Core
{
    /// <summary>
    /// Helpers shared by every screen: messages, account-code masks and the values of the
    /// signed-in user.
    /// </summary>
    public static class Utilities
    {
        #region Properties
        public static string User { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static string CompanyCode { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static string SiteCode { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static string Curr_Year { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static int Curr_Per { get { return UserValue<int>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static string CalCurrYear { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static string CalCurrPeriod { get { return UserValue<string>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static int ReportTypeAnalysisWise { get { return UserValue<int>("Utilities"); } set { SetUserValue("Utilities", value); } }
        public static int LedgerTypeAnalysisWise { get { return UserValue<int>("Utilities"); } set { SetUserValue("Utilities", value); } }

        // Each signed-in user's values are kept in their session, so one user's sign-in leaves
        // another's company, period and name as they are. Without a session (no request, or a
        // program using the library) the last value set is used, as when these were shared.
        private static readonly ConcurrentDictionary<string, object> lastUserValues = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Reads the signed-in user's value kept under the owner's name and the calling property's
        /// name (also for UXUtilities and UXLoginSessionManager).
        /// </summary>
        internal static T UserValue<T>(string owner, T initial = default(T), [CallerMemberName] string name = null)
        {
            object value = null;
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
                value = HttpContext.Current.Session[owner + "." + name];
            else
                lastUserValues.TryGetValue(owner + "." + name, out value);
            return value == null ? initial : (T)value;
        }

        internal static void SetUserValue(string owner, object value, [CallerMemberName] string name = null)
        {
            lastUserValues[owner + "." + name] = value;
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
                HttpContext.Current.Session[owner + "." + name] = value;
        }
        #endregion

        #region Messages
        /// <summary>
        /// Shows the message on the label, styled by its kind (css class msg-success, msg-error,
        /// msg-warning or msg-info).
        /// </summary>
        public static void SetMessage(Label lbl, string message, MessageType type)
        {
            if (lbl == null) return;
            lbl.Text = message;
            lbl.Visible = true;
            switch (type)
            {
                case MessageType.Success:
                case MessageType.success:
                    lbl.CssClass = "msg-success";
                    break;
                case MessageType.Error:
                case MessageType.error:
                case MessageType.ERR:
                case MessageType.DBError:
                case MessageType.Failure:
                case MessageType.failure:
                case MessageType.Failed:
                case MessageType.Fail:
                case MessageType.Critical:
                case MessageType.danger:
                case MessageType.Danger:
                case MessageType.NGN:
                    lbl.CssClass = "msg-error";
                    break;
                case MessageType.Warning:
                case MessageType.Attention:
                case MessageType.Question:
                case MessageType.Notify:
                    lbl.CssClass = "msg-warning";
                    break;
                default:
                    lbl.CssClass = "msg-info";
                    break;
            }
        }

        public static void SetMessage(Label lbl, string message)
        {
            SetMessage(lbl, message, MessageType.Info);
        }
        #endregion

        #region Account codes
        /// <summary>
        /// Separator between the levels of a masked code, e.g. "01-02-003".
        /// </summary>
        public const string LevelSeparator = "-";

        /// <summary>
        /// Formats a raw code by its level: the widths of levels 1..level (levelWidth is indexed by
        /// level, index 0 is not used) cut the code into parts joined by the separator. A code
        /// longer than its levels keeps the rest in the last part.
        /// </summary>
        public static string GenerateMask(string code, int level, int[] levelWidth)
        {
            if (string.IsNullOrEmpty(code) || levelWidth == null) return code;
            string raw = GetRawCode(code);
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            for (int i = 1; i <= level && i < levelWidth.Length && pos < raw.Length; i++)
            {
                int width = Math.Min(levelWidth[i], raw.Length - pos);
                if (width <= 0) break;
                if (sb.Length > 0) sb.Append(LevelSeparator);
                sb.Append(raw.Substring(pos, width));
                pos += width;
            }
            if (pos < raw.Length)
            {
                if (sb.Length > 0) sb.Append(LevelSeparator);
                sb.Append(raw.Substring(pos));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The stored form of a masked code: the separators and the mask's prompt characters
        /// removed, e.g. "01-02-003" becomes "0102003".
        /// </summary>
        public static string GetRawCode(string code)
        {
            if (code == null) return null;
            return code.Replace(LevelSeparator, string.Empty).Replace("_", string.Empty).Trim();
        }

        /// <summary>
        /// A decimal written as text ("3.00") as an int.
        /// </summary>
        public static int ConvertDecimalStrToInt(string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            return Convert.ToInt32(Convert.ToDecimal(value));
        }
        #endregion
    }
}
