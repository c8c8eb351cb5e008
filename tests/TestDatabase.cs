/*
 * Builds SQLite test databases from the db/ixlelin.sql script and gives tests direct SQL access
 * that bypasses the application code. Parallel test runs are disabled for the assembly because
 * tests rebuild and write the same database files.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    public static class TestDatabase
    {
        /// <summary>
        /// Walks up from the base directory to the first folder that holds db/ixlelin.sql; if none
        /// exists, the walk passes the file-system root and Path.Combine throws on the null folder.
        /// </summary>
        public static string Root
        {
            get
            {
                string _Folder = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(_Folder, "db", "ixlelin.sql"))) { _Folder = Path.GetDirectoryName(_Folder); }
                return _Folder;
            }
        }

        /// <summary>
        /// Deletes any existing file and runs the whole script as one command, so the database
        /// holds only the script's rows.
        /// </summary>
        public static void Create(string cFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(cFile));
            File.Delete(cFile);
            Execute(cFile, File.ReadAllText(Path.Combine(Root, "db", "ixlelin.sql")));
        }

        /// <summary>
        /// Always uses the same file in the temp folder, so every test that calls this shares one
        /// path.
        /// </summary>
        public static string Fresh()
        {
            string _Folder = Path.Combine(Path.GetTempPath(), "ixlelin-tests");
            Create(Path.Combine(_Folder, "ixlelin.db"));
            AppDomain.CurrentDomain.SetData("DataDirectory", _Folder);
            return Path.Combine(_Folder, "ixlelin.db");
        }

        public static void Execute(string cFile, string cSql)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + cFile))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cSql;
                    objCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Inserts a header with fixed codes: AIR, customer B003, USD and rate 1. Status defaults
        /// to Draft and the security code to empty.
        /// </summary>
        public static void Invoice(string cFile, string cIV_NO, string cODTP_STATUS = "Draft", string cZSECURITY_CODE1 = "")
        {
            Execute(cFile, "INSERT INTO IVRHDTM (IV_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, SVIA_CODE, BPN_CODE, CUS_TERM, PTERM_CODE, CCY_CODE, XCHG_RATE, ZSECURITY_CODE1)"
                + " VALUES ('" + cIV_NO + "', '" + cODTP_STATUS + "', 'IV', 'C01', 'AIR', 'B003', 'LC', 'CIF', 'USD', 1, '" + cZSECURITY_CODE1 + "')");
        }

        /// <summary>
        /// Returns the first column of the first row as SQLite hands it back; counts come back as
        /// long, which is why tests compare with 0L and 1L.
        /// </summary>
        public static object Scalar(string cFile, string cSql)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + cFile))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cSql;
                    return objCommand.ExecuteScalar();
                }
            }
        }
    }
}
