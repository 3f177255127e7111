/*
 * Holds the server, user, password and port needed to reach MariaDB, plus optional database and
 * path fields, and turns them into MySql.Data connection strings. Validate checks the four
 * connection fields and trims Puerto in place. ToString(bool) decides whether the database name is
 * included.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace DUtils.Models
{
    public class Configuracion
    {
        /// <summary>
        /// Names the four connection fields in the same order as ConfigNodoNames.GetNodoNames.
        /// </summary>
        public static IList<string> ParametrosA = new List<string>() { "Servidor", "Usuario", "Password", "Puerto" };

        public string Servidor { set; get; }
        public string Usuario { set; get; }
        public string Password { set; get; }
        public string Puerto { set; get; }

        public string DatabaseName { set; get; }
        public string Ruta { set; get; }
        public string MdbPath { set; get; }


        public IList<string> Parametros { set; get; }

        /// <summary>
        /// Every check runs, so Error ends with the message of the last failing check, in the order
        /// port, user, server, password. When all checks pass, Error keeps whatever it held before.
        /// Example: empty Usuario and Password leave the password message, and " 3306 " is trimmed
        /// and accepted.
        /// </summary>
        public bool Validate()
        {
            bool ok = true;
            // A Puerto that was never set stays null and fails the number check below.
            Puerto = Puerto?.Trim();
            int dummy;
            if (!int.TryParse(Puerto, out dummy))
            {
                ok = false;
                Error = "Puerto no es numero";
            }
            if (string.IsNullOrEmpty(Usuario))
            {
                ok = false;
                Error = "El nombre de usuario esta vacio";
            }
            if (string.IsNullOrEmpty(Servidor))
            {
                Error = "El campo servicor esta vacio";
                ok = false;
            }
            if (string.IsNullOrEmpty(Password))
            {
                ok = false;
                Error = "El campo password esta vacio";
            }
            return ok;
        }

        public string Error { set; get; }

        public string ToString(bool includeDatabaseIfExist = true)
        {
            // Example: Servidor "localhost", Usuario "root", Puerto "3306" and DatabaseName
            // "connsifei" give
            // "server=localhost;user=root;port=3306;password=...;database=connsifei;CharSet=utf8;".
            // With the flag false or no DatabaseName, the database part is left out.
            if (DatabaseName != null && DatabaseName != string.Empty && includeDatabaseIfExist)
            {
                return "server=" + Servidor + ";user=" + Usuario + ";port=" + Puerto + ";password=" + Password + ";database=" + DatabaseName + ";CharSet=utf8;";
            }
            return "server=" + Servidor + ";user=" + Usuario + ";port=" + Puerto + ";password=" + Password + ";CharSet=utf8;";
        }

        public override string ToString()
        {
            return ToString(true);
        }

        public string ToStringPublic()
        {
            return "Servidor: " + Servidor + "Usuario: " + Usuario + "Password: " + Password + "Puerto: " + Puerto;
        }

    }
}
