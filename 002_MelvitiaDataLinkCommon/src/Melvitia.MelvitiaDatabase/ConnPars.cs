/*
 * Connection settings that Cdb reads to build its connection string, and the result enums its
 * checks return; MSSQL is the only server type.
 */
namespace Melvitia.MelvitiaDatabase
{
    public enum ServerTypeEnum
    {
        MSSQL
    }

    /// <summary>
    /// Connection parameters of a Melvitia database.
    /// </summary>
    public class ConnPars
    {
        public ServerTypeEnum ServerType { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        /// <summary>
        /// When true, Cdb uses integrated security and ignores User and Password.
        /// </summary>
        public bool OSAuth { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    public enum CheckConnectionToSqlServerResultEnum
    {
        OK,
        OLD_MSSQL,
        BAD_CREDENTIALS,
        UNREACHABLE
    }

    /// <summary>
    /// Cdb reports SYSTEM_DB before checking rights, and NO_WRITE_ACCESS before INSUFF_ACCESS.
    /// </summary>
    public enum CheckConnectionToDatabaseResultEnum
    {
        OK,
        NO_WRITE_ACCESS,
        INSUFF_ACCESS,
        SYSTEM_DB,
        NOT_EXISTS_OR_NO_RIGHTS
    }

    public enum CheckMelvitiaDatabaseResultEnum
    {
        OK,
        OLD_DB_VERSION,
        NEW_DB_VERSION,
        CORRUPTED_DB,
        DIFFERENT_PROJECT
    }
}
