using System;
using System.Diagnostics;
using System.IO;
using System.Web;

namespace iSherp_Core
{
    /// <summary>
    /// Writes the errors the application catches into a dated log file under App_Data\Logs of
    /// the web root (the temp folder outside a web request).
    /// </summary>
    public static class ErrorLogger
    {
        private static readonly object _lock = new object();

        public static void AddError(Exception ex)
        {
            if (ex == null || ex is System.Threading.ThreadAbortException) return;
            try
            {
                string folder = HttpContext.Current != null ? HttpContext.Current.Server.MapPath("~/App_Data/Logs") : Path.GetTempPath();
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
                string page = HttpContext.Current != null ? HttpContext.Current.Request.RawUrl : string.Empty;
                lock (_lock)
                {
                    File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + page + Environment.NewLine + ex + Environment.NewLine + Environment.NewLine);
                }
            }
            catch (Exception logEx)
            {
                Trace.WriteLine(logEx.Message);
            }
        }
    }
}
