/*
 * Gives each test its own database named facti_test_ plus ten hex characters, loaded from
 * facti.sql on the local server, with helpers to run SQL and count rows and keys; Dispose drops
 * it.
 */
using System;
using System.IO;
using DUtils.Models;
using MySql.Data.MySqlClient;

namespace BackEnd.Tests
{
    /// <summary>
    /// A database of the test's own, loaded from stubs/facti.sql, on the server that
    /// stubs/mariadb-server.sh starts; dropped again on Dispose.
    /// </summary>
    public sealed class FactiDatabase : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly, where facti.sql and the BD scripts folder are expected.
        /// </summary>
        private static readonly string Bin = Path.GetDirectoryName(typeof(FactiDatabase).Assembly.Location);
        public static readonly string BdDir = Path.Combine(Bin, "BD");

        public readonly string Name = "facti_test_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public readonly Configuracion Config = Server();

        public static Configuracion Server()
        {
            // A new object on every call, so a caller can change a field, such as Password,
            // without touching anyone else's copy.
            return new Configuracion { Servidor = "localhost", Usuario = "root", Password = "PASSWORD_PLACEHOLDER", Puerto = "3306" };
        }

        public FactiDatabase()
        {
            Execute("CREATE DATABASE `" + Name + "`");
            // DatabaseName is set only after CREATE DATABASE, so the first statement runs with no
            // database selected and facti.sql then runs inside the new one.
            Config.DatabaseName = Name;
            Execute(File.ReadAllText(Path.Combine(Bin, "facti.sql")));
        }

        public void Execute(string sql)
        {
            using (var conn = new MySqlConnection(Config.ToString(true)))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>The values are bound to @p0, @p1, ... in order.</summary>
        public long Scalar(string sql, params object[] values)
        {
            using (var conn = new MySqlConnection(Config.ToString(true)))
            {
                conn.Open();
                var cmd = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                // Convert.ToInt64 takes whatever numeric type the server returns for COUNT or @@
                // variables.
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        public long Rows(string table)
        {
            // The name is quoted, not bound, because a table name cannot be a parameter.
            return Scalar("SELECT COUNT(*) FROM `" + table + "`");
        }

        /// <summary>The number of distinct keys the table has.</summary>
        public long Keys(string table)
        {
            // STATISTICS has one row per column of a key, so a two-column key counts once; PRIMARY
            // counts as one key.
            return Scalar("SELECT COUNT(DISTINCT INDEX_NAME) FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = @p0 AND TABLE_NAME = @p1", Name, table);
        }

        public void Dispose()
        {
            Execute("DROP DATABASE `" + Name + "`");
        }
    }
}
