/*
 * Declares Clients and DatabaseType enumerations, each numbered explicitly from zero upward.
 */
namespace alroRex
{
    public enum Clients
    {
        /// <summary>
        /// An unassigned Clients value equals DEFAULT, being zero.
        /// </summary>
        DEFAULT = 0,
        TELTALOR = 1,
        SELNEREL = 2,
        DALMETEC = 3,
        ABL = 4,
        MILAFEN = 5,
    }

    public enum DatabaseType
    {
        Oracle = 0,
        SqlServer = 1,
        MySql = 2,
        Sybase = 3,
        DB2 = 4,
    }
}
