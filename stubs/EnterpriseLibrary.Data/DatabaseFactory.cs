// Stands in for Enterprise Library Data's DatabaseFactory: builds the default database from the configuration.
using System.Configuration;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Creates databases from the dataConfiguration section and the connection strings.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>
        /// Creates the database that the dataConfiguration section's defaultDatabase names. An
        /// entity connection string gives its provider and provider connection string; a provider
        /// containing "OracleClient" makes an OracleDatabase, any other a SqlDatabase.
        /// </summary>
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings[settings.DefaultDatabase];

            string provider = connection.ProviderName ?? "";
            string connectionString = connection.ConnectionString;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            if (builder.ContainsKey("provider connection string"))
            {
                provider = (string)builder["provider"];
                connectionString = (string)builder["provider connection string"];
            }

            if (provider.Contains("OracleClient"))
            {
                return new OracleDatabase(connectionString);
            }
            return new SqlDatabase(connectionString);
        }
    }
}
