/*
 * Tests MariaDbUtils against the local server: creating users and checking their grants, opening
 * root to remote hosts, raising max_allowed_packet and finding databases. Grants reads an
 * account's grants as one string, or null when it does not exist; DropUser cleans up. Every
 * account a test creates is dropped in finally, so later tests start from the same users.
 */
using System;
using System.Collections.Generic;
using DUtils.MariaDB;
using DUtils.Models;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests
{
    public class MariaDbUtilsTests
    {
        private static string Grants(string user, string host)
        {
            var lineas = new List<string>();
            using (var conn = new MySqlConnection(FactiDatabase.Server().ToString(false)))
            {
                conn.Open();
                var cmd = new MySqlCommand("SELECT COUNT(*) FROM mysql.user WHERE User = @u AND Host = @h", conn);
                cmd.Parameters.AddWithValue("@u", user);
                cmd.Parameters.AddWithValue("@h", host);
                // SHOW GRANTS raises an error for an account that does not exist, so the count is
                // checked first and null is returned instead.
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) return null;
                using (var reader = new MySqlCommand("SHOW GRANTS FOR '" + user + "'@'" + host + "'", conn).ExecuteReader())
                {
                    while (reader.Read()) lineas.Add(reader.GetString(0));
                }
            }
            return string.Join("\n", lineas);
        }

        private static void DropUser(string user, string host)
        {
            using (var conn = new MySqlConnection(FactiDatabase.Server().ToString(false)))
            {
                conn.Open();
                // IF EXISTS lets cleanup run even when the user was never created.
                new MySqlCommand("DROP USER IF EXISTS '" + user + "'@'" + host + "'", conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Server thread id of a connection; two opens on the same pooled connection give the same
        /// id.
        /// </summary>
        private static int Hilo(string conexion)
        {
            using (var conn = new MySqlConnection(conexion))
            {
                conn.Open();
                return conn.ServerThread;
            }
        }

        [Fact]
        public void CreateUsersGrantOnlyOnDatabasesThatExist()
        {
            var utils = new MariaDbUtils();
            Configuracion c = FactiDatabase.Server();
            try
            {
                // -1 is the failure value these methods return.
                Assert.NotEqual(-1, utils.CreateUserEstacionPlus(c));
                Assert.NotEqual(-1, utils.CreateUserEstacionPremium(c));
                Assert.NotEqual(-1, utils.CreateUserLecturaPlus(c));
                Assert.NotEqual(-1, utils.CreateUserLecturaPremium(c));

                Assert.Contains("GRANT SELECT, INSERT, UPDATE, DELETE ON `facti`.* TO `clPlus`@`%`", Grants("clPlus", "%"));
                Assert.DoesNotContain("catalogossat", Grants("clPlus", "%"));
                // The Premium users get no grant on any database, only their login.
                Assert.DoesNotContain(" ON `", Grants("clPremium", "%"));
                Assert.Contains("GRANT SELECT ON `facti`.* TO `lecturaPlus`@`localhost`", Grants("lecturaPlus", "localhost"));
                Assert.Contains("GRANT SELECT ON `facti`.* TO `lecturaPlus`@`%`", Grants("lecturaPlus", "%"));
                Assert.DoesNotContain(" ON `", Grants("lecturaPremium", "%"));
            }
            finally
            {
                DropUser("clPlus", "%");
                DropUser("clPremium", "%");
                DropUser("lecturaPlus", "localhost");
                DropUser("lecturaPlus", "%");
                DropUser("lecturaPremium", "%");
            }
        }

        [Fact]
        public void AllowRemoteAccesGrantsTheUserFromAnyHost()
        {
            Configuracion c = FactiDatabase.Server();
            Configuracion mal = FactiDatabase.Server();
            mal.Password = "no-es";
            try
            {
                Assert.True(MariaDbUtils.AllowRemoteAcces(c));
                Assert.Contains("GRANT ALL PRIVILEGES ON *.* TO `root`@`%`", Grants("root", "%"));
                DropUser("root", "%");

                Assert.True(MariaDbUtils.AllowRemoteAcces2(c));
                Assert.Contains("GRANT ALL PRIVILEGES ON *.* TO `root`@`%`", Grants("root", "%"));
                DropUser("root", "%");

                // A wrong password makes both calls return false and leaves no root@% account
                // behind.
                Assert.False(MariaDbUtils.AllowRemoteAcces(mal));
                Assert.False(MariaDbUtils.AllowRemoteAcces2(mal));
                Assert.Null(Grants("root", "%"));
            }
            finally
            {
                DropUser("root", "%");
            }
        }

        [Fact]
        public void SetMaxAllowedPacketSetsThirtyTwoMegabytes()
        {
            using (var db = new FactiDatabase())
            {
                // Lowered to 16 MiB first so the raise to 33554432 (32 MiB) can be seen.
                db.Execute("SET GLOBAL max_allowed_packet = 16777216");
                Assert.True(MariaDbUtils.SetMaxAllowedPacket(db.Config));
                Assert.Equal(33554432, db.Scalar("SELECT @@GLOBAL.max_allowed_packet"));

                db.Execute("SET GLOBAL max_allowed_packet = 16777216");
                var sinBase = FactiDatabase.Server();
                sinBase.DatabaseName = db.Name + "_no_existe";
                // With a database that does not exist, SetMaxAllowedPacket fails while
                // SetMaxAllowedPacket2 still sets the value.
                Assert.False(MariaDbUtils.SetMaxAllowedPacket(sinBase));
                Assert.True(MariaDbUtils.SetMaxAllowedPacket2(sinBase));
                Assert.Equal(33554432, db.Scalar("SELECT @@GLOBAL.max_allowed_packet"));
            }
        }

        [Fact]
        public void ExistDatabaseFindsOnlyExistingDatabases()
        {
            using (var db = new FactiDatabase())
            {
                var utils = new MariaDbUtils { StrinConnection = FactiDatabase.Server().ToString(false) };
                Assert.True(utils.ExistDatabase(db.Name));
                Assert.False(utils.ExistDatabase(db.Name + "_no_existe"));
                // A new MariaDbUtils has no StrinConnection, which gives ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => new MariaDbUtils().ExistDatabase(db.Name));

                // The call gives its connection back to the pool, where the next one takes it up.
                utils.StrinConnection = db.Config.ToString(true);
                int hilo = Hilo(utils.StrinConnection);
                Assert.True(utils.ExistDatabase(db.Name));
                // The same thread id before and after shows ExistDatabase gave its connection back
                // to the pool.
                Assert.Equal(hilo, Hilo(utils.StrinConnection));
            }
        }
    }
}
