/*
 * Administers a MariaDB/MySQL server through MySql.Data: it checks whether a schema exists, tests
 * a connection, grants remote access, creates application users and raises max_allowed_packet.
 * Connection strings come from Configuracion, either built here or through Configuracion.ToString,
 * with or without its database name. The user-creation methods first point StrinConnection at the
 * server so that ExistDatabase can check each candidate database. They then send one batched
 * statement string that grants rights only on the databases found. Most public methods log
 * failures and return false or -1, while CreateUserEstacion and CreateUserLectura log and rethrow
 * to their callers.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Text;
using DUtils.Models;
using MySql.Data.MySqlClient;
namespace DUtils.MariaDB
{
    public class MariaDbUtils
    {


        /// <summary>
        /// Holds the class name, "MariaDbUtils".
        /// </summary>
        public static string TAG = typeof(MariaDbUtils).Name;

        /// <summary>
        /// In the code shown, only ExistDatabase reads this connection string, and it must be set
        /// before that call, as the CreateUser methods do.
        /// </summary>
        public string StrinConnection { set; get; }

        /// <summary>
        /// Queries INFORMATION_SCHEMA.SCHEMATA with the name bound as a parameter, so the name text
        /// is sent as a value rather than as SQL. It returns true only if a returned row equals
        /// schemaName. It throws ArgumentNullException when StrinConnection is null or empty.
        /// </summary>
        public bool ExistDatabase(String schemaName)
        {
            bool existe = false;
            string sql = "SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @schemaName";
            if (string.IsNullOrEmpty(StrinConnection))
                throw new ArgumentNullException("Falta cadena de conexion");

            // Connection and query failures are logged and rethrown, so a database that could not
            // be checked is not taken for an absent one.
            using (MySqlConnection conn = new MySqlConnection(StrinConnection))
            try
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@schemaName", schemaName);
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    var result = reader.GetString("SCHEMA_NAME");
                    // This C# comparison is ordinal, so a row the server returns with a different
                    // letter case does not count.
                    if (schemaName == result)
                    {
                        existe = true;
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                LoggerD.SimpleLogger.Error("Exception" + ex.Message);
                throw;
            }
            return existe;
        }

        public static bool CanConnect(Configuracion Configuracion)
        {
            // Builds the same server, user, port and password string as GetStringConnection, with
            // no database, so only the server login is tested. Any exception, such as a bad host
            // or bad credentials, gives false.
            string connstring = "server=" + Configuracion.Servidor + ";user=" + Configuracion.Usuario + ";port=" + Configuracion.Puerto + ";password=" + Configuracion.Password + ";CharSet=utf8;";

            MySqlConnection conn = new MySqlConnection(connstring);
            try
            {
                conn.Open();
                conn.Close();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool AllowRemoteAcces(Configuracion Configuracion)
        {
            string connstring = GetStringConnection(Configuracion);
            // User and password pass through EscaparSql so that quotes inside them stay within the
            // string literals. The host '%' lets the account log in from any host.
            string script = @"GRANT ALL PRIVILEGES ON *.* TO '" + EscaparSql(Configuracion.Usuario) + "'@'%' IDENTIFIED BY '" + EscaparSql(Configuracion.Password) + "';";

            LoggerD.SimpleLogger.Info("String de connecion : server=" + Configuracion.Servidor + ";user=" + Configuracion.Usuario + ";port=" + Configuracion.Puerto);
            using (MySqlConnection conn = new MySqlConnection(connstring))
            try
            {

                conn.Open();
                MySqlScript scriptR = new MySqlScript(conn, script);
                // The handler only logs each statement error that MySqlScript raises. A failure
                // that reaches the catch below returns false.
                scriptR.Error += new MySqlScriptErrorEventHandler(Script_ErrorAllowRemoteAccess);
                scriptR.Execute();
                return true;
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error("Error en hablitacion de conexion remota: " + ex.Message);
                return false;
            }
        }

        public static bool AllowRemoteAcces2(Configuracion Configuracion)
        {
            // ToString(false) leaves out the database name even when one is set, so the GRANT runs
            // with no default schema.
            string connstring = Configuracion.ToString(false);
            string script = "GRANT ALL PRIVILEGES ON *.* TO '" + EscaparSql(Configuracion.Usuario) + "'@'%' IDENTIFIED BY '" + EscaparSql(Configuracion.Password) + "';";
            LoggerD.SimpleLogger.Info("String de connecion : server=" + Configuracion.Servidor + ";user=" + Configuracion.Usuario + ";port=" + Configuracion.Puerto);
            using (MySqlConnection conn = new MySqlConnection(connstring))
            try
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(script, conn);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error("MariaBdUtils::Error en hablitacion de conexion remota: " + ex.Message);
                return false;
            }
        }

        public int CreateUserEstacionPremium(Configuracion config)
        {
            string user = "clPremium";
            string pass = "<PASSWORD_ESTACION>";
            LoggerD.SimpleLogger.Info("Creando usuario" + user);
            try
            {
                // Any exception from CreateUserEstacion, including one from an ExistDatabase
                // check, is logged with its stack trace and turned into -1.
                return CreateUserEstacion(config, user, pass, DUtils.Repository.DatabaseNamesRepository.ObtenerBdNames());
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error(ex.ToString());
                return -1;
            }
        }

        public int CreateUserEstacionPlus(Configuracion config)
        {
            string user = "clPlus";
            string pass = "<PASSWORD_ESTACION>";
            LoggerD.SimpleLogger.Info("Creando usuario :" + user);
            try
            {
                return CreateUserEstacion(config, user, pass, DUtils.Repository.DatabaseNamesRepository.ObtenerBdNamesPlus());
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Builds a single batch: a CREATE USER IF NOT EXISTS, then one GRANT of select, insert,
        /// update and delete for each listed database that ExistDatabase finds. It runs the batch
        /// with ExecuteNonQuery and returns that count. Example: with "connsifei" and
        /// "catalogossat" both present, the batch holds one CREATE and two GRANTs; with neither
        /// present, only the CREATE runs.
        /// </summary>
        public int CreateUserEstacion(Configuracion config, string user, string pass, IList<string> lstDatabases)
        {

            // Must come before the loop, because ExistDatabase throws when StrinConnection is
            // empty.
            StrinConnection = config.ToString(true);
            string sql = "create user if not exists '" + EscaparSql(user) + "' IDENTIFIED BY '" + EscaparSql(pass) + "';";
            foreach (var database in lstDatabases)
            {
                if (ExistDatabase(database))
                {
                    // Doubling backticks keeps the database name inside its quoted identifier. The
                    // grant targets the user at host '%'.
                    sql += " grant select, insert, update, delete on `" + database.Replace("`", "``") + "`.*" + "to '" + EscaparSql(user) + "'@'%'; ";
                }
            }
            using (MySqlConnection connection = new MySqlConnection(config.ToString(true)))
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand(sql, connection);
                return cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // The exception is logged and rethrown, and the Premium and Plus wrappers turn it
                // into -1.
                LoggerD.SimpleLogger.Error("Error en hablitacion creacion de usuario " + (ex.Message));
                throw ex;
            }
        }

        public int CreateUserLecturaPlus(Configuracion config)
        {
            string user = "lecturaPlus";
            string pass = "<PASSWORD_LECTURA>";
            LoggerD.SimpleLogger.Info("Creando usuario :" + user);
            try
            {
                // Same flow as CreateUserEstacionPlus, but the user gets only SELECT rights
                // through CreateUserLectura.
                return CreateUserLectura(config, user, pass, DUtils.Repository.DatabaseNamesRepository.ObtenerBdNamesPlus()
                    );
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error(ex.ToString());
                return -1;
            }
        }
        public int CreateUserLecturaPremium(Configuracion config)
        {
            string user = "lecturaPremium";
            string pass = "<PASSWORD_LECTURA>";
            LoggerD.SimpleLogger.Info("Creando usuario :" + user);
            try
            {
                return CreateUserLectura(config, user, pass, DUtils.Repository.DatabaseNamesRepository.ObtenerBdNames());
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Works like CreateUserEstacion, but for each existing database it adds two SELECT-only
        /// GRANTs, one for host 'localhost' and one for '%', each repeating the password with
        /// IDENTIFIED BY. Example: two existing databases give one CREATE plus four GRANT
        /// statements in one batch.
        /// </summary>
        public int CreateUserLectura(Configuracion config, string user, string pass, IList<string> lstDatabases)
        {

            StrinConnection = config.ToString(true);
            string sql = "create user if not exists '" + EscaparSql(user) + "' IDENTIFIED BY '" + EscaparSql(pass) + "';";
            foreach (var database in lstDatabases)
            {
                if (ExistDatabase(database))
                {
                    sql +=
                        string.Format(
                            "grant select on `{0}`.* to '{1}'@'localhost' IDENTIFIED BY '{2}';", database.Replace("`", "``"), EscaparSql(user), EscaparSql(pass));
                    sql +=
                     string.Format(
                         "grant select on `{0}`.* to '{1}'@'%' IDENTIFIED BY '{2}';", database.Replace("`", "``"), EscaparSql(user), EscaparSql(pass));
                }
            }
            using (MySqlConnection connection = new MySqlConnection(config.ToString(true)))
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand(sql, connection);
                return cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error("Error en hablitacion creacion de usuario " + (ex.Message));
                throw ex;
            }
        }

        public static bool SetMaxAllowedPacket(Configuracion configuracion)
        {
            LoggerD.SimpleLogger.Info("SetMaxAllowedPacket");
            // The server evaluates 32*1024*1024 as 33554432 bytes (32 MiB). A SET GLOBAL value
            // applies to connections opened afterwards, not to this one.
            string sql = "set global max_allowed_packet=32*1024*1024;";
            // Connects with the database name from configuracion when one is set.
            // SetMaxAllowedPacket2 below connects without it and runs the statement through
            // MySqlCommand instead of MySqlScript.
            using (MySqlConnection connection = new MySqlConnection(configuracion.ToString(true)))
            try
            {
                connection.Open();
                MySqlScript script = new MySqlScript(connection, sql);
                script.Execute();
                return true;
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error("Error en el cambio " + ex.Message);
                return false;
            }

        }
        public static bool SetMaxAllowedPacket2(Configuracion configuracion)
        {
            LoggerD.SimpleLogger.Info("SetMaxAllowedPacket");
            string sql = "set global max_allowed_packet=32*1024*1024;";
            using (MySqlConnection connection = new MySqlConnection(configuracion.ToString(false)))
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand(sql, connection);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception ex)
            {
                LoggerD.SimpleLogger.Error("MariaDbUtils::Error en el cambio " + ex.Message);
                return false;
            }

        }
        #region "Metodos privados"

        // Display Script Error Details
        private static void Script_ErrorAllowRemoteAccess(object sender, MySqlScriptErrorEventArgs args)
        {
            LoggerD.SimpleLogger.Error("Error en remote acce" + args.Exception);
        }

        private static string GetStringConnection(Configuracion Configuracion)
        {
            return "server=" + Configuracion.Servidor + ";user=" + Configuracion.Usuario + ";port=" + Configuracion.Puerto + ";password=" + Configuracion.Password + ";CharSet=utf8;";
        }

        /// <summary>
        /// Null becomes an empty string. Other text goes through MySqlHelper.EscapeString, so
        /// quotes and backslashes can sit inside a single-quoted SQL literal; for example, a'b
        /// becomes a\'b.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            if (valor == null)
            {
                return string.Empty;
            }
            return MySqlHelper.EscapeString(valor);
        }

        #endregion
    }
}
