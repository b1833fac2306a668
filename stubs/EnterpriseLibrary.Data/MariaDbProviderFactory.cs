// Stands in for the ADO.NET provider factories behind Enterprise Library's databases: makes MySqlConnector objects.
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Makes MariaDB connections, commands, parameters and adapters. The subclasses carry the
    /// client name the code looks for in the factory's name (SqlClient, OracleClient).
    /// </summary>
    public abstract class MariaDbProviderFactory : DbProviderFactory
    {
        public override DbConnection CreateConnection()
        {
            return new MySqlConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new MySqlCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new MySqlDataAdapter();
        }
    }
}
