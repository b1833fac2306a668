// Stands in for Enterprise Library Data's OracleDatabase: the Oracle database, here run on MariaDB.
namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    /// <summary>
    /// The database the code treats as Oracle: its factory's name contains "OracleClient".
    /// </summary>
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString)
            : base(connectionString, new OracleClientFactory())
        {
        }
    }

    /// <summary>
    /// The provider factory of OracleDatabase.
    /// </summary>
    public sealed class OracleClientFactory : MariaDbProviderFactory
    {
    }
}
