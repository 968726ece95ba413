/*
 * Checks a Melvitia database on SQL Server in stages: whether the server is reachable and new
 * enough, whether the named database opens with enough rights, and whether it holds
 * MelvitiaDbVersion with the version this code expects. Each check opens its own connection
 * through Open, built from the shared ConnPars, and disposes it before returning. Most failures
 * become result enum values; GetVersion throws instead.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace Melvitia.MelvitiaDatabase
{
    /// <summary>
    /// Checks of a Melvitia database on MS SQL Server (the table it reads: MelvitiaDbVersion.sql).
    /// </summary>
    public class Cdb
    {
        /// <summary>
        /// The schema version this code expects; CheckMelvitiaDatabase compares the stored version
        /// against it.
        /// </summary>
        public const int DB_VER_MAJOR = 22;
        public const int DB_VER_MINOR = 0;

        private const int LOGIN_FAILED = 18456;
        private static readonly string[] SYSTEM_DBS = { "master", "model", "msdb", "tempdb" };

        private readonly ConnPars connPars;

        public Cdb(ConnPars connPars)
        {
            this.connPars = connPars;
        }

        public CheckConnectionToSqlServerResultEnum CheckConnectionToSqlServer()
        {
            try
            {
                using (SqlConnection conn = Open(false))
                {
                    // ServerVersion is dotted with the major number first; only that number is
                    // compared, and below 9 counts as too old.
                    int major = int.Parse(conn.ServerVersion.Split('.')[0]);
                    return major < 9 ? CheckConnectionToSqlServerResultEnum.OLD_MSSQL : CheckConnectionToSqlServerResultEnum.OK;
                }
            }
            catch (SqlException ex) when (ex.Number == LOGIN_FAILED)
            {
                // Only a failed login maps here; any other exception, such as a timeout or unknown
                // server, falls to UNREACHABLE.
                return CheckConnectionToSqlServerResultEnum.BAD_CREDENTIALS;
            }
            catch (Exception)
            {
                return CheckConnectionToSqlServerResultEnum.UNREACHABLE;
            }
        }

        public CheckConnectionToDatabaseResultEnum CheckConnectionToDatabase()
        {
            SqlConnection conn;
            try
            {
                // Any failure to open, whether the database is missing or access is denied, is
                // reported the same way.
                conn = Open(true);
            }
            catch (Exception)
            {
                return CheckConnectionToDatabaseResultEnum.NOT_EXISTS_OR_NO_RIGHTS;
            }

            using (conn)
            {
                // Compared after trimming and lower-casing, so " Master " also counts as a system
                // database.
                if (SYSTEM_DBS.Contains(connPars.Database.Trim().ToLowerInvariant()))
                    return CheckConnectionToDatabaseResultEnum.SYSTEM_DB;

                // HAS_PERMS_BY_NAME yields 1 or 0, and the bitwise ANDs make each column 1 only
                // when every listed permission is held.
                var cmd = new SqlCommand(
                    "SELECT HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'INSERT') & HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'UPDATE') " +
                    "& HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'DELETE'), " +
                    "HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'CREATE TABLE') & HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'EXECUTE')", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    // Missing write rights are reported before missing create or execute rights;
                    // exceptions from the query itself are not caught here.
                    if (reader.GetInt32(0) != 1)
                        return CheckConnectionToDatabaseResultEnum.NO_WRITE_ACCESS;
                    if (reader.GetInt32(1) != 1)
                        return CheckConnectionToDatabaseResultEnum.INSUFF_ACCESS;
                }
            }
            return CheckConnectionToDatabaseResultEnum.OK;
        }

        /// <summary>
        /// The version stored in the database; throws when it can not be read.
        /// </summary>
        public void GetVersion(out int major, out int minor)
        {
            using (SqlConnection conn = Open(true))
            using (SqlDataReader reader = new SqlCommand("SELECT TOP 1 VerMajor, VerMinor FROM MelvitiaDbVersion", conn).ExecuteReader())
            {
                if (!reader.Read())
                    throw new InvalidOperationException("The database holds no version.");
                major = reader.GetInt32(0);
                minor = reader.GetInt32(1);
            }
        }

        public CheckMelvitiaDatabaseResultEnum CheckMelvitiaDatabase()
        {
            using (SqlConnection conn = Open(true))
            {
                // OBJECT_ID returns NULL for an unknown table, which arrives as DBNull; this
                // connection is disposed before GetVersion opens its own.
                if (new SqlCommand("SELECT OBJECT_ID('MelvitiaDbVersion')", conn).ExecuteScalar() is DBNull)
                    return CheckMelvitiaDatabaseResultEnum.DIFFERENT_PROJECT;
            }

            int major, minor;
            try
            {
                // Any failure reading the version, including an empty table, counts as a corrupted
                // database.
                GetVersion(out major, out minor);
            }
            catch (Exception)
            {
                return CheckMelvitiaDatabaseResultEnum.CORRUPTED_DB;
            }

            // The minor number counts only when the majors match: stored 21.5 against 22.0 gives
            // OLD_DB_VERSION, while 22.3 gives NEW_DB_VERSION.
            int cmp = major != DB_VER_MAJOR ? major.CompareTo(DB_VER_MAJOR) : minor.CompareTo(DB_VER_MINOR);
            if (cmp < 0)
                return CheckMelvitiaDatabaseResultEnum.OLD_DB_VERSION;
            if (cmp > 0)
                return CheckMelvitiaDatabaseResultEnum.NEW_DB_VERSION;
            return CheckMelvitiaDatabaseResultEnum.OK;
        }

        private SqlConnection Open(bool withDatabase)
        {
            // Timeout in seconds, so an unreachable server fails after about five seconds.
            var builder = new SqlConnectionStringBuilder { DataSource = connPars.Server, ConnectTimeout = 5 };
            if (withDatabase)
                builder.InitialCatalog = connPars.Database;
            if (connPars.OSAuth)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = connPars.User;
                builder.Password = connPars.Password;
            }

            var conn = new SqlConnection(builder.ConnectionString);
            try
            {
                conn.Open();
            }
            catch
            {
                // Disposes the connection when opening fails and rethrows, so callers only ever
                // receive open connections.
                conn.Dispose();
                throw;
            }
            return conn;
        }
    }
}
