/*
 * Removes seven named database views by sending one DROP VIEW statement per view, in a fixed
 * order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Web;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace alroRex
{
  public static partial class DBConfig
    {
        /// <summary>
        /// Each statement is a plain DROP VIEW with no IF EXISTS guard, so each view must already
        /// exist for its statement to succeed.
        /// </summary>
        public static void DropViews()
        {
            string q = "";
            q = "DROP VIEW [VIEW_COSTCENTER_HEIRARCHY]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [VIEW_SEC_VOUCHERS_HEIRARCHY]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [VIEW_TRY_TEST]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [VIEW_VOUCHERS_HEIRARCHY]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [View_CustomerLedger]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [GETCUSTOMERSUPPLIER]";
            _db.ExecuteNonQuery(CommandType.Text, q);

            q = "DROP VIEW [CUSTOMERSUPPLIER]";
            // Nothing in this method wraps the seven statements in a transaction; each one is sent
            // on its own.
            _db.ExecuteNonQuery(CommandType.Text, q);
        }
    }
}
