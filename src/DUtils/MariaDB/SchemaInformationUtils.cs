/*
 * Runs information_schema lookups, listings and table-level DDL/DML against a MySQL/MariaDB server
 * through MySql.Data, using connection strings taken from a Configuracion. Each method opens and
 * disposes its own connection, so calls share no session state. Methods that take an explicit
 * schema name use configuracion.ToString(false), and the rest use ToString(true). Instance methods
 * log failures through SimpleLogger and rethrow. The static listing and count methods swallow
 * errors and return -1 or whatever list they had built. The "?" placeholders are bound to unnamed
 * parameters in the order they are added, so Add calls must follow the placeholder order in the
 * SQL.
 */
using DUtils.Models;
using DUtils.Threads;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DUtils.MariaDB {
    public class SchemaInformationUtils:  INotifyChanges {
        /// <summary>
        /// Every instance method reads its connection string from this field, so it must be set and
        /// non-null before any call.
        /// </summary>
        public Configuracion configuracion;

        public bool ExistDatabase(string schemaName)
        {
            bool existe = false;

            string sqlExiste = "SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = ?";

            // This check runs before the connection is built, so an empty connection string fails
            // here with ArgumentNullException instead of at Open.
            if (String.IsNullOrEmpty(configuracion.ToString(false)))
                throw new ArgumentNullException("Falta cadena de conexion");
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(false)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sqlExiste, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", schemaName));
                    MySqlDataReader resultado = cmd.ExecuteReader();

                    while (resultado.Read())
                    {
                        string nombreBd = resultado.GetString("SCHEMA_NAME");

                        // The comparison is case-sensitive in C#. A row the server matches under a
                        // case-insensitive collation, such as "Db" for "db", still leaves existe
                        // false.
                        if (schemaName == nombreBd)
                        {
                            existe = true;
                        }
                    }

                    resultado.Close();
                }
                catch (Exception ex)
                {
                    // The error goes to both the console and the log file before being rethrown.
                    Console.WriteLine(ex.Message);
                    LoggerD.SimpleLogger.Error("Exception" + ex.Message, false);
                    throw ex;
                }
            }

            return existe;
        }

        public SchemaInformationUtils( Configuracion configuracion)
        {
            this.configuracion = configuracion;
        }


        public static int ObtenerNumeroDeTablas(Configuracion configuracion)
        {
            string sql = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = ?;";
            // Building the connection happens outside the try, so an invalid connection string
            // throws to the caller instead of returning -1.
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {
                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", configuracion.DatabaseName));
                    // The count is converted to a 16-bit value. A count above 32767 makes
                    // Convert.ToInt16 throw, which the catch turns into -1, the same result as a
                    // connection failure.
                    return Convert.ToInt16(cmd.ExecuteScalar());

                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtencion de numero de tablas" + ex.Message, false);
                    return -1;
                }
            }


        }


        public static IList<string> ObtenerNombreDeBaseDedatos(Configuracion configuracion)
        {
            // SHOW DATABASES returns a single column named "Database", which is read by that name
            // below.
            string sql = "show databases;";
            IList<string> list = new List<string>();
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    MySqlDataReader resultado = cmd.ExecuteReader();

                    while (resultado.Read())
                    {
                        string nombreBd = resultado.GetString("Database");

                        if (!String.IsNullOrEmpty(nombreBd))
                        {
                            list.Add(nombreBd);
                        }

                    }

                    return list;
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtencion de numero de tablas" + ex.Message, false);
                    // On failure, the rows read so far are returned. An empty list can therefore
                    // mean either no databases or a failed query.
                    return list;
                }

            }
        }

        public static IList<string> ObtenerNombresTablas(Configuracion configuracion)
        {
            // information_schema.tables also lists views, so view names appear in the result
            // alongside base tables.
            string sql = "SELECT TABLE_NAME FROM information_schema.tables WHERE table_schema =?;";
            IList<string> list = new List<string>();
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", configuracion.DatabaseName));
                    MySqlDataReader resultado = cmd.ExecuteReader();

                    while (resultado.Read())
                    {
                        string nombreTable = resultado.GetString("TABLE_NAME");

                        if (!String.IsNullOrEmpty(nombreTable))
                        {
                            list.Add(nombreTable);
                        }

                    }

                    return list;
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtencion de numero de tablas" + ex.Message, false);
                    // As in the database listing, errors return the partial list, so callers such
                    // as DropOldTable see an empty list on failure and quietly do nothing.
                    return list;

                }

            }
        }

        public static int CountCreateTablesStatement(string sql)
        {
            // The match is literal and case-sensitive. "CREATE TABLE a ...; CREATE TABLE b ..."
            // gives 2, while "create table" in lower case, or text split over a line break, is not
            // counted.
            return Regex.Matches(sql, "CREATE TABLE").Count;
        }

        public static bool hasDropStatements(string sql)
        {
            // Only these exact casings are detected; mixed casing such as "Drop Table" returns
            // false.
            return sql.Contains("DROP TABLE IF EXISTS") || sql.Contains("drop table") || sql.Contains("DROP TABLE") || sql.Contains("drop table if exists");
        }

        public bool ExisteTabla(string schemaName, string tableName)
        {
            string sql = "SELECT count(TABLE_NAME) as total FROM information_schema.tables WHERE table_schema =? and TABLE_NAME= ?;";
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(false)))
            {
                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", schemaName));
                    cmd.Parameters.Add(new MySqlParameter("", tableName));

                    MySqlDataReader resultado = cmd.ExecuteReader();
                    // -1 stays only when no row is read. A returned count of 0 or no row at all
                    // both give false.
                    int total = -1;
                    while (resultado.Read())
                    {
                        total = resultado.GetInt16("total");
                    }

                    return total >= 1;
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en verificacion de existencia de tabla" + ex.Message, false);
                    throw ex;
                }
            }

        }

        /// <summary>
        /// No ORDER BY is used, so column order is whatever the server returns. An unknown table
        /// yields an empty list, not an exception.
        /// </summary>
        public List<string> ObtenerColumNames(string schemaName, string tableName)
        {
            List<string> columnNames = new List<string>();
            string sql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = ? AND TABLE_NAME = ?;";
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(false)))
            {
                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", schemaName));
                    cmd.Parameters.Add(new MySqlParameter("", tableName));

                    MySqlDataReader resultado = cmd.ExecuteReader();

                    while (resultado.Read())
                    {
                        columnNames.Add(resultado.GetString("COLUMN_NAME"));
                    }

                    return columnNames;
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtencion de columnas de indice" + ex.Message, false);
                    throw ex;
                }
            }

        }


        /// <summary>
        /// Copies every row of tableOrigin into tableTarget over the listed columns, using the same
        /// names on both sides. The table and column names are put into the SQL text as given, not
        /// bound as parameters.
        /// </summary>
        public int MigrarDatosDeTablaATabla(string tableOrigin, string tableTarget, List<string> columns)
        {
            if ((columns == null) || (columns.Count == 0))
            {
                throw new ArgumentException("La lista columns debe tener al menos una columna");
            }
            Debug.WriteLine("MigrarDatosDeTablaATabla");

            StringBuilder columnasSB = new StringBuilder();

            // Joins the names with commas and no trailing comma, for example ["id", "nombre"]
            // gives "id,nombre".
            for (int i = 0; i < columns.Count; i++)
            {
                if (i == columns.Count - 1)
                {
                    columnasSB.Append(columns[i]); //No agregar 
                }
                else
                {
                    columnasSB.Append(columns[i]);
                    columnasSB.Append(',');
                }
            }
            string columnNames = columnasSB.ToString();
            // After the join above, this fires only when the last column name itself ends with a
            // comma.
            if (columnNames.EndsWith(","))
            {
                throw new Exception("Caracter invalido:" + columnNames);
            }

            // The batch locks both tables for writing, copies with INSERT ... SELECT, and then
            // unlocks, all sent as one command on one connection. For origin "a", target "b" and
            // columns "id,nombre", the batch is "LOCK TABLES a WRITE, b WRITE ;INSERT INTO b
            // (id,nombre) SELECT id,nombre from a ;UNLOCK TABLES ;".
            string sql = String.Format("LOCK TABLES {0} WRITE, {1} WRITE ;", tableOrigin, tableTarget);
            sql += String.Format("INSERT INTO {0} ({1}) SELECT {1} from {2} ;", tableTarget, columnNames, tableOrigin);
            sql += "UNLOCK TABLES ;";
            Debug.WriteLine(sql);
            // Listeners receive the full SQL text before it runs, together with the value 0.
            this.RaiseNotification(sql,0);

            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    // Returns the affected-row count that the driver reports for the whole batch.
                    return cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // If the INSERT fails, the UNLOCK later in the batch is skipped. Clearing the
                    // pool closes this connection on dispose, and its locks with it, instead of
                    // handing it on still locked.
                    MySqlConnection.ClearPool(conexion);
                    LoggerD.SimpleLogger.Error("Error en migracion de tabla" + ex.Message, false);
                    throw ex;
                }
            }
        }

        public string ObtenerCreateTable(string tableName)
        {
            if (String.IsNullOrEmpty(tableName))
            {
                throw new ArgumentException("Table name no puede ser nullo o vacio");
            }
            // The name is inserted into the SQL text. An unqualified name is resolved by the
            // server against the connection's current database.
            string sql = String.Format("show create table {0};", tableName);
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    MySqlDataReader resultado = cmd.ExecuteReader();
                    // Only the first row is read; the method returns from inside the loop. If the
                    // reader yields no row, the empty string at the end is returned.
                    while (resultado.Read())
                    {
                        return resultado.GetString("Create table");
                    }
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtnecion de createDb de indice" + ex.Message, false);
                    throw ex;
                }

            }

            return String.Empty;
        }

        public int TieneIndice(string schemaName, string tableName, string indexName)
        {
            // information_schema.statistics holds one row per column of an index. The count is
            // therefore the number of indexed columns, so a three-column index returns 3, a
            // missing index returns 0, and no row at all leaves -1.
            string sql = "SELECT COUNT(*) AS index_exists FROM information_schema.statistics WHERE TABLE_SCHEMA = ?  and table_name = ? AND index_name = ?";

            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(false)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", schemaName));
                    cmd.Parameters.Add(new MySqlParameter("", tableName));
                    cmd.Parameters.Add(new MySqlParameter("", indexName));


                    MySqlDataReader resultado = cmd.ExecuteReader();
                    int existIndex = -1;
                    while (resultado.Read())
                    {
                        existIndex = resultado.GetInt16("index_exists");
                    }

                    return existIndex;

                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en verificacion de indice" + ex.Message, false);
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Maps the constraint count to 1 when a constraint with that name exists and to 0
        /// otherwise, -1 included. The lookup does not filter by constraint type, so a primary or
        /// foreign key with that name also counts. columnName takes no part in the result.
        /// </summary>
        public int TieneUnique(string schemaName, string tableName, string uniqueName, string columnName)
        {
            int result = ExisteConstraintInTable(schemaName, tableName, uniqueName);
            if (result > 0)
            {
                return 1;
            }

            return 0;

        }

        public int ExisteConstraintInTable(string schemaName, string tableName, string constraintName)
        {
            // This counts constraints by name within one table. A result of 1 or more means the
            // name is present.
            string sql = "select count(*) as total  from information_schema.TABLE_CONSTRAINTS where TABLE_SCHEMA=? and table_name = ?  and CONSTRAINT_NAME = ?";

            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(false)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);
                    cmd.Parameters.Add(new MySqlParameter("", schemaName));
                    cmd.Parameters.Add(new MySqlParameter("", tableName));
                    cmd.Parameters.Add(new MySqlParameter("", constraintName));


                    MySqlDataReader resultado = cmd.ExecuteReader();
                    int existIndex = -1;
                    while (resultado.Read())
                    {
                        // This count is read as a 32-bit value, unlike the 16-bit reads in
                        // ExisteTabla and TieneIndice.
                        existIndex = resultado.GetInt32("total");
                    }

                    return existIndex;

                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en verificacion de indice" + ex.Message, false);
                    throw ex;
                }
            }

        }

        public int NumeroRowsTable(string tableName)
        {
            // The table name goes into the SQL text as given. An unqualified name is resolved by
            // the server against the connection's current database.
            string sqlRows = string.Format("SELECT COUNT(*) as total FROM {0}", tableName);
            Debug.WriteLine(sqlRows);
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sqlRows, conexion);

                    MySqlDataReader resultado = cmd.ExecuteReader();

                    // The result is -1 only if no row comes back; otherwise it is the row count of
                    // the table.
                    int rows = -1;
                    while (resultado.Read())
                    {
                        rows = resultado.GetInt32("total");
                    }

                    return rows;

                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en obtencion de numero de  de indice" + ex.Message, false);
                    throw ex;
                }


            }
        }

        public int RenombrarTabla(string tableToChangeName, string newName)
        {
            // Both names are placed into the statement as given. Failure appears as a logged and
            // rethrown exception, not as a particular return value.
            string sql = string.Format("RENAME TABLE {0} TO {1}", tableToChangeName, newName);
            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);

                    return cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error en renombre  de tabla" + ex.Message, false);
                    throw ex;

                }
            }

        }

        public int DropTableIfExist(string tableName)
        {
            // IF EXISTS makes a missing table a no-op instead of an error.
            string sql = String.Format("DROP TABLE IF EXISTS {0} ;", tableName);

            using (MySqlConnection conexion = new MySqlConnection(configuracion.ToString(true)))
            {

                try
                {
                    conexion.Open();
                    MySqlCommand cmd = new MySqlCommand(sql, conexion);

                    return cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    LoggerD.SimpleLogger.Error("Error al borrar  tabla" + ex.ToString(), false);
                    // The bare throw rethrows the original exception after logging its full text,
                    // stack trace included.
                    throw;

                }
            }
        }

        public void DropOldTable()
        {
            // Table names come from the configured DatabaseName, but each drop runs with an
            // unqualified name against the connection's current database.
            IList<string> tables = ObtenerNombresTablas(this.configuracion);
            foreach (string tableName in tables)
            {
                // The match is case-sensitive and anywhere in the name, so "ventas_old", "x_old_2"
                // and "x_older" are all dropped. A failing drop throws out of the loop and leaves
                // the remaining tables in place.
                if (tableName.Contains("_old"))
                    DropTableIfExist(tableName);
            }
        }

    }
}
