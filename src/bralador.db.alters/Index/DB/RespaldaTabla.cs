/*
 * Defines a base for table operations that report progress as a message plus a Table, and a MySQL
 * helper that selects one table's columns. RespaldaTablaMysql splits its connection string once
 * into server settings for the schema helper and a schema name. getAllFromTable then gets the
 * column list from that helper, joins it with formarColumnas and runs the query over a new
 * connection.
 */
using DUtils.MariaDB;
using DUtils.Models;
using MySql.Data.MySqlClient;
using bralador.db.alters.Index;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace bralador.db.alters.Index.DB
{
    public abstract class TableProcess : DUtils.Threads.IOperation
    {
        public virtual event TableProcessed tableProcessed;

        public delegate void TableProcessed(string message,Table table);
        /// <summary>
        /// Passes the message and table to every subscriber; with no subscribers the event field is
        /// null and nothing is called.
        /// </summary>
        public void RaiseTableProcessed(string message, Table table) {
            if (tableProcessed!=null)
            {
                tableProcessed( message,table);
            }
        }
    }
    public class RespaldaTablaMysql
    {
        SchemaInformationUtils schemaInformationUtils;
        string Conexion;
        string SchemaName;

        public RespaldaTablaMysql(string conexion)
        {
            // The server, account and schema of the column lookup come from the connection string.
            MySqlConnectionStringBuilder datos = new MySqlConnectionStringBuilder(conexion);
            schemaInformationUtils = new SchemaInformationUtils(new Configuracion { Servidor = datos.Server, Usuario = datos.UserID, Password = datos.Password, Puerto = datos.Port.ToString() });
            Conexion = conexion;
            SchemaName = datos.Database;
        }

        public void getAllFromTable(string tableName,mode modo) {
            List<string> columnas = this.schemaInformationUtils.ObtenerColumNames(this.SchemaName, tableName);
            string formaColumnas = this.formarColumnas(columnas);
            // Backticks inside the name are doubled and the name is wrapped in backticks, so a`b
            // becomes `a``b` and stays one identifier.
            var tablaEscapada = "`" + (tableName ?? string.Empty).Replace("`", "``") + "`";
            // Column names go in unquoted as formarColumnas returns them, e.g. select id,name from
            // `t`.
            var query = string.Format("select {0} from {1}",formaColumnas,tablaEscapada);
            using (MySqlConnection conn = new MySqlConnection(Conexion))
            {
                try {
                    conn.Open();
                    MySqlCommand command = new MySqlCommand(query, conn);
                    MySqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Fields are read by position, which matches columnas because the query
                        // lists the columns in that order.
                        for (int i=0; i < columnas.Count; i++) {
                            var tipo = reader.GetFieldType(i);
                        
                        }
                    }                
                }
                catch (Exception exc) {
                    throw exc;
                }
            }

        }
        /// <summary>
        /// Joins the names with commas and no spaces, so [id, name] gives id,name; a null or empty
        /// list throws ArgumentException.
        /// </summary>
        public string formarColumnas(List<string> columns)
        {            


            if (columns ==null || columns.Count==0)
            {
                throw new ArgumentException("La lista columns debe tener al menos una columna");
            }
            Debug.WriteLine("MigrarDatosDeTablaATabla");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < columns.Count;i++)
            {
                if (i == columns.Count-1)
                {
                    sb.Append(columns[i]);
                }
                else {
                    sb.Append(columns[i]);
                    sb.Append(',');
                }
            }
            var r = sb.ToString();
            // A trailing comma can only come from a last name ending in a comma, e.g. [a, b,]
            // gives a,b, and is rejected.
            if (r.EndsWith(","))
            {
                throw new Exception("Caracter invalido:"+r);
            }
            return r;
        }
        public enum mode
        {
            sql
        }
    }
}
