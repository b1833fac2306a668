// Stands in for Enterprise Library Data's SqlDatabase: the SQL Server database, here run on MariaDB.
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>
    /// The database the code treats as SQL Server: its factory's name contains "SqlClient".
    /// </summary>
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, new SqlClientFactory())
        {
        }
    }

    /// <summary>
    /// The provider factory of SqlDatabase.
    /// </summary>
    public sealed class SqlClientFactory : MariaDbProviderFactory
    {
    }
}
